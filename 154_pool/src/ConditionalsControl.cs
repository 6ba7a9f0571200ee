/*
 * A WinForms control for editing one pool, spa or air condition for a driver-backed code item. It
 * lets the user pick pump modes, set points or temperatures with a comparison. Checking a radio
 * button enables that row, resets its inputs and runs the row's handler. Each row handler takes
 * the driver conditional for its row and fills the placeholders in the conditional's description.
 * It also sets the comparison logic and a static parameter, then raises CodeItemChanged through
 * Send. The Initializing flag mutes the value and selection handlers until Load has read the
 * driver's temperature range and pump mode lists.
 */
using System;
using System.Collections.Generic;
using Quasario.Designer.Interfaces;
using C4Driver = Quasario.Common.Driver;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;

namespace pool
{
	/// <summary>
	/// Radio buttons sharing this container are mutually exclusive, so checking one row unchecks
	/// the others and only the last checked row is sent.
	/// </summary>
	public class ConditionalsControl : System.Windows.Forms.UserControl, Quasario.Designer.Interfaces.ICodeItemControl
	{
		//  Initializes the control
		public ConditionalsControl(Driver driver, CodeItemType type)
		{
			InitializeComponent();
			m_driver = driver;
			m_type = type;
		}


		#region	Member Variables
		/// <summary>
		/// Decides whether Prepend starts the text with "While" or "If", and is passed back as the
		/// first argument of CodeItemChanged.
		/// </summary>
		readonly CodeItemType m_type;
		readonly Driver m_driver;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.NumericUpDown poolsetpointNumericUpDown;
		private System.Windows.Forms.NumericUpDown spasetpointNumericUpDown;
		private System.Windows.Forms.NumericUpDown pooltemperatureNumericUpDown;
		private System.Windows.Forms.NumericUpDown spatemperatureNumericUpDown;
		private System.Windows.Forms.RadioButton spapumpmodeRadioButton;
		private System.Windows.Forms.RadioButton poolpumpmodeRadioButton;
		private System.Windows.Forms.RadioButton poolsetpointRadioButton;
		private System.Windows.Forms.RadioButton spasetpointRadioButton;
		private System.Windows.Forms.RadioButton pooltemperatureRadioButton;
		private System.Windows.Forms.RadioButton spatemperatureRadioButton;
		private System.Windows.Forms.ComboBox poolsetpointconditionComboBox;
		private System.Windows.Forms.ComboBox pooltemperatureconditionComboBox;
		private System.Windows.Forms.ComboBox spapumpmodeComboBox;
		private System.Windows.Forms.ComboBox poolpumpmodeComboBox;
		private System.Windows.Forms.ComboBox spasetpointconditionComboBox;
		private System.Windows.Forms.RadioButton airtemperatureRadioButton;
		private System.Windows.Forms.ComboBox airtemperatureconditionComboBox;
		private System.Windows.Forms.NumericUpDown airtemperatureNumericUpDown;
		private System.Windows.Forms.ComboBox spatemperatureconditionComboBox;
		#endregion
		/// <summary>
		/// Starts true so the value and selection handlers return early while the form is built and
		/// loaded.
		/// </summary>
		private bool Initializing = true;

		//  Loads all of the settings
		private void CommandsControl_Load(object sender, EventArgs e)
		{
			// Called before the temperature range and pump mode lists are read from the driver.
			m_driver.GetProperties();
			poolsetpointNumericUpDown.Minimum = (decimal)m_driver.MinTemp;
			poolsetpointNumericUpDown.Maximum = (decimal)m_driver.MaxTemp;

			// The pump mode lists are empty until here; the pump radio handlers check Items.Count,
			// so an empty list leaves nothing selected and nothing sent.
			poolpumpmodeComboBox.Items.AddRange(m_driver.PoolPumpModes.ToArray());
			spapumpmodeComboBox.Items.AddRange(m_driver.SpaPumpModes.ToArray());
			// Cleared only after the lists and range are set, so later changes raise
			// CodeItemChanged.
			Initializing = false;
		}

