using System.Collections.Generic;

namespace TortaVel
{
    /// <summary>
    /// What the OLM reader found in one item file. messagetype is "Email", "contact", "calendar",
    /// "task" or "Note"; MessageInfo is filled for mail, the lists for the other kinds.
    /// </summary>
    public class OLMMessageInfo
    {
        public string messagetype { get; set; }
        public MessageInfo MessageInfo { get; set; }
        public List<ContactInfoData> ContactInfo { get; set; }
        public List<AppointmentInfoData> appointmentList { get; set; }
        public List<TaskInfoData> taskList { get; set; }
        public List<NoteInfoData> noteList { get; set; }
    }

    /// <summary>
    /// The fields of one mail, as texts of the archive: addresses joined into one line
    /// ("Name &lt;address&gt;; ..."), flags and the received time as written there.
    /// </summary>
    public class MessageInfo
    {
        public string FromEmailAddress { get; set; }
        public string ToEmailAddress { get; set; }
        public string CcEmailAddress { get; set; }
        public string Subject { get; set; }
        public string ReceivedTime { get; set; }
        public string HTMLBody { get; set; }
        public string TextBody { get; set; }
        public string HasHTML { get; set; }
        public string HasRichText { get; set; }
        public string IsRead { get; set; }
        public List<Attachments> EmailAttachments { get; set; }
    }
}
