/*
 * Shows stored readings in a read-only grid. A Cdata bound to one folder answers the search built
 * by the DataChoice control when its search button is clicked. Derived screens reuse the same grid
 * by passing another folder.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RenreZa.app;
using RenreZa.Usercontrol;

namespace RenreZa
{
    /// <summary>
    /// 数据报表: the recorded readings of the chosen meters, type and range in a grid. A recovery
    /// screen derives from it with the folder of the restored databases.
    /// </summary>
    class FDTable : Form
    {
        protected Cdata mydata;
        protected DataChoice dataChoice1;
        protected DataGridView dataGridView1;

        public FDTable() : this("data")
        {
        }

        /// <param name="folder">the folder of the record databases (record0..7.mdb)</param>
        public FDTable(string folder)
        {
            mydata = new Cdata(folder);
            InitializeComponent();
        }

        private void bsearch_Click(object sender, EventArgs e)
        {
            // A null result leaves the grid showing the previous table.
            DataTable dt = dataChoice1.Search(mydata);
            if (dt != null)
            {
                dataGridView1.DataSource = dt;
            }
        }

        private void InitializeComponent()
        {
            this.dataChoice1 = new DataChoice();
            this.dataGridView1 = new DataGridView();
            // 
            // dataChoice1
            // 
            this.dataChoice1.bsearch.Click += new EventHandler(this.bsearch_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "addr", HeaderText = "Address" });
            this.dataGridView1.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "channel", HeaderText = "Channel" });
            this.dataGridView1.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "pv", HeaderText = "Value" });
            this.dataGridView1.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "pvdate", HeaderText = "Time" });
            this.dataGridView1.Columns[3].DefaultCellStyle.Format = "yyyy-MM-dd HH:mm:ss";
            this.dataGridView1.Name = "dataGridView1";
            // 
            // FDTable
            // 
            this.ClientSize = new Size(800, 500);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.dataChoice1);
            this.Name = "FDTable";
            this.Text = "Data Reports";
        }
    }
}
