/*
 * Shows and edits the agent's service address and its multi-suite flag. After load, both are read
 * from the agent. The panel also listens for endpoint changes from the agent and moves them onto
 * the UI thread before refreshing the address box. Editing the address enables Update, which
 * builds an http Uri and hands it to the agent. The checkbox writes straight through.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Designer.Controls;
using Quasario.Client;
using elsaren.AgentService;

namespace elsaren
{
	public class SettingsPanel : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox m_serviceAddressBox;
		private System.Windows.Forms.Button m_updateAddressButton;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox m_multiSuiteCheckBox;
		private Agent m_agent;

		public SettingsPanel( Agent agent )
		{
			InitializeComponent();

			Load += new EventHandler( OnLoaded );

			m_agent = agent;

			// These subscriptions live on the agent, so Dispose removes them. A freshly created
			// delegate with the same target and method compares equal, so -= still unhooks them.
			m_agent.ServiceEndpointChanged += new ServiceEndpointChangedEventHandler( OnServiceEndpointChanged );
			m_agent.WelcomeTemplateChanged += new WelcomeTemplateChangedEventHandler( OnWelcomeTemplateChanged );
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				m_agent.ServiceEndpointChanged -= new ServiceEndpointChangedEventHandler( OnServiceEndpointChanged );
				m_agent.WelcomeTemplateChanged -= new WelcomeTemplateChangedEventHandler( OnWelcomeTemplateChanged );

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPanel));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_updateAddressButton = new System.Windows.Forms.Button();
			this.m_serviceAddressBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.m_multiSuiteCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.m_updateAddressButton);
			this.groupBox1.Controls.Add(this.m_serviceAddressBox);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(16, 17);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(680, 95);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Director Settings";
			// 
			// m_updateAddressButton
			// 
			this.m_updateAddressButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_updateAddressButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_updateAddressButton.Location = new System.Drawing.Point(558, 47);
			this.m_updateAddressButton.Name = "m_updateAddressButton";
			this.m_updateAddressButton.Size = new System.Drawing.Size(75, 23);
			this.m_updateAddressButton.TabIndex = 3;
			this.m_updateAddressButton.Text = "Update";
			//
			// Event Handlers
			//
			this.m_updateAddressButton.Click += new EventHandler( OnClickUpdateAddress );
			// 
			// m_serviceAddressBox
			// 
			this.m_serviceAddressBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_serviceAddressBox.Location = new System.Drawing.Point(56, 50);
			this.m_serviceAddressBox.Name = "m_serviceAddressBox";
			this.m_serviceAddressBox.Size = new System.Drawing.Size(486, 20);
			this.m_serviceAddressBox.TabIndex = 2;
			this.m_serviceAddressBox.Text = "";
			//
			// Event Handlers
			//
			this.m_serviceAddressBox.TextChanged += new EventHandler( OnAddressTextChanged );
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 49);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "http://";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Hospitality Agent service address:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.m_multiSuiteCheckBox);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(16, 124);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(680, 124);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Multiple Suite Project";
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label3.Location = new System.Drawing.Point( 24, 26 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 633, 54 );
			this.label3.TabIndex = 1;
			this.label3.Text = resources.GetString("label3.Text");
			// 
			// m_multiSuiteCheckBox
			// 
			this.m_multiSuiteCheckBox.AutoSize = true;
			this.m_multiSuiteCheckBox.Location = new System.Drawing.Point(24, 92);
			this.m_multiSuiteCheckBox.Name = "m_multiSuiteCheckBox";
			this.m_multiSuiteCheckBox.Size = new System.Drawing.Size(65, 17);
			this.m_multiSuiteCheckBox.TabIndex = 0;
			this.m_multiSuiteCheckBox.Text = "Enabled";
			this.m_multiSuiteCheckBox.UseVisualStyleBackColor = true;
			this.m_multiSuiteCheckBox.CheckedChanged += new System.EventHandler(this.OnMultiSuiteChanged);
			// 
			// SettingsPanel
			// 
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(709, 319);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Name = "SettingsPanel";
			this.Size = new System.Drawing.Size(710, 319);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void OnLoaded( object sender, System.EventArgs e )
		{
			this.BeginInvoke( new MethodInvoker( RefreshControls ) );
		}

		private void RefreshControls()
		{
			Cursor.Current = Cursors.WaitCursor;

			Uri uri = m_agent.GetServiceEndpoint();

			UpdateEndpoint( uri );

			// If the value differs, setting Checked raises OnMultiSuiteChanged, which writes the
			// same value back to the agent.
			m_multiSuiteCheckBox.Checked = m_agent.GetMultiSuiteProject();

			Cursor.Current = Cursors.Default;
		}

		private void OnServiceEndpointChanged( Uri uri )
		{
			// The agent may raise this on another thread, so the call is re-posted to the UI
			// thread with the same argument.
			if ( InvokeRequired )
			{
				BeginInvoke( new ServiceEndpointChangedEventHandler( OnServiceEndpointChanged ), new object[] { uri } );
				return;
			}

			UpdateEndpoint( uri );
		}

		private void OnWelcomeTemplateChanged( string template )
		{
			if ( InvokeRequired )
			{
				BeginInvoke( new WelcomeTemplateChangedEventHandler( OnWelcomeTemplateChanged ), new object[] { template } );
				return;
			}
		}

		private void UpdateEndpoint( Uri uri )
		{
			if ( uri != null )
			{
				m_serviceAddressBox.Text = string.Format( "{0}{1}{2}{3}", uri.Host, uri.Port != 80 ? ":" : "", uri.Port != 80 ? uri.Port.ToString() : "", uri.LocalPath );
			}

			// Setting Text raises OnAddressTextChanged, which enables the button, so disabling has
			// to come afterwards. A null uri leaves the text as it is.
			m_updateAddressButton.Enabled = false;
		}

		private void UpdateWelcomeTemplate( string template )
		{
		}

		private void OnAddressTextChanged(object sender, System.EventArgs e)
		{
			m_updateAddressButton.Enabled = true;
		}

		private void OnTemplateTextChanged( object sender, System.EventArgs e )
		{
		}
		
		private void OnClickUpdateAddress(object sender, System.EventArgs e)
		{
			try
			{
				string addressString = m_serviceAddressBox.Text;

				if ( addressString == "" )
				{
					m_agent.SetServiceEndpoint( "" );
				}

				else
				{
					// The prefix is added only when it is missing; the check is case-sensitive.
					if ( !addressString.StartsWith( "http://" ) )
					{
						addressString = string.Format( "http://{0}", addressString );
					}

					Uri uri = new Uri( addressString );

					m_agent.SetServiceEndpoint( uri );
				}
			}

			catch ( Exception ex )
			{
				// A malformed address or a failure inside the agent is shown to the user, and the
				// button stays enabled so the user can retry.
				MessageBox.Show( ex.Message, "Error Setting Address", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		private void OnClickUpdateTemplate(object sender, System.EventArgs e)
		{
		}

        private void OnMultiSuiteChanged( object sender, EventArgs e )
        {
            // Each toggle is written to the agent immediately.
            m_agent.SetMultiSuiteProject( m_multiSuiteCheckBox.Checked );
        }
	}
}
