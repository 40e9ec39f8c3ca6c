using Pelmevia.PackageTracker.Mobile.Common;
using Pelmevia.PackageTracker.Mobile.Utility;

namespace Pelmevia.PackageTracker.Mobile
{
    /// <summary>
    /// The values the rules and forms name under these enums; each stands for a value that
    /// WtPpcUtility.WtDatabaseRecordStatus, EditStatus or a Common enum already holds.
    /// </summary>
    public class WtEnum
    {
        public enum eRecordStatus { Active = (int)WtPpcUtility.WtDatabaseRecordStatus.Active }
        public enum eRecipientType { Temp = 1, Guest = (int)RecipientType.Guest }
        public enum eEditStatus { UploadPending = (int)EditStatus.Updated, AddPending = (int)EditStatus.New }
        public enum eEditValueType { Email = (int)EditValueType.RecipientEmail }
    }

    public enum eRecordStatus { Available = (int)WtPpcUtility.WtDatabaseRecordStatus.Active }

    public class WtRecordStatus
    {
        public const int Active = (int)WtPpcUtility.WtDatabaseRecordStatus.Active;

        public enum WtRecordStatusTypes
        {
            Active = (int)WtPpcUtility.WtDatabaseRecordStatus.Active,
            /// <summary>A signature captured but not yet attached to its delivery.</summary>
            TemplateTemp = (int)WtPpcUtility.WtDatabaseRecordStatus.Pending
        }
    }

    public class WtEditStatus
    {
        public enum WtEditStatusTypes { ReadyForUpload = (int)EditStatus.Updated }
    }

    /// <summary>Which field of the log-on form has the focus.</summary>
    public enum DataItemEnum
    {
        LoginDomain = 0,
        LoginUserName = 1,
        LoginUserPassword = 2
    }

    /// <summary>The form (form_id) whose custom fields an entity shows.</summary>
    public enum EntityType
    {
        Recipient = 11
    }

    public enum WtMetaFieldDefinitionType { METAFIELD_FLOAT = (int)CustomFieldDataType.Numer }

    public enum PelmeviaDataType
    {
        Text = (int)CustomFieldDataType.Text,
        Number = (int)CustomFieldDataType.Numer,
        Date = (int)CustomFieldDataType.Date
    }

    public enum DataType { Decimal = (int)CustomFieldDataType.Numer }
}
