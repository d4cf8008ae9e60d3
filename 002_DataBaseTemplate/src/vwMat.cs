/*
 * Loads rows of the vwMat view through the shared DBConnect command, connection, adapter and
 * reader, and turns each row into a vwMat whose properties carry DataGUI display metadata. Every
 * Fill overload resets the static lstData and dtData, builds a new SqlCommand on
 * DBConnect.DBConnection, and calls LoadList, which fills the table and maps each row through
 * FromValues. FindBy, IsExist, GetUniqueList, GetMaxNumber and GetCount query the view directly
 * and leave the cached list alone. Because each call replaces DBConnect.DBCommand, calls must not
 * overlap, and the reader and scalar queries need DBConnection already open.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

#endregion

public class vwMat
{
    #region List

    /// <summary>
    /// Rows from the most recent Fill call, in the order the adapter returned them; each Fill
    /// replaces the list rather than appending to it.
    /// </summary>
    public static List<vwMat> lstData;
    /// <summary>
    /// Raw table behind lstData from the same Fill; the two are rebuilt together, so they hold the
    /// same rows.
    /// </summary>
    public static DataTable dtData;

    #endregion

    #region Properties

    /// <summary>
    /// Visibility false keeps the key out of the grid, and the empty ControlName means no text box
    /// binds to it.
    /// </summary>
    [DataGUI(GUIName = "guid", Formatting = "", Visibility = false, Width = 100, ControlName = "")]
    public Guid guid { get; set; }

    [DataGUI(GUIName = "groupguid", Formatting = "", Visibility = false, Width = 100, ControlName = "")]
    public Guid groupguid { get; set; }

    [DataGUI(GUIName = "المجموعة", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtgroupname")]
    public string groupname { get; set; }

    [DataGUI(GUIName = "الرمز", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtcode")]
    public string code { get; set; }

    [DataGUI(GUIName = "الاسم", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtname")]
    public string name { get; set; }

    [DataGUI(GUIName = "النوع - عربي", Formatting = "", Visibility = true, Width = 100, ControlName = "Txttypearabic")]
    public string typearabic { get; set; }

    [DataGUI(GUIName = "النوع - إنكليزي", Formatting = "", Visibility = false, Width = 100, ControlName = "Txttypeenglish")]
    public string typeenglish { get; set; }

    /// <summary>
    /// N2 shows money values with two decimals; vat has a text box but is hidden from the grid.
    /// </summary>
    [DataGUI(GUIName = "الضريبة المضافة", Formatting = "N2", Visibility = false, Width = 100, ControlName = "Txtvat")]
    public decimal vat { get; set; }

    [DataGUI(GUIName = "سعر الشراء", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtbuyprice")]
    public decimal buyprice { get; set; }

    [DataGUI(GUIName = "سعر المبيع", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtprice")]
    public decimal price { get; set; }

    [DataGUI(GUIName = "السعر مع الضريبة", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtpricewithvat")]
    public decimal pricewithvat { get; set; }

    [DataGUI(GUIName = "ملاحظات", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtnote")]
    public string note { get; set; }

    #endregion

    #region Helpers

    /// <summary>
    /// Builds one vwMat from any source that returns a column value by name, so DataRow and
    /// SqlDataReader share one mapping. Guids and decimals go through ToString and then a parse. A
    /// DBNull in one of those columns yields empty text, which fails to parse. A DBNull in a string
    /// column fails the cast.
    /// </summary>
    private static vwMat FromValues(Func<string, object> value)
    {
        var obj = new vwMat();
        obj.guid = new Guid(value("guid").ToString());
        obj.groupguid = new Guid(value("groupguid").ToString());
        obj.groupname = (string) value("groupname");
        obj.code = (string) value("code");
        obj.name = (string) value("name");
        obj.typearabic = (string) value("typearabic");
        obj.typeenglish = (string) value("typeenglish");
        obj.vat = decimal.Parse(value("vat").ToString());
        obj.buyprice = decimal.Parse(value("buyprice").ToString());
        obj.price = decimal.Parse(value("price").ToString());
        obj.pricewithvat = decimal.Parse(value("pricewithvat").ToString());
        obj.note = (string) value("note");
        return obj;
    }

    /// <summary>
    /// Expects DBConnect.DBCommand to be set up with its parameters, and dtData and lstData to be
    /// fresh. The adapter opens and closes the connection itself if it is closed, and each filled
    /// row is appended to lstData in table order.
    /// </summary>
    private static void LoadList()
    {
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow r in dtData.Rows)
        {
            lstData.Add(FromValues(c => r[c]));
        }
    }

    #endregion

    #region CRUD

    public static void Fill()
    {
        lstData = new List<vwMat>();
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand("SELECT * FROM vwMat", DBConnect.DBConnection);
        LoadList();
    }

    public static void Fill(Guid guid)
    {
        lstData = new List<vwMat>();
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand("SELECT * FROM vwMat WHERE guid = @guid", DBConnect.DBConnection);
        // Parameters.Clear runs only after LoadList, so the adapter still sees the guid value when
        // it runs the query.
        DBConnect.DBCommand.Parameters.AddWithValue("@Guid", guid);
        LoadList();
        DBConnect.DBCommand.Parameters.Clear();
    }

    public static void Fill(string dbcolumn, object val)
    {
        lstData = new List<vwMat>();
        dtData = new DataTable();
        // dbcolumn goes into the SQL text as written, since a column name cannot be a parameter;
        // only val travels as a parameter.
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM vwMat WHERE {0} = @val", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        LoadList();
        DBConnect.DBCommand.Parameters.Clear();
    }

    public static void Fill(string dbcolumn, string keyword)
    {
        // Each space becomes a wildcard, so "red tea" matches "%red%tea%"
        // in the chosen column.
        keyword = keyword.Replace(" ", "%");
        lstData = new List<vwMat>();
        dtData = new DataTable();
        // LIKE tests only the chosen column, while the exact tests always check code and
        // typearabic. For example, keyword "A 1" gives @like "%A%1%" and @keyword "A%1", so the
        // exact tests compare against text that contains the percent sign.
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM vwMat WHERE {0} LIKE @like or code = @keyword or typearabic = @keyword", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@like", "%" + keyword + "%");
        DBConnect.DBCommand.Parameters.AddWithValue("@keyword", keyword);
        LoadList();
        DBConnect.DBCommand.Parameters.Clear();
    }

    public static void Fill(string dbcolumn, string keyword, string groupname)
    {
        keyword = keyword.Replace(" ", "%");
        lstData = new List<vwMat>();
        dtData = new DataTable();
        // Works like the two-argument search, but rows must also belong to the named group, whose
        // outer spaces are trimmed first. The parentheses keep the OR terms inside the group
        // filter.
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM vwMat WHERE groupname = @groupname AND ({0} LIKE @like or code = @keyword or typearabic = @keyword)", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@groupname", groupname.Trim());
        DBConnect.DBCommand.Parameters.AddWithValue("@like", "%" + keyword + "%");
        DBConnect.DBCommand.Parameters.AddWithValue("@keyword", keyword);
        LoadList();
        DBConnect.DBCommand.Parameters.Clear();
    }

    public static vwMat FindBy(string dbcolumn, object val)
    {
        var obj = new vwMat();
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM vwMat WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {
            while (DBConnect.DBReader.Read())
            {
                obj = FromValues(c => DBConnect.DBReader[c]);
            }
        }
        finally
        {
            // Closing in finally frees the connection for the next command even when FromValues
            // throws on a null column.
            DBConnect.DBReader.Close();
        }
        DBConnect.DBCommand.Parameters.Clear();
        return obj;
    }

    public static bool IsExist(string dbcolumn, object val)
    {
        // Counts matches instead of reading rows, so any count above zero means the value exists.
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT count(*) FROM vwMat WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        bool bexist = count > 0;
        DBConnect.DBCommand.Parameters.Clear();
        return bexist;
    }

    public static List<string> GetUniqueList(string dbcolumn)
    {
        var lst = new List<string>();
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT DISTINCT {0} FROM vwMat", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {
            while (DBConnect.DBReader.Read())
            {
                // Each distinct value is cast to string, so this suits text columns; a NULL among
                // the values makes the cast fail.
                lst.Add((string) DBConnect.DBReader[dbcolumn]);
            }
        }
        finally
        {
            DBConnect.DBReader.Close();
        }
        return lst;
    }

    /// <summary>
    /// Returns 0 for an empty view before asking for MAX, because MAX over no rows gives NULL,
    /// whose empty text would not parse. With rows, the maximum must be integer text. If the column
    /// holds text, values compare as strings, so among "7" and "12" it returns 7.
    /// </summary>
    public static int GetMaxNumber(string dbcolumn)
    {
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM vwMat", DBConnect.DBConnection);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        if (count < 1)
            return count;
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT MAX({0}) FROM vwMat", dbcolumn), DBConnect.DBConnection);
        int number = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        DBConnect.DBCommand.Parameters.Clear();
        return number;
    }

    public static int GetCount(string dbcolumn, object val)
    {
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT COUNT(*) FROM vwMat WHERE {0} = @val", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        DBConnect.DBCommand.Parameters.Clear();
        return count;
    }

    /// <summary>
    /// Counts every row in the view, whatever lstData currently holds.
    /// </summary>
    public static int GetCount()
    {
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM vwMat", DBConnect.DBConnection);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        return count;
    }

    #endregion
}
