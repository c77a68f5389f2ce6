// Stand-in for BrightIdeasSoftware.OLVListItem (ObjectListView library): a list row that
// holds the model object it shows.
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
        }

        public object RowObject { get; private set; }
    }
}
