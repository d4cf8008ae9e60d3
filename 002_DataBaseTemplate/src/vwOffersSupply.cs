/*
 * Loads rows of the vwOffersSupply database view into typed vwOffersSupply objects and answers
 * lookup, existence, distinct-value, maximum and count queries against it. Every method builds a
 * fresh SqlCommand on the shared DBConnect.DBConnection and stores it, along with any adapter or
 * reader, in static DBConnect fields, so each call replaces the command left by the previous one.
 * The Fill overloads return nothing and write their result into the static lstData and dtData
 * fields, so callers read those fields after calling Fill. FindBy, IsExist, GetUniqueList,
 * GetMaxNumber and GetCount return their results directly, and because they use ExecuteReader or
 * ExecuteScalar they need the connection already open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

/// <summary>
/// One instance mirrors one row of the view, and every property is public and settable so the
/// mapping code below can assign the columns one by one.
/// </summary>
public class vwOffersSupply
{
    /// <summary>
    /// Typed result of the last Fill call; every Fill assigns a new list, so a reference kept from
    /// an earlier call still points at the old rows.
    /// </summary>
    public static List<vwOffersSupply> lstData;
    /// <summary>
    /// Holds the same rows as lstData in raw DataTable form, including any view columns that have
    /// no matching property; it is replaced together with lstData.
    /// </summary>
    public static DataTable dtData;
    #region Variables
    /// <summary>
    /// Hidden key fields use the property name as GUIName and an empty ControlName, while visible
    /// fields carry a caption and a ControlName built from a prefix plus the property name.
    /// </summary>
    [DataGUI(GUIName = "guid", Formatting = "", Visibility = false, Width = 100, ControlName = "")]
    public Guid guid { get; set; }
    [DataGUI(GUIName = "customerguid", Formatting = "", Visibility = false, Width = 100, ControlName = "")]
    public Guid customerguid { get; set; }
    [DataGUI(GUIName = "agentguid", Formatting = "", Visibility = false, Width = 100, ControlName = "")]
    public Guid agentguid { get; set; }
    [DataGUI(GUIName = "billtype", Formatting = "N0", Visibility = false, Width = 100, ControlName = "Txtbilltype")]
    public Int32 billtype { get; set; }
    [DataGUI(GUIName = "الرقم", Formatting = "#", Visibility = true, Width = 100, ControlName = "Txtnumber")]
    public Int32 number { get; set; }
    [DataGUI(GUIName = "التاريخ", Formatting = "dd/MM/yyyy", Visibility = true, Width = 100, ControlName = "dtregdate")]
    public DateTime regdate { get; set; }
    [DataGUI(GUIName = "billtypename", Formatting = "", Visibility = false, Width = 100, ControlName = "Txtbilltypename")]
    public string billtypename { get; set; }
    [DataGUI(GUIName = "الزبون", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtcustomer")]
    public string customer { get; set; }
    [DataGUI(GUIName = "هاتف 1", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtphone1")]
    public string phone1 { get; set; }
    [DataGUI(GUIName = "هاتف 2", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtphone2")]
    public string phone2 { get; set; }
    [DataGUI(GUIName = "المندوب", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtagent")]
    public string agent { get; set; }
    [DataGUI(GUIName = "اسم العرض", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtoffername")]
    public string offername { get; set; }
    [DataGUI(GUIName = "العنوان", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtaddress")]
    public string address { get; set; }
    [DataGUI(GUIName = "الموقع", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtlocation")]
    public string location { get; set; }
    [DataGUI(GUIName = "رمز المادة", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtcode")]
    public string code { get; set; }
    [DataGUI(GUIName = "اسم المادة", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtname")]
    public string name { get; set; }
    [DataGUI(GUIName = "الكمية", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtqty")]
    public decimal qty { get; set; }
    [DataGUI(GUIName = "كمية التوريد", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtqtyout")]
    public decimal qtyout { get; set; }
    #endregion
    #region GetData
    /// <summary>
    /// Loads every row of the view. SqlDataAdapter.Fill opens a closed connection itself and closes
    /// it again afterwards, so this overload does not need an open connection. An empty view leaves
    /// lstData and dtData empty rather than null.
    /// </summary>
    public static void Fill()
    {
        lstData = new List<vwOffersSupply>();
        dtData = new DataTable();
        // The command and adapter go into the shared DBConnect fields, replacing those of any
        // earlier call.
        DBConnect.DBCommand = new SqlCommand(@"SELECT * FROM vwOffersSupply", DBConnect.DBConnection);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow dr in dtData.Rows)
        {
            var obj = new vwOffersSupply();
            // Guids are rebuilt from their text form, which works whether the column comes back as
            // a uniqueidentifier or as a string.
            obj.guid = new Guid(dr[@"guid"].ToString());
            obj.customerguid = new Guid(dr[@"customerguid"].ToString());
            obj.agentguid = new Guid(dr[@"agentguid"].ToString());
            // Direct casts need the exact CLR type. A DBNull in any of these columns throws
            // InvalidCastException and ends the fill, leaving lstData holding only the rows mapped
            // so far.
            obj.billtype = (Int32)dr[@"billtype"];
            obj.number = (Int32)dr[@"number"];
            obj.regdate = (DateTime)dr[@"regdate"];
            obj.billtypename = (string)dr[@"billtypename"];
            obj.customer = (string)dr[@"customer"];
            obj.phone1 = (string)dr[@"phone1"];
            obj.phone2 = (string)dr[@"phone2"];
            obj.agent = (string)dr[@"agent"];
            obj.offername = (string)dr[@"offername"];
            obj.address = (string)dr[@"address"];
            obj.location = (string)dr[@"location"];
            obj.code = (string)dr[@"code"];
            obj.name = (string)dr[@"name"];
            // Quantities pass through their text form, with the current culture used on both
            // sides, so int, decimal or numeric columns all end up as decimal.
            obj.qty = decimal.Parse(dr[@"qty"].ToString());
            obj.qtyout = decimal.Parse(dr[@"qtyout"].ToString());
            lstData.Add(obj);
        }
    }
    /// <summary>
    /// Loads only the rows whose guid column equals the argument, which is sent as a parameter
    /// rather than placed in the SQL text.
    /// </summary>
    public static void Fill(Guid guid)
    {
        lstData = new List<vwOffersSupply>();
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand(@"SELECT * FROM vwOffersSupply WHERE guid = @guid", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue(@"@Guid", guid);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow dr in dtData.Rows)
        {
            var obj = new vwOffersSupply();
            obj.guid = new Guid(dr[@"guid"].ToString());
            obj.customerguid = new Guid(dr[@"customerguid"].ToString());
            obj.agentguid = new Guid(dr[@"agentguid"].ToString());
            obj.billtype = (Int32)dr[@"billtype"];
            obj.number = (Int32)dr[@"number"];
            obj.regdate = (DateTime)dr[@"regdate"];
            obj.billtypename = (string)dr[@"billtypename"];
            obj.customer = (string)dr[@"customer"];
            obj.phone1 = (string)dr[@"phone1"];
            obj.phone2 = (string)dr[@"phone2"];
            obj.agent = (string)dr[@"agent"];
            obj.offername = (string)dr[@"offername"];
            obj.address = (string)dr[@"address"];
            obj.location = (string)dr[@"location"];
            obj.code = (string)dr[@"code"];
            obj.name = (string)dr[@"name"];
            obj.qty = decimal.Parse(dr[@"qty"].ToString());
            obj.qtyout = decimal.Parse(dr[@"qtyout"].ToString());
            lstData.Add(obj);
        }
        // Reached only when the fill and the mapping succeed; an exception above leaves the
        // parameter on the shared command.
        DBConnect.DBCommand.Parameters.Clear();
    }
    /// <summary>
    /// Keeps a row only when its StartDate is on or after the StartDate argument and its EndDate is
    /// on or before the EndDate argument. A row that starts before the range is therefore excluded
    /// even if it ends inside it. DateTime arguments keep their time part, so an EndDate at
    /// midnight excludes a row that ends later on the same day.
    /// </summary>
    public static void Fill(DateTime StartDate, DateTime EndDate)
    {
        lstData = new List<vwOffersSupply>();
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand(@"SELECT * FROM vwOffersSupply WHERE StartDate >= @StartDate AND EndDate <= @EndDate", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@StartDate", StartDate);
        DBConnect.DBCommand.Parameters.AddWithValue("@EndDate", EndDate);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow dr in dtData.Rows)
        {
            var obj = new vwOffersSupply();
            obj.guid = new Guid(dr[@"guid"].ToString());
            obj.customerguid = new Guid(dr[@"customerguid"].ToString());
            obj.agentguid = new Guid(dr[@"agentguid"].ToString());
            obj.billtype = (Int32)dr[@"billtype"];
            obj.number = (Int32)dr[@"number"];
            obj.regdate = (DateTime)dr[@"regdate"];
            obj.billtypename = (string)dr[@"billtypename"];
            obj.customer = (string)dr[@"customer"];
            obj.phone1 = (string)dr[@"phone1"];
            obj.phone2 = (string)dr[@"phone2"];
            obj.agent = (string)dr[@"agent"];
            obj.offername = (string)dr[@"offername"];
            obj.address = (string)dr[@"address"];
            obj.location = (string)dr[@"location"];
            obj.code = (string)dr[@"code"];
            obj.name = (string)dr[@"name"];
            obj.qty = decimal.Parse(dr[@"qty"].ToString());
            obj.qtyout = decimal.Parse(dr[@"qtyout"].ToString());
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }
    public static void Fill(string dbcolumn, object val)
    {
        lstData = new List<vwOffersSupply>();
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand(string.Format(@"SELECT * FROM vwOffersSupply WHERE {0} = @val", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow dr in dtData.Rows)
        {
            var obj = new vwOffersSupply();
            obj.guid = new Guid(dr[@"guid"].ToString());
            obj.customerguid = new Guid(dr[@"customerguid"].ToString());
            obj.agentguid = new Guid(dr[@"agentguid"].ToString());
            obj.billtype = (Int32)dr[@"billtype"];
            obj.number = (Int32)dr[@"number"];
            obj.regdate = (DateTime)dr[@"regdate"];
            obj.billtypename = (string)dr[@"billtypename"];
            obj.customer = (string)dr[@"customer"];
            obj.phone1 = (string)dr[@"phone1"];
            obj.phone2 = (string)dr[@"phone2"];
            obj.agent = (string)dr[@"agent"];
            obj.offername = (string)dr[@"offername"];
            obj.address = (string)dr[@"address"];
            obj.location = (string)dr[@"location"];
            obj.code = (string)dr[@"code"];
            obj.name = (string)dr[@"name"];
            obj.qty = decimal.Parse(dr[@"qty"].ToString());
            obj.qtyout = decimal.Parse(dr[@"qtyout"].ToString());
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }
    /// <summary>
    /// Contains-style search: spaces in the keyword become % wildcards and the whole term is
    /// wrapped in %. So "red box" becomes "%red%box%", which matches "red cardboard box" but not
    /// "box red". A null keyword throws on Replace before any query runs.
    /// </summary>
    public static void Fill(string dbcolumn, string keyword)
    {
        keyword = keyword.Replace(" ", "%");
        lstData = new List<vwOffersSupply>();
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand(string.Format(@"SELECT * FROM vwOffersSupply WHERE {0} LIKE @keyword", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@keyword", "%" + keyword + "%");
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow dr in dtData.Rows)
        {
            var obj = new vwOffersSupply();
            obj.guid = new Guid(dr[@"guid"].ToString());
            obj.customerguid = new Guid(dr[@"customerguid"].ToString());
            obj.agentguid = new Guid(dr[@"agentguid"].ToString());
            obj.billtype = (Int32)dr[@"billtype"];
            obj.number = (Int32)dr[@"number"];
            obj.regdate = (DateTime)dr[@"regdate"];
            obj.billtypename = (string)dr[@"billtypename"];
            obj.customer = (string)dr[@"customer"];
            obj.phone1 = (string)dr[@"phone1"];
            obj.phone2 = (string)dr[@"phone2"];
            obj.agent = (string)dr[@"agent"];
            obj.offername = (string)dr[@"offername"];
            obj.address = (string)dr[@"address"];
            obj.location = (string)dr[@"location"];
            obj.code = (string)dr[@"code"];
            obj.name = (string)dr[@"name"];
            obj.qty = decimal.Parse(dr[@"qty"].ToString());
            obj.qtyout = decimal.Parse(dr[@"qtyout"].ToString());
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }
    #endregion
    #region GetById
    /// <summary>
    /// Copies every matching row read by the DataReader into the same object, so when several rows
    /// match, the last one read wins. With no match the result is still a new object, never null,
    /// holding Guid.Empty, zero numbers, DateTime.MinValue and null strings. ExecuteReader does not
    /// open the connection, so it must already be open.
    /// </summary>
    public static vwOffersSupply FindBy(string dbcolumn, object val)
    {
        var obj = new vwOffersSupply();
        // The parameter is named after the column: dbcolumn "number" gives "WHERE number =
        // @number". dbcolumn must therefore also be valid as a parameter name.
        DBConnect.DBCommand = new SqlCommand(string.Format(@"SELECT * FROM vwOffersSupply WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue(string.Format(@"@{0}", dbcolumn), val);
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {
            while (DBConnect.DBReader.Read())
            {
                obj.guid = new Guid(DBConnect.DBReader[@"guid"].ToString());
                obj.customerguid = new Guid(DBConnect.DBReader[@"customerguid"].ToString());
                obj.agentguid = new Guid(DBConnect.DBReader[@"agentguid"].ToString());
                obj.billtype = (Int32)DBConnect.DBReader[@"billtype"];
                obj.number = (Int32)DBConnect.DBReader[@"number"];
                obj.regdate = (DateTime)DBConnect.DBReader[@"regdate"];
                obj.billtypename = (string)DBConnect.DBReader[@"billtypename"];
                obj.customer = (string)DBConnect.DBReader[@"customer"];
                obj.phone1 = (string)DBConnect.DBReader[@"phone1"];
                obj.phone2 = (string)DBConnect.DBReader[@"phone2"];
                obj.agent = (string)DBConnect.DBReader[@"agent"];
                obj.offername = (string)DBConnect.DBReader[@"offername"];
                obj.address = (string)DBConnect.DBReader[@"address"];
                obj.location = (string)DBConnect.DBReader[@"location"];
                obj.code = (string)DBConnect.DBReader[@"code"];
                obj.name = (string)DBConnect.DBReader[@"name"];
                obj.qty = decimal.Parse(DBConnect.DBReader[@"qty"].ToString());
                obj.qtyout = decimal.Parse(DBConnect.DBReader[@"qtyout"].ToString());
            }
        }
        finally
        {
            // Closing the reader in finally frees the connection for the next command even when a
            // cast throws, since a SqlConnection allows only one open reader by default.
            DBConnect.DBReader.Close();
        }
        DBConnect.DBCommand.Parameters.Clear();
        return obj;
    }
    #endregion
    #region Validate
    /// <summary>
    /// Counts the matching rows and reports true for any count above zero. Three rows with number
    /// 15 give a count of 3 and true; none give 0 and false. The parameter is named after the
    /// column, as in FindBy.
    /// </summary>
    public static bool IsExist(string dbcolumn, object val)
    {
        bool bexist = false;
        DBConnect.DBCommand = new SqlCommand(string.Format(@"SELECT count(*) FROM vwOffersSupply WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue(string.Format(@"@{0}", dbcolumn), val);
        // ExecuteScalar returns the COUNT as an object, and going through ToString and int.Parse
        // turns it into an int.
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        bexist = (count > 0) ? true : false;
        DBConnect.DBCommand.Parameters.Clear();
        return bexist;
    }
    #endregion
    #region GetUniqueList
    /// <summary>
    /// Returns each distinct value of one column in the order the server sends them. The cast to
    /// string means every value must be non-null text; a NULL or numeric value throws
    /// InvalidCastException, and the finally block still closes the reader.
    /// </summary>
    public static List<string> GetUniqueList(string dbcolumn)
    {
        var lst = new List<string>();
        DBConnect.DBCommand = new SqlCommand(string.Format(@"SELECT DISTINCT {0} FROM vwOffersSupply", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {
            while (DBConnect.DBReader.Read())
            {
                // The reader is indexed by the same name used in the SELECT, so dbcolumn must be a
                // plain column name that comes back unchanged as the result column name.
                lst.Add((string)DBConnect.DBReader[dbcolumn.ToString()]);
            }
        }
        finally
        {
            DBConnect.DBReader.Close();
        }
        return lst;
    }
    #endregion
    #region GetMaxNumber
    /// <summary>
    /// Returns the largest value of dbcolumn, or 0 when the view has no rows. The row count is
    /// checked first because MAX over an empty set yields NULL, whose text form is empty and would
    /// make int.Parse throw. Numbers 3, 7 and 12 return 12, and an empty view returns 0 without
    /// running MAX.
    /// </summary>
    public static int GetMaxNumber(string dbcolumn)
    {
        DBConnect.DBCommand = new SqlCommand(@"SELECT COUNT(*) FROM vwOffersSupply", DBConnect.DBConnection);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        if (count >= 1)
        {
            DBConnect.DBCommand = new SqlCommand(string.Format(@"SELECT MAX({0}) FROM vwOffersSupply", dbcolumn), DBConnect.DBConnection);
            // Parsing the text form means dbcolumn must hold whole numbers that fit in Int32; a
            // value such as 12.50 fails to parse.
            int number = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
            DBConnect.DBCommand.Parameters.Clear();
            return number;
        }
        else
            return count;
    }
    #endregion
    #region GetDataCount
    public static int GetCount(string dbcolumn, object val)
    {
        DBConnect.DBCommand = new SqlCommand(string.Format(@"SELECT COUNT(*) FROM vwOffersSupply WHERE {0} = @val", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        DBConnect.DBCommand.Parameters.Clear();
        return count;
    }

    /// <summary>
    /// Counts all rows with no filter, so right after the parameterless Fill it equals
    /// lstData.Count as long as the view's data has not changed in between.
    /// </summary>
    public static int GetCount()
    {
        DBConnect.DBCommand = new SqlCommand(@"SELECT COUNT(*) FROM vwOffersSupply", DBConnect.DBConnection);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        return count;
    }
    #endregion
}
