/*
 * Holds one row as name-value pairs over a field list the subclass declares, and turns it into
 * parameterized SELECT, INSERT, UPDATE and DELETE statements run through WtDbConnectionMgr on the
 * caller's connection and transaction. The subclass first calls SetTableName, SetIdentity and
 * AddField; key fields and values are then set before Retrieve, Update or Delete. Retrieve and
 * Populate fill in values from results. A field that was never set stays out of the dictionary,
 * which is how Insert and Update tell it apart from a field set to null.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;

namespace Pelmevia.DataAccess.SqlCe
{
    /// <summary>
    /// One row of a table: its fields with their type codes, the values that were set, and the key
    /// fields that Retrieve and Delete match on. Insert and Update write only the fields that were set.
    /// </summary>
    public abstract class WtTableObject
    {
        /// <summary>The type codes the designer-made classes give their fields.</summary>
        public static class FieldKind
        {
            public const int Data = 0;
            public const int Key = 1;
        }

        private string m_sTableName;
        private bool m_bIdentity;
        private readonly List<string> m_listFields = new List<string>();
        private readonly Dictionary<string, int> m_dictTypes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, object> m_dictValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> m_listKeyFields = new List<string>();

        protected void SetTableName(string sTableName)
        {
            m_sTableName = sTableName;
        }

        /// <summary>True where the database gives the first field its value on insert.</summary>
        protected void SetIdentity(bool bIdentity)
        {
            m_bIdentity = bIdentity;
        }

        protected void AddField(string sName, int nTypeCode, bool bNullable)
        {
            m_listFields.Add(sName);
            m_dictTypes[sName] = nTypeCode;
        }

        public void AddKeyField(string sName)
        {
            if (!m_listKeyFields.Contains(sName)) m_listKeyFields.Add(sName);
        }

        public void SetFieldValue(string sName, object value)
        {
            m_dictValues[sName] = value;
        }

        /// <summary>
        /// An unset field and a database NULL both come back as null, so the typed getters below
        /// return 0, an empty string, 0m, DateTime.MinValue or null for either.
        /// </summary>
        protected object GetFieldValue(string sName)
        {
            object value;
            m_dictValues.TryGetValue(sName, out value);
            return value is DBNull ? null : value;
        }

        public int GetFieldValueAsInt(string sName)
        {
            object value = GetFieldValue(sName);
            return value == null ? 0 : Convert.ToInt32(value);
        }

        public string GetFieldValueAsString(string sName)
        {
            return Convert.ToString(GetFieldValue(sName));
        }

        public decimal GetFieldValueAsDecimal(string sName)
        {
            object value = GetFieldValue(sName);
            return value == null ? 0m : Convert.ToDecimal(value);
        }

        public DateTime GetFieldValueAsDateTime(string sName)
        {
            object value = GetFieldValue(sName);
            return value == null ? DateTime.MinValue : Convert.ToDateTime(value);
        }

        public byte[] GetFieldValueAsByteArray(string sName)
        {
            return GetFieldValue(sName) as byte[];
        }

        /// <summary>SELECT of every field, matching the key fields' values.</summary>
        public WtSqlSelect GetRetrieveSql()
        {
            WtSqlSelect select = new WtSqlSelect();
            select.AddFromTable(m_sTableName);
            foreach (string sField in m_listFields) select.AddSelectColumn(sField);
            // Key values go through FormatValue, so a null key is written as NULL in the text
            // rather than as a parameter; the builder is returned without being run.
            foreach (string sKey in m_listKeyFields) select.AddWhereCriteria(sKey, SqlOp.Equals, GetFieldValue(sKey));
            return select;
        }

        /// <summary>Takes the values of one row of the results for every field the results hold.</summary>
        public void Populate(WtSqlResults sqlResults, int nRow)
        {
            foreach (string sField in m_listFields)
            {
                // Fields absent from the results keep their earlier values, and the name match
                // ignores case.
                if (sqlResults.HasColumn(sField)) m_dictValues[sField] = sqlResults.GetValueAsObject(sField, nRow);
            }
        }

        /// <summary>Copies the set values and the key fields into another object of the same table.</summary>
        public void CopyFields(WtTableObject target)
        {
            // Copies value references and adds key fields without duplicates; the target's own
            // field list and table name are left as they are.
            foreach (KeyValuePair<string, object> pair in m_dictValues) target.m_dictValues[pair.Key] = pair.Value;
            foreach (string sKey in m_listKeyFields) target.AddKeyField(sKey);
        }

        private string KeyCriteria(List<SqlCeParameter> parms)
        {
            if (m_listKeyFields.Count == 0) return string.Empty;
            // Parameter appends to the same list, so these names continue the numbering of any
            // parameters already in it.
            return " WHERE " + string.Join(" AND ", m_listKeyFields.Select(k => k + " = " + Parameter(parms, k)).ToArray());
        }

        private string Parameter(List<SqlCeParameter> parms, string sField)
        {
            string sName = "@p" + parms.Count;
            // DBNull.Value is used for a null value, since an ADO.NET parameter whose Value is
            // null counts as not supplied.
            parms.Add(new SqlCeParameter(sName, GetFieldValue(sField) ?? DBNull.Value));
            return sName;
        }

        public bool Retrieve(SqlCeConnection sqlConn)
        {
            return Retrieve(sqlConn, null);
        }

        /// <summary>Reads the (first) row the key fields match; false where there is none.</summary>
        public bool Retrieve(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
        {
            List<SqlCeParameter> parms = new List<SqlCeParameter>();
            // Without key fields there is no WHERE, and the first row of the whole table is read.
            string sSql = "SELECT " + string.Join(", ", m_listFields.ToArray()) + " FROM " + m_sTableName + KeyCriteria(parms);
            WtSqlResults results = WtDbConnectionMgr.ExecuteSqlWithParameters(sqlConn, sqlTran, sSql, parms);
            if (results.RowCount == 0) return false;
            Populate(results, 0);
            return true;
        }

        public bool Insert(SqlCeConnection sqlConn)
        {
            return Insert(sqlConn, null);
        }

        public bool Insert(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
        {
            List<SqlCeParameter> parms = new List<SqlCeParameter>();
            // Takes only fields that were set, and leaves out the first declared field when
            // SetIdentity(true) was called, so that the database assigns it.
            List<string> fields = m_listFields.Where(f => m_dictValues.ContainsKey(f) && !(m_bIdentity && f == m_listFields[0])).ToList();
            // Column names and parameter names line up because both come from the same filtered
            // list in the same order; the method returns true or throws from the execute call.
            string sSql = "INSERT INTO " + m_sTableName + " (" + string.Join(", ", fields.ToArray()) + ") VALUES (" + string.Join(", ", fields.Select(f => Parameter(parms, f)).ToArray()) + ")";
            WtDbConnectionMgr.ExecuteSqlWithParameters(sqlConn, sqlTran, sSql, parms);
            return true;
        }

        public bool Update(SqlCeConnection sqlConn)
        {
            return Update(sqlConn, null);
        }

        /// <summary>Writes the set fields that are not key fields to the row the key fields match.</summary>
        public bool Update(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
        {
            List<SqlCeParameter> parms = new List<SqlCeParameter>();
            List<string> fields = m_listFields.Where(f => m_dictValues.ContainsKey(f) && !m_listKeyFields.Contains(f)).ToList();
            // Returns false without touching the database when only key fields were set or no key
            // field is known.
            if (fields.Count == 0 || m_listKeyFields.Count == 0) return false;
            // The SET part is joined before KeyCriteria runs, so with fields Name and Qty and key
            // Id the text is UPDATE T SET Name = @p0, Qty = @p1 WHERE Id = @p2.
            string sSql = "UPDATE " + m_sTableName + " SET " + string.Join(", ", fields.Select(f => f + " = " + Parameter(parms, f)).ToArray()) + KeyCriteria(parms);
            WtDbConnectionMgr.ExecuteSqlWithParameters(sqlConn, sqlTran, sSql, parms);
            return true;
        }

        public bool Delete(SqlCeConnection sqlConn)
        {
            return Delete(sqlConn, null);
        }

        public bool Delete(SqlCeConnection sqlConn, SqlCeTransaction sqlTran)
        {
            // Refuses to run without key fields, since the DELETE would then have no WHERE and
            // would empty the table.
            if (m_listKeyFields.Count == 0) throw new InvalidOperationException("No key fields set for " + m_sTableName);
            List<SqlCeParameter> parms = new List<SqlCeParameter>();
            WtDbConnectionMgr.ExecuteSqlWithParameters(sqlConn, sqlTran, "DELETE FROM " + m_sTableName + KeyCriteria(parms), parms);
            return true;
        }
    }
}
