/*
 * Tests backup, restore, unzip and table clearing against a fresh workspace. SetUp stores three
 * readings across record3.mdb and record4.mdb plus one log row, so each test starts with four
 * rows, which Rows collects through searchdate and LogSearch. The tests cover several cases. A
 * backup zip must list exactly the files in data, and a restore into bakout must reproduce the
 * rows. A restore must refuse a zip short of a database, or a file that is no zip. FDataClear must
 * count and clear per table.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using NUnit.Framework;
using RenreZa.app;

namespace RenreZa.Tests
{
    [TestFixture]
    public class BackupTests
    {
        [SetUp]
        public void SetUp()
        {
            Workspace.Fresh();
            // Two readings of meter 3:5 (record3.mdb, cha5), one of 4:5 (record4.mdb, cha5), one log line.
            new Cdata().addnv(new List<Cinsert> {
                new Cinsert { Addr = 3, Channel = 5, Pv = "253", MeterID = 16 },
                new Cinsert { Addr = 3, Channel = 5, Pv = "254", MeterID = 16 },
                new Cinsert { Addr = 4, Channel = 5, Pv = "100", MeterID = 16 } });
            DataTable log = new DataTable();
            log.Columns.Add("Message");
            log.Rows.Add("1:0 HH");
            new Cdata().insertlog(log);
        }

        /// <summary>
        /// Reads the Records column of the form's grid in row order. The asserts index the grid as
        /// address*8+channel for meter tables and 64 for the log.
        /// </summary>
        static int[] Counts(FDataClear f)
        {
            DataGridView g = (DataGridView)f.Controls["dataGridView1"];
            return g.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells["Records"].Value).ToArray();
        }

        [Test]
        public void BackupZipHoldsTheNineDatabasesAtItsTopLevel()
        {
            Fbakdata.Backup("b.zip");
            ZipFile z = new ZipFile("b.zip");
            // AreEquivalent ignores order but needs the same names, with no folder part in any
            // entry.
            CollectionAssert.AreEquivalent(Directory.GetFiles("data").Select(Path.GetFileName).ToArray(),
                z.Cast<ZipEntry>().Select(en => en.Name).ToArray());
            z.Close();
        }

        static DataTable Rows(Cdata d)
        {
            // The bounds are wide enough for any stored time; type 16 matches SetUp's MeterID.
            DataTable t = d.searchdate("2000-01-01 00:00:00", "2999-01-01 00:00:00",
                new List<CMeterxy> { new CMeterxy { Addr = 3, Channel = 5 }, new CMeterxy { Addr = 4, Channel = 5 } }, 16);
            // Merge appends the log row, giving four rows in all.
            t.Merge(d.LogSearch("2000-01-01 00:00:00", "2999-01-01 00:00:00"));
            return t;
        }

        [Test]
        public void ABackupRestoredIntoBakoutGivesTheRowsDataHeldWhenItWasMade()
        {
            DataTable before = Rows(new Cdata());
            Assert.AreEqual(4, before.Rows.Count);
            Fbakdata.Backup("b.zip");
            // The last assertion shows the live databases end up empty, so the rows read
            // afterwards come from bakout alone.
            CMFile.clearuserdb();
            Assert.IsTrue(Fbakdata.Restore("b.zip"));
            DataTable after = Rows(new Cdata("bakout"));
            // Rows are compared in order, each joined into one string.
            Assert.AreEqual(before.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)),
                after.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
            Assert.AreEqual(0, Rows(new Cdata()).Rows.Count);
        }

        [Test]
        public void AnIncompleteBackupOrAFileThatIsNoZipIsRefusedAfterAFullRestore()
        {
            Fbakdata.Backup("full.zip");
            // Removing record5.mdb before the second backup leaves part.zip one database short.
            File.Delete(Path.Combine("data", "record5.mdb"));
            Fbakdata.Backup("part.zip");
            File.WriteAllText("none.zip", "no zip");
            // The sequence is full accepted, part refused, full accepted again, non-zip refused. A
            // refused restore must not stop a later full restore from working.
            Assert.IsTrue(Fbakdata.Restore("full.zip"));
            Assert.IsFalse(Fbakdata.Restore("part.zip"));
            Assert.IsTrue(Fbakdata.Restore("full.zip"));
            Assert.IsFalse(Fbakdata.Restore("none.zip"));
        }

        [Test]
        public void UnZipWritesTheEntriesAfterAnEmptyFileAndThoseInASubfolder()
        {
            using (ZipOutputStream zip = new ZipOutputStream(File.Create("n.zip")))
            {
                // An empty entry comes first; the entry after it must still be extracted, and its
                // folder created.
                zip.PutNextEntry(new ZipEntry("empty.mdb") { Size = 0 });
                zip.PutNextEntry(new ZipEntry("sub/b.mdb"));
                zip.Write(new byte[] { 1, 2, 3 }, 0, 3);
            }
            UnZipClass.UnZip("n.zip", "out" + Path.DirectorySeparatorChar);
            CollectionAssert.AreEqual(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine("out", "sub", "b.mdb")));
        }

        [Test]
        public void ClearingATableEmptiesOnlyThatTable()
        {
            using (FDataClear f = new FDataClear())
            {
                f.Show();
                int[] c = Counts(f);
                Assert.AreEqual(65, c.Length);
                // Index 29 (3*8+5) is meter 3:5 with 2 rows and 37 (4*8+5) is 4:5 with 1. Index 64
                // is the log with 1, for a total of 4.
                Assert.AreEqual(new[] { 2, 1, 1, 4 }, new[] { c[3 * 8 + 5], c[4 * 8 + 5], c[64], c.Sum() });
                f.clear("3:5");
                c = Counts(f);
                Assert.AreEqual(new[] { 0, 1, 1, 2 }, new[] { c[3 * 8 + 5], c[4 * 8 + 5], c[64], c.Sum() });
                // "8:0" gives index 8*8+0 = 64, the log table, leaving only 4:5's one row.
                f.clear("8:0");
                c = Counts(f);
                Assert.AreEqual(new[] { 1, 0, 1 }, new[] { c[4 * 8 + 5], c[64], c.Sum() });
            }
        }

        [Test]
        public void FactoryResetPutsBackTheFactoryDatabases()
        {
            using (FDataClear f = new FDataClear())
            {
                f.Show();
                // After a reset every count is zero and each file in factory matches its copy in
                // data byte for byte.
                f.reset();
                Assert.AreEqual(0, Counts(f).Sum());
                foreach (string db in Directory.GetFiles("factory"))
                    FileAssert.AreEqual(db, Path.Combine("data", Path.GetFileName(db)));
            }
        }
    }
}
