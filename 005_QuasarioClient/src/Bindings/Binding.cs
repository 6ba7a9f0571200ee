using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Quasario.Client
{
	/// <summary>
	/// One connection a driver file lists (&lt;connections&gt;&lt;connection&gt;, see ConfigInfo.cs).
	/// </summary>
	internal class ConnectionDefinition
	{
		internal int ID;
		internal int Type;
		internal string Name = "";
		internal bool Consumer;
		internal bool Hidden;
		internal readonly List<string> Classes = new List<string>();

		/// <summary>
		/// Reads a &lt;connection&gt;; null when it has no id.
		/// </summary>
		internal static ConnectionDefinition FromXml(XmlElement node)
		{
			int id;
			if (node["id"] == null || !int.TryParse(node["id"].InnerText.Trim(), out id))
			{
				return null;
			}
			ConnectionDefinition definition = new ConnectionDefinition();
			definition.ID = id;
			definition.Type = XmlConvert.ToInt(node["type"]);
			definition.Name = XmlConvert.ToText(node["connectionname"]).Trim();
			definition.Consumer = XmlConvert.ToBoolean(node["consumer"]);
			definition.Hidden = XmlConvert.ToBoolean(node["hidden"]);
			foreach (XmlNode name in node.SelectNodes("classes/class/classname"))
			{
				string text = name.InnerText.Trim();
				if (text.Length > 0 && !definition.Classes.Contains(text))
				{
					definition.Classes.Add(text);
				}
			}
			return definition;
		}
	}

	/// <summary>
	/// A binding as callers that handle any binding see it.
	/// </summary>
	public interface IBinding
	{
		int DeviceID { get; }
		int ID { get; }
		string Name { get; }
		BindingType BindingType { get; }
		List<string> Classes { get; }
		bool Bound { get; }
		SystemItem Device { get; }
	}

	/// <summary>
	/// A provider binding (an output).
	/// </summary>
	public interface IProviderBinding : IBinding
	{
	}

	/// <summary>
	/// A consumer binding (an input).
	/// </summary>
	public interface IConsumerBinding : IBinding
	{
	}

	/// <summary>
	/// One connection of a device (its binding), as the BindingManager keeps it from the device's
	/// driver file and the Director's bindings: an output (ProviderBinding) or an input
	/// (ConsumerBinding), of a kind (BindingType) and one or more classes ("HDMI", "IR_OUT").
	/// A Binding object is a snapshot: a change makes a new one, passed with BindingChanged.
	/// </summary>
	public abstract class Binding : IBinding
	{
		private readonly int m_deviceId;
		private readonly int m_id;
		private readonly string m_name;
		private readonly BindingType m_type;
		private readonly List<string> m_classes;
		private readonly bool m_hidden;
		private readonly BindingAttribFlags m_flags;

		internal Binding(int deviceId, int id, string name, BindingType type, List<string> classes, bool hidden, BindingAttribFlags flags)
		{
			m_deviceId = deviceId;
			m_id = id;
			m_name = name ?? "";
			m_type = type;
			m_classes = classes ?? new List<string>();
			m_hidden = hidden;
			m_flags = flags;
		}

		/// <summary>
		/// The id of the device the binding belongs to.
		/// </summary>
		public int DeviceID
		{
			get { return m_deviceId; }
		}

		/// <summary>
		/// The binding's id, unique within its device.
		/// </summary>
		public int ID
		{
			get { return m_id; }
		}

		public string Name
		{
			get { return m_name; }
		}

		public BindingType BindingType
		{
			get { return m_type; }
		}

		/// <summary>
		/// The classes the binding can be bound with ("HDMI", "STEREO", "IR_OUT").
		/// </summary>
		public List<string> Classes
		{
			get { return m_classes; }
		}

		/// <summary>
		/// True when the driver file marks the connection hidden; hidden bindings are left out of
		/// the lists unless asked for.
		/// </summary>
		public bool Hidden
		{
			get { return m_hidden; }
		}

		/// <summary>
		/// The same as Hidden.
		/// </summary>
		public bool IsHidden
		{
			get { return m_hidden; }
		}

		public BindingAttribFlags Flags
		{
			get { return m_flags; }
		}

		/// <summary>
		/// What the device tells about the binding, as XML (a module's load data); "" for nothing.
		/// </summary>
		public string BindingInfo { get; internal set; }

		/// <summary>
		/// True for an HDMI binding with the audio return channel on (SetBindingFlag).
		/// </summary>
		public bool IsHdmiArc
		{
			get { return (m_flags & BindingAttribFlags.Arc_Enabled) != 0; }
		}

		/// <summary>
		/// The device (or agent) the binding belongs to; null when it is not in the project.
		/// </summary>
		public SystemItem Device
		{
			get { return C4System.Instance.ItemManager.ItemFromID(m_deviceId); }
		}

		/// <summary>
		/// True when the binding is bound to at least one other.
		/// </summary>
		public abstract bool Bound { get; }

		/// <summary>
		/// True when the binding may be bound to several others at once: a provider of sound,
		/// pictures, room or network feeds many; a control or proxy output drives one device.
		/// A consumer has one provider.
		/// </summary>
		public virtual bool OneToMany
		{
			get { return false; }
		}

		public bool IsAudio
		{
			get { return m_type == BindingType.Audio || m_type == BindingType.AudioVideo; }
		}

		public bool IsVideo
		{
			get { return m_type == BindingType.Video || m_type == BindingType.AudioVideo; }
		}

		public override string ToString()
		{
			return m_name;
		}
	}

	/// <summary>
	/// The other end of a bound binding, as seen from this end: its device and binding id, and
	/// the classes the two are bound with.
	/// </summary>
	public class BoundBinding
	{
		private readonly int m_deviceId;
		private readonly int m_id;
		private readonly List<string> m_boundClasses;

		internal BoundBinding(int deviceId, int id, List<string> boundClasses)
		{
			m_deviceId = deviceId;
			m_id = id;
			m_boundClasses = boundClasses ?? new List<string>();
		}

		public int DeviceID
		{
			get { return m_deviceId; }
		}

		public int ID
		{
			get { return m_id; }
		}

		/// <summary>
		/// The classes the two ends are bound with.
		/// </summary>
		public List<string> BoundClasses
		{
			get { return m_boundClasses; }
		}

		public SystemItem Device
		{
			get { return C4System.Instance.ItemManager.ItemFromID(m_deviceId); }
		}

		/// <summary>
		/// The other end itself, as the BindingManager has it now; null when it is gone.
		/// </summary>
		public Binding Binding
		{
			get { return C4System.Instance.BindingManager.GetBinding(m_deviceId, m_id); }
		}

		/// <summary>
		/// The other end's name; "" when it is gone.
		/// </summary>
		public string Name
		{
			get
			{
				Binding binding = Binding;
				return binding != null ? binding.Name : "";
			}
		}

		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// The other end as the provider it is (for a consumer's Provider); null when it is gone
		/// or not a provider.
		/// </summary>
		public static implicit operator ProviderBinding(BoundBinding bound)
		{
			return bound != null ? bound.Binding as ProviderBinding : null;
		}
	}

	/// <summary>
	/// An input: bound to at most one provider.
	/// </summary>
	public class ConsumerBinding : Binding, IConsumerBinding
	{
		private readonly BoundBinding m_provider;

		internal ConsumerBinding(int deviceId, int id, string name, BindingType type, List<string> classes, bool hidden, BindingAttribFlags flags, BoundBinding provider)
			: base(deviceId, id, name, type, classes, hidden, flags)
		{
			m_provider = provider;
		}

		/// <summary>
		/// The provider this input is bound to; null when it is not bound.
		/// </summary>
		public BoundBinding Provider
		{
			get { return m_provider; }
		}

		public override bool Bound
		{
			get { return m_provider != null; }
		}
	}

	/// <summary>
	/// An output: bound to any number of consumers (one, for a binding that is not OneToMany).
	/// </summary>
	public class ProviderBinding : Binding, IProviderBinding
	{
		private readonly List<BoundBinding> m_consumers;

		internal ProviderBinding(int deviceId, int id, string name, BindingType type, List<string> classes, bool hidden, BindingAttribFlags flags, List<BoundBinding> consumers)
			: base(deviceId, id, name, type, classes, hidden, flags)
		{
			m_consumers = consumers != null && consumers.Count > 0 ? new List<BoundBinding>(consumers) : null;
		}

		/// <summary>
		/// The consumers this output is bound to; null when it is not bound.
		/// </summary>
		public List<BoundBinding> Consumers
		{
			get { return m_consumers; }
		}

		public override bool Bound
		{
			get { return m_consumers != null; }
		}

		public override bool OneToMany
		{
			get { return BindingType != BindingType.Control && BindingType != BindingType.Protocol; }
		}

		/// <summary>
		/// The classes this output is bound with, to any of its consumers.
		/// </summary>
		public List<string> BoundClasses
		{
			get
			{
				List<string> classes = new List<string>();
				if (m_consumers != null)
				{
					foreach (BoundBinding consumer in m_consumers)
					{
						foreach (string one in consumer.BoundClasses)
						{
							if (!classes.Contains(one))
							{
								classes.Add(one);
							}
						}
					}
				}
				return classes;
			}
		}
	}

	/// <summary>
	/// A list of bindings. It is an ArrayList, so callers may keep it as one; it enumerates as
	/// bindings, and converts to a typed list of the bindings it holds.
	/// </summary>
	public class BindingList : ArrayList, IEnumerable<Binding>
	{
		public BindingList()
		{
		}

		public BindingList(ICollection bindings) : base(bindings)
		{
		}

		public new IEnumerator<Binding> GetEnumerator()
		{
			foreach (object binding in (ArrayList)this)
			{
				yield return (Binding)binding;
			}
		}

		private List<T> ToList<T>() where T : Binding
		{
			List<T> list = new List<T>();
			foreach (Binding binding in this)
			{
				if (binding is T)
				{
					list.Add((T)binding);
				}
			}
			return list;
		}

		public static implicit operator List<Binding>(BindingList bindings)
		{
			return bindings == null ? null : bindings.ToList<Binding>();
		}

		public static implicit operator List<ProviderBinding>(BindingList bindings)
		{
			return bindings == null ? null : bindings.ToList<ProviderBinding>();
		}

		public static implicit operator List<ConsumerBinding>(BindingList bindings)
		{
			return bindings == null ? null : bindings.ToList<ConsumerBinding>();
		}
	}

	/// <summary>
	/// A list of network bindings. It is an ArrayList, so callers may keep it as one; it
	/// enumerates as network bindings.
	/// </summary>
	public class NetworkBindingList : ArrayList, IEnumerable<NetworkBinding>
	{
		public NetworkBindingList()
		{
		}

		public new IEnumerator<NetworkBinding> GetEnumerator()
		{
			foreach (object binding in (ArrayList)this)
			{
				yield return (NetworkBinding)binding;
			}
		}

		public static implicit operator List<NetworkBinding>(NetworkBindingList bindings)
		{
			return bindings == null ? null : new List<NetworkBinding>((IEnumerable<NetworkBinding>)bindings);
		}
	}

	/// <summary>
	/// A connection that a driver file's dependency lists (&lt;dependency&gt;&lt;connections&gt;
	/// &lt;connection&gt;, the form of ConfigInfo's connections): the binding of the dependency's
	/// protocol device that the device being added is to be bound with.
	/// </summary>
	public class DependencyBinding
	{
		public DependencyBinding()
		{
			Name = "";
			Classes = new List<string>();
		}

		/// <summary>
		/// The binding's id on the dependency's protocol device.
		/// </summary>
		public int ID { get; set; }

		public string Name { get; set; }

		public BindingType BindingType { get; set; }

		/// <summary>
		/// True when the dependency's binding is an input.
		/// </summary>
		public bool Consumer { get; set; }

		public List<string> Classes { get; set; }

		/// <summary>
		/// The protocol device added for the dependency.
		/// </summary>
		public int DependencyProtocolDeviceID { get; set; }

		/// <summary>
		/// Reads a &lt;connection&gt;; leaves the values as they are when it has no id.
		/// </summary>
		public void FromXml(XmlNode node)
		{
			ConnectionDefinition definition = node is XmlElement ? ConnectionDefinition.FromXml((XmlElement)node) : null;
			if (definition == null)
			{
				return;
			}
			ID = definition.ID;
			Name = definition.Name;
			BindingType = (BindingType)definition.Type;
			Consumer = definition.Consumer;
			Classes = new List<string>(definition.Classes);
		}
	}
}
