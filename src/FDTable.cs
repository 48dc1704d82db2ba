using System.Windows.Forms;

namespace RenreZa
{
    // Placeholder: filled by its own issue.
    public class FDTable : Form
    {
        public FDTable()
        {
            Name = "FDTable";
            Text = "Data Reports";
        }
    }
}
