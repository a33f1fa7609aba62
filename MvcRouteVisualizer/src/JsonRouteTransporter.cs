/*
 * Wraps a route in a JsonObject; Serializer uses it for routes that are neither Route instances
 * nor serializable.
 */
using System;
using System.Web.Routing;
using System.Web.Script.Serialization;

namespace Sparrow.VisualStudio.Debugger.RouteVisualizer
{
  [Serializable]
  class JsonRouteTransporter : RouteTransporter
  {
    public JsonObject JsonObject { get; set; }

    public JsonRouteTransporter(RouteBase route)
    {
      JsonObject = new JsonObject(route);
    }

    public override RouteBase Deserialize()
    {
      // Yields null when JsonObject fell back to a string, because the as-cast fails.
      return JsonObject.Deserialize() as RouteBase;
    }
  }
}
