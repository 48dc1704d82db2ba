/*
 * Lists how many records each table of the nine databases holds, and lets the user empty one table
 * or reset everything. Every change goes through Cdata or CMFile and is followed by showcount.
 * showcount rebuilds the whole count table, so the grid never shows old numbers. Closing the
 * window re-enables the start button of the main form, so the window must run as an MDI child of
 * Form1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RenreZa.app;

namespace RenreZa
{
    /// <summary>
    /// 在线维护: record count of every table, clearing one table, factory reset of all nine databases
    /// </summary>
    public class FDataClear : Form
    {
        Cdata mydata = new Cdata();

        private DataGridView dataGridView1;
        private Panel panel1;
        private Button button1;
        private Button button2;

        public FDataClear()
        {
            InitializeComponent();
            showcount();
        }

        //各表记录数; Key is the "db:table" that Cdata.cleartable takes, "8:0" for the log
        private void showcount()
        {
            DataTable dt = new DataTable();
            // The hidden mapping keeps the key out of the grid, while the delete handler can still
            // read it from the bound row.
            dt.Columns.Add("Key").ColumnMapping = MappingType.Hidden;
            dt.Columns.Add("Database");
            dt.Columns.Add("Table");
            dt.Columns.Add("Records", typeof(int));
            for (int i = 0; i < 9; i++)
            {
                // Indices 0 to 7 name record0 to record7, and index 8 names the cache database,
                // whose tables are labelled "log" instead of "chaN". For example, i=8 and t=0 give
                // key "8:0", database "recordCache" and table "log".
                string db = i < 8 ? i.ToString() : "Cache";
                List<int> counts = mydata.recoders(db);
                for (int t = 0; t < counts.Count; t++)
                    dt.Rows.Add(i + ":" + t, "record" + db, i < 8 ? "cha" + t : "log", counts[t]);
            }
            dataGridView1.DataSource = dt;
        }

        internal void clear(string key)
        {
            mydata.cleartable(key);
            showcount();
        }

        internal void reset()
        {
            CMFile.clearuserdb();
            showcount();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow == null)
            {
                return;
            }
            DataRowView row = (DataRowView)dataGridView1.CurrentRow.DataBoundItem;
            if (CMessageBox.ShowMsg("Delete all records of " + row["Database"] + " " + row["Table"] + "?", 3) == DialogResult.OK)
            {
                clear(row["Key"].ToString());
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            reset();
        }

        //关闭时启用开始监测按键
        private void FDataClear_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((Form1)this.MdiParent).Enable_button();
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.panel1 = new Panel();
            this.button1 = new Button();
            this.button2 = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(500, 40);
            // 
            // button1
            // 
            this.button1.Location = new Point(10, 8);
            this.button1.Name = "button1";
            this.button1.Size = new Size(110, 23);
            this.button1.Text = "Clear Table";
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(130, 8);
            this.button2.Name = "button2";
            this.button2.Size = new Size(110, 23);
            this.button2.Text = "Factory Reset";
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // FDataClear
            // 
            this.ClientSize = new Size(500, 400);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel1);
            this.Name = "FDataClear";
            this.Text = "Database Maintenance";
            this.FormClosed += new FormClosedEventHandler(this.FDataClear_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
