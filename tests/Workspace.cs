using System;
using System.IO;
using RenreZa.app;

namespace RenreZa.Tests
{
    /// <summary>
    /// A fresh copy of the program's output folder (settings, meter list, databases) as the
    /// current folder, since the program reads its files relative to it.
    /// </summary>
    static class Workspace
    {
        public static readonly string Build = Path.GetFullPath(Path.Combine(
            AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "src", "bin", "Debug"));

        public static string Fresh()
        {
            string dir = Path.Combine(Path.GetTempPath(), "renreza-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "data"));
            Directory.CreateDirectory(Path.Combine(dir, "factory"));
            foreach (string f in new[] { "inf.xml", "MeterList.xml", "CJCommun.dat" })
            {
                File.Copy(Path.Combine(Build, f), Path.Combine(dir, f));
            }
            foreach (string f in Directory.GetFiles(Path.Combine(Build, "factory")))
            {
                File.Copy(f, Path.Combine(dir, "data", Path.GetFileName(f)));
                File.Copy(f, Path.Combine(dir, "factory", Path.GetFileName(f)));
            }
            Directory.SetCurrentDirectory(dir);
            // The program makes one Form1, whose Load lays out the shared tracking table.
            Cinf.tracktable = new System.Data.DataTable("tracktable");
            return dir;
        }
    }
}
