/*
 * Runs an export dialog that collects what to export from a set of OLM source files and how to
 * split the output. On load it configures an OlmToPstConverter reader from fields of the form,
 * fills an ObjectListView with twelve export options, and builds a folder tree from
 * sourceFileListData, using NodeIconOrImage to pick each node's image. Checking or selecting an
 * option row leaves only that row checked and writes the option into ExportType. The split-mode
 * handlers also write ExportType and switch groupBox on or off, so whichever handler runs last
 * decides ExportType. Closing the form suspends the worker thread held in unzipthread if it is
 * running.
 */
namespace TortaVel
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows.Forms;
    using BrightIdeasSoftware;

    /// <summary>
    /// The export dialog.
    /// </summary>
    public partial class SaveData : Form
    {
        #region Methods

        /// <summary>
        /// Pauses a running worker when the form closes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void SaveData_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The empty catch swallows any exception from reading the thread state or suspending
            // it, so the form still closes.
            try
            {
                // If no worker was ever started, unzipthread is null and the closing handler does
                // nothing.
                if (this.unzipthread != null)
                {
                    // Only a thread whose state is exactly Running matches; a worker that is
                    // sleeping, waiting or already stopped is left alone.
                    if (this.unzipthread.ThreadState == ThreadState.Running && this.unzipthread != null)
                    {
                        // The worker is paused rather than ended, and the reference in Unzip
                        // is dropped right after.
                        this.unzipthread.Suspend();
                        // Unzip is cleared only on this branch; in any other thread state it keeps
                        // its value.
                        this.Unzip = null;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Picks the image of a folder node from its name and path.
        /// </summary>
        /// <param name="nodename">The nodename.</param>
        /// <param name="nodepath">The nodepath.</param>
        /// <returns>numeric</returns>
        private int NodeIconOrImage(string nodename, string nodepath)
        {
            // Every branch below overwrites this default, and the first test that matches wins.
            // Name tests mix with substring tests on nodepath, which callers fill with the
            // folder's type string. For example, a node named Sender gets 4 even if its type text
            // contains the cc text. Indices 0 to 10 are positions in the tree's image list.
            int NodeImageIndex = 0;
            // ProductName is the Form property holding the application's product name, so a node
            // with that name gets image 0.
            if (nodename == this.ProductName)
            {
                NodeImageIndex = 0;
            }
            else if (nodename == Resources.Message || nodename == Resources.Messages)
            {
                NodeImageIndex = 3;
            }
            else if (nodename == Resources.Contact || nodename == Resources.Contacts)
            {
                // Index 10 is shared by Contacts, Notes, Complete, MAILBOX and the final fallback,
                // so all of them show the same image.
                NodeImageIndex = 10;
            }
            else if (nodename == Resources.appointments)
            {
                NodeImageIndex = 9;
            }
            else if (nodename == Resources.Calanders)
            {
                NodeImageIndex = 7;
            }
            else if (nodename == Resources.Journals)
            {
                NodeImageIndex = 5;
            }
            else if (nodename == Resources.Notes)
            {
                NodeImageIndex = 10;
            }
            else if (nodename == Resources.Sender)
            {
                NodeImageIndex = 4;
            }
            else if (nodename == Resources.REceiver || nodepath.Contains(Resources.to) || nodepath.Contains(Resources.RCPT))
            {
                // Contains is a case-sensitive substring test. Any type string holding the to or
                // RCPT text lands here before the cc and bcc tests below are reached.
                NodeImageIndex = 2;
            }
            else if (nodename == Resources.cc || nodepath.Contains(Resources.cc) || nodepath.Contains(Resources.cc.ToUpper()))
            {
                // The text is also tested in upper case because Contains is case-sensitive. Since
                // this branch comes before the bcc one, a type holding both texts gets 1.
                NodeImageIndex = 1;
            }
            else if (nodename == Resources.bcc || nodepath.Contains(Resources.bcc) || nodepath.Contains(Resources.bcc.ToUpper()))
            {
                NodeImageIndex = 8;
            }
            else if (nodename == Resources.Attachment || nodepath.Contains(Resources.Attachments) || nodepath.Contains(Resources.Attachment.ToUpper()))
            {
                // The name is compared with the singular Attachment text, while the path is tested
                // against the plural and against the upper-case singular.
                NodeImageIndex = 6;
            }
            else if (nodename == Resources.Complete)
            {
                NodeImageIndex = 10;
            }
            else if (nodename == Resources.AppointmentFolder1 || nodename == Resources.AppointmentFolder2 || nodename == Resources.AppointmentFolder3 || nodepath.Contains(Resources.AppointmentPath1) || nodepath.Contains(Resources.AppointmentPath2))
            {
                // Appointment folders found by name or by path get the same image 9 as the
                // appointments node above.
                NodeImageIndex = 9;
            }
            else if (nodename == Resources.MAILBOX)
            {
                NodeImageIndex = 10;
            }
            else
            {
                // Any name or type not matched above falls back to 10.
                NodeImageIndex = 10;
            }

            // Callers use the result as both the normal and the selected image index of the node.
            return NodeImageIndex;
        }

        /// <summary>
        /// Loads the data in tree view.
        /// </summary>
        /// <param name="type">The type.</param>
        private void loadDataInTreeView(string type)
        {

            // The backslash is used both to split each folder's full path and to build node keys,
            // so the keys follow the folder path layout.
            char splitchar = '\\';
            // Clearing first lets each call rebuild the tree. listNode is only appended to in this
            // method, so every call adds its new nodes after what the list already holds.
            chklstFolders.Nodes.Clear();

            // Each source file becomes one root node, and its folders are nested below it.
            foreach (sourceFileList sf in this.sourceFileListData)
            {
                int imgIndex = 10;
                // FolderList is a form field overwritten for each file. After the loop it holds
                // the list of the last file.
                FolderList = sf.FolderList;
                string file = sf.FilePath;

                // The root node uses the file path as both its key and its text, with image 10.
                TreeNode fileName = chklstFolders.Nodes.Add(file, file, imgIndex, imgIndex);

                // A file whose folder list is null keeps only its root node, which is still
                // checked at the end of the loop.
                if (FolderList != null)
                    foreach (clsFolderList fl in FolderList)
                    {
                        // type chooses which folders enter the tree. Complete takes every folder
                        // with a non-null path, and the other branches take only folders whose
                        // lowercased type contains a given resource text. A type matching none of
                        // these branches leaves just the file roots.
                        if (type == Resources.Complete)
                        {
                            string combineString = "";
                            TreeNode t1 = null;
                            string fullpath = fl.FullPath;
                            if (fullpath != null)
                            {
                                // Removing the file path leaves the folder path relative to the
                                // file. For example, a file C:\a.olm with FullPath
                                // C:\a.olm\Inbox\Sub gives \Inbox\Sub, which splits into "",
                                // "Inbox" and "Sub". Replace removes every occurrence of the file
                                // text, not only a leading one.
                                fullpath = fullpath.Replace(file, "");
                                string[] allpath = fullpath.Split(splitchar);

                                foreach (string item in allpath)
                                {
                                    // Empty pieces, from leading, trailing or doubled separators,
                                    // are skipped, so they neither create nodes nor change the
                                    // key.
                                    if (item != "")
                                    {
                                        // The key grows one segment at a time. For the example
                                        // above it becomes Inbox\ and then Inbox\Sub\, so each
                                        // node's key is its full relative path and is unique under
                                        // the file.
                                        combineString = combineString + item + splitchar.ToString();
                                        // The image is chosen from the segment name and the
                                        // folder's type string, which fills the nodepath
                                        // parameter.
                                        imgIndex = NodeIconOrImage(item, fl.type);

                                        // Find with searchAllChildren set to true searches the
                                        // file's whole subtree for this key. A folder node already
                                        // created by an earlier folder entry is therefore reused,
                                        // not duplicated.
                                        TreeNode[] f = fileName.Nodes.Find(combineString, true);

                                        if (f.Length == 0)
                                        {
                                            // t1 is null only before the first segment of this
                                            // folder is placed, so a new first segment hangs
                                            // directly under the file node. Deeper segments go
                                            // under the previous node.
                                            if (t1 == null)
                                            {
                                                // fl.TreeNode is set each time a node is created, so
                                                // it ends up pointing at the deepest node this
                                                // folder created. If every segment already existed,
                                                // fl.TreeNode is not set in this pass.
                                                t1 = fileName.Nodes.Add(combineString, item, imgIndex, imgIndex);
                                                listNode.Add(t1);
                                                fl.TreeNode = t1;
                                            }
                                            else
                                            {
                                                t1 = t1.Nodes.Add(combineString, item, imgIndex, imgIndex);
                                                listNode.Add(t1);
                                                fl.TreeNode = t1;
                                            }
                                        }
                                        else
                                        {
                                            // An existing node becomes the parent for the next
                                            // segment, so later new segments attach beneath it.
                                            t1 = f[0];
                                        }

                                        // Every node on the path is expanded, so the whole branch
                                        // shows open once it is built.
                                        t1.Expand();
                                    }
                                } 
                            }
                        }
                        else if (type == Resources.HashMD5Type)
                        {
                            string combineString = "";
                            TreeNode t1 = null;
                            string fullpath = fl.FullPath;
                            // This branch keeps only folders whose lowercased type contains the
                            // HashMD5 type text. fl.type must not be null, because ToLower is
                            // called on it. The path steps that follow match the Complete branch.
                            if (fullpath != null && fl.type.ToLower().Contains(Resources.HashMD5Type))
                            {
                                // From here on the steps, keys and node reuse work the same way as
                                // in the Complete branch.
                                fullpath = fullpath.Replace(file, "");
                                string[] allpath = fullpath.Split(splitchar);

                                foreach (string item in allpath)
                                {
                                    if (item != "")
                                    {
                                        combineString = combineString + item + splitchar.ToString();
                                        imgIndex = NodeIconOrImage(item, fl.type);

                                        TreeNode[] f = fileName.Nodes.Find(combineString, true);

                                        if (f.Length == 0)
                                        {
                                            if (t1 == null)
                                            {
                                                t1 = fileName.Nodes.Add(combineString, item, imgIndex, imgIndex);
                                                listNode.Add(t1);
                                                fl.TreeNode = t1;
                                            }
                                            else
                                            {
                                                t1 = t1.Nodes.Add(combineString, item, imgIndex, imgIndex);
                                                listNode.Add(t1);
                                                fl.TreeNode = t1;
                                            }
                                        }
                                        else
                                        {
                                            t1 = f[0];
                                        }

                                        t1.Expand();
                                    }
                                } 
                            }
                        }
                        else if (type == Resources.MD5CalculationType)
                        {
                            string combineString = "";
                            TreeNode t1 = null;
                            string fullpath = fl.FullPath;
                            // The filter uses MD5CalculationFolderType, a different resource from
                            // the MD5CalculationType value that selected this branch.
                            if (fullpath != null && fl.type.ToLower().Contains(Resources.MD5CalculationFolderType))
                            {
                                fullpath = fullpath.Replace(file, "");
                                string[] allpath = fullpath.Split(splitchar);

                                foreach (string item in allpath)
                                {
                                    if (item != "")
                                    {
                                        combineString = combineString + item + splitchar.ToString();
                                        imgIndex = NodeIconOrImage(item, fl.type);

                                        TreeNode[] f = fileName.Nodes.Find(combineString, true);

                                        if (f.Length == 0)
                                        {
                                            if (t1 == null)
                                            {
                                                t1 = fileName.Nodes.Add(combineString, item, imgIndex, imgIndex);
                                                listNode.Add(t1);
                                                fl.TreeNode = t1;
                                            }
                                            else
                                            {
                                                t1 = t1.Nodes.Add(combineString, item, imgIndex, imgIndex);
                                                listNode.Add(t1);
                                                fl.TreeNode = t1;
                                            }
                                        }
                                        else
                                        {
                                            t1 = f[0];
                                        }

                                        t1.Expand();
                                    }
                                } 
                            }
                        }
                        else if (type == Resources.Contact__vCardType)
                        {
                            string combineString = "";
                            TreeNode t1 = null;
                            string fullpath = fl.FullPath;
                            // Contacts are filtered by Contact__vCardFolderType, not by the vCard
                            // type value that selected this branch.
                            if (fullpath != null && fl.type.ToLower().Contains(Resources.Contact__vCardFolderType))
                            {
                                fullpath = fullpath.Replace(file, "");
                                string[] allpath = fullpath.Split(splitchar);

                                foreach (string item in allpath)
                                {
                                    if (item != "")
                                    {
                                        combineString = combineString + item + splitchar.ToString();
                                        imgIndex = NodeIconOrImage(item, fl.type);

                                        TreeNode[] f = fileName.Nodes.Find(combineString, true);

                                        if (f.Length == 0)
                                        {
                                            if (t1 == null)
                                            {
                                                t1 = fileName.Nodes.Add(combineString, item, imgIndex, imgIndex);
                                                listNode.Add(t1);
                                                fl.TreeNode = t1;
                                            }
                                            else
                                            {
                                                t1 = t1.Nodes.Add(combineString, item, imgIndex, imgIndex);
                                                listNode.Add(t1);
                                                fl.TreeNode = t1;
                                            }
                                        }
                                        else
                                        {
                                            t1 = f[0];
                                        }

                                        t1.Expand();
                                    }
                                } 
                            }
                        }
                        else if (type == Resources.Appoinment_vCalType)
                        {
                            string combineString = "";
                            TreeNode t1 = null;
                            string fullpath = fl.FullPath;
                            // Here the same vCal resource both selects the branch and filters the
                            // lowercased folder type, so the match depends on how that text is
                            // cased.
                            if (fullpath != null && fl.type.ToLower().Contains(Resources.Appoinment_vCalType))
                            {
                                fullpath = fullpath.Replace(file, "");
                                string[] allpath = fullpath.Split(splitchar);

                                foreach (string item in allpath)
                                {
                                    if (item != "")
                                    {
                                        combineString = combineString + item + splitchar.ToString();
                                        imgIndex = NodeIconOrImage(item, fl.type);

                                        TreeNode[] f = fileName.Nodes.Find(combineString, true);

                                        if (f.Length == 0)
                                        {
                                            if (t1 == null)
                                            {
                                                t1 = fileName.Nodes.Add(combineString, item, imgIndex, imgIndex);
                                                listNode.Add(t1);
                                                fl.TreeNode = t1;
                                            }
                                            else
                                            {
                                                t1 = t1.Nodes.Add(combineString, item, imgIndex, imgIndex);
                                                listNode.Add(t1);
                                                fl.TreeNode = t1;
                                            }
                                        }
                                        else
                                        {
                                            t1 = f[0];
                                        }

                                        t1.Expand();
                                    }
                                } 
                            }
                        }
                        else if (type == Resources.Email_emlType)
                        {
                            string combineString = "";
                            TreeNode t1 = null;
                            string fullpath = fl.FullPath;
                            // The eml branch, like the vCal one, filters on the same resource that
                            // selected it.
                            if (fullpath != null && fl.type.ToLower().Contains(Resources.Email_emlType))
                            {
                                fullpath = fullpath.Replace(file, "");
                                string[] allpath = fullpath.Split(splitchar);

                                foreach (string item in allpath)
                                {
                                    if (item != "")
                                    {
                                        combineString = combineString + item + splitchar.ToString();
                                        imgIndex = NodeIconOrImage(item, fl.type);

                                        TreeNode[] f = fileName.Nodes.Find(combineString, true);

                                        if (f.Length == 0)
                                        {
                                            if (t1 == null)
                                            {
                                                t1 = fileName.Nodes.Add(combineString, item, imgIndex, imgIndex);
                                                listNode.Add(t1);
                                                fl.TreeNode = t1;
                                            }
                                            else
                                            {
                                                t1 = t1.Nodes.Add(combineString, item, imgIndex, imgIndex);
                                                listNode.Add(t1);
                                                fl.TreeNode = t1;
                                            }
                                        }
                                        else
                                        {
                                            t1 = f[0];
                                        }

                                        t1.Expand();
                                    }
                                } 
                            }
                        }
                    }
                // The file root is checked after its folders are added, including files with a
                // null folder list.
                fileName.Checked = true;
            }
        }

        /// <summary>
        /// Closes the dialog.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void buttoncancelclick(object sender, EventArgs e)
        {
            // Close raises FormClosing, so SaveData_FormClosing runs and suspends a running
            // worker.
            this.Close();
        }

        /// <summary>
        /// Sets up the dialog when it loads: the reader, the export options and the folder tree.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void SaveData_Load(object sender, EventArgs e)
        {
            // ExportType starts as Export, the value the Export mode and the first option row both
            // map to.
            ExportType = Resources.Export;

            // The drop-down stays disabled until splitPstByDateCheckedChanged enables it, and it
            // does so only while IgnerHidentChk is ticked.
            this.combtniOptionDrpDown.Enabled = false;
            // The reader is created anew on each load and gets its temp path, file info, folder
            // info and extract file from fields of this form.
            this.OLMReader = new OlmToPstConverter();
            this.OLMReader.SetTempPath(this.tempPath);
            this.OLMReader.SetFileInfo(this.olmfileInfo);
            this.OLMReader.SetFolderInfo(this.olmfolderInfo);
            this.OLMReader.SetExtractFile(this.zipfile);
            // FindString returns -1 when no item starts with the All text, and setting
            // SelectedIndex to -1 leaves the drop-down with no selection.
            int tempindex = this.combtniOptionDrpDown.FindString(Resources.All);
            this.combtniOptionDrpDown.SelectedIndex = tempindex;

            // Only this first option has exportcheck set, so All Data starts as the checked row.
            // Rows appear in the order they are added below.
            ExportDataOption exportdata1 = new ExportDataOption();
            exportdata1.exportcheck = true;
            exportdata1.ExportOption = Resources.AllData;
            exportdata1.ExportDesc = Resources.Export_All_Data_From_OLM_Files;
            this.objExportDataOption.Add(exportdata1);

            ExportDataOption exportdata2 = new ExportDataOption();
            exportdata2.ExportOption = Resources.HashMD5;
            exportdata2.ExportDesc = Resources.Export_mail_Hash_MD5_from_OLM_File;
            this.objExportDataOption.Add(exportdata2);

            ExportDataOption exportdata3 = new ExportDataOption();
            exportdata3.ExportOption = Resources.MD5Calculation;
            exportdata3.ExportDesc = Resources.Export_mail_MD5_Calculation_from_OLM_File;
            this.objExportDataOption.Add(exportdata3);

            ExportDataOption exportdata4 = new ExportDataOption();
            exportdata4.ExportOption = Resources.Contact__vCard;
            exportdata4.ExportDesc = Resources.Export_Contacts_from_OLM_File_As_vCard;
            this.objExportDataOption.Add(exportdata4);

            ExportDataOption exportdata5 = new ExportDataOption();
            exportdata5.ExportOption = Resources.Appoinment_vCal;
            exportdata5.ExportDesc = Resources.Export_Appoinment_from_OLM_File_As_vCal;
            this.objExportDataOption.Add(exportdata5);

            ExportDataOption exportdata6 = new ExportDataOption();
            
            exportdata6.ExportOption = Resources.Email_eml;
            exportdata6.ExportDesc = Resources.Export_mail_from_OLM_File_As_eml;
            this.objExportDataOption.Add(exportdata6);

            ExportDataOption exportdata7 = new ExportDataOption();
            exportdata7.ExportOption = Resources.Email_MSG;
            exportdata7.ExportDesc = Resources.Export_mail_from_OLM_File_As_msg;
            this.objExportDataOption.Add(exportdata7);

            // The remaining options follow the same pattern: an option name, its description, then
            // adding it to the list.
            ExportDataOption exportdata9 = new ExportDataOption();
            exportdata9.ExportOption = Resources.Email_Mbox;
            exportdata9.ExportDesc = Resources.Export_mail_from_OLM_File_As_mbox;
            this.objExportDataOption.Add(exportdata9);

            ExportDataOption exportdata10 = new ExportDataOption();
            exportdata10.ExportOption = Resources.Email_Outlook;
            exportdata10.ExportDesc = Resources.Export_mail_from_OLM_File_As_Outlook_PST;
            this.objExportDataOption.Add(exportdata10);

            // The 7z row is the one the selection handler may map to Separate_Folders, through the
            // _7zSelection comparison.
            ExportDataOption exportdata11 = new ExportDataOption();
            exportdata11.ExportOption = Resources._7z;
            exportdata11.ExportDesc = Resources.Export_mail_and_Attachment_to_7z_from_OLM_File;
            this.objExportDataOption.Add(exportdata11);

            ExportDataOption exportdata12 = new ExportDataOption();
            exportdata12.ExportOption = Resources.Gzip;
            exportdata12.ExportDesc = Resources.Export_mail_and_Attachment_to_Gzip;
            this.objExportDataOption.Add(exportdata12);

            ExportDataOption exportdata13 = new ExportDataOption();
            exportdata13.ExportOption = Resources.Tar;
            exportdata13.ExportDesc = Resources.Export_mail_and_Attachment_to_Tar;
            this.objExportDataOption.Add(exportdata13);

            try
            {
                // Any failure while filling the list or the tree is shown, and the form stays
                // open in whatever state it reached.
                this.olvPropertyList.AddObjects(this.objExportDataOption);
                // Row 0 is the All Data option added first.
                this.olvPropertyList.SelectedIndex = 0;

                this.ExportType = Resources.Export;
                // The tree is first built with Complete, so every folder that has a path shows at
                // load.
                this.loadDataInTreeView(Resources.Complete);

                // Expanding and selecting run only when at least one file root was added.
                if (this.chklstFolders.Nodes != null && this.chklstFolders.Nodes.Count > 0)
                {
                    this.chklstFolders.ExpandAll();
                    this.chklstFolders.SelectedNode = this.chklstFolders.Nodes[0];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Chooses the export mode.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void multiplecheckcheckedchanged(object sender, EventArgs e)
        {
            // Same value SaveData_Load starts with, so choosing this mode restores the default
            // export type.
            this.ExportType = Resources.Export;
            // The control in groupBox is enabled only for the Export mode; every other split
            // choice below turns it off.
            this.groupBox.Enabled = true;
        }

        /// <summary>
        /// Chooses no split.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void nomecheckcheckedchanged(object sender, EventArgs e)
        {
            // Each split choice below stores its own resource value in ExportType and disables
            // groupBox.
            this.ExportType = Resources.No;
            this.groupBox.Enabled = false;
        }

        /// <summary>
        /// Chooses a single file.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void singlecheckcheckedchanged(object sender, EventArgs e)
        {
            this.ExportType = Resources.Single;
            this.groupBox.Enabled = false;
        }

        /// <summary>
        /// Chooses separate folders.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void separatecheckcheckedchanged(object sender, EventArgs e)
        {
            // Same value and effect as separateFoldersDropDownClosed.
            this.ExportType = Resources.Separate_Folders;
            this.groupBox.Enabled = false;
        }

        /// <summary>
        /// Chooses splitting the PST by date.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void splitPstByDateCheckedChanged(object sender, EventArgs e)
        {
            // The drop-down state is read from IgnerHidentChk only when this handler runs;
            // changing that box later does not re-run it.
            this.ExportType = Resources.SPLIT_PST_Based_on_Date__day_2__1_6__1_9;
            this.groupBox.Enabled = false;

            // combtniOptionDrpDown follows the IgnerHidentChk check box, so it is usable only while that box is
            // ticked.
            if (this.IgnerHidentChk.Checked)
            {
                this.combtniOptionDrpDown.Enabled = true;
            }
            else
            {
                this.combtniOptionDrpDown.Enabled = false;
            }
        }

        /// <summary>
        /// Checks the number in the drop-down.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void splitPstByDateValidating(object sender, EventArgs e)
        {
            try
            {
                // The && skips conversion for empty text. Convert.ToInt32 throws for non-numeric
                // text or values outside int range, and those cases go to the catch. For example,
                // -3 shows the message and resets the text, abc goes to the catch, and 0 passes.
                if (this.combtniOptionDrpDown.Text != string.Empty && Convert.ToInt32(this.combtniOptionDrpDown.Text) < 0)
                {
                    MessageBox.Show(Resources.Please_select_valid_number_from_drop_down31, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Invalid input is replaced with the DefaultColPerPst text, and focus returns
                    // to the drop-down so it can be corrected.
                    this.combtniOptionDrpDown.Text = Resources.DefaultColPerPst;
                    this.combtniOptionDrpDown.Focus();
                }
            }
            catch
            {
                // The catch takes any exception from the conversion, so every non-numeric entry
                // gets this message and the same reset.
                MessageBox.Show(Resources.You_can_only_enter_number_in_text_box, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.combtniOptionDrpDown.Text = Resources.DefaultColPerPst;
                this.combtniOptionDrpDown.Focus();
            }
        }

        /// <summary>
        /// Splitting the PST by date: text changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void splitPstByDateTextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Separating mail by date: drop-down opened.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void separateMailByDateDropDown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Chooses separating mail by date.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void separateMailByDateDropDownClosed(object sender, EventArgs e)
        {
            // Separating mail by date is chosen when this drop-down closes, not when it opens.
            this.ExportType = Resources.Separate_Mail_Based_on_date;
            this.groupBox.Enabled = false;
        }

        /// <summary>
        /// Chooses multiple files.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void multipleDropDownClosed(object sender, EventArgs e)
        {
            // As in the other drop-down handlers, the mode is set on close and groupBox is
            // disabled.
            this.ExportType = Resources.Multiple;
            this.groupBox.Enabled = false;
        }

        /// <summary>
        /// Chooses discarding on date.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void discardOnDateDropDownClosed(object sender, EventArgs e)
        {
            // Discard On Date stores its own resource value. groupBox follows the same rule as the
            // other non-Export modes.
            this.ExportType = Resources.Discard_On_Date;
            this.groupBox.Enabled = false;
        }

        /// <summary>
        /// A drop-down closed; nothing to do.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void greater5_10DropDownClosed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Chooses separate folders.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void separateFoldersDropDownClosed(object sender, EventArgs e)
        {
            // Same result as separatecheckcheckedchanged, so both controls lead to the
            // Separate_Folders mode.
            this.ExportType = Resources.Separate_Folders;
            this.groupBox.Enabled = false;
        }

        /// <summary>
        /// Keeps one export option checked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void ExportData_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Items that are not OLVListItem are ignored, because RowObject is needed below.
            if (!(e.Item is OLVListItem lvi))
            {
                return;
            }
            // Unchecking a row is left alone, so the list can end up with no row checked until one
            // is checked or selected again.
            if (e.Item.Checked)
            {
                // Making the checked row the selected one keeps the check and the selection on the
                // same option.
                this.olvPropertyList.SelectedItem = lvi;
                // EnumerableToArray with true builds a new ArrayList of all row objects, so
                // removing the checked row here does not touch the list's own objects.
                var list = ObjectListView.EnumerableToArray(this.olvPropertyList.Objects, true);
                list.Remove(lvi.RowObject);
                // Every other row is unchecked, leaving at most one checked option.
                this.olvPropertyList.UncheckObjects(list);
            }            
        }
        private void ExportData_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a row checks it and unchecks the rest, mirroring ExportData_ItemChecked,
            // so the selection and the check stay on one option.
            OLVListItem lvi = this.olvPropertyList.SelectedItem;
            if(lvi != null)
            {
                lvi.Checked = true;
                var list = ObjectListView.EnumerableToArray(this.olvPropertyList.Objects, true);
                list.Remove(lvi.RowObject);
                this.olvPropertyList.UncheckObjects(list);
            }
            
            // With no row selected, ExportType keeps its previous value and groupBox is not
            // changed.
            object rowObject = this.olvPropertyList.SelectedObject;
            if(rowObject==null)
                return;
            // Every row is an ExportDataOption added in SaveData_Load, so the cast holds for rows
            // filled there.
            ExportDataOption dataOption = (ExportDataOption)rowObject;

            // Here ExportType holds lowercased option text, while the split handlers store
            // resource values unchanged. The Export test below matches only if Resources.Export
            // equals the lowercased text of the chosen option.
            this.ExportType = dataOption.ExportOption.ToLower();
            // An option whose lowercased text equals _7zSelection is exported using the
            // Separate_Folders mode.
            if(this.ExportType == Resources._7zSelection)
                this.ExportType = Resources.Separate_Folders;
            // The control in groupBox is enabled only when the chosen option maps to Export.
            if (this.ExportType == Resources.Export)
            {
                groupBox.Enabled = true;
            }
            else
            {
                groupBox.Enabled = false;
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, not from a finalizer, and only
            // if it was created.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            // The base Form then disposes its own child controls and releases its window handle.
            base.Dispose(disposing);
        }
    }
}
