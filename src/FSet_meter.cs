/*
 * Edits the settable parameters of one meter at a fixed address. On load, the meter type comes
 * from the XML settings and Cdata supplies the settable entries. CMeterParam then builds the menu
 * and fills it from the meter, and later writes the edited cells back. An error from either step
 * appears in a message box and leaves the form open.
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
    /// 仪表设定: the settable parameters of one meter (Cdata.GetSvAdd for the current meter type),
    /// read from the meter and written back where the user changes them
    /// </summary>
    public class FSet_meter : Form
    {
        private CMeterParam myparam = new CMeterParam();
        private DataTable m_menu;
        private int m_addr;

        private DataGridView dataGridView1;
        private Button bwrite;
        private Button bclose;

        public FSet_meter(int addr, int channel)
        {
            m_addr = addr;
            InitializeComponent();
            Text = string.Format("Meter Settings ADDR:{0} Channel:{1}", addr, channel);
        }

        private void FSet_meter_Load(object sender, EventArgs e)
        {
            List<int> svList;
            int meterId = Convert.ToInt32(new Cxml().getvlu("MeterId"));
            new Cdata().GetSvAdd(meterId, out svList);
            m_menu = CMeterParam.Menu(meterId, svList);
            dataGridView1.DataSource = m_menu;
            dataGridView1.Columns["Read"].Visible = false;
            ShowError(myparam.Read(m_menu, m_addr));
        }

        private void bwrite_Click(object sender, EventArgs e)
        {
            // EndEdit commits a cell still being edited into m_menu, so the value typed last is
            // included in the write.
            dataGridView1.EndEdit();
            ShowError(myparam.Write(m_menu, m_addr));
        }

        private void ShowError(string message)
        {
            if (message != null)
            {
                CMessageBox.ShowMsg(message, 2);
            }
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.bwrite = new Button();
            this.bclose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // dataGridView1
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Location = new Point(12, 12);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(360, 200);
            // bwrite
            this.bwrite.Location = new Point(216, 224);
            this.bwrite.Name = "bwrite";
            this.bwrite.Size = new Size(75, 23);
            this.bwrite.Text = "Write";
            this.bwrite.Click += new EventHandler(this.bwrite_Click);
            // bclose
            this.bclose.DialogResult = DialogResult.Cancel;
            this.bclose.Location = new Point(297, 224);
            this.bclose.Name = "bclose";
            this.bclose.Size = new Size(75, 23);
            this.bclose.Text = "Close";
            // FSet_meter
            this.CancelButton = this.bclose;
            this.ClientSize = new Size(384, 259);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.bwrite);
            this.Controls.Add(this.bclose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FSet_meter";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.FSet_meter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
