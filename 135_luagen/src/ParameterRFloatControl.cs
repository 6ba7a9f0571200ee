/*
 * Edits a ranged float parameter through a text box and, when a parent commands control is given,
 * resends its selected command after each accepted edit. Parsed text goes through the parameter's
 * clamping CurValue setter, and leaving the box rewrites it with the stored value.
 */
using System;
using System.Windows.Forms;
namespace lua_gen
{
	public partial class ParameterRFloatControl : ParameterBaseControl
	{
		private ParameterRangedFloat m_MyRangedFloatInfo;
		private CommandsControl m_ParentControl = null;

        private double m_Maximum = 100;

        private double m_Minimum;

		public ParameterRFloatControl()
		{
			InitializeComponent();
		}
		public ParameterRFloatControl(ParameterRangedFloat MyRangedFloatInfo, CommandsControl ParentControl) : base(MyRangedFloatInfo)
		{
			InitializeComponent();
			m_ParentControl = ParentControl;
			m_MyRangedFloatInfo = MyRangedFloatInfo;
			Initialize();
		}

		public ParameterRFloatControl(ParameterRangedFloat MyRangedFloatInfo ) : base(MyRangedFloatInfo)
		{
			InitializeComponent();
			m_MyRangedFloatInfo = MyRangedFloatInfo;
			Initialize();
		}

        private void Initialize()
        {
            this.m_Maximum = this.m_MyRangedFloatInfo.Maximum;
            this.m_Minimum = this.m_MyRangedFloatInfo.Minimum;
            // Setting Text raises TextChanged, so the value is parsed back and, with a parent, a
            // command is sent during construction.
            this.ParameterRFloatValue_textBox.Text = this.m_MyRangedFloatInfo.CurValue.ToString();
        }

		private void ParameterRFloatValue_textBox_TextChanged(object sender, EventArgs e)
		{
            // Unparsable text, such as an empty box, is ignored and nothing is sent.
            try
            {
                this.m_MyRangedFloatInfo.CurValue = double.Parse(this.ParameterRFloatValue_textBox.Text);

                if (this.m_ParentControl != null)
                {
                    this.m_ParentControl.SendSelectedCommand();
                }
            }
            catch
            {
            }
		}

        private void ParameterRFloatValue_textBox_Leave(object sender, EventArgs e)
        {
            // With range 0 to 100, typing 150 stores 100 and this shows 100.
            this.ParameterRFloatValue_textBox.Text = this.m_MyRangedFloatInfo.CurValue.ToString();
        }
    }
}
