// Stand-in for the EWS Managed API's ExchangeService, WebCredentials and ResolveName results
// (Microsoft.Exchange.WebServices.Data; Office 365 can't be had here). No host is ever called: the mailboxes are kept as a
// folder tree on this machine, in the folder named by the environment variable EXCHANGE_MAILBOX_FOLDER (unset:
// <local application data>/TortaVel/Exchange). Each mailbox is a sub-folder named by its address; Folder.Save makes
// folders in it, an item's Save writes the item there, FindFolders/Bind read them back.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Exchange.WebServices.Data
{
    public class ExchangeService
    {
        public ExchangeService()
        {
            StorePath = Environment.GetEnvironmentVariable("EXCHANGE_MAILBOX_FOLDER");
            if (string.IsNullOrEmpty(StorePath))
            {
                StorePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TortaVel", "Exchange");
            }
        }

        /// <summary>The signed-in user; his address names the mailbox that well-known folders without a Mailbox mean.</summary>
        public WebCredentials Credentials { get; set; }

        internal string StorePath { get; private set; }

        /// <summary>The direct sub-folders of the folder, at most view.PageSize of them.</summary>
        public FindFoldersResults FindFolders(FolderId parentFolderId, FolderView view)
        {
            FindFoldersResults results = new FindFoldersResults();
            foreach (string dir in Directory.GetDirectories(parentFolderId.GetPath(this)))
            {
                if (results.Count >= view.PageSize)
                {
                    break;
                }
                results.Add(Folder.Load(this, dir));
            }
            return results;
        }

        /// <summary>The mailboxes of this store whose address contains the name ("SMTP:" alone gives them all).</summary>
        public NameResolutionCollection ResolveName(string nameToResolve)
        {
            string name = nameToResolve.StartsWith("SMTP:", StringComparison.OrdinalIgnoreCase) ? nameToResolve.Substring(5) : nameToResolve;
            NameResolutionCollection results = new NameResolutionCollection();
            if (Directory.Exists(StorePath))
            {
                foreach (string dir in Directory.GetDirectories(StorePath))
                {
                    string address = Path.GetFileName(dir);
                    if (address.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        results.Add(new NameResolution { Mailbox = new EmailAddress { Name = address, Address = address } });
                    }
                }
            }
            return results;
        }
    }

    public class WebCredentials
    {
        public WebCredentials(string username, string password)
        {
            UserName = username;
            Password = password;
        }

        public string UserName { get; private set; }

        public string Password { get; private set; }
    }

    public class NameResolution
    {
        public EmailAddress Mailbox { get; internal set; }
    }

    public class NameResolutionCollection : List<NameResolution>
    {
    }
}
