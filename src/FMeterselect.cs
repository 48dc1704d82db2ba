using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RenreZa.app;

namespace RenreZa
{
    /// <summary>
    /// 选择仪表: meter type, the SV register to watch and the meters to monitor; searches the line
    /// for meters that answer
    /// </summary>
    public class FMeterselect : Form
    {
        private Cxml myxml = new Cxml();
        private Cseia myseia = new Cseia();
        private Cdata mydata = new Cdata();
        private Cportinfo myPort = new Cportinfo();
        internal DataTable m_dt; //仪表列表

        private Panel panel1;
        private Label label1;
        internal ComboBox cmeterType;
        private Label label2;
        internal ComboBox cmeterSv;
        private Label label3;
        private NumericUpDown naddrFrom;
        private Label label4;
        private NumericUpDown naddrTo;
        private Label label5;
        private NumericUpDown nchannels;
        private Button bsearch;
        private Button bok;
        private Button bcancel;
        private DataGridView grid;

        public FMeterselect()
        {
            InitializeComponent();
        }

        // The port opens as Show begins, before Load: Mono runs Load (and whatever the window
        // messages of showing run) inside a catch that hands an exception to
        // Application.OnThreadException, here ending the program, instead of letting it out of
        // Show; a port that does not open has to reach Form1's catch around Show.
        protected override void SetVisibleCore(bool value)
        {
            if (value && !myPort.seriaPort.IsOpen)
            {
                myPort.OpenPort();
            }
            base.SetVisibleCore(value);
        }

        private void FMeterselect_Load(object sender, EventArgs e)
        {
            m_dt = Cxml.Xml2Dt("MeterList.xml");
            grid.DataSource = m_dt;
            cmeterType.Items.AddRange(new object[] { METERID.CJ918P, METERID.MODBUS, METERID.MODBUS_Fence });
            cmeterType.SelectedItem = (METERID)Convert.ToInt32(myxml.getvlu("MeterId"));
            cmeterSv.SelectedIndex = Math.Max(0, cmeterSv.Items.IndexOf(myxml.getvlu("MeterSv")));
        }

        private void FMeterselect_FormClosed(object sender, FormClosedEventArgs e)
        {
            myPort.ClosePort();
            ((Form1)MdiParent).Enable_button();
        }

        //仪表类型改变: the SV registers of that type
        private void cmeterType_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<int> svList;
            mydata.GetSvAdd((int)cmeterType.SelectedItem, out svList);
            cmeterSv.Items.Clear();
            cmeterSv.Items.Add("None");
            foreach (int sv in svList)
            {
                cmeterSv.Items.Add(sv.ToString());
            }
            cmeterSv.SelectedIndex = 0;
        }

        /// <summary>
        /// Polls every address from..to on channels 0..channels-1 as Form1's worker polls them and
        /// lists each meter that gives a good reply and is not listed yet.
        /// </summary>
        internal void Search(int from, int to, int channels)
        {
            int type = (int)cmeterType.SelectedItem;
            ToolStripProgressBar progress = ((Form1)MdiParent).parentProgress();
            progress.Maximum = Math.Max(1, (to - from + 1) * channels);
            progress.Value = 0;
            for (int addr = from; addr <= to; addr++)
            {
                for (int channel = 0; channel < channels; channel++)
                {
                    if (Answers(type, addr, channel) && m_dt.Select(string.Format("address={0} and channel={1}", addr, channel)).Length == 0)
                    {
                        m_dt.Rows.Add(addr, channel, "℃");
                    }
                    progress.Value++;
                    Application.DoEvents();
                }
            }
            progress.Value = 0;
        }

        private bool Answers(int type, int addr, int channel)
        {
            // Type 51 is read at 0x00:200, the others at 0x10:channel (Form1.Thread_Mod).
            byte[] request = type == (int)METERID.MODBUS_Fence ? myseia.Request_Modbus(addr, 200, 0) : myseia.Request_Modbus(addr, channel, 16);
            // A late reply to the previous address must not count for this one.
            myPort.seriaPort.DiscardInBuffer();
            myPort.seriaPort.Write(request, 0, request.Length);
            byte[] readbuff = new byte[7];
            try
            {
                for (int i = 0; i < readbuff.Length; i++)
                {
                    readbuff[i] = Convert.ToByte(myPort.seriaPort.ReadByte());
                }
            }
            catch
            {
                return false;
            }
            string retostr;
            myseia.Response_Modbus(readbuff, readbuff.Length, out retostr);
            return retostr != "ERROR";
        }

