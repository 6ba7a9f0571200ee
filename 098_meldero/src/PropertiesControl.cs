/*
 * A WinForms user control shows and edits a driver's backlight level, backlight preset level,
 * click state and volume-follows-room setting, plus a read-only version string. On load it sends
 * GET_PROPERTIES, seeds the two level boxes from the driver, then subscribes to the driver's
 * data-change and version events, which Dispose removes again. User edits are built into
 * DriverCommand objects and passed to DataToDriver. Driver updates are moved onto the UI thread
 * and applied with isSyncing set, so the change handlers do not send them back as new commands.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace meldero
{
	/// <summary>
	/// Driver Property Window interface
	/// </summary>
	public class PropertiesControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Variables
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label2;						// Backlight level label
		private System.Windows.Forms.Label label1;						// Backlight preset level label
		private System.Windows.Forms.CheckBox checkboxClickEnabled;		// Click state
		private System.Windows.Forms.TextBox textboxVersion;			// Driver Version
		private System.Windows.Forms.Label label3;						// Version label
		private NumericUpDown numericUpDownBacklightLevel;				// Backlight level edit box
		private Button buttonSetBacklight;								// Backlight set button
		private Button buttonSetBacklightPreset;						// Backlight preset set button
		private NumericUpDown numericUpDownBacklightPresetLevel;		// Backlight preset level edit box
		private readonly Driver m_driver;
		private CheckBox checkBoxVolumeFollowsRoom;
		/// <summary>
		/// True only while OnDataChange writes driver values into the controls; every user handler
		/// checks it and sends nothing while it is set.
		/// </summary>
		public Boolean isSyncing;

		/// <summary>
		/// Default constructor
		/// </summary>
		public PropertiesControl()
		{
			InitializeComponent();
			isSyncing = false;
		}

		/// <summary>
		/// Non-default constructor
		/// </summary>
		/// <param name="driver">Driver main class for callbacks</param>
		public PropertiesControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
			isSyncing = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unsubscribing here stops the driver's events from keeping a reference to this
				// control and calling into it after disposal.
				m_driver.OnDataChange -= this.OnDataChange;
				m_driver.OnVersion -= this.OnVersionUpdate;
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Control rendering callback.  Create windows objects to display driver property settings and connect objects to update events.
		/// </summary>
		private void InitializeComponent()
		{
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDownBacklightLevel = new System.Windows.Forms.NumericUpDown();
			this.buttonSetBacklight = new System.Windows.Forms.Button();
			this.buttonSetBacklightPreset = new System.Windows.Forms.Button();
			this.numericUpDownBacklightPresetLevel = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.checkboxClickEnabled = new System.Windows.Forms.CheckBox();
			this.textboxVersion = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.checkBoxVolumeFollowsRoom = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBacklightLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBacklightPresetLevel)).BeginInit();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(16, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Backlight Level:";
			// 
			// numericUpDownBacklightLevel
			// 
			this.numericUpDownBacklightLevel.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDownBacklightLevel.Location = new System.Drawing.Point(210, 14);
			this.numericUpDownBacklightLevel.Name = "numericUpDownBacklightLevel";
			this.numericUpDownBacklightLevel.Size = new System.Drawing.Size(64, 20);
			this.numericUpDownBacklightLevel.TabIndex = 1;
			// 
			// buttonSetBacklight
			// 
			this.buttonSetBacklight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetBacklight.Location = new System.Drawing.Point(293, 13);
			this.buttonSetBacklight.Name = "buttonSetBacklight";
			this.buttonSetBacklight.Size = new System.Drawing.Size(75, 23);
			this.buttonSetBacklight.TabIndex = 2;
			this.buttonSetBacklight.Text = "Set";
			this.buttonSetBacklight.Click += new System.EventHandler(this.buttonSetBacklight_Click);
			// 
			// buttonSetBacklightPreset
			// 
			this.buttonSetBacklightPreset.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetBacklightPreset.Location = new System.Drawing.Point(293, 48);
			this.buttonSetBacklightPreset.Name = "buttonSetBacklightPreset";
			this.buttonSetBacklightPreset.Size = new System.Drawing.Size(75, 23);
			this.buttonSetBacklightPreset.TabIndex = 5;
			this.buttonSetBacklightPreset.Text = "Set";
			this.buttonSetBacklightPreset.Click += new System.EventHandler(this.buttonSetBacklightPreset_Click);
			// 
			// numericUpDownBacklightPresetLevel
			// 
			this.numericUpDownBacklightPresetLevel.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDownBacklightPresetLevel.Location = new System.Drawing.Point(210, 48);
			this.numericUpDownBacklightPresetLevel.Name = "numericUpDownBacklightPresetLevel";
			this.numericUpDownBacklightPresetLevel.Size = new System.Drawing.Size(64, 20);
			this.numericUpDownBacklightPresetLevel.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Backlight Preset Level:";
			// 
			// checkboxClickEnabled
			// 
			this.checkboxClickEnabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkboxClickEnabled.Location = new System.Drawing.Point(16, 80);
			this.checkboxClickEnabled.Name = "checkboxClickEnabled";
			this.checkboxClickEnabled.Size = new System.Drawing.Size(104, 24);
			this.checkboxClickEnabled.TabIndex = 6;
			this.checkboxClickEnabled.Text = "Click Enabled";
			this.checkboxClickEnabled.CheckedChanged += new System.EventHandler(this.checkboxClickEnabled_CheckedChanged);
			// 
			// textboxVersion
			// 
			this.textboxVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textboxVersion.Location = new System.Drawing.Point(162, 112);
			this.textboxVersion.MaxLength = 32;
			this.textboxVersion.Name = "textboxVersion";
			this.textboxVersion.ReadOnly = true;
			this.textboxVersion.Size = new System.Drawing.Size(112, 20);
			this.textboxVersion.TabIndex = 9;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(106, 112);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(45, 13);
			this.label3.TabIndex = 8;
			this.label3.Text = "Version:";
			// 
			// checkBoxVolumeFollowsRoom
			// 
			this.checkBoxVolumeFollowsRoom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxVolumeFollowsRoom.Location = new System.Drawing.Point(136, 80);
			this.checkBoxVolumeFollowsRoom.Name = "checkBoxVolumeFollowsRoom";
			this.checkBoxVolumeFollowsRoom.Size = new System.Drawing.Size(232, 24);
			this.checkBoxVolumeFollowsRoom.TabIndex = 7;
			this.checkBoxVolumeFollowsRoom.Text = "Volume Control Follows Selected Room";
			this.checkBoxVolumeFollowsRoom.CheckedChanged += new System.EventHandler(this.checkBoxVolumeFollowsRoom_CheckedChanged);
			// 
			// PropertiesControl
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.checkBoxVolumeFollowsRoom);
			this.Controls.Add(this.textboxVersion);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.checkboxClickEnabled);
			this.Controls.Add(this.buttonSetBacklightPreset);
			this.Controls.Add(this.numericUpDownBacklightPresetLevel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonSetBacklight);
			this.Controls.Add(this.numericUpDownBacklightLevel);
			this.Controls.Add(this.label2);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(432, 149);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBacklightLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBacklightPresetLevel)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void PropertiesControl_Load(object sender, EventArgs e)
		{
			// Get initial property information
			DriverCommand command = new DriverCommand("GET_PROPERTIES");
			m_driver.DataToDriver(command.Data);

			numericUpDownBacklightLevel.Value = Convert.ToDecimal(m_driver.BacklightLevel);
			numericUpDownBacklightPresetLevel.Value = Convert.ToDecimal(m_driver.BacklightPresetLevel);
			// Subscribing happens after the initial values are placed in the boxes, and these are
			// the same two handlers Dispose removes.
			m_driver.OnDataChange += this.OnDataChange;
      m_driver.OnVersion += this.OnVersionUpdate;
		}

		/// <summary>
		/// This function gets called when property changes occur within the driver
		/// </summary>
		/// <param name="backlightLevel"></param>
		/// <param name="backlightPresetLevel"></param>
		/// <param name="clickState"></param>
		/// <param name="volumeFollowsRoomState"></param>
		private void OnDataChange(byte backlightLevel, byte backlightPresetLevel, Boolean clickState, Boolean volumeFollowsRoomState)
		{
			// Driver events can arrive on another thread; BeginInvoke queues the same call with
			// the same arguments on the UI thread and returns without waiting.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new EventDataChanged(this.OnDataChange), new object[] {backlightLevel, backlightPresetLevel, clickState, volumeFollowsRoomState });
				return;
			}

			// Assigning Checked raises CheckedChanged; the flag makes those handlers skip, so a
			// driver update is not echoed back as a command.
			isSyncing = true;

			numericUpDownBacklightLevel.Value = Convert.ToDecimal(backlightLevel);
			numericUpDownBacklightPresetLevel.Value = Convert.ToDecimal(backlightPresetLevel);
			checkboxClickEnabled.Checked = clickState;
			checkBoxVolumeFollowsRoom.Checked = volumeFollowsRoomState;

			isSyncing = false;
		}

		private void buttonSetBacklight_Click(object sender, EventArgs e)
		{
			if (!isSyncing)
			{
				// The box value is read as a percent, scaled to 0–255 and sent as two lowercase
				// hex digits; for example, 50 gives 127.5, Convert.ToInt32 rounds it to 128, sent
				// as "80", and 100 gives 255, sent as "ff".
				double backlightLevel = Convert.ToDouble(numericUpDownBacklightLevel.Value);

				backlightLevel *= Convert.ToDouble(255);
				backlightLevel /= Convert.ToDouble(100);

				string bl = String.Format("{0:x2}", Convert.ToInt32(backlightLevel));

				// Tell driver to set backlight to specified value 
				DriverCommand command = new DriverCommand("SET_BACKLIGHT");
				command.AddStaticParameter("LEVEL", "INTEGER", bl);
				m_driver.DataToDriver(command.Data);
			}
		}

		private void buttonSetBacklightPreset_Click(object sender, EventArgs e)
		{
			if (!isSyncing)
			{
				// Same percent-to-hex scaling as buttonSetBacklight_Click, sent under
				// SET_BACKLIGHT_PRESET.
				double backlightLevel = Convert.ToDouble(numericUpDownBacklightPresetLevel.Value);

				backlightLevel *= Convert.ToDouble(255);
				backlightLevel /= Convert.ToDouble(100);

				string bl = String.Format("{0:x2}", Convert.ToInt32(backlightLevel));

				// Tell driver to set backlight preset to specified value 
				DriverCommand command = new DriverCommand("SET_BACKLIGHT_PRESET");
				command.AddStaticParameter("LEVEL", "INTEGER", bl);
				m_driver.DataToDriver(command.Data);
			}
		}
		
		private void checkboxClickEnabled_CheckedChanged(object sender, EventArgs e)
		{
			if (!isSyncing)
			{
				// Tell driver to set click state 
				DriverCommand command = new DriverCommand("SET_CLICK_STATE");
				// The state travels as the text "on" or "off" under a BOOL parameter.
				if (checkboxClickEnabled.Checked == true)
					command.AddStaticParameter("STATE", "BOOL", "on");
				else
					command.AddStaticParameter("STATE", "BOOL", "off");
				m_driver.DataToDriver(command.Data);
			}
		}

    private void OnVersionUpdate(String version)
    {
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new EventVersion(this.OnVersionUpdate), new object[] { version });
        return;
      }

      try
      {
        // Quote characters are trimmed, then everything after the 9-character marker "Version: "
        // is kept; for example, "\"X Version: 1.2\"" shows as 1.2.
        char[] charsToTrim = {'"'};      
        string strippedVersion = version.TrimStart(charsToTrim);
        strippedVersion = version.TrimEnd(charsToTrim);
        strippedVersion = strippedVersion.Substring(strippedVersion.IndexOf("Version: ") + 9);
        textboxVersion.Text = strippedVersion;
      }
      catch (Exception)
      {
        // Any exception in the trimming, such as a null version or a Substring start past the end,
        // falls back to showing the raw string.
        textboxVersion.Text = version;
      }
    }

		/// <summary>
		/// Follows the same pattern as the click checkbox, sending SET_VOLUME_FOLLOW_ROOM with "on"
		/// or "off".
		/// </summary>
		private void checkBoxVolumeFollowsRoom_CheckedChanged(object sender, EventArgs e)
		{
			if (!isSyncing)
			{
				// Tell driver to set volume follows room state 
				DriverCommand command = new DriverCommand("SET_VOLUME_FOLLOW_ROOM");
				if (checkBoxVolumeFollowsRoom.Checked == true)
					command.AddStaticParameter("STATE", "BOOL", "on");
				else
					command.AddStaticParameter("STATE", "BOOL", "off");
				m_driver.DataToDriver(command.Data);
			}
		}
	}

	// Delegate definitions
	// EventDataChanged and EventVersion are declared again, the same, in driver.cs; that copy is built.
	//public delegate void EventDataChanged(byte backlightLevel, byte backlightPresetLevel, Boolean clickState, Boolean volumeFollowsRoom);
	public delegate void EventHandlerDisplayUpdate();
	//public delegate void EventVersion(String version);
}
