/*
 * Holds the single process-wide remote connection and the method currently in use for it. Each
 * connect flow shows an account dialog, then a StatusForm built from that account and the current
 * method, and on OK stores the form's ConnectedMethod in ActiveMethod. Disconnect tears that
 * method down and clears ActiveMethod, which also feeds the telemetry name and AccountName. The
 * constructor hooks C4System so that remote disconnect requests and telemetry lookups go through
 * this instance.
 */
using System;
using System.IO;
using Quasario.Designer.Interfaces;
using Quasario.Client;
using System.Windows.Forms;
using System.Threading.Tasks;

using System.Reflection;
using Quasario.Client.Logger;

namespace Quasario.RemoteAccess
{
	public class RemoteAccess
	{
		/// <summary>
		/// The logger is keyed by the declaring type, found through reflection rather than a
		/// hard-coded type.
		/// </summary>
		private static readonly IConfiguredLogger _log = LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );

		public static readonly RemoteAccess Instance = new RemoteAccess();

		private readonly Lazy<string> _accountsPath;

		private RemoteAccess()
		{
			// The lambda reads ActiveMethod each time it is called, so it reports "<Not Set>"
			// whenever no method is stored.
			C4System.Instance.GetRemoteMethodName = () => ActiveMethod?.TelemetryName ?? "<Not Set>";
			// The path is built on first use only, and the "Quasario" folder under the application
			// path is created then if it is absent.
			this._accountsPath = new Lazy<string>( () =>
			{
				var accountsPath = Path.Combine( FileManager.GetApplicationPath(), "Quasario" );
				if( !Directory.Exists( accountsPath ) )
				{
					Directory.CreateDirectory( accountsPath );
				}

				return Path.Combine( accountsPath, "vpnaccounts.xml" );
			} );

			// Disconnect runs on a thread-pool task, so the code raising the request does not wait
			// for the teardown.
			C4System.Instance.RemoteDisconnectRequested += () => Task.Run( () => this.Disconnect() );
		}

		/// <summary>
		/// Name of connected account, if any.
		/// </summary>
		public string AccountName => ActiveMethod?.Account?.Name;

		/// <summary>
		/// Active connection method, if any.
		/// </summary>
		public IRemoteMethod ActiveMethod { get; private set; }

		public bool ConnectV2( Form callingForm )
		{
			Account account;
			using( var accounts = new UIv2.RemoteAccountsForm() )
			{
				accounts.StartPosition = FormStartPosition.CenterParent;
				if( accounts.ShowDialog( callingForm ) == DialogResult.Cancel )
				{
					return false;
				}

				// The customer's override password is encrypted before it is stored in the
				// Account.
				account = new Account { Name = accounts.Customer.Name, User = accounts.Customer.OverrideAccountUserName, Password = Crypto.Encrypt( accounts.Customer.OverrideAccountPassword ), UUID = accounts.Customer.ControllerCommonName };
			}

			bool rtn = false;

			try
			{
				using( var status = new StatusForm( account, this.ActiveMethod ) )
				{
					if( status.ShowDialog() == DialogResult.OK )
					{
						this.ActiveMethod = status.ConnectedMethod;
						// Success needs both a non-null method and Connected status. A method
						// returned with another status is still stored, but the call reports
						// false.
						rtn = this.ActiveMethod != null && this.ActiveMethod.CurrentStatus == RemoteStatus.Connected;
					}
				}
			}
			catch( Exception ex )
			{
				_log.ErrorFormat( "Error connecting to remote system(Account='{0}'); {1}", account.Name, ex );
				rtn = false;
			}

			return rtn;
		}

		public bool Connect( Form callingForm )
		{
			var accounts = new AccountForm();
			accounts.AccountList = AccountList.Load( this._accountsPath.Value );
			using( accounts )
			{
				var status = accounts.ShowDialog();
				// The list is saved before the Cancel check, so edits made in the dialog persist
				// even when the user cancels.
				AccountList.Save( accounts.AccountList, this._accountsPath.Value );
				if( status == DialogResult.Cancel )
					return false;

				var account = accounts.Account;
				var rtn = false;

				try
				{
					using( var sform = new StatusForm( account, this.ActiveMethod ) )
					{
						if( sform.ShowDialog() == DialogResult.OK )
						{
							this.ActiveMethod = sform.ConnectedMethod;
							rtn = this.ActiveMethod != null && this.ActiveMethod.CurrentStatus == RemoteStatus.Connected;
						}
					}
				}
				catch( Exception ex )
				{
					_log.ErrorFormat( "Error connecting to remote system(Account='{0}'); {1}", account.Name, ex );
					rtn = false;
				}

				if( rtn )
				{
					// An error raised by the connected method then triggers Disconnect on this
					// instance.
					this.ActiveMethod.ErrorOccurred += Disconnect;
				}

				return rtn;
			}
		}

		public void Disconnect()
		{
			if( this.ActiveMethod != null )
			{
				// The handler is unsubscribed before disconnecting so the old method no longer
				// calls back. Nulling ActiveMethod makes any later call a no-op.
				this.ActiveMethod.ErrorOccurred -= Disconnect;
				this.ActiveMethod.Disconnect();
				this.ActiveMethod = null;
			}
		}
	}
}
