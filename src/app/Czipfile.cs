/*
 * Packs a whole directory tree into one zip file using SharpZipLib at compression level 6. Entry
 * names are relative to the source folder.
 */
using System;
using ICSharpCode.SharpZipLib.Checksums;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
namespace RenreZa.app
{
    class Czipfile
    {
        public void CreateZip(string sourceFilePath, string destinationZipFilePath)
        {

            // Makes sure there is a trailing separator, which the entry naming depends on. An
            // empty path throws here.
            if (sourceFilePath[sourceFilePath.Length - 1] != System.IO.Path.DirectorySeparatorChar)
                sourceFilePath += System.IO.Path.DirectorySeparatorChar;

            using (ZipOutputStream zipStream = new ZipOutputStream(File.Create(destinationZipFilePath)))
            {
                zipStream.SetLevel(6);

                CreateZipFiles(sourceFilePath, zipStream, sourceFilePath);

                zipStream.Finish();
            }

        }

        private void CreateZipFiles(string sourceFilePath, ZipOutputStream zipStream, string staticFile)
        {
            Crc32 crc = new Crc32();

            string[] filesArray = Directory.GetFileSystemEntries(sourceFilePath);

            foreach (string file in filesArray)
            {

                if (Directory.Exists(file))
                {

                    // Recursion passes the same root along, so names stay relative to it. Empty
                    // folders produce no entry.
                    CreateZipFiles(file, zipStream, staticFile);

                }

                else
                {
                    FileStream fileStream = File.OpenRead(file);
                    // Each file is read fully into memory with a single Read call.
                    byte[] buffer = new byte[fileStream.Length];

                    fileStream.Read(buffer, 0, buffer.Length);

                    // staticFile ends with a separator, so the cut falls right after the root.
                    // With root "C:\data\", the file "C:\data\sub\a.mdb" becomes "sub\a.mdb".
                    string tempFile = file.Substring(staticFile.LastIndexOf(Path.DirectorySeparatorChar)+1);

                    ZipEntry entry = new ZipEntry(tempFile);

                    // Entries get the current time, not the file's own timestamp.
                    entry.DateTime = DateTime.Now;

                    entry.Size = fileStream.Length;

                    fileStream.Close();

                    crc.Reset();

                    crc.Update(buffer);

                    entry.Crc = crc.Value;

                    zipStream.PutNextEntry(entry);

                    zipStream.Write(buffer, 0, buffer.Length);

                }

            }

        }
    }
}
