using Quasario.Broker;
using Newtonsoft.Json;
using System;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Windows.Forms;

#pragma warning disable 1591


namespace Quasario.Common.Driver.Controller
{
    /// <summary>
    /// Unknown is zero, so a default or never-set field reads as Unknown rather than Running.
    /// </summary>
    public enum DirectorState
    {
        Unknown = 0,
        Running = 1,
        NotRunning = 2,
    }

    public enum AudioOutputSource
    {
        Disabled = 0,
        AnalogInput = 1,
        DigitalInput = 2,

        // Names the controller parts use for these sources.
        NoSelection = Disabled,
        LiveAudioInput1 = AnalogInput,
        LiveAudioInput2 = DigitalInput,
    }

    /// <summary>
    /// Values are powers of two so they can be combined, though the type has no Flags attribute.
    /// </summary>
    public enum AudioInputFlags
    {
        None = 0,
        HasInputGainControl = 1,

        // Names and flags the controller parts use. The amplifier's analog input (the one with
        // gain control) is flagged NO_VOLUME_LOCK, and its conditionals page offers the inputs
        // flagged FAV_DIN_INPUT for the input gain condition.
        DEFAULT = None,
        NO_VOLUME_LOCK = HasInputGainControl,
        FAV_DIN_INPUT = HasInputGainControl,
        HasGeneralAudioProperties = 2,
        OneToOne = 4,
        SupportedOutputTypesEnumerated = 8,
        Stereo = 16,
        Input_IsDigital = 32,
        eAIF_should_be_bound = 64,
        eAIF_does_not_bind = 128,
    };

    /// <summary>
    /// DisableBalance, DisableEQ and DisableLoudness are 1, 2 and 4 so one value can hold any mix,
    /// e.g. 3 disables both balance and EQ.
    /// </summary>
    public enum AudioOutputFlags
    {
        None = 0,
        DisableBalance = 1,
        DisableEQ = 2,
        DisableLoudness = 4,

        // Flags the controller parts give their outputs.
        Digital = 8,
        DIGITAL_AUDIO_OUT = Digital,
        DoesStreaming = 16,
        Output_Stereo = 32,
        STEREO_OUT = Output_Stereo,
        Output_IsSPDIFCompatible = 64,
        Output_SupportsAudioMute = 128,
        ANALOG_AUDIO_OUT = 256,
    };

    public enum  AudioOutputModes
    {
        bypass = 0,
        toneControl = 1,
        eq = 2,
        testTone = 3,
        dspBypass = 4,
        eqMono = 5,
    };

    /// <summary>
    /// NOT_SET is zero so an unconfigured port is distinguishable from an explicit choice.
    /// </summary>
    public enum SerialCrossOverState
    {
        NOT_SET = 0,

        STRAIGHT_THROUGH,
        NULL_MODEM
    }

    public enum VideoModes
    {
        //Can not detect SD or HD
        None = 0,

        SD_NTSC,
        SD_PAL,
        HD_720p
    }

    public delegate void TrackBarScrollDelegate(object sender, EventArgs e);
    public delegate void EventHandlerDisplayUpdate();
    public delegate void EventHandlerProperties();
    public delegate void UpdateEqSettingsDelegate();
    public delegate void OnPaintOverDelegate(PaintEventArgs e);
}
