using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using SevenZip;

namespace TortaVel
{
    /// <summary>
    /// The OLM reader. An .olm archive is a zip of XML item files laid out as
    ///   Accounts/&lt;account&gt;/com.microsoft.__Messages/&lt;Folder&gt;[/&lt;Sub&gt;]/message/&lt;n&gt;.xml   &lt;emails&gt;&lt;email&gt;, one mail a file
    ///   Accounts/&lt;account&gt;/com.microsoft.__Attachments/...   attachment files, named by OPFAttachmentURL
    ///   Local/com.microsoft.__Contacts/&lt;Folder&gt;/message/&lt;n&gt;.xml    &lt;contacts&gt;&lt;contact&gt;...
    ///   Local/com.microsoft.__Calendar/&lt;Folder&gt;/message/&lt;n&gt;.xml    &lt;appointments&gt;&lt;appointment&gt;...
    ///   Local/com.microsoft.__Tasks/&lt;Folder&gt;/message/&lt;n&gt;.xml       &lt;tasks&gt;&lt;task&gt;...
    ///   Local/com.microsoft.__Notes/&lt;Folder&gt;/message/&lt;n&gt;.xml       &lt;notes&gt;&lt;note&gt;...
    /// A folder is a directory holding a "message" directory of item files. OLMFolderInfo.FolderPath and
    /// OLMFileInfo.FolderPath are its zip path ("Accounts/a@b.com/com.microsoft.__Messages/Inbox");
    /// FolderTreePath is "\root\" + Mail|Contacts|Calendar|Tasks|Notes + ["\" + account] + "\" + folder levels
    /// ("\root\Mail\a@b.com\Inbox"), and clsFolderList.FullPath is the archive's path followed by it, so the
    /// tree shows archive > root > kind > folders and Form1 matches a node with its folder after dropping
    /// "\root", "\Mail" and "\Contacts" on both sides. Item elements are named as the properties of
    /// ContactInfoData, AppointmentInfoData, TaskInfoData, NoteInfoData and the OPFMessage... names below;
    /// an element of address elements (&lt;emailAddress OPFContactEmailAddressAddress=".." OPFContactEmailAddressName=".."/&gt;)
    /// is read as an address line "Name &lt;address&gt;; ...".
    /// </summary>
    public partial class OlmToPstConverter
    {
        private string tempPath;
        private List<OLMFileInfo> olmfileInfo;
        private List<OLMFolderInfo> olmfolderInfo;
        private SevenZipExtractor zipfile;

        public void SetTempPath(string tempPath)
        {
            this.tempPath = tempPath;
        }

        public void SetFileInfo(List<OLMFileInfo> fileInfo)
        {
            this.olmfileInfo = fileInfo;
        }

        public void SetFolderInfo(List<OLMFolderInfo> folderInfo)
        {
            this.olmfolderInfo = folderInfo;
        }

        public void SetExtractFile(SevenZipExtractor extractor)
        {
            this.zipfile = extractor;
        }

        /// <summary>
        /// Fills the archive's item files, folders and tree folders from its open extractor
        /// (source.zipfile). Entries outside a folder's "message" directory (attachments) are no items.
        /// </summary>
        public void ReadArchiveInfo(sourceFileList source)
        {
            source.olmfileInfo = new List<OLMFileInfo>();
            source.olmfolderInfo = new List<OLMFolderInfo>();
            source.FolderList = new List<clsFolderList>();
            foreach (ArchiveFileInfo entry in source.zipfile.ArchiveFileData)
            {
                int at = entry.FileName.ToLower().LastIndexOf("/message/");
                if (entry.IsDirectory || at < 0 || entry.FileName.IndexOf('/', at + 9) >= 0)
                {
                    continue;
                }
                string folderPath = entry.FileName.Substring(0, at);
                string type;
                string treePath = GetFolderTreePath(folderPath, out type);
                if (treePath == null)
                {
                    continue;
                }
                source.olmfileInfo.Add(new OLMFileInfo { FolderPath = folderPath, FileName = entry.FileName, entry = entry });
                if (!source.olmfolderInfo.Exists(f => f.FolderPath == folderPath))
                {
                    source.olmfolderInfo.Add(new OLMFolderInfo { FolderPath = folderPath, FolderTreePath = treePath });
                    source.FolderList.Add(new clsFolderList { FullPath = source.FilePath + treePath, type = type });
                }
            }
        }

