/*
 * A WinForms panel that shows a lighting driver's dimming mode and energy figures, and lets the
 * user set the dimming mode. The constructor subscribes to the driver's change events. Load fills
 * in defaults, hides the dimming controls when the driver is not dimmable, and then asks the
 * driver for its properties. Callbacks are re-posted to the UI thread, then either mapped onto the
 * combo box or passed to the EnergyInfo panel. The Set button turns the chosen combo item back
 * into a mode number for the driver.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Timers;
using Quasario.Designer.Controls;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Lighting;

namespace meltavia
{
    public class PropertiesControl : UserControl
    {
        #region Private Members
        /// <summary>
        /// Supplied by the caller; this control subscribes to its events and sends mode changes
        /// through it.
        /// </summary>
        private Driver driver_;
        #endregion

        #region Designer Members
        private System.ComponentModel.IContainer components;
        private Label modeLbl;
        private ComboBox dimmingModesCB;
        private Button buttonDimmingMode;
        private GroupBox groupBoxOptions;
        private TextBox detectedTB;
        private Label detectedLbl;
        private EnergyInfo energyInfo;
        #endregion

        #region Constructor
        public PropertiesControl(Driver driver)
        {
            this.InitializeComponent();

            this.driver_ = driver;
            // Only integerChanged is removed again in Dispose.
            this.driver_.integerChanged += new Driver.IntegerDelegate(integerChanged);
            this.driver_.propertyChanged += new Driver.PropertyDelegate(propertyChanged);
        }
        #endregion

        #region private functions
        /// <summary>
        /// NumericUpDown.Value throws when assigned a value outside Minimum..Maximum, so the value
        /// is clamped first; for example, with Maximum 100, a value of 150 is stored as 100.
        /// </summary>
        private void ensureUpDownRange(NumericUpDown component, int value)
        {
            if (value > component.Maximum)
            {
                value = (int)component.Maximum;

            }
            else if (value < component.Minimum)
            {
                value = (int)component.Minimum;
            }
            component.Value = value;
        }
        #endregion

        #region dinrail driver callbacks
        /// <summary>
        /// Driver events may fire off the UI thread, so the call is re-queued with BeginInvoke, and
        /// the same method runs again on the control's thread.
        /// </summary>
        private void integerChanged(DinRailProperties name, int value)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Driver.IntegerDelegate(integerChanged), new object[] { name, value });
                return;
            }

            switch (name)
            {
                case DinRailProperties.DIMMING_MODE:
                    // Combo items are 0 Auto-Detect, 1 Forward, 2 Reverse, while the forced modes
                    // are 3 and 4, so subtracting 2 maps FORCE_FORWARD_PHASE 3 to index 1 and
                    // FORCE_REVERSE_PHASE 4 to index 2.
                    if (value > (int)DimmingModes.AUTO_DETECT_RV)
                    {
                        value = value - 2;
                    }
                    else
                    {
                        // Values 0 to 2 are auto-detect states: the detected phase is shown in the
                        // read-only box, and the combo is set to Auto-Detect.
                        detectedLbl.Visible = true;
                        detectedTB.Visible = true;
                        if (value == (int)DimmingModes.AUTO_DETECT)
                        {
                            detectedTB.Text = "Unknown";
                        }
                        else if (value == (int)DimmingModes.AUTO_DETECT_FW)
                        {
                            detectedTB.Text = "Forward Phase";

                        }
                        else
                        {
                            detectedTB.Text = "Reverse Phase";
                        }
                        value = (int)DimmingModes.AUTO_DETECT;
                    }

                    dimmingModesCB.SelectedIndex = value;
                    break;

                case DinRailProperties.SET_LOAD_TYPE:
                    // The value is used directly as the combo index, so it must be within the item
                    // count.
                    dimmingModesCB.SelectedIndex = value;
                    break;

                // Each energy figure is forwarded unchanged to the matching EnergyInfo field.
                case DinRailProperties.MINUTES_ON:
                    energyInfo.setEnergyValue(EnergyData.MINUTES_ON, value);
                    break;

                case DinRailProperties.MINUTES_ON_TODAY:
                    energyInfo.setEnergyValue(EnergyData.MINUTES_ON_TODAY, value);
                    break;

                case DinRailProperties.MINUTES_OFF:
                    energyInfo.setEnergyValue(EnergyData.MINUTES_OFF, value);
                    break;

                case DinRailProperties.CURRENT_POWER:
                    energyInfo.setEnergyValue(EnergyData.CURRENT_POWER, value);
                    break;

                case DinRailProperties.ENERGY_USED:
                    energyInfo.setEnergyValue(EnergyData.ENERGY_USED, value);
                    break;

                case DinRailProperties.ENERGY_USED_TODAY:
                    energyInfo.setEnergyValue(EnergyData.ENERGY_USED_TODAY, value);
                    break;
            }

        }

        private void propertyChanged(DinRailProperties name, object value)
        {
            // Marshals to the UI thread the same way as integerChanged; the value is not used
            // after that.
            if (InvokeRequired)
            {
                BeginInvoke(new Driver.PropertyDelegate(propertyChanged), new object[] { name, value });
                return;
            }
        }
        #endregion

        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            // Auto-Detect is the default until the driver reports its real mode through
            // integerChanged.
            dimmingModesCB.SelectedIndex = (int)DimmingModes.AUTO_DETECT;

            if (driver_.Dimmable == false)
            {
                disableNonDimmableComponents();

                System.Drawing.Size size = groupBoxOptions.Size;
                // Hiding the dimming row leaves empty space, so the group box shrinks by 20 pixels
                // (129 to 109 at the designer size), and the docked EnergyInfo below moves up.
                size.Height = size.Height - 20;
                groupBoxOptions.Size = size;
            }

            this.driver_.GetProperties();
        }

        private void disableNonDimmableComponents()
        {
            dimmingModesCB.Enabled = false;
            // An index of -1 clears the selection, so no mode is shown for a non-dimmable driver.
            dimmingModesCB.SelectedIndex = -1;
            dimmingModesCB.Visible = false;
            buttonDimmingMode.Visible = false;
            
            modeLbl.Visible = false;
        }

        private void buttonDimmingMode_Click(object sender, EventArgs e)
        {
            // The choice is made by comparing text, so these strings must match the combo items
            // exactly.
            string mode = dimmingModesCB.SelectedItem.ToString();
            if (mode == "Auto-Detect")
            {
                // 0.0 is the numeric value of DimmingModes.AUTO_DETECT.
                this.driver_.SendNumberToDriver(DinRailProperties.DIMMING_MODE, "MODE", 0.0M);
            }
            else   // Forced
            {
                // A forced mode has no detected phase, so the detected row is hidden.
                detectedTB.Visible = false;
                detectedLbl.Visible = false;
                if (mode == "Forward Phase")
                {
                    this.driver_.SendNumberToDriver(DinRailProperties.DIMMING_MODE, "MODE", (decimal)DimmingModes.FORCE_FORWARD_PHASE);

                }
                else if (mode == "Reverse Phase")
                {
                    this.driver_.SendNumberToDriver(DinRailProperties.DIMMING_MODE, "MODE", (decimal)DimmingModes.FORCE_REVERSE_PHASE);
                }
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Removing the handler stops the driver from calling into this control after it is
            // disposed; delegate removal matches on target and method.
            this.driver_.integerChanged -= new Driver.IntegerDelegate(this.integerChanged);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            modeLbl = new Label();
            dimmingModesCB = new ComboBox();
            buttonDimmingMode = new Button();
            groupBoxOptions = new GroupBox();
            detectedTB = new TextBox();
            detectedLbl = new Label();
            energyInfo = new EnergyInfo();
            groupBoxOptions.SuspendLayout();
            SuspendLayout();
            // 
            // modeLbl
            // 
            modeLbl.FlatStyle = FlatStyle.System;
            modeLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            modeLbl.Location = new System.Drawing.Point(15, 23);
            modeLbl.Name = "modeLbl";
            modeLbl.Size = new System.Drawing.Size(106, 13);
            modeLbl.TabIndex = 55;
            modeLbl.Text = "Dimming Mode:";
            modeLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dimmingModesCB
            // 
            dimmingModesCB.DropDownStyle = ComboBoxStyle.DropDownList;
            dimmingModesCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dimmingModesCB.FormattingEnabled = true;
            dimmingModesCB.Items.AddRange(new object[] {
            "Auto-Detect",
            "Forward Phase",
            "Reverse Phase"});
            dimmingModesCB.Location = new System.Drawing.Point(127, 19);
            dimmingModesCB.Name = "dimmingModesCB";
            dimmingModesCB.Size = new System.Drawing.Size(110, 21);
            dimmingModesCB.TabIndex = 3;
            // 
            // buttonDimmingMode
            // 
            buttonDimmingMode.FlatStyle = FlatStyle.System;
            buttonDimmingMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            buttonDimmingMode.Location = new System.Drawing.Point(243, 18);
            buttonDimmingMode.Name = "buttonDimmingMode";
            buttonDimmingMode.Size = new System.Drawing.Size(40, 23);
            buttonDimmingMode.TabIndex = 4;
            buttonDimmingMode.Text = "Set";
            buttonDimmingMode.Click += new System.EventHandler(this.buttonDimmingMode_Click);
            // 
            // groupBoxOptions
            // 
            groupBoxOptions.Controls.Add(detectedTB);
            groupBoxOptions.Controls.Add(detectedLbl);
            groupBoxOptions.Controls.Add(dimmingModesCB);
            groupBoxOptions.Controls.Add(buttonDimmingMode);
            groupBoxOptions.Controls.Add(modeLbl);
            groupBoxOptions.Dock = DockStyle.Top;
            groupBoxOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            groupBoxOptions.Location = new System.Drawing.Point(0, 0);
            groupBoxOptions.Name = "groupBoxOptions";
            groupBoxOptions.Size = new System.Drawing.Size(534, 129);
            groupBoxOptions.TabIndex = 56;
            groupBoxOptions.TabStop = false;
            groupBoxOptions.Text = "Options";
            // 
            // detectedTB
            // 
            detectedTB.Location = new System.Drawing.Point(127, 47);
            detectedTB.Name = "detectedTB";
            detectedTB.ReadOnly = true;
            detectedTB.Size = new System.Drawing.Size(110, 20);
            detectedTB.TabIndex = 59;
            detectedTB.Visible = false;
            // 
            // detectedLbl
            // 
            detectedLbl.Location = new System.Drawing.Point(50, 50);
            detectedLbl.Name = "detectedLbl";
            detectedLbl.Size = new System.Drawing.Size(71, 14);
            detectedLbl.TabIndex = 58;
            detectedLbl.Text = "Detected:";
            detectedLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            detectedLbl.Visible = false;
            // 
            // energyInfo
            // 
            energyInfo.Dock = DockStyle.Top;
            energyInfo.Location = new System.Drawing.Point(0, 129);
            energyInfo.Name = "energyInfo";
            energyInfo.Size = new System.Drawing.Size(534, 108);
            energyInfo.TabIndex = 57;
            // 
            // PropertiesControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            AutoScrollMinSize = new System.Drawing.Size(521, 202);
            Controls.Add(energyInfo);
            Controls.Add(groupBoxOptions);
            Name = "PropertiesControl";
            Size = new System.Drawing.Size(534, 258);
            Load += new System.EventHandler(this.PropertiesControl_Load);
            groupBoxOptions.ResumeLayout(false);
            groupBoxOptions.PerformLayout();
            ResumeLayout(false);

        }
        #endregion

    }
}
