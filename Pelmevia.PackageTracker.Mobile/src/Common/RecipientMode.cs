/*
 * Which recipients the app works with; EmployeeMode (1) is the default Global falls back to.
 */
namespace Pelmevia.PackageTracker.Mobile.Common
{
    public enum RecipientMode
    {
        EmployeeMode = 1,
        GuestMode = 2,
        EmployeeAndGuestMode = 3
    }
}
