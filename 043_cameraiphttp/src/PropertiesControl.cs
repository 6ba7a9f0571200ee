// The camera's Properties page (Driver.PropertiesControl). It reads the settings
// (Driver.GetProperties) and shows the address and the basic authentication the driver reports
// (Event.HostPortChanged / BasicAuthChanged, the host_and_port and basic_auth elements with the
// parameters the driver sets them by), sets them through SendHostPort, SendBasicAuth and
// SendNoBasicAuth, and shows the driver's debug text.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace camera_ip_http
{
	public class PropertiesControl : UserControl
	{
		private readonly Driver m_driver;
		private TextBox textHostname;
		private TextBox textPort;
		private Button buttonSetHostPort;
		private TextBox textUsername;
		private TextBox textPassword;
		private Button buttonSetBasicAuth;
		private Button buttonNoBasicAuth;
		private TextBox textDebug;

		public PropertiesControl(Driver driver)
		{
			m_driver = driver;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.textHostname = AddTextBox("textHostname", "Host name:", 8);
			this.textPort = AddTextBox("textPort", "Port:", 36);
			this.buttonSetHostPort = AddButton("buttonSetHostPort", "Set", 36, 280);
			this.buttonSetHostPort.Click += new EventHandler(this.buttonSetHostPort_Click);
			this.textUsername = AddTextBox("textUsername", "User name:", 72);
			this.textPassword = AddTextBox("textPassword", "Password:", 100);
			this.textPassword.UseSystemPasswordChar = true;
			this.buttonSetBasicAuth = AddButton("buttonSetBasicAuth", "Set", 100, 280);
			this.buttonSetBasicAuth.Click += new EventHandler(this.buttonSetBasicAuth_Click);
			this.buttonNoBasicAuth = AddButton("buttonNoBasicAuth", "No Authentication", 100, 364);
			this.buttonNoBasicAuth.Width = 120;
			this.buttonNoBasicAuth.Click += new EventHandler(this.buttonNoBasicAuth_Click);
			this.textDebug = new TextBox();
			this.textDebug.Name = "textDebug";
			this.textDebug.Multiline = true;
			this.textDebug.ReadOnly = true;
			this.textDebug.ScrollBars = ScrollBars.Vertical;
			this.textDebug.Location = new Point(8, 136);
			this.textDebug.Size = new Size(476, 120);
			this.Controls.Add(this.textDebug);
			this.Name = "PropertiesControl";
			this.Size = new Size(492, 264);
			this.Load += new EventHandler(this.PropertiesControl_Load);
			this.ResumeLayout(false);
		}

		private TextBox AddTextBox(string name, string caption, int top)
		{
			Label label = new Label();
			label.Text = caption;
			label.Location = new Point(8, top + 3);
			label.Size = new Size(84, 20);
			TextBox box = new TextBox();
			box.Name = name;
			box.Location = new Point(96, top);
			box.Size = new Size(176, 20);
			this.Controls.Add(label);
			this.Controls.Add(box);
			return box;
		}

		private Button AddButton(string name, string text, int top, int left)
		{
			Button button = new Button();
			button.Name = name;
			button.Text = text;
			button.Location = new Point(left, top - 1);
			button.Size = new Size(76, 23);
			this.Controls.Add(button);
			return button;
		}

		private void PropertiesControl_Load(object sender, EventArgs e)
		{
			// Subscribed before the request, so the replies are not missed.
			m_driver.OnEvent += new EventHandlerEvent(OnEvent);
			m_driver.GetProperties();
		}

		private void OnEvent(Event e, string val)
		{
			// Driver events can arrive off the UI thread.
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandlerEvent(OnEvent), new object[] { e, val });
				return;
			}
			switch (e)
			{
				case Event.HostPortChanged:
					textHostname.Text = ChildText(val, "Hostname", textHostname.Text);
					textPort.Text = ChildText(val, "Port", textPort.Text);
					break;
				case Event.BasicAuthChanged:
					textUsername.Text = ChildText(val, "Username", textUsername.Text);
					break;
				case Event.DebugText:
				case Event.RecvError:
					if (!string.IsNullOrEmpty(val))
						textDebug.AppendText(val + "\r\n");
					break;
			}
		}

		// The text of the element's child of that name, or the current text when it has none.
		private static string ChildText(string xml, string name, string current)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			XmlNode node = doc.DocumentElement.SelectSingleNode(name);
			return node != null ? node.InnerText : current;
		}

		private void buttonSetHostPort_Click(object sender, EventArgs e)
		{
			m_driver.SendHostPort(textHostname.Text.Trim(), textPort.Text.Trim());
		}

		private void buttonSetBasicAuth_Click(object sender, EventArgs e)
		{
			m_driver.SendBasicAuth(textUsername.Text, textPassword.Text);
		}

		private void buttonNoBasicAuth_Click(object sender, EventArgs e)
		{
			m_driver.SendNoBasicAuth();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_driver.OnEvent -= new EventHandlerEvent(OnEvent);
			base.Dispose(disposing);
		}
	}
}
