using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// Builds an INSERT of the columns given; binary values go as parameters.
    /// </summary>
    public class WtSqlInsert : WtSqlBase
    {
        private readonly List<string> m_listColumns = new List<string>();
        private readonly List<string> m_listValues = new List<string>();
        private readonly List<SqlCeParameter> m_listParms = new List<SqlCeParameter>();

        public void AddColumnValue(string sColumn, object value)
        {
            AddColumnValue(sColumn, value, true);
        }

        public void AddColumnValue(string sColumn, object value, bool bQuote)
        {
            m_listColumns.Add(sColumn);
            m_listValues.Add(FormatValue(value, bQuote));
        }

        public void AddBinaryColumnValue(string sColumn, byte[] value)
        {
            string sParm = "@p" + m_listParms.Count;
            m_listParms.Add(new SqlCeParameter(sParm, System.Data.SqlDbType.Image) { Value = value });
            m_listColumns.Add(sColumn);
            m_listValues.Add(sParm);
        }

        public override string ToSqlString()
        {
            return "INSERT INTO " + m_sTableName + " (" + string.Join(", ", m_listColumns.ToArray()) + ") VALUES (" + string.Join(", ", m_listValues.ToArray()) + ")";
        }

        public List<SqlCeParameter> GetParmList()
        {
            return m_listParms;
        }
    }
}
