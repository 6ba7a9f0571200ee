// BaseConditionalInfo, StandardConditionalInfo and DropDownConditionalInfo, one choosable conditional of a conditionals page.
using System.Windows.Forms;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// One conditional of a BaseConditionalsControl page: its ID and name, the radio button that
	/// picks it, the name of its parameter (none when empty) and its description, in which
	/// INTEGER stands for the parameter's shown value and NAME for the device.
	/// </summary>
	public class BaseConditionalInfo
	{
		protected DriverConditional m_DriverConditional;
		protected string m_ParamName;
		protected RadioButton m_MyRadioButton;
		protected int m_MyConditionalInt;
		protected string m_MyConditionalString;
		private readonly string m_Description;

		public BaseConditionalInfo(int InMyConditionalInt, string InMyConditionalString, string InDescription, RadioButton InMyRadioButton)
			: this(InMyConditionalInt, InMyConditionalString, InDescription, InMyRadioButton, "")
		{
		}

		public BaseConditionalInfo(int InMyConditionalInt, string InMyConditionalString, string InDescription, RadioButton InMyRadioButton, string InParamName)
		{
			m_MyConditionalInt = InMyConditionalInt;
			m_MyConditionalString = InMyConditionalString;
			m_Description = InDescription ?? "";
			m_MyRadioButton = InMyRadioButton;
			m_ParamName = InParamName ?? "";
			m_DriverConditional = new DriverConditional(InMyConditionalInt, InMyConditionalString, m_Description);
		}

		/// <summary>
		/// The description as given, with its INTEGER and NAME placeholders.
		/// </summary>
		protected string DescriptionString
		{
			get { return m_Description; }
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
		/// The value tested; none by default.
		/// </summary>
		public virtual string ParamValue
		{
			get { return ""; }
		}

		public virtual string ParamValueDisplay
		{
			get { return ParamValue; }
		}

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
		/// The conditional to test, with the parameter's current value when there is one.
		/// </summary>
		public virtual DriverConditional Cond
		{
			get
			{
				DriverConditional cond = m_DriverConditional;
				cond.RawDescription = Description;
				if (m_ParamName.Length > 0)
					cond.AddStaticParameter(m_ParamName, "STRING", ParamValue);
				return cond;
			}
		}

		public override string ToString()
		{
			return Description;
		}
	}

	/// <summary>
	/// A conditional without a parameter, such as "the NAME is on".
	/// </summary>
	public class StandardConditionalInfo : BaseConditionalInfo
	{
		public StandardConditionalInfo(int InMyConditionalInt, string InMyConditionalString, string InDescription, RadioButton InMyRadioButton)
			: base(InMyConditionalInt, InMyConditionalString, InDescription, InMyRadioButton, "")
		{
		}
	}

	/// <summary>
	/// A conditional whose parameter is the item chosen in a combo box; the item's text is
	/// tested.
	/// </summary>
	public class DropDownConditionalInfo : BaseConditionalInfo
	{
		protected ComboBox m_MyComboBox;

		public DropDownConditionalInfo(int InMyConditionalInt, string InMyConditionalString, string InDescription, RadioButton InMyRadioButton, string InParamName, ComboBox InMyComboBox)
			: base(InMyConditionalInt, InMyConditionalString, InDescription, InMyRadioButton, InParamName)
		{
			m_MyComboBox = InMyComboBox;
		}

		public override string ParamValue
		{
			get { return m_MyComboBox.SelectedItem != null ? m_MyComboBox.SelectedItem.ToString() : m_MyComboBox.Text; }
		}
	}
}
