/*
 * Reads a form's custom field definitions and the values allowed for a custom field from the local
 * data database. Both methods build a query-by-example object: each AddKeyField marks a column as
 * a filter, the property set next to it supplies the match value, and RetrieveArray runs the query
 * on WtPpcUtility.cnData. Any exception is logged and the list collected so far is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelmevia.Mobile.Utility;
using Pelmevia.Generated;
using Pelmevia.Utility;
using Pelmevia.PackageTracker.Mobile.Utility;

namespace Pelmevia.PackageTracker.Mobile.Rules
{
    public class CustomFieldRules
    {

        public List<WtFormFieldMeta> GetCustomFieldDefList(int formId)
        {
            List<WtFormFieldMeta> lst = new List<WtFormFieldMeta>();
            try
            {
                WtFormFieldMeta obj = new WtFormFieldMeta();
                obj.AddKeyField(WtFormFieldMeta.FN.FormId);
                obj.FormId = formId;
                obj.AddKeyField(WtFormFieldMeta.FN.IsCustFieldDefinition);
                // The flag column is matched as text, so rows must hold the string true.ToString()
                // produces, "True".
                obj.IsCustFieldDefinition = true.ToString();
                obj.AddKeyField(WtFormFieldMeta.FN.RecordStatus);
                obj.RecordStatus = (int)WtPpcUtility.WtDatabaseRecordStatus.Active;
                lst = obj.RetrieveArray(WtPpcUtility.cnData, null).ToList();
                // Keeps only fields whose name starts with the case-sensitive prefix "usrdef" and
                // sorts them by SortOrder.
                lst = lst.Where(p => p.Field.StartsWith("usrdef")).OrderBy(f => f.SortOrder).ToList();
            }
            catch (Exception ex)
            {
                // A failed query leaves the empty list. If this filter step throws, for example on
                // a null Field, lst still holds the unfiltered rows returned by the query.
                PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.Error, ex.ToString());
            }
            return lst;
        }

        public List<WtCustomValue> GetCustomFieldValueList(int formId, string customField)
        {
            List<WtCustomValue> lst = new List<WtCustomValue>();
            try
            {
                WtCustomValue obj = new WtCustomValue();
                obj.AddKeyField(WtCustomValue.FN.FormId);
                obj.FormId = formId;
                obj.AddKeyField(WtCustomValue.FN.CustomField);
                obj.CustomField = customField;
                obj.AddKeyField(WtCustomValue.FN.RecordStatus);
                obj.RecordStatus = (int)WtPpcUtility.WtDatabaseRecordStatus.Active;
                // The values come back already sorted by SortOrder, ready for display.
                lst = obj.RetrieveArray(WtPpcUtility.cnData, null).OrderBy(p => p.SortOrder).ToList();
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.Error, ex.ToString());
            }
            return lst;
        }


    }
}
