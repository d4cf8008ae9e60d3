/*
 * Maps rows of tbBillBody to objects and back. Fill and IsExist each put a new SqlCommand on the
 * shared DBConnection into DBConnect.DBCommand. Insert and DeleteBy reuse whatever command is
 * current, setting only its text and parameters, so that command must exist before they are
 * called. Each method clears the command's parameters after its statement runs; Insert and
 * DeleteBy do it in a finally block. Fill keeps its result in the static lstData and dtData, and
 * the next Fill replaces them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

/// <summary>
/// Data class for one line of a bill (tbBillBody), under its header through parentguid. Like the
/// other data classes it works through the shared DBConnect command.
/// </summary>
public class tbBillBody
{
    /// <summary>
    /// The objects built by the last Fill, in number order. Each Fill replaces the list rather than
    /// adding to it.
    /// </summary>
    public static List<tbBillBody> lstData;
    /// <summary>
    /// The raw rows of the last Fill, under the table's own column names; lstData is built from
    /// them.
    /// </summary>
    public static DataTable dtData;

    [DataGUI(GUIName = "guid", Formatting = "", Visibility = false, Width = 100, ControlName = "")]
    public Guid guid { get; set; }

    [DataGUI(GUIName = "parentguid", Formatting = "", Visibility = false, Width = 100, ControlName = "")]
    public Guid parentguid { get; set; }

    [DataGUI(GUIName = "matguid", Formatting = "", Visibility = false, Width = 100, ControlName = "")]
    public Guid matguid { get; set; }

    [DataGUI(GUIName = "م", Formatting = "#", Visibility = true, Width = 50, ControlName = "")]
    public int number { get; set; }

    [DataGUI(GUIName = "الكمية", Formatting = "N2", Visibility = true, Width = 100, ControlName = "")]
    public decimal qty { get; set; }

    [DataGUI(GUIName = "كمية التوريد", Formatting = "N2", Visibility = true, Width = 100, ControlName = "")]
    public decimal qtyout { get; set; }

    [DataGUI(GUIName = "السعر", Formatting = "N2", Visibility = true, Width = 100, ControlName = "")]
    public decimal price { get; set; }

    [DataGUI(GUIName = "نسبة الضريبة", Formatting = "N2", Visibility = true, Width = 100, ControlName = "")]
    public decimal vatpercent { get; set; }

    [DataGUI(GUIName = "الضريبة", Formatting = "N2", Visibility = true, Width = 100, ControlName = "")]
    public decimal vat { get; set; }

    [DataGUI(GUIName = "الخصم", Formatting = "N2", Visibility = true, Width = 100, ControlName = "")]
    public decimal discount { get; set; }

    [DataGUI(GUIName = "نسبة الخصم", Formatting = "N2", Visibility = true, Width = 100, ControlName = "")]
    public decimal discountpercent { get; set; }

    [DataGUI(GUIName = "مجاني", Formatting = "", Visibility = true, Width = 50, ControlName = "")]
    public bool isfree { get; set; }

    [DataGUI(GUIName = "تركيب", Formatting = "", Visibility = true, Width = 50, ControlName = "")]
    public bool isinstall { get; set; }

    [DataGUI(GUIName = "ملاحظات", Formatting = "", Visibility = true, Width = 100, ControlName = "")]
    public string note { get; set; }

    /// <summary>
    /// Writes this object as a new row through the current DBConnect.DBCommand. ExecuteNonQuery
    /// does not open the connection, so DBConnection must already be open.
    /// </summary>
    public void Insert()
    {
        // Positional INSERT: the values follow the tbBillBody column order.
        DBConnect.DBCommand.CommandText = "INSERT INTO tbBillBody VALUES (@guid, @parentguid, @matguid, @number, @qty, @qtyout, @price, @vatpercent, @vat, @discount, @discountpercent, @isfree, @isinstall, @note)";
        // AddWithValue infers each SQL type from the C# value: Guid as uniqueidentifier, int as
        // int, decimal as decimal, bool as bit and string as nvarchar.
        DBConnect.DBCommand.Parameters.AddWithValue("@guid", guid);
        DBConnect.DBCommand.Parameters.AddWithValue("@parentguid", parentguid);
        DBConnect.DBCommand.Parameters.AddWithValue("@matguid", matguid);
        DBConnect.DBCommand.Parameters.AddWithValue("@number", number);
        DBConnect.DBCommand.Parameters.AddWithValue("@qty", qty);
        DBConnect.DBCommand.Parameters.AddWithValue("@qtyout", qtyout);
        DBConnect.DBCommand.Parameters.AddWithValue("@price", price);
        DBConnect.DBCommand.Parameters.AddWithValue("@vatpercent", vatpercent);
        DBConnect.DBCommand.Parameters.AddWithValue("@vat", vat);
        DBConnect.DBCommand.Parameters.AddWithValue("@discount", discount);
        DBConnect.DBCommand.Parameters.AddWithValue("@discountpercent", discountpercent);
        DBConnect.DBCommand.Parameters.AddWithValue("@isfree", isfree);
        DBConnect.DBCommand.Parameters.AddWithValue("@isinstall", isinstall);
        // A null note is stored as an empty string, so the column holds text that Fill can cast
        // straight back to string.
        DBConnect.DBCommand.Parameters.AddWithValue("@note", note ?? string.Empty);
        try
        {
            DBConnect.DBCommand.ExecuteNonQuery();
        }
        finally
        {
            // Cleared even when the insert throws, so the next statement on the shared command
            // does not inherit these names as duplicate parameters.
            DBConnect.DBCommand.Parameters.Clear();
        }
    }

    public void DeleteBy(string dbcolumn, object val)
    {
        // dbcolumn is both the column and the parameter name, so it must be a bare column name.
        DBConnect.DBCommand.CommandText = string.Format("DELETE FROM tbBillBody WHERE {0} = {1}", dbcolumn, "@" + dbcolumn);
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

    /// <summary>Loads the lines whose dbcolumn equals val, in line order.</summary>
    public static void Fill(string dbcolumn, object val)
    {
        // Both stores are replaced before the query runs, so if the query throws they stay empty
        // rather than keeping the previous result.
        lstData = new List<tbBillBody>();
        dtData = new DataTable();
        // The parameter is always named @val, whatever the column. This command stays in
        // DBConnect.DBCommand afterwards, and Insert and DeleteBy overwrite its text.
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM tbBillBody WHERE {0} = @val ORDER BY number", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        // SqlDataAdapter.Fill opens the connection itself if it is closed and closes it again
        // afterwards.
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);
        foreach (DataRow row in dtData.Rows)
        {
            tbBillBody obj = new tbBillBody();
            obj.guid = new Guid(row["guid"].ToString());
            obj.parentguid = new Guid(row["parentguid"].ToString());
            obj.matguid = new Guid(row["matguid"].ToString());
            // This is an unboxing cast, so the column must come back as a SQL int; a smallint or
            // bigint value would throw InvalidCastException.
            obj.number = (int)row["number"];
            // Each decimal goes to text and back under the same current culture, so a stored 12.50
            // reads back as 12.50.
            obj.qty = decimal.Parse(row["qty"].ToString());
            obj.qtyout = decimal.Parse(row["qtyout"].ToString());
            obj.price = decimal.Parse(row["price"].ToString());
            obj.vatpercent = decimal.Parse(row["vatpercent"].ToString());
            obj.vat = decimal.Parse(row["vat"].ToString());
            obj.discount = decimal.Parse(row["discount"].ToString());
            obj.discountpercent = decimal.Parse(row["discountpercent"].ToString());
            // The bit columns must hold a value here: a NULL arrives as DBNull and the cast to
            // bool throws.
            obj.isfree = (bool)row["isfree"];
            obj.isinstall = (bool)row["isinstall"];
            obj.note = (string)row["note"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }

    /// <summary>True when at least one line has dbcolumn equal to val.</summary>
    public static bool IsExist(string dbcolumn, object val)
    {
        // As in DeleteBy, the parameter is named after the column. IsExist("matguid", m) runs
        // SELECT count(*) FROM tbBillBody WHERE matguid = @matguid.
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT count(*) FROM tbBillBody WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);
        // Unlike the adapter in Fill, ExecuteScalar does not open the connection. The count is
        // boxed, and going through ToString and int.Parse turns it into an int.
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        DBConnect.DBCommand.Parameters.Clear();
        return count > 0;
    }
}
