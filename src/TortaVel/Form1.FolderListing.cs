/*
 * Builds the folder-browsing part of the main form for OLM archives: a tree of each loaded source
 * file's folders, filtered by item kind, and a background listing of the items in the selected
 * folder. Outlook-bar buttons pick the kind and rebuild the tree. Selecting a tree node runs
 * loadSelectedFolder, which points the shared olmReader and the form's per-file fields at that
 * node's source file and resolves selectedArchiveFolder, then starts a worker whose DoWork reads
 * the folder's message entries into lvdata and emailList. The worker reaches controls through
 * Invoke when it is off the UI thread, and it checks stopListing, set by the Stop button, between
 * items. Helpers clear the temporary extraction directory, write byte files and turn RTF into
 * plain text.
 */
using System;


using System.IO;


using System.ComponentModel;

using System.Windows.Forms;

using System.Net.Sockets;

using System.Net.NetworkInformation;



using System.Security.Cryptography;


using System.Collections.Generic;


using System.Management;






using Microsoft.Win32;



using OutlookStyleControls;



using System.Globalization;



using MRG.Controls.UI;

using SevenZip;




namespace TortaVel

{
    public partial class Form1 : Form

    {
        /// <summary>
        /// Rebuilds treeView1 as one root node per source file, keyed and labelled by its FilePath.
        /// Under each root it nests that file's folders, keeping only those whose type matches
        /// itemType; "mailbox" keeps every folder. The six branches differ only in the type word
        /// they test for.
        /// </summary>
        private void selectFolderTreeView(string itemType)

