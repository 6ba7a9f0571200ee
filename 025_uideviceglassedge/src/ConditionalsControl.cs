/*
 * Offers two radio buttons for testing whether the device's proximity sensor is enabled or
 * disabled. The Load handler creates a conditional-info object for each, with ids 0 and 1, and
 * registers them in the inherited m_AllConditionsInfo table under the Conditional names, which
 * equal the buttons' Tag strings. It defaults the current conditional to the enabled test and
 * shows the buttons only when the driver reports a proximity sensor.
 */
using System;
using System.ComponentModel;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;


namespace uidevice_glassedge
{
    public class ConditionalsControl : BaseConditionalsControl
    {
        #region Private data members

        private Container components;
        private System.Windows.Forms.RadioButton rb_ProximitySensorEnbled;
        private System.Windows.Forms.RadioButton rb_ProximitySensorDisabled;
        private readonly Driver m_driver;

        private StandardConditionalInfo m_ProximitySensorIsEnabled;
        private StandardConditionalInfo m_ProximitySensorIsDisabled;
        #endregion
        #region Constructor
        /// <summary>
        /// Storing the driver after InitializeComponent is early enough, since only the Load
        /// handler reads it.
        /// </summary>
        public ConditionalsControl(Driver driver, CodeItemType type) : base(type)
		{
			InitializeComponent();
            m_driver = driver;
        }
        #endregion Constructor
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
		}

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rb_ProximitySensorEnbled = new System.Windows.Forms.RadioButton();
            this.rb_ProximitySensorDisabled = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rb_ProximitySensorEnbled
            // 
            this.rb_ProximitySensorEnbled.AutoSize = true;
            this.rb_ProximitySensorEnbled.Location = new System.Drawing.Point(3, 3);
            this.rb_ProximitySensorEnbled.Name = "rb_ProximitySensorEnbled";
            this.rb_ProximitySensorEnbled.Size = new System.Drawing.Size(190, 21);
            this.rb_ProximitySensorEnbled.TabIndex = 0;
            this.rb_ProximitySensorEnbled.TabStop = true;
            this.rb_ProximitySensorEnbled.Tag = "PROXIMITY_SENSOR_IS_ENABLED";
            this.rb_ProximitySensorEnbled.Text = "Proximity Sensor Enabled";
            this.rb_ProximitySensorEnbled.UseVisualStyleBackColor = true;
            this.rb_ProximitySensorEnbled.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // rb_ProximitySensorDisabled
            // 
            this.rb_ProximitySensorDisabled.AutoSize = true;
            this.rb_ProximitySensorDisabled.Location = new System.Drawing.Point(3, 30);
            this.rb_ProximitySensorDisabled.Name = "rb_ProximitySensorDisabled";
            this.rb_ProximitySensorDisabled.Size = new System.Drawing.Size(193, 21);
            this.rb_ProximitySensorDisabled.TabIndex = 1;
            this.rb_ProximitySensorDisabled.TabStop = true;
            this.rb_ProximitySensorDisabled.Tag = "PROXIMITY_SENSOR_IS_DISABLED";
            this.rb_ProximitySensorDisabled.Text = "Proximity Sensor Disabled";
            this.rb_ProximitySensorDisabled.UseVisualStyleBackColor = true;
            this.rb_ProximitySensorDisabled.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // ConditionalsControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.rb_ProximitySensorDisabled);
            this.Controls.Add(this.rb_ProximitySensorEnbled);
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size(358, 131);
            this.Load += new System.EventHandler(this.ConditionalsControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region event handlers
        private void ConditionalsControl_Load(object sender, EventArgs e)
        {
            
            m_ProximitySensorIsEnabled = new StandardConditionalInfo(0, Conditional.PROXIMITY_SENSOR_IS_ENABLED.ToString(), "Proximity Sensor is enabled on NAME", rb_ProximitySensorEnbled);
            m_ProximitySensorIsDisabled = new StandardConditionalInfo(1, Conditional.PROXIMITY_SENSOR_IS_DISABLED.ToString(), "Proximity Sensor is disabled on NAME", rb_ProximitySensorDisabled);

            m_AllConditionsInfo[Conditional.PROXIMITY_SENSOR_IS_ENABLED.ToString()] = m_ProximitySensorIsEnabled;
            m_AllConditionsInfo[Conditional.PROXIMITY_SENSOR_IS_DISABLED.ToString()] = m_ProximitySensorIsDisabled;           
            CurConditional = m_ProximitySensorIsEnabled;

            rb_ProximitySensorEnbled.Visible  = m_driver.HasProximitySensor;
            rb_ProximitySensorDisabled.Visible = m_driver.HasProximitySensor;

            // Set once the table and CurConditional exist, and before
            // UpdateConditionalsControlItem is called.
            m_InitializationComplete = true;

            UpdateConditionalsControlItem();
         }
        #endregion
        /// <summary>
        /// Click handler for both radio buttons; it only forwards to the base class.
        /// </summary>
        protected override void RenewDisplay(Object sender, EventArgs e)
        {
            base.RenewDisplay(sender, e);
        }
    }
}
