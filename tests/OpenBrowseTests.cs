/*
 * Drives Form1 through its handlers to open an archive, filter and list folders and select items,
 * and also checks the OLM reader directly. Form1Fixture starts one Form1 on its own STA thread
 * running a message loop. Two timers there close message boxes, recording their texts, and hand
 * the next open BrowseLoadDialog to OnDialog. Tests reach the form only through Run, which invokes
 * on that thread, and reach private members through Call and Field by reflection. The fixture
 * builds the sample archive and opens it once, so every test shares the form, its loaded tree and
 * Shown, and the collection runs them one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OutlookStyleControls;
using Xunit;

namespace TortaVel.Tests
{
    /// <summary>
    /// One Form1, built on its own UI thread, for the open and browse tests. Message boxes are closed as
    /// they appear and their texts kept in Shown; a BrowseLoadDialog, when it shows, gets OnDialog.
    /// The sample archive is opened once through the Open dialog.
    /// </summary>
    public class Form1Fixture : IDisposable
    {
        /// <summary>
        /// GUID-named temp folder per fixture, so runs never share files; Dispose deletes it.
        /// </summary>
        public readonly string Work = Path.Combine(Path.GetTempPath(), "OpenBrowseTests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Filled on the UI thread by the closer timer and read by tests after their Run has
        /// returned.
        /// </summary>
        public readonly List<string> Shown = new List<string>();
        /// <summary>
        /// One-shot handler: the driver timer clears it before calling it, so each assignment acts
        /// on one dialog.
        /// </summary>
        public Action<BrowseLoadDialog> OnDialog;
        /// <summary>
        /// Assigned on the UI thread before ready is set; waiting on ready is what makes it usable
        /// from the constructor.
        /// </summary>
        public Form1 Form;
        public readonly string Sample;

        public Form1Fixture()
        {
            // Set once the form and both timers exist; Application.Run then blocks the thread, so
            // ready is signalled just before it.
            var ready = new ManualResetEventSlim();
            var ui = new Thread(() =>
            {
                // Mono posts BackgroundWorker completions through one process-wide control, which
                // belongs to the thread that made the first one (another test's); the plain context
                // completes them on the pool instead.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
                Form = new Form1();
                Form.Show();
                // Two timers: Mono does not fire a timer again while its Tick runs, and the dialog's
                // Start may show a message box.
                var closer = new System.Windows.Forms.Timer { Interval = 50 };
                closer.Tick += delegate
                {
                    // Message boxes are found by type name and their text read from the private
                    // msgbox_text field. ToList copies the matches first, because Close changes
                    // Application.OpenForms while it would be enumerated.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        Shown.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                closer.Start();
                var driver = new System.Windows.Forms.Timer { Interval = 50 };
                driver.Tick += delegate
                {
                    // Polled every 50 ms; nothing happens until a test sets OnDialog and a
                    // BrowseLoadDialog is open.
                    BrowseLoadDialog dialog = Application.OpenForms.OfType<BrowseLoadDialog>().FirstOrDefault();
                    if (dialog != null && OnDialog != null)
                    {
                        // Cleared before act runs, so ticks that come while act clicks buttons do
                        // not call it again on the same dialog.
                        Action<BrowseLoadDialog> act = OnDialog;
                        OnDialog = null;
                        act(dialog);
                    }
                };
                driver.Start();
                ready.Set();
                Application.Run();
            });
            // Background thread so a UI thread stuck in a dialog does not keep the process alive;
            // single-threaded apartment as Windows Forms expects of its UI thread.
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Fails the fixture after 90 seconds instead of hanging the run.
            Assert.True(ready.Wait(TimeSpan.FromSeconds(90)), "Form1 did not start");
            string dir = Path.Combine(Work, "sample");
            // The sample gets a folder of its own so the dialog's folder scan lists only it.
            Sample = OlmArchiveBuilder.Sample().Save(Path.Combine(dir, "Sample.olm"));
            // Empty look: the dialog just scans the folder, takes the temp path and starts.
            OpenFolder(dir, d => { });
        }

        public T Run<T>(Func<T> f)
        {
            // Invoke blocks until f has run on the UI thread and passes its exceptions back; void
            // handlers go through Call, which yields null as the object result.
            return (T)Form.Invoke(f);
        }

        /// <summary>
        /// Opens through btnOpenFile_Click: the dialog gets the folder's archives ("Add Folder"
        /// scans it) and a temp path of this test's own ("Change Path"), then the test's look, then Start.
        /// </summary>
        public void OpenFolder(string dir, Action<BrowseLoadDialog> look)
        {
            // Set before the click so the driver timer finds it as soon as the dialog opens.
            OnDialog = d =>
            {
                Call(d, "FetchFilesFromFolder", dir);
                // The temp path lies under Work, so extracted files are removed with the fixture.
                d.tempPath = Path.Combine(Work, "temp");
                look(d);
                Click(d, "btnSelect");
            };
            // Both handler arguments are null. Run returns only after btnOpenFile_Click returns,
            // and tests assert on the tree right after it.
            Run(() => Call(Form, "btnOpenFile_Click", null, null));
        }

        public static object Call(object target, string method, params object[] args)
        {
            // Looks only at non-public instance methods; any other name gives a null MethodInfo
            // and so a NullReferenceException.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            // Public fields count too, as some targets' fields are public; the value is cast to T,
            // so a wrong T throws InvalidCastException.
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(target);
        }

        public static void Click(BrowseLoadDialog dialog, string button)
        {
            // PerformClick raises the button's Click as a user click would.
            Field<Button>(dialog, button).PerformClick();
        }

        public void Dispose()
        {
            // The collection is done: its UI thread ends, so no timer of its touches later tests' forms.
            // Not waited for: a thread still in a dialog must not hold the test run open.
            Form.BeginInvoke(new MethodInvoker(Application.ExitThread));
            // An IOException leaves Work in place rather than failing the run.
            try { Directory.Delete(Work, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Every test in the collection shares one Form1Fixture, and none runs in parallel with other
    /// tests while the timers scan Application.OpenForms.
    /// </summary>
    [CollectionDefinition("Form1", DisableParallelization = true)]
    public class Form1Collection : ICollectionFixture<Form1Fixture>
    {
    }

    /// <summary>
    /// On the fixture's Form1: open an archive the test builds, filter the tree with the
    /// outlook bar, list a folder, select an item; then the reader's rules.
    /// </summary>
    [Collection("Form1")]
    public class OpenBrowseTests
    {
        private readonly Form1Fixture ui;
        private readonly Form1 form;
        private readonly string sample;

        public OpenBrowseTests(Form1Fixture ui)
        {
            this.ui = ui;
            form = ui.Form;
            sample = ui.Sample;
        }

        private static object Call(object target, string method, params object[] args)
        {
            return Form1Fixture.Call(target, method, args);
        }

        private static T Field<T>(object target, string name)
        {
            return Form1Fixture.Field<T>(target, name);
        }

        /// <summary>
        /// Read from the private field on each use.
        /// </summary>
        private TreeView Tree
        {
            get { return Field<TreeView>(form, "treeView1"); }
        }

        /// <summary>
        /// Selects the sample's folder by its tree key ("root\Mail\...\Inbox\") and lists it as
        /// treeView1_AfterSelect does, but on the UI thread (the flag it waits for is off meanwhile);
        /// gives the rows and the three column captions.
        /// </summary>
        private List<clsMessageHeader> List(string key, out string columns)
        {
            // archiveLoaded is turned off while the selection changes, so treeView1_AfterSelect
            // does not list by itself. It is back on before the listing here, as after a completed
            // open.
            FieldInfo listing = typeof(Form1).GetField("archiveLoaded", BindingFlags.NonPublic | BindingFlags.Instance);
            string[] captions = null;
            List<clsMessageHeader> rows = ui.Run(() =>
            {
                // Restores the full mailbox tree first, since the OutlookBar tests leave it
                // filtered to one kind.
                Call(form, "selectFolderTreeView", "mailbox");
                listing.SetValue(form, false);
                // Nodes[sample] finds the archive node by its key, the archive path; Find searches
                // all depths, and Single requires exactly one match.
                Tree.SelectedNode = Tree.Nodes[sample].Nodes.Find(key, true).Single();
                listing.SetValue(form, true);
                Call(form, "loadSelectedFolder");
                // The worker's DoWork runs synchronously on the UI thread, so the list view is
                // filled when it returns.
                Call(form, "backgroundWorker_DoWork", null, null);
                // Captions are read after listing, because they change with the folder's kind.
                captions = new[] { "olvColumn4", "olvColumn5", "olvColumn6" }.Select(c => Field<ColumnHeader>(form, c).Text).ToArray();
                return Field<BrightIdeasSoftware.FastObjectListView>(form, "lvdata").Objects.Cast<clsMessageHeader>().ToList();
            });
            columns = string.Join(" ", captions);
            return rows;
        }

        private List<clsMessageHeader> List(string key)
        {
            string columns;
            return List(key, out columns);
        }

        private const string Inbox = "root\\Mail\\" + OlmArchiveBuilder.Account + "\\Inbox\\";

        [Fact]
        public void OpenListsTheChosenArchiveAndStartLoadsItsFoldersIntoTheTree()
        {
            // Filled by the dialog handler on the UI thread; read only after OpenFolder has
            // returned.
            List<string> listed = null;
            string dir = Path.Combine(ui.Work, "open");
            string path = OlmArchiveBuilder.Sample().Save(Path.Combine(dir, "Mine.olm"));
            // An empty .pst next to the archive checks that the folder scan lists .olm files only.
            File.WriteAllText(Path.Combine(dir, "other.pst"), "");

            ui.OpenFolder(dir, d => listed = d.sourceFileListData.Select(s => s.FilePath).ToList());

            Assert.Contains(path, listed);
            Assert.DoesNotContain(listed, p => p.EndsWith(".pst"));
            // Archive nodes are keyed by their full path.
            TreeNode archive = ui.Run(() => Tree.Nodes[path]);
            Assert.Equal(new[] { "Mail", "Contacts", "Calendar", "Tasks", "Notes" }, archive.Nodes["root\\"].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Single(archive.Nodes.Find(Inbox, true));
            Assert.Single(archive.Nodes.Find("root\\Mail\\" + OlmArchiveBuilder.Account + "\\Sent Items\\", true));
            // Set by the completed open; read here off the UI thread.
            Assert.True(Field<bool>(form, "archiveLoaded"));
        }

        [Fact]
        public void StartWithoutAnArchiveAsksForOneAndCancelLoadsNothing()
        {
            // The list from the fixture's open; Assert.Same later shows that starting with no
            // archive and then closing does not replace it.
            List<sourceFileList> before = Field<List<sourceFileList>>(form, "sourceFileListData");
            ui.OnDialog = d =>
            {
                // After Clear the dialog has no archive, so btnSelect shows "No OLM file. Please
                // add a file!", which the closer timer records; Close then ends the dialog with
                // nothing opened.
                Form1Fixture.Click(d, "btnClear");
                Form1Fixture.Click(d, "btnSelect");
                d.Close();
            };

            ui.Run(() => Call(form, "btnOpenFile_Click", null, null));

            Assert.Contains("No OLM file. Please add a file!", ui.Shown);
            Assert.Same(before, Field<List<sourceFileList>>(form, "sourceFileListData"));
            Assert.NotEmpty(before);
        }

        [Theory]
        [InlineData(0, "OLM Mailbox", "Mail Contacts Calendar Tasks Notes")]
        [InlineData(1, "OLM Contact", "Contacts")]
        [InlineData(2, "OLM Calendar", "Calendar")]
        [InlineData(3, "OLM Task", "Tasks")]
        [InlineData(4, "OLM Note", "Notes")]
        [InlineData(5, "OLM Journal", "")]
        public void EachOutlookBarButtonFiltersTheTreeAndSaysWhat(int button, string caption, string kinds)
        {
            string shown = ui.Run(() =>
            {
                OutlookBar bar = Field<OutlookBar>(form, "outlookBar1");
                // Raises the click handler as the bar would for the button at that index; the tree
                // stays filtered afterwards, which List undoes before listing.
                Call(form, "OLBar_ButtonClick", bar, new OutlookBar.ButtonClickEventArgs(bar.Buttons[button]));
                // Finds "root\" directly under the archive node, without recursion; for the
                // journal button the joined kinds are empty.
                TreeNode[] root = Tree.Nodes[sample].Nodes.Find("root\\", false);
                return Field<Label>(form, "label1").Text + "|" + string.Join(" ", root.SelectMany(r => r.Nodes.Cast<TreeNode>()).Select(n => n.Text));
            });

            Assert.Equal(caption + "|" + kinds, shown);
        }

        [Theory]
        [InlineData(Inbox, "Email", "Name Email Subject", "Ann Smith <ann@example.com>|Welcome")]
        [InlineData("root\\Contacts\\Contacts\\", "contact", "First Name Email 1 Last Name", "Ada|ada@example.com|Lovelace")]
        [InlineData("root\\Calendar\\Calendar\\", "calendar", "Organizer Location Subject", "ann@example.com|Room 1|2024-03-04T09:00:00")]
        [InlineData("root\\Tasks\\Tasks\\", "task", "Name Note Subject", "Write report|Two pages|2024-03-08T17:00:00")]
        [InlineData("root\\Notes\\Notes\\", "Note", "Date Body Subject", "2024-03-02T08:00:00|Shopping|2024-03-02T08:30:00")]
        public void SelectingAFolderListsItsItemsUnderColumnsForTheirKind(string key, string type, string columns, string firstRow)
        {
            string shown;
            List<clsMessageHeader> rows = List(key, out shown);

            clsMessageHeader row = rows[0];
            Assert.All(rows, r => Assert.Equal(type, r.szTYPE));
            Assert.Equal(firstRow, row.szFrom + "|" + row.szSubject + (type == "Email" ? "" : "|" + row.szDate));
            Assert.Equal(columns, shown);
        }

        [Fact]
        public void MailRowsCarryReadAndAttachmentMarksAndTheAttachmentCopiesOut()
        {
            List<clsMessageHeader> rows = List(Inbox);

            // Rows come in archive order: Welcome read without attachment, Report unread with one.
            Assert.Equal(new[] { "Welcome True False", "Report False True" }, rows.Select(r => r.szSubject + " " + r.isRead + " " + r.Att));
            // Each row yields its flag icon name and its attachment image, -1 for Welcome, which
            // has no attachment.
            Assert.Equal(new object[] { "MailReaded.ico", -1, "MailUnreaded.ico", "Attachment.ico" }, rows.SelectMany(r => new[] { Call(form, "FlagImageGetter", r), Call(form, "AttachmentImageGetter", r) }));
            OlmToPstConverter reader = Field<OlmToPstConverter>(form, "olmReader");
            // Reads the Report item again from the archive through its entry; it has one
            // attachment, so Single holds.
            Attachments attachment = reader.GetOlmMessages(rows[1].entry, rows[1].entry.FileName).MessageInfo.EmailAttachments.Single();
            Assert.Contains(attachment.Attachment, a => a.Name == "OPFAttachmentName" && a.Value == "report.txt");
            // CopyAttachment returns the path it wrote to, and the file holds the text given to
            // AddMail.
            string copy = reader.CopyAttachment(attachment.FullPath, Path.Combine(ui.Work, "copy", "report.txt"));
            Assert.Equal("figures", File.ReadAllText(copy));
        }

        [Fact]
        public void AMalformedItemIsSkippedWithItsMessage()
        {
            // Sent Items holds one good mail and message_broken.xml.
            List<clsMessageHeader> rows = List("root\\Mail\\" + OlmArchiveBuilder.Account + "\\Sent Items\\");

            Assert.Equal(new[] { "Re: Welcome" }, rows.Select(r => r.szSubject));
            // The message ends with the broken item's zip path; the closer timer has recorded it.
            Assert.Contains(ui.Shown, s => s.EndsWith("Sent Items/message/message_broken.xml"));
        }

        [Fact]
        public void SelectingAnItemStopsAtTheHiddenTypeDispatch()
        {
            List<clsMessageHeader> rows = List("root\\Contacts\\Contacts\\");

            Uri shown = ui.Run(() =>
            {
                // Selects the first contact row, then raises the selection handler by hand, as a
                // user's click would.
                Field<BrightIdeasSoftware.FastObjectListView>(form, "lvdata").Items[0].Selected = true;
                Call(form, "objectListView_SelectedIndexChanged", null, EventArgs.Empty);
                return Field<WebBrowser>(form, "webBrowser1").Url;
            });

            // szTYPE is "contact", never the hidden literal the dispatch compares with.
            Assert.Equal("contact", rows[0].szTYPE);
            Assert.Null(shown);
            // The branch it would take writes the contact's preview into the archive's temp folder.
            rows[0].contactInfoData.OPFContactCopyOtherStreetAddress = "1 Side Lane";
            string preview = ui.Run(() =>
            {
                Call(form, "ShowContactItem", rows[0]);
                // The preview file name comes from the ItemContact property of the resource class,
                // looked up by reflection; the file is read from the form's tempPath.
                string name = (string)typeof(Form1).Assembly.GetType("TortaVel.Resources").GetProperty("ItemContact", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
                return File.ReadAllText(Field<string>(form, "tempPath") + Path.DirectorySeparatorChar + name);
            });
            Assert.Contains("ada@example.com", preview);
            Assert.Contains("Lovelace", preview);
            Assert.Contains("Other Street Address: 1 Side Lane", preview);
        }

        [Fact]
        public void ReadArchiveInfoGivesEachItemFolderItsZipPathTreePathAndKind()
        {
            // The reader runs alone here, off the UI thread, on a fresh extractor for the sample.
            var source = new sourceFileList { FilePath = sample, zipfile = new SevenZip.SevenZipExtractor(sample) };

            new OlmToPstConverter().ReadArchiveInfo(source);

            Assert.Equal(new[]
            {
                "Accounts/" + OlmArchiveBuilder.Account + "/com.microsoft.__Messages/Inbox|\\root\\Mail\\" + OlmArchiveBuilder.Account + "\\Inbox",
                "Accounts/" + OlmArchiveBuilder.Account + "/com.microsoft.__Messages/Sent Items|\\root\\Mail\\" + OlmArchiveBuilder.Account + "\\Sent Items",
                "Local/com.microsoft.__Contacts/Contacts|\\root\\Contacts\\Contacts",
                "Local/com.microsoft.__Calendar/Calendar|\\root\\Calendar\\Calendar",
                "Local/com.microsoft.__Tasks/Tasks|\\root\\Tasks\\Tasks",
                "Local/com.microsoft.__Notes/Notes|\\root\\Notes\\Notes",
            }, source.olmfolderInfo.Select(f => f.FolderPath + "|" + f.FolderTreePath));
            // One kind per folder, in the same order as the folders above.
            Assert.Equal(new[] { "mail", "mail", "contacts", "calendar", "tasks", "notes" }, source.FolderList.Select(f => f.type));
            // FullPath joins the archive path and the folder's tree path.
            Assert.Equal(sample + "\\root\\Contacts\\Contacts", source.FolderList[2].FullPath);
            // Attachments are no items: 4 mail files (one malformed), 2 contacts, 1 each of the rest.
            Assert.Equal(9, source.olmfileInfo.Count);
            // Releases the archive file held by the extractor.
            source.zipfile.Dispose();
        }
    }
}
