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
        void update_Treeview_Box_Begin()
        {
            WvAPqUcLBP.BeginUpdate();
        }
        void update_Treeview_Box_End()
    
        {
            WvAPqUcLBP.EndUpdate();
        }
        void Reset()
        {
            IeaPgukBMm.Enabled = true;
            WvAPqUcLBP.Enabled = true;
            XM1P6kiURk.Enabled = true;
            TNMPTZV6wR.Enabled = true;
            eywPtGCZGq.Enabled = true;
            dwePyiSIHE.Value = 0;
            XSwPQPEB7G.Text = "";
            e0xP3SuheU.Visible = false;
            ahJPm1ukYr.Active = false;
            GqGPO3nA8q.Text = ".";
            MessageBox.Show(".", pd.pd_title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            Process.Start(YZQsiRjF1J);
        }
    }
}
