// Written for the build: the variables agent, whose pages are the user variables' list
// (VariableNavControl, the navigation page) and their editor (VariableViewControl, the view page).
using System.Windows.Forms;

using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Variables
{
	/// <summary>
	/// The agent that holds the user variables (device VariableManager.VariableAgentID). It talks
	/// to no driver: its pages change the variables through C4System.Instance.VariableManager.
	/// </summary>
	public class VariableAgent : IAgent
	{
		public event SendToDeviceEventHandler SendToDevice;
		public event SendToDeviceExEventHandler SendToDeviceEx;

		public void Initialize()
		{
		}

		/// <summary>
		/// The variables agent has no driver, so no data comes from one.
		/// </summary>
		public void OnDataFromDriver(string xml)
		{
		}

		public string Name
		{
			get { return "Variables"; }
		}

		/// <summary>
		/// Empty: the agent item shows the default agent images.
		/// </summary>
		public string SmallImage
		{
			get { return ""; }
		}

		public string LargeImage
		{
			get { return ""; }
		}

		public string Assembly
		{
			get { return "Quasario.Designer.Variables"; }
		}

		public string ConfigData
		{
			get { return "<control>" + Assembly + "</control>"; }
		}

		/// <summary>
		/// The project always has the variables agent, once.
		/// </summary>
		public bool AllowUserToAdd
		{
			get { return false; }
		}

		public bool AllowUserToDelete
		{
			get { return false; }
		}

		public bool DisplayInConnections
		{
			get { return false; }
		}

		public bool ShowChildrenInConnections
		{
			get { return false; }
		}

		public bool ShowChildrenInSystemDesign
		{
			get { return false; }
		}

		public bool ShowChildrenInProgramming
		{
			get { return false; }
		}

		/// <summary>
		/// The navigation page tells the agent its selection (a Variable, a VariableBinding or
		/// null). The view page lists and edits every variable itself, so nothing follows it.
		/// </summary>
		internal void OnSelectionChanged(object selection)
		{
		}

		public Control CreateControl(DriverControlType controlType)
		{
			switch (controlType)
			{
				case DriverControlType.AgentView:
					return new VariableViewControl(this);
				case DriverControlType.AgentNavigation:
					return new VariableNavControl(this);
				default:
					return null;
			}
		}

		public bool HasControl(DriverControlType controlType)
		{
			return controlType == DriverControlType.AgentView || controlType == DriverControlType.AgentNavigation;
		}
	}
}
