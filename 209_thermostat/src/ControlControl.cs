/*
 * A Windows Forms user control that shows a thermostat driver's mode, fan, hold, setpoint and
 * temperature state and writes user edits back to that driver. The constructor subscribes to the
 * driver's change events. Each handler checks InvokeRequired and, if needed, re-posts itself to
 * the UI thread with BeginInvoke before reading the driver's properties into the widgets. Setpoint
 * edits are debounced: a key press or value change grays the spinner and restarts a per-spinner
 * timer, and the timer's tick writes the value to the driver. The m_DoingInitialLoad flag stops
 * the Load-time population of the controls from being echoed back to the driver.
 */
namespace thermostat
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;

	using Quasario.Common;
	using Quasario.Common.Driver;

	/// <summary>
	/// Summary description for ControlControl.
	/// </summary>
	public class ControlControl : System.Windows.Forms.UserControl
	{
		#region Window Declarations
		private System.Windows.Forms.Label Heat_label;
		private System.Windows.Forms.Label Cool_label;
		private System.Windows.Forms.Label labelTemp;

		/// <summary>
		/// Delay in milliseconds after the last setpoint edit before the value is sent. It replaces
		/// the 3000 ms the designer gives the three timers, because HandleSetpointChange sets
		/// Interval before every Start.
		/// </summary>
		private const int s_SetpointTimerInterval = 750;
		#endregion

	    #region Member Variables

	    private System.ComponentModel.IContainer components;

		private System.Windows.Forms.NumericUpDown numericUpDownHeat;
		private System.Windows.Forms.NumericUpDown numericUpDownCool;
		private System.Windows.Forms.Timer timerHeatSet;
		private System.Windows.Forms.Timer timerCoolSet;

		private Driver m_driver;
		#endregion
		private System.Windows.Forms.GroupBox groupBox3;

		private System.Windows.Forms.RadioButton radioHoldOff;
		private System.Windows.Forms.RadioButton radioHold2Hours;
		private System.Windows.Forms.RadioButton radioHoldOn;
		private System.Windows.Forms.RadioButton radioHoldPermanent;
		private System.Windows.Forms.ComboBox SystemModeCombobox;
		private System.Windows.Forms.ComboBox FanModeCombobox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown SetTemperature_numericUpDown;
		private System.Windows.Forms.Label SetTemperature_label;
		private System.Windows.Forms.Timer timerTemperatureSet;
		private System.Windows.Forms.GroupBox HoldGroupBox;

		/// <summary>
		/// True only while ControlControl_Load runs. HandleSetpointChange and the two combo box
		/// handlers check it, so filling the controls from the driver during load does not write
		/// those same values back.
		/// </summary>
		private bool m_DoingInitialLoad;
		public ControlControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
			m_DoingInitialLoad = false;

			// Driver events can arrive on any thread, so every handler subscribed here marshals
			// itself to the UI thread before touching controls.
			m_driver.ModeListChanged += new ModeListChangedHandler(OnModeListChanged);
			m_driver.FanListChanged += new FanListChangedHandler(OnFanListChanged);
			m_driver.HVACModeChanged += new HVACModeChangedHandler(OnHVACModeChanged);
			m_driver.FanModeChanged += new FanModeChangedHandler(OnFanModeChanged);
			m_driver.HoldModeChanged += new HoldModeChangedHandler(OnHoldModeChanged);
			m_driver.SetPointChanged += new SetPointChangedHandler(OnSetPointChanged);
			m_driver.TemperatureChanged += new TemperatureChangedHandler(OnTemperatureChanged);
			m_driver.ScaleChanged += new ScaleChangedHandler(OnScaleChanged);
			m_driver.HeatSetPointChanged += new HeatSetPointChangedHandler(OnHeatSetPointChanged);
			m_driver.CoolSetPointChanged += new CoolSetPointChangedHandler(OnCoolSetPointChanged);
			m_driver.UpdateDisplay += new UpdateDisplayHandler(UpdateControlControlDisplay);
			// The driver subscriptions are undone when the window handle goes away, so the driver
			// stops calling into a control that has no window.
			this.HandleDestroyed += new EventHandler(ControlControl_HandleDestroyed);

			// The timers start stopped, so nothing is sent to the driver until the user edits a
			// setpoint.
			timerHeatSet.Enabled = false;
			timerHeatSet.Stop();
			timerCoolSet.Enabled = false;
			timerCoolSet.Stop();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// UpdateDisplay is unsubscribed here rather than in ControlControl_HandleDestroyed. A
			// new delegate for the same target and method removes the matching subscription.
			m_driver.UpdateDisplay -= new UpdateDisplayHandler(UpdateControlControlDisplay);
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Utility Routines
		/// <summary>
		/// The order is: choose the setpoint layout, fill the lists, set up the hold box, then show
		/// values. All of this happens while the flag is set, so the selection and value changes it
		/// causes are not sent back.
		/// </summary>
		private void ControlControl_Load(object sender, System.EventArgs e)
		{
			m_DoingInitialLoad = true;

			// Split setpoints show separate Heat and Cool spinners. Otherwise only the single Set
			// Temp spinner and its label are shown.
			SetTemperature_label.Visible = !m_driver.HasSplitSetpoints;
			SetTemperature_numericUpDown.Visible = !m_driver.HasSplitSetpoints;
			Heat_label.Visible = m_driver.HasSplitSetpoints;
			numericUpDownHeat.Visible = m_driver.HasSplitSetpoints;
			Cool_label.Visible = m_driver.HasSplitSetpoints;
			numericUpDownCool.Visible = m_driver.HasSplitSetpoints;

			PopulateSystemModeComboBox();
			PopulateFanModeComboBox();

			InitializeHoldBox();
			UpdateControlControlDisplay();

			m_DoingInitialLoad = false;
		}

		private void UpdateControlControlDisplay()
		{
			if (this.InvokeRequired)
			{
				// The delegate takes no parameters, so no arguments are passed. The call returns
				// at once, and the refresh runs later on the UI thread.
				this.BeginInvoke(new UpdateDisplayHandler(UpdateControlControlDisplay), null);
			}
			else
			{ 
				UpdateAllTemperatureSettings();
				UpdateHoldBox();
			}
		}

		/// <summary>
		/// The limits are applied before the values. NumericUpDown.Value throws when given a number
		/// outside Minimum..Maximum, and the setpoint handlers swallow that, so a stale range would
		/// leave the old value on screen.
		/// </summary>
		private void UpdateAllTemperatureSettings()
		{
			SetTemperature_numericUpDown.Minimum = m_driver.SetpointMin;
			SetTemperature_numericUpDown.Maximum = m_driver.SetpointMax;
			numericUpDownHeat.Minimum = m_driver.HeatSetpointMin;
			numericUpDownHeat.Maximum = m_driver.HeatSetpointMax;
			numericUpDownCool.Minimum = m_driver.CoolSetpointMin;
			numericUpDownCool.Maximum = m_driver.CoolSetpointMax;

			OnSetPointChanged();
			OnHeatSetPointChanged();
			OnCoolSetPointChanged();
			OnTemperatureChanged();
		}

		/// <summary>
		/// The Off radio stays visible whenever hold is supported. The other three radios appear
		/// only for the hold kinds the driver reports.
		/// </summary>
		private void InitializeHoldBox()
		{
			if (m_driver.HasHold)
			{
				radioHoldPermanent.Visible = m_driver.HasHoldPerm;
				radioHold2Hours.Visible = m_driver.HasHold2Hour;
				radioHoldOn.Visible = m_driver.HasHoldNext;
				HoldGroupBox.Visible = m_driver.HasHold;

				UpdateHoldBox();
			}
			else
				HoldGroupBox.Visible = false;
		}

		/// <summary>
		/// Each radio is set from its own comparison, so at most one ends up checked. A mode
		/// outside these four leaves all of them unchecked. Setting Checked in code does not raise
		/// Click, so this does not call radioHold_Click.
		/// </summary>
		private void UpdateHoldBox()
		{
			radioHoldOff.Checked = m_driver.CurrentHoldMode == HoldModes.OFF;
			radioHoldPermanent.Checked = m_driver.CurrentHoldMode == HoldModes.PERMANENT;
			radioHoldOn.Checked = m_driver.CurrentHoldMode == HoldModes.TO_NEXT;
			radioHold2Hours.Checked = m_driver.CurrentHoldMode == HoldModes.FOR_2_HOURS;
		}

		private void PopulateSystemModeComboBox()
		{
			SystemModeCombobox.Items.Clear();
			// The list is split on commas with no trimming. For example, "Off,Heat,Cool" gives
			// three items, while "Off, Heat" gives "Off" and " Heat". An empty string still gives
			// one empty item, so index 0 exists for ShowSystemMode.
			string[] list = m_driver.SystemModeList.Split(new char[] {','});
			foreach (string item in list)
				SystemModeCombobox.Items.Add(item);

			ShowSystemMode();
		}

		private void ShowSystemMode()
		{
            // The driver's mode is matched case-insensitively. If nothing matches, the first item
            // is selected. Outside initial load, either selection change raises
            // SelectedIndexChanged, which sends the selected item to the driver.
            object mode = FindInList(SystemModeCombobox.Items, m_driver.CurrentHVACMode);
            if (mode != null)
				SystemModeCombobox.SelectedItem = mode;
			else
				SystemModeCombobox.SelectedIndex = 0;
			SystemModeCombobox.Invalidate();
		}

		private void OnHVACModeChanged()
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new HVACModeChangedHandler(OnHVACModeChanged), new object[] {} );
			}
			else
			{ 
				ShowSystemMode();
			}
		}

		/// <summary>
		/// The FanMode argument only passes through BeginInvoke to fit the delegate. The shown
		/// value is read from m_driver.CurrentFanMode.
		/// </summary>
		private void OnFanModeChanged(string FanMode)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new FanModeChangedHandler(OnFanModeChanged), new object[] {FanMode} );
			}
			else
			{ 
				ShowFanMode();
			}
		}

		private void OnFanListChanged()
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new FanListChangedHandler(OnFanListChanged), new object[] {} );
			}
			else
			{ 				
				PopulateFanModeComboBox();
			}
		}

		private void PopulateFanModeComboBox()
		{
			FanModeCombobox.Items.Clear();
			string[] list = m_driver.FanModeList.Split(new char[] {','});
			foreach (string item in list)
				FanModeCombobox.Items.Add(item);
			ShowFanMode();			
		}

		/// <summary>
		/// Loop through the Combobox and find the Item that matches the passed in parameter.
		/// Return this Object.
		/// </summary>
		/// <param name="SearchList">ObjectCollection</param>
		/// <param name="CheckString">a string to match</param>
		/// <returns>The matching item, or null</returns>
		private Object FindInList(ComboBox.ObjectCollection SearchList, string CheckString)
		{
			// Both sides are lowercased before comparing, so "AUTO" matches an item "Auto". The
			// first match wins, and null is returned when none match.
			Object RetVal = null;
			foreach (Object Item in SearchList)
			{
                if (Item.ToString().ToLower() == CheckString.ToLower())
				{
					RetVal = Item;
					break;
				}
			}
			return RetVal;
		}

		private void ShowFanMode()
		{
            object mode = FindInList(FanModeCombobox.Items, m_driver.CurrentFanMode);
            if (mode != null)
				FanModeCombobox.SelectedItem = mode;
			else
				FanModeCombobox.SelectedIndex = 0;
		}

		/// <summary>
		/// This rebuilds the items from the list carried by the event, not from
		/// m_driver.SystemModeList. Unlike PopulateSystemModeComboBox, it does not reselect the
		/// current mode afterwards.
		/// </summary>
		private void OnModeListChanged(string ModeList)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new ModeListChangedHandler(OnModeListChanged), new object[] {ModeList} );
			}
			else
			{ 
				SystemModeCombobox.Items.Clear();
				string[] list = ModeList.Split(new char[] {','});
				foreach (string item in list)
					SystemModeCombobox.Items.Add(item);
			}
		}

		private void OnHoldModeChanged()
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new HoldModeChangedHandler(OnHoldModeChanged), new object[] {} );
			}
			else
			{ 
				UpdateHoldBox();
			}
		}

		private void OnSetPointChanged()
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new SetPointChangedHandler(OnSetPointChanged), new object[] {} );
			}
			else
			{ 
				// If the driver's setpoint is outside the spinner's range, the Value setter
				// throws. The catch then leaves the old value and the gray text in place. Black
				// text is restored only after a successful update, so gray marks a value the
				// driver has not confirmed.
				try 
				{
					SetTemperature_numericUpDown.Value = m_driver.Setpoint;
					SetTemperature_numericUpDown.ForeColor = SystemColors.ControlText;
				}
				catch (Exception)
				{
				}
			}
		}

		private void OnHeatSetPointChanged()
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new HeatSetPointChangedHandler(OnHeatSetPointChanged), new object[] {} );
			}
			else
			{ 
				try 
				{
					numericUpDownHeat.Value = m_driver.HeatSetpoint;
					numericUpDownHeat.ForeColor = SystemColors.ControlText;
				}
				catch (Exception)
				{
				}
			}
		}

		private void OnCoolSetPointChanged()
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new CoolSetPointChangedHandler(OnCoolSetPointChanged), new object[] {} );
			}
			else
			{ 
				try 
				{
					numericUpDownCool.Value = m_driver.CoolSetpoint;
					numericUpDownCool.ForeColor = SystemColors.ControlText;
				}
				catch (Exception)
				{
				}
			}
		}

		private void OnTemperatureChanged()
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new TemperatureChangedHandler(OnTemperatureChanged), new object[] {} );
			}
			else
			{ 
				// The number is shown as the driver formats it, with no unit added.
				labelTemp.Text = m_driver.CurrentTemperature.ToString();
			}
		}

		private void OnScaleChanged()
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new ScaleChangedHandler(OnScaleChanged), new object[] {} );
			}
			else
			{ 
				// A scale change can move both the ranges and the values, so every limit and value
				// is reloaded.
				UpdateAllTemperatureSettings();
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.Heat_label = new System.Windows.Forms.Label();
			this.Cool_label = new System.Windows.Forms.Label();
			this.numericUpDownHeat = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownCool = new System.Windows.Forms.NumericUpDown();
			this.labelTemp = new System.Windows.Forms.Label();
			this.timerHeatSet = new System.Windows.Forms.Timer(this.components);
			this.timerCoolSet = new System.Windows.Forms.Timer(this.components);
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.HoldGroupBox = new System.Windows.Forms.GroupBox();
			this.radioHoldPermanent = new System.Windows.Forms.RadioButton();
			this.radioHoldOff = new System.Windows.Forms.RadioButton();
			this.radioHold2Hours = new System.Windows.Forms.RadioButton();
			this.radioHoldOn = new System.Windows.Forms.RadioButton();
			this.SystemModeCombobox = new System.Windows.Forms.ComboBox();
			this.FanModeCombobox = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SetTemperature_numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.SetTemperature_label = new System.Windows.Forms.Label();
			this.timerTemperatureSet = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCool)).BeginInit();
			this.groupBox3.SuspendLayout();
			this.HoldGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SetTemperature_numericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// Heat_label
			// 
			this.Heat_label.BackColor = System.Drawing.Color.Transparent;
			this.Heat_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Heat_label.Location = new System.Drawing.Point(210, 80);
			this.Heat_label.Name = "Heat_label";
			this.Heat_label.Size = new System.Drawing.Size(59, 20);
			this.Heat_label.TabIndex = 0;
			this.Heat_label.Text = "Heat";
			this.Heat_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Cool_label
			// 
			this.Cool_label.BackColor = System.Drawing.Color.Transparent;
			this.Cool_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Cool_label.Location = new System.Drawing.Point(285, 80);
			this.Cool_label.Name = "Cool_label";
			this.Cool_label.Size = new System.Drawing.Size(54, 20);
			this.Cool_label.TabIndex = 0;
			this.Cool_label.Text = "Cool";
			this.Cool_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// numericUpDownHeat
			// 
			this.numericUpDownHeat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numericUpDownHeat.ForeColor = System.Drawing.SystemColors.GrayText;
			this.numericUpDownHeat.Location = new System.Drawing.Point(211, 105);
			this.numericUpDownHeat.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
			this.numericUpDownHeat.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            0});
			this.numericUpDownHeat.Name = "numericUpDownHeat";
			this.numericUpDownHeat.Size = new System.Drawing.Size(56, 22);
			this.numericUpDownHeat.TabIndex = 3;
			this.numericUpDownHeat.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDownHeat.Value = new decimal(new int[] {
            70,
            0,
            0,
            0});
			this.numericUpDownHeat.ValueChanged += new System.EventHandler(this.numericUpDownHeat_ValueChanged);
			this.numericUpDownHeat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownHeat_KeyPress);
			// 
			// numericUpDownCool
			// 
			this.numericUpDownCool.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numericUpDownCool.ForeColor = System.Drawing.SystemColors.GrayText;
			this.numericUpDownCool.Location = new System.Drawing.Point(284, 105);
			this.numericUpDownCool.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
			this.numericUpDownCool.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            0});
			this.numericUpDownCool.Name = "numericUpDownCool";
			this.numericUpDownCool.Size = new System.Drawing.Size(56, 22);
			this.numericUpDownCool.TabIndex = 4;
			this.numericUpDownCool.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDownCool.Value = new decimal(new int[] {
            70,
            0,
            0,
            0});
			this.numericUpDownCool.ValueChanged += new System.EventHandler(this.numericUpDownCool_ValueChanged);
			this.numericUpDownCool.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownCool_KeyPress);
			// 
			// labelTemp
			// 
			this.labelTemp.BackColor = System.Drawing.Color.Transparent;
			this.labelTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTemp.Location = new System.Drawing.Point(6, 18);
			this.labelTemp.Name = "labelTemp";
			this.labelTemp.Size = new System.Drawing.Size(117, 29);
			this.labelTemp.TabIndex = 13;
			this.labelTemp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// timerHeatSet
			// 
			this.timerHeatSet.Interval = 3000;
			this.timerHeatSet.Tick += new System.EventHandler(this.timerHeatSet_Tick);
			// 
			// timerCoolSet
			// 
			this.timerCoolSet.Interval = 3000;
			this.timerCoolSet.Tick += new System.EventHandler(this.timerCoolSet_Tick);
			// 
			// groupBox3
			// 
			this.groupBox3.BackColor = System.Drawing.Color.Transparent;
			this.groupBox3.Controls.Add(this.labelTemp);
			this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox3.Location = new System.Drawing.Point(211, 22);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(129, 56);
			this.groupBox3.TabIndex = 14;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Current Temp";
			// 
			// HoldGroupBox
			// 
			this.HoldGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.HoldGroupBox.Controls.Add(this.radioHoldPermanent);
			this.HoldGroupBox.Controls.Add(this.radioHoldOff);
			this.HoldGroupBox.Controls.Add(this.radioHold2Hours);
			this.HoldGroupBox.Controls.Add(this.radioHoldOn);
			this.HoldGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.HoldGroupBox.Location = new System.Drawing.Point(16, 140);
			this.HoldGroupBox.Name = "HoldGroupBox";
			this.HoldGroupBox.Size = new System.Drawing.Size(323, 70);
			this.HoldGroupBox.TabIndex = 3;
			this.HoldGroupBox.TabStop = false;
			this.HoldGroupBox.Text = " Hold";
			// 
			// radioHoldPermanent
			// 
			this.radioHoldPermanent.BackColor = System.Drawing.Color.Transparent;
			this.radioHoldPermanent.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioHoldPermanent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioHoldPermanent.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.radioHoldPermanent.Location = new System.Drawing.Point(197, 16);
			this.radioHoldPermanent.Name = "radioHoldPermanent";
			this.radioHoldPermanent.Size = new System.Drawing.Size(112, 24);
			this.radioHoldPermanent.TabIndex = 3;
			this.radioHoldPermanent.Tag = "PERMANENT";
			this.radioHoldPermanent.Text = " Permanent";
			this.radioHoldPermanent.UseVisualStyleBackColor = false;
			this.radioHoldPermanent.Click += new System.EventHandler(this.radioHold_Click);
			// 
			// radioHoldOff
			// 
			this.radioHoldOff.BackColor = System.Drawing.Color.Transparent;
			this.radioHoldOff.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioHoldOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioHoldOff.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.radioHoldOff.Location = new System.Drawing.Point(8, 16);
			this.radioHoldOff.Name = "radioHoldOff";
			this.radioHoldOff.Size = new System.Drawing.Size(184, 24);
			this.radioHoldOff.TabIndex = 2;
			this.radioHoldOff.Tag = "OFF";
			this.radioHoldOff.Text = " Off (Run Schedule)";
			this.radioHoldOff.UseVisualStyleBackColor = false;
			this.radioHoldOff.Click += new System.EventHandler(this.radioHold_Click);
			// 
			// radioHold2Hours
			// 
			this.radioHold2Hours.BackColor = System.Drawing.Color.Transparent;
			this.radioHold2Hours.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioHold2Hours.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioHold2Hours.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.radioHold2Hours.Location = new System.Drawing.Point(197, 40);
			this.radioHold2Hours.Name = "radioHold2Hours";
			this.radioHold2Hours.Size = new System.Drawing.Size(112, 24);
			this.radioHold2Hours.TabIndex = 1;
			this.radioHold2Hours.Tag = "2_HOURS";
			this.radioHold2Hours.Text = " 2 Hours";
			this.radioHold2Hours.UseVisualStyleBackColor = false;
			this.radioHold2Hours.Click += new System.EventHandler(this.radioHold_Click);
			// 
			// radioHoldOn
			// 
			this.radioHoldOn.BackColor = System.Drawing.Color.Transparent;
			this.radioHoldOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioHoldOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioHoldOn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.radioHoldOn.Location = new System.Drawing.Point(8, 40);
			this.radioHoldOn.Name = "radioHoldOn";
			this.radioHoldOn.Size = new System.Drawing.Size(184, 24);
			this.radioHoldOn.TabIndex = 0;
			this.radioHoldOn.Tag = "TO_NEXT";
			this.radioHoldOn.Text = " On (Until Next Event)";
			this.radioHoldOn.UseVisualStyleBackColor = false;
			this.radioHoldOn.Click += new System.EventHandler(this.radioHold_Click);
			// 
			// SystemModeCombobox
			// 
			this.SystemModeCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SystemModeCombobox.Items.AddRange(new object[] {
            "Off",
            "Heat",
            "Cool",
            "Auto"});
			this.SystemModeCombobox.Location = new System.Drawing.Point(16, 48);
			this.SystemModeCombobox.Name = "SystemModeCombobox";
			this.SystemModeCombobox.Size = new System.Drawing.Size(182, 21);
			this.SystemModeCombobox.TabIndex = 15;
			this.SystemModeCombobox.SelectedIndexChanged += new System.EventHandler(this.SystemModeCombobox_SelectedIndexChanged);
			// 
			// FanModeCombobox
			// 
			this.FanModeCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FanModeCombobox.Items.AddRange(new object[] {
            "Auto",
            "On"});
			this.FanModeCombobox.Location = new System.Drawing.Point(16, 105);
			this.FanModeCombobox.Name = "FanModeCombobox";
			this.FanModeCombobox.Size = new System.Drawing.Size(182, 21);
			this.FanModeCombobox.TabIndex = 16;
			this.FanModeCombobox.SelectedIndexChanged += new System.EventHandler(this.FanModeCombobox_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(185, 20);
			this.label1.TabIndex = 17;
			this.label1.Text = " System Mode";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(16, 79);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(185, 20);
			this.label2.TabIndex = 18;
			this.label2.Text = " Fan Mode";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SetTemperature_numericUpDown
			// 
			this.SetTemperature_numericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SetTemperature_numericUpDown.ForeColor = System.Drawing.SystemColors.GrayText;
			this.SetTemperature_numericUpDown.Location = new System.Drawing.Point(242, 105);
			this.SetTemperature_numericUpDown.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
			this.SetTemperature_numericUpDown.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            0});
			this.SetTemperature_numericUpDown.Name = "SetTemperature_numericUpDown";
			this.SetTemperature_numericUpDown.Size = new System.Drawing.Size(56, 22);
			this.SetTemperature_numericUpDown.TabIndex = 20;
			this.SetTemperature_numericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.SetTemperature_numericUpDown.Value = new decimal(new int[] {
            70,
            0,
            0,
            0});
			this.SetTemperature_numericUpDown.ValueChanged += new System.EventHandler(this.SetTemperature_numericUpDown_ValueChanged);
			this.SetTemperature_numericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SetTemperature_numericUpDown_KeyPress);
			// 
			// SetTemperature_label
			// 
			this.SetTemperature_label.BackColor = System.Drawing.Color.Transparent;
			this.SetTemperature_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SetTemperature_label.Location = new System.Drawing.Point(232, 80);
			this.SetTemperature_label.Name = "SetTemperature_label";
			this.SetTemperature_label.Size = new System.Drawing.Size(82, 20);
			this.SetTemperature_label.TabIndex = 19;
			this.SetTemperature_label.Text = "Set Temp";
			this.SetTemperature_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// timerTemperatureSet
			// 
			this.timerTemperatureSet.Interval = 3000;
			this.timerTemperatureSet.Tick += new System.EventHandler(this.timerTemperatureSet_Tick);
			// 
			// ControlControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.SetTemperature_numericUpDown);
			this.Controls.Add(this.SetTemperature_label);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.FanModeCombobox);
			this.Controls.Add(this.SystemModeCombobox);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.numericUpDownCool);
			this.Controls.Add(this.numericUpDownHeat);
			this.Controls.Add(this.Cool_label);
			this.Controls.Add(this.Heat_label);
			this.Controls.Add(this.HoldGroupBox);
			this.Name = "ControlControl";
			this.Size = new System.Drawing.Size(363, 238);
			this.Load += new System.EventHandler(this.ControlControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCool)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.HoldGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SetTemperature_numericUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Each keystroke restarts the timer, so typing several digits sends a single value once
		/// typing pauses.
		/// </summary>
		private void numericUpDownHeat_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			HandleSetpointChange(numericUpDownHeat, timerHeatSet);
		}

		private void numericUpDownCool_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			HandleSetpointChange(numericUpDownCool, timerCoolSet);
		}

		private void SetTemperature_numericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			HandleSetpointChange(SetTemperature_numericUpDown, timerTemperatureSet);
		}

		private void numericUpDownHeat_ValueChanged(object sender, System.EventArgs e)
		{
			// Changes made while the driver is reading from the device do not start a send.
			if (!m_driver.GettingFromDevice)
			{
				HandleSetpointChange(numericUpDownHeat, timerHeatSet);
			}
		}

		private void numericUpDownCool_ValueChanged(object sender, System.EventArgs e)
		{
			if (!m_driver.GettingFromDevice)
			{
				HandleSetpointChange(numericUpDownCool, timerCoolSet);
			}
		}
		private void SetTemperature_numericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			HandleSetpointChange(SetTemperature_numericUpDown, timerTemperatureSet);
		}

		/// <summary>
		/// This is a debounce. For example, three up-arrow clicks 200 ms apart each stop and
		/// restart the timer, so one write happens 750 ms after the third click. The text goes gray
		/// until the driver's change event turns it black again.
		/// </summary>
		private void HandleSetpointChange(NumericUpDown WhichControl, Timer WhichTimer)
		{
			if (!m_DoingInitialLoad)
			{
				WhichControl.ForeColor = SystemColors.GrayText;
				WhichTimer.Enabled = true;
				WhichTimer.Stop();
				WhichTimer.Interval = s_SetpointTimerInterval;		// reset timer
				WhichTimer.Start();
			}
		}

		private void timerHeatSet_Tick(object sender, System.EventArgs e)
		{
			// The spinners have no decimal places, so the cast keeps the whole value shown.
			// Disabling the timer makes each edit burst send only once.
			m_driver.HeatSetpoint = (int)numericUpDownHeat.Value;
			timerHeatSet.Enabled = false;
		}

		private void timerCoolSet_Tick(object sender, System.EventArgs e)
		{
			m_driver.CoolSetpoint = (int)numericUpDownCool.Value;
			timerCoolSet.Enabled = false;
		}

		private void timerTemperatureSet_Tick(object sender, System.EventArgs e)
		{
			m_driver.Setpoint = (int)SetTemperature_numericUpDown.Value;
			timerTemperatureSet.Enabled = false;
		}

		private void ControlControl_HandleDestroyed(object sender, System.EventArgs e)
		{
			m_driver.ModeListChanged -= new ModeListChangedHandler(OnModeListChanged);
			m_driver.FanListChanged -= new FanListChangedHandler(OnFanListChanged);
			m_driver.HVACModeChanged -= new HVACModeChangedHandler(OnHVACModeChanged);
			m_driver.FanModeChanged -= new FanModeChangedHandler(OnFanModeChanged);
			m_driver.HoldModeChanged -= new HoldModeChangedHandler(OnHoldModeChanged);
			m_driver.SetPointChanged -= new SetPointChangedHandler(OnSetPointChanged);
			m_driver.TemperatureChanged -= new TemperatureChangedHandler(OnTemperatureChanged);
			m_driver.ScaleChanged -= new ScaleChangedHandler(OnScaleChanged);
			m_driver.HeatSetPointChanged -= new HeatSetPointChangedHandler(OnHeatSetPointChanged);
			m_driver.CoolSetPointChanged -= new CoolSetPointChangedHandler(OnCoolSetPointChanged);
		}
		#endregion

		private void radioHold_Click(object sender, System.EventArgs e)
		{
			RadioButton WhichRadio = (RadioButton)sender;
			// Each radio's designer Tag holds the hold-mode name the driver converts. Click comes
			// only from user action, so no initial-load check is needed here.
			m_driver.CurrentHoldMode = Driver.HoldModeFromString(WhichRadio.Tag.ToString());
		}

		private void SystemModeCombobox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_DoingInitialLoad)
			{
				// SelectedIndexChanged also fires when ShowSystemMode changes the selection from a
				// driver event. Outside load, that sends the shown mode back to the driver.
				m_driver.CurrentHVACMode = SystemModeCombobox.SelectedItem.ToString();
			}
		}

		private void FanModeCombobox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!m_DoingInitialLoad)
			{
				m_driver.CurrentFanMode = FanModeCombobox.SelectedItem.ToString();
			}
		}
	}
}
