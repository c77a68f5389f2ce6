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
        private void selectFolderTreeView(string itemType)

        {
            // An empty tree means no archive has been loaded yet. In that case there is nothing to
            // filter and the tree is left alone.
            if (kYYF986LfC.Nodes.Count == 0)
            {
                return;
            }
			
            // The tree is rebuilt from scratch on every filter change, so any expanded or selected
            // state from the previous filter is lost.
            kYYF986LfC.Nodes.Clear();



            char slash = '\\';

            //loop thru each .OLM source file



            foreach (sourceFileList fileItem in sourceFileListData)

            {
                // Keeps the current file's folder list in the shared field while its branch of the
                // tree is built.
                Tnw0SuAUwR = fileItem.FolderList;







                string pathname = fileItem.FilePath;







                // One root node per opened source file, keyed and labelled by its file path. Every
                // folder node for that file goes beneath it.
                System.Windows.Forms.TreeNode node = kYYF986LfC.Nodes.Add(pathname, pathname);







                if (Tnw0SuAUwR != null)

                {
                    //loop thru each OLM folder

                    foreach (clsFolderList dirpath in Tnw0SuAUwR)

                    {
                        // The mailbox filter takes every folder with a path regardless of type.
                        // The other branches also need dirpath.type to contain a type-specific
                        // word, compared in lower case.
                        if (itemType == "mailbox")

                        {
                            string mykey = "";



                            TreeNode mynode = null;



                            String path = dirpath.FullPath;





                            if (path != null)

                            {
                                // Removes the source file's path so components are relative to the
                                // archive. Replace removes every occurrence, not only a leading
                                // prefix.
                                path = path.Replace(pathname, "");







                                // Splitting a path that begins or ends with a backslash yields
                                // empty strings. These are skipped below, so they never become
                                // unnamed nodes.
                                string[] components = path.Split(slash);



                                foreach (string dirname in components)

                                {
                                    if (dirname != "")

                                    {
                                        // Builds the node key as the running path with a trailing
                                        // slash. For "Inbox\Sub" the keys are "Inbox\" and then
                                        // "Inbox\Sub\". Each level's key includes its ancestors,
                                        // so keys stay unique per position in the tree.
                                        mykey = mykey + dirname + slash;



                                        int ImgIndex = GetTreeViewImageIndex(

                                            dirname, dirpath.type);







                                        // Searches the whole subtree of this file's node for the
                                        // accumulated key. Because the key is the full relative
                                        // path, a folder whose name appears under two different
                                        // parents still gets its own node.
                                        TreeNode[] nodeArray = node.Nodes.Find(mykey, true);



                                        if (nodeArray.Length == 0)

                                        {
                                            // The first component found or created hangs under the
                                            // file's node. Later components nest under the
                                            // previous one. A found node also becomes the new
                                            // parent, so a path is rebuilt even when part of it
                                            // already exists.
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

                        else if (itemType == "contact")

                        {
                            string mykey = "";



                            TreeNode mynode = null;







                            String path = dirpath.FullPath;



                            // dirpath.type is lowered before the check, so it must be non-null for
                            // any filter other than mailbox.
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

            // Expanding everything after the rebuild shows all files and folders matched by the
            // filter at once.
            kYYF986LfC.ExpandAll();
        }





        private void OLBar_ButtonClick(object sender,
            OutlookStyleControls.OutlookBar.ButtonClickEventArgs e)

        {
            // The case number is the button's position in the bar. Reordering the bar's buttons
            // changes which filter each one applies.
            switch (IwUFahvXuL.Buttons.IndexOf(e.SelectedButton))

            {
                case 0:
                    selectFolderTreeView("mailbox");
                    Tw8Fp7aOCw.Text = "OLM Mailbox";
                    break;



                case 1:
                    selectFolderTreeView("contact");
                    Tw8Fp7aOCw.Text = "OLM Email";
                    break;



                case 2:
                    selectFolderTreeView("appointment");
                    Tw8Fp7aOCw.Text = "OLM Contact";
                    break;



                case 3:
                    selectFolderTreeView("task");
                    Tw8Fp7aOCw.Text = "OLM Task";
                    break;



                case 4:
                    selectFolderTreeView("note");
                    Tw8Fp7aOCw.Text = "OLM Calendar";
                    break;



                case 5:
                    selectFolderTreeView("journal");
                    Tw8Fp7aOCw.Text = "OLM Note";
                    break;



                // Any position outside 0..5 falls back to the mailbox view.
                default:
                    selectFolderTreeView("mailbox");
                    Tw8Fp7aOCw.Text = "OLM Mailbox";
                    break;
            }
        }



        /// <summary>
        /// Returns the archive entries that sit directly in the given folder path and whose file
        /// name contains "message/". The comparison of the file name is case-insensitive. An empty
        /// list is returned when nothing matches.
        /// </summary>
        private List<ArchiveFileInfo> getArchiveFileInfoData(string path)

        {
            List<ArchiveFileInfo> _List = new List<ArchiveFileInfo>();
            foreach (OLMFileInfo fileInfo in olmfileInfo)

            {
                if (path == fileInfo.FolderPath &&
                    fileInfo.FileName.ToLower().Contains("message/"))

                {
                    _List.Add(fileInfo.entry);
                }
            }
            return _List;
        }





        /// <summary>
        /// Runs on a BackgroundWorker thread. Every control change is wrapped in an InvokeRequired
        /// check and marshalled to the UI thread through Invoke, because Windows Forms controls may
        /// only be touched from the thread that created them.
        /// </summary>
        private void backgroundWorker_DoWork(object sender,
            DoWorkEventArgs e)
        {
            // The reader is handed the current file and folder tables before any message is read,
            // because loadSelectedFolder may have switched to a different source file.
            upR0cJaHbo.SetFileInfo(olmfileInfo);
            upR0cJaHbo.SetFolderInfo(olmfolderInfo);
            if (this.kYYF986LfC.InvokeRequired)
            {
                kYYF986LfC.Invoke((MethodInvoker)delegate {
                    kYYF986LfC.Enabled = false;
                });
            }
            else
            {
                kYYF986LfC.Enabled = false;
                bZIFgdegdV.ClearObjects();
                rsCFHZnoub.Visible = true;
                i2xFvolMiP.Active = true;
                YqSFVEDiAO.Visible = true;
            }
            try
            {
                FOv0iki1DB = new List<clsMessageHeader>();
            }
            catch (Exception ex)
            {
            }

            p4d0wq2D06 = new List<ArchiveFileInfo>();
            // HsO0I3k6xX holds the archive folder path chosen in loadSelectedFolder. An empty
            // result here leaves the list cleared with nothing added.
            p4d0wq2D06 = getArchiveFileInfoData(HsO0I3k6xX);

            if (kYYF986LfC.InvokeRequired)
            {
                kYYF986LfC.Invoke((MethodInvoker)delegate {
                    this.mk8FZlkTyV.Text = "Name";
                    this.txSFQQv1pe.Text = "Email";
                    this.idmFq5JJvl.Text = "Subject";
                });
            }
            else
            {
                this.mk8FZlkTyV.Text = "Name";
                this.txSFQQv1pe.Text = "Email";
                this.idmFq5JJvl.Text = "Subject";
            }
            // Empties the current file's temporary directory before reading, so no extracted files
            // from an earlier folder are left behind.
            EraseDirectory(Vv80G67pd3 + "\\", true);
            // Clears the stop flag. Every loop below checks it before each item, so setting it
            // elsewhere stops the listing after the current item.
            mXB0e50AHM = false;

            foreach (ArchiveFileInfo outlook_archiveFileInfo in
                p4d0wq2D06)

            {
                if (mXB0e50AHM)

                {
                    break;
                }
                try
                {
                    OLMMessageInfo outlook_archiveMessageInfo;

                    outlook_archiveMessageInfo = upR0cJaHbo.GetMessageInfo(
                        outlook_archiveFileInfo,
                        outlook_archiveFileInfo.FileName);



                    // The type strings are compared case-sensitively as written: "Email",
                    // "contact", "calendar", "task" and "Note". A type outside this set adds no
                    // row.
                    if (outlook_archiveMessageInfo.messagetype == "Email")
                    {
                        clsMessageHeader msgHeader;
                        msgHeader = new clsMessageHeader();

                        msgHeader.cPath = outlook_archiveFileInfo.FileName;
                        msgHeader.entry = outlook_archiveFileInfo;
                        msgHeader.Att = false;
                        // A message counts as having attachments only when the list exists and has
                        // at least one entry.
                        if (outlook_archiveMessageInfo.MessageInfo.EmailAttachments !=
                            null && outlook_archiveMessageInfo.MessageInfo.EmailAttachments.Count >
                            0)

                        {
                            msgHeader.Att = true;
                        }

                        // A message is treated as read unless IsRead is the exact string "false".
                        msgHeader.isRead = true;
                        if (outlook_archiveMessageInfo.MessageInfo.IsRead ==
                            "false")

                        {
                            msgHeader.isRead = false;
                        }

                        msgHeader.szTYPE =
                            outlook_archiveMessageInfo.messagetype;
                        msgHeader.szFrom = upR0cJaHbo.GetEmailAddress(
                            outlook_archiveMessageInfo.MessageInfo.FromEmailAddress);
                        msgHeader.szSubject = upR0cJaHbo.GetText(
                            outlook_archiveMessageInfo.MessageInfo.Subject);
                        msgHeader.szDate = upR0cJaHbo.GetDateTime(
                            outlook_archiveMessageInfo.MessageInfo.ReceivedTime).ToString();





                        bZIFgdegdV.AddObject(msgHeader);

                        FOv0iki1DB.Add(msgHeader);



                        if (kYYF986LfC.InvokeRequired)
                        {
                            kYYF986LfC.Invoke((MethodInvoker)delegate {
                                ArAFWvAXOZ.Text = msgHeader.szSubject;
                            });
                        }
                        else
                        {
                            ArAFWvAXOZ.Text = msgHeader.szSubject;
                        }
                    }

                    else if (outlook_archiveMessageInfo.messagetype ==
                        "contact")

                    {
                        // Column headers are relabelled for each non-mail item type. The last type
                        // read decides the headers for the whole list.
                        if (kYYF986LfC.InvokeRequired)
                        {
                            kYYF986LfC.Invoke((MethodInvoker)delegate {
                                this.mk8FZlkTyV.Text = "First Name";
                                this.txSFQQv1pe.Text = "Email 1";
                                this.idmFq5JJvl.Text = "Last Name";
                            });
                        }
                        else
                        {
                            this.mk8FZlkTyV.Text = "First Name";
                            this.txSFQQv1pe.Text = "Email 1";
                            this.idmFq5JJvl.Text = "Last Name";
                        }

                        if (outlook_archiveMessageInfo.ContactInfo != null)

                        {
                            foreach (ContactInfoData contactInfoData in
                                outlook_archiveMessageInfo.ContactInfo)

                            {
                                if (mXB0e50AHM)

                                {
                                    break;
                                }
                                clsMessageHeader msgHeader;

                                msgHeader = new clsMessageHeader();

                                msgHeader.Att = false;
                                // The shared header fields carry per-type values. For contacts,
                                // szFrom is the default email, szSubject the first name and szDate
                                // the last name, matching the relabelled columns.
                                msgHeader.szTYPE =
                                    outlook_archiveMessageInfo.messagetype;
                                msgHeader.szFrom = upR0cJaHbo.GetEmailAddress(
                                    contactInfoData.OPFContactCopyDefaultEmailAddress);
                                msgHeader.szSubject = upR0cJaHbo.GetText(
                                    contactInfoData.OPFContactCopyFirstName);
                                msgHeader.szDate = upR0cJaHbo.GetText(
                                    contactInfoData.OPFContactCopyLastName);
                                // Keeps the full contact record on the row, so details can be
                                // shown later without reading the archive again.
                                msgHeader.contactInfoData = contactInfoData;



                                bZIFgdegdV.AddObject(msgHeader);

                                FOv0iki1DB.Add(msgHeader);



                                if (kYYF986LfC.InvokeRequired)
                                {
                                    kYYF986LfC.Invoke((MethodInvoker)delegate {
                                        ArAFWvAXOZ.Text = msgHeader.szSubject;
                                    });
                                }
                                else
                                {
                                    ArAFWvAXOZ.Text = msgHeader.szSubject;
                                }
                            }
                        }
                    }

                    else if (outlook_archiveMessageInfo.messagetype ==
                        "calendar")

                    {
                        if (kYYF986LfC.InvokeRequired)
                        {
                            kYYF986LfC.Invoke((MethodInvoker)delegate {
                                this.mk8FZlkTyV.Text = "Organizer";
                                this.txSFQQv1pe.Text = "Location";
                                this.idmFq5JJvl.Text = "Subject";
                            });
                        }
                        else
                        {
                            this.mk8FZlkTyV.Text = "Organizer";
                            this.txSFQQv1pe.Text = "Location";
                            this.idmFq5JJvl.Text = "Subject";
                        }

                        if (outlook_archiveMessageInfo.appointmentList != null)

                        {
                            foreach (AppointmentInfoData appointmentInfoData in
                                outlook_archiveMessageInfo.appointmentList)

                            {
                                if (mXB0e50AHM)

                                {
                                    break;
                                }
                                clsMessageHeader msgHeader;

                                msgHeader = new clsMessageHeader();

                                msgHeader.Att = false;
                                msgHeader.szTYPE =
                                    outlook_archiveMessageInfo.messagetype;
                                // For appointments, szFrom holds the organizer, szSubject the
                                // location and szDate the modification date.
                                msgHeader.szFrom = upR0cJaHbo.GetText(
                                    appointmentInfoData.OPFCalendarEventCopyOrganizer);
                                msgHeader.szSubject = upR0cJaHbo.GetText(
                                    appointmentInfoData.OPFCalendarEventCopyLocation);
                                msgHeader.szDate = upR0cJaHbo.GetText(
                                    appointmentInfoData.OPFCalendarEventCopyModDate);
                                msgHeader.appointmentInfoData =
                                    appointmentInfoData;



                                bZIFgdegdV.AddObject(msgHeader);

                                FOv0iki1DB.Add(msgHeader);



                                if (kYYF986LfC.InvokeRequired)
                                {
                                    kYYF986LfC.Invoke((MethodInvoker)delegate {
                                        ArAFWvAXOZ.Text = msgHeader.szSubject;
                                    });
                                }
                                else
                                {
                                    ArAFWvAXOZ.Text = msgHeader.szSubject;
                                }
                            }
                        }
                    }

                    else if (outlook_archiveMessageInfo.messagetype == "task")

                    {
                        if (kYYF986LfC.InvokeRequired)
                        {
                            kYYF986LfC.Invoke((MethodInvoker)delegate {
                                this.mk8FZlkTyV.Text = "Name";
                                this.txSFQQv1pe.Text = "Note";
                                this.idmFq5JJvl.Text = "Subject";
                            });
                        }
                        else
                        {
                            this.mk8FZlkTyV.Text = "Name";
                            this.txSFQQv1pe.Text = "Note";
                            this.idmFq5JJvl.Text = "Subject";
                        }

                        if (outlook_archiveMessageInfo.taskList != null)

                        {
                            foreach (TaskInfoData taskInfoData in
                                outlook_archiveMessageInfo.taskList)

                            {
                                if (mXB0e50AHM)

                                {
                                    break;
                                }
                                clsMessageHeader msgHeader;

                                msgHeader = new clsMessageHeader();

                                msgHeader.Att = false;
                                msgHeader.szTYPE =
                                    outlook_archiveMessageInfo.messagetype;
                                // For tasks, szFrom holds the name, szSubject the note and szDate
                                // the due date.
                                msgHeader.szFrom = upR0cJaHbo.GetText(
                                    taskInfoData.OPFTaskCopyName);
                                msgHeader.szSubject = upR0cJaHbo.GetText(
                                    taskInfoData.OPFTaskCopyNote);
                                msgHeader.szDate = upR0cJaHbo.GetText(
                                    taskInfoData.OPFTaskCopyDueDateTime);
                                msgHeader.taskInfoData = taskInfoData;



                                bZIFgdegdV.AddObject(msgHeader);

                                FOv0iki1DB.Add(msgHeader);



                                if (kYYF986LfC.InvokeRequired)
                                {
                                    kYYF986LfC.Invoke((MethodInvoker)delegate {
                                        ArAFWvAXOZ.Text = msgHeader.szSubject;
                                    });
                                }
                                else
                                {
                                    ArAFWvAXOZ.Text = msgHeader.szSubject;
                                }
                            }
                        }
                    }

                    else if (outlook_archiveMessageInfo.messagetype == "Note")

                    {
                        if (kYYF986LfC.InvokeRequired)
                        {
                            kYYF986LfC.Invoke((MethodInvoker)delegate {
                                this.mk8FZlkTyV.Text = "Date";
                                this.txSFQQv1pe.Text = "Body";
                                this.idmFq5JJvl.Text = "Subject";
                            });
                        }
                        else
                        {
                            this.mk8FZlkTyV.Text = "Date";
                            this.txSFQQv1pe.Text = "Body";
                            this.idmFq5JJvl.Text = "Subject";
                        }

                        if (outlook_archiveMessageInfo.noteList != null)

                        {
                            foreach (NoteInfoData noteInfoData in
                                outlook_archiveMessageInfo.noteList)

                            {
                                if (mXB0e50AHM)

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
                                msgHeader.szFrom = upR0cJaHbo.GetText(
                                    noteInfoData.OPFNoteCopyCreationDate);
                                msgHeader.szSubject = upR0cJaHbo.GetText(
                                    noteInfoData.OPFNoteCopyTitle);
                                msgHeader.szDate = upR0cJaHbo.GetText(
                                    noteInfoData.OPFNoteCopyModDate);
                                msgHeader.noteInfoData = noteInfoData;



                                bZIFgdegdV.AddObject(msgHeader);

                                FOv0iki1DB.Add(msgHeader);

                                ArAFWvAXOZ.Text = msgHeader.szSubject;
                                if (kYYF986LfC.InvokeRequired)
                                {
                                    kYYF986LfC.Invoke((MethodInvoker)delegate {
                                        ArAFWvAXOZ.Text = msgHeader.szSubject;
                                    });
                                }
                                else
                                {
                                    ArAFWvAXOZ.Text = msgHeader.szSubject;
                                }
                            }
                        }
                    }
                    // Drops the reference so a large parsed item can be collected before the next
                    // entry is read.
                    outlook_archiveMessageInfo = null;
                }

                catch (Exception ex)
                {
                    // A failure on one entry shows the error with that entry's file name. The loop
                    // then carries on with the next entry, so one bad item does not end the
                    // listing.
                    MessageBox.Show(ex.Message + outlook_archiveFileInfo.FileName,
                        "BlazeOLMConverter", MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                }
            }
            // Re-enables the tree and hides the progress indicators once every entry has been read
            // or the stop flag has ended the loop.
            if (kYYF986LfC.InvokeRequired)
            {
                kYYF986LfC.Invoke((MethodInvoker)delegate {
                    YqSFVEDiAO.Visible = false;
                    kYYF986LfC.Enabled = true;
                    rsCFHZnoub.Visible = false;
                    i2xFvolMiP.Active = false;
                });
            }
            else
            {
                YqSFVEDiAO.Visible = false;
                kYYF986LfC.Enabled = true;
                rsCFHZnoub.Visible = false;
                i2xFvolMiP.Active = false;
            }
        }





        /// <summary>
        /// Deletes files first, then subfolders when recursive, then the folder itself. Each step
        /// swallows its own errors, so locked files are skipped and the folder may survive. The
        /// method returns false only when the folder did not exist or an error escaped the inner
        /// handlers. True does not prove that anything was deleted.
        /// </summary>
        public static bool EraseDirectory(string folderPath, bool recursive)

        {
            try
            {
                if (!Directory.Exists(folderPath)) return false;

                try
                {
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
                    // Directory.Delete without the recursive flag fails on a non-empty folder.
                    // That can happen when a file above could not be deleted, and the error is
                    // swallowed.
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
        /// and file tables and zip file into the reader. It then sets HsO0I3k6xX to the matching
        /// archive folder path, or leaves it empty when nothing matches.
        /// </summary>
        private void loadSelectedFolder()

        {
            // Each source file is loaded in turn until a folder match is found. When no match is
            // found, the state of the last file in the list remains loaded.
            bool found = false;
            foreach (sourceFileList sourceFilePath in sourceFileListData)

            {
                if (found)

                {
                    break;
                }

                m2C0ksJgqk = sourceFilePath;

                Tnw0SuAUwR = sourceFilePath.FolderList;

                upR0cJaHbo.SetTempPath(
                    Vv80G67pd3 = m2C0ksJgqk.tempPath);

                s970nTiqBy = m2C0ksJgqk.FilePath;



                upR0cJaHbo.SetFolderInfo(
                    olmfolderInfo = m2C0ksJgqk.olmfolderInfo);

                upR0cJaHbo.SetFileInfo(
                    olmfileInfo = m2C0ksJgqk.olmfileInfo);

                upR0cJaHbo.SetZipFile(
                    Huv0jJYbva = m2C0ksJgqk.zipfile);

                g8t0Ts9kWP = false;



                TreeNode node = kYYF986LfC.SelectedNode;

                String path = "";

                HsO0I3k6xX = "";

                path = node.FullPath;



                // Strips the source file's path and its "\root" segment from the node's full path,
                // so only the folder part is left to match against the archive's FolderTreePath
                // entries.
                path = path.Replace(sourceFilePath.FilePath + "\\root", "");



                // An empty remainder means the file's own root node was selected, so no folder is
                // matched.
                if (!(path == "") && m2C0ksJgqk.olmfolderInfo !=
                    null)

                {
                    foreach (OLMFolderInfo fileFolderInfo in
                        m2C0ksJgqk.olmfolderInfo)

                    {
                        string _filePath = fileFolderInfo.FolderTreePath;

                        // Both sides have their "\Mail", "\Contacts", "\Other" and "\root"
                        // segments removed, so a tree path and a stored folder path compare equal
                        // even when one of them carries these grouping segments.
                        _filePath = _filePath.Replace("\\Mail", "");

                        _filePath = _filePath.Replace("\\Contacts", "");

                        _filePath = _filePath.Replace("\\Other", "");

                        _filePath = _filePath.Replace("\\root", "");



                        path = path.Replace("\\root", "");



                        path = path.Replace("\\Mail", "");

                        path = path.Replace("\\Contacts", "");

                        path = path.Replace("\\Other", "");



                        if (path == _filePath)

                        {
                            // A match on a folder path containing "\all" still ends the search,
                            // but the folder path stays empty, so nothing is listed for it.
                            if (!(fileFolderInfo.FolderPath.Contains("\\all")))

                            {
                                HsO0I3k6xX = fileFolderInfo.FolderPath;
                            }

                            found = true;
                            break;
                        }
                    }
                }
            }
        }



        private void treeView1_AfterSelect(object sender,
            System.Windows.Forms.TreeViewEventArgs e)

        {
            try
            {
                // Selection changes are ignored until the hxq0gFAxwn flag is set.
                if (!hxq0gFAxwn)
                {
                    return;
                }

                try
                {
                    g8t0Ts9kWP = false;

                    loadSelectedFolder();

                    if (HsO0I3k6xX != "")

                    {
                        TsM0YLpNFW = HsO0I3k6xX;



                        // A new worker is started for every selection that resolves to a folder.
                        // Nothing here waits for or cancels a worker that is still running.
                        BackgroundWorker worker = new BackgroundWorker();

                        worker.DoWork +=
                            new DoWorkEventHandler(backgroundWorker_DoWork);

                        worker.RunWorkerAsync();
                    }
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "BlazeOLMConverter",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }





        /// <summary>
        /// Writes the bytes to csPath, creating or overwriting the file. It returns true on success
        /// and false on any error. A null rawbytes also ends in false, through the catch.
        /// </summary>
        private bool CreateTextFile(string csPath, byte[] rawbytes)

        {
            try
            {
                FileStream fileStream = new FileStream(csPath,
                    FileMode.Create, FileAccess.Write);

                fileStream.Write(rawbytes, 0, rawbytes.Length);

                fileStream.Close();
                return true;
            }

            catch (Exception e)
            {
                Console.WriteLine("Textfile create error :", e.ToString());
            }

            return false;
        }





        /// <summary>
        /// Converts RTF to plain text through a throwaway RichTextBox. Input that the control
        /// rejects yields an empty string instead of an exception.
        /// </summary>
        private string RTFtoTEXT(string rtftext)

        {
            string text = "";

            try
            {
                text = new System.Windows.Forms.RichTextBox { Rtf = rtftext }.Text;
            }
            catch
            {
            }

            return text;
        }

    }
}
