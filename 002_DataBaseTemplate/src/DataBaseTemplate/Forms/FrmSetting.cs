using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DataBaseTemplate.Forms
{
    /// <summary>
    /// The connection settings: the server, Windows authentication or a SQL login, and the
    /// database. Save stores them through AppSetting and the DefDatabase file, and connects.
    /// </summary>
    public class FrmSetting : FrmCard
    {
        readonly ComboBox CmbServer;
        readonly CheckBox ChkWindows;
        readonly TextEdit TxtUserName, TxtPassword, TxtDataBase;

        public FrmSetting() : base("إعدادات الإتصال")
        {
            CmbServer = AddField("CmbServer", "اسم المخدم", new ComboBox());
            CmbServer.Items.AddRange(new object[] { "(localdb)\\AccountDB", "(local)" });
            ChkWindows = AddField("ChkWindows", "", new CheckBox { Text = "نمط تحقق ويندوز", Checked = true });
            TxtUserName = AddField("TxtUserName", "المستخدم", new TextEdit());
            TxtPassword = AddField("TxtPassword", "كلمة المرور", new TextEdit { UseSystemPasswordChar = true });
            TxtDataBase = AddField("TxtDataBase", "قاعدة البيانات", new TextEdit());
            ChkWindows.CheckedChanged += (s, e) => TxtUserName.Enabled = TxtPassword.Enabled = !ChkWindows.Checked;
            CmbServer.SelectedIndex = AppSetting.SqlType;
            if (AppSetting.ServerName != "") CmbServer.Text = AppSetting.ServerName;
            ChkWindows.Checked = !AppSetting.SqlAuth;
            TxtUserName.Text = AppSetting.UserName;
            TxtPassword.Text = AppSetting.Password;
            TxtUserName.Enabled = TxtPassword.Enabled = !ChkWindows.Checked;
            if (File.Exists(AppSetting.DefDatabase)) TxtDataBase.Text = File.ReadAllText(AppSetting.DefDatabase).Trim();
        }

        protected override void Save()
        {
            if (TxtDataBase.Text.Trim().Length == 0)
            {
                MessageBox.Show(Lang.GetTranslate("قاعدة البيانات غير مدخلة"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            AppSetting.SqlType = Math.Max(CmbServer.SelectedIndex, 0);
            AppSetting.ServerName = CmbServer.Text;
            AppSetting.SqlAuth = !ChkWindows.Checked;
            AppSetting.UserName = TxtUserName.Text;
            AppSetting.Password = TxtPassword.Text;
            AppSetting.SaveSetting();
            File.WriteAllText(AppSetting.DefDatabase, TxtDataBase.Text.Trim());
            if (FrmMain.Connect())
                DialogResult = DialogResult.OK;
        }
    }
}
