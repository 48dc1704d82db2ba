using System.Windows.Forms;

namespace RenreZa
{
    // Placeholder: filled by its own issue.
    public class FDataClear : Form
    {
        public FDataClear()
        {
            Name = "FDataClear";
            Text = "Database Maintenance";
        }
    }
}
