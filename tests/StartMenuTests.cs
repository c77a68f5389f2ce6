/*
 * Tests the main window's start-up, exit confirmation, registration dialog and menu and toolbar
 * handlers by clicking items programmatically and answering modal dialogs from a timer. The class
 * fixture shows one Form1 that most tests share. WhileDialogs snapshots the open forms, runs an
 * action and hands each new visible form to a callback. Press, Text, MenuItem and ToolButton find
 * controls by their display text. The exit test builds its own window because it closes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TortaVel.Tests
{
    /// <summary>
    /// One main window built as Program.Main builds it, shared by the tests that leave it open.
    /// </summary>
    public class MainWindowFixture : IDisposable
    {
        /// <summary>
        /// Created once per test class through IClassFixture and shown, so every test that uses it
        /// sees the same window state.
        /// </summary>
        public readonly Form1 Main = new Form1();

        public MainWindowFixture()
        {
            Main.Show();
        }

        public void Dispose()
        {
            Main.Dispose();
        }
    }

    /// <summary>
    /// Start, exit, the registration dialog and the menu and tool items of the main window.
    /// Dialogs that the handlers show modally are answered from a timer that finds them among the
    /// open forms of this thread.
    /// </summary>
    public class StartMenuTests : IClassFixture<MainWindowFixture>
    {
        /// <summary>
        /// The fixture's shared window, which these tests must leave open.
        /// </summary>
        private readonly Form1 main;

        public StartMenuTests(MainWindowFixture fixture)
        {
            main = fixture.Main;
        }

        /// <summary>
        /// Runs action; each form that opens on this thread meanwhile (other than the main windows)
        /// is handed to answer, which must close it. Returns the type names of those forms.
        /// </summary>
        private static List<string> WhileDialogs(Action action, Action<Form> answer)
        {
            var seen = new List<string>();
            // Forms already open, the shared main window among them, are never handed to answer.
            var known = Application.OpenForms.Cast<Form>().ToList();
            using (var timer = new Timer { Interval = 100 })
            {
                // A WinForms timer ticks on this thread only while messages are pumped, such as
                // inside a modal dialog's loop. An action that shows no dialog therefore returns
                // with nothing seen.
                timer.Tick += delegate
                {
                    // InvokeRequired being false keeps forms owned by other threads out. Visible
                    // skips dialogs not yet shown.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => !known.Contains(f) && f.IsHandleCreated && !f.InvokeRequired && f.Visible).ToList())
                    {
                        // The type name is recorded before answer closes the dialog.
                        seen.Add(dialog.GetType().Name);
                        answer(dialog);
                    }
                };
                timer.Start();
                action();
            }
            return seen;
        }

        /// <summary>Clicks the button of a message box whose caption is text.</summary>
        private static void Press(Form box, string text)
        {
            // Ampersand mnemonic markers are removed, so "&Yes" matches "Yes". First throws if no
            // button matches.
            box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        private static string Text(Form form)
        {
            // Only direct child controls are read. Text inside nested containers is not included.
            return string.Join("\n", form.Controls.Cast<Control>().Select(c => c.Text));
        }

        private static ToolStripItem MenuItem(Form1 form, string text)
        {
            // Searches only the first level of each top menu's drop-down and returns the first
            // item whose text matches once the ampersands are removed.
            return form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>())
                .First(i => i.Text.Replace("&", "") == text);
        }

        private static ToolStripItem ToolButton(Form1 form, string text)
        {
            // MenuStrip and StatusStrip derive from ToolStrip, so they are excluded to leave only
            // toolbars. Text is compared exactly.
            return form.Controls.OfType<ToolStrip>().Where(s => !(s is MenuStrip) && !(s is StatusStrip))
                .SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Text == text);
        }

        [Fact]
        public void StartShowsSplashStatusThenUnactivatedTitle()
        {
            var splash = new SplashForm();
            Splasher.Show(splash);
            using (var form = new Form1())
            {
                // The label is read through reflection after the splash has closed, once Form1's
                // constructor has set its final status.
                var status = (Label)typeof(SplashForm).GetField("lblStatus", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(splash);
                Assert.Equal("Almost Ready ......", status.Text);
                Assert.True(splash.IsDisposed);
                Assert.Contains("Unactivated Version", form.Text);
            }
        }

        [Fact]
        public void ExitAsksAndNoKeepsTheWindowYesClosesIt()
        {
            // A separate window is used because this test disposes it.
            var form = new Form1();
            form.Show();
            ToolStripItem exit = MenuItem(form, "Exit");
            string question = null;
            WhileDialogs(exit.PerformClick, box =>
            {
                // The question text is taken from a private field of the message box form.
                question = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                Press(box, "No");
            });
            Assert.Equal("Do you want to close this application?", question);
            Assert.False(form.IsDisposed);
            // The test expects closing to ask again, and answering Yes lets the window be
            // disposed.
            WhileDialogs(form.Close, box => Press(box, "Yes"));
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void AboutOpensRegistrationWithProductAndLicenceState()
        {
            string shown = null;
            var dialogs = WhileDialogs(MenuItem(main, "About / Registration").PerformClick, dialog =>
            {
                shown = Text(dialog);
                dialog.Close();
            });
            // Exactly one dialog, of type Registration, must open.
            Assert.Equal(new[] { "Registration" }, dialogs);
            Assert.Contains("Status : Unactivated Version", shown);
            Assert.Contains("Version 1.0.0.4", shown);
            Assert.True(main.Visible);
        }

        [Fact]
        public void AnInvalidServerCertificateIsRefusedEvenWhenTheUserContinues()
        {
            bool accepted = true;
            // Calls the process-wide certificate callback directly with a name mismatch and null
            // certificate and chain. The warning dialog is answered Yes, yet the result must still
            // be false.
            var dialogs = WhileDialogs(() => accepted = System.Net.ServicePointManager.ServerCertificateValidationCallback(main, null, null,
                System.Net.Security.SslPolicyErrors.RemoteCertificateNameMismatch), box => Press(box, "Yes"));
            Assert.NotEmpty(dialogs);
            Assert.False(accepted);
        }

        [Fact]
        public void UrlItemsWithoutAnOpenerDoNotCrash()
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            // With PATH pointing nowhere, no program can be found to open a link, so the handlers
            // must cope with failing to launch one.
            Environment.SetEnvironmentVariable("PATH", "/nonexistent");
            try
            {
                foreach (string text in new[] { "Buy Now", "Support", "Help Manual" })
                {
                    MenuItem(main, text).PerformClick();
                }
                ToolButton(main, "About Us").PerformClick();
                ToolButton(main, "Buy Now").PerformClick();
            }
            finally
            {
                // PATH is restored even if a click throws.
                Environment.SetEnvironmentVariable("PATH", path);
            }
            Assert.False(main.IsDisposed);
        }

        [Fact]
        public void ExportOffice365AndGmailWithNoArchiveDoNothing()
        {
            // If a dialog does appear, it is closed so the click can return, and the assertion
            // below then fails.
            var dialogs = WhileDialogs(() =>
            {
                ToolButton(main, "Export").PerformClick();
                ToolButton(main, "Office 365").PerformClick();
                ToolButton(main, "Gmail").PerformClick();
            }, dialog => dialog.Close());
            Assert.Empty(dialogs);
        }

        [Fact]
        public void EveryMenuItemAndToolButtonIsWiredToItsHandler()
        {
            // "Save" uses the same handler in the menu and the toolbar, while "Buy Now" uses a
            // different handler in each.
            var menu = new Dictionary<string, string>
            {
                { "Open OLM File", "openToolStripMenuItem_Click" }, { "Save", "saveToolStripMenuItem_Click" },
                { "Exit", "exitToolStripMenuItem_Click" }, { "About / Registration", "aboutProductToolStripMenuItem_Click" },
                { "Buy Now", "purchaseToolStripMenuItem_Click" }, { "Support", "ProductSupportToolStripMenuItem_Click" },
                { "Help Manual", "mysupportToolStripMenuItem_Click" },
            };
            var tools = new Dictionary<string, string>
            {
                { "Open", "openToolStripMenuItem_Click" }, { "Save", "saveToolStripMenuItem_Click" },
                { "Export", "myexporttoollstrip_Click" }, { "Office 365", "myOffice365_Click" },
                { "Gmail", "mnuMigrateGMail_click" }, { "About Us", "aboutToolStripMenuItem_Click" },
                { "Buy Now", "pdBuyURLToolStripMenuItem_Click" },
            };
            // Takes whichever of the two names the static click-event key field has.
            object clickKey = typeof(ToolStripItem).GetFields(BindingFlags.Static | BindingFlags.NonPublic)
                .First(f => f.Name == "EventClick" || f.Name == "ClickEvent").GetValue(null);
            PropertyInfo events = typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);
            // Reads the item's private event list. Single requires exactly one click subscriber,
            // and an item with none makes the lookup return null, so the call throws.
            Func<ToolStripItem, string> handler = item => ((EventHandlerList)events.GetValue(item))[clickKey].GetInvocationList().Single().Method.Name;
            // A dictionary that is not modified enumerates its Keys and Values in matching order,
            // so the expected names line up with the items pair by pair.
            Assert.Equal(menu.Values, menu.Keys.Select(text => handler(MenuItem(main, text))));
            Assert.Equal(tools.Values, tools.Keys.Select(text => handler(ToolButton(main, text))));
        }
    }
}
