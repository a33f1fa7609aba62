/*
 * Checks the route visualizer in two ways. One test opens it through TestShowVisualizer and reads
 * the grid's rows before closing it. The others run Serializer.GetData as the debugger host would
 * and deserialize the result, to see which transporter each route gets and whether the rebuilt
 * routes still match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using System.Web.Routing;
using System.Windows.Forms;
using Sparrow.VisualStudio.Debugger.RouteVisualizer;
using Xunit;

namespace Sparrow.Tests
{
    public class PlainRoute : RouteBase
    {
        public string Path { get; set; }

        public override RouteData GetRouteData(HttpContextBase httpContext)
        {
            // Exact, case-sensitive comparison: a Path of "~/json" matches a request for ~/json
            // but not ~/json/x.
            return httpContext.Request.AppRelativeCurrentExecutionFilePath == Path ? new RouteData(this, null) : null;
        }

        public override VirtualPathData GetVirtualPath(RequestContext requestContext, RouteValueDictionary values)
        {
            return null;
        }
    }

    public class PathRoute : PlainRoute
    {
        // No parameterless constructor, so its JSON form cannot be rebuilt.
        public PathRoute(string path)
        {
            Path = path;
        }
    }

    [Serializable]
    public class SerializableRoute : PlainRoute, ISerializable
    {
        public SerializableRoute()
        {
        }

        protected SerializableRoute(SerializationInfo info, StreamingContext context)
        {
            Path = info.GetString("Path");
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Path", Path);
        }
    }

    public class VisualizerTests
    {
        [Fact]
        public void TestShowVisualizerListsTheRoutesInOrderAndMarksTheMatchedOne()
        {
            RouteCollection routes = new RouteCollection();
            routes.Add(new Route("products/{id}", null));
            routes.Add(new Route("{controller}/{action}", new RouteValueDictionary(new { controller = "Home", action = "Index" }), null));
            // The assertions expect only the two Route rows, so this route is expected to be left
            // out of the grid.
            routes.Add(new PathRoute("~/"));
            List<RouteRow> rows = null;
            // The test relies on TestShowVisualizer not returning until the form closes; this
            // timer ticks on that message loop, takes the grid's rows and closes the form.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                // ToList copies OpenForms first, because closing a form removes it from the
                // collection being enumerated.
                foreach (frmMain form in Application.OpenForms.OfType<frmMain>().ToList())
                {
                    rows = (List<RouteRow>)form.Controls.OfType<DataGridView>().Single().DataSource;
                    form.Close();
                }
            };
            timer.Start();

            Visualizer.TestShowVisualizer(routes);
            timer.Stop();

            Assert.Equal(new[] { "products/{id}", "{controller}/{action}" }, rows.Select(row => row.Url));
            // {controller}/{action} has defaults for both segments, so it can match a bare ~/,
            // while products/{id} needs a products segment and an id.
            Assert.Equal(new[] { false, true }, rows.Select(row => row.Matched));
            Assert.Equal("controller = Home, action = Index", rows[1].Defaults);
        }

        [Fact]
        public void GetDataCarriesEachKindOfRouteSoThatItStillMatches()
        {
            RouteCollection routes = new RouteCollection();
            routes.Add(new Route("products/{id}", null, new RouteValueDictionary(new { id = @"\d+" }), null));
            routes.Add(new SerializableRoute { Path = "~/binary" });
            routes.Add(new PlainRoute { Path = "~/json" });

            RouteTransporterCollection transporters = Pack(routes);

            Assert.Equal(new[] { "MvcRouteTransporter", "BinaryRouteTransporter", "JsonRouteTransporter" },
                transporters.Transporters.Select(transporter => transporter.GetType().Name));
            string[] paths = { "~/products/7", "~/products/x", "~/binary", "~/json" };
            // Each rebuilt route is mapped to the one path it matches; ~/products/x stays
            // unmatched, showing the digits constraint survived. Single throws if a route matches
            // no path or several.
            Assert.Equal(new[] { "~/products/7", "~/binary", "~/json" },
                transporters.Routes().Select(route => paths.Single(path => route.GetRouteData(new DebugHttpContext(new DebugHttpRequest(path, ""))) != null)));
        }

        [Fact]
        public void GetDataFallsBackToRouteTableRoutesForAnotherTarget()
        {
            // RouteTable.Routes is static and shared across the process, so it is emptied to hold
            // just this route.
            RouteTable.Routes.Clear();
            RouteTable.Routes.Add(new Route("global/{id}", null));

            RouteTransporterCollection transporters = Pack("not a route collection");

            Assert.Equal("global/{id}", ((Route)transporters.Routes().Single()).Url);
            Assert.Equal("~/", transporters.AppRelativeCurrentExecutionFilePath);
        }

        private static RouteTransporterCollection Pack(object target)
        {
            MemoryStream stream = new MemoryStream();
            new Serializer().GetData(target, stream);
            // Rewound so that Deserialize reads from the start of what GetData wrote.
            stream.Position = 0;
            return (RouteTransporterCollection)new BinaryFormatter().Deserialize(stream);
        }
    }
}
