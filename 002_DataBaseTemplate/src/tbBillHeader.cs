/*
 * Maps rows of the SQL Server table tbBillHeader to tbBillHeader objects and back, with one
 * property per column. Every query runs through the static DBConnect members. The search methods
 * assign a new SqlCommand on DBConnect.DBConnection to DBConnect.DBCommand. Insert, Update and the
 * delete methods only replace the CommandText of whatever command is already there, so
 * DBConnect.DBCommand must already hold a command on an open connection, such as the one left by
 * an earlier search. The Fill overloads replace the static lstData list and dtData table with
 * their results, while FindBy, IsExist, GetUniqueList, GetMaxNumber and GetCount return their
 * results directly. Methods that take dbcolumn paste it into the SQL text, so it must be a column
 * name of tbBillHeader.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System;



/// <summary>
/// One instance holds one row of tbBillHeader. Instance methods write the current property values
/// to the table, and static methods read rows into new instances or return counts and column
/// values. A fresh instance has Guid.Empty, zero, DateTime.MinValue and null strings until its
/// properties are set, and that is also what FindBy returns when no row matches.
/// </summary>
public class tbBillHeader
{
    #region Variables

    /// <summary>
    /// Typed copy of the rows loaded by the last Fill call, in the order the query returned them.
    /// It is shared by every caller and is replaced, not appended to, on each Fill. It stays null
    /// until the first Fill runs.
    /// </summary>
    public static List<tbBillHeader> lstData;
    /// <summary>
    /// Raw DataTable from the same last Fill, with columns named as in the database; lstData was
    /// built from its rows, and it is also replaced on each Fill.
    /// </summary>
    public static DataTable dtData;

    /// <summary>
    /// Each property maps to the column of the same name. The DataGUI attributes pair it with a
    /// display name, a .NET format string, a visibility flag, a width and a control name.
    /// ControlName is left empty for guid, customerguid, agentguid, billtype, offerstate and
    /// refguid.
    /// </summary>
    [DataGUI(GUIName = "guid", Formatting = "", Visibility = true, Width = 100, ControlName = "")]
    public Guid guid { get; set; }

    [DataGUI(GUIName = "customerguid", Formatting = "", Visibility = true, Width = 100, ControlName = "")]
    public Guid customerguid { get; set; }

    [DataGUI(GUIName = "agentguid", Formatting = "", Visibility = true, Width = 100, ControlName = "")]
    public Guid agentguid { get; set; }

    [DataGUI(GUIName = "billtype", Formatting = "N0", Visibility = true, Width = 100, ControlName = "")]
    public int billtype { get; set; }

    /// <summary>
    /// dd/MM/yyyy is a custom date format with two-digit day and month and a four-digit year, so
    /// day 5 of month 3 prints as 05/03 followed by the year. The / is replaced by the current
    /// culture's date separator.
    /// </summary>
    [DataGUI(GUIName = "regdate", Formatting = "dd/MM/yyyy", Visibility = true, Width = 100, ControlName = "dtregdate")]
    public DateTime regdate { get; set; }

    [DataGUI(GUIName = "number", Formatting = "#", Visibility = true, Width = 100, ControlName = "Txtnumber")]
    public int number { get; set; }

    [DataGUI(GUIName = "offername", Formatting = "", Visibility = true, Width = 100, ControlName = "Cmboffername")]
    public string offername { get; set; }

    [DataGUI(GUIName = "address", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtaddress")]
    public string address { get; set; }

    [DataGUI(GUIName = "supplydays", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtsupplydays")]
    public string supplydays { get; set; }

    [DataGUI(GUIName = "warrent", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtwarrent")]
    public string warrent { get; set; }

    [DataGUI(GUIName = "payment", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtpayment")]
    public string payment { get; set; }

    [DataGUI(GUIName = "enddate", Formatting = "dd/MM/yyyy", Visibility = true, Width = 100, ControlName = "dtenddate")]
    public DateTime enddate { get; set; }

    [DataGUI(GUIName = "notifybefore", Formatting = "#", Visibility = true, Width = 100, ControlName = "Txtnotifybefore")]
    public int notifybefore { get; set; }

    [DataGUI(GUIName = "location", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtlocation")]
    public string location { get; set; }

    [DataGUI(GUIName = "offerstate", Formatting = "", Visibility = true, Width = 100, ControlName = "")]
    public string offerstate { get; set; }

    /// <summary>
    /// N2 shows group separators and exactly two decimals, so 1234.5 displays as 1,234.50 under a
    /// culture that uses a comma for groups and a point for decimals.
    /// </summary>
    [DataGUI(GUIName = "total", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txttotal")]
    public decimal total { get; set; }

    [DataGUI(GUIName = "discountpercent", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtdiscountpercent")]
    public decimal discountpercent { get; set; }

    [DataGUI(GUIName = "discount", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtdiscount")]
    public decimal discount { get; set; }

    [DataGUI(GUIName = "extrapercent", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtextrapercent")]
    public decimal extrapercent { get; set; }

    [DataGUI(GUIName = "extra", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtextra")]
    public decimal extra { get; set; }

    [DataGUI(GUIName = "vat", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txtvat")]
    public decimal vat { get; set; }

    [DataGUI(GUIName = "totalnet", Formatting = "N2", Visibility = true, Width = 100, ControlName = "Txttotalnet")]
    public decimal totalnet { get; set; }

    [DataGUI(GUIName = "note", Formatting = "", Visibility = true, Width = 100, ControlName = "Txtnote")]
    public string note { get; set; }

    [DataGUI(GUIName = "refguid", Formatting = "", Visibility = true, Width = 100, ControlName = "")]
    public Guid refguid { get; set; }

    #endregion

    #region DataQuery

    /// <summary>
    /// Adds the current object as a new row. The VALUES list names no columns, so the 24 values are
    /// matched to the table's columns by position. Their order here must stay the same as the
    /// column order of tbBillHeader, and a column added to the table needs a value in the matching
    /// place.
    /// </summary>
    public void Insert()
    {
        DBConnect.DBCommand.CommandText = "INSERT INTO tbBillHeader VALUES (@guid, @customerguid, @agentguid, @billtype, @regdate, @number, @offername, @address,@supplydays, @warrent , @payment,  @enddate, @notifybefore, @location, @offerstate, @total, @discountpercent, @discount, @extrapercent, @extra, @vat, @totalnet, @note , @refguid)";

        // AddWithValue infers each SQL type from the .NET value: Guid becomes uniqueidentifier,
        // int becomes int, DateTime becomes datetime, decimal becomes decimal and string becomes
        // nvarchar. A string property left null is sent as a parameter with no value rather than
        // as SQL NULL, and the statement then fails. A DateTime left at its default of year 1 is
        // outside the SQL datetime range and also raises an error.
        DBConnect.DBCommand.Parameters.AddWithValue("@guid", guid);
        DBConnect.DBCommand.Parameters.AddWithValue("@customerguid", customerguid);
        DBConnect.DBCommand.Parameters.AddWithValue("@agentguid", agentguid);
        DBConnect.DBCommand.Parameters.AddWithValue("@billtype", billtype);
        DBConnect.DBCommand.Parameters.AddWithValue("@regdate", regdate);
        DBConnect.DBCommand.Parameters.AddWithValue("@number", number);
        DBConnect.DBCommand.Parameters.AddWithValue("@offername", offername);
        DBConnect.DBCommand.Parameters.AddWithValue("@address", address);
        DBConnect.DBCommand.Parameters.AddWithValue("@supplydays", supplydays);
        DBConnect.DBCommand.Parameters.AddWithValue("@warrent", warrent);
        DBConnect.DBCommand.Parameters.AddWithValue("@payment", payment);
        DBConnect.DBCommand.Parameters.AddWithValue("@enddate", enddate);
        DBConnect.DBCommand.Parameters.AddWithValue("@notifybefore", notifybefore);
        DBConnect.DBCommand.Parameters.AddWithValue("@location", location);
        DBConnect.DBCommand.Parameters.AddWithValue("@offerstate", offerstate);
        DBConnect.DBCommand.Parameters.AddWithValue("@total", total);
        DBConnect.DBCommand.Parameters.AddWithValue("@discountpercent", discountpercent);
        DBConnect.DBCommand.Parameters.AddWithValue("@discount", discount);
        DBConnect.DBCommand.Parameters.AddWithValue("@extrapercent", extrapercent);
        DBConnect.DBCommand.Parameters.AddWithValue("@extra", extra);
        DBConnect.DBCommand.Parameters.AddWithValue("@vat", vat);
        DBConnect.DBCommand.Parameters.AddWithValue("@totalnet", totalnet);
        DBConnect.DBCommand.Parameters.AddWithValue("@note", note);
        DBConnect.DBCommand.Parameters.AddWithValue("@refguid", refguid);
        try
        {
            DBConnect.DBCommand.ExecuteNonQuery();
        }
        finally
        {
            // Clearing in finally empties the shared command's parameter list even when the insert
            // throws, so a later statement on the same command starts with an empty list instead
            // of inheriting these values.
            DBConnect.DBCommand.Parameters.Clear();
        }
    }
    public void Update()
    {
        DBConnect.DBCommand.CommandText = "UPDATE tbBillHeader SET customerguid = @customerguid, agentguid = @agentguid, billtype = @billtype, regdate = @regdate, number = @number, offername = @offername, address = @address, supplydays = @supplydays, warrent = @warrent , payment = @payment, enddate = @enddate, notifybefore = @notifybefore, location = @location, offerstate = @offerstate, total = @total, discountpercent = @discountpercent, discount = @discount, extrapercent = @extrapercent, extra = @extra, vat = @vat, totalnet = @totalnet, note = @note , refguid = @refguid WHERE guid = @guid";
        DBConnect.DBCommand.Parameters.AddWithValue("@customerguid", customerguid);
        DBConnect.DBCommand.Parameters.AddWithValue("@agentguid", agentguid);
        DBConnect.DBCommand.Parameters.AddWithValue("@billtype", billtype);
        DBConnect.DBCommand.Parameters.AddWithValue("@regdate", regdate);
        DBConnect.DBCommand.Parameters.AddWithValue("@number", number);
        DBConnect.DBCommand.Parameters.AddWithValue("@offername", offername);
        DBConnect.DBCommand.Parameters.AddWithValue("@address", address);
        DBConnect.DBCommand.Parameters.AddWithValue("@supplydays", supplydays);
        DBConnect.DBCommand.Parameters.AddWithValue("@warrent", warrent);
        DBConnect.DBCommand.Parameters.AddWithValue("@payment", payment);
        DBConnect.DBCommand.Parameters.AddWithValue("@enddate", enddate);
        DBConnect.DBCommand.Parameters.AddWithValue("@notifybefore", notifybefore);
        DBConnect.DBCommand.Parameters.AddWithValue("@location", location);
        DBConnect.DBCommand.Parameters.AddWithValue("@offerstate", offerstate);
        DBConnect.DBCommand.Parameters.AddWithValue("@total", total);
        DBConnect.DBCommand.Parameters.AddWithValue("@discountpercent", discountpercent);
        DBConnect.DBCommand.Parameters.AddWithValue("@discount", discount);
        DBConnect.DBCommand.Parameters.AddWithValue("@extrapercent", extrapercent);
        DBConnect.DBCommand.Parameters.AddWithValue("@extra", extra);
        DBConnect.DBCommand.Parameters.AddWithValue("@vat", vat);
        DBConnect.DBCommand.Parameters.AddWithValue("@totalnet", totalnet);
        DBConnect.DBCommand.Parameters.AddWithValue("@note", note);
        DBConnect.DBCommand.Parameters.AddWithValue("@refguid", refguid);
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
    /// Removes the row whose guid equals this object's guid; no other property is used. A guid with
    /// no matching row deletes nothing and raises no error.
    /// </summary>
    public void Delete()
    {
        DBConnect.DBCommand.CommandText = "DELETE FROM tbBillHeader WHERE guid = @guid";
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
        DBConnect.DBCommand.CommandText = string.Format("DELETE FROM tbBillHeader  WHERE {0} = {1}", dbcolumn, "@" + dbcolumn);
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
    /// Removes every row of tbBillHeader with one statement that takes no parameters. The Clear
    /// call afterwards leaves the shared command's parameter list empty for whatever runs next.
    /// </summary>
    public void DeleteALL()
    {
        DBConnect.DBCommand.CommandText = "DELETE FROM tbBillHeader";
        DBConnect.DBCommand.ExecuteNonQuery();
        DBConnect.DBCommand.Parameters.Clear();
    }

    #endregion

    #region DataSearch

    /// <summary>
    /// Loads every row into dtData and then into lstData, in whatever order the server returns
    /// them, since the query has no ORDER BY.
    /// </summary>
    public static void Fill()
    {
        // Both collections are replaced before the query runs, so if the query throws, callers see
        // empty results rather than the previous ones.
        lstData = new List<tbBillHeader>();
        dtData = new DataTable();
        // Assigning a new command to DBConnect.DBCommand also leaves Insert, Update and the delete
        // methods a command bound to DBConnect.DBConnection to reuse later.
        DBConnect.DBCommand = new SqlCommand("SELECT * FROM tbBillHeader", DBConnect.DBConnection);

        // SqlDataAdapter.Fill opens the connection if it is closed and closes it again afterwards,
        // so the Fill overloads work on a closed connection, unlike the reader and scalar methods
        // below.
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);

        // Each DataRow becomes one tbBillHeader. Every column is read by name, so a column that is
        // missing from the result throws ArgumentException and ends the load.
        foreach (DataRow r in dtData.Rows)
        {
            tbBillHeader row = new tbBillHeader();
            // uniqueidentifier values are turned into text and parsed back into a Guid. A NULL in
            // any Guid column makes the parse throw, which ends the whole load with lstData only
            // partly filled.
            row.guid = new Guid(r["guid"].ToString());
            row.customerguid = new Guid(r["customerguid"].ToString());
            row.agentguid = new Guid(r["agentguid"].ToString());
            // The direct casts need the exact .NET types: billtype, number and notifybefore must
            // come back as int, and regdate and enddate as DateTime. A NULL cell holds
            // DBNull.Value, so the cast throws InvalidCastException.
            row.billtype = (int)r["billtype"];
            row.regdate = (DateTime)r["regdate"];
            row.number = (int)r["number"];
            // Text columns are cast as well, so a NULL in offername, address, supplydays, warrent,
            // payment, location, offerstate or note stops the loop with InvalidCastException.
            row.offername = (string)r["offername"];
            row.address = (string)r["address"];
            row.supplydays = (string)r["supplydays"];
            row.warrent = (string)r["warrent"];
            row.payment = (string)r["payment"];
            row.enddate = (DateTime)r["enddate"];
            row.notifybefore = (int)r["notifybefore"];
            row.location = (string)r["location"];
            row.offerstate = (string)r["offerstate"];
            // Money values pass through ToString and decimal.Parse, and both use the current
            // culture, so the text round trip keeps the value. This accepts any numeric column
            // type without an exact cast.
            row.total = decimal.Parse(r["total"].ToString());
            row.discountpercent = decimal.Parse(r["discountpercent"].ToString());
            row.discount = decimal.Parse(r["discount"].ToString());
            row.extrapercent = decimal.Parse(r["extrapercent"].ToString());
            row.extra = decimal.Parse(r["extra"].ToString());
            row.vat = decimal.Parse(r["vat"].ToString());
            row.totalnet = decimal.Parse(r["totalnet"].ToString());
            row.note = (string)r["note"];
            row.refguid = new Guid(r["refguid"].ToString());
            // Rows are appended in dtData order, so lstData[i] corresponds to dtData.Rows[i].
            lstData.Add(row);
        }
    }
    /// <summary>
    /// Same load as Fill() but limited to rows whose guid equals the argument. lstData ends up with
    /// at most one item when guid values are unique.
    /// </summary>
    public static void Fill(Guid guid)
    {
        lstData = new List<tbBillHeader>();
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand("SELECT * FROM tbBillHeader WHERE guid = @guid", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@Guid", guid);

        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow r in dtData.Rows)
        {
            tbBillHeader row = new tbBillHeader();
            row.guid = new Guid(r["guid"].ToString());
            row.customerguid = new Guid(r["customerguid"].ToString());
            row.agentguid = new Guid(r["agentguid"].ToString());
            row.billtype = (int)r["billtype"];
            row.regdate = (DateTime)r["regdate"];
            row.number = (int)r["number"];
            row.offername = (string)r["offername"];
            row.address = (string)r["address"];
            row.supplydays = (string)r["supplydays"];
            row.warrent = (string)r["warrent"];
            row.payment = (string)r["payment"];
            row.enddate = (DateTime)r["enddate"];
            row.notifybefore = (int)r["notifybefore"];
            row.location = (string)r["location"];
            row.offerstate = (string)r["offerstate"];
            row.total = decimal.Parse(r["total"].ToString());
            row.discountpercent = decimal.Parse(r["discountpercent"].ToString());
            row.discount = decimal.Parse(r["discount"].ToString());
            row.extrapercent = decimal.Parse(r["extrapercent"].ToString());
            row.extra = decimal.Parse(r["extra"].ToString());
            row.vat = decimal.Parse(r["vat"].ToString());
            row.totalnet = decimal.Parse(r["totalnet"].ToString());
            row.note = (string)r["note"];
            row.refguid = new Guid(r["refguid"].ToString());
            lstData.Add(row);
        }
        // Clearing here keeps the guid parameter from carrying over into the next statement that
        // reuses DBConnect.DBCommand.
        DBConnect.DBCommand.Parameters.Clear();
    }
    public static void Fill(string dbcolumn, object val)
    {
        lstData = new List<tbBillHeader>();
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM tbBillHeader WHERE {0} = @val order by number", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);

        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow r in dtData.Rows)
        {
            tbBillHeader row = new tbBillHeader();
            row.guid = new Guid(r["guid"].ToString());
            row.customerguid = new Guid(r["customerguid"].ToString());
            row.agentguid = new Guid(r["agentguid"].ToString());
            row.billtype = (int)r["billtype"];
            row.regdate = (DateTime)r["regdate"];
            row.number = (int)r["number"];
            row.offername = (string)r["offername"];
            row.address = (string)r["address"];
            row.supplydays = (string)r["supplydays"];
            row.warrent = (string)r["warrent"];
            row.payment = (string)r["payment"];
            row.enddate = (DateTime)r["enddate"];
            row.notifybefore = (int)r["notifybefore"];
            row.location = (string)r["location"];
            row.offerstate = (string)r["offerstate"];
            row.total = decimal.Parse(r["total"].ToString());
            row.discountpercent = decimal.Parse(r["discountpercent"].ToString());
            row.discount = decimal.Parse(r["discount"].ToString());
            row.extrapercent = decimal.Parse(r["extrapercent"].ToString());
            row.extra = decimal.Parse(r["extra"].ToString());
            row.vat = decimal.Parse(r["vat"].ToString());
            row.totalnet = decimal.Parse(r["totalnet"].ToString());
            row.note = (string)r["note"];
            row.refguid = new Guid(r["refguid"].ToString());
            lstData.Add(row);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }
    /// <summary>
    /// Adds an offername condition to the previous overload. For example, Fill("customerguid", id,
    /// "A") returns that customer's rows whose offername is A, ordered by number.
    /// </summary>
    public static void Fill(string dbcolumn, object val, string offername)
    {
        lstData = new List<tbBillHeader>();
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM tbBillHeader WHERE {0} = @val AND offername = @offername order by number", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        DBConnect.DBCommand.Parameters.AddWithValue("@offername", offername);

        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow r in dtData.Rows)
        {
            tbBillHeader row = new tbBillHeader();
            row.guid = new Guid(r["guid"].ToString());
            row.customerguid = new Guid(r["customerguid"].ToString());
            row.agentguid = new Guid(r["agentguid"].ToString());
            row.billtype = (int)r["billtype"];
            row.regdate = (DateTime)r["regdate"];
            row.number = (int)r["number"];
            row.offername = (string)r["offername"];
            row.address = (string)r["address"];
            row.supplydays = (string)r["supplydays"];
            row.warrent = (string)r["warrent"];
            row.payment = (string)r["payment"];
            row.enddate = (DateTime)r["enddate"];
            row.notifybefore = (int)r["notifybefore"];
            row.location = (string)r["location"];
            row.offerstate = (string)r["offerstate"];
            row.total = decimal.Parse(r["total"].ToString());
            row.discountpercent = decimal.Parse(r["discountpercent"].ToString());
            row.discount = decimal.Parse(r["discount"].ToString());
            row.extrapercent = decimal.Parse(r["extrapercent"].ToString());
            row.extra = decimal.Parse(r["extra"].ToString());
            row.vat = decimal.Parse(r["vat"].ToString());
            row.totalnet = decimal.Parse(r["totalnet"].ToString());
            row.note = (string)r["note"];
            row.refguid = new Guid(r["refguid"].ToString());
            lstData.Add(row);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }
    /// <summary>
    /// Substring search on a text column. The keyword is turned into a LIKE pattern, and matching
    /// rows are returned in server order. A null keyword throws NullReferenceException at the
    /// Replace call.
    /// </summary>
    public static void Fill(string dbcolumn, string keyword)
    {
        // Spaces become % wildcards and the whole pattern is then wrapped in %, so "main road"
        // becomes %main%road%. That matches any value containing main followed somewhere later by
        // road. Characters such as _ and [ keep their LIKE meaning.
        keyword = keyword.Replace(" ", "%");
        lstData = new List<tbBillHeader>();
        dtData = new DataTable();
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM tbBillHeader WHERE {0} LIKE @keyword", dbcolumn), DBConnect.DBConnection);
        // Whether the match is case sensitive follows the column's collation on the server;
        // nothing here changes case.
        DBConnect.DBCommand.Parameters.AddWithValue("@keyword", "%" + keyword + "%");

        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow r in dtData.Rows)
        {
            tbBillHeader row = new tbBillHeader();
            row.guid = new Guid(r["guid"].ToString());
            row.customerguid = new Guid(r["customerguid"].ToString());
            row.agentguid = new Guid(r["agentguid"].ToString());
            row.billtype = (int)r["billtype"];
            row.regdate = (DateTime)r["regdate"];
            row.number = (int)r["number"];
            row.offername = (string)r["offername"];
            row.address = (string)r["address"];
            row.supplydays = (string)r["supplydays"];
            row.warrent = (string)r["warrent"];
            row.payment = (string)r["payment"];
            row.enddate = (DateTime)r["enddate"];
            row.notifybefore = (int)r["notifybefore"];
            row.location = (string)r["location"];
            row.offerstate = (string)r["offerstate"];
            row.total = decimal.Parse(r["total"].ToString());
            row.discountpercent = decimal.Parse(r["discountpercent"].ToString());
            row.discount = decimal.Parse(r["discount"].ToString());
            row.extrapercent = decimal.Parse(r["extrapercent"].ToString());
            row.extra = decimal.Parse(r["extra"].ToString());
            row.vat = decimal.Parse(r["vat"].ToString());
            row.totalnet = decimal.Parse(r["totalnet"].ToString());
            row.note = (string)r["note"];
            row.refguid = new Guid(r["refguid"].ToString());
            lstData.Add(row);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }
    /// <summary>
    /// Returns one object filled from the rows whose dbcolumn equals val. It uses a data reader
    /// instead of the adapter, so DBConnect.DBConnection must already be open. If no row matches,
    /// the object keeps its default values, for example Guid.Empty in guid, which callers can test.
    /// If several rows match, each one overwrites the previous one and the last row read wins.
    /// lstData and dtData are left untouched.
    /// </summary>
    public static tbBillHeader FindBy(string dbcolumn, object val)
    {
        tbBillHeader row = new tbBillHeader();

        // With dbcolumn "number" and val 5, the text is SELECT * FROM tbBillHeader WHERE number =
        // @number, and @number is bound to 5.
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM tbBillHeader WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);

        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {
            while (DBConnect.DBReader.Read())
            {
                row.guid = new Guid(DBConnect.DBReader["guid"].ToString());
                row.customerguid = new Guid(DBConnect.DBReader["customerguid"].ToString());
                row.agentguid = new Guid(DBConnect.DBReader["agentguid"].ToString());
                row.billtype = (int)DBConnect.DBReader["billtype"];
                row.regdate = (DateTime)DBConnect.DBReader["regdate"];
                row.number = (int)DBConnect.DBReader["number"];
                row.offername = (string)DBConnect.DBReader["offername"];
                row.address = (string)DBConnect.DBReader["address"];
                row.supplydays = (string)DBConnect.DBReader["supplydays"];
                row.warrent = (string)DBConnect.DBReader["warrent"];
                row.payment = (string)DBConnect.DBReader["payment"];
                row.enddate = (DateTime)DBConnect.DBReader["enddate"];
                row.notifybefore = (int)DBConnect.DBReader["notifybefore"];
                row.location = (string)DBConnect.DBReader["location"];
                row.offerstate = (string)DBConnect.DBReader["offerstate"];
                row.total = decimal.Parse(DBConnect.DBReader["total"].ToString());
                row.discountpercent = decimal.Parse(DBConnect.DBReader["discountpercent"].ToString());
                row.discount = decimal.Parse(DBConnect.DBReader["discount"].ToString());
                row.extrapercent = decimal.Parse(DBConnect.DBReader["extrapercent"].ToString());
                row.extra = decimal.Parse(DBConnect.DBReader["extra"].ToString());
                row.vat = decimal.Parse(DBConnect.DBReader["vat"].ToString());
                row.totalnet = decimal.Parse(DBConnect.DBReader["totalnet"].ToString());
                row.note = (string)DBConnect.DBReader["note"];
                row.refguid = new Guid(DBConnect.DBReader["refguid"].ToString());
            }
        }
        finally
        {
            // Closing the reader in finally frees the connection for the next command even if a
            // cast above throws; without MARS, a connection allows only one open reader at a time.
            DBConnect.DBReader.Close();
        }
        DBConnect.DBCommand.Parameters.Clear();
        return row;
    }
    public static tbBillHeader FindBy(string dbcolumn, object val, int billtype)
    {
        tbBillHeader row = new tbBillHeader();

        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM tbBillHeader WHERE {0} = {1} AND billtype = @billtype", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);
        DBConnect.DBCommand.Parameters.AddWithValue("@billtype", billtype);

        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {
            while (DBConnect.DBReader.Read())
            {
                row.guid = new Guid(DBConnect.DBReader["guid"].ToString());
                row.customerguid = new Guid(DBConnect.DBReader["customerguid"].ToString());
                row.agentguid = new Guid(DBConnect.DBReader["agentguid"].ToString());
                row.billtype = (int)DBConnect.DBReader["billtype"];
                row.regdate = (DateTime)DBConnect.DBReader["regdate"];
                row.number = (int)DBConnect.DBReader["number"];
                row.offername = (string)DBConnect.DBReader["offername"];
                row.address = (string)DBConnect.DBReader["address"];
                row.supplydays = (string)DBConnect.DBReader["supplydays"];
                row.warrent = (string)DBConnect.DBReader["warrent"];
                row.payment = (string)DBConnect.DBReader["payment"];
                row.enddate = (DateTime)DBConnect.DBReader["enddate"];
                row.notifybefore = (int)DBConnect.DBReader["notifybefore"];
                row.location = (string)DBConnect.DBReader["location"];
                row.offerstate = (string)DBConnect.DBReader["offerstate"];
                row.total = decimal.Parse(DBConnect.DBReader["total"].ToString());
                row.discountpercent = decimal.Parse(DBConnect.DBReader["discountpercent"].ToString());
                row.discount = decimal.Parse(DBConnect.DBReader["discount"].ToString());
                row.extrapercent = decimal.Parse(DBConnect.DBReader["extrapercent"].ToString());
                row.extra = decimal.Parse(DBConnect.DBReader["extra"].ToString());
                row.vat = decimal.Parse(DBConnect.DBReader["vat"].ToString());
                row.totalnet = decimal.Parse(DBConnect.DBReader["totalnet"].ToString());
                row.note = (string)DBConnect.DBReader["note"];
                row.refguid = new Guid(DBConnect.DBReader["refguid"].ToString());
            }
        }
        finally
        {
            DBConnect.DBReader.Close();
        }
        DBConnect.DBCommand.Parameters.Clear();
        return row;
    }
    /// <summary>
    /// Reports whether at least one row has dbcolumn equal to val by counting the matches: a count
    /// of 3 gives true and 0 gives false. ExecuteScalar needs an open connection.
    /// </summary>
    public static bool IsExist(string dbcolumn, object val)
    {
        bool result = false;
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT count(*) FROM tbBillHeader WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);
        // COUNT(*) returns a number even when no rows match, so ToString followed by int.Parse
        // always has digits to read.
        int i = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        result = (i > 0);
        DBConnect.DBCommand.Parameters.Clear();
        return result;
    }
    /// <summary>
    /// True only when some row meets all three conditions at once: dbcolumn equal to val, the given
    /// offername and the given billtype.
    /// </summary>
    public static bool IsExist(string dbcolumn, object val, string offername, int billtype)
    {
        bool result = false;
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT count(*) FROM tbBillHeader WHERE {0} = {1} AND offername = @offername AND billtype = @billtype", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);
        DBConnect.DBCommand.Parameters.AddWithValue("@offername", offername);
        DBConnect.DBCommand.Parameters.AddWithValue("@billtype", billtype);
        int i = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        result = (i > 0);
        DBConnect.DBCommand.Parameters.Clear();
        return result;
    }
    /// <summary>
    /// Returns each distinct value of dbcolumn once, in whatever order the server returns for
    /// DISTINCT. Each value is cast to string, so the column must hold text, and a NULL among the
    /// values throws InvalidCastException.
    /// </summary>
    public static List<string> GetUniqueList(string dbcolumn)
    {
        List<string> result = new List<string>();
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT DISTINCT {0} FROM tbBillHeader", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {
            while (DBConnect.DBReader.Read())
            {
                // The reader column is looked up by the same name used in the SELECT list; calling
                // ToString on a string returns that string unchanged.
                result.Add((string)DBConnect.DBReader[dbcolumn.ToString()]);
            };
        }
        finally
        {
            DBConnect.DBReader.Close();
        }
        return result;
    }
    /// <summary>
    /// Same as GetUniqueList(string) but counts only rows of one billtype, for example the distinct
    /// offername values among rows with billtype 2.
    /// </summary>
    public static List<string> GetUniqueList(string dbcolumn, int billtype)
    {
        List<string> result = new List<string>();
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT DISTINCT {0} FROM tbBillHeader WHERE billtype = @billtype", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@billtype", billtype);
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {
            while (DBConnect.DBReader.Read())
            {
                result.Add((string)DBConnect.DBReader[dbcolumn.ToString()]);
            };
        }
        finally
        {
            DBConnect.DBReader.Close();
        }
        DBConnect.DBCommand.Parameters.Clear();
        return result;
    }
    /// <summary>
    /// Returns the largest value in dbcolumn over the whole table, or 0 when the table is empty.
    /// The row count is read first because MAX over no rows returns NULL, which int.Parse could not
    /// read. For example, number values 4, 9 and 15 give 15. The maximum must fit in an int.
    /// </summary>
    public static int GetMaxNumber(string dbcolumn)
    {
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM tbBillHeader", DBConnect.DBConnection);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        if (count >= 1)
        {
            DBConnect.DBCommand = new SqlCommand(string.Format("SELECT MAX({0}) FROM tbBillHeader", dbcolumn), DBConnect.DBConnection);
            int res = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
            DBConnect.DBCommand.Parameters.Clear();
            return res;
        }
        // count can only be 0 here, so an empty table returns 0 without running MAX.
        return count;
    }
    /// <summary>
    /// Same as GetMaxNumber(string), but both the count and the MAX are limited to one billtype, so
    /// each bill type has its own maximum. If billtype 1 has rows numbered 3 and 8 and billtype 2
    /// has no rows, the results are 8 and 0.
    /// </summary>
    public static int GetMaxNumber(string dbcolumn, int billtype)
    {
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM tbBillHeader WHERE billtype = @billtype", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@BillType", billtype);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        if (count >= 1)
        {
            DBConnect.DBCommand = new SqlCommand(string.Format("SELECT MAX({0}) FROM tbBillHeader  WHERE billtype = @billtype", dbcolumn), DBConnect.DBConnection);
            // The MAX query runs on a new SqlCommand, so the billtype parameter has to be added
            // again.
            DBConnect.DBCommand.Parameters.AddWithValue("@BillType", billtype);
            int res = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
            DBConnect.DBCommand.Parameters.Clear();
            return res;
        }
        return count;
    }
    /// <summary>
    /// Limits the maximum to one offername and billtype pair, with both the count and the MAX
    /// filtered the same way; it returns 0 when no row has that pair.
    /// </summary>
    public static int GetMaxNumber(string dbcolumn, string offername, int billtype)
    {
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM tbBillHeader WHERE offername = @offername AND billtype = @billtype", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@offername", offername);
        DBConnect.DBCommand.Parameters.AddWithValue("@BillType", billtype);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        if (count >= 1)
        {
            DBConnect.DBCommand = new SqlCommand(string.Format("SELECT MAX({0}) FROM tbBillHeader  WHERE offername = @offername AND billtype = @billtype", dbcolumn), DBConnect.DBConnection);
            DBConnect.DBCommand.Parameters.AddWithValue("@offername", offername);
            DBConnect.DBCommand.Parameters.AddWithValue("@BillType", billtype);
            int res = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
            DBConnect.DBCommand.Parameters.Clear();
            return res;
        }
        return count;
    }
    public static int GetCount(string dbcolumn, object val)
    {
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT COUNT(*) FROM tbBillHeader WHERE {0} = @val", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        int i = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        DBConnect.DBCommand.Parameters.Clear();
        return i;
    }
    /// <summary>
    /// Counts every row of the table. The query takes no parameters, so there is nothing to clear
    /// afterwards.
    /// </summary>
    public static int GetCount()
    {
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM tbBillHeader", DBConnect.DBConnection);
        int i = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        return i;
    }

    #endregion

}
