/*
 * Exports the folders of one or more source archives, read through OLMReader, into one of three
 * outputs chosen by ExportType: a store built by RightExportItems, one file per item in a
 * directory per folder, or mbox files written by MboxrdStorageWriter. LoadData matches
 * DoWorkEventHandler, so it can run on a worker thread, and control changes then go through
 * Invoke. For each source entry it copies the entry's paths into form fields and OLMReader, ties
 * each folder to its node in chklstFolders, and walks the checked folders entry by entry. The
 * controls are locked first and freed at the end, or by the outer catch when a failure escapes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aspose.Email;
using Aspose.Email.Mapi;
using Aspose.Email.Calendar;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Storage.Mbox;
using SevenZip;
using MRG.Controls.UI;
using Cve6rF1y4fA4YJjOa5;

namespace TortaVel
{
    public partial class SaveData : Form
    {
        /// <summary>
        /// Runs one full export over sourceFileListData. The result depends only on form state:
        /// ExportType, savepath, SoftwareAs, the check boxes, the date pickers and the tree in
        /// chklstFolders. The inner empty catches skip items or folders that fail to convert and
        /// show no message. A failure outside them ends the whole run through the catch at the end.
        /// One such failure is a source entry whose archive node is missing from the tree.
        /// </summary>
        public void LoadData(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            // When sourceFileListData is null the method returns at once: the controls are not
            // locked, nothing is written and no completion message appears. An empty list still
            // locks the controls and skips the loop. It then goes straight to the completion step,
            // so the finished message appears with nothing exported.
            if (sourceFileListData != null)
            {
                // The catch at the end shows any failure of the run and frees the controls; once
                // the completion step has freed them, only opening the folder can fail, and that
                // is not reported.
                try
                {
                    // Control.Invoke waits until the delegate has run on the UI thread, so the
                    // controls are locked before the first source entry is read. The else path
                    // does the same work directly when LoadData already runs on the UI thread.
                    // Both paths set the same controls, so a control added to one must be added to
                    // the other.
                    if (btaccelerateBtn.InvokeRequired)
                    {
                        btaccelerateBtn.Invoke(new MethodInvoker(delegate
                        {
                            btaccelerateBtn.Enabled = false;
                            BrowserButton.Enabled = false;
                            groupBox.Enabled = false;
                            olvPropertyList.Enabled = false;
                            chklstFolders.Enabled = false;
                            pnlCnvtr.Visible = true;
                            LoadingCircleControl2.Active = true;
                        }));
                    }
                    else
                    {
                        btaccelerateBtn.Enabled = false;
                        BrowserButton.Enabled = false;
                        groupBox.Enabled = false;
                        olvPropertyList.Enabled = false;
                        chklstFolders.Enabled = false;
                        pnlCnvtr.Visible = true;
                        LoadingCircleControl2.Active = true;
                    }
                    // Source entries are processed one after another in list order. Everything
                    // below reads the form fields set in the next lines, so they must be replaced
                    // before any folder of this entry is touched. If these assignments were moved
                    // after the folder loop, the entry would be read with the previous entry's
                    // paths and folder list.
                    foreach (sourceFileList x in sourceFileListData)
                    {
                        // The assignment inside the argument sets the form field and passes the
                        // same value to OLMReader, keeping the two in step for later calls such as
                        // GetCurrentFolderFile and EraseDirectory.
                        OLMReader.SetTempPath(tempPath = x.tempPath);
                        OLMReader.SetFolderInfo(olmfolderInfo = x.olmfolderInfo);
                        OLMReader.SetFileInfo(olmfileInfo = x.olmfileInfo);
                        OLMReader.SetExtractFile(zipfile = x.zipfile);
                        // DestinationStoreName is read by the store branch when it builds
                        // RightExportItems and when it calls CreatePST. In that branch each source
                        // entry therefore produces a store carrying its own FileName.
                        DestinationStoreName = x.FileName;
                        FolderList = x.FolderList;
                        // Each folder's node is the dialog's node under this archive's node, keyed by
                        // its tree path; a folder the dialog does not show gets an unchecked node.
                        foreach (OLMFolderInfo FL in olmfolderInfo)
                        {
                            // The lookup key is the tree path without leading backslashes plus one
                            // trailing backslash. It is searched through every level below the
                            // archive node keyed by x.FilePath. For example a FolderTreePath of
                            // \Inbox\Work gives the key Inbox\Work\, and the first node with that
                            // name is taken. If no node has x.FilePath as its key, the string
                            // indexer yields null and the Nodes access throws, which ends the run
                            // in the outer catch.
                            FL.TreeNode = chklstFolders.Nodes[x.FilePath].Nodes.Find(FL.FolderTreePath.TrimStart('\\') + "\\", true).FirstOrDefault() ?? new TreeNode();
                        }

                        // ExportType picks one of three branches by comparison with fixed strings.
                        // A value that matches none of them exports nothing for this entry. The
                        // entry still reaches the release step after the branches, and the run
                        // still ends with the completion step.
                        if (ExportType == UlrMn7P5x68jdRjSiq.HkUgpETMHX(17216))
                        {
                            // The store must exist before the folder loop, because AddFolder and
                            // GetOrCreateFolder below work on it.
                            PSTExport = new RightExportItems { DestinationPath = savepath, DestinationStoreName = DestinationStoreName };
                            // getPSTPath derives the store's file path from savepath. PSTExport is
                            // replaced by a new RightExportItems for every source entry that takes
                            // this branch, so later code in the loop works on the store of the
                            // current entry.
                            PSTExport.CreatePST(PSTExport.getPSTPath(savepath), DestinationStoreName);
                            // Folders are visited in the order of olmfolderInfo. Newfolderinfo is
                            // set again at the start of each exported folder. A typed subfolder
                            // made for one folder therefore does not become the target for the
                            // next one.
                            foreach (OLMFolderInfo FL in olmfolderInfo)
                            {
                                try
                                {
                                    // The node's Checked state is refreshed from IsFolderChecked
                                    // just before it is tested. tempPath is erased with
                                    // EraseDirectory and recreated, so each folder starts with a
                                    // fresh temporary directory. Because the catch is empty, a
                                    // failure here does not skip the folder. If IsFolderChecked
                                    // throws, Checked keeps its earlier value; if the erase fails,
                                    // a checked folder is still exported.
                                    FL.TreeNode.Checked = IsFolderChecked(FL.TreeNode);
                                    EraseDirectory(tempPath, true);
                                    Directory.CreateDirectory(tempPath);
                                }
                                catch
                                {
                                }

                                // Unchecked folders are skipped entirely, progress label included.
                                // The folders exported are exactly those whose nodes are checked
                                // after the refresh above.
                                if (FL.TreeNode.Checked)
                                {
                                    // This try covers name cleaning, AddFolder and
                                    // GetOrCreateFolder. A failure in any of them skips the folder
                                    // without a message, and the loop moves on to the next folder.
                                    try
                                    {
                                        // Each Replace works on the result of the one before, so
                                        // the seven fixed strings are removed in this order. One
                                        // removal can join text into a new match for a later one.
                                        // The cleaned result is the name passed to AddFolder and
                                        // GetOrCreateFolder and shown in the progress label.
                                        string FolderName = FL.FolderTreePath;
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4020), "");
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4036), "");
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4052), "");
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4106), "");
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4160), "");
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4166), "");
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4172), "");

                                        // A folder is exported only when its archive path lacks
                                        // the fixed string tested here and the cleaned name is not
                                        // empty. The & operator evaluates both sides, so
                                        // FolderPath is read even when FolderName is empty, and it
                                        // must not be null.
                                        if (!FL.FolderPath.Contains(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4178)) & !string.IsNullOrEmpty(FolderName))
                                        {
                                            // AddFolder gets an empty second argument for the
                                            // folder itself. The typed subfolders below instead
                                            // pass the string that identified their entry type.
                                            // GetOrCreateFolder is then called with the same name
                                            // to obtain the target folder object.
                                            PSTExport.AddFolder(FolderName, "");
                                            // Newfolderinfo is the shared target for all items of this
                                            // folder and is replaced when a typed subfolder is
                                            // created; mail always goes to the folder itself.
                                            Newfolderinfo = PSTExport.GetOrCreateFolder(FolderName.ToString());
                                            FolderInfo mailFolderinfo = Newfolderinfo;
                                            // An exception anywhere from the label update to the
                                            // last entry is swallowed by the empty catch that
                                            // closes this try. It stops the rest of this folder,
                                            // and the export continues with the next folder. Items
                                            // already added before the failure stay in their
                                            // folders.
                                            try
                                            {
                                                // Both assignments to lblCnvtr.Text run, so the
                                                // second one, which wraps FolderName in fixed text,
                                                // is what stays on screen. Refresh redraws the label
                                                // at once, inside the UI-thread delegate, before the
                                                // entries are read.
                                                if (backgroundProgressBar.InvokeRequired)
                                                {
                                                    backgroundProgressBar.Invoke(new MethodInvoker(delegate
                                                    {
                                                        lblCnvtr.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(4288);
                                                        lblCnvtr.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(31348) + FolderName + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                        lblCnvtr.Refresh();
                                                    }));
                                                }
                                                else
                                                {
                                                    lblCnvtr.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(4288);
                                                    lblCnvtr.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(31348) + FolderName + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                    lblCnvtr.Refresh();
                                                }

                                                // currentFolder holds the archive path of the current
                                                // folder and is the argument for listing its
                                                // entries.
                                                currentFolder = FL.FolderPath;

                                                // GetCurrentFolderFile receives currentFolder and
                                                // returns the archive entries of this folder. Their
                                                // count sizes the progress bar, and the loop below
                                                // reads each entry once in list order.
                                                List<SevenZip.ArchiveFileInfo> folderEntries = GetCurrentFolderFile(currentFolder);

                                                int EnronEMLProgress = 0;
                                                if (backgroundProgressBar.InvokeRequired)
                                                {
                                                    backgroundProgressBar.Invoke(new MethodInvoker(delegate
                                                    {
                                                        // Maximum is the entry count plus 2: a folder of 10
                                                        // entries gives 12, and an empty folder gives 2 with
                                                        // no loop passes. The list branches may set Maximum
                                                        // again later for the same folder.
                                                        backgroundProgressBar.Maximum = folderEntries.Count + 2;
                                                    }));
                                                }
                                                else
                                                {
                                                    backgroundProgressBar.Maximum = folderEntries.Count + 2;
                                                }

                                                // Each entry is parsed by GetOlmMessages and
                                                // dispatched on messagetype, compared with five
                                                // fixed strings. An entry whose type matches none of
                                                // them is passed over. If GetOlmMessages returns
                                                // null, the type check throws, and the folder's
                                                // catch abandons the remaining entries.
                                                foreach (SevenZip.ArchiveFileInfo entry in folderEntries)
                                                {
                                                    OLMMessageInfo ms = OLMReader.GetOlmMessages(entry, entry.FileName);

                                                    if (ms.messagetype == UlrMn7P5x68jdRjSiq.HkUgpETMHX(4400))
                                                    {
                                                        // The cap check runs before the mail is handled, and
                                                        // only when SoftwareAs in lower case differs from
                                                        // the fixed string. The counter starts at 0, so
                                                        // counts 0 to 29 pass and the 31st mail stops the
                                                        // loop. This break leaves the whole entry loop, so
                                                        // the folder's later entries of every type are
                                                        // skipped too. SoftwareAs must not be null, since
                                                        // ToLower is called on it at every check.
                                                        if (SoftwareAs.ToLower() != UlrMn7P5x68jdRjSiq.HkUgpETMHX(4414) && EnronEMLProgress > 29)
                                                        {
                                                            break;
                                                        }
                                                        // MailMessageFromOLM builds the message from the
                                                        // parsed entry. Its DeliveryTime feeds the date
                                                        // filter below and its Subject feeds the progress
                                                        // label. The picker values are read afresh for every
                                                        // mail.
                                                        Aspose.Email.MailMessage mailMessage = OLMReader.MailMessageFromOLM(ms);
                                                        // excludedByDate only becomes
                                                        // true when the date filter is on and CheckDateSelect
                                                        // returns false.
                                                        bool excludedByDate = false;
                                                        if (chkApplyDefaultMail.Checked)
                                                        {
                                                            if (CheckDateSelect(mailMessage.DeliveryTime, dtpckrFrom.Value, dtpckrTo.Value))
                                                            {
                                                                excludedByDate = false;
                                                            }
                                                            else
                                                            {
                                                                excludedByDate = true;
                                                            }
                                                        }

                                                        if (!excludedByDate)
                                                        {
                                                            mailFolderinfo.AddMessage(mailMessage);
                                                        }

                                                        // The counter rises for excluded mail as well, so in
                                                        // this branch the cap counts mails examined, not
                                                        // mails added. With 40 mails where most fall outside
                                                        // the range, only the first 30 are examined. Of
                                                        // those, only the ones inside the range reach the
                                                        // folder.
                                                        EnronEMLProgress = EnronEMLProgress + 1;
                                                        // On either thread the label is only updated when the
                                                        // subject is not null.
                                                        if (lblTenInfo.InvokeRequired)
                                                        {
                                                            // Invoke blocks until the delegate has run, so the
                                                            // lambda reads EnronEMLProgress and mailMessage
                                                            // before the loop changes them. Mail updates only
                                                            // the label; the bar's Value is moved only by the
                                                            // list branches.
                                                            lblTenInfo.Invoke(new MethodInvoker(delegate
                                                            {
                                                                if (mailMessage.Subject != null)
                                                                {
                                                                    lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(4426) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (mailMessage.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                                }
                                                            }));
                                                        }
                                                        else if (mailMessage.Subject != null)
                                                        {
                                                            lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(4426) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (mailMessage.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                        }
                                                    }

                                                    else if (ms.messagetype == UlrMn7P5x68jdRjSiq.HkUgpETMHX(2886))
                                                    {
                                                        // Setting the counter to 0 restarts the cap for this
                                                        // list, so each contact list may add up to 30 items.
                                                        // It also restarts the count seen by later mail
                                                        // entries of the same folder: after a list, mail
                                                        // counting begins again at 0.
                                                        EnronEMLProgress = 0;
                                                        if (lblTenInfo.InvokeRequired)
                                                        {
                                                            lblTenInfo.Invoke(new MethodInvoker(delegate
                                                            {
                                                                // A null contact list gives 0 and adds nothing.
                                                                backgroundProgressBar.Maximum = ms.ContactInfo?.Count ?? 0;
                                                            }));
                                                        }
                                                        else
                                                        {
                                                            backgroundProgressBar.Maximum = ms.ContactInfo?.Count ?? 0;
                                                        }

                                                        if (ms.ContactInfo != null)
                                                        {
                                                            // Contacts need a contact-class folder. When the
                                                            // current folder has another class, a subfolder
                                                            // named with the contact suffix and created with the
                                                            // contact class becomes the target for the rest of
                                                            // this folder's items other than mail.
                                                            if (Newfolderinfo.ContainerClass != UlrMn7P5x68jdRjSiq.HkUgpETMHX(2446))
                                                            {
                                                                // FolderName itself is extended, so a second contact
                                                                // list in the same folder looks up the
                                                                // already-suffixed name. Because Newfolderinfo now has
                                                                // the contact class, the check above no longer adds
                                                                // another suffix.
                                                                FolderName = FolderName + UlrMn7P5x68jdRjSiq.HkUgpETMHX(33444);
                                                                // The string that identified the entry type at the
                                                                // branch test is passed again as AddFolder's second
                                                                // argument. GetOrCreateFolder with the suffixed name
                                                                // then makes the subfolder the target for the list
                                                                // items of this folder that follow.
                                                                PSTExport.AddFolder(FolderName, UlrMn7P5x68jdRjSiq.HkUgpETMHX(2886));
                                                                Newfolderinfo = PSTExport.GetOrCreateFolder(FolderName.ToString());
                                                            }

                                                            foreach (ContactInfoData contactInfoData in ms.ContactInfo)
                                                            {
                                                                // This break leaves only the current contact list,
                                                                // and the entry loop goes on. A later list sets the
                                                                // counter to 0 again. A later mail entry does not
                                                                // reset it, so with a count of 30 the next mail
                                                                // stops the folder at once.
                                                                if (SoftwareAs.ToLower() != UlrMn7P5x68jdRjSiq.HkUgpETMHX(4414) && EnronEMLProgress > 29)
                                                                {
                                                                    break;
                                                                }

                                                                // Each contact record is converted on its own by
                                                                // GetAsMapiContact. A failure here leaves the
                                                                // remaining contacts and entries of this folder to
                                                                // the folder's catch.
                                                                Aspose.Email.Mapi.MapiContact mapiMessageItem = OLMReader.GetAsMapiContact(contactInfoData);

                                                                // Newfolderinfo at this point is either the folder
                                                                // itself, when its ContainerClass already matched,
                                                                // or the contact subfolder made above.
                                                                Newfolderinfo.AddMapiMessageItem(mapiMessageItem);
                                                                EnronEMLProgress = EnronEMLProgress + 1;

                                                                if (lblTenInfo.InvokeRequired)
                                                                {
                                                                    lblTenInfo.Invoke(new MethodInvoker(delegate
                                                                    {
                                                                        // Maximum was set to the list count and the counter
                                                                        // started at 0 for this list, so Value stays in
                                                                        // range without Math.Min. A list of 5 gives values 1
                                                                        // to 5 against a Maximum of 5.
                                                                        backgroundProgressBar.Value = EnronEMLProgress;

                                                                        if (mapiMessageItem.Subject != null)
                                                                        {
                                                                            lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(4426) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (mapiMessageItem.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                                        }
                                                                    }));
                                                                }
                                                                else
                                                                {
                                                                    backgroundProgressBar.Value = EnronEMLProgress;
                                                                    if (mapiMessageItem.Subject != null)
                                                                    {
                                                                        lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(4426) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (mapiMessageItem.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }

                                                    else if (ms.messagetype == UlrMn7P5x68jdRjSiq.HkUgpETMHX(2924))
                                                    {
                                                        //appointments will be converted here

                                                        EnronEMLProgress = 0;
                                                        // Here the subfolder is made before the null test on
                                                        // appointmentList. A folder whose appointment entry
                                                        // has no list still gets the subfolder, and
                                                        // Newfolderinfo moves to it. When FolderName already
                                                        // carries the contact suffix, the appointment suffix
                                                        // is appended after it, giving a name with both
                                                        // suffixes.
                                                        if (Newfolderinfo.ContainerClass != UlrMn7P5x68jdRjSiq.HkUgpETMHX(2518))
                                                        {
                                                            FolderName = FolderName + UlrMn7P5x68jdRjSiq.HkUgpETMHX(33474);
                                                            PSTExport.AddFolder(FolderName, UlrMn7P5x68jdRjSiq.HkUgpETMHX(2924));
                                                            Newfolderinfo = PSTExport.GetOrCreateFolder(FolderName.ToString());
                                                        }

                                                        if (ms.appointmentList != null)
                                                        {
                                                            if (lblTenInfo.InvokeRequired)
                                                            {
                                                                lblTenInfo.Invoke(new MethodInvoker(delegate
                                                                {
                                                                    // Maximum is set inside a try with an empty catch. A
                                                                    // failure here leaves the previous Maximum in place,
                                                                    // and the appointments are still added.
                                                                    try
                                                                    {
                                                                        backgroundProgressBar.Maximum = ms.appointmentList.Count;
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
                                                                    backgroundProgressBar.Maximum = ms.appointmentList.Count;
                                                                }
                                                                catch
                                                                {
                                                                }
                                                            }

                                                            foreach (AppointmentInfoData appointmentInfoData in ms.appointmentList)
                                                            {
                                                                if (SoftwareAs.ToLower() != UlrMn7P5x68jdRjSiq.HkUgpETMHX(4414) && EnronEMLProgress > 29)
                                                                {
                                                                    break;
                                                                }
                                                                // GetAsMapiCalendarItem converts one appointment
                                                                // record. The result goes to Newfolderinfo after the
                                                                // subfolder switch above, so it lands in the
                                                                // appointment-typed folder, or in the folder itself
                                                                // when its ContainerClass already matched.
                                                                Aspose.Email.Mapi.MapiCalendar appointment = OLMReader.GetAsMapiCalendarItem(appointmentInfoData);

                                                                Newfolderinfo.AddMapiMessageItem(appointment);
                                                                EnronEMLProgress = EnronEMLProgress + 1;

                                                                if (lblTenInfo.InvokeRequired)
                                                                {
                                                                    lblTenInfo.Invoke(new MethodInvoker(delegate
                                                                    {
                                                                        // Value is held within Maximum; the try keeps any
                                                                        // other label failure from abandoning the
                                                                        // remaining appointments.
                                                                        try
                                                                        {
                                                                        backgroundProgressBar.Value = Math.Min(EnronEMLProgress, backgroundProgressBar.Maximum);
                                                                        if (appointment.Subject != null)
                                                                        {
                                                                            lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(31404) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (appointment.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                                        }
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
                                                                        backgroundProgressBar.Value = Math.Min(EnronEMLProgress, backgroundProgressBar.Maximum);
                                                                        if (appointment.Subject != null)
                                                                        {
                                                                            lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(31404) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (appointment.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (ms.messagetype == UlrMn7P5x68jdRjSiq.HkUgpETMHX(2988))
                                                    {
                                                        //tasks will be converted here
                                                        EnronEMLProgress = 0;

                                                        // Tasks get no subfolder of their own. They go to
                                                        // whatever Newfolderinfo holds at this point: the
                                                        // folder itself, or the subfolder made last for
                                                        // contacts or appointments earlier in this folder.
                                                        // This branch does not change Maximum.
                                                        if (ms.taskList != null)
                                                        {
                                                            foreach (TaskInfoData taskInfoData in ms.taskList)
                                                            {
                                                                if (SoftwareAs.ToLower() != UlrMn7P5x68jdRjSiq.HkUgpETMHX(4414) && EnronEMLProgress > 29)
                                                                {
                                                                    break;
                                                                }
                                                                Aspose.Email.Mapi.MapiTask mapiTask = OLMReader.GetOlmToTask(taskInfoData);

                                                                // Maximum still holds the last value set for this
                                                                // folder (entry count plus 2, or an earlier list
                                                                // count), so the Value is held within it.
                                                                Newfolderinfo.AddMapiMessageItem(mapiTask);
                                                                EnronEMLProgress = EnronEMLProgress + 1;
                                                                if (lblTenInfo.InvokeRequired)
                                                                {
                                                                    lblTenInfo.Invoke(new MethodInvoker(delegate
                                                                    {
                                                                        // Example: if no list has set Maximum yet, a folder
                                                                        // of 3 entries has a Maximum of 5. A task list of 8
                                                                        // items then gives counter values 1 to 8, and Value
                                                                        // shows 1 to 5 and stays at 5.
                                                                        backgroundProgressBar.Value = Math.Min(EnronEMLProgress, backgroundProgressBar.Maximum);
                                                                        if (mapiTask.Subject != null)
                                                                        {
                                                                            lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(31446) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (mapiTask.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                                        }
                                                                    }));
                                                                }
                                                                else
                                                                {
                                                                    backgroundProgressBar.Value = Math.Min(EnronEMLProgress, backgroundProgressBar.Maximum);
                                                                    if (mapiTask.Subject != null)
                                                                    {
                                                                        lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(31446) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (mapiTask.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (ms.messagetype == UlrMn7P5x68jdRjSiq.HkUgpETMHX(18922))
                                                    {
                                                        //notes will be converted here
                                                        EnronEMLProgress = 0;

                                                        // Notes follow the same rules as tasks: the counter
                                                        // restarts at 0, no subfolder is made and Maximum is
                                                        // not changed. Each note is converted by
                                                        // GetOlmToNote and added to the current
                                                        // Newfolderinfo.
                                                        if (ms.noteList != null)
                                                        {
                                                            foreach (NoteInfoData noteInfoData in ms.noteList)
                                                            {
                                                                if (SoftwareAs.ToLower() != UlrMn7P5x68jdRjSiq.HkUgpETMHX(4414) && EnronEMLProgress > 29)
                                                                {
                                                                    break;
                                                                }
                                                                Aspose.Email.Mapi.MapiNote mapiNote = OLMReader.GetOlmToNote(noteInfoData);

                                                                // As with tasks, the progress value is held within
                                                                // the current Maximum.
                                                                Newfolderinfo.AddMapiMessageItem(mapiNote);
                                                                EnronEMLProgress = EnronEMLProgress + 1;
                                                                if (lblTenInfo.InvokeRequired)
                                                                {
                                                                    lblTenInfo.Invoke(new MethodInvoker(delegate
                                                                    {
                                                                        backgroundProgressBar.Value = Math.Min(EnronEMLProgress, backgroundProgressBar.Maximum);
                                                                        if (mapiNote.Subject != null)
                                                                        {
                                                                            lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(31474) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (mapiNote.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                                        }
                                                                    }));
                                                                }
                                                                else
                                                                {
                                                                    backgroundProgressBar.Value = Math.Min(EnronEMLProgress, backgroundProgressBar.Maximum);
                                                                    if (mapiNote.Subject != null)
                                                                    {
                                                                        lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(31474) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (mapiNote.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // ms is set to null once the entry's items are
                                                    // handled, which drops the reference before the next
                                                    // entry is read.
                                                    ms = null;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        else if (ExportType == UlrMn7P5x68jdRjSiq.HkUgpETMHX(31504) || ExportType == UlrMn7P5x68jdRjSiq.HkUgpETMHX(31514) || ExportType == UlrMn7P5x68jdRjSiq.HkUgpETMHX(31524) || ExportType == UlrMn7P5x68jdRjSiq.HkUgpETMHX(31126) ||
                            ExportType == UlrMn7P5x68jdRjSiq.HkUgpETMHX(31534) || ExportType == UlrMn7P5x68jdRjSiq.HkUgpETMHX(31546) || ExportType == UlrMn7P5x68jdRjSiq.HkUgpETMHX(31558))
                        {
                            // The per-item file branch repeats the folder walk of the store
                            // branch, from the node refresh to the name cleaning and skip test. It
                            // then writes each item to its own file in a directory per folder.
                            // Within a folder the counter is never reset between entry types. It
                            // therefore serves as the running file number for every type.
                            foreach (OLMFolderInfo FL in olmfolderInfo)
                            {
                                try
                                {
                                    FL.TreeNode.Checked = IsFolderChecked(FL.TreeNode);
                                    EraseDirectory(tempPath, true);
                                    Directory.CreateDirectory(tempPath);
                                }
                                catch
                                {
                                }
                                if (FL.TreeNode.Checked)
                                {
                                    try
                                    {
                                        string FolderName = FL.FolderTreePath;
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4020), "");
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4036), "");
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4052), "");
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4106), "");
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4160), "");
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4166), "");
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4172), "");

                                        if (!FL.FolderPath.Contains(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4178)) & !string.IsNullOrEmpty(FolderName))
                                        {
                                            // The folder name passes through RightExportItems.RemoveExtraChar
                                            // before it becomes part of the directory path, so the
                                            // tree path can map to a file system name.
                                            string DestinationFileName = savepath + UlrMn7P5x68jdRjSiq.HkUgpETMHX(3966) + RightExportItems.RemoveExtraChar(FolderName);
                                            // The directory is created before any entry is read,
                                            // so every folder that passes the test gets one. The
                                            // cleanup after the loop removes it again when no file
                                            // matching its fixed pattern ends up inside.
                                            Directory.CreateDirectory(DestinationFileName);
                                            try
                                            {
                                                if (backgroundProgressBar.InvokeRequired)
                                                {
                                                    backgroundProgressBar.Invoke(new MethodInvoker(delegate
                                                    {
                                                        lblCnvtr.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(4288);
                                                        lblCnvtr.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(31348) + FolderName + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                        lblCnvtr.Refresh();
                                                    }));
                                                }
                                                else
                                                {
                                                    lblCnvtr.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(4288);
                                                    lblCnvtr.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(31348) + FolderName + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                    lblCnvtr.Refresh();
                                                }

                                                currentFolder = FL.FolderPath;

                                                List<SevenZip.ArchiveFileInfo> folderEntries = GetCurrentFolderFile(currentFolder);

                                                int EnronEMLProgress = 0;
                                                if (backgroundProgressBar.InvokeRequired)
                                                {
                                                    backgroundProgressBar.Invoke(new MethodInvoker(delegate
                                                    {
                                                        backgroundProgressBar.Maximum = folderEntries.Count + 2;
                                                    }));
                                                }
                                                else
                                                {
                                                    backgroundProgressBar.Maximum = folderEntries.Count + 2;
                                                }

                                                foreach (SevenZip.ArchiveFileInfo entry in folderEntries)
                                                {
                                                    OLMMessageInfo ms = OLMReader.GetOlmMessages(entry, entry.FileName);
                                                    if (ms.messagetype == UlrMn7P5x68jdRjSiq.HkUgpETMHX(4400))
                                                    {
                                                        // In this branch the counter rises only when a file
                                                        // is written. Excluded mail, and mail under an
                                                        // export type with no save case below, do not count
                                                        // toward the cap. With 50 mails of which 20 fall
                                                        // outside the range, examining goes on past excluded
                                                        // mail until 30 files are saved or the mails run
                                                        // out.
                                                        if (SoftwareAs.ToLower() != UlrMn7P5x68jdRjSiq.HkUgpETMHX(4414) && EnronEMLProgress > 29)
                                                        {
                                                            break;
                                                        }
                                                        Aspose.Email.MailMessage mailMessage = OLMReader.MailMessageFromOLM(ms);
                                                        bool excludedByDate = false;
                                                        if (chkApplyDefaultMail.Checked)
                                                        {
                                                            if (CheckDateSelect(mailMessage.DeliveryTime, dtpckrFrom.Value, dtpckrTo.Value))
                                                            {
                                                                excludedByDate = false;
                                                            }
                                                            else
                                                            {
                                                                excludedByDate = true;
                                                            }
                                                        }

                                                        if (!excludedByDate)
                                                        {
                                                            // ExportType chooses the save format among five of
                                                            // the seven accepted values. The other two write no
                                                            // mail file, leave the counter unchanged and only
                                                            // refresh the label. Each name joins
                                                            // DestinationFileName, a fixed string, the counter
                                                            // and a fixed suffix, so saved mails are numbered 0,
                                                            // 1, 2 in order.
                                                            if (ExportType == UlrMn7P5x68jdRjSiq.HkUgpETMHX(31504))
                                                            {
                                                                // This Save passes no SaveOptions. The later cases
                                                                // pass explicit options for EML, EMLX, HTML and
                                                                // MHTML output.
                                                                mailMessage.Save(DestinationFileName + UlrMn7P5x68jdRjSiq.HkUgpETMHX(3966) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(31572));
                                                                EnronEMLProgress = EnronEMLProgress + 1;
                                                            }
                                                            else if (ExportType == UlrMn7P5x68jdRjSiq.HkUgpETMHX(31126))
                                                            {
                                                                mailMessage.Save(DestinationFileName + UlrMn7P5x68jdRjSiq.HkUgpETMHX(3966) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(3936), SaveOptions.DefaultEml);
                                                                EnronEMLProgress = EnronEMLProgress + 1;
                                                            }
                                                            else if (ExportType == UlrMn7P5x68jdRjSiq.HkUgpETMHX(31534))
                                                            {
                                                                mailMessage.Save(DestinationFileName + UlrMn7P5x68jdRjSiq.HkUgpETMHX(3966) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(31584), SaveOptions.CreateSaveOptions(MailMessageSaveType.EmlxFormat));
                                                                EnronEMLProgress = EnronEMLProgress + 1;
                                                            }
                                                            else if (ExportType == UlrMn7P5x68jdRjSiq.HkUgpETMHX(31546))
                                                            {
                                                                mailMessage.Save(DestinationFileName + UlrMn7P5x68jdRjSiq.HkUgpETMHX(3966) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(31598), SaveOptions.CreateSaveOptions(MailMessageSaveType.HtmlFormat));
                                                                EnronEMLProgress = EnronEMLProgress + 1;
                                                            }
                                                            else if (ExportType == UlrMn7P5x68jdRjSiq.HkUgpETMHX(31558))
                                                            {
                                                                mailMessage.Save(DestinationFileName + UlrMn7P5x68jdRjSiq.HkUgpETMHX(3966) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(31612), SaveOptions.CreateSaveOptions(MailMessageSaveType.MHtmlFormat));
                                                                EnronEMLProgress = EnronEMLProgress + 1;
                                                            }
                                                        }

                                                        // The label is updated after every mail, saved or
                                                        // not, and shows the current counter. For an
                                                        // excluded mail that count is the number of files
                                                        // written so far.
                                                        if (lblTenInfo.InvokeRequired)
                                                        {
                                                            lblTenInfo.Invoke(new MethodInvoker(delegate
                                                            {
                                                                if (mailMessage.Subject != null)
                                                                {
                                                                    lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(4426) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (mailMessage.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                                }
                                                            }));
                                                        }
                                                        else
                                                        {
                                                            if (mailMessage.Subject != null)
                                                            {
                                                                lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(4426) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (mailMessage.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                            }
                                                        }
                                                    }

                                                    else if (ms.messagetype == UlrMn7P5x68jdRjSiq.HkUgpETMHX(2886))
                                                    {
                                                        //Contacts will be converted here
                                                        if (lblTenInfo.InvokeRequired)
                                                        {
                                                            lblTenInfo.Invoke(new MethodInvoker(delegate
                                                            {
                                                                // A null contact list gives 0 and adds nothing.
                                                                backgroundProgressBar.Maximum = ms.ContactInfo?.Count ?? 0;
                                                            }));
                                                        }
                                                        else
                                                        {
                                                            backgroundProgressBar.Maximum = ms.ContactInfo?.Count ?? 0;
                                                        }

                                                        if (ms.ContactInfo != null)
                                                        {
                                                            // Contact file names go on from the folder's counter,
                                                            // so they do not reuse the mail files' numbers.
                                                            foreach (ContactInfoData contactInfoData in ms.ContactInfo)
                                                            {
                                                                // The trial cap applies to the folder's counter.
                                                                if (SoftwareAs.ToLower() != UlrMn7P5x68jdRjSiq.HkUgpETMHX(4414) && EnronEMLProgress > 29)
                                                                {
                                                                    break;
                                                                }
                                                                Aspose.Email.Mapi.MapiContact mapiMessageItem = OLMReader.GetAsMapiContact(contactInfoData);
                                                                // Contacts are written only for two export types, as
                                                                // MSG or as vCard. For the other five, no file is
                                                                // written and the counter does not move. As an
                                                                // example of the numbering, after 12 saved mails the
                                                                // first contact file is numbered 12.
                                                                if (ExportType == UlrMn7P5x68jdRjSiq.HkUgpETMHX(31504))
                                                                {
                                                                    mapiMessageItem.Save(DestinationFileName + UlrMn7P5x68jdRjSiq.HkUgpETMHX(3966) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(31572), ContactSaveFormat.Msg);
                                                                    EnronEMLProgress = EnronEMLProgress + 1;
                                                                }
                                                                else if (ExportType == UlrMn7P5x68jdRjSiq.HkUgpETMHX(31514))
                                                                {
                                                                    mapiMessageItem.Save(DestinationFileName + UlrMn7P5x68jdRjSiq.HkUgpETMHX(3966) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(31628), ContactSaveFormat.VCard);
                                                                    EnronEMLProgress = EnronEMLProgress + 1;
                                                                }

                                                                if (lblTenInfo.InvokeRequired)
                                                                {
                                                                    lblTenInfo.Invoke(new MethodInvoker(delegate
                                                                    {
                                                                        // Maximum here is the contact list count while the
                                                                        // counter carries on from earlier entries, so
                                                                        // Math.Min is needed. Twelve saved mails followed by
                                                                        // 5 contacts give counter values 13 to 17 against a
                                                                        // Maximum of 5, and Value stays at 5.
                                                                        backgroundProgressBar.Value = Math.Min(EnronEMLProgress, backgroundProgressBar.Maximum);
                                                                        if (mapiMessageItem != null && mapiMessageItem.Subject != null)
                                                                        {
                                                                            lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(33506) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (mapiMessageItem.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                                        }
                                                                    }));
                                                                }
                                                                else
                                                                {
                                                                    // Only the UI-thread path wraps the update in a try.
                                                                    // On the Invoke path an exception thrown inside the
                                                                    // delegate is raised again by Invoke in this loop
                                                                    // and reaches the folder's catch.
                                                                    try
                                                                    {
                                                                        backgroundProgressBar.Value = Math.Min(EnronEMLProgress, backgroundProgressBar.Maximum);
                                                                        if (mapiMessageItem != null && mapiMessageItem.Subject != null)
                                                                        {
                                                                            lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(33506) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (mapiMessageItem.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (ms.messagetype == UlrMn7P5x68jdRjSiq.HkUgpETMHX(2924))
                                                    {
                                                        //appointments will be converted here
                                                        if (ms.appointmentList != null)
                                                        {
                                                            // Appointments in this branch need no subfolder.
                                                            // They are written as MSG or ICS files in the
                                                            // folder's directory, numbered by the same counter,
                                                            // and no Maximum is set for them.
                                                            foreach (AppointmentInfoData appointmentInfoData in ms.appointmentList)
                                                            {
                                                                if (SoftwareAs.ToLower() != UlrMn7P5x68jdRjSiq.HkUgpETMHX(4414) && EnronEMLProgress > 29)
                                                                {
                                                                    break;
                                                                }
                                                                Aspose.Email.Mapi.MapiCalendar appointment = OLMReader.GetAsMapiCalendarItem(appointmentInfoData);
                                                                if (ExportType == UlrMn7P5x68jdRjSiq.HkUgpETMHX(31504))
                                                                {
                                                                    appointment.Save(DestinationFileName + UlrMn7P5x68jdRjSiq.HkUgpETMHX(3966) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(31572), AppointmentSaveFormat.Msg);
                                                                    EnronEMLProgress = EnronEMLProgress + 1;
                                                                }
                                                                else if (ExportType == UlrMn7P5x68jdRjSiq.HkUgpETMHX(31524))
                                                                {
                                                                    appointment.Save(DestinationFileName + UlrMn7P5x68jdRjSiq.HkUgpETMHX(3966) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(31640), AppointmentSaveFormat.Ics);
                                                                    EnronEMLProgress = EnronEMLProgress + 1;
                                                                }

                                                                // Maximum was last set to the entry count plus 2 or
                                                                // to a contact list count, so the Value is held
                                                                // within it on both update paths.
                                                                if (lblTenInfo.InvokeRequired)
                                                                {
                                                                    lblTenInfo.Invoke(new MethodInvoker(delegate
                                                                    {
                                                                        backgroundProgressBar.Value = Math.Min(EnronEMLProgress, backgroundProgressBar.Maximum);
                                                                        if (appointment != null && appointment.Subject != null)
                                                                        {
                                                                            lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(33540) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (appointment.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                                        }
                                                                    }));
                                                                }
                                                                else
                                                                {
                                                                    try
                                                                    {
                                                                        backgroundProgressBar.Value = Math.Min(EnronEMLProgress, backgroundProgressBar.Maximum);
                                                                        if (appointment != null && appointment.Subject != null)
                                                                        {
                                                                            lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(33540) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (appointment.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (ms.messagetype == UlrMn7P5x68jdRjSiq.HkUgpETMHX(2988))
                                                    {
                                                        //tasks will be converted here
                                                        if (ms.taskList != null)
                                                        {
                                                            // Tasks are written only for the export type that
                                                            // saves MSG. For any other accepted type the list is
                                                            // still walked, converted and reported, with no file
                                                            // written and the counter unchanged. Because the
                                                            // counter does not rise, the cap never stops such a
                                                            // list.
                                                            foreach (TaskInfoData taskInfoData in ms.taskList)
                                                            {
                                                                if (SoftwareAs.ToLower() != UlrMn7P5x68jdRjSiq.HkUgpETMHX(4414) && EnronEMLProgress > 29)
                                                                {
                                                                    break;
                                                                }
                                                                Aspose.Email.Mapi.MapiTask mapiTask = OLMReader.GetOlmToTask(taskInfoData);
                                                                if (ExportType == UlrMn7P5x68jdRjSiq.HkUgpETMHX(31504))
                                                                {
                                                                    mapiTask.Save(DestinationFileName + UlrMn7P5x68jdRjSiq.HkUgpETMHX(3966) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(31572), TaskSaveFormat.Msg);
                                                                    EnronEMLProgress = EnronEMLProgress + 1;
                                                                }

                                                                // As for appointments, the Value is held within
                                                                // Maximum on both update paths.
                                                                if (lblTenInfo.InvokeRequired)
                                                                {
                                                                    lblTenInfo.Invoke(new MethodInvoker(delegate
                                                                    {
                                                                        backgroundProgressBar.Value = Math.Min(EnronEMLProgress, backgroundProgressBar.Maximum);
                                                                        if (mapiTask != null && mapiTask.Subject != null)
                                                                        {
                                                                            lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(31446) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (mapiTask.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                                        }
                                                                    }));
                                                                }
                                                                else
                                                                {
                                                                    try
                                                                    {
                                                                        backgroundProgressBar.Value = Math.Min(EnronEMLProgress, backgroundProgressBar.Maximum);
                                                                        if (mapiTask != null && mapiTask.Subject != null)
                                                                        {
                                                                            lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(31446) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (mapiTask.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (ms.messagetype == UlrMn7P5x68jdRjSiq.HkUgpETMHX(18922))
                                                    {
                                                        //notes will be converted here
                                                        if (ms.noteList != null)
                                                        {
                                                            // Notes follow the task rule: a file only for the
                                                            // MSG export type, numbered by the folder counter.
                                                            // Other types convert and report each note without
                                                            // writing it.
                                                            foreach (NoteInfoData noteInfoData in ms.noteList)
                                                            {
                                                                if (SoftwareAs.ToLower() != UlrMn7P5x68jdRjSiq.HkUgpETMHX(4414) && EnronEMLProgress > 29)
                                                                {
                                                                    break;
                                                                }
                                                                Aspose.Email.Mapi.MapiNote mapiNote = OLMReader.GetOlmToNote(noteInfoData);
                                                                if (ExportType == UlrMn7P5x68jdRjSiq.HkUgpETMHX(31504))
                                                                {
                                                                    mapiNote.Save(DestinationFileName + UlrMn7P5x68jdRjSiq.HkUgpETMHX(3966) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(31572), NoteSaveFormat.Msg);
                                                                    EnronEMLProgress = EnronEMLProgress + 1;
                                                                }

                                                                if (lblTenInfo.InvokeRequired)
                                                                {
                                                                    lblTenInfo.Invoke(new MethodInvoker(delegate
                                                                    {
                                                                        backgroundProgressBar.Value = Math.Min(EnronEMLProgress, backgroundProgressBar.Maximum);
                                                                        if (mapiNote != null && mapiNote.Subject != null)
                                                                        {
                                                                            lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(31474) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (mapiNote.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                                        }
                                                                    }));
                                                                }
                                                                else
                                                                {
                                                                    try
                                                                    {
                                                                        backgroundProgressBar.Value = Math.Min(EnronEMLProgress, backgroundProgressBar.Maximum);
                                                                        if (mapiNote != null && mapiNote.Subject != null)
                                                                        {
                                                                            lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(31474) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (mapiNote.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    ms = null;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            try
                                            {
                                                // After the folder's entries, the directory is
                                                // searched recursively for files matching a fixed
                                                // pattern, and it is deleted when none match.
                                                // Directory.Delete without the recursive flag throws
                                                // if anything is still inside, and the empty catch
                                                // then leaves the directory in place.
                                                if (Directory.GetFiles(DestinationFileName, UlrMn7P5x68jdRjSiq.HkUgpETMHX(31786), SearchOption.AllDirectories).Length == 0)
                                                {
                                                    if (Directory.Exists(DestinationFileName))
                                                    {
                                                        Directory.Delete(DestinationFileName);
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        else if (ExportType == UlrMn7P5x68jdRjSiq.HkUgpETMHX(31792))
                        {
                            // The merged output path is used only when chkOpt is checked.
                            // Otherwise the variable is overwritten per folder below.
                            string mboxFilePath = savepath + UlrMn7P5x68jdRjSiq.HkUgpETMHX(33576);
                            // mboxWriter serves both modes. In merged mode one writer, opened
                            // before the loop, takes the mail of every exported folder of this
                            // source entry. In per-folder mode each exported folder opens and
                            // disposes its own writer.
                            MboxStorageWriter mboxWriter = null;
                            if (chkOpt.Checked)
                            {
                                // The merged file sits directly under savepath with a fixed name.
                                // It is opened before the folder loop so the loop only appends to
                                // it, and it is disposed after the loop.
                                mboxWriter = new MboxrdStorageWriter(
                                       mboxFilePath, false);
                            }
                            foreach (OLMFolderInfo FL in olmfolderInfo)
                            {
                                try
                                {
                                    FL.TreeNode.Checked = IsFolderChecked(FL.TreeNode);
                                    // Here the freshly created tempPath also holds the short-lived
                                    // EML copies made below for each mail.
                                    EraseDirectory(tempPath, true);
                                    Directory.CreateDirectory(tempPath);
                                }
                                catch
                                {
                                }
                                if (FL.TreeNode.Checked)
                                {
                                    try
                                    {
                                        string FolderName = FL.FolderTreePath;
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4020), "");
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4036), "");
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4052), "");
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4106), "");
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4160), "");
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4166), "");
                                        FolderName = FolderName.Replace(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4172), "");

                                        if (!FL.FolderPath.Contains(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4178)) & !string.IsNullOrEmpty(FolderName))
                                        {
                                            // As in the file export branch, the folder name passes
                                            // through RightExportItems.RemoveExtraChar, and a name
                                            // that leads out of savepath is skipped.
                                            string DestinationFileName = savepath + UlrMn7P5x68jdRjSiq.HkUgpETMHX(3966) + RightExportItems.RemoveExtraChar(FolderName);
                                            if (!Path.GetFullPath(DestinationFileName).StartsWith(Path.GetFullPath(savepath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar))
                                            {
                                                // continue moves to the next folder before any
                                                // directory or writer is created. In per-folder
                                                // mode, no mbox file is opened for a skipped folder.
                                                continue;
                                            }
                                            Directory.CreateDirectory(DestinationFileName);

                                            // The mbox file is named after the last segment of the
                                            // folder's directory. For a directory ending in Work,
                                            // DirectoryInfo.Name is Work, and the path joins that
                                            // directory, a fixed string, Work and a fixed suffix.
                                            var folderInfo = new DirectoryInfo(DestinationFileName);
                                            string nm = folderInfo.Name;
                                            mboxFilePath = DestinationFileName + UlrMn7P5x68jdRjSiq.HkUgpETMHX(3966) + nm + UlrMn7P5x68jdRjSiq.HkUgpETMHX(31804);
                                            // In per-folder mode the writer is opened here, after
                                            // the directory exists and before the label update. It
                                            // is disposed once the folder's entries end, whether
                                            // they end normally or through the catch below.
                                            if (!chkOpt.Checked)
                                            {
                                                mboxWriter = new MboxrdStorageWriter(
                                               mboxFilePath, false);
                                            }
                                            try
                                            {
                                                if (backgroundProgressBar.InvokeRequired)
                                                {
                                                    backgroundProgressBar.Invoke(new MethodInvoker(delegate
                                                    {
                                                        lblCnvtr.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(4288);
                                                        lblCnvtr.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(31348) + FolderName + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                        lblCnvtr.Refresh();
                                                    }));
                                                }
                                                else
                                                {
                                                    lblCnvtr.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(4288);
                                                    lblCnvtr.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(31348) + FolderName + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                    lblCnvtr.Refresh();
                                                }

                                                currentFolder = FL.FolderPath;

                                                List<SevenZip.ArchiveFileInfo> folderEntries = GetCurrentFolderFile(currentFolder);

                                                int EnronEMLProgress = 0;
                                                if (backgroundProgressBar.InvokeRequired)
                                                {
                                                    backgroundProgressBar.Invoke(new MethodInvoker(delegate
                                                    {
                                                        backgroundProgressBar.Maximum = folderEntries.Count + 2;
                                                    }));
                                                }
                                                else
                                                {
                                                    backgroundProgressBar.Maximum = folderEntries.Count + 2;
                                                }

                                                foreach (SevenZip.ArchiveFileInfo entry in folderEntries)
                                                {
                                                    OLMMessageInfo ms = OLMReader.GetOlmMessages(entry, entry.FileName);
                                                    // Only mail entries are written to the mbox. Entries
                                                    // of the list types match no branch here and are
                                                    // passed over.
                                                    if (ms.messagetype == UlrMn7P5x68jdRjSiq.HkUgpETMHX(4400))
                                                    {
                                                        // As in the store branch, the counter rises for
                                                        // excluded mail too. When the cap applies, counts 0
                                                        // to 29 pass and the 31st counted mail stops the
                                                        // folder.
                                                        if (SoftwareAs.ToLower() != UlrMn7P5x68jdRjSiq.HkUgpETMHX(4414) && EnronEMLProgress > 29)
                                                        {
                                                            break;
                                                        }

                                                        // Each mail has its own try, so a mail that fails to
                                                        // convert, save, load or write is skipped without
                                                        // ending the folder. The counter is not raised for
                                                        // that mail when the failure comes before the
                                                        // increment.
                                                        try
                                                        {
                                                            Aspose.Email.MailMessage mailMessage = OLMReader.MailMessageFromOLM(ms);

                                                            bool excludedByDate = false;
                                                            if (chkApplyDefaultMail.Checked)
                                                            {
                                                                if (CheckDateSelect(mailMessage.DeliveryTime, dtpckrFrom.Value, dtpckrTo.Value))
                                                                {
                                                                    excludedByDate = false;
                                                                }
                                                                else
                                                                {
                                                                    excludedByDate = true;
                                                                }
                                                            }

                                                            if (!excludedByDate)
                                                            {
                                                                // Each kept mail is saved as EML under tempPath,
                                                                // loaded back with MailMessage.Load, appended to the
                                                                // mbox and then deleted. The temporary name carries
                                                                // the counter, which differs for each mail of the
                                                                // folder. If the write throws, the file stays until
                                                                // tempPath is erased for the next folder.
                                                                string tempMessageName = tempPath + UlrMn7P5x68jdRjSiq.HkUgpETMHX(3966) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(3936);
                                                                mailMessage.Save(tempMessageName, SaveOptions.DefaultEml);
                                                                // mboxWriter is never null here: merged mode
                                                                // opened it before the loop and per-folder mode
                                                                // opened it above.
                                                                mboxWriter.WriteMessage(Aspose.Email.MailMessage.Load(tempMessageName));
                                                                File.Delete(tempMessageName);
                                                            }
                                                            EnronEMLProgress = EnronEMLProgress + 1;

                                                            if (lblTenInfo.InvokeRequired)
                                                            {
                                                                lblTenInfo.Invoke(new MethodInvoker(delegate
                                                                {
                                                                    if (mailMessage != null && mailMessage.Subject != null)
                                                                    {
                                                                        lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(4426) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (mailMessage.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                                    }
                                                                }));
                                                            }
                                                            else if (mailMessage != null && mailMessage.Subject != null)
                                                            {
                                                                lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(4426) + EnronEMLProgress.ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4460) + (mailMessage.Subject).ToString() + UlrMn7P5x68jdRjSiq.HkUgpETMHX(4380);
                                                            }
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                    ms = null;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            // Dispose runs only in per-folder mode and closes this
                                            // folder's writer. In merged mode the writer stays
                                            // open for the following folders.
                                            if (!chkOpt.Checked)
                                            {
                                                mboxWriter.Dispose();
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            // In merged mode the single writer is closed after the last folder of
                            // this source entry, once every exported folder has written its mail.
                            if (chkOpt.Checked)
                            {
                                mboxWriter.Dispose();
                            }
                        }

                        //cleanup and release
                        PSTExport?.ReleaseStore();
                    }

                    //update GUI
                    if (btaccelerateBtn.InvokeRequired)
                    {
                        // Completion runs once after all source entries. On the worker thread it
                        // goes through Reset on the UI thread.
                        btaccelerateBtn.Invoke(new MethodInvoker(Reset));
                    }
                    else
                    {
                        // On the UI thread the completion runs inline. The controls are unlocked,
                        // the bar is emptied and the busy panel is hidden. The finished text is
                        // shown both in lblTenInfo and in a message box, from the same fixed
                        // string.
                        btaccelerateBtn.Enabled = true; ;
                        olvPropertyList.Enabled = true;
                        chklstFolders.Enabled = true;
                        BrowserButton.Enabled = true;
                        groupBox.Enabled = true;
                        backgroundProgressBar.Value = 0;
                        lblCnvtr.Text = "";
                        pnlCnvtr.Visible = false;
                        LoadingCircleControl2.Active = false;
                        lblTenInfo.Text = UlrMn7P5x68jdRjSiq.HkUgpETMHX(4472);
                        // MessageBox.Show blocks until the box is closed, so the output folder
                        // opens only afterwards.
                        MessageBox.Show(UlrMn7P5x68jdRjSiq.HkUgpETMHX(4472), pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Process.Start hands savepath to the shell, which opens the output
                        // folder.
                        System.Diagnostics.Process.Start(savepath);
                    }
                }
                catch (Exception ex)
                {
                    // A failure ends the run: the locked controls are freed and the error shown.
                    btaccelerateBtn.Invoke(new MethodInvoker(delegate
                    {
                        // While the run is active the button is disabled, so a failure during the
                        // run frees the controls and shows ex.Message with the error icon. Invoke
                        // runs the delegate directly when called on the UI thread, so no
                        // InvokeRequired test is needed here. Unlike the completion step, this
                        // path does not reset the bar or the labels.
                        if (!btaccelerateBtn.Enabled)
                        {
                            btaccelerateBtn.Enabled = true;
                            olvPropertyList.Enabled = true;
                            chklstFolders.Enabled = true;
                            BrowserButton.Enabled = true;
                            groupBox.Enabled = true;
                            pnlCnvtr.Visible = false;
                            LoadingCircleControl2.Active = false;
                            MessageBox.Show(ex.Message, pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }));
                }
            }
        }
    }
}
