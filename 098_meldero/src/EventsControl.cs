/*
 * Lets the user choose which shortcut-button event a designer item reacts to, press or release. It
 * reports the choice through EventItemChanged as an event ID and description. The press choice
 * takes its DriverEvent from the driver's Events list. The release choice builds a new DriverEvent
 * with the same ID and text that the driver registers.
 */
namespace meldero
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Quasario.Common;
    using Quasario.Common.Driver;
    using Quasario.Designer.Interfaces;

    public class EventsControl : System.Windows.Forms.UserControl, IEventControl
    {
        private System.ComponentModel.Container components = null;
        private RadioButton radioButtonShortCutPress;
        private RadioButton radioButtonShortCutRelease;

        /// <summary>
        /// Set only by the driver constructor; the press handler reads its Events list.
        /// </summary>
        private readonly Driver m_driver;

        public event EventItemChangedEventHandler EventItemChanged;

        #region Constructors
        public EventsControl()
        {
            InitializeComponent();
        }
        public EventsControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
        }
        #endregion

        private void EventsControl_Load(object sender, System.EventArgs e)
        { }

        #region Component Designer generated code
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioButtonShortCutPress = new System.Windows.Forms.RadioButton();
            this.radioButtonShortCutRelease = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // radioButtonShortCutPress
            // 
            this.radioButtonShortCutPress.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonShortCutPress.Location = new System.Drawing.Point(28, 8);
            this.radioButtonShortCutPress.Name = "radioButtonShortCutPress";
            this.radioButtonShortCutPress.Size = new System.Drawing.Size(152, 32);
            this.radioButtonShortCutPress.TabIndex = 1;
            this.radioButtonShortCutPress.Text = "Shortcut button pressed";
            this.radioButtonShortCutPress.CheckedChanged += new System.EventHandler(this.radioButtonShortCutPress_CheckedChanged);
            // 
            // radioButtonShortCutRelease
            // 
            this.radioButtonShortCutRelease.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonShortCutRelease.Location = new System.Drawing.Point(28, 40);
            this.radioButtonShortCutRelease.Name = "radioButtonShortCutRelease";
            this.radioButtonShortCutRelease.Size = new System.Drawing.Size(152, 32);
            this.radioButtonShortCutRelease.TabIndex = 2;
            this.radioButtonShortCutRelease.Text = "Shortcut button released";
            this.radioButtonShortCutRelease.CheckedChanged += new System.EventHandler(this.radioButtonShortCutRelease_CheckedChanged);
            // 
            // EventsControl
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.radioButtonShortCutRelease);
            this.Controls.Add(this.radioButtonShortCutPress);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(208, 96);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #region Events
        /// <summary>
        /// Raises EventItemChanged with the event's ID and RawDescription, and only when something
        /// has subscribed; with no subscriber the choice is dropped.
        /// </summary>
        private void FireEventItemChanged(Quasario.Common.Driver.DriverEvent Event)
        {
            if (EventItemChanged != null)
            {
                EventItemChanged(Event.ID, Event.RawDescription);
            }
        }
        #endregion

        /// <summary>
        /// CheckedChanged also fires when a button is cleared, so each handler checks Checked.
        /// Switching the choice therefore raises EventItemChanged only for the newly checked button.
        /// </summary>
        private void radioButtonShortCutPress_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!radioButtonShortCutPress.Checked) return;
            // Indexes Events by the SHORTCUT ID value, so the lookup relies on that ID matching
            // the event's position in the driver's list.
            FireEventItemChanged(m_driver.Events[(int)EventId.SHORTCUT]);
        }

        private void radioButtonShortCutRelease_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!radioButtonShortCutRelease.Checked) return;
            // Built here rather than looked up; its ID and text repeat the second entry that the
            // Driver constructor adds.
            DriverEvent shortcutReleaseEvent = new DriverEvent((int)EventId.SHORTCUTRELEASE, "When NAME bottom button is released");
            FireEventItemChanged(shortcutReleaseEvent);
        }
    }
}
