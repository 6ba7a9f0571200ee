using System;
using System.Windows.Forms;
using Quasario.Client;


namespace Quasario.Designer.Controls
{
	/// <summary>
	/// Retro-active password enforcement.  Suggest / require changing a projects password.
	/// </summary>
	public static class PasswordEnforcer
	{
		/// <summary>
		/// Returns true for an empty password (new project) or for the stored form of the default;
		/// any other value counts as user-set and is left alone.
		/// </summary>
		public static bool HasDefaultPasswordSet(Quasario.Client.C4System instance)
		{
			// return acceptable values
			if(String.IsNullOrEmpty(instance.ProjectPassword))
				return true;	// new project
			else if (Quasario.Client.Crypto.Encrypt("<DEFAULT_ROOT_PASSWORD>").Equals(instance.ProjectPassword))
				return true;	// default password
			else
				return false;	// some other password - don't suggest / update it
		}
		
		public static bool SuggestPasswordUpdate()
		{
			// throw up the change password dialog
			// hit cancel, don't update the password
			// return true or false if updated
			return ShowDialog(false);
		}

		public static bool RequirePasswordUpdate()
		{
			return ShowDialog(true);
		}

		/// <summary>
		/// When mandatory is true the dialog is put into mandatory mode; whatever the mode, cancel
		/// leaves the password unchanged and returns false.
		/// </summary>
		internal static bool ShowDialog(bool mandatory)
        {
			ChangeLegacyPasswordDialog dlg = new ChangeLegacyPasswordDialog();
			dlg.SetMandatory(mandatory);
			bool result = false;

			// if ok, attempt to change password
			if(dlg.ShowDialog()==DialogResult.OK)
            {
				string pass = dlg.GetNewPassword();
				result = ChangePassword(pass);
			}
		
			// return true or false
			dlg.Dispose();
			return result;
		}

		internal static bool ChangePassword(string newPassword)
		{
			bool result = false;
			SysManager sysman = new SysManager();
			// Connects to the controller on port 5810 with the encrypted flag set; if it fails
			// nothing changes and false is returned.
			if (sysman.Connect(C4System.Instance.Controller.IPAddress, 5810,true))	// try encrypted
			{
				Cursor savedCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				// The old password sent is always the default, so this path only works on a
				// controller that still has it.
				string status = sysman.ChangePassword("root","<DEFAULT_ROOT_PASSWORD>",newPassword);
				Cursor.Current = savedCursor;
				// An empty status string means success; any other text is treated as a wrong old
				// password.
				if (status == "")
				{
					// a return value of anything indicates failure
					C4System.Instance.ShowMessageBox("The system password was successfully changed.",Application.ProductName,MessageBoxButtons.OK, MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
					// Save this new password off...
					C4System.Instance.ProjectPassword = Crypto.Encrypt ( newPassword );
					result = true;
				}
				else
					C4System.Instance.ShowMessageBox("The old password that was supplied was incorrect.",Application.ProductName,MessageBoxButtons.OK, MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
			}
			else
				C4System.Instance.ShowMessageBox("Sysman is not responding. The password could not be changed.",Application.ProductName,MessageBoxButtons.OK, MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
			// Runs on both the success and failure paths, whether or not Connect worked.
			sysman.Close();
			return result;
		}
	}
}
