/*
 * Copies a Route into plain dictionaries of JsonObject wrappers so it can be serialized without
 * the Route type itself, then rebuilds an equivalent Route from them. The constructor walks the
 * defaults, constraints and data tokens, wrapping each value. Deserialize reverses this,
 * unwrapping each value into a fresh RouteValueDictionary and handing all three, with the URL
 * pattern and handler, to the Route constructor.
 */
using System;
using System.Collections.Generic;
using System.Web.Routing;

namespace Sparrow.VisualStudio.Debugger.RouteVisualizer
{
    [Serializable()]
    internal class MvcRouteTransporter : RouteTransporter
    {
        private string Url { get; set; }
        private Dictionary<string, JsonObject> Constraints { get; set; }
        private Dictionary<string, JsonObject> DataTokens { get; set; }
        private Dictionary<string, JsonObject> Defaults { get; set; }
        private JsonObject RouteHandler { get; set; }

        /// <summary>
        /// All three dictionaries are created before copying, so a null collection on the source
        /// route becomes an empty one here and Deserialize never meets a null.
        /// </summary>
        public MvcRouteTransporter(Route route)
        {
            Constraints = new Dictionary<string, JsonObject>();
            DataTokens = new Dictionary<string, JsonObject>();
            Defaults = new Dictionary<string, JsonObject>();

            Url = route.Url;

            if (route.Constraints != null)
            {
                foreach (var kvp in route.Constraints)
                {
                    Constraints.Add(kvp.Key, new JsonObject(kvp.Value));
                }
            }

            if (route.DataTokens != null)
            {
                foreach (var kvp in route.DataTokens)
                {
                    DataTokens.Add(kvp.Key, new JsonObject(kvp.Value));
                }
            }

            if (route.Defaults != null)
            {
                foreach (var kvp in route.Defaults)
                {
                    Defaults.Add(kvp.Key, new JsonObject(kvp.Value));
                }
            }

            // The handler is wrapped even when it is null.
            RouteHandler = new JsonObject(route.RouteHandler);
        }

        public override RouteBase Deserialize()
        {
            // Each section gets its own new RouteValueDictionary, so the rebuilt route shares no
            // collections with this object.
            RouteValueDictionary _Defaults = new RouteValueDictionary();

            foreach (var kvp in Defaults)
            {
                _Defaults.Add(kvp.Key, kvp.Value.Deserialize());
            }

            RouteValueDictionary _Constraints = new RouteValueDictionary();

            foreach (var kvp in Constraints)
            {
                _Constraints.Add(kvp.Key, kvp.Value.Deserialize());
            }

            RouteValueDictionary _DataTokens = new RouteValueDictionary();

            foreach (var kvp in DataTokens)
            {
                _DataTokens.Add(kvp.Key, kvp.Value.Deserialize());
            }

            // A value that is not an IRouteHandler becomes a null handler rather than an
            // exception.
            IRouteHandler _RouteHandler = RouteHandler.Deserialize() as IRouteHandler;

            // Argument order matters: the Route constructor takes defaults, then constraints, then
            // data tokens, then the handler.
            return new Route(Url, _Defaults, _Constraints, _DataTokens, _RouteHandler);
        }
    }
}
