namespace Pelmevia.PackageTracker.Mobile
{
    /// <summary>
    /// Change state of a locally held record. The values are stored as plain ints.
    /// </summary>
    public enum EditStatus
    {
        Unchanged = 0,
        Updated = 1,
        New = 2
    }
}