		//  Clean up any resources being used
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.poolsetpointNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.spasetpointNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.spapumpmodeComboBox = new System.Windows.Forms.ComboBox();
			this.poolpumpmodeComboBox = new System.Windows.Forms.ComboBox();
			this.pooltemperatureNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.spatemperatureNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.spapumpmodeRadioButton = new System.Windows.Forms.RadioButton();
			this.poolpumpmodeRadioButton = new System.Windows.Forms.RadioButton();
			this.poolsetpointRadioButton = new System.Windows.Forms.RadioButton();
			this.spasetpointRadioButton = new System.Windows.Forms.RadioButton();
			this.pooltemperatureRadioButton = new System.Windows.Forms.RadioButton();
			this.spatemperatureRadioButton = new System.Windows.Forms.RadioButton();
			this.poolsetpointconditionComboBox = new System.Windows.Forms.ComboBox();
			this.spasetpointconditionComboBox = new System.Windows.Forms.ComboBox();
			this.pooltemperatureconditionComboBox = new System.Windows.Forms.ComboBox();
			this.spatemperatureconditionComboBox = new System.Windows.Forms.ComboBox();
			this.airtemperatureRadioButton = new System.Windows.Forms.RadioButton();
			this.airtemperatureconditionComboBox = new System.Windows.Forms.ComboBox();
			this.airtemperatureNumericUpDown = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.poolsetpointNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spasetpointNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pooltemperatureNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spatemperatureNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.airtemperatureNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// poolsetpointNumericUpDown
			// 
			this.poolsetpointNumericUpDown.Enabled = false;
			this.poolsetpointNumericUpDown.Location = new System.Drawing.Point(235, 72);
			this.poolsetpointNumericUpDown.Name = "poolsetpointNumericUpDown";
			this.poolsetpointNumericUpDown.Size = new System.Drawing.Size(69, 20);
			this.poolsetpointNumericUpDown.TabIndex = 6;
			this.poolsetpointNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.poolsetpointNumericUpDown.ValueChanged += new System.EventHandler(this.PoolSetPointChanges_ValueChanged);
			// 
			// spasetpointNumericUpDown
			// 
			this.spasetpointNumericUpDown.Enabled = false;
			this.spasetpointNumericUpDown.Location = new System.Drawing.Point(235, 104);
			this.spasetpointNumericUpDown.Name = "spasetpointNumericUpDown";
			this.spasetpointNumericUpDown.Size = new System.Drawing.Size(69, 20);
			this.spasetpointNumericUpDown.TabIndex = 7;
			this.spasetpointNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.spasetpointNumericUpDown.ValueChanged += new System.EventHandler(this.SpaSetPoint_ValueChanged);
			// 
			// spapumpmodeComboBox
			// 
			this.spapumpmodeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.spapumpmodeComboBox.Enabled = false;
			this.spapumpmodeComboBox.Location = new System.Drawing.Point(168, 36);
			this.spapumpmodeComboBox.Name = "spapumpmodeComboBox";
			this.spapumpmodeComboBox.Size = new System.Drawing.Size(136, 21);
			this.spapumpmodeComboBox.TabIndex = 8;
			this.spapumpmodeComboBox.SelectedIndexChanged += new System.EventHandler(this.spapumpmode_SelectedIndexChanged);
			// 
			// poolpumpmodeComboBox
			// 
			this.poolpumpmodeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.poolpumpmodeComboBox.Enabled = false;
			this.poolpumpmodeComboBox.Location = new System.Drawing.Point(168, 9);
			this.poolpumpmodeComboBox.Name = "poolpumpmodeComboBox";
			this.poolpumpmodeComboBox.Size = new System.Drawing.Size(136, 21);
			this.poolpumpmodeComboBox.TabIndex = 9;
			this.poolpumpmodeComboBox.SelectedIndexChanged += new System.EventHandler(this.poolpumpmode_SelectedIndexChanged);
			// 
			// pooltemperatureNumericUpDown
			// 
			this.pooltemperatureNumericUpDown.Enabled = false;
			this.pooltemperatureNumericUpDown.Location = new System.Drawing.Point(235, 136);
			this.pooltemperatureNumericUpDown.Name = "pooltemperatureNumericUpDown";
			this.pooltemperatureNumericUpDown.Size = new System.Drawing.Size(69, 20);
			this.pooltemperatureNumericUpDown.TabIndex = 11;
			this.pooltemperatureNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.pooltemperatureNumericUpDown.ValueChanged += new System.EventHandler(this.n_PoolTemp_ValueChanged);
			// 
			// spatemperatureNumericUpDown
			// 
			this.spatemperatureNumericUpDown.Enabled = false;
			this.spatemperatureNumericUpDown.Location = new System.Drawing.Point(235, 168);
			this.spatemperatureNumericUpDown.Name = "spatemperatureNumericUpDown";
			this.spatemperatureNumericUpDown.Size = new System.Drawing.Size(69, 20);
			this.spatemperatureNumericUpDown.TabIndex = 13;
			this.spatemperatureNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.spatemperatureNumericUpDown.ValueChanged += new System.EventHandler(this.n_SpaTemp_ValueChanged);
			// 
			// spapumpmodeRadioButton
			// 
			this.spapumpmodeRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.spapumpmodeRadioButton.Location = new System.Drawing.Point(24, 38);
			this.spapumpmodeRadioButton.Name = "spapumpmodeRadioButton";
			this.spapumpmodeRadioButton.Size = new System.Drawing.Size(136, 24);
			this.spapumpmodeRadioButton.TabIndex = 14;
			this.spapumpmodeRadioButton.Text = "Spa Pump Mode is:";
			this.spapumpmodeRadioButton.CheckedChanged += new System.EventHandler(this.spapumpmodeRadioButton_CheckedChanged);
			// 
			// poolpumpmodeRadioButton
			// 
			this.poolpumpmodeRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.poolpumpmodeRadioButton.Location = new System.Drawing.Point(24, 6);
			this.poolpumpmodeRadioButton.Name = "poolpumpmodeRadioButton";
			this.poolpumpmodeRadioButton.Size = new System.Drawing.Size(136, 24);
			this.poolpumpmodeRadioButton.TabIndex = 15;
			this.poolpumpmodeRadioButton.Text = "Pool Pump Mode is:";
			this.poolpumpmodeRadioButton.CheckedChanged += new System.EventHandler(this.poolpumpmodeRadioButton_CheckedChanged);
			// 
			// poolsetpointRadioButton
			// 
			this.poolsetpointRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.poolsetpointRadioButton.Location = new System.Drawing.Point(24, 72);
			this.poolsetpointRadioButton.Name = "poolsetpointRadioButton";
			this.poolsetpointRadioButton.Size = new System.Drawing.Size(136, 24);
			this.poolsetpointRadioButton.TabIndex = 16;
			this.poolsetpointRadioButton.Text = "Pool Set Point is:";
			this.poolsetpointRadioButton.CheckedChanged += new System.EventHandler(this.poolsetpointRadioButton_CheckedChanged);
			// 
			// spasetpointRadioButton
			// 
			this.spasetpointRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.spasetpointRadioButton.Location = new System.Drawing.Point(24, 104);
			this.spasetpointRadioButton.Name = "spasetpointRadioButton";
			this.spasetpointRadioButton.Size = new System.Drawing.Size(136, 24);
			this.spasetpointRadioButton.TabIndex = 17;
			this.spasetpointRadioButton.Text = "Spa Set Point is:";
			this.spasetpointRadioButton.CheckedChanged += new System.EventHandler(this.spasetpointRadioButton_CheckedChanged);
			// 
			// pooltemperatureRadioButton
			// 
			this.pooltemperatureRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.pooltemperatureRadioButton.Location = new System.Drawing.Point(24, 136);
			this.pooltemperatureRadioButton.Name = "pooltemperatureRadioButton";
			this.pooltemperatureRadioButton.Size = new System.Drawing.Size(136, 24);
			this.pooltemperatureRadioButton.TabIndex = 18;
			this.pooltemperatureRadioButton.Text = "Pool Temperature is:";
			this.pooltemperatureRadioButton.CheckedChanged += new System.EventHandler(this.pooltemperatureRadioButton_CheckedChanged);
			// 
			// spatemperatureRadioButton
			// 
			this.spatemperatureRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.spatemperatureRadioButton.Location = new System.Drawing.Point(24, 168);
			this.spatemperatureRadioButton.Name = "spatemperatureRadioButton";
			this.spatemperatureRadioButton.Size = new System.Drawing.Size(136, 24);
			this.spatemperatureRadioButton.TabIndex = 19;
			this.spatemperatureRadioButton.Text = "Spa Temperature is:";
			this.spatemperatureRadioButton.CheckedChanged += new System.EventHandler(this.spatemperatureRadioButton_CheckedChanged);
			// 
			// poolsetpointconditionComboBox
			// 
			this.poolsetpointconditionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.poolsetpointconditionComboBox.Enabled = false;
			this.poolsetpointconditionComboBox.Items.AddRange(new object[] {
			"=",
			">",
			"<",
			">=",
			"<=",
			"!="});
			this.poolsetpointconditionComboBox.Location = new System.Drawing.Point(168, 72);
			this.poolsetpointconditionComboBox.Name = "poolsetpointconditionComboBox";
			this.poolsetpointconditionComboBox.Size = new System.Drawing.Size(48, 21);
			this.poolsetpointconditionComboBox.TabIndex = 21;
			this.poolsetpointconditionComboBox.SelectedIndexChanged += new System.EventHandler(this.PoolSetPointCondition_SelectedIndexChanged);
			// 
			// spasetpointconditionComboBox
			// 
			this.spasetpointconditionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.spasetpointconditionComboBox.Enabled = false;
			this.spasetpointconditionComboBox.Items.AddRange(new object[] {
			"=",
			">",
			"<",
			">=",
			"<=",
			"!="});
			this.spasetpointconditionComboBox.Location = new System.Drawing.Point(168, 104);
			this.spasetpointconditionComboBox.Name = "spasetpointconditionComboBox";
			this.spasetpointconditionComboBox.Size = new System.Drawing.Size(48, 21);
			this.spasetpointconditionComboBox.TabIndex = 22;
			this.spasetpointconditionComboBox.SelectedIndexChanged += new System.EventHandler(this.cbSpaSetPointCondition_SelectedIndexChanged);
			// 
			// pooltemperatureconditionComboBox
			// 
			this.pooltemperatureconditionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pooltemperatureconditionComboBox.Enabled = false;
			this.pooltemperatureconditionComboBox.Items.AddRange(new object[] {
			"=",
			">",
			"<",
			">=",
			"<=",
			"!="});
			this.pooltemperatureconditionComboBox.Location = new System.Drawing.Point(168, 136);
			this.pooltemperatureconditionComboBox.Name = "pooltemperatureconditionComboBox";
			this.pooltemperatureconditionComboBox.Size = new System.Drawing.Size(48, 21);
			this.pooltemperatureconditionComboBox.TabIndex = 23;
			this.pooltemperatureconditionComboBox.SelectedIndexChanged += new System.EventHandler(this.cbPoolTempCondition_SelectedIndexChanged);
			// 
			// spatemperatureconditionComboBox
			// 
			this.spatemperatureconditionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.spatemperatureconditionComboBox.Enabled = false;
			this.spatemperatureconditionComboBox.Items.AddRange(new object[] {
			"=",
			">",
			"<",
			">=",
			"<=",
			"!="});
			this.spatemperatureconditionComboBox.Location = new System.Drawing.Point(168, 168);
			this.spatemperatureconditionComboBox.Name = "spatemperatureconditionComboBox";
			this.spatemperatureconditionComboBox.Size = new System.Drawing.Size(48, 21);
			this.spatemperatureconditionComboBox.TabIndex = 24;
			this.spatemperatureconditionComboBox.SelectedIndexChanged += new System.EventHandler(this.cbSpaTempCondition_SelectedIndexChanged);
			// 
			// airtemperatureRadioButton
			// 
			this.airtemperatureRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.airtemperatureRadioButton.Location = new System.Drawing.Point(24, 200);
			this.airtemperatureRadioButton.Name = "airtemperatureRadioButton";
			this.airtemperatureRadioButton.Size = new System.Drawing.Size(136, 24);
			this.airtemperatureRadioButton.TabIndex = 25;
			this.airtemperatureRadioButton.Text = "Air Temperature is:";
			this.airtemperatureRadioButton.CheckedChanged += new System.EventHandler(this.airtemperatureRadioButton_CheckedChanged);
			// 
			// airtemperatureconditionComboBox
			// 
			this.airtemperatureconditionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.airtemperatureconditionComboBox.Enabled = false;
			this.airtemperatureconditionComboBox.Items.AddRange(new object[] {
			"=",
			">",
			"<",
			">=",
			"<=",
			"!="});
			this.airtemperatureconditionComboBox.Location = new System.Drawing.Point(168, 200);
			this.airtemperatureconditionComboBox.Name = "airtemperatureconditionComboBox";
			this.airtemperatureconditionComboBox.Size = new System.Drawing.Size(48, 21);
			this.airtemperatureconditionComboBox.TabIndex = 27;
			this.airtemperatureconditionComboBox.SelectedIndexChanged += new System.EventHandler(this.cbAirTempCondition_SelectedIndexChanged);
			// 
			// airtemperatureNumericUpDown
			// 
			this.airtemperatureNumericUpDown.Enabled = false;
			this.airtemperatureNumericUpDown.Location = new System.Drawing.Point(235, 200);
			this.airtemperatureNumericUpDown.Name = "airtemperatureNumericUpDown";
			this.airtemperatureNumericUpDown.Size = new System.Drawing.Size(69, 20);
			this.airtemperatureNumericUpDown.TabIndex = 26;
			this.airtemperatureNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.airtemperatureNumericUpDown.ValueChanged += new System.EventHandler(this.n_AirTemp_ValueChanged);
			// 
			// ConditionalsControl
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.airtemperatureconditionComboBox);
			this.Controls.Add(this.airtemperatureNumericUpDown);
			this.Controls.Add(this.airtemperatureRadioButton);
			this.Controls.Add(this.spatemperatureconditionComboBox);
			this.Controls.Add(this.pooltemperatureconditionComboBox);
			this.Controls.Add(this.spasetpointconditionComboBox);
			this.Controls.Add(this.poolsetpointconditionComboBox);
			this.Controls.Add(this.spatemperatureRadioButton);
			this.Controls.Add(this.pooltemperatureRadioButton);
			this.Controls.Add(this.spasetpointRadioButton);
			this.Controls.Add(this.poolsetpointRadioButton);
			this.Controls.Add(this.poolpumpmodeRadioButton);
			this.Controls.Add(this.spapumpmodeRadioButton);
			this.Controls.Add(this.spatemperatureNumericUpDown);
			this.Controls.Add(this.pooltemperatureNumericUpDown);
			this.Controls.Add(this.poolpumpmodeComboBox);
			this.Controls.Add(this.spapumpmodeComboBox);
			this.Controls.Add(this.spasetpointNumericUpDown);
			this.Controls.Add(this.poolsetpointNumericUpDown);
			this.Name = "ConditionalsControl";
			this.Size = new System.Drawing.Size(346, 243);
			this.Load += new System.EventHandler(this.CommandsControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.poolsetpointNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spasetpointNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pooltemperatureNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spatemperatureNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.airtemperatureNumericUpDown)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion


