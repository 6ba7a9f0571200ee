using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Quasario.Client;
using Quasario.Common.Driver;

namespace galroto
{
	/// <summary>
	/// The System Diagnostics form the agent's menu opens (Agent.MenuForm): the Director's system
	/// information, logging, the Internet connection test and trouble reporting.
	/// </summary>
	public class MenuForm : Form
	{
		private Agent m_agent;
		private CheckBox m_troubleReportingBox;
		private TextBox m_troubleText;
		private bool m_updating = false;

		public MenuForm(Agent agent)
		{
			m_agent = agent;
			Text = "System Diagnostics";
			ClientSize = new Size(360, 250);
			BackColor = Color.White;
			StartPosition = FormStartPosition.CenterParent;

			AddButton("System Information", 16, new EventHandler(OnSysInfo));
			AddButton("Start Logging...", 48, new EventHandler(OnStartLogging));
			AddButton("Stop Logging", 80, new EventHandler(OnStopLogging));
			AddButton("Test Internet Connection...", 112, new EventHandler(OnTestConnection));

			m_troubleReportingBox = new CheckBox();
			m_troubleReportingBox.Text = "Trouble reporting enabled";
			m_troubleReportingBox.Location = new Point(16, 150);
			m_troubleReportingBox.Size = new Size(320, 24);
			m_troubleReportingBox.CheckedChanged += new EventHandler(OnTroubleReportingChanged);
			Controls.Add(m_troubleReportingBox);

			m_troubleText = new TextBox();
			m_troubleText.Location = new Point(16, 182);
			m_troubleText.Size = new Size(200, 20);
			Controls.Add(m_troubleText);
			Button report = AddButton("Report Trouble", 180, new EventHandler(OnReportTrouble));
			report.Location = new Point(224, 180);
			report.Width = 120;

			m_agent.ReceivedSysInfo += new ReceivedSysInfoEventHandler(OnReceivedSysInfo);
			m_agent.IsTroubleReportingEvent += new IsTroubleReportingEventHandler(OnIsTroubleReporting);
			m_agent.ReportTroubleResultEvent += new ReportTroubleResultEventHandler(OnReportTroubleResult);
			Load += new EventHandler(OnLoad);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_agent.ReceivedSysInfo -= new ReceivedSysInfoEventHandler(OnReceivedSysInfo);
				m_agent.IsTroubleReportingEvent -= new IsTroubleReportingEventHandler(OnIsTroubleReporting);
				m_agent.ReportTroubleResultEvent -= new ReportTroubleResultEventHandler(OnReportTroubleResult);
			}
			base.Dispose(disposing);
		}

		private Button AddButton(string text, int top, EventHandler handler)
		{
			Button button = new Button();
			button.Text = text;
			button.Location = new Point(16, top);
			button.Size = new Size(200, 24);
			button.FlatStyle = FlatStyle.System;
			button.Click += handler;
			Controls.Add(button);
			return button;
		}

		private void OnLoad(object sender, EventArgs e)
		{
			m_agent.IsTroubleReporting();
		}

		private void OnSysInfo(object sender, EventArgs e)
		{
			m_agent.RequestSysInfo();
		}

		private void OnStartLogging(object sender, EventArgs e)
		{
			using (StartLoggingForm form = new StartLoggingForm())
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					DriverCommand command = new DriverCommand("START_LOGGING");
					command.AddStaticParameter("CATEGORIES", "INTEGER", ((int)form.Categories).ToString());
					m_agent.DataToDriver(command.Data);
				}
			}
		}

		private void OnStopLogging(object sender, EventArgs e)
		{
			m_agent.DataToDriver(new DriverCommand("STOP_LOGGING").Data);
		}

		private void OnTestConnection(object sender, EventArgs e)
		{
			using (TestConnectionForm form = new TestConnectionForm())
			{
				form.ShowDialog(this);
			}
		}

		private void OnTroubleReportingChanged(object sender, EventArgs e)
		{
			if (!m_updating)
			{
				m_agent.SetTroubleReporting(m_troubleReportingBox.Checked);
			}
		}

		private void OnReportTrouble(object sender, EventArgs e)
		{
			m_agent.ReportTrouble(m_troubleText.Text);
		}

		private void OnReceivedSysInfo(Device device, XmlNode dataNode)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ReceivedSysInfoEventHandler(OnReceivedSysInfo), device, dataNode);
				return;
			}
			TextViewer viewer = new TextViewer();
			viewer.Text = device.Name;
			viewer.Content = dataNode.InnerText;
			viewer.Show(this);
		}

		private void OnIsTroubleReporting(bool isTroubleReporting)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new IsTroubleReportingEventHandler(OnIsTroubleReporting), isTroubleReporting);
				return;
			}
			m_updating = true;
			m_troubleReportingBox.Checked = isTroubleReporting;
			m_updating = false;
		}

		private void OnReportTroubleResult(ReportTroubleResult result)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ReportTroubleResultEventHandler(OnReportTroubleResult), result);
				return;
			}
			MessageBox.Show(this, "Trouble report: " + result, Text);
		}
	}
}
