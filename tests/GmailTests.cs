using System;
using System.Linq;
using System.Windows.Forms;
using MailKit;
using MailKit.Net.Imap;
using Xunit;

namespace TortaVel.Tests
{
    /// <summary>
    /// Through Form1's Gmail button against the local IMAP server that .ci/dovecot.sh starts
    /// (IMAP_HOST/IMAP_PORT, default 127.0.0.1:10143; user IMAP_TEST_USER / IMAP_TEST_PASSWORD,
    /// default tester@example.com / app-password). The program reads the same IMAP_HOST/IMAP_PORT.
    /// </summary>
    [Collection("Migration")]
    public class GmailTests
    {
        private static readonly string User = Environment.GetEnvironmentVariable("IMAP_TEST_USER") ?? "tester@example.com";
        private static readonly string Password = Environment.GetEnvironmentVariable("IMAP_TEST_PASSWORD") ?? "app-password";

        public GmailTests()
        {
            MigrationWindow.Start();
            if (Environment.GetEnvironmentVariable("IMAP_HOST") == null)
            {
                Environment.SetEnvironmentVariable("IMAP_HOST", "127.0.0.1");
            }
            if (Environment.GetEnvironmentVariable("IMAP_PORT") == null)
            {
                Environment.SetEnvironmentVariable("IMAP_PORT", "10143");
            }
        }

        private static ImapClient Server()
        {
            var client = new ImapClient();
            client.Connect(Environment.GetEnvironmentVariable("IMAP_HOST"), int.Parse(Environment.GetEnvironmentVariable("IMAP_PORT")), MailKit.Security.SecureSocketOptions.None);
            client.Authenticate(User, Password);
            return client;
        }

        /// <summary>Presses "Gmail", checks only the folders named, migrates with the password and returns the status line.</summary>
        private static string Migrate(string password, params string[] folders)
        {
            bool clicked = false;
            string status = null;
            MigrationWindow.Press("Gmail", dialog =>
            {
                var migrate = MigrationWindow.Field<Button>(dialog, "btnMigrate");
                if (!clicked)
                {
                    TreeNode archive = MigrationWindow.Field<TreeView>(dialog, "tvFolders").Nodes[MigrationWindow.Archive];
                    archive.Checked = false;
                    foreach (string folder in folders)
                    {
                        archive.Nodes.Find(folder, true).Single().Checked = true;
                    }
                    MigrationWindow.Type(dialog, "txtEmail", User);
                    MigrationWindow.Type(dialog, "txtPassword", password);
                    migrate.PerformClick();
                    clicked = true;
                }
                else if (migrate.Enabled)
                {
                    status = MigrationWindow.Field<Label>(dialog, "lblStatus").Text;
                    dialog.Close();
                }
            });
            return status;
        }

        [Fact]
        public void MigratesTwoCheckedFoldersIntoMailboxesNamedAfterThem()
        {
            string status = Migrate(Password, MigrationWindow.Projects, MigrationWindow.Travel);

            Assert.Equal("2 mails migrated to " + User + ".", status);
            using (ImapClient client = Server())
            {
                var found = new[] { MigrationWindow.Projects, MigrationWindow.Travel }.Select(name =>
                {
                    IMailFolder folder = client.GetFolder(name);
                    folder.Open(FolderAccess.ReadOnly);
                    return string.Join(";", folder.Fetch(0, -1, MessageSummaryItems.Envelope).Select(m => m.Envelope.Subject + " from " + m.Envelope.From));
                });
                Assert.Equal(new[] { "Kick-off from \"Carl Jung\" <carl@example.com>", "Tickets from dana@example.com" }, found);
            }
        }

        [Fact]
        public void RefusedLoginShowsTheServersAnswerAndSendsNothing()
        {
            string status = Migrate("wrong", MigrationWindow.Drafts);

            Assert.Contains("Authentication failed", status);
            using (ImapClient client = Server())
            {
                Assert.DoesNotContain(client.GetFolders(client.PersonalNamespaces[0]), f => f.Name == MigrationWindow.Drafts);
            }
        }
    }
}
