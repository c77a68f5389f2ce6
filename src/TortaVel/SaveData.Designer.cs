namespace TortaVel
{
    public partial class SaveData : System.Windows.Forms.Form
    {
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveData));
            this.txtFolderPath = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rAnLook = new System.Windows.Forms.RadioButton();
            this.rAnPickup = new System.Windows.Forms.RadioButton();
            this.rAnOpen = new System.Windows.Forms.RadioButton();
            this.rAnClick = new System.Windows.Forms.RadioButton();
            this.rAnErrror = new System.Windows.Forms.RadioButton();
            this.rAnBlink = new System.Windows.Forms.RadioButton();
            this.rAnBack = new System.Windows.Forms.RadioButton();
            this.rAnNoTalk = new System.Windows.Forms.RadioButton();
            this.rAnListen = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.BrowserButton = new System.Windows.Forms.Button();
            this.adMoreLink = new System.Windows.Forms.LinkLabel();
            this.CloseButton = new System.Windows.Forms.Button();
            this.btaccelerateBtn = new System.Windows.Forms.Button();
            this.backgroundProgressBar = new System.Windows.Forms.ProgressBar();
            this.lblTenInfo = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.PropertyLnk = new System.Windows.Forms.LinkLabel();
            this.chklstFolders = new System.Windows.Forms.TreeView();
            this.iFldProgIml = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.panel = new System.Windows.Forms.Panel();
            this.chkBoxIgr = new System.Windows.Forms.LinkLabel();
            this.IgnerHidentChk = new System.Windows.Forms.CheckBox();
            this.lblSelectdFldPath = new System.Windows.Forms.Label();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.chkOpt = new System.Windows.Forms.CheckBox();
            this.combtniOptionDrpDown = new System.Windows.Forms.ComboBox();
            this.lblClickText = new System.Windows.Forms.Label();
            this.grpNotification = new System.Windows.Forms.GroupBox();
            this.pnlCnvtr = new System.Windows.Forms.Panel();
            this.LoadingCircleControl2 = new MRG.Controls.UI.LoadingCircle();
            this.lblCnvtr = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkApplyDefaultMail = new System.Windows.Forms.CheckBox();
            this.lblDateTo = new System.Windows.Forms.Label();
            this.lblDateFrom = new System.Windows.Forms.Label();
            this.dtpckrTo = new System.Windows.Forms.DateTimePicker();
            this.dtpckrFrom = new System.Windows.Forms.DateTimePicker();
            this.olvPropertyList = new BrightIdeasSoftware.FastObjectListView();
            this.olvColumn1 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn2 = new BrightIdeasSoftware.OLVColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pctLogo = new System.Windows.Forms.PictureBox();
            this.pctLogo2 = new System.Windows.Forms.PictureBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.grpNotification.SuspendLayout();
            this.pnlCnvtr.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.olvPropertyList)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctLogo2)).BeginInit();
            this.SuspendLayout();
            // 
            // txtFolderPath
            // 
            this.txtFolderPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFolderPath.Enabled = false;
            this.txtFolderPath.Location = new System.Drawing.Point(11, 17);
            this.txtFolderPath.Name = "txtFolderPath";
            this.txtFolderPath.Size = new System.Drawing.Size(383, 20);
            this.txtFolderPath.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rAnLook);
            this.groupBox1.Controls.Add(this.rAnPickup);
            this.groupBox1.Controls.Add(this.rAnOpen);
            this.groupBox1.Controls.Add(this.rAnClick);
            this.groupBox1.Controls.Add(this.rAnErrror);
            this.groupBox1.Controls.Add(this.rAnBlink);
            this.groupBox1.Controls.Add(this.rAnBack);
            this.groupBox1.Controls.Add(this.rAnNoTalk);
            this.groupBox1.Controls.Add(this.rAnListen);
            this.groupBox1.Location = new System.Drawing.Point(367, 79);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(51, 10);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Visible = false;
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // rAnLook
            // 
            this.rAnLook.AutoSize = true;
            this.rAnLook.Location = new System.Drawing.Point(373, 50);
            this.rAnLook.Name = "rAnLook";
            this.rAnLook.Size = new System.Drawing.Size(86, 17);
            this.rAnLook.TabIndex = 9;
            this.rAnLook.TabStop = true;
            this.rAnLook.Text = ResourceGet.Get(9);
            this.rAnLook.UseVisualStyleBackColor = true;
            this.rAnLook.CheckedChanged += new System.EventHandler(this.rAnLook_CheckedChanged);
            // 
            // rAnPickup
            // 
            this.rAnPickup.AutoSize = true;
            this.rAnPickup.Location = new System.Drawing.Point(186, 81);
            this.rAnPickup.Name = "rAnPickup";
            this.rAnPickup.Size = new System.Drawing.Size(86, 17);
            this.rAnPickup.TabIndex = 8;
            this.rAnPickup.TabStop = true;
            this.rAnPickup.Text = ResourceGet.Get(5);
            this.rAnPickup.UseVisualStyleBackColor = true;
            this.rAnPickup.CheckedChanged += new System.EventHandler(this.rAnPickup_CheckedChanged);
            // 
            // rAnOpen
            // 
            this.rAnOpen.AutoSize = true;
            this.rAnOpen.Location = new System.Drawing.Point(11, 82);
            this.rAnOpen.Name = "rAnOpen";
            this.rAnOpen.Size = new System.Drawing.Size(93, 17);
            this.rAnOpen.TabIndex = 7;
            this.rAnOpen.TabStop = true;
            this.rAnOpen.Text = ResourceGet.Get(8);
            this.rAnOpen.UseVisualStyleBackColor = true;
            this.rAnOpen.CheckedChanged += new System.EventHandler(this.rAnOpen_CheckedChanged);
            // 
            // rAnClick
            // 
            this.rAnClick.AutoSize = true;
            this.rAnClick.Location = new System.Drawing.Point(373, 81);
            this.rAnClick.Name = "rAnClick";
            this.rAnClick.Size = new System.Drawing.Size(96, 17);
            this.rAnClick.TabIndex = 6;
            this.rAnClick.TabStop = true;
            this.rAnClick.Text = ResourceGet.Get(10);
            this.rAnClick.UseVisualStyleBackColor = true;
            this.rAnClick.CheckedChanged += new System.EventHandler(this.rAnClick_CheckedChanged);
            // 
            // rAnErrror
            // 
            this.rAnErrror.AutoSize = true;
            this.rAnErrror.Location = new System.Drawing.Point(373, 22);
            this.rAnErrror.Name = "rAnErrror";
            this.rAnErrror.Size = new System.Drawing.Size(94, 17);
            this.rAnErrror.TabIndex = 5;
            this.rAnErrror.TabStop = true;
            this.rAnErrror.Text = ResourceGet.Get(12);
            this.rAnErrror.UseVisualStyleBackColor = true;
            this.rAnErrror.CheckedChanged += new System.EventHandler(this.rAnErrror_CheckedChanged);
            // 
            // rAnBlink
            // 
            this.rAnBlink.AutoSize = true;
            this.rAnBlink.Location = new System.Drawing.Point(184, 50);
            this.rAnBlink.Name = "rAnBlink";
            this.rAnBlink.Size = new System.Drawing.Size(95, 17);
            this.rAnBlink.TabIndex = 4;
            this.rAnBlink.TabStop = true;
            this.rAnBlink.Text = ResourceGet.Get(13);
            this.rAnBlink.UseVisualStyleBackColor = true;
            this.rAnBlink.CheckedChanged += new System.EventHandler(this.rAnBlink_CheckedChanged);
            // 
            // rAnBack
            // 
            this.rAnBack.AutoSize = true;
            this.rAnBack.Location = new System.Drawing.Point(11, 50);
            this.rAnBack.Name = "rAnBack";
            this.rAnBack.Size = new System.Drawing.Size(89, 17);
            this.rAnBack.TabIndex = 3;
            this.rAnBack.TabStop = true;
            this.rAnBack.Text = ResourceGet.Get(0);
            this.rAnBack.UseVisualStyleBackColor = true;
            this.rAnBack.CheckedChanged += new System.EventHandler(this.rAnBack_CheckedChanged);
            // 
            // rAnNoTalk
            // 
            this.rAnNoTalk.AutoSize = true;
            this.rAnNoTalk.Location = new System.Drawing.Point(184, 20);
            this.rAnNoTalk.Name = "rAnNoTalk";
            this.rAnNoTalk.Size = new System.Drawing.Size(87, 17);
            this.rAnNoTalk.TabIndex = 2;
            this.rAnNoTalk.TabStop = true;
            this.rAnNoTalk.Text = ResourceGet.Get(4);
            this.rAnNoTalk.UseVisualStyleBackColor = true;
            this.rAnNoTalk.CheckedChanged += new System.EventHandler(this.rAnNoTalk_CheckedChanged);
            // 
            // rAnListen
            // 
            this.rAnListen.AutoSize = true;
            this.rAnListen.Checked = true;
            this.rAnListen.Location = new System.Drawing.Point(10, 19);
            this.rAnListen.Name = "rAnListen";
            this.rAnListen.Size = new System.Drawing.Size(86, 17);
            this.rAnListen.TabIndex = 1;
            this.rAnListen.TabStop = true;
            this.rAnListen.Text = ResourceGet.Get(7);
            this.rAnListen.UseVisualStyleBackColor = true;
            this.rAnListen.CheckedChanged += new System.EventHandler(this.rAnListen_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.BrowserButton);
            this.groupBox2.Controls.Add(this.txtFolderPath);
            this.groupBox2.Location = new System.Drawing.Point(211, 98);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(481, 52);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            // 
            // BrowserButton
            // 
            this.BrowserButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BrowserButton.Location = new System.Drawing.Point(400, 16);
            this.BrowserButton.Name = "BrowserButton";
            this.BrowserButton.Size = new System.Drawing.Size(75, 23);
            this.BrowserButton.TabIndex = 6;
            this.BrowserButton.Text = ResourceGet.Get(65);
            this.BrowserButton.UseVisualStyleBackColor = true;
            this.BrowserButton.Click += new System.EventHandler(this.BrowserButton_Click);
            // 
            // adMoreLink
            // 
            this.adMoreLink.AutoSize = true;
            this.adMoreLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.adMoreLink.Location = new System.Drawing.Point(211, 79);
            this.adMoreLink.Name = "adMoreLink";
            this.adMoreLink.Size = new System.Drawing.Size(119, 13);
            this.adMoreLink.TabIndex = 13;
            this.adMoreLink.TabStop = true;
            this.adMoreLink.Text = ResourceGet.Get(70);
            // 
            // CloseButton
            // 
            this.CloseButton.BackColor = System.Drawing.Color.White;
            this.CloseButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.CloseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CloseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CloseButton.ForeColor = System.Drawing.Color.Black;
            this.CloseButton.Location = new System.Drawing.Point(255, 564);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(120, 32);
            this.CloseButton.TabIndex = 14;
            this.CloseButton.Text = ResourceGet.Get(89);
            this.CloseButton.UseVisualStyleBackColor = false;
            this.CloseButton.Click += new System.EventHandler(this.buttoncancelclick);
            // 
            // btaccelerateBtn
            // 
            this.btaccelerateBtn.BackColor = System.Drawing.Color.White;
            this.btaccelerateBtn.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btaccelerateBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btaccelerateBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btaccelerateBtn.ForeColor = System.Drawing.Color.Black;
            this.btaccelerateBtn.Location = new System.Drawing.Point(381, 564);
            this.btaccelerateBtn.Name = "btaccelerateBtn";
            this.btaccelerateBtn.Size = new System.Drawing.Size(90, 32);
            this.btaccelerateBtn.TabIndex = 15;
            this.btaccelerateBtn.Text = ResourceGet.Get(72);
            this.btaccelerateBtn.UseVisualStyleBackColor = false;
            this.btaccelerateBtn.Click += new System.EventHandler(this.btaccelerateBtn_Click);
            // 
            // backgroundProgressBar
            // 
            this.backgroundProgressBar.Location = new System.Drawing.Point(211, 533);
            this.backgroundProgressBar.Name = "backgroundProgressBar";
            this.backgroundProgressBar.Size = new System.Drawing.Size(484, 9);
            this.backgroundProgressBar.TabIndex = 17;
            // 
            // lblTenInfo
            // 
            this.lblTenInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F);
            this.lblTenInfo.Location = new System.Drawing.Point(7, 51);
            this.lblTenInfo.Name = "lblTenInfo";
            this.lblTenInfo.Size = new System.Drawing.Size(470, 22);
            this.lblTenInfo.TabIndex = 18;
            this.lblTenInfo.Text = ResourceGet.Get(29);
            this.lblTenInfo.Click += new System.EventHandler(this.lblTenInfo_Click);
            // 
            // PropertyLnk
            // 
            this.PropertyLnk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PropertyLnk.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.PropertyLnk.Location = new System.Drawing.Point(7, 22);
            this.PropertyLnk.Name = "PropertyLnk";
            this.PropertyLnk.Size = new System.Drawing.Size(470, 22);
            this.PropertyLnk.TabIndex = 19;
            this.PropertyLnk.TabStop = true;
            this.PropertyLnk.Text = ResourceGet.Get(29);
            // 
            // chklstFolders
            // 
            this.chklstFolders.CheckBoxes = true;
            this.chklstFolders.FullRowSelect = true;
            this.chklstFolders.HideSelection = false;
            this.chklstFolders.ImageIndex = 0;
            this.chklstFolders.ImageList = this.iFldProgIml;
            this.chklstFolders.Location = new System.Drawing.Point(3, 73);
            this.chklstFolders.Name = "chklstFolders";
            this.chklstFolders.SelectedImageIndex = 0;
            this.chklstFolders.Size = new System.Drawing.Size(198, 527);
            this.chklstFolders.TabIndex = 20;
            this.chklstFolders.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.chklstFolders_AfterCheck);
            // 
            // iFldProgIml
            // 
            this.iFldProgIml.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iFldProgIml.ImageStream")));
            this.iFldProgIml.TransparentColor = System.Drawing.Color.Transparent;
            // The product's art is not available (SaveData.resx holds none): the list gets a blank
            // image for each of the 11 keys below.
            for (int i = this.iFldProgIml.Images.Count; i < 11; i++)
            {
                this.iFldProgIml.Images.Add(new System.Drawing.Bitmap(16, 16));
            }
            this.iFldProgIml.Images.SetKeyName(0, "folder_open.png");
            this.iFldProgIml.Images.SetKeyName(1, "contacts.png");
            this.iFldProgIml.Images.SetKeyName(2, "rss.png");
            this.iFldProgIml.Images.SetKeyName(3, "briefcase-icon.png");
            this.iFldProgIml.Images.SetKeyName(4, "file.png");
            this.iFldProgIml.Images.SetKeyName(5, "mail.png");
            this.iFldProgIml.Images.SetKeyName(6, "IPM.Note.WordMail.png");
            this.iFldProgIml.Images.SetKeyName(7, "compromised-mail.png");
            this.iFldProgIml.Images.SetKeyName(8, "journal-folder-icon.png");
            this.iFldProgIml.Images.SetKeyName(9, "notes.png");
            this.iFldProgIml.Images.SetKeyName(10, "tasks.png");
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 605);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(701, 22);
            this.statusStrip1.TabIndex = 21;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // panel
            // 
            this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel.Location = new System.Drawing.Point(204, 73);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(1, 529);
            this.panel.TabIndex = 22;
            // 
            // chkBoxIgr
            // 
            this.chkBoxIgr.AutoSize = true;
            this.chkBoxIgr.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.chkBoxIgr.Location = new System.Drawing.Point(211, 157);
            this.chkBoxIgr.Name = "chkBoxIgr";
            this.chkBoxIgr.Size = new System.Drawing.Size(82, 13);
            this.chkBoxIgr.TabIndex = 23;
            this.chkBoxIgr.TabStop = true;
            this.chkBoxIgr.Text = ResourceGet.Get(69);
            // 
            // IgnerHidentChk
            // 
            this.IgnerHidentChk.AutoSize = true;
            this.IgnerHidentChk.Location = new System.Drawing.Point(6, 0);
            this.IgnerHidentChk.Name = "IgnerHidentChk";
            this.IgnerHidentChk.Size = new System.Drawing.Size(70, 17);
            this.IgnerHidentChk.TabIndex = 24;
            this.IgnerHidentChk.Text = ResourceGet.Get(66);
            this.IgnerHidentChk.UseVisualStyleBackColor = true;
            // 
            // lblSelectdFldPath
            // 
            this.lblSelectdFldPath.AutoSize = true;
            this.lblSelectdFldPath.Location = new System.Drawing.Point(206, 27);
            this.lblSelectdFldPath.Name = "lblSelectdFldPath";
            this.lblSelectdFldPath.Size = new System.Drawing.Size(22, 13);
            this.lblSelectdFldPath.TabIndex = 26;
            this.lblSelectdFldPath.Text = ResourceGet.Get(58);
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.chkOpt);
            this.groupBox.Controls.Add(this.combtniOptionDrpDown);
            this.groupBox.Controls.Add(this.lblClickText);
            this.groupBox.Controls.Add(this.IgnerHidentChk);
            this.groupBox.Controls.Add(this.lblSelectdFldPath);
            this.groupBox.Location = new System.Drawing.Point(211, 320);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(478, 55);
            this.groupBox.TabIndex = 27;
            this.groupBox.TabStop = false;
            // 
            // chkOpt
            // 
            this.chkOpt.AutoSize = true;
            this.chkOpt.Location = new System.Drawing.Point(287, 19);
            this.chkOpt.Name = "chkOpt";
            this.chkOpt.Size = new System.Drawing.Size(182, 17);
            this.chkOpt.TabIndex = 4;
            this.chkOpt.Text = ResourceGet.Get(71);
            this.chkOpt.UseVisualStyleBackColor = true;
            this.chkOpt.Visible = false;
            // 
            // combtniOptionDrpDown
            // 
            this.combtniOptionDrpDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combtniOptionDrpDown.FormattingEnabled = true;
            this.combtniOptionDrpDown.Items.AddRange(new object[] {
                "0",
                "1",
                "2",
                "3",
                "4",
                "5",
                "6",
                "7",
                "8",
                "9",
                "10",
                "11",
                "12"});
            this.combtniOptionDrpDown.Location = new System.Drawing.Point(138, 23);
            this.combtniOptionDrpDown.Name = "combtniOptionDrpDown";
            this.combtniOptionDrpDown.Size = new System.Drawing.Size(60, 21);
            this.combtniOptionDrpDown.TabIndex = 28;
            // 
            // lblClickText
            // 
            this.lblClickText.AutoSize = true;
            this.lblClickText.Location = new System.Drawing.Point(60, 27);
            this.lblClickText.Name = "lblClickText";
            this.lblClickText.Size = new System.Drawing.Size(76, 13);
            this.lblClickText.TabIndex = 27;
            this.lblClickText.Text = ResourceGet.Get(10);
            // 
            // grpNotification
            // 
            this.grpNotification.Controls.Add(this.PropertyLnk);
            this.grpNotification.Controls.Add(this.lblTenInfo);
            this.grpNotification.Location = new System.Drawing.Point(212, 445);
            this.grpNotification.Name = "grpNotification";
            this.grpNotification.Size = new System.Drawing.Size(484, 83);
            this.grpNotification.TabIndex = 29;
            this.grpNotification.TabStop = false;
            this.grpNotification.Text = ResourceGet.Get(41);
            // 
            // pnlCnvtr
            // 
            this.pnlCnvtr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCnvtr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCnvtr.Controls.Add(this.LoadingCircleControl2);
            this.pnlCnvtr.Controls.Add(this.lblCnvtr);
            this.pnlCnvtr.Location = new System.Drawing.Point(482, 565);
            this.pnlCnvtr.Name = "pnlCnvtr";
            this.pnlCnvtr.Size = new System.Drawing.Size(214, 31);
            this.pnlCnvtr.TabIndex = 20;
            this.pnlCnvtr.Visible = false;
            // 
            // LoadingCircleControl2
            // 
            this.LoadingCircleControl2.Active = false;
            this.LoadingCircleControl2.BackColor = System.Drawing.Color.Transparent;
            this.LoadingCircleControl2.Color = System.Drawing.Color.DarkGray;
            this.LoadingCircleControl2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.LoadingCircleControl2.InnerCircleRadius = 5;
            this.LoadingCircleControl2.Location = new System.Drawing.Point(0, 3);
            this.LoadingCircleControl2.Name = "LoadingCircleControl2";
            this.LoadingCircleControl2.NumberSpoke = 12;
            this.LoadingCircleControl2.OuterCircleRadius = 11;
            this.LoadingCircleControl2.RotationSpeed = 80;
            this.LoadingCircleControl2.Size = new System.Drawing.Size(37, 24);
            this.LoadingCircleControl2.SpokeThickness = 2;
            this.LoadingCircleControl2.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
            this.LoadingCircleControl2.TabIndex = 15;
            this.LoadingCircleControl2.Text = "LoadingCircleControl2";
            // 
            // lblCnvtr
            // 
            this.lblCnvtr.AutoSize = true;
            this.lblCnvtr.Location = new System.Drawing.Point(40, 8);
            this.lblCnvtr.Name = "lblCnvtr";
            this.lblCnvtr.Size = new System.Drawing.Size(157, 13);
            this.lblCnvtr.TabIndex = 0;
            this.lblCnvtr.Text = ResourceGet.Get(47);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkApplyDefaultMail);
            this.groupBox3.Controls.Add(this.lblDateTo);
            this.groupBox3.Controls.Add(this.lblDateFrom);
            this.groupBox3.Controls.Add(this.dtpckrTo);
            this.groupBox3.Controls.Add(this.dtpckrFrom);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox3.Location = new System.Drawing.Point(210, 381);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(483, 60);
            this.groupBox3.TabIndex = 30;
            this.groupBox3.TabStop = false;
            // 
            // chkApplyDefaultMail
            // 
            this.chkApplyDefaultMail.AutoSize = true;
            this.chkApplyDefaultMail.Location = new System.Drawing.Point(7, 0);
            this.chkApplyDefaultMail.Name = "chkApplyDefaultMail";
            this.chkApplyDefaultMail.Size = new System.Drawing.Size(108, 17);
            this.chkApplyDefaultMail.TabIndex = 4;
            this.chkApplyDefaultMail.Text = ResourceGet.Get(48);
            this.chkApplyDefaultMail.UseVisualStyleBackColor = true;
            // 
            // lblDateTo
            // 
            this.lblDateTo.AutoSize = true;
            this.lblDateTo.Location = new System.Drawing.Point(238, 29);
            this.lblDateTo.Name = "lblDateTo";
            this.lblDateTo.Size = new System.Drawing.Size(52, 13);
            this.lblDateTo.TabIndex = 3;
            this.lblDateTo.Text = ResourceGet.Get(51);
            // 
            // lblDateFrom
            // 
            this.lblDateFrom.AutoSize = true;
            this.lblDateFrom.Location = new System.Drawing.Point(1, 29);
            this.lblDateFrom.Name = "lblDateFrom";
            this.lblDateFrom.Size = new System.Drawing.Size(55, 13);
            this.lblDateFrom.TabIndex = 2;
            this.lblDateFrom.Text = ResourceGet.Get(49);
            // 
            // dtpckrTo
            // 
            this.dtpckrTo.Location = new System.Drawing.Point(292, 26);
            this.dtpckrTo.Name = "dtpckrTo";
            this.dtpckrTo.Size = new System.Drawing.Size(185, 20);
            this.dtpckrTo.TabIndex = 1;
            // 
            // dtpckrFrom
            // 
            this.dtpckrFrom.Location = new System.Drawing.Point(55, 26);
            this.dtpckrFrom.Name = "dtpckrFrom";
            this.dtpckrFrom.Size = new System.Drawing.Size(183, 20);
            this.dtpckrFrom.TabIndex = 0;
            // 
            // olvPropertyList
            // 
            this.olvPropertyList.AllColumns.Add(this.olvColumn1);
            this.olvPropertyList.AllColumns.Add(this.olvColumn2);
            this.olvPropertyList.AllowColumnReorder = true;
            this.olvPropertyList.AllowDrop = true;
            this.olvPropertyList.CellEditUseWholeCell = false;
            this.olvPropertyList.CheckBoxes = true;
            this.olvPropertyList.CheckedAspectName = "exportcheck";
            this.olvPropertyList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.olvColumn1,
                this.olvColumn2});
            this.olvPropertyList.Cursor = System.Windows.Forms.Cursors.Default;
            this.olvPropertyList.FullRowSelect = true;
            this.olvPropertyList.GridLines = true;
            this.olvPropertyList.HeaderUsesThemes = true;
            this.olvPropertyList.HeaderWordWrap = true;
            this.olvPropertyList.HideSelection = false;
            this.olvPropertyList.HighlightBackgroundColor = System.Drawing.Color.Empty;
            this.olvPropertyList.HighlightForegroundColor = System.Drawing.Color.Empty;
            this.olvPropertyList.IncludeColumnHeadersInCopy = true;
            this.olvPropertyList.Location = new System.Drawing.Point(212, 176);
            this.olvPropertyList.Name = "olvPropertyList";
            this.olvPropertyList.ShowGroups = false;
            this.olvPropertyList.ShowImagesOnSubItems = true;
            this.olvPropertyList.Size = new System.Drawing.Size(481, 137);
            this.olvPropertyList.TabIndex = 31;
            this.olvPropertyList.UseCompatibleStateImageBehavior = false;
            this.olvPropertyList.UseSubItemCheckBoxes = true;
            this.olvPropertyList.View = System.Windows.Forms.View.Details;
            this.olvPropertyList.VirtualMode = true;
            this.olvPropertyList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.ExportData_ItemChecked);
            this.olvPropertyList.SelectedIndexChanged += new System.EventHandler(this.ExportData_SelectedIndexChanged);
            // 
            // olvColumn1
            // 
            this.olvColumn1.AspectName = "ExportOption";
            this.olvColumn1.ButtonMaxWidth = 222;
            this.olvColumn1.Groupable = false;
            this.olvColumn1.HeaderCheckBoxUpdatesRowCheckBoxes = false;
            this.olvColumn1.HeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.olvColumn1.Text = "File Name";
            this.olvColumn1.Width = 100;
            // 
            // olvColumn2
            // 
            this.olvColumn2.AspectName = "ExportDesc";
            this.olvColumn2.FillsFreeSpace = true;
            this.olvColumn2.Text = "File path";
            this.olvColumn2.Width = 160;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panel1.Controls.Add(this.pctLogo);
            this.panel1.Controls.Add(this.pctLogo2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(701, 72);
            this.panel1.TabIndex = 32;
            // 
            // pctLogo
            // 
            this.pctLogo.Image = ((System.Drawing.Image)(resources.GetObject("pctLogo.Image")));
            this.pctLogo.Location = new System.Drawing.Point(423, 9);
            this.pctLogo.Name = "pctLogo";
            this.pctLogo.Size = new System.Drawing.Size(272, 53);
            this.pctLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pctLogo.TabIndex = 1;
            this.pctLogo.TabStop = false;
            // 
            // pctLogo2
            // 
            this.pctLogo2.Image = ((System.Drawing.Image)(resources.GetObject("pctLogo2.Image")));
            this.pctLogo2.Location = new System.Drawing.Point(8, 2);
            this.pctLogo2.Name = "pctLogo2";
            this.pctLogo2.Size = new System.Drawing.Size(204, 67);
            this.pctLogo2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pctLogo2.TabIndex = 0;
            this.pctLogo2.TabStop = false;
            // 
            // SaveData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(701, 627);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.olvPropertyList);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.pnlCnvtr);
            this.Controls.Add(this.grpNotification);
            this.Controls.Add(this.groupBox);
            this.Controls.Add(this.chkBoxIgr);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.chklstFolders);
            this.Controls.Add(this.backgroundProgressBar);
            this.Controls.Add(this.btaccelerateBtn);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.adMoreLink);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveData";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ObveNor Options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SaveData_FormClosing);
            this.Load += new System.EventHandler(this.SaveData_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.grpNotification.ResumeLayout(false);
            this.pnlCnvtr.ResumeLayout(false);
            this.pnlCnvtr.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.olvPropertyList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctLogo2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
