// Stand-in for Aspose.Email.Mapi's MapiTask, MapiNote, TaskSaveFormat and NoteSaveFormat (paid library, not served here).
// Msg writes the plain, readable stand-in of an Outlook .msg (the item's properties).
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
            SaveAsMsg(fileName);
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
