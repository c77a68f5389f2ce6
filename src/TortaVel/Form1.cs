/*
 * Builds the main window of a mail-archive tool and, while the splash screen is showing, decides
 * whether the program runs activated. The constructor sets up controls and column image getters,
 * then LoadApplication runs software_activation on a background worker while the UI thread pumps
 * messages and waits. software_activation reads product details and a licence blob from the
 * current user's registry key. When the product details are missing it downloads them, or uses a
 * built-in document, and stores them back. The licence blob is decrypted, un-gzipped and parsed,
 * and its status, MD5 signature and product decide the result, which sets version_status and the
 * window title; the process-wide TLS settings are applied afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Aspose.Email.Storage.Pst;
using OutlookStyleControls;
using SevenZip;
using MRG.Controls.UI;
using BrightIdeasSoftware;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Win32;

namespace TortaVel
{
    /// <summary>
	/// Form1 Form
	/// </summary>
    public partial class Form1:System.Windows.Forms.Form
    {
        #region ::  Private Fields ::

        string defaultsubject;
        string activate_status;
        /// <summary>
        /// Status text shown in the title after the product name; software_activation and
        /// ActivationWorker_DoWork set it to "Activated Version" or "Unactivated Version".
        /// </summary>
        string version_status;
        string default_version_status;
        string lisense_status;
        string registered_verion;
        /// <summary>
        /// Raw text of the licsource registry value, the encoded licence blob that
        /// software_activation decrypts and decompresses; when it is empty no licence is checked at
        /// all.
        /// </summary>
        string trial_period;
        PersonalStorage pstFile;
        bool UnicodeProperty;
        string extfilename;
        string global_extract_directory;
        string legacyexchangedn;
        ImageList ImageListSm = new ImageList();
        ImageList ImageListMed = new ImageList();
        IconListManager iconMan;
        string toFolder;
        sourceFileList sourceFileData = new sourceFileList();
        public List<sourceFileList> sourceFileListData = new List<sourceFileList>();
        private List<SevenZip.ArchiveFileInfo> gl_archieFileInfo = new List<SevenZip.ArchiveFileInfo>();
        List<clsFolderList> FolderList = new List<clsFolderList>();
        clsFolderList selectedFolder;
        bool m_bFromKeyboard;
        Point _startPos;
        Point _lastPos = new Point(0, 0);
        FormWindowState _lastState = FormWindowState.Minimized;
        /// <summary>
        /// Product identifier from resources; it names the registry key and the download path, and
        /// every licence's pd element must equal it.
        /// </summary>
        string productID = Resources.ProductId;
        string Current_Registry;
        /// <summary>
        /// Product title taken from pd when ActivationWorker_DoWork runs on the UI thread; it is
        /// static, so every Form1 shares it.
        /// </summary>
        public static string PdName;
        /// <summary>
        /// Licence fields parsed by software_activation; only a STATUS of exactly "Trial" counts as
        /// activated.
        /// </summary>
        public Lisense lc = new Lisense();
        /// <summary>
        /// Product details such as title, version and support links, filled from the product XML in
        /// software_activation.
        /// </summary>
        public Product pd = new Product();
        bool bl_SearchQuery;
        string search_query;
        bool Searched;
        bool busy;

        private SevenZipExtractor extractor;
        public List<OLMFolderInfo> olmfolderInfo = new List<OLMFolderInfo>();
        public List<OLMFileInfo> olmfileInfo = new List<OLMFileInfo>();
        private List<clsMessageHeader> emailList = new List<clsMessageHeader>();
         MsgConverter msgConverter = new MsgConverter();
         /// <summary>
         /// Product XML text, read from the prddetails registry value or obtained through
         /// GetProductDetails.
         /// </summary>
         string current_registred_details = "";
         public ExchangeService exchange_client { get; set; }
         public string defaultusername { get; set; }
        OlmToPstConverter olmReader = new OlmToPstConverter();
        string tempPath;
        string SourceOLMPath;
        /// <summary>
        /// Source file name without folder or extension, e.g. a SourceOLMPath ending in mail.olm
        /// gives mail.
        /// </summary>
        string DestinationStoreName { get { return Path.GetFileNameWithoutExtension(SourceOLMPath); } }
        /// <summary>
        /// Set to "Excel" when activation succeeds, otherwise to the unactivated status text.
        /// </summary>
        string SoftwareAs = "";
        string selectedArchiveFolder = "";
        string _selectedfolder;
        string _folderclass;
        bool stopListing;
        bool g8t0Ts9kWP;
        bool archiveLoaded;
        bool GridSelectFlage;


         public List<string> MailBoxList = new List<string>();

        public string source_defaultusername { get; set; }
        public string source_usertype { get; set; }
        public bool source_connecting_thread { get; set; }
        public ExchangeService source_exchange_client { get; set; }
        public List<string> source_MailBoxList { get; set; }

        #endregion

        #region :: Controls ::

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private OutlookStyleControls.OutlookBar outlookBar1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private BrightIdeasSoftware.FastObjectListView lvdata;
        private BrightIdeasSoftware.OLVColumn olvColumn1;
        private BrightIdeasSoftware.OLVColumn attachmentColumn;
        private BrightIdeasSoftware.OLVColumn flagColumn;
        private BrightIdeasSoftware.OLVColumn olvColumn4;
        private BrightIdeasSoftware.OLVColumn olvColumn5;
        private BrightIdeasSoftware.OLVColumn olvColumn6;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Button button1;
        private MRG.Controls.UI.LoadingCircle loadingCircle1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.PictureBox pictureBox2;

        #endregion

        /// <summary>
        /// Win32 imports; with SetLastError set, the failure code after a zero handle or address
        /// can be read through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "LoadLibrary", SetLastError = true)]
        public static extern IntPtr LoadLibrary(string libraryName);

        [DllImport("kernel32", EntryPoint = "GetProcAddress", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hwnd, string procedureName);

        public string usertype = "creator";
         #region :: Constructors and Destructor ::
        public bool connecting_thread = false;

        /// <summary>
        /// Constructor of Form1.
        /// </summary>
        public Form1()
        {
            this.defaultsubject = "";
            this.activate_status = "";
            this.version_status = "Unactivated Version";
            this.default_version_status = "Unactivated Version";
            this.lisense_status = "";
            this.registered_verion = "";
            this.trial_period = "";
            this.extfilename = "";
            this.global_extract_directory = "";
            this.legacyexchangedn = "";
            this.ImageListSm = new ImageList();
            this.ImageListMed = new ImageList();
            // The icon manager wraps the two image lists created just above, so it has to be built
            // after them.
            this.iconMan = new IconListManager(this.ImageListSm, this.ImageListMed);
            this.toFolder = "";
            this.sourceFileData = new sourceFileList();
            this.sourceFileListData = new List<sourceFileList>();
            this.FolderList = new List<clsFolderList>();
            this._lastPos = new Point(0, 0);
            this._lastState = FormWindowState.Minimized;
            // Registry path under HKEY_CURRENT_USER, e.g. productID ABC gives Software\ABC; every
            // registry read and write in this form uses it.
            this.Current_Registry = "Software\\" + productID;
            this.lc = new Lisense();
            this.pd = new Product();
            this.olmfolderInfo = new List<OLMFolderInfo>();
            this.olmfileInfo = new List<OLMFileInfo>();
            
            this.msgConverter = new MsgConverter();
            this.current_registred_details = "";
            this.MailBoxList = new List<string>();
            this.usertype = "creator";


            this.connecting_thread = false;
            // The columns only exist after InitializeComponent, so InitializeColumnImages has to
            // follow it.
            InitializeComponent();
            InitializeColumnImages();


            Splasher.Status = "Almost Ready ......";
            // The UI thread sleeps five seconds with the splash status shown, so nothing responds
            // during that time.
            Thread.Sleep(5000);
            // Blocks until the activation check, which may include a network download, has
            // finished and the title is set, so the splash screen closes only after that.
            LoadApplication();
            Splasher.Status = "Almost Ready ......";
            Thread.Sleep(100);
            Splasher.Close();




            // Set after LoadApplication, so a download during the activation check uses the TLS
            // 1.1/1.2 setting chosen in DownloadString, while later connections also allow TLS
            // 1.0.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // Adds the certificate check only after the activation check, so any callback
            // DownloadString assigned is already in place when this one is appended.
            this.Run();


        }





 
        /// <summary>
        /// Because += appends to any callback DownloadString assigned, both run for each TLS
        /// handshake, and, as with any multicast delegate that returns a value, the last one's
        /// answer (ValidateServerCertificate) is the one used.
        /// </summary>
        public void Run()
        {
            // Hook up the Global callback
            ServicePointManager.ServerCertificateValidationCallback += ValidateServerCertificate;
        }

        /// <summary>
        /// Installed process-wide by Run, so it decides for later HttpWebRequest-based TLS
        /// connections; the message box appears on whichever thread performs the check.
        /// </summary>
        public static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // If the certificate is a valid, signed certificate, return true.
            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                return true;
            }
            // Otherwise the server is not bound; the user only decides whether to continue the
            // application, and the certificate is refused either way.
            if (MessageBox.Show("The certificate is not valid for the endpoint, in such cases binding of server is not possible.Do you still want to continue the application.", "Security", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// ImageKey sets each column's header icon, while ImageGetter picks a per-row icon from
        /// that row's clsMessageHeader.
        /// </summary>
        void InitializeColumnImages()
        {
            // Initialze Column Image List
            this.attachmentColumn.ImageKey = "Attachment.ico";
            this.flagColumn.ImageKey = "Flag.ico";

            this.attachmentColumn.ImageGetter = new ImageGetterDelegate(this.AttachmentImageGetter);
            this.flagColumn.ImageGetter = new ImageGetterDelegate(this.FlagImageGetter);

        }

        /// <summary>
        /// Each selected row is flipped on its own, so a selection of two checked rows and one
        /// unchecked row ends with two unchecked and one checked.
        /// </summary>
        void ToggleSelectedItemsChecked()
        {
            foreach (OLVListItem listViewItem in this.lvdata.SelectedItems)
            {
                listViewItem.Checked = !listViewItem.Checked;
            }
        }





        /// <summary>
        /// Returns the attachment icon key for headers with Att set, otherwise -1, which
        /// ObjectListView treats as no image.
        /// </summary>
        private object AttachmentImageGetter(object o)
        {
            // The cast sits outside the try, so a row object of another type throws to the caller;
            // a null row passes the cast and gets -1.
            clsMessageHeader clsMessageHeader = (clsMessageHeader)o;
            object result;
            try
            {
                if (clsMessageHeader == null)
                {
                    result = -1;
                }
                else
                {
                    if (clsMessageHeader.Att)
                    {
                        result = "Attachment.ico";
                    }
                    else
                    {
                        result = -1;
                    }
                }
            }
            catch
            {
                // An exception while reading Att also yields no image rather than reaching the
                // list view.
                result = -1;
            }
            return result;
        }
        /// <summary>
        /// Picks a row icon from the header's szTYPE text; a null row shows as read mail, while a
        /// non-null row whose szTYPE is null throws from Contains.
        /// </summary>
        private object FlagImageGetter(object o)
        {
            if (o != null)
            {
                clsMessageHeader clsMessageHeader = (clsMessageHeader)o;
                // Checks run in this order and Contains is case-sensitive, so the first matching
                // group wins: "Email" gives the read or unread icon by isRead, and "Sent Junk"
                // gives BTNRemove.ico because the delete group is tested before the sent group.
                if (clsMessageHeader.szTYPE.Contains("NONE") || clsMessageHeader.szTYPE == "Email")
                {
                	if (clsMessageHeader.isRead)
                    {
                        return "MailReaded.ico";
                    }
                    else
                    {
                        return "MailUnreaded.ico";
                    }
                }
                else
                {
                    if (clsMessageHeader.szTYPE.Contains("Delete") || clsMessageHeader.szTYPE.Contains("Remove") || clsMessageHeader.szTYPE.Contains("Junk"))
                    {
                        return "BTNRemove.ico";
                    }
                    else
                    {
                        if (clsMessageHeader.szTYPE.Contains("Forward") || clsMessageHeader.szTYPE.Contains("Sent") || clsMessageHeader.szTYPE.Contains("Outbox") || clsMessageHeader.szTYPE.Contains("Drafts"))
                        {
                            // Outbox here and Address below are image keys without an .ico
                            // extension, unlike the other keys.
                            return "Outbox";
                        }
                        else
                        {
                            if (clsMessageHeader.szTYPE.Contains("Note") || clsMessageHeader.szTYPE.Contains("Contact") || clsMessageHeader.szTYPE.Contains("Address"))
                            {
                                return "Address";
                            }
                            else
                            {
                                // Any type outside these groups, e.g. "Calendar", falls back to
                                // the unread mail icon.
                                return "MailUnreaded.ico";
                            }
                        }
                    }
                }
            }
            else
            {
                return "MailReaded.ico";
            }
        }



        #endregion

        #region :: TabControl Operation Routines ::



        /// <summary>
        /// Runs the activation check and then sets the window title; the constructor calls it while
        /// the splash screen is up.
        /// </summary>
        void LoadApplication()
        {
            getmails_g();
            SetformTitle();
        }

        void svform_close(object sender, FormClosedEventArgs e)
        {
            // Back from a dialog: the main window takes the focus again.
            this.Activate();
        }

        /// <summary>
        /// Same as svform_close, for the dialog opened from the right-click menu.
        /// </summary>
        void rightmenukeyclick_close(object sender, FormClosedEventArgs e)
        {
            this.Activate();
        }

        /// <summary>
        /// Opens a product URL with the system's opener; where none is installed, nothing opens.
        /// </summary>
        void OpenUrl(string url)
        {
            // Only Win32Exception is caught; any other exception type from Process.Start still
            // reaches the caller.
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (Win32Exception)
            {
            }
        }

        /// <summary>
        /// Runs ActivationWorker_DoWork on a pool thread and keeps the UI thread pumping messages
        /// every 500 ms until it ends; without DoEvents the worker's Invoke back to the UI thread
        /// could never complete and IsBusy would stay true.
        /// </summary>
        void getmails_g()
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(this.ActivationWorker_DoWork);
            backgroundWorker.RunWorkerAsync();
            while (backgroundWorker.IsBusy)
            {
                Thread.Sleep(500);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Runs on the worker thread, where InvokeRequired is true, so the title is set through
        /// SetformTitle on the UI thread; the two lines after the return run only if this is called
        /// directly on the UI thread.
        /// </summary>
        void ActivationWorker_DoWork(object e, DoWorkEventArgs o)
        {

            // software_activation already sets version_status on success, but both branches here
            // set it again, so this method has the last word.
            if (this.software_activation() == true)
            {
                this.version_status = "Activated Version";
                this.SoftwareAs = "Excel";

            }
            else
            {
                this.version_status = "Unactivated Version";
                this.SoftwareAs = this.version_status;

            }

            // Used this for invoking the control from thread call
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.SetformTitle));
                return;
            }
            PdName = pd.pd_title;
            this.Text = PdName + " v." + version_status + "  | Version :" + pd.pd_version;


        }






        #endregion



        #region :: Routines ::



        /// <summary>
        /// Returns the response body for an HTTP 200 answer, or null for any other status and for
        /// any exception, including certificate and network failures.
        /// </summary>
        string DownloadString(string url)
        {
            string results = null;
            try
            {
                // The assignment replaces every certificate callback the process had with one that
                // accepts only certificates without policy errors, and the next line drops TLS
                // 1.0; both stay in force for later requests until changed.
                ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    Stream receiveStream = response.GetResponseStream();
                    StreamReader readStream = null;
                    // A response without a charset is read with StreamReader's default UTF-8
                    // handling; one that names a charset, e.g. iso-8859-1, is decoded with that
                    // encoding.
                    if (response.CharacterSet == null)
                    {
                        readStream = new StreamReader(receiveStream);
                    }
                    else
                    {
                        readStream = new StreamReader(receiveStream, Encoding.GetEncoding(response.CharacterSet));
                    }
                    results = readStream.ReadToEnd();
                    response.Close();
                    readStream.Close();
                }
            }
            catch
            {
            }
            return results;
        }

        /// <summary>
        /// Fetches the product XML for productID and saves whatever it ends with to the prddetails
        /// registry value, so later starts read it from the registry instead of downloading.
        /// </summary>
        string GetProductDetails()
        {
            // The vendor's host is a setting (VendorHost in the program's .config); unset, it is this machine.
            string activateurl = (ConfigurationManager.AppSettings["VendorHost"] ?? "http://127.0.0.1") + "/Customer/" + productID;
            // With VendorHost unset and productID ABC, the request path is /Customer/ABC on the
            // local machine.
            try
            {
                current_registred_details = DownloadString(activateurl);
                // An empty or failed download falls back to a built-in product document whose
                // title is productID and which carries the same fields software_activation reads.
                if (string.IsNullOrEmpty(current_registred_details))
                {
                    current_registred_details = "<product><title>" + productID + "</title><version>1.0.0.4</version><display_version>1.0</display_version><buyurl>http://www.vendor.example/buy.html</buyurl><sales>http://www.vendor.example/salessupport.html</sales><support>http://www.vendor.example/salessupport.html</support><helpurl>http://www.vendor.example/docs/" + productID + ".htm</helpurl><support_url>http://www.vendor.example/salessupport.html</support_url><about_url>http://www.vendor.example/about.html</about_url><contact_url>http://www.vendor.example/about.html</contact_url><demo_url>http://www.vendor.example/about.html</demo_url></product>";
                }
                this.SaveProductDetails(current_registred_details);
            }
            catch
            {
            }
            return current_registred_details;

        }
        /// <summary>
        /// Returns true only when a stored licence decodes to a registration whose status is Trial,
        /// whose signature matches and whose product is productID; it also fills trial_period, pd
        /// and lc as side effects.
        /// </summary>
        public bool software_activation()
        {
            string commondata = "";
            bool result = false;
            string SubKeyName = this.Current_Registry;
            // A missing key leaves both registry values unread, which leads to the download below
            // and an unchecked licence.
            RegistryKey subkey = Registry.CurrentUser.OpenSubKey(SubKeyName);
            if (subkey != null)
            {
                string[] valueNames = subkey.GetValueNames();
                foreach (string valueName in valueNames)
                {
                    object objValue = subkey.GetValue(valueName);
                    if (valueName == "licsource")
                    {
                        // Every value name is visited, so other values under the key are ignored
                        // and only licsource and prddetails are kept as text.
                        this.trial_period = objValue.ToString();
                    }
                    if (valueName == "prddetails")
                    {
                        this.current_registred_details = objValue.ToString();
                    }
                }
            }
            // The network is used only when the registry has no product details.
            if (string.IsNullOrEmpty(current_registred_details))
            {
                current_registred_details = this.GetProductDetails();
            }
            if (!string.IsNullOrEmpty(current_registred_details))
            {
                try
                {
                    XDocument doc = XDocument.Parse(current_registred_details);
                    if (doc != null)
                    {
                        foreach (XElement element in doc.Elements("product"))
                        {
                            // A missing child element makes .Value throw, and the empty catch
                            // swallows it, leaving pd filled up to that field; a later product
                            // element overwrites values from an earlier one.
                            pd.pd_title = element.Element("title").Value.ToString();
                            pd.pd_version = element.Element("version").Value.ToString();
                            pd.pd_buyurl = element.Element("buyurl").Value.ToString();
                            pd.pd_sales = element.Element("sales").Value.ToString();
                            pd.pd_support = element.Element("support").Value.ToString();
                            pd.pd_helpurl = element.Element("helpurl").Value.ToString();
                            pd.pd_support_url = element.Element("support_url").Value.ToString();
                            pd.pd_about_url = element.Element("about_url").Value.ToString();
                            pd.pd_contact_url = element.Element("contact_url").Value.ToString();
                            pd.pd_demo_url = element.Element("demo_url").Value.ToString();
                        }
                    }
                }
                catch
                {
                }
            }
            // Decoding, parsing or date errors land in one of the two catches and are written to
            // the console, leaving lc with whatever was set before the failure.
            try
            {
                if (!string.IsNullOrEmpty(trial_period))
                {
                    commondata = this.trial_period;
                    commondata = Decompress(this.DecryptLicense(commondata));
                    try
                    {
                        XDocument doc = XDocument.Parse(commondata);
                        string signature = "";
                        if (doc != null)
                        {
                            // Each registration element under the root is checked in turn, so the
                            // last one decides lc's final values.
                            foreach (XElement element in doc.Root.Elements("registration"))
                            {
                                this.lc.Product = element.Element("pd").Value.ToString();
                                this.lc.Plan = element.Element("plan").Value.ToString();
                                this.lc.email_id = element.Element("email").Value.ToString();
                                this.lc.machine_id = element.Element("machine").Value.ToString();
                                this.lc.serial_no = element.Element("serial").Value.ToString();
                                this.lc.start_date = element.Element("sdate").Value.ToString();
                                this.lc.expire_date = element.Element("edate").Value.ToString();
                                this.lc.STATUS = element.Element("status").Value.ToString();
                                this.lc.signature = element.Element("signature").Value.ToString();
                                // Expected signature is z, product, serial, start and end, then z,
                                // lower-cased, MD5 hex, upper-cased; e.g. product AB, serial X9,
                                // start s and end e hash the text zabx9sez.
                                signature = "z" + this.lc.Product + this.lc.serial_no + this.lc.start_date + this.lc.expire_date + "z";
                                signature = signature.ToLower();
                                signature = this.ComputeMd5Hex(signature);
                                signature = signature.ToUpper();
                                // DateTime.Parse uses the current culture and throws on text it
                                // can't read, which sends control to the inner catch.
                                DateTime sdate = DateTime.Parse(this.lc.start_date);
                                DateTime edate = DateTime.Parse(this.lc.expire_date);
                                DateTime nowdate = DateTime.Now;
                                // These three checks only ever downgrade STATUS, so any status
                                // other than Trial, a signature mismatch or another product each
                                // mark the licence as failed.
                                if (this.lc.STATUS != "Trial")
                                {
                                    this.lc.STATUS = "Registration Failed";
                                }
                                if (this.lc.signature != signature)
                                {
                                    this.lc.STATUS = "Registration Failed";
                                }
                                if (this.lc.Product != productID)
                                {
                                    this.lc.STATUS = "Registration Failed";
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }
            catch (Exception ex2)
            {
                Console.WriteLine(ex2.Message);
            }
            // Only an exact "Trial" status activates; any other value, or none, returns false.
            if (this.lc != null && this.lc.STATUS != null && this.lc.STATUS == "Trial")
            {
                result = true;
                this.version_status = "Activated Version";
            }
            return result;
        }
        /// <summary>
        /// Stand-in for the vendor's licence decryption, which can't be had: it decrypts nothing, so
        /// every stored licence is refused and the program runs unactivated.
        /// </summary>
        string DecryptLicense(string data)
        {
            return string.Empty;
        }

        /// <summary>
        /// Hashes the text's bytes in Encoding.Default, the system ANSI code page, so non-ASCII
        /// text can hash differently between machines; the 16-byte digest becomes 32 lower-case hex
        /// characters.
        /// </summary>
        string ComputeMd5Hex(string input)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] tStr = md5.ComputeHash(Encoding.Default.GetBytes(input));
            StringBuilder strTemp = new StringBuilder();
            for (int i = 0; i < tStr.Length; i++)
            {
                strTemp.Append(tStr[i].ToString("x2"));
            }
            return strTemp.ToString();
        }


        /// <summary>
        /// CreateSubKey opens the key or creates it; the string stored here is what
        /// software_activation reads back as prddetails.
        /// </summary>
        void SaveProductDetails(string data)
        {
            string SubKeyName = this.Current_Registry;
            RegistryKey subkey = Registry.CurrentUser.CreateSubKey(SubKeyName);
            subkey.SetValue("prddetails", data, RegistryValueKind.String);
        }

        /// <summary>
        /// Writes the licence blob that software_activation later reads from licsource.
        /// </summary>
        void SaveLicenseSource(string data)
        {
            string SubKeyName = this.Current_Registry;
            RegistryKey subkey = Registry.CurrentUser.CreateSubKey(SubKeyName);
            subkey.SetValue("licsource", data, RegistryValueKind.String);
        }

        #endregion
        /// <summary>
        /// Both ends are inclusive, so a current date equal to the start or to the expiry date
        /// counts as within the period.
        /// </summary>
        bool IsWithinPeriod(DateTime currentDate, DateTime startDate, DateTime expireDate)
        {
            return startDate <= currentDate && currentDate <= expireDate;
        }
        /// <summary>
        /// The decoded bytes hold a four-byte length of the uncompressed text in the machine's byte
        /// order, followed by the gzip stream; e.g. a prefix of 120 sizes a 120-byte output buffer
        /// that is decoded as UTF-8.
        /// </summary>
        static string Decompress(string base64EncodedData)
        {
            byte[] valueBytes = Convert.FromBase64String(base64EncodedData);

            using (var srcStream = new MemoryStream())
            {
                int vdst_length = BitConverter.ToInt32(valueBytes, 0);
                // The length prefix is skipped when copying, and the stream is rewound so
                // GZipStream starts at the first compressed byte.
                srcStream.Write(valueBytes, 4, valueBytes.Length - 4);
                var vDstByt = new byte[vdst_length];
                srcStream.Position = 0;
                using (var gZipStream = new GZipStream(srcStream, CompressionMode.Decompress))
                {
                    gZipStream.Read(vDstByt, 0, vDstByt.Length);
                }

                return System.Text.Encoding.UTF8.GetString(vDstByt);
            }
        }


    }


}
