namespace TortaVel
{
    public partial class Form1
    {
        /// <summary>
        /// Creates the controls that Form1.cs declares and wires their events to the handlers of
        /// the Form1 partial files.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.outlookBar1 = new OutlookStyleControls.OutlookBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.lvdata = new BrightIdeasSoftware.FastObjectListView();
            this.olvColumn1 = new BrightIdeasSoftware.OLVColumn();
            this.attachmentColumn = new BrightIdeasSoftware.OLVColumn();
            this.flagColumn = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn4 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn5 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn6 = new BrightIdeasSoftware.OLVColumn();
            this.panel6 = new System.Windows.Forms.Panel();
            this.loadingCircle1 = new MRG.Controls.UI.LoadingCircle();
            this.label12 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panel4 = new System.Windows.Forms.Panel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1: File (Open, Save, Exit) and Help (About / Registration, Buy, Support, Help)
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem5});
            this.menuStrip1.Name = "menuStrip1";
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "&File";
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "&Open OLM File";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Text = "&Save";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Text = "E&xit";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            this.toolStripMenuItem5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem6,
            this.toolStripMenuItem7,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9});
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Text = "&Help";
            this.toolStripMenuItem5.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MnuAboutClick);
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Text = "&About / Registration";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.aboutProductToolStripMenuItem_Click);
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Text = "&Buy Now";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.purchaseToolStripMenuItem_Click);
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Text = "&Support";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.ProductSupportToolStripMenuItem_Click);
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Text = "&Help Manual";
            this.toolStripMenuItem9.Click += new System.EventHandler(this.mysupportToolStripMenuItem_Click);
            // 
            // toolStrip1: Open, Save, Export, Office 365, Gmail, About Us, Buy Now
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripSeparator1,
            this.toolStripButton2,
            this.toolStripSeparator2,
            this.toolStripButton3,
            this.toolStripSeparator3,
            this.toolStripButton4,
            this.toolStripSeparator4,
            this.toolStripButton5,
            this.toolStripSeparator5,
            this.toolStripButton6,
            this.toolStripSeparator6,
            this.toolStripButton7});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "Open";
            this.toolStripButton1.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Text = "Save";
            this.toolStripButton2.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Text = "Export";
            this.toolStripButton3.Click += new System.EventHandler(this.myexporttoollstrip_Click);
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Text = "Office 365";
            this.toolStripButton4.Click += new System.EventHandler(this.myOffice365_Click);
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Text = "Gmail";
            this.toolStripButton5.Click += new System.EventHandler(this.mnuMigrateGMail_click);
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Text = "About Us";
            this.toolStripButton6.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Text = "Buy Now";
            this.toolStripButton7.Click += new System.EventHandler(this.pdBuyURLToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Name = "statusStrip1";
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Text = "Ready";
            // 
            // splitContainer1: folders (caption, tree, outlook bar) | items and preview
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.panel5);
            this.splitContainer1.Panel1.Controls.Add(this.outlookBar1);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(984, 590);
            this.splitContainer1.SplitterDistance = 260;
            // 
            // panel5: caption panel above the tree
            // 
            this.panel5.Controls.Add(this.treeView1);
            this.panel5.Controls.Add(this.panel1);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Name = "panel5";
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(260, 28);
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(28, 28);
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.label1.Name = "label1";
            this.label1.Text = "OLM Mailbox";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Name = "treeView1";
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // outlookBar1: one button per kind of folder, in the order OLBar_ButtonClick switches on
            // 
            this.outlookBar1.Buttons.Add(new OutlookStyleControls.OutlookBarButton("Mailbox"));
            this.outlookBar1.Buttons.Add(new OutlookStyleControls.OutlookBarButton("Contacts"));
            this.outlookBar1.Buttons.Add(new OutlookStyleControls.OutlookBarButton("Calendar"));
            this.outlookBar1.Buttons.Add(new OutlookStyleControls.OutlookBarButton("Tasks"));
            this.outlookBar1.Buttons.Add(new OutlookStyleControls.OutlookBarButton("Notes"));
            this.outlookBar1.Buttons.Add(new OutlookStyleControls.OutlookBarButton("Journal"));
            this.outlookBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.outlookBar1.Name = "outlookBar1";
            this.outlookBar1.Size = new System.Drawing.Size(260, 6 * 32);
            this.outlookBar1.ButtonClick += new OutlookStyleControls.OutlookBar.ButtonClickEventHandler(this.OLBar_ButtonClick);
            // 
            // splitContainer2: item list above, preview below
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.panel2);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(720, 590);
            this.splitContainer2.SplitterDistance = 250;
            // 
            // panel2: the item list, with the busy panel over it while a folder is read
            // 
            this.panel2.Controls.Add(this.panel6);
            this.panel2.Controls.Add(this.lvdata);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            this.lvdata.AllColumns.AddRange(new BrightIdeasSoftware.OLVColumn[] {
            this.flagColumn,
            this.attachmentColumn,
            this.olvColumn4,
            this.olvColumn5,
            this.olvColumn6,
            this.olvColumn1});
            this.lvdata.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.flagColumn,
            this.attachmentColumn,
            this.olvColumn4,
            this.olvColumn5,
            this.olvColumn6,
            this.olvColumn1});
            this.lvdata.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvdata.FullRowSelect = true;
            this.lvdata.HideSelection = false;
            this.lvdata.Name = "lvdata";
            this.lvdata.SmallImageList = this.imageList2;
            this.lvdata.View = System.Windows.Forms.View.Details;
            this.lvdata.SelectedIndexChanged += new System.EventHandler(this.objectListView_SelectedIndexChanged);
            this.lvdata.SelectedIndexChanged += new System.EventHandler(this.objectListView1_SelectionChanged);
            this.lvdata.SelectedIndexChanged += new System.EventHandler(this.objectListView1_SelectedIndexChanged);
            this.flagColumn.Text = "";
            this.flagColumn.Width = 30;
            this.attachmentColumn.Text = "";
            this.attachmentColumn.Width = 30;
            this.olvColumn4.AspectName = "szFrom";
            this.olvColumn4.Text = "Sender";
            this.olvColumn4.Width = 200;
            this.olvColumn5.AspectName = "szSubject";
            this.olvColumn5.Text = "Subject";
            this.olvColumn5.Width = 260;
            this.olvColumn6.AspectName = "szDate";
            this.olvColumn6.Text = "Date Modified";
            this.olvColumn6.Width = 150;
            this.olvColumn1.AspectName = "szTYPE";
            this.olvColumn1.Text = "Type";
            this.olvColumn1.Width = 80;
            this.panel6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.loadingCircle1);
            this.panel6.Controls.Add(this.label12);
            this.panel6.Controls.Add(this.button1);
            this.panel6.Location = new System.Drawing.Point(230, 80);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(260, 90);
            this.panel6.Visible = false;
            this.loadingCircle1.Location = new System.Drawing.Point(10, 15);
            this.loadingCircle1.Name = "loadingCircle1";
            this.loadingCircle1.Size = new System.Drawing.Size(60, 60);
            this.loadingCircle1.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
            this.label12.Location = new System.Drawing.Point(80, 15);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(170, 30);
            this.label12.Text = "Reading items, please wait ...";
            this.button1.Location = new System.Drawing.Point(170, 52);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 26);
            this.button1.Text = "Stop";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // splitContainer3: header labels and body | attachments
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Panel1.Controls.Add(this.webBrowser1);
            this.splitContainer3.Panel1.Controls.Add(this.panel3);
            this.splitContainer3.Panel2.Controls.Add(this.panel4);
            this.splitContainer3.Size = new System.Drawing.Size(720, 336);
            this.splitContainer3.SplitterDistance = 520;
            // 
            // panel3: captions label2-label6, values label7-label11 (from, subject, to, cc, date)
            // 
            this.panel3.Controls.Add(this.pictureBox2);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.label10);
            this.panel3.Controls.Add(this.label11);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(520, 100);
            this.pictureBox2.Location = new System.Drawing.Point(4, 4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 32);
            this.label2.Text = "From :";
            this.label3.Text = "Subject :";
            this.label4.Text = "To :";
            this.label5.Text = "Cc :";
            this.label6.Text = "Date :";
            System.Windows.Forms.Label[] captions = { this.label2, this.label3, this.label4, this.label5, this.label6 };
            System.Windows.Forms.Label[] values = { this.label7, this.label8, this.label9, this.label10, this.label11 };
            for (int i = 0; i < captions.Length; i++)
            {
                captions[i].Location = new System.Drawing.Point(40, 4 + i * 19);
                captions[i].Name = "label" + (i + 2);
                captions[i].Size = new System.Drawing.Size(60, 18);
                values[i].Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
                values[i].AutoEllipsis = true;
                values[i].Location = new System.Drawing.Point(100, 4 + i * 19);
                values[i].Name = "label" + (i + 7);
                values[i].Size = new System.Drawing.Size(410, 18);
                values[i].Text = "";
            }
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            // 
            // panel4: the attachments of the previewed item
            // 
            this.panel4.Controls.Add(this.listView1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Name = "panel4";
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.Name = "listView1";
            this.listView1.SmallImageList = this.ImageListSm;
            this.listView1.LargeImageList = this.ImageListMed;
            this.listView1.View = System.Windows.Forms.View.List;
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.exit_wind);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
