/*
 * Lets the user pick the storage location and photo interval of the screensaver and passes each
 * choice to the shared Agent. The constructor fills both combo boxes from the agent and selects
 * the stored values while m_UpdateScreensaver is off, so that this pre-selection is not saved
 * back. After that, user changes are saved through SaveScreensaver or SetPhotoTimeout. Timeout
 * changes raised by the agent, possibly off the UI thread, are reflected back into the interval
 * box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Common;
using Quasario.Designer.Interfaces;
using Quasario.Client.Settings;

namespace talvavio
{
	/// <summary>
	/// Delegate types for the Agent events that this control subscribes to.
	/// </summary>
	internal delegate void SelectedItemChangedEventHandler();
	internal delegate void StorageDeviceChangedEventHandler();
	internal delegate void PhotoTimeoutChangedEventHandler(int Timeout);

	public class ViewControl : System.Windows.Forms.UserControl
	{
		private GradientPanel m_header;
		private GradientPanel m_subHeader;
		private Panel m_clientPanel;
		private Container components = null;
		Agent m_agent;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox m_locationBox;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.ComboBox m_photoIntervalTimeoutCombobox;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Gate for the change handlers; it is false while the constructor fills and pre-selects
		/// the boxes.
		/// </summary>
		private bool m_UpdateScreensaver;

		public ViewControl(Agent agent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_agent = agent;
			m_agent.SelectedItemChanged += new SelectedItemChangedEventHandler(this.OnSelectedItemChanged);
			m_agent.PhotoTimeoutChanged += new PhotoTimeoutChangedEventHandler(this.OnPhotoTimeoutChanged);

			m_UpdateScreensaver = false;
			m_locationBox.DataSource = m_agent.GetStorageDevices();
			m_photoIntervalTimeoutCombobox.DataSource = m_agent.GetPhotoTimeouts();

			// Int32.Parse throws if the agent returns a non-numeric ID; -1 means no screensaver
			// location has been set yet.
			int deviceID = Int32.Parse(m_agent.GetDeviceID());
			SelectLocationByID(deviceID, m_locationBox); // select the location of the current screensaver

			SelectTimeoutByID(Int32.Parse(m_agent.GetPhotoTimeout())); // set the photo timeout selection

			m_UpdateScreensaver = true;

			// Binding a non-empty data source leaves the first item selected, and now that the
			// gate is open this handler call saves that item.
			if (deviceID == -1 && m_locationBox.Items.Count > 0) // if no screensaver has been set, set it to the first item in the locations
				m_locationBox_SelectedIndexChanged(null, null);
		}

		#region Component Designer generated code
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// Removing a new delegate instance works because delegates compare equal by target
				// and method; without this, the agent keeps a reference to the disposed control
				// and keeps calling it.
				m_agent.SelectedItemChanged -= new SelectedItemChangedEventHandler(this.OnSelectedItemChanged);
				m_agent.PhotoTimeoutChanged -= new PhotoTimeoutChangedEventHandler(this.OnPhotoTimeoutChanged);
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewControl));
			this.m_header = new GradientPanel();
			this.m_subHeader = new GradientPanel();
			this.m_clientPanel = new System.Windows.Forms.Panel();
			this.m_photoIntervalTimeoutCombobox = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.m_locationBox = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_clientPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_header
			// 
			this.m_header.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_header.HasBottomBorder = true;
			this.m_header.HasTopBorder = false;
			this.m_header.Location = new System.Drawing.Point(0, 0);
			this.m_header.Name = "m_header";
			this.m_header.PanelType = Quasario.Designer.Controls.GradientPanelType.PropertyViewHeader;
			this.m_header.Size = new System.Drawing.Size(424, 23);
			this.m_header.TabIndex = 0;
			this.m_header.Text = "Screen Saver";
			// 
			// m_subHeader
			// 
			this.m_subHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_subHeader.HasBottomBorder = true;
			this.m_subHeader.HasTopBorder = false;
			this.m_subHeader.Location = new System.Drawing.Point(0, 23);
			this.m_subHeader.Name = "m_subHeader";
			this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.PropertyViewRowHeader;
			this.m_subHeader.Size = new System.Drawing.Size(424, 23);
			this.m_subHeader.TabIndex = 1;
			// 
			// m_clientPanel
			// 
			this.m_clientPanel.AutoScroll = true;
			this.m_clientPanel.Controls.Add(this.m_photoIntervalTimeoutCombobox);
			this.m_clientPanel.Controls.Add(this.label2);
			this.m_clientPanel.Controls.Add(this.richTextBox1);
			this.m_clientPanel.Controls.Add(this.m_locationBox);
			this.m_clientPanel.Controls.Add(this.label1);
			this.m_clientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_clientPanel.Location = new System.Drawing.Point(0, 46);
			this.m_clientPanel.Name = "m_clientPanel";
			this.m_clientPanel.Size = new System.Drawing.Size(424, 458);
			this.m_clientPanel.TabIndex = 6;
			// 
			// m_photoIntervalTimeoutCombobox
			// 
			this.m_photoIntervalTimeoutCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_photoIntervalTimeoutCombobox.DropDownWidth = 256;
			this.m_photoIntervalTimeoutCombobox.Location = new System.Drawing.Point(18, 86);
			this.m_photoIntervalTimeoutCombobox.MaxDropDownItems = 20;
			this.m_photoIntervalTimeoutCombobox.Name = "m_photoIntervalTimeoutCombobox";
			this.m_photoIntervalTimeoutCombobox.Size = new System.Drawing.Size(296, 21);
			this.m_photoIntervalTimeoutCombobox.TabIndex = 13;
			this.m_photoIntervalTimeoutCombobox.SelectedIndexChanged += new System.EventHandler(this.m_photoIntervalTimeoutCombobox_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(18, 65);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(296, 16);
			this.label2.TabIndex = 12;
			this.label2.Text = "Please select the photo interval:";
			// 
			// richTextBox1
			// 
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBox1.Location = new System.Drawing.Point(18, 154);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.richTextBox1.Size = new System.Drawing.Size(392, 168);
			this.richTextBox1.TabIndex = 3;
			this.richTextBox1.TabStop = false;
			this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
			// 
			// m_locationBox
			// 
			this.m_locationBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_locationBox.DropDownWidth = 256;
			this.m_locationBox.Location = new System.Drawing.Point(18, 34);
			this.m_locationBox.MaxDropDownItems = 20;
			this.m_locationBox.Name = "m_locationBox";
			this.m_locationBox.Size = new System.Drawing.Size(296, 21);
			this.m_locationBox.TabIndex = 1;
			this.m_locationBox.SelectedIndexChanged += new System.EventHandler(this.m_locationBox_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(18, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(296, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Please select from the configured File Storage Locations:";
			// 
			// ViewControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.m_clientPanel);
			this.Controls.Add(this.m_subHeader);
			this.Controls.Add(this.m_header);
			this.Name = "ViewControl";
			this.Size = new System.Drawing.Size(424, 504);
			this.m_clientPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private void SelectLocationByID(int deviceID, System.Windows.Forms.ComboBox combobox)
		{
			// Each item is cast to Device; if no ID matches, the current selection is left as it
			// was.
			foreach (Device dev in combobox.Items)
			{
				if (dev.ID == deviceID)
				{
					combobox.SelectedItem = dev;
					return;
				}
			}
		}
		private void SelectTimeoutByID(int timeout)
		{
			foreach (string s in m_photoIntervalTimeoutCombobox.Items)
			{
				// The timeout in seconds is converted to the agent's display string, and items
				// match only by exact string equality.
				if (s == m_agent.ConvertTimeInSecondsToComboboxString(timeout))
				{
					m_photoIntervalTimeoutCombobox.SelectedItem = s;
					return;
				}
			}
		}
		#region Event Handlers
		void OnSelectedItemChanged()
		{
		}
		void OnPhotoTimeoutChanged(int Timeout)
		{
			if (this.InvokeRequired) // forces us to call SelectTimeoutByID from proper thread
			{
				// UpdatePhotoTimeoutDelegate matches the signature of SelectTimeoutByID, so the
				// call can be posted to the UI thread.
				UpdatePhotoTimeoutDelegate del = new UpdatePhotoTimeoutDelegate(SelectTimeoutByID);
				this.BeginInvoke(del, new object[] { Timeout });
			}
			else
			{
				SelectTimeoutByID(Timeout);
			}
		}
		private void m_locationBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_UpdateScreensaver)
			{
				
				Device dev = this.m_locationBox.SelectedItem as Device;
				// If nothing is selected, null is passed through to the agent.
				m_agent.SaveScreensaver(dev,false);
			}
		}

		private void m_photoIntervalTimeoutCombobox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_UpdateScreensaver)
			{
				string item = m_photoIntervalTimeoutCombobox.SelectedItem as string;
				// Converts the display string back to seconds, the reverse of the conversion used
				// in SelectTimeoutByID.
				int Timeout = m_agent.ConvertTimeInComboboxStringToSeconds(item);
				m_agent.SetPhotoTimeout(Timeout);
			}
		}

		private void m_GrayBackgroundCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (m_UpdateScreensaver)
			{
				// Re-saves the currently selected location with the same call the location box
				// makes.
				Device dev = this.m_locationBox.SelectedItem as Device;
				m_agent.SaveScreensaver(dev, false);
			}
		}
		#endregion

	
	}
	internal delegate void UpdatePhotoTimeoutDelegate(int Timeout);
}