        /// <summary>
        /// "\root\Mail\a@b.com\Inbox" for "Accounts/a@b.com/com.microsoft.__Messages/Inbox", with type
        /// "mail" (the kind in lower case); null when the path has no com.microsoft.__ container.
        /// </summary>
        private static string GetFolderTreePath(string folderPath, out string type)
        {
            type = null;
            string[] parts = folderPath.Split('/');
            int container = Array.FindIndex(parts, p => p.StartsWith("com.microsoft.__"));
            if (container < 0 || container == parts.Length - 1)
            {
                return null;
            }
            string kind = parts[container].Substring("com.microsoft.__".Length);
            if (kind == "Messages")
            {
                kind = "Mail";
            }
            type = kind.ToLower();
            string treePath = "\\root\\" + kind;
            for (int i = 0; i < parts.Length; i++)
            {
                // The account's name stays ("Accounts/<account>"); the "Accounts"/"Local" level and the
                // container itself do not.
                if (i != container && !(i == 0 && (parts[0] == "Accounts" || parts[0] == "Local")))
                {
                    treePath += "\\" + parts[i];
                }
            }
            return treePath;
        }

        /// <summary>
        /// Reads one item file of the archive. Its root element decides the kind: emails -> "Email"
        /// (MessageInfo), contacts -> "contact", appointments -> "calendar", tasks -> "task", notes ->
        /// "Note" (the lists); any other root is passed on as the type and gives no row. A file that is
        /// no XML throws, and the caller reports it.
        /// </summary>
        public OLMMessageInfo GetOlmMessages(ArchiveFileInfo entry, string fileName)
        {
            XElement root;
            using (MemoryStream stream = new MemoryStream())
            {
                zipfile.ExtractFile(entry.Index, stream);
                stream.Position = 0;
                root = XDocument.Load(stream).Root;
            }
            OLMMessageInfo info = new OLMMessageInfo { messagetype = root.Name.LocalName };
            switch (root.Name.LocalName)
            {
                case "emails":
                    info.messagetype = "Email";
                    info.MessageInfo = ReadMail(root.Element("email"));
                    break;
                case "contacts":
                    info.messagetype = "contact";
                    info.ContactInfo = ReadItems<ContactInfoData>(root);
                    break;
                case "appointments":
                    info.messagetype = "calendar";
                    info.appointmentList = ReadItems<AppointmentInfoData>(root);
                    break;
                case "tasks":
                    info.messagetype = "task";
                    info.taskList = ReadItems<TaskInfoData>(root);
                    break;
                case "notes":
                    info.messagetype = "Note";
                    info.noteList = ReadItems<NoteInfoData>(root);
                    break;
            }
            return info;
        }

        private MessageInfo ReadMail(XElement email)
        {
            MessageInfo mail = new MessageInfo
            {
                FromEmailAddress = GetValue(email.Element("OPFMessageCopyFromAddresses")),
                ToEmailAddress = GetValue(email.Element("OPFMessageCopyToAddresses")),
                CcEmailAddress = GetValue(email.Element("OPFMessageCopyCCAddresses")),
                Subject = GetValue(email.Element("OPFMessageCopySubject")),
                ReceivedTime = GetValue(email.Element("OPFMessageCopyReceivedTime")),
                HTMLBody = GetValue(email.Element("OPFMessageCopyHTMLBody")),
                TextBody = GetValue(email.Element("OPFMessageCopyBody")),
                HasHTML = GetValue(email.Element("OPFMessageGetHasHTML")),
                HasRichText = GetValue(email.Element("OPFMessageGetHasRichText")),
                IsRead = GetValue(email.Element("OPFMessageIsRead")),
                EmailAttachments = new List<Attachments>()
            };
            XElement list = email.Element("OPFMessageCopyAttachmentList");
            if (list != null)
            {
                // <messageAttachment OPFAttachmentName=".." OPFAttachmentContentType=".." OPFAttachmentURL="zip path"/>
                foreach (XElement attachment in list.Elements())
                {
                    Attachments item = new Attachments { Attachment = new List<NodeAttibute>(), FullPath = (string)attachment.Attribute("OPFAttachmentURL") };
                    foreach (XAttribute attribute in attachment.Attributes())
                    {
                        item.Attachment.Add(new NodeAttibute { Name = attribute.Name.LocalName, Value = attribute.Value });
                    }
                    mail.EmailAttachments.Add(item);
                }
            }
            return mail;
        }

