/*
 * Pairs a file name with a file path as two unchecked string properties, both null until set.
 */
namespace TortaVel
{
    public class AttachmentList
    {
        private string mFileName;
        private string mFilePath;

        public string fileName
        {
            get { return mFileName; }
            set { mFileName = value; }
        }

        public string filepath
        {
            get { return mFilePath; }
            set { mFilePath = value; }
        }
    }
}
