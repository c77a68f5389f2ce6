/*
 * Shows a preview of the item selected in a list view. The selection handler first gives olmReader
 * the current folder info and extractor. It then reads the selected row as a clsMessageHeader and
 * picks one preview method by comparing szTYPE with fixed tags. The note, task and appointment
 * previews each build text from their data object's string fields. Each non-empty field becomes
 * its own prefix, the value and a shared suffix, followed by a line break. The text goes to one
 * fixed file under tempPath, and webBrowser1 loads that file, so each new preview replaces the
 * last one.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TortaVel
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs each time the list view's selection changes. At most one Show method runs per call,
        /// and a selection whose szTYPE matches none of the five tags leaves the browser on its
        /// previous page.
        /// </summary>
        private void objectListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // These two calls run before the null check, so olmReader is updated even when nothing
            // is selected. They must come before the Show calls, since ShowAppointmentItem uses
            // olmReader to resolve attendee addresses.
            olmReader.SetFolderInfo(olmfolderInfo);
            olmReader.SetExtractFile(extractor);

            // A cleared selection gives null here and the method returns. A selected object of any
            // other class makes the cast throw InvalidCastException.
            var itemobject = (clsMessageHeader)(lvdata.SelectedObject);
            if (itemobject == null)
            {
                return;
            }
            // szTYPE is compared with ordinal, case-sensitive string equality. Each branch
            // returns, so only the first matching tag is acted on.
            if (itemobject.szTYPE == "FWItpj4KCRHrzcQQ")
            {
                ShowMessageItem(itemobject);
                return;
            }
            if (itemobject.szTYPE == "272mPgxG8MdPGzDQ")
            {
                ShowContactItem(itemobject);
                return;
            }
            if (itemobject.szTYPE == "GAlrsO58fxN0OK6Q")
            {
                ShowAppointmentItem(itemobject);
                return;
            }
            if (itemobject.szTYPE == "is6QTGg1J56vGUTh")
            {
                ShowTaskItem(itemobject);
                return;
            }
            // This last branch has no return, but nothing follows it, so the effect is the same as
            // in the branches above.
            if (itemobject.szTYPE == "v4YNfKAIYOvCarj51")
            {
                ShowNoteItem(itemobject);
            }
        }


        /// <summary>
        /// Builds a note preview from up to three fields in a fixed order: creation date, title,
        /// then text. Nothing happens at all when the header has no noteInfoData.
        /// </summary>
        private void ShowNoteItem(clsMessageHeader selItem)
        {
            // The whole note preview comes from this data object; no other header fields are used.
            NoteInfoData data = selItem.noteInfoData;
            StringBuilder sb = new StringBuilder();
            string aStr = "";

            // When data is null, no file is written and the browser keeps showing whatever it
            // showed before.
            if (data != null)
            {
                // The outer null test and the inner IsNullOrEmpty test together mean a field is
                // written only when it holds at least one character. The prefix is assigned to
                // aStr first but is thrown away if the value turns out empty. For example, a title
                // "X" adds the title prefix, then "X", then the shared suffix, then
                // Environment.NewLine.
                if (data.OPFNoteCopyCreationDate != null)
                {
                    aStr = "ITssX6FQLnXyjNPot";
                    // aStr is reassigned at the start of every field block, so text left from a
                    // skipped or earlier field never carries into the next one.
                    if (!String.IsNullOrEmpty(data.OPFNoteCopyCreationDate))
                    {
                        aStr += data.OPFNoteCopyCreationDate;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                if (data.OPFNoteCopyTitle != null)
                {
                    aStr = "ytccsOpGpJmW5Xkq8";
                    if (!String.IsNullOrEmpty(data.OPFNoteCopyTitle))
                    {
                        aStr += data.OPFNoteCopyTitle;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                if (data.OPFNoteCopyText != null)
                {
                    aStr = "2XsFKE44KyDhMfEl2";
                    if (!String.IsNullOrEmpty(data.OPFNoteCopyText))
                    {
                        aStr += data.OPFNoteCopyText;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                
                // The note, task and appointment previews all write to this one path, so each
                // preview overwrites the file left by the last. tempPath must form an absolute
                // path, because the System.Uri constructor below rejects a relative one.
                string sPath = tempPath + "0KiSZHNUX76A6l4P0";

                // This StreamWriter constructor creates the file or truncates an existing one and
                // writes UTF-8. If every field was null or empty, an empty file is written and the
                // browser shows a blank page, which clears the earlier preview.
                StreamWriter sw = new StreamWriter(sPath);
                string s = sb.ToString();
                sw.Write(s);
                sw.Close();

                // The browser is pointed at the file only if the file exists after the write and
                // close.
                if (File.Exists(sPath))
                {
                    // A new Uri built from a local absolute path becomes a file URI, and
                    // webBrowser1 loads the file's contents from disk.
                    webBrowser1.Url = new System.Uri(sPath);

                }
            }
        }

        /// <summary>
        /// Builds a task preview in this order: reminder time, completed time, name, note, plain
        /// note, due time, priority. Each value is written as the string it is stored as, with no
        /// parsing or formatting.
        /// </summary>
        private void ShowTaskItem(clsMessageHeader selItem)
        {
            TaskInfoData data = selItem.taskInfoData;
            StringBuilder sb = new StringBuilder();

            string aStr = "";

            // As in the note preview, a null taskInfoData stops everything, so no file is written
            // and the display is unchanged.
            if (data != null)
            {
                // Each block follows the same rule as in the note preview: it adds one line only
                // for a non-empty value.
                if (data.OPFTaskCopyReminderTime != null)
                {
                    aStr = "fmIJhqrwL0cXOydx7";
                    if (!String.IsNullOrEmpty(data.OPFTaskCopyReminderTime))
                    {
                        aStr += data.OPFTaskCopyReminderTime;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                if (data.OPFTaskCopyCompletedDateTime != null)
                {
                    aStr = "lP6AnP5vHWGOU6ldk2";
                    if (!String.IsNullOrEmpty(data.OPFTaskCopyCompletedDateTime))
                    {
                        aStr += data.OPFTaskCopyCompletedDateTime;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                if (data.OPFTaskCopyName != null)
                {
                    aStr = "wGbIJogN2ZQk7bQr2";
                    if (!String.IsNullOrEmpty(data.OPFTaskCopyName))
                    {
                        aStr += data.OPFTaskCopyName;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                // The note and the plain note are separate blocks, so when both are non-empty both
                // lines appear.
                if (data.OPFTaskCopyNote != null)
                {
                    aStr = "p8RGvfhaETHflZbw2";
                    if (!String.IsNullOrEmpty(data.OPFTaskCopyNote))
                    {
                        aStr += data.OPFTaskCopyNote;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                if (data.OPFTaskCopyNotePlain != null)
                {
                    aStr = "uFx6yFgobGjdFoUa2";
                    if (!String.IsNullOrEmpty(data.OPFTaskCopyNotePlain))
                    {
                        aStr += data.OPFTaskCopyNotePlain;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                if (data.OPFTaskCopyDueDateTime != null)
                {
                    aStr = "OkCqjn7g2Ezj6ZVR2";
                    if (!String.IsNullOrEmpty(data.OPFTaskCopyDueDateTime))
                    {
                        aStr += data.OPFTaskCopyDueDateTime;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                // Priority is handled as a string like the other fields, so it is shown exactly as
                // stored.
                if (data.OPFTaskGetPriority != null)
                {
                    aStr = "loGxOuBFYD1JBju12";
                    if (!String.IsNullOrEmpty(data.OPFTaskGetPriority))
                    {
                        aStr += data.OPFTaskGetPriority;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }

                // This is the same file path the other previews use, so the browser rule and the
                // blank-file case from the note preview apply here too.
                string sPath = tempPath + "0KiSZHNUX76A6l4P0";

                StreamWriter sw = new StreamWriter(sPath);
                string s = sb.ToString();
                sw.Write(s);
                sw.Close();

                if (File.Exists(sPath))
                {
                    webBrowser1.Url = new System.Uri(sPath);

                }
            }
        }

        /// <summary>
        /// Builds an appointment preview from many calendar fields, written in the order of the
        /// blocks below. Two fields are handled differently from the rest: the attendee list is
        /// resolved through olmReader, and the description can come from either of two fields.
        /// </summary>
        private void ShowAppointmentItem(clsMessageHeader selItem)
        {
            AppointmentInfoData data = selItem.appointmentInfoData;
            StringBuilder sb = new StringBuilder();

            string aStr = "";

            if (data != null)
            {
                // The invitations-sent field is checked here at the start of the preview.
                if (data.InvitationsHaveBeenSent != null)
                {
                    aStr = "t1NpAymOOoabHuhsk";
                    if (!String.IsNullOrEmpty(data.InvitationsHaveBeenSent))
                    {
                        aStr += data.InvitationsHaveBeenSent;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                // Unlike the other fields, the attendee list is not checked for being empty. Any
                // non-null list adds a line with whatever GetEmailAddress returns, even an empty
                // string.
                if (data.OPFCalendarEventCopyAttendeeList != null)
                {
                    aStr = "966TPbwjwRWLL29v2";
                    if (data.OPFCalendarEventCopyAttendeeList != null)
                    {
                        // olmReader turns the attendee list into the text shown. This relies on
                        // the folder info and extractor that the selection handler set just before
                        // dispatching here.
                        string t1 = olmReader.GetEmailAddress(data.OPFCalendarEventCopyAttendeeList);
                        aStr += t1;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }                  
                }
                if (data.OPFCalendarEventCopyOrganizer != null)
                {
                    aStr = "SXubiknGiGeSiHRu2";
                    if (!String.IsNullOrEmpty(data.OPFCalendarEventCopyOrganizer))
                    {

                        aStr += data.OPFCalendarEventCopyOrganizer;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                // From here on, each block follows the non-empty rule shown in the note preview
                // and writes its value as stored.
                if (data.OPFCalendarEventCopyLocation != null)
                {
                    aStr = "CBGvwlyf5anqMbU42";
                    if (!String.IsNullOrEmpty(data.OPFCalendarEventCopyLocation))
                    {

                        aStr += data.OPFCalendarEventCopyLocation;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                if (data.InvitationsHaveBeenSent != null)
                {
                    aStr = "t1NpAymOOoabHuhsk";
                    if (!String.IsNullOrEmpty(data.InvitationsHaveBeenSent))
                    {
                        aStr += data.InvitationsHaveBeenSent;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                if (data.OPFCalendarEventAllowNewTimeProposal != null)
                {
                    aStr = "QwTruBXRBAy1EYJi2";
                    if (!String.IsNullOrEmpty(data.OPFCalendarEventAllowNewTimeProposal))
                    {

                        aStr += data.OPFCalendarEventAllowNewTimeProposal;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                if (data.OPFCalendarEventCopyDismissTime != null)
                {
                    aStr = "YbTon7p22d1wywsX2";
                    if (!String.IsNullOrEmpty(data.OPFCalendarEventCopyDismissTime))
                    {

                        aStr += data.OPFCalendarEventCopyDismissTime;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                if (data.OPFCalendarEventCopyEndTime != null)
                {
                    aStr = "2wmQwgWqQnY55Kri2";
                    if (!String.IsNullOrEmpty(data.OPFCalendarEventCopyEndTime))
                    {

                        aStr += data.OPFCalendarEventCopyEndTime;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                // The end time and its time zone are separate lines. They are not combined or
                // converted.
                if (data.OPFCalendarEventCopyEndTimeZone != null)
                {
                    aStr = "zQh7OHUBgwurZF3G2";
                    if (!String.IsNullOrEmpty(data.OPFCalendarEventCopyEndTimeZone))
                    {

                        aStr += data.OPFCalendarEventCopyEndTimeZone;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                if (data.OPFCalendarEventCopyFreeBusyStatus != null)
                {
                    aStr = "mlbcScLgZsRDFMoJ2";
                    if (!String.IsNullOrEmpty(data.OPFCalendarEventCopyFreeBusyStatus))
                    {

                        aStr += data.OPFCalendarEventCopyFreeBusyStatus;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                if (data.OPFCalendarEventCopyModDate != null)
                {
                    aStr = "yNglkIeC3E1deBNA2";
                    if (!String.IsNullOrEmpty(data.OPFCalendarEventCopyModDate))
                    {

                        aStr += data.OPFCalendarEventCopyModDate;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                if (data.OPFCalendarEventCopyReminderDelta != null)
                {
                    aStr = "TKyxvRH7yCgNpZW42";
                    if (!String.IsNullOrEmpty(data.OPFCalendarEventCopyReminderDelta))
                    {

                        aStr += data.OPFCalendarEventCopyReminderDelta;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                if (data.OPFCalendarEventCopyStartTime != null)
                {
                    aStr = "RSNuXSTLKwraYeqo2";
                    if (!String.IsNullOrEmpty(data.OPFCalendarEventCopyStartTime))
                    {

                        aStr += data.OPFCalendarEventCopyStartTime;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                if (data.OPFCalendarEventCopyReminderTime != null)
                {
                    aStr = "oJgeV33DqtwhLZE72";
                    if (!String.IsNullOrEmpty(data.OPFCalendarEventCopyReminderTime))
                    {

                        aStr += data.OPFCalendarEventCopyReminderTime;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                if (data.OPFCalendarEventCopySummary != null)
                {
                    aStr = "F0RwhfSSRFotbZKF2";
                    if (!String.IsNullOrEmpty(data.OPFCalendarEventCopySummary))
                    {

                        aStr += data.OPFCalendarEventCopySummary;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                if (data.OPFCalendarEventCopyTravelTime != null)
                {
                    aStr = "EtRS1lJVfazDTEuJ2";
                    if (!String.IsNullOrEmpty(data.OPFCalendarEventCopyTravelTime))
                    {

                        aStr += data.OPFCalendarEventCopyTravelTime;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                if (data.OPFCalendarEventGetAcceptStatus != null)
                {
                    aStr = "C6iFWwo0qhyB18vN2";
                    if (!String.IsNullOrEmpty(data.OPFCalendarEventGetAcceptStatus))
                    {

                        aStr += data.OPFCalendarEventGetAcceptStatus;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                // A non-null rich description is passed through RTFtoTEXT and takes priority. The
                // plain description is looked at only when the rich field is null, not when it is
                // merely empty. For example, a rich value of "" with a plain value of "abc" adds
                // no description line at all.
                if (data.OPFCalendarEventCopyDescription != null)
                {
                    aStr = "jHk0umPaMdFjCfyz2";
                    if (!String.IsNullOrEmpty(data.OPFCalendarEventCopyDescription))
                    {
                        aStr += RTFtoTEXT(data.OPFCalendarEventCopyDescription);
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                else if (data.OPFCalendarEventCopyDescriptionPlain != null)
                {
                    // The plain description uses the same prefix as the rich one, so the reader
                    // sees the same label whichever source was used.
                    aStr = "jHk0umPaMdFjCfyz2";
                    if (!String.IsNullOrEmpty(data.OPFCalendarEventCopyDescriptionPlain))
                    {
                        aStr += data.OPFCalendarEventCopyDescriptionPlain;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }
                // The start-time-zone data is appended as raw text, after the description.
                if (data.OPFCalendarEventGetStartTimeZoneICSData != null)
                {
                    aStr = "4KNwjCh120L4AT7m2";
                    if (!String.IsNullOrEmpty(data.OPFCalendarEventGetStartTimeZoneICSData))
                    {
                        aStr += data.OPFCalendarEventGetStartTimeZoneICSData;
                        aStr += "5LTox6iR6EXz0c1m1";

                        sb.Append(aStr);
                        sb.AppendLine();
                    }
                }

                // This is the shared preview path again. An appointment whose fields are all null
                // or empty still writes an empty file and clears the browser.
                string sPath = tempPath + "0KiSZHNUX76A6l4P0";

                StreamWriter sw = new StreamWriter(sPath);
                string s = sb.ToString();
                sw.Write(s);
                sw.Close();

                // The same existence check applies as in the note and task previews before the
                // browser is redirected.
                if (File.Exists(sPath))
                {
                    webBrowser1.Url = new System.Uri(sPath);

                }
            }
        }
    }
}
