using System;
using System.Collections;
using System.Windows.Forms;
using Logger = Quasario.Client.Logger.LogManager;
using Quasario.Client;
using Quasario.Client.Settings;
using System.Threading;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Design
{
	public class ApplyPropertiesForm : SizeManagedForm
	{
		private System.ComponentModel.Container components = null;

		private ArrayList			m_devices;
		private ProgressBar			m_progressBar;
		private Label				m_label;
		private string				m_properties = null;
		private bool				m_useProtocol;

		private delegate void UpdateStatusDelegate(int value, string text);

		private static readonly IConfiguredLogger log = Logger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		public ApplyPropertiesForm(string properties, ArrayList devices, bool useProtocol)
		{
			InitializeComponent();
			m_devices = devices;
			m_properties = properties;
			m_useProtocol = useProtocol;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_progressBar = new System.Windows.Forms.ProgressBar();
			this.m_label = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_progressBar
			// 
			this.m_progressBar.Location = new System.Drawing.Point(8, 32);
			this.m_progressBar.Name = "m_progressBar";
			this.m_progressBar.Size = new System.Drawing.Size(376, 16);
			this.m_progressBar.TabIndex = 0;
			// 
			// m_label
			// 
			this.m_label.Location = new System.Drawing.Point(8, 8);
			this.m_label.Name = "m_label";
			this.m_label.Size = new System.Drawing.Size(376, 23);
			this.m_label.TabIndex = 1;
			this.m_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ApplyPropertiesForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 54);
			this.ControlBox = false;
			this.Controls.Add(this.m_label);
			this.Controls.Add(this.m_progressBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ApplyPropertiesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Updating Properties...";
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);

		}
		#endregion

		private void OnLoad(object sender, EventArgs e)
		{
			// set progress bar stuff
			m_progressBar.Maximum = m_devices.Count;
			m_progressBar.Minimum = 0;
			m_progressBar.Value = 0;

			// start up a thread that does the work
			ThreadPool.QueueUserWorkItem(new WaitCallback(Start));
		}

		/// <summary>
		/// Threaded work function
		/// </summary>
		private void Start(object state)
		{
			int i = 1;
			// The dialog closes with OK, or with Abort once a device fails, so the caller learns
			// that the update stopped part way.
			DialogResult result = DialogResult.OK;
			try
			{
				// loop through the device list
				foreach(ProxyDevice device in m_devices)
				{
					// The counter starts at 1 and is shown before the device is updated. With 3
					// devices the bar reads 1, 2, 3, reaching Maximum on the last one.
					UpdateStatus(i++, device.ToString());

					if (m_useProtocol)
					{
						// With the protocol flag set, only the protocol device's properties are
						// set. Devices without one are skipped silently.
						if (device.ProtocolDevice != null && device.ProtocolDevice.IDriverProperties != null)
						{
							device.ProtocolDevice.IDriverProperties.SetProperties(m_properties);
						}
					}
					else if (device.IDriverProperties != null)
					{
						device.IDriverProperties.SetProperties(m_properties);
					}
				}
			}
			catch (Exception error)
			{
				// One exception, including a cast failure for an item that is not a ProxyDevice,
				// stops the loop. Later devices are not updated.
				log.Error("Error updating properties", error);
				result = DialogResult.Abort;
			}
			// Always reached, even after an error, and marshalled to the UI thread, so the dialog
			// closes itself with that result.
			BeginInvoke(new MethodInvoker(delegate { DialogResult = result; Close(); }));
		}

		/// <summary>
		/// Update the dialog status
		/// </summary>
		private void UpdateStatus(int value, string text)
		{
			if (InvokeRequired)
			{
				// The worker thread does not wait for the UI update.
				BeginInvoke(new UpdateStatusDelegate(this.UpdateStatus), new object[]{value, text});
				return;
			}
			// Keeps Value within the bar's range, which would otherwise throw.
			if (value <= m_progressBar.Maximum)
				m_progressBar.Value = value;
			m_label.Text = text;
			// Repaints now instead of waiting for the message loop.
			Update();
		}
	}
}
