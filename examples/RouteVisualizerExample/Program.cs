/*
 * Builds three routes and opens them in the visualizer without a debugger: an .axd ignore route, a
 * products route with defaults, a digits-only id constraint and an area data token, and a default
 * controller route.
 */
using System.Web.Routing;
using Sparrow.VisualStudio.Debugger.RouteVisualizer;

namespace RouteVisualizerExample
{
    class Program
    {
        static void Main()
        {
            RouteCollection routes = new RouteCollection();
            routes.Add(new Route("{resource}.axd/{*pathInfo}", new StopRoutingHandler()));
            routes.Add(new Route("products/{id}", new RouteValueDictionary(new { controller = "Products", action = "Details" }),
                new RouteValueDictionary(new { id = @"\d+" }), new RouteValueDictionary(new { area = "Shop" }), null));
            routes.Add(new Route("{controller}/{action}/{id}", new RouteValueDictionary(new { controller = "Home", action = "Index", id = "" }), null));

            Visualizer.TestShowVisualizer(routes);
        }
    }
}
