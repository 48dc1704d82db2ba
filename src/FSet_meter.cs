using System.Windows.Forms;

namespace RenreZa
{
    // Placeholder: filled by its own issue.
    public class FSet_meter : Form
    {
        public FSet_meter(int addr, int channel)
        {
            Name = "FSet_meter";
            Text = "Meter Settings";
        }
    }
}
