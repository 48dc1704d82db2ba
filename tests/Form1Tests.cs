/*
 * Checks that loading the main form fills the shared Cinf state from the workspace settings. With
 * ColumnsCount 4 and three meters, the tracking table gets four columns and two rows. Row 0 holds
 * address:channel(unit) labels and row 1 holds "-" readings, with DBNull in the fourth column.
 * meterAttibList keeps MeterList order, so index 2 is address 2.
 */
using System.Collections.Generic;
using NUnit.Framework;
using RenreZa.app;

namespace RenreZa.Tests
{
    [TestFixture]
    public class Form1Tests
    {
        [Test]
        public void LoadBuildsTheTrackingTableFromTheSettingsAndMeterList()
        {
            Workspace.Fresh();
            Form1 f = new Form1(new List<string>());
            f.Show();
            try
            {
                // inf.xml: ColumnsCount 4; MeterList.xml: meters 1:0, 1:1 and 2:0.
                Assert.AreEqual(3, Cinf.PvCount);
                Assert.AreEqual(4, Cinf.tracktable.Columns.Count);
                Assert.AreEqual(2, Cinf.tracktable.Rows.Count);
                Assert.AreEqual(new object[] { "1:0(℃)", "1:1(℃)", "2:0(℃)", System.DBNull.Value }, Cinf.tracktable.Rows[0].ItemArray);
                Assert.AreEqual(new object[] { "-", "-", "-", System.DBNull.Value }, Cinf.tracktable.Rows[1].ItemArray);
                Assert.AreEqual(2, Cinf.meterAttibList[2].Addr);
            }
            finally
            {
                // Disposing in finally closes the form even when an assertion fails.
                f.Dispose();
            }
        }
    }
}
