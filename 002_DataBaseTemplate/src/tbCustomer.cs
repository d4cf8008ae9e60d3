/*
 * Maps rows of the tbCustomer table to tbCustomer objects and back, sending all SQL through the
 * shared static members of DBConnect. Each static query builds a new SqlCommand on
 * DBConnect.DBConnection and stores it in DBConnect.DBCommand. The Fill overloads then rebuild
 * both the static DataTable dtData and the typed list lstData from the result. Insert, Update and
 * Delete build no command of their own: they set CommandText on whatever DBConnect.DBCommand holds
 * at that moment. Column names passed as dbcolumn are written into the SQL text, while values
 * travel as parameters. Each method that adds parameters ends by clearing them, because the same
 * command object is reused.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;


public class tbCustomer
{
    //=========================================================================

    public static List<tbCustomer> lstData;
    /// <summary>
    /// lstData above and this table are shared by every caller and replaced by each Fill, so a
    /// reference taken before a Fill keeps showing the old results. dtData holds the raw rows in
    /// the same order as the objects in lstData.
    /// </summary>
    public static DataTable dtData;

    /// <summary>
    /// guid is the only property here with Visibility false, and it is the key that Update and
    /// Delete match on.
    /// </summary>
    [DataGUI(GUIName = "guid",
            Formatting = "",
            Visibility = false,
            Width = 100,
            ControlName = "")]
    public Guid guid { get; set; }


    /// <summary>
    /// number is read back with an (int) cast, so the column must map to a 32-bit int. It is also
    /// the kind of value GetMaxNumber can return the largest of.
    /// </summary>
    [DataGUI(GUIName = "الرقم",
    Formatting = "#",
    Visibility = true,
    Width = 100,
    ControlName = "Txtnumber")]
    public int number { get; set; }

    [DataGUI(GUIName = "الاسم",
        Formatting = "",
        Visibility = true,
        Width = 100,
        ControlName = "Txtname")]
    public string name { get; set; }

    [DataGUI(GUIName = "هاتف 1",
        Formatting = "",
        Visibility = true,
        Width = 100,
        ControlName = "Txtphone1")]
    public string phone1 { get; set; }

    [DataGUI(GUIName = "هاتف 2",
        Formatting = "",
        Visibility = true,
        Width = 100,
        ControlName = "Txtphone2")]
    public string phone2 { get; set; }

    [DataGUI(GUIName = "الشركة",
        Formatting = "",
        Visibility = true,
        Width = 100,
        ControlName = "txtcompany")]
    public string company { get; set; }

    [DataGUI(GUIName = "العنوان",
        Formatting = "",
        Visibility = true,
        Width = 100,
        ControlName = "Txtaddress")]
    public string address { get; set; }

    /// <summary>
    /// customertype is visible but has an empty ControlName. The three-argument Fill filters on it
    /// by exact match.
    /// </summary>
    [DataGUI(GUIName = "النوع",
        Formatting = "",
        Visibility = true,
        Width = 100,
        ControlName = "")]
    public string customertype { get; set; }

    [DataGUI(GUIName = "ملاحظات",
    Formatting = "",
    Visibility = true,
    Width = 100,
    ControlName = "Txtnote")]
    public string note { get; set; }

    //	=================================================================

    public void Insert()
    {
        // The INSERT names no columns, so the nine values must follow the table's column order
        // exactly: guid, number, name, phone1, phone2, company, address, customertype, note. The
        // command is the one left in DBConnect.DBCommand, and it runs on that command's
        // connection.
        DBConnect.DBCommand.CommandText = "" +
            "INSERT INTO tbCustomer " +
            "VALUES (@guid, @number, @name, @phone1, @phone2, @company , @address, @customertype, @note)";

        DBConnect.DBCommand.Parameters.AddWithValue("@guid", this.guid);
        DBConnect.DBCommand.Parameters.AddWithValue("@number", this.number);
        // Null strings are stored as empty text, so rows written here hold no NULL in these
        // columns. The (string) casts in Fill and FindBy need this, because a DBNull value there
        // throws InvalidCastException.
        DBConnect.DBCommand.Parameters.AddWithValue("@name", this.name ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@phone1", this.phone1 ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@phone2", this.phone2 ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@company", this.company ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@address", this.address ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@customertype", this.customertype ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@note", this.note ?? "");
        // The Clear below runs even when ExecuteNonQuery throws, so no parameters stay on the
        // shared command.
        try
        {
            DBConnect.DBCommand.ExecuteNonQuery();
        }
        finally
        {
            DBConnect.DBCommand.Parameters.Clear();
        }
    }

    //=======================================================================

    public void Update()
    {
        // Every non-key column is overwritten from this object, with null fields written as empty
        // text. The row is chosen by guid alone, and a guid with no matching row changes nothing
        // and raises no error.
        DBConnect.DBCommand.CommandText = "" +
            "UPDATE tbCustomer " +
            "SET number = @number, name = @name, phone1 = @phone1, phone2 = @phone2,company = @company, address = @address, customertype = @customertype, note = @note " +
            "WHERE guid = @guid";

        DBConnect.DBCommand.Parameters.AddWithValue("@number", this.number);
        DBConnect.DBCommand.Parameters.AddWithValue("@name", this.name ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@phone1", this.phone1 ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@phone2", this.phone2 ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@company", this.company ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@address", this.address ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@customertype", this.customertype ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@note", this.note ?? "");
        DBConnect.DBCommand.Parameters.AddWithValue("@guid", this.guid);

        try
        {
            DBConnect.DBCommand.ExecuteNonQuery();
        }
        finally
        {
            DBConnect.DBCommand.Parameters.Clear();
        }
    }
    //=======================================================================

    public void Delete()
    {
        // Removes only the row whose guid equals this object's guid; the other fields play no
        // part.
        DBConnect.DBCommand.CommandText = "" +
            "DELETE FROM tbCustomer " +
            "WHERE guid = @guid";

        DBConnect.DBCommand.Parameters.AddWithValue("@guid", this.guid);
        try
        {
            DBConnect.DBCommand.ExecuteNonQuery();
        }
        finally
        {
            DBConnect.DBCommand.Parameters.Clear();
        }
    }

    //=======================================================================

    public void DeleteBy(string dbcolumn, object val)
    {
        // dbcolumn serves as both the column name and the parameter name. DeleteBy("number", 5)
        // builds "DELETE FROM tbCustomer  WHERE number = @number" with @number set to 5, and it
        // removes every matching row.
        DBConnect.DBCommand.CommandText = "" +
            string.Format("DELETE FROM tbCustomer " +
            " WHERE {0} = {1}", dbcolumn, "@" + dbcolumn);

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

    //=======================================================================

    public void DeleteALL()
    {
        // Removes every row of tbCustomer in one statement, with no parameters.
        DBConnect.DBCommand.CommandText = "" +
            "DELETE FROM tbCustomer";

        DBConnect.DBCommand.ExecuteNonQuery();
        DBConnect.DBCommand.Parameters.Clear();
    }

    //=======================================================================

    public static void Fill()
    {
        // Both collections are replaced before the query runs, so a failing query leaves them
        // empty rather than holding earlier results.
        lstData = new List<tbCustomer>();
        dtData = new DataTable();

        // A new SqlCommand replaces the shared one, so later Insert, Update and Delete calls set
        // their text on this command and run on its connection.
        DBConnect.DBCommand = new SqlCommand("SELECT * FROM tbCustomer", DBConnect.DBConnection);
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);

        // SqlDataAdapter.Fill opens the connection if it is closed and closes it again afterwards;
        // an already open connection stays open.
        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow row in dtData.Rows)
        {
            tbCustomer obj = new tbCustomer();

            // The guid is rebuilt by parsing its text form. The casts below require int and string
            // column types, and each one throws on a NULL value.
            obj.guid = new Guid(row["guid"].ToString());
            obj.number = (int)row["number"];
            obj.name = (string)row["name"];
            obj.phone1 = (string)row["phone1"];
            obj.phone2 = (string)row["phone2"];
            obj.company = (string)row["company"];
            obj.address = (string)row["address"];
            obj.customertype = (string)row["customertype"];
            obj.note = (string)row["note"];
            lstData.Add(obj);
        }
    }
    //=======================================================================

    public static void Fill(Guid guid)
    {
        // Loads into lstData and dtData the rows whose guid equals the argument; the list stays
        // empty when none match.
        lstData = new List<tbCustomer>();
        dtData = new DataTable();

        DBConnect.DBCommand = new SqlCommand("SELECT * FROM tbCustomer" +
            " WHERE guid = @guid", DBConnect.DBConnection);

        DBConnect.DBCommand.Parameters.AddWithValue("@Guid", guid);

        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);

        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow row in dtData.Rows)
        {
            tbCustomer obj = new tbCustomer();

            obj.guid = new Guid(row["guid"].ToString());
            obj.number = (int)row["number"];
            obj.name = (string)row["name"];
            obj.phone1 = (string)row["phone1"];
            obj.phone2 = (string)row["phone2"];
            obj.company = (string)row["company"];
            obj.address = (string)row["address"];
            obj.customertype = (string)row["customertype"];
            obj.note = (string)row["note"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }
    //=======================================================================

    public static void Fill(string dbcolumn, object val)
    {
        // Filters any column by exact match: dbcolumn goes into the SQL and val travels as @val. A
        // string argument for val selects the LIKE overload below instead, so equality on a text
        // column needs the value typed as object.
        lstData = new List<tbCustomer>();
        dtData = new DataTable();

        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM tbCustomer" +
            " WHERE {0} = @val", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);

        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);

        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow row in dtData.Rows)
        {
            tbCustomer obj = new tbCustomer();

            obj.guid = new Guid(row["guid"].ToString());
            obj.number = (int)row["number"];
            obj.name = (string)row["name"];
            obj.phone1 = (string)row["phone1"];
            obj.phone2 = (string)row["phone2"];
            obj.company = (string)row["company"];
            obj.address = (string)row["address"];
            obj.customertype = (string)row["customertype"];
            obj.note = (string)row["note"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }

    //=======================================================================

    public static void Fill(string dbcolumn, string keyword)
    {
        // Spaces become the % wildcard, so "ali ahmed" becomes
        // "%ali%ahmed%" and matches those words in that order with any text between.
        keyword = keyword.Replace(" ", "%");

        lstData = new List<tbCustomer>();
        dtData = new DataTable();

        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM tbCustomer" +
            " WHERE {0} LIKE @keyword", dbcolumn), DBConnect.DBConnection);
        // Example: Fill("name", "ali") sends "%ali%", which matches every name containing ali
        // anywhere. An empty keyword gives "%%", which matches every non-NULL value.
        DBConnect.DBCommand.Parameters.AddWithValue("@keyword", "%" + keyword + "%");
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);


        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow row in dtData.Rows)
        {
            tbCustomer obj = new tbCustomer();

            obj.guid = new Guid(row["guid"].ToString());
            obj.number = (int)row["number"];
            obj.name = (string)row["name"];
            obj.phone1 = (string)row["phone1"];
            obj.phone2 = (string)row["phone2"];
            obj.company = (string)row["company"];
            obj.address = (string)row["address"];
            obj.customertype = (string)row["customertype"];
            obj.note = (string)row["note"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }

    //=======================================================================

    public static void Fill(string dbcolumn, string keyword, string customertype)
    {
        // Builds the pattern the same way as the two-argument version, and customertype narrows
        // the result by exact match. Fill("name", "ali", "x") returns rows of type x whose name
        // contains ali.
        keyword = keyword.Replace(" ", "%");

        lstData = new List<tbCustomer>();
        dtData = new DataTable();

        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM tbCustomer" +
            " WHERE customertype = @customertype AND {0} LIKE @keyword", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBCommand.Parameters.AddWithValue("@customertype", customertype);
        DBConnect.DBCommand.Parameters.AddWithValue("@keyword", "%" + keyword + "%");
        DBConnect.DBAdapter = new SqlDataAdapter(DBConnect.DBCommand);


        DBConnect.DBAdapter.Fill(dtData);

        foreach (DataRow row in dtData.Rows)
        {
            tbCustomer obj = new tbCustomer();

            obj.guid = new Guid(row["guid"].ToString());
            obj.number = (int)row["number"];
            obj.name = (string)row["name"];
            obj.phone1 = (string)row["phone1"];
            obj.phone2 = (string)row["phone2"];
            obj.company = (string)row["company"];
            obj.address = (string)row["address"];
            obj.customertype = (string)row["customertype"];
            obj.note = (string)row["note"];
            lstData.Add(obj);
        }
        DBConnect.DBCommand.Parameters.Clear();
    }

    //=======================================================================

    public static tbCustomer FindBy(string dbcolumn, object val)
    {
        // Starts from a fresh object, so when no row matches the caller gets defaults (number 0,
        // strings null) rather than null.
        tbCustomer obj = new tbCustomer();

        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT * FROM tbCustomer" +
            " WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);

        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);

        // By default a SqlConnection allows one open reader, so DBConnect.DBConnection is busy
        // with this reader until Close runs in the finally block.
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {
            // Each matching row overwrites the same object, so with several matches the last row
            // read is returned.
            while (DBConnect.DBReader.Read())
            {
                obj.guid = new Guid(DBConnect.DBReader["guid"].ToString());
                obj.number = (int)DBConnect.DBReader["number"];
                obj.name = (string)DBConnect.DBReader["name"];
                obj.phone1 = (string)DBConnect.DBReader["phone1"];
                obj.phone2 = (string)DBConnect.DBReader["phone2"];
                obj.company = (string)DBConnect.DBReader["company"];
                obj.address = (string)DBConnect.DBReader["address"];
                obj.customertype = (string)DBConnect.DBReader["customertype"];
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

    //=======================================================================

    public static bool IsExist(string dbcolumn, object val)
    {
        bool bexist = false;

        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT count(*) FROM tbCustomer" +
            " WHERE {0} = {1}", dbcolumn, "@" + dbcolumn), DBConnect.DBConnection);

        DBConnect.DBCommand.Parameters.AddWithValue(string.Format("@{0}", dbcolumn), val);

        // COUNT(*) comes back as an int, is turned into text and parsed again. For example, two
        // rows with number 5 give count 2 and so true.
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        bexist = count > 0 ? true : false;

        DBConnect.DBCommand.Parameters.Clear();

        return bexist;
    }

    //=======================================================================

    public static List<string> GetUniqueList(string dbcolumn)
    {
        List<string> lst = new List<string>();

        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT DISTINCT {0} FROM tbCustomer", dbcolumn), DBConnect.DBConnection);
        DBConnect.DBReader = DBConnect.DBCommand.ExecuteReader();
        try
        {
            // Without ORDER BY, the values arrive in whatever order the server returns them, and
            // each one is cast to string.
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

    //=======================================================================

    public static int GetMaxNumber(string dbcolumn)
    {
        // Rows are counted first because MAX over an empty table yields NULL, whose text form
        // int.Parse cannot read; with no rows the method returns 0. Example: values 3, 7 and 5 in
        // dbcolumn give 7.
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM tbCustomer", DBConnect.DBConnection);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());

        if (count >= 1)
        {
            DBConnect.DBCommand = new SqlCommand(string.Format("SELECT MAX({0}) FROM tbCustomer", dbcolumn), DBConnect.DBConnection);
            int max = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
            DBConnect.DBCommand.Parameters.Clear();
            return max;
        }
        else
            return count;
    }

    //=======================================================================

    public static int GetCount(string dbcolumn, object val)
    {
        // Only val is a parameter; dbcolumn is placed into the SQL text as given.
        DBConnect.DBCommand = new SqlCommand(string.Format("SELECT COUNT(*) FROM tbCustomer" +
            " WHERE {0} = @val", dbcolumn), DBConnect.DBConnection);

        DBConnect.DBCommand.Parameters.AddWithValue("@val", val);

        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());

        DBConnect.DBCommand.Parameters.Clear();

        return count;
    }

    //=======================================================================

    public static int GetCount()
    {
        // Counts all rows and leaves this COUNT command in DBConnect.DBCommand, where a later
        // Insert, Update or Delete will reuse it.
        DBConnect.DBCommand = new SqlCommand("SELECT COUNT(*) FROM tbCustomer", DBConnect.DBConnection);
        int count = int.Parse(DBConnect.DBCommand.ExecuteScalar().ToString());
        return count;
    }

    //=======================================================================

}
