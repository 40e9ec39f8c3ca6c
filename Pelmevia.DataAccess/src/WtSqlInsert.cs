/*
 * Collects INSERT columns and their values in two lists kept in step, then joins them into one
 * statement whose values are mostly parameters held by the base class. The statement is run by
 * passing the builder to WtDbConnectionMgr.ExecuteSql.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// Builds an INSERT of the columns given.
    /// </summary>
    public class WtSqlInsert : WtSqlBase
    {
        private readonly List<string> m_listColumns = new List<string>();
        private readonly List<string> m_listValues = new List<string>();

        public void AddColumnValue(string sColumn, object value)
        {
            AddColumnValue(sColumn, value, true);
        }

        public void AddColumnValue(string sColumn, object value, bool bQuote)
        {
            m_listColumns.Add(sColumn);
            m_listValues.Add(FormatValue(value, bQuote));
        }

        /// <summary>
        /// A byte[] passed to AddColumnValue would be expanded as a list, with one parameter per
        /// byte, so binary data goes in as a single Image parameter instead.
        /// </summary>
        public void AddBinaryColumnValue(string sColumn, byte[] value)
        {
            m_listColumns.Add(sColumn);
            m_listValues.Add(AddParameter(new SqlCeParameter(null, System.Data.SqlDbType.Image) { Value = value }));
        }

        public override string ToSqlString()
        {
            return "INSERT INTO " + m_sTableName + " (" + string.Join(", ", m_listColumns.ToArray()) + ") VALUES (" + string.Join(", ", m_listValues.ToArray()) + ")";
        }
    }
}
