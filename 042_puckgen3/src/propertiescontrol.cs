/*
 * Shows and edits one Driver's state in a Windows Forms panel. The constructor subscribes to the
 * driver's four events and Dispose removes them again. On Load, GetProperties makes those events
 * fire synchronously, which fills the fault, energy, network and dimming fields. Handlers called
 * off the UI thread re-post themselves with BeginInvoke. User actions go back through the driver:
 * the reset button, the dimming Set button and the ignore-online checkbox.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver.Lighting;
using Quasario.Common.Driver;

namespace puck_gen3
{
    public partial class PropertiesControl : UserControl
    {
        /// <summary>
        /// The driver is supplied by the caller; this control only unsubscribes from it and never
        /// disposes it.
        /// </summary>
        Driver m_driver;

        public PropertiesControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;

            // Subscribing here, before Load, means the events raised by GetProperties in Load
            // reach this control.
            m_driver.faultChanged += new FaultDelegate(faultChanged);
            m_driver.energyDataChanged += new EnergyDelegate(energyDataChanged);
            m_driver.networkDataChanged += new NetworkDelegate(networkSettings);
            m_driver.dimmingModeChanged += new DimmingModeDelegate(dimmingModeChanged);

        }

        /// <summary>
        /// The XML string returned by GetProperties is discarded; only its events are used. For
        /// dimmers the mode is pushed in by hand, because dimmingModeChanged fires only on a
        /// change, so a mode already known before this control existed would otherwise not show.
        /// </summary>
        private void PropertiesControl_Load(object sender, EventArgs e)
        {
           m_driver.GetProperties(); // We'll get events single stepped
           if (m_driver.Dimmable == false)
           {
               this.dimmingModeGB.Hide(); // only for dimmers
           }
           else
           {
               dimmingModeChanged(m_driver.DimmingMode);
           }
           
           // If this changes Checked, CheckedChanged writes the same value back, and the setter
           // sends nothing because it is unchanged.
           ignoreCB.Checked = m_driver.IgnoreOnline;

        }

        void networkSettings(NetworkData prop, string value)
        {
            // BeginInvoke queues the call on the UI thread and returns, so the text box updates
            // later.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new NetworkDelegate(networkSettings), new object[] { prop, value });
                return;
            }

            // AUX_FIRMWARE_VERSION has no case here and changes nothing.
            switch (prop)
            {
                case NetworkData.FIRMWARE_VERSION:
                    VersionTextBox.Text = value;
                    break;

                case NetworkData.MAX_ADDRESS:
                    MACTextBox.Text = value;
                    break;
            }
        }

        /// <summary>
        /// DETECT modes and AUTO_DETECT show the detected text and select index 0 (Auto-Detect);
        /// FORCE modes hide it and select 1 or 2. The indices follow the designer's item order. For
        /// example DETECT_REVERSE shows "Reverse Phase" with Auto-Detect selected. A value outside
        /// the enum leaves the text and the selection as they were and hides the detected box.
        /// </summary>
        void dimmingModeChanged(DimmingModes mode)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DimmingModeDelegate(dimmingModeChanged), new object[] { mode });
                return;
            }

            switch (mode)
            {
                case DimmingModes.AUTO_DETECT:
                    detectedTB.Text = "Unknown";
                   break;

                case DimmingModes.DETECT_FORWARD:
                case DimmingModes.FORCE_FORWARD_PHASE:
                    detectedTB.Text = "Forward Phase";
                    break;

                case DimmingModes.DETECT_REVERSE:
                case DimmingModes.FORCE_REVERSE_PHASE:
                    detectedTB.Text = "Reverse Phase";
                    break;
            }

            if (mode == DimmingModes.AUTO_DETECT ||
                mode == DimmingModes.DETECT_FORWARD ||
                mode == DimmingModes.DETECT_REVERSE)
            {
                this.detectedTB.Show();
                this.detectedLbl.Show();
                this.dimmingModesCB.SelectedIndex = 0;
                
            }
            else
            {
                this.detectedTB.Hide();
                this.detectedLbl.Hide();
                if (mode == DimmingModes.FORCE_FORWARD_PHASE)
                {
                    this.dimmingModesCB.SelectedIndex = 1;
                    
                }
                else if (mode == DimmingModes.FORCE_REVERSE_PHASE)
                {
                    this.dimmingModesCB.SelectedIndex = 2;
                }
            }
        }

        void energyDataChanged(Quasario.Common.Driver.Lighting.EnergyData data, int value)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EnergyDelegate(energyDataChanged), new object[] { data, value });
                return;
            }

            // Each counter is handed to the energy display one value at a time, on the UI thread.
            energyInfo.setEnergyValue(data, value);
        }

        /// <summary>
        /// A single message is chosen by priority: OverTemperature, then OverWattage, then
        /// ShortCircuit, then MosfetFailure. For example 5 (ShortCircuit plus OverTemperature)
        /// shows "Over Temperature". Only bits outside these four show "Error".
        /// </summary>
        public void faultChanged(FaultConditions faults)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new FaultDelegate(faultChanged), new object[] { faults });
                return;
            }

            if (faults == FaultConditions.OK)
            {
                resetBtn.Enabled = false;
                faultStatusTxt.Text = "- - - OK - - -";
                faultStatusTxt.BackColor = Color.Lime;
            }
            else  // Any fault
            {
                resetBtn.Enabled = true;
                faultStatusTxt.BackColor = Color.Red;
                if ((faults & FaultConditions.OverTemperature) == FaultConditions.OverTemperature)
                {
                    faultStatusTxt.Text = "Over Temperature";
                }
                else if ((faults & FaultConditions.OverWattage) == FaultConditions.OverWattage)
                {
                    faultStatusTxt.Text = "Over Wattage";
                }
                else if ((faults & FaultConditions.ShortCircuit) == FaultConditions.ShortCircuit)
                {
                    faultStatusTxt.Text = "Short Circuit";
                }
                else if ((faults & FaultConditions.MosfetFailure) == FaultConditions.MosfetFailure)
                {
                    faultStatusTxt.Text = "Short Circuit";
                }
                else
                {
                    faultStatusTxt.Text = "Error";
                }
            }
        }

        private void resetBtn_Click(object sender, EventArgs e)
        {
            // The display stays red until the device reports FAULT_DETECTED again.
            m_driver.SendResetToDriver();
        }

        /// <summary>
        /// The selected item's text is matched against literal strings, so these must equal the
        /// designer's item strings exactly. With nothing selected, nothing is sent.
        /// </summary>
        private void dimModeSet_Click(object sender, EventArgs e)
        {
            if (dimmingModesCB.SelectedIndex < 0 )
            return;

            string dimMode = dimmingModesCB.SelectedItem.ToString();
            if (dimMode == "Auto-Detect")
            {
                m_driver.DimmingMode = DimmingModes.AUTO_DETECT;
            }
            else if (dimMode == "Forward Phase")
            {
                m_driver.DimmingMode = DimmingModes.FORCE_FORWARD_PHASE;
            }
            else if (dimMode == "Reverse Phase")
            {
                 m_driver.DimmingMode = DimmingModes.FORCE_REVERSE_PHASE;
            }
        }

        private void ignoreCB_CheckedChanged(object sender, EventArgs e)
        {
            // This runs on every toggle; the setter sends a command only when the value differs
            // from its own field.
            m_driver.IgnoreOnline = ignoreCB.Checked;
        }

        /// <summary>
        /// New delegate instances still remove the originals, because delegate equality compares
        /// target and method. This runs whether disposing is true or false, so the driver stops
        /// calling into this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            m_driver.faultChanged -= new FaultDelegate(faultChanged);
            m_driver.energyDataChanged -= new EnergyDelegate(energyDataChanged);
            m_driver.networkDataChanged -= new NetworkDelegate(networkSettings);
            m_driver.dimmingModeChanged -= new DimmingModeDelegate(dimmingModeChanged);

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Done last as it clean-up itself
            base.Dispose(disposing);
        }
    }
}
