using System;
using System.Text;

namespace Quasario.Client
{
	public partial class SysManager
	{
		/// <summary>
		/// Changes a user's password on the controller (sysman "passwd"). Returns "" when it was
		/// changed, else why not (e.g. "wrong password").
		/// </summary>
		public string ChangePassword(string user, string oldPassword, string newPassword)
		{
			try
			{
				Command(string.Format("passwd {0} {1} {2}", Encode(user), Encode(oldPassword), Encode(newPassword)), COMMAND_TIMEOUT_MS);
				return "";
			}
			catch (Exception ex)
			{
				log.Info("sysman passwd: " + ex.Message);
				return string.IsNullOrEmpty(ex.Message) ? "The password was not changed." : ex.Message;
			}
		}

		private static string Encode(string text)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? ""));
		}
	}
}
