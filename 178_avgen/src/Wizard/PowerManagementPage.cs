/*
 * Wizard page where the user chooses how a device's power is managed; the choice is loaded from
 * the Driver before the page shows and written back when the page is validated. The selection
 * lives in three fields (scheme, feedback type, has-feedback), and each property setter re-runs
 * EnableDisableFields, which rebuilds every radio button and panel from those fields. Event
 * handlers change the fields only while m_NotGeneratingDisplay is true, so the Checked changes
 * made during a rebuild do not feed back into state. OnBeforePageDisplayed must run first, because
 * it sets m_AllInitialized, and EnableDisableFields does nothing until that flag is set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;

namespace av_gen.Wizard
{
	public class PowerManagementPage : av_gen.Wizard.DriverWizardPage
	{
		private System.Windows.Forms.RadioButton radioDirect;
		private System.Windows.Forms.RadioButton alwaysOnButton;
		private System.Windows.Forms.RadioButton codesButton;
		private System.Windows.Forms.Label secondsLabel;
		private System.Windows.Forms.Label delayLabel;
		private System.Windows.Forms.RadioButton radioContact;
		private System.Windows.Forms.RadioButton radioVideo;
		private System.Windows.Forms.RadioButton macroRadioButton;
		private System.Windows.Forms.Panel directlyPanel;
		private System.Windows.Forms.Panel delayPanel;
		private System.Windows.Forms.RadioButton toggleButton;
		private System.Windows.Forms.CheckBox powerFeedback_checkBox;
		private System.Windows.Forms.Panel feedbackChoice_panel;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Passes a null driver to the base constructor.
		/// </summary>
		public PowerManagementPage() : this(null)
		{
		}
		
		private enum ControlScheme
		{
			/// <summary>
			/// DEFAULT shares the value 0 with TOGGLE_WITH_FEEDBACK, so switches treat them alike;
			/// the unassigned m_CurrentScheme field also starts at 0.
			/// </summary>
			DEFAULT = TOGGLE_WITH_FEEDBACK,
			TOGGLE_WITH_FEEDBACK	= 0,
			DISCRETE_CODES			= 1,
			TOGGLE_NO_FEEDBACK		= 2,
			MACROS					= 3,
		}
		
		/// <summary>
		/// For internal use by the properties CurrentScheme.
		/// </summary>
		private PowerManagementPage.ControlScheme m_CurrentScheme;
		private System.Windows.Forms.Label PowerOnDelay_text;
		
		/// <summary>
		/// For internal use by the property HasFeedback.
		/// </summary>
		private bool m_HasFeedback;
		private System.Windows.Forms.Label PowerDelaySeconds_text;
		private System.Windows.Forms.NumericUpDown numericAfterPowerCommand;
		private System.Windows.Forms.NumericUpDown numericAfterDirectPower;
		
		private enum FeedbackType
		{
			/// <summary>
			/// DEFAULT equals CONTACT_SENSING (1), which matches the explicit initial value of
			/// m_CurrentFeedbackType.
			/// </summary>
			DEFAULT				= CONTACT_SENSING,
			VIDEO_SENSING		= 0,
			CONTACT_SENSING		= 1,
			DIRECT_CONTROL		= 2,
		}
		
		/// <summary>
		/// Read only when HasFeedback is true; otherwise Method and OnValidateArguments ignore it.
		/// </summary>
		private FeedbackType m_CurrentFeedbackType = FeedbackType.CONTACT_SENSING;
		
		/// <summary>
		/// Set to true when all controls are constructed.
		/// </summary>
		private bool m_AllInitialized = false;
		
		/// <summary>
		/// For internal use to prevent infinite display generation.
		/// </summary>
		private bool m_NotGeneratingDisplay = true;
		
		public PowerManagementPage(Driver driver)
		 : base(driver)
		{
			InitializeComponent();
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing )
			{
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
			this.radioDirect = new System.Windows.Forms.RadioButton();
			this.alwaysOnButton = new System.Windows.Forms.RadioButton();
			this.numericAfterPowerCommand = new System.Windows.Forms.NumericUpDown();
			this.codesButton = new System.Windows.Forms.RadioButton();
			this.secondsLabel = new System.Windows.Forms.Label();
			this.delayLabel = new System.Windows.Forms.Label();
			this.PowerDelaySeconds_text = new System.Windows.Forms.Label();
			this.radioContact = new System.Windows.Forms.RadioButton();
			this.radioVideo = new System.Windows.Forms.RadioButton();
			this.macroRadioButton = new System.Windows.Forms.RadioButton();
			this.numericAfterDirectPower = new System.Windows.Forms.NumericUpDown();
			this.directlyPanel = new System.Windows.Forms.Panel();
			this.PowerOnDelay_text = new System.Windows.Forms.Label();
			this.delayPanel = new System.Windows.Forms.Panel();
			this.toggleButton = new System.Windows.Forms.RadioButton();
			this.powerFeedback_checkBox = new System.Windows.Forms.CheckBox();
			this.feedbackChoice_panel = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.numericAfterPowerCommand)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericAfterDirectPower)).BeginInit();
			this.directlyPanel.SuspendLayout();
			this.delayPanel.SuspendLayout();
			this.feedbackChoice_panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioDirect
			// 
			this.radioDirect.BackColor = System.Drawing.Color.Transparent;
			this.radioDirect.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioDirect.Location = new System.Drawing.Point(16, 72);
			this.radioDirect.Name = "radioDirect";
			this.radioDirect.Size = new System.Drawing.Size(280, 24);
			this.radioDirect.TabIndex = 7;
			this.radioDirect.Text = "Control power directly:";
			this.radioDirect.CheckedChanged += new System.EventHandler(this.radioDirect_CheckedChanged);
			// 
			// alwaysOnButton
			// 
			this.alwaysOnButton.BackColor = System.Drawing.Color.Transparent;
			this.alwaysOnButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.alwaysOnButton.Location = new System.Drawing.Point(24, 88);
			this.alwaysOnButton.Name = "alwaysOnButton";
			this.alwaysOnButton.Size = new System.Drawing.Size(240, 24);
			this.alwaysOnButton.TabIndex = 1;
			this.alwaysOnButton.Text = "Assume device is always on";
			this.alwaysOnButton.CheckedChanged += new System.EventHandler(this.alwaysOnButton_CheckedChanged);
			// 
			// numericAfterPowerCommand
			// 
			this.numericAfterPowerCommand.Location = new System.Drawing.Point(400, 16);
			this.numericAfterPowerCommand.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numericAfterPowerCommand.Name = "numericAfterPowerCommand";
			this.numericAfterPowerCommand.Size = new System.Drawing.Size(48, 26);
			this.numericAfterPowerCommand.TabIndex = 12;
			// 
			// codesButton
			// 
			this.codesButton.BackColor = System.Drawing.Color.Transparent;
			this.codesButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.codesButton.Location = new System.Drawing.Point(24, 120);
			this.codesButton.Name = "codesButton";
			this.codesButton.Size = new System.Drawing.Size(240, 24);
			this.codesButton.TabIndex = 2;
			this.codesButton.Text = "Use discrete on/off codes";
			this.codesButton.CheckedChanged += new System.EventHandler(this.codesButton_CheckedChanged);
			// 
			// secondsLabel
			// 
			this.secondsLabel.BackColor = System.Drawing.Color.Transparent;
			this.secondsLabel.Location = new System.Drawing.Point(456, 16);
			this.secondsLabel.Name = "secondsLabel";
			this.secondsLabel.Size = new System.Drawing.Size(67, 22);
			this.secondsLabel.TabIndex = 13;
			this.secondsLabel.Text = "seconds";
			this.secondsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// delayLabel
			// 
			this.delayLabel.BackColor = System.Drawing.Color.Transparent;
			this.delayLabel.Location = new System.Drawing.Point(8, 0);
			this.delayLabel.Name = "delayLabel";
			this.delayLabel.Size = new System.Drawing.Size(384, 40);
			this.delayLabel.TabIndex = 11;
			this.delayLabel.Text = "How long after the power on command is issued, should subsequent control commands"+
    " be delayed?";
			this.delayLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PowerDelaySeconds_text
			// 
			this.PowerDelaySeconds_text.BackColor = System.Drawing.Color.Transparent;
			this.PowerDelaySeconds_text.Location = new System.Drawing.Point(416, 8);
			this.PowerDelaySeconds_text.Name = "PowerDelaySeconds_text";
			this.PowerDelaySeconds_text.Size = new System.Drawing.Size(67, 22);
			this.PowerDelaySeconds_text.TabIndex = 10;
			this.PowerDelaySeconds_text.Text = "seconds";
			// 
			// radioContact
			// 
			this.radioContact.BackColor = System.Drawing.Color.Transparent;
			this.radioContact.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioContact.Location = new System.Drawing.Point(16, 40);
			this.radioContact.Name = "radioContact";
			this.radioContact.Size = new System.Drawing.Size(224, 24);
			this.radioContact.TabIndex = 6;
			this.radioContact.Text = "Contact sensor";
			this.radioContact.CheckedChanged += new System.EventHandler(this.ContactSensor_CheckChanged);
			// 
			// radioVideo
			// 
			this.radioVideo.BackColor = System.Drawing.Color.Transparent;
			this.radioVideo.Checked = true;
			this.radioVideo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioVideo.Location = new System.Drawing.Point(16, 8);
			this.radioVideo.Name = "radioVideo";
			this.radioVideo.Size = new System.Drawing.Size(224, 24);
			this.radioVideo.TabIndex = 5;
			this.radioVideo.TabStop = true;
			this.radioVideo.Text = "Video sense loop";
			this.radioVideo.CheckedChanged += new System.EventHandler(this.VideoSense_CheckChanged);
			// 
			// macroRadioButton
			// 
			this.macroRadioButton.BackColor = System.Drawing.Color.Transparent;
			this.macroRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.macroRadioButton.Location = new System.Drawing.Point(280, 120);
			this.macroRadioButton.Name = "macroRadioButton";
			this.macroRadioButton.Size = new System.Drawing.Size(240, 24);
			this.macroRadioButton.TabIndex = 3;
			this.macroRadioButton.Text = "Use on/off macros";
			this.macroRadioButton.CheckedChanged += new System.EventHandler(this.macroRadioButton_CheckedChanged);
			// 
			// numericAfterDirectPower
			// 
			this.numericAfterDirectPower.Location = new System.Drawing.Point(360, 8);
			this.numericAfterDirectPower.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numericAfterDirectPower.Name = "numericAfterDirectPower";
			this.numericAfterDirectPower.Size = new System.Drawing.Size(48, 26);
			this.numericAfterDirectPower.TabIndex = 9;
			// 
			// directlyPanel
			// 
			this.directlyPanel.BackColor = System.Drawing.Color.Transparent;
			this.directlyPanel.Controls.Add(this.PowerOnDelay_text);
			this.directlyPanel.Controls.Add(this.PowerDelaySeconds_text);
			this.directlyPanel.Controls.Add(this.numericAfterDirectPower);
			this.directlyPanel.Location = new System.Drawing.Point(24, 96);
			this.directlyPanel.Name = "directlyPanel";
			this.directlyPanel.Size = new System.Drawing.Size(488, 40);
			this.directlyPanel.TabIndex = 15;
			// 
			// PowerOnDelay_text
			// 
			this.PowerOnDelay_text.Location = new System.Drawing.Point(8, 8);
			this.PowerOnDelay_text.Name = "PowerOnDelay_text";
			this.PowerOnDelay_text.Size = new System.Drawing.Size(336, 23);
			this.PowerOnDelay_text.TabIndex = 11;
			this.PowerOnDelay_text.Text = "Send a power on command after a delay of";
			// 
			// delayPanel
			// 
			this.delayPanel.BackColor = System.Drawing.Color.Transparent;
			this.delayPanel.Controls.Add(this.delayLabel);
			this.delayPanel.Controls.Add(this.numericAfterPowerCommand);
			this.delayPanel.Controls.Add(this.secondsLabel);
			this.delayPanel.Location = new System.Drawing.Point(8, 368);
			this.delayPanel.Name = "delayPanel";
			this.delayPanel.Size = new System.Drawing.Size(528, 48);
			this.delayPanel.TabIndex = 16;
			// 
			// toggleButton
			// 
			this.toggleButton.BackColor = System.Drawing.Color.Transparent;
			this.toggleButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.toggleButton.Location = new System.Drawing.Point(280, 88);
			this.toggleButton.Name = "toggleButton";
			this.toggleButton.Size = new System.Drawing.Size(240, 24);
			this.toggleButton.TabIndex = 17;
			this.toggleButton.Text = "Send toggle code";
			this.toggleButton.CheckedChanged += new System.EventHandler(this.toggleButton_CheckChanged);
			// 
			// powerFeedback_checkBox
			// 
			this.powerFeedback_checkBox.BackColor = System.Drawing.Color.Transparent;
			this.powerFeedback_checkBox.Location = new System.Drawing.Point(24, 184);
			this.powerFeedback_checkBox.Name = "powerFeedback_checkBox";
			this.powerFeedback_checkBox.Size = new System.Drawing.Size(208, 24);
			this.powerFeedback_checkBox.TabIndex = 18;
			this.powerFeedback_checkBox.Text = "Has power feedback";
			this.powerFeedback_checkBox.CheckedChanged += new System.EventHandler(this.powerFeedback_CheckChanged);
			// 
			// feedbackChoice_panel
			// 
			this.feedbackChoice_panel.BackColor = System.Drawing.Color.Transparent;
			this.feedbackChoice_panel.Controls.Add(this.radioDirect);
			this.feedbackChoice_panel.Controls.Add(this.directlyPanel);
			this.feedbackChoice_panel.Controls.Add(this.radioVideo);
			this.feedbackChoice_panel.Controls.Add(this.radioContact);
			this.feedbackChoice_panel.Location = new System.Drawing.Point(24, 208);
			this.feedbackChoice_panel.Name = "feedbackChoice_panel";
			this.feedbackChoice_panel.Size = new System.Drawing.Size(504, 144);
			this.feedbackChoice_panel.TabIndex = 16;
			// 
			// PowerManagementPage
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.powerFeedback_checkBox);
			this.Controls.Add(this.toggleButton);
			this.Controls.Add(this.delayPanel);
			this.Controls.Add(this.alwaysOnButton);
			this.Controls.Add(this.codesButton);
			this.Controls.Add(this.macroRadioButton);
			this.Controls.Add(this.feedbackChoice_panel);
			this.Heading = "How is power management handled for this device?";
			this.Name = "PowerManagementPage";
			this.Size = new System.Drawing.Size(528, 423);
			this.Controls.SetChildIndex(this.feedbackChoice_panel, 0);
			this.Controls.SetChildIndex(this.macroRadioButton, 0);
			this.Controls.SetChildIndex(this.codesButton, 0);
			this.Controls.SetChildIndex(this.alwaysOnButton, 0);
			this.Controls.SetChildIndex(this.delayPanel, 0);
			this.Controls.SetChildIndex(this.toggleButton, 0);
			this.Controls.SetChildIndex(this.powerFeedback_checkBox, 0);
			((System.ComponentModel.ISupportInitialize)(this.numericAfterPowerCommand)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericAfterDirectPower)).EndInit();
			this.directlyPanel.ResumeLayout(false);
			this.delayPanel.ResumeLayout(false);
			this.feedbackChoice_panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// This property is the ControlScheme to use.  When updated, the display is regenerated.
		/// </summary>
		private PowerManagementPage.ControlScheme CurrentScheme
		{
			get
			{
				return m_CurrentScheme;
			}
			set
			{
				// Regenerates only on a real change, so assigning the current value again leaves
				// the controls untouched.
				if (m_CurrentScheme != value)
				{
					m_CurrentScheme = value;
					EnableDisableFields();
				}
			}
		}

		/// <summary>
		/// This property is the FeedbackType to use.  When updated, the display is regenerated.
		/// </summary>
		private PowerManagementPage.FeedbackType CurrentFeedbackType
		{
			get
			{
				return m_CurrentFeedbackType;
			}
			set
			{
				if (m_CurrentFeedbackType != value)
				{
					m_CurrentFeedbackType = value;
					EnableDisableFields();
				}
			}
		}


		/// <summary>
		/// This property is true if the device has some kind of power feedback.  It may be
		/// of any kind -- contact, video, or other.  When updated, the display is regenerated.
		/// </summary>
		private bool HasFeedback
		{
			get
			{
				return m_HasFeedback;
			}
			set
			{
				if (m_HasFeedback != value)
				{
					m_HasFeedback = value;
					EnableDisableFields();
				}
			}
		}

		/// <summary>
		/// When state of the UI changes, this method should be called to control enabling disabling.
		/// </summary>
		private void EnableDisableFields()
		{
			// Before the first OnBeforePageDisplayed, the setters only store values and the
			// controls stay as the designer built them.
			if (m_AllInitialized)
			{
				// The Checked assignments below raise CheckedChanged events; with this flag false,
				// every handler ignores them.
				m_NotGeneratingDisplay = false;	// Temporarily turn off event handling.
				
				// Clears all four scheme buttons so that the switch below leaves only the one
				// matching the state checked.
				alwaysOnButton.Checked = false;
				toggleButton.Checked = false;
				codesButton.Checked = false;
				macroRadioButton.Checked = false;

				powerFeedback_checkBox.Checked = HasFeedback;
				
				// The direct-control delay controls start disabled and are re-enabled only in the
				// DIRECT_CONTROL branch further down.
				directlyPanel.Enabled = false;
				numericAfterDirectPower.Enabled = false;
				PowerOnDelay_text.Enabled = false;
				PowerDelaySeconds_text.Enabled = false;
				
				switch (CurrentScheme)
				{
					// TOGGLE_WITH_FEEDBACK without feedback is how "always on" is stored; with
					// feedback it shows as the toggle button.
					case ControlScheme.TOGGLE_WITH_FEEDBACK:
						if (HasFeedback == true)
						{
							toggleButton.Checked = true;
						}
						else
						{
							alwaysOnButton.Checked = true;
						}
						break;
					
					case ControlScheme.TOGGLE_NO_FEEDBACK:
						toggleButton.Checked = true;
						break;
					
					case ControlScheme.DISCRETE_CODES:
						codesButton.Checked = true;
						break;
					
					case ControlScheme.MACROS:
						macroRadioButton.Checked = true;
						break;
				}
				
				// Reads the field directly; it holds the same value as HasFeedback.
				if (m_HasFeedback)
				{
					radioVideo.Enabled = true;
					radioContact.Enabled = true;
					radioDirect.Enabled = true;
					
					switch (CurrentFeedbackType)
					{
						case FeedbackType.VIDEO_SENSING:
							radioVideo.Checked = true;
							break;
						
						case FeedbackType.CONTACT_SENSING:
							radioContact.Checked = true;
							break;
						
						case FeedbackType.DIRECT_CONTROL:
							radioDirect.Checked = true;
							directlyPanel.Enabled = true;
							numericAfterDirectPower.Enabled = true;
							PowerOnDelay_text.Enabled = true;
							PowerDelaySeconds_text.Enabled = true;
							break;
					}
				}
				else
				{
					// With no feedback, the three feedback buttons are disabled but keep whichever
					// one is checked.
					radioVideo.Enabled = false;
					radioContact.Enabled = false;
					radioDirect.Enabled = false;
					numericAfterDirectPower.Enabled = false;
				}
				
				// Disabled only in the always-on case (TOGGLE_WITH_FEEDBACK and no feedback); for
				// example, MACROS without feedback leaves the delay panel enabled.
				delayPanel.Enabled = (CurrentScheme != ControlScheme.TOGGLE_WITH_FEEDBACK || HasFeedback);
				
				m_NotGeneratingDisplay = true;
			}
		}
		
		/// <summary>
		/// Converts the UI state to PowerManagement parameter for the driver.
		/// </summary>
		private Quasario.Common.Driver.PowerManagement Method
		{
			get
			{
				// Used only if neither switch below matches the current enum value.
				Quasario.Common.Driver.PowerManagement	result = Quasario.Common.Driver.PowerManagement.TOGGLE_WITH_FEEDBACK;
				
				// With feedback, the result depends only on the feedback type and CurrentScheme
				// does not affect it; for example, MACROS with contact sensing yields
				// CONTACT_SENSOR.
				if (HasFeedback)
				{
					switch (CurrentFeedbackType)
					{
						case FeedbackType.VIDEO_SENSING:
							result = Quasario.Common.Driver.PowerManagement.VIDEO_SENSING;
							break;
						
						case FeedbackType.CONTACT_SENSING:
							result = Quasario.Common.Driver.PowerManagement.CONTACT_SENSOR;
							break;
						
						case FeedbackType.DIRECT_CONTROL:
							result = Quasario.Common.Driver.PowerManagement.DIRECT_CONTROL;
							break;
					}
				}
				else
				{
					// Without feedback, each scheme maps one-to-one; TOGGLE_WITH_FEEDBACK here is
					// the always-on selection.
					switch (CurrentScheme)
					{
						case ControlScheme.TOGGLE_WITH_FEEDBACK:
							result = Quasario.Common.Driver.PowerManagement.TOGGLE_WITH_FEEDBACK;
							break;
						
						case ControlScheme.TOGGLE_NO_FEEDBACK:
							result = Quasario.Common.Driver.PowerManagement.TOGGLE_NO_FEEDBACK;
							break;
						
						case ControlScheme.DISCRETE_CODES:
							result = Quasario.Common.Driver.PowerManagement.DISCRETE_CODES;
							break;
						
						case ControlScheme.MACROS:
							result = Quasario.Common.Driver.PowerManagement.MACROS;
							break;
					}
				}
				
				return result;
			}
		}
		
		/// <summary>
		/// Converts the PowerCommandDelay driver property to/from the UI.
		/// </summary>
		private int PowerCommandDelay
		{
			get
			{
				// The control shows no decimals and ranges from 0 to 1000, so the conversion
				// yields a whole number in that range.
				return Convert.ToInt32(numericAfterDirectPower.Value);
				
			}
			set
			{
				try
				{
					// NumericUpDown throws when the value is outside Minimum..Maximum; the catch
					// then stores 0, so 1500 or -5 becomes 0.
					numericAfterDirectPower.Value = value;
				}
				catch
				{
					numericAfterDirectPower.Value = 0;
				}
			}
		}
		
		/// <summary>
		/// Converts the PowerDelay driver property to/from the UI.
		/// </summary>
		private int PowerDelay
		{
			get
			{
				return Convert.ToInt32(numericAfterPowerCommand.Value);
			}
			set
			{
				try
				{
					// Same out-of-range rule as PowerCommandDelay: a driver value outside 0..1000
					// shows as 0.
					numericAfterPowerCommand.Value = value;
				}
				catch
				{
					numericAfterPowerCommand.Value = 0;
				}
			}
		}
		
		/// <summary>
		/// Sets the UI from the driver state.
		/// </summary>
		public override void OnBeforePageDisplayed()
		{
			PowerDelay = Driver.PowerDelay;
			PowerCommandDelay = Driver.PowerCommandDelay;
			
			// Each stored method is split into scheme and feedback state; for example,
			// CONTACT_SENSOR becomes TOGGLE_WITH_FEEDBACK, CONTACT_SENSING and HasFeedback true,
			// which Method maps back to CONTACT_SENSOR. A value matching no case leaves the
			// previous state.
			switch (Driver.PowerManagementMethod)
			{
				case PowerManagement.TOGGLE_WITH_FEEDBACK:
					CurrentScheme = ControlScheme.TOGGLE_WITH_FEEDBACK;
					HasFeedback = false;
					break;
				
				case PowerManagement.TOGGLE_NO_FEEDBACK:
					CurrentScheme = ControlScheme.TOGGLE_NO_FEEDBACK;
					HasFeedback = false;
					break;
				
				case PowerManagement.DISCRETE_CODES:
					CurrentScheme = ControlScheme.DISCRETE_CODES;
					HasFeedback = false;
					break;
				
				case PowerManagement.MACROS:
					CurrentScheme = ControlScheme.MACROS;
					HasFeedback = false;
					break;
				
				// All three feedback methods reset the scheme to TOGGLE_WITH_FEEDBACK, so any
				// scheme chosen earlier is not restored.
				case PowerManagement.VIDEO_SENSING:
					CurrentScheme = ControlScheme.TOGGLE_WITH_FEEDBACK;
					CurrentFeedbackType = FeedbackType.VIDEO_SENSING;
					HasFeedback = true;
					break;
				
				case PowerManagement.CONTACT_SENSOR:
					CurrentScheme = ControlScheme.TOGGLE_WITH_FEEDBACK;
					CurrentFeedbackType = FeedbackType.CONTACT_SENSING;
					HasFeedback = true;
					break;
				
				case PowerManagement.DIRECT_CONTROL:
					CurrentScheme = ControlScheme.TOGGLE_WITH_FEEDBACK;
					CurrentFeedbackType = FeedbackType.DIRECT_CONTROL;
					HasFeedback = true;
					break;
			}
			
			base.OnBeforePageDisplayed();
			
			// Set only after loading, so on the first display the setters above only store values
			// and the single call below builds the controls once.
			m_AllInitialized = true;
			EnableDisableFields();
		}

		
		/// <summary>
		/// Sets the driver state from the UI.
		/// </summary>
		public override bool OnValidateArguments(bool exiting)
		{
			// Both delays are written whatever was chosen, even when their controls were disabled.
			Driver.PowerManagementMethod = Method;
			Driver.PowerCommandDelay = PowerCommandDelay;
			Driver.PowerDelay = PowerDelay;
			
			ControlMethod powerstate = Driver.DriverControlMethod;
			
			// Make sure feedback property command/macro is available.
			Driver.AddCommandCode(new CommandCode(CommandCodeId.POWER_TOGGLE, "Power Toggle"), false);
			// DISCRETE_CODES swaps the ON/OFF macros for power on/off codes, MACROS adds the ON
			// and OFF macros, and every other scheme removes those macros. The power toggle code
			// above is added for every scheme.
			switch (CurrentScheme)
			{
				case ControlScheme.DISCRETE_CODES:
					Driver.RemoveCommandMacro("OFF");
					Driver.RemoveCommandMacro("ON");
					Driver.AddCommandCode(new CommandCode(CommandCodeId.POWER_OFF, "Power Off"), false);
					Driver.AddCommandCode(new CommandCode(CommandCodeId.POWER_ON, "Power On"), false);
					break;
				
				case ControlScheme.MACROS:
					CommandCodeMacro off_macro = new CommandCodeMacro("OFF");
					// The display name comes from MacroNames, looked up by the macro's name.
					off_macro.DisplayName = MacroNames.GetDisplayName(off_macro.Name);
					Driver.AddCommandMacro(off_macro, false);
					CommandCodeMacro on_macro = new CommandCodeMacro("ON");
					on_macro.DisplayName = MacroNames.GetDisplayName(on_macro.Name);
					Driver.AddCommandMacro(on_macro, false);
					break;
				
				default:
					Driver.RemoveCommandMacro("OFF");
					Driver.RemoveCommandMacro("ON");
					break;
			}
			
			// Connection 8000 holds the power feedback input; it is removed whenever present, so
			// validating again does not leave a stale one and turning feedback off leaves none.
			DriverConnection old_connection = Driver.Connections[8000];
			if (old_connection != null)
			{
				Driver.Connections.Remove(old_connection.ID);
			}
			
			// A new connection 8000 is added only with feedback, with a name and class that depend
			// on the feedback type.
			if (HasFeedback)
			{
				switch (CurrentFeedbackType)
				{
					case FeedbackType.VIDEO_SENSING:
						DriverConnection video_connection = new DriverConnection(8000, "Video Sensor", ConnectionType.INPUT, true);
						video_connection.AddClass("VIDEO_SENSOR");
						Driver.Connections.Add(video_connection.ID, video_connection);
						break;
					
					case FeedbackType.CONTACT_SENSING:
						DriverConnection contact_connection = new DriverConnection(8000, "Contact Sensor", ConnectionType.INPUT, true);
						contact_connection.AddClass("CONTACT_SENSOR");
						Driver.Connections.Add(contact_connection.ID, contact_connection);
						break;
					
					case FeedbackType.DIRECT_CONTROL:
						// Direct control also sets the power_command_needed config entry and uses
						// a relay connection.
						Driver.AddConfig("power_command_needed", "True");
						DriverConnection relay_connection = new DriverConnection(8000, "Relay", ConnectionType.INPUT, true);
						relay_connection.AddClass("RELAY");
						Driver.Connections.Add(relay_connection.ID, relay_connection);
						break;
				}
			}
			
			// Always returns true, so this page never blocks leaving.
			return true;
		}

		private void alwaysOnButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Reacts only when this button becomes checked by the user; unchecking and
			// rebuild-time changes are ignored.
			if (alwaysOnButton.Checked == true
			&&  m_NotGeneratingDisplay == true)
			{
				CurrentScheme = ControlScheme.TOGGLE_WITH_FEEDBACK;
			}
		}
		
		private void toggleButton_CheckChanged(object sender, System.EventArgs e)
		{
			if (toggleButton.Checked == true
			&&  m_NotGeneratingDisplay == true)
			{
				// A single toggle button stands for both toggle schemes, chosen by whether
				// feedback is on.
				if (HasFeedback)
				{
					CurrentScheme = ControlScheme.TOGGLE_WITH_FEEDBACK;
				}
				else
				{
					CurrentScheme = ControlScheme.TOGGLE_NO_FEEDBACK;
				}
			}
		}
		
		private void codesButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if (codesButton.Checked == true
			&&  m_NotGeneratingDisplay == true)
			{
				CurrentScheme = ControlScheme.DISCRETE_CODES;
			}
		}
		
		private void macroRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if (macroRadioButton.Checked == true
			&&  m_NotGeneratingDisplay == true)
			{
				CurrentScheme = ControlScheme.MACROS;
			}
		}
		
		private void powerFeedback_CheckChanged(object sender, System.EventArgs e)
		{
			if (m_NotGeneratingDisplay == true)
			{
				// The HasFeedback setter rebuilds the display first; the scheme changes below may
				// rebuild it again.
				HasFeedback = powerFeedback_checkBox.Checked;
				
				if (HasFeedback == true)
				{
					// Keeps toggle selected across the change. For example, toggle without
					// feedback becomes TOGGLE_WITH_FEEDBACK once feedback is ticked, and unticking
					// maps it back; otherwise the stored TOGGLE_WITH_FEEDBACK would be shown as
					// always on.
					if (CurrentScheme == ControlScheme.TOGGLE_NO_FEEDBACK)
					{
						CurrentScheme = ControlScheme.TOGGLE_WITH_FEEDBACK;
					}
				}
				else
				{
					if (CurrentScheme == ControlScheme.TOGGLE_WITH_FEEDBACK)
					{
						CurrentScheme = ControlScheme.TOGGLE_NO_FEEDBACK;
					}
				}
			}
		}
		
		private void VideoSense_CheckChanged(object sender, System.EventArgs e)
		{
			// The three feedback radio handlers follow the same pattern, each setting its own
			// FeedbackType.
			if (radioVideo.Checked == true
			&&  m_NotGeneratingDisplay == true)
			{
				CurrentFeedbackType = FeedbackType.VIDEO_SENSING;
			}
		}
		
		private void ContactSensor_CheckChanged(object sender, System.EventArgs e)
		{
			if (radioContact.Checked == true
			&&  m_NotGeneratingDisplay == true)
			{
				CurrentFeedbackType = FeedbackType.CONTACT_SENSING;
			}
		}
		
		private void radioDirect_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioDirect.Checked == true
			&&  m_NotGeneratingDisplay == true)
			{
				CurrentFeedbackType = FeedbackType.DIRECT_CONTROL;
			}
		}
	}
}
