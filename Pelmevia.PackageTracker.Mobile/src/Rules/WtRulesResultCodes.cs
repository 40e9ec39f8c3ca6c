/*
 * Defines integer result codes returned by rules methods, for example in WtDualObject.Id from
 * WtRouteRules.GetRouteFromLocation. Success is 0, UserCancelled is the only positive value, and
 * every error code is negative, grouped by area: Location in the -511xx range, Route in -521xx,
 * Recipient in -524xx, Package in -526xx and Signature in -527xx.
 */
namespace Pelmevia.PackageTracker.Mobile.Rules
{
    public class WtRulesResultCodes
    {
        //
        // Default generic values
        public const int Success = 0;
        public const int Failed = -1;
        public const int UserCancelled = 1;

        //
        // Location
        public const int LocationRetrieveError = -51100;
        public const int LocationDuplicateError = -51101;
        public const int LocationDefaultExistError = -51102;
        public const int LocationCodeHasNoMatches = -51103;
        public const int LocationCodeHasMultipleMatches = -51104;

        //
        // Route
        public const int RouteNumberExistError = -52100;
        public const int RouteRetrieveError = -52101;
        public const int RouteDuplicateError = -52102;
        public const int RouteHasNonAvailableLocations = -52103;
        /// <summary>
        /// Returned by GetRouteFromLocation when its query finds no route, or more than one route,
        /// for the location.
        /// </summary>
        public const int LocationHasNoRoute = -52104;
        public const int LocationHasMultipleRoutes = -52105;

        //
        // Recipient
        public const int RecipientNotFoundError = -52400;
        public const int RecipientDuplicateError = -52401;
        public const int RecipientRetrieveError = -52402;
        public const int RecipientHasNoMatches = -52403;
        public const int RecipientHasMultipleMatches = -52404;
        public const int RecipientEmailExisted = -52405;
        public const int RecipientExisted = -52406;

        //
        // Package
        public const int PackageDuplicateError = -52600;
        public const int PackageFailToRetrieveError = -52601;
        public const int PackageNotActive = -52602;
        public const int PackageStatusNotAllowed = -52603;

        //
        // Signature
        public const int SignatureFailSaveTemp = -52700;
        public const int SignatureRequired = -52701;
    }
}
