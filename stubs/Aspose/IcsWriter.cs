// Stand-in for the iCalendar writing of Aspose.Email.Calendar (paid library, not served here): a plain iCalendar text file.
using System;
using System.IO;
using System.Text;

namespace Aspose.Email.Calendar
{
    internal static class IcsWriter
    {
        /// <summary>
        /// Aspose.Email has no public IcsWriter, since its Appointment class writes iCalendar
        /// through Save. This method instead builds one VCALENDAR holding a single component as
        /// plain text.
        /// </summary>
        internal static void Write(string fileName, string component, string summary, string description, string location,
            DateTime start, DateTime end, string organizer, string attendees)
        {
            var ics = new StringBuilder();
            ics.Append("BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//Aspose.Email stand-in//EN\r\nMETHOD:PUBLISH\r\n");
            ics.Append("BEGIN:").Append(component).Append("\r\n");
            ics.Append("UID:").Append(Guid.NewGuid().ToString()).Append("\r\n");
            ics.Append("DTSTAMP:").Append(DateTime.UtcNow.ToString("yyyyMMdd'T'HHmmss'Z'")).Append("\r\n");
            if (start != DateTime.MinValue)
                ics.Append("DTSTART:").Append(start.ToUniversalTime().ToString("yyyyMMdd'T'HHmmss'Z'")).Append("\r\n");
            if (end != DateTime.MinValue)
                ics.Append("DTEND:").Append(end.ToUniversalTime().ToString("yyyyMMdd'T'HHmmss'Z'")).Append("\r\n");
            Line(ics, "SUMMARY", summary);
            Line(ics, "LOCATION", location);
            Line(ics, "DESCRIPTION", description);
            if (!string.IsNullOrEmpty(organizer))
                ics.Append("ORGANIZER:mailto:").Append(organizer).Append("\r\n");
            if (!string.IsNullOrEmpty(attendees))
                foreach (string attendee in attendees.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                    ics.Append("ATTENDEE:mailto:").Append(attendee.Trim()).Append("\r\n");
            ics.Append("END:").Append(component).Append("\r\nEND:VCALENDAR\r\n");
            File.WriteAllText(fileName, ics.ToString(), new UTF8Encoding(false));
        }

        private static void Line(StringBuilder ics, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
                ics.Append(name).Append(':').Append(Aspose.Email.Mapi.MapiContact.Esc(value)).Append("\r\n");
        }
    }
}
