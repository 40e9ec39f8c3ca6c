/*
 * Builds a throwaway SQL Server Compact database in the temp folder from a script in the output's
 * schema folder, and keeps it open. Scalar runs one parameterized statement on any connection and
 * is also used by other tests. Dispose closes the connection and deletes the file.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;

namespace Pelmevia.Tests
{
    /// <summary>
    /// A database file made from one of the schema scripts that ship with Pelmevia.Generated.
    /// </summary>
    public sealed class TestDatabase : IDisposable
    {
        public string FileName { get; }
        public SqlCeConnection Connection { get; }

        public TestDatabase(string sSchema)
        {
            FileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdf");
            Connection = new SqlCeConnection("DataSource=" + FileName + ";Password=");
            Connection.Open();
            string sScript = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema", sSchema + ".sql"));
            // The script is split on every ';', so no statement may hold a semicolon inside a
            // literal. Blank pieces, such as the one after the last ';', are skipped.
            foreach (string sStatement in sScript.Split(';'))
            {
                if (sStatement.Trim().Length == 0) continue;
                Execute(sStatement);
            }
        }

        public object Execute(string sSql, params object[] values)
        {
            return Scalar(Connection, sSql, values);
        }

        /// <summary>Runs one statement on the connection, values bound as @p0, @p1, ...; returns its first value.</summary>
        public static object Scalar(SqlCeConnection conn, string sSql, params object[] values)
        {
            using (SqlCeCommand cmd = new SqlCeCommand(sSql, conn))
            {
                // Values bind by position. For "where a = @p0 and b = @p1" with values x and y, x
                // binds to @p0 and y to @p1.
                for (int i = 0; i < values.Length; i++) cmd.Parameters.Add(new SqlCeParameter("@p" + i, values[i]));
                return cmd.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            Connection.Close();
            Connection.Dispose();
            File.Delete(FileName);
        }
    }
}
