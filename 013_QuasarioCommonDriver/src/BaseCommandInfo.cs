// BaseCommandInfo and BaseCommandInfoDropdown, one choosable command of a commands page.
using System.Windows.Forms;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// One command of a BaseCommandsControl page: the proxy command it sends, the radio button
	/// that picks it, the name of its parameter (none when empty) and its description, in which
	/// INTEGER stands for the parameter's shown value and NAME for the device.
	/// </summary>
	public class BaseCommandInfo
	{
		protected DriverCommand m_DriverCommand;
		protected ProxyCommand m_ProxyCommand;
		protected string m_ParamName;
		protected RadioButton m_MyRadioButton;
		private readonly string m_Description;

		public BaseCommandInfo(ProxyCommand InCommand, string InDescription, RadioButton InMyRadioButton)
			: this(InCommand, "", InDescription, InMyRadioButton)
		{
		}

		public BaseCommandInfo(ProxyCommand InCommand, string InParamName, string InDescription, RadioButton InMyRadioButton)
		{
			m_ProxyCommand = InCommand;
			m_ParamName = InParamName ?? "";
			m_Description = InDescription ?? "";
			m_MyRadioButton = InMyRadioButton;
			m_DriverCommand = new DriverCommand(InCommand.Value, InCommand.ToString(), m_Description);
		}

		/// <summary>
		/// The description as given, with its INTEGER and NAME placeholders.
		/// </summary>
		protected string DescriptionString
		{
			get { return m_Description; }
		}

		public ProxyCommand Command
		{
			get { return m_ProxyCommand; }
		}

		public RadioButton MyRadioButton
		{
			get { return m_MyRadioButton; }
		}

		/// <summary>
		/// Whether this entry's radio button is checked; false without a radio button.
		/// </summary>
		public bool RadioButtonChecked
		{
			get { return m_MyRadioButton != null && m_MyRadioButton.Checked; }
			set
			{
				if (m_MyRadioButton != null)
					m_MyRadioButton.Checked = value;
			}
		}

		/// <summary>
		/// The value sent for the parameter; none by default.
		/// </summary>
		public virtual string ParamValue
		{
			get { return ""; }
		}

		/// <summary>
		/// The value as shown in the description; by default the value sent.
		/// </summary>
		public virtual string ParamValueDisplay
		{
			get { return ParamValue; }
		}

		/// <summary>
		/// The description with INTEGER replaced by the shown value.
		/// </summary>
		public virtual string Description
		{
			get
			{
				if (m_ParamName.Length == 0)
					return m_Description;
				return m_Description.Replace("INTEGER", ParamValueDisplay);
			}
		}

		/// <summary>
		/// The command to send, with the parameter's current value when there is one. The stored
		/// command is reused, so a repeated read updates the same parameter.
		/// </summary>
		public virtual DriverCommand Cmd
		{
			get
			{
				DriverCommand cmd = m_DriverCommand;
				cmd.RawDescription = Description;
				if (m_ParamName.Length > 0)
					cmd.AddStaticParameter(m_ParamName, ParamValue);
				return cmd;
			}
		}

		public override string ToString()
		{
			return Description;
		}
	}

	/// <summary>
	/// A command whose parameter is the item chosen in a combo box; the item's text is sent.
	/// </summary>
	public class BaseCommandInfoDropdown : BaseCommandInfo
	{
		protected ComboBox m_MyComboBox;

		public BaseCommandInfoDropdown(ProxyCommand InCommand, string InParamName, string InDescription, RadioButton InMyRadioButton, ComboBox InMyComboBox)
			: base(InCommand, InParamName, InDescription, InMyRadioButton)
		{
			m_MyComboBox = InMyComboBox;
		}

		public override string ParamValue
		{
			get { return m_MyComboBox.SelectedItem != null ? m_MyComboBox.SelectedItem.ToString() : m_MyComboBox.Text; }
		}
	}
}
