// Stand-in for Aspose.Email.Storage.Mbox's MboxStorageWriter and MboxrdStorageWriter (paid library, not served here):
// an mboxrd file of the messages, each written through MimeKit after a "From " separator line, with body lines that
// start with ">*From " quoted by one more ">".
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Aspose.Email.Storage.Mbox
{
    public abstract class MboxStorageWriter : IDisposable
    {
        private readonly StreamWriter writer;

        protected MboxStorageWriter(string path, bool leaveOpen)
        {
            writer = new StreamWriter(path, false, new UTF8Encoding(false));
            writer.NewLine = "\n";
        }

        public void WriteMessage(MailMessage message)
        {
            var mime = message.MimeMessage;
            var first = System.Linq.Enumerable.FirstOrDefault(mime.From.Mailboxes);
            string sender = first == null ? null : first.Address;
            DateTime date = mime.Date.UtcDateTime;
            writer.WriteLine("From " + (string.IsNullOrEmpty(sender) ? "MAILER-DAEMON" : sender) + " " + date.ToString("ddd MMM ", CultureInfo.InvariantCulture)
                + date.Day.ToString().PadLeft(2) + date.ToString(" HH:mm:ss yyyy", CultureInfo.InvariantCulture));
            string text;
            using (var memory = new MemoryStream())
            {
                mime.WriteTo(memory);
                text = Encoding.UTF8.GetString(memory.ToArray());
            }
            foreach (string line in text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n'))
                writer.WriteLine(Regex.IsMatch(line, "^>*From ") ? ">" + line : line);
            writer.WriteLine();
        }

        public void Dispose()
        {
            writer.Dispose();
        }
    }

    public class MboxrdStorageWriter : MboxStorageWriter
    {
        public MboxrdStorageWriter(string path, bool leaveOpen) : base(path, leaveOpen)
        {
        }
    }
}
