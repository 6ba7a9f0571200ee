using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Client;
using Newtonsoft.Json;

namespace Quasario.Common.Driver.Controller
{
	/// <summary>
	/// Summary description for PropertiesControl.
	/// </summary>
	public partial class PropertiesControl : UserControl
	{
        #region Event Handlers

        // Events
        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            #region Set Visible/Invisible

            // set zigbee configuration instructions
            ZigbeeConfigurationLabel.Text = string.Format(zigbeeconfigurationInstructions, C4System.Instance.SystemRoot.Name);

            // Running vertical position for stacking the visible panels; each shown panel is moved
            // to lastY and then lastY grows by its height, so hidden panels leave no gap.
            int lastY = 47;

            // load handlers are initially called before the connections are made to the driver so
            // we need to enter a section while we're setting things up that won't refresh if the director changes
            // any of the values (as it will immediately after these values are set here)
            m_updatingFromDirector = true;

            // A disabled controller hides configuration settings (because the controller driver is disabled)
            // hide all configuration controls here
            if (m_controller.IsControllerDisabled)
            {
                pn_ZigbeeServer.Visible = false;
                pn_SDVideoMode.Visible = false;
                pn_VideoResolutions.Visible = false;
                pn_SerialCrossOverSettings.Visible = false;
                pn_FirmwareVersion.Visible = false;
                sourceGroupbox.Visible = false;
                OutputgroupBox.Visible = false;
                    
                // we're done, so hide the rest of the controls
                return;
            }

            // The video, serial number and MAC requests are made before any panel is arranged;
            // their results reach the page through the display update handlers.
            m_controller.GetVideoResolutionLists();
            if (m_controller.ShowSerialNumber)
            {
                m_controller.GetSerialNumber();
            }
            if (m_controller.ShowMacAddress)
            {
                m_controller.GetMacAddress();
            }
			// The assignment inside the condition both sets the panel's visibility and tests it;
			// the same pattern recurs for each optional panel below.
			if (( pn_ZigbeeServer.Visible = m_controller.SupportsZServer2 ) == true)
			{
				// get current status text
				m_driver_ZServerStatusChanged( m_controller.ZServerStatus );

				// Register for status changes
				m_controller.ZServerStatusChanged += new ZServerStatusChangedHandler( m_driver_ZServerStatusChanged );

				// Each visible panel is placed at the current lastY and then pushes lastY down by
				// its own height.
				pn_ZigbeeServer.Location = new Point(pn_ZigbeeServer.Location.X, lastY);
				lastY += pn_ZigbeeServer.Size.Height;

                // get current status text
                m_driver_ZapStatusChanged(m_controller.ZapStatus);

                // Register for status changes
                m_controller.ZapStatusChanged += new ZapStatusChangedHandler(m_driver_ZapStatusChanged);

				RefreshStatus(); 
			}

            // Shown only when the controller supports choosing the SD video mode.
            if ((pn_SDVideoMode.Visible = m_controller.DoesNTSC_Pal) == true)
            {
                // move this up if necessary
                pn_SDVideoMode.Location = new Point(pn_SDVideoMode.Location.X, lastY);
                lastY += pn_SDVideoMode.Size.Height;
            }

            // Shown only when the controller reports selectable video resolutions.
            if((pn_VideoResolutions.Visible = m_controller.ShowVideoResolutions) == true)
            {
                pn_VideoResolutions.Location = new Point(pn_VideoResolutions.Location.X, lastY);
                lastY += pn_VideoResolutions.Size.Height;
            }
                
