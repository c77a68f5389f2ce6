using System.Windows.Forms;

namespace TortaVel
{
    /// <summary>
    /// One folder of an archive as the tree shows it: FullPath is the archive name followed by the
    /// folder's tree path ("Sample.olm\Mail\Inbox"), type names its kind ("mail", "contacts", "calendar",
    /// "tasks", "notes"), TreeNode is the node made for it.
    /// </summary>
    public class clsFolderList
    {
        public string FullPath { get; set; }
        public string type { get; set; }
        public TreeNode TreeNode { get; set; }
    }
}
