/*
 * Carries an object as its runtime type plus JavaScriptSerializer JSON text and rebuilds it on
 * demand. When rebuilding fails, Deserialize falls back to the raw JSON text, or to the type name
 * if that text is blank.
 */
using System;
using System.Web.Script.Serialization;

namespace Sparrow.VisualStudio.Debugger.RouteVisualizer
{
  [Serializable]
  public class JsonObject
  {
    public Type Type { get; set; }
    public string JsonContent { get; set; }

    public JsonObject(object obj)
    {
      // A null object leaves both properties null, so Deserialize then returns null.
      if (obj != null)
      {
        var serializer = new JavaScriptSerializer();
        Type = obj.GetType();
        JsonContent = serializer.Serialize(obj);
      }
    }

    public virtual object Deserialize()
    {
      if (Type != null)
      {
        try
        {
          var serializer = new JavaScriptSerializer();

          return serializer.Deserialize(JsonContent, Type);
        }
        catch 
        {
          // Any deserialization failure is swallowed, so callers may receive a string instead of
          // an instance of Type.
          if (!string.IsNullOrWhiteSpace(JsonContent)) return JsonContent;
          return Type.ToString();
        }
      }
      else
      {
        if (!string.IsNullOrWhiteSpace(JsonContent)) return JsonContent;
        return null;
      }
    }
  }
}
