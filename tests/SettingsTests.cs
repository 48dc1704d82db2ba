using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using RenreZa.app;

namespace RenreZa.Tests
{
    [TestFixture]
    public class SettingsTests
    {
        [Test]
        public void PortSettingsReachInfXmlCinfAndTheNextStart()
        {
            // Reset the files before the form is built, so the form and Save work on the
            // workspace's own inf.xml.
            Workspace.Fresh();
            Fcaption fc = new Fcaption();
            fc.cportName.Text = "/tmp/renreza-pty";
            fc.cbaudRate.Text = "19200";
            fc.cstopBits.SelectedItem = "Two";
            fc.Save();
            fc.Dispose();
            // Save updates Cinf at once, converting the baud-rate text to an int (19200) while the
            // stop bits stay a string.
            Assert.AreEqual(new object[] { "/tmp/renreza-pty", 19200, "Two" }, new object[] { Cinf.portName, Cinf.baudRate, Cinf.stopBits });
            // Only the port name is cleared, so the next assert proves that Start read it back
            // from inf.xml rather than finding it left in Cinf.
            Cinf.portName = null;
            Form1 f = Start();
            f.Dispose();
            Assert.AreEqual(new object[] { "/tmp/renreza-pty", 19200, "Two" }, new object[] { Cinf.portName, Cinf.baudRate, Cinf.stopBits });
        }

        [Test]
        public void SoftwareSettingsReachCinfNowAndTheTableAtTheNextStart()
        {
            Workspace.Fresh();
            Fconfig fc = new Fconfig();
            fc.tmeterTime.Text = "300";
            fc.callowError.Checked = true;
            fc.tcolumns.Text = "2";
            fc.cmeterPD.SelectedIndex = 2;
            fc.tuiTime.Text = "0";
            fc.tmeterHH.Text = "850";
            fc.Save();
            fc.Dispose();
            // Save gives Cinf the converted values at once: the third item of the meter PD list
            // becomes 100, while ColumnsCount stays at 4 because the new column count only reaches
            // the table at the next start.
            Assert.AreEqual(new object[] { 300, true, 100, 0, 4 },
                new object[] { Cinf.readTimeOut, Cinf.allowError, Cinf.meterPD, Cinf.UITime, Cinf.ColumnsCount });
            Cxml x = new Cxml();
            // inf.xml keeps the raw text and the list index ("2" for MeterPD), not the converted
            // value that Cinf holds.
            Assert.AreEqual(new[] { "2", "2", "850", "true" }, new[] { x.getvlu("ColumnsCount"), x.getvlu("MeterPD"), x.getvlu("MeterHH"), x.getvlu("AllowError") });
            Form1 f = Start();
            f.Dispose();
            // Three meters in two columns: two rows of meters, each a label and a reading row.
            Assert.AreEqual(2, Cinf.tracktable.Columns.Count);
            Assert.AreEqual(4, Cinf.tracktable.Rows.Count);
            // Starting again reloads the PD index from inf.xml and maps it back to 100.
            Assert.AreEqual(100, Cinf.meterPD);
        }

        [Test]
        public void ValuesThatAreNoNumberOrNoColumnAreRefusedAndNothingIsWritten()
        {
            Workspace.Fresh();
            // The whole text is kept so the last assert can show that no failed Save wrote even
            // part of the file.
            string before = File.ReadAllText("inf.xml");
            Fcaption fc = new Fcaption();
            fc.cbaudRate.Text = "fast";
            fc.cportName.Text = "/tmp/elsewhere";
            // The port name was also changed, but the bad baud rate makes Save throw before
            // anything is stored.
            Assert.AreEqual("Baud Rate must be a number.", Assert.Throws<FormatException>(fc.Save).Message);
            Fconfig fo = new Fconfig();
            fo.tcolumns.Text = "0";
            Assert.AreEqual("Display Columns must be 1 or more.", Assert.Throws<FormatException>(fo.Save).Message);
            // A valid column count followed by a bad UI time shows that each field is checked on
            // its own, and that a valid field is still not saved when a later one fails.
            fo.tcolumns.Text = "3";
            fo.tuiTime.Text = "soon";
            Assert.AreEqual("UI Time must be a number.", Assert.Throws<FormatException>(fo.Save).Message);
            fc.Dispose();
            fo.Dispose();
            Assert.AreEqual(before, File.ReadAllText("inf.xml"));
        }

