using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RenreZa.app;
using RenreZa.Usercontrol;

namespace RenreZa
{
    /// <summary>
    /// 实时跟踪曲线: one curve per monitored meter, sampled from the tracking table's reading cells
    /// </summary>
    public class FShow_chart : Form
    {
        private IContainer components;
        private CurveChart curveChart1;
        private ListView listView1;
        private Timer timer1;

        public FShow_chart()
        {
            InitializeComponent();
        }

        //添加状态视图消息
        public void addview(int addr, int channel, string mesg)
        {
            FShow_meter.addview(listView1, addr, channel, mesg);
        }

        // 采样: while monitoring runs, each meter's reading becomes a point of the curve named by
        // its label ("addr:channel(name)"); "-", HH, LL, ERROR and TO become gaps.
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!Cinf.onworking) { return; }
            DataTable dt = Cinf.tracktable;
            DateTime now = DateTime.Now;
            for (int i = 0; i < Cinf.PvCount; i++)
            {
                int row = i / Cinf.ColumnsCount * 2;
                int col = i % Cinf.ColumnsCount;
                curveChart1.AddPoint(dt.Rows[row][col].ToString(), now, dt.Rows[row + 1][col].ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.curveChart1 = new CurveChart();
            this.listView1 = new ListView();
            this.timer1 = new Timer(this.components);
            // 
            // curveChart1
            // 
            this.curveChart1.Dock = DockStyle.Fill;
            this.curveChart1.Name = "curveChart1";
            // 
            // listView1
            // 
            this.listView1.Dock = DockStyle.Bottom;
            this.listView1.Height = 110;
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Sorting = SortOrder.Descending;
            this.listView1.View = View.List;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // FShow_chart
            // 
            this.ClientSize = new Size(800, 500);
            this.Controls.Add(this.curveChart1);
            this.Controls.Add(this.listView1);
            this.Name = "FShow_chart";
            this.Text = "Real Time Curves";
        }
    }
}
