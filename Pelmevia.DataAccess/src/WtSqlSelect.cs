/*
 * Gathers the parts of a SELECT and writes them out in SQL's clause order only when ToSqlString is
 * called. Values in where criteria become parameters when the criteria are added, so the text can
 * be built more than once without adding parameters.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Text;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// Builds and runs a SELECT: columns, tables (joined by where criteria), order and group, TOP n.
    /// </summary>
    public class WtSqlSelect : WtSqlBase
    {
        private readonly List<string> m_listColumns = new List<string>();
        private readonly List<string> m_listTables = new List<string>();
        private string m_sOrderBy;
        private string m_sGroupBy;

        /// <summary>At most this many rows; 0 for all.</summary>
        public int MaxRows { get; set; }

        public bool Distinct { get; set; }

        public void AddFromTable(string sTable)
        {
            m_listTables.Add(sTable);
        }

        public void AddSelectColumn(string sColumn)
        {
            m_listColumns.Add(sColumn);
        }

        public void SetOrderBy(string sOrderBy)
        {
            m_sOrderBy = sOrderBy;
        }

        public void SetGroupBy(string sGroupBy)
        {
            m_sGroupBy = sGroupBy;
        }

        public override string ToSqlString()
        {
            StringBuilder sb = new StringBuilder("SELECT ");
            if (Distinct) sb.Append("DISTINCT ");
            // For example, Distinct with MaxRows 5, column Name and table T gives SELECT DISTINCT
            // TOP (5) Name FROM T.
            if (MaxRows > 0) sb.Append("TOP (" + MaxRows + ") ");
            sb.Append(m_listColumns.Count == 0 ? "*" : string.Join(", ", m_listColumns.ToArray()));
            // Tables are only listed with commas, so any join between them must be given as where
            // criteria; the base class's table name is not used here.
            sb.Append(" FROM ").Append(string.Join(", ", m_listTables.ToArray()));
            sb.Append(WhereClause());
            if (!string.IsNullOrEmpty(m_sGroupBy)) sb.Append(" GROUP BY ").Append(m_sGroupBy);
            if (!string.IsNullOrEmpty(m_sOrderBy)) sb.Append(" ORDER BY ").Append(m_sOrderBy);
            return sb.ToString();
        }

        public WtSqlResults ExecuteSql(SqlCeConnection sqlConn)
        {
            return ExecuteSql(sqlConn, null);
        }

        public WtSqlResults ExecuteSql(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
        {
            return WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, this);
        }
    }
}
