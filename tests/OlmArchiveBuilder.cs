/*
 * Builds .olm test archives in memory and writes them out as zip files. Each Add* method turns its
 * arguments into one XML item and wraps it in the root element its kind uses. It then hands the
 * item to Add, which names the file under the kind's folder and "message/" and stores its UTF-8
 * bytes through AddFile. Save writes every stored entry into a new zip. The running entry count
 * numbers items, attachment folders and mail times, so the order of calls decides every name.
 * Sample chains these calls into the archive the UI tests open.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml.Linq;

namespace TortaVel.Tests
{
    /// <summary>
    /// Builds a small .olm archive (a zip of XML items) in the layout the OLM reader reads:
    /// mail under "Accounts/&lt;Account&gt;/com.microsoft.__Messages/&lt;folder&gt;/message/", attachments
    /// under ".../com.microsoft.__Attachments/", contacts, appointments, tasks and notes under
    /// "Local/com.microsoft.__Contacts|Calendar|Tasks|Notes/&lt;folder&gt;/message/", one item a file.
    /// Addresses are given as "Name &lt;address&gt;" or "address".
    /// </summary>
    public class OlmArchiveBuilder
    {
        /// <summary>
        /// Account that every mail and attachment path is built under; tests rebuild tree keys and
        /// zip paths from the same constant.
        /// </summary>
        public const string Account = "owner@example.com";
        /// <summary>
        /// Zip entry path to file bytes. Writes go through the indexer, so a repeated path replaces
        /// the earlier content instead of adding a second entry. The number of entries doubles as
        /// the running number for new names.
        /// </summary>
        private readonly Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>();

        /// <summary>
        /// The sample archive: mail in Inbox (one read, one unread with an attachment) and in
        /// Sent Items (one mail and a malformed item), two contacts, an appointment, a task and a note.
        /// </summary>
        public static OlmArchiveBuilder Sample()
        {
            // Call order fixes the numbers. The first mail is "message_00000_00000.xml" and the
            // second takes id 00001. Its attachment raises the count to 2, so its file is
            // "message_00001_00002.xml". The third mail is 00003, the malformed file is the fifth
            // entry, and the contacts, appointment, task and note get 00005 to 00009. That makes
            // ten entries, nine of them items.
            return new OlmArchiveBuilder()
                .AddMail("Inbox", "Welcome", "Ann Smith <ann@example.com>", "owner@example.com", "Hello there")
                .AddMail("Inbox", "Report", "bob@example.com", "Owner <owner@example.com>", "See the file", read: false, attachmentName: "report.txt", attachmentText: "figures")
                .AddMail("Sent Items", "Re: Welcome", "owner@example.com", "Ann Smith <ann@example.com>", "Thanks")
                .AddFile("Accounts/" + Account + "/com.microsoft.__Messages/Sent Items/message/message_broken.xml", "<emails><email>")
                .AddContact("Contacts", "Ada", "Lovelace", "ada@example.com")
                .AddContact("Contacts", "Alan", "Turing", "alan@example.com")
                .AddAppointment("Calendar", "Planning", "Room 1", "ann@example.com", "2024-03-04T09:00:00", "2024-03-04T10:00:00")
                .AddTask("Tasks", "Write report", "Two pages", "2024-03-08T17:00:00")
                .AddNote("Notes", "Shopping", "Milk and bread");
        }

        /// <summary>
        /// When attachmentName is given, the attachment text is stored as its own entry and linked
        /// from the mail by URL; attachmentText is then encoded directly, so it has to be given
        /// too.
        /// </summary>
        public OlmArchiveBuilder AddMail(string folder, string subject, string from, string to, string body, bool read = true, string attachmentName = null, string attachmentText = null)
        {
            // Five-digit running number taken before anything is added, e.g. "00001" when one
            // entry exists. It names the attachment folder and, through its last two digits, the
            // received minute.
            string id = entries.Count.ToString("D5");
            // With id "00003" the received time is "2024-03-01T10:03:00", so mails added in order
            // get rising times.
            var email = new XElement("email",
                new XElement("OPFMessageCopySubject", subject),
                Addresses("OPFMessageCopyFromAddresses", from),
                Addresses("OPFMessageCopyToAddresses", to),
                new XElement("OPFMessageCopyReceivedTime", "2024-03-01T10:" + id.Substring(3) + ":00"),
                new XElement("OPFMessageCopyBody", body),
                new XElement("OPFMessageIsRead", read ? "true" : "false"));
            // Only a named attachment adds an entry and an OPFMessageCopyAttachmentList; without
            // one the mail has no attachment list at all.
            if (attachmentName != null)
            {
                // Attachment path is the account's attachment folder, the mail's id and the file
                // name, e.g. ".../com.microsoft.__Attachments/00001/report.txt". The same string
                // goes into OPFAttachmentURL, tying the mail to the stored bytes.
                string url = "Accounts/" + Account + "/com.microsoft.__Attachments/" + id + "/" + attachmentName;
                entries[url] = Encoding.UTF8.GetBytes(attachmentText);
                email.Add(new XElement("OPFMessageCopyAttachmentList",
                    new XElement("messageAttachment",
                        new XAttribute("OPFAttachmentName", attachmentName),
                        new XAttribute("OPFAttachmentContentType", "text/plain"),
                        new XAttribute("OPFAttachmentURL", url))));
            }
            // Add appends a second number taken from the count at this point; it differs from id
            // when an attachment entry was just stored.
            return Add("Accounts/" + Account + "/com.microsoft.__Messages/" + folder, "message_" + id, new XElement("emails", email));
        }

        /// <summary>
        /// Display name is first and last joined by a space; the default address is split by
        /// Addresses like any mail address.
        /// </summary>
        public OlmArchiveBuilder AddContact(string folder, string first, string last, string email)
        {
            return Add("Local/com.microsoft.__Contacts/" + folder, "contact", new XElement("contacts", new XElement("contact",
                new XElement("OPFContactCopyFirstName", first),
                new XElement("OPFContactCopyLastName", last),
                new XElement("OPFContactCopyDisplayName", first + " " + last),
                Addresses("OPFContactCopyDefaultEmailAddress", email))));
        }

        /// <summary>
        /// Times are kept as the strings given, not parsed, and start also serves as the
        /// modification date.
        /// </summary>
        public OlmArchiveBuilder AddAppointment(string folder, string summary, string location, string organizer, string start, string end)
        {
            return Add("Local/com.microsoft.__Calendar/" + folder, "appointment", new XElement("appointments", new XElement("appointment",
                new XElement("OPFCalendarEventCopySummary", summary),
                new XElement("OPFCalendarEventCopyLocation", location),
                new XElement("OPFCalendarEventCopyOrganizer", organizer),
                new XElement("OPFCalendarEventCopyStartTime", start),
                new XElement("OPFCalendarEventCopyEndTime", end),
                new XElement("OPFCalendarEventCopyModDate", start))));
        }

        /// <summary>
        /// Task name, note and due time go in as plain strings.
        /// </summary>
        public OlmArchiveBuilder AddTask(string folder, string name, string note, string due)
        {
            return Add("Local/com.microsoft.__Tasks/" + folder, "task", new XElement("tasks", new XElement("task",
                new XElement("OPFTaskCopyName", name),
                new XElement("OPFTaskCopyNote", note),
                new XElement("OPFTaskCopyDueDateTime", due))));
        }

        /// <summary>
        /// Creation and modification times are fixed, so listings can be checked against known
        /// values.
        /// </summary>
        public OlmArchiveBuilder AddNote(string folder, string title, string text)
        {
            return Add("Local/com.microsoft.__Notes/" + folder, "note", new XElement("notes", new XElement("note",
                new XElement("OPFNoteCopyTitle", title),
                new XElement("OPFNoteCopyText", text),
                new XElement("OPFNoteCopyCreationDate", "2024-03-02T08:00:00"),
                new XElement("OPFNoteCopyModDate", "2024-03-02T08:30:00"))));
        }

        /// <summary>
        /// Any entry as it is, such as a malformed item.
        /// </summary>
        public OlmArchiveBuilder AddFile(string path, string content)
        {
            // Content is stored as UTF-8 bytes with no check that it is XML, which is how the
            // sample's broken item gets in.
            entries[path] = Encoding.UTF8.GetBytes(content);
            return this;
        }

        /// <summary>
        /// Writes the archive to path and returns path.
        /// </summary>
        public string Save(string path)
        {
            // path needs a folder part: for a bare file name Path.GetDirectoryName gives an empty
            // string, which CreateDirectory rejects.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // ZipFile.Open in Create mode will not open an existing file, so an earlier archive at
            // the same path is removed first; this lets Save run twice on one path.
            File.Delete(path);
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                foreach (KeyValuePair<string, byte[]> entry in entries)
                {
                    // Each entry stream is closed before the next entry is created, since a zip in
                    // Create mode writes one entry at a time.
                    using (Stream stream = zip.CreateEntry(entry.Key).Open())
                    {
                        stream.Write(entry.Value, 0, entry.Value.Length);
                    }
                }
            }
            // Returning the path lets a caller build, save and use the file name in one
            // expression, as Sample().Save(...) does.
            return path;
        }

        private OlmArchiveBuilder Add(string folderPath, string name, XElement root)
        {
            // For the first sample contact this gives
            // "Local/com.microsoft.__Contacts/Contacts/message/contact_00005.xml"; the count
            // suffix keeps names unique because it grows with each entry.
            return AddFile(folderPath + "/message/" + name + "_" + entries.Count.ToString("D5") + ".xml", root.ToString());
        }

        /// <summary>
        /// &lt;name&gt;&lt;emailAddress OPFContactEmailAddressAddress=".." OPFContactEmailAddressName=".."/&gt;&lt;/name&gt;
        /// </summary>
        private static XElement Addresses(string name, string address)
        {
            var element = new XElement("emailAddress");
            int open = address.IndexOf('<');
            if (open >= 0)
            {
                element.Add(new XAttribute("OPFContactEmailAddressAddress", address.Substring(open + 1).TrimEnd('>')));
                element.Add(new XAttribute("OPFContactEmailAddressName", address.Substring(0, open).Trim()));
            }
            else
            {
                element.Add(new XAttribute("OPFContactEmailAddressAddress", address));
            }
            return new XElement(name, element);
        }
    }
}
