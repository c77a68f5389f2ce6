using SevenZip;

namespace TortaVel
{
    /// <summary>
    /// One item file of an archive: FolderPath is the zip path of the folder that holds it (as in
    /// OLMFolderInfo.FolderPath), FileName its zip path, entry the archive entry to extract.
    /// </summary>
    public class OLMFileInfo
    {
        public string FolderPath { get; set; }
        public string FileName { get; set; }
        public ArchiveFileInfo entry { get; set; }
    }
}
