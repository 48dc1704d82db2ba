using System.Windows.Forms;

namespace RenreZa
{
    // Placeholder: filled by its own issue.
    public class FProject : Form
    {
        public FProject(int meterId)
        {
            Name = "FProject";
            Text = "Setup program";
        }
    }
}
