/*
 * A wizard page collects a blind's relay settings and writes them into the shared Driver: one or
 * two relays, hold or pulse mode for two relays, pulse and stop-pulse lengths, up and down travel
 * delays, and whether the relay can stop the blind. OnBeforeShow copies driver values into the
 * controls only while PersistFlag is 0, and the Load handler sets it to 1, so once the page has
 * loaded, later showings keep whatever the user left. OnSaveData reads the controls back into the
 * driver. The click handlers enable or disable the mode radios and pulse text boxes to match the
 * current choices.
 */
using System;
using System.Drawing;

using System.Windows.Forms;

using Quasario.Common.Driver.WizardPages;

namespace blind_relay
{
	public class AdditionalOptionsPage : WizardPageControl
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblBlindUses;
		private System.Windows.Forms.RadioButton radioTwoRelays;
		private System.Windows.Forms.RadioButton radioOneRelay;
		private System.Windows.Forms.RadioButton radioHoldType;
		private System.Windows.Forms.RadioButton radioPulseType;
		private System.Windows.Forms.Label lblPulseLength;
		private System.Windows.Forms.TextBox textBoxPulseLength;
		private System.Windows.Forms.Label lblmilliSeconds;
		private System.Windows.Forms.TextBox textBoxDelayDown;
		private System.Windows.Forms.Label lblDelayDownB;
		private System.Windows.Forms.Label lblDelayDownA;
		private System.Windows.Forms.Label lblDelayDown;
		private System.Windows.Forms.TextBox textBoxDelayUp;
		private System.Windows.Forms.Label lblDelayUpB;
		private System.Windows.Forms.Label lblDelayUpA;
		private System.Windows.Forms.Label lblDelayUp;
		private System.Windows.Forms.Panel panelNoOfReplays;
		private System.Windows.Forms.Panel panelDoubleRelayType;
		private System.Windows.Forms.Label lblHoldType;
		private System.Windows.Forms.Label lblPulseType;
		private readonly Driver m_driver;
		private System.Windows.Forms.Label lblOneRelay;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblPS;
        private System.Windows.Forms.Label lblStopPulseMilliseconds;
        private System.Windows.Forms.TextBox textBoxStopPulse;
        private System.Windows.Forms.Label lblStopPulse;
        /// <summary>
        /// Stays 0 until the Load event fires; while it is 0, OnBeforeShow loads the controls from
        /// the driver.
        /// </summary>
        private byte PersistFlag = 0;
		private System.Windows.Forms.CheckBox checkBoxStop;
		/// <summary>
		/// Counts clicks on the two-relay radio; only the first click reloads pulse settings from
		/// the driver.
		/// </summary>
		private int PersistTwoRelays = 0;

		public AdditionalOptionsPage( Driver driver, string pageName )
		{
			InitializeComponent();
			m_driver = driver;
			PageName = pageName;
		}

		// This function should test if the page has been filled in correctly, return "true" if it is
		//    ready to move on, and "false" if all fields should not be accepted yet.
		public override bool OnCanContinue() 
		{ 
			// No input is checked here; the text boxes are first parsed in OnSaveData.
			return( true );
		} // OnCanContinue

		// When this page is shown, this function is called.
		public override void OnBeforeShow()
		{
			if (PersistFlag == 0)
			{
				if (m_driver.NumRelays == 1)
				{
					radioOneRelay.Checked = true;
				}

				else if (m_driver.NumRelays == 2)
				{
					radioTwoRelays.Checked = true;
					// PulseType 0 selects hold and 1 selects pulse; any other value leaves both
					// mode radios as they are. The pulse text boxes are filled only in pulse mode,
					// otherwise the defaults 500 and 250 remain.
					if (m_driver.PulseType == 0)
					{
						radioHoldType.Checked = true;
						textBoxPulseLength.Enabled = false;
						textBoxStopPulse.Enabled = false;
					}
					else if (m_driver.PulseType == 1)
					{
						radioPulseType.Checked = true;
						textBoxPulseLength.Enabled = true;
						textBoxStopPulse.Enabled = true;
						textBoxPulseLength.Text = m_driver.PulseTime.ToString();
						textBoxStopPulse.Text = m_driver.StopPulse.ToString();
					}
				}

				// The delays and the can-stop flag load whatever the relay count; a NumRelays
				// other than 1 or 2 leaves both relay radios unchecked.
				textBoxDelayUp.Text = m_driver.DelayUp.ToString();
				textBoxDelayDown.Text = m_driver.DelayDown.ToString();

				checkBoxStop.Checked = m_driver.CanStop;

			}
		} // OnBeforeShow

