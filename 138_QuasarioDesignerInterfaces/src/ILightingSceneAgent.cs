/*
 * Looks up a lighting scene's name by its integer scene id.
 */
namespace Quasario.Designer.Interfaces
{
   public interface ILightingSceneAgent
   {
      string SceneName(int sceneID);
   }
}
