/*
 * Base for objects that carry a route in serializable form and rebuild it through Deserialize.
 */
using System;
using System.Web.Routing;
using System.Web.Script.Serialization;

namespace Sparrow.VisualStudio.Debugger.RouteVisualizer
{
    [Serializable()]
    public abstract class RouteTransporter
    {
        public abstract RouteBase Deserialize();
    }
}
