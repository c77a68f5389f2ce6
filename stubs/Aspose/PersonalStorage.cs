// Stand-in for Aspose.Email.Storage.Pst's PersonalStorage, FolderInfo, PersonalStorage.Store, FileFormatVersion and
// StandardIpmFolder (paid library, not served here). No served package writes Outlook .pst files, so the store is written
// as a plain, readable text file, rewritten on each change: the store's name, then each folder (path and container class)
// with the items stored in it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
    public enum FileFormatVersion
    {
        Unicode
    }

    public enum StandardIpmFolder
    {
        Appointments,
        Contacts,
        Journal,
        Inbox,
        Outbox,
        DeletedItems,
        SentItems
    }

    public class MessageStore
    {
        private readonly PersonalStorage owner;
        internal string DisplayName = "Personal Folders";

        internal MessageStore(PersonalStorage owner)
        {
            this.owner = owner;
        }

        public void ChangeDisplayName(string name)
        {
            DisplayName = name;
            owner.Flush();
        }
    }

    public class FolderInfo
    {
        private readonly PersonalStorage owner;
        private readonly FolderInfo parent;
        internal readonly List<FolderInfo> SubFolders = new List<FolderInfo>();
        /// <summary>Plain text of each stored item.</summary>
        internal readonly List<string> Items = new List<string>();

        internal FolderInfo(PersonalStorage owner, FolderInfo parent, string displayName, string containerClass)
        {
            this.owner = owner;
            this.parent = parent;
            DisplayName = displayName;
            ContainerClass = containerClass;
        }

        public string DisplayName { get; private set; }

        public string ContainerClass { get; private set; }

        public IEnumerable<FolderInfo> EnumerateFolders()
        {
            return SubFolders.ToArray();
        }

        public FolderInfo AddSubFolder(string name)
        {
            return AddSubFolder(name, "IPF.Note");
        }

        public FolderInfo AddSubFolder(string name, string containerClass)
        {
            if (SubFolders.Exists(f => f.DisplayName == name))
                throw new InvalidOperationException("A folder named '" + name + "' already exists.");
            var folder = new FolderInfo(owner, this, name, containerClass);
            SubFolders.Add(folder);
            owner.Flush();
            return folder;
        }

        public string RetrieveFullPath()
        {
            return parent == null ? "\\" : (parent.parent == null ? "" : parent.RetrieveFullPath()) + "\\" + DisplayName;
        }

        public void AddMessage(MapiMessage message)
        {
            Items.Add(message.ToText());
            owner.Flush();
        }

        public void AddMessage(MailMessage message)
        {
            var mime = message.MimeMessage;
            Items.Add("MessageClass: IPM.Note\r\nSubject: " + mime.Subject + "\r\nFrom: " + mime.From + "\r\nTo: " + mime.To
                + (mime.Cc.Count > 0 ? "\r\nCc: " + mime.Cc : "") + "\r\nDate: " + mime.Date.LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss")
                + "\r\n\r\n" + (mime.TextBody ?? mime.HtmlBody));
            owner.Flush();
        }

        public void AddMapiMessageItem(IMapiMessageItem item)
        {
            Items.Add(((MapiMessageItemBase)item).ToText());
            owner.Flush();
        }

        internal void Write(StringBuilder text)
        {
            if (parent != null)
                text.Append("Folder: ").Append(RetrieveFullPath()).Append(" [").Append(ContainerClass).Append("]\r\n\r\n");
            foreach (string item in Items)
                text.Append("Item:\r\n  ").Append(item.Replace("\r\n", "\r\n  ")).Append("\r\n\r\n");
            foreach (FolderInfo folder in SubFolders)
                folder.Write(text);
        }
    }

    public class PersonalStorage : IDisposable
    {
        private readonly string path;
        private readonly MessageStore store;
        private readonly FolderInfo root;
        private bool loading;

        private PersonalStorage(string path)
        {
            this.path = path;
            store = new MessageStore(this);
            root = new FolderInfo(this, null, "", "IPF.Note");
        }

        public FolderInfo RootFolder
        {
            get { return root; }
        }

        public MessageStore Store
        {
            get { return store; }
        }

        /// <summary>
        /// The version argument is ignored and the file is always this plain text store, whereas
        /// Aspose creates a binary Outlook .pst.
        /// </summary>
        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            var pst = new PersonalStorage(path);
            pst.Flush();
            return pst;
        }

        /// <summary>Reads back the folders and items of a store file this stand-in wrote.</summary>
        public static PersonalStorage FromFile(string path, bool writable = true)
        {
            // Only text that this stub wrote can be read back, and writable is ignored, whereas
            // Aspose opens real .pst files and can open them read-only.
            var pst = new PersonalStorage(path);
            pst.loading = true;
            FolderInfo folder = pst.root;
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.StartsWith("Store: "))
                    pst.store.DisplayName = line.Substring(7);
                else if (line.StartsWith("Folder: "))
                {
                    int bracket = line.LastIndexOf(" [");
                    folder = pst.root;
                    string[] parts = line.Substring(8, bracket - 8).Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < parts.Length; i++)
                        folder = folder.SubFolders.Find(f => f.DisplayName == parts[i])
                            ?? folder.AddSubFolder(parts[i], line.Substring(bracket + 2).TrimEnd(']'));
                }
                else if (line == "Item:")
                    folder.Items.Add("");
                else if (line.StartsWith("  "))
                    folder.Items[folder.Items.Count - 1] += (folder.Items[folder.Items.Count - 1].Length > 0 ? "\r\n" : "") + line.Substring(2);
            }
            pst.loading = false;
            return pst;
        }

        public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder folderType)
        {
            string containerClass;
            switch (folderType)
            {
                case StandardIpmFolder.Appointments: containerClass = "IPF.Appointment"; break;
                case StandardIpmFolder.Contacts: containerClass = "IPF.Contact"; break;
                case StandardIpmFolder.Journal: containerClass = "IPF.Journal"; break;
                default: containerClass = "IPF.Note"; break;
            }
            return root.AddSubFolder(name, containerClass);
        }

        /// <summary>Writes the store file; every change is written at once, so the file always shows what was stored.</summary>
        internal void Flush()
        {
            if (loading)
                return;
            var text = new StringBuilder();
            text.Append("Store: ").Append(store.DisplayName).Append("\r\n\r\n");
            root.Write(text);
            File.WriteAllText(path, text.ToString(), new UTF8Encoding(false));
        }

        public void Dispose()
        {
            Flush();
        }
    }
}