            // If the switch to the device uses the extra serial port(s), allow the user to
            // specify if the serial port is managed by the owning firmware or if it can be set
            // by the active system.
            // Note: this must be set to manual if the firmware doesn't know it's being used!
            if ((pn_SerialCrossOverSettings.Visible = m_controller.ShowSerialCrossoverOptions) == true)
            {

                // hide all the checkboxes here
                ck_SerialCrossOver1.Visible = false;
                ck_SerialCrossOver1.Enabled = false;
                ck_SerialCrossOver2.Visible = false;
                ck_SerialCrossOver2.Enabled = false;
                ck_SerialCrossOver3.Visible = false;
                ck_SerialCrossOver3.Enabled = false;
                ck_SerialCrossOver4.Visible = false;
                ck_SerialCrossOver4.Enabled = false;

                // move this up as if necessary 
                pn_SerialCrossOverSettings.Location = new Point(pn_SerialCrossOverSettings.Location.X, lastY);

                // start it at the space between the other checkboxes and the bottom
                pn_SerialCrossOverSettings.Height = ck_SerialCrossOver1.Margin.Bottom;

                // make visible only the new ones we want to expose here
                for (int serial_x_over_port_index = 0;
                        serial_x_over_port_index < m_controller.SerialCrossOverPorts.Count;
                        serial_x_over_port_index++)
                {
                    // we have at least one hieght
                    pn_SerialCrossOverSettings.Height += ck_SerialCrossOver1.Height + ck_SerialCrossOver1.Margin.Vertical;

                    // Port numbers are 1 to 4; any other number grows the panel but shows no
                    // checkbox.
                    int serial_port = m_controller.SerialCrossOverPorts[serial_x_over_port_index];

                    switch(serial_port)
                    {
                        case 1:
                            ck_SerialCrossOver1.Visible = true;
                            ck_SerialCrossOver1.Checked = m_controller.Serial1CrossOverStatusIsNullModem;
                            break;
                        case 2:
                            ck_SerialCrossOver2.Visible = true;
                            ck_SerialCrossOver2.Checked = m_controller.Serial2CrossOverStatusIsNullModem;
                            break;
                        case 3:
                            ck_SerialCrossOver3.Visible = true;
                            ck_SerialCrossOver3.Checked = m_controller.Serial3CrossOverStatusIsNullModem;
                            break;
                        case 4:
                            ck_SerialCrossOver4.Visible = true;
                            ck_SerialCrossOver4.Checked = m_controller.Serial4CrossOverStatusIsNullModem;
                            break;
                    }
                }

                // adjust the locations of the checkboxes
                if (ck_SerialCrossOver1.Visible == false)
                {
                    // Each hidden checkbox above moves every lower one up by one row, so the
                    // visible checkboxes close the gap; with only port 3 shown, checkbox 3 moves
                    // up two rows.
                    ck_SerialCrossOver2.Location = new Point(ck_SerialCrossOver2.Location.X, ck_SerialCrossOver2.Location.Y - (ck_SerialCrossOver1.Margin.Vertical + ck_SerialCrossOver1.Height));
                    ck_SerialCrossOver3.Location = new Point(ck_SerialCrossOver3.Location.X, ck_SerialCrossOver3.Location.Y - (ck_SerialCrossOver1.Margin.Vertical + ck_SerialCrossOver1.Height));
                    ck_SerialCrossOver4.Location = new Point(ck_SerialCrossOver4.Location.X, ck_SerialCrossOver4.Location.Y - (ck_SerialCrossOver1.Margin.Vertical + ck_SerialCrossOver1.Height));
                }
                if (ck_SerialCrossOver2.Visible == false)
                {
                    ck_SerialCrossOver3.Location = new Point(ck_SerialCrossOver3.Location.X, ck_SerialCrossOver3.Location.Y - (ck_SerialCrossOver1.Margin.Vertical + ck_SerialCrossOver1.Height));
                    ck_SerialCrossOver4.Location = new Point(ck_SerialCrossOver4.Location.X, ck_SerialCrossOver4.Location.Y - (ck_SerialCrossOver1.Margin.Vertical + ck_SerialCrossOver1.Height));
                }
                if (ck_SerialCrossOver3.Visible == false)
                {
                    ck_SerialCrossOver4.Location = new Point(ck_SerialCrossOver4.Location.X, ck_SerialCrossOver4.Location.Y - (ck_SerialCrossOver1.Margin.Vertical + ck_SerialCrossOver1.Height));
                }

                // is the serial port bound ?
                ArrayList proxy_bindings = C4System.Instance.BindingManager.GetProviderBindingsByClass(m_controller.DeviceID, "RS_232");
                // Binding position i is treated as serial port i+1; only positions 0 to 3 map to a
                // checkbox, the rest fall through the switch.
                for(int i = 0; i < proxy_bindings.Count; i++)
                {
                    if (((Quasario.Client.Binding )proxy_bindings[ i ]).Bound)
                    {
                        // Enable crossover option based on what is supposed to be a zero based enum
                        // where i represents the (i+1)th serial port the switch presents to the technician
                        EnableCrossOverCheckBox(i);
                    }
                    else
                    {
                        DisableCrossOverCheckBox(i);
                    }
                }

                // adjust the height
                lastY += pn_SerialCrossOverSettings.Size.Height;
            } // serial cross-over settings 

            // show/hide the firmware version.  This seems to be a seldom used
            // item for most devices, so we provide it as an option instead of forcing it onto all controllers
            if ((pn_FirmwareVersion.Visible = m_controller.ShowFirmwareVersion) == true)
            {
                // move this up as if necessary
                pn_FirmwareVersion.Location = new Point(pn_FirmwareVersion.Location.X, lastY);
                lastY += pn_FirmwareVersion.Size.Height;
            }

            // add the audio inputs to the list
            for ( int i = 0; i < m_controller.AudioInputCount; ++i )
            {
                // Input names are added in index order, so combo box position matches the
                // controller's input index.
                string name = m_controller.GetAudioInputName( i );

                InputComboBox.Items.Add( name );
            }

            // hide the source segment if we don't have one
            if ( m_controller.AudioInputCount == 0 )
            {
                // With no inputs the combo box stays empty and nothing is selected, since Items[0]
                // would not exist.
                sourceGroupbox.Visible = false;
            }
            else
            {
                // set selected to the first input
                InputComboBox.SelectedItem = InputComboBox.Items[ 0 ];
            }

            // move this up as if necessary
            int y2 = lastY;

            if (sourceGroupbox.Visible == true)
            {
                sourceGroupbox.Location = new Point(sourceGroupbox.Location.X, lastY);
                lastY += sourceGroupbox.Size.Height;
                DisableAudioInputControlsCheck();
            }

            // Add list of test tone generation points
            if ( m_controller.TestToneGainOutputs.Count > 0 )
            {
                for (int i = 0; i < m_controller.TestToneGainOutputs.Count; ++i)
                {
                    testToneGainOutputsComboBox.Items.Add(m_controller.TestToneGainOutputs[i]);
                }
                testToneGainOutputsComboBox.SelectedIndex = 0;
            }

