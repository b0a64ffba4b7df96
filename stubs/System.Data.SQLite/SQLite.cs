// Stand-in for System.Data.SQLite: connection, command, parameter and data adapter, handed on to
// Mono.Data.Sqlite (Debian's mono-complete), which does the work on libsqlite3.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    public class SQLiteConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();

        public static void CreateFile(string databaseFileName) { SqliteConnection.CreateFile(LocalPath(databaseFileName)); }

        /// <summary>The file's path with this machine's separators ("\\" from Windows paths becomes "/").</summary>
        static string LocalPath(string strPath)
        {
            return Path.DirectorySeparatorChar == '\\' ? strPath : strPath.Replace('\\', '/');
        }

        public override string ConnectionString
        {
            get { return Inner.ConnectionString; }
            set
            {
                DbConnectionStringBuilder oBuilder = new DbConnectionStringBuilder();
                oBuilder.ConnectionString = value;
                object oSource;
                if (oBuilder.TryGetValue("Data Source", out oSource))
                    oBuilder["Data Source"] = LocalPath((string)oSource);
                Inner.ConnectionString = oBuilder.ConnectionString;
            }
        }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }
        public override DataTable GetSchema(string collectionName) { return Inner.GetSchema(collectionName); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(isolationLevel); }
        protected override DbCommand CreateDbCommand() { return new SQLiteCommand(this); }
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }
    }

    public class SQLiteCommand : DbCommand
    {
        readonly SqliteCommand m_Inner = new SqliteCommand();
        SQLiteConnection m_Connection;

        public SQLiteCommand() { }
        public SQLiteCommand(SQLiteConnection connection) { DbConnection = connection; }
        public SQLiteCommand(string commandText, SQLiteConnection connection) : this(connection) { CommandText = commandText; }

        /// <summary>
        /// Each read wraps the command's inner parameters in a new SQLiteParameterCollection,
        /// whereas System.Data.SQLite returns the same collection object every time.
        /// </summary>
        public new SQLiteParameterCollection Parameters { get { return new SQLiteParameterCollection(m_Inner.Parameters); } }

        public override string CommandText { get { return m_Inner.CommandText; } set { m_Inner.CommandText = value; } }
        public override int CommandTimeout { get { return m_Inner.CommandTimeout; } set { m_Inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return m_Inner.CommandType; } set { m_Inner.CommandType = value; } }
        public override UpdateRowSource UpdatedRowSource { get { return m_Inner.UpdatedRowSource; } set { m_Inner.UpdatedRowSource = value; } }
        public override bool DesignTimeVisible { get; set; }
        protected override DbConnection DbConnection
        {
            get { return m_Connection; }
            set { m_Connection = (SQLiteConnection)value; m_Inner.Connection = m_Connection == null ? null : m_Connection.Inner; }
        }
        protected override DbParameterCollection DbParameterCollection { get { return m_Inner.Parameters; } }
        protected override DbTransaction DbTransaction { get { return m_Inner.Transaction; } set { m_Inner.Transaction = (SqliteTransaction)value; } }
        public override void Cancel() { m_Inner.Cancel(); }
        public override int ExecuteNonQuery() { return m_Inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return m_Inner.ExecuteScalar(); }
        public override void Prepare() { m_Inner.Prepare(); }
        protected override DbParameter CreateDbParameter() { return m_Inner.CreateParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return m_Inner.ExecuteReader(behavior); }
        protected override void Dispose(bool disposing) { if (disposing) m_Inner.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>
    /// In System.Data.SQLite this class derives from DbParameter; here it is a plain holder whose
    /// values Add copies into a new Mono SqliteParameter, so changing Value after Add does not
    /// reach the command.
    /// </summary>
    public class SQLiteParameter
    {
        public SQLiteParameter() { }
        public SQLiteParameter(string parameterName, DbType dbType) { ParameterName = parameterName; DbType = dbType; }

        public string ParameterName { get; set; }
        public DbType DbType { get; set; }
        public object Value { get; set; }
    }

    public class SQLiteParameterCollection
    {
        readonly SqliteParameterCollection m_Inner;

        internal SQLiteParameterCollection(SqliteParameterCollection inner) { m_Inner = inner; }

        public int Count { get { return m_Inner.Count; } }

        public int Add(SQLiteParameter parameter)
        {
            SqliteParameter p = new SqliteParameter(parameter.ParameterName, parameter.DbType);
            p.Value = parameter.Value;
            return m_Inner.Add(p);
        }

        /// <summary>
        /// This returns nothing, whereas System.Data.SQLite's AddWithValue returns the
        /// SQLiteParameter it added.
        /// </summary>
        public void AddWithValue(string parameterName, object value)
        {
            m_Inner.AddWithValue(parameterName, value);
        }
    }

    public class SQLiteDataAdapter : DbDataAdapter
    {
        public SQLiteDataAdapter(SQLiteCommand command) { SelectCommand = command; }
        public SQLiteDataAdapter(string commandText, SQLiteConnection connection) : this(new SQLiteCommand(commandText, connection)) { }
    }
}
