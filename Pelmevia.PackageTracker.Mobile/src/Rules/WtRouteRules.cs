/*
 * Looks up routes and their stops in the local SQL Server CE data store, building each query with
 * WtSqlSelect and running it on the shared WtPpcUtility.cnData connection. Each method catches any
 * exception, logs it through PelmeviaLogger and returns a fallback instead of throwing: a failure
 * code, an empty list, or the rows read so far. GetRouteFromLocation filters by the company id
 * passed to the constructor, while GetRoutes and GetRouteStops filter by the logged-on user's
 * company.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlServerCe;

using Pelmevia;
using Pelmevia.Utility;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile;
using Pelmevia.Mobile.Utility;
using Pelmevia.PackageTracker.Mobile.Utility;

namespace Pelmevia.PackageTracker.Mobile.Rules
{
    public class WtRouteRules
    {
        /// <summary>
        /// Company filter used only by GetRouteFromLocation; GetRoutes and GetRouteStops read the
        /// company from WtPpcUtility.UserLoggedOn instead.
        /// </summary>
        private int m_nCompanyId = 0;

        public WtRouteRules(int nCompanyId)
        {
            m_nCompanyId = nCompanyId;
        }

        /// <summary>
        /// Finds the one available route of this company that stops at the location, returning its
        /// id and name, or a negative result code in Id. Id starts as Failed, then becomes
        /// LocationHasNoRoute for zero rows, LocationHasMultipleRoutes for two or more, or the
        /// route_id for exactly one. Example: a location on routes 4 and 9 gives two rows, so Id
        /// becomes -52105 and Name is not set.
        /// </summary>
        public WtDualObject GetRouteFromLocation(int nLocationId)
        {
            WtDualObject oRoute = new WtDualObject();
            oRoute.Id = WtRulesResultCodes.Failed;

            try
            {
                WtSqlSelect oSelect = new WtSqlSelect();
                oSelect.AddFromTable("route");
                oSelect.AddFromTable("route_stop");
                oSelect.AddFromTable("location");
                // Raw-text join conditions linking each route to its stops and each stop to its
                // location row.
                oSelect.AddWhereCriteria("route.route_id = route_stop.route_id");
                oSelect.AddWhereCriteria("route_stop.location_id = location.location_id");

                oSelect.AddSelectColumn("route.route_id");
                oSelect.AddSelectColumn("route.route_name");

                oSelect.AddWhereCriteria("route.record_status", "=", (int)eRecordStatus.Available);
                oSelect.AddWhereCriteria("route.company_id", "=", m_nCompanyId);
                oSelect.AddWhereCriteria("route_stop.location_id", "=", nLocationId);
                oSelect.SetOrderBy("route.route_id");

                WtSqlResults results = oSelect.ExecuteSql(WtPpcUtility.cnData);
                if (results.RowCount < 1)
                {
                    oRoute.Id = WtRulesResultCodes.LocationHasNoRoute;
                    return oRoute;
                }
                if (results.RowCount > 1)
                {
                    oRoute.Id = WtRulesResultCodes.LocationHasMultipleRoutes;
                    return oRoute;
                }

                oRoute.Id = results.GetValueAsInt("route_id", 0);
                oRoute.Name = results.GetValueAsString("route_name", 0);
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "SQL error in WtRouteRules:GetRouteFromLocation(): " + e.ToString());
                // Resets the code because the exception may come after Id already holds a route
                // id, for example while reading route_name.
                oRoute.Id = WtRulesResultCodes.Failed;
            }

            return oRoute;
        }

        /// <summary>
        /// Returns a list of all the routes defined.
        /// Id field is route_id
        /// Name field is route name
        /// </summary>
        public List<WtDualObject> GetRoutes()
        {
            List < WtDualObject > routes = new List<WtDualObject>();

            try
            {
                WtSqlSelect oSelect = new WtSqlSelect();
                oSelect.AddFromTable("route");
                oSelect.AddSelectColumn("route_id");
                oSelect.AddSelectColumn("route_name");

                // Excludes ids of zero and below, keeps only available routes, and sorts
                // alphabetically by name.
                oSelect.AddWhereCriteria("route_id", " > ", 0);
                oSelect.AddWhereCriteria("record_status", "=", (int)eRecordStatus.Available);
                //filter by login company id only
                oSelect.AddWhereCriteria("company_id", "=", WtPpcUtility.UserLoggedOn.CompanyID);
                oSelect.SetOrderBy("route_name");

                WtSqlResults results = oSelect.ExecuteSql(WtPpcUtility.cnData);
                for (int i = 0; i < results.RowCount; i++)
                {
                    WtDualObject route = new WtDualObject();
                    route.Id = results.GetValueAsInt("route_id", i);
                    route.Name = results.GetValueAsString("route_name", i);
                    routes.Add(route);
                }
            }
            catch (Exception e)
            {
                // Routes added before the exception stay in the list, so a partial list can be
                // returned.
                PelmeviaLogger.Log(WtLogLevel.Error, "WtRouteRules.GetRoutes(): " + e.ToString());
            }
            return routes;
        }

        /// <summary>
        /// Returns the stops of one route for the logged-on user's company, ordered by position,
        /// with each stop's location code copied into LocationName. A route with no stops or a
        /// failed query gives an empty list.
        /// </summary>
        public List<RouteStopInfo> GetRouteStops(int nRouteId)
        {
            List<RouteStopInfo> routeStop = new List<RouteStopInfo>();

            try
            {
                WtSqlSelect oSelect = new WtSqlSelect();
                oSelect.AddFromTable("route_stop");
                oSelect.AddFromTable("location");
                oSelect.AddSelectColumn("route_id");
                oSelect.AddSelectColumn("route_stop.location_id");
                oSelect.AddSelectColumn("position");
                oSelect.AddSelectColumn("code");
                // Join condition matching each stop to its location row, so the location's code
                // column can be selected.
                oSelect.AddWhereCriteria("route_stop.location_id", "=", "location.location_id", false);
                oSelect.AddWhereCriteria("route_id", "=", nRouteId);
                oSelect.AddWhereCriteria("route_stop.company_id", "=", WtPpcUtility.UserLoggedOn.CompanyID);
                oSelect.SetOrderBy("position");

                WtSqlResults results = oSelect.ExecuteSql(WtPpcUtility.cnData);
                for (int i = 0; i < results.RowCount; i++)
                {
                    RouteStopInfo route = new RouteStopInfo();
                    route.RouteId = results.GetValueAsInt("route_id", i);
                    route.LocationId = results.GetValueAsInt("location_id", i);
                    route.Position = results.GetValueAsInt("position", i);
                    route.LocationName = results.GetValueAsString("code", i);
                    routeStop.Add(route);
                }
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "WtRouteRules.GetRouteStops(): " + e.ToString());
            }
            return routeStop;
        }

        /// <summary>
        /// Returns the distinct ids of available routes whose name contains the search term. A null
        /// term becomes empty, giving the pattern '%%', which matches every available route with a
        /// non-null name. On any exception the error is logged and an empty list is returned.
        /// </summary>
        public List<int> GetRouteIdList(string sSearchTerm)
        {
            try
            {
                List<int> routeList = new List<int>();
                WtSqlSelect oSelect = new WtSqlSelect();
                oSelect.AddFromTable("route");
                oSelect.AddSelectColumn("route_id");
                oSelect.AddWhereCriteria("record_status", "=", (int)eRecordStatus.Available);
                // Each apostrophe is doubled so the term stays inside the SQL string literal; for
                // example it's becomes '%it''s%'.
                oSelect.AddWhereCriteria("route_name Like '%" + (sSearchTerm ?? string.Empty).Replace("'", "''") + "%'");

                WtSqlResults results = oSelect.ExecuteSql(WtPpcUtility.cnData);
                for (int i = 0; i < results.RowCount; i++)
                {
                    routeList.Add(results.GetValueAsInt(0, i));
                }

                return routeList.Distinct().ToList();
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, ex.ToString());
            }

            return new List<int>();
        }
    }

    
    /// <summary>
    /// Data holder for one stop of a route, filled by GetRouteStops from route_stop and the joined
    /// location row.
    /// </summary>
    public class RouteStopInfo
    {
        public int RouteId { get; set; }
        public int LocationId { get; set; }
        public int Position { get; set; }
        public string LocationName { get; set; }

        /// <summary>
        /// Gives every field a value, so a new instance has zero ids and an empty, non-null
        /// LocationName.
        /// </summary>
        public RouteStopInfo()
        {
            this.RouteId = 0;
            this.LocationId = 0;
            this.Position = 0;
            this.LocationName = string.Empty;
        }
    }
}