        /// <summary>
        /// Writes the meter list and the meter settings, then hands them to Form1, which closes
        /// this form, shows the Virtual Panel and starts monitoring.
        /// </summary>
        internal void Save()
        {
            grid.EndEdit();
            BindingContext[m_dt].EndCurrentEdit();
            // A row left without address or channel (the grid's new row, once current) is no meter.
            foreach (DataRow dr in m_dt.Select("address is null or channel is null"))
            {
                dr.Delete();
            }
            m_dt.AcceptChanges();
            int type = (int)cmeterType.SelectedItem;
            int sv = cmeterSv.SelectedIndex == 0 ? -1 : int.Parse(cmeterSv.Text);
            string name = cmeterType.SelectedItem.ToString();
            m_dt.DataSet.WriteXml("MeterList.xml");
            myxml.setvlu("MeterId", type.ToString());
            myxml.setvlu("MeterSv", sv.ToString());
            myxml.setvlu("MeterName", name);
            // Form1 opens the port itself to monitor.
            myPort.ClosePort();
            ((Form1)MdiParent).ResetParam(type, m_dt, name, sv);
        }

        private void bsearch_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                Search((int)naddrFrom.Value, (int)naddrTo.Value, (int)nchannels.Value);
            }
            catch (Exception er)
            {
                CMessageBox.ShowMsg(er.Message, 2);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void bok_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void bcancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.cmeterType = new ComboBox();
            this.label2 = new Label();
            this.cmeterSv = new ComboBox();
            this.label3 = new Label();
            this.naddrFrom = new NumericUpDown();
            this.label4 = new Label();
            this.naddrTo = new NumericUpDown();
            this.label5 = new Label();
            this.nchannels = new NumericUpDown();
            this.bsearch = new Button();
            this.bok = new Button();
            this.bcancel = new Button();
            this.grid = new DataGridView();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.AddRange(new Control[] { label1, cmeterType, label2, cmeterSv, label3, naddrFrom,
                label4, naddrTo, label5, nchannels, bsearch, bok, bcancel });
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Size = new Size(900, 76);
            this.label1.Text = "Meter Type:";
            this.label1.SetBounds(12, 15, 80, 20);
            this.cmeterType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmeterType.SetBounds(95, 12, 130, 23);
            this.cmeterType.SelectedIndexChanged += new EventHandler(this.cmeterType_SelectedIndexChanged);
            this.label2.Text = "SV Register:";
            this.label2.SetBounds(240, 15, 80, 20);
            this.cmeterSv.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmeterSv.SetBounds(322, 12, 80, 23);
            this.label3.Text = "Address from:";
            this.label3.SetBounds(12, 47, 80, 20);
            this.naddrFrom.SetBounds(95, 44, 60, 23);
            this.naddrFrom.Minimum = 1;
            this.naddrFrom.Maximum = 247;
            this.label4.Text = "to:";
            this.label4.SetBounds(165, 47, 25, 20);
            this.naddrTo.SetBounds(192, 44, 60, 23);
            this.naddrTo.Minimum = 1;
            this.naddrTo.Maximum = 247;
            this.naddrTo.Value = 8;
            this.label5.Text = "Channels:";
            this.label5.SetBounds(265, 47, 65, 20);
            this.nchannels.SetBounds(332, 44, 60, 23);
            this.nchannels.Minimum = 1;
            this.nchannels.Maximum = 255;
            this.nchannels.Value = 2;
            this.bsearch.Text = "Search";
            this.bsearch.SetBounds(410, 43, 75, 23);
            this.bsearch.Click += new EventHandler(this.bsearch_Click);
            this.bok.Text = "OK";
            this.bok.SetBounds(500, 43, 75, 23);
            this.bok.Click += new EventHandler(this.bok_Click);
            this.bcancel.Text = "Cancel";
            this.bcancel.SetBounds(585, 43, 75, 23);
            this.bcancel.Click += new EventHandler(this.bcancel_Click);
            // 
            // grid: address, channel and name of each meter, editable
            // 
            this.grid.Dock = DockStyle.Fill;
            this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // 
            // FMeterselect
            // 
            this.ClientSize = new Size(900, 500);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.panel1);
            this.Name = "FMeterselect";
            this.Text = "Select The Meter Type";
            this.Load += new EventHandler(this.FMeterselect_Load);
            this.FormClosed += new FormClosedEventHandler(this.FMeterselect_FormClosed);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
