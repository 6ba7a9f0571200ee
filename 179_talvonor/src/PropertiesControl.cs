/*
 * Lets a user view and edit a relay driver's settings (invert, toggle or pulse mode, pulse length,
 * sensor debounce, watts). The constructor subscribes to the driver's UpdateDisplay event, and
 * each update copies the driver's values into the controls on the UI thread. The click, leave and
 * mouse-up handlers write control values back into driver properties. Load queries the relay
 * status first and then sets a flag that the pulse-length and debounce-time handlers check before
 * writing. Dispose removes the subscription again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace talvonor
{
	/// <summary>
	/// Summary description for PropertiesControl.
	/// </summary>
	public class PropertiesControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.CheckBox InvertRelay;
		private System.ComponentModel.Container components;

		private readonly Driver m_driver;
		/// <summary>
		/// Stays false until PropertiesControl_Load has called QueryRelayStatus; the pulse-length
		/// and debounce-time handlers write nothing to the driver while it is false.
		/// </summary>
		private bool m_EverythingInitialized = false;

		/// <summary>
		/// NumericUpDown whose arrows wrap between Minimum and Maximum, and which rewrites typed
		/// text into a legal whole number when the control is validated.
		/// </summary>
		class CyclicNumericUpDown : NumericUpDown
		{
			public int Digits
			{
				get { return NumDigits; }
				set { NumDigits = value; }
			}

            /// <summary>
            /// Longest typed text, in characters, that validation accepts before clamping to
            /// Maximum; InitializeComponent sets 10 for the pulse-length box.
            /// </summary>
            private int NumDigits = 4;


			public CyclicNumericUpDown()
			{
				Validating += new System.ComponentModel.CancelEventHandler(OnValidating);
			}

			/// <summary>
			/// With the pulse-length range 1..1000, pressing up at 1000 gives 1 instead of
			/// stopping.
			/// </summary>
			public override void UpButton()
			{
				// If it's at the maximum, cycle
				if (Value == Maximum)
				{
					Value = Minimum;
				}
				else
				{ 
					base.UpButton();
				}
			}

			/// <summary>
			/// Mirror of UpButton: pressing down at Minimum jumps to Maximum.
			/// </summary>
			public override void DownButton()
			{
				// If it's at the minimum, cycle
                if (Value == Minimum)
                {
                    Value = Maximum;

                }
                else
                {
                    base.DownButton();
                }
			}

			/// <summary>
			/// Rules: empty text or a leading '-' gives Minimum; text with more than one '.' gives
			/// Minimum; other text longer than NumDigits or above Maximum gives Maximum; anything
			/// else is parsed normally.
			/// </summary>
			private void OnValidating(object sender, System.ComponentModel.CancelEventArgs e) 
			{
				decimal typedVal;
				// Check the box if it is empty
				if (Text.Equals(""))
				{
					Text = Minimum.ToString();
					Value = Minimum;
				}
				// Check for a negative sign
				else if (Text.Substring(0,1) == "-")
				{
					Text = Minimum.ToString();
					Value = Minimum;
				}
				// Check for a decimal point
				else if (Text.Trim().IndexOf(".") >= 0) 
				{
					// Counts the '.' characters, so only text with exactly one decimal point is
					// rounded below.
					System.Collections.IEnumerator myEnum = (Text.Trim().ToCharArray()).GetEnumerator();
					int count = 0;

					while (myEnum.MoveNext())
					{
						if (myEnum.Current.ToString().Equals("."))
						{
							count++;
						}
					}
					if (count == 1)
					{
						// Decimal.Round rounds halves to even, so with range 1..1000 "12.6"
						// becomes 13, "12.5" becomes 12 and "0.4" becomes 0, which the next test
						// raises to Minimum 1.
						decimal tempVal = Decimal.Round(Decimal.Parse(Text.Trim()),0);
						if (tempVal.ToString().Length > NumDigits || tempVal > Maximum)
						{
							Text = Maximum.ToString();
							Value = Maximum;
						}
						else if (tempVal < Minimum)
						{
							Text = Minimum.ToString();
							Value = Minimum;
						}
						else
						{
							Text = tempVal.ToString();
							Value = tempVal;
						}
					}
					else
					{
						Text = Minimum.ToString();
						Value = Minimum;
					}
				}
				else if (Text.Length > NumDigits || (Decimal.TryParse(Text, out typedVal) && typedVal > Maximum))
				{
					// For example "5000" in the 1..1000 pulse box is only 4 characters but parses
					// above Maximum, so it becomes 1000.
					Text = Maximum.ToString();
					Value = Maximum;
				}
                else
                    ParseEditText();
			}
		}

        #region Private Fields
        private System.Windows.Forms.Panel typePanel;
        private System.Windows.Forms.RadioButton radioPulseType;
        private System.Windows.Forms.RadioButton radioToggleType;
        private System.Windows.Forms.Label lblmilliSeconds;
        private CyclicNumericUpDown numUpDownPulseLen;
        private System.Windows.Forms.Label DebounceTime_label;

        private System.Windows.Forms.NumericUpDown DebounceTime_numericUpDown;
        private System.Windows.Forms.Label DebounceUnits_label;
        private System.Windows.Forms.CheckBox DebounceTimer_checkbox;
        private System.Windows.Forms.Label wattsLbl;
        private System.Windows.Forms.NumericUpDown numericUpDownWatts;
        private System.Windows.Forms.Button buttonWatts;
        private Panel topPanel;
        private Panel debouncePanel;
        private Panel wattsPanel;
        private Panel pulsePanel;
        private Label lblPulseLength;
        #endregion

        #region Constructors
        /// <summary>
        /// Sets no control values itself; they are filled in when the driver raises UpdateDisplay.
        /// </summary>
        public PropertiesControl(Driver driver)
		{
			// These are required for the designer to work
			InitializeComponent();

			m_driver = driver;			// Need to save this for later :)

			// While we have focus, we want to be able to update display with latest info
			m_driver.UpdateDisplay += new UpdateDisplayHandler(UpdatePropertiesControlDisplay);
		}
		#endregion

		#region Overridden Control Events
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// We are no longer in focus, don't need to update the display
			m_driver.UpdateDisplay -= new UpdateDisplayHandler(UpdatePropertiesControlDisplay);

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.InvertRelay = new System.Windows.Forms.CheckBox();
            this.typePanel = new System.Windows.Forms.Panel();
            this.radioPulseType = new System.Windows.Forms.RadioButton();
            this.radioToggleType = new System.Windows.Forms.RadioButton();
            this.lblmilliSeconds = new System.Windows.Forms.Label();
            this.numUpDownPulseLen = new talvonor.PropertiesControl.CyclicNumericUpDown();
            this.DebounceTime_label = new System.Windows.Forms.Label();
            this.DebounceTime_numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.DebounceUnits_label = new System.Windows.Forms.Label();
            this.DebounceTimer_checkbox = new System.Windows.Forms.CheckBox();
            this.wattsLbl = new System.Windows.Forms.Label();
            this.numericUpDownWatts = new System.Windows.Forms.NumericUpDown();
            this.buttonWatts = new System.Windows.Forms.Button();
            this.topPanel = new System.Windows.Forms.Panel();
            this.debouncePanel = new System.Windows.Forms.Panel();
            this.wattsPanel = new System.Windows.Forms.Panel();
            this.pulsePanel = new System.Windows.Forms.Panel();
            this.lblPulseLength = new System.Windows.Forms.Label();
            this.typePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownPulseLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DebounceTime_numericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWatts)).BeginInit();
            this.topPanel.SuspendLayout();
            this.debouncePanel.SuspendLayout();
            this.wattsPanel.SuspendLayout();
            this.pulsePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // InvertRelay
            // 
            this.InvertRelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InvertRelay.Location = new System.Drawing.Point(14, 8);
            this.InvertRelay.Name = "InvertRelay";
            this.InvertRelay.Size = new System.Drawing.Size(104, 24);
            this.InvertRelay.TabIndex = 2;
            this.InvertRelay.Text = "Invert Relay ";
            this.InvertRelay.Click += new System.EventHandler(this.InvertRelay_Click);
            // 
            // typePanel
            // 
            this.typePanel.Controls.Add(this.radioPulseType);
            this.typePanel.Controls.Add(this.radioToggleType);
            this.typePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.typePanel.Location = new System.Drawing.Point(0, 45);
            this.typePanel.Name = "typePanel";
            this.typePanel.Size = new System.Drawing.Size(319, 48);
            this.typePanel.TabIndex = 87;
            this.typePanel.TabStop = true;
            // 
            // radioPulseType
            // 
            this.radioPulseType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioPulseType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioPulseType.Location = new System.Drawing.Point(14, 27);
            this.radioPulseType.Name = "radioPulseType";
            this.radioPulseType.Size = new System.Drawing.Size(144, 16);
            this.radioPulseType.TabIndex = 6;
            this.radioPulseType.Text = "Pulse Type:";
            this.radioPulseType.Click += new System.EventHandler(this.radioPulseType_Click);
            // 
            // radioToggleType
            // 
            this.radioToggleType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioToggleType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioToggleType.Location = new System.Drawing.Point(14, 3);
            this.radioToggleType.Name = "radioToggleType";
            this.radioToggleType.Size = new System.Drawing.Size(94, 16);
            this.radioToggleType.TabIndex = 5;
            this.radioToggleType.Text = "Toggle Type";
            this.radioToggleType.Click += new System.EventHandler(this.radioToggleType_Click);
            // 
            // lblmilliSeconds
            // 
            this.lblmilliSeconds.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblmilliSeconds.Location = new System.Drawing.Point(198, 6);
            this.lblmilliSeconds.Name = "lblmilliSeconds";
            this.lblmilliSeconds.Size = new System.Drawing.Size(63, 18);
            this.lblmilliSeconds.TabIndex = 86;
            this.lblmilliSeconds.Text = "milliseconds.";
            this.lblmilliSeconds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numUpDownPulseLen
            // 
            this.numUpDownPulseLen.Digits = 10;
            this.numUpDownPulseLen.Location = new System.Drawing.Point(115, 4);
            this.numUpDownPulseLen.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numUpDownPulseLen.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownPulseLen.Name = "numUpDownPulseLen";
            this.numUpDownPulseLen.Size = new System.Drawing.Size(77, 20);
            this.numUpDownPulseLen.TabIndex = 89;
            this.numUpDownPulseLen.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUpDownPulseLen.Leave += new System.EventHandler(this.numUpDownPulseLen_Leave);
            this.numUpDownPulseLen.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numUpDownPulseLen_MouseUp);
            // 
            // DebounceTime_label
            // 
            this.DebounceTime_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DebounceTime_label.Location = new System.Drawing.Point(28, 35);
            this.DebounceTime_label.Name = "DebounceTime_label";
            this.DebounceTime_label.Size = new System.Drawing.Size(104, 20);
            this.DebounceTime_label.TabIndex = 93;
            this.DebounceTime_label.Text = "Debounce Time:";
            this.DebounceTime_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DebounceTime_numericUpDown
            // 
            this.DebounceTime_numericUpDown.Location = new System.Drawing.Point(135, 35);
            this.DebounceTime_numericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.DebounceTime_numericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.DebounceTime_numericUpDown.Name = "DebounceTime_numericUpDown";
            this.DebounceTime_numericUpDown.Size = new System.Drawing.Size(77, 20);
            this.DebounceTime_numericUpDown.TabIndex = 94;
            this.DebounceTime_numericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.DebounceTime_numericUpDown.Leave += new System.EventHandler(this.DebounceTime_numericUpDown_Leave);
            this.DebounceTime_numericUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DebounceTime_numericUpDown_MouseUp);
            // 
            // DebounceUnits_label
            // 
            this.DebounceUnits_label.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DebounceUnits_label.Location = new System.Drawing.Point(218, 37);
            this.DebounceUnits_label.Name = "DebounceUnits_label";
            this.DebounceUnits_label.Size = new System.Drawing.Size(63, 16);
            this.DebounceUnits_label.TabIndex = 95;
            this.DebounceUnits_label.Text = "milliseconds.";
            this.DebounceUnits_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DebounceTimer_checkbox
            // 
            this.DebounceTimer_checkbox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DebounceTimer_checkbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DebounceTimer_checkbox.Location = new System.Drawing.Point(14, 8);
            this.DebounceTimer_checkbox.Name = "DebounceTimer_checkbox";
            this.DebounceTimer_checkbox.Size = new System.Drawing.Size(170, 24);
            this.DebounceTimer_checkbox.TabIndex = 91;
            this.DebounceTimer_checkbox.Text = "Enable Debounce Timer";
            this.DebounceTimer_checkbox.Visible = true;
            this.DebounceTimer_checkbox.Click += new System.EventHandler(this.DebounceTimer_checkbox_Click);
            // 
            // wattsLbl
            // 
            this.wattsLbl.AutoSize = true;
            this.wattsLbl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.wattsLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wattsLbl.Location = new System.Drawing.Point(11, 14);
            this.wattsLbl.Name = "wattsLbl";
            this.wattsLbl.Size = new System.Drawing.Size(44, 13);
            this.wattsLbl.TabIndex = 98;
            this.wattsLbl.Text = "Watts:";
            this.wattsLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // numericUpDownWatts
            // 
            this.numericUpDownWatts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownWatts.Location = new System.Drawing.Point(61, 10);
            this.numericUpDownWatts.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDownWatts.Name = "numericUpDownWatts";
            this.numericUpDownWatts.Size = new System.Drawing.Size(110, 20);
            this.numericUpDownWatts.TabIndex = 96;
            // 
            // buttonWatts
            // 
            this.buttonWatts.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonWatts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonWatts.Location = new System.Drawing.Point(177, 9);
            this.buttonWatts.Name = "buttonWatts";
            this.buttonWatts.Size = new System.Drawing.Size(40, 23);
            this.buttonWatts.TabIndex = 97;
            this.buttonWatts.Text = "Set";
            this.buttonWatts.Click += new System.EventHandler(this.buttonWatts_Click);
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.InvertRelay);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(319, 45);
            this.topPanel.TabIndex = 99;
            // 
            // debouncePanel
            // 
            this.debouncePanel.Controls.Add(this.DebounceUnits_label);
            this.debouncePanel.Controls.Add(this.DebounceTimer_checkbox);
            this.debouncePanel.Controls.Add(this.DebounceTime_label);
            this.debouncePanel.Controls.Add(this.DebounceTime_numericUpDown);
            this.debouncePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.debouncePanel.Location = new System.Drawing.Point(0, 139);
            this.debouncePanel.Name = "debouncePanel";
            this.debouncePanel.Size = new System.Drawing.Size(319, 77);
            this.debouncePanel.TabIndex = 100;
            // 
            // wattsPanel
            // 
            this.wattsPanel.Controls.Add(this.numericUpDownWatts);
            this.wattsPanel.Controls.Add(this.buttonWatts);
            this.wattsPanel.Controls.Add(this.wattsLbl);
            this.wattsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.wattsPanel.Location = new System.Drawing.Point(0, 216);
            this.wattsPanel.Name = "wattsPanel";
            this.wattsPanel.Size = new System.Drawing.Size(319, 40);
            this.wattsPanel.TabIndex = 101;
            // 
            // pulsePanel
            // 
            this.pulsePanel.Controls.Add(this.lblPulseLength);
            this.pulsePanel.Controls.Add(this.lblmilliSeconds);
            this.pulsePanel.Controls.Add(this.numUpDownPulseLen);
            this.pulsePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.pulsePanel.Location = new System.Drawing.Point(0, 93);
            this.pulsePanel.Name = "pulsePanel";
            this.pulsePanel.Size = new System.Drawing.Size(319, 46);
            this.pulsePanel.TabIndex = 102;
            // 
            // lblPulseLength
            // 
            this.lblPulseLength.AutoSize = true;
            this.lblPulseLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPulseLength.Location = new System.Drawing.Point(27, 8);
            this.lblPulseLength.Name = "lblPulseLength";
            this.lblPulseLength.Size = new System.Drawing.Size(85, 13);
            this.lblPulseLength.TabIndex = 90;
            this.lblPulseLength.Text = "Pulse Length:";
            this.lblPulseLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PropertiesControl
            // 
            this.Controls.Add(this.wattsPanel);
            this.Controls.Add(this.debouncePanel);
            this.Controls.Add(this.pulsePanel);
            this.Controls.Add(this.typePanel);
            this.Controls.Add(this.topPanel);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(319, 285);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.typePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownPulseLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DebounceTime_numericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWatts)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.debouncePanel.ResumeLayout(false);
            this.wattsPanel.ResumeLayout(false);
            this.wattsPanel.PerformLayout();
            this.pulsePanel.ResumeLayout(false);
            this.pulsePanel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		#region Private Methods/Event Handlers
		/// <summary>
		/// Sets the flag only after QueryRelayStatus, so values entered in the pulse-length and
		/// debounce-time boxes before this point are not written to the driver.
		/// </summary>
		private void PropertiesControl_Load(object sender, System.EventArgs e)
		{
			//Make sure the relay state is updated to be in sync with design time settings
			m_driver.QueryRelayStatus();
			m_EverythingInitialized = true;
		}
		private void UpdatePropertiesControlDisplay()
		{
			// The event may arrive on another thread; BeginInvoke queues this method on the UI
			// thread and returns without waiting for it.
			if(InvokeRequired)
			{
				BeginInvoke(new UpdateDisplayHandler(UpdatePropertiesControlDisplay));
				return;
			}

            //Hide Pulse & Debounce Settings if the relay doesn't support pulse mode, Pulse mode should be the 
            //same as toggle mode with a user settable pulse.
            if (m_driver.SupportsPulse)
            {
                // if we are using a contact sensor for feedback, disable the toggle/pulse radio buttons 
                // A pulse on the relay can't do anything to get the contact sensor relay contacts to
                // change state. - Controller needs a sensor close command.
                if (m_driver.UseContactSensorFeedback)
                {
                    // Contact-sensor feedback swaps the toggle/pulse choice for the debounce
                    // settings; pulsePanel is left as it is in this branch.
                    typePanel.Hide();
                    debouncePanel.Show();
                }
                else
                {
                    typePanel.Show();
                    debouncePanel.Hide();
                }
            }
            else
            {
                // Without pulse support, the type, pulse and debounce panels are all hidden.
                typePanel.Hide();
                pulsePanel.Hide();
                debouncePanel.Hide();
            }
			InvertRelay.Checked = m_driver.InvertRelay;
			radioToggleType.Checked = !m_driver.PulseType;
			radioPulseType.Checked = m_driver.PulseType;
			// If its in pulse mode enable the pulseLen controls 
			if (m_driver.PulseType)
			{
				numUpDownPulseLen.Enabled = true;
				lblPulseLength.Enabled = true;
				// PulseLength must fall within 1..1000, the box's Minimum and Maximum, because
				// NumericUpDown throws when Value is set outside that range.
				numUpDownPulseLen.Value = m_driver.PulseLength;
			}
			else
			{
				numUpDownPulseLen.Enabled = false;
				lblPulseLength.Enabled = false;
			}

			// Show the Debounce Controls if the the relay is being used for
			// our relay's sensor feedback.
			if (m_driver.UseContactSensorFeedback)
			{ 
				// Debounce controls are refreshed only with contact-sensor feedback; otherwise
				// they keep their last values.
				DebounceTimer_checkbox.Checked = m_driver.SensorDebounceTimerEnabled;
				if (m_driver.SensorDebounceTimerEnabled)
				{
					DebounceTime_label.Enabled = true;
					DebounceTime_numericUpDown.Enabled = true;
					// SensorDebounceTime must lie within 1..10000, the range set in
					// InitializeComponent.
					DebounceTime_numericUpDown.Value = m_driver.SensorDebounceTime;
				}
				else
				{
					DebounceTime_label.Enabled = false;
					DebounceTime_numericUpDown.Enabled = false;
				}
			}
            // Watts must lie within 0..2000; Minimum keeps its default of 0.
            numericUpDownWatts.Value = m_driver.Watts;
		}
		#endregion

        #region Event Handlers
		private void radioToggleType_Click(object sender, System.EventArgs e)
		{
			// Writes straight to the driver with no initialization check, unlike the pulse-length
			// handlers.
			m_driver.PulseType = false;
		}

		private void radioPulseType_Click(object sender, System.EventArgs e)
		{
			m_driver.PulseType = true;
		}
		private void InvertRelay_Click(object sender, System.EventArgs e)
		{
			m_driver.InvertRelay = InvertRelay.Checked;
		}

		/// <summary>
		/// Catches arrow-button clicks; typed values are caught by the Leave handler below, and
		/// both cast the whole-number value to uint.
		/// </summary>
		private void numUpDownPulseLen_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (m_EverythingInitialized)
			{ 
				m_driver.PulseLength = (uint)numUpDownPulseLen.Value;
			}
		}
		private void numUpDownPulseLen_Leave(object sender, System.EventArgs e)
		{
            if (m_EverythingInitialized)
            {
                m_driver.PulseLength = (uint)numUpDownPulseLen.Value;
            }
		}

		private void DebounceTimer_checkbox_Click(object sender, System.EventArgs e)
		{
			m_driver.SensorDebounceTimerEnabled = DebounceTimer_checkbox.Checked;
		}

		/// <summary>
		/// Same pattern as the pulse-length pair: mouse-up catches arrow clicks, Leave catches
		/// typed values.
		/// </summary>
		private void DebounceTime_numericUpDown_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (m_EverythingInitialized)
			{ 
				m_driver.SensorDebounceTime = (uint)DebounceTime_numericUpDown.Value;
			}
		}
		private void DebounceTime_numericUpDown_Leave(object sender, System.EventArgs e)
		{
            if (m_EverythingInitialized)
            {
                m_driver.SensorDebounceTime = (uint)DebounceTime_numericUpDown.Value;
            }
		}

		private void buttonWatts_Click(object sender, System.EventArgs e)
		{
            // Watts is written only when Set is clicked, not when the number changes.
            m_driver.Watts = Convert.ToInt32(numericUpDownWatts.Value);
		}
		#endregion
	}
}
