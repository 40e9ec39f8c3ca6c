/*
 * Copies a query's column names and all its rows into lists when it is constructed, so the data
 * reader can be closed straight away. It then serves values by row and by column index or
 * case-insensitive name, turning database NULL into null, 0 or an empty string.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// The rows a query returned, read into memory; values are read by column name or index and row.
    /// </summary>
    public class WtSqlResults
    {
        private readonly List<string> m_listColumns = new List<string>();
        private readonly List<object[]> m_listRows = new List<object[]>();

        /// <summary>
        /// Reads the reader to its end here, because WtDbConnectionMgr disposes the reader as soon
        /// as this constructor returns.
        /// </summary>
        public WtSqlResults(SqlCeDataReader reader)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                m_listColumns.Add(reader.GetName(i));
            }
            while (reader.Read())
            {
                object[] row = new object[reader.FieldCount];
                reader.GetValues(row);
                m_listRows.Add(row);
            }
        }

        public int RowCount { get { return m_listRows.Count; } }

        public int ColumnCount { get { return m_listColumns.Count; } }

        public int GetRowCount()
        {
            return RowCount;
        }

        public string GetColumnName(int nColumn)
        {
            return m_listColumns[nColumn];
        }

        public bool HasColumn(string sColumn)
        {
            return ColumnIndex(sColumn) >= 0;
        }

        private int ColumnIndex(string sColumn)
        {
            // Ignores case and takes the first match, so where two result columns share a name, as
            // in a join, only the first can be reached by name.
            return m_listColumns.FindIndex(c => string.Equals(c, sColumn, StringComparison.OrdinalIgnoreCase));
        }

        public object GetValueAsObject(int nColumn, int nRow)
        {
            object value = m_listRows[nRow][nColumn];
            return value is DBNull ? null : value;
        }

        public object GetValueAsObject(string sColumn, int nRow)
        {
            int nColumn = ColumnIndex(sColumn);
            // A missing name throws here; a bad index or row number throws from the list indexer
            // instead.
            if (nColumn < 0) throw new ArgumentException("No column " + sColumn + " in the results.");
            return GetValueAsObject(nColumn, nRow);
        }

        public int GetValueAsInt(int nColumn, int nRow)
        {
            object value = GetValueAsObject(nColumn, nRow);
            // Convert.ToInt32 rounds other numbers to the nearest even integer, so 2.5 reads as 2
            // and 3.5 as 4.
            return value == null ? 0 : Convert.ToInt32(value);
        }

        public int GetValueAsInt(string sColumn, int nRow)
        {
            object value = GetValueAsObject(sColumn, nRow);
            return value == null ? 0 : Convert.ToInt32(value);
        }

        public string GetValueAsString(int nColumn, int nRow)
        {
            return Convert.ToString(GetValueAsObject(nColumn, nRow));
        }

        public string GetValueAsString(string sColumn, int nRow)
        {
            return Convert.ToString(GetValueAsObject(sColumn, nRow));
        }
    }
}
