/*
 * Maps the tbGroups table to tbGroups objects and back through the shared DBConnect command,
 * adapter and reader. Each row carries two Guid columns: guid, the key used by Update and Delete,
 * and parentguid. Static queries build a new SqlCommand on DBConnect.DBConnection, store it in
 * DBConnect.DBCommand, and the Fill overloads replace the static dtData and lstData with the
 * result. Insert, Update and Delete only set CommandText on the command already held there.
 * Keyword searches match name by LIKE, with spaces turned into wildcards, or match code exactly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;


public class tbGroups
{
    //=========================================================================

    public static List<tbGroups> lstData;
    /// <summary>
    /// Like lstData above, this table is replaced on every Fill and holds the raw rows in the same
    /// order as the objects in lstData.
    /// </summary>
    public static DataTable dtData;

    [DataGUI(GUIName = "guid",
              Formatting = "",
              Visibility = false,
              Width = 100,
              ControlName = "")]
    public Guid guid { get; set; }

    /// <summary>
    /// parentguid, like guid, has Visibility false and is read back by parsing its text form, so a
    /// NULL in that column makes the Guid constructor throw FormatException.
    /// </summary>
    [DataGUI(GUIName = "parentguid",
              Formatting = "",
              Visibility = false,
              Width = 100,
              ControlName = "")]
    public Guid parentguid { get; set; }

    /// <summary>
    /// The keyword searches below compare code exactly but match name by LIKE.
    /// </summary>
    [DataGUI(GUIName = "الرمز",
            Formatting = "",
            Visibility = true,
            Width = 100,
            ControlName = "Txtcode")]
    public string code { get; set; }

    [DataGUI(GUIName = "الاسم",
        Formatting = "",
        Visibility = true,
        Width = 100,
        ControlName = "Txtname")]
    public string name { get; set; }

    [DataGUI(GUIName = "ملاحظات",
        Formatting = "",
        Visibility = true,
        Width = 100,
        ControlName = "Txtnote")]
    public string note { get; set; }

    [DataGUI(GUIName = "اسم ملف التصميم",
        Formatting = "",
        Visibility = true,
        Width = 100,
        ControlName = "Cmbreportfilename")]
    public string reportfilename { get; set; }

    //	=================================================================

    public void Insert()
    {
        // The INSERT names no columns, so the six values must follow the table's column order:
        // guid, parentguid, code, name, note, reportfilename. It runs on the command currently
        // held in DBConnect.DBCommand.
        DBConnect.DBCommand.CommandText = "" +
            "INSERT INTO tbGroups " +
            "VALUES (@guid, @parentguid, @code, @name, @note , @reportfilename)";

        DBConnect.DBCommand.Parameters.AddWithValue("@guid", this.guid);
        DBConnect.DBCommand.Parameters.AddWithValue("@parentguid", this.parentguid);
        DBConnect.DBCommand.Parameters.AddWithValue("@code", this.code);
        DBConnect.DBCommand.Parameters.AddWithValue("@name", this.name);
        DBConnect.DBCommand.Parameters.AddWithValue("@note", this.note);
        DBConnect.DBCommand.Parameters.AddWithValue("@reportfilename", this.reportfilename);
        try
        {
            DBConnect.DBCommand.ExecuteNonQuery();
        }
        finally
        {
            DBConnect.DBCommand.Parameters.Clear();
        }
    }

    //=======================================================================

    public void Update()
    {
        // Rewrites every column except guid from this object. The WHERE on guid picks the row, and
        // a guid with no matching row changes nothing and raises no error.
        DBConnect.DBCommand.CommandText = "" +
            "UPDATE tbGroups " +
            "SET parentguid = @parentguid, code = @code, name = @name, note = @note , reportfilename = @reportfilename " +
            "WHERE guid = @guid";

        DBConnect.DBCommand.Parameters.AddWithValue("@parentguid", this.parentguid);
        DBConnect.DBCommand.Parameters.AddWithValue("@code", this.code);
        DBConnect.DBCommand.Parameters.AddWithValue("@name", this.name);
        DBConnect.DBCommand.Parameters.AddWithValue("@note", this.note);
        DBConnect.DBCommand.Parameters.AddWithValue("@reportfilename", this.reportfilename);
        DBConnect.DBCommand.Parameters.AddWithValue("@guid", this.guid);

        try
        {
            DBConnect.DBCommand.ExecuteNonQuery();
        }
        finally
        {
            DBConnect.DBCommand.Parameters.Clear();
        }
    }
    //=======================================================================

    public void Delete()
    {
        // Deletes only the row with this object's guid; rows that hold that value as parentguid
        // are not removed by this statement.
        DBConnect.DBCommand.CommandText = "" +
            "DELETE FROM tbGroups " +
            "WHERE guid = @guid";

        DBConnect.DBCommand.Parameters.AddWithValue("@guid", this.guid);
        try
        {
            DBConnect.DBCommand.ExecuteNonQuery();
        }
        finally
        {
            DBConnect.DBCommand.Parameters.Clear();
        }
    }

    //=======================================================================

    public void DeleteBy(string dbcolumn, object val)
    {
        // Example: DeleteBy("parentguid", g) builds "DELETE FROM tbGroups  WHERE parentguid =
        // @parentguid" and removes every row with that parentguid.
        DBConnect.DBCommand.CommandText = "" +
            string.Format("DELETE FROM tbGroups " +
            " WHERE {0} = {1}", dbcolumn, "@" + dbcolumn);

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

    //=======================================================================

    public void DeleteALL()
    {
        // Empties the whole table in one statement with no parameters.
        DBConnect.DBCommand.CommandText = "" +
            "DELETE FROM tbGroups";

        DBConnect.DBCommand.ExecuteNonQuery();
        DBConnect.DBCommand.Parameters.Clear();
    }

    //=======================================================================

    public static void Fill()
    {
        // Both collections are replaced before the query, so a failed query leaves them empty
        // instead of holding earlier results.
        lstData = new List<tbGroups>();
        dtData = new DataTable();

        // This new command replaces the shared one that Insert, Update and Delete later reuse.
        DBConnect.DBCommand = new SqlCommand("SELECT * FROM tbGroups", DBConnect.DBConnection);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);

        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow row in dtData.Rows)
        {
            tbGroups obj = new tbGroups();

            // These casts need string columns. A NULL in code, name, note or reportfilename
            // arrives as DBNull, and the cast throws InvalidCastException.
            obj.guid = new Guid(row["guid"].ToString());
            obj.parentguid = new Guid(row["parentguid"].ToString());
            obj.code = (string)row["code"];
            obj.name = (string)row["name"];
            obj.note = (string)row["note"];
            obj.reportfilename = (string)row["reportfilename"];
            lstData.Add(obj);
        }
    }
    //=======================================================================

    public static void Fill(Guid guid)
    {
        // Loads the rows whose guid equals the argument; lstData stays empty when none match.
        lstData = new List<tbGroups>();
        dtData = new DataTable();

        DBConnect.DBCommand = new SqlCommand("SELECT * FROM tbGroups" +
            " WHERE guid = @guid", DBConnect.DBConnection);

        DBConnect.DBCommand.Parameters.AddWithValue("@Guid", guid);

        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);

        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow row in dtData.Rows)
        {
            tbGroups obj = new tbGroups();

            obj.guid = new Guid(row["guid"].ToString());
            obj.parentguid = new Guid(row["parentguid"].ToString());
            obj.code = (string)row["code"];
            obj.name = (string)row["name"];
            obj.note = (string)row["note"];
            obj.reportfilename = (string)row["reportfilename"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }
    //=======================================================================

    public static void Fill(string dbcolumn, object val)
    {
        // Filters any column by exact match, with val passed as @val. Passing a string selects the
        // two-argument LIKE overload instead, so equality on a text column needs the value typed
        // as object.
        lstData = new List<tbGroups>();
        dtData = new DataTable();

        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM tbGroups" +
            " WHERE {0} = @val", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);

        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);

        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow row in dtData.Rows)
        {
            tbGroups obj = new tbGroups();

            obj.guid = new Guid(row["guid"].ToString());
            obj.parentguid = new Guid(row["parentguid"].ToString());
            obj.code = (string)row["code"];
            obj.name = (string)row["name"];
            obj.note = (string)row["note"];
            obj.reportfilename = (string)row["reportfilename"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }

    //=======================================================================

    public static void Fill(string dbcolumn, object val, string keyword)
    {
        // Spaces become %; for example "a b" gives the pattern "%a%b%",
        // while @code gets "a%b" as plain text.
        keyword = keyword.Replace(" ", "%");

        lstData = new List<tbGroups>();
        dtData = new DataTable();

        // The column is tested for equality with val, and the name by LIKE or the code exactly, so
        // a name search runs among the rows that val selects.
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM tbGroups" +
            " WHERE {0} = @val AND (name LIKE @keyword or code = @code)", dbcolumn), DBConnect.DBConnection);
        // Example: Fill("parentguid", g, "sales") returns rows whose parentguid is g and whose
        // name contains sales or whose code is exactly sales.
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        DBConnect.DBCommand.Parameters.AddWithValue("@keyword", "%" + keyword + "%");
        DBConnect.DBCommand.Parameters.AddWithValue("@code", keyword);

        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);


        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow row in dtData.Rows)
        {
            tbGroups obj = new tbGroups();

            obj.guid = new Guid(row["guid"].ToString());
            obj.parentguid = new Guid(row["parentguid"].ToString());
            obj.code = (string)row["code"];
            obj.name = (string)row["name"];
            obj.note = (string)row["note"];
            obj.reportfilename = (string)row["reportfilename"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }

    //=======================================================================

    public static void Fill(string dbcolumn, string keyword)
    {
        // Example: Fill("name", "tea cup") searches for name LIKE "%tea%cup%" or code equal to
        // "tea%cup"; either condition alone selects a row.
        keyword = keyword.Replace(" ", "%");

        lstData = new List<tbGroups>();
        dtData = new DataTable();

        // Only the LIKE column varies. The code comparison is always present, so searching another
        // column still returns rows whose code equals the keyword.
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM tbGroups" +
            " WHERE {0} LIKE @keyword or code = @code", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@keyword", "%" + keyword + "%");
        DBConnect.DBCommand.Parameters.AddWithValue("@code", keyword);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);


        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow row in dtData.Rows)
        {
            tbGroups obj = new tbGroups();

            obj.guid = new Guid(row["guid"].ToString());
            obj.parentguid = new Guid(row["parentguid"].ToString());
            obj.code = (string)row["code"];
            obj.name = (string)row["name"];
            obj.note = (string)row["note"];
            obj.reportfilename = (string)row["reportfilename"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }

    //=======================================================================

    public static tbGroups FindBy(string dbcolumn, object val)
    {
        // When nothing matches, this fresh object is returned with default field values rather
        // than null.
        tbGroups obj = new tbGroups();

        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM tbGroups" +
            " WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);

        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);

        // The reader is closed in finally, so it is released even when a cast fails; until then
        // the connection is busy with it.
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {
            // Each row overwrites the same object, so with several matches the last one read is
            // returned.
            while (DBConnect.DBReader.Read())
            {
                obj.guid = new Guid(DBConnect.DBReader["guid"].ToString());
                obj.parentguid = new Guid(DBConnect.DBReader["parentguid"].ToString());
                obj.code = (string)DBConnect.DBReader["code"];
                obj.name = (string)DBConnect.DBReader["name"];
                obj.note = (string)DBConnect.DBReader["note"];
                obj.reportfilename = (string)DBConnect.DBReader["reportfilename"];
            }
        }
        finally
        {
            DBConnect.DBReader.Close();
        }

        DBConnect.DBCommand.Parameters.Clear();

        return obj;
    }

    //=======================================================================

    public static bool IsExist(string dbcolumn, object val)
    {
        bool bexist = false;

        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT count(*) FROM tbGroups" +
            " WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);

        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);

        // The count is parsed from its text form, and any count above zero gives true.
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        bexist = count > 0 ? true : false;

        DBConnect.DBCommand.Parameters.Clear();

        return bexist;
    }

    //=======================================================================

    public static List<string> GetUniqueList(string dbcolumn)
    {
        List<string> lst = new List<string>();

        // Returns each distinct value of the column as a string, in whatever order the server
        // returns them, since there is no ORDER BY.
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT DISTINCT {0} FROM tbGroups", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {
            while (DBConnect.DBReader.Read())
            {
                lst.Add((string)DBConnect.DBReader[dbcolumn.ToString()]);
            }
        }
        finally
        {
            DBConnect.DBReader.Close();
        }

        return lst;
    }

    //=======================================================================

    public static int GetMaxNumber(string dbcolumn)
    {
        // With no rows the method returns 0 without asking for MAX, which over an empty table
        // gives NULL that int.Parse cannot read. Example: values 2, 9 and 4 in dbcolumn give 9.
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM tbGroups", DBConnect.DBConnection);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());

        if (count >= 1)
        {
            DBConnect.DBCommand = new SqlCommand(string.Format("SELECT MAX({0}) FROM tbGroups", dbcolumn), DBConnect.DBConnection);
            int max = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
            DBConnect.DBCommand.Parameters.Clear();
            return max;
        }
        else
            return count;
    }

    //=======================================================================

    public static int GetCount(string dbcolumn, object val)
    {
        // Only val is a parameter; dbcolumn is written into the SQL text as given.
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT COUNT(*) FROM tbGroups" +
            " WHERE {0} = @val", dbcolumn), DBConnect.DBConnection);

        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);

        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());

        DBConnect.DBCommand.Parameters.Clear();

        return count;
    }

    //=======================================================================

    public static int GetCount()
    {
        // Counts every row and leaves this command in DBConnect.DBCommand, where a later Insert,
        // Update or Delete will reuse it.
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM tbGroups", DBConnect.DBConnection);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        return count;
    }

    //=======================================================================

}
