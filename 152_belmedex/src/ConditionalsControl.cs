/*
 * Lets the user pick one condition out of four: Click is on, Click is off, a backlight level
 * comparison or a backlight preset level comparison. Each change clears the other choices and
 * builds a DriverConditional with index 0 to 3. For the level choices it fills the description
 * template with the operator and value, and sets the comparison and a SETTING parameter. The text
 * is then prefixed with While or If and handed to CodeItemChanged. In each level group the numeric
 * box and the track bar are kept equal to each other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common;
using Quasario.Common.Driver;

namespace belmedex
{
	public class ConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Chooses the While or If prefix in Prepend and is the first argument of every
		/// CodeItemChanged call; the parameterless constructor leaves it at the enum's default.
		/// </summary>
		readonly CodeItemType m_type;

		private System.Windows.Forms.GroupBox groupBoxOutput;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.RadioButton radioButtonBacklightLevel;
		private System.Windows.Forms.NumericUpDown numericUpDownBacklightLevel;
		private System.Windows.Forms.ComboBox comboBoxBacklightCondition;
		private System.Windows.Forms.TrackBar trackBarBacklightLevel;
		private System.Windows.Forms.RadioButton radioButtonBacklightPresetLevel;
		private System.Windows.Forms.NumericUpDown numericUpDownBacklightPresetLevel;
		private System.Windows.Forms.TrackBar trackBarBacklightPresetLevel;
		private System.Windows.Forms.ComboBox comboBoxBacklightPresetCondition;
		private System.Windows.Forms.RadioButton radioButtonIsOff;
		private System.Windows.Forms.RadioButton radioButtonIsOn;

		readonly Driver m_driver;

		public event CodeItemChangedEventHandler CodeItemChanged;

		public ConditionalsControl()
		{
			InitializeComponent();

			// Selecting the first operator "=" makes SelectedItem non-null, which
			// SetBacklightLevel and SetBacklightPresetLevel require before they build anything.
			comboBoxBacklightCondition.SelectedIndex = 0;
			comboBoxBacklightPresetCondition.SelectedIndex = 0;
		}

		public ConditionalsControl(Driver driver, CodeItemType type)
		{
			InitializeComponent();

			comboBoxBacklightCondition.SelectedIndex = 0;
			comboBoxBacklightPresetCondition.SelectedIndex = 0;

			m_driver = driver;
			m_type = type;
		}

		/// <summary>
		/// Checking an already checked button raises no CheckedChanged, so SetBacklightLevel is
		/// also called directly to make sure an initial level condition is always sent.
		/// </summary>
		private void ConditionalsControl_Load(object sender, System.EventArgs e)
		{
			radioButtonBacklightLevel.Checked = true;
			SetBacklightLevel();
		}

		/// <summary>
		/// The null check is needed because the control can change before anyone subscribes;
		/// listeners get the type, the display text and the conditional's Data.
		/// </summary>
		private void NotifyListener(DriverConditional conditional, string text)
		{
			if (CodeItemChanged != null)
				CodeItemChanged(m_type, text, conditional.Data);
		}

		/// <summary>
		/// Until items read as a loop condition ("While ..."); every other type reads as a test
		/// ("If ...").
		/// </summary>
		private string Prepend(DriverConditional conditional)
		{
			if (m_type == CodeItemType.Until)
				return "While " + conditional.RawDescription;
            return "If " + conditional.RawDescription;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxOutput = new System.Windows.Forms.GroupBox();
			this.radioButtonIsOff = new System.Windows.Forms.RadioButton();
			this.radioButtonIsOn = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radioButtonBacklightPresetLevel = new System.Windows.Forms.RadioButton();
			this.numericUpDownBacklightPresetLevel = new System.Windows.Forms.NumericUpDown();
			this.comboBoxBacklightPresetCondition = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.trackBarBacklightPresetLevel = new System.Windows.Forms.TrackBar();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButtonBacklightLevel = new System.Windows.Forms.RadioButton();
			this.numericUpDownBacklightLevel = new System.Windows.Forms.NumericUpDown();
			this.comboBoxBacklightCondition = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.trackBarBacklightLevel = new System.Windows.Forms.TrackBar();
			this.groupBoxOutput.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBacklightPresetLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarBacklightPresetLevel)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBacklightLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarBacklightLevel)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxOutput
			// 
			this.groupBoxOutput.Controls.Add(this.radioButtonIsOff);
			this.groupBoxOutput.Controls.Add(this.radioButtonIsOn);
			this.groupBoxOutput.Controls.Add(this.groupBox2);
			this.groupBoxOutput.Controls.Add(this.groupBox1);
			this.groupBoxOutput.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxOutput.Location = new System.Drawing.Point(0, 0);
			this.groupBoxOutput.Name = "groupBoxOutput";
			this.groupBoxOutput.Size = new System.Drawing.Size(336, 432);
			this.groupBoxOutput.TabIndex = 4;
			this.groupBoxOutput.TabStop = false;
			this.groupBoxOutput.Text = "Output";
			// 
			// radioButtonIsOff
			// 
			this.radioButtonIsOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonIsOff.Location = new System.Drawing.Point(206, 400);
			this.radioButtonIsOff.Name = "radioButtonIsOff";
			this.radioButtonIsOff.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.radioButtonIsOff.Size = new System.Drawing.Size(84, 24);
			this.radioButtonIsOff.TabIndex = 17;
			this.radioButtonIsOff.Text = "Click Is Off";
			this.radioButtonIsOff.CheckedChanged += new System.EventHandler(this.radioButtonIsOff_CheckedChanged);
			// 
			// radioButtonIsOn
			// 
			this.radioButtonIsOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonIsOn.Location = new System.Drawing.Point(46, 400);
			this.radioButtonIsOn.Name = "radioButtonIsOn";
			this.radioButtonIsOn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.radioButtonIsOn.Size = new System.Drawing.Size(84, 24);
			this.radioButtonIsOn.TabIndex = 16;
			this.radioButtonIsOn.Text = "Click Is On";
			this.radioButtonIsOn.CheckedChanged += new System.EventHandler(this.radioButtonIsOn_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radioButtonBacklightPresetLevel);
			this.groupBox2.Controls.Add(this.numericUpDownBacklightPresetLevel);
			this.groupBox2.Controls.Add(this.comboBoxBacklightPresetCondition);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.trackBarBacklightPresetLevel);
			this.groupBox2.Location = new System.Drawing.Point(16, 216);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(304, 176);
			this.groupBox2.TabIndex = 15;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Backlight Preset Level";
			// 
			// radioButtonBacklightPresetLevel
			// 
			this.radioButtonBacklightPresetLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonBacklightPresetLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButtonBacklightPresetLevel.Location = new System.Drawing.Point(10, 52);
			this.radioButtonBacklightPresetLevel.Name = "radioButtonBacklightPresetLevel";
			this.radioButtonBacklightPresetLevel.Size = new System.Drawing.Size(72, 24);
			this.radioButtonBacklightPresetLevel.TabIndex = 13;
			this.radioButtonBacklightPresetLevel.Text = "Level is:";
			this.radioButtonBacklightPresetLevel.Click += new System.EventHandler(this.radioButtonBacklightPresetLevel_Click);
			this.radioButtonBacklightPresetLevel.CheckedChanged += new System.EventHandler(this.radioButtonBacklightPresetLevel_CheckedChanged);
			// 
			// numericUpDownBacklightPresetLevel
			// 
			this.numericUpDownBacklightPresetLevel.Location = new System.Drawing.Point(154, 52);
			this.numericUpDownBacklightPresetLevel.Name = "numericUpDownBacklightPresetLevel";
			this.numericUpDownBacklightPresetLevel.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownBacklightPresetLevel.TabIndex = 9;
			this.numericUpDownBacklightPresetLevel.Value = new System.Decimal(new int[] {
																							23,
																							0,
																							0,
																							0});
			this.numericUpDownBacklightPresetLevel.ValueChanged += new System.EventHandler(this.numericUpDownBacklightPresetLevel_ValueChanged);
			// 
			// comboBoxBacklightPresetCondition
			// 
			this.comboBoxBacklightPresetCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBacklightPresetCondition.Items.AddRange(new object[] {
																				  "=",
																				  ">",
																				  "<",
																				  ">=",
																				  "<=",
																				  "!="});
			this.comboBoxBacklightPresetCondition.Location = new System.Drawing.Point(98, 52);
			this.comboBoxBacklightPresetCondition.Name = "comboBoxBacklightPresetCondition";
			this.comboBoxBacklightPresetCondition.Size = new System.Drawing.Size(40, 21);
			this.comboBoxBacklightPresetCondition.TabIndex = 7;
			this.comboBoxBacklightPresetCondition.SelectedIndexChanged += new System.EventHandler(this.comboBoxBacklightPresetCondition_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(226, 132);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(24, 16);
			this.label4.TabIndex = 12;
			this.label4.Text = "0%";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(218, 76);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(32, 16);
			this.label5.TabIndex = 10;
			this.label5.Text = "50%";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(210, 28);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(40, 16);
			this.label6.TabIndex = 8;
			this.label6.Text = "100%";
			// 
			// trackBarBacklightPresetLevel
			// 
			this.trackBarBacklightPresetLevel.Location = new System.Drawing.Point(250, 28);
			this.trackBarBacklightPresetLevel.Maximum = 100;
			this.trackBarBacklightPresetLevel.Name = "trackBarBacklightPresetLevel";
			this.trackBarBacklightPresetLevel.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBarBacklightPresetLevel.Size = new System.Drawing.Size(45, 120);
			this.trackBarBacklightPresetLevel.TabIndex = 11;
			this.trackBarBacklightPresetLevel.TickFrequency = 10;
			this.trackBarBacklightPresetLevel.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trackBarBacklightPresetLevel.Value = 23;
			this.trackBarBacklightPresetLevel.Scroll += new System.EventHandler(this.trackBarBacklightPresetLevel_Scroll);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioButtonBacklightLevel);
			this.groupBox1.Controls.Add(this.numericUpDownBacklightLevel);
			this.groupBox1.Controls.Add(this.comboBoxBacklightCondition);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.trackBarBacklightLevel);
			this.groupBox1.Location = new System.Drawing.Point(16, 24);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(304, 176);
			this.groupBox1.TabIndex = 14;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Backlight Level";
			// 
			// radioButtonBacklightLevel
			// 
			this.radioButtonBacklightLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonBacklightLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButtonBacklightLevel.Location = new System.Drawing.Point(10, 52);
			this.radioButtonBacklightLevel.Name = "radioButtonBacklightLevel";
			this.radioButtonBacklightLevel.Size = new System.Drawing.Size(72, 24);
			this.radioButtonBacklightLevel.TabIndex = 13;
			this.radioButtonBacklightLevel.Text = "Level is:";
			this.radioButtonBacklightLevel.Click += new System.EventHandler(this.radioButtonBacklightLevel_Click);
			this.radioButtonBacklightLevel.CheckedChanged += new System.EventHandler(this.radioButtonBacklightLevel_CheckedChanged);
			// 
			// numericUpDownBacklightLevel
			// 
			this.numericUpDownBacklightLevel.Location = new System.Drawing.Point(154, 52);
			this.numericUpDownBacklightLevel.Name = "numericUpDownBacklightLevel";
			this.numericUpDownBacklightLevel.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownBacklightLevel.TabIndex = 9;
			this.numericUpDownBacklightLevel.Value = new System.Decimal(new int[] {
																					  23,
																					  0,
																					  0,
																					  0});
			this.numericUpDownBacklightLevel.ValueChanged += new System.EventHandler(this.numericUpDownBacklightLevel_ValueChanged);
			// 
			// comboBoxBacklightCondition
			// 
			this.comboBoxBacklightCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBacklightCondition.Items.AddRange(new object[] {
																			"=",
																			">",
																			"<",
																			">=",
																			"<=",
																			"!="});
			this.comboBoxBacklightCondition.Location = new System.Drawing.Point(98, 52);
			this.comboBoxBacklightCondition.Name = "comboBoxBacklightCondition";
			this.comboBoxBacklightCondition.Size = new System.Drawing.Size(40, 21);
			this.comboBoxBacklightCondition.TabIndex = 7;
			this.comboBoxBacklightCondition.SelectedIndexChanged += new System.EventHandler(this.comboBoxBacklightCondition_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(226, 132);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(24, 16);
			this.label3.TabIndex = 12;
			this.label3.Text = "0%";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(218, 76);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 16);
			this.label2.TabIndex = 10;
			this.label2.Text = "50%";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(210, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 16);
			this.label1.TabIndex = 8;
			this.label1.Text = "100%";
			// 
			// trackBarBacklightLevel
			// 
			this.trackBarBacklightLevel.Location = new System.Drawing.Point(250, 28);
			this.trackBarBacklightLevel.Maximum = 100;
			this.trackBarBacklightLevel.Name = "trackBarBacklightLevel";
			this.trackBarBacklightLevel.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBarBacklightLevel.Size = new System.Drawing.Size(45, 120);
			this.trackBarBacklightLevel.TabIndex = 11;
			this.trackBarBacklightLevel.TickFrequency = 10;
			this.trackBarBacklightLevel.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.trackBarBacklightLevel.Value = 23;
			this.trackBarBacklightLevel.Scroll += new System.EventHandler(this.trackBarBacklightLevel_Scroll);
			// 
			// ConditionalsControl
			// 
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(320, 320);
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.groupBoxOutput);
			this.Name = "ConditionalsControl";
			this.Size = new System.Drawing.Size(336, 440);
			this.Load += new System.EventHandler(this.ConditionalsControl_Load);
			this.groupBoxOutput.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBacklightPresetLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarBacklightPresetLevel)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBacklightLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarBacklightLevel)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Is On or Is Off
		/// <summary>
		/// CheckedChanged fires on both check and uncheck, so work happens only when this button
		/// becomes checked. The level buttons sit in other group boxes, so they are not cleared
		/// automatically and must be unchecked here.
		/// </summary>
		private void radioButtonIsOn_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonIsOn.Checked)
			{
				radioButtonIsOff.Checked = false;
				radioButtonBacklightLevel.Checked = false;
				radioButtonBacklightPresetLevel.Checked = false;				
				// NAME is left unreplaced in the description; only the level conditions substitute
				// placeholders.
				DriverConditional condition = new DriverConditional(0, Conditional.ON.ToString(), "the NAME Click state is ON");
				string conditionText = Prepend(condition);
				NotifyListener(condition, conditionText);
			}
		}

		private void radioButtonIsOff_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonIsOff.Checked)
			{
				radioButtonIsOn.Checked = false;
				radioButtonBacklightLevel.Checked = false;
				radioButtonBacklightPresetLevel.Checked = false;
				DriverConditional condition = new DriverConditional(1, Conditional.OFF.ToString(), "the NAME Click state is OFF");
				string conditionText = Prepend(condition);
				NotifyListener(condition, conditionText);
			}
		}
		#endregion

		#region Backlight Level
		/// <summary>
		/// Checking the level button raises its CheckedChanged, which sends a condition itself. So
		/// a combo change made while another mode is selected sends two notifications: one from
		/// that handler and one from the caller's SetBacklightLevel.
		/// </summary>
		private void SetButtonToBacklight()
		{
			if (!radioButtonBacklightLevel.Checked)
				radioButtonBacklightLevel.Checked = true;
			radioButtonIsOn.Checked = false;
			radioButtonIsOff.Checked = false;
			radioButtonBacklightPresetLevel.Checked = false;
		}

		private void radioButtonBacklightLevel_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonBacklightLevel.Checked)
			{
				SetButtonToBacklight();
				SetBacklightLevel();
			}
		}

		/// <summary>
		/// Clicking a button that is already checked raises no CheckedChanged, so the click re-runs
		/// the handler to send the current condition again.
		/// </summary>
		private void radioButtonBacklightLevel_Click(object sender, System.EventArgs e)
		{
			radioButtonBacklightLevel_CheckedChanged(sender, e);
		}

		private void comboBoxBacklightCondition_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetButtonToBacklight();
			SetBacklightLevel();
		}

		/// <summary>
		/// Both controls span 0 to 100: the NumericUpDown by its defaults and the track bar by its
		/// Maximum. The copied value therefore stays in range; setting the track bar in code does
		/// not raise Scroll.
		/// </summary>
		private void numericUpDownBacklightLevel_ValueChanged(object sender, System.EventArgs e)
		{
			SetButtonToBacklight();
			trackBarBacklightLevel.Value = Convert.ToInt32(numericUpDownBacklightLevel.Value);
			SetBacklightLevel();
		}

		/// <summary>
		/// Setting the numeric value raises its ValueChanged whenever the value differs, which
		/// sends a condition. The call below then sends the same condition a second time.
		/// </summary>
		private void trackBarBacklightLevel_Scroll(object sender, System.EventArgs e)
		{
			SetButtonToBacklight();
			numericUpDownBacklightLevel.Value = (Decimal)trackBarBacklightLevel.Value;
			SetBacklightLevel();
		}
		#endregion

		#region Backlight Preset Level
		/// <summary>
		/// Mirrors SetButtonToBacklight for the preset group, with the same double notification
		/// when this button gets checked.
		/// </summary>
		private void SetButtonToBacklightPreset()
		{
			if (!radioButtonBacklightPresetLevel.Checked)
				radioButtonBacklightPresetLevel.Checked = true;
			radioButtonIsOn.Checked = false;
			radioButtonIsOff.Checked = false;
			radioButtonBacklightLevel.Checked = false;
		}

		private void radioButtonBacklightPresetLevel_Click(object sender, System.EventArgs e)
		{
			radioButtonBacklightPresetLevel_CheckedChanged(sender, e);
		}

		private void radioButtonBacklightPresetLevel_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonBacklightPresetLevel.Checked)
			{
				SetButtonToBacklightPreset();
				SetBacklightPresetLevel();
			}
		}

		private void comboBoxBacklightPresetCondition_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetButtonToBacklightPreset();
			SetBacklightPresetLevel();
		}

		private void numericUpDownBacklightPresetLevel_ValueChanged(object sender, System.EventArgs e)
		{
			SetButtonToBacklightPreset();
			trackBarBacklightPresetLevel.Value = Convert.ToInt32(numericUpDownBacklightPresetLevel.Value);
			SetBacklightPresetLevel();
		}

		private void trackBarBacklightPresetLevel_Scroll(object sender, System.EventArgs e)
		{
			SetButtonToBacklightPreset();
			numericUpDownBacklightPresetLevel.Value = (Decimal)trackBarBacklightPresetLevel.Value;
			SetBacklightPresetLevel();
		}
		#endregion

		#region Common
		/// <summary>
		/// Any symbol not matched below, including "=", yields EQUAL. For example, "&gt;=" gives
		/// GREATER_THAN_OR_EQUAL and "!=" gives NOT_EQUAL.
		/// </summary>
		private string GetCompareText(string compare)
		{
			string compareText = "EQUAL";
			switch (compare)
			{
				case "!=":
				{
					compareText = "NOT_EQUAL";
					break;
				}
				case "<":
				{
					compareText = "LESS_THAN";
					break;
				}
				case ">":
				{
					compareText = "GREATER_THAN";
					break;
				}
				case "<=":
				{
					compareText = "LESS_THAN_OR_EQUAL";
					break;
				}
				case ">=":
				{
					compareText = "GREATER_THAN_OR_EQUAL";
					break;
				}
			}
			return compareText;
		}

		/// <summary>
		/// Say RawDescription returns the template, the type is Until, the operator is "&gt;" and
		/// the value is 40. The text becomes "While the NAME Backlight Level is &gt; 40%", the
		/// comparison becomes GREATER_THAN and SETTING is "40". The value goes into the text and
		/// the parameter as the decimal's string.
		/// </summary>
		private void SetBacklightLevel()
		{
			// Without a selected operator no conditional is built and nothing is sent.
			if (comboBoxBacklightCondition.SelectedItem != null)
			{
				DriverConditional condition = new DriverConditional(2, Conditional.BACKLIGHT_LEVEL.ToString(), "the NAME Backlight Level is LOGIC INTEGER%");
				string conditionText = Prepend(condition);
				string compareText = GetCompareText(comboBoxBacklightCondition.SelectedItem.ToString());
				conditionText = conditionText.Replace("INTEGER", numericUpDownBacklightLevel.Value.ToString());
				conditionText = conditionText.Replace("LOGIC", comboBoxBacklightCondition.SelectedItem.ToString());

				condition.Condition = new ConditionLogic(compareText);

				condition.AddStaticParameter("SETTING", "INTEGER", numericUpDownBacklightLevel.Value.ToString());
				NotifyListener(condition, conditionText);
			}
		}

		/// <summary>
		/// Same steps as SetBacklightLevel, using index 3, the preset template and the preset
		/// group's controls.
		/// </summary>
		private void SetBacklightPresetLevel()
		{
			if (comboBoxBacklightPresetCondition.SelectedItem != null)
			{
				DriverConditional condition = new DriverConditional(3, Conditional.BACKLIGHT_PRESET_LEVEL.ToString(), "the NAME Backlight Preset Level is LOGIC INTEGER%");
				string conditionText = Prepend(condition);
				string compareText = GetCompareText(comboBoxBacklightPresetCondition.SelectedItem.ToString());
				conditionText = conditionText.Replace("INTEGER", numericUpDownBacklightPresetLevel.Value.ToString());
				conditionText = conditionText.Replace("LOGIC", comboBoxBacklightPresetCondition.SelectedItem.ToString());

				condition.Condition = new ConditionLogic(compareText);

				condition.AddStaticParameter("SETTING", "INTEGER", numericUpDownBacklightPresetLevel.Value.ToString());
				NotifyListener(condition, conditionText);
			}
		}
		#endregion
	}
}
