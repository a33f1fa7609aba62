/*
 * Stands in for a live request with only the two path values that route matching reads, so routes
 * can be tried against a chosen path.
 */
using System;
using System.Web;

namespace Sparrow.VisualStudio.Debugger.RouteVisualizer
{
    [Serializable()]
    public class DebugHttpRequest : HttpRequestBase
    {
        private string _AppRelativeCurrentExecutionFilePath;
        private string _PathInfo;

        /// <summary>
        /// Both values are stored as given, with no null check.
        /// </summary>
        public DebugHttpRequest(string appRelativeCurrentExecutionFilePath, string pathInfo)
        {
            _AppRelativeCurrentExecutionFilePath = appRelativeCurrentExecutionFilePath;
            _PathInfo = pathInfo;
        }

        /// <summary>
        /// Every other HttpRequestBase member keeps its base behaviour, which throws
        /// NotImplementedException.
        /// </summary>
        public override string AppRelativeCurrentExecutionFilePath
        {
            get { return _AppRelativeCurrentExecutionFilePath; }
        }

        public override string PathInfo
        {
            get { return _PathInfo; }
        }
    }
}
