/*
 * Shows the driver's auto-scan and ignore-device-initiated flags as two check boxes. On load it
 * subscribes to the driver's OnPropertyChanged event, then asks for the auto-scan state and for
 * the ignore flag through UpdateAllProperties. Replies parsed by the driver raise the event, and
 * the handler copies the driver's cached values into the boxes. Clicking a box sends the matching
 * SET command, and Dispose removes the subscription.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common.Driver;

namespace discchanger_232_sony_cx777es
{
	/// <summary>
	/// Summary description for Properties.
	/// </summary>
	public class PropertiesControl : UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private CheckBox AutoScan_CheckBox;
		private CheckBox chkIgnoreDeviceInitiated;

		readonly Driver m_driver;

		public PropertiesControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_driver = driver;
		}

		private void Properties_load(object sender, System.EventArgs e)
		{
			// Subscribing before the requests are sent means a reply handled during DataToDriver
			// still reaches this control.
			m_driver.OnPropertyChanged += new EventHandlerProperty(OnPropertyChanged);
			var driverCommand = new DriverCommand("GET_AUTOSCAN");
        	m_driver.DataToDriver(driverCommand.Data);
        	m_driver.UpdateAllProperties();
		}

		private void Send(string data)
		{
			m_driver.DataToDriver(data);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// A new delegate with the same target and method compares equal, so this removes
				// the earlier handler; leaving it would keep the disposed control reachable from
				// the driver.
				m_driver.OnPropertyChanged -= new EventHandlerProperty(OnPropertyChanged);
				if (components != null)
				{
					components.Dispose();
				}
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
			this.AutoScan_CheckBox = new System.Windows.Forms.CheckBox();
			this.chkIgnoreDeviceInitiated = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// AutoScan_CheckBox
			// 
			this.AutoScan_CheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AutoScan_CheckBox.Location = new System.Drawing.Point(32, 24);
			this.AutoScan_CheckBox.Name = "AutoScan_CheckBox";
			this.AutoScan_CheckBox.Size = new System.Drawing.Size(136, 24);
			this.AutoScan_CheckBox.TabIndex = 0;
			this.AutoScan_CheckBox.Text = "Auto Scan Enabled";
			this.AutoScan_CheckBox.Click += new System.EventHandler(this.AutoScanCheck_click);
			// 
			// chkIgnoreDeviceInitiated
			// 
			this.chkIgnoreDeviceInitiated.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkIgnoreDeviceInitiated.Location = new System.Drawing.Point(32, 45);
			this.chkIgnoreDeviceInitiated.Name = "chkIgnoreDeviceInitiated";
			this.chkIgnoreDeviceInitiated.Size = new System.Drawing.Size(289, 38);
			this.chkIgnoreDeviceInitiated.TabIndex = 1;
			this.chkIgnoreDeviceInitiated.Text = "Ignore Unexpected Play, Stop or Pause";
			this.chkIgnoreDeviceInitiated.Click += new System.EventHandler(this.chkIgnoreDeviceInitiated_Click);
			// 
			// PropertiesControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.chkIgnoreDeviceInitiated);
			this.Controls.Add(this.AutoScan_CheckBox);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(376, 352);
			this.Load += new System.EventHandler(this.Properties_load);
			this.ResumeLayout(false);

		}
		#endregion

		private void AutoScanCheck_click(object sender, System.EventArgs e)
		{
			var driverCommand = new DriverCommand("SET_AUTOSCAN");
			// For an auto-checking CheckBox, Checked is already toggled when Click fires, so this
			// sends the new state.
			driverCommand.AddStaticParameter("STATE", "BOOL", AutoScan_CheckBox.Checked.ToString());
			m_driver.DataToDriver(driverCommand.Data);
		}

		private void OnPropertyChanged(Property prop, object val)
		{
			switch (prop)
			{
				case Property.AutoScan_state:
					// The value comes from the driver cache, not val. Setting Checked in code does
					// not raise Click, so no SET command is sent back.
					AutoScan_CheckBox.Checked = m_driver.AutoScanEnabled;
					AutoScan_CheckBox.Invalidate();
					break;
                case Property.IgnoreDeviceInitiatedCommands:
                    chkIgnoreDeviceInitiated.Checked = m_driver.IngoreDeviceInitiatedCommands;
                    chkIgnoreDeviceInitiated.Invalidate();
                    break;
			}
		}

        private void chkIgnoreDeviceInitiated_Click(object sender, EventArgs e)
		{
			// The driver setter sends SET_IGNORE and then caches the value.
			m_driver.IngoreDeviceInitiatedCommands = chkIgnoreDeviceInitiated.Checked;
		}
	}
}
