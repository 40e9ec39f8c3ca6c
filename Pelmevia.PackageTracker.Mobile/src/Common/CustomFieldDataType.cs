/*
 * Kinds of value a custom field holds: text, number or date.
 */
namespace Pelmevia.PackageTracker.Mobile.Common
{
    public enum CustomFieldDataType
    {
        Text = 1,
        Numer = 2,
        Date = 3
    }
}
