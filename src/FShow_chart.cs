using System.Windows.Forms;

namespace RenreZa
{
    // Placeholder: filled by its own issue.
    public class FShow_chart : Form
    {
        public FShow_chart()
        {
            Name = "FShow_chart";
            Text = "Real Time Curves";
        }

        public void addview(int addr, int channel, string mesg) { }
    }
}
