/*
 * Shows one room's volume and mute state and turns the user's input into driver commands sent to
 * that room. The constructor reads the room's variables once to decide which controls appear and
 * what they first show. After that, the parent passes variable changes to OnVariableModified,
 * which updates the display through methods that move onto the UI thread. A slider drag is
 * bracketed by MouseDown and MouseUp, and the m_bTrackingVolume and m_waitingForVolumeSync flags
 * stop incoming volume reports from moving the slider while the user owns it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace dalletro
{
    public partial class MediaSessionRoomControl : UserControl
    {
        #region Members

        /// <summary>
        /// Null when the ID given to the constructor does not resolve to a room, and after the
        /// parameterless constructor.
        /// </summary>
        Quasario.Client.Room m_room;

        /// <summary>
        /// Set only by the constructor; while false, SetVolumePercent and SetVolumeSlider ignore
        /// every value they are given.
        /// </summary>
        bool m_hasDiscreteVolume = false;
        bool m_hasDiscreteMute = false;
        /// <summary>
        /// True from MouseDown until a reported volume matches the slider; while true only the user
        /// moves the slider, and ValueChanged sends SET_VOLUME_LEVEL.
        /// </summary>
        bool m_bTrackingVolume;
        /// <summary>
        /// Raised around programmatic changes to m_muted so that m_muted_CheckedChanged sends
        /// nothing back to the device.
        /// </summary>
        bool m_disableMuteEvents;

        /// <summary>
        /// Set by MouseUp when the device has not yet reported the slider's final value;
        /// UpdateVolume clears it, together with m_bTrackingVolume, on the first matching report.
        /// </summary>
        bool m_waitingForVolumeSync = false;
        /// <summary>
        /// Last value passed to UpdateVolume, including values outside 0 to 100 that were never
        /// displayed.
        /// </summary>
        int m_lastVolumeNotified;

        #endregion Members

        #region Constructors, Initializers

        public MediaSessionRoomControl()
        {
            InitializeComponent();
        }

        public MediaSessionRoomControl(Int32 id)
        {
            InitializeComponent();

            // Set before the UpdateVolume call below so the initial volume also reaches the
            // slider.
            this.MasterSliderActive = false;

            m_room = Quasario.Client.C4System.Instance.ItemManager.RoomFromID(id);

            if (m_room != null)
            {
                m_roomName.Text = m_room.Name;

                // Discreet Volume?  & default level?
                Quasario.Client.Variable v = Quasario.Client.C4System.Instance.VariableManager.GetVariable(m_room.ID, 1016);
                if (v != null)
                {
                    m_hasDiscreteVolume = Utils.BoolFromString(v.Value);
                }
                if (m_hasDiscreteVolume)
                {
                    int vol = 0;
                    v = Quasario.Client.C4System.Instance.VariableManager.GetVariable(m_room.ID, 1011);
                    if (v != null)
                    {
                        // A missing or unparsable value leaves vol at 0, so the control shows 0%
                        // rather than keeping its designer text.
                        int.TryParse(v.Value, out vol);
                    }
                    UpdateVolume(vol);

                    m_trackbar.Visible = true;
                    m_labelTrackBar1.Visible = true;
                    m_labelTrackBar2.Visible = true;
                }
                else
                {
                    // With m_hasDiscreteVolume false, later volume reports also change nothing, so
                    // these controls stay hidden and stale.
                    m_volPercent.Visible = false;
                    m_trackbar.Visible = false;
                    m_labelTrackBar1.Visible = false;
                    m_labelTrackBar2.Visible = false;
                }

                // Discreet Mute?
                v = Quasario.Client.C4System.Instance.VariableManager.GetVariable(m_room.ID, 1017);
                if (v != null)
                {
                    m_hasDiscreteMute = Utils.BoolFromString(v.Value);
                }
                if (m_hasDiscreteMute)
                {
                    bool muted = false;
                    v = Quasario.Client.C4System.Instance.VariableManager.GetVariable(m_room.ID, 1018);
                    if (v != null)
                    {
                        muted = Utils.BoolFromString(v.Value);
                    }
                    m_muted.Visible = true;
                    SetMuteState(muted);
                }
                else
                {
                    m_muted.Visible = false;
                }
            }
            else
            {
                // Only the label changes here; the other controls keep their designer settings.
                m_roomName.Text = "ERROR: Invalid Room Id";
            }
        }

        #endregion Constructors, Initializers

        #region Properties

        /// <summary>
        /// While true, volume reports update only the percent label, and the slider is driven
        /// through SetVolumeFromMasterSlider instead.
        /// </summary>
        public bool MasterSliderActive { get; set; }

        public Quasario.Client.Room RoomDriver
        {
            get { return m_room; }
        }

        #endregion Properties

        #region Management Methods

        /// <summary>
        /// Handles a volume report from the device. It ends a pending drag when the report matches
        /// the slider, always refreshes the label, and moves the slider only when neither the
        /// master slider nor a drag owns it. For example, if the user releases at 40 while the last
        /// report was 35, a report of 38 shows 38% but leaves the slider at 40, and a later report
        /// of 40 clears both flags.
        /// </summary>
        void UpdateVolume(int v)
        {
            if (this.InvokeRequired)
            {
                // Queues the same call on the UI thread and returns without waiting for it.
                this.BeginInvoke(new MethodInvoker(() => { UpdateVolume(v); }));
                return;
            }

            m_lastVolumeNotified = v;

            if (m_waitingForVolumeSync && m_bTrackingVolume)
            {
                if (m_lastVolumeNotified == m_trackbar.Value)
                {
                    m_waitingForVolumeSync = false;
                    m_bTrackingVolume = false;
                }
            }

            SetVolumePercent(v);

            if (!this.MasterSliderActive && !m_bTrackingVolume)
            {
                SetVolumeSlider(v);
            }
        }

        /// <summary>
        /// Lets a master slider set this room's slider, but a drag in progress takes priority.
        /// Moving the slider this way sends no SET_VOLUME_LEVEL, because ValueChanged only sends
        /// while tracking.
        /// </summary>
        public void SetVolumeFromMasterSlider( int v )
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { SetVolumeFromMasterSlider(v); }));
                return;
            }

            if (!m_bTrackingVolume)
            {
                SetVolumeSlider(v);
            }
        }

        void SetVolumePercent(Int32 v)
        {
            if (m_hasDiscreteVolume)
            {
                // This range matches the trackbar's 0 to 100; values outside it leave the label
                // showing its previous text.
                if (v >= 0 && v <= 100)
                {
                    m_volPercent.Text = v.ToString() + "%";
                }
            }
        }

        void SetVolumeSlider(Int32 v)
        {
            if (m_hasDiscreteVolume)
            {
                // Guards the m_trackbar.Value assignment, which throws on values outside the
                // trackbar's Minimum of 0 and Maximum of 100.
                if (v >= 0 && v <= 100)
                {
                    if (!m_bTrackingVolume)
                    {
                        // m_bTrackingVolume is false here, so the ValueChanged this raises sends
                        // no command back to the device.
                        m_trackbar.Value = v;
                    }
                }
            }
        }

        void SetMuteState(bool muted)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { SetMuteState(muted); }));
                return;
            }

            // The flag is set before the assignment and cleared after it, because CheckedChanged
            // is raised synchronously by that assignment.
            m_disableMuteEvents = true;
            m_muted.Checked = muted;
            m_disableMuteEvents = false;
        }

        #endregion Management Methods

        #region Action Event Handlers

        // Called from parent control as part of OnVariableModified event handling.
        // Note that the UI is for agent (audio source) configuration and display, NOT source setup.
        // That is, the state displayed here is for the driver, and any user input changes the driver state.
        // It is up to the source/agent logic to utilize that driver state as they see fit.
        //
        public void OnVariableModified(Quasario.Client.Variable v)
        {
            // Other variable IDs are ignored, and a non-numeric 1011 value is dropped without
            // updating anything.
            switch (v.VariableID)
            {
                case 1011:
                    int ivol;
                    if (int.TryParse(v.Value, out ivol))
                    {
                        UpdateVolume(ivol);
                    }
                    break;

                case 1018:
                    SetMuteState(Utils.BoolFromString(v.Value));
                    break;
            }
        }

        #region Controls that affect the agents on room

        private void m_muted_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_disableMuteEvents)
            {
                // Only user clicks reach here; changes made through SetMuteState are filtered out
                // by m_disableMuteEvents.
                DriverCommand c = new DriverCommand(m_muted.Checked ? "MUTE_ON" : "MUTE_OFF");
                m_room.SendToDevice(c.Data);
            }
        }

        private void m_volUp_Click(object sender, EventArgs e)
        {
            // The display is not changed here; it only changes when a volume report reaches
            // UpdateVolume.
            DriverCommand c = new DriverCommand("PULSE_VOL_UP");
            m_room.SendToDevice(c.Data);
        }

        private void m_volDown_Click(object sender, EventArgs e)
        {
            DriverCommand c = new DriverCommand("PULSE_VOL_DOWN");
            m_room.SendToDevice(c.Data);
        }

        #endregion Controls that affect the agents on room

        #region Controls specific to this UI

        /// <summary>
        /// If the last report already equals the slider value, the drag ends now. Otherwise
        /// tracking stays on with m_waitingForVolumeSync set, so in-between reports cannot snap the
        /// slider back. In both cases protection is switched off with activate 0.
        /// </summary>
        private void m_trackbar_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_lastVolumeNotified == m_trackbar.Value)
            {
                m_bTrackingVolume = false;
            }
            else
            {
                m_waitingForVolumeSync = true;
            }
            DriverCommand c = new DriverCommand("ACTIVATE_VOLUME_PROTECTION");
            c.AddStaticParameter("activate", 0);
            m_room.SendToDevice(c.Data);
        }

        /// <summary>
        /// Pairs with the activate 0 sent on MouseUp. Setting m_bTrackingVolume makes later
        /// ValueChanged events send levels and stops UpdateVolume from moving the slider.
        /// </summary>
        private void m_trackbar_MouseDown(object sender, MouseEventArgs e)
        {
            DriverCommand c = new DriverCommand("ACTIVATE_VOLUME_PROTECTION");
            c.AddStaticParameter("activate", 1);
            m_room.SendToDevice(c.Data);

            m_bTrackingVolume = true;
        }

        private void m_trackbar_ValueChanged(object sender, EventArgs e)
        {
            // Slider moves made by UpdateVolume or SetVolumeFromMasterSlider happen with tracking
            // off, so they are not echoed to the device.
            if (m_bTrackingVolume)
            {
                DriverCommand c = new DriverCommand("SET_VOLUME_LEVEL");
                c.AddStaticParameter("LEVEL", m_trackbar.Value);
                m_room.SendToDevice(c.Data);
            }
        }

        #endregion Controls specific to this UI

        #endregion Action Event Handlers
    }
}
