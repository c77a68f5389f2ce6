/*
 * Runs a Windows Forms export of mailbox items, read from an archive through an OlmToPstConverter,
 * into one chosen target: a PST store, a folder of numbered per-item files, or a single mbox file.
 * Radio handlers set the Export key and the ExportItemIndex list, Browse sets DestinationPath, and
 * the Load handler configures the converter from properties the caller sets. Export starts
 * LoadData on a BackgroundWorker, which converts each indexed FileList entry by its message type
 * into Aspose MAPI objects and writes them. When it runs off the UI thread, UI updates go through
 * Invoke. The pst field is shared: CreatePST must open it before AddFolder and GetOrCreateFolder
 * use it, and ReleaseStore disposes it.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using SevenZip;
using Aspose.Email;
using Aspose.Email.Mapi;
using Aspose.Email.Calendar;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Storage.Mbox;
using System.Collections.Generic;
using BrightIdeasSoftware;
using MRG.Controls.UI;

namespace TortaVel
{
    /// <summary>
    /// Export dialog whose inputs come from public properties set by the caller before it is shown.
    /// The Load handler reads FileList, tempPath, olmfileInfo, olmfolderInfo and zipfile, so these
    /// must be assigned before the form loads, and pd must be non-null before any message box
    /// appears.
    /// </summary>
    public class RightExportItems : Form
    {
        /// <summary>
        /// Format key that LoadData compares by exact string equality to pick a branch. The default
        /// "Outlook" matches radioOLM, which starts checked. Each format radio overwrites it, and
        /// the value a radio sets does not always match its label text.
        /// </summary>
        string Export = "Outlook";
        /// <summary>
        /// Empty until Browse picks a folder, and BtnExportClick refuses to start while it is
        /// empty. Button1Click stores a new timestamped subfolder here, ending with a backslash,
        /// and every export branch builds its output paths under it.
        /// </summary>
        internal string DestinationPath = "";
        private Mime mime;

        /// <summary>
        /// Archive entries. ExportItemIndex holds positions into this list, and LoadData reads
        /// FileList[index] for each of them, so an index outside the list throws inside the export
        /// loop.
        /// </summary>
        public List<ArchiveFileInfo> FileList { get; set; }

        public string SelectedFolder { get; set; }

        /// <summary>
        /// Unless this lowercases to "excel", every export loop stops at 30 items: the check i &gt;
        /// 29 passes for i = 0 to 29 and breaks when i reaches 30. BtnExportClick compares it
        /// case-sensitively against "Excel" only to decide whether to show a notice.
        /// </summary>
        public string SoftwareAs { get; set; }
        /// <summary>
        /// Used as the PST file name in getPSTPath and as the store display name in CreatePST. An
        /// empty value still yields a file named ".pst", but CreatePST then skips renaming and
        /// creating the predefined folders.
        /// </summary>
        public string DestinationStoreName { get; set; }
        /// <summary>
        /// LoadData does nothing at all, with no message, unless this names an existing file.
        /// </summary>
        public string OLMFilePath { get; set; }
        private string output_folder;
        private string myfilepath;
        private string outputName;
        public List<clsFolderList> FolderList { get; set; }

        public List<MapiMessage> tempMessageList { get; set; }
        /// <summary>
        /// Positions in FileList, exported in list order. The Load handler and the three item-set
        /// radios each rebuild it. A duplicate index exports that entry twice.
        /// </summary>
        public List<int> ExportItemIndex { get; set; }

        public BrightIdeasSoftware.FastObjectListView objectListView1 { get; set; }

        public Product pd { get; set; }

        /// <summary>
        /// Only checked and suspended by the cancel and closing handlers. The export itself runs on
        /// a BackgroundWorker started in BtnExportClick.
        /// </summary>
        Thread Exportthread = null;
        private ThreadStart threadStart;

        PersonalStorage DestinationPersonalStorage = null;
        /// <summary>
        /// Store written by the Outlook branch. CreatePST assigns it, AddFolder and
        /// GetOrCreateFolder walk its folders, and ReleaseStore disposes it. The field is not
        /// cleared afterwards, so it keeps the disposed store until the next CreatePST.
        /// </summary>
        PersonalStorage pst = null;

        /// <summary>
        /// Folder that receives PST items. GetOrCreateFolder assigns and returns it, and it keeps
        /// its previous value when that method fails.
        /// </summary>
        private Aspose.Email.Storage.Pst.FolderInfo CreatedFolder = null;

        private string mimepath = "";
        private int folderCount;

        /// <summary>
        /// Raised to 1 by the cancel handler and reset to 0 on each export. The export loops read it
        /// before each item and stop.
        /// </summary>
        private int suspendExport = 0;
        private int itemCount;
        private StreamWriter writer;

        /// <summary>
        /// Created and configured in the Load handler. LoadData calls it for every item, so an
        /// export started before Load would fail on a null reference.
        /// </summary>
        private OlmToPstConverter olmtopst;

        public List<OLMFolderInfo> olmfolderInfo { get; set; }

        public List<OLMFileInfo> olmfileInfo { get; set; }

        public SevenZipExtractor zipfile { get; set; }

        /// <summary>
        /// Working directory passed to the converter. The mbox branch also writes each temporary
        /// .eml file here before loading it back.
        /// </summary>
        public string tempPath { get; set; }

        public string folderClass { get; set; }

        #region Constractor
        public RightExportItems()
        {
            InitializeComponent();
        }
        #endregion

        #region RichControlEvent

        /// <summary>
        /// The "Export EML" radio sets the key "Apple Mail". In that mode only emails are written,
        /// each as a numbered .eml with DefaultEml options, and the other item types produce no
        /// files. The handler runs on any Checked change, unchecking included, and does not test
        /// Checked.
        /// </summary>
        void RadioEMLCheckedChanged(object sender, EventArgs e)
        {
            Export = "Apple Mail";
        }

        /// <summary>
        /// Starts an export only when Export is non-empty and the button text is "Export";
        /// otherwise it closes the dialog. The work itself happens in LoadData on a worker thread,
        /// so this handler returns at once.
        /// </summary>
        void BtnExportClick(object sender, EventArgs e)
        {
            try
            {
                // Clears a cancel left over from an earlier run, which would otherwise stop this
                // export before its first item.
                suspendExport = 0;
                if (Export != "" && this.btnExport.Text == "Export")
                {
                    if (DestinationPath == "")
                    {
                        // Shown and the click ignored while no destination has been chosen through
                        // Browse.
                        MessageBox.Show("Plesse select 2. import location, where you'd like to have the pst file created.\n2. or you can select all files then right click button and check Export Grid.", pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Only a notice: the export still starts, and the 30-item cap in LoadData
                    // applies because SoftwareAs is not "excel".
                    if (SoftwareAs != "Excel")
                    {
                        MessageBox.Show("User's message text", pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    try
                    {
                        // The worker has no completion or error handler. LoadData catches its own
                        // exceptions and reports success, or the error, on the UI thread itself.
                        BackgroundWorker backgroundWorker1 = new BackgroundWorker();
                        // The empty catch below covers only creating and starting the worker.
                        // Exceptions thrown inside LoadData never reach it.
                        backgroundWorker1.DoWork += new DoWorkEventHandler(LoadData);
                        backgroundWorker1.RunWorkerAsync();
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // Reached when Export is empty or the button text is not "Export".
                    this.Close();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Worker-thread body of an export. It checks the source file, locks the UI, runs each
        /// branch whose condition matches Export (the conditions do not overlap), then reports
        /// success or failure and releases the PST store. Every control access tests InvokeRequired
        /// and marshals to the UI thread.
        /// </summary>
        public void LoadData(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            // The format chosen when Export was clicked holds for the whole run, even if a radio
            // button changes meanwhile.
            string Export = this.Export;
            if (File.Exists(OLMFilePath))
            {
                try
                {
                    // Disables Export and shows the spinner panel. The catch block at the end
                    // treats a disabled button as the sign that the run has not yet been reported.
                    if (btnExport.InvokeRequired)
                    {
                        btnExport.Invoke(new MethodInvoker(delegate
                        {
                            btnExport.Enabled = false;
                            panel2.Visible = true;
                            loadingCircle1.Active = true;
                        }));
                    }
                    else
                    {
                        btnExport.Enabled = false;
                        panel2.Visible = true;
                        loadingCircle1.Active = true;
                    }

                    // With an empty FileList every branch is skipped and the run goes straight to
                    // the success report.
                    if (FileList.Count > 0)
                    {
                        #region "PST Export"
                        if (Export == "Outlook")
                        {
                            // Opens or creates the PST before any folder work. getPSTPath names it
                            // after DestinationStoreName and adds a timestamp if that file already
                            // exists, so an earlier export is not reopened.
                            CreatePST(getPSTPath(DestinationPath), DestinationStoreName);
                            try
                            {
                                string SelectedFolderPath = SelectedFolder;

                                // Strips the text that an object array produces through ToString,
                                // plus commas and spaces. For example, "System.Object[] Inbox"
                                // becomes "Inbox", and "Sent Items" becomes "SentItems". The PST,
                                // folder and mbox branches all repeat this same sequence, so they
                                // all derive the same name.
                                SelectedFolderPath = SelectedFolderPath.Replace("System.Object[]", "");
                                SelectedFolderPath = SelectedFolderPath.Replace("System.Object", "");
                                SelectedFolderPath = SelectedFolderPath.Replace("[]", "");
                                SelectedFolderPath = SelectedFolderPath.Replace("zero", "");
                                SelectedFolderPath = SelectedFolderPath.Replace(",", "");
                                SelectedFolderPath = SelectedFolderPath.Replace(" ", "");

                                // AddFolder creates any missing level of the path, choosing a
                                // container class from the level's name. GetOrCreateFolder then
                                // walks the same path, finds the levels AddFolder made, and
                                // returns the deepest one as the target. For example, "Inbox"
                                // resolves to the root's Inbox folder, made with class IPF.Note if
                                // absent.
                                AddFolder(SelectedFolderPath, "");
                                CreatedFolder = GetOrCreateFolder(SelectedFolderPath.ToString());

                                try
                                {
                                    if (progressbar1.InvokeRequired)
                                    {
                                        progressbar1.Invoke(new MethodInvoker(delegate
                                        {
                                            progressImage.Text = "";
                                            progressImage.Text = "Saving Folder: " + SelectedFolderPath + "...";
                                            progressImage.Refresh();
                                        }));
                                    }
                                    else
                                    {
                                        progressImage.Text = "";
                                        progressImage.Text = "Saving Folder: " + SelectedFolderPath + "...";
                                        progressImage.Refresh();
                                    }

                                    int i = 0;

                                    if (progressbar1.InvokeRequired)
                                    {
                                        progressbar1.Invoke(new MethodInvoker(delegate
                                        {
                                            // The maximum counts all of FileList plus 2, even when
                                            // ExportItemIndex is a subset. Later writes clamp the
                                            // value with Math.Min so it never exceeds the maximum.
                                            progressbar1.Maximum = FileList.Count + 2;
                                        }));
                                    }
                                    else
                                    {
                                        progressbar1.Maximum = FileList.Count + 2;
                                    }
                                    // The cap counter i is shared across this loop. Email items
                                    // add to it, while each contact, calendar, task or Note item
                                    // first resets it to 0, so an Email item that follows a list
                                    // continues from the count that list left.
                                    foreach (int index in ExportItemIndex)
                                    {
                                        // Cancel stops the export before its next item.
                                        if (suspendExport == 1)
                                            break;
                                        #region FileLoop
                                        var item = FileList[index];

                                        // Converts the archive entry into typed detail. A
                                        // messagetype that matches none of the five names below
                                        // adds nothing and moves to the next item.
                                        OLMMessageInfo Detail = olmtopst.GetOlmMessages(item, item.FileName);

                                        if (Detail.messagetype == "Email")
                                        {
                                            // Here break leaves the whole item loop, not just this
                                            // item: once 30 emails are counted, no later item of
                                            // any type is exported.
                                            if (SoftwareAs.ToLower() != "excel" && i > 29)
                                            {
                                                break;
                                            }

                                            MapiMessage MapiMsg = olmtopst.ConvertMailtoPST(Detail);
                                            // Emails go in through AddMessage; contacts,
                                            // appointments, tasks and notes below use
                                            // AddMapiMessageItem.
                                            CreatedFolder.AddMessage(MapiMsg);
                                            i++;
                                            if (toolstrip_lbl_statitics.InvokeRequired)
                                            {
                                                toolstrip_lbl_statitics.Invoke(new MethodInvoker(delegate
                                                {
                                                    // Clamped because an earlier contact item may have
                                                    // lowered the maximum to its own list size. For
                                                    // example, after a 5-contact list the maximum is 5,
                                                    // and a count of 7 shows as 5.
                                                    progressbar1.Value = Math.Min(i, progressbar1.Maximum);
                                                    if (MapiMsg.Subject != null)
                                                        toolstrip_lbl_statitics.Text = "Saving " + i.ToString() + " of " + MapiMsg.Subject.ToString() + "...";
                                                }));
                                            }
                                            else if (MapiMsg.Subject != null)
                                            {
                                                toolstrip_lbl_statitics.Text = "Saving " + i.ToString() + " of " + MapiMsg.Subject.ToString() + "...";
                                            }
                                        }
                                        else if (Detail.messagetype == "contact")
                                        {
                                            // Starts this item's list count from 0, so each
                                            // contact list gets its own 30-item cap.
                                            i = 0;
                                            if (toolstrip_lbl_statitics.InvokeRequired)
                                            {
                                                toolstrip_lbl_statitics.Invoke(new MethodInvoker(delegate
                                                {
                                                    // The maximum is set from the contact count; a null
                                                    // ContactInfo gives 0 and adds nothing below.
                                                    progressbar1.Maximum = Detail.ContactInfo?.Count ?? 0;
                                                }));
                                            }
                                            else
                                            {
                                                progressbar1.Maximum = Detail.ContactInfo?.Count ?? 0;
                                            }
                                            if (Detail.ContactInfo != null)
                                            {
                                                foreach (ContactInfoData tempOlmContact in Detail.ContactInfo)
                                                {
                                                    // Inside a list loop, break ends only this list; the
                                                    // outer loop moves on to the next item.
                                                    if (SoftwareAs.ToLower() != "excel" && i > 29)
                                                    {
                                                        break;
                                                    }

                                                    MapiContact MapiMsg = olmtopst.GetAsMapiContact(tempOlmContact);
                                                    CreatedFolder.AddMapiMessageItem(MapiMsg);

                                                    i++;
                                                    if (toolstrip_lbl_statitics.InvokeRequired)
                                                    {
                                                        toolstrip_lbl_statitics.Invoke(new MethodInvoker(delegate
                                                        {
                                                            progressbar1.Value = Math.Min(i, progressbar1.Maximum);
                                                            // A null subject shows as an empty name.
                                                            toolstrip_lbl_statitics.Text = "Saving " + i.ToString() + " of " + MapiMsg.Subject + "...";
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        progressbar1.Value = Math.Min(i, progressbar1.Maximum);
                                                        toolstrip_lbl_statitics.Text = "Saving " + i.ToString() + " of " + MapiMsg.Subject + "...";
                                                    }
                                                }
                                            }
                                        }
                                        else if (Detail.messagetype == "calendar")
                                        {
                                            // Each appointment list is capped at 30 on its own, as
                                            // with contacts.
                                            i = 0;
                                            if (Detail.appointmentList != null)
                                            {
                                                foreach (AppointmentInfoData tempOlmAppointment in Detail.appointmentList)
                                                {
                                                    if (SoftwareAs.ToLower() != "excel" && i > 29)
                                                    {
                                                        break;
                                                    }

                                                    MapiCalendar MapiCalendarMsg = olmtopst.GetAsMapiCalendarItem(tempOlmAppointment);
                                                    CreatedFolder.AddMapiMessageItem(MapiCalendarMsg);

                                                    i++;
                                                    if (toolstrip_lbl_statitics.InvokeRequired)
                                                    {
                                                        toolstrip_lbl_statitics.Invoke(new MethodInvoker(delegate
                                                        {
                                                            progressbar1.Value = Math.Min(i, progressbar1.Maximum);
                                                            toolstrip_lbl_statitics.Text = "Saving " + i.ToString() + " of " + MapiCalendarMsg.Subject + "...";
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        progressbar1.Value = Math.Min(i, progressbar1.Maximum);
                                                        toolstrip_lbl_statitics.Text = "Saving " + i.ToString() + " of " + MapiCalendarMsg.Subject + "...";
                                                    }
                                                }
                                            }
                                        }
                                        else if (Detail.messagetype == "task")
                                        {
                                            // Each task list is capped at 30 on its own.
                                            i = 0;
                                            if (Detail.taskList != null)
                                            {
                                                foreach (TaskInfoData tempOlmTask in Detail.taskList)
                                                {
                                                    if (SoftwareAs.ToLower() != "excel" && i > 29)
                                                    {
                                                        break;
                                                    }

                                                    MapiTask MapiTaskMsg = olmtopst.GetOlmToTask(tempOlmTask);
                                                    CreatedFolder.AddMapiMessageItem(MapiTaskMsg);

                                                    i++;
                                                    if (toolstrip_lbl_statitics.InvokeRequired)
                                                    {
                                                        toolstrip_lbl_statitics.Invoke(new MethodInvoker(delegate
                                                        {
                                                            progressbar1.Value = Math.Min(i, progressbar1.Maximum);
                                                            toolstrip_lbl_statitics.Text = "Saving " + i.ToString() + " of " + MapiTaskMsg.Subject + "...";
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        progressbar1.Value = Math.Min(i, progressbar1.Maximum);
                                                        toolstrip_lbl_statitics.Text = "Saving " + i.ToString() + " of " + MapiTaskMsg.Subject + "...";
                                                    }
                                                }
                                            }
                                        }
                                        else if (Detail.messagetype == "Note")
                                        {
                                            // Each note list is capped at 30 on its own.
                                            i = 0;
                                            if (Detail.noteList != null)
                                            {
                                                foreach (NoteInfoData olmNote in Detail.noteList)
                                                {
                                                    if (SoftwareAs.ToLower() != "excel" && i > 29)
                                                    {
                                                        break;
                                                    }

                                                    MapiNote MapiNoteMsg = olmtopst.GetOlmToNote(olmNote);
                                                    CreatedFolder.AddMapiMessageItem(MapiNoteMsg);

                                                    i++;
                                                    if (toolstrip_lbl_statitics.InvokeRequired)
                                                    {
                                                        toolstrip_lbl_statitics.Invoke(new MethodInvoker(delegate
                                                        {
                                                            progressbar1.Value = Math.Min(i, progressbar1.Maximum);
                                                            toolstrip_lbl_statitics.Text = "Saving " + i.ToString() + " of " + MapiNoteMsg.Subject + "...";
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        progressbar1.Value = Math.Min(i, progressbar1.Maximum);
                                                        toolstrip_lbl_statitics.Text = "Saving " + i.ToString() + " of " + MapiNoteMsg.Subject + "...";
                                                    }
                                                }
                                            }
                                        }

                                        // Drops the reference to this item's detail before the
                                        // next item is read.
                                        Detail = null;
                                        #endregion
                                    }
                                }
                                catch
                                {
                                    // Rethrows so that a failure in the PST loop reaches
                                    // LoadData's outer catch, which restores the UI, releases the
                                    // store and shows the error. The file and mbox branches
                                    // swallow their errors instead.
                                    throw;
                                }
                            }
                            catch
                            {
                                throw;
                            }
                        }
                        #endregion

                        #region Add All required MSO files
                        // One numbered file per written item, in a folder named after the selected
                        // folder. The format key decides which item types produce files and in
                        // which format.
                        if (Export == ("Thunderbird") || Export == ("VCF") || Export == ("ICS") || Export == ("Apple Mail") || Export == ("Maildir") || Export == ("Windows Mail") || Export == ("Outlook Express"))
                        {
                            try
                            {
                                string SelectedFolderPath = SelectedFolder.ToString();

                                SelectedFolderPath = SelectedFolderPath.Replace("System.Object[]", "");
                                SelectedFolderPath = SelectedFolderPath.Replace("System.Object", "");
                                SelectedFolderPath = SelectedFolderPath.Replace("[]", "");
                                SelectedFolderPath = SelectedFolderPath.Replace("zero", "");
                                SelectedFolderPath = SelectedFolderPath.Replace(",", "");
                                SelectedFolderPath = SelectedFolderPath.Replace(" ", "");

                                // RemoveExtraChar drops characters that are not allowed in a file
                                // name, plus spaces, but keeps backslashes, so nested folder paths
                                // survive. The mbox branch does not apply it.
                                string fullexportpath = DestinationPath + Path.DirectorySeparatorChar + RemoveExtraChar(SelectedFolderPath);

                                // Creates every missing level and does nothing if the folder
                                // already exists.
                                Directory.CreateDirectory(fullexportpath);

                                try
                                {
                                    if (progressbar1.InvokeRequired)
                                    {
                                        progressbar1.Invoke(new MethodInvoker(delegate
                                        {
                                            progressImage.Text = "";
                                            progressImage.Text = "Saving Folder: " + SelectedFolderPath + "...";
                                            progressImage.Refresh();
                                        }));
                                    }
                                    else
                                    {
                                        progressImage.Text = "";
                                        progressImage.Text = "Saving Folder: " + SelectedFolderPath + "...";
                                        progressImage.Refresh();
                                    }

                                    // File names come from this counter, which all the item loops
                                    // share, so each written item gets its own number.
                                    int i = 0;

                                    if (progressbar1.InvokeRequired)
                                    {
                                        progressbar1.Invoke(new MethodInvoker(delegate
                                        {
                                            progressbar1.Maximum = FileList.Count + 2;
                                        }));
                                    }
                                    else
                                    {
                                        progressbar1.Maximum = FileList.Count + 2;
                                    }

                                    // An exception anywhere in this loop, including an index
                                    // outside FileList, ends the loop silently through the empty
                                    // catch below. The run still goes on to the empty-folder
                                    // cleanup and the success report.
                                    foreach (int index in ExportItemIndex)
                                    {
                                        // Cancel stops the export before its next item.
                                        if (suspendExport == 1)
                                            break;
                                        var item = FileList[index];

                                        OLMMessageInfo Detail = olmtopst.GetOlmMessages(item, item.FileName);

                                        if (Detail.messagetype == "Email")
                                        {
                                            // As in the PST branch, this break ends the whole item
                                            // loop after 30 counted files.
                                            if (SoftwareAs.ToLower() != "excel" && i > 29)
                                            {
                                                break;
                                            }

                                            // Each email is converted before the format check, but
                                            // for "VCF" and "ICS" no email branch matches, so
                                            // nothing is written and i stays put while the status
                                            // label still updates.
                                            MapiMessage MapiMsg = olmtopst.ConvertMailtoPST(Detail);

                                            if (Export == ("Thunderbird"))
                                            {
                                                // Files are named by the shared counter: with
                                                // "Thunderbird", an email, then two contacts, then
                                                // an email become 0.eml, 1.eml, 2.eml and 3.eml in
                                                // that order.
                                                MapiMsg.Save(fullexportpath + Path.DirectorySeparatorChar + i.ToString() + ".eml");
                                                i++;
                                            }
                                            else if (Export == ("Apple Mail"))
                                            {
                                                MapiMsg.Save(fullexportpath + Path.DirectorySeparatorChar + i.ToString() + ".eml", SaveOptions.DefaultEml);
                                                i++;
                                            }
                                            else if (Export == ("Maildir"))
                                            {
                                                // Maildir output is written with the .emlx extension
                                                // using the EMLX save type.
                                                MapiMsg.Save(fullexportpath + Path.DirectorySeparatorChar + i.ToString() + ".emlx", Aspose.Email.SaveOptions.CreateSaveOptions(MailMessageSaveType.EmlxFormat));
                                                i++;
                                            }
                                            else if (Export == ("Windows Mail"))
                                            {
                                                // Windows Mail output is an HTML rendering of each
                                                // message.
                                                MapiMsg.Save(fullexportpath + Path.DirectorySeparatorChar + i.ToString() + ".html", Aspose.Email.SaveOptions.CreateSaveOptions(MailMessageSaveType.HtmlFormat));
                                                i++;
                                            }
                                            else if (Export == ("Outlook Express"))
                                            {
                                                // Outlook Express output is an MHTML rendering of
                                                // each message.
                                                MapiMsg.Save(fullexportpath + Path.DirectorySeparatorChar + i.ToString() + ".mhtml", Aspose.Email.SaveOptions.CreateSaveOptions(MailMessageSaveType.MHtmlFormat));
                                                i++;
                                            }

                                            if (toolstrip_lbl_statitics.InvokeRequired)
                                            {
                                                toolstrip_lbl_statitics.Invoke(new MethodInvoker(delegate
                                                {
                                                    progressbar1.Value = Math.Min(i, progressbar1.Maximum);
                                                    if (MapiMsg.Subject != null)
                                                        toolstrip_lbl_statitics.Text = "Saving " + i.ToString() + " of " + MapiMsg.Subject.ToString() + "...";
                                                }));
                                            }
                                            else if (MapiMsg.Subject != null)
                                            {
                                                toolstrip_lbl_statitics.Text = "Saving " + i.ToString() + " of " + MapiMsg.Subject.ToString() + "...";
                                            }
                                        }
                                        else if (Detail.messagetype == "contact")
                                        {
                                            // Unlike the PST branch, i is not reset here, so
                                            // numbering continues across all lists and the 30 cap
                                            // counts every file written so far.
                                            if (toolstrip_lbl_statitics.InvokeRequired)
                                            {
                                                toolstrip_lbl_statitics.Invoke(new MethodInvoker(delegate
                                                {
                                                    progressbar1.Maximum = Detail.ContactInfo?.Count ?? 0;
                                                }));
                                            }
                                            else
                                            {
                                                progressbar1.Maximum = Detail.ContactInfo?.Count ?? 0;
                                            }

                                            if (Detail.ContactInfo != null)
                                            {
                                                foreach (ContactInfoData tempOlmContact in Detail.ContactInfo)
                                                {
                                                    if (SoftwareAs.ToLower() != "excel" && i > 29)
                                                    {
                                                        break;
                                                    }

                                                    MapiContact MapiMsg = olmtopst.GetAsMapiContact(tempOlmContact);

                                                    // In "Thunderbird", contacts are written in MSG
                                                    // format under an .eml name. In "VCF" they are
                                                    // written as vCard under a .vcf name. Other formats
                                                    // write nothing for contacts.
                                                    if (Export == ("Thunderbird"))
                                                    {
                                                        MapiMsg.Save(fullexportpath + Path.DirectorySeparatorChar + i.ToString() + ".eml", ContactSaveFormat.Msg);
                                                        i++;
                                                    }
                                                    else if (Export == ("VCF"))
                                                    {
                                                        MapiMsg.Save(fullexportpath + Path.DirectorySeparatorChar + i.ToString() + ".vcf", ContactSaveFormat.VCard);
                                                        i++;
                                                    }

                                                    if (toolstrip_lbl_statitics.InvokeRequired)
                                                    {
                                                        toolstrip_lbl_statitics.Invoke(new MethodInvoker(delegate
                                                        {
                                                            // MapiMsg.Subject.ToString() throws a
                                                            // NullReferenceException when the subject is null.
                                                            // The empty catch swallows it, leaving that status
                                                            // update undone without stopping the export.
                                                            try
                                                            {
                                                                progressbar1.Value = Math.Min(i, progressbar1.Maximum);
                                                                toolstrip_lbl_statitics.Text = "Saving " + i.ToString() + " of " + MapiMsg.Subject.ToString() + "...";
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        try
                                                        {
                                                            progressbar1.Value = Math.Min(i, progressbar1.Maximum);
                                                            toolstrip_lbl_statitics.Text = "Saving " + i.ToString() + " of " + MapiMsg.Subject.ToString() + "...";
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (Detail.messagetype == "calendar")
                                        {
                                            if (Detail.appointmentList != null)
                                            {
                                                foreach (AppointmentInfoData tempOlmAppointment in Detail.appointmentList)
                                                {
                                                    if (SoftwareAs.ToLower() != "excel" && i > 29)
                                                    {
                                                        break;
                                                    }
                                                    MapiCalendar MapiCalendarMsg = olmtopst.GetAsMapiCalendarItem(tempOlmAppointment);

                                                    // Appointments are written as MSG under .eml for
                                                    // "Thunderbird" and as iCalendar under .ics for
                                                    // "ICS". No other format writes them.
                                                    if (Export == ("Thunderbird"))
                                                    {
                                                        MapiCalendarMsg.Save(fullexportpath + Path.DirectorySeparatorChar + i.ToString() + ".eml", AppointmentSaveFormat.Msg);
                                                        i++;
                                                    }
                                                    else if (Export == ("ICS"))
                                                    {
                                                        MapiCalendarMsg.Save(fullexportpath + Path.DirectorySeparatorChar + i.ToString() + ".ics", AppointmentSaveFormat.Ics);
                                                        i++;
                                                    }

                                                    if (toolstrip_lbl_statitics.InvokeRequired)
                                                    {
                                                        toolstrip_lbl_statitics.Invoke(new MethodInvoker(delegate
                                                        {
                                                            try
                                                            {
                                                                progressbar1.Value = Math.Min(i, progressbar1.Maximum);
                                                                toolstrip_lbl_statitics.Text = "Saving " + i.ToString() + " of " + MapiCalendarMsg.Subject.ToString() + "...";
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        try
                                                        {
                                                            progressbar1.Value = Math.Min(i, progressbar1.Maximum);
                                                            toolstrip_lbl_statitics.Text = "Saving " + i.ToString() + " of " + MapiCalendarMsg.Subject.ToString() + "...";
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (Detail.messagetype == ("task"))
                                        {
                                            if (Detail.taskList != null)
                                            {
                                                foreach (TaskInfoData tempOlmTask in Detail.taskList)
                                                {
                                                    if (SoftwareAs.ToLower() != "excel" && i > 29)
                                                    {
                                                        break;
                                                    }
                                                    MapiTask MapiTaskMsg = olmtopst.GetOlmToTask(tempOlmTask);

                                                    // Tasks produce files only for "Thunderbird", saved
                                                    // in MSG format under an .eml name.
                                                    if (Export == ("Thunderbird"))
                                                    {
                                                        MapiTaskMsg.Save(fullexportpath + Path.DirectorySeparatorChar + i.ToString() + ".eml", TaskSaveFormat.Msg);
                                                        i++;
                                                    }
                                                    if (toolstrip_lbl_statitics.InvokeRequired)
                                                    {
                                                        toolstrip_lbl_statitics.Invoke(new MethodInvoker(delegate
                                                        {
                                                            try
                                                            {
                                                                progressbar1.Value = Math.Min(i, progressbar1.Maximum);
                                                                // Task and note updates show only the running count,
                                                                // with no subject.
                                                                toolstrip_lbl_statitics.Text = "Saving " + i.ToString();
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        try
                                                        {
                                                            progressbar1.Value = Math.Min(i, progressbar1.Maximum);
                                                            toolstrip_lbl_statitics.Text = "Saving " + i.ToString();
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (Detail.messagetype == ("Note"))
                                        {
                                            if (Detail.noteList != null)
                                            {
                                                foreach (NoteInfoData olmNote in Detail.noteList)
                                                {
                                                    if (SoftwareAs.ToLower() != "excel" && i > 29)
                                                    {
                                                        break;
                                                    }
                                                    MapiNote MapiNoteMsg = olmtopst.GetOlmToNote(olmNote);
                                                    // Notes produce files only for "Thunderbird", saved
                                                    // in MSG format under an .eml name.
                                                    if (Export == ("Thunderbird"))
                                                    {
                                                        MapiNoteMsg.Save(fullexportpath + Path.DirectorySeparatorChar + i.ToString() + ".eml", NoteSaveFormat.Msg);
                                                        i++;
                                                    }
                                                    if (toolstrip_lbl_statitics.InvokeRequired)
                                                    {
                                                        toolstrip_lbl_statitics.Invoke(new MethodInvoker(delegate
                                                        {
                                                            try
                                                            {
                                                                progressbar1.Value = Math.Min(i, progressbar1.Maximum);
                                                                toolstrip_lbl_statitics.Text = "Saving " + i.ToString();
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        try
                                                        {
                                                            progressbar1.Value = Math.Min(i, progressbar1.Maximum);
                                                            toolstrip_lbl_statitics.Text = "Saving " + i.ToString();
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        Detail = null;
                                    }
                                }
                                catch
                                {
                                }
                                try
                                {
                                    // Removes the export folder when nothing was written, for
                                    // example with "VCF" and no contacts. GetFiles counts only
                                    // files, so a folder holding only subfolders makes the
                                    // non-recursive Delete throw, and the catch leaves it in
                                    // place.
                                    if (Directory.GetFiles(fullexportpath, "*.*", System.IO.SearchOption.AllDirectories).Length == 0)
                                    {
                                        //Directory is empty
                                        if (Directory.Exists(fullexportpath))
                                        {
                                            Directory.Delete(fullexportpath);
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                            catch
                            {
                            }
                        }
                        #endregion

                        #region "EML Export"
                        // The key "EML", set by the radio labelled "Mac OLM Type", writes one mbox
                        // file rather than separate .eml files. Only Email items are written;
                        // every other type is skipped.
                        if (Export == "EML")
                        {
                            MboxStorageWriter mboxWriter = null;

                            try
                            {
                                string SelectedFolderPath = SelectedFolder.ToString();

                                SelectedFolderPath = SelectedFolderPath.Replace("System.Object[]", "");
                                SelectedFolderPath = SelectedFolderPath.Replace("System.Object", "");
                                SelectedFolderPath = SelectedFolderPath.Replace("[]", "");
                                SelectedFolderPath = SelectedFolderPath.Replace("zero", "");
                                SelectedFolderPath = SelectedFolderPath.Replace(",", "");
                                SelectedFolderPath = SelectedFolderPath.Replace(" ", "");

                                string fullexportpath = DestinationPath + Path.DirectorySeparatorChar + SelectedFolderPath;
                                Directory.CreateDirectory(fullexportpath);
                                // Names the mbox after the folder's last segment, so a selected
                                // folder "Inbox" gives Inbox.mbox inside the Inbox folder.
                                string dirName = new DirectoryInfo(fullexportpath).Name;

                                mboxWriter = new MboxrdStorageWriter(fullexportpath + Path.DirectorySeparatorChar + dirName + ".mbox", false);

                                try
                                {
                                    if (progressbar1.InvokeRequired)
                                    {
                                        progressbar1.Invoke(new MethodInvoker(delegate
                                        {
                                            progressImage.Text = "";
                                            progressImage.Text = "Saving Folder: " + SelectedFolderPath + "...";
                                            progressImage.Refresh();
                                        }));
                                    }
                                    else
                                    {
                                        progressImage.Text = "";
                                        progressImage.Text = "Saving Folder: " + SelectedFolderPath + "...";
                                        progressImage.Refresh();
                                    }

                                    int i = 0;

                                    if (progressbar1.InvokeRequired)
                                    {
                                        progressbar1.Invoke(new MethodInvoker(delegate
                                        {
                                            progressbar1.Maximum = FileList.Count + 2;
                                        }));
                                    }
                                    else
                                    {
                                        progressbar1.Maximum = FileList.Count + 2;
                                    }

                                    foreach (int index in ExportItemIndex)
                                    {
                                        // Cancel stops the export before its next item.
                                        if (suspendExport == 1)
                                            break;
                                        var item = FileList[index];

                                        OLMMessageInfo Detail = olmtopst.GetOlmMessages(item, item.FileName);
                                        if (Detail.messagetype == "Email")
                                        {
                                            // Breaks the whole item loop after 30 emails;
                                            // non-email items never advance i here.
                                            if (SoftwareAs.ToLower() != "excel" && i > 29)
                                            {
                                                break;
                                            }
                                            try
                                            {
                                                MapiMessage MapiMsg = olmtopst.ConvertMailtoPST(Detail);

                                                // Each email goes through a temporary EML file in
                                                // tempPath so it can be loaded as a MailMessage for
                                                // the mbox writer. The file is deleted after
                                                // writing. A failure in any step skips that email
                                                // through the catch below without advancing i, and a
                                                // temporary file written before the failure stays
                                                // behind.
                                                string tempEmlFile = tempPath + Path.DirectorySeparatorChar + i.ToString() + ".eml";
                                                MapiMsg.Save(tempEmlFile, Aspose.Email.SaveOptions.DefaultEml);
                                                MailMessage mailMessage = MailMessage.Load(tempEmlFile);
                                                mboxWriter.WriteMessage(mailMessage); // write  object to the mbox  stream

                                                File.Delete(tempEmlFile);

                                                i++;

                                                if (toolstrip_lbl_statitics.InvokeRequired)
                                                {
                                                    toolstrip_lbl_statitics.Invoke(new MethodInvoker(delegate
                                                    {
                                                        progressbar1.Value = Math.Min(i, progressbar1.Maximum);
                                                        if (MapiMsg.Subject != null)
                                                            toolstrip_lbl_statitics.Text = "Saving " + i.ToString() + " of " + MapiMsg.Subject.ToString() + "...";
                                                    }));
                                                }
                                                else if (MapiMsg.Subject != null)
                                                {
                                                    toolstrip_lbl_statitics.Text = "Saving " + i.ToString() + " of " + MapiMsg.Subject.ToString() + "...";
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }

                                        // Drops the reference to this item's detail before the
                                        // next item is read.
                                        Detail = null;
                                    }
                                }
                                catch
                                {
                                }
                                // Closes the mbox file. It runs after the loop even when the
                                // loop's catch swallowed an error, but not when creating the
                                // folder or the writer threw.
                                mboxWriter.Dispose();
                            }
                            catch
                            {
                            }
                        }
                        #endregion
                    }

                    // A cancelled export has closed the dialog: only the store is released.
                    if (suspendExport == 1)
                    {
                        // ReleaseStore swallows its own errors, so this is harmless for non-PST
                        // runs where pst is null or already disposed.
                        ReleaseStore();
                        return;
                    }

                    // Success is reported once every branch ran to its end; a failure in the PST
                    // loop goes to the catch below instead.
                    if (btnExport.InvokeRequired)
                    {
                        btnExport.Invoke(new MethodInvoker(delegate
                        {
                            btnExport.Enabled = true;
                            progressbar1.Value = 0;
                            progressImage.Text = "";
                            panel2.Visible = false;
                            loadingCircle1.Active = false;

                            toolstrip_lbl_statitics.Text = "Files converted successfully!";
                            MessageBox.Show("Files converted successfully!", pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Opens the destination folder through the shell once the user
                            // dismisses the message box.
                            System.Diagnostics.Process.Start(DestinationPath);
                        }));
                    }
                    else
                    {
                        btnExport.Enabled = true;
                        progressbar1.Value = 0;
                        progressImage.Text = "";
                        panel2.Visible = false;
                        loadingCircle1.Active = false;

                        toolstrip_lbl_statitics.Text = "Files converted successfully!";
                        MessageBox.Show("Files converted successfully!", pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        System.Diagnostics.Process.Start(DestinationPath);
                    }
                    // Also runs after file and mbox exports; any error from disposing a null or
                    // already disposed store is swallowed inside ReleaseStore.
                    ReleaseStore();
                }
                catch (Exception ex)
                {
                    // The run ends here: the dialog is freed, the store released and the error
                    // shown. Once the success step has freed the dialog, only opening the folder
                    // can fail, and that is not reported.
                    btnExport.Invoke(new MethodInvoker(delegate
                    {
                        if (!btnExport.Enabled)
                        {
                            btnExport.Enabled = true;
                            progressbar1.Value = 0;
                            progressImage.Text = "";
                            panel2.Visible = false;
                            loadingCircle1.Active = false;
                            MessageBox.Show(ex.Message, pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }));
                    ReleaseStore();
                }
            }
        }

        /// <summary>
        /// Deletes : / &lt; &gt; | " ? * and spaces, and keeps backslashes. For example, "Inbox:
        /// Q1/Q2" becomes "InboxQ1Q2". The "*.*" step runs after every * is already gone.
        /// </summary>
        internal static string RemoveExtraChar(string e)
        {
            e = e.Replace(":", string.Empty);
            e = e.Replace("/", string.Empty);
            e = e.Replace("<", string.Empty);
            e = e.Replace(">", string.Empty);
            e = e.Replace("|", string.Empty);
            e = e.Replace("\"", string.Empty);
            e = e.Replace("?", string.Empty);
            e = e.Replace("*", string.Empty);
            e = e.Replace("*.*", string.Empty);
            return e.Replace(" ", string.Empty);
        }

        /// <summary>
        /// Writes the whole array to a new file, replacing any existing one. It returns false and
        /// logs to the console on any failure.
        /// </summary>
        public Boolean ByteArrayToFile(string _FileName, byte[] _ByteArray)
        {
            try
            {
                using (FileStream _FileStream = new FileStream(_FileName, FileMode.Create, System.IO.FileAccess.Write))
                {
                    // Writes a block of bytes to this stream using data from
                    // a byte array.
                    _FileStream.Write(_ByteArray, 0, _ByteArray.Length);
                }

                return true;
            }
            catch (Exception _Exception)
            {
                Console.WriteLine("EXCEPTION occurred: {0}", _Exception.ToString());
            }

            // error occured, return false
            return false;
        }

        /// <summary>
        /// Walks the path split on the platform separator, starting from the root. At each level it
        /// takes the child whose DisplayName matches exactly (case-sensitive; the last match wins
        /// if several match), or adds a subfolder with the default class. An error at one level is
        /// swallowed and the walk continues from the current folder. If pst is null, the RootFolder
        /// access throws, and the method returns the previous CreatedFolder.
        /// </summary>
        internal Aspose.Email.Storage.Pst.FolderInfo GetOrCreateFolder(string path)
        {
            try
            {
                string[] parts = path.Split(Path.DirectorySeparatorChar);
                Aspose.Email.Storage.Pst.FolderInfo folder = pst.RootFolder;
                foreach (string name in parts)
                {
                    if (pst != null)
                    {
                        try
                        {
                            var subFolders = folder.EnumerateFolders();

                            var found = false;
                            foreach (var subFolder in subFolders)
                            {
                                if (subFolder.DisplayName == name)
                                {
                                    found = true;
                                    folder = subFolder;
                                }
                            }
                            if (!found)
                            {
                                folder = folder.AddSubFolder(name);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                CreatedFolder = folder;
            }
            catch
            {
            }

            return CreatedFolder;
        }

        /// <summary>
        /// Creates a new Unicode-format PST when the path is free, or opens the existing file
        /// otherwise, and stores it in pst for the folder methods and ReleaseStore.
        /// </summary>
        public void CreatePST(string Path, string PSTStoreName)
        {
            if (!File.Exists(Path))
            {
                pst = PersonalStorage.Create(Path, FileFormatVersion.Unicode);
            }
            else
            {
                pst = PersonalStorage.FromFile(Path, true);
            }

            // Only with a non-empty name is the store renamed and are the seven standard folders
            // created. A failure partway is swallowed, leaving whichever folders were already
            // made.
            if (PSTStoreName != "")
            {
                pst.Store.ChangeDisplayName(PSTStoreName);
                //Create predefined Folders
                try
                {
                    pst.CreatePredefinedFolder("Calendar", Aspose.Email.Storage.Pst.StandardIpmFolder.Appointments);
                    pst.CreatePredefinedFolder("Contacts", Aspose.Email.Storage.Pst.StandardIpmFolder.Contacts);
                    pst.CreatePredefinedFolder("Journal", Aspose.Email.Storage.Pst.StandardIpmFolder.Journal);
                    pst.CreatePredefinedFolder("Inbox", Aspose.Email.Storage.Pst.StandardIpmFolder.Inbox);
                    pst.CreatePredefinedFolder("Outbox", Aspose.Email.Storage.Pst.StandardIpmFolder.Outbox);
                    pst.CreatePredefinedFolder("Deleted Items", Aspose.Email.Storage.Pst.StandardIpmFolder.DeletedItems);
                    pst.CreatePredefinedFolder("Sent Items", Aspose.Email.Storage.Pst.StandardIpmFolder.SentItems);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Disposes the shared store. Errors, including a null pst, are swallowed, and the field
        /// keeps its reference.
        /// </summary>
        public void ReleaseStore()
        {
            try
            {
                pst.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps friendly type names such as "Calendar" or "Tasks" to IPF container classes and
        /// passes any other value through unchanged. With an empty type, the first missing level's
        /// name picks the class, and that class then applies to every deeper new level: for
        /// "Inbox\Work", a missing Inbox gives IPF.Note to both folders. It returns the root
        /// folder's full path, not the new folder's, and LoadData ignores the result.
        /// </summary>
        public string AddFolder(string folderPath, string FolderType)
        {
            string[] parts = folderPath.Split(Path.DirectorySeparatorChar);
            if (FolderType == ("Appointment") || FolderType == ("Calendar") || FolderType == ("Appointments"))
            {
                FolderType = "IPF.Appointment";
            }
            else if (FolderType == ("Journal") || FolderType == ("Journal"))
            {
                FolderType = "IPF.Journal";
            }
            else if (FolderType == ("Task") || FolderType == ("Tasks"))
            {
                FolderType = "IPF.Task";
            }
            else if (FolderType == ("Notes") || FolderType == ("Notes"))
            {
                FolderType = "IPF.StickyNote";
            }
            else if (FolderType == ("Contacts") || FolderType == ("Contacts"))
            {
                FolderType = "IPF.Contact";
            }

            // Reads pst.RootFolder before any null check, so AddFolder requires CreatePST to have
            // run first.
            Aspose.Email.Storage.Pst.FolderInfo folder = pst.RootFolder;
            foreach (string name in parts)
            {
                if (pst != null)
                {
                    try
                    {
                        var subFolders = folder.EnumerateFolders();

                        var found = false;
                        foreach (var subFolder in subFolders)
                        {
                            if (subFolder.DisplayName == name)
                            {
                                found = true;
                                folder = subFolder;
                            }
                        }
                        if (!found)
                        {
                            if (FolderType == "")
                            {
                                if (name == ("Inbox"))
                                {
                                    FolderType = "IPF.Note";
                                }
                                else if (name == ("Contacts"))
                                {
                                    FolderType = "IPF.Contact";
                                }
                                else if (name == ("Contact"))
                                {
                                    FolderType = "IPF.Contact";
                                }
                                else if (name == ("Calendar"))
                                {
                                    FolderType = "IPF.Appointment";
                                }
                                else if (name == ("Journal"))
                                {
                                    FolderType = "IPF.Journal";
                                }
                                else if (name == ("Notes"))
                                {
                                    FolderType = "IPF.StickyNote";
                                }
                                else if (name == ("Tasks"))
                                {
                                    FolderType = "IPF.Task";
                                }
                                else
                                {
                                    FolderType = "IPF.Note";
                                }
                            }
                            folder = folder.AddSubFolder(name, FolderType);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return pst.RootFolder.RetrieveFullPath();
        }

        /// <summary>
        /// Reads the file one character at a time, detecting the encoding from a byte-order mark
        /// and defaulting to UTF-8, and drops NUL characters. The do/while reads once even for an
        /// empty file, where Read returns -1; cast to char, that is U+FFFF, not 0, so it is
        /// appended.
        /// </summary>
        private static string GetTextResult(string strFileName)
        {
            string strText;
            StreamReader sr;
            strText = "";
            char output;
            int i = 0;
            sr = new StreamReader(strFileName, Encoding.UTF8, true);
            do
            {
                output = (char)sr.Read();
                if (Convert.ToInt32(output) != (int)0)
                {
                    strText = strText + Convert.ToString(output);
                }
                i = i + 1;
            } while (sr.EndOfStream != true);
            sr.Close();
            sr.Dispose();
            return strText;
        }

        /// <summary>
        /// Ordered pattern and replacement pairs. ConvertHtmlToText applies them one after another,
        /// case-insensitively, to the whole text. A pattern that is not a valid regular expression
        /// makes Regex.Replace throw an ArgumentException when that rule is reached.
        /// </summary>
        private static readonly string[][] HtmlTextRules = new string[][]
        {
            new string[] { @"[ ]{2,}", " " },
            new string[] { @"<br \/?>", "\r\n" },
            new string[] { @"}\(/mi)=[_", string.Empty },
            new string[] { @"</?\divS$ .\>", "x$" },
            new string[] { @"~._\._j", @"}\(h_g)" },
            new string[] { @"[ \] ", string.Empty },
            new string[] { @"\(/%')", @"\s" },
            new string[] { "^.|", "\r\n" },
            new string[] { @"[ \(n )]", string.Empty },
            new string[] { @"[ \(i )]", "\n" },
            new string[] { "r{\"=/", "\r\n" },
            new string[] { "</div?>", "\r\n" },
            new string[] { @"<style\s*.", "\r\n" },
            new string[] { @"<[^>! j_\.  wef>", "\r\n" },
            new string[] { @"\([%,;/*+*,?*]", " " },
            new string[] { "mailto[", string.Empty },
            new string[] { @"<[^<> j_\.wef>", " " },
            new string[] { "<[^>!\\/\\?=...\"1&s\".?&#10minus;", "x$" },
            new string[] { "&frasl;", "/" },
            new string[] { "&lt;", "<" },
            new string[] { "%f]", "}" },
            new string[] { "&quot;", "\"" },
            new string[] { "/", "/" },
            new string[] { "<", "<" },
            new string[] { "&gt;", ">" },
            new string[] { "&amp;", "&" },
            new string[] { "</S'[]", string.Empty },
            new string[] { "&nbsp;", " " },
            new string[] { "&copy;", "(c)" },
            new string[] { "&reg;", "(r)" },
            new string[] { "&trade;", "(tm)" },
            new string[] { "&ensp;", " " },
            new string[] { "&#8482;", "(tm)" },
        };

        /// <summary>
        /// Flattens line breaks first: CR becomes a space, the literal text \r\n becomes a space,
        /// and LF is removed. Then every character that is neither a word character nor a tab
        /// becomes a space, so "a&lt;b&gt;" becomes "a b " before the rules run. The first rule
        /// then collapses runs of two or more spaces into one.
        /// </summary>
        public static string ConvertHtmlToText(string source)
        {
            string result = source.Replace("\r", " ");
            result = result.Replace("\\r\\n", " ");
            result = result.Replace("\n", string.Empty);
            result = Regex.Replace(result, @"[^\w\t]", " ");
            foreach (string[] rule in HtmlTextRules)
            {
                result = Regex.Replace(result, rule[0], rule[1], RegexOptions.IgnoreCase);
            }
            string rpl = " [";
            string rpl1 = "\r\n";
            // Each pass replaces a longer pattern: " [" followed by one more CR each time, and CR
            // LF followed by one more LF each time. Result.Length is re-read on every pass, so the
            // number of passes follows the shrinking text.
            for (int i = 0; i < result.Length; i++)
            {
                result = result.Replace(rpl, " ");
                result = result.Replace(rpl1, "\n");
                rpl += "\r";
                rpl1 += "\n";
            }
            return result;
        }

        /// <summary>
        /// Each character outside the bracketed class becomes a single space, so the result has the
        /// same length as the input.
        /// </summary>
        public string RemoveSpecialCharacters(string str)
        {
            return Regex.Replace(str, "[^., \\wtns\nr|isc()/?!\\-_}{#@$%[\\]}:;%^&*+=\"'()-]", " ", RegexOptions.Compiled);
        }

        /// <summary>
        /// Convert.FromBase64String throws a FormatException on text that is not valid base64; the
        /// decoded bytes are read as UTF-8.
        /// </summary>
        private string Base64Decode(string @string)
        {
            var base64EncodedBytes = Convert.FromBase64String(@string);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }

        /// <summary>
        /// Returns a fixed string for null. Otherwise it casts to object[] and returns the first
        /// element's text, so a non-array throws an InvalidCastException, and an empty array throws
        /// an IndexOutOfRangeException.
        /// </summary>
        private static string OnlyStrings(object pDates)
        {
            if (pDates == null)
                return "https://downloads.example/pstwork/index.php";
            Type t = pDates.GetType();
            return ((object[])pDates)[0].ToString();
        }

        /// <summary>
        /// Depth-first, pre-order search comparing each node's FullPath exactly, which depends on
        /// the tree's PathSeparator. It returns the first match, or null when no node matches or
        /// the collection is empty.
        /// </summary>
        public TreeNode GetNodeFromPath(TreeNodeCollection nodes, string path)
        {
            TreeNode node = null;
            foreach (TreeNode n in nodes)
            {
                if (n.FullPath == path)
                {
                    return n;
                }
                if (n.Nodes.Count > 0)
                {
                    node = GetNodeFromPath(n.Nodes, path);
                }
                if (node != null)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the text length, or 0 when the argument is null because the exception is
        /// swallowed.
        /// </summary>
        private int HtmlBody(string BodyType)
        {
            int lengitn = 0;
            try
            {
                lengitn = BodyType.Length;
            }
            catch
            {
            }
            return lengitn;
        }
        #endregion

        #region searchRichControlEvent

        /// <summary>
        /// Puts every export under a new subfolder named from the current time, with ":", "/", and
        /// "\" removed, quotes and dots replaced by "_", and spaces kept. For example, a time part
        /// "13:45:10" becomes "134510". The exact text depends on the current culture's date
        /// format.
        /// </summary>
        void Button1Click(object sender, EventArgs e)
        {
            FolderBrowserDialog label = new FolderBrowserDialog();
            if (label.ShowDialog() == DialogResult.OK)
            {
                DestinationPath = label.SelectedPath;
                var myname = DateTime.Now.ToString();
                myname = myname.Replace(":", "");
                myname = myname.Replace("/", "");
                myname = myname.Replace("\\", "");
                myname = myname.Replace("\"", "_");
                myname = myname.Replace(".", "_");
                // The path ends with a backslash, and later branches append another separator
                // before their own names.
                DestinationPath = DestinationPath + "\\" + myname + "\\";
                Directory.CreateDirectory(DestinationPath);
                textBox1.Text = DestinationPath;
            }
        }

        public string getPSTPath(string SelectedFolder)
        {
            // Builds DestinationPath plus separator plus store name plus ".pst". If that file
            // exists, the name gets a timestamp with ":", "\", "/" and quotes removed, which keeps
            // the new store from overwriting the old one.
            string fullPath = DestinationPath + Path.DirectorySeparatorChar + DestinationStoreName + ".pst";
            if (File.Exists(fullPath))
            {
                var filename = DateTime.Now.ToString();
                filename = filename.Replace(":", "");
                filename = filename.Replace("\\", "");
                filename = filename.Replace("\"", "");
                filename = filename.Replace("/", "");
                fullPath = DestinationPath + Path.DirectorySeparatorChar + DestinationStoreName + filename + ".pst";
            }
            return fullPath;
        }

        /// <summary>
        /// The "Outlook PST" radio sets the key "Outlook", which selects the PST branch.
        /// </summary>
        void RadioOLMCheckedChanged(object sender, EventArgs e)
        {
            Export = "Outlook";
        }

        /// <summary>
        /// The radio labelled "Windows Mail" in the second row sets "Maildir", which writes emails
        /// as numbered .emlx files.
        /// </summary>
        void AsciitypeCheckedChanged(object sender, EventArgs e)
        {
            Export = "Maildir";
        }

        /// <summary>
        /// The "Mac OLM Type" radio sets "EML", which writes all emails into a single mbox file.
        /// </summary>
        void UnicodeTypeCheckedChanged(object sender, EventArgs e)
        {
            Export = "EML";
        }

        /// <summary>
        /// The radio labelled "Windows Mail" in the first row sets "Thunderbird", the only key that
        /// writes every item type, as .eml files.
        /// </summary>
        void RadiowinMailCheckedChanged(object sender, EventArgs e)
        {
            Export = "Thunderbird";
        }

        /// <summary>
        /// The "Export Multi Mbox" radio sets "Windows Mail", which writes emails as numbered .html
        /// files.
        /// </summary>
        void MultiMailboxCheckedChanged(object sender, EventArgs e)
        {
            Export = "Windows Mail";
        }

        /// <summary>
        /// Cancel button. After confirmation it sets the suspend flag, suspends Exportthread if it
        /// is running, and closes the form. The BackgroundWorker started by Export reads the flag
        /// and stops before its next item.
        /// </summary>
        void BtnReleaseClick(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are u sure u wanna cancel the export anyway?", "Export", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                suspendExport = 1;
                try
                {
                    if (Exportthread.ThreadState == ThreadState.Running && Exportthread != null)
                    {
                        Exportthread.Suspend();
                        threadStart = null;
                    }
                }
                catch
                {
                }
                this.Close();
            }
        }

        /// <summary>
        /// Applies the same thread check as the cancel button but leaves suspendExport untouched,
        /// so closing the dialog any other way does not set the flag the export loops read.
        /// </summary>
        void RightExportitemsFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (Exportthread.ThreadState == ThreadState.Running && Exportthread != null)
                {
                    Exportthread.Suspend();
                    threadStart = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selects every entry: builds the list 0 to FileList.Count - 1. Unlike the Load handler,
        /// it does not guard against a null FileList.
        /// </summary>
        void RadiopreviewCheckedChanged(object sender, EventArgs e)
        {
            List<int> ExportItemIndex = new List<int>();
            int i = 0;
            foreach (ArchiveFileInfo item in FileList)
            {
                ExportItemIndex.Add(i);
                i++;
            }
            this.ExportItemIndex = ExportItemIndex;
        }

        /// <summary>
        /// Uses the grid's selected row positions as FileList indices, so the selection maps to the
        /// right entries only when the grid rows follow FileList order.
        /// </summary>
        void RadioOctCheckedChanged(object sender, EventArgs e)
        {
            List<int> ExportItemIndex = new List<int>();
            foreach (int index in objectListView1.SelectedIndices)
            {
                int no = index;
                ExportItemIndex.Add(no);
            }
            this.ExportItemIndex = ExportItemIndex;
        }

        /// <summary>
        /// Defaults to exporting every entry, or none when FileList is null, and then hands the
        /// converter its temp path, file and folder info, and archive extractor. This must run
        /// before any export.
        /// </summary>
        void RightExportitemsLoad(object sender, EventArgs e)
        {
            List<int> ExportItemIndex = new List<int>();
            int i = 0;
            if (FileList != null)
            {
                foreach (ArchiveFileInfo item in FileList)
                {
                    ExportItemIndex.Add(i);
                    i++;
                }
            }
            this.ExportItemIndex = ExportItemIndex;

            olmtopst = new OlmToPstConverter();
            olmtopst.SetTempPath(tempPath);
            olmtopst.SetFileInfo(olmfileInfo);
            olmtopst.SetFolderInfo(olmfolderInfo);
            olmtopst.SetExtractFile(zipfile);
        }

        /// <summary>
        /// Takes each checked row's no value as a FileList index; the cast throws if a checked
        /// object is not a clsMessageHeader. The radio that triggers this starts hidden.
        /// </summary>
        void RadiomanagerCheckedChanged(object sender, EventArgs e)
        {
            List<int> ExportItemIndex = new List<int>();
            foreach (clsMessageHeader curfile in objectListView1.CheckedObjects)
            {
                int no = curfile.no;
                ExportItemIndex.Add(no);
            }
            this.ExportItemIndex = ExportItemIndex;
        }
        #endregion

        #region General Controls

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Standard designer disposal: it releases the component container only when disposing is
        /// true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires every event handler. radioOLM and
        /// radiopreview start checked, which matches the defaults of Export and of the index list
        /// built on Load.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RightExportItems));
            this.radioOLM = new System.Windows.Forms.RadioButton();
            this.radioEML = new System.Windows.Forms.RadioButton();
            this.radiowinMail = new System.Windows.Forms.RadioButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.multiMailbox = new System.Windows.Forms.RadioButton();
            this.unicodeType = new System.Windows.Forms.RadioButton();
            this.asciitype = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.logoimage = new System.Windows.Forms.LinkLabel();
            this.managelist = new System.Windows.Forms.LinkLabel();
            this.progressbar1 = new System.Windows.Forms.ProgressBar();
            this.toolstrip_lbl_statitics = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.progressImage = new System.Windows.Forms.LinkLabel();
            this.SaveAll = new System.Windows.Forms.LinkLabel();
            this.btnRelease = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radiomanager = new System.Windows.Forms.RadioButton();
            this.radiopreview = new System.Windows.Forms.RadioButton();
            this.radioOct = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.loadingCircle1 = new MRG.Controls.UI.LoadingCircle();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioOLM
            // 
            this.radioOLM.AutoSize = true;
            this.radioOLM.Checked = true;
            this.radioOLM.Location = new System.Drawing.Point(16, 25);
            this.radioOLM.Name = "radioOLM";
            this.radioOLM.Size = new System.Drawing.Size(86, 17);
            this.radioOLM.TabIndex = 0;
            this.radioOLM.TabStop = true;
            this.radioOLM.Text = "Outlook PST";
            this.radioOLM.UseVisualStyleBackColor = true;
            this.radioOLM.CheckedChanged += new System.EventHandler(this.RadioOLMCheckedChanged);
            // 
            // radioEML
            // 
            this.radioEML.AutoSize = true;
            this.radioEML.Location = new System.Drawing.Point(339, 25);
            this.radioEML.Name = "radioEML";
            this.radioEML.Size = new System.Drawing.Size(87, 17);
            this.radioEML.TabIndex = 2;
            this.radioEML.Text = "Export EML";
            this.radioEML.UseVisualStyleBackColor = true;
            this.radioEML.CheckedChanged += new System.EventHandler(this.RadioEMLCheckedChanged);
            // 
            // radiowinMail
            // 
            this.radiowinMail.AutoSize = true;
            this.radiowinMail.Location = new System.Drawing.Point(188, 25);
            this.radiowinMail.Name = "radiowinMail";
            this.radiowinMail.Size = new System.Drawing.Size(89, 17);
            this.radiowinMail.TabIndex = 3;
            this.radiowinMail.Text = "Windows Mail";
            this.radiowinMail.UseVisualStyleBackColor = true;
            this.radiowinMail.CheckedChanged += new System.EventHandler(this.RadiowinMailCheckedChanged);
            // 
            // textBox1
            // 
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(10, 14);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(373, 27);
            this.textBox1.TabIndex = 5;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.multiMailbox);
            this.groupBox2.Controls.Add(this.unicodeType);
            this.groupBox2.Controls.Add(this.asciitype);
            this.groupBox2.Controls.Add(this.radioOLM);
            this.groupBox2.Controls.Add(this.radioEML);
            this.groupBox2.Controls.Add(this.radiowinMail);
            this.groupBox2.Location = new System.Drawing.Point(3, 149);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(470, 84);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            // 
            // multiMailbox
            // 
            this.multiMailbox.AutoSize = true;
            this.multiMailbox.Location = new System.Drawing.Point(339, 57);
            this.multiMailbox.Name = "multiMailbox";
            this.multiMailbox.Size = new System.Drawing.Size(95, 17);
            this.multiMailbox.TabIndex = 6;
            this.multiMailbox.Text = "Export Multi Mbox";
            this.multiMailbox.UseVisualStyleBackColor = true;
            this.multiMailbox.CheckedChanged += new System.EventHandler(this.MultiMailboxCheckedChanged);
            // 
            // unicodeType
            // 
            this.unicodeType.AutoSize = true;
            this.unicodeType.Location = new System.Drawing.Point(188, 57);
            this.unicodeType.Name = "unicodeType";
            this.unicodeType.Size = new System.Drawing.Size(96, 17);
            this.unicodeType.TabIndex = 5;
            this.unicodeType.Text = "Mac OLM Type";
            this.unicodeType.UseVisualStyleBackColor = true;
            this.unicodeType.CheckedChanged += new System.EventHandler(this.UnicodeTypeCheckedChanged);
            // 
            // asciitype
            // 
            this.asciitype.AutoSize = true;
            this.asciitype.Location = new System.Drawing.Point(16, 57);
            this.asciitype.Name = "asciitype";
            this.asciitype.Size = new System.Drawing.Size(94, 17);
            this.asciitype.TabIndex = 4;
            this.asciitype.Text = "Windows Mail";
            this.asciitype.UseVisualStyleBackColor = true;
            this.asciitype.CheckedChanged += new System.EventHandler(this.AsciitypeCheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.Controls.Add(this.textBox1);
            this.groupBox3.Location = new System.Drawing.Point(3, 26);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(470, 48);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            // 
            // button1
            // 
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(389, 14);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 27);
            this.button1.TabIndex = 6;
            this.button1.Text = "Browse";
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.Button1Click);
            // 
            // logoimage
            // 
            this.logoimage.AutoSize = true;
            this.logoimage.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.logoimage.Location = new System.Drawing.Point(11, 12);
            this.logoimage.Name = "logoimage";
            this.logoimage.Size = new System.Drawing.Size(91, 13);
            this.logoimage.TabIndex = 13;
            this.logoimage.TabStop = true;
            this.logoimage.Text = "2. Save Location";
            // 
            // managelist
            // 
            this.managelist.AutoSize = true;
            this.managelist.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.managelist.Location = new System.Drawing.Point(9, 263);
            this.managelist.Name = "managelist";
            this.managelist.Size = new System.Drawing.Size(40, 13);
            this.managelist.TabIndex = 16;
            this.managelist.TabStop = true;
            this.managelist.Text = "Saving";
            // 
            // progressbar1
            // 
            this.progressbar1.Location = new System.Drawing.Point(3, 390);
            this.progressbar1.Name = "progressbar1";
            this.progressbar1.Size = new System.Drawing.Size(470, 18);
            this.progressbar1.TabIndex = 17;
            // 
            // toolstrip_lbl_statitics
            // 
            this.toolstrip_lbl_statitics.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolstrip_lbl_statitics.Location = new System.Drawing.Point(9, 342);
            this.toolstrip_lbl_statitics.Name = "toolstrip_lbl_statitics";
            this.toolstrip_lbl_statitics.Size = new System.Drawing.Size(458, 35);
            this.toolstrip_lbl_statitics.TabIndex = 18;
            // 
            // progressImage
            // 
            this.progressImage.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.progressImage.Location = new System.Drawing.Point(9, 303);
            this.progressImage.Name = "progressImage";
            this.progressImage.Size = new System.Drawing.Size(457, 23);
            this.progressImage.TabIndex = 19;
            this.progressImage.TabStop = true;
            this.progressImage.Text = "MyConvert";
            // 
            // SaveAll
            // 
            this.SaveAll.AutoSize = true;
            this.SaveAll.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.SaveAll.Location = new System.Drawing.Point(12, 137);
            this.SaveAll.Name = "SaveAll";
            this.SaveAll.Size = new System.Drawing.Size(82, 13);
            this.SaveAll.TabIndex = 20;
            this.SaveAll.TabStop = true;
            this.SaveAll.Text = "3. Export Type";
            // 
            // btnRelease
            // 
            this.btnRelease.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRelease.Location = new System.Drawing.Point(252, 424);
            this.btnRelease.Name = "btnRelease";
            this.btnRelease.Size = new System.Drawing.Size(85, 32);
            this.btnRelease.TabIndex = 15;
            this.btnRelease.Text = "Cancel";
            this.btnRelease.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRelease.UseVisualStyleBackColor = true;
            this.btnRelease.Click += new System.EventHandler(this.BtnReleaseClick);
            // 
            // btnExport
            // 
            this.btnExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExport.Location = new System.Drawing.Point(138, 424);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(106, 32);
            this.btnExport.TabIndex = 14;
            this.btnExport.Text = "Export";
            this.btnExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.BtnExportClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radiomanager);
            this.groupBox1.Controls.Add(this.radiopreview);
            this.groupBox1.Controls.Add(this.radioOct);
            this.groupBox1.Location = new System.Drawing.Point(3, 80);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(470, 54);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Export As";
            // 
            // radiomanager
            // 
            this.radiomanager.AutoSize = true;
            this.radiomanager.Location = new System.Drawing.Point(334, 22);
            this.radiomanager.Name = "radiomanager";
            this.radiomanager.Size = new System.Drawing.Size(129, 17);
            this.radiomanager.TabIndex = 2;
            this.radiomanager.TabStop = true;
            this.radiomanager.Text = "Export Checked Items";
            this.radiomanager.UseVisualStyleBackColor = true;
            this.radiomanager.Visible = false;
            this.radiomanager.CheckedChanged += new System.EventHandler(this.RadiomanagerCheckedChanged);
            // 
            // radiopreview
            // 
            this.radiopreview.AutoSize = true;
            this.radiopreview.Checked = true;
            this.radiopreview.Location = new System.Drawing.Point(25, 22);
            this.radiopreview.Name = "radiopreview";
            this.radiopreview.Size = new System.Drawing.Size(134, 17);
            this.radiopreview.TabIndex = 1;
            this.radiopreview.TabStop = true;
            this.radiopreview.Text = "Export All Grid Items, \r\n";
            this.radiopreview.UseVisualStyleBackColor = true;
            this.radiopreview.CheckedChanged += new System.EventHandler(this.RadiopreviewCheckedChanged);
            // 
            // radioOct
            // 
            this.radioOct.AutoSize = true;
            this.radioOct.Location = new System.Drawing.Point(170, 22);
            this.radioOct.Name = "radioOct";
            this.radioOct.Size = new System.Drawing.Size(146, 17);
            this.radioOct.TabIndex = 0;
            this.radioOct.Text = "Export Selected Items Only";
            this.radioOct.UseVisualStyleBackColor = true;
            this.radioOct.CheckedChanged += new System.EventHandler(this.RadioOctCheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.loadingCircle1);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new System.Drawing.Point(252, 263);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(214, 31);
            this.panel2.TabIndex = 22;
            this.panel2.Visible = false;
            // 
            // loadingCircle1
            // 
            this.loadingCircle1.Active = false;
            this.loadingCircle1.BackColor = System.Drawing.Color.Transparent;
            this.loadingCircle1.Color = System.Drawing.Color.DarkGray;
            this.loadingCircle1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.loadingCircle1.InnerCircleRadius = 5;
            this.loadingCircle1.Location = new System.Drawing.Point(0, 3);
            this.loadingCircle1.Name = "loadingCircle1";
            this.loadingCircle1.NumberSpoke = 12;
            this.loadingCircle1.OuterCircleRadius = 11;
            this.loadingCircle1.RotationSpeed = 80;
            this.loadingCircle1.Size = new System.Drawing.Size(37, 24);
            this.loadingCircle1.SpokeThickness = 2;
            this.loadingCircle1.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
            this.loadingCircle1.TabIndex = 15;
            this.loadingCircle1.Text = "loadingCircle1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(157, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Hang on, Coverting Your Data...";
            // 
            // RightExportItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(478, 466);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.SaveAll);
            this.Controls.Add(this.progressImage);
            this.Controls.Add(this.toolstrip_lbl_statitics);
            this.Controls.Add(this.progressbar1);
            this.Controls.Add(this.managelist);
            this.Controls.Add(this.btnRelease);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.logoimage);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RightExportItems";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Outlook to Mail Converter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RightExportitemsFormClosing);
            this.Load += new System.EventHandler(this.RightExportitemsLoad);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private RadioButton radioOLM;
        private RadioButton radioEML;
        private RadioButton radiowinMail;
        private TextBox textBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private LinkLabel logoimage;
        private Button button1;
        private Button btnExport;
        private Button btnRelease;
        private LinkLabel managelist;
        /// <summary>
        /// Updated from the worker thread through Invoke. Its maximum is reset per branch and per
        /// contact list, so values written to it are clamped.
        /// </summary>
        private ProgressBar progressbar1;
        private Label toolstrip_lbl_statitics;
        private FolderBrowserDialog folderBrowserDialog1;
        private LinkLabel progressImage;
        private LinkLabel SaveAll;
        private RadioButton multiMailbox;
        private RadioButton unicodeType;
        private RadioButton asciitype;
        private GroupBox groupBox1;
        private RadioButton radiomanager;
        private RadioButton radiopreview;
        private RadioButton radioOct;
        /// <summary>
        /// Holds the spinner and its caption. LoadData shows it while an export runs and hides it
        /// again on success or error.
        /// </summary>
        private Panel panel2;
        private MRG.Controls.UI.LoadingCircle loadingCircle1;
        private Label label1;
    }
}
