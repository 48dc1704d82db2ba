using System.Windows.Forms;

namespace RenreZa
{
    // Placeholder: filled by its own issue.
    public class Fconfig : Form
    {
        public Fconfig()
        {
            Name = "Fconfig";
            Text = "Software Settings";
        }
    }
}
