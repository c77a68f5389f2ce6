/*
 * Lets the user pick one mailbox from MailBoxList for the archive named in CurrentPSTFile,
 * preselecting the current OutlookMappingText. The caller must set MailBoxList before showing,
 * because Load copies it into the list and a null list would throw there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Exchange.WebServices.Data;

namespace TortaVel
{
    /// <summary>
    /// Office365's mailbox mapping of one archive: shows the archive (CurrentPSTFile) and the mailbox
    /// it is mapped to (OutlookMappingText), offers MailBoxList; OK sets OutlookMappingText to the
    /// chosen mailbox and changeAction, which Office365 reads when the dialog closes.
    /// </summary>
    public class Mapping : Form
    {
        public string CurrentPSTFile { get; set; }
        public string OutlookMappingText { get; set; }
        public List<string> MailBoxList { get; set; }
        public sourceFileList NodeData { get; set; }
        public ExchangeService exchange_client { get; set; }
        public bool changeAction { get; set; }

        Label lblArchiveCaption;
        Label lblArchive;
        Label lblMailbox;
        ComboBox cmbMailbox;
        Button btnOK;
        Button btnCancel;

        public Mapping()
        {
            InitializeComponent();
        }

        void Mapping_Load(object sender, EventArgs e)
        {
            lblArchive.Text = CurrentPSTFile;
            cmbMailbox.Items.AddRange(MailBoxList.ToArray());
            // The list is a DropDownList, so a mapping text that is not among the mailboxes leaves
            // nothing selected.
            cmbMailbox.SelectedItem = OutlookMappingText;
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // OK with nothing chosen closes like Cancel: OutlookMappingText and changeAction keep
            // the values the caller gave.
            if (cmbMailbox.SelectedItem != null)
            {
                OutlookMappingText = cmbMailbox.SelectedItem.ToString();
                changeAction = true;
            }
            Close();
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves both result properties exactly as the caller set them.
            Close();
        }

        void InitializeComponent()
        {
            this.lblArchiveCaption = new Label();
            this.lblArchive = new Label();
            this.lblMailbox = new Label();
            this.cmbMailbox = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblArchiveCaption.Location = new Point(16, 16);
            this.lblArchiveCaption.Name = "lblArchiveCaption";
            this.lblArchiveCaption.Size = new Size(80, 20);
            this.lblArchiveCaption.Text = "Archive";
            this.lblArchive.AutoEllipsis = true;
            this.lblArchive.Location = new Point(100, 16);
            this.lblArchive.Name = "lblArchive";
            this.lblArchive.Size = new Size(300, 20);
            this.lblMailbox.Location = new Point(16, 48);
            this.lblMailbox.Name = "lblMailbox";
            this.lblMailbox.Size = new Size(80, 20);
            this.lblMailbox.Text = "Mailbox";
            this.cmbMailbox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMailbox.Location = new Point(100, 45);
            this.cmbMailbox.Name = "cmbMailbox";
            this.cmbMailbox.Size = new Size(300, 21);
            this.btnOK.Location = new Point(234, 82);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 26);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(320, 82);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 26);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(416, 122);
            this.Controls.Add(this.lblArchiveCaption);
            this.Controls.Add(this.lblArchive);
            this.Controls.Add(this.lblMailbox);
            this.Controls.Add(this.cmbMailbox);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Mapping";
            this.ShowInTaskbar = false;
            this.Text = "Mailbox mapping";
            this.Load += new EventHandler(this.Mapping_Load);
            this.ResumeLayout(false);
        }
    }
}
