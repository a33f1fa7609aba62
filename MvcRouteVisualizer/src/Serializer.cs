/*
 * Captures a route collection for the debugger visualizer. Each route is wrapped in a transporter
 * chosen by how it can be serialized. The current request's path details are recorded alongside,
 * and the whole collection is binary-serialized into the outgoing stream.
 */
using System.IO;
using System.Web;
using System.Web.Routing;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.VisualStudio.DebuggerVisualizers;

namespace Sparrow.VisualStudio.Debugger.RouteVisualizer
{
    public class Serializer : VisualizerObjectSource
    {
      public override void GetData(object target, Stream outgoingData)
      {
        // Falls back to the application's global route table when the target is null or not a
        // RouteCollection.
        var routeCollection = RouteTable.Routes;

        if (target != null && target is RouteCollection)
        {
            routeCollection = target as RouteCollection;
        }

        RouteTransporterCollection transporters = new RouteTransporterCollection();

        foreach (var route in routeCollection)
        {
            // Route instances get their own transporter, other serializable routes are
            // binary-formatted, and the rest go through JSON.
            if (route is Route)
            {
              transporters.Transporters.Add(new MvcRouteTransporter(route as Route));
            }
            else if (route.GetType().IsSerializable)
            {
              transporters.Transporters.Add(new BinaryRouteTransporter(route));
            }
            else
            {
              transporters.Transporters.Add(new JsonRouteTransporter(route));
            }
        }

        // The request paths are stored so the visualizer can match routes against them.
        if (HttpContext.Current != null)
        {
          var request = HttpContext.Current.Request;
          transporters.AppRelativeCurrentExecutionFilePath = request.AppRelativeCurrentExecutionFilePath;
          transporters.PathInfo = request.PathInfo;
        }
        else
        {
          // With no live request, the path defaults to the application root and the path info to
          // empty.
          transporters.AppRelativeCurrentExecutionFilePath = "~/";
          transporters.PathInfo = "";
        }

        BinaryFormatter binaryFormatter = new BinaryFormatter();
        binaryFormatter.Serialize(outgoingData, transporters);
      }
    }
}
