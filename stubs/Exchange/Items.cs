// Stand-in for the EWS Managed API's items (Microsoft.Exchange.WebServices.Data; Office 365 can't be had here):
// Item, EmailMessage, Contact, Appointment, Task and the values they carry. Save(folderId) writes the item into the
// folder's directory of the mailbox tree that ExchangeService keeps on this machine: "N.txt" lists the item's kind and
// every property that was set (one "Name: value" line each), an EmailMessage's MIME content goes to "N.eml" and each
// file attachment to "N-<file name>".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum BodyType
    {
        /// <summary>
        /// Only Text exists in this stub, while the EWS Managed API also has HTML.
        /// </summary>
        Text
    }

    public enum MapiPropertyType
    {
        Integer,
        SystemTime
    }

    public enum FileAsMapping
    {
        SurnameCommaGivenName
    }

    public enum PhysicalAddressKey
    {
        Home,
        Business,
        Other
    }

    public enum EmailAddressKey
    {
        EmailAddress1,
        EmailAddress2,
        EmailAddress3
    }

    public enum PhoneNumberKey
    {
        AssistantPhone,
        BusinessPhone2,
        BusinessPhone,
        Callback,
        HomeFax,
        BusinessFax,
        CarPhone,
        CompanyMainPhone,
        HomePhone2,
        HomePhone,
        Isdn,
        MobilePhone,
        OtherTelephone,
        Pager,
        PrimaryPhone,
        RadioPhone,
        Telex,
        TtyTddPhone
    }

    public class MessageBody
    {
        public MessageBody(BodyType bodyType, string text)
        {
            BodyType = bodyType;
            Text = text;
        }

        public BodyType BodyType { get; private set; }

        public string Text { get; private set; }

        /// <summary>
        /// A string becomes a text body in this stub, unlike the EWS Managed API, whose implicit
        /// conversion makes an HTML body.
        /// </summary>
        public static implicit operator MessageBody(string textBody)
        {
            return new MessageBody(BodyType.Text, textBody);
        }

        public override string ToString()
        {
            return Text;
        }
    }

    public class MimeContent
    {
        public MimeContent(string characterSet, byte[] content)
        {
            CharacterSet = characterSet;
            Content = content;
        }

        public string CharacterSet { get; private set; }

        public byte[] Content { get; private set; }
    }

    public class ExtendedPropertyDefinition
    {
        public ExtendedPropertyDefinition(int tag, MapiPropertyType mapiType)
        {
            Tag = tag;
            MapiType = mapiType;
        }

        public int Tag { get; private set; }

        public MapiPropertyType MapiType { get; private set; }
    }

    public class EmailAddress
    {
        public string Name { get; set; }

        public string Address { get; set; }

        public override string ToString()
        {
            return Name + " <" + Address + ">";
        }
    }

    public class PhysicalAddressEntry
    {
        public string Street { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string PostalCode { get; set; }

        public string CountryOrRegion { get; set; }

        public override string ToString()
        {
            return Street + ", " + City + ", " + State + ", " + PostalCode + ", " + CountryOrRegion;
        }
    }

    public class AttachmentCollection : List<KeyValuePair<string, byte[]>>
    {
        /// <summary>
        /// This stub returns nothing, unlike the EWS Managed API, which returns the added
        /// FileAttachment.
        /// </summary>
        public void AddFileAttachment(string name, byte[] content)
        {
            Add(new KeyValuePair<string, byte[]>(name, content));
        }
    }

    public abstract class Item
    {
        private readonly ExchangeService service;

        protected Item(ExchangeService service)
        {
            this.service = service;
            Attachments = new AttachmentCollection();
        }

        public string ItemClass { get; set; }

        public string Subject { get; set; }

        public MessageBody Body { get; set; }

        public AttachmentCollection Attachments { get; private set; }

        /// <summary>
        /// Saving the same item again writes a new numbered copy here, whereas the EWS Managed API
        /// throws once the item already has an id.
        /// </summary>
        public void Save(FolderId parentFolderId)
        {
            string dir = parentFolderId.GetPath(service);
            int n = 1;
            while (File.Exists(Path.Combine(dir, n + ".txt")))
            {
                n++;
            }
            string file = Path.Combine(dir, n.ToString());
            StringBuilder text = new StringBuilder("Kind: " + GetType().Name + Environment.NewLine);
            foreach (PropertyInfo property in GetType().GetProperties())
            {
                object value = property.GetValue(this, null);
                if (value == null || value is AttachmentCollection || value is MimeContent)
                {
                    continue;
                }
                if (value is IDictionary dictionary)
                {
                    foreach (DictionaryEntry entry in dictionary)
                    {
                        text.AppendLine(property.Name + "[" + entry.Key + "]: " + Format(entry.Value));
                    }
                }
                else
                {
                    text.AppendLine(property.Name + ": " + Format(value));
                }
            }
            SaveContent(file, text);
            foreach (KeyValuePair<string, byte[]> attachment in Attachments)
            {
                File.WriteAllBytes(file + "-" + Folder.SafeName(attachment.Key), attachment.Value);
                text.AppendLine("Attachment: " + attachment.Key);
            }
            File.WriteAllText(file + ".txt", text.ToString());
        }

        /// <summary>Writes what the item holds beside its properties; file is the item's path without extension.</summary>
        internal virtual void SaveContent(string file, StringBuilder text)
        {
        }

        internal static string Format(object value)
        {
            if (value == null)
            {
                return "";
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return value.ToString();
        }
    }

    public class EmailMessage : Item
    {
        private readonly List<KeyValuePair<ExtendedPropertyDefinition, object>> extendedProperties = new List<KeyValuePair<ExtendedPropertyDefinition, object>>();

        public EmailMessage(ExchangeService service) : base(service)
        {
        }

        public MimeContent MimeContent { get; set; }

        public void SetExtendedProperty(ExtendedPropertyDefinition extendedPropertyDefinition, object value)
        {
            extendedProperties.RemoveAll(p => p.Key.Tag == extendedPropertyDefinition.Tag);
            extendedProperties.Add(new KeyValuePair<ExtendedPropertyDefinition, object>(extendedPropertyDefinition, value));
        }

        internal override void SaveContent(string file, StringBuilder text)
        {
            foreach (KeyValuePair<ExtendedPropertyDefinition, object> property in extendedProperties)
            {
                text.AppendLine("ExtendedProperty[0x" + property.Key.Tag.ToString("X4") + " " + property.Key.MapiType + "]: " + Format(property.Value));
            }
            if (MimeContent != null)
            {
                File.WriteAllBytes(file + ".eml", MimeContent.Content);
                text.AppendLine("MimeContent: " + Path.GetFileName(file) + ".eml");
            }
        }
    }

    public class Contact : Item
    {
        public Contact(ExchangeService service) : base(service)
        {
            PhysicalAddresses = new Dictionary<PhysicalAddressKey, PhysicalAddressEntry>();
            EmailAddresses = new Dictionary<EmailAddressKey, EmailAddress>();
            PhoneNumbers = new Dictionary<PhoneNumberKey, string>();
        }

        public string DisplayName { get; set; }

        public string GivenName { get; set; }

        public string MiddleName { get; set; }

        public string Surname { get; set; }

        public string Initials { get; set; }

        public string NickName { get; set; }

        public FileAsMapping? FileAsMapping { get; set; }

        public string CompanyName { get; set; }

        public string Department { get; set; }

        public string Manager { get; set; }

        public string OfficeLocation { get; set; }

        public string Profession { get; set; }

        public string JobTitle { get; set; }

        public string AssistantName { get; set; }

        public string BusinessHomePage { get; set; }

        public string SpouseName { get; set; }

        public Dictionary<PhysicalAddressKey, PhysicalAddressEntry> PhysicalAddresses { get; private set; }

        public Dictionary<EmailAddressKey, EmailAddress> EmailAddresses { get; private set; }

        public Dictionary<PhoneNumberKey, string> PhoneNumbers { get; private set; }
    }

    public class Appointment : Item
    {
        public Appointment(ExchangeService service) : base(service)
        {
        }

        public DateTime? Start { get; set; }

        public DateTime? End { get; set; }

        public string Location { get; set; }
    }

    public class Task : Item
    {
        public Task(ExchangeService service) : base(service)
        {
        }

        public DateTime? StartDate { get; set; }

        public DateTime? DueDate { get; set; }
    }
}
