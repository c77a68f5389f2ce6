// Stand-in for SevenZipSharp's ArchiveFileInfo: one entry of the archive that SevenZipExtractor reads.
using System;

namespace SevenZip
{
    public struct ArchiveFileInfo
    {
        public int Index { get; set; }

        public string FileName { get; set; }

        public bool IsDirectory { get; set; }

        public ulong Size { get; set; }

        public DateTime LastWriteTime { get; set; }
    }
}
