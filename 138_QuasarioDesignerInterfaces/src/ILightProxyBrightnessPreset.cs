// A light's brightness preset as the scene agent (137 jalsalia) and the light proxy pages
// (044 lightv2) read it, beside ILightProxyColorPreset.
namespace Quasario.Designer.Interfaces
{
   public interface ILightProxyBrightnessPreset
   {
      string Name { get; }
      uint ID { get; }
      bool BrightnessSetable { get; }
      decimal Brightness { get; }
      int ButtonLinkBindingId { get; }
      System.Drawing.Color ActiveColor { get; }
      System.Drawing.Color InactiveColor { get; }
   }
}
