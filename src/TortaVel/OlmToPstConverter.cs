using System;
using System.Collections.Generic;
using SevenZip;

namespace TortaVel
{
    public partial class OlmToPstConverter
    {
        private string tempPath;
        private List<OLMFileInfo> olmfileInfo;
        private List<OLMFolderInfo> olmfolderInfo;
        private SevenZipExtractor zipfile;

        public void SetBoTemp(string tempPath) { this.tempPath = tempPath; }
        public void SetFileInfo(List<OLMFileInfo> fileInfo) { olmfileInfo = fileInfo; }
        public void SetFolderInfo(List<OLMFolderInfo> folderInfo) { olmfolderInfo = folderInfo; }
        public void SetExtractFile(SevenZipExtractor extractor) { zipfile = extractor; }

        public OLMMessageInfo GetOlmMessages(ArchiveFileInfo entry, string fileName)
        {
            throw new NotImplementedException();
        }
    }
}
