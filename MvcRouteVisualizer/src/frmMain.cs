/*
 * Lists each route of RouteCollection as a grid row: a Route shows its pattern, formatted
 * defaults, constraints, data tokens and handler type, and any other RouteBase shows only its type
 * name. Callers add to RouteCollection and may set RequestContext before the form loads, since
 * OnLoad reads both once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Routing;
using System.Windows.Forms;

namespace Sparrow.VisualStudio.Debugger.RouteVisualizer
{
    public class frmMain : Form
    {
        private readonly Label lblRequest = new Label();
        private readonly DataGridView grdRoutes = new DataGridView();

        public RouteCollection RouteCollection { get; private set; }

        public HttpContextBase RequestContext { get; set; }

        public frmMain()
        {
            RouteCollection = new RouteCollection();

            Text = "Route Visualizer";
            Width = 1000;
            Height = 400;
            lblRequest.Dock = DockStyle.Top;
            grdRoutes.Dock = DockStyle.Fill;
            grdRoutes.ReadOnly = true;
            grdRoutes.AllowUserToAddRows = false;
            Controls.Add(grdRoutes);
            // Added last, the label is docked first and takes the top, so the grid fills only the
            // space left below it.
            Controls.Add(lblRequest);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (RequestContext != null)
            {
                // For example, ~/products/7 with empty path info shows "Request: ~/products/7".
                lblRequest.Text = "Request: " + RequestContext.Request.AppRelativeCurrentExecutionFilePath + RequestContext.Request.PathInfo;
            }

            List<RouteRow> rows = new List<RouteRow>();
            foreach (RouteBase routeBase in RouteCollection)
            {
                Route route = routeBase as Route;
                RouteRow row = new RouteRow();
                if (route == null)
                {
                    row.Url = routeBase.GetType().FullName;
                }
                else
                {
                    row.Url = route.Url;
                    row.Defaults = Format(route.Defaults);
                    row.Constraints = Format(route.Constraints);
                    row.DataTokens = Format(route.DataTokens);
                    row.RouteHandler = route.RouteHandler != null ? route.RouteHandler.GetType().FullName : null;
                }
                if (RequestContext != null)
                {
                    // Every route is asked, not just those up to the first match, and a route that
                    // does not match gives null.
                    row.RouteData = routeBase.GetRouteData(RequestContext);
                }
                rows.Add(row);
            }
            grdRoutes.DataSource = rows;
            grdRoutes.AutoResizeColumns();
        }

        /// <summary>
        /// Null gives an empty cell; {controller = Home, action = Index} gives "controller = Home,
        /// action = Index".
        /// </summary>
        private static string Format(RouteValueDictionary values)
        {
            return values == null ? null : string.Join(", ", values.Select(kvp => kvp.Key + " = " + kvp.Value));
        }
    }
}