            // The test tone gain group shares the source group's position, so lastY grows by its
            // height only when the source group is hidden.
            if ( groupBoxTestToneGain.Visible == true )
            {
                groupBoxTestToneGain.Location = new Point( groupBoxTestToneGain.Location.X, y2 );
                if ( sourceGroupbox.Visible == false )
                {
                    lastY += groupBoxTestToneGain.Size.Height;
                }
            }

            // add the audio outputs to the list
            for ( int i = 0; i < m_controller.AudioOutputCount; ++i )
            {
                string name = m_controller.GetAudioOutputName( i );

                OutputComboBox.Items.Add( name );
            }

            // are we showing the DSP settings
            if ( m_controller.ShowEADSPProperties == true )
            {
                //Show it
                OutputgroupBox.Visible = true;
            
                // move this up as if necessary
                OutputgroupBox.Location = new Point( OutputgroupBox.Location.X, lastY );
                lastY += OutputgroupBox.Size.Height;

                // and set the output binding compatible
                DisableAudioOutputControlsCheck();
            }
            else
            {
                // don't show it
                OutputgroupBox.Visible = false;
            }

            // Output Amp - Show/Hide Advanced Output Amp GUI Elements. The data for these
            // are updated on first view and refreshed from the ValuesChangedHandler.
            m_hasMaxVolume = this.m_controller.HasMaxVolume;
            // The amp selection, input mode label and combo box follow whether the controller has
            // an amp.
            this.groupBoxAmpSelection.Visible = this.m_controller.HasAmp;
            // Amp Max Volume stays hidden because it causes a delay on startup
            showOrHideOutputMaxVolume(false);
            labelInputMode.Visible = this.m_controller.HasAmp;
            comboBoxInputMode.Visible = this.m_controller.HasAmp;

            // Output Amp - EQ Default Settings
            this.radioButtonToneControl.Checked = true;

            // Register for director updates on member variables.
            m_controller.UpdateDisplay += new EventHandlerDisplayUpdate(UpdatePropertiesDisplay);

            // Initialize the Equalization GUI components.
            m_eqTrackBars = new List<TrackBar>();
            m_eqTrackBars.Add(this.trackBar1);
            m_eqTrackBars.Add(this.trackBar2);
            m_eqTrackBars.Add(this.trackBar3);
            m_eqTrackBars.Add(this.trackBar4);
            m_eqTrackBars.Add(this.trackBar5);
            m_eqTrackBars.Add(this.trackBar6);
            m_eqTrackBars.Add(this.trackBar7);
            m_eqTrackBars.Add(this.trackBar8);
            m_eqTrackBars.Add(this.trackBar9);
            m_eqTrackBars.Add(this.trackBar10);

            // Number Textboxes and their associated tag.
            m_eqTextBoxes = new List<TextBox>();
            m_eqTextBoxes.Add(this.textBoxEq1);
            m_eqTextBoxes.Add(this.textBoxEq2);
            m_eqTextBoxes.Add(this.textBoxEq3);
            m_eqTextBoxes.Add(this.textBoxEq4);
            m_eqTextBoxes.Add(this.textBoxEq5);
            m_eqTextBoxes.Add(this.textBoxEq6);
            m_eqTextBoxes.Add(this.textBoxEq7);
            m_eqTextBoxes.Add(this.textBoxEq8);
            m_eqTextBoxes.Add(this.textBoxEq9);
            m_eqTextBoxes.Add(this.textBoxEq10);
            // Each text box's Tag points at the track bar of the same band, so both lists must be
            // filled in the same band order before this loop runs.
            for (int i = 0; i < m_eqTextBoxes.Count; i++)
            {
                m_eqTextBoxes[i].Tag = m_eqTrackBars[i];
            }
            // Number Textboxes and their associated tag.
            m_eqQTextBoxes = new List<TextBox>();
            m_eqQTextBoxes.Add(this.textBoxEqQ1);
            m_eqQTextBoxes.Add(this.textBoxEqQ2);
            m_eqQTextBoxes.Add(this.textBoxEqQ3);
            m_eqQTextBoxes.Add(this.textBoxEqQ4);
            m_eqQTextBoxes.Add(this.textBoxEqQ5);
            m_eqQTextBoxes.Add(this.textBoxEqQ6);
            m_eqQTextBoxes.Add(this.textBoxEqQ7);
            m_eqQTextBoxes.Add(this.textBoxEqQ8);
            m_eqQTextBoxes.Add(this.textBoxEqQ9);
            m_eqQTextBoxes.Add(this.textBoxEqQ10);
            for (int i = 0; i < m_eqQTextBoxes.Count; i++)
            {
                m_eqQTextBoxes[i].Tag = m_eqTrackBars[i];
            }
            // Number Textboxes and their associated tag.
            m_eqFreqTextBoxes = new List<TextBox>();
            m_eqFreqTextBoxes.Add(this.textBoxEqFreq1);
            m_eqFreqTextBoxes.Add(this.textBoxEqFreq2);
            m_eqFreqTextBoxes.Add(this.textBoxEqFreq3);
            m_eqFreqTextBoxes.Add(this.textBoxEqFreq4);
            m_eqFreqTextBoxes.Add(this.textBoxEqFreq5);
            m_eqFreqTextBoxes.Add(this.textBoxEqFreq6);
            m_eqFreqTextBoxes.Add(this.textBoxEqFreq7);
            m_eqFreqTextBoxes.Add(this.textBoxEqFreq8);
            m_eqFreqTextBoxes.Add(this.textBoxEqFreq9);
            m_eqFreqTextBoxes.Add(this.textBoxEqFreq10);
            for (int i = 0; i < m_eqFreqTextBoxes.Count; i++)
            {
                m_eqFreqTextBoxes[i].Tag = m_eqTrackBars[i];
            }

