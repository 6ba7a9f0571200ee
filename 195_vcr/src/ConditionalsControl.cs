// The VCR proxy's Conditionals and Loops page (Driver.ConditionalsControl / LoopsControl): whether
// the VCR is on or off.
using System;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace vcr
{
	/// <summary>
	/// Picks the on or off conditional and raises it through CodeItemChanged with the item type
	/// given at construction (a condition or a loop).
	/// </summary>
	public class ConditionalsControl : UserControl, ICodeItemControl
	{
		private readonly Driver m_driver;
		private readonly CodeItemType m_type;
		private RadioButton radioOn;
		private RadioButton radioOff;

		public event CodeItemChangedEventHandler CodeItemChanged;

		public ConditionalsControl(Driver driver, CodeItemType type)
		{
			InitializeComponent();
			m_driver = driver;
			m_type = type;
		}

		private void InitializeComponent()
		{
			this.radioOn = new RadioButton();
			this.radioOff = new RadioButton();
			this.SuspendLayout();
			this.radioOn.Location = new System.Drawing.Point(16, 16);
			this.radioOn.Name = "radioOn";
			this.radioOn.Size = new System.Drawing.Size(120, 24);
			this.radioOn.Text = "Is On";
			this.radioOn.Click += new EventHandler(this.radioOn_Click);
			this.radioOff.Location = new System.Drawing.Point(16, 48);
			this.radioOff.Name = "radioOff";
			this.radioOff.Size = new System.Drawing.Size(120, 24);
			this.radioOff.Text = "Is Off";
			this.radioOff.Click += new EventHandler(this.radioOff_Click);
			this.Controls.Add(this.radioOn);
			this.Controls.Add(this.radioOff);
			this.Name = "ConditionalsControl";
			this.Size = new System.Drawing.Size(320, 88);
			this.ResumeLayout(false);
		}

		private void Send(DriverConditional conditional)
		{
			if (conditional != null && CodeItemChanged != null)
				CodeItemChanged(m_type, (m_type == CodeItemType.Loop ? "While " : "If ") + conditional.RawDescription, conditional.Data);
		}

		private void radioOn_Click(object sender, EventArgs e)
		{
			Send(m_driver.Conditionals[Conditional.IS_ON.ToString()]);
		}

		private void radioOff_Click(object sender, EventArgs e)
		{
			Send(m_driver.Conditionals[Conditional.IS_OFF.ToString()]);
		}
	}
}
