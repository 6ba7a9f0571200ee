/*
 * Extends the Z-Wave agent with DSK handling: an identify event that also carries the DSK, a DSK
 * status event, and a call that sends a DSK to the device.
 */
namespace Quasario.Designer.Interfaces
{
    public interface IZWave2Agent : IZWaveAgent
    {
        event ZWaveIdentifyChanged2Handler ZWaveIdentifyChanged2;
        event ZWaveDskStatusChangedHandler ZWaveDskStatusChanged;

        void SendDskToDevice(string dsk);
    }

    /// <summary>
    /// Takes the same arguments as ZWaveIdentifyChangedHandler plus a trailing dsk string.
    /// </summary>
    public delegate void ZWaveIdentifyChanged2Handler(int seconds, bool identifyEnabled, string result, string address, string dsk);
}
