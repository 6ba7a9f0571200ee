/*
 * Connects a designer tab to the Z-Wave driver. Public methods build named DriverCommand messages
 * with static parameters and send them through DataToDriver. OnDataFromDriver parses each message
 * that comes back, dispatches on its command element and turns it into one of the public events.
 * Controllers from GET_CONTROLLER_STATUS messages are kept in a concurrent dictionary keyed by
 * device id; ZWaveControllers copies it on each read, and firmware progress messages update
 * entries in place. SaveNVM and RestoreNVM set BackupRestoreOperation, and the NVM message handler
 * clears it once progress ends or fails.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

using Quasario.Client;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Controller;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;

namespace cylazo
{
	public class Agent : AgentBase, Quasario.Designer.Interfaces.IZWave2AgentProjectExtension, Quasario.Designer.Interfaces.IZWave2Agent, Quasario.Designer.Interfaces.IZWaveAgent, Quasario.Designer.Interfaces.ITabAgent
	{
		#region Inner Definitions

		/// <summary>
		/// A single logger shared by all instances, obtained for the declaring type through
		/// reflection.
		/// </summary>
		private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		#endregion

		#region Events

		/// <summary>
		/// Raised after every controller status message, whether it succeeded or not, so listeners
		/// can re-read ZWaveControllers.
		/// </summary>
		public event Action ZWaveControllersChanged;
		public event ZWaveFirmwareUpdatePercentCompleteHandler ZWaveFirmwareUpdatePercentCompleteChanged;
		public event ZWaveIdentifyChangedHandler ZWaveIdentifyChanged;
		public event ZWaveIdentifyChanged2Handler ZWaveIdentifyChanged2;
		public event ZWaveRemoveEventHandler ZWaveRemoveEvent;
		public event ZWaveLearnModeHandler ZWaveLearnModeChanged;
		public event ZWaveNetworkUpdateHandler ZWaveNetworkUpdateEvent;
		public event ZWaveDaemonStatusHandler ZWaveDaemonStatusEvent;
		public event ZWaveDeviceStatusHandler ZWaveDeviceStatusEvent;
		public event ZWaveRemoveFailedHandler ZWaveRemoveFailedEvent;
		public event ZWaveReplaceFailedHandler ZWaveReplaceFailedEvent;
		public event ZWaveResetDefaultsHandler ZWaveResetDefaultsEvent;
		public event ZWaveSelectControllerHandler ZWaveSelectControllerEvent;
		public event ZWaveConfigurationMessageHandler ZWaveConfigurationMessageEvent;
		public event ZWave2ConfigurationMessageHandler ZWave2ConfigurationMessageEvent;
		public event ZWave2ProjectRefreshHandler ZWave2ProjectRefreshEvent;
		/// <summary>
		/// Carries the operation name, the percentage and the current BackupRestoreMessage. The
		/// message is empty unless the result was timeout, busy, failure or nosuchfile.
		/// </summary>
		public event ZWaveBackupRestorePercentCompleteHandler ZwaveBackupRestorePercentComplete;
		public event ZWaveRestoreFoundNVMHandler ZWaveRestoreFoundNVM;
		public event ZWaveOperationAbortedHandler ZWaveOperationAborted;
		/// <summary>
		/// Receives only the raw result string of an ADD_DSK message.
		/// </summary>
		public event ZWaveDskStatusChangedHandler ZWaveDskStatusChanged;
		#endregion

		#region Private Properties

		/// <summary>
		/// Controllers keyed by DeviceID. A GET_CONTROLLER_STATUS response clears the dictionary
		/// before it is refilled; firmware progress messages only look up entries.
		/// </summary>
		private ConcurrentDictionary<int, IZWaveController> zwaveControllers = new ConcurrentDictionary<int, IZWaveController>();

		#endregion

		/// <summary>
		/// Passes fixed identifying values to AgentBase and sets no other state, so the controller
		/// list stays empty until a status message arrives.
		/// </summary>
		public Agent()
			: base("100123", "Z-Wave", "cylazo") { }

		#region ITabAgent
		public string TabName
		{
			get { return "Z-Wave Configuration"; }
		}

		/// <summary>
		/// Refreshing the tab only requests controller status. The list changes later, when the
		/// reply reaches HandleGetControllerStatus and ZWaveControllersChanged fires.
		/// </summary>
		public void UpdateTab()
		{
			UpdateZwaveControllers();
		}

		public Control CreateTabControl()
		{
			return new ZWavePropertiesControl(this);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Returns a new list on each read, so callers can enumerate it while the dictionary is
		/// cleared or refilled, and changes to the list do not reach the agent.
		/// </summary>
		public List<IZWaveController> ZWaveControllers
		{
			get { return zwaveControllers.Values.ToList(); }
		}

		/// <summary>
		/// True from SaveNVM or RestoreNVM until HandleManageNvm sees the operation end or fail.
		/// </summary>
		public bool BackupRestoreOperation { get; private set; }

		/// <summary>
		/// Error text built by HandleManageNvm for the latest NVM message; it is empty for results
		/// not treated as errors.
		/// </summary>
		private string BackupRestoreMessage { get; set; }

		/// <summary>
		/// Set from every incoming zwave message, not only from replies to this agent's commands.
		/// </summary>
		public bool IsBusy { get; private set; }

		#endregion

		#region Public Members

		/// <summary>
		/// Nothing comes back here; the reply arrives later through OnDataFromDriver.
		/// </summary>
		public void UpdateZwaveControllers()
		{
			DriverCommand cmd = new DriverCommand("GET_CONTROLLER_STATUS");
			DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Unlike the other commands, this one uses DataToDriverEx and reads the string it returns.
		/// The home id is taken from the first id element anywhere in that XML. The method returns
		/// -1 when the reply is empty or has no id element. A non-numeric id makes int.Parse throw,
		/// and invalid XML makes LoadXml throw.
		/// </summary>
		public int GetHomeID(int deviceId)
		{
			int homeID = -1;
			DriverCommand cmd = new DriverCommand("GET_HOME_ID");
			cmd.AddStaticParameter("deviceid", deviceId);
			string result = this.DataToDriverEx(cmd.Data);
			if (!string.IsNullOrEmpty(result))
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(result);
				XmlNode idNode = doc.SelectSingleNode("//id");
				if (idNode != null)
				{
					homeID = int.Parse(idNode.InnerText);
				}
			}
			return homeID;
		}

		/// <summary>
		/// Starts inclusion. HandleAddRemoveNodeMsg and HandleAddToMesh handle the outcome and
		/// report it through ZWaveIdentifyChanged.
		/// </summary>
		public void AddNodeToMesh()
		{
			DriverCommand cmd = new DriverCommand("ADD_TO_MESH");
			cmd.AddStaticParameter("operation", "enter");
			DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Sends the same command as AddNodeToMesh; only the operation parameter, abort instead of
		/// enter, tells the two apart.
		/// </summary>
		public void CancelAddNodeToMesh()
		{
			DriverCommand cmd = new DriverCommand("ADD_TO_MESH");
			cmd.AddStaticParameter("operation", "abort");
			DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Sends the DSK as the dsk parameter with the additional password argument. The ADD_DSK
		/// message that answers is reported only by its result, through ZWaveDskStatusChanged.
		/// </summary>
		public void SendDskToDevice(string dsk)
		{
			DriverCommand cmd = new DriverCommand("ADD_DSK");
			cmd.AddStaticParameter("dsk", "password", dsk);
			DataToDriver(cmd.Data);
		}

		public void RemoveNodeFromMesh()
		{
			DriverCommand cmd = new DriverCommand("REMOVE_FROM_MESH");
			cmd.AddStaticParameter("operation", "enter");
			DataToDriver(cmd.Data);
		}

		public void CancelRemoveNodeFromMesh()
		{
			DriverCommand cmd = new DriverCommand("REMOVE_FROM_MESH");
			cmd.AddStaticParameter("operation", "abort");
			DataToDriver(cmd.Data);
		}

		public void ResetDefaults()
		{
			DriverCommand cmd = new DriverCommand("RESET_DEFAULTS");
			DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Sends the device id as a string, where GetHomeID passes the int. HandleSelectController
		/// forwards the reply's result and operation.
		/// </summary>
		public void SelectController(int deviceid, bool enable)
		{
			DriverCommand cmd = new DriverCommand("SELECT_CONTROLLER");
			cmd.AddStaticParameter("operation", enable ? "select" : "deselect");
			cmd.AddStaticParameter("deviceid", deviceid.ToString());
			DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Sends the address as the uuid parameter. The outcome is reported through
		/// ZWaveRemoveFailedEvent.
		/// </summary>
		public void RemoveFailed(string address)
		{
			DriverCommand cmd = new DriverCommand("REMOVE_FAILED");
			cmd.AddStaticParameter("operation", "enter");
			cmd.AddStaticParameter("uuid", address);
			DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Sends nothing to the driver and only posts an internal system message. Nothing in this
		/// class raises ZWaveReplaceFailedEvent.
		/// </summary>
		public void ReplaceFailed(string address)
		{
			C4System.Instance.SendInternalMessage("DeprecatedDeviceMethodCall", "Replace failed device call is deprecated, contact the support of additional information");
		}

		public void CancelReplaceFailed(string address)
		{
			C4System.Instance.SendInternalMessage("DeprecatedDeviceMethodCall", "Replace failed device cancellation call is deprecated, contact the support of additional information");
		}

		/// <summary>
		/// The reply is only logged by HandleSendNodeInfo, and no event is raised.
		/// </summary>
		public void SendNodeInfo(string address)
		{
			DriverCommand cmd = new DriverCommand("SEND_NODE_INFO");
			cmd.AddStaticParameter("uuid", address);
			DataToDriver(cmd.Data);
		}

		/// <summary>
		/// The reply is only logged by HandleNeighborUpdate.
		/// </summary>
		public void RequestNeighborUpdate(string address)
		{
			DriverCommand cmd = new DriverCommand("NEIGHBOR_UPDATE");
			cmd.AddStaticParameter("uuid", address);
			DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Sets the flag before sending; it stays true until HandleManageNvm clears it.
		/// </summary>
		public void RestoreNVM()
		{
			BackupRestoreOperation = true;
			DriverCommand cmd = new DriverCommand("MANAGE_NVM");
			cmd.AddStaticParameter("operation", "restore");
			DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Only raises ZWave2ProjectRefreshEvent locally; nothing is sent to the driver.
		/// </summary>
		public void RefreshProject()
		{
			if (ZWave2ProjectRefreshEvent != null)
			{
				ZWave2ProjectRefreshEvent();
			}
		}

		public void SaveNVM()
		{
			BackupRestoreOperation = true;
			DriverCommand cmd = new DriverCommand("MANAGE_NVM");
			cmd.AddStaticParameter("operation", "save");
			DataToDriver(cmd.Data);
		}

		/// <summary>
		/// Answers the authorize step of an NVM operation. Unlike save and restore, it leaves
		/// BackupRestoreOperation unchanged.
		/// </summary>
		public void AuthorizeNVM(bool authorized)
		{
			DriverCommand cmd = new DriverCommand("MANAGE_NVM");
			cmd.AddStaticParameter("operation", "authorize");
			cmd.AddStaticParameter("result", authorized ? "success" : "failure");
			DataToDriver(cmd.Data);
		}

		#region Event Handlers

		/// <summary>
		/// Entry point for every message from the driver. XElement.Parse throws on malformed XML,
		/// so the checks only filter out messages whose root is not zwave. A missing child element
		/// converts to a null string, so a message without a command element goes to the default
		/// branch.
		/// </summary>
		public override void OnDataFromDriver(string xml)
		{
			var elem = XElement.Parse(xml);
			if (elem == null || elem.Name == null || string.IsNullOrEmpty(elem.Name.LocalName) ||
				!elem.Name.LocalName.Equals("zwave")) return;

			var command = (string)elem.Element("command");
			var result = (string)elem.Element("result");
			var securityStatus = (string)elem.Element("security_status");
			var actor = (string)elem.Element("actor");
			string operation = string.Empty;

			// A missing operation element yields null, not empty; operation keeps the empty string
			// only when reading it throws XmlException.
			try
			{
				operation = (string)elem.Element("operation");
			}
			catch (XmlException)
			{
			}

			// Any result other than busy, including a missing one, clears IsBusy.
			IsBusy = result == "busy";

			// Some cases match the command names this agent sends. The others are message names
			// ending in Msg, which this class never sends. The RESET_DEFAULTS, SEND_NODE_INFO and
			// NEIGHBOR_UPDATE handlers take no operation.
			switch (command)
			{
				case "ADD_DSK":
					HandleDskStatus(elem, result, actor, operation);
					break;
				case "GET_CONTROLLER_STATUS":
					HandleGetControllerStatus(elem, result, actor, operation);
					break;
				case "AddRemoveNodeMsg":
					HandleAddRemoveNodeMsg(elem, result, actor, operation);
					break;
				case "DaemonStatusMsg":
					HandleDaemonStatusMsg(elem, result, actor, operation);
					break;
				case "DeviceStatusMsg":
					HandleDeviceStatusMsg(elem, result, actor, operation);
					break;
				case "FirmwareUpdateMsg":
					HandleFirmwareUpdateMsg(elem, result, actor, operation);
					break;
				case "REMOVE_FROM_MESH":
					HandleRemoveFromMesh(elem, result, actor, operation);
					break;
				case "SELECT_CONTROLLER":
					HandleSelectController(elem, result, actor, operation);
					break;
				case "ConfigurationMsg":
					HandleConfigurationMsg(elem, result, securityStatus, actor, operation);
					break;
				case "ADD_TO_MESH":
					HandleAddToMesh(elem, result, actor, operation);
					break;
				case "REMOVE_FAILED":
					HandleRemoveFailed(elem, result, actor, operation);
					break;
				case "RESET_DEFAULTS":
					HandleResetDefaults(elem, result, actor);
					break;
				case "SEND_NODE_INFO":
					HandleSendNodeInfo(elem, result, actor);
					break;
				case "NEIGHBOR_UPDATE":
					HandleNeighborUpdate(elem, result, actor);
					break;
				case "ManageNvmMsg":
					HandleManageNvm(elem, result, actor, operation);
					break;
				default:
					log.Warn("Received unknown Z-Wave command " + command +
						", result=" + result + ", actor=" + actor + ", operation=" + operation);
					break;
			}
		}

		/// <summary>
		/// Maps the result to BackupRestoreMessage, then takes one of three paths. While a system
		/// backup or restore runs, it reports progress and clears BackupRestoreOperation on
		/// completion or error. Otherwise, a successful agent authorize at 0 percent raises
		/// ZWaveRestoreFoundNVM. Otherwise, any other message with a percentage either forwards
		/// daemon restore progress or clears the flag.
		/// </summary>
		private void HandleManageNvm(XElement elem, string result, string actor, string operation)
		{
			// Null when the message has no percent_complete element; a non-integer value makes the
			// cast throw FormatException.
			var percentComplete = (int?)elem.Element("percent_complete");

			switch (result)
			{
				case "timeout":
					BackupRestoreMessage = string.Format("A timeout has occured during the {0} of the Z-Wave configuration.", operation);
					break;
				case "busy":
					BackupRestoreMessage = string.Format("The Z-Wave Agent is busy and didn't respond to the request to {0} the configuration", operation);
					break;
				case "failure":
					BackupRestoreMessage = string.Format("A failure has occured during the {0} of the Z-Wave configuration.", operation);
					break;
				case "nosuchfile":
					BackupRestoreMessage = string.Format("Z-Wave configuration file is missing.");
					break;
				default:
					BackupRestoreMessage = string.Empty;
					break;
			}

			if (!string.IsNullOrEmpty(BackupRestoreMessage))
			{
				log.Warn(BackupRestoreMessage);
			}

			if (C4System.Instance.ControllerPerformingBackupOrRestore)
			{
				// Any error text ends the operation, even when no percentage comes with it.
				if (!string.IsNullOrEmpty(BackupRestoreMessage))
				{
					BackupRestoreOperation = false;
				}

				// Messages without a percentage are not forwarded on this path. Example:
				// inProgress at 100 keeps BackupRestoreOperation true, while success at 100 or
				// failure at 40 clears it; the progress event still fires in each case.
				if (percentComplete.HasValue)
				{
					// When all percent_complete have been received or if an error occured, we remove the lock on the backup or restore operation.
					if ((percentComplete.Value >= 100 && !result.Equals("inProgress", StringComparison.InvariantCultureIgnoreCase))
						|| result.Equals("timeout", StringComparison.InvariantCultureIgnoreCase)
						|| result.Equals("busy", StringComparison.InvariantCultureIgnoreCase)
						|| result.Equals("failure", StringComparison.InvariantCultureIgnoreCase))
					{
						BackupRestoreOperation = false;
					}

					if (ZwaveBackupRestorePercentComplete != null)
					{
						ZwaveBackupRestorePercentComplete(operation, percentComplete.Value, BackupRestoreMessage);
					}
				}
			}
			else if (actor.Equals("agent", StringComparison.InvariantCultureIgnoreCase)
				&& result.Equals("success", StringComparison.InvariantCultureIgnoreCase)
				&& operation.Equals("authorize", StringComparison.InvariantCultureIgnoreCase)
				&& percentComplete == 0)
			{
				// Reached outside a system backup or restore when the agent's authorize step
				// succeeded at 0 percent. The test percentComplete == 0 is false when the element
				// is missing.
				if (ZWaveRestoreFoundNVM != null)
				{
					ZWaveRestoreFoundNVM();
				}
			}
			else if (percentComplete.HasValue)
			{
				// Only daemon restore progress of at most 100 with result inProgress is forwarded.
				// Any other message with a percentage, such as a save or a success at 100, ends
				// the operation.
				if (actor.Equals("daemon", StringComparison.InvariantCultureIgnoreCase)
					&& operation.Equals("restore", StringComparison.InvariantCultureIgnoreCase)
					&& (percentComplete.Value <= 100)
					&& result.Equals("inProgress", StringComparison.InvariantCultureIgnoreCase))
				{
					if (ZwaveBackupRestorePercentComplete != null)
					{
						ZwaveBackupRestorePercentComplete(operation, percentComplete.Value, BackupRestoreMessage);
					}
				}
				else
				{
					BackupRestoreOperation = false;
				}
			}
		}

		/// <summary>
		/// Forwards only the ADD_DSK result to ZWaveDskStatusChanged.
		/// </summary>
		private void HandleDskStatus(XElement elem, string result, string actor, string operation)
		{
			var timeout = (int?)elem.Element("timeout");
			var abort = (bool?)elem.Element("abort");
			var uuid = (string)elem.Element("uuid");

			if (ZWaveDskStatusChanged != null)
			{
				ZWaveDskStatusChanged(result);
			}
		}

		/// <summary>
		/// Only a message with role response clears the dictionary, so other controller status
		/// messages merge into the existing entries. On success, each controller element with a
		/// non-empty deviceid is parsed. An id that does not resolve to a Device is logged and
		/// skipped; any other id adds or replaces its entry. The changed event fires even after a
		/// failure.
		/// </summary>
		private void HandleGetControllerStatus(XElement elem, string result, string actor, string operation)
		{
			var role = (string)elem.Element("role");
			if (role == "response")
			{
				zwaveControllers.Clear();
			}

			if (result == "success")
			{
				foreach (var c in from c in elem.Element("controllers").Elements("controller") select c)
				{
					if (c.Element("deviceid") != null && !string.IsNullOrEmpty(c.Element("deviceid").Value))
					{
						var controller = new ZWaveController(c);
						if (controller.Device == null)
						{
							log.Warn("Error receiving Z-Wave controller with invalid device id " + controller.DeviceID);
						}
						else
						{
							IZWaveController existingController;
							if (zwaveControllers.TryGetValue(controller.DeviceID, out existingController))
							{
								// Replaces the stored controller only if it still equals
								// existingController; if another thread changed it in between,
								// this update is dropped.
								zwaveControllers.TryUpdate(controller.DeviceID, controller, existingController);
							}
							else
							{
								zwaveControllers.TryAdd(controller.DeviceID, controller);
							}
						}
					}
				}
			}
			else
			{
				log.Warn("Error receiving Z-Wave controller status. result=" + result +
					", actor=" + actor + ", operation=" + operation);
			}

			if (ZWaveControllersChanged != null)
			{
				ZWaveControllersChanged();
			}
		}

		/// <summary>
		/// learnMode is the inverse of abort and stays null when abort is absent. Success events
		/// need both timeout and learnMode, so they are skipped when either is missing. Example:
		/// abort false and timeout 30 give ZWaveIdentifyChanged(30, true, result, uuid).
		/// </summary>
		private void HandleAddRemoveNodeMsg(XElement elem, string result, string actor, string operation)
		{
			var timeout = (int?)elem.Element("timeout");
			var abort = (bool?)elem.Element("abort");
			bool? learnMode = (abort.HasValue ? !abort.GetValueOrDefault() : new bool?());
			var uuid = (string)elem.Element("uuid");
			var nodeDSK = (string)elem.Element("display_dsk");

			// An abort from the daemon is reported whatever the operation, and the checks below
			// still run.
			if (actor == "daemon")
			{
				if (abort == true)
				{
					if (ZWaveOperationAborted != null)
					{
						ZWaveOperationAborted(operation, result, uuid);
					}
				}
			}

			// A successful input_dsk goes only to ZWaveIdentifyChanged2, with the DSK from
			// display_dsk; it matches none of the branches below.
			if ((operation == "input_dsk") && (result == "success"))
			{
				if (!string.IsNullOrEmpty(uuid))
				{
					log.Info("Need to input Dsk from Z-Wave device " + uuid);
				}
				if (timeout.HasValue && learnMode.HasValue && ZWaveIdentifyChanged2 != null)
				{
					ZWaveIdentifyChanged2(timeout.Value, learnMode.Value, result, uuid, nodeDSK);
				}
			}

			if (operation == "add")
			{
				if (result == "success")
				{
					if (!string.IsNullOrEmpty(uuid))
					{
						log.Info("Z-Wave device " + uuid + " was added to the mesh");
					}
					if (timeout.HasValue && learnMode.HasValue && ZWaveIdentifyChanged != null)
					{
						ZWaveIdentifyChanged(timeout.Value, learnMode.Value, result, uuid);
					}
				}
				else if (actor == "agent")
				{
					// If the Add operation is initiated by the agent
					// then we only care about error.
					// Error initiated by the daemon is not pertinent.
					log.Warn("Failed Z-Wave Add, actor=" + actor + ", result=" + result);
					if (ZWaveIdentifyChanged != null)
					{
						// Failure reports always use timeout 0, learn mode false and an empty
						// uuid; only the result carries the reason.
						ZWaveIdentifyChanged(0, false, result, "");
					}
				}
			}
			else if (operation == "remove")
			{
				if (result == "success")
				{
					if (!string.IsNullOrEmpty(uuid))
					{
						log.Info("Z-Wave device " + uuid + " was removed from the mesh");
					}

					if (timeout.HasValue && learnMode.HasValue && ZWaveRemoveEvent != null)
					{
						ZWaveRemoveEvent(timeout.Value, learnMode.Value, result, uuid);
					}
				}
				else
				{
					// Unlike add, a failed remove is reported whatever the actor.
					log.Warn("Failed Z-Wave Remove, actor=" + actor + ", result=" + result);
					if (ZWaveRemoveEvent != null)
					{
						ZWaveRemoveEvent(0, false, result, "");
					}
				}
			}
			else if (result != "success")
			{
				// Any other operation, including a missing one, that did not succeed is reported
				// to both the add and the remove listeners.
				if (ZWaveIdentifyChanged != null)
				{
					ZWaveIdentifyChanged(0, false, result, "");
				}
				if (ZWaveRemoveEvent != null)
				{
					ZWaveRemoveEvent(0, false, result, "");
				}
			}
		}

		/// <summary>
		/// Every daemon status message also requests a fresh controller list. When a parse fails,
		/// TryParse leaves its target at the type's default value: 0 for deviceid and the zero
		/// value of each enum.
		/// </summary>
		private void HandleDaemonStatusMsg(XElement elem, string result, string actor, string operation)
		{
			UpdateZwaveControllers();

			var deviceid = 0;
			int.TryParse((string)elem.Element("deviceid"), out deviceid);
			var homeid = (string)elem.Element("homeid");
			var status = ZWaveDaemonStatus.notReady;
			Enum.TryParse((string)elem.Element("status"), out status);
			var detail = ZWaveDaemonStatusDetail.noDetail;
			Enum.TryParse((string)elem.Element("detail"), out detail);

			if (ZWaveDaemonStatusEvent != null)
			{
				ZWaveDaemonStatusEvent(result, deviceid, homeid, status, detail);
			}
		}

		/// <summary>
		/// Passes the status strings through unchanged, each null when its element is absent;
		/// deviceAlive is always true here.
		/// </summary>
		private void HandleDeviceStatusMsg(XElement elem, string result, string actor, string operation)
		{
			string uuid = (string)elem.Element("uuid");
			string networkStatus = (string)elem.Element("network_status");
			string deviceStatus = (string)elem.Element("device_status");
			string lightsOnStatus = (string)elem.Element("device_lights");
			string securityStatus = (string)elem.Element("security_status");
			string zwWakeStatus = (string)elem.Element("wake_status");
			bool deviceAlive = true;

			if (ZWaveDeviceStatusEvent != null)
			{
				ZWaveDeviceStatusEvent(uuid, networkStatus, deviceStatus, lightsOnStatus, securityStatus, zwWakeStatus, deviceAlive);
			}
		}

		/// <summary>
		/// A module or country mismatch is logged and posted as a ProjectLocationNotSet internal
		/// message, with different text when no country code was sent. Progress is handled
		/// separately: the percentage is stored and the event raised only when deviceid and
		/// percent_complete are both present and the controller is known.
		/// </summary>
		private void HandleFirmwareUpdateMsg(XElement elem, string result, string actor, string operation)
		{
			if (result == "updateModuleTypeInvalid" || result == "updateCountryCodeInvalid")
			{
				var country = (string)elem.Element("country_code");
				string message;
				message = "Z-Wave module is incompatible with country code " + country + ".";
				if (string.IsNullOrEmpty(country))
				{
					message = "For the firmware update to proceed, a location must be set in Project Settings so that the Z-Wave module can receive the correct firmware.";
				}

				log.Warn(message);

				C4System.Instance.SendInternalMessage("ProjectLocationNotSet", message);
			}

			var deviceid = (int?)elem.Element("deviceid");
			var percent_complete = (int?)elem.Element("percent_complete");
			IZWaveController controller;
			if (deviceid.HasValue && percent_complete.HasValue && zwaveControllers.TryGetValue(deviceid.Value, out controller))
			{
				controller.FirmwareUpdatePercentComplete = percent_complete.Value;

				if (ZWaveFirmwareUpdatePercentCompleteChanged != null)
				{
					ZWaveFirmwareUpdatePercentCompleteChanged(controller, percent_complete.Value);
				}
			}
		}

		/// <summary>
		/// Only failures are reported; a successful REMOVE_FROM_MESH reply raises nothing here.
		/// </summary>
		private void HandleRemoveFromMesh(XElement elem, string result, string actor, string operation)
		{
			if (result != "success" && ZWaveRemoveEvent != null)
			{
				ZWaveRemoveEvent(0, false, result, "");
			}
		}

		private void HandleSelectController(XElement elem, string result, string actor, string operation)
		{
			if (ZWaveSelectControllerEvent != null)
			{
				ZWaveSelectControllerEvent(result, operation);
			}
		}

		/// <summary>
		/// Raises both the three-argument event and the ZWave2 event, which adds the
		/// security_status read from the root element in OnDataFromDriver.
		/// </summary>
		private void HandleConfigurationMsg(XElement elem, string result, string securityStatus, string actor, string operation)
		{
			var uuid = (string)elem.Element("uuid");

			if (ZWaveConfigurationMessageEvent != null)
			{
				ZWaveConfigurationMessageEvent(result, operation, uuid);
			}

			if (ZWave2ConfigurationMessageEvent != null)
			{
				ZWave2ConfigurationMessageEvent(result, operation, securityStatus, uuid);
			}
		}

		private void HandleAddToMesh(XElement elem, string result, string actor, string operation)
		{
			// Only failures are reported; successful adds come through the add branch of
			// HandleAddRemoveNodeMsg.
			if (result != "success")
			{
				if (ZWaveIdentifyChanged != null)
				{
					ZWaveIdentifyChanged(0, false, result, "");
				}
			}
		}

		private void HandleRemoveFailed(XElement elem, string result, string actor, string operation)
		{
			var status = (string)elem.Element("status");

			// Reports every failure, but a success only when it comes from the daemon.
			if (result != "success" || actor == "daemon")
			{
				if (ZWaveRemoveFailedEvent != null)
				{
					ZWaveRemoveFailedEvent(result, status);
				}
			}
		}

		private void HandleResetDefaults(XElement elem, string result, string actor)
		{
			if (ZWaveResetDefaultsEvent != null)
			{
				ZWaveResetDefaultsEvent(result);
			}
		}

		private void HandleSendNodeInfo(XElement elem, string result, string actor)
		{
			log.Info("Node Info: " + result);
		}

		private void HandleNeighborUpdate(XElement elem, string result, string actor)
		{
			log.Info("Neighbor Update: " + result);
		}


		#endregion

		#endregion

		#region AgentBase

		/// <summary>
		/// The user cannot add or delete this agent, and it offers no events or controls.
		/// </summary>
		public override bool AllowUserToAdd
		{
			get { return false; }
		}

		public override bool AllowUserToDelete
		{
			get { return false; }
		}

		public override string SmallImage
		{
			get { return @"devices_sm\c4.gif"; }
		}

		public override string LargeImage
		{
			get { return @"devices_sm\c4.gif"; }
		}

		public override DriverEventList GetEvents()
		{
			return new DriverEventList();
		}

		public override bool HasControl(DriverControlType controlType)
		{
			return false;
		}

		public override System.Windows.Forms.Control CreateControl(DriverControlType controlType)
		{
			return null;
		}


		#endregion
	}
}
