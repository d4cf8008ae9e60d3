/*
 * Maps rows of vwBillBodyPrint to objects with one property per column, and runs SQL against it
 * through the static command, connection, adapter and reader kept in DBConnect. The write methods
 * reuse whatever command DBConnect.DBCommand already holds: they set its text, bind parameters,
 * execute it and then clear the parameters. The read methods instead replace DBConnect.DBCommand
 * with a new SqlCommand on DBConnect.DBConnection, so a later write runs on the command the last
 * read created. The Fill overloads put their results into the static dtData and lstData, replacing
 * earlier results. FindBy, IsExist, GetUniqueList, GetMaxNumber and GetCount return their results
 * directly. Because every call goes through the same shared command, calls must run one after
 * another.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

/// <summary>
/// Each instance holds one row, and each property matches the column of the same name. The static
/// fields hold whatever the most recent Fill call loaded.
/// </summary>
public class vwBillBodyPrint
{
    /// <summary>
    /// Built from dtData by the last Fill, one object per row in the same order. Each Fill replaces
    /// it with a new list rather than adding to it.
    /// </summary>
    public static List<vwBillBodyPrint> lstData;
    /// <summary>
    /// Holds the same rows as lstData in their raw DataTable form. Each Fill replaces it.
    /// </summary>
    public static DataTable dtData;

    /// <summary>
    /// GUIName repeats the column name on every property. Formatting holds standard .NET numeric
    /// format strings: "N0" shows 1234 as "1,234" and "N2" shows 1234.5 as "1,234.50", with
    /// separators that depend on the culture.
    /// </summary>
    [DataGUI(GUIName = "guid", Formatting = "", Visibility = true, Width = 100, ControlName = "")]
    public Guid guid { get; set; }

    [DataGUI(GUIName = "parentguid", Formatting = "", Visibility = true, Width = 100, ControlName = "")]
    public Guid parentguid { get; set; }

    [DataGUI(GUIName = "matguid", Formatting = "", Visibility = true, Width = 100, ControlName = "")]
    public Guid matguid { get; set; }

    /// <summary>
    /// The keyed Fill(string, object) overload sorts its results by this column. "N0" means it is
    /// shown without decimals.
    /// </summary>
    [DataGUI(GUIName = "number", Formatting = "N0", Visibility = true, Width = 100, ControlName = "Txtnumber")]
    public int number { get; set; }

    [DataGUI(GUIName = "mat", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtmat")]
    public string mat { get; set; }

    [DataGUI(GUIName = "qty", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtqty")]
    public decimal qty { get; set; }

    [DataGUI(GUIName = "qtyout", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtqtyout")]
    public decimal qtyout { get; set; }

    [DataGUI(GUIName = "price", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtprice")]
    public decimal price { get; set; }

    [DataGUI(GUIName = "vatpercent", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtvatpercent")]
    public decimal vatpercent { get; set; }

    [DataGUI(GUIName = "vat", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtvat")]
    public decimal vat { get; set; }

    [DataGUI(GUIName = "pricewithvat", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtpricewithvat")]
    public decimal pricewithvat { get; set; }

    [DataGUI(GUIName = "discount", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtdiscount")]
    public decimal discount { get; set; }

    [DataGUI(GUIName = "discountpercent", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtdiscountpercent")]
    public decimal discountpercent { get; set; }

    [DataGUI(GUIName = "total", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txttotal")]
    public decimal total { get; set; }

    [DataGUI(GUIName = "totalnet", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txttotalnet")]
    public decimal totalnet { get; set; }

    [DataGUI(GUIName = "isfree", Formatting = "", Visibility = true, Width = 100, ControlName = "Chkisfree")]
    public bool isfree { get; set; }

    [DataGUI(GUIName = "isinstall", Formatting = "", Visibility = true, Width = 100, ControlName = "Chkisinstall")]
    public bool isinstall { get; set; }

    [DataGUI(GUIName = "note", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtnote")]
    public string note { get; set; }

    [DataGUI(GUIName = "code", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtcode")]
    public string code { get; set; }

    [DataGUI(GUIName = "name", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtname")]
    public string name { get; set; }

    [DataGUI(GUIName = "typearabic", Formatting = "", Visibility = true, Width = 100, ControlName = "Txttypearabic")]
    public string typearabic { get; set; }

    [DataGUI(GUIName = "typeenglish", Formatting = "", Visibility = true, Width = 100, ControlName = "Txttypeenglish")]
    public string typeenglish { get; set; }

    /// <summary>
    /// Read back by a direct cast to byte[], so the column has to come back as varbinary data.
    /// </summary>
    [DataGUI(GUIName = "data", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtdata")]
    public byte[] data { get; set; }

    /// <summary>
    /// The INSERT gives no column list, so its 23 values are matched by position. The table's
    /// columns must be exactly these, in this order. Nothing here creates a command:
    /// DBConnect.DBCommand must already exist and be attached to an open connection, for example
    /// left there by an earlier read.
    /// </summary>
    public void Insert()
    {
        DBConnect.DBCommand.CommandText = "INSERT INTO vwBillBodyPrint VALUES (@guid, @parentguid, @matguid, @number, @mat, @qty, @qtyout, @price, @vatpercent, @vat, @pricewithvat, @discount, @discountpercent, @total, @totalnet, @isfree, @isinstall, @note, @code, @name, @typearabic, @typeenglish, @data)";
        // AddWithValue takes the SQL type from the .NET value. Guid becomes uniqueidentifier,
        // decimal becomes decimal, bool becomes bit, string becomes nvarchar and byte[] becomes
        // varbinary.
        DBConnect.DBCommand.Parameters.AddWithValue("@guid", guid);
        DBConnect.DBCommand.Parameters.AddWithValue("@parentguid", parentguid);
        DBConnect.DBCommand.Parameters.AddWithValue("@matguid", matguid);
        DBConnect.DBCommand.Parameters.AddWithValue("@number", number);
        DBConnect.DBCommand.Parameters.AddWithValue("@mat", mat ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@qty", qty);
        DBConnect.DBCommand.Parameters.AddWithValue("@qtyout", qtyout);
        DBConnect.DBCommand.Parameters.AddWithValue("@price", price);
        DBConnect.DBCommand.Parameters.AddWithValue("@vatpercent", vatpercent);
        DBConnect.DBCommand.Parameters.AddWithValue("@vat", vat);
        DBConnect.DBCommand.Parameters.AddWithValue("@pricewithvat", pricewithvat);
        DBConnect.DBCommand.Parameters.AddWithValue("@discount", discount);
        DBConnect.DBCommand.Parameters.AddWithValue("@discountpercent", discountpercent);
        DBConnect.DBCommand.Parameters.AddWithValue("@total", total);
        DBConnect.DBCommand.Parameters.AddWithValue("@totalnet", totalnet);
        DBConnect.DBCommand.Parameters.AddWithValue("@isfree", isfree);
        DBConnect.DBCommand.Parameters.AddWithValue("@isinstall", isinstall);
        DBConnect.DBCommand.Parameters.AddWithValue("@note", note ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@code", code ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@name", name ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@typearabic", typearabic ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@typeenglish", typeenglish ?? "");
        // A null text or picture is sent empty, since a null value counts as a parameter not supplied.
        DBConnect.DBCommand.Parameters.AddWithValue("@data", data ?? new byte[0]);
        // The finally clause clears the parameters even when the insert throws. Without it, the
        // next call on the shared command would add a second @guid and others next to the stale
        // ones.
        try
        {
            DBConnect.DBCommand.ExecuteNonQuery();
        }
        finally
        {
            DBConnect.DBCommand.Parameters.Clear();
        }
    }

    /// <summary>
    /// The row is found by guid alone. If no row matches, ExecuteNonQuery changes nothing and
    /// throws nothing, and its row count is thrown away, so the caller cannot tell.
    /// </summary>
    public void Update()
    {
        // Every column except the key is overwritten, so the object must be fully loaded first.
        // Otherwise unset fields are written as zero or empty.
        DBConnect.DBCommand.CommandText = "UPDATE vwBillBodyPrint SET parentguid = @parentguid, matguid = @matguid, number = @number, mat = @mat, qty = @qty, qtyout = @qtyout, price = @price, vatpercent = @vatpercent, vat = @vat, pricewithvat = @pricewithvat, discount = @discount, discountpercent = @discountpercent, total = @total, totalnet = @totalnet, isfree = @isfree, isinstall = @isinstall, note = @note, code = @code, name = @name, typearabic = @typearabic, typeenglish = @typeenglish, data = @data WHERE guid = @guid";
        DBConnect.DBCommand.Parameters.AddWithValue("@parentguid", parentguid);
        DBConnect.DBCommand.Parameters.AddWithValue("@matguid", matguid);
        DBConnect.DBCommand.Parameters.AddWithValue("@number", number);
        DBConnect.DBCommand.Parameters.AddWithValue("@mat", mat ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@qty", qty);
        DBConnect.DBCommand.Parameters.AddWithValue("@qtyout", qtyout);
        DBConnect.DBCommand.Parameters.AddWithValue("@price", price);
        DBConnect.DBCommand.Parameters.AddWithValue("@vatpercent", vatpercent);
        DBConnect.DBCommand.Parameters.AddWithValue("@vat", vat);
        DBConnect.DBCommand.Parameters.AddWithValue("@pricewithvat", pricewithvat);
        DBConnect.DBCommand.Parameters.AddWithValue("@discount", discount);
        DBConnect.DBCommand.Parameters.AddWithValue("@discountpercent", discountpercent);
        DBConnect.DBCommand.Parameters.AddWithValue("@total", total);
        DBConnect.DBCommand.Parameters.AddWithValue("@totalnet", totalnet);
        DBConnect.DBCommand.Parameters.AddWithValue("@isfree", isfree);
        DBConnect.DBCommand.Parameters.AddWithValue("@isinstall", isinstall);
        DBConnect.DBCommand.Parameters.AddWithValue("@note", note ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@code", code ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@name", name ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@typearabic", typearabic ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@typeenglish", typeenglish ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@data", data ?? new byte[0]);
        // Added last, unlike in Insert. SqlClient matches parameters by name, so the order they
        // are added in does not matter.
        DBConnect.DBCommand.Parameters.AddWithValue("@guid", guid);
        try
        {
            DBConnect.DBCommand.ExecuteNonQuery();
        }
        finally
        {
            DBConnect.DBCommand.Parameters.Clear();
        }
    }

    /// <summary>
    /// Only the guid is sent. Every row with that guid is removed, and no match is not an error.
    /// </summary>
    public void Delete()
    {
        DBConnect.DBCommand.CommandText = "DELETE FROM vwBillBodyPrint WHERE guid = @guid";
        DBConnect.DBCommand.Parameters.AddWithValue("@guid", guid);
        try
        {
            DBConnect.DBCommand.ExecuteNonQuery();
        }
        finally
        {
            DBConnect.DBCommand.Parameters.Clear();
        }
    }

    public void DeleteBy(string dbcolumn, object val)
    {
        DBConnect.DBCommand.CommandText = string.Format("DELETE FROM vwBillBodyPrint  WHERE {0} = {1}", dbcolumn, "@" + dbcolumn);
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

    /// <summary>
    /// Deletes every row with no filter and no parameters, using the shared command left by an
    /// earlier call.
    /// </summary>
    public void DeleteALL()
    {
        DBConnect.DBCommand.CommandText = "DELETE FROM vwBillBodyPrint";
        DBConnect.DBCommand.ExecuteNonQuery();
        DBConnect.DBCommand.Parameters.Clear();
    }

    /// <summary>
    /// Loads the whole table. Both statics are replaced before the query, so if the query throws
    /// they stay empty rather than keeping their old contents.
    /// </summary>
    public static void Fill()
    {
        lstData = new List<vwBillBodyPrint>();
        dtData = new DataTable();

        // Replaces the shared command, so later Insert, Update and Delete calls run on this one.
        DBConnect.DBCommand = new SqlCommand("SELECT * FROM vwBillBodyPrint", DBConnect.DBConnection);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        // SqlDataAdapter.Fill opens the connection itself if it is closed and then returns it to
        // its earlier state. This overload therefore works with the connection closed, unlike
        // FindBy and the scalar methods.
        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow dr in dtData.Rows)
        {
            var obj = new vwBillBodyPrint();
            // The boxed Guid is turned into text and parsed back. The default "D" form that
            // ToString writes is one the Guid(string) constructor accepts.
            obj.guid = new Guid(dr["guid"].ToString());
            obj.parentguid = new Guid(dr["parentguid"].ToString());
            obj.matguid = new Guid(dr["matguid"].ToString());
            // Unboxing has to match the stored type exactly. A column typed smallint or bigint
            // would throw InvalidCastException even though the value fits in an int.
            obj.number = (int)dr["number"];
            obj.mat = (string)dr["mat"];
            // ToString and decimal.Parse both use the current culture, so the value survives the
            // round trip. For example, 12.50 becomes "12,50" in a comma-decimal culture and parses
            // back to 12.50.
            obj.qty = decimal.Parse(dr["qty"].ToString());
            obj.qtyout = decimal.Parse(dr["qtyout"].ToString());
            obj.price = decimal.Parse(dr["price"].ToString());
            obj.vatpercent = decimal.Parse(dr["vatpercent"].ToString());
            obj.vat = decimal.Parse(dr["vat"].ToString());
            obj.pricewithvat = decimal.Parse(dr["pricewithvat"].ToString());
            obj.discount = decimal.Parse(dr["discount"].ToString());
            obj.discountpercent = decimal.Parse(dr["discountpercent"].ToString());
            obj.total = decimal.Parse(dr["total"].ToString());
            obj.totalnet = decimal.Parse(dr["totalnet"].ToString());
            // A bit column comes back as a boxed bool, so the direct cast works. DBNull would
            // throw InvalidCastException here, as it would for the string and byte[] casts below.
            obj.isfree = (bool)dr["isfree"];
            obj.isinstall = (bool)dr["isinstall"];
            obj.note = (string)dr["note"];
            obj.code = (string)dr["code"];
            obj.name = (string)dr["name"];
            obj.typearabic = (string)dr["typearabic"];
            obj.typeenglish = (string)dr["typeenglish"];
            obj.data = (byte[])dr["data"];
            // Rows are added in the order the adapter returned them. No ORDER BY is given, so SQL
            // Server does not promise any order.
            lstData.Add(obj);
        }
    }

    /// <summary>
    /// Loads only the rows whose guid equals the argument. If there is no match, both lstData and
    /// dtData end up empty.
    /// </summary>
    public static void Fill(Guid guid)
    {
        lstData = new List<vwBillBodyPrint>();
        dtData = new DataTable();

        DBConnect.DBCommand = new SqlCommand("SELECT * FROM vwBillBodyPrint WHERE guid = @guid", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@Guid", guid);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow dr in dtData.Rows)
        {
            var obj = new vwBillBodyPrint();
            obj.guid = new Guid(dr["guid"].ToString());
            obj.parentguid = new Guid(dr["parentguid"].ToString());
            obj.matguid = new Guid(dr["matguid"].ToString());
            obj.number = (int)dr["number"];
            obj.mat = (string)dr["mat"];
            obj.qty = decimal.Parse(dr["qty"].ToString());
            obj.qtyout = decimal.Parse(dr["qtyout"].ToString());
            obj.price = decimal.Parse(dr["price"].ToString());
            obj.vatpercent = decimal.Parse(dr["vatpercent"].ToString());
            obj.vat = decimal.Parse(dr["vat"].ToString());
            obj.pricewithvat = decimal.Parse(dr["pricewithvat"].ToString());
            obj.discount = decimal.Parse(dr["discount"].ToString());
            obj.discountpercent = decimal.Parse(dr["discountpercent"].ToString());
            obj.total = decimal.Parse(dr["total"].ToString());
            obj.totalnet = decimal.Parse(dr["totalnet"].ToString());
            obj.isfree = (bool)dr["isfree"];
            obj.isinstall = (bool)dr["isinstall"];
            obj.note = (string)dr["note"];
            obj.code = (string)dr["code"];
            obj.name = (string)dr["name"];
            obj.typearabic = (string)dr["typearabic"];
            obj.typeenglish = (string)dr["typeenglish"];
            obj.data = (byte[])dr["data"];
            lstData.Add(obj);
        }
        // Clears the parameter so that a later write, which reuses this command, does not inherit
        // it.
        DBConnect.DBCommand.Parameters.Clear();
    }

    public static void Fill(string dbcolumn, object val)
    {
        lstData = new List<vwBillBodyPrint>();
        dtData = new DataTable();

        // Only the value is a parameter. The column name is written straight into the SQL, so it
        // must be a bare column name.
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM vwBillBodyPrint WHERE {0} = @val order by number", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow dr in dtData.Rows)
        {
            var obj = new vwBillBodyPrint();
            obj.guid = new Guid(dr["guid"].ToString());
            obj.parentguid = new Guid(dr["parentguid"].ToString());
            obj.matguid = new Guid(dr["matguid"].ToString());
            obj.number = (int)dr["number"];
            obj.mat = (string)dr["mat"];
            obj.qty = decimal.Parse(dr["qty"].ToString());
            obj.qtyout = decimal.Parse(dr["qtyout"].ToString());
            obj.price = decimal.Parse(dr["price"].ToString());
            obj.vatpercent = decimal.Parse(dr["vatpercent"].ToString());
            obj.vat = decimal.Parse(dr["vat"].ToString());
            obj.pricewithvat = decimal.Parse(dr["pricewithvat"].ToString());
            obj.discount = decimal.Parse(dr["discount"].ToString());
            obj.discountpercent = decimal.Parse(dr["discountpercent"].ToString());
            obj.total = decimal.Parse(dr["total"].ToString());
            obj.totalnet = decimal.Parse(dr["totalnet"].ToString());
            obj.isfree = (bool)dr["isfree"];
            obj.isinstall = (bool)dr["isinstall"];
            obj.note = (string)dr["note"];
            obj.code = (string)dr["code"];
            obj.name = (string)dr["name"];
            obj.typearabic = (string)dr["typearabic"];
            obj.typeenglish = (string)dr["typeenglish"];
            obj.data = (byte[])dr["data"];
            lstData.Add(obj);
        }
        // Leaves the shared command with no parameters for the next write that reuses it.
        DBConnect.DBCommand.Parameters.Clear();
    }

    /// <summary>
    /// Runs a substring search on one column. Spaces become wildcards, so "red pipe" becomes
    /// "%red%pipe%" and matches "red steel pipe". An empty keyword becomes "%%", which matches
    /// every non-NULL value. A null keyword throws at Replace.
    /// </summary>
    public static void Fill(string dbcolumn, string keyword)
    {
        keyword = keyword.Replace(" ", "%");
        lstData = new List<vwBillBodyPrint>();
        dtData = new DataTable();

        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM vwBillBodyPrint WHERE {0} LIKE @keyword", dbcolumn), DBConnect.DBConnection);
        // The outer % signs let the words appear anywhere in the value. Rows where the column is
        // NULL never match LIKE.
        DBConnect.DBCommand.Parameters.AddWithValue("@keyword", "%" + keyword + "%");
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow dr in dtData.Rows)
        {
            var obj = new vwBillBodyPrint();
            obj.guid = new Guid(dr["guid"].ToString());
            obj.parentguid = new Guid(dr["parentguid"].ToString());
            obj.matguid = new Guid(dr["matguid"].ToString());
            obj.number = (int)dr["number"];
            obj.mat = (string)dr["mat"];
            obj.qty = decimal.Parse(dr["qty"].ToString());
            obj.qtyout = decimal.Parse(dr["qtyout"].ToString());
            obj.price = decimal.Parse(dr["price"].ToString());
            obj.vatpercent = decimal.Parse(dr["vatpercent"].ToString());
            obj.vat = decimal.Parse(dr["vat"].ToString());
            obj.pricewithvat = decimal.Parse(dr["pricewithvat"].ToString());
            obj.discount = decimal.Parse(dr["discount"].ToString());
            obj.discountpercent = decimal.Parse(dr["discountpercent"].ToString());
            obj.total = decimal.Parse(dr["total"].ToString());
            obj.totalnet = decimal.Parse(dr["totalnet"].ToString());
            obj.isfree = (bool)dr["isfree"];
            obj.isinstall = (bool)dr["isinstall"];
            obj.note = (string)dr["note"];
            obj.code = (string)dr["code"];
            obj.name = (string)dr["name"];
            obj.typearabic = (string)dr["typearabic"];
            obj.typeenglish = (string)dr["typeenglish"];
            obj.data = (byte[])dr["data"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }

    /// <summary>
    /// Returns a new object even when no row matches, holding defaults such as Guid.Empty, zeros,
    /// false and null strings. If several rows match, each one overwrites the fields and the last
    /// row read wins. ExecuteReader needs DBConnection to be open already.
    /// </summary>
    public static vwBillBodyPrint FindBy(string dbcolumn, object val)
    {
        var obj = new vwBillBodyPrint();
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM vwBillBodyPrint WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);
        // The reader is stored in DBConnect.DBReader. By default a connection allows only one open
        // reader, so it has to be closed before the next command runs.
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
                obj.code = (string)DBConnect.DBReader["code"];
                obj.name = (string)DBConnect.DBReader["name"];
                obj.typearabic = (string)DBConnect.DBReader["typearabic"];
                obj.typeenglish = (string)DBConnect.DBReader["typeenglish"];
                obj.data = (byte[])DBConnect.DBReader["data"];
            }
        }
        finally
        {
            // The reader is closed in finally, even when a cast throws, so the shared connection
            // is free for the next command.
            DBConnect.DBReader.Close();
        }
        DBConnect.DBCommand.Parameters.Clear();
        return obj;
    }

    /// <summary>
    /// Returns true when COUNT(*) finds one or more rows where the column equals val. As in
    /// DeleteBy, the column name also names the parameter.
    /// </summary>
    public static bool IsExist(string dbcolumn, object val)
    {
        bool exist = false;
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT count(*) FROM vwBillBodyPrint WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);
        // COUNT(*) returns an int, so converting it to text and back gives the same number. The
        // connection must already be open for ExecuteScalar.
        var ret = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        exist = ret > 0;
        DBConnect.DBCommand.Parameters.Clear();
        return exist;
    }

    /// <summary>
    /// Returns one string per distinct value, in whatever order SQL Server returns them, since
    /// there is no ORDER BY. Each value is cast straight to string, so the column must be text. A
    /// NULL among the values, which DISTINCT keeps as one entry, would make the cast throw.
    /// </summary>
    public static List<string> GetUniqueList(string dbcolumn)
    {
        var lst = new List<string>();

        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT DISTINCT {0} FROM vwBillBodyPrint", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {

            while (DBConnect.DBReader.Read())
            {
                // Reads the value by the column's name, so dbcolumn must be a bare column. An
                // expression would give the result column no name, and the lookup would fail.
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
    /// Counts rows first because MAX over an empty table gives NULL. Its text "" would make
    /// int.Parse throw FormatException, so an empty table returns the count, 0, instead. With
    /// number values 3 and 7, the result is 7.
    /// </summary>
    public static int GetMaxNumber(string dbcolumn)
    {
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM vwBillBodyPrint", DBConnect.DBConnection);
        var dbcount = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        if (dbcount >= 1)
        {
            DBConnect.DBCommand = new SqlCommand(string.Format("SELECT MAX({0}) FROM vwBillBodyPrint", dbcolumn), DBConnect.DBConnection);
            // The maximum is parsed from its text. A decimal column whose maximum prints as "7.00"
            // would not parse as an int, so the column should be an integer type.
            var ret = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
            DBConnect.DBCommand.Parameters.Clear();
            return ret;
        }
        else
            return dbcount;
    }

    /// <summary>
    /// Returns how many rows have the column equal to val, and 0 when none match. The column name
    /// goes into the SQL text and the value is a parameter.
    /// </summary>
    public static int GetCount(string dbcolumn, object val)
    {
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT COUNT(*) FROM vwBillBodyPrint WHERE {0} = @val", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        var ret = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        DBConnect.DBCommand.Parameters.Clear();
        return ret;
    }

    /// <summary>
    /// Counts every row. No parameters are added, so there is nothing to clear afterwards.
    /// </summary>
    public static int GetCount()
    {
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM vwBillBodyPrint", DBConnect.DBConnection);
        var ret = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        return ret;
    }
}
