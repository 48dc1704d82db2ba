using System.Windows.Forms;

namespace RenreZa
{
    // Placeholder: filled by its own issue.
    public class FMeterselect : Form
    {
        public FMeterselect()
        {
            Name = "FMeterselect";
            Text = "Select The Meter Type";
        }
    }
}
