/*
 * A Windows Forms dialog that shows and edits a thermostat driver's advanced settings: temperature
 * calibration, heat and cool cutoffs, stage timings, allowed system modes, fan-speed counts and a
 * heat-pump switch. Data flows both ways. The driver's UpdateDisplay event runs
 * UpdateAdvancedConfigDisplay, which copies driver values into the controls. Click, Leave and
 * Deactivate handlers write control values back to driver properties. Load must attach the six
 * stage controls to the driver's stages before the first refresh, because SetupStageDelays asks
 * each control to update its fields. The driver's CanChangeFanCount decides whether the fan-speed
 * panels and stage controls are shown or the auxiliary stage group box is.
 */
namespace thermostat_gen
{
	public class DeviceConfigDialog : Quasario.Client.Settings.SizeManagedForm
	{
		#region -- Windows Form Designer generated variables --
		/// <summary>
		/// The driver supplies every displayed value and receives every edit; it is stored before
		/// InitializeComponent and stays subscribed to until Dispose.
		/// </summary>
		private Driver m_driver;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label SystemModes_label;
		private System.Windows.Forms.RadioButton rb_CoolingFanSpeeds_3;
		private System.Windows.Forms.RadioButton rb_HeatingFanSpeeds_3;
		private System.Windows.Forms.Panel HeatingFanSpeeds_panel;
		private System.Windows.Forms.RadioButton rb_HeatingFanSpeeds_2;
		private System.Windows.Forms.RadioButton rb_HeatingFanSpeeds_1;
		private System.Windows.Forms.RadioButton rb_CoolingFanSpeeds_2;
		private System.Windows.Forms.Label CoolingFanSpeeds_label;
		private System.Windows.Forms.RadioButton rb_CoolingFanSpeeds_1;
		private System.Windows.Forms.RadioButton Auto_radioButton;
		private System.Windows.Forms.Panel SystemModes_panel;
		private System.Windows.Forms.RadioButton HeatCool_radioButton;
		private System.Windows.Forms.RadioButton CoolOnly_radioButton;
		private System.Windows.Forms.RadioButton HeatOnly_radioButton;
		private System.Windows.Forms.Label HeatingFanSpeeds_label;
		private System.Windows.Forms.Panel CoolingFanSpeeds_panel;
		private System.Windows.Forms.Label lb_Calibration;
		private System.Windows.Forms.NumericUpDown ud_Calibration;
		private System.Windows.Forms.Label lb_CalibrationUnits;
		private System.Windows.Forms.Button bu_SetCalibration;
		private System.Windows.Forms.Label lb_HeatingCutoff;
		private System.Windows.Forms.NumericUpDown ud_HeatingCutoff;
		private System.Windows.Forms.Label lb_HeatingCutoffUnits;
		private System.Windows.Forms.Label lb_HeatCutoffDoc;
		private System.Windows.Forms.Button bu_SetHeatCutoff;
		private System.Windows.Forms.Button bu_SetCoolCutoff;
		private System.Windows.Forms.Label lb_CoolCutoffDoc;
		private System.Windows.Forms.Label lb_CoolingCutoffUnits;
		private System.Windows.Forms.NumericUpDown ud_CoolingCutoff;
		private System.Windows.Forms.Label lb_CoolCutoff;
		private System.Windows.Forms.Label lb_CalibrationDoc;
		private TStatStageControl StageControl_Heat1;
		private TStatStageControl StageControl_Heat2;
		private TStatStageControl StageControl_Heat3;
		private TStatStageControl StageControl_Cool1;
		private TStatStageControl StageControl_Cool2;
		private TStatStageControl StageControl_Cool3;
		private System.Windows.Forms.Label lb_MinimumOffTime;
		private System.Windows.Forms.NumericUpDown ud_MinimumOffTime;
		private System.Windows.Forms.GroupBox gb_AuxiliaryStage;
		private System.Windows.Forms.NumericUpDown ud_AuxCutoffDelay;
		private System.Windows.Forms.NumericUpDown ud_AuxStageDelay;
		private System.Windows.Forms.Label lb_StageCutoffDelay;
		private System.Windows.Forms.Label lb_AuxStageDelay;
		private System.Windows.Forms.TextBox tb_AuxCutoffDisabled;
		private System.Windows.Forms.TextBox tb_StageDelayDisabled;
		private System.Windows.Forms.CheckBox cb_HeatPumpVirtualSwitch;
		#endregion

		public DeviceConfigDialog(Driver driver)
		{
			m_driver = driver;
			InitializeComponent();

			// Subscribing only after InitializeComponent means any display update finds the
			// controls already built; Dispose removes this handler again so the driver stops
			// calling into the closed dialog.
			m_driver.UpdateDisplay += new UpdateDisplayHandler(UpdateAdvancedConfigDisplay);
		}

		/// <summary>
		/// Update the display of the Advanced Configuration Dialog
		/// </summary>
		private void UpdateAdvancedConfigDisplay()
		{
			// UpdateDisplay may be raised off the UI thread, so the call is re-queued with
			// BeginInvoke and runs later on the UI thread without blocking the caller.
			if(this.InvokeRequired)
				this.BeginInvoke(new UpdateDisplayHandler(UpdateAdvancedConfigDisplay));
			else
			{
				SetSystemModeRadioButtons();
				// Fan-speed panels show only when the fan count can change and the driver can heat
				// or cool respectively; a heat-only driver shows just the heating panel.
				FanSpeedsVisible						= m_driver.CanChangeFanCount;
				SetHeatFanSpeedButtons();
				SetCoolFanSpeedButtons();
				
				UnitsAbbreviation						= m_driver.DisplayUnitsAbbreviation;
				// Maximum and Minimum are set before Value because NumericUpDown throws if Value
				// falls outside its current range.
				ud_Calibration.Maximum					= m_driver.CalibrationMax;
				ud_Calibration.Minimum					= m_driver.CalibrationMin;
				ud_Calibration.Value					= m_driver.Calibration;

				// Only the maximum is taken from the driver; the cutoff minimum stays at the
				// control's default of zero.
				ud_HeatingCutoff.Maximum				= m_driver.CutoffMax;
				ud_HeatingCutoff.Value					= m_driver.HeatCutoff;
				ud_CoolingCutoff.Maximum				= m_driver.CutoffMax;
				ud_CoolingCutoff.Value					= m_driver.CoolCutoff;

				ud_MinimumOffTime.Value					= m_driver.StageMinimumOffTime;

				// Set the group box location to where the heat speeds and cool speeds were
				gb_AuxiliaryStage.Location				= HeatingFanSpeeds_label.Location;
				// Setting these values raises ValueChanged, which reaches AuxGroupBoxDisplay; that
				// call does nothing while the group box is hidden, so SetupStageDelays refreshes
				// it again after making the box visible.
				ud_AuxStageDelay.Value					= m_driver.AuxStageDelay;
				ud_AuxCutoffDelay.Value					= m_driver.AuxStageCutoffDelay;


				// Runs after the fan speeds are read, since stage-control visibility depends on
				// the fan-speed counts.
				SetupStageDelays();
				
				cb_HeatPumpVirtualSwitch.Checked		= m_driver.HeatPumpVirtualSwitch;
			}
		}

