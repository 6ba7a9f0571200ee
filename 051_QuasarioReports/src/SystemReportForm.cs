/*
 * Builds a printable project report in a WinForms ReportViewer from one main RDLC definition and a
 * set of named subreport definitions, all read from embedded resources. On Load the Show* flags
 * become hidden report parameters and the subreport event is hooked. On Shown, and on every viewer
 * refresh, the visible parameters are rebuilt from the project data and the report is rendered
 * again. During rendering the viewer raises SubreportProcessing for each subreport, and the
 * handler answers with lists gathered on demand from the system's items, bindings, agents and
 * programming. A controller connection opened to read the time zone is kept in a field and closed
 * when the form closes.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Quasario;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Common.Driver.Controller;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;
using Quasario.Reports.SystemDesignReport;
using Quasario.Reports.ProgrammingReport;
using Quasario.Reports.ConnectionsReport;

namespace Quasario.Reports
{
	/// <summary>
	/// Hosts the report viewer. Callers set the Show* flags before the form loads, because Load
	/// copies those flags into report parameters.
	/// </summary>
	public class SystemReportForm : Quasario.Client.Settings.SizeManagedForm
	{
		/// <summary>
		/// Opened by AddProjectSettings on a refresh when the controller is not emulated and has an
		/// address. FormClosing closes it if it is still connected.
		/// </summary>
		private Quasario.Client.SysManager		m_sysman;
		/// <summary>
		/// Filled from the system root by whichever of the lighting, notes, owner or dealer methods
		/// runs first, then reused.
		/// </summary>
		private Quasario.Client.SystemRoot		m_root;
		/// <summary>
		/// Fetched once and merged with the root's own project info. The notes, owner and dealer
		/// sections all read this one merged copy.
		/// </summary>
		private Quasario.Client.ProjectInfo		m_projectInfo;
		private System.ComponentModel.IContainer components;
		private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;

		/// <summary>
		/// Shared between Load, which adds the hidden Show* parameters once, and
		/// PopulateParameters, which strips and re-adds only the visible ones on every refresh.
		/// </summary>
		private List<ReportParameter> m_paramList = new List<ReportParameter>();
		/// <summary>
		/// Rows for the ZigBee configuration subreport. PopulateZigbeeData clears and refills it,
		/// server rows first and zap rows after.
		/// </summary>
		private List<ZServerZapReportClass> m_zserverzapinfo = new List<ZServerZapReportClass>();
		/// <summary>
		/// Rows for the Z-Wave subreport, one per controller, rebuilt by PopulateZWaveData.
		/// </summary>
		private List<ZWaveReportClass> m_zwaveinfo = new List<ZWaveReportClass>();
		/// <summary>
		/// Maps project event IDs 1 to 3 to description text for code items whose source is the
		/// project. Only entry 1 has a {0} placeholder, and BuildEventItem fills it with the
		/// project name.
		/// </summary>
		private Hashtable m_projectEvents = new Hashtable();
		/// <summary>
		/// Flat list of CodeItemClass rows for the programming subreport. Rows link to their
		/// parents through the ParentID and CodeItemID strings rather than by nesting.
		/// </summary>
		private ArrayList m_programming = new ArrayList();

		/// <summary>
		/// Each Show* flag is read twice. Load freezes its value into a hidden report parameter.
		/// Later, each time data is gathered, the current value decides whether a list is filled or
		/// a section's parameters are added.
		/// </summary>
		public bool ShowProjectSettings { get; set; }
		public bool ShowDealerInformation { get; internal set; }
		public bool ShowSystemOwner { get; internal set; }
		public bool ShowLightingDefaults { get; internal set; }
		public bool ShowProjectNotes { get; internal set; }
		public bool ShowAllowedNetworks { get; internal set; }
		public bool ShowZigbeeConfiguration { get; internal set; }
		public bool ShowZWaveConfiguration { get; internal set; }
		/// <summary>
		/// Read only by PopulateZWaveData. The other sections get agents from the item manager
		/// instead.
		/// </summary>
		public List<SystemAgent> Agents { get; internal set; }
		public bool ShowAudioVideoConnections { get; internal set; }
		public bool ShowIPNetworkConnections { get; internal set; }
		/// <summary>
		/// When false, PopulateAudioVideoConnections drops every binding that is not bound.
		/// </summary>
		public bool ShowUnBoundConnections { get; internal set; }
		public bool ShowZigBeeNetworkConnections { get; internal set; }
		public bool ShowZWaveNetworkConnections { get; internal set; }
		public bool ShowProgramming { get; internal set; }
		public bool ShowSystemDesign { get; internal set; }
		public bool ShowSystemDesignAgents { get; internal set; }

		/// <summary>
		/// Builds the controls and fills the project-event table. No project data is read until
		/// Load.
		/// </summary>
		public SystemReportForm()
		{
			InitializeComponent();
			this.Icon = Quasario.Designer.Controls.Utility.LoadApplicationIcon();

			// Set Program Event strings
			m_projectEvents.Add(1, "When the project '{0}' is loaded");
			m_projectEvents.Add(2, "When media scanning starts");
			m_projectEvents.Add(3, "When media scanning completes");
		}

		/// <summary>
		/// Logger named after this class. It is used only to report a failure while loading report
		/// definitions.
		/// </summary>
		private static readonly IConfiguredLogger log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Must run before the first refresh. It loads the main definition, registers each
		/// subreport definition, freezes the Show* flags into hidden parameters and hooks the
		/// subreport event. Reset comes first so the viewer starts from an empty local report
		/// before definitions are loaded.
		/// </summary>
		private void SystemReportForm_Load(object sender, System.EventArgs e)
		{
			this.reportViewer1.Reset();
			// One try covers every load, so an exception at any step skips the remaining
			// definitions and writes a single fatal log entry. The parameter setup below still
			// runs afterwards.
			try
			{
				Stream stream;
				// Load the report describing all the report elements
				stream = this.GetType().Assembly.GetManifestResourceStream("Quasario.Reports.SystemReport.SystemReport.rdlc");
				// The main definition is loaded before the subreports. LoadSubreportDefinition
				// keys each stream by the name given, and that name must match the subreport
				// reference inside the main RDLC.
				this.reportViewer1.LocalReport.LoadReportDefinition(stream);
				stream.Close();

				// Load the Allowed Networks report.
				stream = this.GetType().Assembly.GetManifestResourceStream("Quasario.Reports.SystemReport.AllowedNetworksReport.rdlc");
				this.reportViewer1.LocalReport.LoadSubreportDefinition("AllowedNetworksReport", stream);
				stream.Close();

				// Load the Dealer Info report.
				stream = this.GetType().Assembly.GetManifestResourceStream("Quasario.Reports.SystemReport.DealerInformationReport.rdlc");
				this.reportViewer1.LocalReport.LoadSubreportDefinition("DealerInformationReport", stream);
				stream.Close();

				// Load the Installation Notes report,
				stream = this.GetType().Assembly.GetManifestResourceStream("Quasario.Reports.SystemReport.InstallationNotesReport.rdlc");
				this.reportViewer1.LocalReport.LoadSubreportDefinition("InstallationNotesReport", stream);
				stream.Close();

				// Load the Lighting Defaults report.
				stream = this.GetType().Assembly.GetManifestResourceStream("Quasario.Reports.SystemReport.LightingDefaultsReport.rdlc");
				this.reportViewer1.LocalReport.LoadSubreportDefinition("LightingDefaultsReport", stream);
				stream.Close();

				// Load the Project Settings report.
				stream = this.GetType().Assembly.GetManifestResourceStream("Quasario.Reports.SystemReport.ProjectSettingsReport.rdlc");
				this.reportViewer1.LocalReport.LoadSubreportDefinition("ProjectSettingsReport", stream);
				stream.Close();

				// Load the Project Summary report.
				stream = this.GetType().Assembly.GetManifestResourceStream("Quasario.Reports.SystemReport.ProjectSummaryReport.rdlc");
				this.reportViewer1.LocalReport.LoadSubreportDefinition("ProjectSummaryReport", stream);
				stream.Close();

				// Load the System Owner report.
				stream = this.GetType().Assembly.GetManifestResourceStream("Quasario.Reports.SystemReport.SystemOwnerReport.rdlc");
				this.reportViewer1.LocalReport.LoadSubreportDefinition("SystemOwnerReport", stream);
				stream.Close();

				// Load the ZServerZap Configuration report.
				stream = this.GetType().Assembly.GetManifestResourceStream("Quasario.Reports.SystemReport.ZServerZapConfigurationReport.rdlc");
				this.reportViewer1.LocalReport.LoadSubreportDefinition("ZServerZapConfigurationReport", stream);
				stream.Close();

				// Load the Zwave Configuration report.
				stream = this.GetType().Assembly.GetManifestResourceStream("Quasario.Reports.SystemReport.ZwaveConfigurationReport.rdlc");
				this.reportViewer1.LocalReport.LoadSubreportDefinition("ZwaveConfigurationReport", stream);
				stream.Close();

				// These two definitions come from the ConnectionsReport resources. The subreport
				// handler matches on the same two names.
				stream = this.GetType().Assembly.GetManifestResourceStream("Quasario.Reports.ConnectionsReport.AudioVideoConnectionsReport.rdlc");
				this.reportViewer1.LocalReport.LoadSubreportDefinition("AudioVideoConnectionsReport", stream);
				stream.Close();

				stream = this.GetType().Assembly.GetManifestResourceStream("Quasario.Reports.ConnectionsReport.NetworkConnectionsReport.rdlc");
				this.reportViewer1.LocalReport.LoadSubreportDefinition("NetworkConnectionsReport", stream);
				stream.Close();

				// Load the Programming report.
				stream = this.GetType().Assembly.GetManifestResourceStream("Quasario.Reports.ProgrammingReport.ProgrammingReport.rdlc");
				this.reportViewer1.LocalReport.LoadSubreportDefinition("ProgrammingReport", stream);
				stream.Close();

				// Load the System Design report.
				stream = this.GetType().Assembly.GetManifestResourceStream("Quasario.Reports.SystemDesignReport.SystemDesignReport.rdlc");
				this.reportViewer1.LocalReport.LoadSubreportDefinition("SystemDesignReport", stream);
				stream.Close();

				// Load the System Design Agents report.
				stream = this.GetType().Assembly.GetManifestResourceStream("Quasario.Reports.SystemDesignReport.SystemDesignAgentsReport.rdlc");
				this.reportViewer1.LocalReport.LoadSubreportDefinition("SystemDesignAgentsReport", stream);
				stream.Close();
			}
			catch
			{
				log.FatalFormat("Unable to load any reports.");
			}

			// The third argument, false, makes these parameters hidden. PopulateParameters removes
			// only visible parameters, so these values stay for the life of the form.
			m_paramList.Add(new ReportParameter("ShowProjectSettings", this.ShowProjectSettings.ToString(), false));

			m_paramList.Add(new ReportParameter("ShowProjectNotes", this.ShowProjectNotes.ToString(), false));
			m_paramList.Add(new ReportParameter("ShowDealerInformation", this.ShowDealerInformation.ToString(), false));
			m_paramList.Add(new ReportParameter("ShowSystemOwner", this.ShowSystemOwner.ToString(), false));
			m_paramList.Add(new ReportParameter("ShowAllowedNetworks", this.ShowAllowedNetworks.ToString(), false));
			m_paramList.Add(new ReportParameter("ShowLightingDefaults", this.ShowLightingDefaults.ToString(), false));

			m_paramList.Add(new ReportParameter("ShowZigbeeConfiguration", this.ShowZigbeeConfiguration.ToString(), false));
			m_paramList.Add(new ReportParameter("ShowZWaveConfiguration", this.ShowZWaveConfiguration.ToString(), false));

			m_paramList.Add(new ReportParameter("ShowAudioVideoConnections", this.ShowAudioVideoConnections.ToString(), false));
			m_paramList.Add(new ReportParameter("ShowIPNetworkConnections", this.ShowIPNetworkConnections.ToString(), false));
			m_paramList.Add(new ReportParameter("ShowZigBeeNetworkConnections", this.ShowZigBeeNetworkConnections.ToString(), false));
			m_paramList.Add(new ReportParameter("ShowZWaveNetworkConnections", this.ShowZWaveNetworkConnections.ToString(), false));

			m_paramList.Add(new ReportParameter("ShowProgramming", this.ShowProgramming.ToString(), false));
			m_paramList.Add(new ReportParameter("ShowSystemDesign", this.ShowSystemDesign.ToString(), false));
			m_paramList.Add(new ReportParameter("ShowSystemDesignAgents", this.ShowSystemDesignAgents.ToString(), false));

			this.reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);

			// Attached once here. The viewer invokes it for each subreport on every render, so
			// data is gathered again on each refresh.
			this.reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(this.LocalReport_SubreportProcessing);
		}

		/// <summary>
		/// Triggers the first render once the form is on screen, through the same path the viewer's
		/// own refresh uses.
		/// </summary>
		private void SystemReportForm_Shown(object sender, EventArgs e)
		{
			this.reportViewer1_ReportRefresh(sender, new System.ComponentModel.CancelEventArgs());
		}

		/// <summary>
		/// Closes the connection opened in AddProjectSettings. The field stays null when no
		/// connection was attempted, for example on an emulated controller.
		/// </summary>
		private void SystemReportForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (m_sysman != null)
			{
				if (m_sysman.IsConnected)
				{
					m_sysman.Close();
				}
			}
		}

		#region Subreport

		/// <summary>
		/// Supplies data for one subreport instance. It first matches e.ReportPath against the
		/// names registered in Load, and falls back to the first requested data source name only
		/// when ReportPath is empty. Both paths give the same result for a section. Each adds its
		/// data source under the name the subreport expects, with an empty ArrayList when the
		/// section's flag is off so the subreport still binds.
		/// </summary>
		private void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
		{
			if (!string.IsNullOrEmpty(e.ReportPath))
			{
				switch (e.ReportPath)
				{
					// PopulateZigbeeData, PopulateZWaveData and PopulateProgramming rebuild
					// member lists each time this event fires, for example on each refresh.
					case "ZServerZapConfigurationReport":
						// For the ZigBee, Z-Wave and programming sections, a flag that is off
						// leaves the member list unrebuilt, and it is handed over as it stands.
						if (this.ShowZigbeeConfiguration)
						{
							this.PopulateZigbeeData();
						}
						e.DataSources.Add(new ReportDataSource("zserverzapclass", m_zserverzapinfo));
						break;

					case "ZwaveConfigurationReport":
						if (this.ShowZWaveConfiguration)
						{
							this.PopulateZWaveData();
						}
						e.DataSources.Add(new ReportDataSource("zwavereportclass", m_zwaveinfo));
						break;

					case "AudioVideoConnectionsReport":
						if (this.ShowAudioVideoConnections)
						{
							e.DataSources.Add(new ReportDataSource("audiovideoclass", this.PopulateAudioVideoConnections()));
						}
						else
						{
							e.DataSources.Add(new ReportDataSource("audiovideoclass", new ArrayList()));
						}
						break;

					case "NetworkConnectionsReport":
						// Any one of the three network flags is enough here.
						// PopulateNetworkConnections then includes only the kinds whose flags are
						// on.
						if (this.ShowIPNetworkConnections || this.ShowZigBeeNetworkConnections || this.ShowZWaveNetworkConnections)
						{
							e.DataSources.Add(new ReportDataSource("networkclass", this.PopulateNetworkConnections()));
						}
						else
						{
							e.DataSources.Add(new ReportDataSource("networkclass", new ArrayList()));
						}
						break;

					case "ProgrammingReport":
						if (this.ShowProgramming)
						{
							this.PopulateProgramming();
						}
						e.DataSources.Add(new ReportDataSource("codeitemclass", m_programming));
						break;

					case "SystemDesignReport":
						if (this.ShowSystemDesign)
						{
							e.DataSources.Add(new ReportDataSource("systemdesignclass", this.PopulateSystemDesign()));
						}
						else
						{
							e.DataSources.Add(new ReportDataSource("systemdesignclass", new ArrayList()));
						}
						break;

					case "SystemDesignAgentsReport":
						if (this.ShowSystemDesignAgents)
						{
							e.DataSources.Add(new ReportDataSource("systemdesignagentsclass", this.PopulateSystemDesignAgents()));
						}
						else
						{
							e.DataSources.Add(new ReportDataSource("systemdesignagentsclass", new ArrayList()));
						}
						break;
					default:
						break;
				}

				// Returning here means the data-source-name switch is consulted only when
				// ReportPath is empty. An unknown non-empty path adds no data source.
				return;
			}

			// Guards against an event with no data source names. Only the first name is used even
			// if the subreport asks for more.
			if (e.DataSourceNames.Count > 0 && !string.IsNullOrEmpty(e.DataSourceNames[0]))
			{
				switch (e.DataSourceNames[0])
				{
					case "zserverzapclass":
						if (this.ShowZigbeeConfiguration)
						{
							this.PopulateZigbeeData();
						}
						e.DataSources.Add(new ReportDataSource("zserverzapclass", m_zserverzapinfo));
						break;

					case "zwavereportclass":
						if (this.ShowZWaveConfiguration)
						{
							this.PopulateZWaveData();
						}
						e.DataSources.Add(new ReportDataSource("zwavereportclass", m_zwaveinfo));
						break;

					case "audiovideoclass":
						if (this.ShowAudioVideoConnections)
						{
							e.DataSources.Add(new ReportDataSource("audiovideoclass", this.PopulateAudioVideoConnections()));
						}
						else
						{
							e.DataSources.Add(new ReportDataSource("audiovideoclass", new ArrayList()));
						}
						break;

					case "networkclass":
						if (this.ShowIPNetworkConnections || this.ShowZigBeeNetworkConnections || this.ShowZWaveNetworkConnections)
						{
							e.DataSources.Add(new ReportDataSource("networkclass", this.PopulateNetworkConnections()));
						}
						else
						{
							e.DataSources.Add(new ReportDataSource("networkclass", new ArrayList()));
						}
						break;

					case "codeitemclass":
						if (this.ShowProgramming)
						{
							this.PopulateProgramming();
						}
						e.DataSources.Add(new ReportDataSource("codeitemclass", m_programming));
						break;

					case "systemdesignclass":
						if (this.ShowSystemDesign)
						{
							e.DataSources.Add(new ReportDataSource("systemdesignclass", this.PopulateSystemDesign()));
						}
						else
						{
							e.DataSources.Add(new ReportDataSource("systemdesignclass", new ArrayList()));
						}
						break;

					case "systemdesignagentsclass":
						if (this.ShowSystemDesignAgents)
						{
							e.DataSources.Add(new ReportDataSource("systemdesignagentsclass", this.PopulateSystemDesignAgents()));
						}
						else
						{
							e.DataSources.Add(new ReportDataSource("systemdesignagentsclass", new ArrayList()));
						}
						break;
					default:
						break;
				}
			}
		}

		#region Populate System Design Agents A-Z List

		/// <summary>
		/// One row per agent that is loaded, visible in the agents view and has a non-empty display
		/// name. Every row carries the fixed label "[Agent]" in Name and the display name in Agent.
		/// </summary>
		private ArrayList PopulateSystemDesignAgents()
		{
			ArrayList agentsList = new ArrayList();
			foreach (SystemAgent agent in C4System.Instance.ItemManager.Agents)
			{
				if (!agent.Loaded || !agent.VisibleInAgentsView)
					continue;

				if (string.IsNullOrEmpty(agent.DisplayItem.Name))
					continue;

				SystemDesignAgentsClass sdac = new SystemDesignAgentsClass();

				sdac.Name = "[Agent]";
				sdac.Agent = agent.DisplayItem.Name;

				agentsList.Add(sdac);
			}

			return agentsList;
		}

		#endregion

		#region Populate System Design Drivers List

		/// <summary>
		/// Walks each room under the system root and lists the primary proxy devices whose protocol
		/// device has a config data file. For example, a room with two primary proxies, one of them
		/// with a null protocol device, yields one row holding the room text, the device name and
		/// the file name.
		/// </summary>
		private ArrayList PopulateSystemDesign()
		{
			ArrayList devicesList = new ArrayList();
            foreach (Room room in C4System.Instance.ItemManager.GetRoomsInItem(C4System.Instance.SystemRoot))
            {
				foreach (ProxyDevice device in C4System.Instance.ItemManager.GetDevicesInItem(room))
				{
					if (!device.IsPrimaryProxy)
						continue;

					ProtocolDevice prx = device.ProtocolDevice;
					if (prx == null)
						continue;

					if (string.IsNullOrEmpty(prx.ConfigDataFile))
						continue;

					SystemDesignClass sdc = new SystemDesignClass();

					sdc.Room = room.ToString();
					sdc.Device = device.Name;
					sdc.Driver = prx.ConfigDataFile;
					devicesList.Add(sdc);
				}
            }

			return devicesList;
		}

		#endregion

		#region Populate Programming

		/// <summary>
		/// Clears the list first because the handler calls this on every render. Only code items
		/// with at least one child become events, so an event with nothing programmed under it is
		/// left out.
		/// </summary>
		private void PopulateProgramming()
		{
			m_programming.Clear();
			foreach (CodeItem ci in C4System.Instance.CodeItemManager.GetAllCodeItems())
			{
				if (ci.CodeItems.Count == 0)
					continue;

				this.BuildEventItem(ci);
			}
		}

		/// <summary>
		/// Emits a top-level row for one event, then its nested items. The row gets ParentID "0"
		/// and CodeItemID "source:event", so EventSource 1 with EventID 2 gives "1:2", and the
		/// children hang under that string. The project, agent, room and device checks are separate
		/// ifs, so the same row object is added once for each lookup that matches, each time
		/// followed by the children.
		/// </summary>
		private void BuildEventItem(CodeItem ci)
		{
			CodeItemClass codeItem = new CodeItemClass();
			codeItem.ParentID = "0";    // Parent CodeItem
			codeItem.CodeItemID = String.Format("{0}:{1}", ci.EventSource.ToString(), ci.EventID.ToString());

			// Source 1 stands for the project itself. Event 1 formats the project name into its
			// text, other IDs use their table entry as is, and an ID missing from the table leaves
			// Description null.
			if (ci.EventSource.Equals(1))
			{
				codeItem.Device = "Project";

				if (ci.EventID.Equals(1))
				{
					codeItem.Description = String.Format(m_projectEvents[ci.EventID] as string, C4System.Instance.SystemRoot.Name);
				}
				else
				{
					codeItem.Description = m_projectEvents[ci.EventID] as string;
				}
				m_programming.Add(codeItem);
				this.BuildCodeItems(ci.CodeItems, codeItem.CodeItemID);
			}

			SystemAgent agent = C4System.Instance.ItemManager.AgentFromID(ci.EventSource);
			if (agent != null)
			{
				codeItem.Device = agent.Name;
				codeItem.Description = this.GetDeviceEventDescription(ci);
				m_programming.Add(codeItem);
				this.BuildCodeItems(ci.CodeItems, codeItem.CodeItemID);
			}

			Room room = C4System.Instance.ItemManager.RoomFromID(ci.EventSource);
			if (room != null)
			{
				codeItem.Device = room.ToString();
				codeItem.Description = this.GetDeviceEventDescription(ci);
				m_programming.Add(codeItem);
				this.BuildCodeItems(ci.CodeItems, codeItem.CodeItemID);
			}

			Device device = C4System.Instance.ItemManager.DeviceFromID(ci.EventSource);
			if (device != null)
			{
				codeItem.Device = device.ToString();
				codeItem.Description = this.GetDeviceEventDescription(ci);
				m_programming.Add(codeItem);
				this.BuildCodeItems(ci.CodeItems, codeItem.CodeItemID);
			}
		}

		/// <summary>
		/// Depth-first walk: each item's row is added before its own children, and each level
		/// extends the parent path with ":" and the item ID. Under "1:2", an item with ID 15 gets
		/// "1:2:15", and its child with ID 16 gets "1:2:15:16" with ParentID "1:2:15". A null or
		/// empty list ends the recursion.
		/// </summary>
		private void BuildCodeItems(ArrayList codeItems, string parentcodeItemID)
		{
			if (codeItems == null || codeItems.Count == 0)
				return;

			foreach (CodeItem codeItem in codeItems)
			{
				this.MakeCodeItemNode(codeItem, parentcodeItemID);
				this.BuildCodeItems(codeItem.CodeItems, String.Format("{0}:{1}", parentcodeItemID, codeItem.ID.ToString()));
			}
		}

		/// <summary>
		/// Builds one row whose CodeItemID is the same path string BuildCodeItems passes down, so
		/// ParentID and CodeItemID line up across the tree. The text starts from the item's own
		/// description, then has each operator and conditional expression item appended.
		/// </summary>
		private void MakeCodeItemNode(CodeItem ci, string parentcodeItemID)
		{
			CodeItemClass codeItem = new CodeItemClass();
			codeItem.ParentID = parentcodeItemID;
			codeItem.CodeItemID = String.Format("{0}:{1}", parentcodeItemID, ci.ID.ToString());

			// Get the RAW description string of the CodeItem
			if (ci.EventSource == 100001)
			{
				// A description beginning with "#!" is kept unchanged. Any other is rebuilt
				// through BuildVariableDescription, falling back to the raw text when that returns
				// null or empty.
				string desc = ci.Description;
				if (!desc.StartsWith("#!")) // System calls will start with a "Call" instead of the "#!ddddd" syntax
				{
					desc = Quasario.Designer.Controls.CodeItemCommon.BuildVariableDescription(ci);
					if (String.IsNullOrEmpty(desc)) // If we didn't get a result, use the original description to convert
					{
						desc = ci.Description;
					}
				}

				// Replace string function arguments of the form $x with the name of driver item #x
				codeItem.Description = C4System.Instance.ItemManager.ReplaceText(ci.DeviceID, Quasario.Designer.Controls.CodeItemCommon.processCodeItemDescription(desc));
			}
			else
			{
				// Other sources skip the variable rebuild. The raw text is processed, then
				// ReplaceText resolves it against ci.DeviceID.
				codeItem.Description = C4System.Instance.ItemManager.ReplaceText(ci.DeviceID, Quasario.Designer.Controls.CodeItemCommon.processCodeItemDescription(ci.Description));
			}

			// Operators go on a new line indented four spaces, or become the whole text when it is
			// still empty. Conditionals are joined after two spaces. For example, "If A" followed
			// by a conditional "is on" and then the operator "AND" becomes "If A  is on\n    AND".
			foreach (CodeItem eci in ci.ExpressionCodeItems)
			{
				if (eci.IsOperator)
				{
					if (codeItem.Description.Length == 0)
					{
						codeItem.Description = eci.Description;
					}
					else
					{
						codeItem.Description = string.Format("{0}\n    {1}", codeItem.Description, eci.Description);
					}
				}
				else if (eci.IsConditional)
				{
					string desc = string.Empty;

					// Conditionals with this device ID are processed but not passed to
					// ReplaceText. Other conditionals have their line breaks turned into spaces
					// before processing and replacement.
					if (eci.DeviceID == 100001)
					{
						desc = eci.Description;
						if (!desc.StartsWith("#!")) // System calls will start with a "Call" instead of the "#!ddddd" syntax
						{
							desc = Quasario.Designer.Controls.CodeItemCommon.BuildVariableDescription(eci);
							if (String.IsNullOrEmpty(desc)) // If we didn't get a result, use the original description to convert
							{
								desc = eci.Description;
							}
						}

						desc = Quasario.Designer.Controls.CodeItemCommon.processCodeItemDescription(desc);
					}
					else
					{
						desc = C4System.Instance.ItemManager.ReplaceText(eci.DeviceID, Quasario.Designer.Controls.CodeItemCommon.processCodeItemDescription(eci.Description.Replace("\n", " ")));
					}

					codeItem.Description = string.Format("{0}  {1}", codeItem.Description, desc);
				}
			}

			// Added once its text is complete. BuildCodeItems adds the children next, so children
			// always follow their parent in the list.
			m_programming.Add(codeItem);
		}

		/// <summary>
		/// Finds readable text for an event by trying, in order, a variable, a room driver, a
		/// device driver and an agent for ci.EventSource, and returns the first hit. When none
		/// applies, it returns the "UNKNOWN ITEM EVENT" text built first from the source and event
		/// IDs.
		/// </summary>
		private string GetDeviceEventDescription(CodeItem ci)
		{
			string desc = string.Format("UNKNOWN ITEM EVENT: [{0}] / {1}", ci.EventSource.ToString(), ci.EventID.ToString());

			// A variable match wins over every other lookup and always yields "When variable ...
			// changes".
			Variable v = C4System.Instance.VariableManager.GetVariable(ci.EventSource, ci.EventID);
			if (v != null)
			{
				string variableDesc = v.ToString();
				// Text starting with "->" names only the variable, so the owning item's text, or
				// failing that the agent's name, is put in front. For example, "->Level" on an
				// item shown as "Dimmer" becomes "Dimmer->Level".
				if (variableDesc.StartsWith("->"))
				{
					SystemItem si = C4System.Instance.ItemManager.ItemFromID(ci.EventSource);
					if (si != null)
					{
						variableDesc = string.Format("{0}{1}", si.ToString(), variableDesc);
					}
					else
					{
						SystemAgent owner = C4System.Instance.ItemManager.AgentFromID(ci.EventSource);
						if (owner != null)
						{
							variableDesc = string.Format("{0}{1}", owner.Name, variableDesc);
						}
					}
				}
				return string.Format("When variable {0} changes", variableDesc);
			}

			Room room = C4System.Instance.ItemManager.RoomFromID(ci.EventSource);
			if (room != null)
			{
				DriverBase driverBase = room.Driver as DriverBase;

				if (driverBase != null)
				{
					DriverEventList events = driverBase.Events;
					// An empty event list, or a room without a DriverBase, falls through to the
					// device lookup rather than returning.
					if (events.Count > 0)
					{
						DriverEvent de = events[ci.EventID];
						if (de != null)
						{
							return C4System.Instance.ItemManager.ReplaceText(ci.EventSource, de.RawDescription);
						}
						else
						{
							return string.Format("UNKNOWN EVENT [{0}] For {1} Room", ci.EventID.ToString(), driverBase.Name);
						}
					}
				}
			}

			Device device = C4System.Instance.ItemManager.DeviceFromID(ci.EventSource);
			if (device != null)
			{
				DriverBase driver = device.Driver as DriverBase;

				if (driver != null)
				{
					DriverEventList events = driver.Events;
					if (events.Count > 0)
					{
						// For this driver the event ID packs a button index and event data, and
						// the arithmetic below unpacks it. EventID 5312 gives tracked index
						// 312/100 = 3, event list index 5312 % 10 = 2, and tens digit (312/10) %
						// 10 = 1, a tracking case, so BTN_ID becomes "BTN_ID=6 (when tracking
						// BTN_ID=3)". A missing event leaves this block and continues to the agent
						// lookup.
						if (device.ConfigDataFile.Equals("keypad_proxy.c4i", StringComparison.InvariantCultureIgnoreCase))
						{
							// convert the commandid into an eventid ... it's 5000+(buttonId*100)+(eventid*10)+eventtype
							uint trackedTouchidx = (uint)((ci.EventID - 5000) / 100);

							// now convert to eventid
							DriverEvent de = events[(ci.EventID % 100) % 10];
							if (de != null)
							{
								string str;

								// A tens digit of (EventID-5000)/10 equal to 1 or 2 marks the
								// tracking events. For these, BTN_ID is rewritten as 5 or 6 from
								// that digit, and the tracked button index is appended.
								if ((((ci.EventID - 5000) / 10) % 10) == 1 || (((ci.EventID - 5000) / 10) % 10) == 2)
								{
									bool top = ((((ci.EventID - 5000) / 10) % 10) == 2);
									// correct the description menioned above...
									str = de.RawDescription.Replace("BTN_ID", "BTN_ID=" + (top ? "5" : "6") + " (when tracking BTN_ID=" + trackedTouchidx + ")");
								}
								else
								{
									// Non-tracking cases only put the button index after BTN_ID.
									// EventID 5302 has tens digit 0 and gives "BTN_ID=3".
									str = de.RawDescription.Replace("BTN_ID", "BTN_ID=" + trackedTouchidx);
								}

								return C4System.Instance.ItemManager.ReplaceText(ci.EventSource, str);
							}
						}
						else if (device.ConfigDataFile.Equals("light_v2.c4i", StringComparison.InvariantCultureIgnoreCase))
						{
							// Offset above 5000. For example, EventID 5120 gives index 120, a
							// command event looked up directly as events[120].
							int index = ci.EventID - 5000;
							// if index is 100 or more, this is a command event
							if (index > 99)
							{
								DriverEvent de = events[index];
								if (de == null)
								{
									return string.Format("UNKNOWN EVENT [{0}]", ci.EventID.ToString());
								}
								return C4System.Instance.ItemManager.ReplaceText(ci.EventSource, de.RawDescription);
							}
							// otherwise, this is an index into the local button names and the generic event descriptions
							else
							{
								// either top, bottom, or toggle
								string type = "";
								// Indexes 1 to 5 map to Top, 6 to 10 to Bottom and 11 to 15 to
								// Toggle. Dividing by 5 and stepping back one on exact multiples
								// puts 5, 10 and 15 into the lower group. Index 0 gives -1 and
								// leaves the type empty.
								int str = index / 5;
								// need to adjust since the rollover is 0-4
								if ((index % 5) == 0)
								{
									str--;
								}
								switch (str)
								{
								case 0:
									type = "Top";
									break;
								case 1:
									type = "Bottom";
									break;
								case 2:
									type = "Toggle";
									break;
								default:
									break;
								}
								// now spin off to the remaining event section (0-3) for event descriptions
								int eventKey = index;
								// Folds each group back onto keys 1 to 5. Index 7 gives key 2 with
								// type Bottom, index 15 gives key 5 with type Toggle, and index 0
								// stays key 0.
								if (eventKey > 0)
								{
									if (index < 6)
									{
										eventKey = index;
									}
									else if (index < 11)
									{
										eventKey = index - 5;
									}
									else
									{
										eventKey = index - 10;
									}
								}
								DriverEvent de = events[eventKey];
								if (de == null)
								{
									return string.Format("UNKNOWN EVENT [{0}]", ci.EventID.ToString());
								}
								// BTN_NAME in the event text becomes Top, Bottom or Toggle, or an
								// empty string for index 0.
								string replacedText = de.RawDescription.Replace("BTN_NAME", type);
								return C4System.Instance.ItemManager.ReplaceText(ci.EventSource, replacedText);
							}
						}
						else
						{
							// Any other driver indexes its event list by the raw event ID.
							DriverEvent de = events[ci.EventID];
							if (de != null)
							{
								return C4System.Instance.ItemManager.ReplaceText(ci.EventSource, de.RawDescription);
							}
							else
							{
								return string.Format("UNKNOWN EVENT [{0}] For {1} Driver", ci.EventID.ToString(), driver.Name);
							}
						}
					}
				}
			}

			SystemAgent agent = C4System.Instance.ItemManager.AgentFromID(ci.EventSource);
			if (agent != null)
			{
				// Agent event text is returned without passing through ReplaceText, unlike driver
				// event text.
				AgentBase agentBase = agent.Agent as AgentBase;

				DriverEventList events = agentBase.GetEvents();

				if (events.Count > 0)
				{
					DriverEvent de = events[ci.EventID];
					if (de != null)
					{
						return de.RawDescription;
					}
					else
					{
						return string.Format("UNKNOWN EVENT [{0}] For {1} Agent", ci.EventID.ToString(), agent.Name);
					}
				}
			}
			return desc;
		}

		#endregion

		#region Populate IP,ZigBee & Z-Wave Connections

		/// <summary>
		/// Gathers bindings of the kinds whose flags are on, in the order IP, ZigBee, Z-Wave. It
		/// skips hidden ones and emits one row per binding with its device text, address type,
		/// device type name and address.
		/// </summary>
		private Object PopulateNetworkConnections()
		{
			List<NetworkClass> networkConnections = new List<NetworkClass>();

			ArrayList networkBindings = new ArrayList();

			if (this.ShowIPNetworkConnections)
			{
				networkBindings.AddRange(this.GetIPBindings());
			}

			if (this.ShowZigBeeNetworkConnections)
			{
				networkBindings.AddRange(this.GetZigbeeBindings());
			}

			if (this.ShowZWaveNetworkConnections)
			{
				networkBindings.AddRange(this.GetZWaveBindings());
			}

			foreach (NetworkBinding networkBinding in networkBindings)
			{
				if (networkBinding.Hidden)
					continue;

				NetworkClass networkClass = new NetworkClass();
				networkClass.Name = networkBinding.Device.ToString();
				networkClass.Type = networkBinding.AddressType.ToString();
				networkClass.DeviceType = networkBinding.Device.DeviceTypeName;
				networkClass.Address = networkBinding.Address;
				networkConnections.Add(networkClass);
			}

			return networkConnections;
		}

		/// <summary>
		/// Climbs the Parent chain until it finds a Room, and returns null when the chain ends
		/// first. The binding rows use it to prefix names with the room name.
		/// </summary>
		private SystemItem GetParentRoom(SystemItem item)
		{
			if (item.Parent == null)
			{
				return null;
			}

			if (item.Parent is Room)
			{
				return item.Parent as Room;
			}

			return this.GetParentRoom(item.Parent);
		}

		private ArrayList GetZWaveBindings()
		{
			return C4System.Instance.BindingManager.GetNetworkBindings(AddressType.ZWAVE);
		}

		private ArrayList GetZigbeeBindings()
		{
			return C4System.Instance.BindingManager.GetNetworkBindings(AddressType.ZIGBEE);
		}

		/// <summary>
		/// Drops any entry with a ZWAVE or ZIGBEE address type from the IP query, so the three
		/// kinds stay separate when combined.
		/// </summary>
		private ArrayList GetIPBindings()
		{
			ArrayList ipBindings = new ArrayList();

			ArrayList networkBindings = C4System.Instance.BindingManager.GetNetworkBindings(AddressType.IP);

			foreach (NetworkBinding networkBinding in networkBindings)
			{
				if (networkBinding.AddressType == AddressType.ZWAVE || networkBinding.AddressType == AddressType.ZIGBEE)
					continue;

				ipBindings.Add(networkBinding);
			}

			return ipBindings;
		}

		#endregion

		#region Populate Audio/Video,Control Bindings

		/// <summary>
		/// Lists every binding that is neither a network binding nor hidden, as one row per binding
		/// or one row per connection class for one-to-many bindings. Unbound bindings are kept only
		/// when ShowUnBoundConnections is set. Names read "room-&gt;binding" when the device sits
		/// under a room, else the binding text alone.
		/// </summary>
		private Object PopulateAudioVideoConnections()
		{
			List<BindingClass> bindingClasses = new List<BindingClass>();

			ArrayList bindingsList = C4System.Instance.BindingManager.GetAllBindings();

			foreach (Quasario.Client.Binding binding in bindingsList)
			{
				if (binding.BindingType == BindingType.NETWORK)
					continue;

				if (binding.IsHidden)
					continue;

				if (!this.ShowUnBoundConnections && !binding.Bound)
					continue;

				if (binding as ConsumerBinding != null)
				{
					ConsumerBinding cb = binding as ConsumerBinding;

					if (cb != null)
					{
						if (cb.OneToMany)
						{
							// A one-to-many consumer gets one row per class, each with the same
							// name, IDs and provider. The continue skips the single-row code
							// below.
							foreach (string connectionType in cb.Classes)
							{
								BindingClass bc = new BindingClass();
								bc.Name = GetParentRoom(cb.Device) != null ? string.Format("{0}->{1}", GetParentRoom(cb.Device).Name, cb.ToString()) : cb.ToString();
								bc.DeviceID = binding.DeviceID.ToString();
								bc.ID = binding.ID.ToString();
								bc.TypeAndConnection = String.Format("{0} / {1}", cb.BindingType.ToString(), connectionType);
								// A consumer with no provider shows an empty bound-to column.
								// Otherwise the column holds the provider as "device->binding".
								if (cb.Provider == null)
								{
									bc.BoundToDevice = string.Empty;
								}
								else
								{
									bc.BoundToDevice = string.Format("{0}->{1}", cb.Provider.Device.Name, cb.Provider.Name);
								}
								bindingClasses.Add(bc);

							}
							continue;
						}

						BindingClass bindingClass = new BindingClass();
						bindingClass.Name = GetParentRoom(cb.Device) != null ? string.Format("{0}->{1}", GetParentRoom(cb.Device).Name, cb.ToString()) : cb.ToString();
						bindingClass.DeviceID = binding.DeviceID.ToString();
						bindingClass.ID = binding.ID.ToString();
						// A single binding reports only its first class.
						bindingClass.TypeAndConnection = String.Format("{0} / {1}", cb.BindingType.ToString(), cb.Classes[0]);
						if (cb.Provider == null)
						{
							bindingClass.BoundToDevice = string.Empty;
						}
						else
						{
							bindingClass.BoundToDevice = string.Format("{0}->{1}", cb.Provider.Device.Name, cb.Provider.Name);
						}

						bindingClasses.Add(bindingClass);
					}
				}
				else if (binding as ProviderBinding != null)
				{
					ProviderBinding pb = binding as ProviderBinding;
					if (pb != null)
					{
						if (pb.OneToMany)
						{
							foreach (string connectionType in pb.Classes)
							{
								BindingClass bc = new BindingClass();
								bc.Name = GetParentRoom(pb.Device) != null ? string.Format("{0}->{1}", GetParentRoom(pb.Device).Name, pb.ToString()) : pb.ToString();
								bc.DeviceID = binding.DeviceID.ToString();
								bc.ID = binding.ID.ToString();
								bc.TypeAndConnection = String.Format("{0} / {1}", pb.BindingType.ToString(), connectionType);
								// Providers list all their consumers instead, through
								// GetConsumers.
								bc.BoundToDevice = GetConsumers(pb);
								bindingClasses.Add(bc);

							}
							continue;
						}
						BindingClass bindingClass = new BindingClass();
						bindingClass.Name = GetParentRoom(pb.Device) != null ? string.Format("{0}->{1}", GetParentRoom(pb.Device).Name, pb.ToString()) : pb.ToString();
						bindingClass.DeviceID = binding.DeviceID.ToString();
						bindingClass.ID = binding.ID.ToString();
						bindingClass.TypeAndConnection = String.Format("{0} / {1}", pb.BindingType.ToString(), pb.Classes[0]);
						bindingClass.BoundToDevice = GetConsumers(pb);
						bindingClasses.Add(bindingClass);
					}
				}
			}
			return bindingClasses;
		}

		/// <summary>
		/// Puts each consumer as "device-&gt;binding" on its own line. AppendLine leaves a trailing
		/// line break, and a null or empty list gives an empty string.
		/// </summary>
		private string GetConsumers(ProviderBinding pb)
		{
			StringBuilder sb = new StringBuilder();
			if (pb.Consumers != null)
			{
				foreach (BoundBinding bb in pb.Consumers)
				{
					sb.AppendLine(string.Format("{0}->{1}", bb.Device.Name, bb.Name));
				}
			}
			return sb.ToString();
		}

		#endregion
		#endregion Subreports

		#region Main Parameters

		/// <summary>
		/// Rebuilds the visible parameters for one refresh and hands the whole list, hidden flags
		/// included, to the viewer. Project settings are always added. The other sections are added
		/// only when their flag is on, so a section turned off contributes no visible parameters.
		/// </summary>
		private void PopulateParameters()
		{
			// The Show* flags from Load are hidden; the visible parameters of the last refresh are dropped.
			m_paramList.RemoveAll(p => p.Visible);
			this.AddProjectSettings(m_paramList);
			if (this.ShowDealerInformation)
			{
				this.AddDealerInformation(m_paramList);
			}
			if (this.ShowSystemOwner)
			{
				this.AddSystemOwnerInformation(m_paramList);
			}

			if (this.ShowProjectNotes)
			{
				this.AddProjectNotes(m_paramList);
			}
			if (this.ShowAllowedNetworks)
			{
				this.AddAllowedNetworks(m_paramList);
			}
			if (this.ShowLightingDefaults)
			{
				this.AddLightingDefaults(m_paramList);
			}

			// Sets the values for the report parameters we've added along the way
			this.reportViewer1.LocalReport.SetParameters(this.m_paramList);
			this.reportViewer1.LocalReport.DisplayName = C4System.Instance.SystemRoot.Name;
		}

		#region Z-Wave Parameters

		/// <summary>
		/// Uses the last agent whose assembly is "cylazo". Agents must be set before
		/// the report renders with this section on.
		/// </summary>
		private void PopulateZWaveData()
		{
			// Cleared first because the subreport handler runs this on every render.
			m_zwaveinfo.Clear();
			IZWaveAgent zwaveAgent = null;

			foreach (Quasario.Client.SystemAgent agent in this.Agents)
			{
				if (agent.AssemblyName.Equals("cylazo"))
				{
					zwaveAgent = agent.Agent as IZWaveAgent;
				}
			}

			if (zwaveAgent == null)
				return;

			// One row per controller the agent reports, with the device text, status text, the
			// selected flag as "True" or "False", and the node count.
			foreach (IZWaveController controller in zwaveAgent.ZWaveControllers)
			{
				Device device = C4System.Instance.ItemManager.DeviceFromID(controller.DeviceID);

				ZWaveReportClass zwaveinfo = new ZWaveReportClass();
				zwaveinfo.DeviceName = device.ToString();
				zwaveinfo.ControllerStatus = SystemReportForm.GetZWaveControllerStatus(controller);
				zwaveinfo.Selected = controller.Selected == true ? "True" : "False";
				zwaveinfo.TotalNodes = controller.NodeCount.ToString();
				m_zwaveinfo.Add(zwaveinfo);
			}
		}

		/// <summary>
		/// A status detail other than NONE takes priority over Status and is mapped on its own.
		/// Only with NONE is Status mapped. Unlisted values of either enum give "Unknown".
		/// </summary>
		private static string GetZWaveControllerStatus(IZWaveController c)
		{
			if (c.StatusDetail != ZWaveDaemonStatusDetail.NONE)
			{
				switch (c.StatusDetail)
				{
					case ZWaveDaemonStatusDetail.MODULE_NOT_PRESENT:
						return "Module Not Present";

					case ZWaveDaemonStatusDetail.MODULE_INITIALIZING:
						return "Module Initializing";

					case ZWaveDaemonStatusDetail.SETUP_INVALID_COUNTRY_CODE:
						return "Invalid Country Code";

					case ZWaveDaemonStatusDetail.FIRMWARE_NOT_FOUND:
						return "Firmware Not Found";

					case ZWaveDaemonStatusDetail.CONNECTING:
						return "Connecting";

					case ZWaveDaemonStatusDetail.TIMEOUT:
						return "Timeout";

					default:
						return "Unknown";
				}
			}
			else
			{
				switch (c.Status)
				{
					case ZWaveDaemonStatus.NOT_READY: return "Not Ready";
					case ZWaveDaemonStatus.FIRMWARE_UPDATE_REQUIRED: return "Firmware Update Required";
					case ZWaveDaemonStatus.NOT_SECURE: return "Not Secure";
					case ZWaveDaemonStatus.SECURE: return "Secure";
					case ZWaveDaemonStatus.SECURE_S0: return "SecureS0";
					case ZWaveDaemonStatus.SECURE_S2: return "SecureS2";
					default: return "Unknown";
				}
			}
		}
		#endregion
		/// <summary>
		/// Builds a two-level tree. First comes one row per controller that supports ZServer2, is
		/// enabled and reports user state "running" in any case. Then comes one row per zap whose
		/// ZServerId matches a server row. Server rows have ParentID "0", and zap rows take the
		/// server's ID as ParentID. Only the first controller device's driver is asked for the list
		/// of controllers.
		/// </summary>
		private void PopulateZigbeeData()
		{
			m_zserverzapinfo.Clear();
			List<Device> devices = C4System.Instance.ItemManager.GetAllControllerDevices();
			if (devices == null || devices.Count == 0)
			{
				return;
			}

			ControllerBase controller = devices[0].Driver as ControllerBase;
			if (controller == null)
			{
				return;
			}

			List<IDriver> zigbees = controller.GetAllControllers();
			foreach (IController zigbee in zigbees)
			{
				// A controller that fails any of these tests gets no server row, and zaps whose
				// ZServerId points at it find no match below.
				if (zigbee.SupportsZServer2)
				{
					IZServerDriver zs = zigbee as IZServerDriver;
					if (zs != null && zs.ZServerEnabled)
					{
						if (zs.ZServerUserState.Equals("running", StringComparison.InvariantCultureIgnoreCase))
						{
							Device device = C4System.Instance.ItemManager.DeviceFromID(zigbee.DeviceID);

							ZServerZapReportClass zserverzapinfo = new ZServerZapReportClass();
							zserverzapinfo.DeviceID = zs.DeviceID.ToString();
							zserverzapinfo.DeviceName = device.ToString();
							zserverzapinfo.ZserverEnabled = zs.ZServerUserState;
							zserverzapinfo.ParentID = "0";
							zserverzapinfo.IsZap = "False";
							zserverzapinfo.IsCoordinator = "False";
							zserverzapinfo.ZapEnabled = "False";
							zserverzapinfo.Channel = zs.ZServerChannel.ToString();
							m_zserverzapinfo.Add(zserverzapinfo);
						}
					}
				}
			}

			// this is outside of the first loop in case no zservers exist and zaps do.
			List<ZServerZapReportClass> zaps = new List<ZServerZapReportClass>();
			// now find all of the zaps associated with the zservers
			foreach (IController device in zigbees)
			{
				if (!device.SupportsZap)
				{
					continue;
				}

				IZServerDriver zs = device as IZServerDriver;
				if (zs == null)
					continue;

				// A zap is added once for each server row whose DeviceID string equals its
				// ZServerId.
				foreach (ZServerZapReportClass zszr in m_zserverzapinfo)
				{
					if (!zszr.DeviceID.Equals(zs.ZServerId.ToString()))
					{
						continue;
					}

					Device deviceObject = C4System.Instance.ItemManager.DeviceFromID(device.DeviceID);

					// found an associated zserver...add a zap now
					ZServerZapReportClass zserverzapinfo = new ZServerZapReportClass();
					// add 50000 because that's the hack to get the zap under the server
					// the unit supports 32bit ids and all... so this should be safe 
					zserverzapinfo.DeviceID = (zs.DeviceID + 50000).ToString();
					zserverzapinfo.DeviceName = deviceObject.ToString();
					zserverzapinfo.ParentID = zs.ZServerId.ToString();
					zserverzapinfo.IsZap = "True";
					zserverzapinfo.IsCoordinator = zs.ZapIsCoordinator ? "True" : "False";
					zserverzapinfo.ZapEnabled = zs.ZapEnabled ? "True" : "False";
					zaps.Add(zserverzapinfo);
				}
			}

			if (zaps.Count > 0)
			{
				// Zap rows are appended after all server rows.
				m_zserverzapinfo.AddRange(zaps);
			}
		}

		/// <summary>
		/// Adds one visible parameter holding the number of sites under the system root.
		/// </summary>
		private void AddProjectSummary(List<ReportParameter> m_paramList)
		{
			m_paramList.Add(new ReportParameter("SummarySitesCount", C4System.Instance.SystemRoot.Sites.Count.ToString(), true));
		}

		/// <summary>
		/// Colours are sent as "#" plus the stored value, so a stored "FFFFFF" becomes "#FFFFFF".
		/// ButtonColors entries 0 to 5 feed the top, bottom and toggle on/off parameters in that
		/// order.
		/// </summary>
		private void AddLightingDefaults(List<ReportParameter> m_paramList)
		{
			if (m_root == null)
			{
				m_root = C4System.Instance.SystemRoot;
			}

			m_paramList.Add(new ReportParameter("LDDinRailInC4Panel", m_root.DinRailInC4Panel.ToString(), true));
			m_paramList.Add(new ReportParameter("LDDinRailArcFault", m_root.DinRailArcFault.ToString(), true));
			m_paramList.Add(new ReportParameter("LDNominalVoltage", m_root.NominalVoltage.ToString(), true));
			m_paramList.Add(new ReportParameter("LDKeyCapFinish", m_root.KeycapFinish.ToString(), true));
			m_paramList.Add(new ReportParameter("LDTextSize", m_root.TextSize.ToString(), true));
			m_paramList.Add(new ReportParameter("LDTextAlignment", m_root.TextAlignment.ToString(), true));
			m_paramList.Add(new ReportParameter("LDBacklightColor", string.Format("#{0}", m_root.Backlight), true));
			m_paramList.Add(new ReportParameter("LDTopOn", string.Format("#{0}", m_root.ButtonColors[0]), true));
			m_paramList.Add(new ReportParameter("LDTopOff", string.Format("#{0}", m_root.ButtonColors[1]), true));
			m_paramList.Add(new ReportParameter("LDBottomOn", string.Format("#{0}", m_root.ButtonColors[2]), true));
			m_paramList.Add(new ReportParameter("LDBottomOff", string.Format("#{0}", m_root.ButtonColors[3]), true));
			m_paramList.Add(new ReportParameter("LDToggleOn", string.Format("#{0}", m_root.ButtonColors[4]), true));
			m_paramList.Add(new ReportParameter("LDToggleOff", string.Format("#{0}", m_root.ButtonColors[5]), true));
		}

		/// <summary>
		/// A CIDR value holding colon-separated entries is shown one entry per line, so "A:B"
		/// becomes "A", a CRLF, then "B". An empty value, or a null reference while reading it,
		/// shows "N/A".
		/// </summary>
		private void AddAllowedNetworks(List<ReportParameter> m_paramList)
		{
			try
			{
				string allowednetworks = "N/A";
				if (!string.IsNullOrEmpty(C4System.Instance.SystemRoot.CIDR))
				{
					allowednetworks = C4System.Instance.SystemRoot.CIDR.Replace(":", "\r\n");
				}
				m_paramList.Add(new ReportParameter("AllowedNetworks", allowednetworks, true));
			}
			catch (System.NullReferenceException)
			{
				// There was a null reference returned when trying to read the allowed networks value.  Set value to report as N/A and move on
				m_paramList.Add(new ReportParameter("AllowedNetworks", "N/A", true));
			}
		}

		/// <summary>
		/// Adds one visible parameter per entry of the tab named "Installation Notes", matched in
		/// any case. The name is the tab name plus the entry name with spaces removed, so an entry
		/// "Panel Location" becomes "InstallationNotesPanelLocation". A null or empty value shows
		/// "(None)".
		/// </summary>
		private void AddProjectNotes(List<ReportParameter> paramList)
		{
			if (m_root == null)
			{
				m_root = C4System.Instance.SystemRoot;
			}

			if (m_projectInfo == null)
			{
				m_projectInfo = C4System.Instance.FileManager.ProjectInfo;
				// Combine runs only when the merged info is first fetched. The owner and dealer
				// methods share the same guard, so whichever of the three runs first does the
				// merge.
				m_projectInfo.Combine(m_root.ProjectInfo);
			}

			foreach (ProjectInfoTab tab in m_projectInfo.Tabs)
			{
				if (tab.Name.Equals("Installation Notes", StringComparison.InvariantCultureIgnoreCase))
				{
					foreach (ProjectInfoEntry pie in tab.Entries)
					{
						string strVal = "(None)";
						if (!string.IsNullOrEmpty(pie.Value))
						{
							strVal = pie.Value;
						}
						paramList.Add(new ReportParameter(string.Format("{0}{1}", tab.Name, pie.Name).Replace(" ", ""), strVal, true));
					}
				}
			}
		}

		/// <summary>
		/// Same pattern for the "System Owner" tab: an entry "First Name" becomes
		/// "SystemOwnerFirstName". A value that is empty after trimming shows "(Empty)", and a
		/// non-empty value is kept untrimmed.
		/// </summary>
		private void AddSystemOwnerInformation(List<ReportParameter> paramList)
		{
			if (m_root == null)
			{
				m_root = C4System.Instance.SystemRoot;
			}

			if (m_projectInfo == null)
			{
				m_projectInfo = C4System.Instance.FileManager.ProjectInfo;
				m_projectInfo.Combine(m_root.ProjectInfo);
			}
			foreach (ProjectInfoTab tab in m_projectInfo.Tabs)
			{
				if (tab.Name.Equals("System Owner", StringComparison.InvariantCultureIgnoreCase))
				{
					foreach (ProjectInfoEntry pie in tab.Entries)
					{
						string strVal = "(Empty)";
						if (!string.IsNullOrEmpty(pie.Value.Trim()))
						{
							strVal = pie.Value;
						}
						paramList.Add(new ReportParameter(string.Format("{0}{1}", tab.Name, pie.Name).Replace(" ", ""), strVal, true));
					}
				}
			}
		}

		/// <summary>
		/// Same pattern for the "Dealer" tab: an entry "Phone" becomes "DealerPhone", with
		/// "(Empty)" for blank values.
		/// </summary>
		private void AddDealerInformation(List<ReportParameter> paramList)
		{
			if (m_root == null)
			{
				m_root = C4System.Instance.SystemRoot;
			}

			if (m_projectInfo == null)
			{
				m_projectInfo = C4System.Instance.FileManager.ProjectInfo;
				m_projectInfo.Combine(m_root.ProjectInfo);
			}
			foreach (ProjectInfoTab pit in m_projectInfo.Tabs)
			{
				if (pit.Name.Equals("Dealer", StringComparison.InvariantCultureIgnoreCase))
				{
					foreach (ProjectInfoEntry pie in pit.Entries)
					{
						string strVal = "(Empty)";
						if (!string.IsNullOrEmpty(pie.Value.Trim()))
						{
							strVal = pie.Value;
						}

						paramList.Add(new ReportParameter(string.Format("{0}{1}", pit.Name, pie.Name).Replace(" ", ""), strVal, true));
					}
				}
			}
		}

		/// <summary>
		/// Adds the project's name, location, clock, push, SSL, locale and temperature settings.
		/// The time zone is read from the controller: a new SysManager tries port 5810 with the
		/// extra flag set, then 5800, and the field keeps it so FormClosing can close it. If both
		/// connects fail, no Timezone parameter is added. An emulated controller or a missing
		/// address gets an empty one.
		/// </summary>
		private void AddProjectSettings(List<ReportParameter> paramList)
		{
			paramList.Add(new ReportParameter("ProjectName", C4System.Instance.SystemRoot.Name, true));
			paramList.Add(new ReportParameter("Location", C4System.Instance.SystemRoot.CityName, true));
			paramList.Add(new ReportParameter("Latitude", C4System.Instance.SystemRoot.Latitude, true));
			paramList.Add(new ReportParameter("Longitude", C4System.Instance.SystemRoot.Longitude, true));
			paramList.Add(new ReportParameter("Country", C4System.Instance.SystemRoot.CountryName, true));
			if (!C4System.Instance.Controller.Emulated && C4System.Instance.Controller.IPAddress != null)
			{
				m_sysman = new SysManager();
				if (m_sysman.Connect(C4System.Instance.Controller.IPAddress, 5810, true) || m_sysman.Connect(C4System.Instance.Controller.IPAddress, 5800))
				{
					paramList.Add(new ReportParameter("Timezone", m_sysman.Timezone, true));
				}
			}
			else
			{
				paramList.Add(new ReportParameter("Timezone", "", true));
			}

			paramList.Add(new ReportParameter("Display24hour", C4System.Instance.SystemRoot.Use24HourClock.ToString(), true));
			paramList.Add(new ReportParameter("PushSettings", C4System.Instance.SystemRoot.PushSettings.ToString(), true));
			paramList.Add(new ReportParameter("SSL", C4System.Instance.SystemRoot.SslOnly.ToString(), true));

			// Languages are fetched only when the cached list is null or empty.
			if (C4System.Instance.ControllerLanguages == null || C4System.Instance.ControllerLanguages.Count == 0)
			{
				C4System.Instance.GetControllerLanguages();
			}

			Dictionary<string, object> cnl = new Dictionary<string, object>();
			Dictionary<string, object> slnl = new Dictionary<string, object>();

			// Only .deb packages are candidates, keyed by English name, and Dictionary.Add throws
			// ArgumentException if two share one. Packages with SR250SupportLevel of 2 or less
			// also go into the secondary-locale list.
			foreach (Quasario.Client.LocaleWebService.LanguagePackage lp in C4System.Instance.ControllerLanguages)
			{
				if (lp.FileName.EndsWith(".deb"))
				{
					cnl.Add(lp.EnglishName, lp);
					if (lp.SR250SupportLevel <= 2)
					{
						slnl.Add(lp.EnglishName, lp);
					}
				}
			}

			Quasario.Client.Controller.LocaleInfo localeInfo = C4System.Instance.Controller.GetLocale();
			if (localeInfo == null)
			{
				paramList.Add(new ReportParameter("Locale", "", true));
				paramList.Add(new ReportParameter("SecondaryLocale", "", true));
			}
			else
			{
				foreach (KeyValuePair<string, object> kv in cnl)
				{
					Quasario.Client.LocaleWebService.LanguagePackage lp = kv.Value as Quasario.Client.LocaleWebService.LanguagePackage;
					// The primary locale is added only when a package name equals it, and the "C"
					// locale is also accepted when an "en-us" package is present. Without a match,
					// no Locale parameter is added. The break keeps the parameter to one entry.
					if (lp != null && (lp.Name.Equals(localeInfo.Locale) || (lp.Name.Equals("en-us") && localeInfo.Locale.Equals("C"))))
					{
						paramList.Add(new ReportParameter("Locale", localeInfo.Locale, true));
						break;
					}
				}

				foreach (KeyValuePair<string, object> kv in slnl)
				{
					Quasario.Client.LocaleWebService.LanguagePackage lp = kv.Value as Quasario.Client.LocaleWebService.LanguagePackage;
					// The secondary locale follows the same rule against the narrower list, with
					// no "C" fallback.
					if (lp != null && lp.Name.Equals(localeInfo.SecondaryLocale))
					{
						paramList.Add(new ReportParameter("SecondaryLocale", localeInfo.SecondaryLocale, true));
						break;
					}

				}
			}
			paramList.Add(new ReportParameter("TemperatureScale", C4System.Instance.SystemRoot.TemperatureScale.ToString(), true));
		}
		#endregion

		/// <summary>
		/// Runs on Shown and whenever the viewer raises ReportRefresh. Parameters come first so
		/// SetParameters holds fresh values before RefreshReport renders and raises the subreport
		/// events.
		/// </summary>
		private void reportViewer1_ReportRefresh(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.PopulateParameters();
			this.reportViewer1.RefreshReport();
		}

		/// <summary>
		/// Disposes the designer's component container before the base form cleans up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Parameter prompts and the prompt area are hidden because every parameter is set in code.
		/// ReportRefresh is wired to the viewer here, while Load, Shown and FormClosing are wired
		/// to the form.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemReportForm));
			this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
			this.SuspendLayout();
			// 
			// reportViewer1
			// 
			this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportViewer1.DocumentMapCollapsed = true;
			this.reportViewer1.DocumentMapWidth = 1;
			this.reportViewer1.LocalReport.ReportEmbeddedResource = "";
			this.reportViewer1.Location = new System.Drawing.Point(0, 0);
			this.reportViewer1.Name = "reportViewer1";
			this.reportViewer1.PageCountMode = Microsoft.Reporting.WinForms.PageCountMode.Estimate;
			this.reportViewer1.PromptAreaCollapsed = true;
			this.reportViewer1.ShowContextMenu = false;
			this.reportViewer1.ShowCredentialPrompts = false;
			this.reportViewer1.ShowDocumentMapButton = false;
			this.reportViewer1.ShowParameterPrompts = false;
			this.reportViewer1.ShowPromptAreaButton = false;
			this.reportViewer1.Size = new System.Drawing.Size(763, 669);
			this.reportViewer1.TabIndex = 0;
			this.reportViewer1.WaitControlDisplayAfter = 100;
			this.reportViewer1.ReportRefresh += new System.ComponentModel.CancelEventHandler(this.reportViewer1_ReportRefresh);
			// 
			// SystemReportForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(763, 669);
			this.Controls.Add(this.reportViewer1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SystemReportForm";
			this.Text = "System Report";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SystemReportForm_FormClosing);
			this.Load += new System.EventHandler(this.SystemReportForm_Load);
			this.Shown += new System.EventHandler(this.SystemReportForm_Shown);
			this.ResumeLayout(false);
		}
	}
}
