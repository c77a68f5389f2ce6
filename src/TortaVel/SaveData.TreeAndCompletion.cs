using TortaVel;
using System.Diagnostics;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using SevenZip;
using Aspose.Email;
namespace TortaVel
{
    public partial class SaveData : System.Windows.Forms.Form
    {
        /// <summary>
        /// Must be matched by update_Treeview_Box_End; until then the list does not repaint while
        /// it is filled.
        /// </summary>
        void update_Treeview_Box_Begin()
        {
            chklstFolders.BeginUpdate();
        }
        void update_Treeview_Box_End()
    
        {
            chklstFolders.EndUpdate();
        }
        /// <summary>
        /// The message box blocks, so the save folder opens only after it is dismissed.
        /// </summary>
        void Reset()
        {
            btaccelerateBtn.Enabled = true;
            chklstFolders.Enabled = true;
            BrowserButton.Enabled = true;
            groupBox.Enabled = true;
            olvPropertyList.Enabled = true;
            backgroundProgressBar.Value = 0;
            lblCnvtr.Text = "";
            pnlCnvtr.Visible = false;
            LoadingCircleControl2.Active = false;
            lblTenInfo.Text = ".";
            MessageBox.Show(".", pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            Process.Start(savepath);
        }
    }
}
