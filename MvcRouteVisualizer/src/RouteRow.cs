/*
 * Holds one route's values as text, together with the route data produced when that route is
 * matched.
 */
using System.Web.Routing;

namespace Sparrow.VisualStudio.Debugger.RouteVisualizer
{
    public class RouteRow
    {
        /// <summary>
        /// Derived, not stored: a row counts as matched exactly when RouteData holds a non-null
        /// value.
        /// </summary>
        public bool Matched
        {
            get { return RouteData != null; }
        }
         
        public string Url { get; set; }
        public string Defaults { get; set; }
        public string DataTokens { get; set; }
        public string Constraints { get; set; }
        public string RouteHandler { get; set; }

        public RouteData RouteData { get; set; }
    }
}
