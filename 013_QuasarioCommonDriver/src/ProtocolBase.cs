// ProtocolBase, the base of drivers that talk to hardware (IR, serial, IP).
using System;
using System.Collections.Generic;
using System.Xml;
using Quasario.Common;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// Values of PowerManagementMethod: how the driver knows and sets the device's power.
	/// </summary>
	public enum PowerManagement
	{
		TOGGLE_WITH_FEEDBACK,
		TOGGLE_NO_FEEDBACK,
		DISCRETE_CODES,
		MACROS,
		DIRECT_CONTROL,
		VIDEO_SENSING,
		CONTACT_SENSOR,
	}

	/// <summary>
	/// Base of protocol drivers: the proxies it provides, how it is controlled, its IR or serial
	/// codes and macros, RF classes and power handling. Codes, macros, RF classes, control and
	/// power settings are kept in the configuration XML.
	/// </summary>
	public class ProtocolBase : DriverBase
	{
		private readonly List<string> m_proxies = new List<string>();
		private readonly List<string> m_rfs = new List<string>();
		private readonly CommandCodeList m_commandCodes = new CommandCodeList();
		private readonly CommandCodeMacroList m_commandCodeMacros = new CommandCodeMacroList();
		private ControlMethod m_controlMethod = ControlMethod.Unknown;
		private PowerManagement m_powerManagementMethod = PowerManagement.TOGGLE_WITH_FEEDBACK;
		private int m_powerDelay;
		private int m_powerCommandDelay;

		public ProtocolBase(string DriverID, string Control)
			: base(DriverID, Control, Control)
		{
		}

		public ProtocolBase(string DriverID, string Control, string ServiceType)
			: base(DriverID, Control, ServiceType)
		{
		}

		/// <summary>
		/// Names of the proxies this driver provides (from the driver file), the main one first.
		/// </summary>
		public List<string> Proxies
		{
			get { return m_proxies; }
		}

		/// <summary>
		/// RF classes the device receives, lower case.
		/// </summary>
		public List<string> Rfs
		{
			get { return m_rfs; }
		}

		public void AddRf(string rf)
		{
			if (!string.IsNullOrEmpty(rf) && !m_rfs.Contains(rf))
				m_rfs.Add(rf);
		}

		public ControlMethod DriverControlMethod
		{
			get { return m_controlMethod; }
			set { m_controlMethod = value; }
		}

		public PowerManagement PowerManagementMethod
		{
			get { return m_powerManagementMethod; }
			set { m_powerManagementMethod = value; }
		}

		/// <summary>
		/// Milliseconds the device needs after power on.
		/// </summary>
		public int PowerDelay
		{
			get { return m_powerDelay; }
			set { m_powerDelay = value; }
		}

		/// <summary>
		/// Milliseconds to wait after a power command.
		/// </summary>
		public int PowerCommandDelay
		{
			get { return m_powerCommandDelay; }
			set { m_powerCommandDelay = value; }
		}

		public CommandCodeList CommandCodes
		{
			get { return m_commandCodes; }
		}

		public CommandCodeMacroList CommandCodeMacros
		{
			get { return m_commandCodeMacros; }
		}

		/// <summary>
		/// Adds the code. An existing code with the same ID is replaced only when replace is
		/// true, so codes read from the configuration survive the constructor's defaults.
		/// </summary>
		public void AddCommandCode(CommandCode code, bool replace)
		{
			if (code == null)
				return;
			if (m_commandCodes.Contains(code.ID) && !replace)
				return;
			m_commandCodes.Add(code);
		}

		public void RemoveCommandCode(int id)
		{
			m_commandCodes.Remove(id);
		}

		/// <summary>
		/// Adds the macro; an existing one of the same name is replaced only when replace is
		/// true.
		/// </summary>
		public void AddCommandMacro(CommandCodeMacro macro, bool replace)
		{
			if (macro == null)
				return;
			if (m_commandCodeMacros.Contains(macro.Name) && !replace)
				return;
			m_commandCodeMacros.Add(macro);
		}

		public void RemoveCommandMacro(string name)
		{
			m_commandCodeMacros.Remove(name);
		}

		/// <summary>
		/// The name of the proxy connection with this binding ID, "" when there is none.
		/// </summary>
		public string GetProxyNameFromID(int proxyBindingID)
		{
			DriverConnection connection = Connections[proxyBindingID];
			return connection == null ? "" : connection.Name;
		}

		/// <summary>
		/// The binding ID of the proxy connection with this name, -1 when there is none.
		/// </summary>
		public int GetProxyBindingIDFromProxy(string proxy)
		{
			foreach (DriverConnection connection in Connections.Values)
			{
				if (connection.Type == ConnectionType.Proxy && connection.Name == proxy)
					return connection.ID;
			}
			return -1;
		}

		protected override void LoadDriverFile(XmlNode root)
		{
			base.LoadDriverFile(root);
			if (root == null)
				return;
			XmlNodeList proxies = root.SelectNodes("proxies/proxy");
			if (proxies.Count > 0)
			{
				m_proxies.Clear();
				foreach (XmlNode proxy in proxies)
				{
					// The file lists the proxies' driver files ("tv.c4i"); the proxy is named
					// without the extension.
					string name = proxy.InnerText.Trim();
					if (name.EndsWith(".c4i", StringComparison.OrdinalIgnoreCase))
						name = name.Substring(0, name.Length - 4);
					m_proxies.Add(name);
				}
			}
			XmlNode method = root.SelectSingleNode("controlmethod");
			if (method != null)
				m_controlMethod = ParseControlMethod(method.InnerText.Trim());
		}

		private static ControlMethod ParseControlMethod(string text)
		{
			ControlMethod method;
			if (Enum.TryParse(text, true, out method))
				return method;
			return ControlMethod.Unknown;
		}

		/// <summary>
		/// Writes the control and power settings, RF classes, codes and macros.
		/// </summary>
		protected override void OnSaveConfigData(XmlWriter writer)
		{
			base.OnSaveConfigData(writer);
			writer.WriteElementString("controlmethod", EnumNames.Of(m_controlMethod));
			writer.WriteStartElement("power");
			writer.WriteAttributeString("method", m_powerManagementMethod.ToString());
			writer.WriteAttributeString("delay", m_powerDelay.ToString());
			writer.WriteAttributeString("commanddelay", m_powerCommandDelay.ToString());
			writer.WriteEndElement();
			if (MediaCount > 0)
				writer.WriteElementString("mediacount", MediaCount.ToString());
			if (m_rfs.Count > 0)
			{
				writer.WriteStartElement("rfs");
				foreach (string rf in m_rfs)
					writer.WriteElementString("rf", rf);
				writer.WriteEndElement();
			}
			if (m_commandCodes.Count > 0)
			{
				writer.WriteStartElement("commandcodes");
				foreach (CommandCode code in m_commandCodes.Values)
				{
					// A driver whose control method is not yet known keeps its codes as IR.
					code.ToXml(writer, m_controlMethod == ControlMethod.Serial ? ControlMethod.Serial : ControlMethod.IR);
				}
				writer.WriteEndElement();
			}
			if (m_commandCodeMacros.Count > 0)
			{
				writer.WriteStartElement("macros");
				foreach (CommandCodeMacro macro in m_commandCodeMacros.Values)
					macro.ToXml(writer, m_controlMethod == ControlMethod.Serial ? ControlMethod.Serial : ControlMethod.IR);
				writer.WriteEndElement();
			}
		}

		protected override void OnLoadConfigData(XmlNode node)
		{
			base.OnLoadConfigData(node);
			XmlNode child = node.SelectSingleNode("controlmethod");
			if (child != null)
				m_controlMethod = ParseControlMethod(child.InnerText.Trim());
			child = node.SelectSingleNode("power");
			if (child != null)
			{
				PowerManagement method;
				if (Enum.TryParse(Digit.Attr(child, "method"), out method))
					m_powerManagementMethod = method;
				int.TryParse(Digit.Attr(child, "delay"), out m_powerDelay);
				int.TryParse(Digit.Attr(child, "commanddelay"), out m_powerCommandDelay);
			}
			child = node.SelectSingleNode("mediacount");
			int mediaCount;
			if (child != null && int.TryParse(child.InnerText, out mediaCount))
				MediaCount = mediaCount;
			XmlNodeList rfs = node.SelectNodes("rfs/rf");
			foreach (XmlNode rf in rfs)
				AddRf(rf.InnerText.Trim());
			XmlNode codes = node.SelectSingleNode("commandcodes");
			if (codes != null)
			{
				foreach (XmlNode codeNode in codes.ChildNodes)
				{
					if (codeNode.Name == "ircode" || codeNode.Name == "serialcode")
						m_commandCodes.Add(new CommandCode(codeNode));
				}
			}
			XmlNodeList macros = node.SelectNodes("macros/macro");
			foreach (XmlNode macroNode in macros)
				m_commandCodeMacros.Add(CommandCodeMacro.FromXml(macroNode, m_commandCodes));
		}
	}
}
