using SevenZip;

namespace TortaVel
{
    /// <summary>
    /// One row of the item list. szFrom, szSubject and szDate carry per-kind values (see Form1.2
    /// loadSelectedFolder); the matching record of a contact, appointment, task or note rides along.
    /// </summary>
    public class clsMessageHeader
    {
        public int no { get; set; }
        public string szTYPE { get; set; }
        public string szFrom { get; set; }
        public string szSubject { get; set; }
        public string szDate { get; set; }
        public string cPath { get; set; }
        public bool Att { get; set; }
        public bool isRead { get; set; }
        public ArchiveFileInfo entry { get; set; }
        public ContactInfoData contactInfoData { get; set; }
        public AppointmentInfoData appointmentInfoData { get; set; }
        public TaskInfoData taskInfoData { get; set; }
        public NoteInfoData noteInfoData { get; set; }
    }
}
