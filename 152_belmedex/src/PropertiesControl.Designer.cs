using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using System.ComponentModel;

namespace belmedex
{
	/// <summary>
	/// Summary description for PropertiesControl.
	/// </summary>
	public class PropertiesControl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkboxClickEnabled;
		private System.Windows.Forms.TextBox textboxVersion;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpDownBacklightLevel;
		private System.Windows.Forms.Button buttonSetBacklight;
		private System.Windows.Forms.Button buttonSetBacklightPreset;
		private System.Windows.Forms.NumericUpDown numericUpDownBacklightPresetLevel;

		private readonly Driver m_driver;
		private System.Windows.Forms.CheckBox checkBoxAnimationEnabled;
		private System.Windows.Forms.Label AnimationLabel;
		public bool isSyncing = false;

		public PropertiesControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			isSyncing = false;
		}

		public PropertiesControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_driver = driver;
			isSyncing = false;
		}

		private void PropertiesControl_Load(object sender, System.EventArgs e)
		{
			//gets properties on startup
			DriverCommand HandlerFormLoaded = new DriverCommand("GET_PROPERTIES");
			m_driver.DataToDriver(HandlerFormLoaded.Data);
			numericUpDownBacklightLevel.Value = Convert.ToDecimal(m_driver.BacklightLevel);
			numericUpDownBacklightPresetLevel.Value = Convert.ToDecimal(m_driver.BacklightPresetLevel);
			m_driver.OnDataChange += new EventDataChanged(OnDataChange);
			m_driver.OnVersion+=new EventVersion(OnVersionUpdate);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				m_driver.OnDataChange -= new EventDataChanged(OnDataChange);
				m_driver.OnVersion -= new EventVersion(OnVersionUpdate);
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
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
			this.checkBoxAnimationEnabled = new System.Windows.Forms.CheckBox();
			this.AnimationLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBacklightLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBacklightPresetLevel)).BeginInit();
			this.SuspendLayout()
				;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(32, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Backlight Level:";
			// 
			// numericUpDownBacklightLevel
			// 
			this.numericUpDownBacklightLevel.Increment = new System.Decimal(new int[] {
																						  10,
																						  0,
																						  0,
																						  0});
			this.numericUpDownBacklightLevel.Location = new System.Drawing.Point(176, 14);
			this.numericUpDownBacklightLevel.Name = "numericUpDownBacklightLevel";
			this.numericUpDownBacklightLevel.Size = new System.Drawing.Size(64, 20);
			this.numericUpDownBacklightLevel.TabIndex = 1;
			// 
			// buttonSetBacklight
			// 
			this.buttonSetBacklight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetBacklight.Location = new System.Drawing.Point(272, 13);
			this.buttonSetBacklight.Name = "buttonSetBacklight";
			this.buttonSetBacklight.TabIndex = 2;
			this.buttonSetBacklight.Text = "Set";
			this.buttonSetBacklight.Click += new System.EventHandler(this.buttonSetBacklight_Click);
			// 
			// buttonSetBacklightPreset
			// 
			this.buttonSetBacklightPreset.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetBacklightPreset.Location = new System.Drawing.Point(272, 48);
			this.buttonSetBacklightPreset.Name = "buttonSetBacklightPreset";
			this.buttonSetBacklightPreset.TabIndex = 5;
			this.buttonSetBacklightPreset.Text = "Set";
			this.buttonSetBacklightPreset.Click += new System.EventHandler(this.buttonSetBacklightPreset_Click);
			// 
			// numericUpDownBacklightPresetLevel
			// 
			this.numericUpDownBacklightPresetLevel.Increment = new System.Decimal(new int[] {
																							   10,
																							   0,
																							   0,
																							   0});
			this.numericUpDownBacklightPresetLevel.Location = new System.Drawing.Point(176, 48);
			this.numericUpDownBacklightPresetLevel.Name = "numericUpDownBacklightPresetLevel";
			this.numericUpDownBacklightPresetLevel.Size = new System.Drawing.Size(64, 20);
			this.numericUpDownBacklightPresetLevel.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(32, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Backlight Preset Level:";
			// 
			// checkboxClickEnabled
			// 
			this.checkboxClickEnabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkboxClickEnabled.Location = new System.Drawing.Point(32, 80);
			this.checkboxClickEnabled.Name = "checkboxClickEnabled";
			this.checkboxClickEnabled.TabIndex = 44;
			this.checkboxClickEnabled.Text = "Click Enabled";
			this.checkboxClickEnabled.CheckedChanged += new System.EventHandler(this.checkboxClickEnabled_CheckedChanged);
			// 
			// textboxVersion
			// 
			this.textboxVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textboxVersion.Location = new System.Drawing.Point(232, 88);
			this.textboxVersion.MaxLength = 32;
			this.textboxVersion.Name = "textboxVersion";
			this.textboxVersion.ReadOnly = true;
			this.textboxVersion.Size = new System.Drawing.Size(112, 20);
			this.textboxVersion.TabIndex = 46;
			this.textboxVersion.Text = "";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(176, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(46, 16);
			this.label3.TabIndex = 45;
			this.label3.Text = "Version:";
			// 
			// checkBoxAnimationEnabled
			// 
			this.checkBoxAnimationEnabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBoxAnimationEnabled.Location = new System.Drawing.Point(32, 120);
			this.checkBoxAnimationEnabled.Name = "checkBoxAnimationEnabled";
			this.checkBoxAnimationEnabled.Size = new System.Drawing.Size(168, 24);
			this.checkBoxAnimationEnabled.TabIndex = 47;
			this.checkBoxAnimationEnabled.Text = "Button Animation Enabled";
			this.checkBoxAnimationEnabled.CheckedChanged += new System.EventHandler(this.checkBoxAnimationEnabled_CheckedChanged);
			// 
			// AnimationLabel
			// 
			this.AnimationLabel.Location = new System.Drawing.Point(32, 160);
			this.AnimationLabel.Name = "AnimationLabel";
			this.AnimationLabel.Size = new System.Drawing.Size(320, 40);
			this.AnimationLabel.TabIndex = 48;
			this.AnimationLabel.Text = "Changing the button animation will take effect the next time the touchscreen rest" +
				"arts";
			// 
			// PropertiesControl
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.AnimationLabel);
			this.Controls.Add(this.checkBoxAnimationEnabled);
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
			this.Size = new System.Drawing.Size(381, 216);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBacklightLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBacklightPresetLevel)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region On Data Change
			      
		private void OnDataChange(byte backlightLevel, byte backlightPresetLevel, bool clickState, bool buttonAnimation)
		{
			if (this.InvokeRequired)
			{
				EventDataChanged NewEvent = new EventDataChanged(OnDataChange);
				this.BeginInvoke(NewEvent, new object[] { backlightLevel, backlightPresetLevel, clickState, buttonAnimation} ); 
				return;
			}
			isSyncing = true;
			numericUpDownBacklightLevel.Value = Convert.ToDecimal(backlightLevel);
			numericUpDownBacklightPresetLevel.Value = Convert.ToDecimal(backlightPresetLevel);
			checkboxClickEnabled.Checked = clickState;
			checkBoxAnimationEnabled.Checked = buttonAnimation;
			isSyncing = false;
		} 		
		#endregion

		#region Set Button
			private void buttonSetBacklight_Click(object sender, System.EventArgs e)
		{
			if (!isSyncing)
			{
				double deviceLevel = Convert.ToDouble(numericUpDownBacklightLevel.Value);
				deviceLevel = deviceLevel * 255;
				deviceLevel = deviceLevel/100;
				string level = Convert.ToInt64(deviceLevel).ToString();

				DriverCommand setBacklight = new DriverCommand("SET_BACKLIGHT");
				setBacklight.AddStaticParameter("LEVEL", "INTEGER", level);
				m_driver.DataToDriver(setBacklight.Data);
			}
		}

		private void buttonSetBacklightPreset_Click(object sender, System.EventArgs e)
		{
			if (!isSyncing)
			{
				double deviceLevel = Convert.ToDouble(numericUpDownBacklightPresetLevel.Value);
				deviceLevel = deviceLevel * 255;
				deviceLevel = deviceLevel/100;
				string level = Convert.ToInt64(deviceLevel).ToString();

				DriverCommand setBacklight = new DriverCommand("SET_BACKLIGHT_PRESET");
				setBacklight.AddStaticParameter("LEVEL", "INTEGER", level);
				m_driver.DataToDriver(setBacklight.Data);
			}
		}
		#endregion

		#region Click State Checkbox
		private void checkboxClickEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!isSyncing)
			{
				DriverCommand setClickState = new DriverCommand("SET_CLICK_STATE");
				if (checkboxClickEnabled.Checked)
				{
					setClickState.AddStaticParameter("STATE", "BOOL", "on");
				}
				else
				{
					setClickState.AddStaticParameter("STATE", "BOOL", "off");
				}
				m_driver.DataToDriver(setClickState.Data);
			}
		}
		#endregion


		#region On Data Version
		private void OnVersionUpdate(string version)
		{
			if (this.InvokeRequired)
			{
				EventVersion NewEvent = new EventVersion(OnVersionUpdate);
				this.BeginInvoke(NewEvent, new object[] {version}); 
				return;
			}
				try
				{
					char[] e = new char[1];
					e[0] = '"';
					string trimmedString = version.TrimStart(e);
					trimmedString = trimmedString.TrimEnd(e);
					textboxVersion.Text = trimmedString;
				}
				catch (Exception)
				{
					textboxVersion.Text = version;
				}
				
			
		} 		
		#endregion



		#region Button Animation Checkbox
		private void checkBoxAnimationEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!isSyncing)
			{
				DriverCommand setButtonAnimation = new DriverCommand("BUTTON_ANIMATION");
				if (checkBoxAnimationEnabled.Checked)
				{
					setButtonAnimation.AddStaticParameter("STATE", "BOOL", "on");
				}
				else
				{
					setButtonAnimation.AddStaticParameter("STATE", "BOOL", "off");
				}
				m_driver.DataToDriver(setButtonAnimation.Data);
			}
		}
		#endregion
				
	}

	#region Enums
	internal enum Command 
	{
		SET_BACKLIGHT						= 0,
		SET_BACKLIGHT_PRESET				= 1,
		SET_CLICK_ON						= 2,
		SET_CLICK_OFF						= 3,
		SHOW_POPUP							= 4,
		HIDE_POPUP							= 5,
		SHOW_STATUS							= 6,
		CLEAR_STATUS						= 7
	}

	internal enum AV 
	{
		STEREO_OUT_1						= 4000,
		STEREO_OUT_2						= 4001,
	}

	internal enum Conditional 
	{
		ON									= 0,
		OFF									= 1,
		BACKLIGHT_LEVEL						= 2,
		BACKLIGHT_PRESET_LEVEL				= 3
	}

	public enum Event 
	{
		SHORTCUT_PRESSED					= 1,
		SHORTCUT_RELEASED					= 2,
		BACKLIGHTLEVEL						= 3,
		BACKLIGHTPRESETLEVEL				= 4,
		CLICK_ENABLED						= 5,
 		CLICK_DISABLED					    = 6
	}
	#endregion

	public delegate void EventDataChanged (byte backlightLevel, byte backlightPresetLevel, bool clickState, bool buttonAnimation);
	public delegate void EventHandlerDisplayUpdate ();
	public delegate void EventVersion (string version);

}
