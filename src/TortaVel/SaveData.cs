/*
 * A Windows Forms dialog that sets up an export from an archive source into a chosen folder. The
 * caller fills the public properties first: the source path, the product details used for message
 * titles, the folder and file lists, and the extractor. The user then picks a destination with
 * BrowserButton_Click and presses btaccelerateBtn. That click checks both paths and starts
 * LoadData on a BackgroundWorker. The helper methods answer questions during loading: whether a
 * tree path is checked, whether a date is in range, and which archive entries belong to a folder.
 * EraseDirectory does best-effort removal of a folder tree.
 */
using Aspose.Email;
using Aspose.Email.Storage.Pst;
using MRG.Controls.UI;
using BrightIdeasSoftware;
using SevenZip;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Linq;

namespace TortaVel
{
    public partial class SaveData : Form
    {
        /// <summary>
        /// Exposes the mytree field, not the chklstFolders control the dialog shows, so setting it
        /// only replaces that reference.
        /// </summary>
        public TreeView treeView
        {
            get { return this.mytree; }
            set { this.mytree = value; }
        }
        public string SoftwareAs
        {
            get { return this._softwareAs; }
            set { this._softwareAs = value; }
        }
        public string DestinationStoreName
        {
            get { return this._DestinationStoreName; }
            set { this._DestinationStoreName = value; }
        }
        /// <summary>
        /// btaccelerateBtn_Click reads this value, and a null or empty path stops the export with a
        /// message.
        /// </summary>
        public string SourceOLMPath
        {
            get { return this._SourceOLMPath; }
            set { this._SourceOLMPath = value; }
        }       
        /// <summary>
        /// IsFolderChecked reads this list, and while it is null no folder counts as checked.
        /// </summary>
        public List<clsFolderList> FolderList
        {
            get { return this._FolderList; }
            set { this._FolderList = value; }
        }
        /// <summary>
        /// Must be set before btaccelerateBtn is clicked, because every message box in that
        /// handler, including its catch block, takes its title from pd.pd_title.
        /// </summary>
        public Product pd
        {
            get { return this._pd; }
            set { this._pd = value; }
        }
        public List<OLMFolderInfo> olmfolderInfo
        {
            get { return this._olmfolderInfo; }
            set { this._olmfolderInfo = value; }
        }
        /// <summary>
        /// GetCurrentFolderFile enumerates this list directly, so it must be assigned before that
        /// method runs.
        /// </summary>
        public List<OLMFileInfo> olmfileInfo
        {
            get { return this._olmfileInfo; }
            set { this._olmfileInfo = value; }
        }
        public SevenZipExtractor zipfile
        {
            get { return this._zipFile; }
            set { this._zipFile = value; }
        }
        public List<sourceFileList> sourceFileListData
        {
            get { return this._sourceFileList; }
            set { this._sourceFileList = value; }
        }
        public string tempPath
        {
            get { return this._TempPath; }
            set { this._TempPath = value; }
        }
        #region [Global Variable]


        string selectedPath;
        Mime Mail;
        Thread unzipthread;
        ThreadStart Unzip;
        private PersonalStorage Newpst;
        private PersonalStorage Oldpst;
        private FolderInfo Newfolderinfo;
        int itemCount;
        string tempPath1;
        string _pstFileName;
        string currentFolder;
        int OLK_Count;
        int zipCnt;
        string fileDetails = "";
        string statusText;
        StreamWriter MsgFile;
        OlmToPstConverter OLMReader;
        RightExportItems PSTExport;
        /// <summary>
        /// Only BrowserButton_Click assigns this field, and btaccelerateBtn_Click refuses to start
        /// while it is null or empty.
        /// </summary>
        string savepath;
        string ExportType;
        TreeView mytree;
        string _softwareAs;
        string _DestinationStoreName;
        string _SourceOLMPath;
        List<clsFolderList> _FolderList;
        /// <summary>
        /// This flag is true only between MouseDown and MouseUp on the grip panel, and MouseMove
        /// moves the form only while it is set.
        /// </summary>
        bool cp;
        Point gripp2;
        Product _pd;
        /// <summary>
        /// Holds the cursor's offset inside the grip panel at MouseDown, which MouseMove subtracts
        /// from the screen position.
        /// </summary>
        Point lastLocation;
        /// <summary>
        /// CheckNodeChecked searches this list, and while it is empty every path reports unchecked.
        /// </summary>
        List<TreeNode> listNode = new List<TreeNode>();
        List<OLMFolderInfo> _olmfolderInfo;
        List<OLMFileInfo> _olmfileInfo;
        SevenZipExtractor _zipFile;
        List<sourceFileList> _sourceFileList;
        List<ExportDataOption> objExportDataOption = new List<ExportDataOption>();
        string _TempPath;
        #endregion

