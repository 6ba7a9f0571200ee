/*
 * Describes a controller as an IDriver that also reports its IR and IR capture support, video,
 * audio output count, ZServer2 and Zap support, media storage, disabled state and migration
 * ability.
 */
namespace Quasario.Designer.Interfaces
{
    public interface IController : IDriver
    {
        bool SupportsIr { get; }
        bool SupportsIrCapture { get; }
        bool SupportsVideo { get; }
        int AudioOutputCount { get; }
        bool SupportsZServer2 { get; }
        bool SupportsZap { get; }
        bool HasMediaStorage { get; }

        bool IsControllerDisabled { get; }

        bool CanMigrate { get; }
    }
}
