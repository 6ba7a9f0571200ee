/*
 * Shows and edits a driver's backlight, date-format and time-format settings, and shows its MAC
 * address, firmware version and battery state as read-only text. The constructor asks the driver
 * to query its settings and subscribes to two driver events, which Dispose removes again.
 * UpdatePropertiesDisplay copies driver state into the controls, moving itself onto the UI thread
 * first when needed. Each radio-button click writes its choice straight back to a driver property,
 * and OnGetProperties builds an XML fragment from the driver's current values. On Load, whole
 * groups are hidden according to the driver's capability flags before the first refresh.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.XPath;

namespace thermostat_gen
{
	/// <summary>
	/// This control will always be the first tab in a standard drivers property view screen
	/// in Composer Pro.
	/// </summary>
	/// <seealso cref="Quasario.Client.PropertiesControl"/>
	public class PropertiesControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox_General;
		/// <summary>
		/// The driver that every handler reads from and writes to; assigned once in the
		/// constructor.
		/// </summary>
		private Driver m_driver = null;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox groupBox_TimeFormat;
		private System.Windows.Forms.Label label_Backlight;
		private System.Windows.Forms.RadioButton rbDDMMYY;
		private System.Windows.Forms.RadioButton rbMMDDYY;
		private System.Windows.Forms.RadioButton rb24h;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton rb12h;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button button_SynchTime;
		private System.Windows.Forms.GroupBox NetworkGroupBox;
		private System.Windows.Forms.TextBox VersionTextBox;
		private System.Windows.Forms.TextBox MACTextBox;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label lb_BatteryLevelValue;
		private System.Windows.Forms.Label lb_Battery;
		private System.Windows.Forms.Panel panel_Backlight;
		private System.Windows.Forms.RadioButton rbOnButtonPress;
		private System.Windows.Forms.RadioButton rbAlwaysOn;
		private System.Windows.Forms.Button buttonDeviceConfig;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="driver"></param>
		public PropertiesControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Must be assigned before the calls below, which go through it; the events subscribed
			// here keep this control referenced by the driver until Dispose removes them.
			m_driver = driver;
			// Query the driver for the latest property settings.
			m_driver.QuerySettings();
			// Register to get update events from the driver.
			m_driver.UpdateDisplay += new UpdateDisplayHandler(UpdatePropertiesDisplay);
			m_driver.OnGetProperties += new GetPropertiesEventHandler(OnGetProperties);
		}

		// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			// A new delegate with the same target and method compares equal, so these -= calls
			// remove the handlers added in the constructor.
			if (disposing)
			{
				m_driver.UpdateDisplay -= new UpdateDisplayHandler(UpdatePropertiesDisplay);
				m_driver.OnGetProperties -= new GetPropertiesEventHandler(OnGetProperties);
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
			this.components = new System.ComponentModel.Container();
			this.groupBox_General = new System.Windows.Forms.GroupBox();
			this.lb_BatteryLevelValue = new System.Windows.Forms.Label();
			this.lb_Battery = new System.Windows.Forms.Label();
			this.label_Backlight = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.rbDDMMYY = new System.Windows.Forms.RadioButton();
			this.rbMMDDYY = new System.Windows.Forms.RadioButton();
			this.label6 = new System.Windows.Forms.Label();
			this.rb24h = new System.Windows.Forms.RadioButton();
			this.rb12h = new System.Windows.Forms.RadioButton();
			this.groupBox_TimeFormat = new System.Windows.Forms.GroupBox();
			this.button_SynchTime = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.NetworkGroupBox = new System.Windows.Forms.GroupBox();
			this.VersionTextBox = new System.Windows.Forms.TextBox();
			this.MACTextBox = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.buttonDeviceConfig = new System.Windows.Forms.Button();
			this.panel_Backlight = new System.Windows.Forms.Panel();
			this.rbAlwaysOn = new System.Windows.Forms.RadioButton();
			this.rbOnButtonPress = new System.Windows.Forms.RadioButton();
			this.groupBox_General.SuspendLayout();
			this.groupBox_TimeFormat.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.NetworkGroupBox.SuspendLayout();
			this.panel_Backlight.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_General
			// 
			this.groupBox_General.Controls.Add(this.lb_BatteryLevelValue);
			this.groupBox_General.Controls.Add(this.lb_Battery);
			this.groupBox_General.Controls.Add(this.panel_Backlight);
			this.groupBox_General.Controls.Add(this.label_Backlight);
			this.groupBox_General.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox_General.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox_General.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.groupBox_General.Location = new System.Drawing.Point(0, 0);
			this.groupBox_General.Name = "groupBox_General";
			this.groupBox_General.Size = new System.Drawing.Size(479, 86);
			this.groupBox_General.TabIndex = 1;
			this.groupBox_General.TabStop = false;
			this.groupBox_General.Text = "General Setup";
			// 
			// lb_BatteryLevelValue
			// 
			this.lb_BatteryLevelValue.Location = new System.Drawing.Point(131, 56);
			this.lb_BatteryLevelValue.Name = "lb_BatteryLevelValue";
			this.lb_BatteryLevelValue.Size = new System.Drawing.Size(128, 13);
			this.lb_BatteryLevelValue.TabIndex = 76;
			this.lb_BatteryLevelValue.Text = "Externally Powered";
			this.lb_BatteryLevelValue.TextChanged += new System.EventHandler(this.lb_BatteryLevelValue_TextChanged);
			// 
			// lb_Battery
			// 
			this.lb_Battery.AutoSize = true;
			this.lb_Battery.Location = new System.Drawing.Point(19, 56);
			this.lb_Battery.Name = "lb_Battery";
			this.lb_Battery.Size = new System.Drawing.Size(51, 13);
			this.lb_Battery.TabIndex = 75;
			this.lb_Battery.Text = "Battery:";
			// 
			// label_Backlight
			// 
			this.label_Backlight.Location = new System.Drawing.Point(19, 23);
			this.label_Backlight.Name = "label_Backlight";
			this.label_Backlight.Size = new System.Drawing.Size(112, 23);
			this.label_Backlight.TabIndex = 55;
			this.label_Backlight.Text = "Backlight Mode:";
			this.label_Backlight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(78, 23);
			this.label5.TabIndex = 63;
			this.label5.Text = "Date Format:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rbDDMMYY
			// 
			this.rbDDMMYY.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbDDMMYY.Location = new System.Drawing.Point(151, 1);
			this.rbDDMMYY.Name = "rbDDMMYY";
			this.rbDDMMYY.Size = new System.Drawing.Size(125, 24);
			this.rbDDMMYY.TabIndex = 11;
			this.rbDDMMYY.Text = "DD/MM/YYYY";
			this.rbDDMMYY.Click += new System.EventHandler(this.rbDDMMYY_Click);
			// 
			// rbMMDDYY
			// 
			this.rbMMDDYY.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbMMDDYY.Location = new System.Drawing.Point(10, 1);
			this.rbMMDDYY.Name = "rbMMDDYY";
			this.rbMMDDYY.Size = new System.Drawing.Size(126, 24);
			this.rbMMDDYY.TabIndex = 10;
			this.rbMMDDYY.Text = "MM/DD/YYYY";
			this.rbMMDDYY.Click += new System.EventHandler(this.rbMMDDYY_Click);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 54);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(78, 23);
			this.label6.TabIndex = 66;
			this.label6.Text = "Time Format:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rb24h
			// 
			this.rb24h.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rb24h.Location = new System.Drawing.Point(151, 3);
			this.rb24h.Name = "rb24h";
			this.rb24h.Size = new System.Drawing.Size(47, 24);
			this.rb24h.TabIndex = 65;
			this.rb24h.Text = "24h";
			this.rb24h.Click += new System.EventHandler(this.rb24h_Click);
			// 
			// rb12h
			// 
			this.rb12h.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rb12h.Location = new System.Drawing.Point(10, 3);
			this.rb12h.Name = "rb12h";
			this.rb12h.Size = new System.Drawing.Size(45, 24);
			this.rb12h.TabIndex = 13;
			this.rb12h.Text = "12h";
			this.rb12h.Click += new System.EventHandler(this.rb12h_Click);
			// 
			// groupBox_TimeFormat
			// 
			this.groupBox_TimeFormat.Controls.Add(this.button_SynchTime);
			this.groupBox_TimeFormat.Controls.Add(this.label6);
			this.groupBox_TimeFormat.Controls.Add(this.label5);
			this.groupBox_TimeFormat.Controls.Add(this.panel1);
			this.groupBox_TimeFormat.Controls.Add(this.panel2);
			this.groupBox_TimeFormat.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox_TimeFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox_TimeFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.groupBox_TimeFormat.Location = new System.Drawing.Point(0, 86);
			this.groupBox_TimeFormat.Name = "groupBox_TimeFormat";
			this.groupBox_TimeFormat.Size = new System.Drawing.Size(479, 125);
			this.groupBox_TimeFormat.TabIndex = 2;
			this.groupBox_TimeFormat.TabStop = false;
			this.groupBox_TimeFormat.Text = "Time Format";
			// 
			// button_SynchTime
			// 
			this.button_SynchTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_SynchTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.button_SynchTime.Location = new System.Drawing.Point(171, 87);
			this.button_SynchTime.Name = "button_SynchTime";
			this.button_SynchTime.Size = new System.Drawing.Size(104, 23);
			this.button_SynchTime.TabIndex = 78;
			this.button_SynchTime.Text = "Sync Time";
			this.button_SynchTime.Click += new System.EventHandler(this.button_SynchTime_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.rbMMDDYY);
			this.panel1.Controls.Add(this.rbDDMMYY);
			this.panel1.Location = new System.Drawing.Point(134, 23);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(296, 26);
			this.panel1.TabIndex = 8;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.rb12h);
			this.panel2.Controls.Add(this.rb24h);
			this.panel2.Location = new System.Drawing.Point(134, 50);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(296, 31);
			this.panel2.TabIndex = 9;
			// 
			// toolTip1
			// 
			this.toolTip1.ShowAlways = true;
			// 
			// NetworkGroupBox
			// 
			this.NetworkGroupBox.Controls.Add(this.VersionTextBox);
			this.NetworkGroupBox.Controls.Add(this.MACTextBox);
			this.NetworkGroupBox.Controls.Add(this.label13);
			this.NetworkGroupBox.Controls.Add(this.label14);
			this.NetworkGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.NetworkGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.NetworkGroupBox.Location = new System.Drawing.Point(0, 211);
			this.NetworkGroupBox.Name = "NetworkGroupBox";
			this.NetworkGroupBox.Size = new System.Drawing.Size(479, 96);
			this.NetworkGroupBox.TabIndex = 40;
			this.NetworkGroupBox.TabStop = false;
			this.NetworkGroupBox.Text = "Network";
			// 
			// VersionTextBox
			// 
			this.VersionTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.VersionTextBox.Location = new System.Drawing.Point(168, 46);
			this.VersionTextBox.MaxLength = 32;
			this.VersionTextBox.Name = "VersionTextBox";
			this.VersionTextBox.ReadOnly = true;
			this.VersionTextBox.Size = new System.Drawing.Size(112, 20);
			this.VersionTextBox.TabIndex = 16;
			// 
			// MACTextBox
			// 
			this.MACTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MACTextBox.Location = new System.Drawing.Point(8, 46);
			this.MACTextBox.MaxLength = 32;
			this.MACTextBox.Name = "MACTextBox";
			this.MACTextBox.ReadOnly = true;
			this.MACTextBox.Size = new System.Drawing.Size(112, 20);
			this.MACTextBox.TabIndex = 15;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(8, 24);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(33, 13);
			this.label13.TabIndex = 14;
			this.label13.Text = "MAC";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(168, 24);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(107, 13);
			this.label14.TabIndex = 13;
			this.label14.Text = "Firmware Version:";
			// 
			// buttonDeviceConfig
			// 
			this.buttonDeviceConfig.Location = new System.Drawing.Point(3, 356);
			this.buttonDeviceConfig.Name = "buttonDeviceConfig";
			this.buttonDeviceConfig.Size = new System.Drawing.Size(189, 23);
			this.buttonDeviceConfig.TabIndex = 7;
			this.buttonDeviceConfig.Text = "Advanced Device Configuration";
			this.buttonDeviceConfig.UseVisualStyleBackColor = true;
			this.buttonDeviceConfig.Click += new System.EventHandler(this.buttonDeviceConfig_Click);
			// 
			// panel_Backlight
			// 
			this.panel_Backlight.Controls.Add(this.rbOnButtonPress);
			this.panel_Backlight.Controls.Add(this.rbAlwaysOn);
			this.panel_Backlight.Location = new System.Drawing.Point(134, 19);
			this.panel_Backlight.Name = "panel_Backlight";
			this.panel_Backlight.Size = new System.Drawing.Size(276, 26);
			this.panel_Backlight.TabIndex = 74;
			// 
			// rbAlwaysOn
			// 
			this.rbAlwaysOn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbAlwaysOn.Location = new System.Drawing.Point(151, 0);
			this.rbAlwaysOn.Name = "rbAlwaysOn";
			this.rbAlwaysOn.Size = new System.Drawing.Size(177, 24);
			this.rbAlwaysOn.TabIndex = 9;
			this.rbAlwaysOn.Text = "Always On";
			this.rbAlwaysOn.Click += new System.EventHandler(this.rbAlwaysOn_Click);
			// 
			// rbOnButtonPress
			// 
			this.rbOnButtonPress.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbOnButtonPress.Location = new System.Drawing.Point(10, 1);
			this.rbOnButtonPress.Name = "rbOnButtonPress";
			this.rbOnButtonPress.Size = new System.Drawing.Size(118, 24);
			this.rbOnButtonPress.TabIndex = 8;
			this.rbOnButtonPress.Text = "On Button Press";
			this.rbOnButtonPress.Click += new System.EventHandler(this.rbOnButtonPress_Click);
			// 
			// PropertiesControl
			// 
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(455, 359);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.buttonDeviceConfig);
			this.Controls.Add(this.NetworkGroupBox);
			this.Controls.Add(this.groupBox_TimeFormat);
			this.Controls.Add(this.groupBox_General);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(479, 436);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			this.groupBox_General.ResumeLayout(false);
			this.groupBox_General.PerformLayout();
			this.groupBox_TimeFormat.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.NetworkGroupBox.ResumeLayout(false);
			this.NetworkGroupBox.PerformLayout();
			this.panel_Backlight.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Callback for sending out properties info.
		/// <summary>
		/// Wraps the driver's current backlight, hour and date values in a properties element,
		/// adding a child only for a group whose first radio button is Enabled, and returns null
		/// when no group is. Enabled is tested, not Visible, so a group hidden on Load still
		/// contributes. A disabled backlight group (battery power) is left out.
		/// </summary>
		private string OnGetProperties()
		{
			bool bPropertiesFound = false;
			string strBackLightMode = null;
			if (this.rbAlwaysOn.Enabled == true)
			{
				strBackLightMode = string.Format("<backlightmode>{0}</backlightmode>", m_driver.CurBacklightMode);
				bPropertiesFound = true;
			}

			string strHourMode = null;
			if (this.rb12h.Enabled == true)
			{
				strHourMode = string.Format("<hourmode>{0}</hourmode>", m_driver.CurTimeDisplayMode);
				bPropertiesFound = true;
			}

			string strDateMode = null;
			if (rbMMDDYY.Enabled == true)
			{
				strDateMode = string.Format("<datemode>{0}</datemode>", m_driver.CurDateDisplayMode);
				bPropertiesFound = true;
			}

			string strProperties = null;
			if (bPropertiesFound)
			{
				// A null part formats as empty text, so a left-out group leaves nothing between
				// the tags.
				strProperties = string.Format("<properties>{0}{1}{2}</properties>", strBackLightMode, strHourMode, strDateMode);
			}

			return strProperties;
		}
		#endregion

		#region Update the PropertiesControl.
		/// <summary>
		/// Each pair of radio buttons is set by equality, so a mode value matching neither option
		/// leaves both unchecked.
		/// </summary>
		private void UpdatePropertiesDisplay()
		{
			// Driver events may arrive off the UI thread; the call is re-posted asynchronously to
			// the UI thread and this pass returns without touching controls.
			if (InvokeRequired)
			{
				BeginInvoke(new UpdateDisplayHandler(UpdatePropertiesDisplay));
				return;
			}
			rbOnButtonPress.Checked = (m_driver.CurBacklightMode == Driver.BacklightModes.ON_BUTTON_PRESS);
			rbAlwaysOn.Checked = (m_driver.CurBacklightMode == Driver.BacklightModes.ALWAYS_ON);
			rbMMDDYY.Checked = (m_driver.CurDateDisplayMode == Driver.DateDisplayModes.MONTH_DAY_YEAR);
			rbDDMMYY.Checked = (m_driver.CurDateDisplayMode == Driver.DateDisplayModes.DAY_MONTH_YEAR);
			rb12h.Checked = (m_driver.CurTimeDisplayMode == Driver.TimeDisplayModes.HOUR_12);
			rb24h.Checked = (m_driver.CurTimeDisplayMode == Driver.TimeDisplayModes.HOUR_24);

			this.MACTextBox.Text = m_driver.MacAddress;
			this.VersionTextBox.Text = m_driver.FirmwareVersion;
			// A change of text raises lb_BatteryLevelValue_TextChanged, which may reset the
			// backlight mode and enable or disable the backlight controls.
			this.lb_BatteryLevelValue.Text = m_driver.BatteryLevelString;
		}
		#endregion

		#region Control load event.
		/// <summary>
		/// The first refresh runs after visibility is set, so the controls show values the driver
		/// already holds.
		/// </summary>
		private void PropertiesControl_Load(object sender, System.EventArgs e)
		{
			this.groupBox_General.Visible = m_driver.HasGeneralSetup;
			this.BacklightControlsVisible = m_driver.CanSetBacklight;
			this.groupBox_TimeFormat.Visible = m_driver.HasTimeSettings;
			UpdatePropertiesDisplay();
		}
		#endregion

		#region Properties
		/// <summary>
		/// For showing/hiding the backlight controls.
		/// </summary>
		private bool BacklightControlsVisible
		{
			set
			{
				this.label_Backlight.Visible = value;
				this.panel_Backlight.Visible = value;
				this.rbOnButtonPress.Visible = value;
				this.rbAlwaysOn.Visible = value;
			}
		}

		/// <summary>
		/// For enabling/disabling the backlight controls.
		/// </summary>
		private bool BacklightControlsEnabled
		{
			// Also decides whether OnGetProperties includes backlightmode, since that test reads
			// rbAlwaysOn.Enabled.
			set
			{
				this.label_Backlight.Enabled = value;
				this.panel_Backlight.Enabled = value;
				this.rbOnButtonPress.Enabled = value;
				this.rbAlwaysOn.Enabled = value;
			}
		}

		#endregion

		#region Control click event handlers.
		/// <summary>
		/// Click handlers write to the driver at once; the control keeps no copy of its own.
		/// </summary>
		private void rbOnButtonPress_Click(object sender, System.EventArgs e)
		{
			m_driver.CurBacklightMode = Driver.BacklightModes.ON_BUTTON_PRESS;
		}

		private void rbAlwaysOn_Click(object sender, System.EventArgs e)
		{
			m_driver.CurBacklightMode = Driver.BacklightModes.ALWAYS_ON;
		}

		private void rbUnlocked_Click(object sender, System.EventArgs e)
		{
			m_driver.ButtonsLocked = false;
		}

		private void rbLocked_Click(object sender, System.EventArgs e)
		{
			m_driver.ButtonsLocked = true;
		}

		private void rbMMDDYY_Click(object sender, System.EventArgs e)
		{
			m_driver.CurDateDisplayMode = Driver.DateDisplayModes.MONTH_DAY_YEAR;
		}

		private void rbDDMMYY_Click(object sender, System.EventArgs e)
		{
			m_driver.CurDateDisplayMode = Driver.DateDisplayModes.DAY_MONTH_YEAR;
		}

		private void rb12h_Click(object sender, System.EventArgs e)
		{
			m_driver.CurTimeDisplayMode = Driver.TimeDisplayModes.HOUR_12;
		}

		private void rb24h_Click(object sender, System.EventArgs e)
		{
			m_driver.CurTimeDisplayMode = Driver.TimeDisplayModes.HOUR_24;
		}

		private void button_SynchTime_Click(object sender, System.EventArgs e)
		{
			m_driver.SyncTimeAndDate();
		}

		private void buttonDeviceConfig_Click(object sender, System.EventArgs e)
		{
			// ShowDialog blocks until the dialog closes, with this control as its owner.
			DeviceConfigDialog dlg = new thermostat_gen.DeviceConfigDialog(m_driver);

			// Make this dialog modal
			dlg.ShowDialog(this);
		}

		private void lb_BatteryLevelValue_TextChanged(object sender, EventArgs e)
		{
			// Only the exact text "Externally Powered" counts as external power; any other text is
			// treated as battery power. The designer assigns this default before wiring the
			// handler, so it does not fire at start-up.
			bool powered = this.lb_BatteryLevelValue.Text.Equals("Externally Powered");

			// Only reset if there is a battery.
			if (!powered)
			{
				// Change backlight mode back to ON_BUTTON_PRESS, if changing to ALWAYS_ON.
				// The next driver reset will apply this setting.
				// Normally, backlight mode is reset to ON_BUTTON_PRESS automatically when you are battery powered.
				// But if we are edited the UI, and then switch to battery power, it will not be sync'd correctly.
				this.m_driver.CurBacklightMode = Driver.BacklightModes.ON_BUTTON_PRESS;
			}
			// Backlight controls stay usable only on external power.
			BacklightControlsEnabled = powered;
		}


		#endregion
	}
}
