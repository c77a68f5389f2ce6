// Stand-in for Aspose.Email's MailMessage, SaveOptions and MailMessageSaveType (paid library, not served here).
// A MailMessage wraps a MimeKit MimeMessage; EML, EMLX, HTML and MHTML output is written through MimeKit.
using System;
using System.IO;
using System.Text;
using MimeKit;

namespace Aspose.Email
{
    /// <summary>
    /// This is an enum of four formats here. In Aspose, MailMessageSaveType is a class whose static
    /// members include more formats, such as MSG.
    /// </summary>
    public enum MailMessageSaveType
    {
        EmlFormat,
        EmlxFormat,
        HtmlFormat,
        MHtmlFormat
    }

    public class SaveOptions
    {
        internal MailMessageSaveType SaveType { get; private set; }

        public static SaveOptions DefaultEml
        {
            get { return new SaveOptions { SaveType = MailMessageSaveType.EmlFormat }; }
        }

        public static SaveOptions CreateSaveOptions(MailMessageSaveType saveType)
        {
            return new SaveOptions { SaveType = saveType };
        }
    }

    public class MailMessage
    {
        private readonly MimeMessage message;

        /// <summary>
        /// The constructor is internal here, whereas Aspose's MailMessage has public constructors
        /// for building a new message.
        /// </summary>
        internal MailMessage(MimeMessage message)
        {
            this.message = message;
        }

        public string Subject
        {
            get { return message.Subject; }
        }

        public DateTime DeliveryTime
        {
            get { return message.Date.LocalDateTime; }
        }

        /// <summary>
        /// Only MIME files are read here, through MimeKit's parser. Aspose's Load detects the
        /// format and also reads Outlook MSG files.
        /// </summary>
        public static MailMessage Load(string fileName)
        {
            return new MailMessage(MimeMessage.Load(fileName));
        }

        public void Save(string fileName)
        {
            Save(fileName, SaveOptions.DefaultEml);
        }

        public void Save(string fileName, SaveOptions options)
        {
            switch (options.SaveType)
            {
                case MailMessageSaveType.EmlxFormat:
                    // EMLX: the byte count of the message on the first line, then the message.
                    byte[] eml = ToBytes();
                    using (var stream = File.Create(fileName))
                    {
                        byte[] count = Encoding.ASCII.GetBytes(eml.Length + "\n");
                        stream.Write(count, 0, count.Length);
                        stream.Write(eml, 0, eml.Length);
                    }
                    break;
                case MailMessageSaveType.HtmlFormat:
                    File.WriteAllText(fileName, ToHtml(), new UTF8Encoding(false));
                    break;
                case MailMessageSaveType.MHtmlFormat:
                    var mhtml = new MimeMessage();
                    mhtml.From.AddRange(message.From);
                    mhtml.To.AddRange(message.To);
                    mhtml.Subject = message.Subject;
                    mhtml.Date = message.Date;
                    mhtml.Body = new TextPart("html") { Text = ToHtml() };
                    mhtml.WriteTo(fileName);
                    break;
                default:
                    message.WriteTo(fileName);
                    break;
            }
        }

        internal MimeMessage MimeMessage
        {
            get { return message; }
        }

        private byte[] ToBytes()
        {
            using (var memory = new MemoryStream())
            {
                message.WriteTo(memory);
                return memory.ToArray();
            }
        }

        // The header lines and the body, as an HTML page (as Aspose's HtmlFormat writes it).
        private string ToHtml()
        {
            string body = message.HtmlBody ?? "<pre>" + System.Net.WebUtility.HtmlEncode(message.TextBody ?? "") + "</pre>";
            var html = new StringBuilder();
            html.Append("<html><head><meta charset=\"utf-8\"><title>").Append(System.Net.WebUtility.HtmlEncode(message.Subject ?? "")).Append("</title></head><body>");
            html.Append("<div>From: ").Append(System.Net.WebUtility.HtmlEncode(message.From.ToString())).Append("</div>");
            html.Append("<div>Sent: ").Append(System.Net.WebUtility.HtmlEncode(message.Date.ToString("R"))).Append("</div>");
            html.Append("<div>To: ").Append(System.Net.WebUtility.HtmlEncode(message.To.ToString())).Append("</div>");
            if (message.Cc.Count > 0)
                html.Append("<div>Cc: ").Append(System.Net.WebUtility.HtmlEncode(message.Cc.ToString())).Append("</div>");
            html.Append("<div>Subject: ").Append(System.Net.WebUtility.HtmlEncode(message.Subject ?? "")).Append("</div><hr/>");
            html.Append(body).Append("</body></html>");
            return html.ToString();
        }
    }
}
