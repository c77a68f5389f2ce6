// Stand-in for Welbelix.OLVListItem (ObjectListView library, also called Paravit in the sources): a list row that
// holds the model object it shows.
using System.Windows.Forms;

namespace Welbelix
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
