using System.Windows.Forms;

namespace RenreZa
{
    // Placeholder: filled by its own issue.
    public class Fcaption : Form
    {
        public Fcaption()
        {
            Name = "Fcaption";
            Text = "Communications Port Settings";
        }
    }
}
