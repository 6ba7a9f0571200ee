// The driver's Properties page (Driver.PropertiesControl). It asks the thermostat for its settings
// (Driver.GetProperties) and lists what the driver reports through its OnEvent event: receive
// errors, the serial debug state and the debug text.
using System;
using System.Windows.Forms;

namespace thermostat_232_enviracom
{
	public class PropertiesControl : UserControl
	{
		private readonly Driver m_driver;
		private Button buttonGetSettings;
		private TextBox textBoxEvents;

		public PropertiesControl(Driver driver)
		{
			m_driver = driver;
			InitializeComponent();
			m_driver.OnEvent += OnDriverEvent;
		}

		private void InitializeComponent()
		{
			this.buttonGetSettings = new Button();
			this.textBoxEvents = new TextBox();
			this.SuspendLayout();
			this.buttonGetSettings.Location = new System.Drawing.Point(8, 8);
			this.buttonGetSettings.Name = "buttonGetSettings";
			this.buttonGetSettings.Size = new System.Drawing.Size(140, 23);
			this.buttonGetSettings.Text = "Get Current Settings";
			this.buttonGetSettings.Click += new EventHandler(this.buttonGetSettings_Click);
			this.textBoxEvents.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.textBoxEvents.Location = new System.Drawing.Point(8, 40);
			this.textBoxEvents.Multiline = true;
			this.textBoxEvents.Name = "textBoxEvents";
			this.textBoxEvents.ReadOnly = true;
			this.textBoxEvents.ScrollBars = ScrollBars.Vertical;
			this.textBoxEvents.Size = new System.Drawing.Size(384, 252);
			this.Controls.Add(this.buttonGetSettings);
			this.Controls.Add(this.textBoxEvents);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(400, 300);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void buttonGetSettings_Click(object sender, EventArgs e)
		{
			m_driver.GetProperties();
		}

		private void OnDriverEvent(Event e, string val)
		{
			if (IsDisposed)
				return;
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandlerEvent(OnDriverEvent), e, val);
				return;
			}
			textBoxEvents.AppendText(e + ": " + val + Environment.NewLine);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_driver.OnEvent -= OnDriverEvent;
			base.Dispose(disposing);
		}
	}
}
