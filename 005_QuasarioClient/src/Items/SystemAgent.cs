using System.Windows.Forms;

using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// An agent of the project (type 9). The project names the agent's assembly (its c4i field,
	/// "name" for name.dll); ItemManager.LoadAgent loads it and makes its IAgent, after which the
	/// agent is Loaded.
	/// </summary>
	public class SystemAgent : SystemItem
	{
		private IAgent m_agent;

		internal SystemAgent(ItemManager manager) : base(manager, ItemManager.TYPE_AGENT)
		{
		}

		/// <summary>
		/// The agent's assembly name without ".dll".
		/// </summary>
		public string AssemblyName
		{
			get
			{
				string name = ConfigDataFile;
				if (name.EndsWith(".dll", System.StringComparison.OrdinalIgnoreCase))
				{
					name = name.Substring(0, name.Length - 4);
				}
				return name;
			}
		}

		/// <summary>
		/// The agent, once loaded; null before.
		/// </summary>
		public IAgent Agent
		{
			get { return m_agent; }
		}

		public bool Loaded
		{
			get { return m_agent != null; }
		}

		internal void SetAgent(IAgent agent)
		{
			m_agent = agent;
		}

		/// <summary>
		/// The agent when it is a driver too; null otherwise.
		/// </summary>
		public override IDriver Driver
		{
			get { return m_agent as IDriver; }
		}

		public Control CreateControl(DriverControlType controlType)
		{
			IMenuAgent menuAgent = m_agent as IMenuAgent;
			if (controlType == DriverControlType.Menu && menuAgent != null)
			{
				// A menu agent's form, as a page a view shows.
				Form form = menuAgent.MenuForm;
				form.TopLevel = false;
				form.FormBorderStyle = FormBorderStyle.None;
				form.Visible = true;
				return form;
			}
			ITabAgent tabAgent = m_agent as ITabAgent;
			if (controlType == DriverControlType.Tab && tabAgent != null)
			{
				// A tab agent's tab, brought up to date as it opens.
				Control tab = tabAgent.CreateTabControl();
				tabAgent.UpdateTab();
				return tab;
			}
			return m_agent != null ? m_agent.CreateControl(controlType) : null;
		}

		public bool HasControl(DriverControlType controlType)
		{
			if (controlType == DriverControlType.Tab && m_agent is ITabAgent)
			{
				return true;
			}
			return m_agent != null && m_agent.HasControl(controlType);
		}

		public bool DisplayInConnections
		{
			get { return m_agent != null && m_agent.DisplayInConnections; }
		}

		/// <summary>
		/// Whether the agents view lists the agent: when it is loaded.
		/// </summary>
		public bool VisibleInAgentsView
		{
			get { return m_agent != null; }
		}

		public override string SmallImagePath
		{
			get { return m_agent != null && !string.IsNullOrEmpty(m_agent.SmallImage) ? m_agent.SmallImage : DefaultSmallImagePath; }
		}

		public override string LargeImagePath
		{
			get { return m_agent != null && !string.IsNullOrEmpty(m_agent.LargeImage) ? m_agent.LargeImage : DefaultLargeImagePath; }
		}

		protected override string DefaultSmallImagePath
		{
			get { return "devices_sm/agent.gif"; }
		}

		protected override string DefaultLargeImagePath
		{
			get { return "devices_lg/agent.gif"; }
		}

		public override string GetDeviceTypeString()
		{
			return "Agent";
		}

		internal override void OnDataToUI(string data)
		{
			IAgent agent = m_agent;
			if (agent != null)
			{
				agent.OnDataFromDriver(data);
			}
		}
	}
}
