/*
 * Tests that readings placed in Cinf.tracktable reach the live grid and curve forms, and that the
 * history forms show only the records that match the configured meters, type and date range. Every
 * test opens its forms as MDI children of a fresh Form1 built in SetUp, and SQL inserts seed the
 * workspace's SQLite files under data. The live views update on timers, so the tests pump the
 * message loop until the expected state appears.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using NUnit.Framework;
using RenreZa.app;
using RenreZa.Usercontrol;

namespace RenreZa.Tests
{
    /// <summary>
    /// Real-time views (FShow_Grid, FShow_chart) and history screens (FDTable, FDChart, FLog).
    /// </summary>
    [TestFixture]
    public class ViewsTests
    {
        private Form1 main;

        [SetUp]
        public void SetUp()
        {
            Workspace.Fresh();
            // Form1's load builds the tracking table: meters 1:0, 1:1, 2:0 in 4 columns.
            main = new Form1(new List<string>());
            main.Show();
        }

        [TearDown]
        public void TearDown()
        {
            // Cinf is static, so monitoring started by a test must be switched off before the next
            // test builds its Form1.
            Cinf.onworking = false;
            main.Dispose();
        }

        private static T Find<T>(Control parent) where T : Control
        {
            return parent.Controls.OfType<T>().First();
        }

        // Lets the forms' timers run until the condition holds (at most 3 s).
        private static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(3);
            // The wait gives up silently after 3 s and leaves the failure to the assert that
            // follows; DoEvents lets the forms' timers run on this thread.
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        private Form Open(Form f)
        {
            // The form is made a child of the main window before Show.
            f.MdiParent = main;
            f.Show();
            return f;
        }

        [Test]
        public void AReadingInTheTrackingTableReachesTheGrid()
        {
            DataGridView grid = Find<DataGridView>(Open(new FShow_Grid()));
            // Row 1 of the tracking table holds readings and row 0 holds the labels, so column 1
            // is meter 1:1.
            Cinf.tracktable.Rows[1][1] = "253";
            WaitFor(() => grid.RowCount == 2 && "253".Equals(grid[1, 1].Value));
            Assert.AreEqual("253", grid[1, 1].Value);
            Assert.AreEqual("1:1(℃)", grid[1, 0].Value);
        }

        [Test]
        public void AReadingBecomesACurvePointAndANonNumberAGap()
        {
            CurveChart chart = Find<CurveChart>(Open(new FShow_chart()));
            // Meter 1:0 gets a number, meter 1:1 gets the non-number "HH", and meter 2:0 keeps its
            // initial "-".
            Cinf.tracktable.Rows[1][0] = "253";
            Cinf.tracktable.Rows[1][1] = "HH";
            Cinf.onworking = true;
            WaitFor(() => chart.Curves.Count == 3);
            Assert.AreEqual(new[] { "1:0(℃)", "1:1(℃)", "2:0(℃)" }, chart.Curves.Select(_ => _.Name).ToArray());
            Assert.AreEqual(253.0, chart.Curves[0].Values[0]);
            Assert.IsNaN(chart.Curves[1].Values[0]);
            Assert.IsNaN(chart.Curves[2].Values[0]); // "-": no reading yet
        }

        private static void Sql(string db, string sql)
        {
            // Each call opens and closes its own connection to a file under data.
            using (SqliteConnection cn = new SqliteConnection("Data Source=" + System.IO.Path.Combine("data", db)))
            {
                cn.Open();
                new SqliteCommand(sql, cn).ExecuteNonQuery();
            }
        }

        // Rows of the meters 1:0, 1:1 and 2:0 (MeterList.xml), type 16 (inf.xml) on 2024-01-01,
        // and rows that share their database and table but differ in one thing each.
        private static void SeedRecords()
        {
            const string ins = "insert into cha{0} (pv,addr,channel,MeterId,pvdate) values ";
            // Only the first two rows match meter 1:0 on that day; each of the others differs in
            // MeterId (11), addr (9), channel (8) or date (the next day).
            Sql("record1.mdb", string.Format(ins, 0) + "('25',1,0,16,'2024-01-01 10:00:00'), ('26',1,0,16,'2024-01-01 10:05:00'),"
                + "('90',1,0,11,'2024-01-01 10:00:00'), ('91',9,0,16,'2024-01-01 10:00:00'), ('92',1,8,16,'2024-01-01 10:00:00'),"
                + "('93',1,0,16,'2024-01-02 10:00:00')");
            Sql("record1.mdb", string.Format(ins, 1) + "('HH',1,1,16,'2024-01-01 11:00:00')");
            // Meter 2:0's rows sit in record2.mdb, so the report has to read more than one
            // database.
            Sql("record2.mdb", string.Format(ins, 0) + "('30',2,0,16,'2024-01-01 12:00:00')");
        }

        private static void Choose(DataChoice choice, string from, string to)
        {
            choice.dtfrom.Value = DateTime.Parse(from);
            choice.dtto.Value = DateTime.Parse(to);
            // Clicking search runs the query with the two picked dates.
            choice.bsearch.PerformClick();
        }

        [Test]
        public void DataReportListsExactlyTheRowsOfTheChosenMetersTypeAndDates()
        {
            SeedRecords();
            FDTable f = (FDTable)Open(new FDTable());
            DataGridView grid = Find<DataGridView>(f);
            Choose(Find<DataChoice>(f), "2024-01-01 00:00:00", "2024-01-01 23:59:59");
            // Expected order is by meter, then by time within a meter, and the non-numeric "HH" is
            // listed like any other value.
            Assert.AreEqual(new[] { "1:0=25", "1:0=26", "1:1=HH", "2:0=30" },
                ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => string.Format("{0}:{1}={2}", r["addr"], r["channel"], r["pv"])).ToArray());
            Choose(Find<DataChoice>(f), "2023-01-01 00:00:00", "2023-12-31 23:59:59");
            Assert.AreEqual(0, ((DataTable)grid.DataSource).Rows.Count);
        }

        [Test]
        public void DataCurveDrawsOneCurvePerMeterWithItsPoints()
        {
            SeedRecords();
            FDChart f = (FDChart)Open(new FDChart());
            Choose(Find<DataChoice>(f), "2024-01-01 00:00:00", "2024-01-01 23:59:59");
            CurveChart chart = Find<CurveChart>(f);
            Assert.AreEqual(new[] { "1:0", "1:1", "2:0" }, chart.Curves.Select(_ => _.Name).ToArray());
            // Only the two matching rows of meter 1:0 become points, which shows that the decoy
            // rows seeded with them were left out.
            Assert.AreEqual(new[] { 25.0, 26.0 }, chart.Curves[0].Values);
            Assert.AreEqual(DateTime.Parse("2024-01-01 10:05:00"), chart.Curves[0].Times[1]);
            // The stored "HH" is drawn as a gap.
            Assert.IsNaN(chart.Curves[1].Values[0]);
        }

        [Test]
        public void LogSearchAndDeleteKeepToTheRange()
        {
            Sql("recordCache.mdb", "insert into log (Message,Mdate) values ('a','2024-01-01 09:00:00'), ('b','2024-01-01 10:00:00'),"
                + " ('c','2024-01-01 11:00:00'), ('d','2024-01-02 10:00:00')");
            FLog f = (FLog)Open(new FLog());
            // The first picker is taken as the start of the range and the second as its end.
            DateTimePicker[] dates = f.Controls.OfType<Panel>().First().Controls.OfType<DateTimePicker>().ToArray();
            dates[0].Value = DateTime.Parse("2024-01-01 09:30:00");
            dates[1].Value = DateTime.Parse("2024-01-01 11:00:00");
            f.Controls.OfType<Panel>().First().Controls.OfType<Button>().First(b => b.Text == "Search").PerformClick();
            DataTable shown = (DataTable)Find<DataGridView>(f).DataSource;
            // The range takes in 11:00 itself ('c') and leaves out 09:00 ('a'); results come
            // newest first.
            Assert.AreEqual(new[] { "c", "b" }, shown.Rows.Cast<DataRow>().Select(r => r["Message"]).ToArray());

            Cdata data = new Cdata();
            // Deleting the same range removes only 'b' and 'c', and the search afterwards lists
            // what is left, newest first.
            data.LogDelete("2024-01-01 09:30:00", "2024-01-01 11:00:00");
            Assert.AreEqual(new[] { "d", "a" }, data.LogSearch("2024-01-01 00:00:00", "2024-01-02 23:59:59").Rows.Cast<DataRow>().Select(r => r["Message"]).ToArray());
        }
    }
}
