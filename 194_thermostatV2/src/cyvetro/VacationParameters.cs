/*
 * Dialog for editing the driver's vacation heat and cool setpoints. On load it copies the units,
 * ranges and current values from the driver, hiding the heat or cool row when the driver cannot
 * heat or cool. OK writes the rounded values back to the driver and closes with DialogResult.OK,
 * while Cancel closes without writing. The two ValueChanged handlers keep cool at least 3 above
 * heat in F and 2 otherwise, pushing the other box and clamping it to its range.
 */
using System;
using System.Windows.Forms;
using Quasario.Client.Settings;

namespace thermostatV2.cyvetro {
    public partial class VacationParameters : SizeManagedForm {

        private Driver m_driver;

        public VacationParameters(Driver driver) {
            m_driver = driver;
            InitializeComponent();
        }

        /// <summary>
        /// The getter reads only the heat label, which stays correct because the setter writes both
        /// labels.
        /// </summary>
        private string UnitsAbbreviation {
            get {
                return lb_HeatUnits.Text;
            }
            set {
                lb_HeatUnits.Text = value;
                lb_CoolUnits.Text = value;
            }
        }

        private void VacationParameters_Load(object sender, EventArgs e) {
            // Set before the values because setting Value raises ValueChanged, whose handlers read
            // UnitsAbbreviation to choose the gap.
            this.UnitsAbbreviation = m_driver.MasterScale.UnitsAbbreviation;

            if (m_driver.CanHeat) {
                // Range is set before Value because NumericUpDown throws
                // ArgumentOutOfRangeException for a Value outside Minimum..Maximum.
                ud_HeatValue.Maximum = (decimal)m_driver.VacationHeatPoint.MaxValue;
                ud_HeatValue.Minimum = (decimal)m_driver.VacationHeatPoint.MinValue;
                ud_HeatValue.Value = (decimal)m_driver.VacationHeatPoint.CurValue;
            } else {
                lb_VacHeatSetpoint.Visible = false;
                ud_HeatValue.Visible = false;
                lb_HeatUnits.Visible = false;
            }

            if (m_driver.CanCool) {
                ud_CoolValue.Maximum = (decimal)m_driver.VacationCoolPoint.MaxValue;
                ud_CoolValue.Minimum = (decimal)m_driver.VacationCoolPoint.MinValue;
                ud_CoolValue.Value = (decimal)m_driver.VacationCoolPoint.CurValue;
            } else {
                lb_VacCoolSetpoint.Visible = false;
                ud_CoolValue.Visible = false;
                lb_CoolUnits.Visible = false;
            }
        }

        private void bu_Cancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void bu_OK_Click(object sender, EventArgs e) {
            if (m_driver.CanHeat) {
                // Math.Round on a decimal rounds halves to even, so 70.5 becomes 70 and 71.5
                // becomes 72.
                m_driver.VacationHeatSetpoint = (int)Math.Round((decimal)ud_HeatValue.Value);
            }

            if (m_driver.CanCool) {
                m_driver.VacationCoolSetpoint = (int)Math.Round((decimal)ud_CoolValue.Value);
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ud_HeatValue_ValueChanged(object sender, EventArgs e) {
            // In F, heat 70 gives MinimalCool 73; a cool of 72 is raised to 73, or to a lower cool
            // Maximum such as 72, and then heat is pulled back to 69 unless that is below heat
            // Minimum.
            int RangeViolation = (string.Equals(this.UnitsAbbreviation, "F")) ? 3 : 2;
            decimal MinimalCool = ud_HeatValue.Value + RangeViolation;

            if (ud_CoolValue.Value < MinimalCool) {
                // Setting this Value raises ud_CoolValue_ValueChanged, which runs its own check
                // before this method continues.
                ud_CoolValue.Value = (MinimalCool <= ud_CoolValue.Maximum) ? MinimalCool : ud_CoolValue.Maximum;

                decimal MaximalHeat = ud_CoolValue.Value - RangeViolation;
                if (ud_HeatValue.Value > MaximalHeat) {
                    ud_HeatValue.Value = (MaximalHeat >= ud_HeatValue.Minimum) ? MaximalHeat : ud_HeatValue.Minimum;
                }
            } else {
                //No adjustment needed.
            }
        }

        private void ud_CoolValue_ValueChanged(object sender, EventArgs e) {
            int RangeViolation = (string.Equals(this.UnitsAbbreviation, "F")) ? 3 : 2;
            // In C, cool lowered to 22 gives MaximalHeat 20; a heat of 21 drops to 20, or to a
            // higher heat Minimum, and cool is then raised if the gap is still short.
            decimal MaximalHeat = ud_CoolValue.Value - RangeViolation;

            if (ud_HeatValue.Value > MaximalHeat) {
                ud_HeatValue.Value = (MaximalHeat >= ud_HeatValue.Minimum) ? MaximalHeat : ud_HeatValue.Minimum;

                decimal MinimalCool = ud_HeatValue.Value + RangeViolation;
                if (ud_CoolValue.Value < MinimalCool) {
                    ud_CoolValue.Value = (MinimalCool <= ud_CoolValue.Maximum) ? MinimalCool : ud_CoolValue.Maximum;
                }
            } else {
                //No adjustment needed.
            }
        }
    }
} //namespace
