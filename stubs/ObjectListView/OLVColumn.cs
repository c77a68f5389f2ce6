// Stand-in for BrightIdeasSoftware.OLVColumn (ObjectListView library): a column header
// whose cell text is the row object's property or field named by AspectName.
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }

        public ImageGetterDelegate ImageGetter { get; set; }

        public bool FillsFreeSpace { get; set; }

        public int ButtonMaxWidth { get; set; }

        public bool Groupable { get; set; }

        public bool HeaderCheckBoxUpdatesRowCheckBoxes { get; set; }

        public Color HeaderForeColor { get; set; }

        /// <summary>The cell text: the row object's member named by AspectName as a string, empty when there is none.</summary>
        internal string GetStringValue(object rowObject)
        {
            object value = ObjectListView.GetAspect(rowObject, AspectName);
            return value == null ? string.Empty : value.ToString();
        }
    }
}
