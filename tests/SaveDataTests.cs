/*
 * Tests the SaveData export dialog on a freshly built archive. xUnit makes a new instance per
 * test, so each test gets its own work folder, archive and dialog. The constructor saves the
 * sample, reads its folder and item lists with OlmToPstConverter, copies them into a new SaveData
 * and shows it. Dispose stops the timer and disposes the form, the extractor and the folder. A
 * timer on the test thread closes message boxes into Shown and presses the accept button of other
 * dialogs; it fires when this thread pumps messages, as inside a modal dialog. Controls are
 * reached by reflection through Control and driven with PerformClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SevenZip;
using Xunit;

namespace TortaVel.Tests
{
    /// <summary>
    /// The Save dialog (SaveData) on an archive the test builds, opened the way Form1 opens it and
    /// handed over the way Form1's Save item hands it over (unactivated). Message boxes are closed as
    /// they appear and their texts kept in Shown; a folder browser is answered with OK.
    /// </summary>
    public class SaveDataTests : IDisposable
    {
        /// <summary>
        /// GUID-named folder per test instance, deleted in Dispose.
        /// </summary>
        private readonly string work = Path.Combine(Path.GetTempPath(), "SaveDataTests-" + Guid.NewGuid().ToString("N"));
        private readonly List<string> Shown = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks only while this thread processes messages, such as in
        /// DoEvents or inside a modal dialog.
        /// </summary>
        private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly SevenZipExtractor zip;
        private readonly SaveData form;

        public SaveDataTests()
        {
            Directory.CreateDirectory(Path.Combine(work, "dest"));
            closer.Tick += delegate
            {
                // Skips the dialog under test, forms with no window yet, and forms owned by
                // another thread, such as the fixture's Form1, which must not be touched from
                // here.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form && f.IsHandleCreated && !f.InvokeRequired).ToList())
                {
                    if (box.GetType().Name == "MessageBoxForm")
                    {
                        Shown.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                    else if (box.Visible && box.AcceptButton != null)
                    {
                        box.AcceptButton.PerformClick();
                    }
                }
            };
            closer.Start();

            string path = OlmArchiveBuilder.Sample().Save(Path.Combine(work, "Archive.olm"));
            // The extractor is kept in zip so Dispose can release it after the form; tempPath lies
            // inside work, so extracted files go with the folder.
            var source = new sourceFileList { FilePath = path, FileName = "Archive.olm", tempPath = Path.Combine(work, "temp"), zipfile = zip = new SevenZipExtractor(path) };
            // Fills FolderList, olmfolderInfo and olmfileInfo on source, which the dialog receives
            // below.
            new OlmToPstConverter().ReadArchiveInfo(source);
            form = new SaveData
            {
                tempPath = source.tempPath,
                SoftwareAs = "Unactivated Version",
                SourceOLMPath = path,
                FolderList = source.FolderList,
                pd = new Product { pd_title = "OLM Converter" },
                olmfolderInfo = source.olmfolderInfo,
                olmfileInfo = source.olmfileInfo,
                zipfile = zip,
                sourceFileListData = new List<sourceFileList> { source },
                DestinationStoreName = "Archive",
                StartPosition = FormStartPosition.CenterScreen
            };
            form.Show();
            // Handles the messages queued by Show before any test touches the controls.
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Timer first so no tick runs against a disposed form; the form before the extractor
            // it was handed.
            closer.Dispose();
            form.Dispose();
            zip.Dispose();
            try { Directory.Delete(work, true); } catch (IOException) { }
        }

        private T Control<T>(string name)
        {
            // Private instance fields only; a wrong name gives a null FieldInfo and a
            // NullReferenceException.
            return (T)typeof(SaveData).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private string Dest => Path.Combine(work, "dest");

        /// <summary>
        /// Clicks Browse and answers the folder browser with OK on dest.
        /// </summary>
        private void ChooseDestination()
        {
            // The path is set on the dialog's own browser before the click; the closer timer then
            // accepts it, so dest becomes the destination.
            Control<FolderBrowserDialog>("folderBrowserDialog").SelectedPath = Dest;
            Control<Button>("BrowserButton").PerformClick();
        }

        private static TreeNode Node(TreeNodeCollection nodes, string text)
        {
            // Searches every node depth-first in tree order; First throws when no node has the
            // text.
            return nodes.Cast<TreeNode>().SelectMany(Flatten).First(n => n.Text == text);
        }

        private static IEnumerable<TreeNode> Flatten(TreeNode node)
        {
            return new[] { node }.Concat(node.Nodes.Cast<TreeNode>().SelectMany(Flatten));
        }

        [Fact]
        public void SaveListsTheArchiveFoldersWithCheckBoxesAndTheExportOptions()
        {
            TreeView tree = Control<TreeView>("chklstFolders");
            Assert.True(tree.CheckBoxes);
            TreeNode archive = tree.Nodes.Cast<TreeNode>().Single();
            // The root node is captioned with the archive's full path.
            Assert.Equal(Path.Combine(work, "Archive.olm"), archive.Text);
            Assert.True(archive.Checked);
            foreach (string folder in new[] { "Inbox", "Sent Items", "Contacts", "Calendar", "Tasks", "Notes" })
                Assert.True(Node(tree.Nodes, folder).Checked, folder);

            // Unchecking the archive clears its folders, as Contacts shows below; checking Mail
            // then checks both mail folders.
            archive.Checked = false;
            Node(tree.Nodes, "Mail").Checked = true;

            Assert.True(Node(tree.Nodes, "Inbox").Checked);
            Assert.True(Node(tree.Nodes, "Sent Items").Checked);
            Assert.False(Node(tree.Nodes, "Contacts").Checked);
            // The options list holds 12 ExportDataOption rows.
            Assert.Equal(12, Control<BrightIdeasSoftware.FastObjectListView>("olvPropertyList").Objects.Cast<ExportDataOption>().Count());
        }

        [Fact]
        public void ChoosingADestinationShowsIt()
        {
            ChooseDestination();

            Assert.Equal(Dest, Control<TextBox>("txtFolderPath").Text);
        }

        [Fact]
        public void ExportWithoutDestinationOrArchiveShowsTheDialogsMessage()
        {
            // The first click has no destination; the second has one but an empty archive path.
            // Each shows the same message, and the dialog stays open.
            Control<Button>("btaccelerateBtn").PerformClick();
            ChooseDestination();
            form.SourceOLMPath = "";
            Control<Button>("btaccelerateBtn").PerformClick();

            Assert.Equal(new[] { "<missing selection message>", "<missing selection message>" }, Shown);
            Assert.True(form.Visible);
        }

        [Fact]
        public void ExportRunsTheWorkerAndEndsWithControlsEnabledAndProgressReset()
        {
            ChooseDestination();
            // Set to 1 so the reset to 0 at the end can be seen.
            Control<ProgressBar>("backgroundProgressBar").Value = 1;
            // As Export does (when its caption is the export caption), on a BackgroundWorker.

            var worker = new BackgroundWorker();
            // LoadData is attached as the worker's DoWork, so it runs on a pool thread.
            worker.DoWork += form.LoadData;
            bool done = false;
            worker.RunWorkerCompleted += delegate { done = true; };
            worker.RunWorkerAsync();
            // Pumps messages for up to 60 seconds so the completion and any message box from the
            // worker are handled; on timeout done stays false and the assert below fails.
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }

            Assert.True(done);
            // The worker's run shows a message box with the text "."; the closer timer has
            // recorded it.
            Assert.Contains(".", Shown);
            foreach (string name in new[] { "btaccelerateBtn", "BrowserButton", "chklstFolders", "olvPropertyList", "groupBox" })
                Assert.True(Control<Control>(name).Enabled, name);
            // The progress bar set to 1 above is back at 0, and the busy panel and loading circle
            // are off.
            Assert.Equal(0, Control<ProgressBar>("backgroundProgressBar").Value);
            Assert.False(Control<Panel>("pnlCnvtr").Visible);
            Assert.False(Control<MRG.Controls.UI.LoadingCircle>("LoadingCircleControl2").Active);
            // The export mode (an option's name) matches none of the hidden-string formats, so
            // nothing is written.
            Assert.Empty(Directory.GetFileSystemEntries(Dest));
        }

        /// <summary>
        /// The worker starts only when the button's caption (ResourceGet.Get(72), a hidden string)
        /// is the export caption; any other caption closes the dialog.
        /// </summary>
        [Fact]
        public void ExportWithoutTheExportCaptionClosesTheDialog()
        {
            ChooseDestination();

            // With a destination chosen, this click shows no message and disposes the dialog.
            Control<Button>("btaccelerateBtn").PerformClick();

            Assert.Empty(Shown);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void CloseClosesTheDialog()
        {
            // Close disposes the dialog rather than only hiding it.
            Control<Button>("CloseButton").PerformClick();

            Assert.True(form.IsDisposed);
        }
    }
}
