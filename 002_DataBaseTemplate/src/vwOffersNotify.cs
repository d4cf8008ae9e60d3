/*
 * Loads rows of the SQL view vwOffersNotify into typed objects and answers small queries against
 * it, all through the command, adapter and reader fields shared on DBConnect and its DBConnection.
 * The Fill overloads build a SELECT with an optional filter and let a SqlDataAdapter copy the rows
 * into the static dtData. Each overload then maps every row into a new object in the static
 * lstData, so callers read those two fields after calling Fill. FindBy, IsExist, GetUniqueList,
 * GetMaxNumber and GetCount run their command directly and return the result without touching
 * lstData or dtData. Each call assigns a new command to DBConnect.DBCommand, replacing the one
 * left by the previous call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// Each instance mirrors one row of the view, and the DataGUI attribute on each property pairs it
/// with a caption, format string, visibility flag, width and control name.
/// </summary>
public class vwOffersNotify
{
    /// <summary>
    /// Holds the typed copy of the rows from the most recent Fill call, in the order the adapter
    /// returned them; every overload assigns a new list, so a reference kept from an earlier call
    /// still holds the old rows.
    /// </summary>
    public static List<vwOffersNotify> lstData;
    /// <summary>
    /// Holds the untyped rows of the most recent Fill and is replaced together with lstData, so
    /// both hold the same rows in the same order until a caller changes one of them.
    /// </summary>
    public static System.Data.DataTable dtData;

    /// <summary>
    /// Four properties (guid, customerguid, agentguid and billtype) carry Visibility = false, and
    /// all the others are marked visible.
    /// </summary>
    [DataGUI(GUIName = "guid", Formatting = "", Visibility = false, Width = 100, ControlName = "")]
    public Guid guid { get; set; }

    [DataGUI(GUIName = "customerguid", Formatting = "", Visibility = false, Width = 100, ControlName = "")]
    public Guid customerguid { get; set; }

    [DataGUI(GUIName = "agentguid", Formatting = "", Visibility = false, Width = 100, ControlName = "")]
    public Guid agentguid { get; set; }

    [DataGUI(GUIName = "billtype", Formatting = "N0", Visibility = false, Width = 100, ControlName = "Txtbilltype")]
    public int billtype { get; set; }

    [DataGUI(GUIName = "الرقم", Formatting = "#", Visibility = true, Width = 100, ControlName = "Txtnumber")]
    public int number { get; set; }

    /// <summary>
    /// This is a .NET custom date pattern giving a two-digit day and month and a four-digit year.
    /// </summary>
    [DataGUI(GUIName = "التاريخ", Formatting = "dd/MM/yyyy", Visibility = true, Width = 100, ControlName = "dtregdate")]
    public DateTime regdate { get; set; }

    [DataGUI(GUIName = "النوع", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtbilltypename")]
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

    [DataGUI(GUIName = "الحالة", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtofferstate")]
    public string offerstate { get; set; }

    /// <summary>
    /// The total, vat and totalnet properties share the "N2" format, and none of them is computed
    /// from the others here because all three come straight from the view.
    /// </summary>
    [DataGUI(GUIName = "الإجمالي", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txttotal")]
    public decimal total { get; set; }

    [DataGUI(GUIName = "الضريبة", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtvat")]
    public decimal vat { get; set; }

    [DataGUI(GUIName = "الصافي", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txttotalnet")]
    public decimal totalnet { get; set; }

    [DataGUI(GUIName = "ملاحظات", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtnote")]
    public string note { get; set; }

    /// <summary>
    /// The daysleft value is read as the view stores it, and nothing in this class derives it from
    /// regdate.
    /// </summary>
    [DataGUI(GUIName = "الأيام المتبقية", Formatting = "N0", Visibility = true, Width = 100, ControlName = "Txtdaysleft")]
    public int daysleft { get; set; }

    /// <summary>
    /// Loads every row of the view with no filter, and an empty view leaves both fields holding
    /// empty collections rather than null.
    /// </summary>
    public static void Fill()
    {
        lstData = new List<vwOffersNotify>();
        dtData = new System.Data.DataTable();
        // SqlDataAdapter.Fill opens DBConnection itself when it is closed and closes it again
        // afterwards, so the Fill overloads do not need the connection open beforehand.
        DBConnect.DBCommand = new System.Data.SqlClient.SqlCommand("SELECT * FROM vwOffersNotify", DBConnect.DBConnection);
        DBConnect.DBAdapter = new System.Data.SqlClient.SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        // The same row-to-object mapping is repeated in each of the six Fill overloads and in
        // FindBy, so a change to the view's columns must be made in all seven places.
        foreach (System.Data.DataRow dr in dtData.Rows)
        {
            vwOffersNotify obj = new vwOffersNotify();
            // Each Guid column goes through text and back, because ToString on the cell gives the
            // hyphenated form and the Guid(string) constructor parses it again.
            obj.guid = new Guid(dr["guid"].ToString());
            obj.customerguid = new Guid(dr["customerguid"].ToString());
            obj.agentguid = new Guid(dr["agentguid"].ToString());
            // A direct cast only unboxes, so the cell must hold exactly an int and not DBNull;
            // anything else throws InvalidCastException and stops the whole load partway, with
            // lstData holding only the rows mapped so far.
            obj.billtype = (int)dr["billtype"];
            obj.number = (int)dr["number"];
            obj.regdate = (DateTime)dr["regdate"];
            // Each string cast likewise requires non-NULL text in its column.
            obj.billtypename = (string)dr["billtypename"];
            obj.customer = (string)dr["customer"];
            obj.phone1 = (string)dr["phone1"];
            obj.phone2 = (string)dr["phone2"];
            obj.agent = (string)dr["agent"];
            obj.offername = (string)dr["offername"];
            obj.address = (string)dr["address"];
            obj.location = (string)dr["location"];
            obj.offerstate = (string)dr["offerstate"];
            // ToString and decimal.Parse both use the current culture, so the value round-trips:
            // 1250.50 becomes "1250.50", or "1250,50" under a comma-decimal culture, and parses
            // back to 1250.50. This also lets a float or money cell be read as decimal.
            obj.total = decimal.Parse(dr["total"].ToString());
            obj.vat = decimal.Parse(dr["vat"].ToString());
            obj.totalnet = decimal.Parse(dr["totalnet"].ToString());
            obj.daysleft = (int)dr["daysleft"];
            obj.note = (string)dr["note"];
            lstData.Add(obj);
        }
    }
    /// <summary>
    /// Loads the rows whose guid column equals the given value into lstData and dtData, and a value
    /// that matches nothing leaves both empty.
    /// </summary>
    public static void Fill(Guid guid)
    {
        lstData = new List<vwOffersNotify>();
        dtData = new System.Data.DataTable();
        DBConnect.DBCommand = new System.Data.SqlClient.SqlCommand("SELECT * FROM vwOffersNotify WHERE guid = @guid", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@Guid", guid);
        DBConnect.DBAdapter = new System.Data.SqlClient.SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (System.Data.DataRow dr in dtData.Rows)
        {
            vwOffersNotify obj = new vwOffersNotify();
            obj.guid = new Guid(dr["guid"].ToString());
            obj.customerguid = new Guid(dr["customerguid"].ToString());
            obj.agentguid = new Guid(dr["agentguid"].ToString());
            obj.billtype = (int)dr["billtype"];
            obj.number = (int)dr["number"];
            obj.regdate = (DateTime)dr["regdate"];
            obj.billtypename = (string)dr["billtypename"];
            obj.customer = (string)dr["customer"];
            obj.phone1 = (string)dr["phone1"];
            obj.phone2 = (string)dr["phone2"];
            obj.agent = (string)dr["agent"];
            obj.offername = (string)dr["offername"];
            obj.address = (string)dr["address"];
            obj.location = (string)dr["location"];
            obj.offerstate = (string)dr["offerstate"];
            obj.total = decimal.Parse(dr["total"].ToString());
            obj.vat = decimal.Parse(dr["vat"].ToString());
            obj.totalnet = decimal.Parse(dr["totalnet"].ToString());
            obj.daysleft = (int)dr["daysleft"];
            obj.note = (string)dr["note"];
            lstData.Add(obj);
        }
        // Clears the parameter collection of the shared command once the rows are loaded, as the
        // other parameterised methods here also do.
        DBConnect.DBCommand.Parameters.Clear();
    }
    /// <summary>
    /// Filters with an equality test on any column the caller names, passing the value as a
    /// parameter. A plain string argument resolves to the Fill(string, string) LIKE overload
    /// instead, so an exact match on text needs the value typed as object, for example
    /// Fill("customer", (object)name).
    /// </summary>
    public static void Fill(string dbcolumn, object val)
    {
        lstData = new List<vwOffersNotify>();
        dtData = new System.Data.DataTable();
        // The dbcolumn text goes into the SQL as written, so it must be a column name of the view,
        // and only the value travels separately as @val.
        DBConnect.DBCommand = new System.Data.SqlClient.SqlCommand(string.Format("SELECT * FROM vwOffersNotify WHERE {0} = @val", dbcolumn), DBConnect.DBConnection);
        // AddWithValue infers the SQL type from the runtime type of val, so a DateTime, int or
        // Guid argument is compared as that type.
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        DBConnect.DBAdapter = new System.Data.SqlClient.SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (System.Data.DataRow dr in dtData.Rows)
        {
            vwOffersNotify obj = new vwOffersNotify();
            obj.guid = new Guid(dr["guid"].ToString());
            obj.customerguid = new Guid(dr["customerguid"].ToString());
            obj.agentguid = new Guid(dr["agentguid"].ToString());
            obj.billtype = (int)dr["billtype"];
            obj.number = (int)dr["number"];
            obj.regdate = (DateTime)dr["regdate"];
            obj.billtypename = (string)dr["billtypename"];
            obj.customer = (string)dr["customer"];
            obj.phone1 = (string)dr["phone1"];
            obj.phone2 = (string)dr["phone2"];
            obj.agent = (string)dr["agent"];
            obj.offername = (string)dr["offername"];
            obj.address = (string)dr["address"];
            obj.location = (string)dr["location"];
            obj.offerstate = (string)dr["offerstate"];
            obj.total = decimal.Parse(dr["total"].ToString());
            obj.vat = decimal.Parse(dr["vat"].ToString());
            obj.totalnet = decimal.Parse(dr["totalnet"].ToString());
            obj.daysleft = (int)dr["daysleft"];
            obj.note = (string)dr["note"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }
    /// <summary>
    /// Filters on billtypename, the type's text name, rather than on the int billtype column, and
    /// keeps rows whose regdate lies in the given range with both bounds included.
    /// </summary>
    public static void Fill(string billtype, DateTime StartDate, DateTime EndDate)
    {
        lstData = new List<vwOffersNotify>();
        dtData = new System.Data.DataTable();
        // If regdate carries a time of day, EndDate must carry one too for rows registered later
        // on the last day to pass the regdate <= @EndDate test.
        DBConnect.DBCommand = new System.Data.SqlClient.SqlCommand("SELECT * FROM vwOffersNotify WHERE billtypename = @billtype AND (regdate >= @StartDate AND regdate <= @EndDate)", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@billtype", billtype);
        DBConnect.DBCommand.Parameters.AddWithValue("@StartDate", StartDate);
        DBConnect.DBCommand.Parameters.AddWithValue("@EndDate", EndDate);
        DBConnect.DBAdapter = new System.Data.SqlClient.SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (System.Data.DataRow dr in dtData.Rows)
        {
            vwOffersNotify obj = new vwOffersNotify();
            obj.guid = new Guid(dr["guid"].ToString());
            obj.customerguid = new Guid(dr["customerguid"].ToString());
            obj.agentguid = new Guid(dr["agentguid"].ToString());
            obj.billtype = (int)dr["billtype"];
            obj.number = (int)dr["number"];
            obj.regdate = (DateTime)dr["regdate"];
            obj.billtypename = (string)dr["billtypename"];
            obj.customer = (string)dr["customer"];
            obj.phone1 = (string)dr["phone1"];
            obj.phone2 = (string)dr["phone2"];
            obj.agent = (string)dr["agent"];
            obj.offername = (string)dr["offername"];
            obj.address = (string)dr["address"];
            obj.location = (string)dr["location"];
            obj.offerstate = (string)dr["offerstate"];
            obj.total = decimal.Parse(dr["total"].ToString());
            obj.vat = decimal.Parse(dr["vat"].ToString());
            obj.totalnet = decimal.Parse(dr["totalnet"].ToString());
            obj.daysleft = (int)dr["daysleft"];
            obj.note = (string)dr["note"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }
    /// <summary>
    /// Applies the same inclusive regdate range as the previous overload but without the type
    /// filter.
    /// </summary>
    public static void Fill(DateTime StartDate, DateTime EndDate)
    {
        lstData = new List<vwOffersNotify>();
        dtData = new System.Data.DataTable();
        DBConnect.DBCommand = new System.Data.SqlClient.SqlCommand("SELECT * FROM vwOffersNotify WHERE  (regdate >= @StartDate AND regdate <= @EndDate)", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@StartDate", StartDate);
        DBConnect.DBCommand.Parameters.AddWithValue("@EndDate", EndDate);
        DBConnect.DBAdapter = new System.Data.SqlClient.SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (System.Data.DataRow dr in dtData.Rows)
        {
            vwOffersNotify obj = new vwOffersNotify();
            obj.guid = new Guid(dr["guid"].ToString());
            obj.customerguid = new Guid(dr["customerguid"].ToString());
            obj.agentguid = new Guid(dr["agentguid"].ToString());
            obj.billtype = (int)dr["billtype"];
            obj.number = (int)dr["number"];
            obj.regdate = (DateTime)dr["regdate"];
            obj.billtypename = (string)dr["billtypename"];
            obj.customer = (string)dr["customer"];
            obj.phone1 = (string)dr["phone1"];
            obj.phone2 = (string)dr["phone2"];
            obj.agent = (string)dr["agent"];
            obj.offername = (string)dr["offername"];
            obj.address = (string)dr["address"];
            obj.location = (string)dr["location"];
            obj.offerstate = (string)dr["offerstate"];
            obj.total = decimal.Parse(dr["total"].ToString());
            obj.vat = decimal.Parse(dr["vat"].ToString());
            obj.totalnet = decimal.Parse(dr["totalnet"].ToString());
            obj.daysleft = (int)dr["daysleft"];
            obj.note = (string)dr["note"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }
    /// <summary>
    /// Performs a substring search on the named column, and keyword must not be null because
    /// Replace is called on it first.
    /// </summary>
    public static void Fill(string dbcolumn, string keyword)
    {
        // Each space becomes a wildcard, so words match in order
        // with anything between them. For example, "red car" becomes "%red%car%" and matches "red
        // sports car".
        keyword = keyword.Replace(" ", "%");
        lstData = new List<vwOffersNotify>();
        dtData = new System.Data.DataTable();
        DBConnect.DBCommand = new System.Data.SqlClient.SqlCommand(string.Format("SELECT * FROM vwOffersNotify WHERE {0} LIKE @keyword", dbcolumn), DBConnect.DBConnection);
        // Adding % at both ends lets the words appear anywhere in the value. A % or _ typed in the
        // keyword also acts as a LIKE wildcard, so "a_c" matches "abc".
        DBConnect.DBCommand.Parameters.AddWithValue("@keyword", "%" + keyword + "%");
        DBConnect.DBAdapter = new System.Data.SqlClient.SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (System.Data.DataRow dr in dtData.Rows)
        {
            vwOffersNotify obj = new vwOffersNotify();
            obj.guid = new Guid(dr["guid"].ToString());
            obj.customerguid = new Guid(dr["customerguid"].ToString());
            obj.agentguid = new Guid(dr["agentguid"].ToString());
            obj.billtype = (int)dr["billtype"];
            obj.number = (int)dr["number"];
            obj.regdate = (DateTime)dr["regdate"];
            obj.billtypename = (string)dr["billtypename"];
            obj.customer = (string)dr["customer"];
            obj.phone1 = (string)dr["phone1"];
            obj.phone2 = (string)dr["phone2"];
            obj.agent = (string)dr["agent"];
            obj.offername = (string)dr["offername"];
            obj.address = (string)dr["address"];
            obj.location = (string)dr["location"];
            obj.offerstate = (string)dr["offerstate"];
            obj.total = decimal.Parse(dr["total"].ToString());
            obj.vat = decimal.Parse(dr["vat"].ToString());
            obj.totalnet = decimal.Parse(dr["totalnet"].ToString());
            obj.daysleft = (int)dr["daysleft"];
            obj.note = (string)dr["note"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }
    /// <summary>
    /// Returns one object for the row where the named column equals val. The loop overwrites the
    /// same object for each row read, so with several matches the last row wins, and with no match
    /// the result is a new object with Guid.Empty ids, zero numbers and null strings.
    /// </summary>
    public static vwOffersNotify FindBy(string dbcolumn, object val)
    {
        vwOffersNotify obj = new vwOffersNotify();
        // The parameter is named after the column, so dbcolumn "number" gives "WHERE number =
        // @number".
        DBConnect.DBCommand = new System.Data.SqlClient.SqlCommand(string.Format("SELECT * FROM vwOffersNotify WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);
        // ExecuteReader needs DBConnection to be open already, unlike the adapter-based Fill
        // overloads, and the ExecuteScalar calls further down need the same.
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {
            while (DBConnect.DBReader.Read())
            {
                obj.guid = new Guid(DBConnect.DBReader["guid"].ToString());
                obj.customerguid = new Guid(DBConnect.DBReader["customerguid"].ToString());
                obj.agentguid = new Guid(DBConnect.DBReader["agentguid"].ToString());
                obj.billtype = (int)DBConnect.DBReader["billtype"];
                obj.number = (int)DBConnect.DBReader["number"];
                obj.regdate = (DateTime)DBConnect.DBReader["regdate"];
                obj.billtypename = (string)DBConnect.DBReader["billtypename"];
                obj.customer = (string)DBConnect.DBReader["customer"];
                obj.phone1 = (string)DBConnect.DBReader["phone1"];
                obj.phone2 = (string)DBConnect.DBReader["phone2"];
                obj.agent = (string)DBConnect.DBReader["agent"];
                obj.offername = (string)DBConnect.DBReader["offername"];
                obj.address = (string)DBConnect.DBReader["address"];
                obj.location = (string)DBConnect.DBReader["location"];
                obj.offerstate = (string)DBConnect.DBReader["offerstate"];
                obj.total = decimal.Parse(DBConnect.DBReader["total"].ToString());
                obj.vat = decimal.Parse(DBConnect.DBReader["vat"].ToString());
                obj.totalnet = decimal.Parse(DBConnect.DBReader["totalnet"].ToString());
                obj.daysleft = (int)DBConnect.DBReader["daysleft"];
                obj.note = (string)DBConnect.DBReader["note"];
            }
        }
        finally
        {
            // Closing in finally releases the reader even when a cast throws, because an open
            // reader blocks further commands on the connection unless multiple active result sets
            // are enabled.
            DBConnect.DBReader.Close();
        }
        // This line is skipped if the loop throws, but the next call builds a new command anyway.
        DBConnect.DBCommand.Parameters.Clear();
        return (obj);
    }
    /// <summary>
    /// Counts matching rows instead of reading them and reports true for any count above zero,
    /// using the same column-named parameter as FindBy.
    /// </summary>
    public static bool IsExist(string dbcolumn, object val)
    {
        bool bexist = false;
        DBConnect.DBCommand = new System.Data.SqlClient.SqlCommand(string.Format("SELECT count(*) FROM vwOffersNotify WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);
        // COUNT(*) always yields one integer row, so the scalar is never NULL and its text always
        // parses.
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        bexist = count > 0 ? true : false;
        DBConnect.DBCommand.Parameters.Clear();
        return (bexist);
    }
    /// <summary>
    /// Returns each distinct value of one column in the order the server sends them. The reader
    /// column is looked up by the same dbcolumn text, so it must be a bare column name and not an
    /// expression.
    /// </summary>
    public static List<string> GetUniqueList(string dbcolumn)
    {
        List<string> lst = new List<string>();
        DBConnect.DBCommand = new System.Data.SqlClient.SqlCommand(string.Format("SELECT DISTINCT {0} FROM vwOffersNotify", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {
            while (DBConnect.DBReader.Read())
            {
                // The string cast requires a text column with no NULL among the distinct values,
                // otherwise InvalidCastException is thrown and the finally block still closes the
                // reader.
                lst.Add((string)DBConnect.DBReader[dbcolumn.ToString()]);
            }
        }
        finally
        {
            DBConnect.DBReader.Close();
        }
        return (lst);
    }
    /// <summary>
    /// Returns the largest value of the named column, or 0 when the view has no rows; for example,
    /// with numbers 3, 9 and 57 it returns 57.
    /// </summary>
    public static int GetMaxNumber(string dbcolumn)
    {
        // The rows are counted first because MAX over no rows gives NULL, whose text form is empty
        // and would make int.Parse throw FormatException.
        DBConnect.DBCommand = new System.Data.SqlClient.SqlCommand("SELECT COUNT(*) FROM vwOffersNotify", DBConnect.DBConnection);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        if (count >= 1)
        {
            DBConnect.DBCommand = new System.Data.SqlClient.SqlCommand(string.Format("SELECT MAX({0}) FROM vwOffersNotify", dbcolumn), DBConnect.DBConnection);
            // The MAX result must read back as whole-number text, so a decimal or date column
            // makes int.Parse throw FormatException.
            int generalNumber = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
            DBConnect.DBCommand.Parameters.Clear();
            return (generalNumber);
        }
        else
        return (count);
    }
    public static int GetCount(string dbcolumn, object val)
    {
        DBConnect.DBCommand = new System.Data.SqlClient.SqlCommand(string.Format("SELECT COUNT(*) FROM vwOffersNotify WHERE {0} = @val", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        DBConnect.DBCommand.Parameters.Clear();
        return (count);
    }
    /// <summary>
    /// Counts every row of the view, using the same query that GetMaxNumber runs as its first step.
    /// </summary>
    public static int GetCount()
    {
        DBConnect.DBCommand = new System.Data.SqlClient.SqlCommand("SELECT COUNT(*) FROM vwOffersNotify", DBConnect.DBConnection);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        return (count);
    }
}
