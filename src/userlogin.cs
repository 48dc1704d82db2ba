/*
 * Runs the start-up checks behind a login window, then lets the user log on or change a password.
 * The constructor first checks a USB dongle. If that fails, it falls back to a trial limited by a
 * date and a run count. It then loads inf.xml and asks Cdata to check nine database instances,
 * reporting each step through Splash's static Status and MessBox fields. A fatal step sets
 * Splash.errors and returns early, so only a full pass reaches Splash.Close. Low-disk warnings are
 * gathered in Userstr, and the two tabs call Cdata.CheckUserPass and Cdata.EditUserPass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Management ;
using System.Xml;
using RenreZa.app;
using System.Data;

namespace RenreZa
{
    public class userlogin : Form
    {
        XmlDocument XmlConfig=null;
        /// <summary>
        /// Trial run limit checked in demoSoft: the run that brings the stored counter to 4377
        /// still passes, leaving 0 runs, and the next run is refused.
        /// </summary>
        int Maxtimes = 4377;
        string Maxdate = "2014-10-10";
        string NTCode = "YOUR_DONGLE_CODE";
        string NTpassword="YOUR_DONGLE_PASSWORD";
        byte[] datacrc = new byte[] { 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// Created only after inf.xml loads, and both button handlers call it.
        /// </summary>
        Cdata mydata = null;

        private IContainer components;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private Button button1;
        private TextBox textuserpwd;
        private Label label2;
        private Label label1;
        private ComboBox combouser;
        private TabPage tabPage2;
        private Button button2;
        private TextBox textBox3;
        private Label label5;
        private TextBox textBox2;
        private Label label3;
        private Label label4;
        private ComboBox comboBox2;
        private ImageList imageList1;

        public userlogin()
        {
            InitializeComponent();
            Userstr = new List<string>();
            // Both combo boxes are filled with the single item "admin" in InitializeComponent, so
            // index 0 can only be set after that call.
            comboBox2.SelectedIndex = this.combouser.SelectedIndex = 0;
            // The && short-circuits, so demoSoft, its counter update and Cinf.isDemo run only when
            // UsbDog reports a failure. Start-up is aborted here only when the dongle fails and
            // the trial is also exhausted.
            if (this.UsbDog() && this.demoSoft())
            {
                Splash.errors = true;
                return;
            }
            Splash.MessBox = -1;
            Splash.Status = "Checking files for transfer.";
            XmlConfig = new XmlDocument();
            try
            {
                XmlConfig.Load("inf.xml");
                mydata = new Cdata();
            }
            catch
            {
                Splash.MessBox = 2;
                Splash.Status = "Cannot find the configuration file, please reinstall the software.";
                Splash.errors = true;
                return;
            }
            Splash.MessBox = -1;
            Splash.Status = "Connecting to data source.";
            List<int> list = new List<int>();
            try
            {
                // Passes 0 to 7 check instances "0" to "7" and the ninth pass checks "Cache",
                // pausing 10 ms before each pass.
                for (int w = 0; w < 9; w++)
                {
                    System.Threading.Thread.Sleep(10);
                    if (w == 8)
                    {
                        Splash.MessBox = -1;
                        Splash.Status = "Log database instance detected...";
                        list.AddRange(mydata.Checkdb("Cache"));
                    }
                    else
                    {
                        Splash.MessBox = -1;
                        Splash.Status = "Data" + w.ToString() + "database instance detected...";
                        list.AddRange(mydata.Checkdb(w.ToString()));
                    }
                }
                Splash.MessBox = -1;
                Splash.Status = "finish.";

                foreach (int k in list)
                {
                    // A code below 91 names database k/10-1 and table k%10, so 23 gives
                    // Database1->Datatable3; any code of 91 or more is reported as the log table.
                    if (k < 91)
                    {
                        Splash.MessBox = 0;
                        Splash.Status = "[Database" +
 (k / 10 - 1).ToString() +
 "->Datatable" +
 (k % 10).ToString() +
 "]has insufficient disk space.";
                        Userstr.Add("[Database" + (k / 10 - 1).ToString() + "->Datatable" + (k % 10).ToString() + "]has insufficient disk space.");
                    }
                    else
                    {
                        Splash.MessBox = 0;
                        Splash.Status = "[Logdata->Logtable]has insufficient disk space.";
                        Userstr.Add("[Logdata->Logtable]has insufficient disk space.");
                    }
                }
            }
            catch (Exception e)
            {
                // An exception from any Checkdb call stops start-up and becomes the status
                // message.
                Splash.MessBox = 2;
                Splash.Status = e.Message;
                Splash.errors = true;
                return;
            }
            // Reached only when the config loaded and every database check ran without throwing.
            Splash.Close();
        }

        /// <summary>
        /// Low-disk messages, one per code returned by Checkdb. The constructor creates the list
        /// before any check, so it is not null after construction.
        /// </summary>
        public List<string> Userstr
        {
            get;
            set;
        }
        /// <summary>
        /// Returns true on any failure and false only when the dongle is found, accepts the
        /// password and its first four bytes match datacrc. Every exit path calls NTLogout.
        /// </summary>
        private bool UsbDog()
        {
            Splash.MessBox = -1;
            Splash.Status = "Checking the dongle...";
            byte[] buffer = new byte[0x4];
            int result = CUsbDog.NTFindFirst(this.NTCode);
            if (result != 0)
            {
                Splash.MessBox = 0;
                Splash.Status = "Can not find dongle,the software are only operable for a limited time.";
                CUsbDog.NTLogout();
                return true ;
            }
            result = CUsbDog.NTLogin(this.NTpassword);
            if (result != 0)
            {
                Splash.MessBox = 2;
                Splash.Status = "Dongle ERROR:#" + result.ToString();
                CUsbDog.NTLogout();
                return true;
            }
            result = CUsbDog.NTRead(0, 4, buffer);
            if (result != 0)
            {
                Splash.MessBox = 2;
                Splash.Status = "Dongle ERROR:E#" + result.ToString();
                CUsbDog.NTLogout();
                return true;
            }
            // Both arrays are turned into strings with the same encoding, so this compares the
            // four bytes read from offset 0.
            if (Encoding.Default.GetString(buffer) != Encoding.Default.GetString(this.datacrc))
            {
                Splash.MessBox = 2;
                Splash.Status = "The dongle is unrecognizable.";
                CUsbDog.NTLogout();
                return true ;
            }
            CUsbDog.NTLogout();
            return false;
        }
        

        /// <summary>
        /// Returns true when the trial has ended or the registry step throws, and false when this
        /// run may go on.
        /// </summary>
        private bool demoSoft()
        {
            Cinf.isDemo = true;
            // A date past Maxdate ends the trial before the registry is touched.
            if (DateTime.Now.Date > DateTime.Parse(this.Maxdate))
            {
                Splash.MessBox = 2;
                Splash.Status = "You have reached the maximum number of free trial calls.";
                return true;
            }
            try
            {
                CReg creg = new CReg();
                creg.IsRegeditExit();
                // counts is the stored count plus this run. It is written back only when within
                // the limit, so refused runs leave the counter unchanged.
                int counts = creg.GetRegistData() + 1;
                if ((this.Maxtimes - counts) < 0)
                {
                    Splash.MessBox = 2;
                    Splash.Status = "You have reached the maximum number of free trial calls.";
                    return true;
                }
                else
                {
                    creg.WTRegedit(counts);
                    Splash.MessBox = 0;
                    Splash.Status = string.Format("Free trial software can continue using the software for {0} Times", this.Maxtimes - counts);
                }
            }
            catch
            {
                Splash.MessBox = 2;
                Splash.Status = "An unknown error . please contact product support.";
                return true;
            }
            return false;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Only a completely empty box is rejected; text made of spaces is trimmed to empty and
            // passed on.
            if (textuserpwd.Text == "")
            {
                CMessageBox.ShowMsg("Blank passwords are not allowed,initial password is:admin", 2);
                return;
            }
            // Setting DialogResult to OK closes the form when it was shown with ShowDialog.
            if (mydata.CheckUserPass(combouser.Text, textuserpwd.Text.Trim()))
                this.DialogResult = DialogResult.OK;
            else
                CMessageBox.ShowMsg("Password is incorrect,initial password is:admin", 2);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (textBox2.Text == "" || textBox3.Text == "")
            {
                CMessageBox.ShowMsg("Blank passwords are not allowed.", 2);
                return;
            }
            // Passes the selected account plus the trimmed old and new passwords; both boxes are
            // cleared only on success.
            if (mydata.EditUserPass(comboBox2.Text, textBox2.Text.Trim(), textBox3.Text.Trim()))
            {
                CMessageBox.ShowMsg("Complete.",1);
                textBox2.Text = textBox3.Text = "";
            }
            else
                CMessageBox.ShowMsg("The old password is incorrect.", 2);
        }

        private void textuserpwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the password box runs the same path as the Logon button.
                button1_Click(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a login tab and a change-password tab, wires the three event handlers, and loads
        /// two tab icons from resources. The tabs use image indices 0 and 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(userlogin));
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.button1 = new Button();
            this.textuserpwd = new TextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.combouser = new ComboBox();
            this.tabPage2 = new TabPage();
            this.button2 = new Button();
            this.textBox3 = new TextBox();
            this.label5 = new Label();
            this.textBox2 = new TextBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.comboBox2 = new ComboBox();
            this.imageList1 = new ImageList(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(367, 176);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.button1);
            this.tabPage1.Controls.Add(this.textuserpwd);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.combouser);
            this.tabPage1.ImageIndex = 0;
            this.tabPage1.Location = new Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(359, 149);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "User Login";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new Point(127, 107);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Logon ";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // textuserpwd
            // 
            this.textuserpwd.Location = new Point(127, 65);
            this.textuserpwd.Name = "textuserpwd";
            this.textuserpwd.PasswordChar = '#';
            this.textuserpwd.Size = new Size(108, 21);
            this.textuserpwd.TabIndex = 1;
            this.textuserpwd.UseSystemPasswordChar = true;
            this.textuserpwd.KeyDown += new KeyEventHandler(this.textuserpwd_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(37, 68);
            this.label2.Name = "label2";
            this.label2.Size = new Size(59, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "Password:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(37, 29);
            this.label1.Name = "label1";
            this.label1.Size = new Size(83, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "User Account:";
            // 
            // combouser
            // 
            this.combouser.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combouser.FormattingEnabled = true;
            this.combouser.Items.AddRange(new object[] { "admin" });
            this.combouser.Location = new Point(127, 26);
            this.combouser.Name = "combouser";
            this.combouser.Size = new Size(108, 20);
            this.combouser.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.button2);
            this.tabPage2.Controls.Add(this.textBox3);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.textBox2);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.comboBox2);
            this.tabPage2.ImageIndex = 1;
            this.tabPage2.Location = new Point(4, 23);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(359, 149);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Change Password ";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Location = new Point(138, 122);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 8;
            this.button2.Text = "OK";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // textBox3
            // 
            this.textBox3.Location = new Point(138, 89);
            this.textBox3.Name = "textBox3";
            this.textBox3.PasswordChar = '#';
            this.textBox3.Size = new Size(108, 21);
            this.textBox3.TabIndex = 7;
            this.textBox3.UseSystemPasswordChar = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(50, 92);
            this.label5.Name = "label5";
            this.label5.Size = new Size(83, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "New Password:";
            // 
            // textBox2
            // 
            this.textBox2.Location = new Point(138, 55);
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '#';
            this.textBox2.Size = new Size(108, 21);
            this.textBox2.TabIndex = 7;
            this.textBox2.UseSystemPasswordChar = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(50, 58);
            this.label3.Name = "label3";
            this.label3.Size = new Size(83, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "Old Password:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(50, 19);
            this.label4.Name = "label4";
            this.label4.Size = new Size(83, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "User Account:";
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] { "admin" });
            this.comboBox2.Location = new Point(138, 16);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new Size(108, 20);
            this.comboBox2.TabIndex = 4;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "00505.ico");
            this.imageList1.Images.SetKeyName(1, "02248.ico");
            // 
            // userlogin
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(367, 176);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "userlogin";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "User Login";
            this.TopMost = true;
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
