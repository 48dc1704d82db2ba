using System.Windows.Forms;

namespace RenreZa
{
    // Placeholder: filled by its own issue.
    public class FLog : Form
    {
        public FLog()
        {
            Name = "FLog";
            Text = "Log Record";
        }
    }
}
