/*
 * Maps tbPageState rows, each a guid, a page name and an on/off flag, to tbPageState objects,
 * using the same shared DBConnect command, adapter and reader as tbMat. The Fill overloads replace
 * the static lstData and dtData with the result of a SELECT. Insert, Update and Delete reuse
 * whatever command DBConnect.DBCommand currently holds, so a query must have run first. The
 * helpers return a single object, an existence flag, counts, distinct values or a maximum.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.Utils;

public class tbPageState 
{
    //Properties
    public static List<tbPageState> lstData;
    /// <summary>
    /// Both are replaced on every Fill, with dtData holding the loaded rows and lstData new objects
    /// built from them, so references from earlier calls keep their old contents.
    /// </summary>
    public static DataTable dtData;

    [DataGUI(GUIName = "guid", Formatting = "", Visibility = true, Width = 100, ControlName = "" )]
    public Guid guid { get; set; }

    [DataGUI(GUIName = "pagename", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtpagename" )]
    public string pagename { get; set; }

    [DataGUI(GUIName = "pagestate", Formatting = "", Visibility = true, Width = 100, ControlName = "Chkpagestate" )]
    public bool pagestate { get; set; }

    //Functions
    public void Insert()
    {
        // VALUES has no column list, so the three parameters must match the table's columns in
        // number and order. The command object and its connection come from whatever call last set
        // DBConnect.DBCommand.
        DBConnect.DBCommand.CommandText = "INSERT INTO tbPageState VALUES (@guid, @pagename, @pagestate)";
        DBConnect.DBCommand.Parameters.AddWithValue("@guid", guid);
        DBConnect.DBCommand.Parameters.AddWithValue("@pagename", pagename);
        DBConnect.DBCommand.Parameters.AddWithValue("@pagestate", pagestate);
        try
        {
            DBConnect.DBCommand.ExecuteNonQuery();
        }
        finally
        {
            DBConnect.DBCommand.Parameters.Clear();
        }
    }
    public void Update()
    {
        // Overwrites pagename and pagestate of the row with this guid. If the guid is absent, no
        // row changes.
        DBConnect.DBCommand.CommandText = "UPDATE tbPageState SET pagename = @pagename, pagestate = @pagestate WHERE guid = @guid";
        DBConnect.DBCommand.Parameters.AddWithValue("@pagename", pagename);
        DBConnect.DBCommand.Parameters.AddWithValue("@pagestate", pagestate);
        DBConnect.DBCommand.Parameters.AddWithValue("@guid", guid);
        try
        {
            DBConnect.DBCommand.ExecuteNonQuery();
        }
        finally
        {
            DBConnect.DBCommand.Parameters.Clear();
        }
    }
    public void Delete()
    {
        DBConnect.DBCommand.CommandText = "DELETE FROM tbPageState WHERE guid = @guid";
        DBConnect.DBCommand.Parameters.AddWithValue("@guid", guid);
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
        // dbcolumn must be a plain column name, since it appears in the text and names the
        // parameter. For "pagename", the text is "DELETE FROM tbPageState  WHERE pagename =
        // @pagename".
        DBConnect.DBCommand.CommandText = string.Format("DELETE FROM tbPageState  WHERE {0} = {1}", dbcolumn, "@" + dbcolumn);
        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}",dbcolumn), val);
        try
        {
            DBConnect.DBCommand.ExecuteNonQuery();
        }
        finally
        {
            DBConnect.DBCommand.Parameters.Clear();
        }
    }   
    public void DeleteALL()
    {
        // Removes every row of tbPageState.
        DBConnect.DBCommand.CommandText = "DELETE FROM tbPageState";
        DBConnect.DBCommand.ExecuteNonQuery();
        DBConnect.DBCommand.Parameters.Clear();
    }
    public static void Fill()
    {
        lstData = new List<tbPageState>();
   
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand("SELECT * FROM tbPageState", DBConnect.DBConnection);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow row in dtData.Rows)
        {
            tbPageState obj = new tbPageState();
            obj.guid = new Guid(row["guid"].ToString());
            obj.pagename = (string)row["pagename"];
            // pagestate is cast straight to bool and pagename to string, so a NULL in either
            // column throws InvalidCastException and stops the load.
            obj.pagestate = (bool)row["pagestate"];
            lstData.Add(obj);
        }
    }   
    /// <summary>
    /// Loads only the rows with this guid. An unknown guid leaves both collections empty.
    /// </summary>
    public static void Fill(Guid guid)
    {
        lstData = new List<tbPageState>();
   
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand("SELECT * FROM tbPageState WHERE guid = @guid", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@Guid", guid);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow row in dtData.Rows)
        {
            tbPageState obj = new tbPageState();
            obj.guid = new Guid(row["guid"].ToString());
            obj.pagename = (string)row["pagename"];
            obj.pagestate = (bool)row["pagestate"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }   
    /// <summary>
    /// A string val binds to Fill(string, string) instead, turning this equality test into a
    /// contains search.
    /// </summary>
    public static void Fill(string dbcolumn, object val)
    {
        lstData = new List<tbPageState>();
   
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM tbPageState WHERE {0} = @val",dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow row in dtData.Rows)
        {
            tbPageState obj = new tbPageState();
            obj.guid = new Guid(row["guid"].ToString());
            obj.pagename = (string)row["pagename"];
            obj.pagestate = (bool)row["pagestate"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }   
    public static void Fill(string dbcolumn, string keyword)
    {
        // Spaces become wildcards, so "main page" turns into "main%page" and also matches "main
        // settings page".
        keyword = keyword.Replace(" ", "%");
        
        lstData = new List<tbPageState>();
   
        dtData = new DataTable();
        // Only the named column is tested, without the extra exact-match conditions that tbMat's
        // search adds.
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM tbPageState WHERE {0} LIKE '%' + @keyword + '%'",dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@keyword", keyword);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow row in dtData.Rows)
        {
            tbPageState obj = new tbPageState();
            obj.guid = new Guid(row["guid"].ToString());
            obj.pagename = (string)row["pagename"];
            obj.pagestate = (bool)row["pagestate"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }   
    /// <summary>
    /// Each matching row overwrites the same object, so the last one read wins. With no match, the
    /// result has Guid.Empty, a null pagename and pagestate false.
    /// </summary>
    public static tbPageState FindBy(string dbcolumn, object val)
    {
        //declaring
        tbPageState obj = new tbPageState();
   
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM tbPageState WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}",dbcolumn), val);
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {
            while (DBConnect.DBReader.Read())
            {
                obj.guid = new Guid(DBConnect.DBReader["guid"].ToString());
                obj.pagename = (string)DBConnect.DBReader["pagename"];
                obj.pagestate = (bool)DBConnect.DBReader["pagestate"];
            }
        }
        finally
        {
            DBConnect.DBReader.Close();
        }
        DBConnect.DBCommand.Parameters.Clear();
        return obj;
    }    
    public static bool IsExist(string dbcolumn, object val)
    {
        bool bexist = false;
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT count(*) FROM tbPageState WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}",dbcolumn), val);
        // COUNT(*) always returns a number, and any count above 0 means at least one row matches.
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        bexist = count > 0 ? true : false;
        DBConnect.DBCommand.Parameters.Clear();
        return bexist;
    }        
    public static List<string> GetUniqueList(string dbcolumn)
    {
        List<string> lst = new List<string>();
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT DISTINCT {0} FROM tbPageState",dbcolumn), DBConnect.DBConnection);
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {
            while (DBConnect.DBReader.Read())
            {
                // Values are cast to string, so this suits pagename. GetUniqueList("pagestate")
                // throws InvalidCastException, because that column comes back as bool.
                lst.Add((string)DBConnect.DBReader[dbcolumn.ToString()]);
            }
        }
        finally
        {
            DBConnect.DBReader.Close();
        }
        return lst;
    }        
    public static int GetMaxNumber(string dbcolumn)
    {
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM tbPageState", DBConnect.DBConnection);
        // An empty table returns 0 without running MAX. Otherwise the maximum's text is parsed as
        // int, so dbcolumn must yield an integer maximum.
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString()); if (count >= 1)
        {
            DBConnect.DBCommand = new SqlCommand(string.Format("SELECT MAX({0}) FROM tbPageState", dbcolumn), DBConnect.DBConnection);
            int number = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
            DBConnect.DBCommand.Parameters.Clear();
            return number;
        }
        else { return count; }
    }    
    /// <summary>
    /// Counts the rows where the named column equals val, giving 0 when none match.
    /// </summary>
    public static int GetCount(string dbcolumn, object val)
    {
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT COUNT(*) FROM tbPageState WHERE {0} = @val", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        DBConnect.DBCommand.Parameters.Clear();
        return count;
    }    
    public static int GetCount()
    {
        // Total rows in tbPageState, with no filter and no parameters to clear.
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM tbPageState", DBConnect.DBConnection);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        return count;
    }    
}
