/*
 * Shows the AM/FM tuning-mode checkbox and read-only device and Zigbee firmware boxes. On load it
 * subscribes to OnTuningModeChange and asks the driver synchronously for the mode. It then clears
 * the firmware versions and sends QUERY_FIRMWARE_VERSION, whose reply later fills the boxes
 * through the event. m_bChangeFromEvent is set whenever code moves the checkbox, so only user
 * clicks send SET_MODE.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace tuner_ip_quasario
{

	public class PropertiesControl : UserControl
	{
		private Container components;

		private readonly Driver m_driver;
		private CheckBox checkBox_TuneMethod;
		private TextBox DeviceFirmware_textbox;
		private TextBox ZigbeeFirmware_textbox;
		private Label DeviceFirmware_label;
		private Label ZigbeeFirmware_label;

		private bool m_bChangeFromEvent;

		public PropertiesControl()
		{
			InitializeComponent();
			m_driver = null;
			m_bChangeFromEvent = false;
		}

		public PropertiesControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
		}
		private void PropertiesControl_Load(object sender, EventArgs e)
		{
			//add an event handler for the mode change event
			m_driver.OnTuningModeChange += new EventTuningModeChange(this.OnModeChanged);
			DriverCommand cmd = new DriverCommand("GET_MODE_EX");
			string xml = m_driver.DataToDriverEx(cmd.Data);
			// An empty reply skips the mode update, leaving the checkbox unchecked.
			if(xml.Length > 0)
			{
				XmlDocument Data = new XmlDocument();
				Data.LoadXml(xml);
			
				XmlNode modeNode = Data.SelectSingleNode("//mode");
			
				if(null != modeNode)
				{
					m_bChangeFromEvent = true;
					if(modeNode.InnerXml == "1")
					{
						checkBox_TuneMethod.Checked = true;
						m_driver.TuningMode = true;
					}
					else
					{
						checkBox_TuneMethod.Checked = false;
						m_driver.TuningMode = false;
					}
					m_bChangeFromEvent = false;
				}
			}

			// Request the firmware version from the tuner
			m_driver.DeviceFirmwareVersion = "";
			// Blanked so the boxes stay empty until the firmware reply raises the event.
			m_driver.ZigbeeFirmwareVersion = "";
			
			DeviceFirmware_textbox.Text = "";
			ZigbeeFirmware_textbox.Text = "";

			cmd = new DriverCommand("QUERY_FIRMWARE_VERSION");
			m_driver.DataToDriver(cmd.Data);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// A new delegate for the same target and method compares equal, so this removes
				// the subscription made on load.
				m_driver.OnTuningModeChange -= new EventTuningModeChange(this.OnModeChanged);
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.checkBox_TuneMethod = new System.Windows.Forms.CheckBox();
			this.DeviceFirmware_textbox = new System.Windows.Forms.TextBox();
			this.ZigbeeFirmware_textbox = new System.Windows.Forms.TextBox();
			this.DeviceFirmware_label = new System.Windows.Forms.Label();
			this.ZigbeeFirmware_label = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// checkBox_TuneMethod
			// 
			this.checkBox_TuneMethod.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox_TuneMethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBox_TuneMethod.Location = new System.Drawing.Point(16, 24);
			this.checkBox_TuneMethod.Name = "checkBox_TuneMethod";
			this.checkBox_TuneMethod.Size = new System.Drawing.Size(272, 24);
			this.checkBox_TuneMethod.TabIndex = 0;
			this.checkBox_TuneMethod.Text = "AM/FM Tune to Even and Odd Frequencies";
			this.checkBox_TuneMethod.CheckedChanged += new System.EventHandler(this.checkBox_TuneMethod_CheckedChanged);
			// 
			// DeviceFirmware_textbox
			// 
			this.DeviceFirmware_textbox.Location = new System.Drawing.Point(16, 88);
			this.DeviceFirmware_textbox.Name = "DeviceFirmware_textbox";
			this.DeviceFirmware_textbox.ReadOnly = true;
			this.DeviceFirmware_textbox.TabIndex = 1;
			this.DeviceFirmware_textbox.Text = "--";
			// 
			// ZigbeeFirmware_textbox
			// 
			this.ZigbeeFirmware_textbox.Location = new System.Drawing.Point(136, 88);
			this.ZigbeeFirmware_textbox.Name = "ZigbeeFirmware_textbox";
			this.ZigbeeFirmware_textbox.ReadOnly = true;
			this.ZigbeeFirmware_textbox.TabIndex = 2;
			this.ZigbeeFirmware_textbox.Text = "--";
			// 
			// DeviceFirmware_label
			// 
			this.DeviceFirmware_label.Location = new System.Drawing.Point(16, 72);
			this.DeviceFirmware_label.Name = "DeviceFirmware_label";
			this.DeviceFirmware_label.Size = new System.Drawing.Size(100, 16);
			this.DeviceFirmware_label.TabIndex = 3;
			this.DeviceFirmware_label.Text = "Device Firmware";
			// 
			// ZigbeeFirmware_label
			// 
			this.ZigbeeFirmware_label.Location = new System.Drawing.Point(136, 72);
			this.ZigbeeFirmware_label.Name = "ZigbeeFirmware_label";
			this.ZigbeeFirmware_label.Size = new System.Drawing.Size(100, 16);
			this.ZigbeeFirmware_label.TabIndex = 4;
			this.ZigbeeFirmware_label.Text = "Zigbee Firmware";
			// 
			// PropertiesControl
			// 
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(463, 360);
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.ZigbeeFirmware_label);
			this.Controls.Add(this.DeviceFirmware_label);
			this.Controls.Add(this.ZigbeeFirmware_textbox);
			this.Controls.Add(this.DeviceFirmware_textbox);
			this.Controls.Add(this.checkBox_TuneMethod);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(326, 198);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			this.ResumeLayout(false);
		}

		private void OnModeChanged(bool bMode)
		{
			if(this.InvokeRequired)
			{
				// Posts the call to the UI thread and returns; the re-entry then takes the else
				// branch.
				this.BeginInvoke(new EventTuningModeChange(OnModeChanged), new object [] {bMode});
			}
			else
			{
				m_bChangeFromEvent = true; // prevents talking back to tuner
				checkBox_TuneMethod.Checked = bMode;
				DeviceFirmware_textbox.Text = m_driver.DeviceFirmwareVersion;
				ZigbeeFirmware_textbox.Text = m_driver.ZigbeeFirmwareVersion;
				m_bChangeFromEvent = false;
			}
		}

		private void checkBox_TuneMethod_CheckedChanged(object sender, EventArgs e)
		{
			// Protect against talking back to the tuner
			if(!m_bChangeFromEvent)
			{
				// make a command to the driver
				DriverCommand cmd = new DriverCommand("SET_MODE");
				// Checked sends "1" and unchecked sends "0", the same values the load step tests
				// for.
				cmd.AddStaticParameter("MODE", "NUMBER", checkBox_TuneMethod.Checked ? "1" : "0");
				m_driver.DataToDriver(cmd.Data);
			}

		}
	}
}
