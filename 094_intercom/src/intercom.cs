/*
 * Declares a parameterless delegate type whose handlers return a string.
 */
namespace intercom
{
   /// <summary>
   /// With no access modifier it is internal, usable only within this assembly.
   /// </summary>
   delegate string GetPropertiesEventHandler();
}
