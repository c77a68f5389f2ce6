// Stand-in for Aspose.Email.Mapi's MapiCalendar and AppointmentSaveFormat (paid library, not served here).
// Ics writes a plain iCalendar text (through Aspose.Email.Calendar); Msg writes an Outlook .msg through MsgKit's Appointment
// (subject, location, start, end, body).
using System;
using System.Collections.Generic;

namespace Aspose.Email.Mapi
{
    public enum AppointmentSaveFormat
    {
        Msg,
        Ics
    }

    public class MapiCalendar : MapiMessageItemBase
    {
        public string Location { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public string Organizer { get; set; }

        /// <summary>Attendees, comma separated.</summary>
        public string Attendees { get; set; }

        public override string MessageClass
        {
            get { return "IPM.Appointment"; }
        }

        internal override IEnumerable<KeyValuePair<string, string>> Properties()
        {
            yield return P("Location", Location);
            yield return P("Start", D(StartDate));
            yield return P("End", D(EndDate));
            yield return P("Organizer", Organizer);
            yield return P("Attendees", Attendees);
        }

        public void Save(string fileName, AppointmentSaveFormat format)
        {
            if (format == AppointmentSaveFormat.Msg)
            {
                // Organizer becomes a sender name with an empty address and Attendees is not
                // written, whereas Aspose's saved .msg carries the attendees as recipients.
                using (var appointment = new MsgKit.Appointment(new MsgKit.Sender(Organizer ?? "", ""), Subject ?? ""))
                {
                    appointment.Location = Location;
                    appointment.MeetingStart = StartDate;
                    appointment.MeetingEnd = EndDate;
                    appointment.BodyText = Body;
                    appointment.Save(fileName);
                }
            }
            else
                Aspose.Email.Calendar.IcsWriter.Write(fileName, "VEVENT", Subject, Body, Location, StartDate, EndDate, Organizer, Attendees);
        }
    }
}
