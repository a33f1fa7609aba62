/*
 * Supplies an HttpContextBase whose only overridden member, Request, returns the request given to
 * the constructor.
 */
using System;
using System.Web;

namespace Sparrow.VisualStudio.Debugger.RouteVisualizer
{
  [Serializable]
  public class DebugHttpContext : HttpContextBase
  {
    HttpRequestBase _Request = null;

    public DebugHttpContext(DebugHttpRequest request)
    {
      _Request = request;
    }

    public override HttpRequestBase Request
    {
      get
      {
        return _Request;
      }
    }
  }
}
