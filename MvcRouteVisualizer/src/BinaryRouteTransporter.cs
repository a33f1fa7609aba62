/*
 * Carries any route across the debugger boundary by binary-serializing it into an in-memory stream
 * when constructed and reading it back on demand, so the route's runtime type must be binary
 * serializable.
 */
using System;
using System.Web.Routing;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace Sparrow.VisualStudio.Debugger.RouteVisualizer
{
    [Serializable()]
    public class BinaryRouteTransporter : RouteTransporter
    {
        public Stream Stream { get; set; }

        public BinaryRouteTransporter(RouteBase route)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            Stream = new MemoryStream();
            formatter.Serialize(Stream, route);
            // Rewinds so Deserialize starts at the first byte; Deserialize itself does not rewind.
            Stream.Position = 0;
        }

        public override RouteBase Deserialize()
        {
            BinaryFormatter formatter = new BinaryFormatter();

            // The as cast yields null rather than throwing when the payload is not a RouteBase.
            return formatter.Deserialize(Stream) as RouteBase;
        }
    }
}
