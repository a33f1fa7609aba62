/*
 * Bundles the carried routes with the request path values to test them against, as one
 * serializable object.
 */
using System;
using System.Collections.Generic;
using System.Web.Routing;

namespace Sparrow.VisualStudio.Debugger.RouteVisualizer
{
    [Serializable()]
    public class RouteTransporterCollection
    {
        public RouteTransporterCollection()
        {
            Transporters = new List<RouteTransporter>();
        }

        public List<RouteTransporter> Transporters { get; set; }

        /// <summary>
        /// Routes are rebuilt lazily, one per enumeration step in list order, so enumerating twice
        /// rebuilds each route twice.
        /// </summary>
        public IEnumerable<RouteBase> Routes()
        {
            foreach (var transporter in Transporters)
            {
                yield return transporter.Deserialize();
            }
        }

        public string AppRelativeCurrentExecutionFilePath { get; set; }

        public string PathInfo { get; set; }
    }
}
