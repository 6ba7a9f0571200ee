/*
 * Contract for a controllable camera: descriptive and capability properties, pan, tilt and zoom
 * movement commands, presets and a home position, and starting or stopping image output by mode
 * and resolution.
 */
namespace camera
{
    public interface ICamera
    {
        string Name { get; set; }

        string Address { get; set; }

        string Manufacturer { get; set; }

        string Model { get; set; }

        CameraStatus Status { get; set; }

        /// <summary>
        /// Each Has flag is a settable property, so it reports a capability without calling the
        /// matching command.
        /// </summary>
        bool HasPan { get; set; }

        bool HasPanScan { get; set; }

        bool HasTilt { get; set; }

        bool HasTiltScan { get; set; }

        bool HasZoom { get; set; }

        bool HasHome { get; set; }

        uint ImageModes { get; set; }

        int NumberPresets { get; set; }

        void PanLeft();

        void PanRight();

        void PanScan();

        void TiltUp();

        void TiltDown();

        void TiltScan();

        void ZoomIn();

        void ZoomOut();

        void Preset(int preset);

        void Home();

        void MoveTo(int width, int height, int x, int y);

        /// <summary>
        /// Starting takes both a mode and a resolution, while stopping needs only the mode.
        /// </summary>
        void StartImage(ImageMode mode, ImageResolution resolution);

        void StopImage(ImageMode mode);
    }
}
