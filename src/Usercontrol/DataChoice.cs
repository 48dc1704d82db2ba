/*
 * Builds a left-docked panel of search inputs and turns them into a record query. The constructor
 * reads the configured MeterId to preselect the meter type. It also loads MeterList.xml once,
 * keeping one CMeterxy per row in meters at the same index as its entry in listmeter, with every
 * entry checked. Search checks the range with Range, gathers the meters whose entries are checked,
 * and passes the dates, those meters and the chosen type to searchdate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using RenreZa.app;

namespace RenreZa.Usercontrol
{
    /// <summary>
    /// 查询条件: from and to, the meter type and the meters (MeterList.xml) of a search in the
    /// record databases; shared by the data report and data curve screens
    /// </summary>
    class DataChoice : UserControl
    {
        /// <summary>
        /// The default range covers today, from midnight to 23:59:59.
        /// </summary>
        public DateTimePicker dtfrom = datepicker(DateTime.Today);
        public DateTimePicker dtto = datepicker(DateTime.Today.AddDays(1).AddSeconds(-1));
        public ComboBox combotype = new ComboBox();
        public CheckedListBox listmeter = new CheckedListBox();
        public Button bsearch = new Button();
        private List<CMeterxy> meters = new List<CMeterxy>();

        public DataChoice()
        {
            Label lfrom = new Label() { Text = "From:" };
            lfrom.SetBounds(10, 10, 200, 18);
            dtfrom.SetBounds(10, 30, 200, 23);
            Label lto = new Label() { Text = "To:" };
            lto.SetBounds(10, 60, 200, 18);
            dtto.SetBounds(10, 80, 200, 23);
            Label ltype = new Label() { Text = "Meter Type:" };
            ltype.SetBounds(10, 110, 200, 18);
            combotype.DropDownStyle = ComboBoxStyle.DropDownList;
            combotype.SetBounds(10, 130, 200, 23);
            // If no METERID value equals this number, no type is preselected.
            int meterid = Convert.ToInt32(new Cxml().getvlu("MeterId"));
            foreach (METERID id in Enum.GetValues(typeof(METERID)))
            {
                combotype.Items.Add(id);
                if ((int)id == meterid) { combotype.SelectedItem = id; }
            }
            bsearch.Text = "Search";
            bsearch.SetBounds(10, 162, 200, 26);
            Label lmeter = new Label() { Text = "Meters:" };
            lmeter.SetBounds(10, 196, 200, 18);
            listmeter.CheckOnClick = true;
            listmeter.SetBounds(10, 216, 200, 250);
            listmeter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            // Columns are read by position: 0 the address, 1 the channel, 2 shown in parentheses,
            // so a row 1, 0, ℃ lists as "1:0(℃)".
            foreach (DataRow dr in Cxml.Xml2Dt("MeterList.xml").Rows)
            {
                // meters and listmeter items are added in the same order; Search relies on this to
                // map a checked index back to its meter.
                meters.Add(new CMeterxy() { Addr = Convert.ToInt32(dr[0]), Channel = Convert.ToInt32(dr[1]) });
                listmeter.Items.Add(string.Format("{0}:{1}({2})", dr[0], dr[1], dr[2]), true);
            }
            Controls.AddRange(new Control[] { lfrom, dtfrom, lto, dtto, ltype, combotype, bsearch, lmeter, listmeter });
            Dock = DockStyle.Left;
            Width = 220;
        }

        /// <summary>
        /// The recorded rows of the checked meters and the chosen type in the range, or null
        /// when the range is refused.
        /// </summary>
        public DataTable Search(Cdata data)
        {
            string date1, date2;
            if (!Range(dtfrom, dtto, out date1, out date2)) { return null; }
            List<CMeterxy> addlist = new List<CMeterxy>();
            // With nothing checked, an empty list is passed on.
            foreach (int i in listmeter.CheckedIndices)
            {
                addlist.Add(meters[i]);
            }
            // SelectedItem holds a boxed METERID, so it is unboxed first and then converted to its
            // number.
            return data.searchdate(date1, date2, addlist, (int)(METERID)combotype.SelectedItem);
        }

        public static DateTimePicker datepicker(DateTime value)
        {
            DateTimePicker dtp = new DateTimePicker();
            dtp.Format = DateTimePickerFormat.Custom;
            // This format shows seconds, so any stored time can be picked exactly.
            dtp.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            dtp.Value = value;
            return dtp;
        }

        // 时间范围: the two dates as the databases store them; a from after the to is refused
        public static bool Range(DateTimePicker from, DateTimePicker to, out string date1, out string date2)
        {
            // The invariant culture keeps ASCII digits and the fixed separators whatever the
            // user's locale is.
            date1 = from.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            date2 = to.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            // Equal times are accepted; only a from strictly later than the to is refused, after
            // an error box (type 2). The out strings are set even when the range is refused.
            if (from.Value > to.Value)
            {
                CMessageBox.ShowMsg("The start time cannot be later than the end time.", 2);
                return false;
            }
            return true;
        }
    }
}
