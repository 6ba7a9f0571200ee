/*
 * Offers a single "Selected" choice for adding a driver event to an app. Checking the radio or
 * clicking its label raises EventItemChanged with the driver's Selected event ID and description,
 * which the host receives through IEventControl.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace uibutton
{
    /// <summary>Summary description for EventsControl.</summary>
    public class EventsControl : UserControl, IEventControl
    {
        /// <summary>Required designer variable.</summary>
        private Container components;
        readonly Driver m_driver;

        #region IEventControl Members

        public event EventItemChangedEventHandler EventItemChanged;

        #endregion

        private RadioButton selectRadio;
        private Label selectLabel;

        #region Constructors/Destructors

        public EventsControl(Driver driver)
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();

            m_driver = driver;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.selectRadio = new System.Windows.Forms.RadioButton();
            this.selectLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // selectRadio
            // 
            this.selectRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.selectRadio.Location = new System.Drawing.Point(18, 16);
            this.selectRadio.Name = "selectRadio";
            this.selectRadio.Size = new System.Drawing.Size(16, 16);
            this.selectRadio.TabIndex = 99;
            this.selectRadio.CheckedChanged += new System.EventHandler(this.selectRadio_CheckedChanged);
            // 
            // selectLabel
            // 
            this.selectLabel.Location = new System.Drawing.Point(38, 18);
            this.selectLabel.Name = "selectLabel";
            this.selectLabel.Size = new System.Drawing.Size(66, 16);
            this.selectLabel.TabIndex = 98;
            this.selectLabel.Text = "Selected";
            this.selectLabel.Click += new System.EventHandler(this.selectRadio_CheckedChanged);
            // 
            // EventsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.selectRadio);
            this.Controls.Add(this.selectLabel);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(174, 59);
            this.ResumeLayout(false);

        }

        #endregion

        private void Send(DriverEvent Event)
        {
            // The event is null when nothing has subscribed, and skipping the call avoids a
            // NullReferenceException.
            if (EventItemChanged != null)
            {
                EventItemChanged(Event.ID, Event.RawDescription);
            }
        }

        private void selectRadio_CheckedChanged(object sender, EventArgs e)
        {
            // Checked is forced on so a label click also shows the radio as chosen, since this
            // handler serves both controls.
            selectRadio.Checked = true;
            // Looks up the event by the Selected enum value and passes its ID and raw description
            // on to the host.
            Send(m_driver.Events[(int)Event.Selected]);
        }


    }
}