        /// <summary>
        /// Each child of root is one item; each of its elements sets the property of the same name
        /// (text, or an address line; address lists for List&lt;OLMEmailAddress&gt; properties).
        /// </summary>
        private List<T> ReadItems<T>(XElement root) where T : new()
        {
            List<T> items = new List<T>();
            foreach (XElement element in root.Elements())
            {
                T item = new T();
                foreach (XElement field in element.Elements())
                {
                    PropertyInfo property = typeof(T).GetProperty(field.Name.LocalName);
                    if (property == null)
                    {
                        continue;
                    }
                    if (property.PropertyType == typeof(List<OLMEmailAddress>))
                    {
                        property.SetValue(item, ReadAddresses(field), null);
                    }
                    else
                    {
                        property.SetValue(item, GetValue(field), null);
                    }
                }
                items.Add(item);
            }
            return items;
        }

        private static List<OLMEmailAddress> ReadAddresses(XElement list)
        {
            List<OLMEmailAddress> addresses = new List<OLMEmailAddress>();
            foreach (XElement element in list.Elements())
            {
                OLMEmailAddress address = new OLMEmailAddress();
                foreach (XAttribute attribute in element.Attributes())
                {
                    if (attribute.Name.LocalName.EndsWith("Address"))
                    {
                        address.OPFContactEmailAddressAddress = attribute.Value;
                    }
                    else if (attribute.Name.LocalName.EndsWith("Name"))
                    {
                        address.OPFContactEmailAddressName = attribute.Value;
                    }
                }
                addresses.Add(address);
            }
            return addresses;
        }

        /// <summary>
        /// An element's text; for an element of address elements, its address line. null when the
        /// element is missing.
        /// </summary>
        private string GetValue(XElement element)
        {
            if (element == null)
            {
                return null;
            }
            if (element.HasElements && HasAddresses(element))
            {
                return GetEmailAddress(ReadAddresses(element));
            }
            return element.Value;
        }

        private static bool HasAddresses(XElement element)
        {
            foreach (XElement child in element.Elements())
            {
                foreach (XAttribute attribute in child.Attributes())
                {
                    if (attribute.Name.LocalName.EndsWith("Address"))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Text of a stored value: script and style dropped, line breaks kept, other tags dropped,
        /// entities decoded. null gives "".
        /// </summary>
        public string GetText(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            string text = Regex.Replace(value, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<br\s*/?>|</p>|</div>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", "");
            return System.Net.WebUtility.HtmlDecode(text).Trim();
        }

        /// <summary>
        /// The archive's dates, such as "2019-03-04T10:20:30" (UTC), in local time. An empty or
        /// unreadable date gives DateTime.MinValue.
        /// </summary>
        public DateTime GetDateTime(string value)
        {
            DateTime date;
            if (!string.IsNullOrEmpty(value) && DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out date))
            {
                return date.ToLocalTime();
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// A stored address line (sender, recipients, attendees) as shown: "" for none.
        /// </summary>
        public string GetEmailAddress(string addresses)
        {
            return addresses ?? "";
        }

        /// <summary>
        /// "Name &lt;address&gt;; address2": the name only where there is one. "" for no list.
        /// </summary>
        public string GetEmailAddress(List<OLMEmailAddress> addresses)
        {
            List<string> line = new List<string>();
            if (addresses != null)
            {
                foreach (OLMEmailAddress address in addresses)
                {
                    if (string.IsNullOrEmpty(address.OPFContactEmailAddressName))
                    {
                        line.Add(address.OPFContactEmailAddressAddress ?? "");
                    }
                    else if (string.IsNullOrEmpty(address.OPFContactEmailAddressAddress))
                    {
                        line.Add(address.OPFContactEmailAddressName);
                    }
                    else
                    {
                        line.Add(address.OPFContactEmailAddressName + " <" + address.OPFContactEmailAddressAddress + ">");
                    }
                }
            }
            return string.Join("; ", line);
        }

        /// <summary>
        /// Writes the archive's file source (an attachment's zip path) to the file destination,
        /// making its folder, and returns the path written.
        /// </summary>
        public string CopyAttachment(string source, string destination)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(destination));
            using (FileStream stream = new FileStream(destination, FileMode.Create, FileAccess.Write))
            {
                zipfile.ExtractFile(source, stream);
            }
            return destination;
        }
    }
}
