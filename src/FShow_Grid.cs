using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RenreZa.app;

namespace RenreZa
{
    /// <summary>
    /// 实时跟踪表格: the tracking table (label rows and reading rows) and the alarm messages
    /// </summary>
    public class FShow_Grid : Form
    {
        private IContainer components;
        private DataGridView dataGridView1;
        private ListView listView1;
        private Timer timer1;

        public FShow_Grid()
        {
            InitializeComponent();
        }

        //添加状态视图消息
        public void addview(int addr, int channel, string mesg)
        {
            FShow_meter.addview(listView1, addr, channel, mesg);
        }

        // The worker thread writes Cinf.tracktable, so the grid copies it here on the UI thread.
        private void timer1_Tick(object sender, EventArgs e)
        {
            DataTable dt = Cinf.tracktable;
            dataGridView1.ColumnCount = dt.Columns.Count;
            dataGridView1.RowCount = dt.Rows.Count;
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                dataGridView1.Rows[r].DefaultCellStyle.BackColor = r % 2 == 0 ? Color.Gainsboro : Color.White;
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    dataGridView1[c, r].Value = dt.Rows[r][c];
                }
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
            this.dataGridView1 = new DataGridView();
            this.listView1 = new ListView();
            this.timer1 = new Timer(this.components);
            // 
            // dataGridView1
            // 
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersVisible = false;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.DefaultCellStyle.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.dataGridView1.Name = "dataGridView1";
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
            this.timer1.Interval = 500;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // FShow_Grid
            // 
            this.ClientSize = new Size(800, 500);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.listView1);
            this.Name = "FShow_Grid";
            this.Text = "Display Tabular";
        }
    }
}
