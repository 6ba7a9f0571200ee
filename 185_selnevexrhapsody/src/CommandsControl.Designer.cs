using System.Windows.Forms;
using Quasario.Common.Driver;

namespace selnevex_rhapsody
{
	public class CommandsControl : UserControl
	{
		private System.ComponentModel.Container components = null;
		private Agent m_agent;
		private AccountTemplate et;

		public CommandsControl(Agent agent)
		{
			m_agent = agent;
			et = new AccountTemplate(m_agent);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
