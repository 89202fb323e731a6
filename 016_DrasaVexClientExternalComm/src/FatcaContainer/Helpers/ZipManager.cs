/*
 * Wraps System.IO.Compression to create single-file zip archives, to add files to an existing
 * archive, and to unpack archives either next to the zip or into a folder named after it. When
 * overwriting is requested, entries are extracted one by one through GetEntryDestinationPath,
 * which rejects entries that resolve outside the target folder. Otherwise the framework's
 * ExtractToDirectory is used, and it throws if a target file already exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace DrasaVex.Client.ExternalComm.FatcaContainer.Helpers
{
    internal class ZipManager
    {
        /// <summary>
        /// FileMode.Create replaces any existing output file. The entry keeps only the input's bare
        /// file name, so C:\in\report.xml becomes the entry report.xml.
        /// </summary>
        public static void CreateArchive(string inputFileName, string outputFileName)
        {
            using (var f = new FileStream(outputFileName, FileMode.Create, FileAccess.Write))
            using (var archive = new ZipArchive(f, ZipArchiveMode.Create))
            {
                var name = Path.GetFileName(inputFileName);
                archive.CreateEntryFromFile(inputFileName, name, CompressionLevel.Optimal);
            }
        }

        /// <summary>
        /// The archive must already exist (FileMode.Open). CreateEntryFromFile does not replace an
        /// entry of the same name, so adding report.xml twice yields two entries.
        /// </summary>
        public static void UpdateArchive(string inputFileName, string outputFileName)
        {
            using (var f = new FileStream(outputFileName, FileMode.Open, FileAccess.ReadWrite))
            using (var arch = new ZipArchive(f, ZipArchiveMode.Update))
            {
                var name = Path.GetFileName(inputFileName);
                arch.CreateEntryFromFile(inputFileName, name, CompressionLevel.Optimal);
            }
        }

        public static List<string> ExtractArchive(string inputFileName, bool overrite)
        {
            var zipFolderPath = Path.GetDirectoryName(inputFileName);
            var result = new List<string>();

            using (var archive = ZipFile.Open(inputFileName, ZipArchiveMode.Read))
            {
                // The list is built from every entry's full name before extraction, so folder
                // entries appear too; entry data/a.xml in C:\z\x.zip gives C:\z\data/a.xml.
                result = archive.Entries.Select(a => Path.Combine(zipFolderPath, a.FullName)).ToList();

                if (overrite)
                    foreach (var entry in archive.Entries)
                    {
                        var destinationPath = GetEntryDestinationPath(zipFolderPath, entry.FullName);

                        var fileZipFolderPath = Path.GetDirectoryName(destinationPath);
                        if (!Directory.Exists(fileZipFolderPath))
                            Directory.CreateDirectory(fileZipFolderPath);
                        // An entry with an empty Name is a directory entry, so only its folder is
                        // created.
                        if (entry.Name != "")
                            entry.ExtractToFile(destinationPath, true);
                    }
                else
                    archive.ExtractToDirectory(zipFolderPath);
            }

            return result;
        }

        /// <summary>
        /// Extracts into a subfolder of outputFolder named after the zip; D:\in\pack.zip with
        /// D:\out gives D:\out\pack, and that folder path is returned.
        /// </summary>
        public static string ExtractArchive(string inputFileName, string outputFolder, bool overrite)
        {
            var name = Path.GetFileNameWithoutExtension(inputFileName);

            var outputFileName = Path.Combine(outputFolder, name);

            using (var archive = ZipFile.Open(inputFileName, ZipArchiveMode.Read))
            {
                if (overrite)
                    foreach (var entry in archive.Entries)
                    {
                        var destinationPath = GetEntryDestinationPath(outputFileName, entry.FullName);

                        var zipFolderPath = Path.GetDirectoryName(destinationPath);
                        if (!Directory.Exists(zipFolderPath))
                            Directory.CreateDirectory(zipFolderPath);
                        if (entry.Name != "")
                            entry.ExtractToFile(destinationPath, true);
                    }
                else
                    archive.ExtractToDirectory(outputFileName);
            }

            return outputFileName;
        }

        private static string GetEntryDestinationPath(string baseFolder, string entryName)
        {
            // Both paths are made absolute so that ".." segments are resolved before the
            // comparison. An empty base stands for the current directory.
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            var fullPath = Path.GetFullPath(Path.Combine(basePath, entryName));

            // The trailing separator stops a sibling folder from passing; without it, base C:\out
            // would accept C:\out2\x.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;

            // The comparison ignores case, as Windows paths do. An entry such as ../a.txt throws
            // here and stops the remaining extraction, and files already written stay on disk.
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new IOException("Элемент архива указывает на путь вне папки распаковки: " + entryName);

            return fullPath;
        }
    }
}
