using System;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace security
{
	public class BaseCommandKeypressInfoDropdown : BaseCommandInfoDropdown
	{
		public BaseCommandKeypressInfoDropdown(ProxyCommand InCommand, String InParamName, String InDescription, RadioButton InMyRadioButton, ComboBox InMyComboBox)
														: base(InCommand, InParamName, InDescription, InMyRadioButton, InMyComboBox) { }
		/// <summary>
		/// Items in this list are V1StyleButton objects, so the ID is read from the button and not
		/// from the display text.
		/// </summary>
		public override String ParamValue         { get { return (m_MyComboBox.SelectedItem as V1StyleButton).Id; }}
		public override String ParamValueDisplay  { get { return m_MyComboBox.SelectedItem.ToString(); }}
	}

	public class BaseCommandArmInfoDropdown : BaseCommandInfoDropdown
	{
		public BaseCommandArmInfoDropdown(ProxyCommand InCommand, String InParamName, String InDescription, RadioButton InMyRadioButton, ComboBox InMyComboBox)
														: base(InCommand, InParamName, InDescription, InMyRadioButton, InMyComboBox) { }
		/// <summary>
		/// Adds the parameters the security system function needs for an arm: the chosen ArmType,
		/// an empty UserCode, Bypass always "False", and the programming interface ID.
		/// </summary>
		public override DriverCommand Cmd									// Passes security-required parameters to security system function
		{
			get
			{
				DriverCommand Cmd = m_DriverCommand;
				// The parameter name must stay exactly "ArmType", and ParamValue gives the
				// selected combo box text.
				Cmd.AddStaticParameter("ArmType", ParamValue);				// Can't change the name "ArmType" or the function won't work so don't use constant
				Cmd.AddStaticParameter("UserCode", "");
				Cmd.AddStaticParameter("Bypass", false.ToString());			// implicitly, false; we'll never bypass
				Cmd.AddStaticParameter("InterfaceID", "DirectorProgramming");
				return Cmd;
			}
		}
	} // end class

	/// <summary>
	/// Disarm has no choice to make, so only an empty UserCode and the interface ID are added.
	/// </summary>
	public class BaseCommandInfoDisarm : BaseCommandInfoSimple
	{
		public BaseCommandInfoDisarm(ProxyCommand InCommand, String InDescription, RadioButton InMyRadioButton)
														: base(InCommand, InDescription, InMyRadioButton) { }
		public override DriverCommand Cmd									// Passes security-required parameters to security system function
		{
			get
			{
				// The parameters are added to the stored m_DriverCommand itself, and that happens
				// on every read of Cmd.
				DriverCommand Cmd = m_DriverCommand;
				Cmd.AddStaticParameter("UserCode", "");
				Cmd.AddStaticParameter("InterfaceID", "DirectorProgramming");
				return Cmd;
			}
		}
	} // end class

	public class BaseCommandSecurityInfoDropdown : BaseCommandInfoDropdown
	{
		public BaseCommandSecurityInfoDropdown(ProxyCommand InCommand, String InParamName, String InDescription, RadioButton InMyRadioButton, ComboBox InMyComboBox)
															: base(InCommand, InParamName, InDescription, InMyRadioButton, InMyComboBox) { }
		public override DriverCommand Cmd									// Passes security-required parameters to security system function using :base
		{
			get
			{
				// Starts from the base command, which already includes the selected combo value
				// under this command's parameter name, then adds the interface ID.
				DriverCommand Cmd = base.Cmd;
				Cmd.AddStaticParameter("InterfaceID", "DirectorProgramming");
				return Cmd;
			}
		}
	} // end class

} // end namespace
