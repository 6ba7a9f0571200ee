/*
 * Declares delegate types for driver output-text changes, custom commands from a driver, and
 * custom-select replies.
 */
namespace lua_gen
{
    using Quasario.Common.Driver;

    public delegate void LuaOutputTextChangedHandler(string newText);
    public delegate void LuaCustomDataFromDriverHandler(DriverCommand command);
    public delegate void LuaCustomSelectDataHandler(string seq, string error, System.Xml.XmlDocument data);
}
