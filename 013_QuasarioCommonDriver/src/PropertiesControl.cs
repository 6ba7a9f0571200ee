/*
 * A user control that shows a controller's ZigBee server status and SD video mode, hiding each
 * section the controller does not support. On Load it shows the current values and subscribes to
 * the controller's change events. Those handlers move to the UI thread through Invoke before
 * touching any control, and Dispose unsubscribes under the same support checks. A video choice the
 * user makes is written back to the controller. m_updating stops that write-back while the control
 * is applying a value that came from the controller. The link label opens a ZigBee configuration
 * dialog chosen by the server version.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Designer.Interfaces;
using Quasario.Client;

namespace Quasario.Common.Driver
{  
	public class PropertiesControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.LinkLabel m_editZigbeeLinkLabel;
		private System.Windows.Forms.TextBox m_zserverStatusTextBox;
		private System.Windows.Forms.Label m_zserverLabel;
		private System.Windows.Forms.Label m_videoLabel;
		private System.Windows.Forms.RadioButton m_palRadioButton;
		private System.Windows.Forms.RadioButton m_ntscRadioButton;
		
		private readonly ControllerBase m_controller;
		
		// Avoid feedback loops when syncing w/director.
		private bool m_updating = false;
		
		private System.ComponentModel.Container components = null;
		
		public PropertiesControl(ControllerBase controller)
		{
			InitializeComponent();
			
			m_controller = controller;
		}
		
		#region Load/Save
		private void PropertiesControl_Load(object sender, EventArgs e)
		{
			if(m_controller.SupportsVideo == true)
			{
				m_controller.OnVideoModeChange += new EventVideoModeChange(OnVideoModeChange);
				UpdateVideoMode(m_controller.VideoMode);
			}
			else
			{
				m_videoLabel.Visible = false;
				m_ntscRadioButton.Visible = false;
				m_palRadioButton.Visible = false;
			}
			
			if(m_controller.SupportsZServer2 == true)
			{
				// The handler is called directly so the current status appears at once, before any
				// change event arrives.
				m_driver_ZServerStatusChanged(m_controller.ZServerStatus);
				m_controller.ZServerStatusChanged += new ZServerStatusChangedHandler(m_driver_ZServerStatusChanged);
			}
			else
			{
				m_editZigbeeLinkLabel.Visible = false;
				m_zserverStatusTextBox.Visible = false;
				m_zserverLabel.Visible = false;
			}
		}
		
		/// <summary>
		/// Any mode other than NTSC or PAL disables both buttons and leaves their previous checked
		/// state as it was.
		/// </summary>
		private void UpdateVideoMode(VideoModes mode)
		{
			// Avoid feedback loops when syncing w/director.
			m_updating = true;
			
			if(mode == VideoModes.SD_NTSC)
			{
				m_ntscRadioButton.Enabled = true;
				m_palRadioButton.Enabled = true;
				m_ntscRadioButton.Checked = true;
			}
			else if(mode == VideoModes.SD_PAL)
			{
				m_ntscRadioButton.Enabled = true;
				m_palRadioButton.Enabled = true;
				m_palRadioButton.Checked = true;
			}
			else
			{
				m_ntscRadioButton.Enabled = false;
				m_palRadioButton.Enabled = false;
			}
			
			m_updating = false;
		}
		
		private void OnVideoModeChange(VideoModes mode)
		{
			// Controller events may arrive on a non-UI thread. Invoke re-runs this same method on
			// the control's thread and waits for it.
			if(InvokeRequired == true)
			{
				Invoke(new EventVideoModeChange(OnVideoModeChange), new object[] { mode });
				return;
			}
			
			UpdateVideoMode(mode);
		}
		
		private void m_driver_ZServerStatusChanged(string status)
		{
			if(InvokeRequired == true)
			{
				Invoke(new ZServerStatusChangedHandler(m_driver_ZServerStatusChanged), new object[] { status });
				return;
			}
			
			m_zserverStatusTextBox.Text = status;
		}
		#endregion
		
		public PropertiesControl()
		{
			InitializeComponent();
		}
	
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if(disposing == true)
			{
				// Each removal is guarded by the same check that guarded the subscription in Load.
				// A new delegate to the same method compares equal, so this removes the handler
				// that was added.
				if(m_controller.SupportsVideo == true)
				{
					m_controller.OnVideoModeChange -= new EventVideoModeChange(OnVideoModeChange);
				}
				
				if(m_controller.SupportsZServer2 == true)
				{
					m_controller.ZServerStatusChanged -= new ZServerStatusChangedHandler(m_driver_ZServerStatusChanged);
				}
				
				if(components != null)
				{
					components.Dispose();
				}
			}
			
			base.Dispose(disposing);
		}
		#endregion

		#region Designer-generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_editZigbeeLinkLabel = new System.Windows.Forms.LinkLabel();
			this.m_zserverStatusTextBox = new System.Windows.Forms.TextBox();
			this.m_zserverLabel = new System.Windows.Forms.Label();
			this.m_videoLabel = new System.Windows.Forms.Label();
			this.m_palRadioButton = new System.Windows.Forms.RadioButton();
			this.m_ntscRadioButton = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// m_editZigbeeLinkLabel
			// 
			this.m_editZigbeeLinkLabel.AutoSize = true;
			this.m_editZigbeeLinkLabel.Location = new System.Drawing.Point(189, 15);
			this.m_editZigbeeLinkLabel.Name = "m_editZigbeeLinkLabel";
			this.m_editZigbeeLinkLabel.Size = new System.Drawing.Size(127, 13);
			this.m_editZigbeeLinkLabel.TabIndex = 15;
			this.m_editZigbeeLinkLabel.TabStop = true;
			this.m_editZigbeeLinkLabel.Text = "Edit ZigBee Configuration";
			this.m_editZigbeeLinkLabel.VisitedLinkColor = System.Drawing.Color.Blue;
			this.m_editZigbeeLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_editZigbeeLinkLabel_LinkClicked);
			// 
			// m_zserverStatusTextBox
			// 
			this.m_zserverStatusTextBox.Location = new System.Drawing.Point(98, 12);
			this.m_zserverStatusTextBox.Name = "m_zserverStatusTextBox";
			this.m_zserverStatusTextBox.ReadOnly = true;
			this.m_zserverStatusTextBox.Size = new System.Drawing.Size(85, 20);
			this.m_zserverStatusTextBox.TabIndex = 14;
			this.m_zserverStatusTextBox.Text = "Unknown";
			// 
			// m_zserverLabel
			// 
			this.m_zserverLabel.AutoSize = true;
			this.m_zserverLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_zserverLabel.Location = new System.Drawing.Point(15, 15);
			this.m_zserverLabel.Name = "m_zserverLabel";
			this.m_zserverLabel.Size = new System.Drawing.Size(77, 13);
			this.m_zserverLabel.TabIndex = 13;
			this.m_zserverLabel.Text = "Zigbee Server:";
			// 
			// m_videoLabel
			// 
			this.m_videoLabel.AutoSize = true;
			this.m_videoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_videoLabel.Location = new System.Drawing.Point(7, 43);
			this.m_videoLabel.Name = "m_videoLabel";
			this.m_videoLabel.Size = new System.Drawing.Size(85, 13);
			this.m_videoLabel.TabIndex = 11;
			this.m_videoLabel.Text = "SD Video Mode:";
			// 
			// m_palRadioButton
			// 
			this.m_palRadioButton.AutoSize = true;
			this.m_palRadioButton.Location = new System.Drawing.Point(98, 64);
			this.m_palRadioButton.Name = "m_palRadioButton";
			this.m_palRadioButton.Size = new System.Drawing.Size(275, 17);
			this.m_palRadioButton.TabIndex = 19;
			this.m_palRadioButton.Text = "PAL (Europe, Africa, Australia, South America, China)";
			this.m_palRadioButton.UseVisualStyleBackColor = true;
			// 
			// m_ntscRadioButton
			// 
			this.m_ntscRadioButton.AutoSize = true;
			this.m_ntscRadioButton.Location = new System.Drawing.Point(98, 41);
			this.m_ntscRadioButton.Name = "m_ntscRadioButton";
			this.m_ntscRadioButton.Size = new System.Drawing.Size(236, 17);
			this.m_ntscRadioButton.TabIndex = 18;
			this.m_ntscRadioButton.Text = "NTSC (US, Canada, Central America, Japan)";
			this.m_ntscRadioButton.UseVisualStyleBackColor = true;
			this.m_ntscRadioButton.CheckedChanged += new System.EventHandler(this.OnVideoCheckChanged);
			// 
			// PropertiesControl
			// 
			this.Controls.Add(this.m_palRadioButton);
			this.Controls.Add(this.m_ntscRadioButton);
			this.Controls.Add(this.m_editZigbeeLinkLabel);
			this.Controls.Add(this.m_zserverStatusTextBox);
			this.Controls.Add(this.m_zserverLabel);
			this.Controls.Add(this.m_videoLabel);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(450, 100);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		
		private void m_editZigbeeLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The ComposerHE application target is refused before the controller is asked for a
			// server version.
			if(C4System.Instance.ApplicationTarget() == C4System.appTarget.COMPOSER_HE)
			{
				MessageBox.Show(this, "ComposerHE cannot be used to configure ZigBee settings.", Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				int serverVersion = m_controller.ZServerVersion;
			
				// Server version 1 opens ZigbeeManagerForm and version 2 opens
				// ZigbeeProManagerForm. Any other value is reported as a failure to read settings.
				if(serverVersion == 1)
				{
					ZigbeeManagerForm form = new ZigbeeManagerForm();
					form.Controller = m_controller;
					form.ShowDialog(this);
				}
				else if(serverVersion == 2)
				{
					ZigbeeProManagerForm form =  new ZigbeeProManagerForm();
					form.Controller = m_controller;
					form.ShowDialog(this);
				}
				else
				{
					MessageBox.Show(this, "An error occurred while receiving ZigBee settings from director.", Application.ProductName,
						MessageBoxButtons.OK, MessageBoxIcon.Error); 
				}
			}
		}
		/// <summary>
		/// Only the NTSC button is wired to this handler. Checking PAL unchecks NTSC, so it runs
		/// for either choice, and PAL's state decides the mode. For example, a click on PAL
		/// unchecks NTSC, this handler runs, and because PAL is checked the controller is set to
		/// SD_PAL.
		/// </summary>
		private void OnVideoCheckChanged(object sender, System.EventArgs e)
		{
			// Set during UpdateVideoMode, so check changes made by the code are not sent back to
			// the controller.
			if(m_updating == true)
			{
				return;
			}
		
			if(m_palRadioButton.Checked == true)
			{
				m_controller.VideoMode = VideoModes.SD_PAL;
			}
			else
			{
				m_controller.VideoMode = VideoModes.SD_NTSC;
			}
		}
   }
}
