/*
 * Loads rows of the vwBarCode view into vwBarCode objects that carry a material guid, code, name,
 * lot number, company, dtex and barcode text, plus four decimal measures. The Fill overloads
 * replace the static dtData and lstData with the result of the whole view, a guid match, an exact
 * column match or a LIKE search, building one object per row. FindBy returns a single object,
 * while IsExist, GetCount, GetUniqueList and GetMaxNumber answer scalar or list questions. Every
 * method goes through the shared DBConnect command, adapter and reader, so each call overwrites
 * what the previous one left there. The DataGUI attributes supply headings, formats, widths and
 * control names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

public class vwBarCode
{
    /// <summary>
    /// A new list is created by every Fill, so earlier references keep the previous result and do
    /// not see later loads.
    /// </summary>
    public static List<vwBarCode> lstData;

    /// <summary>
    /// Holds the table filled by the adapter in the last Fill call, from which lstData is built.
    /// </summary>
    public static DataTable dtData;

    [DataGUI(GUIName = "guid", Formatting = "", Visibility = true, Width = 100 , ControlName = "")]
    public Guid guid { get; set; }
    [DataGUI(GUIName = "matguid", Formatting = "", Visibility = true, Width = 100 , ControlName = "")]
    public Guid matguid { get; set; }
    [DataGUI(GUIName = "code", Formatting = "", Visibility = true, Width = 100 , ControlName = "Txtcode")]
    public string code { get; set; }
    [DataGUI(GUIName = "name", Formatting = "", Visibility = true, Width = 100 , ControlName = "Txtname")]
    public string name { get; set; }
    [DataGUI(GUIName = "lotno", Formatting = "", Visibility = true, Width = 100 , ControlName = "Txtnote")]
    public string lotno { get; set; }
    [DataGUI(GUIName = "company", Formatting = "", Visibility = true, Width = 100 , ControlName = "Txtnote")]
    public string company { get; set; }
    [DataGUI(GUIName = "dtex", Formatting = "", Visibility = true, Width = 100 , ControlName = "Txtnote")]
    public string dtex { get; set; }
    [DataGUI(GUIName = "barcode", Formatting = "", Visibility = true, Width = 100 , ControlName = "Txtbarcode")]
    public string barcode { get; set; }
    /// <summary>
    /// The four measures are decimals shown with the N2 format, two decimal places, for example
    /// 12.5 displays as 12.50 in the current culture.
    /// </summary>
    [DataGUI(GUIName = "layerscount", Formatting = "N2", Visibility = true, Width = 100 , ControlName = "Txtlayerscount")]
    public decimal layerscount { get; set; }
    [DataGUI(GUIName = "concount", Formatting = "N2", Visibility = true, Width = 100 , ControlName = "Txtconcount")]
    public decimal concount { get; set; }
    [DataGUI(GUIName = "grossweight", Formatting = "N2", Visibility = true, Width = 100 , ControlName = "Txtgrossweight")]
    public decimal grossweight { get; set; }
    [DataGUI(GUIName = "netweight", Formatting = "N2", Visibility = true, Width = 100 , ControlName = "Txtnetweight")]
    public decimal netweight { get; set; }

    public static void Fill()
    {
        lstData = new List<vwBarCode>();
        dtData = new DataTable();

        // The columns read below must all exist in the view under these exact names, or the
        // indexer throws ArgumentException.
        DBConnect.DBCommand = new SqlCommand("SELECT * FROM vwBarCode", DBConnect.DBConnection);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);

        // The adapter opens DBConnection on its own if it is closed and closes it again
        // afterwards, so Fill does not depend on an open connection.
        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow row in dtData.Rows)
        {
            vwBarCode item = new vwBarCode();

            item.guid = new Guid(row["guid"].ToString());
            // Both guid columns are parsed from text. A NULL becomes "" and new Guid throws
            // FormatException, which stops the loop.
            item.matguid = new Guid(row["matguid"].ToString());
            // Casting to string throws InvalidCastException for a NULL column, so every text
            // column of every row must hold a value for Fill to finish.
            item.code = (string)row["code"];
            item.name = (string)row["name"];
            item.lotno = (string)row["lotno"];
            item.company = (string)row["company"];
            item.dtex = (string)row["dtex"];
            item.barcode = (string)row["barcode"];
            // ToString and decimal.Parse both follow the current culture, so a value such as 3.75
            // survives the text round trip. A NULL gives "" and a FormatException.
            item.layerscount = decimal.Parse(row["layerscount"].ToString());
            item.concount = decimal.Parse(row["concount"].ToString());
            item.grossweight = decimal.Parse(row["grossweight"].ToString());
            item.netweight = decimal.Parse(row["netweight"].ToString());
            
            lstData.Add(item);
        }
    }

    /// <summary>
    /// Filters the view on its guid column. Only the guid is a parameter, and the rows are mapped
    /// like the full load.
    /// </summary>
    public static void Fill(Guid guid)
    {
        lstData = new List<vwBarCode>();
        dtData = new DataTable();

        DBConnect.DBCommand = new SqlCommand("SELECT * FROM vwBarCode WHERE guid = @guid", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@Guid", guid);

        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);

        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow row in dtData.Rows)
        {
            vwBarCode item = new vwBarCode();

            item.guid = new Guid(row["guid"].ToString());
            item.matguid = new Guid(row["matguid"].ToString());
            item.code = (string)row["code"];
            item.name = (string)row["name"];
            item.lotno = (string)row["lotno"];
            item.company = (string)row["company"];
            item.dtex = (string)row["dtex"];
            item.barcode = (string)row["barcode"];
            item.layerscount = decimal.Parse(row["layerscount"].ToString());
            item.concount = decimal.Parse(row["concount"].ToString());
            item.grossweight = decimal.Parse(row["grossweight"].ToString());
            item.netweight = decimal.Parse(row["netweight"].ToString());
            
            lstData.Add(item);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }

    /// <summary>
    /// Calling this with a string val selects the LIKE overload instead, because string is a closer
    /// match than object. Cast the value to object to force an equality test.
    /// </summary>
    public static void Fill(string dbcolumn, object val)
    {
        lstData = new List<vwBarCode>();
        dtData = new DataTable();

        // dbcolumn goes into the SQL text unchanged, so it has to name a real column of vwBarCode.
        DBConnect.DBCommand = new SqlCommand($"SELECT * FROM vwBarCode WHERE {dbcolumn} = @val", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);

        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow row in dtData.Rows)
        {
            vwBarCode item = new vwBarCode();

            item.guid = new Guid(row["guid"].ToString());
            item.matguid = new Guid(row["matguid"].ToString());
            item.code = (string)row["code"];
            item.name = (string)row["name"];
            item.lotno = (string)row["lotno"];
            item.company = (string)row["company"];
            item.dtex = (string)row["dtex"];
            item.barcode = (string)row["barcode"];
            item.layerscount = decimal.Parse(row["layerscount"].ToString());
            item.concount = decimal.Parse(row["concount"].ToString());
            item.grossweight = decimal.Parse(row["grossweight"].ToString());
            item.netweight = decimal.Parse(row["netweight"].ToString());
            
            lstData.Add(item);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }
    /// <summary>
    /// Substring search. Each space becomes %, so "red 150" becomes the
    /// pattern "%red%150%". Both parts must appear in that order.
    /// </summary>
    public static void Fill(string dbcolumn, string keyword)
    {
        // An empty keyword becomes "%%" and returns every row whose column is not NULL. Double
        // spaces give "%%" inside the pattern, which behaves like one %.
        keyword = keyword.Replace(" ", "%");

        lstData = new List<vwBarCode>();
        dtData = new DataTable();

        // LIKE on a NULL column value is never true, so rows with NULL in dbcolumn are not
        // returned.
        DBConnect.DBCommand = new SqlCommand($"SELECT * FROM vwBarCode WHERE {dbcolumn} LIKE @keyword", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@keyword", "%" + keyword + "%");

        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow row in dtData.Rows)
        {
            vwBarCode item = new vwBarCode();

            item.guid = new Guid(row["guid"].ToString());
            item.matguid = new Guid(row["matguid"].ToString());
            item.code = (string)row["code"];
            item.name = (string)row["name"];
            item.lotno = (string)row["lotno"];
            item.company = (string)row["company"];
            item.dtex = (string)row["dtex"];
            item.barcode = (string)row["barcode"];
            item.layerscount = decimal.Parse(row["layerscount"].ToString());
            item.concount = decimal.Parse(row["concount"].ToString());
            item.grossweight = decimal.Parse(row["grossweight"].ToString());
            item.netweight = decimal.Parse(row["netweight"].ToString());
            
            lstData.Add(item);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }

    /// <summary>
    /// When no row matches, the returned object keeps its defaults, Guid.Empty for both guids, null
    /// strings and zero measures, so check IsExist first when a miss matters.
    /// </summary>
    public static vwBarCode FindBy(string dbcolumn, object val)
    {
        vwBarCode item = new vwBarCode();

        // The parameter name copies the column name, so for "barcode" the SQL reads "WHERE barcode
        // = @barcode".
        DBConnect.DBCommand = new SqlCommand($"SELECT * FROM vwBarCode WHERE {dbcolumn} = {"@" + dbcolumn}", DBConnect.DBConnection);

        DBConnect.DBCommand.Parameters.AddWithValue($"@{dbcolumn}", val);

        // ExecuteReader requires DBConnection to be open before this call.
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {

            // With more than one match, each row overwrites the same item and the last row read is
            // the one returned.
            while (DBConnect.DBReader.Read())
            {
                item.guid = new Guid(DBConnect.DBReader["guid"].ToString());
                item.matguid = new Guid(DBConnect.DBReader["matguid"].ToString());
                item.code = (string)DBConnect.DBReader["code"];
                item.name = (string)DBConnect.DBReader["name"];
                item.lotno = (string)DBConnect.DBReader["lotno"];
                item.company = (string)DBConnect.DBReader["company"];
                item.dtex = (string)DBConnect.DBReader["dtex"];
                item.barcode = (string)DBConnect.DBReader["barcode"];
                item.layerscount = decimal.Parse(DBConnect.DBReader["layerscount"].ToString());
                item.concount = decimal.Parse(DBConnect.DBReader["concount"].ToString());
                item.grossweight = decimal.Parse(DBConnect.DBReader["grossweight"].ToString());
                item.netweight = decimal.Parse(DBConnect.DBReader["netweight"].ToString());
            }
        }
        finally
        {

            // Closing in finally releases the shared reader even after a parse or cast error,
            // since the connection cannot run another command while it is open.
            DBConnect.DBReader.Close();
        }
        DBConnect.DBCommand.Parameters.Clear();
        return item;
    }

    /// <summary>
    /// Returns true when COUNT(*) for the match is at least 1, otherwise false.
    /// </summary>
    public static bool IsExist(string dbcolumn, object val)
    {
        bool res = false;
        DBConnect.DBCommand = new SqlCommand($"SELECT count(*) FROM vwBarCode WHERE {dbcolumn} = {"@" + dbcolumn}", DBConnect.DBConnection);

        DBConnect.DBCommand.Parameters.AddWithValue($"@{dbcolumn}", val);

        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        res = count > 0 ? true : false;
        DBConnect.DBCommand.Parameters.Clear();
        return res;
    }

    /// <summary>
    /// Reads each distinct value back by column name and casts it to string. A numeric or NULL
    /// value throws InvalidCastException.
    /// </summary>
    public static List<string> GetUniqueList(string dbcolumn)
    {
        List<string> lst = new List<string>();

        DBConnect.DBCommand = new SqlCommand($"SELECT DISTINCT {dbcolumn} FROM vwBarCode", DBConnect.DBConnection);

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

    /// <summary>
    /// The row count is checked first because MAX on an empty view is NULL, and its text "" would
    /// make int.Parse throw. An empty view returns 0, and values 2, 9 and 40 return 40.
    /// </summary>
    public static int GetMaxNumber(string dbcolumn)
    {
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM vwBarCode", DBConnect.DBConnection);

        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());

        if (count >= 1)
        {
            DBConnect.DBCommand = new SqlCommand($"SELECT MAX({dbcolumn}) FROM vwBarCode", DBConnect.DBConnection);

            // The maximum is parsed as int, so it only works for integer columns whose values fit
            // in Int32.
            int number = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
            DBConnect.DBCommand.Parameters.Clear();

            return number;
        }
        else
            return count;

    }

    public static int GetCount(string dbcolumn, object val)
    {
        DBConnect.DBCommand = new SqlCommand($"SELECT COUNT(*) FROM vwBarCode WHERE {dbcolumn} = @val", DBConnect.DBConnection);

        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);

        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        DBConnect.DBCommand.Parameters.Clear();
        return count;
    }

    /// <summary>
    /// Counts all rows of the view without any filter.
    /// </summary>
    public static int GetCount()
    {
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM vwBarCode", DBConnect.DBConnection);

        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());

        return count;
    }
}
