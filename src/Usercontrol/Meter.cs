/*
 * Draws one meter's readout panel and reports requests to edit it. The constructor lays out a
 * title with the address and channel, a large PV label, a smaller SV label, three lamps and a Set
 * button. The button raises MeterEditEvent with the address and channel the panel was built with.
 * SetPvSv updates the labels and lamp colours, and moves itself onto the UI thread when called
 * from another one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenreZa.Usercontrol
{
    /// <summary>
    /// 编辑仪表事件参数: the meter the user asks to edit
    /// </summary>
    public class Meter_EventArgs : EventArgs
    {
        /// <summary>
        /// Copied from the panel's own address and channel when Set is clicked.
        /// </summary>
        public int m_Addr;
        public int m_Channel;
    }

    /// <summary>
    /// 虚拟仪表: one meter's PV, SV, alarm and output lamps on the Virtual Panel
    /// </summary>
    public class Meter : UserControl
    {
        private int m_Addr;
        private int m_Channel;
        private Label lpv = new Label();
        private Label lsv = new Label();
        /// <summary>
        /// The lamp order is fixed as AL1, AL2, OUT, matching alm1, alm2 and mout in SetPvSv.
        /// </summary>
        private Label[] lamps = new Label[3];

        public event EventHandler<Meter_EventArgs> MeterEditEvent;

        public Meter(int addr, int channel)
        {
            m_Addr = addr;
            m_Channel = channel;
            Size = new Size(180, 130);
            BorderStyle = BorderStyle.FixedSingle;
            BackColor = Color.Black;
            Label ltitle = new Label();
            ltitle.Text = string.Format("ADDR:{0} Channel:{1}", addr, channel);
            ltitle.ForeColor = Color.White;
            ltitle.SetBounds(4, 4, 170, 16);
            lpv.Font = new Font("Arial", 18F, FontStyle.Bold);
            lpv.ForeColor = Color.Red;
            lpv.TextAlign = ContentAlignment.MiddleRight;
            lpv.SetBounds(4, 22, 170, 34);
            lsv.Font = new Font("Arial", 12F, FontStyle.Bold);
            lsv.ForeColor = Color.Lime;
            lsv.TextAlign = ContentAlignment.MiddleRight;
            lsv.SetBounds(4, 58, 170, 22);
            Controls.AddRange(new Control[] { ltitle, lpv, lsv });
            string[] names = { "AL1", "AL2", "OUT" };
            for (int i = 0; i < 3; i++)
            {
                lamps[i] = new Label();
                lamps[i].Text = names[i];
                lamps[i].TextAlign = ContentAlignment.MiddleCenter;
                // 40 px steps place the lamps at x 4, 44 and 84, leaving room for the Set button
                // at 128.
                lamps[i].SetBounds(4 + i * 40, 100, 36, 18);
                Controls.Add(lamps[i]);
            }
            Button bedit = new Button();
            bedit.Text = "Set";
            bedit.BackColor = SystemColors.Control;
            bedit.SetBounds(128, 98, 46, 22);
            bedit.Click += (s, e) =>
            {
                // With no subscriber, a click does nothing.
                if (MeterEditEvent != null)
                {
                    MeterEditEvent(this, new Meter_EventArgs() { m_Addr = m_Addr, m_Channel = m_Channel });
                }
            };
            Controls.Add(bedit);
            // The panel starts with "-" as PV, an SV label with no value, and every lamp off.
            SetPvSv("-", "", false, false, false);
        }

        /// <summary>
        /// Shows the values; may be called from a worker thread.
        /// </summary>
        public void SetPvSv(string pv, string sv, bool alm1, bool alm2, bool mout)
        {
            if (InvokeRequired)
            {
                // BeginInvoke only posts the call and returns at once; the labels change later on
                // the UI thread, in posting order.
                BeginInvoke(new Action(() => SetPvSv(pv, sv, alm1, alm2, mout)));
                return;
            }
            lpv.Text = pv;
            lsv.Text = "SV " + sv;
            bool[] on = { alm1, alm2, mout };
            for (int i = 0; i < 3; i++)
            {
                // A lamp is red when its flag is set and dim grey otherwise.
                lamps[i].BackColor = on[i] ? Color.Red : Color.DimGray;
            }
        }
    }
}
