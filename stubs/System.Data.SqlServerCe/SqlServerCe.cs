// Stand-in for SQL Server Compact's ADO.NET provider (System.Data.SqlServerCe), which has no build
// that runs on Mono. It hands every call on to Mono.Data.Sqlite: an .sdf file is an SQLite file.
// It accepts the SQL Compact forms the program sends (TOP n, len(), '+' beside a quoted string,
// information_schema.tables, newid() defaults), compares text without regard to case (text columns
// are created COLLATE NOCASE) and reads integers back as Int32, as SQL Compact does.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();
        private string m_sConnectionString = string.Empty;

        public SqlCeConnection() { }

        public SqlCeConnection(string sConnectionString)
        {
            ConnectionString = sConnectionString;
        }

        /// <summary>"Data Source=file.sdf;Password=..." as SQL Compact takes it.</summary>
        public override string ConnectionString
        {
            get { return m_sConnectionString; }
            set
            {
                m_sConnectionString = value ?? string.Empty;
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = m_sConnectionString };
                object source;
                if (!builder.TryGetValue("Data Source", out source)) builder.TryGetValue("DataSource", out source);
                string sPath = Convert.ToString(source).Replace('\\', '/');
                // The Password value is dropped here, so a password-protected .sdf opens as plain
                // SQLite; SQL Compact uses it to open an encrypted database.
                Inner.ConnectionString = "Data Source=" + sPath + ";BinaryGUID=False";
            }
        }

        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Close() { Inner.Close(); }

        public override void Open()
        {
            Inner.Open();
            using (SqliteCommand cmd = Inner.CreateCommand())
            {
                cmd.CommandText = "PRAGMA case_sensitive_like = false";
                cmd.ExecuteNonQuery();
            }
        }

        public new SqlCeTransaction BeginTransaction() { return new SqlCeTransaction(this, Inner.BeginTransaction()); }
        /// <summary>
        /// The isolationLevel argument is ignored and SQLite's default transaction is begun; SQL
        /// Compact's BeginTransaction(IsolationLevel) honours the level asked for.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return BeginTransaction(); }
        public new SqlCeCommand CreateCommand() { return new SqlCeCommand(null, this); }
        protected override DbCommand CreateDbCommand() { return CreateCommand(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection m_Connection;
        internal readonly SqliteTransaction Inner;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner)
        {
            m_Connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection { get { return m_Connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
    }

    public sealed class SqlCeParameter : DbParameter
    {
        public SqlCeParameter() { }

        public SqlCeParameter(string sName, object value)
        {
            ParameterName = sName;
            Value = value;
        }

        public SqlCeParameter(string sName, SqlDbType type)
        {
            ParameterName = sName;
            switch (type)
            {
                case SqlDbType.UniqueIdentifier: DbType = DbType.Guid; break;
                case SqlDbType.Int: DbType = DbType.Int32; break;
                case SqlDbType.Image:
                case SqlDbType.VarBinary: DbType = DbType.Binary; break;
                case SqlDbType.DateTime: DbType = DbType.DateTime; break;
                case SqlDbType.Decimal:
                case SqlDbType.Money: DbType = DbType.Decimal; break;
                case SqlDbType.Bit: DbType = DbType.Boolean; break;
                default: DbType = DbType.String; break;
            }
        }

        public override DbType DbType { get; set; } = DbType.Object;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override int Size { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { DbType = DbType.Object; }

        internal SqliteParameter ToSqlite()
        {
            object value = Value ?? DBNull.Value;
            // A uniqueidentifier is kept as its lower-case text, as the newid() default writes it.
            if (value is Guid) value = value.ToString();
            SqliteParameter p = new SqliteParameter(ParameterName, value);
            if (DbType != DbType.Object && DbType != DbType.Guid) p.DbType = DbType;
            return p;
        }
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<SqlCeParameter> m_List = new List<SqlCeParameter>();

        internal IEnumerable<SqlCeParameter> Items { get { return m_List; } }

        public SqlCeParameter Add(SqlCeParameter p) { m_List.Add(p); return p; }
        public override int Add(object value) { m_List.Add((SqlCeParameter)value); return m_List.Count - 1; }
        public override void AddRange(Array values) { foreach (object o in values) Add(o); }
        public override void Clear() { m_List.Clear(); }
        public override bool Contains(object value) { return m_List.Contains(value as SqlCeParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)m_List).CopyTo(array, index); }
        public override int Count { get { return m_List.Count; } }
        public override IEnumerator GetEnumerator() { return m_List.GetEnumerator(); }
        public override int IndexOf(object value) { return m_List.IndexOf(value as SqlCeParameter); }
        public override int IndexOf(string parameterName) { return m_List.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { m_List.Insert(index, (SqlCeParameter)value); }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override void Remove(object value) { m_List.Remove(value as SqlCeParameter); }
        public override void RemoveAt(int index) { m_List.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { m_List.RemoveAt(IndexOf(parameterName)); }
        public override object SyncRoot { get { return m_List; } }
        protected override DbParameter GetParameter(int index) { return m_List[index]; }
        protected override DbParameter GetParameter(string parameterName) { return m_List[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { m_List[index] = (SqlCeParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { m_List[IndexOf(parameterName)] = (SqlCeParameter)value; }
    }

    public sealed class SqlCeCommand : DbCommand
    {
        private readonly SqlCeParameterCollection m_Parameters = new SqlCeParameterCollection();

        public SqlCeCommand() { }

        public SqlCeCommand(string sCommandText, SqlCeConnection connection)
        {
            CommandText = sCommandText;
            Connection = connection;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new SqlCeConnection Connection { get; set; }
        public new SqlCeTransaction Transaction { get; set; }
        public new SqlCeParameterCollection Parameters { get { return m_Parameters; } }
        protected override DbConnection DbConnection { get { return Connection; } set { Connection = (SqlCeConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return m_Parameters; } }
        protected override DbTransaction DbTransaction { get { return Transaction; } set { Transaction = (SqlCeTransaction)value; } }
        public override void Cancel() { }
        /// <summary>
        /// Prepare does nothing in this stub, while SQL Compact's prepares the command on the data
        /// source.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new SqlCeParameter(); }

        private SqliteCommand Build()
        {
            SqliteCommand cmd = Connection.Inner.CreateCommand();
            cmd.CommandText = SqlCeDialect.ToSqlite(CommandText);
            if (Transaction != null) cmd.Transaction = Transaction.Inner;
            foreach (SqlCeParameter p in m_Parameters.Items) cmd.Parameters.Add(p.ToSqlite());
            return cmd;
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Build()) return cmd.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            using (SqliteCommand cmd = Build()) return SqlCeDataReader.FromSqlite(cmd.ExecuteScalar());
        }

        public new SqlCeDataReader ExecuteReader() { return new SqlCeDataReader(Build().ExecuteReader()); }
        /// <summary>
        /// The behavior argument is ignored, so for example CommandBehavior.CloseConnection leaves
        /// the connection open when the reader closes; SQL Compact's reader honours it.
        /// </summary>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(); }
    }

    public sealed class SqlCeDataReader : DbDataReader
    {
        private readonly SqliteDataReader m_Inner;

        internal SqlCeDataReader(SqliteDataReader inner) { m_Inner = inner; }

        /// <summary>SQL Compact reads int columns and COUNT as Int32.</summary>
        internal static object FromSqlite(object value)
        {
            // Any integer within Int32 range comes back as Int32, bigint columns included, so 5 in
            // a bigint column reads as int 5 here, where SQL Compact gives Int64; a value such as
            // 3000000000 stays long.
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue) return (int)(long)value;
            return value;
        }

        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override int Depth { get { return m_Inner.Depth; } }
        public override int FieldCount { get { return m_Inner.FieldCount; } }
        public override bool HasRows { get { return m_Inner.HasRows; } }
        public override bool IsClosed { get { return m_Inner.IsClosed; } }
        public override int RecordsAffected { get { return m_Inner.RecordsAffected; } }
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return m_Inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return m_Inner.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return m_Inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return m_Inner.GetDataTypeName(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override Type GetFieldType(int ordinal)
        {
            Type t = m_Inner.GetFieldType(ordinal);
            return t == typeof(long) ? typeof(int) : t;
        }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { return new Guid(GetValue(ordinal).ToString()); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetName(int ordinal) { return m_Inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return m_Inner.GetOrdinal(name); }
        public override DataTable GetSchemaTable() { return m_Inner.GetSchemaTable(); }
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal)); }
        public override object GetValue(int ordinal) { return FromSqlite(m_Inner.GetValue(ordinal)); }
        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }
        public override bool IsDBNull(int ordinal) { return m_Inner.IsDBNull(ordinal); }
        public override bool NextResult() { return m_Inner.NextResult(); }
        public override bool Read() { return m_Inner.Read(); }
        public override void Close() { m_Inner.Close(); }
    }

    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
        public SqlCeDataAdapter() { }

        public SqlCeDataAdapter(string sSelectCommandText, SqlCeConnection connection)
        {
            SelectCommand = new SqlCeCommand(sSelectCommandText, connection);
        }
    }

    /// <summary>Rewrites the SQL Compact forms the program sends into SQLite's.</summary>
    internal static class SqlCeDialect
    {
        private const string NewGuid = "(lower(hex(randomblob(4))||'-'||hex(randomblob(2))||'-'||hex(randomblob(2))||'-'||hex(randomblob(2))||'-'||hex(randomblob(6))))";
        private const string InformationSchemaTables = "(SELECT name AS TABLE_NAME, 'TABLE' AS TABLE_TYPE FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%')";

        public static string ToSqlite(string sSql)
        {
            // Split into quoted strings (left as they are) and the rest.
            List<string> parts = new List<string>();
            foreach (Match m in Regex.Matches(sSql, @"'(?:[^']|'')*'|[^']+|'"))
            {
                parts.Add(m.Value);
            }
            bool bCreateTable = Regex.IsMatch(sSql, @"^\s*CREATE\s+TABLE", RegexOptions.IgnoreCase);
            string sLimit = null;
            for (int i = 0; i < parts.Count; i++)
            {
                if (parts[i].StartsWith("'")) continue;
                string s = parts[i];
                s = Regex.Replace(s, @"\bTOP\s*\(?\s*(\d+)\s*\)?", m => { sLimit = m.Groups[1].Value; return ""; }, RegexOptions.IgnoreCase);
                s = Regex.Replace(s, @"\blen\s*\(", "length(", RegexOptions.IgnoreCase);
                s = Regex.Replace(s, @"\binformation_schema\.tables\b", InformationSchemaTables, RegexOptions.IgnoreCase);
                s = Regex.Replace(s, @"\bnewid\s*\(\s*\)", NewGuid, RegexOptions.IgnoreCase);
                if (bCreateTable)
                {
                    s = Regex.Replace(s, @"\b(n?varchar|n?char|ntext)\b(\s*\(\s*\d+\s*\))?", "$0 COLLATE NOCASE", RegexOptions.IgnoreCase);
                }
                // '+' next to a quoted string joins text.
                if (i > 0) s = Regex.Replace(s, @"^(\s*)\+", "$1||");
                if (i < parts.Count - 1) s = Regex.Replace(s, @"\+(\s*)$", "||$1");
                parts[i] = s;
            }
            string sText = string.Concat(parts);
            // The LIMIT always goes at the end of the whole statement, so a TOP inside a subquery
            // limits the outer query here, unlike SQL Compact, which applies TOP to the SELECT it
            // sits in; the last TOP seen wins.
            return sLimit == null ? sText : sText.TrimEnd().TrimEnd(';') + " LIMIT " + sLimit;
        }
    }
}