		/// <summary>
		/// Write-only; puts the driver's unit abbreviation on all three unit labels so calibration
		/// and both cutoffs show the same unit.
		/// </summary>
		private string UnitsAbbreviation
		{
			set
			{
				lb_CalibrationUnits.Text	= value;
				lb_HeatingCutoffUnits.Text	= value;
				lb_CoolingCutoffUnits.Text	= value;
			}
		}

		/// <summary>
		/// Hooks up the stage controls
		/// </summary>
		private void DeviceConfigDialog_Load(object sender, System.EventArgs e)
		{
			// Mode and heat-pump visibility are set once at load, not on each display update.
			HvacModesVisible 		= m_driver.CanChangeHvacModes;
			cb_HeatPumpVirtualSwitch.Visible = m_driver.CanSetHeatPumpVirtualSwitch;

			// Attach the stages to the controls
			StageControl_Heat1.AttachStage(m_driver, m_driver.HeatStage1);
			// Each control is bound to the driver and one stage here; later UpdateAllFields calls
			// rely on this binding being in place.
			StageControl_Heat2.AttachStage(m_driver, m_driver.HeatStage2);
			StageControl_Heat3.AttachStage(m_driver, m_driver.HeatStage3);

			StageControl_Cool1.AttachStage(m_driver, m_driver.CoolStage1);
			StageControl_Cool2.AttachStage(m_driver, m_driver.CoolStage2);
			StageControl_Cool3.AttachStage(m_driver, m_driver.CoolStage3);

			// Fills every control once on open instead of waiting for the driver's first
			// UpdateDisplay.
			UpdateAdvancedConfigDisplay();
		}

		private void SetupStageDelays()
		{
			// Update all stage control fields
			StageControl_Heat1.UpdateAllFields();
			StageControl_Heat2.UpdateAllFields();
			StageControl_Heat3.UpdateAllFields();
			StageControl_Cool1.UpdateAllFields();
			StageControl_Cool2.UpdateAllFields();
			StageControl_Cool3.UpdateAllFields();

			// Set the group box display
			if(m_driver.CanChangeFanCount)
			{
				// The fan-speed count decides how many stage controls show: with HeatingFanSpeeds
				// at 2, Heat1 and Heat2 are visible and Heat3 is hidden, and at 0 all three are
				// hidden.
				StageControl_Heat1.Visible	= m_driver.HeatingFanSpeeds != 0;
				StageControl_Heat2.Visible	= m_driver.HeatingFanSpeeds > 1;
				StageControl_Heat3.Visible	= m_driver.HeatingFanSpeeds > 2;
				StageControl_Cool1.Visible	= m_driver.CoolingFanSpeeds != 0;
				StageControl_Cool2.Visible	= m_driver.CoolingFanSpeeds > 1;
				StageControl_Cool3.Visible	= m_driver.CoolingFanSpeeds > 2;
				
				gb_AuxiliaryStage.Visible	= false;
			}
			else
			{
				// Without a changeable fan count the auxiliary box replaces the stage rows and its
				// Disabled indicators are refreshed.
				gb_AuxiliaryStage.Visible	= true;
				AuxGroupBoxDisplay();
			}
		}

		#region --System Modes --
		/// <summary>
		/// Sets the visibility of the HVAC modes panel
		/// </summary>
		/// <param name="value">The visibility state</param>
		private bool HvacModesVisible
		{
			set
			{
				SystemModes_label.Visible	= value;
				SystemModes_panel.Visible	= value;
			}
		}
		#endregion

		#region -- Fan Speeds --
		/// <summary>
		/// Sets the visibility of the Fan Speeds panel
		/// </summary>
		/// <param name="value">The visibility state</param>
		private bool FanSpeedsVisible
		{
			set
			{
				HeatFanSpeedsVisible = value && m_driver.CanHeat;
				CoolFanSpeedsVisible = value && m_driver.CanCool;
			}
		}
		#endregion

		#region -- Controller UI Events --
		// -- SystemMode Radio Buttons --
		private void SystemModes_radioClick(object sender, System.EventArgs e)
		{
			// Each mode button's Tag holds an AllowedModes member name (HEAT, COOL, HEAT_COOL,
			// AUTO), which Enum.Parse turns back into the enum value.
			if(sender is System.Windows.Forms.RadioButton rb)
				m_driver.CurrentAllowedModes = (AllowedModes)System.Enum.Parse(typeof(AllowedModes), rb.Tag.ToString());
		}

		// -- HeatingFanSpeed Radio Buttons --
		private void HeatingFanSpeeds_radioClilck(object sender, System.EventArgs e)
		{
			// Tags "1" to "3" are parsed into the driver's heating fan-speed count.
			if(sender is System.Windows.Forms.RadioButton rb)
				m_driver.HeatingFanSpeeds		= uint.Parse(rb.Tag.ToString());
		}

		// -- CoolingFanSpeed Radio Buttons --
		private void CoolingFanSpeeds_radioClilck(object sender, System.EventArgs e)
		{
			if(sender is System.Windows.Forms.RadioButton rb)
				m_driver.CoolingFanSpeeds		= uint.Parse(rb.Tag.ToString());
		}
		#endregion

		#region -- UI Updaters --
		/// <summary>
		/// Sets the state of the radio buttons for the system modes
		/// </summary>
		private void SetSystemModeRadioButtons()
		{
			// If the current mode matches none of the four values, every button ends up unchecked.
			HeatOnly_radioButton.Checked 	=	m_driver.CurrentAllowedModes == AllowedModes.HEAT;
			CoolOnly_radioButton.Checked 	=	m_driver.CurrentAllowedModes == AllowedModes.COOL;
			HeatCool_radioButton.Checked 	=	m_driver.CurrentAllowedModes == AllowedModes.HEAT_COOL;
			Auto_radioButton.Checked		=	m_driver.CurrentAllowedModes == AllowedModes.AUTO;
		}

		/// <summary>
		/// Sets the radio buttons for the heating fan speeds
		/// </summary>
		private void SetHeatFanSpeedButtons()
		{
			// A count of 0 or above 3 leaves all three buttons unchecked.
			rb_HeatingFanSpeeds_1.Checked	= m_driver.HeatingFanSpeeds == 1;
			rb_HeatingFanSpeeds_2.Checked	= m_driver.HeatingFanSpeeds == 2;
			rb_HeatingFanSpeeds_3.Checked	= m_driver.HeatingFanSpeeds == 3;
		}

