// Stand-in for Aspose.Email.Mapi's MapiTask, MapiNote, TaskSaveFormat and NoteSaveFormat (paid library, not served here).
// A task's Msg is an Outlook .msg written through MsgKit's Task (subject, due date, body). MsgKit has no sticky-note class, so a
// note's Msg stays the plain, readable stand-in of an .msg (the note's properties).
using System;
using System.Collections.Generic;

namespace Aspose.Email.Mapi
{
    public enum TaskSaveFormat
    {
        Msg
    }

    public enum NoteSaveFormat
    {
        Msg
    }

    public class MapiTask : MapiMessageItemBase
    {
        public DateTime StartDate { get; set; }

        public DateTime DueDate { get; set; }

        public DateTime DateCompleted { get; set; }

        public override string MessageClass
        {
            get { return "IPM.Task"; }
        }

        internal override IEnumerable<KeyValuePair<string, string>> Properties()
        {
            yield return P("Start", D(StartDate));
            yield return P("Due", D(DueDate));
            yield return P("Completed", D(DateCompleted));
        }

        public void Save(string fileName, TaskSaveFormat format)
        {
            using (var task = new MsgKit.Task(new MsgKit.Sender("", ""), Subject ?? ""))
            {
                task.DueDate = DueDate == DateTime.MinValue ? (DateTime?)null : DueDate;
                task.BodyText = Body;
                task.Save(fileName);
            }
        }
    }

    public class MapiNote : MapiMessageItemBase
    {
        public override string MessageClass
        {
            get { return "IPM.StickyNote"; }
        }

        internal override IEnumerable<KeyValuePair<string, string>> Properties()
        {
            yield break;
        }

        public void Save(string fileName, NoteSaveFormat format)
        {
            SaveAsMsg(fileName);
        }
    }
}
