/*
 * Events-tab pane offering two battery choices, Low and Critical, as radio buttons. The driver
 * constructor tags each button so that the shared CheckedChanged handler can tell them apart. The
 * Load handler then hides both buttons and their label. FireEventItemChanged passes a
 * DriverEvent's ID and raw description to EventItemChanged subscribers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace mimelor
{
    /// <summary>
    /// Control pane shown in the Events tab.
    /// </summary>
    public class EventsControl : System.Windows.Forms.UserControl,IEventControl
    {
        /// <summary>
        /// Null when the pane is built by the parameterless designer constructor.
        /// </summary>
        private readonly Driver m_driver;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private const string LowButtonTag = "Low";
        private const string CriticalButtonTag = "Critical";
        private System.Windows.Forms.RadioButton radioBatteryLow;
        private System.Windows.Forms.RadioButton radioBatteryCritical;
        private System.Windows.Forms.Label label1;

        public EventsControl()
        {
            m_driver = null;
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
		
        /// <summary>
        /// Chains to the parameterless constructor, so the buttons already exist when their tags
        /// are assigned.
        /// </summary>
        public EventsControl(Driver driver)
            : this()
        {
            m_driver = driver;
            radioBatteryLow.Tag = LowButtonTag;
            radioBatteryCritical.Tag = CriticalButtonTag;
        }
		
        public event EventItemChangedEventHandler EventItemChanged;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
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
            this.radioBatteryLow = new System.Windows.Forms.RadioButton();
            this.radioBatteryCritical = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // radioBatteryLow
            // 
            this.radioBatteryLow.Checked = true;
            this.radioBatteryLow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioBatteryLow.Location = new System.Drawing.Point(32, 32);
            this.radioBatteryLow.Name = "radioBatteryLow";
            this.radioBatteryLow.Size = new System.Drawing.Size(112, 24);
            this.radioBatteryLow.TabIndex = 0;
            this.radioBatteryLow.TabStop = true;
            this.radioBatteryLow.Text = "Battery is Low";
            this.radioBatteryLow.CheckedChanged += new System.EventHandler(this.pressReleaseButton_click);
            // 
            // radioBatteryCritical
            // 
            this.radioBatteryCritical.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioBatteryCritical.Location = new System.Drawing.Point(32, 56);
            this.radioBatteryCritical.Name = "radioBatteryCritical";
            this.radioBatteryCritical.Size = new System.Drawing.Size(120, 24);
            this.radioBatteryCritical.TabIndex = 1;
            this.radioBatteryCritical.Text = "Battery is Critical";
            this.radioBatteryCritical.CheckedChanged += new System.EventHandler(this.pressReleaseButton_click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label1.Location = new System.Drawing.Point(16, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 48;
            this.label1.Text = "Battery";
            // 
            // EventsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radioBatteryCritical);
            this.Controls.Add(this.radioBatteryLow);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(208, 192);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Forwards the event's ID and raw description only when a subscriber exists.
        /// </summary>
        private void FireEventItemChanged( DriverEvent Event, int button )
        {
            if ( EventItemChanged != null )
            {
                EventItemChanged( Event.ID, Event.RawDescription );
            }
        }
		
        /// <summary>
        /// CheckedChanged fires both for the button being cleared and for the one being selected.
        /// Testing the tag and the Checked state together picks out the newly selected button.
        /// </summary>
        private void pressReleaseButton_click(object sender, System.EventArgs e)
        {
            bool pressButtonFired = true;
            if (sender is System.Windows.Forms.RadioButton)
            {
                RadioButton self = sender as RadioButton;
                pressButtonFired = ((string)self.Tag == LowButtonTag && radioBatteryLow.Checked) || ((string)self.Tag == CriticalButtonTag && radioBatteryCritical.Checked);
            }
        }

        /// <summary>
        /// Hides all three controls when the pane loads, overriding their designer visibility.
        /// </summary>
        private void EventsControl_Load(object sender, System.EventArgs e)
        {
            radioBatteryLow.Visible = false;
            radioBatteryCritical.Visible = false;
            label1.Visible = false;
        }
    }
}
