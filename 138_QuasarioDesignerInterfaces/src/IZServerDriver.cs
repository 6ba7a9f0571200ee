/*
 * Extends IDriver with a ZServer's enabled state, channel, status, version and online flags, and a
 * restart call. It also adds enabling and disabling Zap with a coordinator role, and events that
 * report ZServer and Zap status changes as strings.
 */
using System.Windows.Forms;

namespace Quasario.Designer.Interfaces
{
	public delegate void ZServerStatusChangedHandler(string status);

    public delegate void ZapStatusChangedHandler(string status);

    public interface IZServerDriver : IDriver
	{
		event ZServerStatusChangedHandler ZServerStatusChanged;
        event ZapStatusChangedHandler ZapStatusChanged;

		bool ZServerEnabled { get; set; }

		int ZServerChannel { get; set; }	  

		void RestartZServer2();

		string ZServerUserState { get; }

		string ZServerStatus { get; }

		int ZServerVersion { get; }

        bool ZapEnabled { get; }

        bool ZapIsCoordinator { get; }

        int ZServerId { get; }

        /// <summary>
        /// ZapEnabled and ZapIsCoordinator are read-only, so through this interface they change
        /// only by EnableZap, which takes the ZServer's device id and whether this driver
        /// coordinates, and by DisableZap.
        /// </summary>
        void EnableZap(int zServerDeviceId, bool isCoordinator);

        void DisableZap();

		bool IsZServerOnline { get; }

		bool IsOnline { get; }
	}
}
