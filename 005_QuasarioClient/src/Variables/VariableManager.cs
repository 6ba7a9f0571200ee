using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	/// <summary>
	/// The project's variables (of devices, agents and rooms, and the user's own, which belong to
	/// the variables agent, VariableAgentID), kept in step with the Director: read with
	/// GetVariables on connecting, then changed by the Director's events (VariableAdded,
	/// VariableModified, VariableRenamed, VariableRemoved), which C4System raises as its own.
	/// Changes asked for here go to the Director; each returns once its event is in the model.
	/// The variables agent's containers (VariableBinding) are kept the same way (GetVariableBindings;
	/// events VariableBindingAdded, VariableBindingRenamed, VariableBindingRemoved).
	/// C4System.Instance.VariableManager.
	///
	/// Types go to the Director as names: BOOL, NUMBER (a decimal number), INT, STRING, DEVICE,
	/// COLOR, ROOM, MEDIA, THERMOSTAT.
	/// </summary>
	public class VariableManager
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// The device id of the variables agent, which holds the user variables.
		/// </summary>
		public const int VariableAgentID = 100001;

		private static readonly Dictionary<VariableType, string> s_typeNames = new Dictionary<VariableType, string>
		{
			{ VariableType.VARIABLE_TYPE_BOOL, "BOOL" },
			{ VariableType.VARIABLE_TYPE_NUMBER, "NUMBER" },
			{ VariableType.VARIABLE_TYPE_INTEGER, "INT" },
			{ VariableType.VARIABLE_TYPE_STRING, "STRING" },
			{ VariableType.VARIABLE_TYPE_DEVICEID, "DEVICE" },
			{ VariableType.VARIABLE_TYPE_COLOR, "COLOR" },
			{ VariableType.VARIABLE_TYPE_ROOM, "ROOM" },
			{ VariableType.VARIABLE_TYPE_MEDIA, "MEDIA" },
			{ VariableType.VARIABLE_TYPE_THERMOSTAT, "THERMOSTAT" }
		};

		private readonly C4System m_system;
		private readonly object m_lock = new object();
		// In the Director's order; new ones last.
		private readonly List<Variable> m_variables = new List<Variable>();
		// The variable containers, in the Director's order; new ones last.
		private readonly List<VariableBinding> m_bindings = new List<VariableBinding>();

		internal VariableManager(C4System system)
		{
			m_system = system;
		}

		#region Types

		internal static string TypeName(VariableType type)
		{
			string name;
			return s_typeNames.TryGetValue(type, out name) ? name : "STRING";
		}

		/// <summary>
		/// The type a Director type name stands for: the names above, "INTEGER", "FLOAT",
		/// "DEVICEID", "STRING" or a number; STRING for anything else.
		/// </summary>
		internal static VariableType ParseType(string text)
		{
			text = (text ?? "").Trim().ToUpperInvariant();
			int number;
			if (int.TryParse(text, out number) && Enum.IsDefined(typeof(VariableType), number))
			{
				return (VariableType)number;
			}
			foreach (KeyValuePair<VariableType, string> pair in s_typeNames)
			{
				if (pair.Value == text)
				{
					return pair.Key;
				}
			}
			switch (text)
			{
				case "BOOLEAN": return VariableType.VARIABLE_TYPE_BOOL;
				case "FLOAT": return VariableType.VARIABLE_TYPE_NUMBER;
				case "INTEGER": return VariableType.VARIABLE_TYPE_INTEGER;
				case "DEVICEID": return VariableType.VARIABLE_TYPE_DEVICEID;
				default: return VariableType.VARIABLE_TYPE_STRING;
			}
		}

		#endregion

		#region Keeping in step with the Director

		/// <summary>
		/// Reads the variables again (after connecting or Refresh); empties them when not
		/// connected. A Director that cannot answer leaves them empty (logged).
		/// </summary>
		internal void Load()
		{
			XmlElement variables = null;
			XmlElement bindings = null;
			if (m_system.Connected)
			{
				try
				{
					variables = m_system.Controller.Request("GetVariables")["variables"];
					bindings = m_system.Controller.Request("GetVariableBindings")["variablebindings"];
				}
				catch (C4SoapException ex)
				{
					log.Error("Unable to read the variables", ex);
				}
			}
			lock (m_lock)
			{
				m_variables.Clear();
				if (variables != null)
				{
					foreach (XmlElement node in variables.GetElementsByTagName("variable"))
					{
						m_variables.Add(Read(node));
					}
				}
				m_bindings.Clear();
				if (bindings != null)
				{
					foreach (XmlElement node in bindings.GetElementsByTagName("variablebinding"))
					{
						m_bindings.Add(ReadBinding(node));
					}
				}
			}
		}

		private static VariableBinding ReadBinding(XmlElement node)
		{
			VariableBinding binding = new VariableBinding();
			binding.ID = XmlConvert.ToInt(node["id"]);
			binding.Name = XmlConvert.ToText(node["name"]);
			binding.VariableType = ParseType(XmlConvert.ToText(node["type"]));
			return binding;
		}

		private static Variable Read(XmlElement node)
		{
			Variable variable = new Variable();
			variable.DeviceID = XmlConvert.ToInt(node["deviceid"]);
			variable.VariableID = XmlConvert.ToInt(node["id"]);
			variable.Name = XmlConvert.ToText(node["name"]);
			variable.VariableType = ParseType(XmlConvert.ToText(node["type"]));
			variable.Value = XmlConvert.ToText(node["value"]);
			variable.Description = XmlConvert.ToText(node["description"]);
			variable.ReadOnly = XmlConvert.ToBoolean(node["readonly"]);
			variable.EnableSNMPTrap = XmlConvert.ToBoolean(node["snmptrap"]);
			variable.LastUpdated = DateTime.Now;
			return variable;
		}

		private int IndexOf(int deviceId, int variableId)
		{
			for (int i = 0; i < m_variables.Count; i++)
			{
				if (m_variables[i].DeviceID == deviceId && m_variables[i].VariableID == variableId)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// A Director event, on the reader thread: takes it into the model and raises C4System's
		/// event (with a copy of the variable) on the UI thread.
		/// </summary>
		internal void OnDirectorEvent(XmlElement message)
		{
			string name = message.GetAttribute("name");
			switch (name)
			{
				case "VariableAdded":
				case "VariableModified":
				case "VariableRenamed":
				{
					XmlElement node = message["variable"];
					if (node == null)
					{
						break;
					}
					Variable variable = Read(node);
					lock (m_lock)
					{
						int index = IndexOf(variable.DeviceID, variable.VariableID);
						if (index >= 0)
						{
							m_variables[index] = variable;
						}
						else
						{
							m_variables.Add(variable);
						}
					}
					Variable copy = variable.Copy();
					if (name == "VariableAdded")
					{
						m_system.Raise(delegate() { m_system.OnVariableAdded(copy); });
					}
					else if (name == "VariableModified")
					{
						m_system.Raise(delegate() { m_system.OnVariableModified(copy); });
					}
					else
					{
						m_system.Raise(delegate() { m_system.OnVariableRenamed(copy.DeviceID, copy.VariableID, copy.Name); });
					}
					break;
				}
				case "VariableRemoved":
				{
					int deviceId = XmlConvert.ToInt(message["deviceid"]);
					int variableId = XmlConvert.ToInt(message["id"]);
					lock (m_lock)
					{
						int index = IndexOf(deviceId, variableId);
						if (index >= 0)
						{
							m_variables.RemoveAt(index);
						}
					}
					m_system.Raise(delegate() { m_system.OnVariableRemoved(deviceId, variableId); });
					break;
				}
				case "VariableBindingAdded":
				{
					XmlElement node = message["variablebinding"];
					if (node == null)
					{
						break;
					}
					VariableBinding binding = ReadBinding(node);
					lock (m_lock)
					{
						m_bindings.RemoveAll(delegate(VariableBinding b) { return b.ID == binding.ID; });
						m_bindings.Add(binding);
					}
					VariableBinding copy = binding.Copy();
					m_system.Raise(delegate() { m_system.OnVariableBindingAdded(copy); });
					break;
				}
				case "VariableBindingRenamed":
				{
					int bindingId = XmlConvert.ToInt(message["id"]);
					string newName = XmlConvert.ToText(message["name"]);
					lock (m_lock)
					{
						VariableBinding binding = m_bindings.Find(delegate(VariableBinding b) { return b.ID == bindingId; });
						if (binding != null)
						{
							binding.Name = newName;
						}
					}
					m_system.Raise(delegate() { m_system.OnVariableBindingRenamed(bindingId, newName); });
					break;
				}
				case "VariableBindingRemoved":
				{
					int bindingId = XmlConvert.ToInt(message["id"]);
					lock (m_lock)
					{
						m_bindings.RemoveAll(delegate(VariableBinding b) { return b.ID == bindingId; });
					}
					m_system.Raise(delegate() { m_system.OnVariableBindingRemoved(bindingId); });
					break;
				}
			}
		}

		/// <summary>
		/// A removed item takes its variables with it (the Director drops them without events).
		/// </summary>
		internal void OnItemRemoved(SystemItem item)
		{
			HashSet<int> gone = C4System.SubtreeIds(item);
			lock (m_lock)
			{
				m_variables.RemoveAll(delegate(Variable variable) { return gone.Contains(variable.DeviceID); });
			}
		}

		#endregion

		#region Reading

		/// <summary>
		/// A copy of the variable; null when there is none.
		/// </summary>
		public Variable GetVariable(int deviceId, int variableId)
		{
			lock (m_lock)
			{
				int index = IndexOf(deviceId, variableId);
				return index >= 0 ? m_variables[index].Copy() : null;
			}
		}

		/// <summary>
		/// Copies of the user variables only (userOnly), or of every variable, in the Director's
		/// order.
		/// </summary>
		public VariableList GetVariables(bool userOnly)
		{
			return GetVariables(userOnly, false);
		}

		/// <summary>
		/// As GetVariables(userOnly); sorted by device name, then name.
		/// </summary>
		public VariableList GetVariables(bool userOnly, bool sorted)
		{
			return Select(delegate(Variable variable) { return !userOnly || variable.IsUserVariable; }, sorted);
		}

		/// <summary>
		/// Copies of the variables of the type (VARIABLE: of every type); sorted by device name,
		/// then name.
		/// </summary>
		public VariableList GetVariablesOfType(VariableType type, bool sorted)
		{
			return Select(delegate(Variable variable) { return type == VariableType.VARIABLE || variable.VariableType == type; }, sorted);
		}

		private VariableList Select(Predicate<Variable> match, bool sorted)
		{
			List<Variable> found = new List<Variable>();
			lock (m_lock)
			{
				foreach (Variable variable in m_variables)
				{
					if (match(variable))
					{
						found.Add(variable.Copy());
					}
				}
			}
			if (sorted)
			{
				found.Sort(delegate(Variable a, Variable b)
				{
					int result = string.Compare(a.DeviceName, b.DeviceName, StringComparison.CurrentCultureIgnoreCase);
					return result != 0 ? result : string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase);
				});
			}
			return new VariableList(found);
		}

		/// <summary>
		/// Copies of the variable containers (VariableBinding), in the Director's order.
		/// </summary>
		public System.Collections.ArrayList GetVariableBindings()
		{
			System.Collections.ArrayList found = new System.Collections.ArrayList();
			lock (m_lock)
			{
				foreach (VariableBinding binding in m_bindings)
				{
					found.Add(binding.Copy());
				}
			}
			return found;
		}

		#endregion

		#region Changing

		/// <summary>
		/// Adds a user variable and returns it. Throws C4SoapException when the Director refuses
		/// (a user variable of that name exists).
		/// </summary>
		public Variable AddVariable(string name, string value, VariableType type, bool readOnly)
		{
			return AddVariable(name, value, type, readOnly, "");
		}

		public Variable AddVariable(string name, string value, VariableType type, bool readOnly, string description)
		{
			XmlElement reply = m_system.Controller.Request("AddVariable",
				C4SoapParam.Int("deviceid", VariableAgentID),
				C4SoapParam.String("name", name),
				C4SoapParam.String("type", TypeName(type)),
				C4SoapParam.String("value", value ?? ""),
				C4SoapParam.String("readonly", readOnly ? "True" : "False"),
				C4SoapParam.String("description", description ?? ""));
			int id = XmlConvert.ToInt(reply["id"]);
			m_system.Controller.Sync();
			return GetVariable(VariableAgentID, id);
		}

		/// <summary>
		/// Sets a field of the variable on the Director: "value" or "description".
		/// </summary>
		public void ModifyVariable(Variable variable, string field, string value)
		{
			if (variable == null)
			{
				throw new ArgumentNullException("variable");
			}
			string param = string.Equals(field, "description", StringComparison.OrdinalIgnoreCase) ? "description" : "value";
			m_system.Controller.Request("SetVariable",
				C4SoapParam.Int("deviceid", variable.DeviceID),
				C4SoapParam.Int("id", variable.VariableID),
				C4SoapParam.String(param, value ?? ""));
			m_system.Controller.Sync();
		}

		public void RenameVariable(Variable variable, string name)
		{
			if (variable == null)
			{
				throw new ArgumentNullException("variable");
			}
			m_system.Controller.Request("RenameVariable",
				C4SoapParam.Int("deviceid", variable.DeviceID),
				C4SoapParam.Int("id", variable.VariableID),
				C4SoapParam.String("name", name));
			m_system.Controller.Sync();
		}

		public void RemoveVariable(Variable variable)
		{
			if (variable == null)
			{
				throw new ArgumentNullException("variable");
			}
			m_system.Controller.Request("DeleteVariable",
				C4SoapParam.Int("deviceid", variable.DeviceID),
				C4SoapParam.Int("id", variable.VariableID));
			m_system.Controller.Sync();
		}

		/// <summary>
		/// Adds a variable container of the variables agent and returns it; value is its initial
		/// value (null: none). Throws C4SoapException when the Director refuses (a container of
		/// that name exists).
		/// </summary>
		public VariableBinding AddVariableBinding(string name, VariableType type, string value)
		{
			XmlElement reply = m_system.Controller.Request("AddVariableBinding",
				C4SoapParam.String("name", name),
				C4SoapParam.String("type", TypeName(type)),
				C4SoapParam.String("value", value ?? ""));
			int id = XmlConvert.ToInt(reply["id"]);
			m_system.Controller.Sync();
			lock (m_lock)
			{
				VariableBinding binding = m_bindings.Find(delegate(VariableBinding b) { return b.ID == id; });
				return binding != null ? binding.Copy() : null;
			}
		}

		public void RemoveVariableBinding(VariableBinding binding)
		{
			if (binding == null)
			{
				throw new ArgumentNullException("binding");
			}
			m_system.Controller.Request("RemoveVariableBinding", C4SoapParam.Int("id", binding.ID));
			m_system.Controller.Sync();
		}

		/// <summary>
		/// Has the Director send (or stop sending) an SNMP trap on each change of the variable.
		/// Returns "Success", or "Fail" when the Director refuses (logged).
		/// </summary>
		public string SetSNMPNotification(int deviceId, int variableId, bool enabled)
		{
			try
			{
				m_system.Controller.Request("SetVariableSNMPTrap",
					C4SoapParam.Int("deviceid", deviceId),
					C4SoapParam.Int("id", variableId),
					C4SoapParam.String("enabled", enabled ? "True" : "False"));
				m_system.Controller.Sync();
				return "Success";
			}
			catch (C4SoapException ex)
			{
				log.Error(string.Format("Unable to set the SNMP trap of variable {0} of device {1}", variableId, deviceId), ex);
				return "Fail";
			}
		}

		#endregion

		#region Variables in text

		// In text a variable is written as [[device name:variable name]] for the user, and as
		// [[deviceid:variableid]] for the Director.
		private static readonly Regex s_token = new Regex(@"\[\[(?<device>[^\[\]]*):(?<variable>[^\[\]:]*)\]\]");

		/// <summary>
		/// How the variable is written in text the user edits: [[device name:variable name]].
		/// </summary>
		public string DecodeVariable(Variable variable)
		{
			if (variable == null)
			{
				return "";
			}
			return string.Format("[[{0}:{1}]]", variable.DeviceName, variable.Name);
		}

		/// <summary>
		/// Text for the Director: each [[device name:variable name]] of a known variable becomes
		/// [[deviceid:variableid]]; anything else is left.
		/// </summary>
		public string EncodeVariables(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return text;
			}
			return s_token.Replace(text, delegate(Match match)
			{
				string device = match.Groups["device"].Value;
				string name = match.Groups["variable"].Value;
				lock (m_lock)
				{
					foreach (Variable variable in m_variables)
					{
						if (variable.Name == name && variable.DeviceName == device)
						{
							return string.Format(CultureInfo.InvariantCulture, "[[{0}:{1}]]", variable.DeviceID, variable.VariableID);
						}
					}
				}
				return match.Value;
			});
		}

		/// <summary>
		/// Text for the user: each [[deviceid:variableid]] of a known variable becomes
		/// [[device name:variable name]]; anything else is left.
		/// </summary>
		public string DecodeVariables(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return text;
			}
			return s_token.Replace(text, delegate(Match match)
			{
				int deviceId, variableId;
				if (int.TryParse(match.Groups["device"].Value, out deviceId) && int.TryParse(match.Groups["variable"].Value, out variableId))
				{
					Variable variable = GetVariable(deviceId, variableId);
					if (variable != null)
					{
						return DecodeVariable(variable);
					}
				}
				return match.Value;
			});
		}

		#endregion
	}
}
