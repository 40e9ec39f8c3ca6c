/*
 * Modes for showing a custom field; Add is another name for New (0).
 */
namespace Pelmevia.PackageTracker.Mobile.Common
{
    public enum CustomFieldDisplayMode
    {
        New = 0,
        Add = New,
        Edit = 1,
        Read = 2
    }
}