        #region [Controls]
        private IContainer components;
        private TextBox txtFolderPath;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private LinkLabel adMoreLink;
        private Button BrowserButton;
        private Button btaccelerateBtn;
        private Button CloseButton;
        private ProgressBar backgroundProgressBar;
        private Label lblTenInfo;
        private FolderBrowserDialog folderBrowserDialog;
        private LinkLabel PropertyLnk;
        private TreeView chklstFolders;
        private StatusStrip statusStrip1;
        private Panel panel1;
        private ImageList iFldProgIml;
        private RadioButton rAnLook;
        private RadioButton rAnPickup;
        private RadioButton rAnOpen;
        private RadioButton rAnClick;
        private RadioButton rAnErrror;
        private RadioButton rAnBlink;
        private LinkLabel chkBoxIgr;
        private RadioButton rAnBack;
        private RadioButton rAnNoTalk;
        private CheckBox IgnerHidentChk;
        private Label lblSelectdFldPath;
        private GroupBox groupBox3;
        private Label lblClickText;
        private ComboBox combtniOptionDrpDown;
        private CheckBox chkOpt;
        private GroupBox groupBox;
        private RadioButton rAnListen;
        private Panel pnlCnvtr;
        private LoadingCircle LoadingCircleControl2;
        private Label lblCnvtr;
        private GroupBox grpNotification;
        private CheckBox chkApplyDefaultMail;
        private Label lblDateTo;
        private Label lblDateFrom;
        private DateTimePicker dtpckrTo;
        private DateTimePicker dtpckrFrom;
        private FastObjectListView olvPropertyList;
        private OLVColumn olvColumn1;
        private OLVColumn olvColumn2;
        private Panel panel;
        private PictureBox pctLogo;
        private PictureBox pctLogo2;
        #endregion

        /// <summary>
        /// The fields are set before InitializeComponent, so designer-created handlers never see a
        /// null lastLocation or fileDetails.
        /// </summary>
        public SaveData()
        {
            selectedPath = "<default path>";
            fileDetails = "";
            lastLocation = new Point(0, 0);
            InitializeComponent();
        }

