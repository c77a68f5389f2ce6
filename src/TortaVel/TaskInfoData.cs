/*
 * Carries one task's text fields, dates and priority included, as plain strings that are stored
 * and returned unchanged; no parsing, validation or link between fields happens here.
 */
namespace TortaVel
{
    public class TaskInfoData
    {
        /// <summary>
        /// Every field starts empty, so an unset property reads as an empty string rather than
        /// null.
        /// </summary>
        private string reminderTime = "";
        private string completedDateTime = "";
        private string modDate = "";
        private string name = "";
        /// <summary>
        /// The note and its plain form are kept apart, so setting one never updates the other.
        /// </summary>
        private string note = "";
        private string notePlain = "";
        /// <summary>
        /// Priority is kept as text, so any order or numeric meaning is left to callers.
        /// </summary>
        private string priority = "";
        /// <summary>
        /// No format is enforced on the time fields, so comparing them depends on what callers
        /// store.
        /// </summary>
        private string dueDateTime = "";

        public string OPFTaskCopyReminderTime
        {
            get { return this.reminderTime; }
            set { this.reminderTime = value; }
        }

        public string OPFTaskCopyCompletedDateTime
        {
            get { return this.completedDateTime; }
            set { this.completedDateTime = value; }
        }

        public string OPFTaskCopyModDate
        {
            get { return this.modDate; }
            set { this.modDate = value; }
        }

        public string OPFTaskCopyName
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string OPFTaskCopyNote
        {
            get { return this.note; }
            set { this.note = value; }
        }

        public string OPFTaskCopyNotePlain
        {
            get { return this.notePlain; }
            set { this.notePlain = value; }
        }

        public string OPFTaskGetPriority
        {
            get { return this.priority; }
            set { this.priority = value; }
        }

        public string OPFTaskCopyDueDateTime
        {
            get { return this.dueDateTime; }
            set { this.dueDateTime = value; }
        }
    }
}
