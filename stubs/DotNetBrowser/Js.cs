// Stand-in for DotNetBrowser: a Chromium browser engine; these are its script object types, which the stand-in never hands out because it runs no script.
namespace DotNetBrowser.Js
{
    public interface IJsObjectPropertyCollection
    {
        object this[string name] { get; set; }
    }

    public interface IJsObject
    {
        IJsObjectPropertyCollection Properties { get; }
    }
}
