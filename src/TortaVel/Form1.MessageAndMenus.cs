/*
 * Shows one selected archive message in the main form and handles the form's menu and button
 * clicks. ShowMessageItem has olmReader parse an archive entry. It then fills the header labels,
 * copies each attachment into the temp folder and lists it with an icon, and writes the body to a
 * temp file that webBrowser1 loads. The menu handlers open modal child forms and pass each the
 * form's shared state: tempPath, treeView1, the loaded source archive list, the OLM file and
 * folder info and the extractor. The Office 365 and Gmail handlers return until treeView1 has a
 * node, which btnOpenFile_Click adds for each loaded archive.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Text;  
using System.Security.Cryptography;
namespace TortaVel
{
    public partial class Form1 : Form
    {
        #region "Node Clicked"
        /// <summary>
        /// Fills the viewer only when the parsed message type equals one encoded value. For any
        /// other type, the list view is still cleared and the temp subfolder still erased, but the
        /// labels and browser keep showing the previous message.
        /// </summary>
        private void ShowMessageItem(clsMessageHeader _mheader)
        {
            SevenZip.ArchiveFileInfo TempFile = _mheader.entry;

                    // The reader is given olmfileInfo before every parse, so GetOlmMessages reads
                    // the entry against the current file info.
                    olmReader.SetFileInfo(olmfileInfo);
                    OLMMessageInfo messageinfo = olmReader.GetOlmMessages(TempFile, TempFile.FileName);

                    //Clear the List View
                    listView1.Items.Clear();

                    // This runs before the type check, so it happens for every message clicked,
                    // whether or not the message is then shown.
                    EraseDirectory(tempPath + EncodedStrings.Decode(19946), true);

                    if (messageinfo.messagetype == EncodedStrings.Decode(4400))
                    {
                        //Header Panel
                        label7.Text = olmReader.GetEmailAddress(messageinfo.MessageInfo.FromEmailAddress);
                        // Address fields go through GetEmailAddress, the subject through GetText
                        // and the received time through GetDateTime, whose result is shown with
                        // its default ToString text.
                        label8.Text = olmReader.GetText(messageinfo.MessageInfo.Subject);
                        label9.Text = olmReader.GetEmailAddress(messageinfo.MessageInfo.ToEmailAddress);
                        label10.Text = olmReader.GetEmailAddress(messageinfo.MessageInfo.CcEmailAddress);
                        label11.Text = olmReader.GetDateTime(messageinfo.MessageInfo.ReceivedTime).ToString();
                        //Header Panel End

                        //Body Content with attachments
                        if (_mheader.Att)
                        {
                            // An exception from reading, copying or listing attachments ends the
                            // loop here, so later attachments are not listed, but the body below
                            // is still written.
                            try
                            {
                                if (messageinfo.MessageInfo.EmailAttachments.Count > 0)
                                {
                                    foreach (Attachments attibute in messageinfo.MessageInfo.EmailAttachments)
                                    {
                                        #region "file path creation"
                                        // Stays empty if no attribute matches the file-name key.
                                        // The item is then listed with empty text, and
                                        // Path.GetFileName("") gives an empty attachmentName, so
                                        // the copy path ends at the folder segment.
                                        string AttachmentFileName = "";

                                        // Attribute names are lower-cased before the comparison.
                                        // If several attributes match the file-name key, the value
                                        // of the last one wins.
                                        foreach (NodeAttibute file in attibute.Attachment)
                                        {
                                            if (file.Name.ToLower() == EncodedStrings.Decode(19986))
                                            {
                                                AttachmentFileName = file.Value;
                                            }
                                            else if (file.Name.ToLower() == EncodedStrings.Decode(20024))
                                            {
                                                olmReader.GetText(file.Value);
                                            }
                                        }

                                        // Keeps only the text after the last directory separator,
                                        // e.g. "a/b/report.pdf" becomes "report.pdf"; the bare "."
                                        // and ".." names that survive this step are skipped.
                                        string attachmentName = Path.GetFileName(AttachmentFileName);
                                        if (attachmentName == "." || attachmentName == "..")
                                        {
                                            continue;
                                        }

                                        // Built by plain concatenation rather than Path.Combine,
                                        // so every separator must come from tempPath or the
                                        // encoded segment.
                                        string file_path = tempPath + EncodedStrings.Decode(3966) + attachmentName;

                                        // The path returned by CopyAttachment replaces the one
                                        // built above, and the icon is taken from that returned
                                        // path.
                                        file_path = olmReader.CopyAttachment(attibute.FullPath, file_path);
                                        #endregion

                                        #region "List View Creation"

                                        // Invoke runs the add on the thread that created treeView1
                                        // when this code runs on another thread; otherwise the
                                        // item is added directly.
                                        if (treeView1.InvokeRequired)
                                        {
                                            treeView1.Invoke((MethodInvoker)delegate
                                            {

                                                // The item text is the full stored name, not the
                                                // shortened attachmentName, while the icon comes
                                                // from the copied file.
                                                listView1.Items.Add(AttachmentFileName, iconMan.AddFileIcon(file_path));

                                            });
                                        }
                                        else
                                        {
                                            listView1.Items.Add(AttachmentFileName, iconMan.AddFileIcon(file_path));
                                        }

                                        #endregion
                                    }
                                }
                            }
                            catch (Exception ex)
                            {

                            }
                        }
                        //Body Content with attachemnts End

                        string strFilePath ="";

                        // The HTML flag is checked first, then the rich-text flag. The rich-text
                        // branch and the fallback both write TextBody to the same encoded file
                        // name.
                        if (messageinfo.MessageInfo.HasHTML == EncodedStrings.Decode(19940))
                        {
                            strFilePath = tempPath + EncodedStrings.Decode(44078);

                            #region "Body Creation"
                            // Passing false overwrites the file, so each message shown replaces
                            // the previous body. Encoding.UTF8 writes a byte-order mark, unlike
                            // the plain constructor used in the other branches.
                            StreamWriter sw = new StreamWriter(strFilePath, false, Encoding.UTF8);
                            sw.Write(olmReader.GetText(messageinfo.MessageInfo.HTMLBody));
                            // Close flushes the writer before the browser is pointed at the file,
                            // so the page loads the full body.
                            sw.Close();
                            if (File.Exists(strFilePath))
                            {
                                // new Uri needs an absolute path here and throws on a relative
                                // one, so tempPath must be absolute.
                                webBrowser1.Url = new Uri(strFilePath);
                            }
                            #endregion
                        }
                        else if (messageinfo.MessageInfo.HasRichText == EncodedStrings.Decode(19940))
                        {
                            // The rich-text case writes TextBody, not a separate rich-text field,
                            // with the default UTF-8 writer.
                            strFilePath = tempPath + EncodedStrings.Decode(47810);
                            #region "Body Creation"
                            StreamWriter sw = new StreamWriter(strFilePath);
                            sw.Write(olmReader.GetText(messageinfo.MessageInfo.TextBody));
                            sw.Close();
                            if (File.Exists(strFilePath))
                            {
                                webBrowser1.Url = new Uri(strFilePath);
                            }
                            #endregion
                        }
                        else
                        {
                            strFilePath = tempPath + EncodedStrings.Decode(47810);
                            #region "Body Creation"
                            StreamWriter sw = new StreamWriter(strFilePath);
                            sw.Write(olmReader.GetText(messageinfo.MessageInfo.TextBody));
                            sw.Close();
                            if (File.Exists(strFilePath))
                            {
                                webBrowser1.Url = new Uri(strFilePath);
                            }
                            #endregion
                        }
                    }
        
        }
        #endregion
        #region "All Event Handlers"

        /// <summary>
        /// The about, buy, support and help items each pass one URL field of pd to OpenUrl; several
        /// menu items share the same URL.
        /// </summary>
        private void aboutProductToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            OpenUrl(pd.pd_about_url);
        }

        /// <summary>
        /// svform_close is attached before ShowDialog, so it runs when the save dialog closes, and
        /// this handler is blocked until then.
        /// </summary>
        private void ShowSaveData(object sender, EventArgs e)
        {
            SaveData sv = new SaveData
            {
                Owner = this,
                tempPath = tempPath,
                treeView = treeView1,
                SoftwareAs = SoftwareAs,
                SourceOLMPath = SourceOLMPath,
                FolderList = FolderList,
                pd = pd,
                olmfolderInfo = olmfolderInfo,
                olmfileInfo = olmfileInfo,
                zipfile = extractor,
                sourceFileListData = sourceFileListData,
                DestinationStoreName = DestinationStoreName,
                StartPosition = FormStartPosition.CenterParent
            };
            sv.FormClosed += new FormClosedEventHandler(svform_close);
            sv.ShowDialog();
        }

        private void pdBuyURLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenUrl(pd.pd_buyurl);
        }

        private void ProductSupportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenUrl(pd.pd_support_url);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reuses the button handler, which reads neither its sender nor its arguments.
            btnOpenFile_Click(null, null);
        }

        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            // The dialog works on a copy of the loaded archives, so Cancel leaves them as they were.
            BrowseLoadDialog browseLoad = new BrowseLoadDialog();
            browseLoad.pd = pd;
            browseLoad.sourceFileListData = new List<sourceFileList>(sourceFileListData);
            browseLoad.ShowDialog(this);
            // Checked after the modal dialog returns; on cancel, sourceFileListData, the tree and
            // archiveLoaded are left unchanged.
            if (browseLoad.CancelProcess)
            {
                return;
            }
            // Whatever list the dialog holds now replaces the form's own list.
            sourceFileListData = browseLoad.sourceFileListData;
            foreach (sourceFileList source in sourceFileListData)
            {
                // Archives loaded before keep their extractor; each new one gets its own temp folder
                // under the dialog's path and is read by the OLM reader.
                if (source.zipfile == null)
                {
                    // Example: a dialog tempPath of "C:\Tmp" and a FilePath of "D:\mail\box.olm"
                    // give "C:\Tmp\box". Two archives with the same base name map to one folder,
                    // and CreateDirectory does nothing when the folder already exists.
                    source.tempPath = Path.Combine(browseLoad.tempPath, Path.GetFileNameWithoutExtension(source.FilePath));
                    Directory.CreateDirectory(source.tempPath);
                    source.zipfile = new SevenZip.SevenZipExtractor(source.FilePath);
                    olmReader.ReadArchiveInfo(source);
                }
                // Each entry, including ones loaded before this call, is added as a root node
                // whose key and text are both its file path.
                treeView1.Nodes.Add(source.FilePath, source.FilePath);
            }
            selectFolderTreeView("mailbox");
            // From now on a selected folder is listed.
            archiveLoaded = true;
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The null sender and arguments are never read in ShowSaveData.
            ShowSaveData(null, null);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, where a handler can still cancel the close.
            Close();
        }

        private void aboutProductToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The registration form gets pd and lc, and its close also runs svform_close.
            Registration rgform = new Registration();
            rgform.StartPosition=FormStartPosition.CenterParent;
            rgform.pd = pd;
            rgform.lc = lc;
            rgform.FormClosed += svform_close;
            rgform.ShowDialog();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenUrl(pd.pd_about_url);
        }


        private void purchaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenUrl(pd.pd_buyurl);
        }

        private void mysupportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenUrl(pd.pd_helpurl);
        }
        /// <summary>
        /// Shows the login dialog modally with an encoded server value. login_close is attached
        /// before ShowDialog, so connecting_thread is already updated when this method returns.
        /// </summary>
        private void MyLoginInformration()
        {
            LoginOffice365 loginoffice365 = null;
            if (loginoffice365 == null)
            {
                loginoffice365 = new LoginOffice365();
                loginoffice365.Owner = this;
                loginoffice365.SERVER = EncodedStrings.Decode(6738);
                loginoffice365.StartPosition = FormStartPosition.CenterScreen;
                loginoffice365.FormClosed += new FormClosedEventHandler(login_close);
                loginoffice365.ShowDialog();
            }
        }
        private void myOffice365_Click(object sender, EventArgs e)
        {
            // Returns until an archive has added a node to the tree.
            if (treeView1.Nodes.Count == 0)
            {
                return;
            }

            // connecting_thread becomes true only in login_close, so the login dialog is shown
            // until a login has left a service.
            if (!connecting_thread)
            {
                MyLoginInformration();
            }

            // This second check is needed because the login dialog may have been cancelled or refused,
            // and then login_close leaves the flag unset. In that case the Office 365 form is not
            // opened.
            if (!connecting_thread)
            {
                return;
            }
            // connecting_thread is always true at this point, and exchange_client is passed on as
            // exservices together with the user name and user type.
            Office365 office365 = new Office365()
            {
                Owner = this,
                tempPath = tempPath,
                treeView = treeView1,

                SoftwareAs = SoftwareAs,
                SourceOLMPath = this.SourceOLMPath,
                FolderList = FolderList,
                exservices = this.exchange_client,
                connecting_thread =connecting_thread,
                MailBoxList = MailBoxList,
                username = this.defaultusername,
                usertype = this.usertype,
                pd = pd,
                Plan = lc.Plan,
                olmfolderInfo = olmfolderInfo,
                olmfileInfo = olmfileInfo,
                zipfile = extractor,
                sourceFileListData = sourceFileListData,
                DestinationStoreName = DestinationStoreName,
                StartPosition = FormStartPosition.CenterParent
            };
            
            office365.FormClosed += new FormClosedEventHandler(svform_close);
            office365.ShowDialog();
        }


        /// <summary>
        /// This runs on every close of the login dialog, and it sets the flag that lets
        /// myOffice365_Click continue only when the login left a service.
        /// </summary>
        private void login_close(object sender, EventArgs e)
        {
            // A flag set by an earlier login goes back to false if exchange_client is null by the
            // time this dialog closes.
            connecting_thread = exchange_client != null;
        }

        private void objectListView1_SelectionChanged(object sender, EventArgs e)
        {
            // Set on every selection change and not cleared in this handler.
            GridSelectFlage = true;
        }

        private void exit_wind(object sender, FormClosingEventArgs e)
        {
            // Answering No cancels the close; answering Yes lets it go on.
            if (MessageBox.Show("Do you want to close this application?", pd.pd_title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }
        private void objectListView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        private void myexporttoollstrip_Click(object sender, EventArgs e)
        {
            // The export form opens only when lvdata has items. It gets the list view itself, the
            // current folder class and the selected folder.
            if (lvdata.Items.Count != 0)
            {
                RightExportItems rtea = new RightExportItems()
                {
                    Owner = this,
                    tempPath = tempPath,
                    folderClass = _folderclass,
                    SoftwareAs = SoftwareAs,
                    OLMFilePath = this.SourceOLMPath,
                    objectListView1 = this.lvdata,
                    FileList = gl_archieFileInfo,
                    pd = pd,
                    SelectedFolder = _selectedfolder,
                    olmfolderInfo = olmfolderInfo,
                    olmfileInfo = olmfileInfo,
                    zipfile = extractor,
                    DestinationStoreName = DestinationStoreName,
                    StartPosition = FormStartPosition.CenterScreen
                };
                rtea.FormClosed += new FormClosedEventHandler(rightmenukeyclick_close);
                rtea.ShowDialog();
            }
        }
        private void mnuMigrateGMail_click(object sender, EventArgs e)
        {
            // Like the Office 365 handler, this returns until the tree has a node. Unlike it, no
            // login step or connection flag is involved.
            if (treeView1.Nodes.Count == 0)
            {
                return;
            }
            GMailMigration gmailmigration = new GMailMigration()
            {
                Owner = this,
                tempPath = tempPath,
                treeView = treeView1,
                SoftwareAs = SoftwareAs,
                SourceOLMPath = this.SourceOLMPath,
                FolderList = FolderList,
                pd = pd,
                Plan = lc.Plan,
                olmfolderInfo = olmfolderInfo,
                olmfileInfo = olmfileInfo,
                zipfile = extractor,
                sourceFileListData = sourceFileListData,
                DestinationStoreName = DestinationStoreName,
                StartPosition = FormStartPosition.CenterParent
            };
            gmailmigration.FormClosed += new FormClosedEventHandler(svform_close);
            gmailmigration.ShowDialog();
        }
        private void MnuAboutClick(object sender, ToolStripItemClickedEventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Disposes the component container only when disposing is true and the container exists.
        /// The base Form Dispose is always called, and it is the only step taken when disposing is
        /// false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
