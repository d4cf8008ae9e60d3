/*
 * Loads per-account rows with amounts in, amounts out and the resulting balance into
 * vwCustomerBalance objects, and answers count, existence, distinct-value and maximum queries. The
 * unfiltered and date-range Fill overloads read the fnCustomerBalance table function and keep only
 * rows whose balance is not zero. The keyed and search overloads read the vwCustomerBalance view
 * with no balance filter. All methods go through the shared static DBConnect command, adapter and
 * reader, and each Fill overload replaces the static lstData and dtData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

public class vwCustomerBalance
{
	/// <summary>
	/// Result list of the most recent Fill call, in dtData row order. A new list is assigned on
	/// every call.
	/// </summary>
	public static List<vwCustomerBalance> lstData;
	public static DataTable dtData;
	/// <summary>
	/// Only the key column is marked hidden; the other six carry display captions and formats.
	/// </summary>
	[DataGUI(GUIName = "guid", Formatting = "", Visibility = false, Width = 100, ControlName = "")]
	public Guid guid { get; set; }
	[DataGUI(GUIName = "الحساب", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtcustomer")]
	public string customer { get; set; }
	[DataGUI(GUIName = "هاتف 1", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtphone1")]
	public string phone1 { get; set; }
	[DataGUI(GUIName = "هاتف 2", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtphone2")]
	public string phone2 { get; set; }
	[DataGUI(GUIName = "المقبوضات", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtamountin")]
	public decimal amountin { get; set; }
	[DataGUI(GUIName = "المدفوعات", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtamountout")]
	public decimal amountout { get; set; }
	[DataGUI(GUIName = "الرصيد", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtbalance")]
	public decimal balance { get; set; }
	/// <summary>
	/// Calls fnCustomerBalance with two NULL arguments and drops zero balances, so an account whose
	/// amounts net to 0 does not appear in this list.
	/// </summary>
	public static void Fill()
	{
		lstData = new List<vwCustomerBalance>();
		dtData = new DataTable();
		DBConnect.DBCommand = new SqlCommand(@"SELECT * FROM [dbo].[fnCustomerBalance] (NULL , NULL) WHERE balance <> 0 ", DBConnect.DBConnection);
		DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
		DBConnect.DBAdapter.Fill(dtData);
		foreach (DataRow row in dtData.Rows)
		{
			vwCustomerBalance obj = new vwCustomerBalance();
			// Conversion follows the same rules as the bills rows: a NULL key or text column
			// throws, and the three amounts pass through their string form into decimal.
			obj.guid = new Guid(row["guid"].ToString());
			obj.customer = (string)row["customer"];
			obj.phone1 = (string)row["phone1"];
			obj.phone2 = (string)row["phone2"];
			obj.amountin = decimal.Parse(row["amountin"].ToString());
			obj.amountout = decimal.Parse(row["amountout"].ToString());
			obj.balance = decimal.Parse(row["balance"].ToString());
			lstData.Add(obj);
		}
	}
	/// <summary>
	/// Reads the view directly, so unlike Fill() a matching account is returned even when its
	/// balance is zero.
	/// </summary>
	public static void Fill(Guid guid)
	{
		lstData = new List<vwCustomerBalance>();
		dtData = new DataTable();
		DBConnect.DBCommand = new SqlCommand(@"SELECT * FROM vwCustomerBalance WHERE guid = @guid", DBConnect.DBConnection);
		DBConnect.DBCommand.Parameters.AddWithValue("@Guid", guid);
		DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
		DBConnect.DBAdapter.Fill(dtData);
		foreach (DataRow row in dtData.Rows)
		{
			vwCustomerBalance obj = new vwCustomerBalance();
			obj.guid = new Guid(row["guid"].ToString());
			obj.customer = (string)row["customer"];
			obj.phone1 = (string)row["phone1"];
			obj.phone2 = (string)row["phone2"];
			obj.amountin = decimal.Parse(row["amountin"].ToString());
			obj.amountout = decimal.Parse(row["amountout"].ToString());
			obj.balance = decimal.Parse(row["balance"].ToString());
			lstData.Add(obj);
		}
		DBConnect.DBCommand.Parameters.Clear();
	}
	public static void Fill(DateTime startdate, DateTime enddate)
	{
		lstData = new List<vwCustomerBalance>();
		dtData = new DataTable();
		DBConnect.DBCommand = new SqlCommand(@"SELECT * FROM [dbo].[fnCustomerBalance] (@startdate , @enddate) WHERE balance <> 0", DBConnect.DBConnection);
		DBConnect.DBCommand.Parameters.AddWithValue(@"startdate", startdate);
		DBConnect.DBCommand.Parameters.AddWithValue(@"enddate", enddate);
		DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
		DBConnect.DBAdapter.Fill(dtData);
		foreach (DataRow row in dtData.Rows)
		{
			vwCustomerBalance obj = new vwCustomerBalance();
			obj.guid = new Guid(row["guid"].ToString());
			obj.customer = (string)row["customer"];
			obj.phone1 = (string)row["phone1"];
			obj.phone2 = (string)row["phone2"];
			obj.amountin = decimal.Parse(row["amountin"].ToString());
			obj.amountout = decimal.Parse(row["amountout"].ToString());
			obj.balance = decimal.Parse(row["balance"].ToString());
			lstData.Add(obj);
		}
		DBConnect.DBCommand.Parameters.Clear();
	}
	public static void Fill(string dbcolumn, object val)
	{
		lstData = new List<vwCustomerBalance>();
		dtData = new DataTable();
		DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM vwCustomerBalance WHERE {0} = @val", dbcolumn), DBConnect.DBConnection);
		DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
		DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
		DBConnect.DBAdapter.Fill(dtData);
		foreach (DataRow row in dtData.Rows)
		{
			vwCustomerBalance obj = new vwCustomerBalance();
			obj.guid = new Guid(row["guid"].ToString());
			obj.customer = (string)row["customer"];
			obj.phone1 = (string)row["phone1"];
			obj.phone2 = (string)row["phone2"];
			obj.amountin = decimal.Parse(row["amountin"].ToString());
			obj.amountout = decimal.Parse(row["amountout"].ToString());
			obj.balance = decimal.Parse(row["balance"].ToString());
			lstData.Add(obj);
		}
		DBConnect.DBCommand.Parameters.Clear();
	}
	/// <summary>
	/// Shapes the keyword the same way as the bills search: quotes are removed, spaces become %,
	/// and the term is wrapped in %. For example, "north shop" becomes "%north%shop%". A null
	/// keyword throws.
	/// </summary>
	public static void Fill(string dbcolumn, string keyword)
	{
		keyword = keyword.Replace(@"'", "");
		keyword = keyword.Replace(@" ", "%");
		lstData = new List<vwCustomerBalance>();
		dtData = new DataTable();
		DBConnect.DBCommand = new SqlCommand(string.Format(@"SELECT * FROM vwCustomerBalance WHERE {0} LIKE @keyword", dbcolumn), DBConnect.DBConnection);
		DBConnect.DBCommand.Parameters.AddWithValue("@keyword", "%" + keyword + "%");
		DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
		DBConnect.DBAdapter.Fill(dtData);
		foreach (DataRow row in dtData.Rows)
		{
			vwCustomerBalance obj = new vwCustomerBalance();
			obj.guid = new Guid(row["guid"].ToString());
			obj.customer = (string)row["customer"];
			obj.phone1 = (string)row["phone1"];
			obj.phone2 = (string)row["phone2"];
			obj.amountin = decimal.Parse(row["amountin"].ToString());
			obj.amountout = decimal.Parse(row["amountout"].ToString());
			obj.balance = decimal.Parse(row["balance"].ToString());
			lstData.Add(obj);
		}
		DBConnect.DBCommand.Parameters.Clear();
	}
	/// <summary>
	/// The last matching row wins, and with no match the returned object has default values.
	/// ExecuteReader needs an already open connection. The finally block closes the reader even if
	/// a conversion throws.
	/// </summary>
	public static vwCustomerBalance FindBy(string dbcolumn, object val)
	{
		vwCustomerBalance obj = new vwCustomerBalance();
		DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM vwCustomerBalance WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
		DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);
		DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
		try
		{
			while (DBConnect.DBReader.Read())
			{
				obj.guid = new Guid(DBConnect.DBReader["guid"].ToString());
				obj.customer = (string)DBConnect.DBReader["customer"];
				obj.phone1 = (string)DBConnect.DBReader["phone1"];
				obj.phone2 = (string)DBConnect.DBReader["phone2"];
				obj.amountin = decimal.Parse(DBConnect.DBReader["amountin"].ToString());
				obj.amountout = decimal.Parse(DBConnect.DBReader["amountout"].ToString());
				obj.balance = decimal.Parse(DBConnect.DBReader["balance"].ToString());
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
	/// Returns true when the number of matching rows is above zero. The parameter is named after
	/// the column.
	/// </summary>
	public static bool IsExist(string dbcolumn, object val)
	{
		bool result = false;
		DBConnect.DBCommand = new SqlCommand(string.Format("SELECT count(*) FROM vwCustomerBalance WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
		DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);
		int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
		result = count > 0 ? true : false;
		DBConnect.DBCommand.Parameters.Clear();
		return result;
	}
	/// <summary>
	/// The column must hold strings, and the values come back in server order. A NULL value throws
	/// at the cast.
	/// </summary>
	public static List<string> GetUniqueList(string dbcolumn)
	{
		List<string> lst = new List<string>();
		DBConnect.DBCommand = new SqlCommand(string.Format("SELECT DISTINCT {0} FROM vwCustomerBalance", dbcolumn), DBConnect.DBConnection);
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
	/// Counts first, so an empty view returns 0 instead of running MAX, which yields NULL over no
	/// rows and would fail int.Parse.
	/// </summary>
	public static int GetMaxNumber(string dbcolumn)
	{
		DBConnect.DBCommand = new SqlCommand(@"SELECT COUNT(*) FROM vwCustomerBalance", DBConnect.DBConnection);
		int num = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
		if (num >= 1)
		{
			DBConnect.DBCommand = new SqlCommand(string.Format("SELECT MAX({0}) FROM vwCustomerBalance", dbcolumn), DBConnect.DBConnection);
			int result = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
			DBConnect.DBCommand.Parameters.Clear();
			return result;
		}
		return num;
	}
	/// <summary>
	/// Counts the rows whose column equals val. dbcolumn must name a column of the view.
	/// </summary>
	public static int GetCount(string dbcolumn, object val)
	{
		DBConnect.DBCommand = new SqlCommand(string.Format(@"SELECT COUNT(*) FROM vwCustomerBalance WHERE {0} = @val", dbcolumn), DBConnect.DBConnection);
		DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
		int result = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
		DBConnect.DBCommand.Parameters.Clear();
		return result;
	}
	/// <summary>
	/// Counts every row of the view, including zero balances, unlike Fill().
	/// </summary>
	public static int GetCount()
	{
		DBConnect.DBCommand = new SqlCommand(@"SELECT COUNT(*) FROM vwCustomerBalance", DBConnect.DBConnection);
		int result = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
		return result;
	}
}
