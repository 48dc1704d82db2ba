/*
 * Edits the serial port settings. The constructor fills the port list from the ports present and
 * shows the stored values. OK passes Save to Fconfig.Ok.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using RenreZa.app;

namespace RenreZa
{
    /// <summary>
    /// 通讯端口设置: port name, baud rate and stop bits, written into inf.xml and Cinf
    /// </summary>
    public class Fcaption : Form
    {
        private Cxml myxml = new Cxml();

        internal ComboBox cportName;
        internal ComboBox cbaudRate;
        internal ComboBox cstopBits;
        private Button bok;
        private Button bcancel;

        public Fcaption()
        {
            InitializeComponent();
            cportName.Items.AddRange(SerialPort.GetPortNames());
            cportName.Text = myxml.getvlu("PortName");
            cbaudRate.Text = myxml.getvlu("BaudRate");
            // A stored value that is not one of the three names leaves the drop-down list with no
            // selection.
            cstopBits.SelectedItem = myxml.getvlu("StopBits");
        }

        /// <summary>
        /// Checks the values and writes them; a FormatException tells what is refused.
        /// </summary>
        internal void Save()
        {
            // Parsing comes first, so a refused baud rate stops Save before anything is written to
            // the file or to Cinf.
            int baudRate = Fconfig.Number(cbaudRate, "Baud Rate");
            myxml.setvlu("PortName", cportName.Text.Trim());
            myxml.setvlu("BaudRate", baudRate.ToString());
            myxml.setvlu("StopBits", cstopBits.Text);
            Cinf.portName = cportName.Text.Trim();
            Cinf.baudRate = baudRate;
            Cinf.stopBits = cstopBits.Text;
        }

        private void bok_Click(object sender, EventArgs e)
        {
            Fconfig.Ok(this, Save);
        }

        private void InitializeComponent()
        {
            this.cportName = new ComboBox();
            this.cbaudRate = new ComboBox();
            this.cstopBits = new ComboBox();
            this.bok = new Button();
            this.bcancel = new Button();
            this.SuspendLayout();
            this.cbaudRate.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
            // Cportinfo parses these names into System.IO.Ports.StopBits.
            this.cstopBits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cstopBits.Items.AddRange(new object[] { "One", "Two", "OnePointFive" });
            this.bok.Click += new EventHandler(this.bok_Click);
            Fconfig.Arrange(this, new string[] { "Port Name:", "Baud Rate:", "Stop Bits:" },
                new Control[] { cportName, cbaudRate, cstopBits }, bok, bcancel);
            this.Name = "Fcaption";
            this.Text = "Communications Port Settings";
            this.ResumeLayout(false);
        }
    }
}