            // Track bar Panels. Needed to get refresh to work with Mono for some reason.
            m_eqPanels = new List<Panel>();
            m_eqPanels.Add(this.panel_eq1);
            m_eqPanels.Add(this.panel_eq2);
            m_eqPanels.Add(this.panel_eq3);
            m_eqPanels.Add(this.panel_eq4);
            m_eqPanels.Add(this.panel_eq5);
            m_eqPanels.Add(this.panel_eq6);
            m_eqPanels.Add(this.panel_eq7);
            m_eqPanels.Add(this.panel_eq8);
            m_eqPanels.Add(this.panel_eq9);
            m_eqPanels.Add(this.panel_eq10);

            // This is the "error" label. Initially hidden, shown on incorrect flash.
            m_eqLabels = new List<Label>();
            m_eqLabels.Add(this.label_eq1);
            m_eqLabels.Add(this.label_eq2);
            m_eqLabels.Add(this.label_eq3);
            m_eqLabels.Add(this.label_eq4);
            m_eqLabels.Add(this.label_eq5);
            m_eqLabels.Add(this.label_eq6);
            m_eqLabels.Add(this.label_eq7);
            m_eqLabels.Add(this.label_eq8);
            m_eqLabels.Add(this.label_eq9);
            m_eqLabels.Add(this.label_eq10);

            // List of band labels for hooking up handling the shelf text.
            m_eqBandLabels = new List<Label>();
            m_eqBandLabels.Add(this.lblBand1);
            m_eqBandLabels.Add(this.lblBand2);
            m_eqBandLabels.Add(this.lblBand3);
            m_eqBandLabels.Add(this.lblBand4);
            m_eqBandLabels.Add(this.lblBand5);
            m_eqBandLabels.Add(this.lblBand6);
            m_eqBandLabels.Add(this.lblBand7);
            m_eqBandLabels.Add(this.lblBand8);
            m_eqBandLabels.Add(this.lblBand9);
            m_eqBandLabels.Add(this.lblBand10);

            m_eqBandEnableCheckboxes = new List<CheckBox>();
            m_eqBandEnableCheckboxes.Add(this.chkBand1);
            m_eqBandEnableCheckboxes.Add(this.chkBand2);
            m_eqBandEnableCheckboxes.Add(this.chkBand3);
            m_eqBandEnableCheckboxes.Add(this.chkBand4);
            m_eqBandEnableCheckboxes.Add(this.chkBand5);
            m_eqBandEnableCheckboxes.Add(this.chkBand6);
            m_eqBandEnableCheckboxes.Add(this.chkBand7);
            m_eqBandEnableCheckboxes.Add(this.chkBand8);
            m_eqBandEnableCheckboxes.Add(this.chkBand9);
            m_eqBandEnableCheckboxes.Add(this.chkBand10);

            // Set the equalization capabilities as reported by the controller.
            m_eqMaxBands = m_controller.EqBandsCount;
            m_eqHasQ = m_controller.EqHasQ;
            m_eqCanDisableBands = m_controller.EqCanDisableBands;
            this.lblBandEnabled.Visible = m_eqCanDisableBands;
            m_eqHasMono = m_controller.EqHasMono;
            m_hasToneControl = m_controller.HasToneControl;
            m_hasFullDspBypass = m_controller.HasFullDspBypass;
            m_hasTestToneGain = m_controller.HasTestToneGain;
            m_eqHasShelves = m_controller.EqHasShelves;

            this.labelQ.Visible = m_eqHasQ;
            m_eqHasBandFreq = m_controller.EqHasBandFreq;
            m_eqBandFreqMin = m_eqHasBandFreq ? m_controller.EqBandFreqMin : 0;
            m_eqBandFreqMax = m_eqHasBandFreq ? m_controller.EqBandFreqMax : 0;
            m_eqBandQMin = m_eqHasQ ? m_controller.EqBandQMin : 0;
            m_eqBandQMax = m_eqHasQ ? m_controller.EqBandQMax : 0;
            m_eqShelfQMin = (m_eqHasQ && m_eqHasShelves) ? m_controller.EqShelfQMin : 0;
            m_eqShelfQMax = (m_eqHasQ && m_eqHasShelves) ? m_controller.EqShelfQMax : 0;

            // Must be read before the loop below, which uses it to set each track bar's range.
            m_eqStepsPerDb = m_controller.EqStepsPerDb;

