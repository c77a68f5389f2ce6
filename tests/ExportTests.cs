/*
 * Drives the export dialog end to end on archives built by the tests. Each test builds an archive,
 * and Open reads it through OlmToPstConverter and shows RightExportItems with the listing of one
 * folder. Export then checks a format's radio button, sets the destination field and invokes the
 * click handler by reflection, and pumps the message loop until a box other than "User's message
 * text" has been recorded. A Windows Forms timer started in the constructor closes message boxes
 * and keeps their texts in Shown, which the assertions read alongside the written files. Each test
 * instance works in its own temporary folder, deleted in Dispose.
 */
using System;
using System.Collections.Generic;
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
    /// Windows Forms under Mono do not bear forms of two test classes at once.
    /// </summary>
    [CollectionDefinition("Export", DisableParallelization = true)]
    public class ExportCollection
    {
    }

    /// <summary>
    /// The Export dialog (RightExportItems) on an archive the test builds, opened the way Form1
    /// opens it and handed over the way Form1's Export tool item hands it over. The dialog's
    /// message boxes are closed (questions answered Yes) as they appear, and their texts kept in Shown.
    /// </summary>
    [Collection("Export")]
    public class ExportTests : IDisposable
    {
        /// <summary>
        /// A fresh Guid gives every test instance its own folder, so files from one test never
        /// appear in another's assertions.
        /// </summary>
        private readonly string work = Path.Combine(Path.GetTempPath(), "ExportTests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Texts of the boxes in the order they appeared; the timer appends them on the UI thread,
        /// and the tests read them after pumping.
        /// </summary>
        private readonly List<string> Shown = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks only while a message loop runs, which happens in Export's
        /// DoEvents loop or inside a modal box's own loop.
        /// </summary>
        private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
        /// <summary>
        /// Set in Open and kept here so that Dispose can release it.
        /// </summary>
        private SevenZipExtractor zip;
        private RightExportItems form;

        public ExportTests()
        {
            Directory.CreateDirectory(Path.Combine(work, "dest"));
            // Every 50 ms the tick records each open box's text, then answers Yes when it can or
            // closes the box.
            closer.Tick += delegate
            {
                // Only this thread's boxes: forms of other tests stay untouched. A list changed
                // meanwhile by another thread is read again on the next tick.
                List<Form> boxes;
                try { boxes = Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.IsHandleCreated && !f.InvokeRequired).ToList(); }
                catch (InvalidOperationException) { return; }
                foreach (Form box in boxes)
                {
                    // The text is read from the box's non-public instance field msgbox_text,
                    // before the box is closed.
                    Shown.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    // Ampersands are removed so that a caption with a mnemonic such as "&Yes"
                    // still matches; boxes without a Yes button are simply closed.
                    Button yes = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
                    if (yes != null)
                        yes.PerformClick();
                    else
                        box.Close();
                }
            };
            closer.Start();
        }

        public void Dispose()
        {
            // The timer goes first, so no tick runs against forms that are being disposed.
            closer.Dispose();
            if (form != null)
                form.Dispose();
            if (zip != null)
                zip.Dispose();
            // Only an IOException is swallowed, so a folder that is still in use stays behind and
            // the test does not fail.
            try { Directory.Delete(work, true); } catch (IOException) { }
        }

        /// <summary>
        /// Opens the archive, lists the folder whose path ends with folderEnd and shows the dialog
        /// with what Form1 hands over for that listing (unactivated).
        /// </summary>
        private void Open(OlmArchiveBuilder archive, string folderEnd)
        {
            string path = archive.Save(Path.Combine(work, "Archive.olm"));
            // The extractor goes both into the source and into zip, so the same instance is handed
            // to the dialog and disposed after the test.
            var source = new sourceFileList { FilePath = path, FileName = "Archive.olm", tempPath = work + "/", zipfile = zip = new SevenZipExtractor(path) };
            // Fills source.olmfolderInfo and source.olmfileInfo, which the next two lines read.
            new OlmToPstConverter().ReadArchiveInfo(source);
            // EndsWith lets a short suffix such as "/Inbox" pick the full folder path; First
            // throws when no folder matches.
            OLMFolderInfo folder = source.olmfolderInfo.First(f => f.FolderPath.EndsWith(folderEnd));
            // The exact comparison keeps entries of subfolders out of the listing.
            List<ArchiveFileInfo> files = source.olmfileInfo.Where(f => f.FolderPath == folder.FolderPath).Select(f => f.entry).ToList();
            // The list has no columns, so FillItem leaves every row without text; the rows only
            // carry their entries.
            var list = new BrightIdeasSoftware.FastObjectListView();
            foreach (ArchiveFileInfo entry in files)
                list.AddObject(new clsMessageHeader { entry = entry });
            form = new RightExportItems
            {
                tempPath = source.tempPath,
                folderClass = "mail",
                SoftwareAs = "Unactivated Version",
                OLMFilePath = path,
                objectListView1 = list,
                FileList = files,
                pd = new Product { pd_title = "OLM Converter" },
                SelectedFolder = folder.FolderPath,
                DestinationStoreName = "Archive",
                olmfolderInfo = source.olmfolderInfo,
                olmfileInfo = source.olmfileInfo,
                zipfile = zip,
                StartPosition = FormStartPosition.CenterScreen
            };
            // Show, not ShowDialog, so the test thread keeps control and pumps the messages
            // itself.
            form.Show();
        }

        private T Control<T>(string name)
        {
            // Reads a non-public field of the dialog; the cast throws when the field holds another
            // type.
            return (T)typeof(RightExportItems).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Checks the radio button, leaves the destination as Browse leaves it, clicks Export and
        /// waits until the dialog reports the end: success or an error.
        /// </summary>
        private string Export(string radioButton, bool chooseDestination = true, string dest = null)
        {
            Control<RadioButton>(radioButton).Checked = true;
            dest = dest ?? Path.Combine(work, "dest") + "/";
            if (chooseDestination)
                typeof(RightExportItems).GetField("DestinationPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, dest);
            // The handler gets a null sender, as no button raised the click.
            typeof(RightExportItems).GetMethod("BtnExportClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            DateTime end = DateTime.Now.AddSeconds(60);
            // When no destination is chosen the loop is skipped: a box shown inside the handler
            // runs its own loop, in which the timer closes it before Invoke returns.
            while (chooseDestination && !Shown.Any(s => s != "User's message text") && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return dest;
        }

        /// <summary>
        /// The text of the files written; the upper "Windows Mail" (radiowinMail) writes Outlook .msg files,
        /// which are read back through MsgKit as subject, sender, recipients and body.
        /// </summary>
        private static string AllText(string dir, string pattern, string radioButton = null)
        {
            // All matching files under dir, in subfolders too, joined by newlines; only
            // radiowinMail goes through MsgText.
            return string.Join("\n", Directory.GetFiles(dir, pattern, SearchOption.AllDirectories).Select(f => radioButton == "radiowinMail" ? MsgText(f) : File.ReadAllText(f)));
        }

        private static string MsgText(string file)
        {
            using (var msg = File.OpenRead(file))
            using (var eml = new MemoryStream())
            {
                MsgKit.Converter.ConvertMsgToEml(msg, eml);
                // The converter leaves the stream at its end, so it is rewound before MimeKit
                // parses it.
                eml.Position = 0;
                MimeKit.MimeMessage message = MimeKit.MimeMessage.Load(eml);
                return message.Subject + "\n" + message.From + "\n" + message.To + "\n" + message.TextBody;
            }
        }

        private static OlmArchiveBuilder Mails(int count)
        {
            var archive = new OlmArchiveBuilder();
            // Numbering starts at 1, so Mails(3) gives "Subject 1" to "Subject 3", and the second
            // row holds "Subject 2".
            for (int i = 1; i <= count; i++)
                archive.AddMail("Inbox", "Subject " + i, "Sender " + i + " <sender" + i + "@example.com>", "to@example.com", "Body text " + i);
            return archive;
        }

        [Theory]
        [InlineData("radioOLM", "*.pst")]          // Outlook PST
        [InlineData("radioEML", "*.eml")]          // Export EML
        [InlineData("radiowinMail", "*.eml")]      // Windows Mail
        [InlineData("asciitype", "*.emlx")]        // the second Windows Mail
        [InlineData("unicodeType", "*.mbox")]      // Mac OLM Type (one mbox)
        [InlineData("multiMailbox", "*.html")]     // Export Multi Mbox
        public void ExportsTheListedMailInEachFormat(string radioButton, string pattern)
        {
            Open(OlmArchiveBuilder.Sample(), "/Inbox");

            string dest = Export(radioButton);

            Assert.Contains("Files converted successfully!", Shown);
            string text = AllText(dest, pattern, radioButton);
            foreach (string expected in new[] { "Welcome", "ann@example.com", "Hello there", "Report", "bob@example.com", "See the file" })
                Assert.Contains(expected, text);
            // The folder's name keeps its letters, in the written paths or in the store.
            Assert.Contains("com.microsoft.__Messages", string.Join("\n", Directory.GetFiles(dest, "*", SearchOption.AllDirectories)) + text);
        }

        [Theory]
        [InlineData("radioOLM", "*.pst")]
        [InlineData("radiowinMail", "*.eml")]      // one file a contact
        public void ExportsEveryContactsName(string radioButton, string pattern)
        {
            Open(OlmArchiveBuilder.Sample(), "/Contacts");

            string text = AllText(Export(radioButton), pattern, radioButton);

            Assert.Contains("Ada Lovelace", text);
            Assert.Contains("Alan Turing", text);
        }

        [Fact]
        public void PstKeepsEveryItemOfAListEntryLongerThanTheBar()
        {
            var tasks = new System.Xml.Linq.XElement("tasks");
            for (int i = 1; i <= 5; i++)
                tasks.Add(new System.Xml.Linq.XElement("task", new System.Xml.Linq.XElement("OPFTaskCopyName", "Task " + i)));
            // One XML file holds all five tasks; "Task 5", the last one, must still reach the
            // store.
            Open(new OlmArchiveBuilder().AddFile("Local/com.microsoft.__Tasks/Tasks/message/tasks_00000.xml", tasks.ToString()), "/Tasks");

            string text = AllText(Export("radioOLM"), "*.pst");

            Assert.Contains("Files converted successfully!", Shown);
            Assert.Contains("Task 5", text);
        }

        [Fact]
        public void AStoreThatCannotBeCreatedIsReportedAndFreesTheDialog()
        {
            Open(Mails(1), "/Inbox");

            // The "missing" folder is never created, so the store cannot be written there, and the
            // box naming the path is what ends the wait.
            Export("radioOLM", dest: Path.Combine(work, "missing") + "/");

            Assert.Contains(Shown, s => s.Contains("missing"));
            Assert.DoesNotContain("Files converted successfully!", Shown);
            // After the failure the Export button must be usable again.
            Assert.True(Control<Button>("btnExport").Enabled);
        }

        [Fact]
        public void CancelStopsTheExportWithoutReportingSuccess()
        {
            var archive = new OlmArchiveBuilder();
            // 300 contacts keep the export running long enough for the cancel to land before it
            // ends.
            for (int i = 1; i <= 300; i++)
                archive.AddContact("Contacts", "First" + i, "Last" + i, "c" + i + "@example.com");
            Open(archive, "/Contacts");
            // Form1 shows the dialog modally: closing hides it and keeps its controls.
            form.FormClosing += (sender, e) => { e.Cancel = true; form.Hide(); };
            typeof(RightExportItems).GetField("DestinationPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, Path.Combine(work, "dest") + "/");

            typeof(RightExportItems).GetMethod("BtnExportClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            // The cancel question that follows is answered Yes by the timer.
            Control<Button>("btnRelease").PerformClick();
            // A fixed ten seconds of pumping with no early exit, so any completion still running
            // in the background has arrived before the assertions.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }

            Assert.Contains("Are u sure u wanna cancel the export anyway?", Shown);
            Assert.DoesNotContain("Files converted successfully!", Shown);
            // With no .pst written the text is empty and this still holds.
            Assert.DoesNotContain("First300", AllText(Path.Combine(work, "dest"), "*.pst"));
        }

        [Fact]
        public void ExportsOnlyTheSelectedItems()
        {
            Open(Mails(3), "/Inbox");
            // Only the second row is selected; the single expected file must come from it.
            form.objectListView1.Items[1].Selected = true;
            Control<RadioButton>("radioOct").Checked = true;

            string dest = Export("radioEML");

            string[] files = Directory.GetFiles(dest, "*.eml", SearchOption.AllDirectories);
            Assert.Single(files);
            Assert.Contains("Subject 2", File.ReadAllText(files[0]));
        }

        [Fact]
        public void WithoutADestinationTheFormSaysSoAndWritesNothing()
        {
            Open(Mails(1), "/Inbox");

            Export("radioEML", chooseDestination: false);

            // StartsWith, as the box's text goes on past this prefix.
            Assert.Contains(Shown, s => s.StartsWith("Plesse select 2. import location"));
            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(work, "dest")));
        }

        [Fact]
        public void UnactivatedAtMostThirtyItemsAreWritten()
        {
            // 32 mails against the limit of the "Unactivated Version" set in Open: 32 listed, 30
            // expected on disk.
            Open(Mails(32), "/Inbox");

            string dest = Export("radioEML");

            Assert.Equal(30, Directory.GetFiles(dest, "*.eml", SearchOption.AllDirectories).Length);
        }
    }
}
