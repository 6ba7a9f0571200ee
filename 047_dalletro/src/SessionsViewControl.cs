/*
 * Shows one MediaSessionControl for each child of a "mediasessions" XML document that the agent
 * returns, and passes session events from the shared system instance on to the matching control.
 * RefreshAudioSessions rebuilds the panel and the id dictionary together. The event handlers then
 * find controls by session id through that dictionary and ignore ids it does not hold. The
 * constructor that takes an agent subscribes to the events and Dispose removes them; the
 * parameterless constructor leaves the agent null, so refreshing such an instance throws.
 */
using System.Collections.Generic;
using System.Xml;
using Quasario.Client;

namespace dalletro
{
	/// <summary>
	/// Shows the active media sessions of the project and lets volume and mute be controlled.
	/// </summary>
	public class SessionsViewControl : System.Windows.Forms.UserControl
	{
		private Agent m_agent = null;

		/// <summary>
		/// Maps each SessionId to its control for quick lookup by the event handlers. Display order
		/// follows the XML, not this sorted key order.
		/// </summary>
		private SortedDictionary<int, MediaSessionControl> m_sessionDict = new SortedDictionary<int, MediaSessionControl>();

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.FlowLayoutPanel m_sessionsPanel;
		private System.Windows.Forms.TextBox textBox1;


		public SessionsViewControl()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
		}

