namespace Pelmevia.Utility
{
    /// <summary>
    /// Process-wide licence values that WtBcKey reads and sets.
    /// </summary>
    public class PelmeviaMembers
    {
        public enum WtMIProductType
        {
            miLight,
            miStandard,
            icLight,
            icStandard
        }

        public static string LicenseKey = string.Empty;

        public static WtMIProductType strMIProductType = WtMIProductType.miLight;
    }
}
