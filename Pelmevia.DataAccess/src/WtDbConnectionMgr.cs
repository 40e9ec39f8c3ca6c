using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// Opens connections to the database that ConnectionString names and runs SQL on them.
    /// </summary>
    public static class WtDbConnectionMgr
    {
        /// <summary>"DataSource=file.sdf;Password=..."</summary>
        public static string ConnectionString { get; set; }

        /// <summary>A new connection to ConnectionString's database, already open.</summary>
        public static SqlCeConnection GetSqlCeConnection()
        {
            SqlCeConnection conn = new SqlCeConnection(ConnectionString);
            conn.Open();
            return conn;
        }

        /// <summary>Runs the SQL on a connection of its own to ConnectionString's database.</summary>
        public static WtSqlResults ExecuteSql(WtSqlBase sql)
        {
            using (SqlCeConnection conn = GetSqlCeConnection())
            {
                return ExecuteSql(conn, null, sql);
            }
        }

        public static WtSqlResults ExecuteSql(SqlCeConnection sqlConn, SqlCeTransaction sqlTran, WtSqlBase sql)
        {
            return ExecuteSqlWithParameters(sqlConn, sqlTran, sql.ToSqlString(), sql.GetParmList());
        }

        public static WtSqlResults ExecuteSqlWithParameters(SqlCeConnection sqlConn, SqlCeTransaction sqlTran, string sSql, IEnumerable<SqlCeParameter> parms)
        {
            using (SqlCeCommand cmd = new SqlCeCommand(sSql, sqlConn))
            {
                cmd.Transaction = sqlTran;
                if (parms != null)
                {
                    foreach (SqlCeParameter p in parms) cmd.Parameters.Add(p);
                }
                using (SqlCeDataReader reader = cmd.ExecuteReader())
                {
                    return new WtSqlResults(reader);
                }
            }
        }
    }
}
