/*
 * Loads rows of the vwPay database view into objects and answers lookup, count and maximum queries
 * against the same view. Each Fill overload builds a query, fills the static DataTable dtData
 * through a SqlDataAdapter, then copies every row into a new vwPay added to the static list
 * lstData, so both hold only the latest Fill's result. Every method runs through the shared
 * DBConnect command, adapter, reader and connection, replacing DBConnect.DBCommand each time, so
 * calls must run one after another. Column names from callers are bracket-quoted by QuoteColumn,
 * while compared values travel as SQL parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


/// <summary>
/// One instance holds one row of the view; the static members hold the shared result set and the
/// query helpers that fill it.
/// </summary>
public class vwPay
{
    /// <summary>
    /// Replaced with a new list, never appended to, by every Fill overload; null until the first
    /// Fill runs.
    /// </summary>
    public static List<vwPay> lstData;
    /// <summary>
    /// The raw table behind lstData from the same Fill call, keeping the view's own column names.
    /// </summary>
    public static DataTable dtData;

	/// <summary>
	/// Each property mirrors the view column of the same name; guid, customerguid and paytype are
	/// the ones marked Visibility = false, the rest carry Visibility = true with a caption and
	/// format.
	/// </summary>
	[DataGUI(GUIName = "guid", Formatting = "", Visibility = false, Width = 100, ControlName = "")]  
    public Guid guid { get; set; }
    [DataGUI(GUIName = "customerguid", Formatting = "", Visibility = false, Width = 100, ControlName = "")]  
    public Guid customerguid { get; set; }
    [DataGUI(GUIName = "paytype", Formatting = "N0", Visibility = false, Width = 100, ControlName = "Txtpaytype")]  
    public int paytype { get; set; }
    [DataGUI(GUIName = "العملية", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtpaytypename")]  
    public string paytypename { get; set; }
    [DataGUI(GUIName = "التاريخ", Formatting = "dd/MM/yyyy", Visibility = true, Width = 100, ControlName = "dtpaydate")]  
    public DateTime paydate { get; set; }
    [DataGUI(GUIName = "الرقم", Formatting = "#", Visibility = true, Width = 100, ControlName = "Txtnumber")]  
    public int number { get; set; }
    [DataGUI(GUIName = "الحساب", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtcustomer")]  
    public string customer { get; set; }
    [DataGUI(GUIName = "النوع", Formatting = "", Visibility = true, Width = 100, ControlName = "TxtCustomerType")]  
    public string CustomerType { get; set; }
    [DataGUI(GUIName = "طريقة الدفع", Formatting = "", Visibility = true, Width = 100, ControlName = "CmbCashType")]  
    public string cashtype { get; set; }
    [DataGUI(GUIName = "اسم البنك", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtbankname")]  
    public string bankname { get; set; }
    [DataGUI(GUIName = "مقبوض", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtamountin")]  
    public decimal amountin { get; set; }
    [DataGUI(GUIName = "مدفوع", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtamountout")]  
    public decimal amountout { get; set; }
    [DataGUI(GUIName = "ملاحظات", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtnote")]  
    public string note { get; set; }

    
    /// <summary>
    /// Loads every row of the view with no filter.
    /// </summary>
    public static void Fill()
    {
        lstData = new List<vwPay>();
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand("SELECT * FROM vwPay", DBConnect.DBConnection);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        // A view with no rows leaves both dtData and lstData empty rather than null.
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow dr in dtData.Rows)
        {
            var o = new vwPay();
            // The Guid is rebuilt from the value's text; a NULL in the view becomes an empty
            // string here and the constructor throws FormatException.
            o.guid = new Guid(dr["guid"].ToString());
            o.customerguid = new Guid(dr["customerguid"].ToString());
            o.paytype = (int)dr["paytype"];
            // Direct casts like this throw InvalidCastException on DBNull, so every int, string
            // and date column must be non-null in the view for Fill to finish.
            o.paytypename = (string)dr["paytypename"];
            o.paydate = (DateTime)dr["paydate"];
            o.number = (int)dr["number"];
            o.customer = (string)dr["customer"];
            o.CustomerType = (string)dr["CustomerType"];
            o.cashtype = (string)dr["cashtype"];
            o.bankname = (string)dr["bankname"];
            // Amounts round-trip through text in the current culture; a NULL amount gives an empty
            // string and decimal.Parse throws.
            o.amountin = decimal.Parse(dr["amountin"].ToString());
            o.amountout = decimal.Parse(dr["amountout"].ToString());
            o.note = (string)dr["note"];
            lstData.Add(o);
        }
    }
    
    /// <summary>
    /// Both bounds are inclusive; if paydate holds a time of day, an EndDate at 00:00 leaves out
    /// later rows from that same day.
    /// </summary>
    public static void Fill(DateTime StartDate, DateTime EndDate)
    {
        lstData = new List<vwPay>();
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand("SELECT * FROM vwPay WHERE paydate >= @StartDate AND paydate <= @EndDate", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@StartDate", StartDate);
        DBConnect.DBCommand.Parameters.AddWithValue("@EndDate", EndDate);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow dr in dtData.Rows)
        {
            var o = new vwPay();
            o.guid = new Guid(dr["guid"].ToString());
            o.customerguid = new Guid(dr["customerguid"].ToString());
            o.paytype = (int)dr["paytype"];
            o.paytypename = (string)dr["paytypename"];
            o.paydate = (DateTime)dr["paydate"];
            o.number = (int)dr["number"];
            o.customer = (string)dr["customer"];
            o.CustomerType = (string)dr["CustomerType"];
            o.cashtype = (string)dr["cashtype"];
            o.bankname = (string)dr["bankname"];
            o.amountin = decimal.Parse(dr["amountin"].ToString());
            o.amountout = decimal.Parse(dr["amountout"].ToString());
            o.note = (string)dr["note"];
            lstData.Add(o);
        }
    }
    
    /// <summary>
    /// Same inclusive date range as the two-date overload, further limited to rows whose paytype
    /// equals the given value.
    /// </summary>
    public static void Fill(int paytype, DateTime StartDate, DateTime EndDate)
    {
        lstData = new List<vwPay>();
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand("SELECT * FROM vwPay WHERE paytype = @paytype AND (paydate >= @StartDate AND paydate <= @EndDate)", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@PayType", paytype);
        DBConnect.DBCommand.Parameters.AddWithValue("@StartDate", StartDate);
        DBConnect.DBCommand.Parameters.AddWithValue("@EndDate", EndDate);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow dr in dtData.Rows)
        {
            var o = new vwPay();
            o.guid = new Guid(dr["guid"].ToString());
            o.customerguid = new Guid(dr["customerguid"].ToString());
            o.paytype = (int)dr["paytype"];
            o.paytypename = (string)dr["paytypename"];
            o.paydate = (DateTime)dr["paydate"];
            o.number = (int)dr["number"];
            o.customer = (string)dr["customer"];
            o.CustomerType = (string)dr["CustomerType"];
            o.cashtype = (string)dr["cashtype"];
            o.bankname = (string)dr["bankname"];
            o.amountin = decimal.Parse(dr["amountin"].ToString());
            o.amountout = decimal.Parse(dr["amountout"].ToString());
            o.note = (string)dr["note"];
            lstData.Add(o);
        }
    }

    /// <summary>
    /// Loads the rows whose guid equals the given value; lstData ends empty when none match.
    /// </summary>
    public static void Fill(Guid guid)
    {
        lstData = new List<vwPay>();
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand("SELECT * FROM vwPay WHERE guid = @guid", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@Guid", guid);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow dr in dtData.Rows)
        {
            var o = new vwPay();
			o.guid = new Guid(dr["guid"].ToString());
            o.customerguid = new Guid(dr["customerguid"].ToString());
            o.paytype = (int)dr["paytype"];
            o.paytypename = (string)dr["paytypename"];
            o.paydate = (DateTime)dr["paydate"];
            o.number = (int)dr["number"];
            o.customer = (string)dr["customer"];
            o.CustomerType = (string)dr["CustomerType"];
            o.cashtype = (string)dr["cashtype"];
            o.bankname = (string)dr["bankname"];
            o.amountin = decimal.Parse(dr["amountin"].ToString());
            o.amountout = decimal.Parse(dr["amountout"].ToString());
            o.note = (string)dr["note"];
            lstData.Add(o);
        }
        // Empties the shared command's parameter collection once the rows are copied.
        DBConnect.DBCommand.Parameters.Clear();
    }

    /// <summary>
    /// Generic equality filter: the caller names the column and the value is sent as a parameter,
    /// so its type should match that column.
    /// </summary>
    public static void Fill(string dbcolumn, object val)
    {
        lstData = new List<vwPay>();
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM vwPay WHERE {0} = @val", QuoteColumn(dbcolumn)), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow dr in dtData.Rows)
        {
            var o = new vwPay();
			o.guid = new Guid(dr["guid"].ToString());
            o.customerguid = new Guid(dr["customerguid"].ToString());
            o.paytype = (int)dr["paytype"];
            o.paytypename = (string)dr["paytypename"];
            o.paydate = (DateTime)dr["paydate"];
            o.number = (int)dr["number"];
            o.customer = (string)dr["customer"];
            o.CustomerType = (string)dr["CustomerType"];
            o.cashtype = (string)dr["cashtype"];
            o.bankname = (string)dr["bankname"];
            o.amountin = decimal.Parse(dr["amountin"].ToString());
            o.amountout = decimal.Parse(dr["amountout"].ToString());
            o.note = (string)dr["note"];
            lstData.Add(o);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }

    /// <summary>
    /// Contains-style search on any text column named by the caller.
    /// </summary>
    public static void Fill(string dbcolumn, string keyword)
    {
        // Each space becomes a % wildcard, so "ab cd" is sent as
        // "%ab%cd%" and matches "ab" followed later by "cd" with anything between.
        keyword = keyword.Replace(" ", "%");
        lstData = new List<vwPay>();
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM vwPay WHERE {0} LIKE @keyword", QuoteColumn(dbcolumn)), DBConnect.DBConnection);
        // Wrapping in % makes the match a substring test; an empty keyword becomes "%%" and
        // matches every non-NULL value, and a % or _ typed by the user also acts as a wildcard.
        DBConnect.DBCommand.Parameters.AddWithValue("@keyword", "%" + keyword + "%");
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow dr in dtData.Rows)
        {
            var o = new vwPay();
			o.guid = new Guid(dr["guid"].ToString());
            o.customerguid = new Guid(dr["customerguid"].ToString());
            o.paytype = (int)dr["paytype"];
            o.paytypename = (string)dr["paytypename"];
            o.paydate = (DateTime)dr["paydate"];
            o.number = (int)dr["number"];
            o.customer = (string)dr["customer"];
            o.CustomerType = (string)dr["CustomerType"];
            o.cashtype = (string)dr["cashtype"];
            o.bankname = (string)dr["bankname"];
            o.amountin = decimal.Parse(dr["amountin"].ToString());
            o.amountout = decimal.Parse(dr["amountout"].ToString());
            o.note = (string)dr["note"];
            lstData.Add(o);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }

    /// <summary>
    /// Returns a fresh vwPay rather than null when no row matches, so guid is Guid.Empty, strings
    /// are null and numbers 0; with several matches the loop overwrites the fields and the last row
    /// read wins.
    /// </summary>
    public static vwPay FindBy(string dbcolumn, object val)
    {
        var obj = new vwPay();
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM vwPay WHERE {0} = @val", QuoteColumn(dbcolumn)), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {
            while (DBConnect.DBReader.Read())
            {
                obj.guid = new Guid(DBConnect.DBReader["guid"].ToString());
                obj.customerguid = new Guid(DBConnect.DBReader["customerguid"].ToString());
                obj.paytype = (int)DBConnect.DBReader["paytype"];
                obj.paytypename = (string)DBConnect.DBReader["paytypename"];
                obj.paydate = (DateTime)DBConnect.DBReader["paydate"];
                obj.number = (int)DBConnect.DBReader["number"];
                obj.customer = (string)DBConnect.DBReader["customer"];
                obj.CustomerType = (string)DBConnect.DBReader["CustomerType"];
                obj.cashtype = (string)DBConnect.DBReader["cashtype"];
                obj.bankname = (string)DBConnect.DBReader["bankname"];
                obj.amountin = decimal.Parse(DBConnect.DBReader["amountin"].ToString());
                obj.amountout = decimal.Parse(DBConnect.DBReader["amountout"].ToString());
                obj.note = (string)DBConnect.DBReader["note"];
            }
        }
        finally
        {
            // Closing in finally frees the connection even when a cast throws, since a
            // SqlConnection runs no other command while a reader is open unless MARS is enabled.
            DBConnect.DBReader.Close();
        }
        DBConnect.DBCommand.Parameters.Clear();
        return obj;
    }

    /// <summary>
    /// True when at least one row has the given value in the named column.
    /// </summary>
    public static bool IsExist(string dbcolumn, object val)
    {
        bool isExist = false;
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT count(*) FROM vwPay WHERE {0} = @val", QuoteColumn(dbcolumn)), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        var cnt = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        // A count of 0 gives false; 1 or more gives true.
        isExist = (cnt > 0) ? true : false;
        DBConnect.DBCommand.Parameters.Clear();
        return isExist;
    }

    /// <summary>
    /// Lists each distinct value of one column; the column must hold strings with no NULLs, because
    /// every value is cast to string.
    /// </summary>
    public static List<string> GetUniqueList(string dbcolumn)
    {
        var lst = new List<string>();
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT DISTINCT {0} FROM vwPay", QuoteColumn(dbcolumn)), DBConnect.DBConnection);
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {
            while(DBConnect.DBReader.Read())
            {
                // The result column is looked up by the unquoted name, which matches the name
                // SELECT DISTINCT returns for a plain column.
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
    /// Returns the largest value of the named column, or 0 when the view has no rows.
    /// </summary>
    public static int GetMaxNumber(string dbcolumn)
    {
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT COUNT(*) FROM vwPay"), DBConnect.DBConnection);
        var cnt = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        // The row count guards the MAX query: MAX over no rows yields NULL, whose text is empty
        // and would make int.Parse throw, so an empty view returns cnt, which is 0; with rows
        // whose maximum is 17 the method returns 17.
        if(cnt >= 1)
        {
            DBConnect.DBCommand = new SqlCommand(string.Format("SELECT MAX({0}) FROM vwPay", QuoteColumn(dbcolumn)), DBConnect.DBConnection);
            // The column's maximum must parse as an int, so a decimal or out-of-range value throws
            // here.
            var number = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
            DBConnect.DBCommand.Parameters.Clear();
            return number;
        }
        return cnt;
    }

    /// <summary>
    /// Counts rows whose named column equals the given value, using the same quoting and parameter
    /// pattern as IsExist.
    /// </summary>
    public static int GetCount(string dbcolumn, object val)
    {   
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT COUNT(*) FROM vwPay WHERE {0} = @val", QuoteColumn(dbcolumn)), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        int cnt = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        DBConnect.DBCommand.Parameters.Clear();
        return cnt;
    }

    /// <summary>
    /// Counts every row in the view with no filter.
    /// </summary>
    public static int GetCount()
    {
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM vwPay", DBConnect.DBConnection);
        int cnt = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        return cnt;
    }

    /// <summary>
    /// Wraps the name in brackets and doubles any closing bracket, so paydate becomes [paydate] and
    /// a]b becomes [a]]b], keeping the name one identifier inside the formatted SQL.
    /// </summary>
    private static string QuoteColumn(string dbcolumn)
    {
        using (var builder = new SqlCommandBuilder())
        {
            return builder.QuoteIdentifier(dbcolumn);
        }
    }

}
