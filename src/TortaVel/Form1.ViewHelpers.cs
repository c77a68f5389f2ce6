/*
 * Small view helpers for the main form: the window title, the tree's image list, paired tree
 * redraw suspension, a progress bar reset, a busy/idle toggle and five header sets for the list
 * columns. The busy toggle disables the tree, empties lvdata and shows panel6 with the spinning
 * loadingCircle1 and label12. Its counterpart undoes all of that except the list contents.
 * BeginUpdateTreeNode and EndUpdateTreeNode must be called in pairs around bulk tree changes.
 */
using SevenZip;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MRG.Controls.UI;

namespace TortaVel
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Delegate shape for a call that takes a process handle, reports a bool through an out
        /// parameter and itself returns a bool.
        /// </summary>
        private delegate bool IsWow64ProcessDelegate([In] IntPtr handle, [Out] out bool isWow64Process);
        private void SetformTitle()
        {
            Form1.PdName = pd.pd_title;
            // Title reads as product name, then "  -  Version : ", the version_status value, "  Build
            // " and pd.pd_version; PdName is refreshed first so other code reading it sees the
            // same name.
            this.Text = Form1.PdName + "  -  Version : " + version_status + "  Build " + pd.pd_version;
        }

        private void changeSortIcons()
        {
            // Points the tree at the imageList1 image list, so icon indexes used by tree nodes
            // refer to images in that list.
            this.treeView1.ImageList = this.imageList1;
        }

        /// <summary>
        /// Suspends tree repainting until EndUpdateTreeNode runs, so an unpaired call leaves the
        /// tree frozen on screen.
        /// </summary>
        private void BeginUpdateTreeNode()
        {
            this.treeView1.BeginUpdate();
        }

        private void EndUpdateTreeNode()
        {
            this.treeView1.EndUpdate();
        }

        /// <summary>
        /// The setter throws if zero lies outside the bar's Minimum to Maximum range.
        /// </summary>
        private void Setvalue()
        {
            this.toolStripProgressBar1.Value = 0;
        }

        private void disableListviewenableprogress()
        {

            this.treeView1.Enabled = false;

            // Emptying lvdata here keeps rows from the previous selection from showing while the
            // new data loads.
            this.lvdata.ClearObjects();

            this.panel6.Visible = true;

            this.loadingCircle1.Active = true;

            this.label12.Visible = true;
        }
        /// <summary>
        /// Reverses the busy state of disableListviewenableprogress but does not refill lvdata,
        /// which stays empty until other code adds objects.
        /// </summary>
        private void enableListviewdisableprogress()
        {

            this.treeView1.Enabled = true;

            this.panel6.Visible = false;

            this.loadingCircle1.Active = false;

            this.label12.Visible = false;
        }
        /// <summary>
        /// Across these five header sets only olvColumn4 and olvColumn5 change, while olvColumn6
        /// always reads Date Modified.
        /// </summary>
        private void initListColumn()
        {
            this.olvColumn4.Text = "Name";
            this.olvColumn5.Text = "Type";
            this.olvColumn6.Text = "Date Modified";
        }
        private void initListColumn1()
        {
            this.olvColumn4.Text = "Sender";
            this.olvColumn5.Text = "Subject";
            this.olvColumn6.Text = "Date Modified";
        }
        private void initListColumn2()
        {
            this.olvColumn4.Text = "Sent Date";
            this.olvColumn5.Text = "Recipients";
            this.olvColumn6.Text = "Date Modified";
        }
        private void initListColumn3()
        {
            this.olvColumn4.Text = "Subject";
            this.olvColumn5.Text = "Received Date";
            this.olvColumn6.Text = "Date Modified";
        }
        private void initListColumn4()
        {
            this.olvColumn4.Text = "Name";
            this.olvColumn5.Text = "Email";
            this.olvColumn6.Text = "Date Modified";
        }
    }
}
