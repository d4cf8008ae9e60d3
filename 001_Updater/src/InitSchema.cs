using System;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Updater
{
    /// <summary>
    /// Runs the embedded schema script on a database, and the kill script before a database is
    /// dropped.
    /// </summary>
    public static class InitSchema
    {
        /// <summary>
        /// Runs Schema.sql batch by batch (batches split on GO lines); every batch creates only what
        /// is missing or replaces a view or function, so running it again keeps the rows.
        /// </summary>
        public static void InitUpdateScript(string database)
        {
            DBConnect.DBConnection.ChangeDatabase(database);
            string script;
            using (StreamReader reader = new StreamReader(typeof(InitSchema).Assembly.GetManifestResourceStream("Updater.Schema.sql")))
                script = reader.ReadToEnd();
            foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                if (batch.Trim().Length == 0) continue;
                DBConnect.DBCommand = new SqlCommand(batch, DBConnect.DBConnection);
                DBConnect.DBCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the kill resource on the database, ending the other sessions that use it; name is the
        /// title under which a failure is shown.
        /// </summary>
        public static void StartKillScript(string database, string name)
        {
            try
            {
                DBConnect.DBCommand = new SqlCommand(string.Format(Properties.Resources.kill, new SqlCommandBuilder().QuoteIdentifier(database)), DBConnect.DBConnection);
                DBConnect.DBCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
