using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Quasario.Client
{
	/// <summary>
	/// The type of a variable's value. The Director writes it as a name (BOOL, NUMBER for a
	/// decimal number, INT, STRING, DEVICE, COLOR, ROOM, MEDIA, THERMOSTAT, see VariableManager);
	/// several names stand for one type. VARIABLE (0) asks GetVariablesOfType for variables of
	/// every type.
	/// </summary>
	public enum VariableType
	{
		VARIABLE = 0,
		VARIABLE_TYPE_BOOL = 1,
		BOOL = VARIABLE_TYPE_BOOL,
		Boolean = VARIABLE_TYPE_BOOL,
		BooleanNumber = VARIABLE_TYPE_BOOL,
		VariableTypeBool = VARIABLE_TYPE_BOOL,
		VARIABLE_TYPE_NUMBER = 2,
		Float = VARIABLE_TYPE_NUMBER,
		FLOATNUM = VARIABLE_TYPE_NUMBER,
		VariableTypeFixedPoint = VARIABLE_TYPE_NUMBER,
		VARIABLE_TYPE_INTEGER = 3,
		Integer = VARIABLE_TYPE_INTEGER,
		Number = VARIABLE_TYPE_INTEGER,
		VARIABLE_VARIABLE = VARIABLE_TYPE_INTEGER,
		VariableTypeInt = VARIABLE_TYPE_INTEGER,
		VARIABLE_TYPE_STRING = 4,
		STRING = VARIABLE_TYPE_STRING,
		String = VARIABLE_TYPE_STRING,
		VariableTypeString = VARIABLE_TYPE_STRING,
		VARIABLE_TYPE_DEVICEID = 5,
		DEVICE = VARIABLE_TYPE_DEVICEID,
		Device = VARIABLE_TYPE_DEVICEID,
		VARIABLE_TYPE_COLOR = 6,
		COLOR = VARIABLE_TYPE_COLOR,
		Color = VARIABLE_TYPE_COLOR,
		VARIABLE_TYPE_ROOM = 7,
		ROOM = VARIABLE_TYPE_ROOM,
		Room = VARIABLE_TYPE_ROOM,
		VARIABLE_ROOM = VARIABLE_TYPE_ROOM,
		VARIABLE_TYPE_MEDIA = 8,
		Media = VARIABLE_TYPE_MEDIA,
		Browser = VARIABLE_TYPE_MEDIA,
		VARIABLE_TYPE_THERMOSTAT = 9,
		VariableTypeThermostatData = VARIABLE_TYPE_THERMOSTAT
	}

	#region Delegates

	public delegate void VariableAddedEventHandler(Variable variable);
	/// <summary>
	/// A variable's value or description changed; variable is its new state.
	/// </summary>
	public delegate void VariableModifiedEventHandler(Variable variable);
	public delegate void VariableRenamedEventHandler(int deviceID, int variableID, string name);
	public delegate void VariableRemovedEventHandler(int deviceID, int variableID);
	public delegate void VariableBindingAddedEventHandler(VariableBinding binding);
	public delegate void VariableBindingRemovedEventHandler(int bindingID);
	public delegate void VariableBindingRenamedEventHandler(int bindingID, string name);

	#endregion

	/// <summary>
	/// A value the lists of variables show: the variable's value as text, and the key that tells
	/// variables apart ("deviceid:variableid").
	/// </summary>
	public abstract class VariableItem
	{
		public abstract string Value { get; set; }

		public abstract string UniqueID { get; }
	}

	/// <summary>
	/// A variable of a device or agent, as the Director holds it; user variables belong to the
	/// variables agent (VariableManager.VariableAgentID). Variables of two reads are Equal when
	/// they are the same variable. Change it through the VariableManager.
	/// </summary>
	public class Variable : VariableItem
	{
		private string m_value = "";

		internal Variable()
		{
			Name = Description = "";
			LastUpdated = DateTime.Now;
		}

		public int DeviceID { get; internal set; }

		public int VariableID { get; internal set; }

		/// <summary>
		/// The variable's name. Setting it changes this copy only; RenameVariable sends it.
		/// </summary>
		public string Name { get; set; }

		public VariableType VariableType { get; internal set; }

		/// <summary>
		/// The value as the Director writes it: BOOL "1"/"0", NUMBER "0.000000", COLOR "#rrggbb",
		/// DEVICE and ROOM an item id. Setting it changes this copy only; ModifyVariable sends it.
		/// </summary>
		public override string Value
		{
			get { return m_value; }
			set { m_value = value ?? ""; }
		}

		public string Description { get; set; }

		/// <summary>
		/// When the client last heard the value.
		/// </summary>
		public DateTime LastUpdated { get; set; }

		/// <summary>
		/// True for a variable the Director does not let the user change.
		/// </summary>
		public bool ReadOnly { get; internal set; }

		/// <summary>
		/// True when the Director sends an SNMP trap on each change of the variable. Setting it
		/// changes this copy only; VariableManager.SetSNMPNotification sends it.
		/// </summary>
		public bool EnableSNMPTrap { get; set; }

		/// <summary>
		/// True for a user variable (of the variables agent).
		/// </summary>
		public bool IsUserVariable
		{
			get { return DeviceID == VariableManager.VariableAgentID; }
		}

		public override string UniqueID
		{
			get { return string.Format("{0}:{1}", DeviceID, VariableID); }
		}

		/// <summary>
		/// The name of the device the variable belongs to; "Variables" for user variables.
		/// </summary>
		public string DeviceName
		{
			get
			{
				if (IsUserVariable)
				{
					return "Variables";
				}
				SystemItem item = C4System.Instance.ItemManager.ItemFromID(DeviceID);
				return item != null ? item.Name : "";
			}
		}

		public override bool Equals(object obj)
		{
			Variable other = obj as Variable;
			return other != null && other.DeviceID == DeviceID && other.VariableID == VariableID;
		}

		public override int GetHashCode()
		{
			return DeviceID * 397 ^ VariableID;
		}

		public override string ToString()
		{
			return Name;
		}

		internal Variable Copy()
		{
			return (Variable)MemberwiseClone();
		}
	}

	/// <summary>
	/// A variable container of the variables agent (a named, typed holder that other variables
	/// bind to), as the Director keeps it. Change it through the VariableManager.
	/// </summary>
	public class VariableBinding
	{
		internal VariableBinding()
		{
			Name = "";
		}

		public int ID { get; internal set; }

		public string Name { get; set; }

		public VariableType VariableType { get; internal set; }

		public override string ToString()
		{
			return Name;
		}

		internal VariableBinding Copy()
		{
			return (VariableBinding)MemberwiseClone();
		}
	}

	/// <summary>
	/// A list of variables. It is an ArrayList, so callers may keep it as one, and it converts to
	/// a typed list.
	/// </summary>
	public class VariableList : ArrayList
	{
		public VariableList()
		{
		}

		public VariableList(ICollection variables) : base(variables)
		{
		}

		public static implicit operator List<Variable>(VariableList variables)
		{
			if (variables == null)
			{
				return null;
			}
			List<Variable> list = new List<Variable>();
			foreach (Variable variable in variables)
			{
				list.Add(variable);
			}
			return list;
		}
	}
}
