// Part of the IPSync service stand-in: its own data, kept in one SQLite file made from the
// device's two schema scripts (which ship with Pelmevia.Generated) plus its sync logins, and
// filled from a seed file the first time.
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Pelmevia.IPSyncServer
{
    public class Store
    {
        public const string DataSchema = "PackageTrackerData";
        public const string TrSchema = "PackageTrackerTr";
        private readonly string m_sFile;
        private readonly object m_Lock = new object();

        public Store(string sFolder, string sSeedFile)
        {
            Directory.CreateDirectory(sFolder);
            m_sFile = Path.Combine(sFolder, "store.sdf");
            if (!File.Exists(m_sFile))
            {
                using (SqlCeConnection conn = Open(m_sFile))
                {
                    RunScript(conn, SchemaScript(DataSchema));
                    RunScript(conn, SchemaScript(TrSchema));
                    RunScript(conn, "CREATE TABLE ipsync_users (login nvarchar(255) PRIMARY KEY, password nvarchar(255), company_id int, user_id int, is_admin bit)");
                    RunScript(conn, File.ReadAllText(sSeedFile));
                }
            }
        }

        public static string SchemaScript(string sSchema)
        {
            return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema", sSchema + ".sql"));
        }

        public static SqlCeConnection Open(string sFile)
        {
            SqlCeConnection conn = new SqlCeConnection("Data Source=" + sFile);
            conn.Open();
            return conn;
        }

        public static void RunScript(SqlCeConnection conn, string sScript)
        {
            foreach (string sStatement in Regex.Split(Regex.Replace(sScript, @"^\s*--[^\n]*", "", RegexOptions.Multiline), @";[ \t]*(?:\r?\n|$)"))
            {
                if (sStatement.Trim().Length > 0) Execute(conn, sStatement);
            }
        }

        public static int Execute(SqlCeConnection conn, string sSql, params object[] values)
        {
            using (SqlCeCommand cmd = Command(conn, sSql, values)) return cmd.ExecuteNonQuery();
        }

        public static SqlCeCommand Command(SqlCeConnection conn, string sSql, params object[] values)
        {
            SqlCeCommand cmd = new SqlCeCommand(sSql, conn);
            for (int i = 0; i < values.Length; i++) cmd.Parameters.Add(new SqlCeParameter("@p" + i, values[i] ?? DBNull.Value));
            return cmd;
        }

        public static List<object[]> Query(SqlCeConnection conn, string sSql, params object[] values)
        {
            List<object[]> rows = new List<object[]>();
            using (SqlCeCommand cmd = Command(conn, sSql, values))
            using (SqlCeDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>Runs the work on the store under one lock, so requests don't interleave their writes.</summary>
        public T Use<T>(Func<SqlCeConnection, T> work)
        {
            lock (m_Lock)
            {
                using (SqlCeConnection conn = Open(m_sFile)) return work(conn);
            }
        }

        /// <summary>The tables a schema script creates.</summary>
        public static List<string> Tables(string sSchema)
        {
            return Regex.Matches(SchemaScript(sSchema), @"CREATE TABLE (\w+)").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value).ToList();
        }

        /// <summary>Name and declared type of each column of a table.</summary>
        public static Dictionary<string, string> Columns(SqlCeConnection conn, string sTable)
        {
            return Query(conn, "PRAGMA table_info(" + sTable + ")").ToDictionary(r => Convert.ToString(r[1]), r => Convert.ToString(r[2]).ToLowerInvariant(), StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Writes a database file of one schema holding the company's rows of the store; users get
        /// their passwords as the device compares them (PelmeviaCrypt.Encrypt).
        /// </summary>
        public void BuildDeviceFile(string sSchema, int nCompanyId, string sTarget)
        {
            Use(conn =>
            {
                using (SqlCeConnection target = Open(sTarget))
                {
                    RunScript(target, SchemaScript(sSchema));
                    Execute(target, "ATTACH DATABASE @p0 AS store", m_sFile);
                    foreach (string sTable in Tables(sSchema))
                    {
                        string sWhere = Columns(target, sTable).ContainsKey("company_id") ? " WHERE company_id = @p0" : "";
                        Execute(target, "INSERT INTO main." + sTable + " SELECT * FROM store." + sTable + sWhere, nCompanyId);
                    }
                    Execute(target, "DETACH DATABASE store");
                    if (sSchema == DataSchema)
                    {
                        foreach (object[] user in Query(target, "SELECT user_id, user_password FROM users"))
                        {
                            Execute(target, "UPDATE users SET user_password = @p0 WHERE user_id = @p1", Pelmevia.Utility.PelmeviaCrypt.Encrypt(Convert.ToString(user[1])), user[0]);
                        }
                    }
                }
                return 0;
            });
        }
    }
}
