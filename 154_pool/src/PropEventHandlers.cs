/*
 * Delegate signatures for notifications about pool, spa and air state, plus one internal callback
 * that returns properties as a string. Most carry the new value. The auxiliaries and heat-mode
 * list handlers take no arguments and only signal a change. Heat and auxiliary modes arrive as
 * lists of XML elements.
 */
namespace pool
{
    using System.Collections.Generic;
    using System.Xml.Linq;


    public delegate void AirTemperatureChangedHandler(int airTemperature);

    public delegate void AuxiliariesChangedHandler();

    public delegate void AuxModesChangedHandler(List<XElement> auxiliaryModes);

    public delegate void ButtonNamesChangedHandler(string buttonList);

    /// <summary>
    /// Internal, and the only delegate here with a return value: the caller pulls a string from the
    /// subscriber rather than pushing data to it.
    /// </summary>
    internal delegate string GetPropertiesEventHandler();

    /// <summary>
    /// Reports whether air is present.
    /// </summary>
    public delegate void HasAirChangedHandler(bool hasAir);

    public delegate void HasPoolChangedHandler(bool hasPool);

    public delegate void HasSpaChangedHandler(bool hasSpa);

    public delegate void MaxTemperatureChangedHandler(int temperature);

    public delegate void MinTemperatureChangedHandler(int temperature);

    public delegate void PoolHeatModeChangedHandler(List<XElement> poolHeaterMode);

    public delegate void PoolHeatModeListChangedHandler();

    public delegate void PoolModeChangedHandler(string poolMode);

    public delegate void PoolPumpModesChangedHandler(List<string> poolPumpModes);

    public delegate void PoolSetPointChangedHandler(int setPoint);

    public delegate void PoolTemperatureChangedHandler(int poolTemperature);

    /// <summary>
    /// Carries two values at once: whether the pump button is enabled and the text to show on it.
    /// </summary>
    public delegate void PumpButtonStateChangedHandler(bool buttonEnabled, string text);

    /// <summary>
    /// The scale arrives as a string, not as a TemperatureScaleUnits value.
    /// </summary>
    public delegate void ScaleChangedHandler(string Scale);

    public delegate void SpaHeatModeChangedHandler(List<XElement> spaHeaterMode);

    public delegate void SpaHeatModeListChangedHandler();

    public delegate void SpaModeChangedHandler(string spaMode);

    public delegate void SpaPumpModesChangedHandler(List<string> spaPumpModes);

    public delegate void SpaSetPointChangedHandler(int setPoint);

    public delegate void SpaTemperatureChangedHandler(int spaTemperature);
}
