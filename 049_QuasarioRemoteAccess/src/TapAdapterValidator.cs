/*
 * Checks that the TAP network adapter is present and enabled before a remote connection is
 * attempted. If the adapter is missing, the user is told and the check fails. If it is disabled,
 * the user is asked whether to enable it, and a refusal or a failed Enable fails the check. Any
 * other status passes.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Network;

namespace Quasario.RemoteAccess
{
    public class TapAdapterValidator : IValidator
    {
        private readonly INetworkAdapter _adapter;
        private readonly IUserInteraction _userInteraction;
        private readonly ISystemInformation _systemInformation;

        /// <summary>
        /// A null argument falls back to the concrete adapter, message-box interaction or
        /// system-information class, so callers can pass substitutes in place of any of them.
        /// </summary>
        public TapAdapterValidator(INetworkAdapter adapter = null, IUserInteraction userInteraction = null, ISystemInformation systemInformation = null)
        {
            this._adapter = adapter ?? new Quasario.Client.Network.TapAdapter();
            this._userInteraction = userInteraction ?? new MessageBoxInteraction();
            this._systemInformation = systemInformation ?? new Quasario.Client.C4SystemInformation();
        }

        public bool IsValid(IWin32Window owner)
        {
            // Allow user interaction dialogs to display modally to parent Form
            this._userInteraction.Owner = owner;

            if (!this._adapter.IsFound)
            {
                string updateText = string.Format("Please reinstall {0} {1} to correct this error", this._systemInformation.ApplicationName, this._systemInformation.ApplicationVersion);
                string informationText = "The " + this._systemInformation.DefaultTAPAdapterName + " is missing. " + updateText;
                this._userInteraction.Tell(string.Format("Unable to establish a remote connection. {0}", informationText), "Network Interface Failure");
                return false;
            }

            // Only the Disabled status leads to the prompt. Every other connection status is
            // treated as usable at once.
            if (this._adapter.ConnectionStatus != NetworkConnectionStatus.Disabled)
            {
                return true;
            }

            // The adapter's own name is shown when known, otherwise the default TAP adapter name.
            // Declining leaves the adapter untouched and returns false.
            if (!this._userInteraction.Ask(string.Format("Unable to establish a remote connection. The {0} is disabled. Would you like us to enable the adapter and proceed?", this._adapter.Name ?? this._systemInformation.DefaultTAPAdapterName), "Network Interface Failure"))
            {
                return false;
            }

            // A false result from Enable is reported to the user with the default adapter name.
            if (!this._adapter.Enable())
            {
                this._userInteraction.Tell(string.Format("Unable to establish a remote connection. {0}", "Failed to enable " + this._systemInformation.DefaultTAPAdapterName + "."), "Network Interface Failure");
                return false;
            }

            return true;
        }
    }
}
