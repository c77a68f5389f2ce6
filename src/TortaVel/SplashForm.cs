/*
 * A splash window showing Resources.ProductId and a status line. Splasher updates the status
 * through ISplashForm, and with no control box only code can close the window.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TortaVel
{
    /// <summary>
    /// The splash shown while the main window starts; Splasher.Status writes into its status line.
    /// </summary>
    public class SplashForm : Form, ISplashForm
    {
        Label lblTitle;
        Label lblStatus;

        public SplashForm()
        {
            InitializeComponent();
        }

        public void SetStatusInfo(string NewStatusInfo)
        {
            lblStatus.Text = NewStatusInfo;
        }

        void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblStatus = new Label();
            this.SuspendLayout();
            this.lblTitle.Font = new Font(this.Font.FontFamily, 14F, FontStyle.Bold);
            this.lblTitle.Location = new Point(20, 30);
            this.lblTitle.Size = new Size(380, 40);
            this.lblTitle.Text = Resources.ProductId;
            this.lblStatus.Location = new Point(20, 110);
            this.lblStatus.Size = new Size(380, 20);
            this.lblStatus.Text = "Loading ......";
            this.BackColor = Color.White;
            this.ClientSize = new Size(420, 150);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
