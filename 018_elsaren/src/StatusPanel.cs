using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;

namespace elsaren
{
	/// <summary>
	/// Shows the room's state as the Hospitality driver reports it (GET_ROOM_STATE) and the outside
	/// temperature, and checks the guest in or out or reprovisions the room.
	/// </summary>
	public class StatusPanel : System.Windows.Forms.UserControl
	{
		private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		private Agent m_agent;
		private System.ComponentModel.IContainer components;
		private Label lb_CheckedIn;
		private Label lb_Building;
		private Label lb_Room;
		private Label lb_Customer;
		private Label lb_WelcomeMessage;
		private Label lb_Temperature;
		private TextBox tb_Customer;
		private Button bt_CheckIn;
		private Button bt_CheckOut;
		private Button bt_Reprovision;
		private Button bt_Refresh;

		private RoomState m_state = new RoomState();

		public StatusPanel( Agent agent )
		{
			InitializeComponent();

			m_agent = agent;
			m_agent.OutsideTemperatureChanged += new OutsideTemperatureChangedEventHandler( OnOutsideTemperatureChanged );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				m_agent.OutsideTemperatureChanged -= new OutsideTemperatureChangedEventHandler( OnOutsideTemperatureChanged );
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void StatusPanel_Load( object sender, EventArgs e )
		{
			// Deferred so the panel is drawn before the agent is queried.
			this.BeginInvoke( new MethodInvoker( RefreshControls ) );
		}

		private void RefreshControls()
		{
			Cursor.Current = Cursors.WaitCursor;

			// A driver that gives no usable room state leaves the panel empty.
			try
			{
				m_state = m_agent.GetRoomState();
			}
			catch ( Exception ex )
			{
				log.Error( "Error getting the room state from director", ex );
				m_state = new RoomState();
			}

			lb_CheckedIn.Text = m_state.CheckedIn ? "Checked in" : "Not checked in";
			lb_Building.Text = "Building: " + m_state.Building;
			lb_Room.Text = "Room: " + m_state.Room;
			lb_Customer.Text = "Guest: " + m_state.CustomerName;
			lb_WelcomeMessage.Text = "Welcome message: " + m_state.WelcomeMessage;
			tb_Customer.Text = m_state.CustomerName;
			bt_CheckIn.Enabled = !m_state.CheckedIn;
			bt_CheckOut.Enabled = m_state.CheckedIn;
			bt_Reprovision.Enabled = m_state.CheckedIn;

			UpdateTemperature( m_agent.GetOutsideTemperature() );

			Cursor.Current = Cursors.Default;
		}

		private void OnOutsideTemperatureChanged( string temperature )
		{
			// Agent events may arrive off the UI thread.
			if ( InvokeRequired )
			{
				BeginInvoke( new OutsideTemperatureChangedEventHandler( OnOutsideTemperatureChanged ), new object[] { temperature } );
				return;
			}

			UpdateTemperature( temperature );
		}

		private void UpdateTemperature( string temperature )
		{
			lb_Temperature.Text = "Outside temperature: " + temperature;
		}

		private void OnClickCheckIn( object sender, EventArgs e )
		{
			m_agent.CheckIn( m_state.Room, tb_Customer.Text );
			RefreshControls();
		}

		private void OnClickCheckOut( object sender, EventArgs e )
		{
			m_agent.CheckOut( m_state.Room );
			RefreshControls();
		}

		private void OnClickReprovision( object sender, EventArgs e )
		{
			m_agent.Reprovision( m_state.Room, tb_Customer.Text );
			RefreshControls();
		}

		private void OnClickRefresh( object sender, EventArgs e )
		{
			RefreshControls();
		}

		private void InitializeComponent()
		{
			this.lb_CheckedIn = new System.Windows.Forms.Label();
			this.lb_Building = new System.Windows.Forms.Label();
			this.lb_Room = new System.Windows.Forms.Label();
			this.lb_Customer = new System.Windows.Forms.Label();
			this.lb_WelcomeMessage = new System.Windows.Forms.Label();
			this.lb_Temperature = new System.Windows.Forms.Label();
			this.tb_Customer = new System.Windows.Forms.TextBox();
			this.bt_CheckIn = new System.Windows.Forms.Button();
			this.bt_CheckOut = new System.Windows.Forms.Button();
			this.bt_Reprovision = new System.Windows.Forms.Button();
			this.bt_Refresh = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lb_CheckedIn
			// 
			this.lb_CheckedIn.AutoSize = true;
			this.lb_CheckedIn.Location = new System.Drawing.Point(17, 14);
			this.lb_CheckedIn.Name = "lb_CheckedIn";
			this.lb_CheckedIn.TabIndex = 0;
			// 
			// lb_Building
			// 
			this.lb_Building.AutoSize = true;
			this.lb_Building.Location = new System.Drawing.Point(17, 38);
			this.lb_Building.Name = "lb_Building";
			this.lb_Building.TabIndex = 1;
			// 
			// lb_Room
			// 
			this.lb_Room.AutoSize = true;
			this.lb_Room.Location = new System.Drawing.Point(17, 62);
			this.lb_Room.Name = "lb_Room";
			this.lb_Room.TabIndex = 2;
			// 
			// lb_Customer
			// 
			this.lb_Customer.AutoSize = true;
			this.lb_Customer.Location = new System.Drawing.Point(17, 86);
			this.lb_Customer.Name = "lb_Customer";
			this.lb_Customer.TabIndex = 3;
			// 
			// lb_WelcomeMessage
			// 
			this.lb_WelcomeMessage.AutoSize = true;
			this.lb_WelcomeMessage.Location = new System.Drawing.Point(17, 110);
			this.lb_WelcomeMessage.Name = "lb_WelcomeMessage";
			this.lb_WelcomeMessage.TabIndex = 4;
			// 
			// lb_Temperature
			// 
			this.lb_Temperature.AutoSize = true;
			this.lb_Temperature.Location = new System.Drawing.Point(17, 134);
			this.lb_Temperature.Name = "lb_Temperature";
			this.lb_Temperature.TabIndex = 5;
			// 
			// tb_Customer
			// 
			this.tb_Customer.Location = new System.Drawing.Point(20, 168);
			this.tb_Customer.Name = "tb_Customer";
			this.tb_Customer.Size = new System.Drawing.Size(200, 20);
			this.tb_Customer.TabIndex = 6;
			// 
			// bt_CheckIn
			// 
			this.bt_CheckIn.Location = new System.Drawing.Point(20, 198);
			this.bt_CheckIn.Name = "bt_CheckIn";
			this.bt_CheckIn.Size = new System.Drawing.Size(90, 23);
			this.bt_CheckIn.TabIndex = 7;
			this.bt_CheckIn.Text = "Check In";
			this.bt_CheckIn.Click += new System.EventHandler(this.OnClickCheckIn);
			// 
			// bt_CheckOut
			// 
			this.bt_CheckOut.Location = new System.Drawing.Point(116, 198);
			this.bt_CheckOut.Name = "bt_CheckOut";
			this.bt_CheckOut.Size = new System.Drawing.Size(90, 23);
			this.bt_CheckOut.TabIndex = 8;
			this.bt_CheckOut.Text = "Check Out";
			this.bt_CheckOut.Click += new System.EventHandler(this.OnClickCheckOut);
			// 
			// bt_Reprovision
			// 
			this.bt_Reprovision.Location = new System.Drawing.Point(212, 198);
			this.bt_Reprovision.Name = "bt_Reprovision";
			this.bt_Reprovision.Size = new System.Drawing.Size(90, 23);
			this.bt_Reprovision.TabIndex = 9;
			this.bt_Reprovision.Text = "Reprovision";
			this.bt_Reprovision.Click += new System.EventHandler(this.OnClickReprovision);
			// 
			// bt_Refresh
			// 
			this.bt_Refresh.Location = new System.Drawing.Point(308, 198);
			this.bt_Refresh.Name = "bt_Refresh";
			this.bt_Refresh.Size = new System.Drawing.Size(90, 23);
			this.bt_Refresh.TabIndex = 10;
			this.bt_Refresh.Text = "Refresh";
			this.bt_Refresh.Click += new System.EventHandler(this.OnClickRefresh);
			// 
			// StatusPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.bt_Refresh);
			this.Controls.Add(this.bt_Reprovision);
			this.Controls.Add(this.bt_CheckOut);
			this.Controls.Add(this.bt_CheckIn);
			this.Controls.Add(this.tb_Customer);
			this.Controls.Add(this.lb_Temperature);
			this.Controls.Add(this.lb_WelcomeMessage);
			this.Controls.Add(this.lb_Customer);
			this.Controls.Add(this.lb_Room);
			this.Controls.Add(this.lb_Building);
			this.Controls.Add(this.lb_CheckedIn);
			this.Name = "StatusPanel";
			this.Size = new System.Drawing.Size(634, 412);
			this.Load += new System.EventHandler(this.StatusPanel_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
