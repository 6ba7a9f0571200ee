// One controller's row in the properties page's distributed audio grid (Name, Room, Type and the
// Enabled check box).
using Quasario.Client;

namespace fenvotor
{
    public delegate void DistributedAudioRowChangedHandler(DistributedAudioDataGridRow row);

    public class DistributedAudioDataGridRow
    {
        private bool m_enabled;

        public DistributedAudioDataGridRow(int deviceId)
        {
            DeviceId = deviceId;
            Device device = C4System.Instance.ItemManager.DeviceFromID(deviceId);
            // A controller the project holds takes part in distributed audio.
            SupportsDistributedAudio = device != null;
            if (device != null)
            {
                Name = device.Name;
                Room = device.Parent != null ? device.Parent.Name : "";
                Type = device.Model;
            }
        }

        /// <summary>
        /// Raised when the grid changes Enabled.
        /// </summary>
        public event DistributedAudioRowChangedHandler Changed;

        public int DeviceId { get; private set; }

        public bool SupportsDistributedAudio { get; private set; }

        public string Name { get; private set; }

        public string Room { get; private set; }

        public string Type { get; private set; }

        public bool Enabled
        {
            get { return m_enabled; }
            set
            {
                bool changed = m_enabled != value;
                m_enabled = value;
                if (changed && Changed != null)
                    Changed(this);
            }
        }
    }
}
