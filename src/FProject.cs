/*
 * Edits the full parameter menu of a meter type on a meter picked by address. The menu built in
 * the constructor is bound to the grid on load. Read fills it from the meter and Write sends the
 * edited cells back, each inside UsePort. Write stays disabled until a read succeeds.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RenreZa.app;

namespace RenreZa
{
    /// <summary>
    /// 开发定制程序: the whole parameter menu of the meter type, read from the meter at the
    /// address given and written back where the user changes it; monitoring pauses meanwhile
    /// </summary>
    public class FProject : Form
    {
        private CMeterParam myparam = new CMeterParam();
        private DataTable m_menu;
        private int m_addr;

        private Label label1;
        private NumericUpDown numAddr;
        private Button bread;
        private Button bwrite;
        private DataGridView dataGridView1;

        public FProject(int meterId)
        {
            InitializeComponent();
            m_menu = CMeterParam.Menu(meterId, null);
        }

        private void FProject_Load(object sender, EventArgs e)
        {
            dataGridView1.DataSource = m_menu;
            dataGridView1.Columns["Read"].Visible = false;
        }

        private void bread_Click(object sender, EventArgs e)
        {
            // The address is captured here, so Write always targets the meter last read, whatever
            // the spinner shows later.
            m_addr = (int)numAddr.Value;
            if (UsePort(() => myparam.Read(m_menu, m_addr)))
            {
                bwrite.Enabled = true;
            }
        }

        private void bwrite_Click(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
            UsePort(() => myparam.Write(m_menu, m_addr));
        }

        // Stops monitoring while the port is used and starts it again after, as FShow_meter does.
        private bool UsePort(Func<string> job)
        {
            Form1 main = (Form1)this.MdiParent;
            if (!main.EndThread())
            {
                return false;
            }
            // A null message means success, and any text is shown and counts as failure.
            // Monitoring restarts in either case.
            string message = job();
            main.StartThread();
            if (message != null)
            {
                CMessageBox.ShowMsg(message, 2);
            }
            return message == null;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.numAddr = new NumericUpDown();
            this.bread = new Button();
            this.bwrite = new Button();
            this.dataGridView1 = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.numAddr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // label1
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(90, 20);
            this.label1.Text = "Meter address";
            // numAddr
            this.numAddr.Location = new Point(108, 12);
            this.numAddr.Maximum = 247;
            this.numAddr.Minimum = 1;
            this.numAddr.Name = "numAddr";
            this.numAddr.Size = new Size(60, 20);
            // bread
            this.bread.Location = new Point(180, 10);
            this.bread.Name = "bread";
            this.bread.Size = new Size(75, 23);
            this.bread.Text = "Read";
            this.bread.Click += new EventHandler(this.bread_Click);
            // bwrite
            this.bwrite.Enabled = false;
            this.bwrite.Location = new Point(261, 10);
            this.bwrite.Name = "bwrite";
            this.bwrite.Size = new Size(75, 23);
            this.bwrite.Text = "Write";
            this.bwrite.Click += new EventHandler(this.bwrite_Click);
            // dataGridView1
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.Location = new Point(12, 44);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(460, 300);
            // FProject
            this.ClientSize = new Size(484, 356);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numAddr);
            this.Controls.Add(this.bread);
            this.Controls.Add(this.bwrite);
            this.Controls.Add(this.dataGridView1);
            this.Name = "FProject";
            this.Text = "Setup program";
            this.Load += new EventHandler(this.FProject_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numAddr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
