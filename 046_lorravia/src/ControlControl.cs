/*
 * Presents a two-outlet panel where the user opens or closes each outlet's relay, and shows each
 * outlet's binding and power-sensing status. On load it asks the driver for GET_PROPERTIES and
 * fills both outlet groups from the driver's cached values. After that, the driver's
 * OnPropertyChanged event is marshalled onto the UI thread and refreshes only the outlet whose
 * relay, binding or device state changed. Clicking a radio button writes the matching relay flag
 * on the driver, which sends a SET_RELAY_STATE command. The event subscription made in the
 * constructor is removed again in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace lorravia
{
	public class ControlControl : UserControl
	{
		// Required designer variable.
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton rbRelay1Closed;
		private System.Windows.Forms.RadioButton rbRelay1Opened;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.RadioButton rbRelay2Closed;
		private System.Windows.Forms.RadioButton rbRelay2Opened;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblRelay1Status;
		private System.Windows.Forms.Label lblRelay2Status;
		private System.Windows.Forms.Label lblPowerSense1;
		private System.Windows.Forms.Label lblPowerSense2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;

		/// <summary>
		/// Supplies every value shown here and receives every relay change. It is set once in the
		/// constructor and used by all the handlers below.
		/// </summary>
		private readonly Driver m_driver;

		public ControlControl( Driver driver )
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			m_driver = driver;

			// The subscription is made before Load, so replies to the GET_PROPERTIES sent on Load
			// already reach this control.
			m_driver.OnPropertyChanged += new EventHandlerProperty( OnPropertyChanged );
			m_driver.CheckInitialization();
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// A fresh delegate still removes the handler added in the constructor, because
				// delegate equality compares target and method. Without this, the driver would
				// keep calling into a disposed control.
				m_driver.OnPropertyChanged -= new EventHandlerProperty( OnPropertyChanged );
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
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbRelay1Closed = new System.Windows.Forms.RadioButton();
            this.rbRelay1Opened = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rbRelay2Closed = new System.Windows.Forms.RadioButton();
            this.rbRelay2Opened = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.lblPowerSense1 = new System.Windows.Forms.Label();
            this.lblPowerSense2 = new System.Windows.Forms.Label();
            this.lblRelay1Status = new System.Windows.Forms.Label();
            this.lblRelay2Status = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point( 25, 27 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 80, 16 );
            this.label1.TabIndex = 12;
            this.label1.Text = "Relay State:";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add( this.rbRelay1Closed );
            this.panel2.Controls.Add( this.rbRelay1Opened );
            this.panel2.Location = new System.Drawing.Point( 136, 23 );
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size( 167, 24 );
            this.panel2.TabIndex = 10;
            // 
            // rbRelay1Closed
            // 
            this.rbRelay1Closed.BackColor = System.Drawing.Color.Transparent;
            this.rbRelay1Closed.Location = new System.Drawing.Point( 96, 0 );
            this.rbRelay1Closed.Name = "rbRelay1Closed";
            this.rbRelay1Closed.Size = new System.Drawing.Size( 64, 24 );
            this.rbRelay1Closed.TabIndex = 1;
            this.rbRelay1Closed.TabStop = true;
            this.rbRelay1Closed.Text = "Closed";
            this.rbRelay1Closed.Click += new System.EventHandler( this.rbRelay1Closed_Click );
            // 
            // rbRelay1Opened
            // 
            this.rbRelay1Opened.BackColor = System.Drawing.Color.Transparent;
            this.rbRelay1Opened.Location = new System.Drawing.Point( 9, 0 );
            this.rbRelay1Opened.Name = "rbRelay1Opened";
            this.rbRelay1Opened.Size = new System.Drawing.Size( 71, 24 );
            this.rbRelay1Opened.TabIndex = 0;
            this.rbRelay1Opened.TabStop = true;
            this.rbRelay1Opened.Text = "Open";
            this.rbRelay1Opened.Click += new System.EventHandler( this.rbRelay1Open_Click );
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add( this.rbRelay2Closed );
            this.panel3.Controls.Add( this.rbRelay2Opened );
            this.panel3.Location = new System.Drawing.Point( 136, 18 );
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size( 167, 24 );
            this.panel3.TabIndex = 11;
            // 
            // rbRelay2Closed
            // 
            this.rbRelay2Closed.BackColor = System.Drawing.Color.Transparent;
            this.rbRelay2Closed.Location = new System.Drawing.Point( 96, 0 );
            this.rbRelay2Closed.Name = "rbRelay2Closed";
            this.rbRelay2Closed.Size = new System.Drawing.Size( 64, 24 );
            this.rbRelay2Closed.TabIndex = 3;
            this.rbRelay2Closed.TabStop = true;
            this.rbRelay2Closed.Text = "Closed";
            this.rbRelay2Closed.Click += new System.EventHandler( this.rbRelay2Closed_Click );
            // 
            // rbRelay2Opened
            // 
            this.rbRelay2Opened.BackColor = System.Drawing.Color.Transparent;
            this.rbRelay2Opened.Location = new System.Drawing.Point( 9, 0 );
            this.rbRelay2Opened.Name = "rbRelay2Opened";
            this.rbRelay2Opened.Size = new System.Drawing.Size( 63, 24 );
            this.rbRelay2Opened.TabIndex = 2;
            this.rbRelay2Opened.TabStop = true;
            this.rbRelay2Opened.Text = "Open";
            this.rbRelay2Opened.Click += new System.EventHandler( this.rbRelay2Opened_Click );
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point( 25, 22 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 80, 16 );
            this.label2.TabIndex = 13;
            this.label2.Text = "Relay State:";
            // 
            // lblPowerSense1
            // 
            this.lblPowerSense1.BackColor = System.Drawing.Color.Transparent;
            this.lblPowerSense1.Location = new System.Drawing.Point( 25, 64 );
            this.lblPowerSense1.Name = "lblPowerSense1";
            this.lblPowerSense1.Size = new System.Drawing.Size( 104, 16 );
            this.lblPowerSense1.TabIndex = 15;
            this.lblPowerSense1.Text = "Power Sensing:";
            // 
            // lblPowerSense2
            // 
            this.lblPowerSense2.BackColor = System.Drawing.Color.Transparent;
            this.lblPowerSense2.Location = new System.Drawing.Point( 25, 59 );
            this.lblPowerSense2.Name = "lblPowerSense2";
            this.lblPowerSense2.Size = new System.Drawing.Size( 104, 16 );
            this.lblPowerSense2.TabIndex = 16;
            this.lblPowerSense2.Text = "Power Sensing:";
            // 
            // lblRelay1Status
            // 
            this.lblRelay1Status.BackColor = System.Drawing.Color.Transparent;
            this.lblRelay1Status.Enabled = false;
            this.lblRelay1Status.Location = new System.Drawing.Point( 144, 64 );
            this.lblRelay1Status.Name = "lblRelay1Status";
            this.lblRelay1Status.Size = new System.Drawing.Size( 155, 16 );
            this.lblRelay1Status.TabIndex = 17;
            this.lblRelay1Status.Text = "Disabled";
            // 
            // lblRelay2Status
            // 
            this.lblRelay2Status.BackColor = System.Drawing.Color.Transparent;
            this.lblRelay2Status.Enabled = false;
            this.lblRelay2Status.Location = new System.Drawing.Point( 144, 59 );
            this.lblRelay2Status.Name = "lblRelay2Status";
            this.lblRelay2Status.Size = new System.Drawing.Size( 156, 16 );
            this.lblRelay2Status.TabIndex = 18;
            this.lblRelay2Status.Text = "Disabled";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add( this.label1 );
            this.groupBox1.Controls.Add( this.panel2 );
            this.groupBox1.Controls.Add( this.lblPowerSense1 );
            this.groupBox1.Controls.Add( this.lblRelay1Status );
            this.groupBox1.Location = new System.Drawing.Point( 14, 21 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size( 328, 93 );
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Outlet 1";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add( this.label2 );
            this.groupBox2.Controls.Add( this.lblPowerSense2 );
            this.groupBox2.Controls.Add( this.panel3 );
            this.groupBox2.Controls.Add( this.lblRelay2Status );
            this.groupBox2.Location = new System.Drawing.Point( 14, 126 );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size( 328, 93 );
            this.groupBox2.TabIndex = 20;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Outlet 2";
            // 
            // ControlControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add( this.groupBox2 );
            this.Controls.Add( this.groupBox1 );
            this.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.Name = "ControlControl";
            this.Size = new System.Drawing.Size( 356, 241 );
            this.Load += new System.EventHandler( this.ControlControl_Load );
            this.panel2.ResumeLayout( false );
            this.panel3.ResumeLayout( false );
            this.groupBox1.ResumeLayout( false );
            this.groupBox2.ResumeLayout( false );
            this.ResumeLayout( false );

		}
		#endregion

		#region Property updating (event handlers)

		/// <summary>
		/// Called to update the UI from the driver
		/// </summary>
		/// <param name="prop"></param>
		/// <param name="val"></param>
		void OnPropertyChanged( Property prop, object val )
		{
			// Driver events may be raised off the UI thread. BeginInvoke re-posts the same call to
			// this control's thread without waiting for it, and that second call takes the else
			// branch.
			if( InvokeRequired )
			{
				BeginInvoke( new EventHandlerProperty( OnPropertyChanged ), new Object[]{prop, val} );
			}
			else
			{
				// Only relay, binding and device properties are handled. Firmware, MAC, LED,
				// online, settling-time and hold-ramp properties fall to default and are ignored
				// by this panel.
				switch( prop )
				{
					case Property.relay_1_state:
						PopulateRelayControls( 1 );
						break;
					case Property.relay_2_state:
						PopulateRelayControls( 2 );
						break;
					// Binding and device changes share PopulateBindingControls because the status
					// text depends on both values together.
					case Property.bound_1_state:
						PopulateBindingControls( 1 );
						break;
					case Property.bound_2_state:
						PopulateBindingControls( 2 );
						break;
					case Property.device_1_state:
						PopulateBindingControls( 1 );
						break;
					case Property.device_2_state:
						PopulateBindingControls( 2 );
						break;
					default:
						//do nothing
						break;
				}
			}
		}
		#endregion

		/// <summary>
		/// Refreshes both outlets from the driver's cached values. For each outlet, the relay
		/// buttons are checked before the binding decides whether those buttons are enabled.
		/// </summary>
		void PopulatePropertyBoxes()
		{
			PopulateRelayControls( 1 );
			PopulateBindingControls( 1 );
			PopulateRelayControls( 2 );
			PopulateBindingControls( 2 );
		}

		/// <summary>
		/// Populate the UI depending on the relay statue
		/// </summary>
		/// <param name="outletId">Identifies outlet 1 or 2</param>
		void PopulateRelayControls( int outletId )
		{
			// Any outletId other than 1 selects outlet 2. A true flag means closed: Relay1Flag
			// true checks Closed and unchecks Open in the first group. The driver's flags start as
			// true, so both groups show Closed until a report arrives.
			bool val = false;
			RadioButton closedButton;
			RadioButton openedButton;

			if( outletId == 1 )
			{
				val = m_driver.Relay1Flag;
				closedButton = rbRelay1Closed;
				openedButton = rbRelay1Opened;
			}
			else
			{
				val = m_driver.Relay2Flag;
				closedButton = rbRelay2Closed;
				openedButton = rbRelay2Opened;
			}

			if (val == true)
			{
				closedButton.Checked = true;
				openedButton.Checked = false;
			}
			else
			{
				closedButton.Checked = false;
				openedButton.Checked = true;
			}
		}

		/// <summary>
		/// Populate the UI depending on the binding state
		/// </summary>
		/// <param name="WhichOutlet">Identifies outlet 1 or 2</param>
		void PopulateBindingControls( int WhichOutlet )
		{
			// Any value other than 1 selects outlet 2. Only a CONTACT binding enables power
			// sensing and locks the relay buttons. NONE unlocks the buttons, and any other binding
			// locks them and shows Disabled.
			BindingState boundState;
			PowerState deviceState;
			RadioButton closedButton;
			RadioButton openedButton;
			Label powerSensingLabel;
			Label powerSensingStatus;

			if( WhichOutlet == 1 )
			{
				boundState = m_driver.Bound1State;
				deviceState = m_driver.Device1State;
				closedButton = rbRelay1Closed;
				openedButton = rbRelay1Opened;
				powerSensingLabel = lblPowerSense1;
				powerSensingStatus = lblRelay1Status;
			}
			else
			{
				boundState = m_driver.Bound2State;
				deviceState = m_driver.Device2State;
				closedButton = rbRelay2Closed;
				openedButton = rbRelay2Opened;
				powerSensingLabel = lblPowerSense2;
				powerSensingStatus = lblRelay2Status;
			}

			if( boundState == BindingState.BINDING_CONTACT )
			{
				powerSensingLabel.Enabled = true;
				if( deviceState == PowerState.OFF )
				{
					powerSensingStatus.Text = "Device is OFF";
					powerSensingStatus.ForeColor = Color.Red;
				}
				else if( deviceState == PowerState.ON )
				{
					powerSensingStatus.Text = "Device is ON";
					powerSensingStatus.ForeColor = Color.Green;
				}
				else
				{
					// Any PowerState other than OFF or ON, such as UNLEARNED, lands here.
					powerSensingStatus.Text = "Device Unlearned";
					powerSensingStatus.ForeColor = Color.Orange;
				}
				closedButton.Enabled = false;
				openedButton.Enabled = false;
				powerSensingStatus.Enabled = true;
			}
			else
			{
				if( boundState == BindingState.BINDING_NONE )
				{
					closedButton.Enabled = true;
					openedButton.Enabled = true;
				}
				else
				{
					closedButton.Enabled = false;
					openedButton.Enabled = false;
				}
				powerSensingLabel.Enabled = false;
				powerSensingStatus.Text = "Disabled";
				powerSensingStatus.Enabled = false;
			}
		}

		#region Relay Control event handlers
		/// <summary>
		/// Writing Relay1Flag sends SET_RELAY_STATE because the driver is not applying a report at
		/// this moment. A relay_1_state element later handled by OnDataFromDriver refreshes these
		/// buttons again.
		/// </summary>
		private void rbRelay1Closed_Click(object sender, System.EventArgs e)
		{
			rbRelay1Opened.Checked = false;
			m_driver.Relay1Flag = true;
		}

		private void rbRelay1Open_Click(object sender, System.EventArgs e)
		{
			rbRelay1Closed.Checked = false;
			m_driver.Relay1Flag = false;
		}

		private void rbRelay2Closed_Click(object sender, System.EventArgs e)
		{
			rbRelay2Opened.Checked = false;
			m_driver.Relay2Flag = true;
		}

		private void rbRelay2Opened_Click(object sender, System.EventArgs e)
		{
			rbRelay2Closed.Checked = false;
			m_driver.Relay2Flag = false;
		}
		#endregion

		private void ControlControl_Load(object sender, System.EventArgs e)
		{
			// Send a GET_PROPERTIES command to the driver the first time
			// we're "shown".  This will provide the current MAC address, 
			// current firmware version, and current LED state to our 
			// properties page.
			DriverCommand cmd;
			// The reply is parsed by the driver's OnDataFromDriver, which raises the events
			// handled above. Until then, PopulatePropertyBoxes shows the values already cached in
			// the driver.
			cmd = new DriverCommand( "GET_PROPERTIES" );
			m_driver.DataToDriver( cmd.Data );
			PopulatePropertyBoxes();
		}	
	}
}
