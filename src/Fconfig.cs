using System;
using System.Drawing;
using System.Windows.Forms;
using RenreZa.app;

namespace RenreZa
{
    /// <summary>
    /// 软件设置: polling times, display and range values, written into inf.xml and Cinf
    /// </summary>
    public class Fconfig : Form
    {
        private Cxml myxml = new Cxml();

        internal TextBox tmeterTime;
        internal CheckBox callowError;
        internal TextBox tcolumns;
        internal ComboBox cmeterPD;
        internal TextBox tusbTime;
        internal TextBox tuiTime;
        internal TextBox tmeterHH;
        internal TextBox tmeterLL;
        private Button bok;
        private Button bcancel;

        public Fconfig()
        {
            InitializeComponent();
            tmeterTime.Text = myxml.getvlu("MeterTime");
            callowError.Checked = bool.Parse(myxml.getvlu("AllowError"));
            tcolumns.Text = myxml.getvlu("ColumnsCount");
            cmeterPD.SelectedIndex = int.Parse(myxml.getvlu("MeterPD"));
            tusbTime.Text = myxml.getvlu("UsbTime");
            tuiTime.Text = myxml.getvlu("UITime");
            tmeterHH.Text = myxml.getvlu("MeterHH");
            tmeterLL.Text = myxml.getvlu("MeterLL");
        }

        /// <summary>
        /// Checks the values and writes them; a FormatException tells what is refused.
        /// </summary>
        internal void Save()
        {
            int meterTime = Number(tmeterTime, "Meter Time");
            int columns = Number(tcolumns, "Display Columns");
            int usbTime = Number(tusbTime, "USB Time");
            int uiTime = Number(tuiTime, "UI Time");
            // Form1.creatshowdt divides by the column count.
            if (columns < 1) { throw new FormatException("Display Columns must be 1 or more."); }

            myxml.setvlu("MeterTime", meterTime.ToString());
            myxml.setvlu("AllowError", callowError.Checked.ToString().ToLower());
            myxml.setvlu("ColumnsCount", columns.ToString());
            myxml.setvlu("MeterPD", cmeterPD.SelectedIndex.ToString());
            myxml.setvlu("UsbTime", usbTime.ToString());
            myxml.setvlu("UITime", uiTime.ToString());
            myxml.setvlu("MeterHH", tmeterHH.Text.Trim());
            myxml.setvlu("MeterLL", tmeterLL.Text.Trim());
            Cinf.readTimeOut = meterTime;
            Cinf.allowError = callowError.Checked;
            // The tracking table is laid out with the column count Form1 started with; changing it
            // under a running table would put readings into wrong cells, so it waits for the next
            // start (Form1.SetStaticParam reads it from inf.xml).
            Cinf.meterPD = int.Parse(cmeterPD.Text);
            Cinf.UsbTime = usbTime;
            Cinf.UITime = uiTime;
        }

        /// <summary>
        /// The whole number typed into box; FormatException naming the field otherwise.
        /// </summary>
        internal static int Number(Control box, string what)
        {
            int value;
            if (!int.TryParse(box.Text.Trim(), out value))
            {
                throw new FormatException(what + " must be a number.");
            }
            return value;
        }

        /// <summary>
        /// OK of the settings dialogs: saves and closes, or tells why not and stays open.
        /// </summary>
        internal static void Ok(Form dialog, Action save)
        {
            try
            {
                save();
            }
            catch (FormatException er)
            {
                CMessageBox.ShowMsg(er.Message, 2);
                return;
            }
            dialog.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Lays out a settings dialog: a label and an input per row, then OK and Cancel.
        /// </summary>
        internal static void Arrange(Form dialog, string[] labels, Control[] inputs, Button ok, Button cancel)
        {
            for (int i = 0; i < inputs.Length; i++)
            {
                Label l = new Label();
                l.Text = labels[i];
                l.SetBounds(12, 15 + i * 30, 150, 20);
                inputs[i].SetBounds(170, 12 + i * 30, 160, 23);
                dialog.Controls.Add(l);
                dialog.Controls.Add(inputs[i]);
            }
            int y = 20 + inputs.Length * 30;
            ok.Text = "OK";
            ok.SetBounds(90, y, 75, 23);
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(180, y, 75, 23);
            dialog.Controls.Add(ok);
            dialog.Controls.Add(cancel);
            dialog.AcceptButton = ok;
            dialog.CancelButton = cancel;
            dialog.ClientSize = new Size(345, y + 38);
            dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            dialog.MaximizeBox = dialog.MinimizeBox = false;
            dialog.StartPosition = FormStartPosition.CenterParent;
        }

        private void bok_Click(object sender, EventArgs e)
        {
            Ok(this, Save);
        }

        private void InitializeComponent()
        {
            this.tmeterTime = new TextBox();
            this.callowError = new CheckBox();
            this.tcolumns = new TextBox();
            this.cmeterPD = new ComboBox();
            this.tusbTime = new TextBox();
            this.tuiTime = new TextBox();
            this.tmeterHH = new TextBox();
            this.tmeterLL = new TextBox();
            this.bok = new Button();
            this.bcancel = new Button();
            this.SuspendLayout();
            // Index 0..3 of MeterPD divides the readings by these.
            this.cmeterPD.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmeterPD.Items.AddRange(new object[] { "1", "10", "100", "1000" });
            this.callowError.Text = "Show failed reads";
            this.bok.Click += new EventHandler(this.bok_Click);
            Arrange(this,
                new string[] { "Meter Time (ms):", "Allow Error:", "Columns (next start):", "PV Divisor:",
                    "USB Time (ms):", "UI Time (ms):", "Over Range Value (HH):", "Under Range Value (LL):" },
                new Control[] { tmeterTime, callowError, tcolumns, cmeterPD, tusbTime, tuiTime, tmeterHH, tmeterLL },
                bok, bcancel);
            this.Name = "Fconfig";
            this.Text = "Software Settings";
            this.ResumeLayout(false);
        }
    }
}
