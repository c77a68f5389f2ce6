using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Exchange.WebServices.Data;
using Xunit;

namespace TortaVel.Tests
{
    /// <summary>
    /// One Form1 on its own UI thread for the migration tests (Office 365 and Gmail), with an archive
    /// "alice@example.com.olm" (the sample plus mail folders Projects, Travel and Drafts) opened through its Open
    /// dialog, and the Exchange stand-in's mailboxes kept in a temporary folder. While a test runs a tool
    /// button, each dialog that opens is handed to its answer on every tick until it closes; message
    /// boxes are closed. Its tests are a collection of their own, so that in a run of one class this is
    /// the only UI thread and the worker completions come back to it, as in the program.
    /// </summary>
    internal static class MigrationWindow
    {
        public static readonly string Work = Path.Combine(Path.GetTempPath(), "MigrationTests-" + Guid.NewGuid().ToString("N"));
        public static readonly string Store = Path.Combine(Work, "exchange");
        /// <summary>The archive's own mail folders, named apart from other runs on the same IMAP server.</summary>
        public static readonly string Projects = "Projects-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        public static readonly string Travel = "Travel-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        public static readonly string Drafts = "Drafts-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        public static Form1 Form;
        public static string Archive;
        private static Action<Form> answer;
        private static readonly List<Form> answering = new List<Form>();

        private static bool started;

        /// <summary>Builds the window and opens the archive on the first call.</summary>
        public static void Start()
        {
            if (started)
            {
                return;
            }
            started = true;
            Environment.SetEnvironmentVariable("EXCHANGE_MAILBOX_FOLDER", Store);
            var ready = new ManualResetEventSlim();
            var ui = new Thread(() =>
            {
                var form = new Form1();
                IntPtr handle = form.Handle;
                Form = form;
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += delegate { Tick(); };
                timer.Start();
                ready.Set();
                Application.Run();
            });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ready.Wait(TimeSpan.FromSeconds(90)), "Form1 did not start");
            string dir = Path.Combine(Work, "archives");
            Archive = OlmArchiveBuilder.Sample()
                .AddMail(Projects, "Kick-off", "Carl Jung <carl@example.com>", "owner@example.com", "Monday at nine")
                .AddMail(Travel, "Tickets", "dana@example.com", "owner@example.com", "Seat 12A")
                .AddMail(Drafts, "Idea", "owner@example.com", "owner@example.com", "Later")
                .Save(Path.Combine(dir, "alice@example.com.olm"));
            Press("Open", d =>
            {
                Call(d, "FetchFilesFromFolder", dir);
                Field<Button>(d, "btnSelect").PerformClick();
            });
        }

        private static void Tick()
        {
            // Only the forms of this thread: other tests' windows live on theirs.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.IsHandleCreated && !f.InvokeRequired).ToList())
            {
                if (f.GetType().Name == "MessageBoxForm")
                {
                    f.Close();
                }
                else if (f != Form && f.Visible && answer != null && !answering.Contains(f))
                {
                    answering.Add(f);
                    try
                    {
                        answer(f);
                    }
                    finally
                    {
                        answering.Remove(f);
                    }
                }
            }
        }

