/*
 * Loads rows of the vwBills view, or of the fnBills table function, into vwBills objects, and
 * answers count, existence, distinct-value and maximum queries against the view. Every method
 * builds a new command on the shared DBConnect.DBConnection and stores it in DBConnect.DBCommand,
 * so each call overwrites the command, adapter or reader left by the previous one. Each Fill
 * overload replaces the static dtData and lstData: dtData keeps the raw rows and lstData holds one
 * object per row in the same order. The DataGUI attributes carry each column's caption, number
 * format, visibility, width and control name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

public class vwBills
{
	/// <summary>
	/// Result list of the most recent Fill call. Each Fill overload assigns a new list rather than
	/// appending, so a reference taken earlier keeps the old rows.
	/// </summary>
	public static List<vwBills> lstData;
	/// <summary>
	/// Raw rows behind lstData from the same Fill call. Its columns are whatever the query
	/// returned.
	/// </summary>
	public static DataTable dtData;
	/// <summary>
	/// Only the three key columns and billtype are marked Visibility = false. The rest carry the
	/// GUIName captions used for display.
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
	[DataGUI(GUIName = "الإجمالي", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txttotal")]
	public decimal total { get; set; }
	[DataGUI(GUIName = "الضريبة", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtvat")]
	public decimal vat { get; set; }
	[DataGUI(GUIName = "الصافي", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txttotalnet")]
	public decimal totalnet { get; set; }
	[DataGUI(GUIName = "ملاحظات", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtnote")]
	public string note { get; set; }
	/// <summary>
	/// Loads every row of the view. SqlDataAdapter.Fill opens the connection itself when it is
	/// closed and restores its state afterwards, so this overload works on a closed connection,
	/// unlike FindBy and the scalar queries.
	/// </summary>
	public static void Fill()
	{
		lstData = new List<vwBills>();
		dtData = new DataTable();
		DBConnect.DBCommand = new SqlCommand(@"SELECT * FROM vwBills", DBConnect.DBConnection);
		DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
		DBConnect.DBAdapter.Fill(dtData);
		foreach (DataRow row in dtData.Rows)
		{
			vwBills obj = new vwBills();
			// Key columns pass through ToString and the Guid(string) constructor, so a NULL key
			// throws. Fill then stops partway, with lstData holding only the rows converted so
			// far.
			obj.guid = new Guid(row["guid"].ToString());
			obj.customerguid = new Guid(row["customerguid"].ToString());
			obj.agentguid = new Guid(row["agentguid"].ToString());
			// Direct casts need the column's runtime type to match exactly: int for billtype and
			// number, DateTime for regdate, and string for the text columns. A NULL in any of them
			// throws InvalidCastException.
			obj.billtype = (int)row["billtype"];
			obj.number = (int)row["number"];
			obj.regdate = (DateTime)row["regdate"];
			obj.billtypename = (string)row["billtypename"];
			obj.customer = (string)row["customer"];
			obj.phone1 = (string)row["phone1"];
			obj.phone2 = (string)row["phone2"];
			obj.agent = (string)row["agent"];
			obj.offername = (string)row["offername"];
			obj.address = (string)row["address"];
			obj.location = (string)row["location"];
			obj.offerstate = (string)row["offerstate"];
			// Money columns are converted through their string form, so whatever numeric type the
			// view returns ends up as a decimal.
			obj.total = decimal.Parse(row["total"].ToString());
			obj.vat = decimal.Parse(row["vat"].ToString());
			obj.totalnet = decimal.Parse(row["totalnet"].ToString());
			obj.note = (string)row["note"];
			lstData.Add(obj);
		}
	}
	/// <summary>
	/// Loads the rows whose guid equals the given key. lstData is empty when none match.
	/// </summary>
	public static void Fill(Guid guid)
	{
		lstData = new List<vwBills>();
		dtData = new DataTable();
		DBConnect.DBCommand = new SqlCommand(@"SELECT * FROM vwBills WHERE guid = @guid", DBConnect.DBConnection);
		DBConnect.DBCommand.Parameters.AddWithValue("@Guid", guid);
		DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
		DBConnect.DBAdapter.Fill(dtData);
		foreach (DataRow row in dtData.Rows)
		{
			vwBills obj = new vwBills();
			obj.guid = new Guid(row["guid"].ToString());
			obj.customerguid = new Guid(row["customerguid"].ToString());
			obj.agentguid = new Guid(row["agentguid"].ToString());
			obj.billtype = (int)row["billtype"];
			obj.number = (int)row["number"];
			obj.regdate = (DateTime)row["regdate"];
			obj.billtypename = (string)row["billtypename"];
			obj.customer = (string)row["customer"];
			obj.phone1 = (string)row["phone1"];
			obj.phone2 = (string)row["phone2"];
			obj.agent = (string)row["agent"];
			obj.offername = (string)row["offername"];
			obj.address = (string)row["address"];
			obj.location = (string)row["location"];
			obj.offerstate = (string)row["offerstate"];
			obj.total = decimal.Parse(row["total"].ToString());
			obj.vat = decimal.Parse(row["vat"].ToString());
			obj.totalnet = decimal.Parse(row["totalnet"].ToString());
			obj.note = (string)row["note"];
			lstData.Add(obj);
		}
		// Empties the parameter collection of the shared command before it is left in
		// DBConnect.DBCommand.
		DBConnect.DBCommand.Parameters.Clear();
	}
	/// <summary>
	/// Reads the fnBills table function instead of the view, with four arguments built from the
	/// method's inputs. A null start or end date is sent as SQL NULL.
	/// </summary>
	public static void Fill(int billtype, DateTime? StartDate, DateTime? EndDate, string offerstate)
	{
		lstData = new List<vwBills>();
		dtData = new DataTable();
		DBConnect.DBCommand = new SqlCommand(@"SELECT * FROM [dbo].[fnBills] (@StartDate , @EndDate , @billtype , @billstate)", DBConnect.DBConnection);
		// AddWithValue with a C# null would leave the parameter unsupplied, so an empty date is
		// passed as DBNull.Value instead.
		if (!StartDate.HasValue)
			DBConnect.DBCommand.Parameters.AddWithValue(@"StartDate", DBNull.Value);
		else
			DBConnect.DBCommand.Parameters.AddWithValue(@"StartDate", StartDate);
		if (!EndDate.HasValue)
			DBConnect.DBCommand.Parameters.AddWithValue(@"EndDate", DBNull.Value);
		else
			DBConnect.DBCommand.Parameters.AddWithValue(@"EndDate", EndDate);
		// billtype is a selector, not the stored code: 0 sends NULL, 1 sends 0 and 2 sends 1. For
		// example, a caller passing 2 gives fnBills a @billtype of 1. Any other value adds no
		// billtype parameter.
		if (billtype == 0)
			DBConnect.DBCommand.Parameters.AddWithValue(@"billtype", DBNull.Value);
		else if (billtype == 1)
			DBConnect.DBCommand.Parameters.AddWithValue(@"billtype", 0);
		else if (billtype == 2)
			DBConnect.DBCommand.Parameters.AddWithValue(@"billtype", 1);
		// offerstate must not be null, because Equals is called on it. Only the exact literal
		// compared here is sent as NULL; any other text is passed unchanged as @billstate.
		if (offerstate.Equals(@"الكل"))
			DBConnect.DBCommand.Parameters.AddWithValue(@"billstate", DBNull.Value);
		else
			DBConnect.DBCommand.Parameters.AddWithValue(@"billstate", offerstate);
		DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
		DBConnect.DBAdapter.Fill(dtData);
		foreach (DataRow row in dtData.Rows)
		{
			vwBills obj = new vwBills();
			obj.guid = new Guid(row["guid"].ToString());
			obj.customerguid = new Guid(row["customerguid"].ToString());
			obj.agentguid = new Guid(row["agentguid"].ToString());
			obj.billtype = (int)row["billtype"];
			obj.number = (int)row["number"];
			obj.regdate = (DateTime)row["regdate"];
			obj.billtypename = (string)row["billtypename"];
			obj.customer = (string)row["customer"];
			obj.phone1 = (string)row["phone1"];
			obj.phone2 = (string)row["phone2"];
			obj.agent = (string)row["agent"];
			obj.offername = (string)row["offername"];
			obj.address = (string)row["address"];
			obj.location = (string)row["location"];
			obj.offerstate = (string)row["offerstate"];
			obj.total = decimal.Parse(row["total"].ToString());
			obj.vat = decimal.Parse(row["vat"].ToString());
			obj.totalnet = decimal.Parse(row["totalnet"].ToString());
			obj.note = (string)row["note"];
			lstData.Add(obj);
		}
		DBConnect.DBCommand.Parameters.Clear();
	}
	public static void Fill(string dbcolumn, object val)
	{
		lstData = new List<vwBills>();
		dtData = new DataTable();
		DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM vwBills WHERE {0} = @val", dbcolumn), DBConnect.DBConnection);
		DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
		DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
		DBConnect.DBAdapter.Fill(dtData);
		foreach (DataRow row in dtData.Rows)
		{
			vwBills obj = new vwBills();
			obj.guid = new Guid(row["guid"].ToString());
			obj.customerguid = new Guid(row["customerguid"].ToString());
			obj.agentguid = new Guid(row["agentguid"].ToString());
			obj.billtype = (int)row["billtype"];
			obj.number = (int)row["number"];
			obj.regdate = (DateTime)row["regdate"];
			obj.billtypename = (string)row["billtypename"];
			obj.customer = (string)row["customer"];
			obj.phone1 = (string)row["phone1"];
			obj.phone2 = (string)row["phone2"];
			obj.agent = (string)row["agent"];
			obj.offername = (string)row["offername"];
			obj.address = (string)row["address"];
			obj.location = (string)row["location"];
			obj.offerstate = (string)row["offerstate"];
			obj.total = decimal.Parse(row["total"].ToString());
			obj.vat = decimal.Parse(row["vat"].ToString());
			obj.totalnet = decimal.Parse(row["totalnet"].ToString());
			obj.note = (string)row["note"];
			lstData.Add(obj);
		}
		DBConnect.DBCommand.Parameters.Clear();
	}
	/// <summary>
	/// Contains-style search: single quotes are removed and each space becomes a % wildcard, then
	/// the whole term is wrapped in %. For example, "ali mo" becomes "%ali%mo%", which matches
	/// values containing ali followed later by mo. A null keyword throws at the first Replace.
	/// </summary>
	public static void Fill(string dbcolumn, string keyword)
	{
		keyword = keyword.Replace(@"'", "");
		keyword = keyword.Replace(@" ", "%");
		lstData = new List<vwBills>();
		dtData = new DataTable();
		DBConnect.DBCommand = new SqlCommand(string.Format(@"SELECT * FROM vwBills WHERE {0} LIKE @keyword", dbcolumn), DBConnect.DBConnection);
		DBConnect.DBCommand.Parameters.AddWithValue("@keyword", "%" + keyword + "%");
		DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
		DBConnect.DBAdapter.Fill(dtData);
		foreach (DataRow row in dtData.Rows)
		{
			vwBills obj = new vwBills();
			obj.guid = new Guid(row["guid"].ToString());
			obj.customerguid = new Guid(row["customerguid"].ToString());
			obj.agentguid = new Guid(row["agentguid"].ToString());
			obj.billtype = (int)row["billtype"];
			obj.number = (int)row["number"];
			obj.regdate = (DateTime)row["regdate"];
			obj.billtypename = (string)row["billtypename"];
			obj.customer = (string)row["customer"];
			obj.phone1 = (string)row["phone1"];
			obj.phone2 = (string)row["phone2"];
			obj.agent = (string)row["agent"];
			obj.offername = (string)row["offername"];
			obj.address = (string)row["address"];
			obj.location = (string)row["location"];
			obj.offerstate = (string)row["offerstate"];
			obj.total = decimal.Parse(row["total"].ToString());
			obj.vat = decimal.Parse(row["vat"].ToString());
			obj.totalnet = decimal.Parse(row["totalnet"].ToString());
			obj.note = (string)row["note"];
			lstData.Add(obj);
		}
		DBConnect.DBCommand.Parameters.Clear();
	}
	public static vwBills FindBy(string dbcolumn, object val)
	{
		vwBills obj = new vwBills();
		DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM vwBills WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
		DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);
		// The reader stays open on the shared connection until the Close below, which runs even
		// when a cast inside the loop throws.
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
				obj.note = (string)DBConnect.DBReader["note"];
			}
		}
		finally
		{
			DBConnect.DBReader.Close();
		}
		DBConnect.DBCommand.Parameters.Clear();
		return obj;
	}
	/// <summary>
	/// Returns true when at least one row matches: a count of 3 gives true and 0 gives false. Uses
	/// the same column-named parameter as FindBy.
	/// </summary>
	public static bool IsExist(string dbcolumn, object val)
	{
		bool result = false;
		DBConnect.DBCommand = new SqlCommand(string.Format("SELECT count(*) FROM vwBills WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
		DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);
		int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
		result = count > 0 ? true : false;
		DBConnect.DBCommand.Parameters.Clear();
		return result;
	}
	/// <summary>
	/// Returns the distinct values of one column in the order the server sends them. The cast means
	/// the column must hold strings, and a NULL among the values throws InvalidCastException. The
	/// finally block closes the shared reader even when a cast fails.
	/// </summary>
	public static List<string> GetUniqueList(string dbcolumn)
	{
		List<string> lst = new List<string>();
		DBConnect.DBCommand = new SqlCommand(string.Format("SELECT DISTINCT {0} FROM vwBills", dbcolumn), DBConnect.DBConnection);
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
	/// Returns the MAX of the column, or 0 when the view has no rows. The row count is checked
	/// first because MAX over no rows yields NULL, which int.Parse cannot read. For example,
	/// numbers 4, 9 and 7 give 9.
	/// </summary>
	public static int GetMaxNumber(string dbcolumn)
	{
		DBConnect.DBCommand = new SqlCommand(@"SELECT COUNT(*) FROM vwBills", DBConnect.DBConnection);
		int num = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
		if (num >= 1)
		{
			DBConnect.DBCommand = new SqlCommand(string.Format("SELECT MAX({0}) FROM vwBills", dbcolumn), DBConnect.DBConnection);
			int result = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
			DBConnect.DBCommand.Parameters.Clear();
			return result;
		}
		return num;
	}
	/// <summary>
	/// Counts the rows whose column equals val. The same column-name rule as Fill(string, object)
	/// applies.
	/// </summary>
	public static int GetCount(string dbcolumn, object val)
	{
		DBConnect.DBCommand = new SqlCommand(string.Format(@"SELECT COUNT(*) FROM vwBills WHERE {0} = @val", dbcolumn), DBConnect.DBConnection);
		DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
		int result = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
		DBConnect.DBCommand.Parameters.Clear();
		return result;
	}
	/// <summary>
	/// Counts every row of the view, with no filter.
	/// </summary>
	public static int GetCount()
	{
		DBConnect.DBCommand = new SqlCommand(@"SELECT COUNT(*) FROM vwBills", DBConnect.DBConnection);
		int result = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
		return result;
	}
}
