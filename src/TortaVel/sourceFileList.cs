using System.Collections.Generic;
using SevenZip;

namespace TortaVel
{
    /// <summary>
    /// One opened .olm archive: where it lies, the temp folder its items are extracted to, the open
    /// archive and the entries, folders and tree folders the OLM reader found in it.
    /// </summary>
    public class sourceFileList
    {
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string Mailbox { get; set; }
        public string Status { get; set; }
        public string tempPath { get; set; }
        public List<clsFolderList> FolderList { get; set; }
        public List<OLMFolderInfo> olmfolderInfo { get; set; }
        public List<OLMFileInfo> olmfileInfo { get; set; }
        public SevenZipExtractor zipfile { get; set; }
    }
}