		public SessionsViewControl(Agent agent)
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			m_agent = agent;
			// These handlers are attached to a shared singleton. Each one needs its matching
			// removal in Dispose, or the singleton keeps this control reachable and goes on
			// calling it after disposal.
			C4System.Instance.VariableModified += new VariableModifiedEventHandler(OnVariableModified);
			C4System.Instance.MediaSessionMediaInfoChanged += new MediaSessionMediaInfoChangedHandler(OnMediaSessionMediaInfoChanged);
			C4System.Instance.MediaSessionVolumeLevelChanged += new MediaSessionVolumeLevelChangedHandler(OnMediaSessionVolumeLevelChanged);
			C4System.Instance.MediaSessionDiscreteMuteChanged += new MediaSessionDiscreteMuteChangedHandler(OnMediaSessionDiscreteMuteChanged);
			C4System.Instance.MediaSessionMuteStateChanged += new MediaSessionMuteStateChangedHandler(OnMediaSessionMuteStateChanged);
			C4System.Instance.MediaSessionDiscreteVolumeChanged += new MediaSessionDiscreteVolumeChangedHandler(OnMediaSessionDiscreteVolumeChanged);
			C4System.Instance.MediaSessionVolumeSliderStateChanged += new MediaSessionVolumeSliderStateChangedHandler(OnMediaSessionVolumeSliderStateChanged);
			C4System.Instance.MediaSessionSliderTargetVolumeReached += new MediaSessionSliderTargetVolumeReachedHandler(OnMediaSessionSliderVolumeTargetReached);
			// Fills the panel once after subscribing, so the controls exist for events that arrive
			// later.
			RefreshAudioSessions();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// A newly built delegate still removes the earlier subscription, because delegate
			// equality compares the target and the method.
			C4System.Instance.VariableModified -= new VariableModifiedEventHandler(OnVariableModified);
			C4System.Instance.MediaSessionVolumeLevelChanged -= new MediaSessionVolumeLevelChangedHandler(OnMediaSessionVolumeLevelChanged);
			C4System.Instance.MediaSessionMediaInfoChanged -= new MediaSessionMediaInfoChangedHandler(OnMediaSessionMediaInfoChanged);
			C4System.Instance.MediaSessionDiscreteMuteChanged -= new MediaSessionDiscreteMuteChangedHandler(OnMediaSessionDiscreteMuteChanged);
			C4System.Instance.MediaSessionMuteStateChanged -= new MediaSessionMuteStateChangedHandler(OnMediaSessionMuteStateChanged);
			C4System.Instance.MediaSessionDiscreteVolumeChanged -= new MediaSessionDiscreteVolumeChangedHandler(OnMediaSessionDiscreteVolumeChanged);
			C4System.Instance.MediaSessionVolumeSliderStateChanged -= new MediaSessionVolumeSliderStateChangedHandler(OnMediaSessionVolumeSliderStateChanged);
			C4System.Instance.MediaSessionSliderTargetVolumeReached -= new MediaSessionSliderTargetVolumeReachedHandler(OnMediaSessionSliderVolumeTargetReached);
			if (disposing)
			{
				if (components != null) 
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
			this.m_sessionsPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_sessionsPanel
			// 
			this.m_sessionsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_sessionsPanel.AutoScroll = true;
			this.m_sessionsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_sessionsPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.m_sessionsPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.m_sessionsPanel.Location = new System.Drawing.Point(0, 44);
			this.m_sessionsPanel.Name = "m_sessionsPanel";
			this.m_sessionsPanel.Size = new System.Drawing.Size(264, 193);
			this.m_sessionsPanel.TabIndex = 0;
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Location = new System.Drawing.Point(3, 4);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(394, 35);
			this.textBox1.TabIndex = 1;
			this.textBox1.Text = "This page provides a limited \'Sessions View\' for viewing the active media session" +
    "s in the project. Volume and mute state can also be controlled.";
			// 
			// SessionsViewControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.m_sessionsPanel);
			this.Name = "SessionsViewControl";
			this.Size = new System.Drawing.Size(400, 400);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		public void RefreshAudioSessions()
		{
			// Holds layout while controls are removed and added, so the panel lays out once at
			// ResumeLayout.
			m_sessionsPanel.SuspendLayout();

			// remove existing Sessions
			m_sessionsPanel.Controls.Clear();

			// add updated list of Sessions
			string sessions = m_agent.GetSessions();
			if (!string.IsNullOrEmpty(sessions))
			{
				XmlDocument xmlDoc = new XmlDocument();
				// With no resolver, the document does not fetch external DTDs or entities while
				// loading.
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml(sessions);

				XmlElement docElement = xmlDoc.DocumentElement;

				m_sessionDict.Clear();


				// Only a root element named "mediasessions" fills the panel. Any other root leaves
				// it empty.
				if (docElement != null && docElement.Name == "mediasessions")
				{
					foreach (XmlNode node in docElement.ChildNodes)
					{
						MediaSessionControl sessionControl = new MediaSessionControl(node, m_agent);
						m_sessionsPanel.Controls.Add(sessionControl);
						// A repeated SessionId makes Add throw. By then the duplicate control has
						// already been added to the panel.
						m_sessionDict.Add(sessionControl.SessionId, sessionControl);
					}
				}
			}

			m_sessionsPanel.ResumeLayout();
		}

		#region Helper_Methods

		private MediaSessionControl SessionControlForSession(int session)
		{
			MediaSessionControl ctl = null;
			// When the id is missing, TryGetValue leaves ctl null. Every caller checks for null,
			// so events for unknown sessions are dropped.
			m_sessionDict.TryGetValue(session, out ctl);
			return ctl;
		}

		#endregion


		#region Event_Handlers

		private void OnVariableModified(Variable v)
		{
			// A modified variable is not tied to one session, so each control gets it. The cast
			// holds only because RefreshAudioSessions adds nothing but MediaSessionControl
			// instances to this panel.
			foreach (MediaSessionControl con in m_sessionsPanel.Controls)
			{
				con.OnVariableModified(v);
			}
		}

		private void OnMediaSessionVolumeLevelChanged(int sessionId, int volLevel)
		{
			MediaSessionControl mscontrol = SessionControlForSession(sessionId);
			if (mscontrol != null)
			{
				mscontrol.SetVolume(volLevel);
			}
		}

		private void OnMediaSessionMediaInfoChanged(int sessionId, string mediaInfo)
		{
			m_agent.LogSessionEvent("OnMediaSessionMediaInfoChanged", sessionId, mediaInfo);
			MediaSessionControl mediaSessionControl = SessionControlForSession(sessionId);
			if (mediaSessionControl != null)
			{
				mediaSessionControl.MediaInfoChanged(mediaInfo);
			}
		}

		private void OnMediaSessionDiscreteMuteChanged(int sessionId, bool hasMute)
		{
		}


		private void OnMediaSessionMuteStateChanged(int sessionId, bool muted)
		{
			// The mute state is logged as an empty XML element, "<Muted/>" or "<Unmuted/>".
			string mutestate = muted ? "<Muted/>" : "<Unmuted/>";
			m_agent.LogSessionEvent("OnMediaSessionMuteStateChanged", sessionId, mutestate);
			MediaSessionControl mscontrol = SessionControlForSession(sessionId);
			if (mscontrol != null)
			{
				mscontrol.SessionMuteStateChanged(muted);
			}
		}


		private void OnMediaSessionDiscreteVolumeChanged(int sessionId, bool hasVolume)
		{
		}

		private void OnMediaSessionVolumeSliderStateChanged(int sessionId, string state)
		{
		}

		private void OnMediaSessionSliderVolumeTargetReached(int sessionId, int volLevel)
		{
			MediaSessionControl mscontrol = SessionControlForSession(sessionId);
			if (mscontrol != null)
			{
				// Passes the level the slider settled on to the session's control; ids with no
				// control are skipped.
				mscontrol.MasterSliderVolumeTargetReached(volLevel);
			}
		}

		#endregion



	}
}
