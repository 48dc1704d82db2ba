/*
 * Shows one Meter control per process value in a scrolling panel and keeps them refreshed from a
 * background task. On load it builds the meters from the first Cinf.PvCount rows of MeterList.xml.
 * It then starts a loop that runs while Cinf.onworking is set: every 250 ms it reads one value
 * from Cinf.tracktable and pushes it, with the matching Cinf.meterAttibList entry, into that
 * meter. A meter's edit event pauses the parent form's thread while a settings dialog is open.
 * Closing the form cancels the token and pumps messages until the loop has ended.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Threading;
using RenreZa.Usercontrol;
using RenreZa.app;


namespace RenreZa
{
    public partial class FShow_meter : Form
    {
        /// <summary>
        /// Columns 0 and 1 of each row hold the meter's two constructor values and column 2 holds
        /// its unit text. Load expects at least Cinf.PvCount rows.
        /// </summary>
        private DataTable selectMeter = Cxml.Xml2Dt("MeterList.xml");
        private Task m_Task;
        private CancellationTokenSource tokenSource;
        private CancellationToken token;
        private bool m_autoshow;
        private List<Meter> myMeter;
        private string[] myunit;
       
        public FShow_meter()
        {
            InitializeComponent();
        }

        private void FShow_meter_Load(object sender, EventArgs e)
        {
            lmeterName.Text = string.Format("Meter Type:{0}", Cinf.meterName);
            this.tokenSource = new CancellationTokenSource();
            this.token = this.tokenSource.Token;
            myMeter = new List<Meter>();
            myunit = new String[Cinf.PvCount];
            for (int i = 0; i < Cinf.PvCount; i++)
            {
                myunit[i] = selectMeter.Rows[i][2].ToString();
                myMeter.Add(new Meter(Convert.ToInt32(selectMeter.Rows[i][0]), Convert.ToInt32(selectMeter.Rows[i][1])));
                myMeter[i].MeterEditEvent += new EventHandler<Meter_EventArgs>(FShow_meter_MeterEditEvent);
                flowLayoutPanel1.Controls.Add(myMeter[i]);
            }

            m_Task = Task.Factory.StartNew(() =>
            {
                while (true)
                {
                    // With no meter to show, it waits as when monitoring is off rather than spin.
                    if (!Cinf.onworking || Cinf.PvCount == 0)
                    {
                        // WaitOne returns true only once the token is cancelled, so a 400 ms
                        // timeout polls again and cancellation ends the task.
                        if (!token.WaitHandle.WaitOne(400))
                        {
                            continue;
                        }
                        return;
                    }

                    for (int i = 0; i < Cinf.PvCount; i++)
                    {

                        // The 250 ms wait paces the updates one meter at a time and doubles as the
                        // cancellation check.
                        if (token.WaitHandle.WaitOne(250))
                        {
                            return;
                        }
                        try
                        {
                            // Values sit on the odd rows of the track table, ColumnsCount meters
                            // per row. With ColumnsCount 4, meter 5 reads row 5/4*2+1 = 3, column
                            // 1.
                            int row = i / Cinf.ColumnsCount * 2 + 1;
                            int col = i % Cinf.ColumnsCount;
                            myMeter[i].SetPvSv(string.Format("{0} {1}", Cinf.tracktable.Rows[row][col], myunit[i]),
                                Cinf.meterAttibList[i].msv, Cinf.meterAttibList[i].malm1,
                                Cinf.meterAttibList[i].malm2, Cinf.meterAttibList[i].mout);
                        }
                        catch
                        {
                            // A failed read or update skips only this meter, and its auto-scroll,
                            // for this pass.
                            continue;
                        }

                        if (m_autoshow)
                        {
                            // Invoke runs synchronously on the UI thread, so the captured i still
                            // names the meter just updated.
                            this.Invoke(new Action(() => flowLayoutPanel1.ScrollControlIntoView(myMeter[i])));
                        }
                    }

                }


            }, token);
            intitreeview(Cinf.meterAttibList);
        }

        private void FShow_meter_MeterEditEvent(object sender, Meter_EventArgs e)
        {
            // The dialog opens only if the parent Form1 agrees to stop its thread, and that thread
            // is started again once the dialog is closed.
            if (((Form1)this.ParentForm).EndThread())
            {
                FSet_meter f = new FSet_meter(e.m_Addr, e.m_Channel);
                f.ShowDialog();
                f.Dispose();
                ((Form1)this.ParentForm).StartThread();
            }
        }

        #region 工具/状态窗口方法
        //建立树形目录
        private void intitreeview(List<CMeterAttrib> LMeterAddr)
        {
            int i = 0;
            treeView1.Nodes.Clear();
            foreach (CMeterAttrib Attrib in LMeterAddr)
            {
                TreeNode tn = new TreeNode();
                tn.Name = Attrib.Addr.ToString();
                tn.Text = string.Format("ADDR:{0}", Attrib.Addr);
                tn.ImageIndex = 5;
                tn.SelectedImageIndex = 5;
                // Meters that share an address go under one parent node keyed by the address text.
                // Each channel child is named by its position in the list.
                if (!treeView1.Nodes.ContainsKey(tn.Name))
                {
                    treeView1.Nodes.Add(tn);
                }
                TreeNode item = new TreeNode();
                item.Name = i.ToString();
                item.Text = string.Format("Channel:{0}", Attrib.Channel);
                item.ImageIndex = 6;
                item.SelectedImageIndex = 6;
                treeView1.Nodes[tn.Name].Nodes.Add(item);
                i++;
            }
            treeView1.ExpandAll();
        }
        //添加状态视图消息
        public void addview(int addr, int channel, string mesg)
        {
            addview(listView1, addr, channel, mesg);
        }
        // 也供 FShow_Grid, FShow_chart 的消息列表使用
        internal static void addview(ListView listView1, int addr, int channel, string mesg)
        {
            // More than 100 messages empties the list before the new one is added.
            if (listView1.Items.Count > 100)
            {
                listView1.Clear();
            }
            ListViewItem item = new ListViewItem(string.Format("[{0}]Meter{1}#{2}:{3}", DateTime.Now.ToString("HH:mm:ss"), addr, channel, mesg), 0);
            listView1.Items.Add(item);
            // This form's list sorts descending on text that starts with the time, so item 0 is
            // the newest entry and is focused and scrolled to.
            listView1.Items[0].Focused = true;
            listView1.Items[0].EnsureVisible();
        }

        #endregion
        #region 界面操作事件
        // 勾选
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            m_autoshow = checkBox1.Checked;
        }
        #endregion

        private void FShow_meter_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_Task == null)
            {
                return;
            }
            if (m_Task.IsCompleted)
            {
                return;
            }
            this.tokenSource.Cancel();
            // DoEvents keeps the UI thread pumping during the wait, so a pending Invoke from the
            // loop can finish and the task can reach its cancellation check.
            while (!m_Task.IsCompleted)
            {
                Application.DoEvents();
            }
        }
    }
}
