using System.Windows.Forms;

namespace RenreZa
{
    // Placeholder: filled by its own issue.
    public class FBDChart : Form
    {
        public FBDChart()
        {
            Name = "FBDChart";
            Text = "Historical Data Curve";
        }
    }
}
