/*
 * Loads rows of the vwAccStatement view, or of the fnCustomerStatement function for one guid with
 * an optional date range, into vwAccStatement objects. Each Fill overload runs its query through
 * the shared DBConnect command and adapter, fills dtData, and then rebuilds lstData row by row, so
 * both static fields hold only the latest result. FindBy, IsExist, GetUniqueList, GetMaxNumber and
 * GetCount each answer one question against the same view. Every call replaces
 * DBConnect.DBCommand, so the methods share that state and cannot run interleaved. The DataGUI
 * attributes give each column's heading, display format, visibility, width and bound control name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

public class vwAccStatement
{
    /// <summary>
    /// A new list is assigned at the start of every Fill, so a reference kept from an earlier call
    /// still holds the old items.
    /// </summary>
    public static List<vwAccStatement> lstData;

    /// <summary>
    /// Holds the raw table from the last Fill, and it is the source that lstData is built from. A
    /// caller can bind to either one.
    /// </summary>
    public static DataTable dtData;

    /// <summary>
    /// Visibility is false only for this column, so the DataGUI consumer is told to hide the guid
    /// while the value stays on each object.
    /// </summary>
    [DataGUI(GUIName = "guid", Formatting = "", Visibility = false, Width = 100 , ControlName = "")]
    public Guid guid { get; set; }
    [DataGUI(GUIName = "الرقم", Formatting = "#", Visibility = true, Width = 100 , ControlName = "Txtnumber")]
    public int number { get; set; }
    [DataGUI(GUIName = "التاريخ", Formatting = "dd/MM/yyyy", Visibility = true, Width = 100 , ControlName = "dtregdate")]
    public DateTime regdate { get; set; }
    [DataGUI(GUIName = "العملية", Formatting = "", Visibility = true, Width = 100 , ControlName = "Txtpaytype")]
    public string paytype { get; set; }
    [DataGUI(GUIName = "البيان", Formatting = "", Visibility = true, Width = 100 , ControlName = "Txtnote")]
    public string note { get; set; }
    [DataGUI(GUIName = "مقبوضات", Formatting = "N2", Visibility = true, Width = 100 , ControlName = "Txtamountin")]
    public decimal amountin { get; set; }
    [DataGUI(GUIName = "مدفوعات", Formatting = "N2", Visibility = true, Width = 100 , ControlName = "Txtamountout")]
    public decimal amountout { get; set; }

    public static void Fill()
    {
        lstData = new List<vwAccStatement>();
        dtData = new DataTable();

        // The row mapping below reads columns by name, so the view must expose guid, number,
        // regdate, paytype, note, amountin and amountout.
        DBConnect.DBCommand = new SqlCommand("SELECT * FROM vwAccStatement", DBConnect.DBConnection);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);

        // SqlDataAdapter.Fill opens DBConnection itself if it is closed and restores its state
        // afterwards, so the Fill overloads work on a closed connection.
        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow row in dtData.Rows)
        {
            vwAccStatement item = new vwAccStatement();

            // The Guid is rebuilt from the column's text. A DBNull value gives an empty string,
            // and the Guid constructor then throws FormatException.
            item.guid = new Guid(row["guid"].ToString());
            item.number = (int)row["number"];
            item.regdate = (DateTime)row["regdate"];
            // A direct cast throws InvalidCastException on a NULL column, so one NULL paytype or
            // note stops Fill with lstData only partly built.
            item.paytype = (string)row["paytype"];
            item.note = (string)row["note"];
            // The value goes through its text form, and both ToString and decimal.Parse use the
            // current culture, so 1234.50 round-trips unchanged. A NULL becomes "" and throws
            // FormatException.
            item.amountin = decimal.Parse(row["amountin"].ToString());
            item.amountout = decimal.Parse(row["amountout"].ToString());
            
            lstData.Add(item);
        }
    }

    /// <summary>
    /// Passes NULL for both date arguments of fnCustomerStatement. The result is mapped exactly
    /// like the view, so the function must return the same column names.
    /// </summary>
    public static void Fill(Guid guid)
    {
        lstData = new List<vwAccStatement>();
        dtData = new DataTable();

        DBConnect.DBCommand = new SqlCommand("SELECT * FROM [dbo].[fnCustomerStatement] (@guid,  NULL, NULL) ", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@Guid", guid);

        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);

        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow row in dtData.Rows)
        {
            vwAccStatement item = new vwAccStatement();

            item.guid = new Guid(row["guid"].ToString());
            item.number = (int)row["number"];
            item.regdate = (DateTime)row["regdate"];
            item.paytype = (string)row["paytype"];
            item.note = (string)row["note"];
            item.amountin = decimal.Parse(row["amountin"].ToString());
            item.amountout = decimal.Parse(row["amountout"].ToString());

            lstData.Add(item);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }

    /// <summary>
    /// This is the same function call as Fill(Guid), but StartDate and EndDate are sent as
    /// parameters instead of NULL.
    /// </summary>
    public static void Fill(Guid guid, DateTime StartDate, DateTime EndDate)
    {
        lstData = new List<vwAccStatement>();
        dtData = new DataTable();

        DBConnect.DBCommand = new SqlCommand("SELECT * FROM [dbo].[fnCustomerStatement] (@guid,  @StartDate, @EndDate) ", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@Guid", guid);
        DBConnect.DBCommand.Parameters.AddWithValue("@StartDate", StartDate);
        DBConnect.DBCommand.Parameters.AddWithValue("@EndDate", EndDate);

        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);

        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow row in dtData.Rows)
        {
            vwAccStatement item = new vwAccStatement();

            item.guid = new Guid(row["guid"].ToString());
            item.number = (int)row["number"];
            item.regdate = (DateTime)row["regdate"];
            item.paytype = (string)row["paytype"];
            item.note = (string)row["note"];
            item.amountin = decimal.Parse(row["amountin"].ToString());
            item.amountout = decimal.Parse(row["amountout"].ToString());

            lstData.Add(item);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }

    /// <summary>
    /// A string argument binds to the LIKE overload below, not to this one, so Fill("note", "cash")
    /// does a substring search. Pass the value typed as object to get an exact match.
    /// </summary>
    public static void Fill(string dbcolumn, object val)
    {
        lstData = new List<vwAccStatement>();
        dtData = new DataTable();

        // dbcolumn is placed into the SQL text as written, so it must be an actual column of the
        // view. Only val travels as a parameter.
        DBConnect.DBCommand = new SqlCommand($"SELECT * FROM vwAccStatement WHERE {dbcolumn} = @val", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);

        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow row in dtData.Rows)
        {
            vwAccStatement item = new vwAccStatement();

            item.guid = new Guid(row["guid"].ToString());
            item.number = (int)row["number"];
            item.regdate = (DateTime)row["regdate"];
            item.paytype = (string)row["paytype"];
            item.note = (string)row["note"];
            item.amountin = decimal.Parse(row["amountin"].ToString());
            item.amountout = decimal.Parse(row["amountout"].ToString());

            lstData.Add(item);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }
    /// <summary>
    /// Performs a LIKE search. Each space becomes a wildcard, so
    /// "cash march" matches "%cash%march%". The words must appear in that order but may have any
    /// text between them.
    /// </summary>
    public static void Fill(string dbcolumn, string keyword)
    {
        // Several spaces in a row give repeated % signs, which still match. An empty keyword
        // yields "%%" and matches every non-NULL value of the column.
        keyword = keyword.Replace(" ", "%");

        lstData = new List<vwAccStatement>();
        dtData = new DataTable();

        DBConnect.DBCommand = new SqlCommand($"SELECT * FROM vwAccStatement WHERE {dbcolumn} LIKE @keyword", DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@keyword", "%" + keyword + "%");

        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);
        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow row in dtData.Rows)
        {
            vwAccStatement item = new vwAccStatement();

            item.guid = new Guid(row["guid"].ToString());
            item.number = (int)row["number"];
            item.regdate = (DateTime)row["regdate"];
            item.paytype = (string)row["paytype"];
            item.note = (string)row["note"];
            item.amountin = decimal.Parse(row["amountin"].ToString());
            item.amountout = decimal.Parse(row["amountout"].ToString());

            lstData.Add(item);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }

    /// <summary>
    /// Returns a new object even when no row matches, with Guid.Empty, zeros and null strings. Use
    /// IsExist to tell a miss from a real row.
    /// </summary>
    public static vwAccStatement FindBy(string dbcolumn, object val)
    {
        vwAccStatement item = new vwAccStatement();

        // The parameter is named after the column, so dbcolumn "number" produces "WHERE number =
        // @number".
        DBConnect.DBCommand = new SqlCommand($"SELECT * FROM vwAccStatement WHERE {dbcolumn} = {"@" + dbcolumn}", DBConnect.DBConnection);

        DBConnect.DBCommand.Parameters.AddWithValue($"@{dbcolumn}", val);

        // ExecuteReader, unlike the adapter, needs DBConnection to be open already.
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {

            // Each row overwrites the same item, so when several rows match, the last one read is
            // returned.
            while (DBConnect.DBReader.Read())
            {
                item.guid = new Guid(DBConnect.DBReader["guid"].ToString());
                item.number = (int)DBConnect.DBReader["number"];
                item.regdate = (DateTime)DBConnect.DBReader["regdate"];
                item.paytype = (string)DBConnect.DBReader["paytype"];
                item.note = (string)DBConnect.DBReader["note"];
                item.amountin = decimal.Parse(DBConnect.DBReader["amountin"].ToString());
                item.amountout = decimal.Parse(DBConnect.DBReader["amountout"].ToString());
            }
        }
        finally
        {

            // The reader is closed in finally so that a failed cast does not leave it open and
            // block the next command on the shared connection.
            DBConnect.DBReader.Close();
        }
        DBConnect.DBCommand.Parameters.Clear();
        return item;
    }

    /// <summary>
    /// Counts the matching rows and returns true for one or more. A count of 0 gives false.
    /// </summary>
    public static bool IsExist(string dbcolumn, object val)
    {
        bool res = false;
        DBConnect.DBCommand = new SqlCommand($"SELECT count(*) FROM vwAccStatement WHERE {dbcolumn} = {"@" + dbcolumn}", DBConnect.DBConnection);

        DBConnect.DBCommand.Parameters.AddWithValue($"@{dbcolumn}", val);

        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        res = count > 0 ? true : false;
        DBConnect.DBCommand.Parameters.Clear();
        return res;
    }

    /// <summary>
    /// Each distinct value is cast to string, so the column must be text. A NULL among the values
    /// throws InvalidCastException.
    /// </summary>
    public static List<string> GetUniqueList(string dbcolumn)
    {
        List<string> lst = new List<string>();

        DBConnect.DBCommand = new SqlCommand($"SELECT DISTINCT {dbcolumn} FROM vwAccStatement", DBConnect.DBConnection);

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
    /// Counts first because MAX over an empty view returns NULL, whose text "" would make int.Parse
    /// throw. With no rows it returns the count, 0. With numbers 3, 7 and 17 it returns 17.
    /// </summary>
    public static int GetMaxNumber(string dbcolumn)
    {
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM vwAccStatement", DBConnect.DBConnection);

        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());

        if (count >= 1)
        {
            DBConnect.DBCommand = new SqlCommand($"SELECT MAX({dbcolumn}) FROM vwAccStatement", DBConnect.DBConnection);

            // Parsing the text with int.Parse limits this to integer columns whose maximum fits in
            // Int32.
            int number = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
            DBConnect.DBCommand.Parameters.Clear();

            return number;
        }
        else
            return count;

    }

    /// <summary>
    /// Counts the rows whose dbcolumn equals val. Like Fill(string, object), only val is sent as a
    /// parameter.
    /// </summary>
    public static int GetCount(string dbcolumn, object val)
    {
        DBConnect.DBCommand = new SqlCommand($"SELECT COUNT(*) FROM vwAccStatement WHERE {dbcolumn} = @val", DBConnect.DBConnection);

        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);

        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        DBConnect.DBCommand.Parameters.Clear();
        return count;
    }

    /// <summary>
    /// Gives the total row count of the view with no filter.
    /// </summary>
    public static int GetCount()
    {
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM vwAccStatement", DBConnect.DBConnection);

        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());

        return count;
    }
}
