using System.Windows.Forms;

namespace RenreZa
{
    // Placeholder: filled by its own issue.
    public class FDChart : Form
    {
        public FDChart()
        {
            Name = "FDChart";
            Text = "Data Curve";
        }
    }
}
