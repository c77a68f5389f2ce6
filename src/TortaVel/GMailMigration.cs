/*
 * The Load handler builds the folder tree and links each clsFolderList to its node through the
 * folder's TreeNode property. That link is the only path from the check boxes back to the data.
 * The Migrate click reads the checks on the form's thread and hands a fixed list of folders to a
 * BackgroundWorker. The worker runs Migrate, which reports progress through ShowStatus by
 * marshalling onto the form's thread. The completion handler then shows the result or the error
 * and turns the controls back on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Security;
using MimeKit;
using SevenZip;

namespace TortaVel
{
    /// <summary>
    /// Gmail migration: shows the opened archives and their folders with check boxes and takes the
    /// Gmail address and its app password. Migrate reads the mail of each checked folder through
    /// OlmToPstConverter, turns it into a MIME message (the EML export path) and appends it over IMAP
    /// to the mailbox named after the folder, creating that mailbox when missing. The IMAP server is
    /// Gmail's (imap.gmail.com, port 993, SSL) unless the settings ImapHost / ImapPort (the program's
    /// .config, overridden by the environment variables IMAP_HOST / IMAP_PORT) name another; on any
    /// port but 993 TLS is used only when the server offers STARTTLS.
    /// Unactivated, at most 30 mails of each folder are migrated.
    /// </summary>
    public class GMailMigration : Form
    {
        public string tempPath { get; set; }
        public TreeView treeView { get; set; }
        /// <summary>
        /// Read only for the trial limit in Migrate; any value other than "excel", in any letter
        /// case, caps each folder at 30 mails.
        /// </summary>
        public string SoftwareAs { get; set; }
        public string SourceOLMPath { get; set; }
        public List<clsFolderList> FolderList { get; set; }
        public Product pd { get; set; }
        public string Plan { get; set; }
        public List<OLMFolderInfo> olmfolderInfo { get; set; }
        public List<OLMFileInfo> olmfileInfo { get; set; }
        public SevenZipExtractor zipfile { get; set; }
        /// <summary>
        /// Must be set before the form loads: Load builds the tree from it, and the Migrate click
        /// reads each entry's FilePath, FolderList and olmfolderInfo.
        /// </summary>
        public List<sourceFileList> sourceFileListData { get; set; }
        public string DestinationStoreName { get; set; }

        TreeView tvFolders;
        Label lblEmail;
        TextBox txtEmail;
        Label lblPassword;
        TextBox txtPassword;
        Button btnMigrate;
        Button btnClose;
        ProgressBar prBar;
        Label lblStatus;

        public GMailMigration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The environment variable wins over the .config entry, which wins over the default. For
        /// example, with IMAP_PORT unset and no ImapPort setting, the result is "993". A
        /// non-numeric port makes int.Parse in Migrate throw, and that ends up in the completion
        /// handler's error message.
        /// </summary>
        static string Setting(string environmentName, string settingName, string gmailValue)
        {
            return Environment.GetEnvironmentVariable(environmentName) ?? ConfigurationManager.AppSettings[settingName] ?? gmailValue;
        }

        /// <summary>One root per archive (its path), its folders beneath it by their tree path; all checked.</summary>
        void GMailMigration_Load(object sender, EventArgs e)
        {
            // Clearing first keeps a second Load from adding the archives twice.
            tvFolders.Nodes.Clear();
            foreach (sourceFileList source in sourceFileListData)
            {
                TreeNode root = tvFolders.Nodes.Add(source.FilePath, source.FilePath);
                if (source.FolderList != null)
                {
                    foreach (clsFolderList folder in source.FolderList)
                    {
                        TreeNode node = root;
                        // The archive path is removed from the folder's full path and the rest is
                        // split on backslashes. For example, "C:\a.olm\Inbox\Work" under
                        // "C:\a.olm" gives "Inbox" then "Work".
                        foreach (string part in folder.FullPath.Replace(source.FilePath, "").Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            // Nodes are keyed by their name, so folders that share a parent reuse
                            // the same node instead of creating duplicates.
                            node = node.Nodes.ContainsKey(part) ? node.Nodes[part] : node.Nodes.Add(part, part);
                        }
                        folder.TreeNode = node;
                    }
                }
                // This is done after the children exist, because setting Checked raises
                // AfterCheck, which cascades the check down to every folder node.
                root.Checked = true;
            }
            tvFolders.ExpandAll();
        }

        void tvFolders_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting a child's Checked raises AfterCheck again, so the change reaches every level
            // below. Unchecking a child never unchecks its parent.
            foreach (TreeNode node in e.Node.Nodes)
            {
                node.Checked = e.Node.Checked;
            }
        }

        /// <summary>Collects the checked folders here, on the form's thread, and migrates them on a worker.</summary>
        void btnMigrate_Click(object sender, EventArgs e)
        {
            if (txtEmail.Text.Trim() == "" || txtPassword.Text == "")
            {
                MessageBox.Show("Please enter the Gmail address and its app password.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            List<KeyValuePair<sourceFileList, OLMFolderInfo>> folders = new List<KeyValuePair<sourceFileList, OLMFolderInfo>>();
            foreach (sourceFileList source in sourceFileListData)
            {
                foreach (OLMFolderInfo folderInfo in source.olmfolderInfo)
                {
                    // The key is rebuilt as archive path plus tree path, matching what Load
                    // stripped off. Folders with no match or no node are left out.
                    clsFolderList folder = source.FolderList.Find(f => f.FullPath == source.FilePath + folderInfo.FolderTreePath);
                    if (folder != null && folder.TreeNode != null && folder.TreeNode.Checked)
                    {
                        folders.Add(new KeyValuePair<sourceFileList, OLMFolderInfo>(source, folderInfo));
                    }
                }
            }
            // Both are disabled for the whole run, so the checks can't change and a second
            // migration can't start until the worker completes.
            btnMigrate.Enabled = false;
            tvFolders.Enabled = false;
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += delegate(object s, DoWorkEventArgs args)
            {
                args.Result = Migrate(folders, txtEmail.Text.Trim(), txtPassword.Text);
            };
            worker.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs args)
            {
                // Exceptions from Migrate, such as a refused login or a bad port, arrive here as
                // args.Error and are shown with the error icon.
                string message = args.Error != null ? args.Error.Message : (string)args.Result;
                lblStatus.Text = message;
                prBar.Value = 0;
                btnMigrate.Enabled = true;
                tvFolders.Enabled = true;
                MessageBox.Show(message, Text, MessageBoxButtons.OK, args.Error != null ? MessageBoxIcon.Hand : MessageBoxIcon.Asterisk);
            };
            worker.RunWorkerAsync();
        }

        /// <summary>Appends the mail of the folders; returns the closing message. A refused login throws with the server's answer.</summary>
        string Migrate(List<KeyValuePair<sourceFileList, OLMFolderInfo>> folders, string email, string password)
        {
            int migrated = 0;
            using (ImapClient client = new ImapClient())
            {
                ShowStatus("Connecting ...", 0, 1);
                // SecureSocketOptions.Auto lets MailKit pick SSL or STARTTLS from the port and the
                // server's offer.
                client.Connect(Setting("IMAP_HOST", "ImapHost", "imap.gmail.com"), int.Parse(Setting("IMAP_PORT", "ImapPort", "993")), SecureSocketOptions.Auto);
                client.Authenticate(email, password);
                // One reader serves every folder. The four setters point it at the current pair's
                // archive before any of its items are read.
                OlmToPstConverter reader = new OlmToPstConverter();
                foreach (KeyValuePair<sourceFileList, OLMFolderInfo> pair in folders)
                {
                    sourceFileList source = pair.Key;
                    reader.SetTempPath(source.tempPath);
                    reader.SetFileInfo(source.olmfileInfo);
                    reader.SetFolderInfo(source.olmfolderInfo);
                    reader.SetExtractFile(source.zipfile);
                    // Only the last path segment names the mailbox. For example, "\Inbox\Work"
                    // gives "Work"; a path with no backslash is used whole, since LastIndexOf
                    // returns -1.
                    string folderName = pair.Value.FolderTreePath.Substring(pair.Value.FolderTreePath.LastIndexOf('\\') + 1);
                    List<OLMFileInfo> files = source.olmfileInfo.FindAll(f => f.FolderPath == pair.Value.FolderPath);
                    // The mailbox is opened or created only when the first mail arrives, so
                    // folders with no readable Email items leave no mailbox on the server.
                    IMailFolder mailbox = null;
                    int count = 0;
                    foreach (OLMFileInfo file in files)
                    {
                        OLMMessageInfo info;
                        try
                        {
                            info = reader.GetOlmMessages(file.entry, file.FileName);
                        }
                        catch (Exception)
                        {
                            // An item the reader can't read is skipped.
                            continue;
                        }
                        if (info.messagetype != "Email")
                        {
                            continue;
                        }
                        // Trial limit, as in the export and Office 365 forms.
                        if (SoftwareAs.ToLower() != "excel" && count > 29)
                        {
                            break;
                        }
                        if (mailbox == null)
                        {
                            mailbox = GetOrCreateMailbox(client, folderName);
                        }
                        // The Aspose message goes through a uniquely named temporary .eml file so
                        // that MimeKit can load it. The finally block deletes the file even when
                        // Append throws.
                        string eml = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".eml");
                        reader.MailMessageFromOLM(info).Save(eml, Aspose.Email.SaveOptions.DefaultEml);
                        try
                        {
                            mailbox.Append(MimeMessage.Load(eml));
                        }
                        finally
                        {
                            File.Delete(eml);
                        }
                        count++;
                        migrated++;
                        // The maximum is the folder's file count, including non-Email items, so
                        // the bar can stop short of full.
                        ShowStatus(folderName + " : " + count + " of " + files.Count + " mails", count, files.Count);
                    }
                }
                // This is reached only when every folder succeeds; on an exception the using block
                // disposes the client instead.
                client.Disconnect(true);
            }
            return migrated + " mails migrated to " + email + ".";
        }

        /// <summary>
        /// A missing mailbox makes GetFolder throw. The mailbox is then created as a mail folder
        /// under the root of the first personal namespace.
        /// </summary>
        static IMailFolder GetOrCreateMailbox(ImapClient client, string name)
        {
            try
            {
                return client.GetFolder(name);
            }
            catch (FolderNotFoundException)
            {
                return client.GetFolder(client.PersonalNamespaces[0]).Create(name, true);
            }
        }

        void ShowStatus(string text, int value, int maximum)
        {
            // Invoke blocks the worker until the form's thread has applied the update. Math.Min
            // stops Value from exceeding Maximum, which would throw.
            Invoke(new MethodInvoker(delegate
            {
                lblStatus.Text = text;
                prBar.Maximum = maximum;
                prBar.Value = Math.Min(value, maximum);
            }));
        }

        void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Pressing Esc triggers btnClose through CancelButton; Load is wired here, so the tree is
        /// built when the form is shown.
        /// </summary>
        void InitializeComponent()
        {
            this.tvFolders = new TreeView();
            this.lblEmail = new Label();
            this.txtEmail = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.btnMigrate = new Button();
            this.btnClose = new Button();
            this.prBar = new ProgressBar();
            this.lblStatus = new Label();
            this.SuspendLayout();
            this.tvFolders.CheckBoxes = true;
            this.tvFolders.HideSelection = false;
            this.tvFolders.Location = new Point(12, 12);
            this.tvFolders.Name = "tvFolders";
            this.tvFolders.Size = new Size(260, 300);
            this.tvFolders.AfterCheck += new TreeViewEventHandler(this.tvFolders_AfterCheck);
            this.lblEmail.Location = new Point(288, 15);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new Size(260, 18);
            this.lblEmail.Text = "Gmail address";
            this.txtEmail.Location = new Point(288, 36);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new Size(260, 20);
            this.lblPassword.Location = new Point(288, 68);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(260, 18);
            this.lblPassword.Text = "App password";
            this.txtPassword.Location = new Point(288, 89);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(260, 20);
            this.txtPassword.UseSystemPasswordChar = true;
            this.prBar.Location = new Point(288, 220);
            this.prBar.Name = "prBar";
            this.prBar.Size = new Size(260, 12);
            this.lblStatus.Location = new Point(288, 240);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(260, 36);
            this.btnMigrate.Location = new Point(382, 286);
            this.btnMigrate.Name = "btnMigrate";
            this.btnMigrate.Size = new Size(80, 26);
            this.btnMigrate.Text = "Migrate";
            this.btnMigrate.Click += new EventHandler(this.btnMigrate_Click);
            this.btnClose.Location = new Point(468, 286);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(80, 26);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(562, 326);
            this.Controls.Add(this.tvFolders);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.prBar);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnMigrate);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GMailMigration";
            this.ShowInTaskbar = false;
            this.Text = "Migrate to Gmail";
            this.Load += new EventHandler(this.GMailMigration_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