		/// <summary>
		/// Sets the HeatingFanSpeeds visible state
		/// </summary>
		private bool HeatFanSpeedsVisible
		{
			set
			{
				HeatingFanSpeeds_label.Visible	= value;
				HeatingFanSpeeds_panel.Visible	= value;
			}
		}

		/// <summary>
		/// Sets the CoolingFanSpeeds visible state
		/// </summary>
		private bool CoolFanSpeedsVisible
		{
			set
			{
				CoolingFanSpeeds_label.Visible	= value;
				CoolingFanSpeeds_panel.Visible	= value;
			}
		}

		/// <summary>
		/// Sets the radio buttons for the cool fan speeds
		/// </summary>
		private void SetCoolFanSpeedButtons()
		{
			rb_CoolingFanSpeeds_1.Checked	= m_driver.CoolingFanSpeeds == 1;
			rb_CoolingFanSpeeds_2.Checked	= m_driver.CoolingFanSpeeds == 2;
			rb_CoolingFanSpeeds_3.Checked	= m_driver.CoolingFanSpeeds == 3;
		}
		#endregion

		#region -- Command Buttons --
		private void bu_SetCalibration_Click(object sender, System.EventArgs e)
		{
			// Calibration and the cutoffs reach the driver only on a button click, not when the
			// spinner changes; the decimal is cast to int.
			m_driver.Calibration = (int)ud_Calibration.Value;
		}

		private void bu_SetHeatCutoff_Click(object sender, System.EventArgs e)
		{
			m_driver.HeatCutoff = (int)ud_HeatingCutoff.Value;
		}

		private void bu_SetCoolCutoff_Click(object sender, System.EventArgs e)
		{
			m_driver.CoolCutoff = (int)ud_CoolingCutoff.Value;
		}

		/// <summary>
		/// Deactivate repeats the Leave handlers' writes, so timing values edited without leaving
		/// the spinner are still sent when focus leaves the dialog.
		/// </summary>
		private void DeviceConfigDialog_Deactivate(object sender, System.EventArgs e)
		{
			// Send the values off when the user leaves the advanced config dialog
			m_driver.SendAllStageInfoToDriver();
			m_driver.StageMinimumOffTime						= (uint)ud_MinimumOffTime.Value;
			m_driver.AuxStageDelay								= (uint)ud_AuxStageDelay.Value;
			m_driver.AuxStageCutoffDelay						= (uint)ud_AuxCutoffDelay.Value;
		}

		private void ud_MinimumOffTime_Leave(object sender, System.EventArgs e)
		{
			// The spinner range is 0 to 255, so the uint cast keeps the value unchanged.
			m_driver.StageMinimumOffTime						= (uint)ud_MinimumOffTime.Value;
		}

		private void ud_AuxStageDelay_Leave(object sender, System.EventArgs e)
		{
			m_driver.AuxStageDelay								= (uint)ud_AuxStageDelay.Value;
		}

		private void ud_AuxCutoffDelay_Leave(object sender, System.EventArgs e)
		{
			m_driver.AuxStageCutoffDelay						= (uint)ud_AuxCutoffDelay.Value;

		}

		/// <summary>
		/// Wired to ValueChanged on both auxiliary spinners, so the Disabled indicators follow each
		/// change.
		/// </summary>
		private void AuxGroupBoxChanged(object sender, System.EventArgs e)
		{
			AuxGroupBoxDisplay();
		}

		private void AuxGroupBoxDisplay()
		{
			// Does nothing while the group box is hidden.
			if(gb_AuxiliaryStage.Visible)
			{
				// At the maximum of 255 the read-only "Disabled" text box, placed over part of the
				// spinner, becomes visible.
				tb_StageDelayDisabled.Visible					= (ud_AuxStageDelay.Value == 255);
				tb_AuxCutoffDisabled.Visible					= (ud_AuxCutoffDelay.Value == 255);
			}
		}

		private void cb_HeatPumpVirtualSwitch_Click(object sender, System.EventArgs e)
		{
			// Click fires after the check state toggles, so Checked already holds the new value.
			m_driver.HeatPumpVirtualSwitch = cb_HeatPumpVirtualSwitch.Checked;
		}
		#endregion

