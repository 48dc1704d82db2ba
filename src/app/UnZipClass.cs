/*
 * Extracts the file entries of a zip into a directory. It skips folder entries, empty files and
 * any entry whose full path lands outside the base folder taken from the target directory.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace RenreZa.app
{
    class UnZipClass
    {
        public static void UnZip(string zipfile, string directoryName)
        {
            using (ZipInputStream zipStream = new ZipInputStream(File.OpenRead(zipfile)))
            {
                // The base folder is worked out once and used to screen each entry's path.
                string baseDir = GetBaseFolder(directoryName);

                ZipEntry entry;
                while ((entry = zipStream.GetNextEntry()) != null)
                {
                    string fname = Path.GetFileName(entry.Name);
                    // The target folder is only created when the zip has at least one entry.
                    if (!Directory.Exists(directoryName))
                        Directory.CreateDirectory(directoryName);

                    // Folder entries end in a separator, so their file name is empty and nothing
                    // is written for them.
                    if (fname != String.Empty)
                    {
                        // A file entry with zero compressed size (an empty file) is skipped, and
                        // later entries are still written.
                        if (entry.CompressedSize == 0)
                            continue;
                        // The name is joined by plain concatenation, so directoryName needs a
                        // trailing separator: "data\" + "a.mdb" gives "data\a.mdb", while "data"
                        // gives "dataa.mdb".
                        string target = Path.GetFullPath(directoryName + entry.Name);
                        // An entry such as "..\x.mdb" resolves above the base folder and is
                        // skipped.
                        if (!target.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                            continue;
                        // An entry below a subfolder ("sub/a.mdb") needs that folder first.
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        using (FileStream fileWriter = File.Create(target))
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                // Read returns the decompressed bytes of the current entry only,
                                // and 0 at its end.
                                size = zipStream.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    fileWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        private static string GetBaseFolder(string directoryName)
        {
            // An empty name stands for the current directory.
            string full = Path.GetFullPath(directoryName.Length == 0 ? "." + Path.DirectorySeparatorChar : directoryName);
            if (!full.EndsWith(Path.DirectorySeparatorChar.ToString()))
                full = Path.GetDirectoryName(full) ?? full;
            if (!full.EndsWith(Path.DirectorySeparatorChar.ToString()))
                full += Path.DirectorySeparatorChar;
            return full;
        }
    }
}
