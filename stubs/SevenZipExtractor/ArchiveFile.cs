// Stand-in for SevenZipExtractor (a 7-Zip wrapper): reads archives through the served SharpCompress.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SharpCompress.Archives;

namespace SevenZipExtractor
{
    public class SevenZipException : Exception
    {
        public SevenZipException(string message) : base(message) { }
        public SevenZipException(string message, Exception inner) : base(message, inner) { }
    }

    public class Entry
    {
        private readonly IArchiveEntry _entry;

        internal Entry(IArchiveEntry entry) { _entry = entry; }

        public string FileName { get { return _entry.Key; } }
        public bool IsFolder { get { return _entry.IsDirectory; } }
        public DateTime LastWriteTime { get { return _entry.LastModifiedTime ?? DateTime.MinValue; } }

        /// <summary>
        /// Writes the entry without setting the file's last-write time afterwards, while
        /// SevenZipExtractor's Extract sets it from LastWriteTime by default.
        /// </summary>
        public void Extract(string fileName)
        {
            if (IsFolder) { Directory.CreateDirectory(fileName); return; }
            var dir = Path.GetDirectoryName(fileName);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            using (var input = _entry.OpenEntryStream())
            using (var output = File.Create(fileName))
                input.CopyTo(output);
        }
    }

    public class ArchiveFile : IDisposable
    {
        private readonly IArchive _archive;

        public ArchiveFile(string archiveFilePath)
        {
            if (!File.Exists(archiveFilePath)) throw new SevenZipException("Archive file not found: " + archiveFilePath);
            try { _archive = ArchiveFactory.OpenArchive(archiveFilePath, null); }
            catch (Exception ex) { throw new SevenZipException("Unable to open archive " + archiveFilePath + ": " + ex.Message, ex); }
            Entries = _archive.Entries.Select(e => new Entry(e)).ToList();
        }

        public IList<Entry> Entries { get; private set; }

        public void Dispose() { _archive.Dispose(); }
    }
}