		#region -- Form Generated Methods --
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Removing a new delegate with the same target and method unsubscribes the one
				// added in the constructor; this runs only on explicit disposal.
				m_driver.UpdateDisplay -= new UpdateDisplayHandler(UpdateAdvancedConfigDisplay);
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.SystemModes_label = new System.Windows.Forms.Label();
			this.rb_CoolingFanSpeeds_3 = new System.Windows.Forms.RadioButton();
			this.rb_HeatingFanSpeeds_3 = new System.Windows.Forms.RadioButton();
			this.HeatingFanSpeeds_panel = new System.Windows.Forms.Panel();
			this.rb_HeatingFanSpeeds_2 = new System.Windows.Forms.RadioButton();
			this.rb_HeatingFanSpeeds_1 = new System.Windows.Forms.RadioButton();
			this.rb_CoolingFanSpeeds_2 = new System.Windows.Forms.RadioButton();
			this.CoolingFanSpeeds_label = new System.Windows.Forms.Label();
			this.rb_CoolingFanSpeeds_1 = new System.Windows.Forms.RadioButton();
			this.Auto_radioButton = new System.Windows.Forms.RadioButton();
			this.SystemModes_panel = new System.Windows.Forms.Panel();
			this.HeatCool_radioButton = new System.Windows.Forms.RadioButton();
			this.CoolOnly_radioButton = new System.Windows.Forms.RadioButton();
			this.HeatOnly_radioButton = new System.Windows.Forms.RadioButton();
			this.HeatingFanSpeeds_label = new System.Windows.Forms.Label();
			this.CoolingFanSpeeds_panel = new System.Windows.Forms.Panel();
			this.lb_Calibration = new System.Windows.Forms.Label();
			this.ud_Calibration = new System.Windows.Forms.NumericUpDown();
			this.lb_CalibrationUnits = new System.Windows.Forms.Label();
			this.bu_SetCalibration = new System.Windows.Forms.Button();
			this.lb_HeatingCutoff = new System.Windows.Forms.Label();
			this.ud_HeatingCutoff = new System.Windows.Forms.NumericUpDown();
			this.lb_HeatingCutoffUnits = new System.Windows.Forms.Label();
			this.lb_HeatCutoffDoc = new System.Windows.Forms.Label();
			this.bu_SetHeatCutoff = new System.Windows.Forms.Button();
			this.bu_SetCoolCutoff = new System.Windows.Forms.Button();
			this.lb_CoolCutoffDoc = new System.Windows.Forms.Label();
			this.lb_CoolingCutoffUnits = new System.Windows.Forms.Label();
			this.ud_CoolingCutoff = new System.Windows.Forms.NumericUpDown();
			this.lb_CoolCutoff = new System.Windows.Forms.Label();
			this.lb_CalibrationDoc = new System.Windows.Forms.Label();
			this.lb_MinimumOffTime = new System.Windows.Forms.Label();
			this.ud_MinimumOffTime = new System.Windows.Forms.NumericUpDown();
			this.StageControl_Cool3 = new thermostat_gen.TStatStageControl();
			this.StageControl_Cool2 = new thermostat_gen.TStatStageControl();
			this.StageControl_Cool1 = new thermostat_gen.TStatStageControl();
			this.StageControl_Heat3 = new thermostat_gen.TStatStageControl();
			this.StageControl_Heat2 = new thermostat_gen.TStatStageControl();
			this.StageControl_Heat1 = new thermostat_gen.TStatStageControl();
			this.gb_AuxiliaryStage = new System.Windows.Forms.GroupBox();
			this.tb_AuxCutoffDisabled = new System.Windows.Forms.TextBox();
			this.tb_StageDelayDisabled = new System.Windows.Forms.TextBox();
			this.ud_AuxCutoffDelay = new System.Windows.Forms.NumericUpDown();
			this.ud_AuxStageDelay = new System.Windows.Forms.NumericUpDown();
			this.lb_StageCutoffDelay = new System.Windows.Forms.Label();
			this.lb_AuxStageDelay = new System.Windows.Forms.Label();
			this.cb_HeatPumpVirtualSwitch = new System.Windows.Forms.CheckBox();
			this.HeatingFanSpeeds_panel.SuspendLayout();
			this.SystemModes_panel.SuspendLayout();
			this.CoolingFanSpeeds_panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ud_Calibration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ud_HeatingCutoff)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ud_CoolingCutoff)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ud_MinimumOffTime)).BeginInit();
			this.gb_AuxiliaryStage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ud_AuxCutoffDelay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ud_AuxStageDelay)).BeginInit();
			this.SuspendLayout();
			// 
			// SystemModes_label
			// 
			this.SystemModes_label.AutoSize = true;
			this.SystemModes_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SystemModes_label.Location = new System.Drawing.Point(47, 607);
			this.SystemModes_label.Name = "SystemModes_label";
			this.SystemModes_label.Size = new System.Drawing.Size(92, 13);
			this.SystemModes_label.TabIndex = 6;
			this.SystemModes_label.Text = "System Modes:";
			// 
			// rb_CoolingFanSpeeds_3
			// 
			this.rb_CoolingFanSpeeds_3.AutoSize = true;
			this.rb_CoolingFanSpeeds_3.Location = new System.Drawing.Point(121, 3);
			this.rb_CoolingFanSpeeds_3.Name = "rb_CoolingFanSpeeds_3";
			this.rb_CoolingFanSpeeds_3.Size = new System.Drawing.Size(31, 17);
			this.rb_CoolingFanSpeeds_3.TabIndex = 2;
			this.rb_CoolingFanSpeeds_3.TabStop = true;
			this.rb_CoolingFanSpeeds_3.Tag = "3";
			this.rb_CoolingFanSpeeds_3.Text = "3";
			this.rb_CoolingFanSpeeds_3.UseVisualStyleBackColor = true;
			this.rb_CoolingFanSpeeds_3.Click += new System.EventHandler(this.CoolingFanSpeeds_radioClilck);
			// 
			// rb_HeatingFanSpeeds_3
			// 
			this.rb_HeatingFanSpeeds_3.AutoSize = true;
			this.rb_HeatingFanSpeeds_3.Location = new System.Drawing.Point(121, 3);
			this.rb_HeatingFanSpeeds_3.Name = "rb_HeatingFanSpeeds_3";
			this.rb_HeatingFanSpeeds_3.Size = new System.Drawing.Size(31, 17);
			this.rb_HeatingFanSpeeds_3.TabIndex = 2;
			this.rb_HeatingFanSpeeds_3.TabStop = true;
			this.rb_HeatingFanSpeeds_3.Tag = "3";
			this.rb_HeatingFanSpeeds_3.Text = "3";
			this.rb_HeatingFanSpeeds_3.UseVisualStyleBackColor = true;
			this.rb_HeatingFanSpeeds_3.Click += new System.EventHandler(this.HeatingFanSpeeds_radioClilck);
			// 
			// HeatingFanSpeeds_panel
			// 
			this.HeatingFanSpeeds_panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.HeatingFanSpeeds_panel.Controls.Add(this.rb_HeatingFanSpeeds_3);
			this.HeatingFanSpeeds_panel.Controls.Add(this.rb_HeatingFanSpeeds_2);
			this.HeatingFanSpeeds_panel.Controls.Add(this.rb_HeatingFanSpeeds_1);
			this.HeatingFanSpeeds_panel.Location = new System.Drawing.Point(178, 506);
			this.HeatingFanSpeeds_panel.Name = "HeatingFanSpeeds_panel";
			this.HeatingFanSpeeds_panel.Size = new System.Drawing.Size(184, 27);
			this.HeatingFanSpeeds_panel.TabIndex = 9;
			// 
			// rb_HeatingFanSpeeds_2
			// 
			this.rb_HeatingFanSpeeds_2.AutoSize = true;
			this.rb_HeatingFanSpeeds_2.Location = new System.Drawing.Point(64, 3);
			this.rb_HeatingFanSpeeds_2.Name = "rb_HeatingFanSpeeds_2";
			this.rb_HeatingFanSpeeds_2.Size = new System.Drawing.Size(31, 17);
			this.rb_HeatingFanSpeeds_2.TabIndex = 1;
			this.rb_HeatingFanSpeeds_2.TabStop = true;
			this.rb_HeatingFanSpeeds_2.Tag = "2";
			this.rb_HeatingFanSpeeds_2.Text = "2";
			this.rb_HeatingFanSpeeds_2.UseVisualStyleBackColor = true;
			this.rb_HeatingFanSpeeds_2.Click += new System.EventHandler(this.HeatingFanSpeeds_radioClilck);
			// 
			// rb_HeatingFanSpeeds_1
			// 
			this.rb_HeatingFanSpeeds_1.AutoSize = true;
			this.rb_HeatingFanSpeeds_1.Location = new System.Drawing.Point(7, 3);
			this.rb_HeatingFanSpeeds_1.Name = "rb_HeatingFanSpeeds_1";
			this.rb_HeatingFanSpeeds_1.Size = new System.Drawing.Size(31, 17);
			this.rb_HeatingFanSpeeds_1.TabIndex = 0;
			this.rb_HeatingFanSpeeds_1.TabStop = true;
			this.rb_HeatingFanSpeeds_1.Tag = "1";
			this.rb_HeatingFanSpeeds_1.Text = "1";
			this.rb_HeatingFanSpeeds_1.UseVisualStyleBackColor = true;
			this.rb_HeatingFanSpeeds_1.Click += new System.EventHandler(this.HeatingFanSpeeds_radioClilck);
			// 
			// rb_CoolingFanSpeeds_2
			// 
			this.rb_CoolingFanSpeeds_2.AutoSize = true;
			this.rb_CoolingFanSpeeds_2.Location = new System.Drawing.Point(64, 3);
			this.rb_CoolingFanSpeeds_2.Name = "rb_CoolingFanSpeeds_2";
			this.rb_CoolingFanSpeeds_2.Size = new System.Drawing.Size(31, 17);
			this.rb_CoolingFanSpeeds_2.TabIndex = 1;
			this.rb_CoolingFanSpeeds_2.TabStop = true;
			this.rb_CoolingFanSpeeds_2.Tag = "2";
			this.rb_CoolingFanSpeeds_2.Text = "2";
			this.rb_CoolingFanSpeeds_2.UseVisualStyleBackColor = true;
			this.rb_CoolingFanSpeeds_2.Click += new System.EventHandler(this.CoolingFanSpeeds_radioClilck);
			// 
			// CoolingFanSpeeds_label
			// 
			this.CoolingFanSpeeds_label.AutoSize = true;
			this.CoolingFanSpeeds_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CoolingFanSpeeds_label.Location = new System.Drawing.Point(41, 543);
			this.CoolingFanSpeeds_label.Name = "CoolingFanSpeeds_label";
			this.CoolingFanSpeeds_label.Size = new System.Drawing.Size(124, 13);
			this.CoolingFanSpeeds_label.TabIndex = 11;
			this.CoolingFanSpeeds_label.Text = "Cooling Fan Speeds:";
			// 
			// rb_CoolingFanSpeeds_1
			// 
			this.rb_CoolingFanSpeeds_1.AutoSize = true;
			this.rb_CoolingFanSpeeds_1.Location = new System.Drawing.Point(7, 3);
			this.rb_CoolingFanSpeeds_1.Name = "rb_CoolingFanSpeeds_1";
			this.rb_CoolingFanSpeeds_1.Size = new System.Drawing.Size(31, 17);
			this.rb_CoolingFanSpeeds_1.TabIndex = 0;
			this.rb_CoolingFanSpeeds_1.TabStop = true;
			this.rb_CoolingFanSpeeds_1.Tag = "1";
			this.rb_CoolingFanSpeeds_1.Text = "1";
			this.rb_CoolingFanSpeeds_1.UseVisualStyleBackColor = true;
			this.rb_CoolingFanSpeeds_1.Click += new System.EventHandler(this.CoolingFanSpeeds_radioClilck);
			// 
			// Auto_radioButton
			// 
			this.Auto_radioButton.AutoSize = true;
			this.Auto_radioButton.Location = new System.Drawing.Point(119, 28);
			this.Auto_radioButton.Name = "Auto_radioButton";
			this.Auto_radioButton.Size = new System.Drawing.Size(47, 17);
			this.Auto_radioButton.TabIndex = 3;
			this.Auto_radioButton.TabStop = true;
			this.Auto_radioButton.Tag = "AUTO";
			this.Auto_radioButton.Text = "Auto";
			this.Auto_radioButton.UseVisualStyleBackColor = true;
			this.Auto_radioButton.Click += new System.EventHandler(this.SystemModes_radioClick);
			// 
			// SystemModes_panel
			// 
			this.SystemModes_panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SystemModes_panel.Controls.Add(this.Auto_radioButton);
			this.SystemModes_panel.Controls.Add(this.HeatCool_radioButton);
			this.SystemModes_panel.Controls.Add(this.CoolOnly_radioButton);
			this.SystemModes_panel.Controls.Add(this.HeatOnly_radioButton);
			this.SystemModes_panel.Location = new System.Drawing.Point(178, 590);
			this.SystemModes_panel.Name = "SystemModes_panel";
			this.SystemModes_panel.Size = new System.Drawing.Size(201, 58);
			this.SystemModes_panel.TabIndex = 7;
			// 
			// HeatCool_radioButton
			// 
			this.HeatCool_radioButton.AutoSize = true;
			this.HeatCool_radioButton.Location = new System.Drawing.Point(7, 28);
			this.HeatCool_radioButton.Name = "HeatCool_radioButton";
			this.HeatCool_radioButton.Size = new System.Drawing.Size(84, 17);
			this.HeatCool_radioButton.TabIndex = 2;
			this.HeatCool_radioButton.TabStop = true;
			this.HeatCool_radioButton.Tag = "HEAT_COOL";
			this.HeatCool_radioButton.Text = "Heat or Cool";
			this.HeatCool_radioButton.UseVisualStyleBackColor = true;
			this.HeatCool_radioButton.Click += new System.EventHandler(this.SystemModes_radioClick);
			// 
			// CoolOnly_radioButton
			// 
			this.CoolOnly_radioButton.AutoSize = true;
			this.CoolOnly_radioButton.Location = new System.Drawing.Point(119, 4);
			this.CoolOnly_radioButton.Name = "CoolOnly_radioButton";
			this.CoolOnly_radioButton.Size = new System.Drawing.Size(70, 17);
			this.CoolOnly_radioButton.TabIndex = 1;
			this.CoolOnly_radioButton.TabStop = true;
			this.CoolOnly_radioButton.Tag = "COOL";
			this.CoolOnly_radioButton.Text = "Cool Only";
			this.CoolOnly_radioButton.UseVisualStyleBackColor = true;
			this.CoolOnly_radioButton.Click += new System.EventHandler(this.SystemModes_radioClick);
			// 
			// HeatOnly_radioButton
			// 
			this.HeatOnly_radioButton.AutoSize = true;
			this.HeatOnly_radioButton.Location = new System.Drawing.Point(7, 4);
			this.HeatOnly_radioButton.Name = "HeatOnly_radioButton";
			this.HeatOnly_radioButton.Size = new System.Drawing.Size(72, 17);
			this.HeatOnly_radioButton.TabIndex = 0;
			this.HeatOnly_radioButton.TabStop = true;
			this.HeatOnly_radioButton.Tag = "HEAT";
			this.HeatOnly_radioButton.Text = "Heat Only";
			this.HeatOnly_radioButton.UseVisualStyleBackColor = true;
			this.HeatOnly_radioButton.Click += new System.EventHandler(this.SystemModes_radioClick);
			// 
			// HeatingFanSpeeds_label
			// 
			this.HeatingFanSpeeds_label.AutoSize = true;
			this.HeatingFanSpeeds_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.HeatingFanSpeeds_label.Location = new System.Drawing.Point(41, 510);
			this.HeatingFanSpeeds_label.Name = "HeatingFanSpeeds_label";
			this.HeatingFanSpeeds_label.Size = new System.Drawing.Size(126, 13);
			this.HeatingFanSpeeds_label.TabIndex = 10;
			this.HeatingFanSpeeds_label.Text = "Heating Fan Speeds:";
			// 
			// CoolingFanSpeeds_panel
			// 
			this.CoolingFanSpeeds_panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.CoolingFanSpeeds_panel.Controls.Add(this.rb_CoolingFanSpeeds_3);
			this.CoolingFanSpeeds_panel.Controls.Add(this.rb_CoolingFanSpeeds_2);
			this.CoolingFanSpeeds_panel.Controls.Add(this.rb_CoolingFanSpeeds_1);
			this.CoolingFanSpeeds_panel.Location = new System.Drawing.Point(178, 539);
			this.CoolingFanSpeeds_panel.Name = "CoolingFanSpeeds_panel";
			this.CoolingFanSpeeds_panel.Size = new System.Drawing.Size(184, 27);
			this.CoolingFanSpeeds_panel.TabIndex = 8;
			// 
			// lb_Calibration
			// 
			this.lb_Calibration.AutoSize = true;
			this.lb_Calibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_Calibration.Location = new System.Drawing.Point(35, 37);
			this.lb_Calibration.Name = "lb_Calibration";
			this.lb_Calibration.Size = new System.Drawing.Size(146, 13);
			this.lb_Calibration.TabIndex = 23;
			this.lb_Calibration.Text = "Temperature Calibration:";
			// 
			// ud_Calibration
			// 
			this.ud_Calibration.Location = new System.Drawing.Point(188, 34);
			this.ud_Calibration.Name = "ud_Calibration";
			this.ud_Calibration.Size = new System.Drawing.Size(50, 20);
			this.ud_Calibration.TabIndex = 24;
			// 
			// lb_CalibrationUnits
			// 
			this.lb_CalibrationUnits.AutoSize = true;
			this.lb_CalibrationUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_CalibrationUnits.Location = new System.Drawing.Point(241, 36);
			this.lb_CalibrationUnits.Name = "lb_CalibrationUnits";
			this.lb_CalibrationUnits.Size = new System.Drawing.Size(17, 16);
			this.lb_CalibrationUnits.TabIndex = 25;
			this.lb_CalibrationUnits.Text = "F";
			// 
			// bu_SetCalibration
			// 
			this.bu_SetCalibration.Location = new System.Drawing.Point(367, 33);
			this.bu_SetCalibration.Name = "bu_SetCalibration";
			this.bu_SetCalibration.Size = new System.Drawing.Size(93, 23);
			this.bu_SetCalibration.TabIndex = 26;
			this.bu_SetCalibration.Text = "Set Calibration";
			this.bu_SetCalibration.UseVisualStyleBackColor = true;
			this.bu_SetCalibration.Click += new System.EventHandler(this.bu_SetCalibration_Click);
			// 
			// lb_HeatingCutoff
			// 
			this.lb_HeatingCutoff.AutoSize = true;
			this.lb_HeatingCutoff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_HeatingCutoff.Location = new System.Drawing.Point(38, 86);
			this.lb_HeatingCutoff.Name = "lb_HeatingCutoff";
			this.lb_HeatingCutoff.Size = new System.Drawing.Size(126, 13);
			this.lb_HeatingCutoff.TabIndex = 27;
			this.lb_HeatingCutoff.Text = "Heating Cutoff Point:";
			// 
			// ud_HeatingCutoff
			// 
			this.ud_HeatingCutoff.Location = new System.Drawing.Point(188, 83);
			this.ud_HeatingCutoff.Name = "ud_HeatingCutoff";
			this.ud_HeatingCutoff.Size = new System.Drawing.Size(50, 20);
			this.ud_HeatingCutoff.TabIndex = 28;
			// 
			// lb_HeatingCutoffUnits
			// 
			this.lb_HeatingCutoffUnits.AutoSize = true;
			this.lb_HeatingCutoffUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_HeatingCutoffUnits.Location = new System.Drawing.Point(241, 84);
			this.lb_HeatingCutoffUnits.Name = "lb_HeatingCutoffUnits";
			this.lb_HeatingCutoffUnits.Size = new System.Drawing.Size(17, 16);
			this.lb_HeatingCutoffUnits.TabIndex = 29;
			this.lb_HeatingCutoffUnits.Text = "F";
			// 
			// lb_HeatCutoffDoc
			// 
			this.lb_HeatCutoffDoc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_HeatCutoffDoc.Location = new System.Drawing.Point(258, 76);
			this.lb_HeatCutoffDoc.Name = "lb_HeatCutoffDoc";
			this.lb_HeatCutoffDoc.Size = new System.Drawing.Size(92, 27);
			this.lb_HeatCutoffDoc.TabIndex = 30;
			this.lb_HeatCutoffDoc.Text = "degree(s) from set point.";
			// 
			// bu_SetHeatCutoff
			// 
			this.bu_SetHeatCutoff.Location = new System.Drawing.Point(367, 76);
			this.bu_SetHeatCutoff.Name = "bu_SetHeatCutoff";
			this.bu_SetHeatCutoff.Size = new System.Drawing.Size(93, 23);
			this.bu_SetHeatCutoff.TabIndex = 31;
			this.bu_SetHeatCutoff.Text = "Set Heat Cutoff";
			this.bu_SetHeatCutoff.UseVisualStyleBackColor = true;
			this.bu_SetHeatCutoff.Click += new System.EventHandler(this.bu_SetHeatCutoff_Click);
			// 
			// bu_SetCoolCutoff
			// 
			this.bu_SetCoolCutoff.Location = new System.Drawing.Point(367, 115);
			this.bu_SetCoolCutoff.Name = "bu_SetCoolCutoff";
			this.bu_SetCoolCutoff.Size = new System.Drawing.Size(93, 23);
			this.bu_SetCoolCutoff.TabIndex = 36;
			this.bu_SetCoolCutoff.Text = "Set Cool Cutoff";
			this.bu_SetCoolCutoff.UseVisualStyleBackColor = true;
			this.bu_SetCoolCutoff.Click += new System.EventHandler(this.bu_SetCoolCutoff_Click);
			// 
			// lb_CoolCutoffDoc
			// 
			this.lb_CoolCutoffDoc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_CoolCutoffDoc.Location = new System.Drawing.Point(258, 115);
			this.lb_CoolCutoffDoc.Name = "lb_CoolCutoffDoc";
			this.lb_CoolCutoffDoc.Size = new System.Drawing.Size(92, 27);
			this.lb_CoolCutoffDoc.TabIndex = 35;
			this.lb_CoolCutoffDoc.Text = "degree(s) from set point.";
			// 
			// lb_CoolingCutoffUnits
			// 
			this.lb_CoolingCutoffUnits.AutoSize = true;
			this.lb_CoolingCutoffUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_CoolingCutoffUnits.Location = new System.Drawing.Point(241, 123);
			this.lb_CoolingCutoffUnits.Name = "lb_CoolingCutoffUnits";
			this.lb_CoolingCutoffUnits.Size = new System.Drawing.Size(17, 16);
			this.lb_CoolingCutoffUnits.TabIndex = 34;
			this.lb_CoolingCutoffUnits.Text = "F";
			// 
			// ud_CoolingCutoff
			// 
			this.ud_CoolingCutoff.Location = new System.Drawing.Point(188, 122);
			this.ud_CoolingCutoff.Name = "ud_CoolingCutoff";
			this.ud_CoolingCutoff.Size = new System.Drawing.Size(50, 20);
			this.ud_CoolingCutoff.TabIndex = 33;
			// 
			// lb_CoolCutoff
			// 
			this.lb_CoolCutoff.AutoSize = true;
			this.lb_CoolCutoff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_CoolCutoff.Location = new System.Drawing.Point(38, 125);
			this.lb_CoolCutoff.Name = "lb_CoolCutoff";
			this.lb_CoolCutoff.Size = new System.Drawing.Size(124, 13);
			this.lb_CoolCutoff.TabIndex = 32;
			this.lb_CoolCutoff.Text = "Cooling Cutoff Point:";
			// 
			// lb_CalibrationDoc
			// 
			this.lb_CalibrationDoc.AutoSize = true;
			this.lb_CalibrationDoc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_CalibrationDoc.Location = new System.Drawing.Point(259, 36);
			this.lb_CalibrationDoc.Name = "lb_CalibrationDoc";
			this.lb_CalibrationDoc.Size = new System.Drawing.Size(60, 13);
			this.lb_CalibrationDoc.TabIndex = 37;
			this.lb_CalibrationDoc.Text = "degree(s)";
			// 
			// lb_MinimumOffTime
			// 
			this.lb_MinimumOffTime.AutoSize = true;
			this.lb_MinimumOffTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_MinimumOffTime.Location = new System.Drawing.Point(41, 160);
			this.lb_MinimumOffTime.Name = "lb_MinimumOffTime";
			this.lb_MinimumOffTime.Size = new System.Drawing.Size(204, 13);
			this.lb_MinimumOffTime.TabIndex = 50;
			this.lb_MinimumOffTime.Text = "Stage Minimum Off Time (Minutes):";
			// 
			// ud_MinimumOffTime
			// 
			this.ud_MinimumOffTime.Location = new System.Drawing.Point(262, 158);
			this.ud_MinimumOffTime.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.ud_MinimumOffTime.Name = "ud_MinimumOffTime";
			this.ud_MinimumOffTime.Size = new System.Drawing.Size(69, 20);
			this.ud_MinimumOffTime.TabIndex = 51;
			this.ud_MinimumOffTime.Leave += new System.EventHandler(this.ud_MinimumOffTime_Leave);
			// 
			// StageControl_Cool3
			// 
			this.StageControl_Cool3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.StageControl_Cool3.Location = new System.Drawing.Point(314, 348);
			this.StageControl_Cool3.Name = "StageControl_Cool3";
			this.StageControl_Cool3.Size = new System.Drawing.Size(110, 137);
			this.StageControl_Cool3.TabIndex = 49;
			// 
			// StageControl_Cool2
			// 
			this.StageControl_Cool2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.StageControl_Cool2.Location = new System.Drawing.Point(188, 348);
			this.StageControl_Cool2.Name = "StageControl_Cool2";
			this.StageControl_Cool2.Size = new System.Drawing.Size(110, 137);
			this.StageControl_Cool2.TabIndex = 48;
			// 
			// StageControl_Cool1
			// 
			this.StageControl_Cool1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.StageControl_Cool1.Location = new System.Drawing.Point(62, 348);
			this.StageControl_Cool1.Name = "StageControl_Cool1";
			this.StageControl_Cool1.Size = new System.Drawing.Size(110, 137);
			this.StageControl_Cool1.TabIndex = 47;
			// 
			// StageControl_Heat3
			// 
			this.StageControl_Heat3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.StageControl_Heat3.Location = new System.Drawing.Point(314, 205);
			this.StageControl_Heat3.Name = "StageControl_Heat3";
			this.StageControl_Heat3.Size = new System.Drawing.Size(110, 137);
			this.StageControl_Heat3.TabIndex = 46;
			// 
			// StageControl_Heat2
			// 
			this.StageControl_Heat2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.StageControl_Heat2.Location = new System.Drawing.Point(188, 205);
			this.StageControl_Heat2.Name = "StageControl_Heat2";
			this.StageControl_Heat2.Size = new System.Drawing.Size(110, 137);
			this.StageControl_Heat2.TabIndex = 45;
			// 
			// StageControl_Heat1
			// 
			this.StageControl_Heat1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.StageControl_Heat1.Location = new System.Drawing.Point(62, 205);
			this.StageControl_Heat1.Name = "StageControl_Heat1";
			this.StageControl_Heat1.Size = new System.Drawing.Size(110, 137);
			this.StageControl_Heat1.TabIndex = 44;
			// 
			// gb_AuxiliaryStage
			// 
			this.gb_AuxiliaryStage.Controls.Add(this.tb_AuxCutoffDisabled);
			this.gb_AuxiliaryStage.Controls.Add(this.tb_StageDelayDisabled);
			this.gb_AuxiliaryStage.Controls.Add(this.ud_AuxCutoffDelay);
			this.gb_AuxiliaryStage.Controls.Add(this.ud_AuxStageDelay);
			this.gb_AuxiliaryStage.Controls.Add(this.lb_StageCutoffDelay);
			this.gb_AuxiliaryStage.Controls.Add(this.lb_AuxStageDelay);
			this.gb_AuxiliaryStage.Location = new System.Drawing.Point(44, 654);
			this.gb_AuxiliaryStage.Name = "gb_AuxiliaryStage";
			this.gb_AuxiliaryStage.Size = new System.Drawing.Size(380, 76);
			this.gb_AuxiliaryStage.TabIndex = 52;
			this.gb_AuxiliaryStage.TabStop = false;
			this.gb_AuxiliaryStage.Text = "Auxiliary Stage";
			// 
			// tb_AuxCutoffDisabled
			// 
			this.tb_AuxCutoffDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tb_AuxCutoffDisabled.Location = new System.Drawing.Point(199, 45);
			this.tb_AuxCutoffDisabled.Name = "tb_AuxCutoffDisabled";
			this.tb_AuxCutoffDisabled.ReadOnly = true;
			this.tb_AuxCutoffDisabled.Size = new System.Drawing.Size(85, 20);
			this.tb_AuxCutoffDisabled.TabIndex = 5;
			this.tb_AuxCutoffDisabled.Text = "Disabled";
			this.tb_AuxCutoffDisabled.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// tb_StageDelayDisabled
			// 
			this.tb_StageDelayDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tb_StageDelayDisabled.Location = new System.Drawing.Point(199, 20);
			this.tb_StageDelayDisabled.Name = "tb_StageDelayDisabled";
			this.tb_StageDelayDisabled.ReadOnly = true;
			this.tb_StageDelayDisabled.Size = new System.Drawing.Size(85, 20);
			this.tb_StageDelayDisabled.TabIndex = 4;
			this.tb_StageDelayDisabled.Text = "Disabled";
			this.tb_StageDelayDisabled.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// ud_AuxCutoffDelay
			// 
			this.ud_AuxCutoffDelay.Location = new System.Drawing.Point(230, 45);
			this.ud_AuxCutoffDelay.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.ud_AuxCutoffDelay.Name = "ud_AuxCutoffDelay";
			this.ud_AuxCutoffDelay.Size = new System.Drawing.Size(72, 20);
			this.ud_AuxCutoffDelay.TabIndex = 3;
			this.ud_AuxCutoffDelay.ValueChanged += new System.EventHandler(this.AuxGroupBoxChanged);
			this.ud_AuxCutoffDelay.Leave += new System.EventHandler(this.ud_AuxCutoffDelay_Leave);
			// 
			// ud_AuxStageDelay
			// 
			this.ud_AuxStageDelay.Location = new System.Drawing.Point(230, 20);
			this.ud_AuxStageDelay.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.ud_AuxStageDelay.Name = "ud_AuxStageDelay";
			this.ud_AuxStageDelay.Size = new System.Drawing.Size(72, 20);
			this.ud_AuxStageDelay.TabIndex = 2;
			this.ud_AuxStageDelay.ValueChanged += new System.EventHandler(this.AuxGroupBoxChanged);
			this.ud_AuxStageDelay.Leave += new System.EventHandler(this.ud_AuxStageDelay_Leave);
			// 
			// lb_StageCutoffDelay
			// 
			this.lb_StageCutoffDelay.AutoSize = true;
			this.lb_StageCutoffDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_StageCutoffDelay.Location = new System.Drawing.Point(18, 45);
			this.lb_StageCutoffDelay.Name = "lb_StageCutoffDelay";
			this.lb_StageCutoffDelay.Size = new System.Drawing.Size(177, 13);
			this.lb_StageCutoffDelay.TabIndex = 1;
			this.lb_StageCutoffDelay.Text = "Stage Cutoff Delay (seconds):";
			// 
			// lb_AuxStageDelay
			// 
			this.lb_AuxStageDelay.AutoSize = true;
			this.lb_AuxStageDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_AuxStageDelay.Location = new System.Drawing.Point(18, 20);
			this.lb_AuxStageDelay.Name = "lb_AuxStageDelay";
			this.lb_AuxStageDelay.Size = new System.Drawing.Size(135, 13);
			this.lb_AuxStageDelay.TabIndex = 0;
			this.lb_AuxStageDelay.Text = "Stage Delay (minutes):";
			// 
			// cb_HeatPumpVirtualSwitch
			// 
			this.cb_HeatPumpVirtualSwitch.AutoSize = true;
			this.cb_HeatPumpVirtualSwitch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cb_HeatPumpVirtualSwitch.Location = new System.Drawing.Point(50, 749);
			this.cb_HeatPumpVirtualSwitch.Name = "cb_HeatPumpVirtualSwitch";
			this.cb_HeatPumpVirtualSwitch.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cb_HeatPumpVirtualSwitch.Size = new System.Drawing.Size(170, 17);
			this.cb_HeatPumpVirtualSwitch.TabIndex = 53;
			this.cb_HeatPumpVirtualSwitch.Text = "Heat Pump Virtual Switch";
			this.cb_HeatPumpVirtualSwitch.UseVisualStyleBackColor = true;
			this.cb_HeatPumpVirtualSwitch.Click += new System.EventHandler(this.cb_HeatPumpVirtualSwitch_Click);
			// 
			// DeviceConfigDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(478, 794);
			this.Controls.Add(this.cb_HeatPumpVirtualSwitch);
			this.Controls.Add(this.gb_AuxiliaryStage);
			this.Controls.Add(this.ud_MinimumOffTime);
			this.Controls.Add(this.lb_MinimumOffTime);
			this.Controls.Add(this.StageControl_Cool3);
			this.Controls.Add(this.StageControl_Cool2);
			this.Controls.Add(this.StageControl_Cool1);
			this.Controls.Add(this.StageControl_Heat3);
			this.Controls.Add(this.StageControl_Heat2);
			this.Controls.Add(this.StageControl_Heat1);
			this.Controls.Add(this.lb_CalibrationDoc);
			this.Controls.Add(this.bu_SetCoolCutoff);
			this.Controls.Add(this.lb_CoolCutoffDoc);
			this.Controls.Add(this.lb_CoolingCutoffUnits);
			this.Controls.Add(this.ud_CoolingCutoff);
			this.Controls.Add(this.lb_CoolCutoff);
			this.Controls.Add(this.bu_SetHeatCutoff);
			this.Controls.Add(this.lb_HeatCutoffDoc);
			this.Controls.Add(this.lb_HeatingCutoffUnits);
			this.Controls.Add(this.ud_HeatingCutoff);
			this.Controls.Add(this.lb_HeatingCutoff);
			this.Controls.Add(this.bu_SetCalibration);
			this.Controls.Add(this.lb_CalibrationUnits);
			this.Controls.Add(this.ud_Calibration);
			this.Controls.Add(this.lb_Calibration);
			this.Controls.Add(this.SystemModes_label);
			this.Controls.Add(this.HeatingFanSpeeds_panel);
			this.Controls.Add(this.CoolingFanSpeeds_label);
			this.Controls.Add(this.SystemModes_panel);
			this.Controls.Add(this.HeatingFanSpeeds_label);
			this.Controls.Add(this.CoolingFanSpeeds_panel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeviceConfigDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Advanced Device Configuration";
			this.Deactivate += new System.EventHandler(this.DeviceConfigDialog_Deactivate);
			this.Load += new System.EventHandler(this.DeviceConfigDialog_Load);
			this.HeatingFanSpeeds_panel.ResumeLayout(false);
			this.HeatingFanSpeeds_panel.PerformLayout();
			this.SystemModes_panel.ResumeLayout(false);
			this.SystemModes_panel.PerformLayout();
			this.CoolingFanSpeeds_panel.ResumeLayout(false);
			this.CoolingFanSpeeds_panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ud_Calibration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ud_HeatingCutoff)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ud_CoolingCutoff)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ud_MinimumOffTime)).EndInit();
			this.gb_AuxiliaryStage.ResumeLayout(false);
			this.gb_AuxiliaryStage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ud_AuxCutoffDelay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ud_AuxStageDelay)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