		// This function should save whatever was input on this page.
		public override void OnSaveData()
		{
			// If neither relay radio is checked, NumRelays keeps its old value. In hold mode,
			// PulseTime and StopPulse also keep their previous driver values.
			if (radioOneRelay.Checked == true)
			{
				m_driver.NumRelays = 1;
			}

			else if (radioTwoRelays.Checked == true)
			{
				m_driver.NumRelays = 2;

				if (radioHoldType.Checked == true)
				{
					m_driver.PulseType = 0;
				}

				else if (radioPulseType.Checked == true)
				{
					m_driver.PulseType = 1;
					// Convert.ToInt16 turns text such as "500" into 500 and throws on empty,
					// non-numeric or out-of-range text.
					m_driver.PulseTime = Convert.ToInt16( textBoxPulseLength.Text );
					m_driver.StopPulse = Convert.ToInt16( textBoxStopPulse.Text );
				}
			}
			
			// The delays are saved for both one and two relays.
			m_driver.DelayUp = Convert.ToInt16( textBoxDelayUp.Text );
			m_driver.DelayDown = Convert.ToInt16( textBoxDelayDown.Text );

			m_driver.CanStop = checkBoxStop.Checked;
			
		} // OnSaveData


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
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
			this.radioTwoRelays = new System.Windows.Forms.RadioButton();
			this.radioOneRelay = new System.Windows.Forms.RadioButton();
			this.lblBlindUses = new System.Windows.Forms.Label();
			this.radioHoldType = new System.Windows.Forms.RadioButton();
			this.radioPulseType = new System.Windows.Forms.RadioButton();
			this.lblPulseLength = new System.Windows.Forms.Label();
			this.textBoxPulseLength = new System.Windows.Forms.TextBox();
			this.lblmilliSeconds = new System.Windows.Forms.Label();
			this.textBoxDelayDown = new System.Windows.Forms.TextBox();
			this.lblDelayDownB = new System.Windows.Forms.Label();
			this.lblDelayDownA = new System.Windows.Forms.Label();
			this.lblDelayDown = new System.Windows.Forms.Label();
			this.textBoxDelayUp = new System.Windows.Forms.TextBox();
			this.lblDelayUpB = new System.Windows.Forms.Label();
			this.lblDelayUpA = new System.Windows.Forms.Label();
			this.lblDelayUp = new System.Windows.Forms.Label();
			this.panelNoOfReplays = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.lblOneRelay = new System.Windows.Forms.Label();
			this.panelDoubleRelayType = new System.Windows.Forms.Panel();
			this.lblPulseType = new System.Windows.Forms.Label();
			this.lblHoldType = new System.Windows.Forms.Label();
			this.lblPS = new System.Windows.Forms.Label();
			this.lblStopPulseMilliseconds = new System.Windows.Forms.Label();
			this.textBoxStopPulse = new System.Windows.Forms.TextBox();
			this.lblStopPulse = new System.Windows.Forms.Label();
			this.checkBoxStop = new System.Windows.Forms.CheckBox();
			this.panelNoOfReplays.SuspendLayout();
			this.panelDoubleRelayType.SuspendLayout();
			this.SuspendLayout();
			// 
			// radioTwoRelays
			// 
			this.radioTwoRelays.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioTwoRelays.Location = new System.Drawing.Point(16, 32);
			this.radioTwoRelays.Name = "radioTwoRelays";
			this.radioTwoRelays.Size = new System.Drawing.Size(16, 16);
			this.radioTwoRelays.TabIndex = 3;
			this.radioTwoRelays.TabStop = true;
			this.radioTwoRelays.Click += new System.EventHandler(this.radioTwoRelays_Click);
			// 
			// radioOneRelay
			// 
			this.radioOneRelay.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioOneRelay.Location = new System.Drawing.Point(16, 8);
			this.radioOneRelay.Name = "radioOneRelay";
			this.radioOneRelay.Size = new System.Drawing.Size(16, 16);
			this.radioOneRelay.TabIndex = 2;
			this.radioOneRelay.TabStop = true;
			this.radioOneRelay.Click += new System.EventHandler(this.radioOneRelay_Click);
			// 
			// lblBlindUses
			// 
			this.lblBlindUses.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblBlindUses.Location = new System.Drawing.Point(24, 22);
			this.lblBlindUses.Name = "lblBlindUses";
			this.lblBlindUses.Size = new System.Drawing.Size(72, 16);
			this.lblBlindUses.TabIndex = 44;
			this.lblBlindUses.Text = "This blind uses";
			this.lblBlindUses.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// radioHoldType
			// 
			this.radioHoldType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioHoldType.Location = new System.Drawing.Point(44, 8);
			this.radioHoldType.Name = "radioHoldType";
			this.radioHoldType.Size = new System.Drawing.Size(16, 16);
			this.radioHoldType.TabIndex = 5;
			this.radioHoldType.TabStop = true;
			this.radioHoldType.Click += new System.EventHandler(this.radioHoldType_Click);
			// 
			// radioPulseType
			// 
			this.radioPulseType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioPulseType.Location = new System.Drawing.Point(44, 32);
			this.radioPulseType.Name = "radioPulseType";
			this.radioPulseType.Size = new System.Drawing.Size(16, 16);
			this.radioPulseType.TabIndex = 6;
			this.radioPulseType.TabStop = true;
			this.radioPulseType.Click += new System.EventHandler(this.radioPulseType_Click);
			// 
			// lblPulseLength
			// 
			this.lblPulseLength.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPulseLength.Location = new System.Drawing.Point(166, 120);
			this.lblPulseLength.Name = "lblPulseLength";
			this.lblPulseLength.Size = new System.Drawing.Size(70, 16);
			this.lblPulseLength.TabIndex = 49;
			this.lblPulseLength.Text = "Pulse length is ";
			this.lblPulseLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxPulseLength
			// 
			this.textBoxPulseLength.Location = new System.Drawing.Point(242, 118);
			this.textBoxPulseLength.Name = "textBoxPulseLength";
			this.textBoxPulseLength.Size = new System.Drawing.Size(42, 20);
			this.textBoxPulseLength.TabIndex = 7;
			this.textBoxPulseLength.Text = "500";
			this.textBoxPulseLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblmilliSeconds
			// 
			this.lblmilliSeconds.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblmilliSeconds.Location = new System.Drawing.Point(292, 120);
			this.lblmilliSeconds.Name = "lblmilliSeconds";
			this.lblmilliSeconds.Size = new System.Drawing.Size(64, 16);
			this.lblmilliSeconds.TabIndex = 51;
			this.lblmilliSeconds.Text = "milliseconds";
			this.lblmilliSeconds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxDelayDown
			// 
			this.textBoxDelayDown.Location = new System.Drawing.Point(117, 278);
			this.textBoxDelayDown.Name = "textBoxDelayDown";
			this.textBoxDelayDown.Size = new System.Drawing.Size(40, 20);
			this.textBoxDelayDown.TabIndex = 10;
			this.textBoxDelayDown.Text = "5";
			this.textBoxDelayDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblDelayDownB
			// 
			this.lblDelayDownB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDelayDownB.Location = new System.Drawing.Point(165, 280);
			this.lblDelayDownB.Name = "lblDelayDownB";
			this.lblDelayDownB.Size = new System.Drawing.Size(280, 16);
			this.lblDelayDownB.TabIndex = 58;
			this.lblDelayDownB.Text = "seconds to move from all the way up to all the way down";
			this.lblDelayDownB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDelayDownA
			// 
			this.lblDelayDownA.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDelayDownA.Location = new System.Drawing.Point(24, 280);
			this.lblDelayDownA.Name = "lblDelayDownA";
			this.lblDelayDownA.Size = new System.Drawing.Size(88, 16);
			this.lblDelayDownA.TabIndex = 57;
			this.lblDelayDownA.Text = "This device takes";
			this.lblDelayDownA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDelayDown
			// 
			this.lblDelayDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDelayDown.Location = new System.Drawing.Point(24, 256);
			this.lblDelayDown.Name = "lblDelayDown";
			this.lblDelayDown.Size = new System.Drawing.Size(64, 16);
			this.lblDelayDown.TabIndex = 56;
			this.lblDelayDown.Text = "Delay Down";
			this.lblDelayDown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxDelayUp
			// 
			this.textBoxDelayUp.Location = new System.Drawing.Point(117, 215);
			this.textBoxDelayUp.Name = "textBoxDelayUp";
			this.textBoxDelayUp.Size = new System.Drawing.Size(40, 20);
			this.textBoxDelayUp.TabIndex = 9;
			this.textBoxDelayUp.Text = "5";
			this.textBoxDelayUp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblDelayUpB
			// 
			this.lblDelayUpB.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDelayUpB.Location = new System.Drawing.Point(165, 217);
			this.lblDelayUpB.Name = "lblDelayUpB";
			this.lblDelayUpB.Size = new System.Drawing.Size(280, 16);
			this.lblDelayUpB.TabIndex = 54;
			this.lblDelayUpB.Text = "seconds to move from all the way down to all the way up";
			this.lblDelayUpB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDelayUpA
			// 
			this.lblDelayUpA.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDelayUpA.Location = new System.Drawing.Point(24, 217);
			this.lblDelayUpA.Name = "lblDelayUpA";
			this.lblDelayUpA.Size = new System.Drawing.Size(88, 16);
			this.lblDelayUpA.TabIndex = 53;
			this.lblDelayUpA.Text = "This device takes";
			this.lblDelayUpA.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDelayUp
			// 
			this.lblDelayUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDelayUp.Location = new System.Drawing.Point(24, 192);
			this.lblDelayUp.Name = "lblDelayUp";
			this.lblDelayUp.Size = new System.Drawing.Size(64, 16);
			this.lblDelayUp.TabIndex = 52;
			this.lblDelayUp.Text = "Delay Up";
			this.lblDelayUp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelNoOfReplays
			// 
			this.panelNoOfReplays.Controls.Add(this.label1);
			this.panelNoOfReplays.Controls.Add(this.lblOneRelay);
			this.panelNoOfReplays.Controls.Add(this.radioOneRelay);
			this.panelNoOfReplays.Controls.Add(this.radioTwoRelays);
			this.panelNoOfReplays.Location = new System.Drawing.Point(104, 16);
			this.panelNoOfReplays.Name = "panelNoOfReplays";
			this.panelNoOfReplays.Size = new System.Drawing.Size(160, 49);
			this.panelNoOfReplays.TabIndex = 1;
			this.panelNoOfReplays.TabStop = true;
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(36, 33);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(76, 14);
			this.label1.TabIndex = 52;
			this.label1.Text = "2 Relays";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblOneRelay
			// 
			this.lblOneRelay.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblOneRelay.Location = new System.Drawing.Point(36, 9);
			this.lblOneRelay.Name = "lblOneRelay";
			this.lblOneRelay.Size = new System.Drawing.Size(76, 14);
			this.lblOneRelay.TabIndex = 51;
			this.lblOneRelay.Text = "1 Relay";
			this.lblOneRelay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelDoubleRelayType
			// 
			this.panelDoubleRelayType.Controls.Add(this.lblPulseType);
			this.panelDoubleRelayType.Controls.Add(this.lblHoldType);
			this.panelDoubleRelayType.Controls.Add(this.radioPulseType);
			this.panelDoubleRelayType.Controls.Add(this.radioHoldType);
			this.panelDoubleRelayType.Location = new System.Drawing.Point(104, 64);
			this.panelDoubleRelayType.Name = "panelDoubleRelayType";
			this.panelDoubleRelayType.Size = new System.Drawing.Size(160, 48);
			this.panelDoubleRelayType.TabIndex = 4;
			this.panelDoubleRelayType.TabStop = true;
			// 
			// lblPulseType
			// 
			this.lblPulseType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPulseType.Location = new System.Drawing.Point(62, 33);
			this.lblPulseType.Name = "lblPulseType";
			this.lblPulseType.Size = new System.Drawing.Size(76, 15);
			this.lblPulseType.TabIndex = 51;
			this.lblPulseType.Text = "Pulse Type:";
			this.lblPulseType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblHoldType
			// 
			this.lblHoldType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblHoldType.Location = new System.Drawing.Point(62, 9);
			this.lblHoldType.Name = "lblHoldType";
			this.lblHoldType.Size = new System.Drawing.Size(76, 15);
			this.lblHoldType.TabIndex = 50;
			this.lblHoldType.Text = "Hold Type";
			this.lblHoldType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPS
			// 
			this.lblPS.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPS.Location = new System.Drawing.Point(166, 168);
			this.lblPS.Name = "lblPS";
			this.lblPS.Size = new System.Drawing.Size(268, 16);
			this.lblPS.TabIndex = 80;
			this.lblPS.Text = "(P.S. - Setting too large a value can damage the Motor.)";
			this.lblPS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblStopPulseMilliseconds
			// 
			this.lblStopPulseMilliseconds.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblStopPulseMilliseconds.Location = new System.Drawing.Point(310, 146);
			this.lblStopPulseMilliseconds.Name = "lblStopPulseMilliseconds";
			this.lblStopPulseMilliseconds.Size = new System.Drawing.Size(102, 16);
			this.lblStopPulseMilliseconds.TabIndex = 79;
			this.lblStopPulseMilliseconds.Text = "milliseconds to Stop.";
			this.lblStopPulseMilliseconds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxStopPulse
			// 
			this.textBoxStopPulse.Location = new System.Drawing.Point(262, 144);
			this.textBoxStopPulse.MaxLength = 4;
			this.textBoxStopPulse.Name = "textBoxStopPulse";
			this.textBoxStopPulse.Size = new System.Drawing.Size(42, 20);
			this.textBoxStopPulse.TabIndex = 8;
			this.textBoxStopPulse.Text = "250";
			this.textBoxStopPulse.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblStopPulse
			// 
			this.lblStopPulse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblStopPulse.Location = new System.Drawing.Point(166, 146);
			this.lblStopPulse.Name = "lblStopPulse";
			this.lblStopPulse.Size = new System.Drawing.Size(92, 16);
			this.lblStopPulse.TabIndex = 77;
			this.lblStopPulse.Text = "Pulse the Relay for";
			this.lblStopPulse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxStop
			// 
			this.checkBoxStop.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxStop.Location = new System.Drawing.Point(24, 312);
			this.checkBoxStop.Name = "checkBoxStop";
			this.checkBoxStop.Size = new System.Drawing.Size(210, 24);
			this.checkBoxStop.TabIndex = 81;
			this.checkBoxStop.Text = "The Relay \"can stop\" the Blinds.";
			// 
			// AdditionalOptionsPage
			// 
			this.Controls.Add(this.checkBoxStop);
			this.Controls.Add(this.lblPS);
			this.Controls.Add(this.lblStopPulseMilliseconds);
			this.Controls.Add(this.textBoxStopPulse);
			this.Controls.Add(this.lblStopPulse);
			this.Controls.Add(this.panelDoubleRelayType);
			this.Controls.Add(this.panelNoOfReplays);
			this.Controls.Add(this.lblBlindUses);
			this.Controls.Add(this.textBoxDelayDown);
			this.Controls.Add(this.lblDelayDownB);
			this.Controls.Add(this.lblDelayDownA);
			this.Controls.Add(this.lblDelayDown);
			this.Controls.Add(this.textBoxDelayUp);
			this.Controls.Add(this.lblDelayUpB);
			this.Controls.Add(this.lblDelayUpA);
			this.Controls.Add(this.lblDelayUp);
			this.Controls.Add(this.lblmilliSeconds);
			this.Controls.Add(this.textBoxPulseLength);
			this.Controls.Add(this.lblPulseLength);
			this.Description = "What are the additional options for this device?";
			this.Name = "AdditionalOptionsPage";
			this.Size = new System.Drawing.Size(464, 344);
			this.Title = "Additional Options:";
			this.Load += new System.EventHandler(this.AdditionalOptionsPage_Load);
			this.panelNoOfReplays.ResumeLayout(false);
			this.panelDoubleRelayType.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void AdditionalOptionsPage_Load(object sender, System.EventArgs e)
		{
			PersistFlag = 1;
		}

