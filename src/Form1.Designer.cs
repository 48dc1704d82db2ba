namespace RenreZa
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.Monitoring_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Meter_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TableList_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Chart_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Historical_dataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Data_reportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Data_chart_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Data_log_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Settings_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectMeter_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolProg = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.Comm_settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Soft_Settings_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Datas_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Data_bak_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Data_sys_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.backrep_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Back_data_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BackLog_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpeMe_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.About_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitA_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tLable1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tLable2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tLable3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tdemo = new System.Windows.Forms.ToolStripStatusLabel();
            this.progress1 = new System.Windows.Forms.ToolStripProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton14 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton13 = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Monitoring_ToolStripMenuItem,
            this.Historical_dataToolStripMenuItem,
            this.Settings_ToolStripMenuItem,
            this.Datas_ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.HelpeMe_ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(862, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemAdded += new System.Windows.Forms.ToolStripItemEventHandler(this.menuStrip1_ItemAdded);
            // 
            // Monitoring_ToolStripMenuItem
            // 
            this.Monitoring_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Meter_ToolStripMenuItem,
            this.TableList_ToolStripMenuItem,
            this.Chart_ToolStripMenuItem});
            this.Monitoring_ToolStripMenuItem.Name = "Monitoring_ToolStripMenuItem";
            this.Monitoring_ToolStripMenuItem.Size = new System.Drawing.Size(107, 20);
            this.Monitoring_ToolStripMenuItem.Text = "Display Mode(&M)";
            // 
            // Meter_ToolStripMenuItem
            // 
            this.Meter_ToolStripMenuItem.Image = global::RenreZa.Properties.Resources._00177;
            this.Meter_ToolStripMenuItem.Name = "Meter_ToolStripMenuItem";
            this.Meter_ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.Meter_ToolStripMenuItem.Text = "Virtual Panel";
            this.Meter_ToolStripMenuItem.Click += new System.EventHandler(this.Meter_ToolStripMenuItem_Click);
            // 
            // TableList_ToolStripMenuItem
            // 
            this.TableList_ToolStripMenuItem.Image = global::RenreZa.Properties.Resources._00545;
            this.TableList_ToolStripMenuItem.Name = "TableList_ToolStripMenuItem";
            this.TableList_ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.TableList_ToolStripMenuItem.Text = "Display Tabular";
            this.TableList_ToolStripMenuItem.Click += new System.EventHandler(this.TableList_ToolStripMenuItem_Click);
            // 
            // Chart_ToolStripMenuItem
            // 
            this.Chart_ToolStripMenuItem.Image = global::RenreZa.Properties.Resources._00418;
            this.Chart_ToolStripMenuItem.Name = "Chart_ToolStripMenuItem";
            this.Chart_ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.Chart_ToolStripMenuItem.Text = "Real Time Curves";
            this.Chart_ToolStripMenuItem.Click += new System.EventHandler(this.Chart_ToolStripMenuItem_Click);
            // 
            // Historical_dataToolStripMenuItem
            // 
            this.Historical_dataToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Data_reportToolStripMenuItem,
            this.Data_chart_ToolStripMenuItem,
            this.Data_log_ToolStripMenuItem});
            this.Historical_dataToolStripMenuItem.Name = "Historical_dataToolStripMenuItem";
            this.Historical_dataToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.Historical_dataToolStripMenuItem.Text = "Data(&R)";
            // 
            // Data_reportToolStripMenuItem
            // 
            this.Data_reportToolStripMenuItem.Image = global::RenreZa.Properties.Resources._00566;
            this.Data_reportToolStripMenuItem.Name = "Data_reportToolStripMenuItem";
            this.Data_reportToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.Data_reportToolStripMenuItem.Text = "Data Reports";
            this.Data_reportToolStripMenuItem.Click += new System.EventHandler(this.Data_reportToolStripMenuItem_Click);
            // 
            // Data_chart_ToolStripMenuItem
            // 
            this.Data_chart_ToolStripMenuItem.Image = global::RenreZa.Properties.Resources._00420;
            this.Data_chart_ToolStripMenuItem.Name = "Data_chart_ToolStripMenuItem";
            this.Data_chart_ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.Data_chart_ToolStripMenuItem.Text = "Data Curve";
            this.Data_chart_ToolStripMenuItem.Click += new System.EventHandler(this.Data_chart_ToolStripMenuItem_Click);
            // 
            // Data_log_ToolStripMenuItem
            // 
            this.Data_log_ToolStripMenuItem.Name = "Data_log_ToolStripMenuItem";
            this.Data_log_ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.Data_log_ToolStripMenuItem.Text = "Log Record";
            this.Data_log_ToolStripMenuItem.Click += new System.EventHandler(this.Data_log_ToolStripMenuItem_Click);
            // 
            // Settings_ToolStripMenuItem
            // 
            this.Settings_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SelectMeter_ToolStripMenuItem,
            this.toolProg,
            this.toolStripSeparator2,
            this.Comm_settingToolStripMenuItem,
            this.Soft_Settings_ToolStripMenuItem});
            this.Settings_ToolStripMenuItem.Name = "Settings_ToolStripMenuItem";
            this.Settings_ToolStripMenuItem.Size = new System.Drawing.Size(83, 20);
            this.Settings_ToolStripMenuItem.Text = "Settings(&S)";
            // 
            // SelectMeter_ToolStripMenuItem
            // 
            this.SelectMeter_ToolStripMenuItem.Image = global::RenreZa.Properties.Resources._07431;
            this.SelectMeter_ToolStripMenuItem.Name = "SelectMeter_ToolStripMenuItem";
            this.SelectMeter_ToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.SelectMeter_ToolStripMenuItem.Text = "Select The Meter Type";
            this.SelectMeter_ToolStripMenuItem.Click += new System.EventHandler(this.SelectMeter_ToolStripMenuItem_Click);
            // 
            // toolProg
            // 
            this.toolProg.Image = global::RenreZa.Properties.Resources._00178;
            this.toolProg.Name = "toolProg";
            this.toolProg.Size = new System.Drawing.Size(238, 22);
            this.toolProg.Text = "Setup program";
            this.toolProg.Click += new System.EventHandler(this.toolProg_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(235, 6);
            // 
            // Comm_settingToolStripMenuItem
            // 
            this.Comm_settingToolStripMenuItem.Image = global::RenreZa.Properties.Resources._01894;
            this.Comm_settingToolStripMenuItem.Name = "Comm_settingToolStripMenuItem";
            this.Comm_settingToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.Comm_settingToolStripMenuItem.Text = "Communications Port Settings";
            this.Comm_settingToolStripMenuItem.Click += new System.EventHandler(this.Comm_settingToolStripMenuItem_Click);
            // 
            // Soft_Settings_ToolStripMenuItem
            // 
            this.Soft_Settings_ToolStripMenuItem.Image = global::RenreZa.Properties.Resources._04266;
            this.Soft_Settings_ToolStripMenuItem.Name = "Soft_Settings_ToolStripMenuItem";
            this.Soft_Settings_ToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
            this.Soft_Settings_ToolStripMenuItem.Text = "Software Settings";
            this.Soft_Settings_ToolStripMenuItem.Click += new System.EventHandler(this.Soft_Settings_ToolStripMenuItem_Click);
            // 
            // Datas_ToolStripMenuItem
            // 
            this.Datas_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Data_bak_ToolStripMenuItem,
            this.Data_sys_ToolStripMenuItem});
            this.Datas_ToolStripMenuItem.Name = "Datas_ToolStripMenuItem";
            this.Datas_ToolStripMenuItem.Size = new System.Drawing.Size(71, 20);
            this.Datas_ToolStripMenuItem.Text = "Backup(&D)";
            // 
            // Data_bak_ToolStripMenuItem
            // 
            this.Data_bak_ToolStripMenuItem.Image = global::RenreZa.Properties.Resources._02648;
            this.Data_bak_ToolStripMenuItem.Name = "Data_bak_ToolStripMenuItem";
            this.Data_bak_ToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.Data_bak_ToolStripMenuItem.Text = "Database Backup ";
            this.Data_bak_ToolStripMenuItem.Click += new System.EventHandler(this.Data_bak_ToolStripMenuItem_Click);
            // 
            // Data_sys_ToolStripMenuItem
            // 
            this.Data_sys_ToolStripMenuItem.Image = global::RenreZa.Properties.Resources._03850;
            this.Data_sys_ToolStripMenuItem.Name = "Data_sys_ToolStripMenuItem";
            this.Data_sys_ToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.Data_sys_ToolStripMenuItem.Text = "Database Maintenance";
            this.Data_sys_ToolStripMenuItem.Click += new System.EventHandler(this.Data_sys_ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backrep_ToolStripMenuItem,
            this.Back_data_ToolStripMenuItem,
            this.BackLog_ToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(83, 20);
            this.toolStripMenuItem1.Text = "Recovery(C)";
            // 
            // backrep_ToolStripMenuItem
            // 
            this.backrep_ToolStripMenuItem.Image = global::RenreZa.Properties.Resources._02649;
            this.backrep_ToolStripMenuItem.Name = "backrep_ToolStripMenuItem";
            this.backrep_ToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.backrep_ToolStripMenuItem.Text = "Historical Data Reports";
            this.backrep_ToolStripMenuItem.Click += new System.EventHandler(this.backrep_ToolStripMenuItem_Click);
            // 
            // Back_data_ToolStripMenuItem
            // 
            this.Back_data_ToolStripMenuItem.Image = global::RenreZa.Properties.Resources._03823;
            this.Back_data_ToolStripMenuItem.Name = "Back_data_ToolStripMenuItem";
            this.Back_data_ToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.Back_data_ToolStripMenuItem.Text = "Historical Data Curve";
            this.Back_data_ToolStripMenuItem.Click += new System.EventHandler(this.Back_data_ToolStripMenuItem_Click);
            // 
            // BackLog_ToolStripMenuItem
            // 
            this.BackLog_ToolStripMenuItem.Name = "BackLog_ToolStripMenuItem";
            this.BackLog_ToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.BackLog_ToolStripMenuItem.Text = "Historical Log Record";
            this.BackLog_ToolStripMenuItem.Click += new System.EventHandler(this.BackLog_ToolStripMenuItem_Click);
            // 
            // HelpeMe_ToolStripMenuItem
            // 
            this.HelpeMe_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.About_ToolStripMenuItem,
            this.ExitA_ToolStripMenuItem});
            this.HelpeMe_ToolStripMenuItem.Name = "HelpeMe_ToolStripMenuItem";
            this.HelpeMe_ToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.HelpeMe_ToolStripMenuItem.Text = "Help(&H)";
            // 
            // About_ToolStripMenuItem
            // 
            this.About_ToolStripMenuItem.Name = "About_ToolStripMenuItem";
            this.About_ToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.About_ToolStripMenuItem.Text = "About Meter Communications";
            this.About_ToolStripMenuItem.Click += new System.EventHandler(this.About_ToolStripMenuItem_Click);
            // 
            // ExitA_ToolStripMenuItem
            // 
            this.ExitA_ToolStripMenuItem.Image = global::RenreZa.Properties.Resources._09524;
            this.ExitA_ToolStripMenuItem.Name = "ExitA_ToolStripMenuItem";
            this.ExitA_ToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.ExitA_ToolStripMenuItem.Text = "Close";
            this.ExitA_ToolStripMenuItem.Click += new System.EventHandler(this.ExitA_ToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tLable1,
            this.tLable2,
            this.tLable3,
            this.toolStripStatusLabel1,
            this.tdemo,
            this.progress1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 554);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(862, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tLable1
            // 
            this.tLable1.AutoSize = false;
            this.tLable1.BackColor = System.Drawing.SystemColors.Control;
            this.tLable1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tLable1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.tLable1.Margin = new System.Windows.Forms.Padding(2, 3, 0, 2);
            this.tLable1.Name = "tLable1";
            this.tLable1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.tLable1.Size = new System.Drawing.Size(130, 17);
            this.tLable1.Text = "Monitor:Stop";
            this.tLable1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tLable2
            // 
            this.tLable2.AutoSize = false;
            this.tLable2.BackColor = System.Drawing.SystemColors.Control;
            this.tLable2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tLable2.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.tLable2.Name = "tLable2";
            this.tLable2.Size = new System.Drawing.Size(130, 17);
            this.tLable2.Text = "Record:Stop";
            this.tLable2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tLable2.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            // 
            // tLable3
            // 
            this.tLable3.BackColor = System.Drawing.SystemColors.Control;
            this.tLable3.Image = global::RenreZa.Properties.Resources._00608;
            this.tLable3.Name = "tLable3";
            this.tLable3.Size = new System.Drawing.Size(16, 17);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(451, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = " ";
            // 
            // tdemo
            // 
            this.tdemo.BackColor = System.Drawing.SystemColors.Control;
            this.tdemo.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tdemo.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.tdemo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tdemo.Margin = new System.Windows.Forms.Padding(0, 3, 25, 2);
            this.tdemo.Name = "tdemo";
            this.tdemo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tdemo.Size = new System.Drawing.Size(93, 17);
            this.tdemo.Text = "Trial Version ";
            this.tdemo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // progress1
            // 
            this.progress1.Name = "progress1";
            this.progress1.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.progress1.Size = new System.Drawing.Size(160, 16);
            this.progress1.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 60000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(144, 153, 174);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton4,
            this.toolStripButton5,
            this.toolStripSeparator1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripComboBox1,
            this.toolStripSeparator4,
            this.toolStripButton6,
            this.toolStripButton7,
            this.toolStripSeparator3,
            this.toolStripButton8,
            this.toolStripButton14,
            this.toolStripButton9,
            this.toolStripButton13});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(862, 39);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::RenreZa.Properties.Resources.toolmeter;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.toolStripButton1.Size = new System.Drawing.Size(46, 36);
            this.toolStripButton1.Text = "Virtual Panel";
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton1.Click += new System.EventHandler(this.Meter_ToolStripMenuItem_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = global::RenreZa.Properties.Resources.application_view_icons;
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.toolStripButton4.Size = new System.Drawing.Size(46, 36);
            this.toolStripButton4.Text = "Display Tabular";
            this.toolStripButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton4.Click += new System.EventHandler(this.TableList_ToolStripMenuItem_Click);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.Image = global::RenreZa.Properties.Resources.toolwav;
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.toolStripButton5.Size = new System.Drawing.Size(46, 36);
            this.toolStripButton5.Text = "Real Time Curves";
            this.toolStripButton5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton5.Click += new System.EventHandler(this.Chart_ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = global::RenreZa.Properties.Resources.GroupPlay;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.toolStripButton2.Size = new System.Drawing.Size(46, 36);
            this.toolStripButton2.Text = "Start Monitoring";
            this.toolStripButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Enabled = false;
            this.toolStripButton3.Image = global::RenreZa.Properties.Resources.FrameSaveCurrentAs;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.toolStripButton3.Size = new System.Drawing.Size(46, 36);
            this.toolStripButton3.Text = "Start Recording";
            this.toolStripButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.Size = new System.Drawing.Size(80, 39);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton6.Image = global::RenreZa.Properties.Resources.report_magnify;
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.toolStripButton6.Size = new System.Drawing.Size(46, 36);
            this.toolStripButton6.Text = "Data Reports";
            this.toolStripButton6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton6.Click += new System.EventHandler(this.Data_reportToolStripMenuItem_Click);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton7.Image = global::RenreZa.Properties.Resources.ChartTrendline;
            this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.toolStripButton7.Size = new System.Drawing.Size(46, 36);
            this.toolStripButton7.Text = "Data Curve";
            this.toolStripButton7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton7.Click += new System.EventHandler(this.Data_chart_ToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 39);
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton8.Image = global::RenreZa.Properties.Resources.toolselect;
            this.toolStripButton8.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.toolStripButton8.Size = new System.Drawing.Size(46, 36);
            this.toolStripButton8.Text = "Select The Meter Type";
            this.toolStripButton8.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton8.Click += new System.EventHandler(this.SelectMeter_ToolStripMenuItem_Click);
            // 
            // toolStripButton14
            // 
            this.toolStripButton14.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton14.Image = global::RenreZa.Properties.Resources.toolsearch;
            this.toolStripButton14.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton14.Name = "toolStripButton14";
            this.toolStripButton14.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton14.Text = "Communications Port Settings";
            this.toolStripButton14.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton14.Click += new System.EventHandler(this.Comm_settingToolStripMenuItem_Click);
            // 
            // toolStripButton9
            // 
            this.toolStripButton9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton9.Image = global::RenreZa.Properties.Resources.toolset;
            this.toolStripButton9.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton9.Name = "toolStripButton9";
            this.toolStripButton9.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.toolStripButton9.Size = new System.Drawing.Size(46, 36);
            this.toolStripButton9.Text = "Software Settings";
            this.toolStripButton9.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton9.Click += new System.EventHandler(this.Soft_Settings_ToolStripMenuItem_Click);
            // 
            // toolStripButton13
            // 
            this.toolStripButton13.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton13.Image = global::RenreZa.Properties.Resources.OutlineViewClose;
            this.toolStripButton13.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton13.Name = "toolStripButton13";
            this.toolStripButton13.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton13.Text = "Exit System";
            this.toolStripButton13.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButton13.Click += new System.EventHandler(this.ExitA_ToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(144, 153, 174);
            this.ClientSize = new System.Drawing.Size(862, 576);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "Northbridge Temperature Meter Communications software(FOR MODBUS)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem Monitoring_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Meter_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TableList_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Chart_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Historical_dataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Settings_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Datas_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HelpeMe_ToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tLable1;
        private System.Windows.Forms.ToolStripMenuItem ExitA_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SelectMeter_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem Comm_settingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Soft_Settings_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Data_reportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Data_chart_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Data_log_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Data_bak_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Data_sys_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem About_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel tLable2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem backrep_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Back_data_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel tLable3;
        private System.Windows.Forms.ToolStripMenuItem BackLog_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel tdemo;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        private System.Windows.Forms.ToolStripButton toolStripButton14;
        private System.Windows.Forms.ToolStripButton toolStripButton9;
        private System.Windows.Forms.ToolStripButton toolStripButton13;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar progress1;
        private System.Windows.Forms.ToolStripMenuItem toolProg;
    }
}
