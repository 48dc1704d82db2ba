/*
 * Backs up the data folder into a zip and restores a zip into bakout. Backup and Restore do the
 * file work, and PickAndRestore adds the file dialog and the error message. RestoreOnShown hooks
 * PickAndRestore into a recovery screen, which closes when nothing was restored. The form itself
 * only asks for a backup file name.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using RenreZa.app;

namespace RenreZa
{
    /// <summary>
    /// 数据备份: the nine record databases of data/ into one zip file
    /// </summary>
    public class Fbakdata : Form
    {
        private Label label1;
        private Button button1;
        private Button button2;
        private SaveFileDialog saveFileDialog1;

        public Fbakdata()
        {
            InitializeComponent();
        }

        //备份到zip文件 (entries at its top level)
        internal static void Backup(string zipfile)
        {
            new Czipfile().CreateZip("data", zipfile);
        }

        //恢复备份到bakout; true when it then holds all nine databases
        internal static bool Restore(string zipfile)
        {
            // Files of an earlier restore must not complete a backup that lacks them.
            if (Directory.Exists("bakout"))
                foreach (string f in Directory.GetFiles("bakout"))
                    CMFile.delfile(f);
            try
            {
                // A damaged or non-zip file is not reported here. The check that follows decides
                // success by what was extracted.
                UnZipClass.UnZip(zipfile, "bakout" + Path.DirectorySeparatorChar);
            }
            catch (ZipException)
            {
            }
            return CMFile.OutFileExists();
        }

        //恢复屏幕: once shown, the user picks the backup; the screen closes when none is restored
        internal static void RestoreOnShown(Form recovery)
        {
            recovery.Shown += delegate
            {
                if (!PickAndRestore())
                    recovery.Close();
            };
        }

        //选择备份文件并恢复
        internal static bool PickAndRestore()
        {
            OpenFileDialog od = new OpenFileDialog();
            od.Filter = "Backup file (*.zip)|*.zip";
            od.Title = "Open Backup";
            if (od.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            if (Restore(od.FileName))
            {
                return true;
            }
            CMessageBox.ShowMsg("The file is not a complete backup.", 2);
            return false;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The default name carries the time down to the minute, so two backups made in the
            // same minute suggest the same name.
            saveFileDialog1.FileName = "bak" + DateTime.Now.ToString("yyyyMMddHHmm") + ".zip";
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                Backup(saveFileDialog1.FileName);
            }
            catch (Exception err)
            {
                CMessageBox.ShowMsg(err.Message, 2);
                return;
            }
            CMessageBox.ShowMsg("Complete.", 1);
            // Setting DialogResult closes a modal dialog only after a successful backup. On an
            // error, the form stays open for another try.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.saveFileDialog1 = new SaveFileDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(300, 40);
            this.label1.Text = "All recorded data and logs will be saved into one backup file (.zip).";
            // 
            // button1
            // 
            this.button1.Location = new Point(130, 75);
            this.button1.Name = "button1";
            this.button1.Size = new Size(90, 23);
            this.button1.Text = "Backup...";
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new Point(230, 75);
            this.button2.Name = "button2";
            this.button2.Size = new Size(90, 23);
            this.button2.Text = "Cancel";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Backup file (*.zip)|*.zip";
            this.saveFileDialog1.Title = "Database Backup";
            // 
            // Fbakdata
            // 
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new Size(340, 115);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Fbakdata";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Database Backup";
            this.ResumeLayout(false);
        }
    }
}
