// Stand-in for SQL Server's client command, parameters, reader and adapter (System.Data.SqlClient):
// each T-SQL batch is turned by TSql into SQLite statements and run through Mono.Data.Sqlite on the
// connection's database file.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    public sealed class SqlCommand : IDisposable
    {
        SqlTransaction transaction;

        public SqlCommand()
        {
            Parameters = new SqlParameterCollection();
        }

        public SqlCommand(string cmdText, SqlConnection connection) : this()
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public SqlCommand(string cmdText, SqlConnection connection, SqlTransaction transaction) : this(cmdText, connection)
        {
            Transaction = transaction;
        }

        public string CommandText { get; set; }
        public SqlConnection Connection { get; set; }
        public SqlParameterCollection Parameters { get; private set; }

        /// <summary>A completed transaction no longer belongs to the command, as in SqlClient.</summary>
        public SqlTransaction Transaction
        {
            get { return transaction != null && transaction.Connection == null ? null : transaction; }
            set { transaction = value; }
        }

        public int ExecuteNonQuery()
        {
            int count = 0;
            foreach (var statement in Prepare("ExecuteNonQuery"))
                count += Run(statement, cmd => cmd.ExecuteNonQuery());
            return count;
        }

        public object ExecuteScalar()
        {
            using (var reader = ExecuteReader())
                return reader.Read() ? reader[0] : null;
        }

        /// <summary>
        /// Only the batch's last statement yields rows here: earlier ones run as non-queries and
        /// their result sets are dropped, and the reader has no NextResult, whereas SqlClient hands
        /// back every result set of the batch in turn.
        /// </summary>
        public SqlDataReader ExecuteReader()
        {
            var statements = Prepare("ExecuteReader");
            for (int i = 0; i < statements.Count - 1; i++)
                Run(statements[i], cmd => cmd.ExecuteNonQuery());
            SqlDataReader reader = null;
            if (statements.Count > 0)
                Run(statements[statements.Count - 1], cmd => { reader = new SqlDataReader(cmd.ExecuteReader()); return 0; });
            return Connection.Reader = reader ?? new SqlDataReader(null);
        }

        List<TSql.Statement> Prepare(string method)
        {
            if (Connection == null) throw new InvalidOperationException(method + ": Connection property has not been initialized.");
            Connection.Opened();
            if (Connection.Reader != null && !Connection.Reader.IsClosed)
                throw new InvalidOperationException("There is already an open DataReader associated with this Command which must be closed first.");
            if (Connection.PendingTransaction != null && Transaction != Connection.PendingTransaction)
                throw new InvalidOperationException(method + " requires the command to have a transaction when the connection assigned to the command is in a pending local transaction.  The Transaction property of the command has not been initialized.");
            return TSql.Translate(CommandText, Function);
        }

        /// <summary>Inline table-valued functions are kept in the database file, in __functions.</summary>
        string[] Function(string name)
        {
            using (var cmd = Connection.Inner.CreateCommand())
            {
                cmd.CommandText = "SELECT params, body FROM __functions WHERE name = @name COLLATE NOCASE";
                cmd.Parameters.Add(new SqliteParameter("@name", name));
                try
                {
                    using (var reader = cmd.ExecuteReader())
                        return reader.Read() ? new[] { reader.GetString(0), reader.GetString(1) } : null;
                }
                catch (SqliteException)
                {
                    return null;
                }
            }
        }

        void StoreFunction(TSql.Statement statement)
        {
            using (var cmd = Connection.Inner.CreateCommand())
            {
                cmd.CommandText = "CREATE TABLE IF NOT EXISTS __functions (name TEXT PRIMARY KEY COLLATE NOCASE, params TEXT, body TEXT)";
                cmd.ExecuteNonQuery();
                cmd.CommandText = statement.Kind == TSql.Kind.CreateFunction ? "INSERT INTO __functions VALUES (@name, @params, @body)" : "DELETE FROM __functions WHERE name = @name";
                cmd.Parameters.Add(new SqliteParameter("@name", statement.Name));
                cmd.Parameters.Add(new SqliteParameter("@params", statement.Parameters));
                cmd.Parameters.Add(new SqliteParameter("@body", statement.Sql));
                cmd.ExecuteNonQuery();
            }
        }

        int Run(TSql.Statement statement, Func<SqliteCommand, int> execute)
        {
            switch (statement.Kind)
            {
                case TSql.Kind.Use:
                    Connection.ChangeDatabase(statement.Name);
                    return -1;
                case TSql.Kind.CreateDatabase:
                    // Server errors come out as InvalidOperationException in this stub, and
                    // SQLite's own as SqliteException, where SqlClient throws SqlException
                    // carrying the server's error number.
                    if (File.Exists(SqlConnection.FileOf(statement.Name)))
                        throw new InvalidOperationException(string.Format("Database '{0}' already exists. Choose a different database name.", statement.Name));
                    SqlConnection.OpenFile(statement.Name).Dispose();
                    return -1;
                case TSql.Kind.DropDatabase:
                    if (!File.Exists(SqlConnection.FileOf(statement.Name)))
                        throw new InvalidOperationException(string.Format("Cannot drop the database '{0}', because it does not exist or you do not have permission.", statement.Name));
                    if (string.Equals(statement.Name, Connection.Database, StringComparison.OrdinalIgnoreCase))
                        throw new InvalidOperationException(string.Format("Cannot drop database \"{0}\" because it is currently in use.", statement.Name));
                    SqliteConnection.ClearAllPools();
                    File.Delete(SqlConnection.FileOf(statement.Name));
                    return -1;
                case TSql.Kind.CreateFunction:
                case TSql.Kind.DropFunction:
                    StoreFunction(statement);
                    return -1;
                case TSql.Kind.None:
                    if (!File.Exists(SqlConnection.FileOf(statement.Name)))
                        throw new InvalidOperationException(string.Format("Database '{0}' does not exist. Make sure that the name is entered correctly.", statement.Name));
                    return -1;
            }
            SqliteConnection target = Connection.Inner;
            if (statement.Kind == TSql.Kind.Backup)
            {
                // The stand-in keeps one copy a file, written anew.
                string file = statement.Sql.Substring("VACUUM INTO ".Length);
                File.Delete(file.StartsWith("@") ? Convert.ToString(Parameters.Find(file).Value) : file.Trim('\'').Replace("''", "'"));
                target = SqlConnection.OpenFile(statement.Name);
            }
            try
            {
                if (statement.Sql.Contains("temp.sys_databases")) ListDatabases(target);
                using (var cmd = target.CreateCommand())
                {
                    cmd.CommandText = Bind(statement.Sql, cmd);
                    return execute(cmd);
                }
            }
            finally
            {
                if (target != Connection.Inner) target.Dispose();
            }
        }

        /// <summary>sys.databases: the database files of the folder, as a temporary table.</summary>
        static void ListDatabases(SqliteConnection connection)
        {
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = "DROP TABLE IF EXISTS temp.sys_databases; CREATE TEMP TABLE sys_databases (name nvarchar(128))";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "INSERT INTO temp.sys_databases VALUES (@name)";
                foreach (string file in Directory.GetFiles(SqlConnection.DataFolder, "*.mdf").OrderBy(f => f))
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SqliteParameter("@name", Path.GetFileNameWithoutExtension(file)));
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>Parameters are matched by name without regard to case, with or without the leading @.</summary>
        string Bind(string sql, SqliteCommand cmd)
        {
            var bound = new HashSet<string>();
            return TSql.MapCode(sql, code => Regex.Replace(code, @"@\w+", m =>
            {
                string name = "@" + m.Value.Substring(1).ToLowerInvariant();
                if (bound.Add(name))
                {
                    SqlParameter parameter = Parameters.Find(name);
                    if (parameter == null) throw new InvalidOperationException(string.Format("Must declare the scalar variable \"{0}\".", m.Value));
                    if (parameter.Value == null) throw new InvalidOperationException(string.Format("The parameterized query expects the parameter '{0}', which was not supplied.", parameter.ParameterName));
                    cmd.Parameters.Add(new SqliteParameter(name, ToSqlite(parameter.Value)));
                }
                return name;
            }));
        }

        internal static object ToSqlite(object value)
        {
            if (value == null || value is DBNull) return DBNull.Value;
            if (value is Guid) return value.ToString();
            if (value is bool) return (bool)value ? 1L : 0L;
            // A decimal is stored as a double, so only about 15 significant digits survive, where
            // SQL Server's decimal keeps up to 38 digits exactly.
            if (value is decimal) return (double)(decimal)value;
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (value is Enum) return Convert.ToInt64(value);
            return value;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Holds only a name and a value, without SqlClient's SqlDbType, Size or Direction, so every
    /// parameter is an input whose type comes from its value.
    /// </summary>
    public sealed class SqlParameter
    {
        public SqlParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    /// <summary>
    /// Parameters can be added only through AddWithValue; SqlClient's collection also offers Add,
    /// indexers and Remove.
    /// </summary>
    public sealed class SqlParameterCollection
    {
        readonly List<SqlParameter> items = new List<SqlParameter>();

        public int Count { get { return items.Count; } }

        public SqlParameter AddWithValue(string parameterName, object value)
        {
            var parameter = new SqlParameter(parameterName, value);
            items.Add(parameter);
            return parameter;
        }

        public void Clear()
        {
            items.Clear();
        }

        internal SqlParameter Find(string name)
        {
            var found = items.Where(p => string.Equals(p.ParameterName.TrimStart('@'), name.TrimStart('@'), StringComparison.OrdinalIgnoreCase)).ToList();
            if (found.Count > 1) throw new InvalidOperationException(string.Format("The variable name '{0}' has already been declared. Variable names must be unique within a query batch or stored procedure.", name));
            return found.FirstOrDefault();
        }
    }

    /// <summary>
    /// Offers Read, the indexers, GetValue, GetName, GetOrdinal and FieldCount, but none of
    /// SqlClient's typed getters such as GetInt32 or GetString, nor HasRows, IsDBNull or
    /// NextResult.
    /// </summary>
    public sealed class SqlDataReader : IDisposable
    {
        readonly SqliteDataReader inner;

        internal SqlDataReader(SqliteDataReader inner)
        {
            this.inner = inner;
        }

        public int FieldCount { get { return inner == null ? 0 : inner.FieldCount; } }
        /// <summary>
        /// A reader made for a batch with no statements reports closed from the start, while
        /// SqlClient's ExecuteReader returns an open reader.
        /// </summary>
        public bool IsClosed { get { return inner == null || inner.IsClosed; } }
        public object this[int i] { get { return GetValue(i); } }
        public object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public bool Read()
        {
            return inner != null && inner.Read();
        }

        public string GetName(int i)
        {
            return inner.GetName(i);
        }

        public int GetOrdinal(string name)
        {
            for (int i = 0; i < FieldCount; i++)
                if (GetName(i) == name) return i;
            for (int i = 0; i < FieldCount; i++)
                if (string.Equals(GetName(i), name, StringComparison.OrdinalIgnoreCase)) return i;
            throw new IndexOutOfRangeException(name);
        }

        /// <summary>The declared type of a table column (decimal for one kept as REAL, see TSql), or null for an expression.</summary>
        internal Type DeclaredType(int i)
        {
            string name = inner.GetDataTypeName(i);
            return name == "" ? null : name.StartsWith("decimal", StringComparison.OrdinalIgnoreCase) ? typeof(decimal) : inner.GetFieldType(i);
        }

        /// <summary>
        /// Declared columns come back as their type; an expression's integer as int where it fits
        /// and its real number as decimal, as SQL Server's int and decimal arithmetic give them.
        /// </summary>
        public object GetValue(int i)
        {
            object value = inner.GetValue(i);
            Type declared = DeclaredType(i);
            if (declared != null && declared != typeof(decimal)) return value;
            if (value is long && declared == null && (long)value >= int.MinValue && (long)value <= int.MaxValue) return (int)(long)value;
            if (value is double) return (decimal)(double)value;
            return value;
        }

        public void Close()
        {
            if (inner != null) inner.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }

    public sealed class SqlDataAdapter
    {
        public SqlDataAdapter(SqlCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public SqlCommand SelectCommand { get; set; }

        /// <summary>
        /// The connection must already be open, since Prepare throws on a closed one, whereas a
        /// data adapter's Fill opens a closed connection itself and closes it again afterwards.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            var rows = new List<object[]>();
            using (var reader = SelectCommand.ExecuteReader())
            {
                var types = new Type[reader.FieldCount];
                for (int i = 0; i < reader.FieldCount; i++) types[i] = reader.DeclaredType(i);
                while (reader.Read())
                {
                    var values = new object[reader.FieldCount];
                    for (int i = 0; i < values.Length; i++)
                    {
                        values[i] = reader.GetValue(i);
                        // As SQL Server types an expression once for all rows, one fractional value makes the column decimal.
                        if (!(values[i] is DBNull) && (types[i] == null || values[i] is decimal && types[i] == typeof(int))) types[i] = values[i].GetType();
                    }
                    rows.Add(values);
                }
                var columns = new DataColumn[reader.FieldCount];
                for (int i = 0; i < columns.Length; i++)
                    columns[i] = dataTable.Columns[reader.GetName(i)] ?? dataTable.Columns.Add(reader.GetName(i), types[i] ?? typeof(object));
                foreach (var values in rows)
                {
                    DataRow row = dataTable.NewRow();
                    for (int i = 0; i < columns.Length; i++) row[columns[i]] = values[i];
                    dataTable.Rows.Add(row);
                }
            }
            dataTable.AcceptChanges();
            return rows.Count;
        }
    }
}
