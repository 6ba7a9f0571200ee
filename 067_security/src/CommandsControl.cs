/*
 * Builds the Security command picker for a driver, choosing by the driver's UseCoolUI flag between
 * an Arm/Disarm/Emergency/Function layout and an older single Press Button layout. On Load the
 * control subscribes to the driver's UpdateDisplay event, registers command-info objects in the
 * inherited m_AllCommandsInfo table, and fills the combo boxes from driver data. Only after that
 * does it set m_InitializationComplete. That flag gates both repopulating, which happens only
 * before it is set, and RenewDisplay, which passes through only after it is set, so selection
 * events raised while the boxes are filled are ignored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Quasario.Client;
using Quasario.Common.Driver;

namespace security
{
	public class CommandsControl : BaseCommandsControl
	{
		private Container components;
		private GroupBox groupBoxSecurity;
		private readonly Driver m_driver;
		private ComboBox cb_ArmTypes;
		private ComboBox cb_EmergencyTypes;
		private ComboBox cb_FunctionTypes;
		private RadioButton rb_Arm;
		private RadioButton rb_Emergency;
		private RadioButton rb_Function;
		private BaseCommandInfoDropdown m_ArmPartitionInfo;
		private BaseCommandInfoDisarm m_DisarmPartitionInfo;
		private BaseCommandInfoDropdown m_EmergencyInfo;
		private ComboBox cb_ButtonChoices;
		private RadioButton rb_PressButton;
		private BaseCommandInfoDropdown m_ExecuteFunctionInfo;
		private RadioButton rb_Disarm;
		private BaseCommandKeypressInfoDropdown m_ButtonPressInfo;

		public CommandsControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
			m_driver.QueryPartitionInfo(false);				// bring back partition types (Fire, Police, etc.) and subscribe for updates
		}

		private void CommandsControl_Load(Object sender, EventArgs e)
		{
			// Dispose removes this subscription; the handler moves calls from other threads onto
			// the UI thread itself.
			m_driver.UpdateDisplay += new UpdateDisplayHandler(UpdateCommandsControlDisplay);

			if (m_driver.UseCoolUI)									// set up basic UI and available commands
				SetupNewUI();
			else
				SetupOldUI();

			// Both calls run before the flag below is set, so the SelectedIndex changes made while
			// filling the boxes never reach base.RenewDisplay.
			UpdateCommandsControlDisplay();							// this fills the ComboBoxes
			UpdateCommandsControlItem();

			m_InitializationComplete = true;
		}

		private void SetupNewUI()
		{
			rb_PressButton.Visible = false;
			cb_ButtonChoices.Visible = false;

			// Each info object binds a command to its radio button and, where it takes a
			// parameter, to the combo box that supplies it.
			m_ArmPartitionInfo     = new BaseCommandArmInfoDropdown		(CreateProxyCommand(Command.PARTITION_ARM),      "ArmType",      "Arm Partition  NAME to INTEGER",			this.rb_Arm,       this.cb_ArmTypes      );
			m_DisarmPartitionInfo  = new BaseCommandInfoDisarm			(CreateProxyCommand(Command.PARTITION_DISARM),   "Disarm Partition  NAME",									this.rb_Disarm  												);
			m_EmergencyInfo        = new BaseCommandSecurityInfoDropdown(CreateProxyCommand(Command.EXECUTE_EMERGENCY), "EmergencyType", "Trigger INTEGER Emergency on NAME",		this.rb_Emergency, this.cb_EmergencyTypes);
			m_ExecuteFunctionInfo  = new BaseCommandSecurityInfoDropdown(CreateProxyCommand(Command.EXECUTE_FUNCTION), "Function",      "Execute Function INTEGER on NAME",		this.rb_Function,  this.cb_FunctionTypes );

			// The keys equal the Tag strings of the radio buttons, and the three type keys below
			// equal the combo boxes' tags, so the radio and combo of one command resolve to the
			// same object.
			m_AllCommandsInfo[Command.PARTITION_ARM.ToString()]     = m_ArmPartitionInfo;
			m_AllCommandsInfo[Command.PARTITION_DISARM.ToString()]  = m_DisarmPartitionInfo;
			m_AllCommandsInfo[Command.EXECUTE_EMERGENCY.ToString()] = m_EmergencyInfo;
			m_AllCommandsInfo[Command.EXECUTE_FUNCTION.ToString()]  = m_ExecuteFunctionInfo;

			m_AllCommandsInfo["ARM_TYPES"]          = m_ArmPartitionInfo;				// everytime the tag "ARM_TYPES" is hit, we want to repaint
			m_AllCommandsInfo["EMERGENCY_TYPES"]    = m_EmergencyInfo;					// everytime the tag "EMERGENCY_TYPES" is hit, we want to repaint
			m_AllCommandsInfo["FUNCTION_TYPES"]     = m_ExecuteFunctionInfo;			// everytime the tag "FUNCTION_TYPES" is hit, we want to repaint

			CurCommand = m_ArmPartitionInfo;
		}

		private void SetupOldUI()
		{
			rb_Arm.Visible = false;
			rb_Disarm.Visible = false;
			cb_ArmTypes.Visible = false;

			rb_Emergency.Visible = false;
			cb_EmergencyTypes.Visible = false;

			rb_Function.Visible = false;
			cb_FunctionTypes.Visible = false;

			// With buttons, only Press Button is offered; without any, no command is registered at
			// all.
			if (m_driver.AllV1Buttons.Count > 0)
			{												// this can only happen for for drivers that were written pre 2.9; they all used the V1 API
				rb_PressButton.Checked = true;
				// rb_PressButton has no Click handler, so only cb_ButtonChoices raises
				// RenewDisplay for this command.
				m_ButtonPressInfo = new BaseCommandKeypressInfoDropdown(CreateProxyCommand(Command.BUTTON_PRESS), "ButtonID", "Press Button:  INTEGER on NAME", this.rb_PressButton, this.cb_ButtonChoices);
				m_AllCommandsInfo[Command.BUTTON_PRESS.ToString()] = m_ButtonPressInfo;
				CurCommand = m_ButtonPressInfo;
			}
			else											// no buttons, implies no Security Panel
			{
				rb_PressButton.Visible = false;				// hide Button Press selection
				cb_ButtonChoices.Visible = false;			// hide Button Press selection
				groupBoxSecurity.Visible = false;			// hide Security Panel
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_driver != null)
			{
				// A new delegate for the same target and method still removes the earlier
				// subscription, because delegate equality compares target and method.
				m_driver.UpdateDisplay -= new UpdateDisplayHandler(UpdateCommandsControlDisplay);
			}
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.groupBoxSecurity = new System.Windows.Forms.GroupBox();
			this.rb_Disarm = new System.Windows.Forms.RadioButton();
			this.rb_PressButton = new System.Windows.Forms.RadioButton();
			this.cb_ButtonChoices = new System.Windows.Forms.ComboBox();
			this.cb_ArmTypes = new System.Windows.Forms.ComboBox();
			this.cb_FunctionTypes = new System.Windows.Forms.ComboBox();
			this.cb_EmergencyTypes = new System.Windows.Forms.ComboBox();
			this.rb_Function = new System.Windows.Forms.RadioButton();
			this.rb_Emergency = new System.Windows.Forms.RadioButton();
			this.rb_Arm = new System.Windows.Forms.RadioButton();
			this.groupBoxSecurity.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxSecurity
			// 
			this.groupBoxSecurity.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.groupBoxSecurity.Controls.Add(this.rb_Disarm);
			this.groupBoxSecurity.Controls.Add(this.rb_PressButton);
			this.groupBoxSecurity.Controls.Add(this.cb_ButtonChoices);
			this.groupBoxSecurity.Controls.Add(this.cb_ArmTypes);
			this.groupBoxSecurity.Controls.Add(this.cb_FunctionTypes);
			this.groupBoxSecurity.Controls.Add(this.cb_EmergencyTypes);
			this.groupBoxSecurity.Controls.Add(this.rb_Function);
			this.groupBoxSecurity.Controls.Add(this.rb_Emergency);
			this.groupBoxSecurity.Controls.Add(this.rb_Arm);
			this.groupBoxSecurity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBoxSecurity.Location = new System.Drawing.Point(3, 3);
			this.groupBoxSecurity.Name = "groupBoxSecurity";
			this.groupBoxSecurity.Size = new System.Drawing.Size(330, 214);
			this.groupBoxSecurity.TabIndex = 4;
			this.groupBoxSecurity.TabStop = false;
			this.groupBoxSecurity.Text = "Security";
			// 
			// rb_Disarm
			// 
			this.rb_Disarm.AutoSize = true;
			this.rb_Disarm.Location = new System.Drawing.Point(16, 84);
			this.rb_Disarm.Name = "rb_Disarm";
			this.rb_Disarm.Size = new System.Drawing.Size(63, 17);
			this.rb_Disarm.TabIndex = 9;
			this.rb_Disarm.TabStop = true;
			this.rb_Disarm.Tag = "PARTITION_DISARM";
			this.rb_Disarm.Text = "Disarm";
			this.rb_Disarm.UseVisualStyleBackColor = true;
			this.rb_Disarm.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// rb_PressButton
			// 
			this.rb_PressButton.AutoSize = true;
			this.rb_PressButton.Location = new System.Drawing.Point(16, 30);
			this.rb_PressButton.Name = "rb_PressButton";
			this.rb_PressButton.Size = new System.Drawing.Size(97, 17);
			this.rb_PressButton.TabIndex = 8;
			this.rb_PressButton.TabStop = true;
			this.rb_PressButton.Tag = "BUTTON_PRESS";
			this.rb_PressButton.Text = "Press Button";
			this.rb_PressButton.UseVisualStyleBackColor = true;
			// 
			// cb_ButtonChoices
			// 
			this.cb_ButtonChoices.FormattingEnabled = true;
			this.cb_ButtonChoices.Location = new System.Drawing.Point(16, 57);
			this.cb_ButtonChoices.Name = "cb_ButtonChoices";
			this.cb_ButtonChoices.Size = new System.Drawing.Size(298, 21);
			this.cb_ButtonChoices.TabIndex = 7;
			this.cb_ButtonChoices.Tag = "BUTTON_PRESS";
			this.cb_ButtonChoices.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
			this.cb_ButtonChoices.Enter += new System.EventHandler(this.RenewDisplay);
			// 
			// cb_ArmTypes
			// 
			this.cb_ArmTypes.FormattingEnabled = true;
			this.cb_ArmTypes.Location = new System.Drawing.Point(156, 42);
			this.cb_ArmTypes.Name = "cb_ArmTypes";
			this.cb_ArmTypes.Size = new System.Drawing.Size(158, 21);
			this.cb_ArmTypes.TabIndex = 5;
			this.cb_ArmTypes.Tag = "ARM_TYPES";
			this.cb_ArmTypes.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
			this.cb_ArmTypes.Enter += new System.EventHandler(this.RenewDisplay);
			// 
			// cb_FunctionTypes
			// 
			this.cb_FunctionTypes.FormattingEnabled = true;
			this.cb_FunctionTypes.Location = new System.Drawing.Point(156, 168);
			this.cb_FunctionTypes.Name = "cb_FunctionTypes";
			this.cb_FunctionTypes.Size = new System.Drawing.Size(158, 21);
			this.cb_FunctionTypes.TabIndex = 4;
			this.cb_FunctionTypes.Tag = "FUNCTION_TYPES";
			this.cb_FunctionTypes.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
			this.cb_FunctionTypes.Enter += new System.EventHandler(this.RenewDisplay);
			// 
			// cb_EmergencyTypes
			// 
			this.cb_EmergencyTypes.FormattingEnabled = true;
			this.cb_EmergencyTypes.Location = new System.Drawing.Point(156, 126);
			this.cb_EmergencyTypes.Name = "cb_EmergencyTypes";
			this.cb_EmergencyTypes.Size = new System.Drawing.Size(158, 21);
			this.cb_EmergencyTypes.TabIndex = 3;
			this.cb_EmergencyTypes.Tag = "EMERGENCY_TYPES";
			this.cb_EmergencyTypes.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
			this.cb_EmergencyTypes.Enter += new System.EventHandler(this.RenewDisplay);
			// 
			// rb_Function
			// 
			this.rb_Function.AutoSize = true;
			this.rb_Function.Location = new System.Drawing.Point(16, 168);
			this.rb_Function.Name = "rb_Function";
			this.rb_Function.Size = new System.Drawing.Size(124, 17);
			this.rb_Function.TabIndex = 2;
			this.rb_Function.TabStop = true;
			this.rb_Function.Tag = "EXECUTE_FUNCTION";
			this.rb_Function.Text = "Execute Function";
			this.rb_Function.UseVisualStyleBackColor = true;
			this.rb_Function.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// rb_Emergency
			// 
			this.rb_Emergency.AutoSize = true;
			this.rb_Emergency.Location = new System.Drawing.Point(16, 126);
			this.rb_Emergency.Name = "rb_Emergency";
			this.rb_Emergency.Size = new System.Drawing.Size(87, 17);
			this.rb_Emergency.TabIndex = 1;
			this.rb_Emergency.TabStop = true;
			this.rb_Emergency.Tag = "EXECUTE_EMERGENCY";
			this.rb_Emergency.Text = "Emergency";
			this.rb_Emergency.UseVisualStyleBackColor = true;
			this.rb_Emergency.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// rb_Arm
			// 
			this.rb_Arm.AutoSize = true;
			this.rb_Arm.Location = new System.Drawing.Point(16, 42);
			this.rb_Arm.Name = "rb_Arm";
			this.rb_Arm.Size = new System.Drawing.Size(46, 17);
			this.rb_Arm.TabIndex = 0;
			this.rb_Arm.TabStop = true;
			this.rb_Arm.Tag = "PARTITION_ARM";
			this.rb_Arm.Text = "Arm";
			this.rb_Arm.UseVisualStyleBackColor = true;
			this.rb_Arm.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// CommandsControl
			// 
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(320, 200);
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.groupBoxSecurity);
			this.Name = "CommandsControl";
			this.Size = new System.Drawing.Size(364, 247);
			this.Load += new System.EventHandler(CommandsControl_Load);
			this.groupBoxSecurity.ResumeLayout(false);
			this.groupBoxSecurity.PerformLayout();
			this.ResumeLayout(false);

		}

		private void UpdateCommandsControlDisplay()					// Methods that change something in the window
		{
			if (InvokeRequired)										// called from another thread: queue the call on the UI thread
			{
				BeginInvoke(new UpdateDisplayHandler(this.UpdateCommandsControlDisplay));
				return;												// Exit this method - we've queued a new call to the method above and
			}														// next time around, "InvokeRequired" will be false.

			// Once Load has finished, later UpdateDisplay notifications leave the combo boxes
			// unchanged.
			if (!m_InitializationComplete)
			{
				if (m_driver.UseCoolUI)
				{
					PopulateArmTypesComboBox();
					PopulateEmergencyTypesComboBox();
					PopulateFunctionTypesComboBox();
				}
				else												// old V1 API
				{
					PopulateButtonChoicesComboBox();				// fills Combo Box of available buttons.
				}
			}
		}

		private void PopulateArmTypesComboBox()
		{
			cb_ArmTypes.Items.Clear();
			if (m_driver.ArmTypesCount > 0)
			{
				foreach (String s in m_driver.ArmTypesList)
					cb_ArmTypes.Items.Add(s);
				// Selecting the first entry raises SelectedValueChanged and so RenewDisplay, which
				// is ignored until initialization completes.
				cb_ArmTypes.SelectedIndex = 0;
			}
			else
			{
				// With no arm types, the Arm choice is greyed out rather than hidden.
				rb_Arm.Enabled = false;
				cb_ArmTypes.Enabled = false;
			}
		}

		private void PopulateEmergencyTypesComboBox()
		{
			cb_EmergencyTypes.Items.Clear();
			// Labels are added in a fixed order; a driver with only HasFire and HasPolice set
			// gives Fire at index 0 and Police at index 1.
			if (m_driver.HasFire) cb_EmergencyTypes.Items.Add("Fire");
			if (m_driver.HasMedical) cb_EmergencyTypes.Items.Add("Medical");
			if (m_driver.HasPanic) cb_EmergencyTypes.Items.Add("Panic");
			if (m_driver.HasPolice) cb_EmergencyTypes.Items.Add("Police");
			if (m_driver.HasAlienInvasion) cb_EmergencyTypes.Items.Add("Invasion");
			if (cb_EmergencyTypes.Items.Count > 0)
				cb_EmergencyTypes.SelectedIndex = 0;
			else
			{
				rb_Emergency.Enabled = false;
				cb_EmergencyTypes.Enabled = false;
			}
		}

		private void PopulateFunctionTypesComboBox()
		{
			cb_FunctionTypes.Items.Clear();
			if (m_driver.FunctionsCount > 0)
			{
				foreach (FunctionInfo s in m_driver.FunctionsList)
					cb_FunctionTypes.Items.Add(s.ToString());
				cb_FunctionTypes.SelectedIndex = 0;
			}
			else
			{
				rb_Function.Enabled = false;
				cb_FunctionTypes.Enabled = false;
			}
		}

		private void PopulateButtonChoicesComboBox()
		{
			cb_ButtonChoices.Items.Clear();							// clear old contents; if there are no buttons, leave it blank
			if (m_driver.AllV1Buttons.Count > 0)
			{
				// The button objects are stored rather than strings, because
				// BaseCommandKeypressInfoDropdown casts SelectedItem back to V1StyleButton to read
				// its Id.
				foreach (V1StyleButton s in m_driver.AllV1Buttons)
					cb_ButtonChoices.Items.Add(s);					// V1StyleButton class has its own toString; we're depending on that
				cb_ButtonChoices.SelectedIndex = 0;
			}
			else
				cb_ButtonChoices.Enabled = false;					// must have no buttons left; leave the ComboBox blank and greyed out
		}

		private ProxyCommand CreateProxyCommand(Command InCommand)
		{
			// Pairs the enum's integer value with its name, so Command.PARTITION_ARM carries the
			// text "PARTITION_ARM".
			return new ProxyCommand((int)InCommand, InCommand.ToString());
		}

		// Overrides

		protected override void RenewDisplay(Object sender, EventArgs e)// we've changed the command; time to update what we're displaying
		{
			// Holds back the Click, Enter and SelectedValueChanged events wired in
			// InitializeComponent until Load has finished.
			if (m_InitializationComplete)
				base.RenewDisplay(sender, e);
		}
	} // end class
} // end namespace
