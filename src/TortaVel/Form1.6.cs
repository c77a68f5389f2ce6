using SevenZip;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MRG.Controls.UI;

namespace TortaVel
{
    public partial class Form1 : Form
    {
        private delegate bool IsWow64ProcessDelegate([In] IntPtr handle, [Out] out bool isWow64Process);
        private void SetformTitle()
        {
            Form1.PdName = pd.pd_title;
            // Title reads as product name, then "  -  Version : ", the MdH0E04H6g value, "  Build
            // " and pd.pd_version; PdName is refreshed first so other code reading it sees the
            // same name.
            this.Text = Form1.PdName + System.Convert.ToString("  -  Version : ") + MdH0E04H6g + System.Convert.ToString("  Build ") + pd.pd_version;
        }

        private void changeSortIcons()
        {
            // Points the tree at the wHjFAHEeKu image list, so icon indexes used by tree nodes
            // refer to images in that list.
            this.kYYF986LfC.ImageList = this.wHjFAHEeKu;
        }

        private void BeginUpdateTreeNode()
        {
            // Suspends tree repainting; each call must be paired with EndUpdateTreeNode or the
            // tree stays frozen.
            this.kYYF986LfC.BeginUpdate();
        }

        private void EndUpdateTreeNode()
        {
            // Resumes painting after BeginUpdateTreeNode and redraws the tree once with all queued
            // changes.
            this.kYYF986LfC.EndUpdate();
        }

        private void Setvalue()
        {
            // Resets the progress value to zero before a new run so the bar starts empty.
            this.RVYFf91gg1.Value = 0;
        }

        private void disableListviewenableprogress()
        {

            // Disables the tree while work runs so no new selection can start a second operation.
            this.kYYF986LfC.Enabled = false;

            // Clears the list before progress shows, so rows from the previous folder are not left
            // on screen.
            this.bZIFgdegdV.ClearObjects();

            this.rsCFHZnoub.Visible = true;

            // Starts the busy indicator animation; enableListviewdisableprogress sets it back to
            // false.
            this.i2xFvolMiP.Active = true;

            this.YqSFVEDiAO.Visible = true;
        }
        private void enableListviewdisableprogress()
        {

            // Reverses disableListviewenableprogress, except that the list stays empty until it is
            // filled again.
            this.kYYF986LfC.Enabled = true;

            this.rsCFHZnoub.Visible = false;

            this.i2xFvolMiP.Active = false;

            this.YqSFVEDiAO.Visible = false;
        }
        private void initListColumn()
        {
            // Each initListColumn variant relabels the same three columns; the third caption stays
            // "Date Modified" in every layout.
            this.mk8FZlkTyV.Text = System.Convert.ToString("Name");
            this.txSFQQv1pe.Text = System.Convert.ToString("Type");
            this.idmFq5JJvl.Text = System.Convert.ToString("Date Modified");
        }
        private void initListColumn1()
        {
            this.mk8FZlkTyV.Text = System.Convert.ToString("Sender");
            this.txSFQQv1pe.Text = System.Convert.ToString("Subject");
            this.idmFq5JJvl.Text = System.Convert.ToString("Date Modified");
        }
        private void initListColumn2()
        {
            this.mk8FZlkTyV.Text = System.Convert.ToString("Sent Date");
            this.txSFQQv1pe.Text = System.Convert.ToString("Recipients");
            this.idmFq5JJvl.Text = System.Convert.ToString("Date Modified");
        }
        private void initListColumn3()
        {
            this.mk8FZlkTyV.Text = System.Convert.ToString("Subject");
            this.txSFQQv1pe.Text = System.Convert.ToString("Received Date");
            this.idmFq5JJvl.Text = System.Convert.ToString("Date Modified");
        }
        private void initListColumn4()
        {
            this.mk8FZlkTyV.Text = System.Convert.ToString("Name");
            this.txSFQQv1pe.Text = System.Convert.ToString("Email");
            this.idmFq5JJvl.Text = System.Convert.ToString("Date Modified");
        }
    }
}
