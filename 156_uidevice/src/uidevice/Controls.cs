/*
 * Supplies the Windows Forms pieces used to set up commands and conditionals for this driver. The
 * command-info classes hold references to existing controls, and when Cmd or Description is read
 * they turn the current control values into static parameters on a driver command, or into a
 * summary text. ConditionalsControl builds its condition-info objects on Load, based on the
 * driver's backlight and sensor flags. It registers each object in m_AllConditionsInfo under the
 * conditional name and control tags, hides controls for features the driver lacks, and then sets
 * m_InitializationComplete before refreshing the display.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;


namespace uidevice 
{
	/// <summary>
	/// Pairs a display label with the value sent to the driver, so a ComboBox can show one and the
	/// command can send the other.
	/// </summary>
	public class TimeInterval 
	{
		private string m_IntervalString;														//this is the string that gets shown to the user.  Has to be unique.

		private string m_IntervalSeconds;														//this is the value you specifically send to the ..  Again, has to be unique (at least for this driver).
		public string Interval
		{
			// Returns the seconds string, not the label; CommandInfoTimeInterval.ParamValue sends
			// this value.
			get { return  m_IntervalSeconds; }
		}

		public TimeInterval (String IntervalString, String seconds)
		{
			this.m_IntervalString = IntervalString;												//set the two string for this time interval
			this.m_IntervalSeconds = seconds;
		}

		/// <summary>
		/// ComboBox draws items through ToString, so the dropdown shows the label instead of the
		/// type name.
		/// </summary>
		public override string ToString()
		{
			return m_IntervalString;
		}
	}

	/// <summary>
	/// Builds the popup command from six controls that the caller passes in.
	/// </summary>
	public class CommandInfoPopupCommand : BaseCommandInfo
	{
		ComboBox m_MyComboBox;	
		CheckBox m_ClearAfterCheckBox;
		NumericUpDown m_ClearTimeUpDown;
		TextBox m_ImageUrlTextBox;
		NumericUpDown m_ImageWidthUpDown;
		CheckBox m_ShowOKTextBox;
	
		public CommandInfoPopupCommand (ProxyCommand InCommand, string InParamName, string InDescription, RadioButton InMyRadioButton, ComboBox InMyComboBox, CheckBox InClearAfterCheckBox, NumericUpDown InClearTimeUpDown, TextBox InImageUrlTextBox, NumericUpDown InImageWidthUpDown, CheckBox InShowOKTextBox): base (InCommand, InParamName , InDescription, InMyRadioButton)
		{
			m_MyComboBox = InMyComboBox;
			m_ClearAfterCheckBox = InClearAfterCheckBox;
			m_ClearTimeUpDown = InClearTimeUpDown;
			m_ImageUrlTextBox = InImageUrlTextBox;
			m_ImageWidthUpDown = InImageWidthUpDown;
			m_ShowOKTextBox = InShowOKTextBox;
		}

		/// <summary>
		/// Gets the Driver Command associated with this selection.  By the time this function is called, the Driver Command has already been added to the Proxy Command.
		/// 
		/// In our case because we are dealing with a secondary value (not just Name, but also specific value) we do it AddStaticParameter to send whatever static string we want
		/// 
		/// the other thing to notice we are doing is getting the DeviceID and VariableID of the selection, so that we can pass that on to the driver
		/// (allowing it to resolve the Device ID and Variable ID of the enum at run time in case they change.
		/// </summary>		
		public override Quasario.Common.Driver.DriverCommand			Cmd 
		{
			get
			{
				// Add static parameters
				DriverCommand Cmd = m_DriverCommand;
				// The cast gives null when the text was typed by hand or the item is not a
				// Variable; the device and variable IDs then fall back to 0.
				Variable Var = m_MyComboBox.SelectedItem as Variable;
				
				// Uses the combo box Text rather than the selected item, so a typed message is
				// sent as it appears.
				Cmd.AddStaticParameter("MESSAGE", m_MyComboBox.Text);
				Cmd.AddStaticParameter("IMGURL", m_ImageUrlTextBox.Text);
				// The delay is sent in milliseconds. The cast happens before the multiplication,
				// so 2.7 seconds becomes 2 and then 2000; an unchecked box sends 0.
				Cmd.AddStaticParameter("DELAY", m_ClearAfterCheckBox.Checked ? (int)m_ClearTimeUpDown.Value*1000 : 0);
				// SIZE is always sent, even when no image URL is given.
				Cmd.AddStaticParameter("SIZE", (int)m_ImageWidthUpDown.Value);
				// Uses the overload with an explicit STRING type, so the flag is sent as the text
				// of the bool, such as "True" or "False".
				Cmd.AddStaticParameter("SHOWOK", "STRING", m_ShowOKTextBox.Checked.ToString());
				Cmd.AddStaticParameter("VAR_DEVICE_ID", Var != null?Var.DeviceID:0);
				Cmd.AddStaticParameter("VAR_VARIABLE_ID", Var != null?Var.VariableID:0);
				
				return Cmd;
			}
		}
		
		/// <summary>
		///  Gets the description that shows up for the selection, the way it appears in the HTML page in the controller.
		/// </summary>
		public override string	Description 
		{
			get
			{
				
				string strDescription = "Show popup message \"" + m_MyComboBox.Text + "\" on NAME";
				// The image phrase and its width percentage appear only when a URL was entered.
				if (m_ImageUrlTextBox.Text.Length>0){
					strDescription+=" with image \"" +  m_ImageUrlTextBox.Text + "\" (Width: " + m_ImageWidthUpDown.Value.ToString() + "%) ";
				}
				if (m_ShowOKTextBox.Checked){
					strDescription+=" Show OK Button "; 
				}
				if (m_ClearAfterCheckBox.Checked)
				{
					strDescription += " (Clear popup after " + m_ClearTimeUpDown.Value.ToString() + " seconds)";
				}
				return strDescription;
			}
		}
	}
	
	/// <summary>
	/// Like the popup command, but it has only a message and an optional clear delay.
	/// </summary>
	public class CommandInfoStatusCommand : BaseCommandInfo
	{
		ComboBox m_MyComboBox;	
		CheckBox m_ClearAfterCheckBox;
		NumericUpDown m_ClearTimeUpDown;
	
		public CommandInfoStatusCommand (ProxyCommand InCommand, string InParamName, string InDescription, RadioButton InMyRadioButton, ComboBox InMyComboBox, CheckBox InClearAfterCheckBox, 	NumericUpDown InClearTimeUpDown): base (InCommand, InParamName , InDescription, InMyRadioButton)
		{
			m_MyComboBox = InMyComboBox;
			m_ClearAfterCheckBox = InClearAfterCheckBox;
			m_ClearTimeUpDown = InClearTimeUpDown;
		}

		public override Quasario.Common.Driver.DriverCommand			Cmd 
		{
			get
			{
				// Add static parameters
				DriverCommand Cmd = m_DriverCommand;
				Variable Var = m_MyComboBox.SelectedItem as Variable;
				
				Cmd.AddStaticParameter("MESSAGE", m_MyComboBox.Text);
				// Unlike the popup command, the delay here is sent in whole seconds, not
				// multiplied by 1000; 5 sends 5.
				Cmd.AddStaticParameter("DELAY", m_ClearAfterCheckBox.Checked ? (int)m_ClearTimeUpDown.Value : 0);
				Cmd.AddStaticParameter("VAR_DEVICE_ID", Var != null?Var.DeviceID:0);
				Cmd.AddStaticParameter("VAR_VARIABLE_ID", Var != null?Var.VariableID:0);
				
				return Cmd;
			}
		}
		public override string	Description 
		{
			get
			{
				
				string strDescription = "Show status message \"" + m_MyComboBox.Text + "\" on NAME";
				if (m_ClearAfterCheckBox.Checked)
				{
					strDescription += " (Clear status message after " + m_ClearTimeUpDown.Value.ToString() + " seconds)";
				}
				return strDescription;
			}
		}
	}

	/// <summary>
	/// Sends the selected bookmark's ID, while the user sees its ToString text.
	/// </summary>
	public class CommandInfoBookmark : BaseCommandInfoDropdown
	{
		public CommandInfoBookmark (ProxyCommand InCommand, string InParamName, string InDescription, RadioButton InMyRadioButton, ComboBox InMyComboBox) : base (InCommand, InParamName, InDescription, InMyRadioButton, InMyComboBox)
		{
		}
	
		public override string ParamValue
		{
			// Expects a Bookmark to be selected; with no selection, the null from the cast is
			// dereferenced and this throws.
			get { return (m_MyComboBox.SelectedItem as Bookmark).BookmarkID.ToString(); }
		}
	
		public override string ParamValueDisplay
		{
			get { return (m_MyComboBox.SelectedItem as Bookmark).ToString(); }
		}
	}

	public	class CommandInfoTimeInterval : BaseCommandInfoDropdown
	{
		public CommandInfoTimeInterval (ProxyCommand InCommand, string InParamName, string InDescription, RadioButton InMyRadioButton, ComboBox InMyComboBox) : base (InCommand, InParamName, InDescription, InMyRadioButton, InMyComboBox)
		{
		}
	
		public override string ParamValue
		{
			// Sends the seconds value of the selected TimeInterval; a selection is required in the
			// same way.
			get { return (m_MyComboBox.SelectedItem as TimeInterval).Interval; }
		}
	
		public override string ParamValueDisplay
		{
			get { return (m_MyComboBox.SelectedItem as TimeInterval).ToString(); }
		}
	}


	/// <summary>
	/// The conditionals panel; which of its rows are active depends on the driver's capabilities.
	/// </summary>
	public class ConditionalsControl : BaseConditionalsControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set only by the two-argument constructor; Load reads its capability flags and sensor
		/// list.
		/// </summary>
		private readonly Driver m_driver;

		/// <summary>
		/// Parameterless constructor used by the Forms designer; it leaves m_driver unset.
		/// </summary>
		public ConditionalsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ConditionalsControl"/> class.
		/// </summary>
		/// <param name="driver">The driver.</param>
		/// <param name="type">The type.</param>
		public ConditionalsControl(Driver driver, CodeItemType type) : base(type)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_driver = driver;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not during
			// finalization.
			if (disposing) 
			{
				if( components != null ) components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Component designer generated code.
		/// </summary>
		private void InitializeComponent()
		{
			this.rb_CurrentBrightness = new System.Windows.Forms.RadioButton();
			this.cb_CurrentBrightnessCondition = new System.Windows.Forms.ComboBox();
			this.ud_CurrentBrightnessValue = new System.Windows.Forms.NumericUpDown();
			this.cb_SensorList = new System.Windows.Forms.ComboBox();
			this.rb_SensorSensing = new System.Windows.Forms.RadioButton();
			this.rb_SensorNotSensing = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.ud_CurrentBrightnessValue)).BeginInit();
			this.SuspendLayout();
			// 
			// rb_CurrentBrightness
			// 
			this.rb_CurrentBrightness.AutoSize = true;
			this.rb_CurrentBrightness.Location = new System.Drawing.Point(14, 16);
			this.rb_CurrentBrightness.Name = "rb_CurrentBrightness";
			this.rb_CurrentBrightness.Size = new System.Drawing.Size(121, 17);
			this.rb_CurrentBrightness.TabIndex = 2;
			this.rb_CurrentBrightness.TabStop = true;
			this.rb_CurrentBrightness.Tag = "BRIGHTNESS";
			this.rb_CurrentBrightness.Text = "Current Brightness is";
			this.rb_CurrentBrightness.UseVisualStyleBackColor = true;
			this.rb_CurrentBrightness.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// cb_CurrentBrightnessCondition
			// 
			this.cb_CurrentBrightnessCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cb_CurrentBrightnessCondition.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "!="});
			this.cb_CurrentBrightnessCondition.Location = new System.Drawing.Point(177, 16);
			this.cb_CurrentBrightnessCondition.Name = "cb_CurrentBrightnessCondition";
			this.cb_CurrentBrightnessCondition.Size = new System.Drawing.Size(48, 21);
			this.cb_CurrentBrightnessCondition.TabIndex = 43;
			this.cb_CurrentBrightnessCondition.Tag = "CURRENT_BRIGHTNESS_LOGIC";
			this.cb_CurrentBrightnessCondition.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
			this.cb_CurrentBrightnessCondition.Enter += new System.EventHandler(this.RenewDisplay);
			// 
			// ud_CurrentBrightnessValue
			// 
			this.ud_CurrentBrightnessValue.Location = new System.Drawing.Point(231, 16);
			this.ud_CurrentBrightnessValue.Name = "ud_CurrentBrightnessValue";
			this.ud_CurrentBrightnessValue.Size = new System.Drawing.Size(48, 20);
			this.ud_CurrentBrightnessValue.TabIndex = 44;
			this.ud_CurrentBrightnessValue.Tag = "CURRENT_BRIGHTNESS_VALUE";
			this.ud_CurrentBrightnessValue.ValueChanged += new System.EventHandler(this.RenewDisplay);
			this.ud_CurrentBrightnessValue.Click += new System.EventHandler(this.RenewDisplay);
			this.ud_CurrentBrightnessValue.Enter += new System.EventHandler(this.RenewDisplay);
			// 
			// cb_SensorList
			// 
			this.cb_SensorList.FormattingEnabled = true;
			this.cb_SensorList.Location = new System.Drawing.Point(14, 47);
			this.cb_SensorList.Name = "cb_SensorList";
			this.cb_SensorList.Size = new System.Drawing.Size(136, 21);
			this.cb_SensorList.TabIndex = 45;
			this.cb_SensorList.Tag = "SENSOR_NAME_LIST";
			this.cb_SensorList.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
			this.cb_SensorList.Enter += new System.EventHandler(this.RenewDisplay);
			// 
			// rb_SensorSensing
			// 
			this.rb_SensorSensing.AutoSize = true;
			this.rb_SensorSensing.Location = new System.Drawing.Point(166, 47);
			this.rb_SensorSensing.Name = "rb_SensorSensing";
			this.rb_SensorSensing.Size = new System.Drawing.Size(74, 17);
			this.rb_SensorSensing.TabIndex = 46;
			this.rb_SensorSensing.TabStop = true;
			this.rb_SensorSensing.Tag = "SENSOR_SENSING";
			this.rb_SensorSensing.Text = "Is Sensing";
			this.rb_SensorSensing.UseVisualStyleBackColor = true;
			this.rb_SensorSensing.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// rb_SensorNotSensing
			// 
			this.rb_SensorNotSensing.AutoSize = true;
			this.rb_SensorNotSensing.Location = new System.Drawing.Point(166, 74);
			this.rb_SensorNotSensing.Name = "rb_SensorNotSensing";
			this.rb_SensorNotSensing.Size = new System.Drawing.Size(99, 17);
			this.rb_SensorNotSensing.TabIndex = 47;
			this.rb_SensorNotSensing.TabStop = true;
			this.rb_SensorNotSensing.Tag = "SENSOR_NOT_SENSING";
			this.rb_SensorNotSensing.Text = "is NOT Sensing";
			this.rb_SensorNotSensing.UseVisualStyleBackColor = true;
			this.rb_SensorNotSensing.Click += new System.EventHandler(this.RenewDisplay);
			// 
			// ConditionalsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.rb_SensorNotSensing);
			this.Controls.Add(this.rb_SensorSensing);
			this.Controls.Add(this.cb_SensorList);
			this.Controls.Add(this.ud_CurrentBrightnessValue);
			this.Controls.Add(this.cb_CurrentBrightnessCondition);
			this.Controls.Add(this.rb_CurrentBrightness);
			this.Name = "ConditionalsControl";
			this.Size = new System.Drawing.Size(328, 111);
			this.Load += new System.EventHandler(this.ConditionalsControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.ud_CurrentBrightnessValue)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.RadioButton rb_CurrentBrightness;
		private System.Windows.Forms.ComboBox cb_CurrentBrightnessCondition;
		private System.Windows.Forms.NumericUpDown ud_CurrentBrightnessValue;

		/// <summary>
		/// Created in Load only when the driver has a backlight.
		/// </summary>
		UpDownNumericCompareConditionalInfo m_BrightnessLevel;

		private System.Windows.Forms.ComboBox cb_SensorList;
		private System.Windows.Forms.RadioButton rb_SensorSensing;
		private System.Windows.Forms.RadioButton rb_SensorNotSensing;

		//conditional
		SensorConditionalInfo m_SensorIsSensing;
		/// <summary>
		/// Both sensor conditionals share cb_SensorList and differ only in the radio button and the
		/// description.
		/// </summary>
		SensorConditionalInfo m_SensorNotSensing;

		private void ConditionalsControl_Load(object sender, System.EventArgs e)
		{

			if(m_driver.HasBacklight)
			{
				// Uses the variant without the equals option, and passes BRIGHT_VAL as the
				// parameter name.
				m_BrightnessLevel = new UpDownNumericCompareConditionalInfoSansEQ((int)Conditional.BRIGHTNESS, Conditional.BRIGHTNESS.ToString(), "the Brightness Level on NAME is LOGIC INTEGER", rb_CurrentBrightness, "BRIGHT_VAL", cb_CurrentBrightnessCondition, ud_CurrentBrightnessValue);

				// Registered under three keys: the conditional name, and the Tag strings of the
				// logic combo box and the value box from InitializeComponent. Any of these
				// controls therefore resolves to the same info object.
				m_AllConditionsInfo[Conditional.BRIGHTNESS.ToString()] = m_BrightnessLevel;
				m_AllConditionsInfo["CURRENT_BRIGHTNESS_LOGIC"]        = m_BrightnessLevel;
				m_AllConditionsInfo["CURRENT_BRIGHTNESS_VALUE"] 	       = m_BrightnessLevel;
				// When a backlight is present, brightness becomes the initial selection.
				CurConditional = m_BrightnessLevel;
			}
			else
			{
				// Hides the whole brightness row so the user cannot pick a conditional that has no
				// info object.
				rb_CurrentBrightness.Visible = false;
				cb_CurrentBrightnessCondition.Visible = false;
				ud_CurrentBrightnessValue.Visible = false;
			}

			if(m_driver.HasSensors)
			{
				m_SensorIsSensing 	= new SensorConditionalInfo((int)Conditional.SENSOR_SENSING,     Conditional.SENSOR_SENSING.ToString(),     "SENSOR_NAME is sensing on NAME", rb_SensorSensing, cb_SensorList);
				m_SensorNotSensing	= new SensorConditionalInfo((int)Conditional.SENSOR_NOT_SENSING, Conditional.SENSOR_NOT_SENSING.ToString(), "SENSOR_NAME is NOT sensing on NAME", rb_SensorNotSensing, cb_SensorList);

				m_AllConditionsInfo[Conditional.SENSOR_SENSING.ToString()]     = m_SensorIsSensing;
				m_AllConditionsInfo[Conditional.SENSOR_NOT_SENSING.ToString()] = m_SensorNotSensing;
				// The shared sensor list maps only to the sensing conditional, not the not-sensing
				// one.
				m_AllConditionsInfo["SENSOR_NAME_LIST"]						   = m_SensorIsSensing;

				foreach (UIDeviceSensor sensor in m_driver.UIDeviceSensorList.Values)
				{
						cb_SensorList.Items.Add(sensor);
				}
				// This assumes the driver lists at least one sensor, because setting index 0 on an
				// empty list throws.
				cb_SensorList.SelectedIndex = 0;

				// Sensing becomes the default only if nothing is current yet, for example when the
				// driver has no backlight.
				if (m_CurrentConditional == null)
				{
					m_CurrentConditional = m_SensorIsSensing;
				}
			}
			else
			{
				cb_SensorList.Visible = false;
				rb_SensorSensing.Visible = false;
				rb_SensorNotSensing.Visible = false;
			}

			// Set only after every info object and list item exists, so the update that follows
			// sees a complete state.
			m_InitializationComplete = true;

			UpdateConditionalsControlItem();
		}

		/// <summary>
		/// Handler wired to the clicks, value changes and Enter events in InitializeComponent; it
		/// simply passes the event to the base class.
		/// </summary>
		protected override void RenewDisplay(object sender, System.EventArgs e)
		{
			base.RenewDisplay(sender, e);
		}
	}

	/// <summary>
	/// Brightness comparison with the equality option removed.
	/// </summary>
	public class UpDownNumericCompareConditionalInfoSansEQ : UpDownNumericCompareConditionalInfo
	{
		public UpDownNumericCompareConditionalInfoSansEQ (int InMyConditionalInt, string InMyConditionalString, string Description, RadioButton InMyRadioButton, string InParamName, ComboBox InLogicComboBox, NumericUpDown InValueUpDown)
			: base (InMyConditionalInt, InMyConditionalString, Description, InMyRadioButton, InParamName, InLogicComboBox, InValueUpDown)
		{
			// Clears the plain-string items added in InitializeComponent, including "=", and adds
			// five NumCompLogic entries in their place.
			m_LogicComboBox.Items.Clear();
			m_LogicComboBox.Items.Add(new NumCompLogic ( "<",  "Less Than", 					"LESS_THAN") );
			m_LogicComboBox.Items.Add(new NumCompLogic ( ">",  "Greater Than", 				"GREATER_THAN") );
			m_LogicComboBox.Items.Add(new NumCompLogic ( "<=", "Less Than Or Equal To",  "LESS_THAN_OR_EQUAL") );
			m_LogicComboBox.Items.Add(new NumCompLogic ( ">=", "Greater Than Or Equal To", "GREATER_THAN_OR_EQUAL") );					
			m_LogicComboBox.Items.Add(new NumCompLogic ( "!=", "Not Equal To",           "NOT_EQUAL") );

			// Selects the first entry, "<", so a comparison is always chosen.
			m_LogicComboBox.SelectedIndex = 0;
		}
	}

	/// <summary>
	/// A sensor conditional that sends the selected sensor's ID under the parameter name SENSOR_ID.
	/// </summary>
	public class SensorConditionalInfo : BaseConditionalInfo
	{
		private ComboBox					m_SensorsComboBox;

		public SensorConditionalInfo ( int InMyConditionalInt,
										string InMyConditionalString,
										string InDescription,
										RadioButton InMyRadioButton,
										ComboBox InSensorsComboBox ):base ( InMyConditionalInt, InMyConditionalString, InDescription, InMyRadioButton, "SENSOR_ID"  )
		{
			m_SensorsComboBox 		= InSensorsComboBox;
		}

		public override string Description 
		{
		  
				// Fills the SENSOR_NAME placeholder with the name of the currently selected
				// sensor.
				get 
				{ return base.Description.Replace("SENSOR_NAME", CurSensorName); }
		}

		string CurSensorID 
		{
			// Expects a UIDeviceSensor to be selected; Load selects index 0 for this purpose.
			get {return (m_SensorsComboBox.SelectedItem as UIDeviceSensor).SensorID.ToString();}
		}

		string CurSensorName
		{
			get {return (m_SensorsComboBox.SelectedItem as UIDeviceSensor).SensorName;}
		}

		public override DriverConditional Cond
		{
		  
			get
			{
				// Adds the selected sensor's ID to the conditional as a STRING static parameter.
				DriverConditional		 cond = m_DriverConditional;
				
				// Pass on the device name and variable names of the selected device as static parameters
				cond.AddStaticParameter ( m_ParamName, "STRING", CurSensorID );

				return cond;
			}
		}
	}
}
