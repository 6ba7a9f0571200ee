/*
 * Lets the user pick one driver event from a column of radio buttons. Each button's Tag names an
 * Event member. A click parses that Tag, stores the event, and reports its ID and description
 * through EventItemChanged. On load, the driver's configuration is queried if needed, buttons for
 * features the driver lacks are hidden, and the open event of blinds, or else of louvers, is
 * preselected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario;
using Quasario.Common.Driver;

namespace blindV2
{
    public class EventsControl : System.Windows.Forms.UserControl, Quasario.Designer.Interfaces.IEventControl
    {
    
        private System.Windows.Forms.RadioButton radioCloses;
        private System.Windows.Forms.RadioButton radioOpens;
        private System.Windows.Forms.RadioButton radioStops;
        private System.Windows.Forms.RadioButton radioButtonLevelChanges;
        private System.Windows.Forms.RadioButton radioButtonPresetChanges;
        private System.Windows.Forms.RadioButton radioButtonLouverPreset;
        private System.Windows.Forms.RadioButton radioButtonLouverLevel;
        private System.Windows.Forms.RadioButton radioButtonLouverStop;
        private System.Windows.Forms.RadioButton radioButtonLouverCloses;
        private System.Windows.Forms.RadioButton radioButtonLouverOpens;
    
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The driver's Events catalog is indexed by the Event value, and its capabilities decide
        /// which buttons show.
        /// </summary>
        private readonly Driver m_driver;
        private Event m_CurrentEvent;

        public event Quasario.Designer.Interfaces.EventItemChangedEventHandler EventItemChanged;
    
        public EventsControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
        }
        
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

        /// <summary>
        /// Each Tag must be spelled exactly as an Event member, because radioEvent_Click parses it
        /// with Enum.Parse; a misspelling throws ArgumentException on click.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioStops = new System.Windows.Forms.RadioButton();
            this.radioCloses = new System.Windows.Forms.RadioButton();
            this.radioOpens = new System.Windows.Forms.RadioButton();
            this.radioButtonLevelChanges = new System.Windows.Forms.RadioButton();
            this.radioButtonPresetChanges = new System.Windows.Forms.RadioButton();
            this.radioButtonLouverPreset = new System.Windows.Forms.RadioButton();
            this.radioButtonLouverLevel = new System.Windows.Forms.RadioButton();
            this.radioButtonLouverStop = new System.Windows.Forms.RadioButton();
            this.radioButtonLouverCloses = new System.Windows.Forms.RadioButton();
            this.radioButtonLouverOpens = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();

            // radioStops
            this.radioStops.Location = new System.Drawing.Point(16, 54);
            this.radioStops.Name = "radioStops";
            this.radioStops.Size = new System.Drawing.Size(136, 17);
            this.radioStops.TabIndex = 108;
            this.radioStops.TabStop = true;
            this.radioStops.Tag = "BLINDS_STOP";
            this.radioStops.Text = "Blinds Stop";
            this.radioStops.Click += new System.EventHandler(this.radioEvent_Click);

            // radioCloses
            this.radioCloses.Location = new System.Drawing.Point(16, 31);
            this.radioCloses.Name = "radioCloses";
            this.radioCloses.Size = new System.Drawing.Size(136, 17);
            this.radioCloses.TabIndex = 107;
            this.radioCloses.TabStop = true;
            this.radioCloses.Tag = "BLINDS_CLOSE";
            this.radioCloses.Text = "Blinds Close";
            this.radioCloses.Click += new System.EventHandler(this.radioEvent_Click);

            // radioOpens
            this.radioOpens.Location = new System.Drawing.Point(16, 8);
            this.radioOpens.Name = "radioOpens";
            this.radioOpens.Size = new System.Drawing.Size(136, 17);
            this.radioOpens.TabIndex = 106;
            this.radioOpens.TabStop = true;
            this.radioOpens.Tag = "BLINDS_OPEN";
            this.radioOpens.Text = "Blinds Open";
            this.radioOpens.Click += new System.EventHandler(this.radioEvent_Click);

            // radioButtonLevelChanges
            this.radioButtonLevelChanges.Location = new System.Drawing.Point(16, 77);
            this.radioButtonLevelChanges.Name = "radioButtonLevelChanges";
            this.radioButtonLevelChanges.Size = new System.Drawing.Size(136, 17);
            this.radioButtonLevelChanges.TabIndex = 109;
            this.radioButtonLevelChanges.TabStop = true;
            this.radioButtonLevelChanges.Tag = "BLINDS_LEVEL_CHANGED";
            this.radioButtonLevelChanges.Text = "Blinds Level Change";
            this.radioButtonLevelChanges.UseVisualStyleBackColor = true;
            this.radioButtonLevelChanges.Click += new System.EventHandler(this.radioEvent_Click);

            // radioButtonPresetChanges
            this.radioButtonPresetChanges.AutoSize = true;
            this.radioButtonPresetChanges.Location = new System.Drawing.Point(16, 100);
            this.radioButtonPresetChanges.Name = "radioButtonPresetChanges";
            this.radioButtonPresetChanges.Size = new System.Drawing.Size(126, 17);
            this.radioButtonPresetChanges.TabIndex = 110;
            this.radioButtonPresetChanges.TabStop = true;
            this.radioButtonPresetChanges.Tag = "BLINDS_PRESET_CHANGED";
            this.radioButtonPresetChanges.Text = "Blinds Preset Change";
            this.radioButtonPresetChanges.UseVisualStyleBackColor = true;
            this.radioButtonPresetChanges.Click += new System.EventHandler(this.radioEvent_Click);

            // radioButtonLouverPreset
            this.radioButtonLouverPreset.AutoSize = true;
            this.radioButtonLouverPreset.Location = new System.Drawing.Point(16, 229);
            this.radioButtonLouverPreset.Name = "radioButtonLouverPreset";
            this.radioButtonLouverPreset.Size = new System.Drawing.Size(131, 17);
            this.radioButtonLouverPreset.TabIndex = 115;
            this.radioButtonLouverPreset.TabStop = true;
            this.radioButtonLouverPreset.Tag = "LOUVERS_PRESET_CHANGED";
            this.radioButtonLouverPreset.Text = "Louver Preset Change";
            this.radioButtonLouverPreset.UseVisualStyleBackColor = true;
            this.radioButtonLouverPreset.Click += new System.EventHandler(this.radioEvent_Click);

            // radioButtonLouverLevel
            this.radioButtonLouverLevel.AutoSize = true;
            this.radioButtonLouverLevel.Location = new System.Drawing.Point(16, 206);
            this.radioButtonLouverLevel.Name = "radioButtonLouverLevel";
            this.radioButtonLouverLevel.Size = new System.Drawing.Size(132, 17);
            this.radioButtonLouverLevel.TabIndex = 114;
            this.radioButtonLouverLevel.TabStop = true;
            this.radioButtonLouverLevel.Tag = "LOUVERS_LEVEL_CHANGED";
            this.radioButtonLouverLevel.Text = "Louvers Level Change";
            this.radioButtonLouverLevel.UseVisualStyleBackColor = true;
            this.radioButtonLouverLevel.Click += new System.EventHandler(this.radioEvent_Click);

            // radioButtonLouverStop
            this.radioButtonLouverStop.Location = new System.Drawing.Point(16, 183);
            this.radioButtonLouverStop.Name = "radioButtonLouverStop";
            this.radioButtonLouverStop.Size = new System.Drawing.Size(136, 17);
            this.radioButtonLouverStop.TabIndex = 113;
            this.radioButtonLouverStop.TabStop = true;
            this.radioButtonLouverStop.Tag = "LOUVERS_STOP";
            this.radioButtonLouverStop.Text = "Louvers Stop";
            this.radioButtonLouverStop.Click += new System.EventHandler(this.radioEvent_Click);

            // radioButtonLouverCloses
            this.radioButtonLouverCloses.Location = new System.Drawing.Point(16, 160);
            this.radioButtonLouverCloses.Name = "radioButtonLouverCloses";
            this.radioButtonLouverCloses.Size = new System.Drawing.Size(136, 17);
            this.radioButtonLouverCloses.TabIndex = 112;
            this.radioButtonLouverCloses.TabStop = true;
            this.radioButtonLouverCloses.Tag = "LOUVERS_CLOSE";
            this.radioButtonLouverCloses.Text = "Louvers Close";
            this.radioButtonLouverCloses.Click += new System.EventHandler(this.radioEvent_Click);

            // radioButtonLouverOpens
            this.radioButtonLouverOpens.Location = new System.Drawing.Point(16, 137);
            this.radioButtonLouverOpens.Name = "radioButtonLouverOpens";
            this.radioButtonLouverOpens.Size = new System.Drawing.Size(136, 17);
            this.radioButtonLouverOpens.TabIndex = 111;
            this.radioButtonLouverOpens.TabStop = true;
            this.radioButtonLouverOpens.Tag = "LOUVERS_OPEN";
            this.radioButtonLouverOpens.Text = "Louvers Open";
            this.radioButtonLouverOpens.Click += new System.EventHandler(this.radioEvent_Click);

            // EventsControl
            this.BackColor = Color.White;
            this.Controls.Add(this.radioButtonLouverPreset);
            this.Controls.Add(this.radioButtonLouverLevel);
            this.Controls.Add(this.radioButtonLouverStop);
            this.Controls.Add(this.radioButtonLouverCloses);
            this.Controls.Add(this.radioButtonLouverOpens);
            this.Controls.Add(this.radioButtonPresetChanges);
            this.Controls.Add(this.radioButtonLevelChanges);
            this.Controls.Add(this.radioStops);
            this.Controls.Add(this.radioCloses);
            this.Controls.Add(this.radioOpens);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(184, 265);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void EventsControl_Load(object sender, EventArgs e)
        {
            // Capabilities must be loaded before they decide visibility below.
            m_driver.EnsureInitialized();
            
            this.radioOpens.Visible = m_driver.HasBlinds;
            this.radioCloses.Visible = m_driver.HasBlinds;
            this.radioStops.Visible = m_driver.CanBlindsStop;
            this.radioButtonLevelChanges.Visible = m_driver.CanSetBlindsLevels;
            this.radioButtonPresetChanges.Visible = m_driver.HasBlindsPresets;
      
            this.radioButtonLouverOpens.Visible = m_driver.HasLouvers;
            this.radioButtonLouverCloses.Visible = m_driver.HasLouvers;
            this.radioButtonLouverStop.Visible = m_driver.CanLouversStop;
            this.radioButtonLouverLevel.Visible = m_driver.CanSetLouversLevels;
            this.radioButtonLouverPreset.Visible = m_driver.HasLouversPresets;
            
            // Setting Checked in code does not raise Click, so CurrentEvent is assigned
            // explicitly. With neither blinds nor louvers, nothing is selected and m_CurrentEvent
            // keeps its default value.
            if (m_driver.HasBlinds)
            {
                this.radioOpens.Checked = true;
                CurrentEvent = Event.BLINDS_OPEN;
            }
            else if (m_driver.HasLouvers)
            {
                this.radioButtonLouverOpens.Checked = true;
                CurrentEvent = Event.LOUVERS_OPEN;
            }
        }

        private Event CurrentEvent
        {
            get
            {
                return m_CurrentEvent;
            }
            set
            {
                m_CurrentEvent = value;
                // A host that subscribes after Load is not told about the initial selection.
                if (EventItemChanged != null)
                {
                    DriverEvent CurrentEvnt = m_driver.Events[(int)m_CurrentEvent];
                    EventItemChanged(CurrentEvnt.ID, CurrentEvnt.RawDescription);
                }
            }
        }
        
        private void radioEvent_Click(object sender, System.EventArgs e)
        {
            RadioButton radio = sender as RadioButton; ;
            CurrentEvent = (Event)Enum.Parse(typeof(Event), radio.Tag.ToString());
        }
    }
}