        /// <summary>Clicks the main window's tool button; the dialogs it opens meanwhile go to answerDialog.</summary>
        public static void Press(string toolButton, Action<Form> answerDialog)
        {
            answer = answerDialog;
            ToolStripItem button = Run(() => Form.Controls.OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Text == toolButton));
            IAsyncResult done = Form.BeginInvoke(new MethodInvoker(button.PerformClick));
            bool finished = done.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(90));
            answer = null;
            Assert.True(finished, toolButton + " did not finish");
            Form.EndInvoke(done);
        }

        public static T Run<T>(Func<T> f)
        {
            return (T)Form.Invoke(f);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(target);
        }

        public static void Type(Form form, string textBox, string text)
        {
            Field<TextBox>(form, textBox).Text = text;
        }

        public static void Click(Form form, string button)
        {
            Field<Button>(form, button).PerformClick();
        }
    }

    /// <summary>
    /// Through Form1's Office 365 button: login, cancel, mapping, import, on the Exchange
    /// stand-in's mailboxes in a temporary folder.
    /// </summary>
    [Collection("Migration")]
    public class Office365Tests
    {
        public Office365Tests()
        {
            MigrationWindow.Start();
        }

        private static string Store { get { return MigrationWindow.Store; } }

        /// <summary>
        /// Presses "Office 365" as on a fresh start (no login yet, archive not mapped): login answers
        /// the login dialog, office the Office365 dialog (on every tick until it closes it), mapping
        /// the Mapping dialog.
        /// </summary>
        private static void Office365(Action<LoginOffice365> login, Action<Office365> office, Action<Mapping> mapping = null)
        {
            Form1 form = MigrationWindow.Form;
            form.connecting_thread = false;
            form.exchange_client = null;
            foreach (sourceFileList source in MigrationWindow.Field<List<sourceFileList>>(form, "sourceFileListData"))
            {
                source.Mailbox = null;
                source.Status = null;
            }
            MigrationWindow.Press("Office 365", dialog =>
            {
                if (dialog is LoginOffice365)
                {
                    login((LoginOffice365)dialog);
                }
                else if (dialog is Office365)
                {
                    office((Office365)dialog);
                }
                else if (dialog is Mapping)
                {
                    mapping((Mapping)dialog);
                }
            });
        }

        private static void LoginAs(LoginOffice365 dialog, string user)
        {
            MigrationWindow.Type(dialog, "txtUserName", user);
            MigrationWindow.Type(dialog, "txtPassword", "secret");
            MigrationWindow.Click(dialog, "btnLogin");
        }

        private static TreeNode Node(Office365 office, string key)
        {
            return MigrationWindow.Field<TreeView>(office, "tvOlfxFolderInfo").Nodes[MigrationWindow.Archive].Nodes.Find(key, true).Single();
        }

        private const string Inbox = "root\\Mail\\" + OlmArchiveBuilder.Account + "\\Inbox\\";

        [Fact]
        public void LoginOpensOffice365WithTheArchiveMappedToItsMailboxAndCheckableFolders()
        {
            Directory.CreateDirectory(Path.Combine(Store, "bob@example.com"));
            ExchangeService service = null;
            string mailbox = null;
            bool checkable = false;

            Office365(login => LoginAs(login, "alice@example.com"), office =>
            {
                service = office.exservices;
                mailbox = office.sourceFileListData.Single().Mailbox;
                checkable = MigrationWindow.Field<TreeView>(office, "tvOlfxFolderInfo").CheckBoxes && Node(office, Inbox).Checked;
                office.Close();
            });

            Form1 form = MigrationWindow.Form;
            Assert.NotNull(service);
            Assert.Same(service, form.exchange_client);
            Assert.Equal("alice@example.com", form.defaultusername);
            Assert.Equal(new[] { "alice@example.com", "bob@example.com" }, MigrationWindow.Field<List<string>>(form, "MailBoxList").OrderBy(m => m));
            Assert.Equal("alice@example.com", mailbox);
            Assert.True(checkable);
        }

        [Fact]
        public void CancelOpensNoOffice365WindowAndTheNextClickOffersTheLoginAgain()
        {
            string[] before = Directory.Exists(Store) ? Directory.GetFileSystemEntries(Store, "*", SearchOption.AllDirectories) : new string[0];
            var shown = new List<Form>();
            Action<Form> answer = dialog =>
            {
                if (!shown.Contains(dialog))
                {
                    shown.Add(dialog);
                }
                if (dialog is LoginOffice365)
                {
                    MigrationWindow.Click(dialog, "btnCancel");
                }
                else
                {
                    dialog.Close();
                }
            };

            Office365(login => answer(login), office => answer(office));
            MigrationWindow.Press("Office 365", answer);

            Assert.Equal(new[] { "LoginOffice365", "LoginOffice365" }, shown.Select(f => f.GetType().Name));
            Assert.Null(MigrationWindow.Form.exchange_client);
            Assert.Equal(before, Directory.Exists(Store) ? Directory.GetFileSystemEntries(Store, "*", SearchOption.AllDirectories) : new string[0]);
        }

        [Fact]
        public void ChoosingAnotherMailboxInMappingUpdatesTheRow()
        {
            Directory.CreateDirectory(Path.Combine(Store, "bob@example.com"));
            bool clicked = false;
            string offered = null;
            string mapped = null;

            Office365(login => LoginAs(login, "alice@example.com"), office =>
            {
                var list = MigrationWindow.Field<BrightIdeasSoftware.FastObjectListView>(office, "olvFileInfo");
                if (!clicked)
                {
                    // The list's aspect names are hidden strings, so its cells stay empty: the row is
                    // given the texts it would show (archive, mailbox) before the click opens Mapping.
                    list.Items[0].Text = MigrationWindow.Archive;
                    list.Items[0].SubItems[1].Text = office.sourceFileListData.Single().Mailbox;
                    office.BeginInvoke(new MethodInvoker(() => MigrationWindow.Call(office, "olvFileInfo_Click", list, EventArgs.Empty)));
                    clicked = true;
                }
                else if (offered != null && MigrationWindow.Field<Mapping>(office, "mappingForm") == null)
                {
                    mapped = office.sourceFileListData.Single().Mailbox;
                    office.Close();
                }
            }, mapping =>
            {
                var box = MigrationWindow.Field<ComboBox>(mapping, "cmbMailbox");
                offered = string.Join(" ", box.Items.Cast<string>().OrderBy(m => m)) + " | " + box.SelectedItem;
                box.SelectedItem = "bob@example.com";
                MigrationWindow.Click(mapping, "btnOK");
            });

            Assert.Equal("alice@example.com bob@example.com | alice@example.com", offered);
            Assert.Equal("bob@example.com", mapped);
        }

        [Fact]
        public void ImportRunsOverTheCheckedFoldersAndEndsWithTheControlsEnabled()
        {
            bool clicked = false;
            string last = null;
            bool enabled = false;

            Office365(login => LoginAs(login, "alice@example.com"), office =>
            {
                var button = MigrationWindow.Field<Button>(office, "btnImportData");
                if (!clicked)
                {
                    Node(office, "root\\Mail\\").Checked = false;
                    button.PerformClick();
                    clicked = true;
                }
                else if (button.Enabled && office.sourceFileListData.Single().Status == "[2864]")
                {
                    last = MigrationWindow.Field<string>(office, "currentFolderPath");
                    enabled = MigrationWindow.Field<BrightIdeasSoftware.FastObjectListView>(office, "olvFileInfo").Enabled;
                    office.Close();
                }
            });

            // The folders are taken in the archive's order; the mail folders, the last ones, were unchecked.
            Assert.Equal("Local/com.microsoft.__Notes/Notes", last);
            Assert.True(enabled);
        }
    }
}
