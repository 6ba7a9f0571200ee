/*
 * Adds a project refresh event and a configuration message event that carries security status.
 * IZWaveAgent is also inherited through IZWave2Agent, so naming it again adds no members.
 */
namespace Quasario.Designer.Interfaces
{
    public delegate void ZWave2ProjectRefreshHandler();
    /// <summary>
    /// Matches ZWaveConfigurationMessageHandler with security_status inserted before uuid.
    /// </summary>
    public delegate void ZWave2ConfigurationMessageHandler(string result, string operation, string security_status, string uuid);

    public interface IZWave2AgentProjectExtension : IZWave2Agent, IZWaveAgent
    {
        event ZWave2ConfigurationMessageHandler ZWave2ConfigurationMessageEvent;
        event ZWave2ProjectRefreshHandler ZWave2ProjectRefreshEvent;
    }
}
