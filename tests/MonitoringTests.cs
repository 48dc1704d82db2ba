/*
 * Drives the main form against meters served on a serial port by stubs/meters.sh. StartMeters
 * launches the script once per fixture and reads the port name from its first line of output. Each
 * test's Open writes that port and a 200 ms poll time into fresh settings before creating Form1.
 * Tests press toolbar buttons, then poll with Until while pumping messages, and read results from
 * Cinf.tracktable, the database or the settings forms. Close stops monitoring when it is still on,
 * so the port is free for the next test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using NUnit.Framework;
using RenreZa.app;

namespace RenreZa.Tests
{
    // Monitoring, recording and meter settings against the meter stand-in (stubs/meters.sh):
    // address 1 holds PV 253 on channel 0, 0x7FFF (HH) on channel 1, SV 300 and AL1 50; address 2
    // of MeterList.xml is absent.
    [TestFixture]
    public class MonitoringTests
    {
        Process meters;
        string port;
        Form1 main;

        [TestFixtureSetUp]
        public void StartMeters()
        {
            string script = Path.Combine(Workspace.Build, "..", "..", "..", "stubs", "meters.sh");
            // Each argument is an address,register,value triple.
            meters = Process.Start(new ProcessStartInfo("bash", script + " 1,0x1000,253 1,0x1001,0x7FFF 1,0,300 1,1,50")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // The script prints the port name once it is ready; the wait is capped at 30 s.
            Task<string> line = meters.StandardOutput.ReadLineAsync();
            Assert.IsTrue(line.Wait(30000), "the meter stand-in did not start");
            port = line.Result;
            // Without the shim the README's command preloads, opening fails here rather than in a
            // message box that would hang the run.
            try
            {
                // Opening and closing the port once proves it is usable before any form touches
                // it. On failure the script is killed, so it does not outlive the failed fixture.
                using (System.IO.Ports.SerialPort sp = new System.IO.Ports.SerialPort(port)) { sp.Open(); }
            }
            catch
            {
                StopMeters();
                throw;
            }
        }

        [TestFixtureTearDown]
        public void StopMeters()
        {
            // kill ends the bash process, and the wait then gives it up to 5 s to exit.
            Process.Start("kill", meters.Id.ToString()).WaitForExit();
            meters.WaitForExit(5000);
        }

        Form1 Open(string meterId)
        {
            Workspace.Fresh();
            Cxml inf = new Cxml();
            inf.setvlu("PortName", port);
            inf.setvlu("MeterTime", "200");
            inf.setvlu("MeterSv", "0");
            inf.setvlu("MeterId", meterId);
            main = new Form1(new List<string>());
            main.Show();
            return main;
        }

        [TearDown]
        public void Close()
        {
            // The same button starts and stops monitoring, so it is clicked only while monitoring
            // is on.
            if (Cinf.onworking) { Item("toolStripButton2").PerformClick(); }
            main.Dispose();
        }

        ToolStripItem Item(string name)
        {
            return ((ToolStrip)main.Controls.Find("toolStrip1", true)[0]).Items[name];
        }

        static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Pumps messages every 20 ms so UI-thread handlers can run while waiting. After 10 s it
        /// gives up, and its final check still counts a condition met at the last moment.
        /// </summary>
        static bool Until(Func<bool> done)
        {
            Stopwatch w = Stopwatch.StartNew();
            while (!done() && w.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        static string Reading(int meter)
        {
            // Row 1 of the tracking table holds readings and row 0 the labels; the column is the
            // meter's place in MeterList.
            return Cinf.tracktable.Rows[1][meter].ToString();
        }

        [Test]
        public void MonitoringFillsTheTrackingTableAndRaisesTheHHAlarm()
        {
            Open("16");
            Item("toolStripButton2").PerformClick();
            // Channel 1's 0x7FFF is shown as HH.
            Assert.IsTrue(Until(() => Reading(0) == "253" && Reading(1) == "HH"));
            Assert.AreEqual("300", Cinf.meterAttibList[0].msv);
            Assert.IsTrue(Until(() => ((StatusStrip)main.Controls.Find("statusStrip1", true)[0]).Items["tLable3"].Text.EndsWith("ADDR1 CHAN1:HH")));
            Assert.IsTrue(Until(() => Find<ListView>(main.ActiveMdiChild, "listView1").Items.Count > 0));
            StringAssert.EndsWith("Meter1#1:HH", Find<ListView>(main.ActiveMdiChild, "listView1").Items[0].Text);
            // Column 2 is address 2, which never answers, so it keeps "-".
            Assert.AreEqual("-", Reading(2));
        }

        [Test]
        public void WithNoMeterSelectedTheWorkerEndsAndStopResetsSoMonitoringStartsAgain()
        {
            Open("16");
            DataTable meters = Cxml.Xml2Dt("MeterList.xml");
            // An empty clone of the meter list means no meter is selected, so the worker task ends
            // on its own.
            main.ResetParam(16, meters.Clone(), "none", 0);
            // m_Task is private, so it is read through reflection.
            Task worker = (Task)typeof(Form1).GetField("m_Task", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            Assert.IsTrue(Until(() => worker.IsCompleted));
            // Clicking after the worker has ended must reset the button to its stopped text.
            Item("toolStripButton2").PerformClick();
            Assert.AreEqual("Start Monitoring", Item("toolStripButton2").Text);
            // Putting the full list back must start polling again; a reading of 253 proves it.
            main.ResetParam(16, meters, "TC", 0);
            Assert.IsTrue(Until(() => Reading(0) == "253"));
        }

        [Test]
        public void RecordingStoresTheReadingsOnTheTimerTick()
        {
            Open("16");
            Item("toolStripButton2").PerformClick();
            Assert.IsTrue(Until(() => Reading(0) == "253" && Reading(1) == "HH"));
            Item("toolStripButton3").PerformClick();
            // Calls timer1_Tick directly instead of waiting for the timer's interval.
            typeof(Form1).GetMethod("timer1_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty });
            List<CMeterxy> meters = new List<CMeterxy> { new CMeterxy { Addr = 1, Channel = 0 }, new CMeterxy { Addr = 1, Channel = 1 }, new CMeterxy { Addr = 2, Channel = 0 } };
            DataTable rows = null;
            // rows is reassigned on every poll, so the last query result is left for the asserts.
            Assert.IsTrue(Until(() => (rows = new Cdata().searchdate("2000-01-01 00:00:00", "2999-01-01 00:00:00", meters, 16)).Rows.Count == 2));
            // HH is stored as MeterHH; the absent meter's "-" is not stored.
            Assert.AreEqual("253", rows.Rows[0]["pv"].ToString());
            // The second row's pv reads 9999.
            Assert.AreEqual("9999", rows.Rows[1]["pv"].ToString());
        }

        [Test]
        public void MeterSettingsReadAndWriteTheSlavesRegisters()
        {
            Open("16");
            FSet_meter set = new FSet_meter(1, 0);
            set.Show();
            DataTable menu = (DataTable)Find<DataGridView>(set, "dataGridView1").DataSource;
            Assert.AreEqual(new[] { "SV", "300" }, new[] { menu.Rows[0]["Name"], menu.Rows[0]["Value"] });
            // Row 1 is read from register 1, which starts at 50.
            menu.Rows[1]["Value"] = "55";
            Find<Button>(set, "bwrite").PerformClick();
            set.Dispose();
            // The new form reads the meter again, so seeing 55 shows the write reached the
            // register.
            set = new FSet_meter(1, 0);
            set.Show();
            Assert.AreEqual("55", ((DataTable)Find<DataGridView>(set, "dataGridView1").DataSource).Rows[1]["Value"]);
            set.Dispose();
        }

        [Test]
        public void AValueThatIsNotANumberIsRefusedAndAnAbsentMeterReadsTO()
        {
            Open("16");
            // Builds the parameter table for type 16 with no earlier values.
            DataTable menu = CMeterParam.Menu(16, null);
            CMeterParam param = new CMeterParam();
            // Address 2 never answers: Read returns null and marks the value TO.
            Assert.IsNull(param.Read(menu, 2));
            Assert.AreEqual("TO", menu.Rows[0]["Value"]);
            menu.Rows[0]["Value"] = "2x";
            // A non-numeric value is refused before anything is sent; a numeric one sent to the
            // absent meter fails with no confirmation.
            StringAssert.StartsWith("SV: the value must be a number", param.Write(menu, 2));
            menu.Rows[0]["Value"] = "7";
            StringAssert.StartsWith("SV: the meter did not confirm", param.Write(menu, 2));
        }

        [Test]
        public void SetupProgramWritesAParameterIntoTheSlave()
        {
            // Type 11 gives the program menu of 8 rows that the test expects.
            Open("11");
            ((ToolStripMenuItem)main.MainMenuStrip.Items["Settings_ToolStripMenuItem"]).DropDownItems["toolProg"].PerformClick();
            FProject project = (FProject)Array.Find(main.MdiChildren, c => c.Name == "FProject");
            DataTable menu = (DataTable)Find<DataGridView>(project, "dataGridView1").DataSource;
            Assert.AreEqual(8, menu.Rows.Count);
            Find<Button>(project, "bread").PerformClick();
            Assert.AreEqual("300", menu.Rows[0]["Value"]);
            // Reading started monitoring again; stop it so the next use of the port asks nothing.
            Item("toolStripButton2").PerformClick();
            menu.Rows[3]["Value"] = "-7";
            Find<Button>(project, "bwrite").PerformClick();
            // Monitoring is stopped again before the second read, for the same reason.
            Item("toolStripButton2").PerformClick();
            Find<Button>(project, "bread").PerformClick();
            Assert.AreEqual("-7", menu.Rows[3]["Value"]);
        }
    }
}
