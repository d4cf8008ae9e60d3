/*
 * Connects to a SQL Server instance, lists its databases, and lets the user back up, update or
 * drop the selected one. On load, saved settings fill the server fields, a Connect click is
 * simulated, and a stored default database name is applied. Every handler works through the static
 * DBConnect.DBConnection, and each selection in the database list switches that connection's
 * current database, so Backup, Update and Drop act on the database shown. Update can run Backup
 * first, then asks for confirmation before running the update script.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Data.SqlClient;
namespace Updater
{
    public class FrmMain : Form
    {
        Button BtnBackup;
        Button BtnUpdate;
        Label LblUpdateHint;
        ComboBox CmbDataBase;
        List<DataBase> lst = new List<DataBase>();
        GroupBox GrbDataBase;
        GroupBox GrbServer;
        Label LblPassword;
        Label LblUserName;
        Label LblServerName;
        TextBox TxtPassword;
        TextBox TxtUserName;
        CheckBox CheckBoxWin;
        ComboBox CmbServer;
        Button BtnConnect;
        Button BtnDropDatabase;
        private System.ComponentModel.IContainer components = null;

        public FrmMain()
        {
            InitializeComponent();
            // The window uses the icon of the running executable.
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                AppSetting.ReadSetting();
                this.CmbServer.SelectedIndex = AppSetting.SqlType;
                this.CmbServer.Text = AppSetting.ServerName;
                this.CheckBoxWin.Checked = !AppSetting.SqlAuth;
                this.TxtUserName.Text = AppSetting.UserName;
                this.TxtPassword.Text = AppSetting.Password;
                // PerformClick runs BtnConnect_Click synchronously, so the connection is open and
                // the database list is filled before the default name is applied below.
                this.BtnConnect.PerformClick();
                // DefDatabase is a file path whose whole text is taken as the database name.
                if (File.Exists(AppSetting.DefDatabase))
                {
                    this.CmbDataBase.Text = File.ReadAllText(AppSetting.DefDatabase);
                }
                // The connection is switched to the database shown.
                DBConnect.DBConnection.ChangeDatabase(this.CmbDataBase.Text);
            }
            catch (Exception ex)
            {
                // Catches failures from reading settings or switching the database; connection
                // errors are already caught and reported inside BtnConnect_Click.
                MessageBox.Show("يرجى ضبط إعدادات الإتصال" + Environment.NewLine + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void BtnBackup_Click(object sender, EventArgs e)
        {
            // Minutes and seconds are zeroed, so a backup taken at 14:37 is stamped with hour 14
            // in both the file name and the description.
            DateTime _time = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, 0, 0);
            try
            {
                SaveFileDialog _SaveDlg = new SaveFileDialog();
                _SaveDlg.Title = "نسخة إحتياطية قبل التحديث";
                _SaveDlg.Filter = "(Backup file)|*.bak";
                // The suggested name is the current database, a space, the hour stamp and ".bak".
                _SaveDlg.FileName = DBConnect.DBConnection.Database + " " + _time.ToString("yyyy-MM-dd-HH") + ".bak";
                if (_SaveDlg.ShowDialog() == DialogResult.OK)
                {
                    // The backup description records the server version, data source, database and
                    // hour stamp.
                    DBConnect.Backup(_SaveDlg.FileName, "نسخة إحتياطية قبل التحديث" + Environment.NewLine + "SQL Server Version " + DBConnect.DBConnection.ServerVersion + Environment.NewLine + "SQL Server " + DBConnect.DBConnection.DataSource + Environment.NewLine + "Database " + DBConnect.DBConnection.Database + Environment.NewLine + "Backup datetime " + _time.ToString("yyyy-MM-dd-HH"));
                    MessageBox.Show("تمت العملية بنجاح", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("حدث خطأ أثناء عمل النسخة الإحتياطية" + Environment.NewLine + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void BtnUpdate_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("هل تود عمل نسخة إحتياطية قبل التحديث ؟", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // The backup handler catches its own errors and returns normally, so a cancelled
                // or failed backup still leads on to the update prompt.
                BtnBackup_Click(sender, e);
            }
            if (MessageBox.Show("هل أنت متأكد من تحديث قاعدة البيانات ؟", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;
            
            // The script runs against whichever database the shared connection is currently on.
            Updater.InitSchema.InitUpdateScript(DBConnect.DBConnection.Database);

            MessageBox.Show("إنتهت عملية التحديث", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void CmbDataBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every selection switches the connection, the user's and the one made by code after
            // connecting or refreshing, so Update and Backup run on the database shown; clearing
            // the list selects nothing.
            if (CmbDataBase.SelectedIndex >= 0)
            {
                DBConnect.DBConnection.ChangeDatabase(CmbDataBase.Text);
            }
        }

        private void BtnConnect_Click(object sender, EventArgs e)
        {
            // The new object is not kept; the lines below read the static DBConnect.DBConnection,
            // not this instance.
            if (this.CheckBoxWin.Checked)
                new DBConnect(this.CmbServer.Text, String.Empty, "", false, false );
            else 
                new DBConnect (this.CmbServer.Text, String.Empty, this.TxtUserName.Text, this.TxtPassword.Text);
            try
            {
                DBConnect.DBConnection.Open();
                // Clearing first stops a reconnect from adding every database a second time;
                // setting index 0 raises SelectedIndexChanged, which switches the connection to
                // the first database.
                this.CmbDataBase.Items.Clear();
                CmbDataBase.Items.AddRange(DBConnect.GetDataBases().ToArray());
                if (CmbDataBase.Items.Count > 0)
                    CmbDataBase.SelectedIndex = 0; 
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void CheckBoxWin_CheckedChanged(object sender, EventArgs e)
        {
            // User name and password are editable only when SQL authentication is chosen.
            TxtUserName.Enabled = TxtPassword.Enabled = !CheckBoxWin.Checked;
        }

        private void BtnDropDatabase_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("هل أنت متأكد من حذف قاعدة البيانات ؟" + Environment.NewLine + this.CmbDataBase.Text, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;
            // Runs before the DROP, with the database name currently shown.
            Updater.InitSchema.StartKillScript(CmbDataBase.Text, "UpdateGeneral");
            // USE Master moves the connection off the target database before it is dropped;
            // doubling "]" escapes the name inside brackets, so a]b becomes [a]]b].
            DBConnect.DBCommand = new SqlCommand(string.Format("USE Master; DROP DATABASE [{0}]", CmbDataBase.Text.Replace("]", "]]")), DBConnect.DBConnection);
            DBConnect.DBCommand.ExecuteNonQuery();
            // The list is rebuilt so the dropped database no longer appears, and the first
            // remaining one becomes current.
            this.CmbDataBase.Items.Clear();
            CmbDataBase.Items.AddRange(DBConnect.GetDataBases().ToArray());
            if (CmbDataBase.Items.Count > 0)
                CmbDataBase.SelectedIndex = 0;

            MessageBox.Show("تمت العملية");
        }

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
            this.BtnBackup = new System.Windows.Forms.Button();
            this.BtnUpdate = new System.Windows.Forms.Button();
            this.LblUpdateHint = new System.Windows.Forms.Label();
            this.CmbDataBase = new System.Windows.Forms.ComboBox();
            this.GrbDataBase = new System.Windows.Forms.GroupBox();
            this.GrbServer = new System.Windows.Forms.GroupBox();
            this.LblPassword = new System.Windows.Forms.Label();
            this.LblUserName = new System.Windows.Forms.Label();
            this.LblServerName = new System.Windows.Forms.Label();
            this.TxtPassword = new System.Windows.Forms.TextBox();
            this.TxtUserName = new System.Windows.Forms.TextBox();
            this.CheckBoxWin = new System.Windows.Forms.CheckBox();
            this.CmbServer = new System.Windows.Forms.ComboBox();
            this.BtnConnect = new System.Windows.Forms.Button();
            this.BtnDropDatabase = new System.Windows.Forms.Button();
            this.GrbDataBase.SuspendLayout();
            this.GrbServer.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnBackup
            // 
            this.BtnBackup.Location = new System.Drawing.Point(49, 218);
            this.BtnBackup.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.BtnBackup.Name = "BtnBackup";
            this.BtnBackup.Size = new System.Drawing.Size(193, 28);
            this.BtnBackup.TabIndex = 0;
            this.BtnBackup.Text = "عمل نسخة إحتياطية";
            this.BtnBackup.UseVisualStyleBackColor = true;
            this.BtnBackup.Click += new System.EventHandler(this.BtnBackup_Click);
            // 
            // BtnUpdate
            // 
            this.BtnUpdate.Location = new System.Drawing.Point(47, 250);
            this.BtnUpdate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.BtnUpdate.Name = "BtnUpdate";
            this.BtnUpdate.Size = new System.Drawing.Size(193, 28);
            this.BtnUpdate.TabIndex = 1;
            this.BtnUpdate.Text = "تحديث قاعدة البيانات";
            this.BtnUpdate.UseVisualStyleBackColor = true;
            this.BtnUpdate.Click += new System.EventHandler(this.BtnUpdate_Click);
            // 
            // LblUpdateHint
            // 
            this.LblUpdateHint.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.LblUpdateHint.Location = new System.Drawing.Point(0, 340);
            this.LblUpdateHint.Name = "LblUpdateHint";
            this.LblUpdateHint.Size = new System.Drawing.Size(274, 28);
            this.LblUpdateHint.TabIndex = 2;
            // 
            // CmbDataBase
            // 
            this.CmbDataBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbDataBase.FormattingEnabled = true;
            this.CmbDataBase.Location = new System.Drawing.Point(13, 19);
            this.CmbDataBase.Name = "CmbDataBase";
            this.CmbDataBase.Size = new System.Drawing.Size(191, 21);
            this.CmbDataBase.TabIndex = 3;
            this.CmbDataBase.SelectedIndexChanged += new System.EventHandler(this.CmbDataBase_SelectedIndexChanged);
            // 
            // GrbDataBase
            // 
            this.GrbDataBase.Controls.Add(this.CmbDataBase);
            this.GrbDataBase.Location = new System.Drawing.Point(38, 162);
            this.GrbDataBase.Name = "GrbDataBase";
            this.GrbDataBase.Size = new System.Drawing.Size(220, 51);
            this.GrbDataBase.TabIndex = 4;
            this.GrbDataBase.TabStop = false;
            this.GrbDataBase.Text = "قاعدة البيانات";
            // 
            // GrbServer
            // 
            this.GrbServer.Controls.Add(this.LblPassword);
            this.GrbServer.Controls.Add(this.LblUserName);
            this.GrbServer.Controls.Add(this.LblServerName);
            this.GrbServer.Controls.Add(this.TxtPassword);
            this.GrbServer.Controls.Add(this.TxtUserName);
            this.GrbServer.Controls.Add(this.CheckBoxWin);
            this.GrbServer.Controls.Add(this.CmbServer);
            this.GrbServer.Location = new System.Drawing.Point(38, 3);
            this.GrbServer.Name = "GrbServer";
            this.GrbServer.Size = new System.Drawing.Size(220, 124);
            this.GrbServer.TabIndex = 5;
            this.GrbServer.TabStop = false;
            this.GrbServer.Text = "المخدم";
            // 
            // LblPassword
            // 
            this.LblPassword.AutoSize = true;
            this.LblPassword.Location = new System.Drawing.Point(147, 98);
            this.LblPassword.Name = "LblPassword";
            this.LblPassword.Size = new System.Drawing.Size(60, 13);
            this.LblPassword.TabIndex = 4;
            this.LblPassword.Text = "كلمة المرور:";
            // 
            // LblUserName
            // 
            this.LblUserName.AutoSize = true;
            this.LblUserName.Location = new System.Drawing.Point(147, 72);
            this.LblUserName.Name = "LblUserName";
            this.LblUserName.Size = new System.Drawing.Size(51, 13);
            this.LblUserName.TabIndex = 4;
            this.LblUserName.Text = "المستخدم:";
            // 
            // LblServerName
            // 
            this.LblServerName.AutoSize = true;
            this.LblServerName.Location = new System.Drawing.Point(149, 22);
            this.LblServerName.Name = "LblServerName";
            this.LblServerName.Size = new System.Drawing.Size(58, 13);
            this.LblServerName.TabIndex = 4;
            this.LblServerName.Text = "اسم المخدم:";
            // 
            // TxtPassword
            // 
            this.TxtPassword.Enabled = false;
            this.TxtPassword.Location = new System.Drawing.Point(40, 95);
            this.TxtPassword.Name = "TxtPassword";
            this.TxtPassword.Size = new System.Drawing.Size(103, 20);
            this.TxtPassword.TabIndex = 4;
            // 
            // TxtUserName
            // 
            this.TxtUserName.Enabled = false;
            this.TxtUserName.Location = new System.Drawing.Point(40, 69);
            this.TxtUserName.Name = "TxtUserName";
            this.TxtUserName.Size = new System.Drawing.Size(103, 20);
            this.TxtUserName.TabIndex = 4;
            this.TxtUserName.Text = "sa";
            // 
            // CheckBoxWin
            // 
            this.CheckBoxWin.AutoSize = true;
            this.CheckBoxWin.Checked = true;
            this.CheckBoxWin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxWin.Location = new System.Drawing.Point(40, 46);
            this.CheckBoxWin.Name = "CheckBoxWin";
            this.CheckBoxWin.Size = new System.Drawing.Size(102, 17);
            this.CheckBoxWin.TabIndex = 3;
            this.CheckBoxWin.Text = "نمط تحقق ويندوز";
            this.CheckBoxWin.UseVisualStyleBackColor = true;
            this.CheckBoxWin.CheckedChanged += new System.EventHandler(this.CheckBoxWin_CheckedChanged);
            // 
            // CmbServer
            // 
            this.CmbServer.FormattingEnabled = true;
            this.CmbServer.Items.AddRange(new object[] {
            "(localdb)\\AccountDB",
            "(local)"});
            this.CmbServer.Location = new System.Drawing.Point(11, 19);
            this.CmbServer.Name = "CmbServer";
            this.CmbServer.Size = new System.Drawing.Size(132, 21);
            this.CmbServer.TabIndex = 2;
            this.CmbServer.Text = "(local)";
            // 
            // BtnConnect
            // 
            this.BtnConnect.Location = new System.Drawing.Point(38, 133);
            this.BtnConnect.Name = "BtnConnect";
            this.BtnConnect.Size = new System.Drawing.Size(202, 23);
            this.BtnConnect.TabIndex = 6;
            this.BtnConnect.Text = "إتصال";
            this.BtnConnect.UseVisualStyleBackColor = true;
            this.BtnConnect.Click += new System.EventHandler(this.BtnConnect_Click);
            // 
            // BtnDropDatabase
            // 
            this.BtnDropDatabase.BackColor = System.Drawing.Color.DarkRed;
            this.BtnDropDatabase.ForeColor = System.Drawing.Color.White;
            this.BtnDropDatabase.Location = new System.Drawing.Point(49, 305);
            this.BtnDropDatabase.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.BtnDropDatabase.Name = "BtnDropDatabase";
            this.BtnDropDatabase.Size = new System.Drawing.Size(193, 28);
            this.BtnDropDatabase.TabIndex = 1;
            this.BtnDropDatabase.Text = "حذف قاعدة البيانات";
            this.BtnDropDatabase.UseVisualStyleBackColor = false;
            this.BtnDropDatabase.Visible = false;
            this.BtnDropDatabase.Click += new System.EventHandler(this.BtnDropDatabase_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(274, 368);
            this.Controls.Add(this.GrbDataBase);
            this.Controls.Add(this.GrbServer);
            this.Controls.Add(this.BtnConnect);
            this.Controls.Add(this.LblUpdateHint);
            this.Controls.Add(this.BtnDropDatabase);
            this.Controls.Add(this.BtnUpdate);
            this.Controls.Add(this.BtnBackup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "تحديث قاعدة البيانات";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.GrbDataBase.ResumeLayout(false);
            this.GrbServer.ResumeLayout(false);
            this.GrbServer.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
