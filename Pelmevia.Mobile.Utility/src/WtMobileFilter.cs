/*
 * Declares the filter modes and a settings object. For each of eight entity kinds, the object
 * holds a filter mode and start and end strings for a range. Every mode defaults to ALL and every
 * bound defaults to an empty string. Nothing in this file reads them, so how each mode is applied
 * is left to the code that consumes the object.
 */
namespace Pelmevia.Mobile.Utility
{
    #region FilterType

     //this is now verified        4/30/2008
    public enum FilterType
    {
        /// <summary>
        /// The values start at 1, so default(FilterType), which is 0, matches no named member.
        /// </summary>
        ALL = 1,
        SPECIFY_RANGE = 2,
        NONE = 3,
        ASSET_ASSOCIATED = 4,
    };

    #endregion FilterType

    public class WtMobileFilter
    {
        public FilterType AssetFilterType = FilterType.ALL;
        public string AssetRangeStart = "";
        public string AssetRangeEnd = "";

        public FilterType SiteFilterType = FilterType.ALL;
        public string SiteRangeStart = "";
        public string SiteRangeEnd = "";

        public FilterType LocationFilterType = FilterType.ALL;
        public string LocationRangeStart = "";
        public string LocationRangeEnd = "";

        public FilterType ItemFilterType = FilterType.ALL;
        public string ItemRangeStart = "";
        public string ItemRangeEnd = "";

        public FilterType CustomerFilterType = FilterType.ALL;
        public string CustomerRangeStart = "";
        public string CustomerRangeEnd = "";

        public FilterType EmployeeFilterType = FilterType.ALL;
        public string EmployeeRangeStart = "";
        public string EmployeeRangeEnd = "";

        public FilterType MfgFilterType = FilterType.ALL;
        public string MfgRangeStart = "";
        public string MfgRangeEnd = "";

        public FilterType UserFilterType = FilterType.ALL;
        public string UserRangeStart = "";
        public string UserRangeEnd = "";
    }
}
