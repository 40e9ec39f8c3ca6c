using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// Comparison operators of a where criterion.
    /// </summary>
    public enum SqlOp
    {
        Equals,
        NotEquals,
        GreaterThanEquals,
        In
    }

    /// <summary>
    /// Type codes of a table object's fields, as the generated classes name them.
    /// </summary>
    public static class DbType_t
    {
        public const int VARCHAR = (int)WtDbType.VarChar;
        public const int INT = (int)WtDbType.Int;
        public const int FLOAT = (int)WtDbType.Decimal;
        public const int DATETIME = (int)WtDbType.DateTime;
    }

    /// <summary>
    /// What the SQL builders share: the table, the where criteria and the parameters that carry
    /// the statement's values.
    /// </summary>
    public abstract class WtSqlBase
    {
        protected string m_sTableName;
        protected readonly List<string> m_listWhere = new List<string>();
        private readonly List<SqlCeParameter> m_listParms = new List<SqlCeParameter>();

        public void SetTableName(string sTableName)
        {
            m_sTableName = sTableName;
        }

        /// <summary>Doubles single quotes so the text can stand inside a quoted SQL string.</summary>
        public static string FixQuotes(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// Writes a value into the statement: NULL as NULL, a list as (a, b, c), text with bQuote
        /// false as it stands (SQL the caller wrote), and any other value as a parameter.
        /// </summary>
        protected string FormatValue(object value, bool bQuote)
        {
            if (value == null || value is DBNull) return "NULL";
            if (value is string && !bQuote) return (string)value;
            if (value is IEnumerable && !(value is string))
            {
                return "(" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(o => FormatValue(o, bQuote)).ToArray()) + ")";
            }
            return AddParameter(new SqlCeParameter(null, value));
        }

        /// <summary>Adds the statement's next parameter (@p0, @p1, ...) and returns its name.</summary>
        protected string AddParameter(SqlCeParameter parm)
        {
            parm.ParameterName = "@p" + m_listParms.Count;
            m_listParms.Add(parm);
            return parm.ParameterName;
        }

        /// <summary>The parameters the statement's text names.</summary>
        public List<SqlCeParameter> GetParmList()
        {
            return m_listParms;
        }

        public static string OperatorText(SqlOp op)
        {
            switch (op)
            {
                case SqlOp.NotEquals: return "<>";
                case SqlOp.GreaterThanEquals: return ">=";
                case SqlOp.In: return "IN";
                default: return "=";
            }
        }

        public void AddWhereCriteria(string sCriteria)
        {
            m_listWhere.Add(sCriteria);
        }

        public void AddWhereCriteria(string sColumn, string sOperator, object value)
        {
            AddWhereCriteria(sColumn, sOperator, value, true);
        }

        public void AddWhereCriteria(string sColumn, string sOperator, object value, bool bQuote)
        {
            m_listWhere.Add(sColumn + " " + sOperator + " " + FormatValue(value, bQuote));
        }

        public void AddWhereCriteria(string sColumn, SqlOp op, object value)
        {
            AddWhereCriteria(sColumn, OperatorText(op), value, true);
        }

        public void AddWhereCriteria(string sColumn, SqlOp op, object value, bool bQuote)
        {
            AddWhereCriteria(sColumn, OperatorText(op), value, bQuote);
        }

        /// <summary>The statement as SQL text.</summary>
        public abstract string ToSqlString();

        protected string WhereClause()
        {
            return m_listWhere.Count == 0 ? string.Empty : " WHERE " + string.Join(" AND ", m_listWhere.ToArray());
        }
    }
}
