/*
 * Shows one radio button per blind event, each with a label beside it, and lets the user pick one
 * event. Picking an event raises EventItemChanged with that event's ID and raw description, taken
 * from the driver's Events list. On load the control asks the driver for its setup and state, then
 * enables the Stops button only when the driver reports CanStop. Clicking a label selects its
 * radio button, but only when that button is enabled. The driver given to the constructor is
 * dereferenced on load and on every radio click, so it must not be null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common;
using Quasario.Common.Driver;

namespace blind
{
    /// <summary>
    /// Implements IEventControl, so the host learns of the chosen event only through
    /// EventItemChanged.
    /// </summary>
    public class EventsControl : System.Windows.Forms.UserControl, IEventControl
    {
        // Required designer variable.
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label lblStops;
        private System.Windows.Forms.Label lblStartClose;
        private System.Windows.Forms.Label lblStartOpen;
        private System.Windows.Forms.RadioButton radioStartClose;
        private System.Windows.Forms.RadioButton radioStartOpen;
        private System.Windows.Forms.RadioButton radioStops;
        private System.Windows.Forms.Label lblFullyOpen;
        private System.Windows.Forms.RadioButton radioFullyOpen;
        private Label lblFullyClosed;
        private RadioButton radioFullyClosed;
        private Label lblMoving;
        private RadioButton radioMoving;
        private Label lblLevelChanged;
        private RadioButton radioLevelChanged;
        private Label lblLevelTargetChanged;
        private RadioButton radioLevelTargetChanged;
        private Label lblOpen;
        private RadioButton radioOpen;

        public event EventItemChangedEventHandler EventItemChanged;

        /// <summary>
        /// Source of the event list, the blind setup and state, and the stop capability; it is set
        /// once in the constructor and never replaced.
        /// </summary>
        readonly Driver m_driver = null;
        public EventsControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.lblStops = new System.Windows.Forms.Label();
            this.lblStartClose = new System.Windows.Forms.Label();
            this.lblStartOpen = new System.Windows.Forms.Label();
            this.radioStops = new System.Windows.Forms.RadioButton();
            this.radioStartClose = new System.Windows.Forms.RadioButton();
            this.radioStartOpen = new System.Windows.Forms.RadioButton();
            this.lblFullyOpen = new System.Windows.Forms.Label();
            this.radioFullyOpen = new System.Windows.Forms.RadioButton();
            this.lblFullyClosed = new System.Windows.Forms.Label();
            this.radioFullyClosed = new System.Windows.Forms.RadioButton();
            this.lblMoving = new System.Windows.Forms.Label();
            this.radioMoving = new System.Windows.Forms.RadioButton();
            this.lblLevelChanged = new System.Windows.Forms.Label();
            this.radioLevelChanged = new System.Windows.Forms.RadioButton();
            this.lblLevelTargetChanged = new System.Windows.Forms.Label();
            this.radioLevelTargetChanged = new System.Windows.Forms.RadioButton();
            this.lblOpen = new System.Windows.Forms.Label();
            this.radioOpen = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // lblStops
            // 
            this.lblStops.Location = new System.Drawing.Point(38, 196);
            this.lblStops.Name = "lblStops";
            this.lblStops.Size = new System.Drawing.Size(40, 16);
            this.lblStops.TabIndex = 114;
            this.lblStops.Text = "Stops";
            this.lblStops.Click += new System.EventHandler(this.lblStops_Click);
            // 
            // lblStartClose
            // 
            this.lblStartClose.Location = new System.Drawing.Point(38, 46);
            this.lblStartClose.Name = "lblStartClose";
            this.lblStartClose.Size = new System.Drawing.Size(104, 16);
            this.lblStartClose.TabIndex = 113;
            this.lblStartClose.Text = "Starts Closing";
            this.lblStartClose.Click += new System.EventHandler(this.lblStartClose_Click);
            // 
            // lblStartOpen
            // 
            this.lblStartOpen.Location = new System.Drawing.Point(38, 13);
            this.lblStartOpen.Name = "lblStartOpen";
            this.lblStartOpen.Size = new System.Drawing.Size(88, 16);
            this.lblStartOpen.TabIndex = 112;
            this.lblStartOpen.Text = "Starts Opening";
            this.lblStartOpen.Click += new System.EventHandler(this.lblStartOpen_Click);
            // 
            // radioStops
            // 
            this.radioStops.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioStops.Location = new System.Drawing.Point(16, 191);
            this.radioStops.Name = "radioStops";
            this.radioStops.Size = new System.Drawing.Size(16, 24);
            this.radioStops.TabIndex = 108;
            this.radioStops.Click += new System.EventHandler(this.radioStops_Click);
            // 
            // radioStartClose
            // 
            this.radioStartClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioStartClose.Location = new System.Drawing.Point(16, 40);
            this.radioStartClose.Name = "radioStartClose";
            this.radioStartClose.Size = new System.Drawing.Size(16, 24);
            this.radioStartClose.TabIndex = 107;
            this.radioStartClose.Click += new System.EventHandler(this.radioStartClose_Click);
            // 
            // radioStartOpen
            // 
            this.radioStartOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioStartOpen.Location = new System.Drawing.Point(16, 8);
            this.radioStartOpen.Name = "radioStartOpen";
            this.radioStartOpen.Size = new System.Drawing.Size(16, 24);
            this.radioStartOpen.TabIndex = 106;
            this.radioStartOpen.Click += new System.EventHandler(this.radioStartOpen_Click);
            // 
            // lblFullyOpen
            // 
            this.lblFullyOpen.Location = new System.Drawing.Point(38, 109);
            this.lblFullyOpen.Name = "lblFullyOpen";
            this.lblFullyOpen.Size = new System.Drawing.Size(104, 16);
            this.lblFullyOpen.TabIndex = 117;
            this.lblFullyOpen.Text = "Has Fully Opened";
            this.lblFullyOpen.Click += new System.EventHandler(this.lblFullyOpen_Click);
            // 
            // radioFullyOpen
            // 
            this.radioFullyOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioFullyOpen.Location = new System.Drawing.Point(16, 104);
            this.radioFullyOpen.Name = "radioFullyOpen";
            this.radioFullyOpen.Size = new System.Drawing.Size(16, 24);
            this.radioFullyOpen.TabIndex = 115;
            this.radioFullyOpen.Click += new System.EventHandler(this.radioFullyOpen_Click);
            // 
            // lblFullyClosed
            // 
            this.lblFullyClosed.Location = new System.Drawing.Point(38, 140);
            this.lblFullyClosed.Name = "lblFullyClosed";
            this.lblFullyClosed.Size = new System.Drawing.Size(104, 16);
            this.lblFullyClosed.TabIndex = 119;
            this.lblFullyClosed.Text = "Has Fully Closed";
            this.lblFullyClosed.Click += new System.EventHandler(this.lblFullyClosed_Click);
            // 
            // radioFullyClosed
            // 
            this.radioFullyClosed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioFullyClosed.Location = new System.Drawing.Point(16, 134);
            this.radioFullyClosed.Name = "radioFullyClosed";
            this.radioFullyClosed.Size = new System.Drawing.Size(16, 24);
            this.radioFullyClosed.TabIndex = 118;
            this.radioFullyClosed.Click += new System.EventHandler(this.radioFullyClosed_Click);
            // 
            // lblMoving
            // 
            this.lblMoving.Location = new System.Drawing.Point(38, 168);
            this.lblMoving.Name = "lblMoving";
            this.lblMoving.Size = new System.Drawing.Size(79, 16);
            this.lblMoving.TabIndex = 121;
            this.lblMoving.Text = "Begins Moving";
            this.lblMoving.Click += new System.EventHandler(this.lblMoving_Click);
            // 
            // radioMoving
            // 
            this.radioMoving.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioMoving.Location = new System.Drawing.Point(16, 163);
            this.radioMoving.Name = "radioMoving";
            this.radioMoving.Size = new System.Drawing.Size(16, 24);
            this.radioMoving.TabIndex = 120;
            this.radioMoving.Click += new System.EventHandler(this.radioMoving_Click);
            // 
            // lblLevelChanged
            // 
            this.lblLevelChanged.Location = new System.Drawing.Point(38, 223);
            this.lblLevelChanged.Name = "lblLevelChanged";
            this.lblLevelChanged.Size = new System.Drawing.Size(88, 16);
            this.lblLevelChanged.TabIndex = 123;
            this.lblLevelChanged.Text = "Level Changed";
            this.lblLevelChanged.Click += new System.EventHandler(this.lblLevelChanged_Click);
            // 
            // radioLevelChanged
            // 
            this.radioLevelChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioLevelChanged.Location = new System.Drawing.Point(16, 218);
            this.radioLevelChanged.Name = "radioLevelChanged";
            this.radioLevelChanged.Size = new System.Drawing.Size(16, 24);
            this.radioLevelChanged.TabIndex = 122;
            this.radioLevelChanged.Click += new System.EventHandler(this.radioLevelChanged_Click);
            // 
            // lblLevelTargetChanged
            // 
            this.lblLevelTargetChanged.Location = new System.Drawing.Point(38, 250);
            this.lblLevelTargetChanged.Name = "lblLevelTargetChanged";
            this.lblLevelTargetChanged.Size = new System.Drawing.Size(116, 16);
            this.lblLevelTargetChanged.TabIndex = 125;
            this.lblLevelTargetChanged.Text = "Target Level Changed";
            this.lblLevelTargetChanged.Click += new System.EventHandler(this.lblLevelTargetChanged_Click);
            // 
            // radioLevelTargetChanged
            // 
            this.radioLevelTargetChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioLevelTargetChanged.Location = new System.Drawing.Point(16, 245);
            this.radioLevelTargetChanged.Name = "radioLevelTargetChanged";
            this.radioLevelTargetChanged.Size = new System.Drawing.Size(16, 24);
            this.radioLevelTargetChanged.TabIndex = 124;
            this.radioLevelTargetChanged.Click += new System.EventHandler(this.radioLevelTargetChanged_Click);
            // 
            // lblOpen
            // 
            this.lblOpen.Location = new System.Drawing.Point(38, 78);
            this.lblOpen.Name = "lblOpen";
            this.lblOpen.Size = new System.Drawing.Size(104, 16);
            this.lblOpen.TabIndex = 127;
            this.lblOpen.Text = "Has Opened";
            this.lblOpen.Click += new System.EventHandler(this.lblOpen_Click);
            // 
            // radioOpen
            // 
            this.radioOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioOpen.Location = new System.Drawing.Point(16, 73);
            this.radioOpen.Name = "radioOpen";
            this.radioOpen.Size = new System.Drawing.Size(16, 24);
            this.radioOpen.TabIndex = 126;
            this.radioOpen.Click += new System.EventHandler(this.radioOpen_Click);
            // 
            // EventsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblOpen);
            this.Controls.Add(this.radioOpen);
            this.Controls.Add(this.lblLevelTargetChanged);
            this.Controls.Add(this.radioLevelTargetChanged);
            this.Controls.Add(this.lblLevelChanged);
            this.Controls.Add(this.radioLevelChanged);
            this.Controls.Add(this.lblMoving);
            this.Controls.Add(this.radioMoving);
            this.Controls.Add(this.lblFullyClosed);
            this.Controls.Add(this.radioFullyClosed);
            this.Controls.Add(this.lblFullyOpen);
            this.Controls.Add(this.radioFullyOpen);
            this.Controls.Add(this.lblStops);
            this.Controls.Add(this.lblStartClose);
            this.Controls.Add(this.lblStartOpen);
            this.Controls.Add(this.radioStops);
            this.Controls.Add(this.radioStartClose);
            this.Controls.Add(this.radioStartOpen);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(174, 271);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Forwards only the event's ID and raw description; with no subscriber the selection is
        /// dropped without notice rather than throwing.
        /// </summary>
        private void Send(DriverEvent Event)
        {
            if (EventItemChanged != null) EventItemChanged(Event.ID, Event.RawDescription);
        }

        /// <summary>
        /// Setup and state are fetched before CanStop is read, so the Stops button is enabled or
        /// disabled from freshly requested data.
        /// </summary>
        private void EventsControl_Load(object sender, EventArgs e)
        {
            m_driver.GetBlindSetup();
            m_driver.GetBlindState();
            radioStops.Enabled = m_driver.CanStop;
        }

        private void radioStartOpen_Click(object sender, EventArgs e)
        {
            // The BlindControl constant is cast to int and used as an index into the driver's
            // Events, so each constant must match that event's position in the list.
            Send(m_driver.Events[(int)BlindControl.evStartOpening]);
        }

        private void radioStartClose_Click(object sender, EventArgs e)
        {
            Send(m_driver.Events[(int)BlindControl.evStartClosing]);
        }

        private void radioStops_Click(object sender, EventArgs e)
        {
            // Reachable only when the load step left radioStops enabled.
            Send(m_driver.Events[(int)BlindControl.evStops]);
        }

        private void lblStartOpen_Click(object sender, EventArgs e)
        {
            // The Enabled check stops a label click from reaching a disabled button, which matters
            // for Stops when the driver cannot stop.
            if (radioStartOpen.Enabled) radioStartOpen.Select();
        }

        private void lblStartClose_Click(object sender, EventArgs e)
        {
            if (radioStartClose.Enabled) radioStartClose.Select();
        }

        private void lblStops_Click(object sender, EventArgs e)
        {
            if (radioStops.Enabled) radioStops.Select();
        }

        private void radioFullyClosed_Click(object sender, EventArgs e)
        {
            // Every radio handler follows the same pattern: look up the event by its constant and
            // pass it to Send.
            Send(m_driver.Events[(int)BlindControl.evFullyClosed]);
        }

        private void lblFullyClosed_Click(object sender, EventArgs e)
        {
            if (radioFullyClosed.Enabled) radioFullyClosed.Select();
        }

        private void radioOpen_Click(object sender, EventArgs e)
        {
            Send(m_driver.Events[(int)BlindControl.evOpened]);
        }

        private void lblOpen_Click(object sender, EventArgs e)
        {
            if (radioOpen.Enabled) radioOpen.Select();
        }

        private void radioFullyOpen_Click(object sender, EventArgs e)
        {
            Send(m_driver.Events[(int)BlindControl.evFullyOpened]);
        }

        private void lblFullyOpen_Click(object sender, EventArgs e)
        {
            if (radioFullyOpen.Enabled) radioFullyOpen.Select();
        }

        private void radioMoving_Click(object sender, EventArgs e)
        {
            Send(m_driver.Events[(int)BlindControl.evMoving]);
        }

        private void lblMoving_Click(object sender, EventArgs e)
        {
            if (radioMoving.Enabled) radioMoving.Select();
        }

        private void radioLevelChanged_Click(object sender, EventArgs e)
        {
            Send(m_driver.Events[(int)BlindControl.evLevelChanged]);
        }

        private void lblLevelChanged_Click(object sender, EventArgs e)
        {
            if (radioLevelChanged.Enabled) radioLevelChanged.Select();
        }

        private void radioLevelTargetChanged_Click(object sender, EventArgs e)
        {
            Send(m_driver.Events[(int)BlindControl.evLevelTargetChanged]);
        }

        private void lblLevelTargetChanged_Click(object sender, EventArgs e)
        {
            // The last label handler repeats the enabled check used by every other label.
            if (radioLevelTargetChanged.Enabled) radioLevelTargetChanged.Select();
        }
    }
}