            // Walks backwards so RemoveAt(i) on every parallel list leaves lower indices
            // untouched; going forwards would shift later controls into removed slots and skip
            // some of them.
            for (int i = 9; i >= 0; i--)
            {
                m_eqQTextBoxes[i].Visible = m_eqHasQ; // Visible if the EQ has a Q

                // Remove unused track bars.
                if (i >= m_eqMaxBands)
                {
                    // Remove track bar
                    m_eqTrackBars[i].Visible = false;
                    m_eqTrackBars.RemoveAt(i);

                    // Remove number box
                    m_eqTextBoxes[i].Visible = false;
                    m_eqTextBoxes.RemoveAt(i);

                    // Remove Panel
                    m_eqPanels[i].Visible = false;
                    m_eqPanels.RemoveAt(i);

                    // Remove error Text
                    m_eqLabels[i].Visible = false;
                    m_eqLabels.RemoveAt(i);

                    //Remove band labels
                    m_eqBandLabels[i].Visible = false;
                    m_eqBandLabels.RemoveAt(i);

                    // Remove q value
                    m_eqQTextBoxes[i].Visible = false;
                    m_eqQTextBoxes.RemoveAt(i);

                    // Remove band freq
                    m_eqFreqTextBoxes[i].Visible = false;
                    m_eqFreqTextBoxes.RemoveAt(i);

                    this.m_eqBandEnableCheckboxes[i].Visible = false;
                    this.m_eqBandEnableCheckboxes.RemoveAt(i);
                }
                else
                {
                    // Set track bar range
                    m_eqTrackBars[i].Maximum = 12 * m_eqStepsPerDb;
                    m_eqTrackBars[i].Minimum = -12 * m_eqStepsPerDb;

                    // Remove band freq textbox if it is not needed
                    m_eqFreqTextBoxes[i].Visible = m_eqHasBandFreq;
                    m_eqLabels[i].Visible = !m_eqHasBandFreq;

                    m_eqBandEnableCheckboxes[i].Visible = this.m_eqCanDisableBands;
                }
            }

            // Handle setting band labels type (1,2,3.. -vs- Low, 1, .., High)
            if (m_eqHasShelves && m_eqBandLabels.Count >= 2)
            {
                m_eqBandLabels[0].Text = "Low";
                m_eqBandLabels[m_eqBandLabels.Count - 1].Text = "High";
                for (int i = 1; i < m_eqBandLabels.Count - 1; i++)
                {
                    m_eqBandLabels[i].Text = i.ToString();
                }
            }
            else
            {
                for (int i = 0; i < m_eqBandLabels.Count; i++)
                {
                    m_eqBandLabels[i].Text = (i + 1).ToString();
                }
            }

            // Set the available equalization options based on the driver properties.
            // Add the base-radio button options.
            this.m_outputModeRadioButtons = new List<RadioButton>();

            // Bypass is always the first output mode; the others are added only when the
            // controller supports them, in this fixed order.
            this.m_outputModeRadioButtons.Add(this.radioButtonBypass);
            if (this.m_hasToneControl)
            {
                this.m_outputModeRadioButtons.Add(this.radioButtonToneControl);
            }
            else
            {
                this.radioButtonToneControl.Visible = false;
                this.groupBoxToneControl.Visible = false;
            }
            if (this.m_controller.HasEQ)
            {
                this.m_outputModeRadioButtons.Add(this.radioButtonEqualizer);
            }
            else
            {
                this.radioButtonEqualizer.Visible = false;
                this.ResetSettingsButton.Visible = false;
            }
            if (this.m_controller.HasTestTone)
            {
                this.m_outputModeRadioButtons.Add(this.radioButtonTestTone);
            }
            else
            {
                this.radioButtonTestTone.Visible = false;
            }
            if (this.m_hasFullDspBypass)
            {
                this.m_outputModeRadioButtons.Add(this.radioButtonDspBypass);
            }
            else
            {
                this.radioButtonDspBypass.Visible = false;
            }

            // Reposition the visibility buttons.
            for (int i = 0; i < this.m_outputModeRadioButtons.Count; i++)
            {
                // Each button after the first is placed 4 pixels right of the previous visible
                // one, so hidden modes leave no gap.
                if (i != 0)
                {
                    RadioButton prev = this.m_outputModeRadioButtons[i - 1];
                    this.m_outputModeRadioButtons[i].Left = prev.Left + prev.Width + 4;
                }
            }

            // With only Bypass available there is no choice to offer, so the whole mode panel is
            // hidden.
            if (this.m_outputModeRadioButtons.Count <= 1)
            {
                this.panelGroupBox.Visible = false;
            }

            checkBoxEqMono.Visible = m_eqHasMono;

            // Visibility is set here after the group box was positioned above using its designer
            // visibility.
            this.groupBoxTestToneGain.Visible = this.m_hasTestToneGain;
            this.labelTestToneGain.Visible = this.m_hasTestToneGain;
            this.buttonSetTestToneGain.Visible = this.m_hasTestToneGain;
            this.testToneGainUpDown.Visible = this.m_hasTestToneGain;

            // Get the initial volume levels.
            m_controller.GetStereoVolumes();
            m_controller.GetHdmiAudioDisabledState();
            m_controller.GetFrontLEDDisabledState();
            m_controller.GetPrioritizeCoaxOverHdmiState();

            if (m_controller.SupportsAdvancedAudio){
                m_controller.GetAudioDelay();
            }

            // -- hardware status --
            if (m_controller.ShowHardwareStatus){
                m_controller.GetHardwareInfo();
            }

            InitialPropertiesDisplay();