        #region [Move form with mouse]
        void GrippPnl_MouseDown(object sender, MouseEventArgs e)
        {
            cp = true;
            lastLocation = new Point(e.X, e.Y);
        }
        void GrippPnl_MouseUp(object sender, MouseEventArgs e)
        {
            cp = false;
        }
        void GrippPnl_MouseMove(object sender, MouseEventArgs e)
        {
            if (cp)
            {
                Point currentScreenPos = PointToScreen(e.Location);
                // Subtracting the grab offset keeps the grabbed point under the cursor, so a
                // screen position of (300,200) with lastLocation (10,5) puts the form at
                // (290,195).
                Location = new Point(currentScreenPos.X - lastLocation.X, currentScreenPos.Y - lastLocation.Y);
            }
        }
        #endregion
        /// <summary>
        /// The chosen folder becomes the path the export writes to and is shown in txtFolderPath.
        /// Cancelling keeps the previous choice.
        /// </summary>
        private void BrowserButton_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                savepath = folderBrowserDialog.SelectedPath;
                txtFolderPath.Text = savepath;
            }
        }
        // The designer wires these; nothing in the dialog gives them any work.
        private void groupBox1_Enter(object sender, EventArgs e) { }
        private void rAnLook_CheckedChanged(object sender, EventArgs e) { }
        private void rAnPickup_CheckedChanged(object sender, EventArgs e) { }
        private void rAnOpen_CheckedChanged(object sender, EventArgs e) { }
        private void rAnClick_CheckedChanged(object sender, EventArgs e) { }
        private void rAnErrror_CheckedChanged(object sender, EventArgs e) { }
        private void rAnBlink_CheckedChanged(object sender, EventArgs e) { }
        private void rAnBack_CheckedChanged(object sender, EventArgs e) { }
        private void rAnNoTalk_CheckedChanged(object sender, EventArgs e) { }
        private void rAnListen_CheckedChanged(object sender, EventArgs e) { }
        private void lblTenInfo_Click(object sender, EventArgs e) { }
        /// <summary>
        /// Returns true when a COM type can be resolved from a ProgID. If the first lookup fails,
        /// it reads subkey names under a current-user registry key and may retry with a versioned
        /// ProgID. Every exception is swallowed, so the method never throws and the result is just
        /// whether type ended non-null.
        /// </summary>
        private bool getOutLookVersion()
        {
            Type type = null;
            try
            {
                type = Type.GetTypeFromProgID("<ProgID>", false);
                if (type == null)
                {
                    RegistryKey registryKey = null;
                    try
                    {
                        registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("<registry key>", false);
                        if (registryKey != null)
                        {
                            double num = 0.0;
                            double num2 = 0.0;
                            string[] subKeyNames = registryKey.GetSubKeyNames();
                            for (int i = 0; i < subKeyNames.Length; i++)
                            {
                                if (num2 > num)
                                {
                                    num = num2;
                                }
                            }
                            // The key is closed here on the normal path, and the catch below
                            // closes it when reading the subkeys throws.
                            registryKey.Close();
                            // A num still at 0.0 means no version number was found, so the
                            // versioned lookup is skipped and type stays null.
                            if (num != 0.0)
                            {
                                // num.ToString() formats with the current culture, and the Replace
                                // then runs on that text.
                                type = Type.GetTypeFromProgID("<ProgID prefix>" + num.ToString().Replace("<old value>", "<new value>"), false);
                            }
                        }
                    }
                    catch
                    {
                        if (registryKey != null)
                        {
                            registryKey.Close();
                        }
                    }
                }
            }
            catch
            {
            }
            return type != null;
        }
        /// <summary>
        /// The button's caption decides the action. With the export caption it validates both paths
        /// and starts loading in the background; with any other caption the same click closes the
        /// form.
        /// </summary>
        private void btaccelerateBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // OLK_Count is reset on every click, before validation, so a rejected click also
                // clears it.
                OLK_Count = 0;
                // A null or empty source file or no chosen destination stops loading here with a
                // message. Nothing is converted and the form stays open.
                if (_SourceOLMPath == "" || _SourceOLMPath == null || string.IsNullOrEmpty(savepath))
                {
                    System.Windows.Forms.MessageBox.Show("<missing selection message>", pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Hand);                    
                    return;
                }
                if (btaccelerateBtn.Text == "<export caption>")
                {
                    // Editions other than the named one get an informational notice, but loading
                    // still starts right after it is dismissed.
                    if (SoftwareAs != "<edition>")
                    {
                        System.Windows.Forms.MessageBox.Show("<edition message>", pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    try
                    {
                        // LoadData runs on a thread-pool thread through DoWork. No progress or
                        // completion handlers are attached here, so the click handler returns at
                        // once.
                        BackgroundWorker backgroundWorker = new BackgroundWorker();
                        backgroundWorker.DoWork += new DoWorkEventHandler(LoadData);
                        backgroundWorker.RunWorkerAsync();
                        return;
                    }
                    catch (Exception)
                    {
                    }
                    return;
                }
                base.Close();
            }
            catch (Exception ex)
            {
                // An exception from validation or from starting the worker is shown using the
                // product title, and the form stays open.
                System.Windows.Forms.MessageBox.Show(ex.Message, pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Both bounds are inclusive, so an item stamped exactly on dt1 or dt2 passes the check.
        /// </summary>
        bool CheckDateSelect(DateTime chkDate, DateTime dt1, DateTime dt2)
        {
            // The time of day is compared too, so a dt2 set at midnight excludes later times on
            // that same day.
            return dt1 <= chkDate && chkDate <= dt2;
        }
        /// <summary>
        /// Does a linear search of listNode by FullPath, and the first node with that path decides
        /// the answer. A path that matches no node returns false.
        /// </summary>
        bool CheckNodeChecked(string fpath)
        {
            bool result = false;
            foreach (TreeNode treeNode in listNode)
            {
                if (treeNode.FullPath == fpath)
                {
                    if (treeNode.Checked)
                    {
                        result = true;
                        break;
                    }
                    result = false;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Sets Checked on every descendant, depth first. A leaf returns false, and a parent
        /// returns true only if a child does, so by induction the result is false for every node
        /// and the whole subtree is always visited.
        /// </summary>
        bool NodeCheckUnCheck(TreeNode node, bool check)
        {
            if (node.Nodes.Count == 0)
            {
                return false;
            }
            foreach (object obj in node.Nodes)
            {
                TreeNode treeNode = (TreeNode)obj;
                treeNode.Checked = check;
                if (this.NodeCheckUnCheck(treeNode, check))
                {
                    return true;
                }
            }
            return false;
        }
        private void chklstFolders_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Invoke runs synchronously, so update_Treeview_Box_Begin finishes before the cascade
            // starts and update_Treeview_Box_End runs only after it ends.
            this.chklstFolders.Invoke(new MethodInvoker(this.update_Treeview_Box_Begin));
            // Both branches pass on the clicked node's own state, so its descendants always end up
            // matching it.
            if (e.Node.Checked)
            {
                this.NodeCheckUnCheck(e.Node, true);
            }
            else
            {
                this.NodeCheckUnCheck(e.Node, false);
            }
            this.chklstFolders.Invoke(new MethodInvoker(this.update_Treeview_Box_End));
        }
        /// <summary>
        /// Collects the archive entries whose FolderPath equals folderPath exactly (case-sensitive)
        /// and whose lowercased FileName contains the file-type text, keeping list order. Returns
        /// an empty list when nothing matches.
        /// </summary>
        List<ArchiveFileInfo> GetCurrentFolderFile(string folderPath)
        {
            List<ArchiveFileInfo> list = new List<ArchiveFileInfo>();
            foreach (OLMFileInfo olmfileInfo in this.olmfileInfo)
            {
                if (folderPath == olmfileInfo.FolderPath && olmfileInfo.FileName.ToLower().Contains("<file type>"))
                {
                    list.Add(olmfileInfo.entry);
                }
            }
            return list;
        }
        /// <summary>
        /// Returns true only when some FolderList entry has the same FullPath and its node is
        /// checked. Unlike CheckNodeChecked, an unchecked match does not end the search, so a later
        /// checked duplicate still counts.
        /// </summary>
        bool IsFolderChecked(TreeNode treeNode)
        {
            bool result = false;
            if (this.FolderList != null)
            {
                foreach (clsFolderList clsFolderList in this.FolderList)
                {
                    if (treeNode.FullPath == clsFolderList.TreeNode.FullPath && clsFolderList.TreeNode.Checked)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Deletes the files, then the subfolders when recursive is set, then the folder itself,
        /// swallowing each failure. It returns false only when the folder does not exist or an
        /// unexpected exception escapes. Otherwise it returns true even if some items could not be
        /// deleted.
        /// </summary>
        public static bool EraseDirectory(string folderPath, bool recursive)
        {
            try
            {
                if (!Directory.Exists(folderPath))
                {
                    return false;
                }
                try
                {
                    foreach (string path in Directory.GetFiles(folderPath))
                    {
                        try
                        {
                            File.Delete(path);
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
                // Without recursive, subfolders remain, so a folder that still has them is not
                // removed by Directory.Delete below, and that failure is swallowed.
                if (recursive)
                {
                    try
                    {
                        foreach (string path2 in Directory.GetDirectories(folderPath))
                        {
                            try
                            {
                                // The nested call's return value is ignored, so a subfolder that
                                // could not be fully deleted does not change the caller's result.
                                EraseDirectory(path2, recursive);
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
                try
                {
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
    }
}
