/*
 * Immutable Tag for a CommandsControl row, pairing a scene id with its ON or OFF action and the
 * row text.
 */
namespace obvevel
{
  public class LightSceneInfo
  {
    public enum SceneAction { ON, OFF };
    internal readonly int       m_sceneId;
    internal readonly SceneAction m_action;
    internal readonly string    m_text;

    internal LightSceneInfo(int sceneId, SceneAction action, string text)
    {
      m_sceneId = sceneId;
      m_action  = action;
      m_text    = text;
    }
  }
}