		/// <summary>
		/// Condition_Wait gives "While " plus the raw description; every other type gives "If ".
		/// Callers then replace the STRING, INTEGER or LOGIC placeholders in the result.
		/// </summary>
		private string Prepend(DriverConditional conditional)
		{

			if (m_type == CodeItemType.Condition_Wait)
				return "While " + conditional.RawDescription;
			else
				return "If " + conditional.RawDescription;
		}

		#region	ICodeItemControl Members
		public event CodeItemChangedEventHandler CodeItemChanged;

		/// <summary>
		/// Nothing is raised when the conditional is null or no handler is attached; otherwise
		/// subscribers get the type, the display text and the conditional's Data.
		/// </summary>
		private void Send(DriverConditional Conditional, string text)
		{
			if (Conditional != null)
				if (CodeItemChanged != null)
					CodeItemChanged(m_type, text, Conditional.Data);
		}
		#endregion


		// pump mode
		private void poolpumpmode_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Initializing) return;

			// The conditional object comes from the driver's collection and is changed in place on
			// every call, so each send overwrites the previous parameter.
			DriverConditional conditional = m_driver.Conditionals["IF_PUMPMODE"];

			string mode = poolpumpmodeComboBox.SelectedItem as string;

			string text = Prepend(conditional);
			text = text.Replace("STRING", mode);
			// Added before Send so the conditional's Data carries the chosen mode along with the
			// text.
			conditional.AddStaticParameter("PUMPMODE", "STRING", mode);
			Send(conditional, text);
		}

		/// <summary>
		/// Same flow as the pool pump handler, using the IF_SPAMODE conditional and a SPAMODE
		/// parameter.
		/// </summary>
		private void spapumpmode_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Initializing) return;

			DriverConditional conditional = m_driver.Conditionals["IF_SPAMODE"];

			string mode = spapumpmodeComboBox.SelectedItem as string;

			string text = Prepend(conditional);
			text = text.Replace("STRING", mode);
			conditional.AddStaticParameter("SPAMODE", "STRING", mode);
			Send(conditional, text);
		}

		//  Change the Pool Set Point
		private void PoolSetPointChanges_ValueChanged(object sender, EventArgs e)
		{
			if (Initializing) return;

			DriverConditional conditional = m_driver.Conditionals["IF_POOL_SETPOINT"];

			// Selecting "=" here raises SelectedIndexChanged, which re-enters this handler and
			// sends once; the outer call then continues and sends again.
			if (poolsetpointconditionComboBox.SelectedIndex < 0)
				poolsetpointconditionComboBox.SelectedIndex = 0;

			// The symbol becomes a name for the condition object, for example ">=" gives
			// GREATER_THAN_OR_EQUAL.
			string condition = GetCompareText(poolsetpointconditionComboBox.SelectedItem as string);
			string setpoint = poolsetpointNumericUpDown.Value.ToString();

			string text = Prepend(conditional);

			// The display text keeps the symbol while the condition gets its name: with ">" and
			// 82, LOGIC becomes ">" and INTEGER becomes "82", and the condition gets GREATER_THAN.
			text = text.Replace("INTEGER", setpoint);
			text = text.Replace("LOGIC", poolsetpointconditionComboBox.SelectedItem.ToString());

			// A new ConditionLogic replaces whatever comparison an earlier call left on this
			// shared conditional.
			conditional.Condition = new ConditionLogic(condition);

			conditional.AddStaticParameter("SETPOINT", "INTEGER", setpoint);

			Send(conditional, text);
		}

		//  Change the Spa Set Point
		private void SpaSetPoint_ValueChanged(object sender, EventArgs e)
		{
			// Same steps as the pool set point handler, against IF_SPA_SETPOINT and its own
			// operator box.
			if (Initializing) return;

			DriverConditional conditional = m_driver.Conditionals["IF_SPA_SETPOINT"];

			if (spasetpointconditionComboBox.SelectedIndex < 0)
				spasetpointconditionComboBox.SelectedIndex = 0;

			string condition = GetCompareText(spasetpointconditionComboBox.SelectedItem as string);
			string setpoint = spasetpointNumericUpDown.Value.ToString();

			string text = Prepend(conditional);

			text = text.Replace("INTEGER", setpoint);
			text = text.Replace("LOGIC", spasetpointconditionComboBox.SelectedItem.ToString());

			conditional.Condition = new ConditionLogic(condition);
			conditional.AddStaticParameter("SETPOINT", "INTEGER", setpoint);

			Send(conditional, text);
		}

		//  Change the Pool Temperature
		private void n_PoolTemp_ValueChanged(object sender, EventArgs e)
		{
			// The three temperature handlers share one shape and all use the TEMPERATURE parameter
			// name, differing only in the conditional key and controls.
			if (Initializing) return;

			DriverConditional conditional = m_driver.Conditionals["IF_POOL_TEMPERATURE"];

			if (pooltemperatureconditionComboBox.SelectedIndex < 0)
				pooltemperatureconditionComboBox.SelectedIndex = 0;

			string condition = GetCompareText(pooltemperatureconditionComboBox.SelectedItem as string);
			string setpoint = pooltemperatureNumericUpDown.Value.ToString();

			string text = Prepend(conditional);

			text = text.Replace("INTEGER", setpoint);
			text = text.Replace("LOGIC", pooltemperatureconditionComboBox.SelectedItem.ToString());

			conditional.Condition = new ConditionLogic(condition);
			conditional.AddStaticParameter("TEMPERATURE", "INTEGER", setpoint);

			Send(conditional, text);
		}

		//  Change the Spa Temperature
		private void n_SpaTemp_ValueChanged(object sender, EventArgs e)
		{
			if (Initializing) return;

			DriverConditional conditional = m_driver.Conditionals["IF_SPA_TEMPERATURE"];

			if (spatemperatureconditionComboBox.SelectedIndex < 0)
				spatemperatureconditionComboBox.SelectedIndex = 0;

			string condition = GetCompareText(spatemperatureconditionComboBox.SelectedItem as string);
			string setpoint = spatemperatureNumericUpDown.Value.ToString();

			string text = Prepend(conditional);

			text = text.Replace("INTEGER", setpoint);
			text = text.Replace("LOGIC", spatemperatureconditionComboBox.SelectedItem.ToString());

			conditional.Condition = new ConditionLogic(condition);
			conditional.AddStaticParameter("TEMPERATURE", "INTEGER", setpoint);

			Send(conditional, text);
		}

		//  Change the Air Temperature
		private void n_AirTemp_ValueChanged(object sender, EventArgs e)
		{
			if (Initializing) return;

			DriverConditional conditional = m_driver.Conditionals["IF_AIR_TEMPERATURE"];

			if (airtemperatureconditionComboBox.SelectedIndex < 0)
				airtemperatureconditionComboBox.SelectedIndex = 0;

			string condition = GetCompareText(airtemperatureconditionComboBox.SelectedItem as string);
			string setpoint = airtemperatureNumericUpDown.Value.ToString();

			string text = Prepend(conditional);

			text = text.Replace("INTEGER", setpoint);
			text = text.Replace("LOGIC", airtemperatureconditionComboBox.SelectedItem.ToString());

			conditional.Condition = new ConditionLogic(condition);
			conditional.AddStaticParameter("TEMPERATURE", "INTEGER", setpoint);

			Send(conditional, text);
		}



		#region Condition Index Changes
		//  Change the condition
		private void PoolSetPointCondition_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Rerunning the value handler rebuilds text, comparison and parameter from both the
			// operator box and the number box.
			PoolSetPointChanges_ValueChanged(sender, e);
		}

		//  Change the condition
		private void cbSpaSetPointCondition_SelectedIndexChanged(object sender, EventArgs e)
		{
			SpaSetPoint_ValueChanged(sender, e);
		}

		//  Change the condition
		private void cbPoolTempCondition_SelectedIndexChanged(object sender, EventArgs e)
		{
			n_PoolTemp_ValueChanged(sender, e);
		}

		//  Change the condition
		private void cbSpaTempCondition_SelectedIndexChanged(object sender, EventArgs e)
		{
			n_SpaTemp_ValueChanged(sender, e);
		}

		//  Change the condition
		private void cbAirTempCondition_SelectedIndexChanged(object sender, EventArgs e)
		{
			n_AirTemp_ValueChanged(sender, e);
		}

		//  Get condition text
		private string GetCompareText(string compare)
		{
			// EQUAL is the default, so "=" and any string not listed below, including null, map to
			// it.
			string test = "EQUAL";
			switch (compare)
			{
				case "!=":
					test = "NOT_EQUAL";
					break;
				case "<":
					test = "LESS_THAN";
					break;
				case ">":
					test = "GREATER_THAN";
					break;
				case "<=":
					test = "LESS_THAN_OR_EQUAL";
					break;
				case ">=":
					test = "GREATER_THAN_OR_EQUAL";
					break;
			}

			return test;
		}
		#endregion


		#region	Code Generation

		private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		#endregion


		#region Change the radio buttons - will change the config
		private void poolpumpmodeRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking only disables the box and leaves its last selection in place.
			poolpumpmodeComboBox.Enabled = poolpumpmodeRadioButton.Checked;
			if (!poolpumpmodeRadioButton.Checked) return;
			if (poolpumpmodeComboBox.Items.Count > 0)
			{
				// Setting the index raises the selection handler only when it changes; the
				// explicit call makes sure a send happens even if the index was already 0.
				poolpumpmodeComboBox.SelectedIndex = 0;
				poolpumpmode_SelectedIndexChanged(sender, e);
			}
		}

		private void spapumpmodeRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			spapumpmodeComboBox.Enabled = spapumpmodeRadioButton.Checked;
			if (!spapumpmodeRadioButton.Checked) return;
			if (spapumpmodeComboBox.Items.Count > 0)
			{
				spapumpmodeComboBox.SelectedIndex = 0;
				spapumpmode_SelectedIndexChanged(sender, e);
			}
		}

		private void poolsetpointRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// This also runs for the button being unchecked; that row is only disabled. Setting the
			// index and value below raises the row's change handler only when they actually
			// change, so the condition is sent once more afterwards.
			poolsetpointconditionComboBox.Enabled = poolsetpointNumericUpDown.Enabled = poolsetpointRadioButton.Checked;
			if (!poolsetpointRadioButton.Checked) return;
			// Resetting to the first operator, "=", whenever the row is checked.
			poolsetpointconditionComboBox.SelectedIndex = 0;
			// Value must lie within this box's Minimum and Maximum or the setter throws; only the
			// pool set point box takes its range from the driver. The halved sum is rounded down,
			// so 60 and 105 give 82 rather than 82.5.
			poolsetpointNumericUpDown.Value = Math.Floor((decimal)(m_driver.MaxTemp + m_driver.MinTemp) / 2);
			PoolSetPointChanges_ValueChanged(sender, e);
		}

		private void spasetpointRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			spasetpointconditionComboBox.Enabled = spasetpointNumericUpDown.Enabled = spasetpointRadioButton.Checked;
			if (!spasetpointRadioButton.Checked) return;
			// Same reset as the pool set point row: "=" and the midpoint of the driver's range,
			// rounded down.
			spasetpointconditionComboBox.SelectedIndex = 0;
			spasetpointNumericUpDown.Value = Math.Floor((decimal)(m_driver.MaxTemp + m_driver.MinTemp) / 2);
			SpaSetPoint_ValueChanged(sender, e);
		}

		private void pooltemperatureRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			pooltemperatureconditionComboBox.Enabled = pooltemperatureNumericUpDown.Enabled = pooltemperatureRadioButton.Checked;
			if (!pooltemperatureRadioButton.Checked) return;
			// Uses the same midpoint formula as the set point rows; this box's range is not set
			// from the driver.
			pooltemperatureconditionComboBox.SelectedIndex = 0;
			pooltemperatureNumericUpDown.Value = Math.Floor((decimal)(m_driver.MaxTemp + m_driver.MinTemp) / 2);
			n_PoolTemp_ValueChanged(sender, e);
		}

		private void spatemperatureRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			spatemperatureconditionComboBox.Enabled = spatemperatureNumericUpDown.Enabled = spatemperatureRadioButton.Checked;
			if (!spatemperatureRadioButton.Checked) return;
			spatemperatureconditionComboBox.SelectedIndex = 0;
			spatemperatureNumericUpDown.Value = Math.Floor((decimal)(m_driver.MaxTemp + m_driver.MinTemp) / 2);
			n_SpaTemp_ValueChanged(sender, e);
		}

		private void airtemperatureRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			airtemperatureconditionComboBox.Enabled = airtemperatureNumericUpDown.Enabled = airtemperatureRadioButton.Checked;
			if (!airtemperatureRadioButton.Checked) return;
			// Same reset and send sequence as the other temperature rows, for the air temperature
			// controls.
			airtemperatureconditionComboBox.SelectedIndex = 0;
			airtemperatureNumericUpDown.Value = Math.Floor((decimal)(m_driver.MaxTemp + m_driver.MinTemp) / 2);
			n_AirTemp_ValueChanged(sender, e);
		}
        #endregion
    }
}
