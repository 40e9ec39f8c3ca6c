/*
 * License tiers; Global.LicenseName turns a stored license id into one of these names.
 */
namespace Pelmevia.PackageTracker.Mobile.Common
{
    public enum License
    {
        Standard = 1,
        Professional = 2
    }
}
