/*
 * Hosts a Display Report button that opens the load schedule report. Before opening it, the click
 * handler walks each device of type din_rail_dimmer and resolves it to a protocol device ID the
 * way Load does. It reads values from the panel, its driver and the classes of its visible
 * bindings into locals. The report form then gathers its own loads by itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;

namespace Quasario.Reports
{
	public class LoadSchedulePropertiesControl : System.Windows.Forms.UserControl
	{
		public LoadSchedulePropertiesControl()
		{
			InitializeComponent();
		}

		private void displayReportButton_Click(object sender, EventArgs e)
		{
			ItemList panels = C4System.Instance.ItemManager.GetDevicesOfType(new string[] {"din_rail_dimmer"});
			foreach (Device panel in panels)
			{
				string toString = panel.ToString();
				string deviceName = panel.Name;
				string parentName = panel.Room.Name;
				int deviceID = panel.ID;
				string deviceType = panel.DeviceType;
				int devDriverId = panel.Driver.DeviceID;
				string driverID = panel.Driver.DriverID;
				string driverToString = panel.Driver.ToString();
				string driverName = panel.Driver.Name;

				int id = 0;
				// A proxy with no protocol device is skipped. A device that is neither a proxy nor
				// a protocol device keeps id 0, and its bindings are looked up under 0.
				if (panel is ProxyDevice)
				{
					ProxyDevice protacb = panel as ProxyDevice;
					int protacbID = protacb.ID;
					if (protacb.ProtocolDevice == null)
						continue;
					id = protacb.ProtocolDevice.ID;
				}
				else if (panel is ProtocolDevice)
				{
					id = (panel as ProtocolDevice).ID;
				}

				foreach (Client.Binding binding in C4System.Instance.BindingManager.GetVisibleDeviceBindingsById(id))
				{
					foreach (string bindingClass in binding.Classes)
					{
						string bindingInfo = binding.BindingInfo;
						BindingType bindingType = binding.BindingType;
					}
				}
			}

			// Shown modeless, so the handler returns once the form appears and each click opens
			// another form.
			LoadScheduleReportForm lsrf = new LoadScheduleReportForm();
			lsrf.StartPosition = FormStartPosition.CenterScreen;
			lsrf.Show();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.displayReportButton = new System.Windows.Forms.Button();
			this.m_bottomHeader = new Quasario.Designer.Controls.GradientPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_noConnectionsLabel = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// displayReportButton
			// 
			this.displayReportButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.displayReportButton.Location = new System.Drawing.Point(333, 361);
			this.displayReportButton.Name = "displayReportButton";
			this.displayReportButton.Size = new System.Drawing.Size(106, 23);
			this.displayReportButton.TabIndex = 0;
			this.displayReportButton.Text = "Display Report";
			this.displayReportButton.UseVisualStyleBackColor = true;
			this.displayReportButton.Click += new System.EventHandler(this.displayReportButton_Click);
			// 
			// m_bottomHeader
			// 
			this.m_bottomHeader.Dock = DockStyle.Top;
			this.m_bottomHeader.HasBottomBorder = true;
			this.m_bottomHeader.HasTopBorder = false;
			this.m_bottomHeader.Location = new System.Drawing.Point(0, 0);
			this.m_bottomHeader.Name = "m_bottomHeader";
			this.m_bottomHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.Light;
			this.m_bottomHeader.Size = new System.Drawing.Size(452, 23);
			this.m_bottomHeader.TabIndex = 10;
			this.m_bottomHeader.Text = "Load Schedule Report";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Window;
			this.panel1.Controls.Add(this.m_noConnectionsLabel);
			this.panel1.Controls.Add(this.displayReportButton);
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 23);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(452, 397);
			this.panel1.TabIndex = 11;
			// 
			// m_noConnectionsLabel
			// 
			this.m_noConnectionsLabel.BackColor = System.Drawing.Color.White;
			this.m_noConnectionsLabel.Dock = DockStyle.Top;
			this.m_noConnectionsLabel.Location = new System.Drawing.Point(0, 0);
			this.m_noConnectionsLabel.Name = "m_noConnectionsLabel";
			this.m_noConnectionsLabel.Size = new System.Drawing.Size(452, 58);
			this.m_noConnectionsLabel.TabIndex = 18;
			this.m_noConnectionsLabel.Text = "There are no properties for the selected report";
			this.m_noConnectionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LoadSchedulePropertiesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.m_bottomHeader);
			this.Name = "LoadSchedulePropertiesControl";
			this.Size = new System.Drawing.Size(452, 420);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button displayReportButton;
		private Quasario.Designer.Controls.GradientPanel m_bottomHeader;
		private System.Windows.Forms.Panel panel1;
		private Label m_noConnectionsLabel;
	}
}
