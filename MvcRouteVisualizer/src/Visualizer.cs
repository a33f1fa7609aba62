/*
 * Registers a debugger visualizer for RouteCollection and, inside the debugger, turns the received
 * payload back into routes and a fake request for a dialog. The payload is binary-deserialized
 * into a RouteTransporterCollection. Each carried route is then rebuilt and added to the dialog's
 * collection, and the two path values become the request the dialog works with.
 */
using System.IO;
using System.Web.Routing;
using System.Windows.Forms;
using System.Web;
using Microsoft.VisualStudio.DebuggerVisualizers;
using System.Runtime.Serialization.Formatters.Binary;

[assembly: System.Diagnostics.DebuggerVisualizer(typeof(Sparrow.VisualStudio.Debugger.RouteVisualizer.Visualizer), typeof(Sparrow.VisualStudio.Debugger.RouteVisualizer.Serializer), Target = typeof(RouteCollection), Description = "Route Visualizer")]

namespace Sparrow.VisualStudio.Debugger.RouteVisualizer
{
    public class Visualizer : DialogDebuggerVisualizer
    {
        /// <summary>
        /// An empty payload, or one that is not a RouteTransporterCollection, still opens the
        /// dialog, just with no routes and no request context set.
        /// </summary>
        protected override void Show(IDialogVisualizerService windowService, IVisualizerObjectProvider objectProvider)
        {
            frmMain f = new frmMain();

            Stream objectReceiverStream = objectProvider.GetData();
            if (objectReceiverStream.Length > 0)
            {
                BinaryFormatter formatter = new BinaryFormatter();

                RouteTransporterCollection _Transporters = formatter.Deserialize(objectReceiverStream) as RouteTransporterCollection;
                if (_Transporters != null)
                {
                    // Routes are added in transported order, which keeps the table's matching
                    // order. A route that could not be rebuilt comes back null and is left out.
                    foreach (RouteBase route in _Transporters.Routes())
                        if (route != null)
                            f.RouteCollection.Add(route);

                    // Its request carries only the two path values sent alongside the routes,
                    // which is all that route matching reads.
                    f.RequestContext = new DebugHttpContext(new DebugHttpRequest(_Transporters.AppRelativeCurrentExecutionFilePath, _Transporters.PathInfo));
                }
            }
            f.ShowDialog();
        }

        /// <summary>
        /// Opens the visualizer outside a debug session, using the same Serializer as the assembly
        /// attribute so the payload goes through the same path.
        /// </summary>
        public static void TestShowVisualizer(object objectToVisualize)
        {
            VisualizerDevelopmentHost visualizerHost = new VisualizerDevelopmentHost(objectToVisualize, typeof(Visualizer), typeof(Serializer));
            visualizerHost.ShowVisualizer();
        }
    }
}
