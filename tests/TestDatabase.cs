using System;
using System.Data.SqlClient;
using System.IO;

namespace Tests
{
    /// <summary>
    /// Points the SQL Server stand-in at a new temporary folder and connects the shared DBConnect
    /// to a database there.
    /// </summary>
    public static class TestDatabase
    {
        public static string Folder;

        /// <summary>The test build's folder, where the shipped layout and lang.xlsx are copied (not a shadow copy).</summary>
        public static readonly string ShippedFiles = Path.GetDirectoryName(new Uri(typeof(TestDatabase).Assembly.CodeBase).LocalPath);

        public static void NewServer()
        {
            if (Folder != null) try { Directory.Delete(Folder, true); } catch (IOException) { }
            Folder = Path.Combine(Path.GetTempPath(), "quotation-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("SQLSERVER_STANDIN_DATA", Folder);
            AppSetting.SettingFile = Path.Combine(Folder, "AppSetting.dat");
            AppSetting.DefDatabase = Path.Combine(Folder, "DefDatabase.txt");
        }

        /// <summary>A new server holding the named databases, connected to the first one.</summary>
        public static void Connect(params string[] databases)
        {
            NewServer();
            new DBConnect("(local)", "", "", false, false);
            DBConnect.DBConnection.Open();
            foreach (string database in databases)
                Execute("CREATE DATABASE [" + database + "]");
            DBConnect.DBConnection.ChangeDatabase(databases[0]);
        }

        public static object Execute(string sql)
        {
            DBConnect.DBCommand = new SqlCommand(sql, DBConnect.DBConnection);
            return DBConnect.DBCommand.ExecuteScalar();
        }
    }
}