            // Uses the selected output index to pick the DSP entry; the output list and
            // eaDspOutputs are read with the same index.
            if (this.m_controller.m_eaDspInfo != null && this.m_controller.m_eaDspInfo.eaDspOutputs.Count > 0)
            {
                if (this.m_controller.m_eaDspInfo.eaDspOutputs[this.OutputComboBox.SelectedIndex].displayIndex > 0)
                {
                    this.comboBoxEqSelection.SelectedIndex = this.m_controller.m_eaDspInfo.eaDspOutputs[this.OutputComboBox.SelectedIndex].eqIndexInternal;
                }
                else
                {
                    this.comboBoxEqSelection.SelectedIndex = 0;
                }
                this.comboBoxCrossOver.SelectedIndex = this.m_controller.m_eaDspInfo.eaDspOutputs[this.OutputComboBox.SelectedIndex].crossOverFreqIndex;
            }

            // Clearing the flag last lets later director changes refresh the controls only after
            // setup is complete.
            m_AllInitialized = true;
            m_updatingFromDirector = false;

            #endregion
        }
        #endregion

        #region Private Functions Called from the Load Handler

        // Hides the output max volume elements in preparations for a possibility that
        // it might be disabled.
        private void showOrHideOutputMaxVolume(bool doShow)
        {
            // The controls show only when the controller has a max volume and the caller asks to
            // show them.
            bool newState = m_hasMaxVolume && doShow;

            this.labelMaxVol.Visible = newState;
            this.upDownMaxVol.Visible = newState;
            this.buttonMaxVolSet.Visible = newState;
        }