        [Test]
        public void MeterSelectOkWritesTheListAndSettingsAndMonitorsThem()
        {
            OnStandIn(new[] { "3,0x1000,253", "3,0x0000,300" }, (f, fs) =>
            {
                fs.cmeterType.SelectedItem = METERID.CJ918P;
                fs.cmeterSv.SelectedItem = "0";
                // The list is cleared so that the single row added next is all that MeterList.xml
                // can hold.
                fs.m_dt.Rows.Clear();
                fs.m_dt.Rows.Add(3, 0, "oil");
                fs.Save();

                DataTable list = Cxml.Xml2Dt("MeterList.xml");
                Assert.AreEqual(new object[] { 3, 0, "oil" }, list.Rows.Cast<DataRow>().Single().ItemArray);
                Cxml x = new Cxml();
                // inf.xml gets the id, SV and name that go with the selected meter type; the id
                // "11" is only checked here, not worked out.
                Assert.AreEqual(new[] { "11", "0", "CJ918P" }, new[] { x.getvlu("MeterId"), x.getvlu("MeterSv"), x.getvlu("MeterName") });
                // Form1.ResetParam took them: the table, the SV register, and monitoring runs.
                Assert.AreEqual(new object[] { "CJ918P", 0, 1, "3:0(oil)" },
                    new object[] { Cinf.meterName, Cinf.meter_Sv, Cinf.PvCount, Cinf.tracktable.Rows[0][0] });
                // A successful Save closes the form and starts monitoring.
                Assert.IsTrue(fs.IsDisposed);
                Assert.IsTrue(Cinf.onworking);
                ToolStripItem start = Item(f, "toolStripButton2");
                // The start button doubles as stop while monitoring runs, so it must still be
                // enabled.
                Assert.IsTrue(start.Enabled);
                // Stop Monitoring.
                start.PerformClick();
                Assert.IsFalse(Cinf.onworking);
            });
        }

        [Test]
        public void SearchListsOnlyTheAddressesThatAnswer()
        {
            OnStandIn(new[] { "1,0x1000,253", "3,0x1001,0x7FFF" }, (f, fs) =>
            {
                fs.m_dt.Rows.Clear();
                fs.m_dt.Rows.Add(3, 0, "oil");
                // The row added before the search stays first, and the addresses that answered are
                // appended after it; addresses that did not answer are left out.
                fs.Search(1, 4, 2);
                Assert.AreEqual(new[] { "3:0", "1:0", "1:1", "3:1" },
                    fs.m_dt.Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]).ToArray());
            });
        }

        [Test]
        public void MeterSelectOnAPortThatDoesNotOpenThrowsOutOfShow()
        {
            Workspace.Fresh();
            // A port that does not exist is written before Start so that Form1 loads it.
            new Cxml().setvlu("PortName", "/tmp/renreza-no-such-port");
            Form1 f = Start();
            try
            {
                FMeterselect fs = new FMeterselect();
                fs.MdiParent = f;
                // Form1's catch around Show tells the user to check the port settings.
                Assert.Throws<IOException>(fs.Show);
            }
            finally
            {
                f.Dispose();
            }
        }

        private static Form1 Start()
        {
            // An empty argument list is passed to the constructor.
            Form1 f = new Form1(new List<string>());
            f.Show();
            return f;
        }

        // The tool bar's Select The Meter Type.
        private static FMeterselect Select(Form1 f)
        {
            // Single throws unless clicking the button opened exactly one meter-select child.
            Item(f, "toolStripButton8").PerformClick();
            return f.MdiChildren.OfType<FMeterselect>().Single();
        }

        private static ToolStripItem Item(Form1 f, string name)
        {
            // Find searches all child items of every tool strip, and First throws when no item has
            // that name.
            return f.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.Find(name, true)).First();
        }

        /// <summary>
        /// Runs job on Select The Meter Type, opened in Form1 on the port of the meter stand-in
        /// (stubs/meters.sh) that holds the given registers.
        /// </summary>
        private static void OnStandIn(string[] registers, Action<Form1, FMeterselect> job)
        {
            // The script's path is built relative to the test build folder, and the register specs
            // are passed to it as separate arguments.
            ProcessStartInfo si = new ProcessStartInfo("bash",
                Path.Combine(Workspace.Build, "..", "..", "..", "stubs", "meters.sh") + " " + string.Join(" ", registers));
            si.UseShellExecute = false;
            si.RedirectStandardOutput = true;
            Process meters = Process.Start(si);
            Form1 f = null;
            try
            {
                string port = meters.StandardOutput.ReadLine();
                // The slave starts reading just after the name is printed.
                Thread.Sleep(1500);
                Workspace.Fresh();
                new Cxml().setvlu("PortName", port);
                f = Start();
                job(f, Select(f));
            }
            finally
            {
                if (f != null) { f.Dispose(); }
                // TERM lets the script stop the slave and socat.
                Process.Start("kill", meters.Id.ToString()).WaitForExit();
                // Waiting for the script to exit keeps the next test from meeting a port that is
                // still open.
                meters.WaitForExit();
            }
        }
    }
}