        {
            // An empty tree means nothing has been loaded yet, so a button click before loading
            // leaves the tree untouched.
            if (treeView1.Nodes.Count == 0)
            {
                return;
            }
			
            // Clearing first means switching kinds replaces the tree instead of appending a second
            // copy of every file.
            treeView1.Nodes.Clear();



            // FullPath values are split on backslashes, and each node key is built from the same
            // character.
            char slash = '\\';

            //loop thru each .OLM source file



            foreach (sourceFileList fileItem in sourceFileListData)

            {
                // FolderList is a form field, so after the loop it holds the last source file's
                // folders, not the one the user selects later.
                FolderList = fileItem.FolderList;







                string pathname = fileItem.FilePath;







                // The root key is the file path itself, and the Find calls below search only
                // beneath this node, so identical folder keys from two different files never
                // collide.
                System.Windows.Forms.TreeNode node = treeView1.Nodes.Add(pathname, pathname);







                // A source file with no folder list still gets its root node, with no children.
                if (FolderList != null)

                {
                    //loop thru each OLM folder

                    foreach (clsFolderList dirpath in FolderList)

                    {
                        // The mailbox branch applies no type filter, so contact, calendar and
                        // other folders also appear in the mail view.
                        if (itemType == "mailbox")

                        {
                            string mykey = "";



                            TreeNode mynode = null;



                            String path = dirpath.FullPath;





                            if (path != null)

                            {
                                // Strips the file path out of the folder path, leaving the folder
                                // chain. For example, with pathname "C:\a.olm" and FullPath
                                // "C:\a.olm\root\Inbox" this gives "\root\Inbox".
                                path = path.Replace(pathname, "");







                                // "\root\Inbox" splits into "", "root" and "Inbox". The leading
                                // empty part, and any part from a doubled backslash, is skipped
                                // below.
                                string[] components = path.Split(slash);



                                foreach (string dirname in components)

                                {
                                    if (dirname != "")

                                    {
                                        // The key grows cumulatively, so "root" gets key "root\"
                                        // and "Inbox" gets "root\Inbox\". Two folders with the
                                        // same name under different parents therefore get
                                        // different keys.
                                        mykey = mykey + dirname + slash;



                                        // The icon comes from the folder's type, not its name, so
                                        // every level of one folder's chain gets the same icon. A
                                        // shared parent keeps whichever icon it got when it was
                                        // first created.
                                        int ImgIndex = GetTreeViewImageIndex(

                                            dirname, dirpath.type);







                                        // Searches the whole subtree under this file's root for a
                                        // node with the cumulative key, so a parent already
                                        // created by an earlier folder is reused rather than
                                        // duplicated.
                                        TreeNode[] nodeArray = node.Nodes.Find(mykey, true);



                                        if (nodeArray.Length == 0)

                                        {
                                            // For the first new level, mynode is still null, so
                                            // the node goes directly under the file root. Deeper
                                            // levels attach beneath the node found or created one
                                            // step earlier.
                                            if (mynode == null)
                                            {
                                                mynode = node.Nodes.Add(
                                                    mykey, dirname, ImgIndex,
                                                    ImgIndex);
                                            }
                                            else
                                            {
                                                mynode = mynode.Nodes.Add(
                                                    mykey, dirname, ImgIndex,
                                                    ImgIndex);
                                            }
                                        }
                                        else

                                        {
                                            // Find can return several nodes, but cumulative keys
                                            // make a second match unlikely, and the first one is
                                            // taken.
                                            mynode = nodeArray[0];
                                        }
                                        // Each level is expanded as it is visited; the ExpandAll
                                        // call at the end covers the rest of the tree.
                                        mynode.Expand();
                                    }
                                }
                            }
                        }

                        else if (itemType == "contact")

                        {
                            string mykey = "";



                            TreeNode mynode = null;







                            String path = dirpath.FullPath;



                            // Same chain-building as the mailbox branch, but only for folders
                            // whose type contains "contact" in any letter case.
                            if (path != null && dirpath.type.ToLower().Contains(
                                    "contact"))

                            {
                                path = path.Replace(pathname, "");







                                string[] components = path.Split(slash);



                                foreach (string dirname in components)

                                {
                                    if (dirname != "")

                                    {
                                        mykey = mykey + dirname + slash;



                                        int ImgIndex = GetTreeViewImageIndex(

                                            dirname, dirpath.type);







                                        TreeNode[] nodeArray = node.Nodes.Find(mykey, true);



                                        if (nodeArray.Length == 0)

                                        {
                                            if (mynode == null)
                                            {
                                                mynode = node.Nodes.Add(
                                                    mykey, dirname, ImgIndex,
                                                    ImgIndex);
                                            }
                                            else
                                            {
                                                mynode = mynode.Nodes.Add(
                                                    mykey, dirname, ImgIndex,
                                                    ImgIndex);
                                            }
                                        }
                                        else

                                        {
                                            mynode = nodeArray[0];
                                        }
                                        mynode.Expand();
                                    }
                                }
                            }
                        }

                        else if (itemType == "appointment")

                        {
                            string mykey = "";



                            TreeNode mynode = null;







                            String path = dirpath.FullPath;



                            // Calendar view: only folders whose type contains "calendar" are
                            // placed.
                            if (path != null && dirpath.type.ToLower().Contains(
                                    "calendar"))

                            {
                                path = path.Replace(pathname, "");







                                string[] components = path.Split(slash);



                                foreach (string dirname in components)

                                {
                                    if (dirname != "")

                                    {
                                        mykey = mykey + dirname + slash;



                                        int ImgIndex = GetTreeViewImageIndex(

                                            dirname, dirpath.type);







                                        TreeNode[] nodeArray = node.Nodes.Find(mykey, true);



                                        if (nodeArray.Length == 0)

                                        {
                                            if (mynode == null)
                                            {
                                                mynode = node.Nodes.Add(
                                                    mykey, dirname, ImgIndex,
                                                    ImgIndex);
                                            }
                                            else
                                            {
                                                mynode = mynode.Nodes.Add(
                                                    mykey, dirname, ImgIndex,
                                                    ImgIndex);
                                            }
                                        }
                                        else

                                        {
                                            mynode = nodeArray[0];
                                        }
                                        mynode.Expand();
                                    }
                                }
                            }
                        }

                        else if (itemType == "task")

                        {
                            string mykey = "";



                            TreeNode mynode = null;







                            String path = dirpath.FullPath;



                            // Task view: "task" also matches a type such as "Tasks".
                            if (path != null && dirpath.type.ToLower().Contains(
                                    "task"))

                            {
                                path = path.Replace(pathname, "");







                                string[] components = path.Split(slash);



                                foreach (string dirname in components)

                                {
                                    if (dirname != "")

                                    {
                                        mykey = mykey + dirname + slash;



                                        int ImgIndex = GetTreeViewImageIndex(

                                            dirname, dirpath.type);







                                        TreeNode[] nodeArray = node.Nodes.Find(mykey, true);



                                        if (nodeArray.Length == 0)

                                        {
                                            if (mynode == null)
                                            {
                                                mynode = node.Nodes.Add(
                                                    mykey, dirname, ImgIndex,
                                                    ImgIndex);
                                            }
                                            else
                                            {
                                                mynode = mynode.Nodes.Add(
                                                    mykey, dirname, ImgIndex,
                                                    ImgIndex);
                                            }
                                        }
                                        else

                                        {
                                            mynode = nodeArray[0];
                                        }
                                        mynode.Expand();
                                    }
                                }
                            }
                        }

                        else if (itemType == "note")

                        {
                            string mykey = "";



                            TreeNode mynode = null;







                            String path = dirpath.FullPath;



                            // The note view tests for "notes", plural, so a type that contains
                            // only "note" is left out of this tree.
                            if (path != null && dirpath.type.ToLower().Contains(
                                    "notes"))

                            {
                                path = path.Replace(pathname, "");







                                string[] components = path.Split(slash);



                                foreach (string dirname in components)

                                {
                                    if (dirname != "")

                                    {
                                        mykey = mykey + dirname + slash;



                                        int ImgIndex = GetTreeViewImageIndex(

                                            dirname, dirpath.type);







                                        TreeNode[] nodeArray = node.Nodes.Find(mykey, true);



                                        if (nodeArray.Length == 0)

                                        {
                                            if (mynode == null)
                                            {
                                                mynode = node.Nodes.Add(
                                                    mykey, dirname, ImgIndex,
                                                    ImgIndex);
                                            }
                                            else
                                            {
                                                mynode = mynode.Nodes.Add(
                                                    mykey, dirname, ImgIndex,
                                                    ImgIndex);
                                            }
                                        }
                                        else

                                        {
                                            mynode = nodeArray[0];
                                        }
                                        mynode.Expand();
                                    }
                                }
                            }
                        }

                        else if (itemType == "journal")

                        {
                            string mykey = "";



                            TreeNode mynode = null;







                            String path = dirpath.FullPath;



                            // Journal view: only folders whose type contains "journal" are placed.
                            if (path != null && dirpath.type.ToLower().Contains(
                                    "journal"))

                            {
                                path = path.Replace(pathname, "");







                                string[] components = path.Split(slash);



                                foreach (string dirname in components)

                                {
                                    if (dirname != "")

                                    {
                                        mykey = mykey + dirname + slash;



                                        int ImgIndex = GetTreeViewImageIndex(

                                            dirname, dirpath.type);







                                        TreeNode[] nodeArray = node.Nodes.Find(mykey, true);



                                        if (nodeArray.Length == 0)

                                        {
                                            if (mynode == null)
                                            {
                                                mynode = node.Nodes.Add(
                                                    mykey, dirname, ImgIndex,
                                                    ImgIndex);
                                            }
                                            else
                                            {
                                                mynode = mynode.Nodes.Add(
                                                    mykey, dirname, ImgIndex,
                                                    ImgIndex);
                                            }
                                        }
                                        else

                                        {
                                            mynode = nodeArray[0];
                                        }
                                        mynode.Expand();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Opens every node of every file so that the whole filtered hierarchy is visible at
            // once.
            treeView1.ExpandAll();
        }

        /// <summary>
        /// Image of a tree folder in the tree's image list, by its kind: 0 mail, 1 contacts,
        /// 2 calendar, 3 tasks, 4 notes, 5 journal.
        /// </summary>
        private int GetTreeViewImageIndex(string path, string type)
        {
            // The order decides ties, and the position doubles as the image index. For example,
            // type "Calendar" lower-cases to "calendar", which first matches at position 2, and
            // "Tasks" matches "task" at 3.
            string[] kinds = { "mail", "contact", "calendar", "task", "note", "journal" };
            for (int i = 0; i < kinds.Length; i++)
            {
                if (type != null && type.ToLower().Contains(kinds[i]))
                {
                    return i;
                }
            }
            // A null type, or one that matches none of the words, falls back to the mail icon at
            // index 0.
            return 0;
        }

        /// <summary>
        /// The Stop button: the listing ends after the current item.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            stopListing = true;
        }





        /// <summary>
        /// Maps the clicked bar button's position to a tree kind and a caption for label1.
        /// </summary>
        private void OLBar_ButtonClick(object sender,
            OutlookStyleControls.OutlookBar.ButtonClickEventArgs e)

        {
            // IndexOf gives -1 for a button that is not in the bar, and that case, like any
            // position above 5, lands in the default mailbox view.
            switch (outlookBar1.Buttons.IndexOf(e.SelectedButton))

            {
                case 0:
                    selectFolderTreeView("mailbox");
                    label1.Text = "OLM Mailbox";
                    break;



                case 1:
                    selectFolderTreeView("contact");
                    label1.Text = "OLM Contact";
                    break;



                case 2:
                    selectFolderTreeView("appointment");
                    label1.Text = "OLM Calendar";
                    break;



                case 3:
                    selectFolderTreeView("task");
                    label1.Text = "OLM Task";
                    break;



                case 4:
                    selectFolderTreeView("note");
                    label1.Text = "OLM Note";
                    break;



                case 5:
                    selectFolderTreeView("journal");
                    label1.Text = "OLM Journal";
                    break;



                default:
                    selectFolderTreeView("mailbox");
                    label1.Text = "OLM Mailbox";
                    break;
            }
        }



        /// <summary>
        /// Collects the archive entries stored directly in one folder. A file counts only when its
        /// FolderPath equals path exactly and its lower-cased FileName contains "message/". If
        /// nothing matches, the list comes back empty, never null.
        /// </summary>
        private List<ArchiveFileInfo> getArchiveFileInfoData(string path)

        {
            List<ArchiveFileInfo> _List = new List<ArchiveFileInfo>();
            foreach (OLMFileInfo fileInfo in olmfileInfo)

            {
                // The comparison is plain string equality, so a path that differs from the stored
                // one only in letter case or a trailing backslash matches nothing.
                if (path == fileInfo.FolderPath &&
                    fileInfo.FileName.ToLower().Contains("message/"))

                {
                    _List.Add(fileInfo.entry);
                }
            }
            return _List;
        }





        /// <summary>
        /// Runs on the BackgroundWorker thread started from treeView1_AfterSelect. It reads each
        /// message entry of selectedArchiveFolder through olmReader and adds one or more
        /// clsMessageHeader rows per entry to lvdata and emailList.
        /// </summary>
        private void backgroundWorker_DoWork(object sender,
            DoWorkEventArgs e)
        {
            // Hands the file and folder tables of the source file chosen in loadSelectedFolder to
            // the reader again before any entry is read.
            olmReader.SetFileInfo(olmfileInfo);
            olmReader.SetFolderInfo(olmfolderInfo);
            // Controls belong to the UI thread, so from the worker they are changed through
            // Invoke. The tree stays disabled while listing, so the selection cannot change in the
            // middle of a run.
            if (this.treeView1.InvokeRequired)
            {
                treeView1.Invoke((MethodInvoker)delegate {
                    treeView1.Enabled = false;
                    lvdata.ClearObjects();
                    panel6.Visible = true;
                    loadingCircle1.Active = true;
                    label12.Visible = true;
                });
            }
            else
            {
                treeView1.Enabled = false;
                lvdata.ClearObjects();
                panel6.Visible = true;
                loadingCircle1.Active = true;
                label12.Visible = true;
            }
            try
            {
                // emailList is replaced, not cleared, so each listing starts with only the rows
                // from this run.
                emailList = new List<clsMessageHeader>();
            }
            catch (Exception ex)
            {
            }

            gl_archieFileInfo = new List<ArchiveFileInfo>();
            // selectedArchiveFolder holds the archive folder path chosen in loadSelectedFolder. An empty
            // result here leaves the list cleared with nothing added.
            gl_archieFileInfo = getArchiveFileInfoData(selectedArchiveFolder);

            // Resets the three column captions to the mail layout. A non-email entry later in the
            // loop relabels them, so the captions left showing follow the last contact, calendar,
            // task or note entry processed.
            if (treeView1.InvokeRequired)
            {
                treeView1.Invoke((MethodInvoker)delegate {
                    this.olvColumn4.Text = "Name";
                    this.olvColumn5.Text = "Email";
                    this.olvColumn6.Text = "Subject";
                });
            }
            else
            {
                this.olvColumn4.Text = "Name";
                this.olvColumn5.Text = "Email";
                this.olvColumn6.Text = "Subject";
            }
            // Empties the current file's temporary directory before reading, so no extracted files
            // from an earlier folder are left behind; EraseDirectory removes the folder itself, so it
            // is made again for the previews written there.
            EraseDirectory(tempPath + "\\", true);
            Directory.CreateDirectory(tempPath);
            // Cleared here, after setup, so a Stop press that came before this run does not cut it
            // short.
            stopListing = false;

            foreach (ArchiveFileInfo outlook_archiveFileInfo in
                gl_archieFileInfo)

            {
                // Checked before each archive entry; the inner loops check it too, so a Stop press
                // ends the listing after the current item.
                if (stopListing)

                {
                    break;
                }
                try
                {
                    OLMMessageInfo outlook_archiveMessageInfo;

                    // Reads and parses one archive entry. messagetype selects the branch below,
                    // and the comparisons are case-sensitive: "Email", "contact", "calendar",
                    // "task" and "Note". Any other value adds no row.
                    outlook_archiveMessageInfo = olmReader.GetOlmMessages(
                        outlook_archiveFileInfo,
                        outlook_archiveFileInfo.FileName);



                    // An email entry yields exactly one row. cPath and entry keep the archive file
                    // so the message can be opened again later.
                    if (outlook_archiveMessageInfo.messagetype == "Email")
                    {
                        clsMessageHeader msgHeader;
                        msgHeader = new clsMessageHeader();

                        msgHeader.cPath = outlook_archiveFileInfo.FileName;
                        msgHeader.entry = outlook_archiveFileInfo;
                        msgHeader.Att = false;
                        // Att is set only when the attachment list exists and has at least one
                        // item; a null list counts as no attachments.
                        if (outlook_archiveMessageInfo.MessageInfo.EmailAttachments !=
                            null && outlook_archiveMessageInfo.MessageInfo.EmailAttachments.Count >
                            0)

                        {
                            msgHeader.Att = true;
                        }

                        msgHeader.isRead = true;
                        // Read is the default. Only the exact string "false" marks the message
                        // unread, so null, "False" or any other value leaves it read.
                        if (outlook_archiveMessageInfo.MessageInfo.IsRead ==
                            "false")

                        {
                            msgHeader.isRead = false;
                        }

                        msgHeader.szTYPE =
                            outlook_archiveMessageInfo.messagetype;
                        msgHeader.szFrom = olmReader.GetEmailAddress(
                            outlook_archiveMessageInfo.MessageInfo.FromEmailAddress);
                        msgHeader.szSubject = olmReader.GetText(
                            outlook_archiveMessageInfo.MessageInfo.Subject);
                        // The received time is stored as text from DateTime.ToString, so its
                        // format follows the current culture.
                        msgHeader.szDate = olmReader.GetDateTime(
                            outlook_archiveMessageInfo.MessageInfo.ReceivedTime).ToString();





                        lvdata.AddObject(msgHeader);

                        emailList.Add(msgHeader);



                        // The status bar shows the latest row's szSubject as a running progress
                        // indicator.
                        if (treeView1.InvokeRequired)
                        {
                            treeView1.Invoke((MethodInvoker)delegate {
                                toolStripStatusLabel1.Text = msgHeader.szSubject;
                            });
                        }
                        else
                        {
                            toolStripStatusLabel1.Text = msgHeader.szSubject;
                        }
                    }

                    else if (outlook_archiveMessageInfo.messagetype ==
                        "contact")

                    {
                        // Contact entries relabel the columns for contact fields before rows are
                        // added.
                        if (treeView1.InvokeRequired)
                        {
                            treeView1.Invoke((MethodInvoker)delegate {
                                this.olvColumn4.Text = "First Name";
                                this.olvColumn5.Text = "Email 1";
                                this.olvColumn6.Text = "Last Name";
                            });
                        }
                        else
                        {
                            this.olvColumn4.Text = "First Name";
                            this.olvColumn5.Text = "Email 1";
                            this.olvColumn6.Text = "Last Name";
                        }

                        // One contact entry can produce several rows, one per ContactInfoData. A
                        // null list adds none.
                        if (outlook_archiveMessageInfo.ContactInfo != null)

                        {
                            foreach (ContactInfoData contactInfoData in
                                outlook_archiveMessageInfo.ContactInfo)

                            {
                                // Breaks only this inner loop; the outer loop's own check then
                                // stops the remaining entries.
                                if (stopListing)

                                {
                                    break;
                                }
                                clsMessageHeader msgHeader;

                                msgHeader = new clsMessageHeader();

                                msgHeader.Att = false;
                                // The shared header fields carry per-type values. For contacts,
                                // szFrom is the first name, szSubject the default email and szDate
                                // the last name, matching the relabelled columns.
                                msgHeader.szTYPE =
                                    outlook_archiveMessageInfo.messagetype;
                                msgHeader.szFrom = olmReader.GetText(
                                    contactInfoData.OPFContactCopyFirstName);
                                msgHeader.szSubject = olmReader.GetEmailAddress(
                                    contactInfoData.OPFContactCopyDefaultEmailAddress);
                                msgHeader.szDate = olmReader.GetText(
                                    contactInfoData.OPFContactCopyLastName);
                                msgHeader.contactInfoData = contactInfoData;



                                lvdata.AddObject(msgHeader);

                                emailList.Add(msgHeader);



                                if (treeView1.InvokeRequired)
                                {
                                    treeView1.Invoke((MethodInvoker)delegate {
                                        toolStripStatusLabel1.Text = msgHeader.szSubject;
                                    });
                                }
                                else
                                {
                                    toolStripStatusLabel1.Text = msgHeader.szSubject;
                                }
                            }
                        }
                    }

                    else if (outlook_archiveMessageInfo.messagetype ==
                        "calendar")

                    {
                        if (treeView1.InvokeRequired)
                        {
                            treeView1.Invoke((MethodInvoker)delegate {
                                this.olvColumn4.Text = "Organizer";
                                this.olvColumn5.Text = "Location";
                                this.olvColumn6.Text = "Subject";
                            });
                        }
                        else
                        {
                            this.olvColumn4.Text = "Organizer";
                            this.olvColumn5.Text = "Location";
                            this.olvColumn6.Text = "Subject";
                        }

                        if (outlook_archiveMessageInfo.appointmentList != null)

                        {
                            foreach (AppointmentInfoData appointmentInfoData in
                                outlook_archiveMessageInfo.appointmentList)

                            {
                                if (stopListing)

                                {
                                    break;
                                }
                                clsMessageHeader msgHeader;

                                msgHeader = new clsMessageHeader();

                                msgHeader.Att = false;
                                msgHeader.szTYPE =
                                    outlook_archiveMessageInfo.messagetype;
                                // For appointments, szFrom holds the organizer, szSubject the
                                // location and szDate the modification date, all read as text.
                                msgHeader.szFrom = olmReader.GetText(
                                    appointmentInfoData.OPFCalendarEventCopyOrganizer);
                                msgHeader.szSubject = olmReader.GetText(
                                    appointmentInfoData.OPFCalendarEventCopyLocation);
                                msgHeader.szDate = olmReader.GetText(
                                    appointmentInfoData.OPFCalendarEventCopyModDate);
                                msgHeader.appointmentInfoData =
                                    appointmentInfoData;



                                lvdata.AddObject(msgHeader);

                                emailList.Add(msgHeader);



                                if (treeView1.InvokeRequired)
                                {
                                    treeView1.Invoke((MethodInvoker)delegate {
                                        toolStripStatusLabel1.Text = msgHeader.szSubject;
                                    });
                                }
                                else
                                {
                                    toolStripStatusLabel1.Text = msgHeader.szSubject;
                                }
                            }
                        }
                    }

                    else if (outlook_archiveMessageInfo.messagetype == "task")

                    {
                        if (treeView1.InvokeRequired)
                        {
                            treeView1.Invoke((MethodInvoker)delegate {
                                this.olvColumn4.Text = "Name";
                                this.olvColumn5.Text = "Note";
                                this.olvColumn6.Text = "Subject";
                            });
                        }
                        else
                        {
                            this.olvColumn4.Text = "Name";
                            this.olvColumn5.Text = "Note";
                            this.olvColumn6.Text = "Subject";
                        }

                        if (outlook_archiveMessageInfo.taskList != null)

                        {
                            foreach (TaskInfoData taskInfoData in
                                outlook_archiveMessageInfo.taskList)

                            {
                                if (stopListing)

                                {
                                    break;
                                }
                                clsMessageHeader msgHeader;

                                msgHeader = new clsMessageHeader();

                                msgHeader.Att = false;
                                msgHeader.szTYPE =
                                    outlook_archiveMessageInfo.messagetype;
                                // For tasks, szFrom holds the task name, szSubject the note text
                                // and szDate the due date and time.
                                msgHeader.szFrom = olmReader.GetText(
                                    taskInfoData.OPFTaskCopyName);
                                msgHeader.szSubject = olmReader.GetText(
                                    taskInfoData.OPFTaskCopyNote);
                                msgHeader.szDate = olmReader.GetText(
                                    taskInfoData.OPFTaskCopyDueDateTime);
                                msgHeader.taskInfoData = taskInfoData;



                                lvdata.AddObject(msgHeader);

                                emailList.Add(msgHeader);



                                if (treeView1.InvokeRequired)
                                {
                                    treeView1.Invoke((MethodInvoker)delegate {
                                        toolStripStatusLabel1.Text = msgHeader.szSubject;
                                    });
                                }
                                else
                                {
                                    toolStripStatusLabel1.Text = msgHeader.szSubject;
                                }
                            }
                        }
                    }

                    else if (outlook_archiveMessageInfo.messagetype == "Note")

                    {
                        if (treeView1.InvokeRequired)
                        {
                            treeView1.Invoke((MethodInvoker)delegate {
                                this.olvColumn4.Text = "Date";
                                this.olvColumn5.Text = "Body";
                                this.olvColumn6.Text = "Subject";
                            });
                        }
                        else
                        {
                            this.olvColumn4.Text = "Date";
                            this.olvColumn5.Text = "Body";
                            this.olvColumn6.Text = "Subject";
                        }

                        if (outlook_archiveMessageInfo.noteList != null)

                        {
                            foreach (NoteInfoData noteInfoData in
                                outlook_archiveMessageInfo.noteList)

                            {
                                if (stopListing)

                                {
                                    break;
                                }
                                clsMessageHeader msgHeader;

                                msgHeader = new clsMessageHeader();

                                msgHeader.Att = false;
                                msgHeader.szTYPE =
                                    outlook_archiveMessageInfo.messagetype;
                                // For notes, szFrom holds the creation date, szSubject the title
                                // and szDate the modification date.
                                msgHeader.szFrom = olmReader.GetText(
                                    noteInfoData.OPFNoteCopyCreationDate);
                                msgHeader.szSubject = olmReader.GetText(
                                    noteInfoData.OPFNoteCopyTitle);
                                msgHeader.szDate = olmReader.GetText(
                                    noteInfoData.OPFNoteCopyModDate);
                                msgHeader.noteInfoData = noteInfoData;



                                lvdata.AddObject(msgHeader);

                                emailList.Add(msgHeader);

                                if (treeView1.InvokeRequired)
                                {
                                    treeView1.Invoke((MethodInvoker)delegate {
                                        toolStripStatusLabel1.Text = msgHeader.szSubject;
                                    });
                                }
                                else
                                {
                                    toolStripStatusLabel1.Text = msgHeader.szSubject;
                                }
                            }
                        }
                    }
                    // Drops the reference to the parsed entry before the next one is read.
                    outlook_archiveMessageInfo = null;
                }

                catch (Exception ex)
                {
                    // A failure on one entry shows a message with the error and the entry's file
                    // name, then the loop goes on with the next entry. The message box blocks the
                    // worker until the user closes it.
                    MessageBox.Show(ex.Message + outlook_archiveFileInfo.FileName,
                        "BlazeOLMConverter", MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                }
            }
            // Runs after the loop whether it finished or was stopped, re-enabling the tree and
            // hiding the loading panel.
            if (treeView1.InvokeRequired)
            {
                treeView1.Invoke((MethodInvoker)delegate {
                    label12.Visible = false;
                    treeView1.Enabled = true;
                    panel6.Visible = false;
                    loadingCircle1.Active = false;
                });
            }
            else
            {
                label12.Visible = false;
                treeView1.Enabled = true;
                panel6.Visible = false;
                loadingCircle1.Active = false;
            }
        }





        /// <summary>
        /// Deletes the files in folderPath, its subfolders when recursive is true, and then the
        /// folder itself. Each failed delete is swallowed, so the result is true whenever the
        /// folder existed, even if some files or the folder remain. It returns false only when the
        /// folder is missing or the existence check throws.
        /// </summary>
        public static bool EraseDirectory(string folderPath, bool recursive)

        {
            try
            {
                // A missing folder is reported as false with nothing done, and callers such as
                // DoWork recreate the folder afterwards regardless.
                if (!Directory.Exists(folderPath)) return false;

                try
                {
                    // Files that are locked or read-only stay behind without stopping the rest of
                    // the deletion.
                    foreach (var filePath in Directory.GetFiles(folderPath))

                        try
                        {
                            File.Delete(filePath);
                        }
                        catch
                        {
                        }
                }
                catch
                {
                }

                // Subfolders must be emptied first, because Directory.Delete below only removes an
                // empty folder.
                if (recursive)

                    try
                    {
                        foreach (var directoryPath in
                            Directory.GetDirectories(folderPath))

                        {
                            try
                            {
                                EraseDirectory(directoryPath, recursive);
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }

                try
                {
                    // This non-recursive delete fails silently if anything was left inside,
                    // leaving the folder in place.
                    Directory.Delete(folderPath);
                }
                catch
                {
                }
            }
            catch
            {
                return false;
            }



            return true;
        }



        /// <summary>
        /// Finds the source file that the selected node belongs to and loads its temp path, folder
        /// and file tables and zip file into the reader. It then sets selectedArchiveFolder to the matching
        /// archive folder path, or leaves it empty when nothing matches.
        /// </summary>
        private void loadSelectedFolder()

        {
            // Scans source files until a folder match is found. Each file is loaded into the form
            // and the reader before it is tested, so the reader ends up holding the matching file,
            // or the last file when none matches.
            bool found = false;
            foreach (sourceFileList sourceFilePath in sourceFileListData)

            {
                if (found)

                {
                    break;
                }

                // These assignments set the form-wide current file: tempPath, SourceOLMPath, the
                // folder and file tables and the extractor. Later reads in DoWork rely on them.
                sourceFileData = sourceFilePath;

                FolderList = sourceFilePath.FolderList;

                olmReader.SetTempPath(
                    tempPath = sourceFileData.tempPath);

                SourceOLMPath = sourceFileData.FilePath;



                olmReader.SetFolderInfo(
                    olmfolderInfo = sourceFileData.olmfolderInfo);

                olmReader.SetFileInfo(
                    olmfileInfo = sourceFileData.olmfileInfo);

                olmReader.SetExtractFile(
                    extractor = sourceFileData.zipfile);

                g8t0Ts9kWP = false;



                TreeNode node = treeView1.SelectedNode;

                String path = "";

                // Reset for every file, so a match in one file is not kept when a later file is
                // scanned and does not match.
                selectedArchiveFolder = "";

                path = node.FullPath;



                // Turns the node's tree path into a folder path by dropping the file's own root
                // prefix. For example, "C:\a.olm\root\Inbox" with FilePath "C:\a.olm" becomes
                // "\Inbox". Selecting a file's "root" node gives "", which matches nothing.
                path = path.Replace(sourceFilePath.FilePath + "\\root", "");



                // When the selected node belongs to a different file, its prefix is not removed,
                // and the path normally matches none of this file's folders.
                if (!(path == "") && sourceFileData.olmfolderInfo !=
                    null)

                {
                    foreach (OLMFolderInfo fileFolderInfo in
                        sourceFileData.olmfolderInfo)

                    {
                        string _filePath = fileFolderInfo.FolderTreePath;

                        // The same segment markers are stripped from both sides so that the tree
                        // path and the stored FolderTreePath compare equal. Replace works on
                        // substrings and is case-sensitive, so a folder named "\Mailbox" would
                        // become "box" on both sides.
                        _filePath = _filePath.Replace("\\Mail", "");

                        _filePath = _filePath.Replace("\\Contacts", "");

                        _filePath = _filePath.Replace("\\Other", "");

                        _filePath = _filePath.Replace("\\root", "");



                        // path is stripped again on every pass. After the first pass this changes
                        // nothing, since the markers are already gone.
                        path = path.Replace("\\root", "");



                        path = path.Replace("\\Mail", "");

                        path = path.Replace("\\Contacts", "");

                        path = path.Replace("\\Other", "");



                        // The first folder whose stripped path equals the node's stripped path
                        // wins, and later folders with the same stripped path are never
                        // considered.
                        if (path == _filePath)

                        {
                            // A match whose FolderPath contains "\all" leaves
                            // selectedArchiveFolder empty. found is still set, so no listing
                            // starts and no later file is tried.
                            if (!(fileFolderInfo.FolderPath.Contains("\\all")))

                            {
                                selectedArchiveFolder = fileFolderInfo.FolderPath;
                            }

                            found = true;
                            break;
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Starts a listing for the newly selected folder. Errors from loading it are shown in a
        /// message box rather than passed on to WinForms.
        /// </summary>
        private void treeView1_AfterSelect(object sender,
            System.Windows.Forms.TreeViewEventArgs e)

        {
            try
            {
                // Selection changes are ignored until the archiveLoaded flag is set.
                if (!archiveLoaded)
                {
                    return;
                }

                try
                {
                    // Reset before loadSelectedFolder, which also clears it for every file it
                    // scans.
                    g8t0Ts9kWP = false;

                    loadSelectedFolder();

                    // An empty result means no archive folder was resolved, so the list is left as
                    // it was and no worker starts.
                    if (selectedArchiveFolder != "")

                    {
                        _selectedfolder = selectedArchiveFolder;



                        // Each selection that resolves a folder creates its own worker, and DoWork
                        // runs on a thread-pool thread.
                        BackgroundWorker worker = new BackgroundWorker();

                        worker.DoWork +=
                            new DoWorkEventHandler(backgroundWorker_DoWork);

                        worker.RunWorkerAsync();
                    }
                }
                catch
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "BlazeOLMConverter",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }





        /// <summary>
        /// Writes rawbytes to csPath, creating the file or truncating an existing one. It returns
        /// true on success; on any failure, including a null array or a bad path, it logs to the
        /// console and returns false.
        /// </summary>
        private bool CreateTextFile(string csPath, byte[] rawbytes)

        {
            try
            {
                // The using block closes the stream even if Write throws, so a failed write does
                // not leave the file open.
                using (FileStream fileStream = new FileStream(csPath,
                    FileMode.Create, FileAccess.Write))
                {
                    fileStream.Write(rawbytes, 0, rawbytes.Length);
                }
                return true;
            }

            catch (Exception e)
            {
                Console.WriteLine("Textfile create error :{0}", e.ToString());
            }

            return false;
        }





        /// <summary>
        /// Converts RTF to plain text by loading it into a temporary RichTextBox and reading back
        /// Text. Input the control rejects as RTF produces an empty string instead of an exception.
        /// </summary>
        private string RTFtoTEXT(string rtftext)

        {
            string text = "";

            try
            {
                // The control is created only for parsing and disposed as soon as the text has
                // been read.
                using (System.Windows.Forms.RichTextBox box = new System.Windows.Forms.RichTextBox { Rtf = rtftext })
                {
                    text = box.Text;
                }
            }
            catch
            {
            }

            return text;
        }

    }
}
