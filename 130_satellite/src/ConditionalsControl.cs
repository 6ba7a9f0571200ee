/*
 * Builds the editor panel for picking one driver condition, either power on, power off or a
 * comparison on the last channel, and reports the choice through the CodeItemChanged event. Each
 * radio click first calls Reset to clear every choice, then marks its own button and sends a
 * condition with text prefixed by Prepend. The power choices reuse the driver's first two
 * Conditionals entries. The channel choice builds a fresh condition from the operator combo and
 * number box on every change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer;
using Quasario.Designer.Interfaces;

namespace satellite
{
	/// <summary>
	/// ConditionalsControl is the user control for configuring the conditional or while triggers
	/// that are supported by this driver.
	/// </summary>
	public class ConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Supplies the Conditionals list read by index and the CanDiscreteChannelSelect flag that
		/// Reset checks.
		/// </summary>
		private readonly Driver m_driver;
		private System.Windows.Forms.PictureBox pictureOff;
		private System.Windows.Forms.PictureBox pictureOn;
		private C4Button radioOff;
		private C4Button radioOn;
		private System.Windows.Forms.Label lblPower;
		private System.Windows.Forms.Label lblOff;
		private System.Windows.Forms.Label lblOn;
		
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblChannel;
		private C4Button radioChannel;
		private System.Windows.Forms.NumericUpDown numericChannel;
		private System.Windows.Forms.ComboBox comboChannel;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="driver"></param>
		public ConditionalsControl(Driver driver, CodeItemType type)
		{
			this.InitializeComponent();
			m_driver = driver;
			m_type = type; 
		}

		/// <summary>
		/// Method which send the "conditional" path and Lua code back to the UI as an event.
		/// </summary>
		/// <param name="conditional"></param>
		/// <param name="text"></param>
		private void Send(DriverConditional conditional, string text)
		{
			// Nothing is sent when no handler is attached; the item type, the display text and the
			// condition's Data go out together.
			if (conditional != null && this.CodeItemChanged != null)
				this.CodeItemChanged(m_type, text, conditional.Data);
		}
		
		/// <summary>
		/// Method which prepends an appropriate prefix to the description of the conditional
		/// before it is sent.
		/// </summary>
		/// <param name="conditional"></param>
		/// <returns></returns>
		private string Prepend(DriverConditional conditional)
		{
			// Only WhileTrigger gets "While "; every other code item type falls back to "If ".
			if (m_type==CodeItemType.WhileTrigger)
				return "While " + conditional.RawDescription;
			return "If " + conditional.RawDescription;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
				{
					components.Dispose();
				}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConditionalsControl));
			this.lblPower = new System.Windows.Forms.Label();
			this.pictureOff = new System.Windows.Forms.PictureBox();
			this.pictureOn = new System.Windows.Forms.PictureBox();
			this.lblOff = new System.Windows.Forms.Label();
			this.lblOn = new System.Windows.Forms.Label();
			this.radioOff = new Quasario.Common.Driver.C4Button();
			this.radioOn = new Quasario.Common.Driver.C4Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblChannel = new System.Windows.Forms.Label();
			this.radioChannel = new Quasario.Common.Driver.C4Button();
			this.numericChannel = new System.Windows.Forms.NumericUpDown();
			this.comboChannel = new System.Windows.Forms.ComboBox();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericChannel)).BeginInit();
			this.SuspendLayout();
			// 
			// lblPower
			// 
			this.lblPower.AutoSize = true;
			this.lblPower.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPower.Location = new System.Drawing.Point(8, 8);
			this.lblPower.Name = "lblPower";
			this.lblPower.Size = new System.Drawing.Size(41, 16);
			this.lblPower.TabIndex = 17;
			this.lblPower.Text = "Power:";
			// 
			// pictureOff
			// 
			this.pictureOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureOff.Image")));
			this.pictureOff.Location = new System.Drawing.Point(200, 8);
			this.pictureOff.Name = "pictureOff";
			this.pictureOff.Size = new System.Drawing.Size(32, 32);
			this.pictureOff.TabIndex = 16;
			this.pictureOff.TabStop = false;
			// 
			// pictureOn
			// 
			this.pictureOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureOn.Image")));
			this.pictureOn.Location = new System.Drawing.Point(104, 8);
			this.pictureOn.Name = "pictureOn";
			this.pictureOn.Size = new System.Drawing.Size(32, 32);
			this.pictureOn.TabIndex = 15;
			this.pictureOn.TabStop = false;
			// 
			// lblOff
			// 
			this.lblOff.AutoSize = true;
			this.lblOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOff.Location = new System.Drawing.Point(152, 12);
			this.lblOff.Name = "lblOff";
			this.lblOff.Size = new System.Drawing.Size(20, 16);
			this.lblOff.TabIndex = 151;
			this.lblOff.Text = "Off";
			// 
			// lblOn
			// 
			this.lblOn.AutoSize = true;
			this.lblOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOn.Location = new System.Drawing.Point(56, 12);
			this.lblOn.Name = "lblOn";
			this.lblOn.Size = new System.Drawing.Size(20, 16);
			this.lblOn.TabIndex = 150;
			this.lblOn.Text = "On";
			// 
			// radioOff
			// 
			this.radioOff.BackColor = System.Drawing.Color.Transparent;
			this.radioOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioOff.Depress = ((System.Drawing.Image)(resources.GetObject("radioOff.Depress")));
			this.radioOff.Disabled = ((System.Drawing.Image)(resources.GetObject("radioOff.Disabled")));
			this.radioOff.Hover = ((System.Drawing.Image)(resources.GetObject("radioOff.Hover")));
			this.radioOff.Location = new System.Drawing.Point(175, 8);
			this.radioOff.Name = "radioOff";
			this.radioOff.Normal = ((System.Drawing.Image)(resources.GetObject("radioOff.Normal")));
			this.radioOff.Selected = ((System.Drawing.Image)(resources.GetObject("radioOff.Selected")));
			this.radioOff.Size = new System.Drawing.Size(24, 24);
			this.radioOff.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioOff.Style = Quasario.Common.Driver.C4Style.Radio;
			this.radioOff.TabIndex = 149;
			this.radioOff.Click += new System.EventHandler(this.radioOff_Click);
			// 
			// radioOn
			// 
			this.radioOn.BackColor = System.Drawing.Color.Transparent;
			this.radioOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioOn.Depress = ((System.Drawing.Image)(resources.GetObject("radioOn.Depress")));
			this.radioOn.Disabled = ((System.Drawing.Image)(resources.GetObject("radioOn.Disabled")));
			this.radioOn.Hover = ((System.Drawing.Image)(resources.GetObject("radioOn.Hover")));
			this.radioOn.Location = new System.Drawing.Point(80, 8);
			this.radioOn.Name = "radioOn";
			this.radioOn.Normal = ((System.Drawing.Image)(resources.GetObject("radioOn.Normal")));
			this.radioOn.Selected = ((System.Drawing.Image)(resources.GetObject("radioOn.Selected")));
			this.radioOn.Size = new System.Drawing.Size(24, 24);
			this.radioOn.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioOn.Style = Quasario.Common.Driver.C4Style.Radio;
			this.radioOn.TabIndex = 148;
			this.radioOn.Click += new System.EventHandler(this.radioOn_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblChannel);
			this.panel1.Controls.Add(this.radioChannel);
			this.panel1.Controls.Add(this.numericChannel);
			this.panel1.Controls.Add(this.comboChannel);
			this.panel1.Location = new System.Drawing.Point(6, 54);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(264, 24);
			this.panel1.TabIndex = 154;
			// 
			// lblChannel
			// 
			this.lblChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblChannel.Location = new System.Drawing.Point(36, 6);
			this.lblChannel.Name = "lblChannel";
			this.lblChannel.Size = new System.Drawing.Size(82, 16);
			this.lblChannel.TabIndex = 157;
			this.lblChannel.Text = "Last Channel is";
			// 
			// radioChannel
			// 
			this.radioChannel.BackColor = System.Drawing.Color.Transparent;
			this.radioChannel.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioChannel.Depress = ((System.Drawing.Image)(resources.GetObject("radioChannel.Depress")));
			this.radioChannel.Disabled = ((System.Drawing.Image)(resources.GetObject("radioChannel.Disabled")));
			this.radioChannel.Hover = ((System.Drawing.Image)(resources.GetObject("radioChannel.Hover")));
			this.radioChannel.Location = new System.Drawing.Point(4, 0);
			this.radioChannel.Name = "radioChannel";
			this.radioChannel.Normal = ((System.Drawing.Image)(resources.GetObject("radioChannel.Normal")));
			this.radioChannel.Selected = ((System.Drawing.Image)(resources.GetObject("radioChannel.Selected")));
			this.radioChannel.Size = new System.Drawing.Size(25, 24);
			this.radioChannel.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioChannel.Style = Quasario.Common.Driver.C4Style.Radio;
			this.radioChannel.TabIndex = 156;
			this.radioChannel.Click += new System.EventHandler(this.radioChannel_Click);
			// 
			// numericChannel
			// 
			this.numericChannel.Enabled = false;
			this.numericChannel.Location = new System.Drawing.Point(193, 1);
			this.numericChannel.Maximum = new System.Decimal(new int[] {
																		   1000,
																		   0,
																		   0,
																		   0});
			this.numericChannel.Name = "numericChannel";
			this.numericChannel.Size = new System.Drawing.Size(63, 20);
			this.numericChannel.TabIndex = 155;
			this.numericChannel.ValueChanged += new System.EventHandler(this.numericChannel_ValueChanged);
			// 
			// comboChannel
			// 
			this.comboChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboChannel.Enabled = false;
			this.comboChannel.Items.AddRange(new object[] {
															  "=",
															  "!=",
															  "<",
															  "<=",
															  ">",
															  ">="});
			this.comboChannel.Location = new System.Drawing.Point(118, 1);
			this.comboChannel.Name = "comboChannel";
			this.comboChannel.Size = new System.Drawing.Size(75, 21);
			this.comboChannel.TabIndex = 154;
			this.comboChannel.SelectedIndexChanged += new System.EventHandler(this.comboChannel_SelectedIndexChanged);
			// 
			// ConditionalsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblOff);
			this.Controls.Add(this.lblOn);
			this.Controls.Add(this.radioOff);
			this.Controls.Add(this.radioOn);
			this.Controls.Add(this.lblPower);
			this.Controls.Add(this.pictureOff);
			this.Controls.Add(this.pictureOn);
			this.Name = "ConditionalsControl";
			this.Size = new System.Drawing.Size(288, 96);
			this.Load += new System.EventHandler(this.ConditionalsControl_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericChannel)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Method which unchecks all conditionals.
		/// </summary>
		private void Reset()
		{
			this.radioOn.Checked = false;
			this.radioOff.Checked = false;
			// Without discrete channel support, the channel radio is disabled rather than
			// unchecked, so that choice cannot be made at all.
			if (!m_driver.CanDiscreteChannelSelect)
			{
				this.radioChannel.Enabled = false;
				this.comboChannel.Enabled = false;
				this.numericChannel.Enabled = false;
			}
			else
			{
				this.radioChannel.Checked = false;
				this.comboChannel.Enabled = false;
				this.numericChannel.Enabled = false;
			}
		}

		/// <summary>
		/// Show the widgets for programming the Last Channel conditional
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void radioChannel_Click(object sender, System.EventArgs e)
		{
			// Reset clears the power radios and disables the channel widgets, so they are
			// re-enabled right after.
			Reset();
			this.radioChannel.Checked = true;
			this.comboChannel.Enabled = true;
			this.numericChannel.Enabled = true;
			// ChannelChange reads SelectedItem as the operator, so an index is forced here;
			// setting it also raises SelectedIndexChanged, which runs ChannelChange.
			if (this.comboChannel.SelectedIndex < 0)
				this.comboChannel.SelectedIndex = 0;
			ChannelChange();
		}

		private void radioOnClick()
		{
			this.radioOn.Checked = true;
			// Index 0 of the driver's Conditionals is used as the power-on condition and index 1
			// as power-off.
			DriverConditional c = m_driver.Conditionals[0];
			String s = Prepend(c);
			Send(c, s);
		}

		private void radioOn_Click(object sender, System.EventArgs e)
		{
			// Reset runs first so only the On button stays checked.
			Reset();
			radioOnClick();
		}

		private void radioOff_Click(object sender, System.EventArgs e)
		{
			Reset();
			this.radioOff.Checked = true;
			DriverConditional c = m_driver.Conditionals[1];
			String s = Prepend(c);
			Send(c, s);
		}

		/// <summary>
		/// Changes to the value of channel, or the operator, call ChannelChange() 
		/// to send the new conditional.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboChannel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ChannelChange();
		}

		/// <summary>
		/// Changes to the value of channel, or the operator, call ChannelChange() 
		/// to send the new conditional.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void numericChannel_ValueChanged(object sender, System.EventArgs e)
		{
			ChannelChange();
		}

		/// <summary>
		/// Method which sends the Last Channel conditional.  This conditional is created 
		/// here directly as there is no instance in the Driver class (as there is in the 
		/// Driver class for Power ON and Power OFF).
		/// </summary>
		private void ChannelChange()
		{
			// Id 2 follows the two stored power conditions; the description holds LOGIC and
			// INTEGER placeholders filled in below.
			DriverConditional c = new DriverConditional(2, Conditional.LAST_CHANNEL.ToString(), "last channel is LOGIC INTEGER on the NAME");
			string s = Prepend(c);
			// The box allows 0 to 1000 with no decimals, so the text is a whole number such as
			// "5".
			string integer = this.numericChannel.Value.ToString();
			string logic = this.comboChannel.SelectedItem as string;
			// With operator "<=" and value 5, "LOGIC INTEGER" in the prefixed text becomes "<= 5".
			s = s.Replace("LOGIC", logic);
			s = s.Replace("INTEGER", integer);
			// The operator is stored as the condition's logic, and the number is added as a static
			// CHANNEL parameter of type INTEGER.
			c.Condition = new ConditionLogic(logic);
			c.AddStaticParameter("CHANNEL", "INTEGER", integer);
			Send(c, s);
		}

		/// <summary>
		/// Reset all conditionals to off when this conditionals UI is loaded.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ConditionalsControl_Load(object sender, System.EventArgs e)
		{
			// Clears every choice and sets the channel widgets' enabled state from the driver's
			// capability before the user interacts.
			this.Reset();
		}

		#region CodeItemInterface
		/// <summary>
		/// Code-item-type of this code item.
		/// </summary>
		private readonly CodeItemType m_type;

		/// <summary>
		/// CodeItemChanged event 
		/// </summary>
		public event CodeItemChangedEventHandler CodeItemChanged;

		#endregion
	}
}
