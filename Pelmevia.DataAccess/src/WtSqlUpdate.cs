/*
 * Builds an UPDATE whose SET items and where criteria share one parameter list, numbered in the
 * order the calls are made: AddColumnValue("Qty", 4) then AddWhereCriteria("Id", SqlOp.Equals, 7)
 * gives UPDATE T SET Qty = @p0 WHERE Id = @p1. Without where criteria, every row of the table is
 * changed.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// Builds and runs an UPDATE of the columns given, on the rows the where criteria choose.
    /// </summary>
    public class WtSqlUpdate : WtSqlBase
    {
        private readonly List<string> m_listSet = new List<string>();

        public void AddColumnValue(string sColumn, object value)
        {
            AddColumnValue(sColumn, value, true);
        }

        public void AddColumnValue(string sColumn, object value, bool bQuote)
        {
            m_listSet.Add(sColumn + " = " + FormatValue(value, bQuote));
        }

        public override string ToSqlString()
        {
            return "UPDATE " + m_sTableName + " SET " + string.Join(", ", m_listSet.ToArray()) + WhereClause();
        }

        public WtSqlResults ExecuteSql(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
        {
            return WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, this);
        }
    }
}
