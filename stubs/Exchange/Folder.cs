// Stand-in for the EWS Managed API's Folder, FolderId, Mailbox, FolderView, FindFoldersResults and WellKnownFolderName
// (Microsoft.Exchange.WebServices.Data; Office 365 can't be had here). A folder is a directory of the mailbox tree that
// ExchangeService keeps on this machine; its display name and class are kept in the file ".folder" inside it.
// A well-known folder (the mailbox root, Inbox, Contacts, Calendar, Tasks) is made when it is first bound.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum WellKnownFolderName
    {
        MsgFolderRoot,
        Contacts,
        Calendar,
        Tasks,
        Inbox
    }

    public class Mailbox
    {
        public Mailbox(string smtpAddress)
        {
            Address = smtpAddress;
        }

        public string Address { get; private set; }
    }

    public class FolderView
    {
        public FolderView(int pageSize)
        {
            PageSize = pageSize;
        }

        public int PageSize { get; private set; }
    }

    public class FindFoldersResults : List<Folder>
    {
    }

    public class FolderId
    {
        private readonly WellKnownFolderName folderName;

        private readonly Mailbox mailbox;

        private readonly string path;

        public FolderId(WellKnownFolderName folderName, Mailbox mailbox)
        {
            this.folderName = folderName;
            this.mailbox = mailbox;
        }

        internal FolderId(string path)
        {
            this.path = path;
        }

        /// <summary>The folder's directory; a well-known folder is made here when missing.</summary>
        internal string GetPath(ExchangeService service)
        {
            if (path != null)
            {
                if (!Directory.Exists(path))
                {
                    throw new InvalidOperationException("The specified folder could not be found in the store.");
                }
                return path;
            }
            string address = mailbox != null ? mailbox.Address : service.Credentials.UserName;
            string root = Path.Combine(service.StorePath, Folder.SafeName(address));
            Folder.Make(root, "Top of Information Store", "");
            switch (folderName)
            {
                case WellKnownFolderName.Inbox:
                    return Folder.Make(Path.Combine(root, "Inbox"), "Inbox", "IPF.Note");
                case WellKnownFolderName.Contacts:
                    return Folder.Make(Path.Combine(root, "Contacts"), "Contacts", "IPF.Contact");
                case WellKnownFolderName.Calendar:
                    return Folder.Make(Path.Combine(root, "Calendar"), "Calendar", "IPF.Appointment");
                case WellKnownFolderName.Tasks:
                    return Folder.Make(Path.Combine(root, "Tasks"), "Tasks", "IPF.Task");
                default:
                    return root;
            }
        }
    }

    public class Folder
    {
        private readonly ExchangeService service;

        public Folder(ExchangeService service)
        {
            this.service = service;
        }

        public FolderId Id { get; private set; }

        public string DisplayName { get; set; }

        public string FolderClass { get; set; }

        public static Folder Bind(ExchangeService service, WellKnownFolderName name)
        {
            return Bind(service, new FolderId(name, null));
        }

        public static Folder Bind(ExchangeService service, FolderId id)
        {
            return Load(service, id.GetPath(service));
        }

        /// <summary>Makes the folder under the parent; as on Exchange, a sibling of the same name is refused.</summary>
        public void Save(FolderId parentFolderId)
        {
            string dir = Path.Combine(parentFolderId.GetPath(service), SafeName(DisplayName));
            if (Directory.Exists(dir))
            {
                throw new InvalidOperationException("A folder with the specified name already exists.");
            }
            Make(dir, DisplayName, FolderClass ?? "");
            Id = new FolderId(dir);
        }

        internal static Folder Load(ExchangeService service, string dir)
        {
            string meta = Path.Combine(dir, ".folder");
            string[] lines = File.Exists(meta) ? File.ReadAllLines(meta) : new string[0];
            return new Folder(service)
            {
                Id = new FolderId(dir),
                DisplayName = lines.Length > 0 ? lines[0] : Path.GetFileName(dir),
                FolderClass = lines.Length > 1 ? lines[1] : ""
            };
        }

        internal static string Make(string dir, string displayName, string folderClass)
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
                File.WriteAllLines(Path.Combine(dir, ".folder"), new[] { displayName, folderClass });
            }
            return dir;
        }

        /// <summary>A name usable as one directory name: path separators and invalid characters become '_'.</summary>
        internal static string SafeName(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            return name.Replace('\\', '_').Replace('/', '_');
        }
    }
}
