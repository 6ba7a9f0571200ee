/*
 * Provides the driver's properties panel, which can send a raw serial string and turn polling on
 * or off. The driver constructor subscribes to the driver's OnUpdateUI, and Dispose removes that
 * subscription. On Load the panel asks the driver for its properties, and the reply comes back
 * through OnUpdateUI, which sets the poll check box from the do_poll node. Toggling the check box
 * sends SET_POLL with 1 or 0 straight to the driver.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Quasario.Common.Driver;

namespace avswitch_232_autopatch
{
	#region PropertiesControl class

	public class PropertiesControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button SendButton;
		private System.Windows.Forms.TextBox textBoxSend;
		private readonly Driver m_driver;
		private System.Windows.Forms.CheckBox cb_poll;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components;

		/// <summary>
		/// Leaves m_driver null. The Load, send and poll handlers call through m_driver, so they
		/// need an instance built with the driver constructor.
		/// </summary>
		public PropertiesControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Subscribes to the driver so that a poll state it reports updates the check box.
		/// </summary>
		public PropertiesControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			m_driver = driver;
			m_driver.OnUpdateUI += new EventHandlerEvent(OnUpdateUI);
		}

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				if (m_driver != null)
				{
					// A new delegate for the same instance and method compares equal to the one
					// added, so this removes the constructor's subscription and the driver no
					// longer calls the disposed control.
					m_driver.OnUpdateUI -= new EventHandlerEvent(OnUpdateUI);
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Generated Code
			private void InitializeComponent()
		{
			this.textBoxSend = new System.Windows.Forms.TextBox();
			this.SendButton = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.cb_poll = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBoxSend
			// 
			this.textBoxSend.Location = new System.Drawing.Point(16, 32);
			this.textBoxSend.Name = "textBoxSend";
			this.textBoxSend.Size = new System.Drawing.Size(328, 20);
			this.textBoxSend.TabIndex = 0;
			this.textBoxSend.Text = "";
			// 
			// SendButton
			// 
			this.SendButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.SendButton.Location = new System.Drawing.Point(360, 32);
			this.SendButton.Name = "SendButton";
			this.SendButton.TabIndex = 1;
			this.SendButton.Text = "Send";
			this.SendButton.Click += new System.EventHandler(this.SendButton_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.textBoxSend);
			this.groupBox3.Controls.Add(this.SendButton);
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox3.Location = new System.Drawing.Point(8, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(450, 64);
			this.groupBox3.TabIndex = 32;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = " Send Serial Command";
			// 
			// cb_poll
			// 
			this.cb_poll.Location = new System.Drawing.Point(24, 96);
			this.cb_poll.Name = "cb_poll";
			this.cb_poll.Size = new System.Drawing.Size(416, 24);
			this.cb_poll.TabIndex = 33;
			this.cb_poll.Text = "Poll Outputs for changes made from front panel";
			this.cb_poll.CheckedChanged += new System.EventHandler(this.cb_poll_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 128);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(408, 72);
			this.label1.TabIndex = 34;
			this.label1.Text = "By default, the autopatch driver queries the autopatch switcher every 35 seconds" +
				", in case the end user has switched the switcher from the front panel. " +
				" If the front panel is locked down, or otherwise won\'t be touched, disable polli" +
				"ng.";
			// 
			// PropertiesControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cb_poll);
			this.Controls.Add(this.groupBox3);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(480, 248);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Sends the text box contents to the driver right away through DataToDriver, instead of
		/// reporting a code item as CommandsControl does.
		/// </summary>
		private void SendButton_Click(object sender, System.EventArgs e)
		{
			DriverCommand command = new DriverCommand(0,"SENDSTRING", "", false);
			command.AddStaticParameter("Command", "STRING", this.textBoxSend.Text);
			((DriverBase)m_driver).DataToDriver(command.Data);
		}

		#endregion

		private void PropertiesControl_Load(object sender, System.EventArgs e)
		{
			m_driver.GetProperties();
		}

		private void CheckAddEnabled()
		{
		}

		private void OnUpdateUI(string xml)
		{
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, external entities or DTDs that the XML refers to are not fetched.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(xml);

			XmlNode node = xmlDoc.SelectSingleNode("//do_poll");
			if(node != null)
			{
				// Only the exact text 0 unchecks: <do_poll>0</do_poll> clears the box, while 1 or
				// any other content checks it. Changing Checked raises cb_poll_CheckedChanged,
				// which sends the same value back as SET_POLL.
				if(node.InnerXml == "0")
				{
					cb_poll.Checked = false;
				}
				else
				{
					cb_poll.Checked = true;
				}
			}
		}
		
		private void InputOutputComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
		}

		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
		}

		private void DeleteAllButton_Click(object sender, System.EventArgs e)
		{
		}

		private void InputOutputsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		
		private void ClassComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
				
		private void CountTextBox_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void LevelTextBox_TextChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Writes the new state as do_poll 1 or 0, the same node and values that OnUpdateUI reads
		/// back.
		/// </summary>
		private void cb_poll_CheckedChanged(object sender, System.EventArgs e)
		{
			if(cb_poll.Checked)
			{
				DriverCommand command = new DriverCommand(0,"SET_POLL", "", false);
				command.AddStaticParameter("do_poll", "INTEGER", "1");
				((DriverBase)m_driver).DataToDriver(command.Data);
			}
			else
			{
				DriverCommand command = new DriverCommand(0,"SET_POLL", "", false);
				command.AddStaticParameter("do_poll", "INTEGER", "0");
				((DriverBase)m_driver).DataToDriver(command.Data);
			}
		}
	}

	#endregion
}
