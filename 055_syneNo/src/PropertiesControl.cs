/*
 * Shows the ID that the driver reports. On Load it subscribes to the driver's OnPropertyChanged
 * and requests status. Each notification then copies m_phoneId into a label on the UI thread.
 * Dispose removes the subscription.
 */
using System;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace syneNo
{
	public class PropertiesControl : UserControl
	{
		#region Private Members

		private System.ComponentModel.Container components = null;
		private readonly Driver m_driver;
		private System.Windows.Forms.GroupBox groupBoxSetup;

		private System.Windows.Forms.Label labelID;
		private System.Windows.Forms.Label labelIDValue;

		#endregion

		#region Constructors and Finalizers

		public PropertiesControl()
		{
			m_driver = null;
			InitializeComponent();
		}

		public PropertiesControl(Driver driver)
		{
			m_driver = driver;
			InitializeComponent();
		}

		#endregion

		#region Private Methods

		private void PropertiesLoad(object sender, EventArgs e)
		{
			// Subscribing before GetStatus ensures that the reply's notification reaches this
			// handler.
			m_driver.OnPropertyChanged += OnPropertyChangedHandler;
			m_driver.GetStatus();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unsubscribing stops the driver from holding this control and calling into it
				// after disposal.
				m_driver.OnPropertyChanged -= OnPropertyChangedHandler;

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		private void InitializeComponent()
		{
			this.groupBoxSetup = new System.Windows.Forms.GroupBox();

			this.labelIDValue = new System.Windows.Forms.Label();
			this.labelID = new System.Windows.Forms.Label();

			this.groupBoxSetup.SuspendLayout();
			this.SuspendLayout();

			this.groupBoxSetup.Controls.Add(this.labelIDValue);
			this.groupBoxSetup.Controls.Add(this.labelID);

			this.groupBoxSetup.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxSetup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxSetup.Location = new System.Drawing.Point(0, 0);
			this.groupBoxSetup.Name = "groupBoxSetup";
			this.groupBoxSetup.Size = new System.Drawing.Size(432, 95);
			this.groupBoxSetup.TabIndex = 14;
			this.groupBoxSetup.TabStop = false;
			this.groupBoxSetup.Text = "Configuration";

			this.labelIDValue.Location = new System.Drawing.Point(86, 24);
			this.labelIDValue.Name = "labelIDValue";
			this.labelIDValue.Size = new System.Drawing.Size(340, 16);
			this.labelIDValue.TabIndex = 7;

			this.labelID.Location = new System.Drawing.Point(24, 24);
			this.labelID.Name = "labelID";
			this.labelID.Size = new System.Drawing.Size(71, 16);
			this.labelID.TabIndex = 0;
			this.labelID.Text = "ID";

			this.BackColor = System.Drawing.Color.White;

			this.Controls.Add(this.groupBoxSetup);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(432, 160);
			
			this.Load += new EventHandler(PropertiesLoad);

			this.groupBoxSetup.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void OnPropertyChangedHandler()
		{
			// The driver may raise the event on another thread. Invoke reruns this handler
			// synchronously on the control's thread, where the check fails and the label is set.
			if (this.InvokeRequired)
			{
				this.Invoke(new PropertyChangedDelegate(OnPropertyChangedHandler));
				return;
			}

			labelIDValue.Text = m_driver.m_phoneId;
		}

		#endregion

		#region Event Handlers

		private void buttonDisconnect_Click(object sender, EventArgs e)
		{
			DriverCommand dataCommand = new DriverCommand("DISCONNECT");
			dataCommand.AddStaticParameter("ID", "STRING", labelIDValue.Text);
			m_driver.DataToDriverEx(dataCommand.Data);
		}
		#endregion
	}
}