        /// <summary>
        /// Enables the given serial crossover checkbox, passing control to the GUI thread
        /// when called from a background thread
        /// </summary>
        /// <param name="whichOneZeroIndexed">zero based index of the serial port</param>
        private void EnableCrossOverCheckBox(int whichOneZeroIndexed)
        {
            // Called from binding callbacks as well as the load handler, so work off the GUI
            // thread is posted back with BeginInvoke.
            if (this.InvokeRequired)
            {
                EnableDisableCheckBoxDelegate fn = new EnableDisableCheckBoxDelegate(EnableCrossOverCheckBox);
                this.BeginInvoke(fn, new object[] { whichOneZeroIndexed });
            }
            else
            {
                // Indices 0 to 3 map to crossover ports 1 to 4; other values change nothing.
                switch (whichOneZeroIndexed)
                {
                    case 0:
                        ck_SerialCrossOver1.Enabled = true;
                        ck_SerialCrossOver1.Text = enabled_serial_cross_over_port_1;
                        break;
                    case 1:
                        ck_SerialCrossOver2.Enabled = true;
                        ck_SerialCrossOver2.Text = enabled_serial_cross_over_port_2;
                        break;
                    case 2:
                        ck_SerialCrossOver3.Enabled = true;
                        ck_SerialCrossOver3.Text = enabled_serial_cross_over_port_3;
                        break;
                    case 3:
                        ck_SerialCrossOver4.Enabled = true;
                        ck_SerialCrossOver4.Text = enabled_serial_cross_over_port_4;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Output controls are enabled if any bound output that is not HDMI exists, or failing
        /// that, any bound audio selection input.
        /// </summary>
        private void DisableAudioOutputControlsCheck()
        {
            // this must be called from the GUI thread to call BeginInvoke
            // if it's not, let the GUI thread sort out the controlling threads
            if ( InvokeRequired == true )
            {
                EnableDisableAudioDelegate d = new EnableDisableAudioDelegate( DisableAudioOutputControlsCheck );
                BeginInvoke( d, new Object[] { } );

                // we're done here
                return;
            }

            // it won't work when we try to create a new binding, so ignore that case
            if ( m_proxy_id == -1 ) return;

            // are the controls disabled?   Find out by seeing if one of
            // the binding items is linked
            bool controlsDisabled = true;

            // check all of our outputs
            foreach( int x in m_controller.AudioOutputBindings )
            {
                Quasario.Client.Binding audioOutputBinding =
                    (Quasario.Client.Binding)C4System.Instance.BindingManager.GetBinding( m_proxy_id, x );

                // if we're bound, we're not disabled
                // however, ignore HDMI connections
                if ( audioOutputBinding != null &&
                    audioOutputBinding.Bound == true )
                {
                    // if it's anything other than an HDMI connection, the controls stay enabled
                    if ( audioOutputBinding.Classes.Contains( "HDMI" ) == false )
                    {
                        controlsDisabled = false;
                        break;
                    }
                }
            }

            // check all our inputs
            if ( controlsDisabled == true )
            {
                ArrayList proxyBindings = C4System.Instance.BindingManager.GetProviderBindingsByClass( m_proxy_id, "AUDIO_SELECTION" );

                foreach( Quasario.Client.Binding audioInputBinding in proxyBindings )
                {
                    // the input binding is somewhat suspect, but ...
                    if ( audioInputBinding != null &&
                        audioInputBinding.Bound == true)
                    {
                        controlsDisabled = false;
                        break;
                    }
                }
            }

            // perform our change based on our findings above
            if ( controlsDisabled == true )
            {
                OutputgroupBox.Text = disabled_output_audio_string;
                OutputgroupBox.Enabled = false;
            }
            else
            {
                OutputgroupBox.Text = enabled_output_audio_string;
                OutputgroupBox.Enabled = true;
            }
        }

        /// <summary>
        /// Input controls are enabled only if at least one stereo, coax or optical consumer binding
        /// is bound; otherwise the group is disabled with an explanatory title.
        /// </summary>
        private void DisableAudioInputControlsCheck()
        {
            bool controlsDisabled = true;

            // this must be called from the GUI thread to call BeginInvoke
            // if it's not, let the GUI thread sort out the controlling threads
            if ( InvokeRequired == true )
            {
                EnableDisableAudioDelegate d = new EnableDisableAudioDelegate( DisableAudioInputControlsCheck );
                BeginInvoke( d, new Object[] { } );

                // we're done here
                return;
            }

            // it won't work when we try to create a new binding, so ignore that case
            if ( m_proxy_id == -1 ) return;

            // are the controls disabled?   Find out by seeing if one of
            // the stereo binding items is linked
            ArrayList array = C4System.Instance.BindingManager.GetConsumerBindingsByClass( m_proxy_id, "STEREO" );
            // All three audio classes are combined into one list so a single scan decides the
            // state.
            array.AddRange(C4System.Instance.BindingManager.GetConsumerBindingsByClass( m_proxy_id, "DIGITAL_COAX" ));
            array.AddRange(C4System.Instance.BindingManager.GetConsumerBindingsByClass( m_proxy_id, "DIGITAL_OPTICAL" ));

            foreach ( Quasario.Client.Binding stereoBinding in array )
            {
                // if we're bound, we're not disabled
                if ( stereoBinding != null && stereoBinding.Bound == true )
                {
                    controlsDisabled = false;
                    break;
                }
            }

            // perform our change based on our findings above
            if ( controlsDisabled == true )
            {
                sourceGroupbox.Text = disabled_input_audio_string;
                sourceGroupbox.Enabled = false;

            }
            else
            {
                sourceGroupbox.Text = enabled_input_audio_string;
                sourceGroupbox.Enabled = true;
            }
        }

        /// <summary>
        /// Unchecking here also clears the controller's null-modem setting, so an unbound port
        /// never keeps crossover on.
        /// </summary>
        private void DisableCrossOverCheckBox(int whichOneZeroIndexed)
        {
            if (this.InvokeRequired)
            {
                EnableDisableCheckBoxDelegate fn = new EnableDisableCheckBoxDelegate(DisableCrossOverCheckBox);
                this.BeginInvoke(fn, new object[] { whichOneZeroIndexed });
            }
            else
            {
                switch (whichOneZeroIndexed)
                {
                    case 0:
                        ck_SerialCrossOver1.Enabled = false;
                        // Remove crossover selected when disabled to prevent boned, null-modem cable
                        ck_SerialCrossOver1.Checked = false;
                        // Writes to the controller only when the setting is actually on.
                        if (m_controller.Serial1CrossOverStatusIsNullModem == true)
                        {
                            m_controller.Serial1CrossOverStatusIsNullModem = false;
                        }
                        // The disabled caption is the port's normal caption followed by the
                        // disabled note.
                        ck_SerialCrossOver1.Text = enabled_serial_cross_over_port_1 + " " + disabled_serial_cross_over_string;
                        break;
                    case 1:
                        ck_SerialCrossOver2.Enabled = false;
                        // Remove crossover selected when disabled to prevent boned, null-modem cable
                        ck_SerialCrossOver2.Checked = false;
                        if (m_controller.Serial2CrossOverStatusIsNullModem == true)
                        {
                            m_controller.Serial2CrossOverStatusIsNullModem = false;
                        }
                        ck_SerialCrossOver2.Text = enabled_serial_cross_over_port_2 + " " + disabled_serial_cross_over_string;
                        break;

                    case 2:
                        ck_SerialCrossOver3.Enabled = false;
                        // Remove crossover selected when disabled to prevent boned, null-modem cable
                        ck_SerialCrossOver3.Checked = false;
                        if (m_controller.Serial3CrossOverStatusIsNullModem == true)
                        {
                            m_controller.Serial3CrossOverStatusIsNullModem = false;
                        }
                        ck_SerialCrossOver3.Text = enabled_serial_cross_over_port_3 + " " + disabled_serial_cross_over_string;
                        break;

                    case 3:
                        ck_SerialCrossOver4.Enabled = false;
                        // Remove crossover selected when disabled to prevent boned, null-modem cable
                        ck_SerialCrossOver4.Checked = false;
                        if (m_controller.Serial4CrossOverStatusIsNullModem == true)
                        {
                            m_controller.Serial4CrossOverStatusIsNullModem = false;
                        }
                        ck_SerialCrossOver4.Text = enabled_serial_cross_over_port_4 + " " + disabled_serial_cross_over_string;
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region Properties Display Updater
        /// <summary>
        /// Fills the video mode and video connection choices once, then runs the regular update to
        /// load current values.
        /// </summary>
        private void InitialPropertiesDisplay()
        {
            // Current Mode for both Video Output(s)
            if (m_controller.DoesNTSC_Pal == true)
            {
                this.m_ntscRadioButton.Checked = m_controller.CurrentVideoMode == VideoModes.SD_NTSC;
                this.m_palRadioButton.Checked = m_controller.CurrentVideoMode == VideoModes.SD_PAL;
            }

            // Have all the video connections be available
            if (m_controller.ShowVideoResolutions == true)
            {
                // Cleared first so calling this again does not duplicate the video port entries.
                this.cb_WhichVideoConnection.Items.Clear();
                foreach (ControllerBase.VideoPortInfo vp in m_controller.VideoPortsList)
                {
                    cb_WhichVideoConnection.Items.Add(vp);
                }
            }

            UpdatePropertiesDisplay();
        }

        /// <summary>
        /// Runs on director updates from any thread; Invoke blocks the caller until the GUI thread
        /// has refreshed the controls.
        /// </summary>
        private void UpdatePropertiesDisplay()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandlerDisplayUpdate(UpdatePropertiesDisplay));
            }
            else
            {
                // Set the flag to update the controls
                m_updatingFromDirector = true;

                // Have we established what resolutions we can support ?
                if (m_controller.ShowVideoResolutions == true &&
                    m_controller.CurrentVideoPort != null)
                {

                    // make the currently selected one show up as such
                    cb_WhichVideoConnection.SelectedItem = m_controller.CurrentVideoPort;

                    // Update list of available choices
                    cb_VideoResolutions.Items.Clear();
                    cb_VideoResolutions.Items.AddRange(m_controller.CurrentVideoPort.ResolutionsList.ToArray());

                    // Set the requested resolution
                    if (cb_VideoResolutions.Items.Count > 0)
                    {
                        // When the port reports a current resolution the target resolution is
                        // selected; otherwise the first entry is chosen.
                        if (m_controller.CurrentVideoPort.CurrentResolution.Length > 0)
                        {
                            cb_VideoResolutions.SelectedItem = m_controller.CurrentVideoPort.TargetResolution;
                        }
                        else
                        {
                            cb_VideoResolutions.SelectedIndex = 0;
                        }
                    }

                    // Change the shown resolution in the status area
                    tb_CurrentResolution.Text = m_controller.CurrentVideoPort.CurrentResolution;
                }

                if (m_controller.ShowFirmwareVersion == true)
                {
                    // set the firmware version in the GUI
                    tb_FirmwareVersion.Text = m_controller.FirmwareVersion;
                    tb_FirmwareVersion.Invalidate();
                }

                // do the optional serial number setting
                tb_SerialNumber.Visible = m_controller.ShowSerialNumber;
                label_serialNumber.Visible = m_controller.ShowSerialNumber;
                if (m_controller.ShowSerialNumber)
                {
                    // A serial number of 0 is shown as " -- ".
                    if (m_controller.SerialNumber != 0)
                    {
                        tb_SerialNumber.Text = m_controller.SerialNumber.ToString();
                    }
                    else
                    {
                        tb_SerialNumber.Text = " -- ";
                    }
                    tb_SerialNumber.Invalidate();
                }

                // do the MAC address setting
                tb_macAddress.Visible = m_controller.ShowMacAddress;
                label_macAddress.Visible = m_controller.ShowMacAddress;
                if (m_controller.ShowMacAddress)
                {
                    // A null or empty MAC address is shown as " -- ".
                    if (!string.IsNullOrEmpty(m_controller.MacAddress))
                    {
                        tb_macAddress.Text = m_controller.MacAddress;
                    }
                    else
                    {
                        tb_macAddress.Text = " -- ";
                    }
                    tb_macAddress.Invalidate();
                }

                textBox_productInfo.Text = m_controller.ProductInfo;

                var settings = audioDelayCombo.SelectedItem as ControllerBase.AudioOutputPortSettings;
                // With no selected output port settings the advanced audio group is hidden,
                // whatever the controller supports.
                if (settings != null) {
                    advancedAudioGroup.Visible = m_controller.SupportsAdvancedAudio;
                    audioDelay.Value = (decimal)settings.AudioDelay;
                } else {
                    advancedAudioGroup.Visible = false;
                }

                checkBoxDisableHdmiAudio.Visible = this.m_controller.ShowDisableHdmiAudioCheckbox;
                checkBoxDisableHdmiAudio.Checked = this.m_controller.HdmiAudioDisabledState;
                this.textBoxHdmiAudioNote.Visible = this.m_controller.ShowDisableHdmiAudioCheckbox;

                checkBoxDisableFrontLED.Visible = this.m_controller.ShowCheckBoxDisableFrontLED;
                checkBoxDisableFrontLED.Checked = this.m_controller.FrontLEDDisabledState;
                
                // check to see if we're showing the controls, or not
                // show the pannel to configure the Amp and the output.
                if (m_controller.ShowEADSPProperties == true)
                {
                    this.UpdateInputSettings();
                    this.UpdateOutputSettings();
                }

                // Cleared again on every path through the GUI thread branch, so user edits after a
                // refresh are handled normally.
                m_updatingFromDirector = false;
            }
        }

        /// <summary>
        /// Status may arrive from a background thread, so the text box is only written on the GUI
        /// thread.
        /// </summary>
        private void m_driver_ZServerStatusChanged( String status )
		{
			if( this.InvokeRequired )
			{
				this.Invoke( new ZServerStatusChangedHandler( m_driver_ZServerStatusChanged ), new object[] { status } );
			}
			else
			{
				this.m_zserverStatusTextBox.Text = status;
			}
		}

        #endregion
	}
}
