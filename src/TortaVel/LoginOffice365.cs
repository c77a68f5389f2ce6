/*
 * Collects a user name and password for an Exchange Web Services login. Once a root-folder bind
 * succeeds, it pushes the connected service, the trimmed user name and the resolved mailbox
 * addresses into the owning Form1 twice, as the current connection and as the source connection.
 * The owner must be a Form1, and SERVER must be set before Load, which only copies it into the
 * read-only box. Any failure, including the bind, leaves the dialog open with the error shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Exchange.WebServices.Data;

namespace TortaVel
{
    /// <summary>
    /// Office 365 login: user name and password for the SERVER the caller names. Login binds the
    /// user's mailbox root through a new ExchangeService, lists the mailboxes the service resolves,
    /// hands service, user and mailboxes to the owning Form1 and closes; a refused bind shows its
    /// message and the dialog stays. Cancel closes without a service.
    /// </summary>
    public class LoginOffice365 : Form
    {
        public string SERVER { get; set; }

        Label lblServer;
        TextBox txtServer;
        Label lblUserName;
        TextBox txtUserName;
        Label lblPassword;
        TextBox txtPassword;
        Button btnLogin;
        Button btnCancel;

        public LoginOffice365()
        {
            InitializeComponent();
        }

        void LoginOffice365_Load(object sender, EventArgs e)
        {
            txtServer.Text = SERVER;
        }

        void btnLogin_Click(object sender, EventArgs e)
        {
            // The user name is checked trimmed but the password as typed, so a password made only
            // of spaces passes this check.
            if (txtUserName.Text.Trim() == "" || txtPassword.Text == "")
            {
                MessageBox.Show("Please enter the user name and the password.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                string username = txtUserName.Text.Trim();
                ExchangeService service = new ExchangeService { Credentials = new WebCredentials(username, txtPassword.Text) };
                // The returned folder is not kept; the bind only proves the credentials, and a
                // refusal throws into the catch so nothing reaches the owner.
                Folder.Bind(service, WellKnownFolderName.MsgFolderRoot);
                List<string> mailboxes = new List<string>();
                foreach (NameResolution resolution in service.ResolveName("SMTP:"))
                {
                    mailboxes.Add(resolution.Mailbox.Address);
                }
                // If Owner is not a Form1 this cast throws, and the catch shows that message
                // instead of closing.
                Form1 owner = (Form1)Owner;
                owner.exchange_client = service;
                owner.defaultusername = username;
                owner.MailBoxList = mailboxes;
                owner.usertype = "creator";
                owner.source_exchange_client = service;
                owner.source_defaultusername = username;
                owner.source_MailBoxList = mailboxes;
                owner.source_usertype = owner.usertype;
                owner.source_connecting_thread = true;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        void InitializeComponent()
        {
            this.lblServer = new Label();
            this.txtServer = new TextBox();
            this.lblUserName = new Label();
            this.txtUserName = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.btnLogin = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblServer.Location = new Point(16, 19);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new Size(90, 20);
            this.lblServer.Text = "Server";
            this.txtServer.Location = new Point(110, 16);
            this.txtServer.Name = "txtServer";
            this.txtServer.ReadOnly = true;
            this.txtServer.Size = new Size(250, 20);
            this.lblUserName.Location = new Point(16, 51);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new Size(90, 20);
            this.lblUserName.Text = "User name";
            this.txtUserName.Location = new Point(110, 48);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(250, 20);
            this.lblPassword.Location = new Point(16, 83);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(90, 20);
            this.lblPassword.Text = "Password";
            this.txtPassword.Location = new Point(110, 80);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(250, 20);
            this.txtPassword.UseSystemPasswordChar = true;
            this.btnLogin.Location = new Point(194, 116);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(80, 26);
            this.btnLogin.Text = "Login";
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            this.btnCancel.Location = new Point(280, 116);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 26);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnLogin;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(380, 156);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginOffice365";
            this.ShowInTaskbar = false;
            this.Text = "Login to Office 365";
            this.Load += new EventHandler(this.LoginOffice365_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
