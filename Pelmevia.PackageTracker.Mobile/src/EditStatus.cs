namespace Pelmevia.PackageTracker.Mobile
{
    /// <summary>
    /// Change state of a locally held record. The values are stored as plain ints.
    /// </summary>
    public enum EditStatus
    {
        Unchanged = 0,
        Updated = 1,
        New = 2,
        // The names the rules use: a live or removed row's record_status (as
        // WtPpcUtility.WtDatabaseRecordStatus.Active and Delete), and an edit waiting to upload.
        Inserted = 1,
        NotEdited = New,
        Edited = Updated,
        Deleted = 3
    }
}