		private void radioOneRelay_Click(object sender, System.EventArgs e)
		{
			// The mode radios keep their checked state while disabled; OnSaveData ignores them
			// when one relay is chosen.
			radioHoldType.Enabled = false;
			radioPulseType.Enabled = false;
			textBoxPulseLength.Enabled = false;
			textBoxStopPulse.Enabled = false;
		}

		private void radioTwoRelays_Click(object sender, System.EventArgs e)
		{
			// Grows on every click, so the block below runs only on the first click.
			PersistTwoRelays++;
			radioHoldType.Enabled = true;
			radioPulseType.Enabled = true;

			// The pulse boxes come back only if pulse mode is already selected.
			if (radioPulseType.Checked == true)
			{
				textBoxPulseLength.Enabled = true;
				textBoxStopPulse.Enabled = true;
			}

			if (PersistTwoRelays == 1)	//	Need to Update from Saved Values
			{
				if (m_driver.PulseType == 0)
				{
					radioHoldType.Checked = true;
					textBoxPulseLength.Enabled = false;
					textBoxStopPulse.Enabled = false;
				}
				else if (m_driver.PulseType == 1)
				{	
					radioPulseType.Checked = true;
					textBoxPulseLength.Enabled = true;
					textBoxStopPulse.Enabled = true;
					textBoxPulseLength.Text = m_driver.PulseTime.ToString();
					textBoxStopPulse.Text = m_driver.StopPulse.ToString();
				}
			}
		}

		private void radioHoldType_Click(object sender, System.EventArgs e)
		{
			// The typed pulse values are kept, just greyed out.
			textBoxPulseLength.Enabled = false;
			textBoxStopPulse.Enabled = false;
		}

		private void radioPulseType_Click(object sender, System.EventArgs e)
		{
			// Pulse mode makes both pulse lengths editable; OnSaveData saves them only in this
			// mode.
			textBoxPulseLength.Enabled = true;
			textBoxStopPulse.Enabled = true;
		}
	}
}
