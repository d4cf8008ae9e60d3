/*
 * Maps tbPrintState rows to objects, one saved on/off flag per name. Fill reads the whole table
 * into the static lstData and dtData and replaces DBConnect.DBCommand with its own SELECT. Insert
 * and DeleteBy reuse whatever command is current and clear its parameters in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

/// <summary>
/// Data class for tbPrintState: one stored on/off state per printing option name ("header",
/// "fly"), through the shared DBConnect command.
/// </summary>
public class tbPrintState
{
    public static List<tbPrintState> lstData;
    public static DataTable dtData;

    [DataGUI(GUIName = "guid", Formatting = "", Visibility = false, Width = 100, ControlName = "")]
    public Guid guid { get; set; }

    [DataGUI(GUIName = "name", Formatting = "", Visibility = true, Width = 100, ControlName = "")]
    public string name { get; set; }

    [DataGUI(GUIName = "printstate", Formatting = "", Visibility = true, Width = 100, ControlName = "")]
    public bool printstate { get; set; }

    public void Insert()
    {
        // Positional INSERT: the table columns are guid, name, printstate.
        DBConnect.DBCommand.CommandText = "INSERT INTO tbPrintState VALUES (@guid, @name, @printstate)";
        DBConnect.DBCommand.Parameters.AddWithValue("@guid", guid);
        DBConnect.DBCommand.Parameters.AddWithValue("@name", name);
        DBConnect.DBCommand.Parameters.AddWithValue("@printstate", printstate);
        try
        {
            DBConnect.DBCommand.ExecuteNonQuery();
        }
        finally
        {
            DBConnect.DBCommand.Parameters.Clear();
        }
    }

    public void DeleteBy(string dbcolumn, object val)
    {
        // For example, DeleteBy("name", "header") runs DELETE FROM tbPrintState WHERE name = @name
        // and removes every row of that name.
        DBConnect.DBCommand.CommandText = string.Format("DELETE FROM tbPrintState WHERE {0} = {1}", dbcolumn, "@" + dbcolumn);
        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);
        try
        {
            DBConnect.DBCommand.ExecuteNonQuery();
        }
        finally
        {
            DBConnect.DBCommand.Parameters.Clear();
        }
    }

    /// <summary>
    /// Loads every row; with no ORDER BY the order is whatever the server returns. No parameters
    /// are added, so none are cleared.
    /// </summary>
    public static void Fill()
    {
        lstData = new List<tbPrintState>();
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand("SELECT * FROM tbPrintState", DBConnect.DBConnection);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow row in dtData.Rows)
        {
            tbPrintState obj = new tbPrintState();
            obj.guid = new Guid(row["guid"].ToString());
            // Both casts are direct, so name and printstate must not be NULL: a DBNull makes the
            // cast throw.
            obj.name = (string)row["name"];
            obj.printstate = (bool)row["printstate"];
            lstData.Add(obj);
        }
    }
}
