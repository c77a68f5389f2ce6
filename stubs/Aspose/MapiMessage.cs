// Stand-in for Aspose.Email.Mapi's MapiMessage, its item base (IMapiMessageItem), MapiAttachment and MapiAttachmentCollection
// (paid library, not served here). Save(string) writes an Outlook .msg: the MimeKit message of the EML path, turned into .msg
// by MsgKit's converter; saving with SaveOptions goes through MailMessage (MimeKit). The item base keeps the plain, readable
// text of an item that the PST stand-in and the note's .msg stand-in write.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MimeKit;

namespace Aspose.Email.Mapi
{
    public interface IMapiMessageItem
    {
        string Subject { get; set; }

        string Body { get; set; }

        string MessageClass { get; }
    }

    public class MapiAttachment
    {
        public MapiAttachment(string fileName, byte[] binaryData)
        {
            FileName = fileName;
            BinaryData = binaryData;
        }

        public string FileName { get; set; }

        public byte[] BinaryData { get; set; }
    }

    public class MapiAttachmentCollection : List<MapiAttachment>
    {
        public void Add(string name, byte[] data)
        {
            Add(new MapiAttachment(name, data));
        }
    }

    /// <summary>Common part of the MAPI items: what the plain note stand-in and the plain PST store write.</summary>
    public abstract class MapiMessageItemBase : IMapiMessageItem
    {
        private readonly MapiAttachmentCollection attachments = new MapiAttachmentCollection();

        public string Subject { get; set; }

        public string Body { get; set; }

        public abstract string MessageClass { get; }

        public MapiAttachmentCollection Attachments
        {
            get { return attachments; }
        }

        /// <summary>The item's own properties as name/value pairs, in the order they are written.</summary>
        internal abstract IEnumerable<KeyValuePair<string, string>> Properties();

        /// <summary>Plain text of the item: message class, properties, attachments, body.</summary>
        internal string ToText()
        {
            var text = new StringBuilder();
            text.Append("MessageClass: ").Append(MessageClass).Append("\r\n");
            text.Append("Subject: ").Append(Subject).Append("\r\n");
            foreach (KeyValuePair<string, string> property in Properties())
            {
                if (!string.IsNullOrEmpty(property.Value))
                    text.Append(property.Key).Append(": ").Append(property.Value.Replace("\r", "").Replace("\n", " ")).Append("\r\n");
            }
            foreach (MapiAttachment attachment in attachments)
                text.Append("Attachment: ").Append(attachment.FileName).Append(" (").Append(attachment.BinaryData == null ? 0 : attachment.BinaryData.Length).Append(" bytes)\r\n");
            text.Append("\r\n").Append(Body);
            return text.ToString();
        }

        internal void SaveAsMsg(string fileName)
        {
            File.WriteAllText(fileName, ToText(), new UTF8Encoding(false));
        }

        internal static KeyValuePair<string, string> P(string name, string value)
        {
            return new KeyValuePair<string, string>(name, value);
        }

        internal static string D(DateTime date)
        {
            return date == DateTime.MinValue ? null : date.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }

    public class MapiMessage : MapiMessageItemBase
    {
        public string SenderName { get; set; }

        public string SenderEmailAddress { get; set; }

        /// <summary>To recipients, comma separated ("Name &lt;address&gt;" or address).</summary>
        public string DisplayTo { get; set; }

        public string DisplayCc { get; set; }

        public string BodyHtml { get; set; }

        public DateTime DeliveryTime { get; set; }

        public override string MessageClass
        {
            get { return "IPM.Note"; }
        }

        internal override IEnumerable<KeyValuePair<string, string>> Properties()
        {
            yield return P("From", SenderName == null ? SenderEmailAddress : SenderName + " <" + SenderEmailAddress + ">");
            yield return P("To", DisplayTo);
            yield return P("Cc", DisplayCc);
            yield return P("Date", D(DeliveryTime));
        }

        /// <summary>The typed item of the message's class: a mail message (IPM.Note) is its own item.</summary>
        public IMapiMessageItem ToMapiMessageItem()
        {
            return this;
        }

        public MailMessage ToMailMessage()
        {
            var message = new MimeMessage();
            if (!string.IsNullOrEmpty(SenderEmailAddress) || !string.IsNullOrEmpty(SenderName))
                message.From.Add(new MailboxAddress(SenderName ?? "", SenderEmailAddress ?? ""));
            AddAddresses(message.To, DisplayTo);
            AddAddresses(message.Cc, DisplayCc);
            message.Subject = Subject ?? "";
            if (DeliveryTime != DateTime.MinValue)
                message.Date = DeliveryTime;
            var builder = new BodyBuilder { TextBody = Body, HtmlBody = string.IsNullOrEmpty(BodyHtml) ? null : BodyHtml };
            foreach (MapiAttachment attachment in Attachments)
                builder.Attachments.Add(attachment.FileName, attachment.BinaryData ?? new byte[0]);
            message.Body = builder.ToMessageBody();
            return new MailMessage(message);
        }

        private static void AddAddresses(InternetAddressList list, string addresses)
        {
            InternetAddressList parsed;
            if (!string.IsNullOrEmpty(addresses) && InternetAddressList.TryParse(addresses, out parsed))
                list.AddRange(parsed);
        }

        public void Save(string fileName)
        {
            using (var eml = new MemoryStream())
            using (var msg = File.Create(fileName))
            {
                ToMailMessage().MimeMessage.WriteTo(eml);
                eml.Position = 0;
                MsgKit.Converter.ConvertEmlToMsg(eml, msg);
            }
        }

        public void Save(string fileName, SaveOptions options)
        {
            ToMailMessage().Save(fileName, options);
        }
    }
}
