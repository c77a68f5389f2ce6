/*
 * Shows the product title and version from pd and the licence fields from lc in two labels, filled
 * in by the Load handler, so pd and lc must be set before the form is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TortaVel
{
    /// <summary>
    /// About / registration dialog: shows the product (pd) and the licence state (lc) as far as
    /// they are set. The caller sets pd and lc before showing it.
    /// </summary>
    public class Registration : Form
    {
        public Product pd { get; set; }
        public Lisense lc { get; set; }

        Label lblProduct;
        Label lblDetails;
        Button btnClose;

        public Registration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This runs when the form first loads. A null pd or lc throws here, and an unset licence
        /// field shows as empty after its caption.
        /// </summary>
        void Registration_Load(object sender, EventArgs e)
        {
            this.Text = pd.pd_title;
            lblProduct.Text = pd.pd_title + "  Version " + pd.pd_version;
            // No stored licence leaves STATUS unset: the program then runs unactivated.
            lblDetails.Text = "Status : " + (string.IsNullOrEmpty(lc.STATUS) ? "Unactivated Version" : lc.STATUS)
                + "\nPlan : " + lc.Plan
                + "\nE-mail : " + lc.email_id
                + "\nStart date : " + lc.start_date
                + "\nExpiry date : " + lc.expire_date;
        }

        void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The one Close button serves as both AcceptButton and CancelButton, so Enter and Escape
        /// also dismiss the dialog.
        /// </summary>
        void InitializeComponent()
        {
            this.lblProduct = new Label();
            this.lblDetails = new Label();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.lblProduct.Font = new Font(this.Font, FontStyle.Bold);
            this.lblProduct.Location = new Point(16, 16);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new Size(380, 20);
            this.lblDetails.Location = new Point(16, 46);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Size = new Size(380, 90);
            this.btnClose.Location = new Point(316, 146);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(80, 26);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(412, 184);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblDetails);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Registration";
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.Registration_Load);
            this.ResumeLayout(false);
        }
    }
}
