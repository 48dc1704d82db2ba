using System.Windows.Forms;

namespace RenreZa
{
    // Placeholder: filled by its own issue.
    public class FShow_Grid : Form
    {
        public FShow_Grid()
        {
            Name = "FShow_Grid";
            Text = "Display Tabular";
        }

        public void addview(int addr, int channel, string mesg) { }
    }
}
