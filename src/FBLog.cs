using System.Windows.Forms;

namespace RenreZa
{
    // Placeholder: filled by its own issue.
    public class FBLog : Form
    {
        public FBLog()
        {
            Name = "FBLog";
            Text = "Historical Log Record";
        }
    }
}
