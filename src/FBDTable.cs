using System.Windows.Forms;

namespace RenreZa
{
    // Placeholder: filled by its own issue.
    public class FBDTable : Form
    {
        public FBDTable()
        {
            Name = "FBDTable";
            Text = "Historical Data Reports";
        }
    }
}
