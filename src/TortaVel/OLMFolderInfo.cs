using System.Windows.Forms;

namespace TortaVel
{
    /// <summary>
    /// One folder of an archive. FolderPath is the folder's path inside the zip without the trailing
    /// slash ("Accounts/a@b.com/com.microsoft.__Messages/Inbox"); FolderTreePath is the path the tree
    /// shows under the archive's node ("\root\Mail\a@b.com\Inbox", with "\" between levels).
    /// </summary>
    public class OLMFolderInfo
    {
        public string FolderPath { get; set; }
        public string FolderTreePath { get; set; }
        public TreeNode TreeNode { get; set; }
    }
}
