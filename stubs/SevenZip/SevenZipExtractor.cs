// Stand-in for SevenZipSharp's SevenZipExtractor (no registry serves it here): reads the entries of a zip archive,
// which is what an .olm archive is, through System.IO.Compression.ZipArchive. Only the members the program calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;

namespace SevenZip
{
    public class SevenZipExtractor : IDisposable
    {
        private readonly ZipArchive archive;

        public SevenZipExtractor(string archiveFullName)
        {
            FileName = archiveFullName;
            archive = ZipFile.OpenRead(archiveFullName);
            var list = new List<ArchiveFileInfo>();
            for (int i = 0; i < archive.Entries.Count; i++)
            {
                ZipArchiveEntry entry = archive.Entries[i];
                list.Add(new ArchiveFileInfo
                {
                    Index = i,
                    FileName = entry.FullName.Replace('\\', '/'),
                    IsDirectory = entry.FullName.EndsWith("/"),
                    Size = (ulong)entry.Length,
                    LastWriteTime = entry.LastWriteTime.DateTime
                });
            }
            ArchiveFileData = new ReadOnlyCollection<ArchiveFileInfo>(list);
        }

        public string FileName { get; }

        public ReadOnlyCollection<ArchiveFileInfo> ArchiveFileData { get; }

        public void ExtractFile(string fileName, Stream stream)
        {
            foreach (ArchiveFileInfo info in ArchiveFileData)
            {
                if (info.FileName == fileName)
                {
                    ExtractFile(info.Index, stream);
                    return;
                }
            }
            throw new ArgumentOutOfRangeException(nameof(fileName), fileName);
        }

        public void ExtractFile(int index, Stream stream)
        {
            lock (archive)
            {
                using (Stream source = archive.Entries[index].Open())
                {
                    source.CopyTo(stream);
                }
            }
        }

        public void Dispose()
        {
            archive.Dispose();
        }
    }
}
