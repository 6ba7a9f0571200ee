// The media sessions agent's debug page: a read-only log of the XML and events AgentViewControl
// passes it (LogXml, LogEvent).
namespace dalletro
{
    using System;
    using System.Windows.Forms;

    public class DebugControl : UserControl
    {
        private TextBox m_log;

        private readonly Agent m_agent;

        public DebugControl(Agent agent)
        {
            InitializeComponent();
            m_agent = agent;
        }

        public void LogXml(string xml)
        {
            Append(xml);
        }

        public void LogEvent(string msg)
        {
            Append(msg);
        }

        private void Append(string text)
        {
            m_log.AppendText(text + Environment.NewLine);
        }

        private void InitializeComponent()
        {
            this.m_log = new TextBox();
            this.SuspendLayout();
            this.m_log.Dock = DockStyle.Fill;
            this.m_log.Multiline = true;
            this.m_log.ReadOnly = true;
            this.m_log.ScrollBars = ScrollBars.Both;
            this.m_log.WordWrap = false;
            this.Controls.Add(this.m_log);
            this.Name = "DebugControl";
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);
        }
    }
}
