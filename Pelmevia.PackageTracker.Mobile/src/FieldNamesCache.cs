/*
 * Builds a process-wide map from Field enum values to the label text shown for them, loaded lazily
 * from the local data database. The first GetFieldName call runs Load. Load reads the active
 * global labels (WtLabel) and the active customer labels (WtCustomerLabel) through
 * WtPpcUtility.cnData. For professional users, a non-blank customer label replaces the global
 * text. Each result is appended to a static list that later lookups search in order. Load reads
 * WtPpcUtility.UserLoggedOn, so a user should be logged on before the first lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelmevia.Generated;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Utility;
using Pelmevia.PackageTracker.Mobile.Utility;

namespace Pelmevia.PackageTracker.Mobile
{
    public class FieldNamesCache
    {
        /// <summary>
        /// Load sets this to true at its end even when loading failed, so a failed load is not
        /// retried. Setting it back to false makes the next lookup run Load again, which appends to
        /// the existing list without clearing it, and the older entries are still found first.
        /// </summary>
        public static Boolean IsFieldNamesLoaded { get; set; }
        private static List<KeyValuePair<Field, String>> m_FieldNameList = new List<KeyValuePair<Field, String>>();

        /// <summary>
        /// Returns the live list itself, so any change a caller makes to it changes what
        /// GetFieldName finds.
        /// </summary>
        public static List<KeyValuePair<Field, String>> FieldNameList
        {
            get { return m_FieldNameList; }
        }
        /// <summary>
        /// This routine is called on the first call to the object to load the labels from the db.
        /// This routine overwrites m_FieldNameList values with the customer label updates.
        /// </summary>
        private static void Load()
        {
            try
            {
                WtLabel ObjForFieldNames = new WtLabel();
                ObjForFieldNames.AddKeyField(WtLabel.FN.RecordStatus);
                ObjForFieldNames.RecordStatus = (int)WtPpcUtility.WtDatabaseRecordStatus.Active;
                List<WtLabel> listOfLabels = ObjForFieldNames.RetrieveArray(WtPpcUtility.cnData, null).ToList();

                WtCustomerLabel clabel = new WtCustomerLabel();
                clabel.AddKeyField(WtCustomerLabel.FN.RecordStatus);
                clabel.RecordStatus = (int)WtPpcUtility.WtDatabaseRecordStatus.Active;
                List<WtCustomerLabel> fieldNames = clabel.RetrieveArray(WtPpcUtility.cnData, null).ToList();

                listOfLabels.ForEach(
                    delegate(WtLabel lbl)
                    {
                        try
                        {
                            string strLabelValue = string.Empty;
                            // Only professional users get customer overrides; everyone else always
                            // falls through to the global label below.
                            if (WtPpcUtility.UserLoggedOn.IsProfessioanl)
                            {
                                //user is using professional license so go get the customer labels (overwrites the 'Global Labels')
                                var tmp = fieldNames.Where(p => p.LabelId == lbl.LabelId).FirstOrDefault();
                                if (tmp != null)
                                {
                                    strLabelValue = tmp.CustomerLabel ?? string.Empty;
                                }
                            }


                            // A missing, null or whitespace-only customer label counts as blank,
                            // so a customer value of "  " still shows the global lbl.Label.
                            if (strLabelValue.Trim().Length == 0)
                            {
                                strLabelValue = lbl.Label;
                            }

                            // The parse ignores case, so "recipient" matches Field.Recipient. A
                            // LabelName that matches no Field member throws, and the catch below
                            // logs it and skips just that label.
                            Field lbEnumValue = (Field)Enum.Parse(typeof(Field), lbl.LabelName, true);

                            if (lbEnumValue != Field.Unknown)
                            {
                                KeyValuePair<Field, String> pk = new KeyValuePair<Field, String>(lbEnumValue, strLabelValue);
                                m_FieldNameList.Add(pk);
                            }
                        }
                        catch (Exception e)
                        {
                            PelmeviaLogger.Log(WtLogLevel.Error, "WtPpcUtility.FieldNamesCache.Load() one: " + e.Message);
                        }
                    }
                );
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "WtPpcUtility.FieldNamesCache.Load(): " + ex.ToString());
            }

            IsFieldNamesLoaded = true;
        }

        /// <summary>
        /// returns the Field label stored in the db.  The key is the LabelName field,
        /// the value is the Label
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public static string GetFieldName(Field field)
        {
            if (!IsFieldNamesLoaded)
            {
                Load();
            }
            // A field with no entry gives the default KeyValuePair, so the method returns null
            // rather than throwing.
            KeyValuePair<Field, String> pk = m_FieldNameList.Where(p => p.Key == field).FirstOrDefault();
            return pk.Value;
        }
    }
}
