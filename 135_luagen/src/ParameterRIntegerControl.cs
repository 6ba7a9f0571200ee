/*
 * Edits a ranged integer parameter through a numeric up-down whose limits and start value come
 * from the parameter, resending the parent's selected command after each user change.
 */
using System;
using System.Windows.Forms;
namespace lua_gen
{
	public partial class ParameterRIntegerControl : ParameterBaseControl
	{
		private ParameterRangedInteger m_MyRangedIntegerInfo;
		private CommandsControl m_ParentControl = null;
		/// <summary>
		/// Keeps ValueChanged from writing back or sending commands while Initialize sets the
		/// limits and value, which can raise that event.
		/// </summary>
		private bool m_SetupCompleted = false;

		public ParameterRIntegerControl()
		{
			InitializeComponent();
		}

		public ParameterRIntegerControl(ParameterRangedInteger MyRangedIntegerInfo, CommandsControl ParentControl) : base(MyRangedIntegerInfo)
		{
			InitializeComponent();
			m_ParentControl = ParentControl;
			m_MyRangedIntegerInfo = MyRangedIntegerInfo;
			m_SetupCompleted = false;
			Initialize();
		}

		public ParameterRIntegerControl(ParameterRangedInteger MyRangedIntegerInfo ) : base(MyRangedIntegerInfo)
		{
			InitializeComponent();
			m_MyRangedIntegerInfo = MyRangedIntegerInfo;
			Initialize();
		}

		private void Initialize()
		{
			// Maximum is set before Minimum and Value last, so the already clamped value fits the
			// new range.
			ParamRIntegerValue_numericUpDown.Maximum = m_MyRangedIntegerInfo.Maximum;
			ParamRIntegerValue_numericUpDown.Minimum = m_MyRangedIntegerInfo.Minimum;
			ParamRIntegerValue_numericUpDown.Value	 = m_MyRangedIntegerInfo.CurValue;
			m_SetupCompleted = true;
		}
		private void ParamRIntegerValue_numericUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (m_SetupCompleted)
			{
				m_MyRangedIntegerInfo.CurValue = (int)ParamRIntegerValue_numericUpDown.Value;
				if (m_ParentControl != null)
					m_ParentControl.SendSelectedCommand();
			}
		}
	}
}
