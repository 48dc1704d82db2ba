using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RenreZa.app;
using RenreZa.Usercontrol;

namespace RenreZa
{
    /// <summary>
    /// 数据曲线: the recorded readings of the chosen meters, type and range as one curve per
    /// meter. A recovery screen derives from it with the folder of the restored databases.
    /// </summary>
    class FDChart : Form
    {
        protected Cdata mydata;
        protected DataChoice dataChoice1;
        protected CurveChart curveChart1;

        public FDChart() : this("data")
        {
        }

        /// <param name="folder">the folder of the record databases (record0..7.mdb)</param>
        public FDChart(string folder)
        {
            mydata = new Cdata(folder);
            InitializeComponent();
        }

        private void bsearch_Click(object sender, EventArgs e)
        {
            DataTable dt = dataChoice1.Search(mydata);
            if (dt == null) { return; }
            curveChart1.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                curveChart1.AddPoint(string.Format("{0}:{1}", dr["addr"], dr["channel"]), Convert.ToDateTime(dr["pvdate"]), dr["pv"].ToString());
            }
        }

        private void InitializeComponent()
        {
            this.dataChoice1 = new DataChoice();
            this.curveChart1 = new CurveChart();
            // 
            // dataChoice1
            // 
            this.dataChoice1.bsearch.Click += new EventHandler(this.bsearch_Click);
            // 
            // curveChart1
            // 
            this.curveChart1.Dock = DockStyle.Fill;
            this.curveChart1.Name = "curveChart1";
            // 
            // FDChart
            // 
            this.ClientSize = new Size(800, 500);
            this.Controls.Add(this.curveChart1);
            this.Controls.Add(this.dataChoice1);
            this.Name = "FDChart";
            this.Text = "Data Curve";
        }
    }
}
