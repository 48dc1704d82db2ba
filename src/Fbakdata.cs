using System.Windows.Forms;

namespace RenreZa
{
    // Placeholder: filled by its own issue.
    public class Fbakdata : Form
    {
        public Fbakdata()
        {
            Name = "Fbakdata";
            Text = "Database Backup";
        }
    }
}
