/*
 * Maps rows of the tbMat table to tbMat objects and back over SQL Server, using the command,
 * adapter, reader and connection held in static members of DBConnect. The static Fill overloads
 * run a SELECT, keep the raw result in dtData and a typed copy in lstData, and replace both on
 * each call. Insert, Update, Delete and DeleteBy write this object's fields by rewriting the text
 * and parameters of whatever command DBConnect.DBCommand holds at the time, so a static query must
 * have set that command first. The lookup helpers return one object, a flag, a count, distinct
 * values or a maximum, and most of them clear the shared parameter collection after running.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.Utils;

public class tbMat 
{
    //Properties
    public static List<tbMat> lstData;
    /// <summary>
    /// dtData and lstData hold the same rows from the latest Fill: dtData as loaded, lstData as new
    /// tbMat objects built from it. Each Fill assigns new instances, so a list or table taken from
    /// an earlier call keeps its old rows.
    /// </summary>
    public static DataTable dtData;

    [DataGUI(GUIName = "guid", Formatting = "", Visibility = true, Width = 100, ControlName = "" )]
    public Guid guid { get; set; }

    [DataGUI(GUIName = "groupguid", Formatting = "", Visibility = true, Width = 100, ControlName = "" )]
    public Guid groupguid { get; set; }

    [DataGUI(GUIName = "code", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtcode" )]
    public string code { get; set; }

    [DataGUI(GUIName = "name", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtname" )]
    public string name { get; set; }

    [DataGUI(GUIName = "typearabic", Formatting = "", Visibility = true, Width = 100, ControlName = "Txttypearabic" )]
    public string typearabic { get; set; }

    [DataGUI(GUIName = "typeenglish", Formatting = "", Visibility = true, Width = 100, ControlName = "Txttypeenglish" )]
    public string typeenglish { get; set; }

    [DataGUI(GUIName = "vat", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtvat" )]
    public decimal vat { get; set; }

    [DataGUI(GUIName = "buyprice", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtbuyprice" )]
    public decimal buyprice { get; set; }

    [DataGUI(GUIName = "price", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtprice" )]
    public decimal price { get; set; }

    [DataGUI(GUIName = "note", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtnote" )]
    public string note { get; set; }

    //Functions
    public void Insert()
    {
        // VALUES has no column list, so the ten parameters must match the table's columns in
        // number and order. No command is created here: this reuses the one DBConnect.DBCommand
        // already holds, such as one left by Fill or FindBy, together with its connection.
        DBConnect.DBCommand.CommandText = "INSERT INTO tbMat VALUES (@guid, @groupguid, @code, @name, @typearabic, @typeenglish, @vat, @buyprice, @price, @note)";
        DBConnect.DBCommand.Parameters.AddWithValue("@guid", guid);
        DBConnect.DBCommand.Parameters.AddWithValue("@groupguid", groupguid);
        DBConnect.DBCommand.Parameters.AddWithValue("@code", code);
        DBConnect.DBCommand.Parameters.AddWithValue("@name", name);
        DBConnect.DBCommand.Parameters.AddWithValue("@typearabic", typearabic);
        DBConnect.DBCommand.Parameters.AddWithValue("@typeenglish", typeenglish);
        DBConnect.DBCommand.Parameters.AddWithValue("@vat", vat);
        DBConnect.DBCommand.Parameters.AddWithValue("@buyprice", buyprice);
        DBConnect.DBCommand.Parameters.AddWithValue("@price", price);
        DBConnect.DBCommand.Parameters.AddWithValue("@note", note);
        try
        {
            DBConnect.DBCommand.ExecuteNonQuery();
        }
        finally
        {
            // Clears the parameters so the next call that reuses this command does not find duplicate
            // names. This runs whether or not ExecuteNonQuery throws.
            DBConnect.DBCommand.Parameters.Clear();
        }
    }
    public void Update()
    {
        // Every column but guid is written from this object's current fields, so the object should
        // be fully loaded, for example by FindBy, before changing one field. The key parameter is
        // added last; SqlClient binds parameters by name, so the order of the Add calls does not
        // matter.
        DBConnect.DBCommand.CommandText = "UPDATE tbMat SET groupguid = @groupguid, code = @code, name = @name, typearabic = @typearabic, typeenglish = @typeenglish, vat = @vat, buyprice = @buyprice, price = @price, note = @note WHERE guid = @guid";
        DBConnect.DBCommand.Parameters.AddWithValue("@groupguid", groupguid);
        DBConnect.DBCommand.Parameters.AddWithValue("@code", code);
        DBConnect.DBCommand.Parameters.AddWithValue("@name", name);
        DBConnect.DBCommand.Parameters.AddWithValue("@typearabic", typearabic);
        DBConnect.DBCommand.Parameters.AddWithValue("@typeenglish", typeenglish);
        DBConnect.DBCommand.Parameters.AddWithValue("@vat", vat);
        DBConnect.DBCommand.Parameters.AddWithValue("@buyprice", buyprice);
        DBConnect.DBCommand.Parameters.AddWithValue("@price", price);
        DBConnect.DBCommand.Parameters.AddWithValue("@note", note);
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
        // Removes the row whose guid equals this object's guid. If no row matches, the statement
        // changes nothing and raises no error.
        DBConnect.DBCommand.CommandText = "DELETE FROM tbMat WHERE guid = @guid";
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
        // dbcolumn appears in the SQL text and also names the parameter, so it must be a plain
        // column name. For "code", the text becomes "DELETE FROM tbMat  WHERE code = @code". Only
        // val decides which rows go; this object's fields play no part.
        DBConnect.DBCommand.CommandText = string.Format("DELETE FROM tbMat  WHERE {0} = {1}", dbcolumn, "@" + dbcolumn);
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
        // Removes every row of tbMat without any condition.
        DBConnect.DBCommand.CommandText = "DELETE FROM tbMat";
        DBConnect.DBCommand.ExecuteNonQuery();
        DBConnect.DBCommand.Parameters.Clear();
    }
    /// <summary>
    /// Loads every row. The new command and adapter are stored back into DBConnect, so later
    /// instance calls such as Insert reuse this command object.
    /// </summary>
    public static void Fill()
    {
        lstData = new List<tbMat>();
   
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand("SELECT * FROM tbMat", DBConnect.DBConnection);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow row in dtData.Rows)
        {
            tbMat obj = new tbMat();
            // The guids are read as text and parsed. The string casts throw InvalidCastException
            // on a NULL (DBNull) value, so code, name, typearabic, typeenglish and note must be
            // non-null for a row to load.
            obj.guid = new Guid(row["guid"].ToString());
            obj.groupguid = new Guid(row["groupguid"].ToString());
            obj.code = (string)row["code"];
            obj.name = (string)row["name"];
            obj.typearabic = (string)row["typearabic"];
            obj.typeenglish = (string)row["typeenglish"];
            // The decimals go through ToString and decimal.Parse, both using the current culture.
            // A NULL becomes an empty string, and Parse then throws.
            obj.vat = decimal.Parse(row["vat"].ToString());
            obj.buyprice = decimal.Parse(row["buyprice"].ToString());
            obj.price = decimal.Parse(row["price"].ToString());
            obj.note = (string)row["note"];
            lstData.Add(obj);
        }
    }   
    /// <summary>
    /// Loads only the rows whose guid matches. An unknown guid leaves lstData and dtData empty, not
    /// null.
    /// </summary>
    public static void Fill(Guid guid)
    {
        lstData = new List<tbMat>();
   
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand("SELECT * FROM tbMat WHERE guid = @guid", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@Guid", guid);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow row in dtData.Rows)
        {
            tbMat obj = new tbMat();
            obj.guid = new Guid(row["guid"].ToString());
            obj.groupguid = new Guid(row["groupguid"].ToString());
            obj.code = (string)row["code"];
            obj.name = (string)row["name"];
            obj.typearabic = (string)row["typearabic"];
            obj.typeenglish = (string)row["typeenglish"];
            obj.vat = decimal.Parse(row["vat"].ToString());
            obj.buyprice = decimal.Parse(row["buyprice"].ToString());
            obj.price = decimal.Parse(row["price"].ToString());
            obj.note = (string)row["note"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }   
    public static void Fill(string dbcolumn, object val)
    {
        lstData = new List<tbMat>();
   
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM tbMat WHERE {0} = @val",dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow row in dtData.Rows)
        {
            tbMat obj = new tbMat();
            obj.guid = new Guid(row["guid"].ToString());
            obj.groupguid = new Guid(row["groupguid"].ToString());
            obj.code = (string)row["code"];
            obj.name = (string)row["name"];
            obj.typearabic = (string)row["typearabic"];
            obj.typeenglish = (string)row["typeenglish"];
            obj.vat = decimal.Parse(row["vat"].ToString());
            obj.buyprice = decimal.Parse(row["buyprice"].ToString());
            obj.price = decimal.Parse(row["price"].ToString());
            obj.note = (string)row["note"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }   
    public static void Fill(string dbcolumn, string keyword)
    {
        // Spaces become wildcards. For example, "red box" becomes "red%box"
        // and matches "red wooden box". The same processed text is used for the exact code and
        // typearabic tests, so a code that contains spaces cannot match there.
        keyword = keyword.Replace(" ", "%");
        
        lstData = new List<tbMat>();
   
        dtData = new DataTable();
        // A row matches if the named column contains the processed keyword anywhere, or if code or
        // typearabic equals it exactly. With dbcolumn "name" and keyword "A1", a row with code
        // "A1" and name "Bolt" is returned through the second test.
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM tbMat WHERE {0} LIKE '%' + @keyword + '%' or code = @keyword or typearabic = @keyword",dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@keyword", keyword);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow row in dtData.Rows)
        {
            tbMat obj = new tbMat();
            obj.guid = new Guid(row["guid"].ToString());
            obj.groupguid = new Guid(row["groupguid"].ToString());
            obj.code = (string)row["code"];
            obj.name = (string)row["name"];
            obj.typearabic = (string)row["typearabic"];
            obj.typeenglish = (string)row["typeenglish"];
            obj.vat = decimal.Parse(row["vat"].ToString());
            obj.buyprice = decimal.Parse(row["buyprice"].ToString());
            obj.price = decimal.Parse(row["price"].ToString());
            obj.note = (string)row["note"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }   
    /// <summary>
    /// Every matching row is read into the same object, so with duplicates the last row read wins.
    /// With no match, the result is a new tbMat with Guid.Empty, null strings and zero decimals,
    /// never null.
    /// </summary>
    public static tbMat FindBy(string dbcolumn, object val)
    {
        //declaring
        tbMat obj = new tbMat();
   
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM tbMat WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}",dbcolumn), val);
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {
            while (DBConnect.DBReader.Read())
            {
                obj.guid = new Guid(DBConnect.DBReader["guid"].ToString());
                obj.groupguid = new Guid(DBConnect.DBReader["groupguid"].ToString());
                obj.code = (string)DBConnect.DBReader["code"];
                obj.name = (string)DBConnect.DBReader["name"];
                obj.typearabic = (string)DBConnect.DBReader["typearabic"];
                obj.typeenglish = (string)DBConnect.DBReader["typeenglish"];
                obj.vat = decimal.Parse(DBConnect.DBReader["vat"].ToString());
                obj.buyprice = decimal.Parse(DBConnect.DBReader["buyprice"].ToString());
                obj.price = decimal.Parse(DBConnect.DBReader["price"].ToString());
                obj.note = (string)DBConnect.DBReader["note"];
            }
        }
        finally
        {
            // Closing in finally releases the reader even when a cast throws while reading. The
            // parameters are cleared only after a normal return.
            DBConnect.DBReader.Close();
        }
        DBConnect.DBCommand.Parameters.Clear();
        return obj;
    }    
    /// <summary>
    /// The column name both appears in the text and names the parameter, as in DeleteBy.
    /// </summary>
    public static bool IsExist(string dbcolumn, object val)
    {
        bool bexist = false;
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT count(*) FROM tbMat WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}",dbcolumn), val);
        // COUNT(*) always yields a number, so the parse succeeds, and any count above 0 gives
        // true.
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        bexist = count > 0 ? true : false;
        DBConnect.DBCommand.Parameters.Clear();
        return bexist;
    }        
    public static List<string> GetUniqueList(string dbcolumn)
    {
        List<string> lst = new List<string>();
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT DISTINCT {0} FROM tbMat",dbcolumn), DBConnect.DBConnection);
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {
            while (DBConnect.DBReader.Read())
            {
                // Each value is cast to string, so dbcolumn must be a text column without NULLs.
                // The list has one entry per distinct value, in the order the server returns them.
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
        // The row count is checked first because MAX over an empty table returns NULL, whose text
        // is empty and would fail int.Parse, so an empty table gives 0. With values 3, 7 and 12 in
        // dbcolumn, the result is 12.
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM tbMat", DBConnect.DBConnection);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString()); if (count >= 1)
        {
            DBConnect.DBCommand = new SqlCommand(string.Format("SELECT MAX({0}) FROM tbMat", dbcolumn), DBConnect.DBConnection);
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
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT COUNT(*) FROM tbMat WHERE {0} = @val", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        DBConnect.DBCommand.Parameters.Clear();
        return count;
    }    
    /// <summary>
    /// Total rows in tbMat, with no filter and no parameters to clear.
    /// </summary>
    public static int GetCount()
    {
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM tbMat", DBConnect.DBConnection);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        return count;
    }    
    /// <summary>
    /// Restricts the search to one group, then applies the same tests as Fill(string, string), with
    /// the contains test fixed to name. Spaces in keyword become % here too, so "red box" matches
    /// names containing "red" followed later by "box".
    /// </summary>
    public static void Fill(Guid GroupGuid, string keyword)
    {
        keyword = keyword.Replace(" ", "%");
        lstData = new List<tbMat>();
   
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand("SELECT * FROM tbMat WHERE GroupGuid = @GroupGuid AND (name LIKE '%' + @keyword + '%' or code = @keyword or typearabic = @keyword)", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@GroupGuid", GroupGuid);
        DBConnect.DBCommand.Parameters.AddWithValue("@keyword", keyword);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow row in dtData.Rows)
        {
            tbMat obj = new tbMat();
            obj.guid = new Guid(row["guid"].ToString());
            obj.groupguid = new Guid(row["groupguid"].ToString());
            obj.code = (string)row["code"];
            obj.name = (string)row["name"];
            obj.typearabic = (string)row["typearabic"];
            obj.typeenglish = (string)row["typeenglish"];
            obj.vat = decimal.Parse(row["vat"].ToString());
            obj.buyprice = decimal.Parse(row["buyprice"].ToString());
            obj.price = decimal.Parse(row["price"].ToString());
            obj.note = (string)row["note"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }   
    /// <summary>
    /// Considers only codes made solely of digits. NOT LIKE '%[^0-9]%' drops any code containing
    /// another character, and ISNUMERIC drops the empty string, which passes the first test. For
    /// codes "7", "A12" and "105", the result is 105; if none remain, it returns 0. The filters
    /// always test code, while MAX casts dbcolumn, and a digit-only value beyond int's range makes
    /// the CAST fail on the server.
    /// </summary>
    public static int GetMaxCode(string dbcolumn)
    {
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT count(*) FROM tbMat WHERE code NOT LIKE '%[^0-9]%' AND ISNUMERIC(code) = 1"), DBConnect.DBConnection);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString()); if (count >= 1)
        {
            DBConnect.DBCommand = new SqlCommand(string.Format("SELECT MAX(CAST({0} AS Int)) FROM tbMat WHERE code NOT LIKE '%[^0-9]%' AND ISNUMERIC(code) = 1", dbcolumn), DBConnect.DBConnection);
            int number = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
            DBConnect.DBCommand.Parameters.Clear();
            return number;
        }
        else { return count; }
    }    
    public static int GetMaxCode(string dbcolumn, Guid GroupGuid)
    {
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT count(*) FROM tbMat WHERE code NOT LIKE '%[^0-9]%' AND ISNUMERIC(code) = 1 AND GroupGuid = @GroupGuid"), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@GroupGuid", GroupGuid);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        DBConnect.DBCommand.Parameters.Clear();
        if (count >= 1)
        {
            DBConnect.DBCommand = new SqlCommand(string.Format("SELECT MAX(CAST({0} AS Int)) FROM tbMat WHERE code NOT LIKE '%[^0-9]%' AND ISNUMERIC(code) = 1 AND GroupGuid = @GroupGuid", dbcolumn), DBConnect.DBConnection);
            DBConnect.DBCommand.Parameters.AddWithValue("@GroupGuid", GroupGuid);
            int number = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
            DBConnect.DBCommand.Parameters.Clear();
            return number;
        }
        else { return count; }
    }    
}
