/*
 * Reads rows of the database view vwBillBody into vwBillBody objects and answers lookups, counts
 * and distinct-value queries against that view. Every method builds a new SqlCommand in the static
 * DBConnect members and runs it over DBConnect.DBConnection, so all calls share one command,
 * adapter and reader slot and must not overlap. The Fill overloads replace the static lstData list
 * with one object per returned row, each converting columns the same way, while FindBy, IsExist,
 * GetUniqueList, GetMaxNumber and GetCount return their answer directly and leave lstData alone.
 * Any dbcolumn argument must be a real column of the view, because it is written into the SQL
 * text, while values go through parameters.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Data;
namespace Quotation_Manager
{
    /// <summary>
    /// One object per row of vwBillBody; each property has the same name as the view column it is
    /// read from, and every mapping block below reads columns by those names.
    /// </summary>
    public class vwBillBody
    {
        /// <summary>
        /// Result of the most recent Fill call, null until the first one; each Fill assigns a new
        /// list, so a list a caller already holds keeps the older rows.
        /// </summary>
        public static List<vwBillBody> lstData;
        /// <summary>
        /// Raw table behind lstData for Fill(), Fill(guid) and both column overloads; Fill(guid,
        /// table) sets it to a new table and then leaves it empty.
        /// </summary>
        public static System.Data.DataTable dtData;
        /// <summary>
        /// The Formatting values are standard .NET numeric format strings: "N0" shows 1234 as
        /// "1,234" and "N2" shows 1234.5 as "1,234.50" in an en-US culture; an empty string means
        /// no format.
        /// </summary>
        [DataGUI(GUIName = "guid",Formatting = "",Visibility = true,Width = 100,ControlName = "")]public System.Guid guid { get; set; }
        [DataGUI(GUIName = "parentguid",Formatting = "",Visibility = true,Width = 100,ControlName = "")]public System.Guid parentguid { get; set; }
        [DataGUI(GUIName = "matguid",Formatting = "",Visibility = true,Width = 100,ControlName = "")]public System.Guid matguid { get; set; }
        [DataGUI(GUIName = "number",Formatting = "N0",Visibility = true,Width = 100,ControlName = "Txtnumber")]public int number { get; set; }
        [DataGUI(GUIName = "mat",Formatting = "",Visibility = true,Width = 100,ControlName = "Txtmat")]public  string mat { get; set; }
        [DataGUI(GUIName = "qty",Formatting = "N2",Visibility = true,Width = 100,ControlName = "Txtqty")]public decimal qty { get; set; }
        [DataGUI(GUIName = "qtyout",Formatting = "N2",Visibility = true,Width = 100,ControlName = "Txtqty")]public decimal qtyout { get; set; }
        [DataGUI(GUIName = "price",Formatting = "N2",Visibility = true,Width = 100,ControlName = "Txtprice")]public decimal price { get; set; }
        [DataGUI(GUIName = "vatpercent",Formatting = "N2",Visibility = true,Width = 100,ControlName = "Txtvatpercent")]public decimal vatpercent { get; set; }
        [DataGUI(GUIName = "vat",Formatting = "N2",Visibility = true,Width = 100,ControlName = "Txtvat")]public decimal vat { get; set; }
        [DataGUI(GUIName = "pricewithvat",Formatting = "N2",Visibility = true,Width = 100,ControlName = "Txtpricewithvat")]public decimal pricewithvat { get; set; }
        [DataGUI(GUIName = "discount",Formatting = "N2",Visibility = true,Width = 100,ControlName = "Txtdiscount")]public decimal discount { get; set; }
        [DataGUI(GUIName = "discountpercent",Formatting = "N2",Visibility = true,Width = 100,ControlName = "Txtdiscountpercent")]public decimal discountpercent { get; set; }
        [DataGUI(GUIName = "total",Formatting = "N2",Visibility = true,Width = 100,ControlName = "Txttotal")]public decimal total { get; set; }
        [DataGUI(GUIName = "totalnet",Formatting = "N2",Visibility = true,Width = 100,ControlName = "Txttotalnet")]public decimal totalnet { get; set; }
        [DataGUI(GUIName = "isfree",Formatting = "",Visibility = true,Width = 100,ControlName = "Chkisfree")]public  bool isfree { get; set; }
        [DataGUI(GUIName = "isinstall",Formatting = "",Visibility = true,Width = 100,ControlName = "Chkisinstall")]public  bool isinstall { get; set; }
        [DataGUI(GUIName = "note",Formatting = "",Visibility = true,Width = 100,ControlName = "Txtnote")]public string note { get; set; }

        /// <summary>
        /// Loads every row of the view, in whatever order the server returns, since there is no
        /// ORDER BY.
        /// </summary>
        public static void Fill()
        {
            // Both caches are reset before the query runs, so if the query or a conversion throws,
            // lstData holds no rows or only the rows mapped so far, never the previous results.
            lstData = new List<vwBillBody>();
            dtData = new System.Data.DataTable();
            DBConnect.DBCommand = new SqlCommand("SELECT * FROM vwBillBody", DBConnect.DBConnection);
            DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
            // SqlDataAdapter.Fill opens the connection itself if it is closed and closes it again
            // afterwards; an already open connection is left open.
            DBConnect.DBAdapter.Fill(dtData);
            foreach (System.Data.DataRow dr in dtData.Rows)
            {
                // Guids go through ToString and the Guid constructor, decimals through ToString
                // and decimal.Parse in the current culture, and the int, string and bool columns
                // are cast directly. A NULL in number, mat, isfree, isinstall or note throws
                // InvalidCastException, because DBNull cannot be cast; a NULL in a decimal column
                // becomes "" and decimal.Parse throws FormatException. The same mapping appears in
                // all six reading methods, so a column change needs the same edit in each.
                var Model = new vwBillBody()
                { 
                    guid = new Guid(dr["guid"].ToString()),
                    parentguid = new Guid(dr["parentguid"].ToString()),
                    matguid = new Guid(dr["matguid"].ToString()),
                    number = (int)dr["number"],
                    mat = (string)dr["mat"],
                    qty = decimal.Parse(dr["qty"].ToString()),
                    qtyout = decimal.Parse(dr["qtyout"].ToString()),
                    price = decimal.Parse(dr["price"].ToString()),
                    vatpercent = decimal.Parse(dr["vatpercent"].ToString()),
                    vat = decimal.Parse(dr["vat"].ToString()),
                    pricewithvat = decimal.Parse(dr["pricewithvat"].ToString()),
                    discount = decimal.Parse(dr["discount"].ToString()),
                    discountpercent = decimal.Parse(dr["discountpercent"].ToString()),
                    total = decimal.Parse(dr["total"].ToString()),
                    totalnet = decimal.Parse(dr["totalnet"].ToString()),
                    isfree = (bool)dr["isfree"],
                    isinstall = (bool)dr["isinstall"],
                    note = (string)dr["note"],
                };
                lstData.Add(Model);
            }
        }

        /// <summary>
        /// Keeps only rows whose own guid equals the argument, so the result holds the matching
        /// lines rather than the lines of one bill.
        /// </summary>
        public static void Fill(System.Guid guid)
        {
            lstData = new List<vwBillBody>();
            dtData = new System.Data.DataTable();
            DBConnect.DBCommand = new SqlCommand("SELECT * FROM vwBillBody WHERE guid = @guid", DBConnect.DBConnection);
            DBConnect.DBCommand.Parameters.AddWithValue("@Guid", guid);
            DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
            DBConnect.DBAdapter.Fill(dtData);
            foreach (DataRow dr in dtData.Rows)
            {
                var Model = new vwBillBody()
                {
                    guid = new Guid(dr["guid"].ToString()),
                    parentguid = new Guid(dr["parentguid"].ToString()),
                    matguid = new Guid(dr["matguid"].ToString()),
                    number = (int)dr["number"],
                    mat = (string)dr["mat"],
                    qty = decimal.Parse(dr["qty"].ToString()),
                    qtyout = decimal.Parse(dr["qtyout"].ToString()),
                    price = decimal.Parse(dr["price"].ToString()),
                    vatpercent = decimal.Parse(dr["vatpercent"].ToString()),
                    vat = decimal.Parse(dr["vat"].ToString()),
                    pricewithvat = decimal.Parse(dr["pricewithvat"].ToString()),
                    discount = decimal.Parse(dr["discount"].ToString()),
                    discountpercent = decimal.Parse(dr["discountpercent"].ToString()),
                    total = decimal.Parse(dr["total"].ToString()),
                    totalnet = decimal.Parse(dr["totalnet"].ToString()),
                    isfree = (bool)dr["isfree"],
                    isinstall = (bool)dr["isinstall"],
                    note = (string)dr["note"],
                };
                lstData.Add(Model);
            }
            // Leaves the shared DBCommand with no parameters once the rows are read.
            DBConnect.DBCommand.Parameters.Clear();
        }

        /// <summary>
        /// Loads the lines whose parentguid matches, sorted by number, into the caller's table
        /// rather than into dtData. The loop maps every row of that table, so rows it already held
        /// before the call also end up in lstData.
        /// </summary>
        public static void Fill(System.Guid guid,System.Data.DataTable privatedatatable)
        {
            lstData = new List<vwBillBody>();
            dtData = new System.Data.DataTable();
            DBConnect.DBCommand = new SqlCommand("SELECT * FROM vwBillBody WHERE parentguid = @guid order by number", DBConnect.DBConnection);
            DBConnect.DBCommand.Parameters.AddWithValue("@Guid", guid);
            DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
            // Rows are added to privatedatatable; if it has no primary key they are appended after
            // any existing rows.
            DBConnect.DBAdapter.Fill(privatedatatable);
            foreach (DataRow dr in privatedatatable.Rows)
            {
                var Model = new vwBillBody()
                {
                    guid = new Guid(dr["guid"].ToString()),
                    parentguid = new Guid(dr["parentguid"].ToString()),
                    matguid = new Guid(dr["matguid"].ToString()),
                    number = (int)dr["number"],
                    mat = (string)dr["mat"],
                    qty = decimal.Parse(dr["qty"].ToString()),
                    qtyout = decimal.Parse(dr["qtyout"].ToString()),
                    price = decimal.Parse(dr["price"].ToString()),
                    vatpercent = decimal.Parse(dr["vatpercent"].ToString()),
                    vat = decimal.Parse(dr["vat"].ToString()),
                    pricewithvat = decimal.Parse(dr["pricewithvat"].ToString()),
                    discount = decimal.Parse(dr["discount"].ToString()),
                    discountpercent = decimal.Parse(dr["discountpercent"].ToString()),
                    total = decimal.Parse(dr["total"].ToString()),
                    totalnet = decimal.Parse(dr["totalnet"].ToString()),
                    isfree = (bool)dr["isfree"],
                    isinstall = (bool)dr["isinstall"],
                    note = (string)dr["note"],
                };
                lstData.Add(Model);
            }
            DBConnect.DBCommand.Parameters.Clear();
        }

        /// <summary>
        /// Exact-match filter on any column. A string argument binds at compile time to the LIKE
        /// overload below, so an exact string match needs the value passed as (object)"text".
        /// </summary>
        public static void Fill(string dbcolumn, object val)
        {
            lstData = new List<vwBillBody>();
            dtData = new System.Data.DataTable();
            DBConnect.DBCommand = new SqlCommand("SELECT * FROM vwBillBody WHERE " + dbcolumn + " = @val", DBConnect.DBConnection);
            // AddWithValue takes the SQL type from the runtime type of val; a DBNull value never
            // matches, because NULL = NULL is not true in SQL.
            DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
            DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
            DBConnect.DBAdapter.Fill(dtData);
            foreach (DataRow dr in dtData.Rows)
            {
                var Model = new vwBillBody()
                {
                    guid = new Guid(dr["guid"].ToString()),
                    parentguid = new Guid(dr["parentguid"].ToString()),
                    matguid = new Guid(dr["matguid"].ToString()),
                    number = (int)dr["number"],
                    mat = (string)dr["mat"],
                    qty = decimal.Parse(dr["qty"].ToString()),
                    qtyout = decimal.Parse(dr["qtyout"].ToString()),
                    price = decimal.Parse(dr["price"].ToString()),
                    vatpercent = decimal.Parse(dr["vatpercent"].ToString()),
                    vat = decimal.Parse(dr["vat"].ToString()),
                    pricewithvat = decimal.Parse(dr["pricewithvat"].ToString()),
                    discount = decimal.Parse(dr["discount"].ToString()),
                    discountpercent = decimal.Parse(dr["discountpercent"].ToString()),
                    total = decimal.Parse(dr["total"].ToString()),
                    totalnet = decimal.Parse(dr["totalnet"].ToString()),
                    isfree = (bool)dr["isfree"],
                    isinstall = (bool)dr["isinstall"],
                    note = (string)dr["note"],
                };
                lstData.Add(Model);
            }
            DBConnect.DBCommand.Parameters.Clear();
        }

        /// <summary>
        /// Substring search on one column with LIKE, which also treats any % or _ already in
        /// keyword as wildcards, _ standing for exactly one character.
        /// </summary>
        public static void Fill(string dbcolumn, string keyword)
        {
            // Each space becomes a wildcard, so the words must
            // appear in order but may have text between them. For example, "red pipe" is sent as
            // "%red%pipe%". An empty keyword becomes "%%" and matches every non-null value.
            keyword = keyword.Replace(" ", "%");
            lstData = new List<vwBillBody>();
            dtData = new System.Data.DataTable();
            DBConnect.DBCommand = new SqlCommand("SELECT * FROM vwBillBody WHERE " + dbcolumn + " LIKE @keyword", DBConnect.DBConnection);
            // The outer % signs make this a contains match, so "pipe" also finds "steel pipe
            // 20mm".
            DBConnect.DBCommand.Parameters.AddWithValue("@keyword", "%" + keyword + "%");
            DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
            DBConnect.DBAdapter.Fill(dtData);
            foreach (DataRow dr in dtData.Rows)
            {
                var Model = new vwBillBody()
                {
                    guid = new Guid(dr["guid"].ToString()),
                    parentguid = new Guid(dr["parentguid"].ToString()),
                    matguid = new Guid(dr["matguid"].ToString()),
                    number = (int)dr["number"],
                    mat = (string)dr["mat"],
                    qty = decimal.Parse(dr["qty"].ToString()),
                    qtyout = decimal.Parse(dr["qtyout"].ToString()),
                    price = decimal.Parse(dr["price"].ToString()),
                    vatpercent = decimal.Parse(dr["vatpercent"].ToString()),
                    vat = decimal.Parse(dr["vat"].ToString()),
                    pricewithvat = decimal.Parse(dr["pricewithvat"].ToString()),
                    discount = decimal.Parse(dr["discount"].ToString()),
                    discountpercent = decimal.Parse(dr["discountpercent"].ToString()),
                    total = decimal.Parse(dr["total"].ToString()),
                    totalnet = decimal.Parse(dr["totalnet"].ToString()),
                    isfree = (bool)dr["isfree"],
                    isinstall = (bool)dr["isinstall"],
                    note = (string)dr["note"],
                };
                lstData.Add(Model);
            }
            DBConnect.DBCommand.Parameters.Clear();
        }

        /// <summary>
        /// Returns one row as an object without touching lstData. The read loop overwrites the same
        /// object for each row, so with several matches the last row read wins; with none, the
        /// caller gets a new object holding defaults (Guid.Empty, 0, null strings, false), never
        /// null.
        /// </summary>
        public static vwBillBody FindBy(string dbcolumn, object val)
        {
            vwBillBody obj = new vwBillBody() { };
            // The parameter is named after the column, so dbcolumn "number" gives "WHERE number =
            // @number".
            DBConnect.DBCommand = new SqlCommand("SELECT * FROM vwBillBody WHERE " + dbcolumn + " = " + "@" + dbcolumn + "", DBConnect.DBConnection);
            DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);
            // ExecuteReader, unlike the adapter's Fill, needs DBConnection to be open already.
            DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
            try
            {
                while (DBConnect.DBReader.Read())
                {
                    obj.guid = new Guid(DBConnect.DBReader["guid"].ToString());
                    obj.parentguid = new Guid(DBConnect.DBReader["parentguid"].ToString());
                    obj.matguid = new Guid(DBConnect.DBReader["matguid"].ToString());
                    obj.number = (int)DBConnect.DBReader["number"];
                    obj.mat = (string)DBConnect.DBReader["mat"];
                    obj.qty = decimal.Parse(DBConnect.DBReader["qty"].ToString());
                    obj.qtyout = decimal.Parse(DBConnect.DBReader["qtyout"].ToString());
                    obj.price = decimal.Parse(DBConnect.DBReader["price"].ToString());
                    obj.vatpercent = decimal.Parse(DBConnect.DBReader["vatpercent"].ToString());
                    obj.vat = decimal.Parse(DBConnect.DBReader["vat"].ToString());
                    obj.pricewithvat = decimal.Parse(DBConnect.DBReader["pricewithvat"].ToString());
                    obj.discount = decimal.Parse(DBConnect.DBReader["discount"].ToString());
                    obj.discountpercent = decimal.Parse(DBConnect.DBReader["discountpercent"].ToString());
                    obj.total = decimal.Parse(DBConnect.DBReader["total"].ToString());
                    obj.totalnet = decimal.Parse(DBConnect.DBReader["totalnet"].ToString());
                    obj.isfree = (bool)DBConnect.DBReader["isfree"];
                    obj.isinstall = (bool)DBConnect.DBReader["isinstall"];
                    obj.note = (string)DBConnect.DBReader["note"];
                }
            }
            finally
            {
                // Closing in finally frees the shared connection for the next command even when a
                // conversion inside the loop throws, since a connection accepts only one open
                // reader at a time unless multiple active result sets are enabled.
                DBConnect.DBReader.Close();
            }
            DBConnect.DBCommand.Parameters.Clear();
            return obj;
        }

        /// <summary>
        /// True when at least one row has dbcolumn equal to val; for example, a count of 3 gives
        /// true and a count of 0 gives false.
        /// </summary>
        public static bool IsExist(string dbcolumn, object val)
        {
            bool bexist = false;
            DBConnect.DBCommand = new SqlCommand("SELECT count(*) FROM vwBillBody WHERE " + dbcolumn + " = " + "@" + dbcolumn + "", DBConnect.DBConnection);
            DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);
            // COUNT(*) always returns exactly one row, so ExecuteScalar yields a number here and
            // never null.
            var cnt = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
            bexist = cnt > 0 ? true : false;
            DBConnect.DBCommand.Parameters.Clear();
            return bexist;
        }

        /// <summary>
        /// Distinct values of one column, in no fixed order. Each value is cast to string, so the
        /// column must be a text type; a NULL value, which DISTINCT keeps as one row, throws
        /// InvalidCastException.
        /// </summary>
        public static List<string> GetUniqueList(string dbcolumn)
        {
            List<string> lst = new List<string>();
            DBConnect.DBCommand = new SqlCommand("SELECT DISTINCT " + dbcolumn + " FROM vwBillBody", DBConnect.DBConnection);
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
        /// Largest value of a numeric column, or 0 when the view has no rows at all. For example,
        /// numbers 1, 2 and 5 give 5.
        /// </summary>
        public static int GetMaxNumber(string dbcolumn)
        {
            DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM vwBillBody", DBConnect.DBConnection);
            int cntrow = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
            // Without this check MAX on an empty view returns NULL, which ToString turns into ""
            // and int.Parse rejects.
            if (cntrow < 1) return cntrow;

            // MAX ignores NULLs, but if every value in the column is NULL the result is NULL again
            // and int.Parse throws; a decimal column with a fraction such as "5.50" also fails to
            // parse as int.
            DBConnect.DBCommand = new SqlCommand("SELECT MAX(" + dbcolumn + ") FROM vwBillBody", DBConnect.DBConnection);
            int number = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
            DBConnect.DBCommand.Parameters.Clear();
            return number;
        }

        public static int GetCount(string dbcolumn, object val)
        {
            DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM vwBillBody WHERE " + dbcolumn + " = @val", DBConnect.DBConnection);
            DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
            int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
            DBConnect.DBCommand.Parameters.Clear();
            return count;
        }

        /// <summary>
        /// Counts every row of the view, with no filter and no parameters.
        /// </summary>
        public static int GetCount()
        {
            DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM vwBillBody", DBConnect.DBConnection);
            int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
            return count;
        }
    }
}
