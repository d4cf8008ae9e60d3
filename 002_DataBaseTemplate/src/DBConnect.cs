using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

/// <summary>
/// The one connection that both programs and every data class share, with the command, adapter,
/// reader and transaction that the data classes reuse.
/// </summary>
public class DBConnect
{
    public static SqlConnection DBConnection;
    public static SqlCommand DBCommand;
    public static SqlDataAdapter DBAdapter;
    public static SqlDataReader DBReader;
    public static SqlTransaction DBTransaction;

    /// <summary>SQL login with a user name and password.</summary>
    public DBConnect(string ServerName, string DataBaseName, string UserName, string Password)
    {
        DBConnection = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}", ServerName, DataBaseName, UserName, Password));
        DBCommand = new SqlCommand("", DBConnection);
    }

    /// <summary>Windows authentication unless SqlAuth is set, in which case UserName logs in with no password.</summary>
    public DBConnect(string ServerName, string DataBaseName, string UserName, bool SqlAuth, bool Pooling)
    {
        DBConnection = new SqlConnection(string.Format("Data Source={0};Initial Catalog={1};{2};Pooling={3}", ServerName, DataBaseName, SqlAuth ? "User ID=" + UserName : "Integrated Security=True", Pooling));
        DBCommand = new SqlCommand("", DBConnection);
    }

    /// <summary>The server's databases, without its system databases.</summary>
    public static List<DataBase> GetDataBases()
    {
        List<DataBase> lst = new List<DataBase>();
        DBCommand = new SqlCommand("SELECT name FROM sys.databases WHERE name NOT IN ('master', 'tempdb', 'model', 'msdb') ORDER BY name", DBConnection);
        DBReader = DBCommand.ExecuteReader();
        while (DBReader.Read())
        {
            lst.Add(new DataBase() { Name = (string)DBReader["name"] });
        }
        DBReader.Close();
        return lst;
    }

    /// <summary>Backs the current database up to a file on the server, with a description.</summary>
    public static void Backup(string FileName, string Description)
    {
        DBCommand = new SqlCommand(string.Format("BACKUP DATABASE {0} TO DISK = @file WITH INIT, DESCRIPTION = @description", new SqlCommandBuilder().QuoteIdentifier(DBConnection.Database)), DBConnection);
        DBCommand.Parameters.AddWithValue("@file", FileName);
        DBCommand.Parameters.AddWithValue("@description", Description);
        DBCommand.ExecuteNonQuery();
        DBCommand.Parameters.Clear();
    }

    /// <summary>Begins a transaction and puts a command on it into DBCommand.</summary>
    public static void StartTransAction()
    {
        DBTransaction = DBConnection.BeginTransaction();
        DBCommand = new SqlCommand("", DBConnection, DBTransaction);
    }

    /// <summary>Commits; on failure rolls back, says why and returns false.</summary>
    public static bool CommitTransAction()
    {
        try
        {
            DBTransaction.Commit();
            return true;
        }
        catch (Exception ex)
        {
            try { DBTransaction.Rollback(); } catch (Exception) { }
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
    }
}
