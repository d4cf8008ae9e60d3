// Stand-in for SQL Server's client connection (System.Data.SqlClient.SqlConnection): the SQL Server
// itself can't be had here, so every server name reaches one folder of SQLite files, one a database,
// through Mono.Data.Sqlite. The folder is sqldata/ beside the program, or the one named by the
// environment variable SQLSERVER_STANDIN_DATA.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : IDisposable
    {
        internal SqliteConnection Inner;
        internal SqlTransaction PendingTransaction;
        /// <summary>The last reader opened on the connection; while it is open, no other command runs, as without MARS.</summary>
        internal SqlDataReader Reader;

        /// <summary>
        /// Only the keywords Data Source and Initial Catalog are read, and any other keyword is
        /// accepted and ignored; SqlClient also takes synonyms such as Server and Database and
        /// rejects keywords it does not know.
        /// </summary>
        public SqlConnection(string connectionString)
        {
            ConnectionString = connectionString;
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object value;
            DataSource = builder.TryGetValue("Data Source", out value) ? value.ToString() : "";
            Database = builder.TryGetValue("Initial Catalog", out value) && value.ToString() != "" ? value.ToString() : "master";
        }

        public string ConnectionString { get; private set; }
        public string DataSource { get; private set; }
        public string Database { get; private set; }
        /// <summary>
        /// Gives the SQLite library's version behind a prefix, not a SQL Server version number as
        /// SqlClient does.
        /// </summary>
        public string ServerVersion { get { return "SQLite " + Opened().ServerVersion; } }
        public ConnectionState State { get { return Inner == null ? ConnectionState.Closed : ConnectionState.Open; } }

        public static string DataFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("SQLSERVER_STANDIN_DATA");
                return string.IsNullOrEmpty(folder) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sqldata") : folder;
            }
        }

        /// <summary>A database's file; names are matched without regard to case, as the server does.</summary>
        internal static string FileOf(string database)
        {
            string file = Path.Combine(DataFolder, database + ".mdf");
            if (Directory.Exists(DataFolder))
                foreach (string existing in Directory.GetFiles(DataFolder, "*.mdf"))
                    if (string.Equals(existing, file, StringComparison.OrdinalIgnoreCase)) return existing;
            return file;
        }

        internal static SqliteConnection OpenFile(string database)
        {
            Directory.CreateDirectory(DataFolder);
            TSql.RegisterFunctions();
            var connection = new SqliteConnection("Data Source=" + FileOf(database) + ";BinaryGUID=False");
            connection.Open();
            return connection;
        }

        public void Open()
        {
            if (Inner != null) throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            Inner = OpenFile(Database);
        }

        internal SqliteConnection Opened()
        {
            if (Inner == null) throw new InvalidOperationException("ExecuteNonQuery requires an open and available Connection. The connection's current state is closed.");
            return Inner;
        }

        /// <summary>
        /// An empty or unknown name throws InvalidOperationException here, where SqlClient throws
        /// ArgumentException for an empty name and SqlException for a database the server lacks.
        /// </summary>
        public void ChangeDatabase(string database)
        {
            Opened();
            if (string.IsNullOrEmpty(database) || !File.Exists(FileOf(database)))
                throw new InvalidOperationException(string.Format("Database '{0}' does not exist. Make sure that the name is entered correctly.", database));
            Inner.Dispose();
            Inner = OpenFile(database);
            Database = Path.GetFileNameWithoutExtension(FileOf(database));
        }

        public SqlTransaction BeginTransaction()
        {
            if (PendingTransaction != null) throw new InvalidOperationException("SqlConnection does not support parallel transactions.");
            PendingTransaction = new SqlTransaction(this, Opened().BeginTransaction());
            return PendingTransaction;
        }

        public void Close()
        {
            if (Inner != null) Inner.Dispose();
            Inner = null;
            PendingTransaction = null;
            Reader = null;
        }

        public void Dispose()
        {
            Close();
        }
    }

    public sealed class SqlTransaction : IDisposable
    {
        readonly SqliteTransaction inner;

        internal SqlTransaction(SqlConnection connection, SqliteTransaction inner)
        {
            Connection = connection;
            this.inner = inner;
        }

        public SqlConnection Connection { get; private set; }

        /// <summary>A commit that fails leaves the transaction to be rolled back.</summary>
        public void Commit()
        {
            inner.Commit();
            Complete();
        }

        public void Rollback()
        {
            Complete();
            inner.Rollback();
        }

        void Complete()
        {
            if (Connection == null) throw new InvalidOperationException("This SqlTransaction has completed; it is no longer usable.");
            Connection.PendingTransaction = null;
            Connection = null;
        }

        public void Dispose()
        {
            if (Connection != null) Rollback();
        }
    }

    public sealed class SqlCommandBuilder : IDisposable
    {
        public string QuoteIdentifier(string unquotedIdentifier)
        {
            return "[" + unquotedIdentifier.Replace("]", "]]") + "]";
        }

        public void Dispose()
        {
        }
    }
}
