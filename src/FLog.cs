/*
 * Lists and deletes the alarm messages stored in the log for a date range chosen with two pickers.
 * DataChoice.Range turns the pickers into two date strings, and a false result stops the action.
 * Search and delete both pass that same pair to Cdata.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RenreZa.app;
using RenreZa.Usercontrol;

namespace RenreZa
{
    /// <summary>
    /// 日志记录: the alarm messages stored in the log of a range; deletes a range. A recovery
    /// screen derives from it with the folder of the restored databases.
    /// </summary>
    class FLog : Form
    {
        protected Cdata mydata;
        protected DateTimePicker dtfrom;
        protected DateTimePicker dtto;
        protected Button bsearch;
        protected Button bdelete;
        protected DataGridView dataGridView1;

        public FLog() : this("data")
        {
        }

        /// <param name="folder">the folder of the log database (recordCache.mdb)</param>
        public FLog(string folder)
        {
            mydata = new Cdata(folder);
            InitializeComponent();
        }

        private void bsearch_Click(object sender, EventArgs e)
        {
            string date1, date2;
            if (DataChoice.Range(dtfrom, dtto, out date1, out date2))
            {
                dataGridView1.DataSource = mydata.LogSearch(date1, date2);
            }
        }

        private void bdelete_Click(object sender, EventArgs e)
        {
            string date1, date2;
            if (!DataChoice.Range(dtfrom, dtto, out date1, out date2)) { return; }
            if (CMessageBox.ShowMsg(string.Format("Delete the log records from {0} to {1}?", date1, date2), 3) != DialogResult.OK)
            {
                return;
            }
            mydata.LogDelete(date1, date2);
            // Reruns the search over the same range, so the grid stops showing the deleted rows.
            bsearch_Click(sender, e);
        }

        private void InitializeComponent()
        {
            Panel panel1 = new Panel();
            Label lfrom = new Label();
            Label lto = new Label();
            this.dtfrom = DataChoice.datepicker(DateTime.Today);
            this.dtto = DataChoice.datepicker(DateTime.Today.AddDays(1).AddSeconds(-1));
            this.bsearch = new Button();
            this.bdelete = new Button();
            this.dataGridView1 = new DataGridView();
            // 
            // panel1
            // 
            lfrom.Text = "From:";
            lfrom.SetBounds(10, 14, 45, 18);
            this.dtfrom.SetBounds(55, 10, 170, 23);
            lto.Text = "To:";
            lto.SetBounds(240, 14, 30, 18);
            this.dtto.SetBounds(270, 10, 170, 23);
            this.bsearch.Text = "Search";
            this.bsearch.SetBounds(460, 9, 80, 26);
            this.bsearch.Click += new EventHandler(this.bsearch_Click);
            this.bdelete.Text = "Delete";
            this.bdelete.SetBounds(550, 9, 80, 26);
            this.bdelete.Click += new EventHandler(this.bdelete_Click);
            panel1.Controls.AddRange(new Control[] { lfrom, this.dtfrom, lto, this.dtto, this.bsearch, this.bdelete });
            panel1.Dock = DockStyle.Top;
            panel1.Height = 44;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "Message", HeaderText = "Message", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            this.dataGridView1.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = "Mdate", HeaderText = "Time", Width = 160 });
            this.dataGridView1.Columns[1].DefaultCellStyle.Format = "yyyy-MM-dd HH:mm:ss";
            this.dataGridView1.Name = "dataGridView1";
            // 
            // FLog
            // 
            this.ClientSize = new Size(800, 500);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(panel1);
            this.Name = "FLog";
            this.Text = "Log Record";
        }
    }
}
