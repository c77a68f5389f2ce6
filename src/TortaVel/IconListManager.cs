using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TortaVel
{
    /// <summary>
    /// Keeps one small and one large icon per file extension in the attachment list's image lists.
    /// </summary>
    public class IconListManager
    {
        private readonly Dictionary<string, int> extensionList = new Dictionary<string, int>();
        private readonly ImageList smallImageList;
        private readonly ImageList largeImageList;

        public IconListManager(ImageList smallImageList, ImageList largeImageList)
        {
            this.smallImageList = smallImageList;
            this.largeImageList = largeImageList;
        }

        /// <summary>
        /// Index of the file's icon in both lists, added the first time its extension is seen; -1
        /// where the shell gives no icon (as on Mono).
        /// </summary>
        public int AddFileIcon(string filePath)
        {
            string extension = Path.GetExtension(filePath).ToLower();
            int index;
            if (extensionList.TryGetValue(extension, out index))
            {
                return index;
            }
            try
            {
                smallImageList.Images.Add(IconReader.GetFileIcon(filePath, IconReader.IconSize.Small, false));
                largeImageList.Images.Add(IconReader.GetFileIcon(filePath, IconReader.IconSize.Large, false));
            }
            catch (System.Exception)
            {
                return -1;
            }
            index = smallImageList.Images.Count - 1;
            extensionList.Add(extension, index);
            return index;
        }
    }
}
