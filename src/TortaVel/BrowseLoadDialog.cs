/*
 * Lets the user build a list of OLM files and choose an output folder before a conversion starts.
 * Files come from a single-file picker, from the top level of a chosen folder, or through a
 * recursive folder scan. Each file becomes a sourceFileList entry in sourceFileListData, the
 * shared list behind the FastObjectListView, and handlers usually rebuild the view from that list
 * after changing it. The caller reads CancelProcess, sourceFileListData and tempPath after the
 * form closes; CancelProcess becomes false only when Start is pressed with at least one file
 * listed. Dragging either panel moves the borderless-looking form through two user32 calls.
 */
using BrightIdeasSoftware;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace TortaVel
{
    public class BrowseLoadDialog : Form
    {
        /// <summary>
        /// Win32 message for a left-button press in the non-client area; paired with HT_CAPTION it
        /// tells Windows the press hit the caption.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        /// <summary>
        /// Imported from user32 for the panel drag handlers: ReleaseCapture ends the control's
        /// mouse capture so the synthetic caption press can start a window move.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();

        private IContainer components;
        private Button btnBrowse;
        private Button btnchangepath;
        private TextBox txtInput;
        private Button btnSelect;
        private Label label2;
        private Button btnSearch;
        private Button btnClear;
        private Button btnmailBox;
        private FastObjectListView olvfilelist;
        private OLVColumn olvFilename;
        private OLVColumn olvPath;
        /// <summary>
        /// Backing field for CancelProcess; Load sets it to true, so any close other than a
        /// successful Start reads as cancelled.
        /// </summary>
        private bool xCancelProcess;
        private string x_OLMFilePath;
        private string xtempPath;
        private Product xpd;
        private List<sourceFileList> xsourceFileListData;
        private PictureBox pictureBox1;
        private Label label3;
        private Panel panel1;
        private Panel panel2;

        /// <summary>
        /// Read by the caller after the dialog closes: true after Load, cancel or the window close
        /// box, and false only after btnSelect_Click finds a non-empty list.
        /// </summary>
        public bool CancelProcess
        {
            get
            {
                return this.xCancelProcess;
            }
            set
            {
                this.xCancelProcess = value;
            }
        }

        /// <summary>
        /// Holds the last file picked in btnBrowse_Click, set even when that path was already in
        /// the list and so not added again.
        /// </summary>
        public string OLMFilePath
        {
            get
            {
                return this.x_OLMFilePath;
            }
            set
            {
                this.x_OLMFilePath = value;
            }
        }

        /// <summary>
        /// Output folder shown in txtInput. Load sets it to the temp path plus "OLMtoPST";
        /// GetTempPath ends with a separator, so "C:\Temp\" becomes "C:\Temp\OLMtoPST". A folder
        /// picked by Change Path replaces it, and only the default folder is created here.
        /// </summary>
        public string tempPath
        {
            get
            {
                return this.xtempPath;
            }
            set
            {
                this.xtempPath = value;
            }
        }

        /// <summary>
        /// Used here only for the title of the empty-list message in btnSelect_Click, so it must be
        /// set before Start can be pressed on an empty list.
        /// </summary>
        public Product pd
        {
            get
            {
                return this.xpd;
            }
            set
            {
                this.xpd = value;
            }
        }

        /// <summary>
        /// The shared list of chosen files. Every add path writes here, and the list view shows
        /// these objects by their FileName and FilePath properties.
        /// </summary>
        public List<sourceFileList> sourceFileListData
        {
            get
            {
                return this.xsourceFileListData;
            }
            set
            {
                this.xsourceFileListData = value;
            }
        }

        /// <summary>
        /// Starts with an empty list. A caller may assign its own list before showing the form, and
        /// Load then puts those entries in the view.
        /// </summary>
        public BrowseLoadDialog()
        {
            this.InitializeComponent();
            this.sourceFileListData = new List<sourceFileList>();
        }

        /// <summary>
        /// Any exception while adding is swallowed. The view is rebuilt from the list even when the
        /// dialog is cancelled, which leaves it unchanged in content.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "OLM Files(*.olm)|*.olm";
            openFileDialog.Title = "Browse OLM File(s)";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.OLMFilePath = openFileDialog.FileName;
                try
                {
                    string fileName = openFileDialog.FileName;
                    // Duplicate check by exact path string, so picking the same file twice keeps
                    // one entry.
                    if (!this.IsPathExists(fileName))
                    {
                        string str1 = Path.GetFileName(fileName);
                        string name = str1.ToLower();
                        // The display name is the lower-cased file name with every ".olm" removed.
                        // For example, "Mail.OLM" becomes "mail".
                        string str2 = name.Replace(".olm", "");
                        this.sourceFileListData.Add(new sourceFileList()
                            {
                                FilePath = fileName,
                                FileName = str2
                            });
                    }
                }
                catch
                {
                }
            }
            // Clearing before re-adding the whole list keeps each entry in the view once.
            this.olvfilelist.ClearObjects();
            this.olvfilelist.AddObjects(this.sourceFileListData);
        }

        /// <summary>
        /// Changes only the output folder; the file list is untouched.
        /// </summary>
        private void btnchangepath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                this.tempPath = folderBrowserDialog.SelectedPath;
                this.txtInput.Text = this.tempPath;
            }
        }

        /// <summary>
        /// Marks the run as cancelled before closing, so the caller can tell this close from Start.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.CancelProcess = true;
            this.Close();
        }

        /// <summary>
        /// Refuses to close on an empty list; otherwise clears CancelProcess so the caller proceeds
        /// with sourceFileListData and tempPath.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (this.sourceFileListData.Count == 0)
                MessageBox.Show("No OLM file. Please add a file!", this.pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else
            {
                this.CancelProcess = false;
                this.Close();
            }
        }

        private void BrowseLoadDialog_Load(object sender, EventArgs e)
        {
            this.tempPath = Path.GetTempPath() + "OLMtoPST";
            this.txtInput.Text = this.tempPath;
            // CreateDirectory does nothing if the folder already exists, so reopening the dialog
            // does not fail.
            Directory.CreateDirectory(this.tempPath);
            this.CancelProcess = true;
            // Covers a caller that assigned null to sourceFileListData; a non-null list supplied
            // beforehand is shown right away.
            if (this.sourceFileListData == null)
                this.sourceFileListData = new List<sourceFileList>();
            else
                this.olvfilelist.AddObjects(this.sourceFileListData);
        }

        /// <summary>
        /// Only the left button starts a drag; other buttons fall through to normal handling.
        /// </summary>
        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            BrowseLoadDialog.ReleaseCapture();
            // Releasing the mouse capture and then sending this message makes Windows treat the
            // press as a click on the title bar, so dragging the panel moves the whole form.
            BrowseLoadDialog.SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
        }

        /// <summary>
        /// Same drag behaviour for the lower panel, so either strip can move the form.
        /// </summary>
        private void panel2_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            BrowseLoadDialog.ReleaseCapture();
            BrowseLoadDialog.SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
        }

        /// <summary>
        /// Scans only the top level of folderPath for ".olm" files and skips paths already in the
        /// list. Any exception, including an unreadable folder, is swallowed, so nothing is added
        /// and no message is shown.
        /// </summary>
        private void FetchFilesFromFolder(string folderPath)
        {
            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(folderPath);
                foreach (FileInfo file in directoryInfo.GetFiles())
                {
                    if (file.Extension.ToLower() == ".olm" )
                    {
                        try
                        {
                            string fullName = file.FullName;
                            string lower = file.Name;
                            string name = lower.ToLower();
                            name = name.Replace(".olm", "");
                            long length = file.Length;
                            if (!this.IsPathExists(fullName))
                            {
                                sourceFileList _sourceFileList = new sourceFileList();
                                _sourceFileList.FilePath = fullName;
                                _sourceFileList.FileName = name;
                                this.sourceFileListData.Add(_sourceFileList);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Linear scan with case-sensitive ordinal string equality, so "C:\a.olm" and "c:\A.olm"
        /// count as different paths.
        /// </summary>
        private bool IsPathExists(string filePath)
        {
            bool flag = false;
            foreach (sourceFileList sourceFileList in this.sourceFileListData)
            {
                if (sourceFileList.FilePath == filePath)
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Walks subfolders recursively. When folderPath has subfolders, the top-level files of
        /// each subfolder are added and that subfolder is then scanned in turn. Only a folder with
        /// no subfolders has its own files scanned, in the else branch. Entries are added without
        /// the IsPathExists check.
        /// </summary>
        private void FetchFilesFromFolderDeep(string folderPath)
        {
            try
            {
                string[] directories = Directory.GetDirectories(folderPath);
                if (directories.Length != 0)
                {
                    foreach (string str in directories)
                    {
                        try
                        {
                            // Text after the last backslash, e.g. "C:\Mail\Archive" gives
                            // "Archive".
                            string folderName = str.Substring(str.LastIndexOf('\\') + 1, str.Length - str.LastIndexOf('\\') - 1);
                            DirectoryInfo directoryInfo = new DirectoryInfo(str);
                            foreach (FileInfo file in directoryInfo.GetFiles())
                            {
                                if (file.Extension.ToLower() == ".olm")
                                {
                                    try
                                    {
                                        BrowseLoadDialog.FileAddInvoker invoker = new BrowseLoadDialog.FileAddInvoker();
                                        invoker.Owner = this;
                                        string fullName = file.FullName;
                                        string name = file.Name;
                                        string lower1 = name.ToLower();
                                        lower1 = lower1.Replace(".olm", "");
                                        long length = file.Length;
                                        invoker.FileItem = new sourceFileList();
                                        invoker.FileItem.FilePath = fullName;
                                        invoker.FileItem.FileName = lower1;
                                        // The list view may only be touched on the thread that
                                        // created it, so a call from another thread is marshalled
                                        // through FileAddInvoker.AddToList; both branches add to
                                        // the view, add to the list and refresh the row.
                                        if (this.InvokeRequired)
                                            this.Invoke(new MethodInvoker(invoker.AddToList));
                                        else
                                        {
                                            this.olvfilelist.AddObject(invoker.FileItem);
                                            this.sourceFileListData.Add(invoker.FileItem);
                                            this.olvfilelist.RefreshObject(invoker.FileItem);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            // A failure deeper in the tree is shown in a message box and the loop
                            // moves on to the next sibling folder. An access error on this
                            // subfolder itself is caught by the enclosing
                            // UnauthorizedAccessException handler.
                            try
                            {
                                this.FetchFilesFromFolderDeep(str);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "Error Loading File(s) From Subfolder", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                        catch (UnauthorizedAccessException)
                        {
                        }
                    }
                }
                else
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(folderPath);
                    foreach (FileInfo file in directoryInfo.GetFiles())
                    {
                        if (file.Extension.ToLower() == ".olm")
                        {
                            try
                            {
                                string fullName = file.FullName;
                                string lower = file.Name;
                                string name = lower.ToLower();
                                name = name.Replace(".olm", "");
                                long length = file.Length;
                                sourceFileList _sourceFileList = new sourceFileList();
                                _sourceFileList.FilePath = fullName;
                                _sourceFileList.FileName = name;
                                this.sourceFileListData.Add(_sourceFileList);
                                this.olvfilelist.AddObjects(this.sourceFileListData);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>
        /// Add Folder takes only .olm files directly in the chosen folder. The view is cleared and
        /// then refilled from the whole list, so earlier entries stay and paths already listed are
        /// skipped.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                string selectedPath = folderBrowserDialog.SelectedPath;
                if (Directory.Exists(selectedPath))
                {
                    try
                    {
                        this.olvfilelist.ClearObjects();
                        this.FetchFilesFromFolder(selectedPath);
                        this.olvfilelist.AddObjects(this.sourceFileListData);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error Loading File(s) From Subfolder", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }

        /// <summary>
        /// Assigns a new list instead of emptying the old one, so a list object the caller handed
        /// in earlier keeps its items. Both Clear List and Clear All are wired to this handler.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            this.olvfilelist.ClearObjects();
            this.sourceFileListData = new List<sourceFileList>();
        }

        /// <summary>
        /// Standard form disposal: components is disposed only when disposing from code and only if
        /// it was created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The two OLVColumns read the FileName and FilePath properties through
        /// AspectName, and the path column fills the remaining width. The list view runs in virtual
        /// mode, as FastObjectListView requires. The Load handler is attached here, so the default
        /// output folder is set only once the form is shown.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(BrowseLoadDialog));
            this.btnBrowse = new Button();
            this.btnchangepath = new Button();
            this.txtInput = new TextBox();
            this.btnSelect = new Button();
            this.label2 = new Label();
            this.btnSearch = new Button();
            this.btnClear = new Button();
            this.btnmailBox = new Button();
            this.olvfilelist = new FastObjectListView();
            this.olvFilename = new OLVColumn();
            this.olvPath = new OLVColumn();
            this.panel1 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.label3 = new Label();
            this.panel2 = new Panel();
            ((ISupportInitialize)this.olvfilelist).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            this.btnBrowse.BackColor = Color.White;
            this.btnBrowse.FlatStyle = FlatStyle.Flat;
            this.btnBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.btnBrowse.ForeColor = Color.Black;
            this.btnBrowse.Image = (Image)componentResourceManager.GetObject("btnBrowse.Image");
            this.btnBrowse.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnBrowse.Location = new System.Drawing.Point(499, 6);
            this.btnBrowse.Margin = new Padding(2, 3, 2, 3);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(103, 27);
            this.btnBrowse.TabIndex = 15;
            this.btnBrowse.Text = "Add File";
            this.btnBrowse.TextAlign = ContentAlignment.MiddleLeft;
            this.btnBrowse.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            this.btnchangepath.BackColor = Color.White;
            this.btnchangepath.FlatStyle = FlatStyle.Flat;
            this.btnchangepath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.btnchangepath.ForeColor = Color.Black;
            this.btnchangepath.Image = (Image)componentResourceManager.GetObject("btnchangepath.Image");
            this.btnchangepath.Location = new System.Drawing.Point(511, 32);
            this.btnchangepath.Margin = new Padding(2, 3, 2, 3);
            this.btnchangepath.Name = "btnchangepath";
            this.btnchangepath.Size = new System.Drawing.Size(113, 26);
            this.btnchangepath.TabIndex = 16;
            this.btnchangepath.Text = "Change Path";
            this.btnchangepath.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnchangepath.UseVisualStyleBackColor = false;
            this.btnchangepath.Click += new EventHandler(this.btnchangepath_Click);
            this.txtInput.BorderStyle = BorderStyle.FixedSingle;
            this.txtInput.Enabled = false;
            this.txtInput.Location = new System.Drawing.Point(15, 36);
            this.txtInput.Margin = new Padding(2, 3, 2, 3);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(490, 20);
            this.txtInput.TabIndex = 14;
            this.btnSelect.BackColor = Color.White;
            this.btnSelect.BackgroundImageLayout = ImageLayout.Center;
            this.btnSelect.FlatStyle = FlatStyle.Flat;
            this.btnSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.btnSelect.ForeColor = Color.Black;
            this.btnSelect.Image = (Image)componentResourceManager.GetObject("btnSelect.Image");
            this.btnSelect.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSelect.Location = new System.Drawing.Point(328, 60);
            this.btnSelect.Margin = new Padding(2, 3, 2, 3);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(94, 32);
            this.btnSelect.TabIndex = 18;
            this.btnSelect.Text = "Start";
            this.btnSelect.TextAlign = ContentAlignment.MiddleLeft;
            this.btnSelect.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSelect.UseVisualStyleBackColor = false;
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new System.Drawing.Point(12, 11);
            this.label2.Margin = new Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(152, 17);
            this.label2.TabIndex = 12;
            this.label2.Text = "Output Folder Path";
            this.btnSearch.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnSearch.BackColor = Color.White;
            this.btnSearch.BackgroundImageLayout = ImageLayout.None;
            this.btnSearch.FlatStyle = FlatStyle.Flat;
            this.btnSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.btnSearch.ForeColor = Color.Black;
            this.btnSearch.Image = (Image)componentResourceManager.GetObject("btnSearch.Image");
            this.btnSearch.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSearch.Location = new System.Drawing.Point(226, 60);
            this.btnSearch.Margin = new Padding(2, 3, 2, 3);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(96, 31);
            this.btnSearch.TabIndex = 17;
            this.btnSearch.Text = "Add Folder";
            this.btnSearch.TextAlign = ContentAlignment.MiddleLeft;
            this.btnSearch.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            this.btnClear.BackColor = Color.White;
            this.btnClear.FlatStyle = FlatStyle.Flat;
            this.btnClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.btnClear.ForeColor = Color.Black;
            this.btnClear.Image = (Image)componentResourceManager.GetObject("btnClear.Image");
            this.btnClear.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnClear.Location = new System.Drawing.Point(500, 39);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 28);
            this.btnClear.TabIndex = 22;
            this.btnClear.Text = "Clear List";
            this.btnClear.TextAlign = ContentAlignment.MiddleLeft;
            this.btnClear.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            this.btnmailBox.BackColor = Color.White;
            this.btnmailBox.FlatStyle = FlatStyle.Flat;
            this.btnmailBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.btnmailBox.ForeColor = Color.Black;
            this.btnmailBox.Image = (Image)componentResourceManager.GetObject("btnmailBox.Image");
            this.btnmailBox.Location = new System.Drawing.Point(499, 73);
            this.btnmailBox.Name = "btnmailBox";
            this.btnmailBox.Size = new System.Drawing.Size(103, 27);
            this.btnmailBox.TabIndex = 23;
            this.btnmailBox.Text = "Clear All";
            this.btnmailBox.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnmailBox.UseVisualStyleBackColor = false;
            this.btnmailBox.Click += new EventHandler(this.btnClear_Click);
            ((ObjectListView)this.olvfilelist).AllColumns.Add(this.olvFilename);
            ((ObjectListView)this.olvfilelist).AllColumns.Add(this.olvPath);
            this.olvfilelist.AllowColumnReorder = true;
            this.olvfilelist.AllowDrop = true;
            ((ObjectListView)this.olvfilelist).CellEditUseWholeCell = false;
            ((ObjectListView)this.olvfilelist).Columns.AddRange(new ColumnHeader[2]
      {
        this.olvFilename,
        this.olvPath
      });
            this.olvfilelist.Cursor = Cursors.Default;
            this.olvfilelist.FullRowSelect = true;
            this.olvfilelist.GridLines = true;
            ((ObjectListView)this.olvfilelist).HeaderUsesThemes = true;
            ((ObjectListView)this.olvfilelist).HeaderWordWrap = true;
            this.olvfilelist.HideSelection = false;
            ((ObjectListView)this.olvfilelist).HighlightBackgroundColor = Color.Empty;
            ((ObjectListView)this.olvfilelist).HighlightForegroundColor = Color.Empty;
            ((ObjectListView)this.olvfilelist).IncludeColumnHeadersInCopy = true;
            this.olvfilelist.Location = new System.Drawing.Point(5, 6);
            this.olvfilelist.Name = "olvfilelist";
            ((ObjectListView)this.olvfilelist).ShowGroups = false;
            ((ObjectListView)this.olvfilelist).ShowImagesOnSubItems = true;
            this.olvfilelist.Size = new System.Drawing.Size(488, 249);
            this.olvfilelist.TabIndex = 28;
            this.olvfilelist.UseCompatibleStateImageBehavior = false;
            ((ObjectListView)this.olvfilelist).View = View.Details;
            this.olvfilelist.VirtualMode = true;
            this.olvFilename.AspectName = "FileName";
            this.olvFilename.Text = "OLM File Name";
            this.olvFilename.Width = 260;
            this.olvPath.AspectName = "FilePath";
            this.olvPath.FillsFreeSpace = true;
            this.olvPath.Text = "OLM File Path";
            this.olvPath.Width = 260;
            this.panel1.Controls.Add(this.olvfilelist);
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Controls.Add(this.btnmailBox);
            this.panel1.Controls.Add(this.btnBrowse);
            this.panel1.Location = new System.Drawing.Point(12, 117);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(612, 265);
            this.panel1.TabIndex = 29;
            this.pictureBox1.BackColor = Color.FromArgb(240, 240, 240);
            this.pictureBox1.Image = (Image)componentResourceManager.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new System.Drawing.Point(0, -9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(631, 80);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 32;
            this.pictureBox1.TabStop = false;
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new System.Drawing.Point(11, 87);
            this.label3.Margin = new Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(207, 15);
            this.label3.TabIndex = 33;
            this.label3.Text = "Please Select Files to Convert";
            this.panel2.BackColor = Color.FromArgb(240, 240, 240);
            this.panel2.Controls.Add(this.btnchangepath);
            this.panel2.Controls.Add(this.btnSearch);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.btnSelect);
            this.panel2.Controls.Add(this.txtInput);
            this.panel2.Location = new System.Drawing.Point(0, 395);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(631, 101);
            this.panel2.TabIndex = 34;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new System.Drawing.Size(630, 496);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BrowseLoadDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "OLM to PST (Velmora Tools) - Select File(s) & Folder";
            this.Load += new EventHandler(this.BrowseLoadDialog_Load);
            ((ISupportInitialize)this.olvfilelist).EndInit();
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Carries one file entry and its owning dialog so the add can be run later as a
        /// parameterless MethodInvoker on the UI thread.
        /// </summary>
        private sealed class FileAddInvoker
        {
            public sourceFileList FileItem;
            public BrowseLoadDialog Owner;

            /// <summary>
            /// Same three steps and order as the direct branch in FetchFilesFromFolderDeep: add to
            /// the view, append to the shared list, then refresh the row.
            /// </summary>
            internal void AddToList()
            {
                this.Owner.olvfilelist.AddObject(this.FileItem);
                this.Owner.sourceFileListData.Add(this.FileItem);
                this.Owner.olvfilelist.RefreshObject(this.FileItem);
            }
        }
    }
}
