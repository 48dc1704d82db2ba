/*
 * A small fixed dialog built entirely in the constructor. It shows the assembly's name and
 * version, read by reflection, and an OK button that closes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RenreZa
{
    /// <summary>
    /// 关于: the program's name and version
    /// </summary>
    public class Fabout : Form
    {
        public Fabout()
        {
            System.Reflection.AssemblyName an = typeof(Fabout).Assembly.GetName();
            Label lname = new Label();
            lname.Text = an.Name;
            lname.Font = new Font("Arial", 14F, FontStyle.Bold);
            lname.SetBounds(20, 20, 260, 30);
            Label lversion = new Label();
            // The text shows the numbered parts of the assembly version as Version.ToString
            // formats them.
            lversion.Text = "Version " + an.Version;
            lversion.SetBounds(20, 60, 260, 20);
            Button bok = new Button();
            bok.Text = "OK";
            bok.DialogResult = DialogResult.OK;
            bok.SetBounds(110, 100, 75, 23);
            Controls.AddRange(new Control[] { lname, lversion, bok });
            // AcceptButton lets Enter close the dialog, and the OK DialogResult ends ShowDialog
            // without a click handler.
            AcceptButton = bok;
            ClientSize = new Size(300, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "Fabout";
            Text = "About Meter Communications";
        }
    }
}
