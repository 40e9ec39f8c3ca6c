/*
 * Recipient kinds: regular (2) or guest (3).
 */
namespace Pelmevia.PackageTracker.Mobile.Common
{
    public enum RecipientType
    {
        Regular = 2,
        Guest = 3
    }
}
