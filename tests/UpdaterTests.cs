/*
 * Covers the Updater program: its main window reading the saved connection settings and default
 * database, the connect button listing databases, switching database from the list, backing up,
 * running the schema script twice, and dropping a database. Every test starts a new server folder
 * through TestDatabase. The collection attribute keeps these tests from running in parallel with
 * the others in the same collection, since DBConnect and AppSetting hold static state.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    [Collection("database")]
    public class UpdaterTests
    {
        static List<string> Names()
        {
            // The names of the databases the server reports, in the order returned.
            return DBConnect.GetDataBases().Select(d => d.Name).ToList();
        }

        [Fact]
        public void StartShowsSavedSettingsConnectsAndSelectsTheDefaultDatabase()
        {
            TestDatabase.Connect("Alpha", "Beta");
            AppSetting.SqlType = 1;
            AppSetting.ServerName = "(local)";
            AppSetting.SqlAuth = true;
            AppSetting.UserName = "clerk";
            AppSetting.Password = "secret";
            // The settings are saved with an SQL login, and the in-memory values are then changed,
            // so the form must show what it read from the file.
            AppSetting.SaveSetting();
            File.WriteAllText(AppSetting.DefDatabase, "Beta");
            AppSetting.SqlAuth = false;
            AppSetting.UserName = "";

            using (var form = new Updater.FrmMain())
            {
                form.Show();
                Assert.Equal("clerk", form.Get<TextBox>("TxtUserName").Text);
                Assert.Equal("secret", form.Get<TextBox>("TxtPassword").Text);
                Assert.False(form.Get<CheckBox>("CheckBoxWin").Checked);
                // Beta is the default from the text file rather than the first database, so its
                // selection proves the file was read.
                Assert.Equal("Beta", form.Get<ComboBox>("CmbDataBase").Text);
                Assert.Equal("Beta", DBConnect.DBConnection.Database);
            }
        }

        [Fact]
        public void WithoutSavedSettingsReadingThemFails()
        {
            TestDatabase.NewServer();
            // With no setting file yet, reading throws.
            Assert.Throws<FileNotFoundException>(() => AppSetting.ReadSetting());
            using (Stream file = File.Create(AppSetting.SettingFile))
                new BinaryFormatter().Serialize(file, new System.Collections.ArrayList());
            // A file holding an empty list written with the same formatter is still rejected with
            // a SerializationException.
            Assert.Throws<SerializationException>(() => AppSetting.ReadSetting());
        }

        [Fact]
        public void ConnectListsTheDatabasesOnceAndSqlLoginEnablesNameAndPassword()
        {
            TestDatabase.Connect("Alpha", "Beta");
            using (var form = new Updater.FrmMain())
            {
                var windows = form.Get<CheckBox>("CheckBoxWin");
                // Unchecking Windows authentication enables the name and password boxes, and
                // checking it again disables them.
                windows.Checked = false;
                Assert.True(form.Get<TextBox>("TxtUserName").Enabled && form.Get<TextBox>("TxtPassword").Enabled);
                form.Call("BtnConnect_Click", form, EventArgs.Empty);
                windows.Checked = true;
                Assert.False(form.Get<TextBox>("TxtUserName").Enabled);
                // A second connect must not list each database twice.
                form.Call("BtnConnect_Click", form, EventArgs.Empty);
                var list = form.Get<ComboBox>("CmbDataBase");
                Assert.Equal(new[] { "Alpha", "Beta" }, list.Items.Cast<DataBase>().Select(d => d.Name));
                // The first listed database is selected, and the connection follows it.
                Assert.Equal("Alpha", list.Text);
                Assert.Equal("Alpha", DBConnect.DBConnection.Database);
            }
        }

        [Fact]
        public void ChoosingADatabaseSwitchesTheConnection()
        {
            TestDatabase.Connect("Alpha", "Beta");
            AppSetting.SaveSetting();
            using (var form = new Updater.FrmMain())
            {
                form.Show();
                var list = form.Get<ComboBox>("CmbDataBase");
                // The list is focused, with DoEvents running the focus messages, before the index
                // moves to the second database.
                list.Focus();
                Application.DoEvents();
                list.SelectedIndex = 1;
                Assert.Equal("Beta", DBConnect.DBConnection.Database);
            }
        }

        [Fact]
        public void BackupWritesACopyWhoseRowsReadBack()
        {
            TestDatabase.Connect("Shop");
            Updater.InitSchema.InitUpdateScript("Shop");
            TestDatabase.Execute("INSERT INTO tbPrintState VALUES ('" + Guid.NewGuid() + "', 'fly', 1)");
            string file = Path.Combine(TestDatabase.Folder, "Shop 2026-12-13-10.bak");
            DBConnect.Backup(file, "before update");
            // The backup is copied into the server's data folder under an .mdf name, after which
            // the connection can switch to a database called Restored.
            File.Copy(file, Path.Combine(TestDatabase.Folder, "Restored.mdf"));
            DBConnect.DBConnection.ChangeDatabase("Restored");
            // The row inserted before the backup reads back from the copy.
            Assert.Equal("fly", TestDatabase.Execute("SELECT name FROM tbPrintState WHERE printstate = 1"));
        }

        [Fact]
        public void UpdateCreatesTheTablesAndRunningItAgainKeepsTheRows()
        {
            TestDatabase.Connect("Shop");
            Updater.InitSchema.InitUpdateScript("Shop");
            // Every created table starts empty.
            foreach (string table in new[] { "tbGroups", "tbMat", "tbCustomer", "tbBillHeader", "tbBillBody", "tbPageState", "tbPrintState" })
                Assert.Equal(0, TestDatabase.Execute("SELECT COUNT(*) FROM " + table));
            TestDatabase.Execute("INSERT INTO tbPageState VALUES ('" + Guid.NewGuid() + "', 'Page1', 1)");
            // Running the script a second time leaves the inserted row in place.
            Updater.InitSchema.InitUpdateScript("Shop");
            Assert.Equal("Page1", TestDatabase.Execute("SELECT pagename FROM tbPageState"));
        }

        [Fact]
        public void DropRemovesTheDatabaseFromTheServer()
        {
            TestDatabase.Connect("Alpha", "Beta");
            Updater.InitSchema.StartKillScript("Beta", "UpdateGeneral");
            // USE Master moves this connection off Beta before the drop, which leaves it on master
            // afterwards.
            new SqlCommand("USE Master; DROP DATABASE [Beta]", DBConnect.DBConnection).ExecuteNonQuery();
            Assert.Equal(new[] { "Alpha" }, Names());
            Assert.Equal("master", DBConnect.DBConnection.Database);
        }
    }
}
