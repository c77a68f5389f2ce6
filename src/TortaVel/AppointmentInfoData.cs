/*
 * Holds one appointment as a bag of independent string properties with no logic, validation or
 * defaults, so every property stays null until something assigns it.
 */
namespace TortaVel
{
    /// <summary>
    /// Plain holder for one appointment's fields, named as the archive's elements. Values are raw
    /// strings (dates unparsed); unset fields are null.
    /// </summary>
    public class AppointmentInfoData
    {
        /// <summary>
        /// Even yes/no values such as this one are kept as strings, so a consumer must parse them
        /// itself and must allow for null.
        /// </summary>
        public string InvitationsHaveBeenSent { get; set; }
        public string OPFCalendarEventAllowNewTimeProposal { get; set; }
        public string OPFCalendarEventCopyAttendeeList { get; set; }
        public string OPFCalendarEventCopyDescription { get; set; }
        public string OPFCalendarEventCopyDescriptionPlain { get; set; }
        public string OPFCalendarEventCopyDismissTime { get; set; }
        /// <summary>
        /// Start, end, dismiss, reminder and modification times stay in whatever text form they
        /// were stored in; time zones are separate strings and nothing here combines a time with
        /// its zone.
        /// </summary>
        public string OPFCalendarEventCopyEndTime { get; set; }
        public string OPFCalendarEventCopyEndTimeZone { get; set; }
        public string OPFCalendarEventCopyFreeBusyStatus { get; set; }
        public string OPFCalendarEventCopyLocation { get; set; }
        public string OPFCalendarEventCopyModDate { get; set; }
        public string OPFCalendarEventCopyOrganizer { get; set; }
        public string OPFCalendarEventCopyReminderDelta { get; set; }
        public string OPFCalendarEventCopyReminderTime { get; set; }
        public string OPFCalendarEventCopyStartTime { get; set; }
        public string OPFCalendarEventCopySummary { get; set; }
        public string OPFCalendarEventCopyTravelTime { get; set; }
        public string OPFCalendarEventGetAcceptStatus { get; set; }
        public string OPFCalendarEventGetStartTimeZoneICSData { get; set; }
    }
}
