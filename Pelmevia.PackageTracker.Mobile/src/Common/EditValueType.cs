/*
 * Kinds of edit value: a recipient email change or a package-image deletion.
 */
namespace Pelmevia.PackageTracker.Mobile.Common
{
    public enum EditValueType
    {
        RecipientEmail = 1,
        DeletePackageImage = 2
    }
}
