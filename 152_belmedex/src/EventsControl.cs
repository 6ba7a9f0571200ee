/*
 * Offers the two shortcut-button events as radio buttons and reports the chosen one through
 * EventItemChanged, passing the event's ID and raw description. Both the driver constructor and
 * each click call the driver's CheckInitialization, so events 1 and 2 exist before they are read
 * from the driver's Events.
 */
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System;
using System.Windows.Forms;

namespace belmedex
{
    public class EventsControl : System.Windows.Forms.UserControl, IEventControl
    {
        private System.ComponentModel.Container components;
        private System.Windows.Forms.RadioButton radioButtonShortCutPress;
        private System.Windows.Forms.RadioButton radioButtonShortCutRelease;
        public event EventItemChangedEventHandler EventItemChanged;

        private readonly Driver m_driver;

        public EventsControl()
        {
            InitializeComponent();
        }

        public EventsControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
            // Registers the events up front. Later calls from the click handlers return at once
            // because the driver remembers it has already initialised.
            m_driver.CheckInitialization();
        }

        private void EventsControl_Load(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            radioButtonShortCutPress = new System.Windows.Forms.RadioButton();
            radioButtonShortCutRelease = new System.Windows.Forms.RadioButton();
            SuspendLayout();
            //
            // radioButtonShortCutPress
            //
            radioButtonShortCutPress.FlatStyle = FlatStyle.System;
            radioButtonShortCutPress.Location = new System.Drawing.Point(28, 8);
            radioButtonShortCutPress.Name = "radioButtonShortCutPress";
            radioButtonShortCutPress.Size = new System.Drawing.Size(152, 32);
            radioButtonShortCutPress.TabIndex = 1;
            radioButtonShortCutPress.Text = "Shortcut button pressed";
            radioButtonShortCutPress.Click += radioButtonShortCutPress_Click;
            //
            // radioButtonShortCutRelease
            //
            radioButtonShortCutRelease.FlatStyle = FlatStyle.System;
            radioButtonShortCutRelease.Location = new System.Drawing.Point(28, 40);
            radioButtonShortCutRelease.Name = "radioButtonShortCutRelease";
            radioButtonShortCutRelease.Size = new System.Drawing.Size(152, 32);
            radioButtonShortCutRelease.TabIndex = 2;
            radioButtonShortCutRelease.Text = "Shortcut button released";
            radioButtonShortCutRelease.Click += radioButtonShortCutRelease_Click;
            //
            // EventsControl
            //
            AutoScroll = true;
            BackColor = System.Drawing.Color.White;
            Controls.Add(radioButtonShortCutRelease);
            Controls.Add(radioButtonShortCutPress);
            Name = "EventsControl";
            Size = new System.Drawing.Size(208, 96);
            Load += EventsControl_Load;
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// With no subscriber, the selection is dropped without notice.
        /// </summary>
        private void FireEventItemChanged(DriverEvent Event)
        {
            if (EventItemChanged != null)
                EventItemChanged(Event.ID, Event.RawDescription);
        }

        private void radioButtonShortCutPress_Click(object sender, EventArgs e)
        {
            m_driver.CheckInitialization();
            // Event 1 is the press event added by CheckInitialization; event 2, used below, is the
            // release event.
            FireEventItemChanged(m_driver.Events[1]);
        }

        private void radioButtonShortCutRelease_Click(object sender, EventArgs e)
        {
            m_driver.CheckInitialization();
            FireEventItemChanged(m_driver.Events[2]);
        }
    }
}
