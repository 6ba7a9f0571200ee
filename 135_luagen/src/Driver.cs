/*
 * Wraps a Lua-scripted device driver for the designer: it reads the driver's configuration XML
 * into commands, conditionals, custom tabs, Lua properties, actions and identify settings, then
 * builds the tabs that show them. Requests go to the device through DataToDriver, or
 * DataToDriverEx when a reply is read straight away. Messages pushed back arrive in
 * OnDataFromDriver, which updates the shared property dictionary and the status flags and raises
 * the matching events for the open controls. CommandGeneric turns one command node into parameters
 * and a description, and into a DriverCommand ready to send.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Net;
using System.Drawing;
using Ionic.Zip;
using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Common;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Broker;

using Newtonsoft.Json.Linq;

namespace lua_gen
{
	public partial class Driver : DriverBase
	{
		/// <summary>
		/// Hides the base class logger with one named after this class's declaring type.
		/// </summary>
		private new static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		#region --- Standard Driver Members --- Do not alter.
		public Driver()
			: base("DriverWorks", "lua_gen", "unknown")
		{
			// Requests property values as soon as the driver object exists; this call reads no
			// reply.
			GetProperties();
		}
		#endregion

		/// <summary>
		/// Set from the identify_image node's image_source attribute; it makes IdentifyControl
		/// fetch a bare file name over HTTP from the controller.
		/// </summary>
		private bool m_IdentifyImageFromC4Z = false;
		private bool m_IsEncrypted = false;
		/// <summary>
		/// Mirrors the device's "Allow Execute" status; set by the GET_STATUS reply and by
		/// UPDATE_STATUS messages.
		/// </summary>
		private bool m_AllowExecute = false;

		#region Command Handling

		internal void DataToDriver(DriverCommand command)
		{
			this.DataToDriver(command.Data);
		}

		public bool ShowLegacyProperties
		{
			get
			{
				return m_showlegacyProperties;
			}
		}

		public bool ShowLegacyActions
		{
			get
			{
				return m_showlegacyActions;
			}
		}

		public bool SortCommands
		{
			get
			{
				return m_sortGenericCommands;
			}
		}

		public bool SortActions
		{
			get
			{
				return m_sortActions;
			}
		}

		/// <summary>
		/// Filled in configuration order by AddGenericCommands; CommandsControl falls back to the
		/// base control when this list is empty.
		/// </summary>
		private List<CommandGeneric> m_genericCommands = new List<CommandGeneric>();
		private string m_DocumentationFile = "";
		private string m_Documentation = "";
		private string m_IdentifyText = "";
		private string m_IdentifyImage = "";

		/// <summary>
		/// Keyed by property name, so two properties with the same name cannot both be loaded; the
		/// second Add throws inside AddGenericProperties.
		/// </summary>
		private Dictionary<string, PropertyLua> m_LuaProperties = new Dictionary<string, PropertyLua>();

		private Dictionary<string, ActionLua> m_LuaActions = new Dictionary<string, ActionLua>();

		private string m_LuaOutputText = "";

		/// <summary>
		/// These flags default to true and change only while configuration is loaded; a showLegacy
		/// attribute of false skips loading that section, and any negative sort order turns sorting
		/// off.
		/// </summary>
		private bool m_showlegacyProperties = true;
		private bool m_showlegacyActions = true;
		private bool m_sortGenericCommands = true;
		private bool m_sortActions = true;

		public List<CommandGeneric> GenericCommands
		{
			get
			{
				return m_genericCommands;
			}
		}

		/// <summary>
		/// Holds at most three tabs, the limit applied in OnLoadConfigData.
		/// </summary>
		public List<CustomTab> CustomTabs = new List<CustomTab>();

		/// <summary>
		/// Picks the identify picture in order of priority: the embedded default, then a configured
		/// image taken from the emulator's unpacked folder, from the controller over HTTP, or from
		/// inside the driver's zip file.
		/// </summary>
		public override System.Windows.Forms.Control IdentifyControl
		{
			get
			{
				string text = "Cause identification to be sent from the Device controlled by this driver or Type the network address below.";
				if (m_IdentifyText != "")
					text = m_IdentifyText;

				Image image = Image.FromStream(GetType().Assembly.GetManifestResourceStream("lua_gen.res.C4-DriverWorks-ID.png"));
				if (!String.IsNullOrEmpty(m_IdentifyImage))
				{
					// Under emulation the image is read from disk under etc\c4z\<driver file
					// name>, so no network call is made.
					if (Quasario.Client.C4System.Instance.Controller.Emulated)
					{
						string path = System.IO.Path.Combine(FileManager.VirtualDirectorLocation, String.Format(@"etc\c4z\{0}\{1}", System.IO.Path.GetFileNameWithoutExtension(this.ConfigDataFilePath), m_IdentifyImage));
						try
						{
							image = Image.FromFile(path);
						}
						catch (Exception e)
						{
							log.Error("Unable to load identify image " + m_IdentifyImage, e);
						}
					}
					else if (m_IdentifyImage.StartsWith("www/") || m_IdentifyImageFromC4Z)
					{
						string url = String.Empty;

						// if www/ add full path to image
						if (m_IdentifyImage.StartsWith("www/"))
						{
							url = string.Format("http://{0}/driver/{1}/{2}",
								 C4System.Instance.Controller.IPAddress,
								 System.IO.Path.GetFileNameWithoutExtension(this.ConfigDataFilePath),
								 m_IdentifyImage.Substring(4));
						}
						else
						{
							// if only filename add full path to image
							url = string.Format("http://{0}/driver/{1}/{2}",
								C4System.Instance.Controller.IPAddress,
								System.IO.Path.GetFileNameWithoutExtension(this.ConfigDataFilePath),
								m_IdentifyImage);
						}

						// This HTTP fetch waits at most 5 seconds for the response and 10 seconds
						// per read, and it runs outside any try block.
						HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
						request.Timeout = 5000;
						request.ReadWriteTimeout = 10000;
						image = Image.FromStream(request.GetResponse().GetResponseStream());
					}
					else
					{
						try
						{
							// The zip and entry stream are disposed once the image data is copied
							// into memory. An entry missing from the zip lands in the catch below,
							// and the default image is kept.
							using (ZipFile zip = new ZipFile(this.ConfigDataFilePath))
							using (Stream zipStream = zip[m_IdentifyImage].OpenReader())
							{
								// Copies the entry into memory and rewinds it, so the Image reads
								// from a stream that is still open after the zip is disposed.
								MemoryStream imageStream = new MemoryStream();
								zipStream.CopyTo(imageStream);
								imageStream.Position = 0;
								image = Image.FromStream(imageStream);
							}
						}
						catch (Exception e)
						{
							log.Error("Unable to load identify image " + m_IdentifyImage, e);
						}
					}
				}
				return new IdentifyControl(image, text);
			}
		}

		public override System.Windows.Forms.Control CommandsControl
		{
			get
			{
				// Without generic commands the base control is used, so drivers with no commands
				// section keep the default commands tab.
				if (this.GenericCommands.Count == 0)
					return base.CommandsControl;

				return new CommandsControl(this);
			}
		}

		public override System.Windows.Forms.Control ConditionalsControl
		{
			get
			{
				return new ConditionalsControl(this, CodeItemType.Conditional);
			}
		}

		public override System.Windows.Forms.Control LoopsControl
		{
			get
			{
				return new ConditionalsControl(this, CodeItemType.Loop);
			}
		}

		public override System.Windows.Forms.Control ControlControl
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Reports true for six tab types; every other type, Control among them, falls to the
		/// default false, which fits ControlControl returning null.
		/// </summary>
		public override bool HasControl(DriverControlType controlType)
		{
			bool bResult = false;

			switch (controlType)
			{
				case DriverControlType.Commands:
					bResult = true;
					break;
				case DriverControlType.Conditionals:
					bResult = true;
					break;
				case DriverControlType.Loops:
					bResult = true;
					break;
				case DriverControlType.Properties:
					bResult = true;
					break;
				case DriverControlType.Events:
					bResult = true;
					break;
				case DriverControlType.Advanced:
					bResult = true;
					break;
			}

			return bResult;
		}

		/// <summary>
		/// Builds the properties tab: it first checks that this is the only loaded instance, then
		/// refreshes property values and status, and then constructs the control.
		/// </summary>
		public override System.Windows.Forms.Control PropertiesControl
		{
			get
			{
				DriverCommand command;
				string result;

				// Don't let more then one instance of this driver into memory
				command = new DriverCommand("GET_IS_INITED");
				result = DataToDriverEx(command.Data);

				// An empty reply skips the check; only an Inited value of false stops here, and
				// the caller then gets no control.
				if (!String.IsNullOrEmpty(result) && !Convert.ToBoolean(ParseXml(result).Element("Inited").Value))
				{
					MessageBox.Show("There can be only one instance of this driver type in the system.  This driver is non-operational and should be deleted as there is already a driver of this type loaded",
									"Driver Invalid", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return null;
				}

				// Controllers at 3.1.1 or later answer property and status requests synchronously;
				// older ones take the GET_PROPERTIES request without a reply being read here.
				if (C4System.Instance.ControllerVersion.CompareMajorMinorRevisionTo(new ControllerVersion("3.1.1")) >= 0)
				{
					command = new DriverCommand("GET_PROPERTIES_SYNC");
					result = DataToDriverEx(command.Data);

					if (!String.IsNullOrEmpty(result))
					{
						foreach (XElement element in (from e in ParseXml(result).Descendants("property") select e))
						{
							string name = element.Element("name").Value;
							if (element.Element("list") != null)
							{
								string list = element.Element("list").Value;
								// The list is updated before the value, so the list is already
								// current when the value is stored.
								UpdatePropertyList(name, list);
							}
							// Each property element needs name, value and numeric attribs
							// children; a missing child or a non-numeric attribs throws out of
							// this getter.
							UpdateProperty(name, element.Element("value").Value, int.Parse(element.Element("attribs").Value));
						}
					}

					command = new DriverCommand("GET_STATUS");
					result = DataToDriverEx(command.Data);

					if (!String.IsNullOrEmpty(result))
					{
						foreach (XElement element in (from e in ParseXml(result).Descendants("status") select e))
						{
							bool bUpdateStatus = false;
							string name = element.Element("name").Value;
							string value = element.Element("value").Value;

							if (name == "Allow Execute")
							{
								// Only the exact lowercase string "true" enables execution; any
								// other value, "True" included, disables it.
								m_AllowExecute = value == "true" ? true : false;
								bUpdateStatus = true;
							}

							if (bUpdateStatus)
							{
								if (OnLuaStatusChanged != null)
									OnLuaStatusChanged();
							}
						}
					}
				}
				else
				{
					GetProperties();
				}

				// A missing or unloadable driver dll shows an error dialog and is logged as an
				// error; any other failure is only debug-logged. In every failing case the caller
				// gets null.
				PropertiesControl propertiesControl = null;
				try
				{
					propertiesControl = new PropertiesControl(this);
				}
				catch (System.IO.FileNotFoundException e)
				{
					MessageBox.Show("There was a problem loading the driver dll.",
									"Driver Invalid", MessageBoxButtons.OK, MessageBoxIcon.Error);
					propertiesControl = null;
					log.Error(string.Format("Error loading driver dll for driver {0}. The exception thrown was {1} ",
					this.Name,
					e.ToString()));

				}
				catch (System.BadImageFormatException e)
				{
					MessageBox.Show("There was a problem loading the driver dll.",
									"Driver Invalid", MessageBoxButtons.OK, MessageBoxIcon.Error);
					propertiesControl = null;
					log.Error(string.Format("Error loading driver dll for driver {0}. The exception thrown was {1} ",
					this.Name,
					e.ToString()));

				}
				catch (Exception e)
				{
					log.DebugFormat("{0}\r{1}", e.Message, e.StackTrace);
				}

				return propertiesControl;
			}
		}

		public override System.Windows.Forms.Control EventsControl
		{
			get { return new EventsControl(this); }
		}

		#endregion Command Handling

		#region Properties Requesting & Handling

		public string DeviceName
		{
			// Uses the configuration file name without its extension, the same folder name the
			// identify image and HTML URLs use.
			get { return System.IO.Path.GetFileNameWithoutExtension(this.ConfigDataFilePath); }
		}

		#endregion Properties Requesting & Handling

		#region Html Control 

		/// <summary>
		/// Builds a browser for a driver-hosted page, passing the broker token both as a property
		/// and in the query string.
		/// </summary>
		public WebBrowserControl GetHTMLControl(string htmlpage)
		{
			var webBrowser = new WebBrowserControl(this.DeviceID.ToString());
			webBrowser.Token = Broker.Instance.BrokerResponse["token"].Value<string>();
			webBrowser.Dock = DockStyle.Fill;
			webBrowser.Url = string.Format("https://{0}/driver/{1}/{2}?apihost={0}&driverid={3}&apitoken={4}",
													   C4System.Instance.Controller.IPAddress,
													   DeviceName,
													   htmlpage,
													   this.DeviceID.ToString(),
													   Broker.Instance.BrokerResponse["token"].Value<string>());

			return webBrowser;
		}

		#endregion

		#region Driver Events Handling

		/// <summary>
		/// Parses one pushed XML message into a DriverCommand from its first child node and
		/// dispatches on the command name; names not handled here go to OnCustomDataFromDriver
		/// subscribers.
		/// </summary>
		public override void OnDataFromDriver(string xml)
		{
			log.Debug(string.Format("OnDataFromDriver xml is: {0}", xml));
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			DriverCommand command = new DriverCommand("dummy");
			command.FromCommandXml(doc.FirstChild);
			switch (command.Name)
			{
				case "UPDATE_PROPERTY":
					OnUpdateProperty(command);
					break;
				case "UPDATE_PROPERTY_LIST":
					OnUpdatePropertyList(command);
					break;
				case "LUA_OUTPUT":
					OnLuaOutput(command);
					break;
				case "UPDATE_PROPERTY_ATTRIBS":
					OnUpdatePropertyAttribs(command);
					break;
				case "UPDATE_STATUS":
					OnUpdateStatus(command);
					break;
				case "CUSTOM_SELECT_DATA":
					ProcessCustomSelectData(command);
					break;
				default:
					if (OnCustomDataFromDriver != null)
						OnCustomDataFromDriver(command);
					break;
			}
		}

		private void OnUpdateProperty(DriverCommand command)
		{
			// Missing parameters become empty strings; an empty name matches no property, so
			// UpdateProperty then does nothing.
			string name = command.GetParameter("Name") != null ? command.GetParameter("Name").Value : "";
			string value = command.GetParameter("Value") != null ? command.GetParameter("Value").Value : "";
			string attribsStr = command.GetParameter("Attribs") != null ? command.GetParameter("Attribs").Value : "";
			int attribs = 0;
			// Attribs defaults to 0 when the parameter is absent or empty.
			if (!string.IsNullOrEmpty(attribsStr))
				attribs = int.Parse(attribsStr);
			UpdateProperty(name, value, attribs);
		}

		private void OnUpdatePropertyAttribs(DriverCommand command)
		{
			string name = command.GetParameter("Name") != null ? command.GetParameter("Name").Value : "";
			string attribsStr = command.GetParameter("Attribs") != null ? command.GetParameter("Attribs").Value : "";
			UpdatePropertyAttribs(name, int.Parse(attribsStr));
		}

		private void OnUpdatePropertyList(DriverCommand command)
		{
			string name = command.GetParameter("Name") != null ? command.GetParameter("Name").Value : "";
			string value = command.GetParameter("Value") != null ? command.GetParameter("Value").Value : "";
			UpdatePropertyList(name, value);

			// The optional Current parameter sets the selected value after the new choices are
			// stored.
			DriverParameter current = command.GetParameter("Current");
			if (current != null)
			{
				string currentValue = current.Value;
				UpdateProperty(name, currentValue);
			}
		}

		private void OnLuaOutput(DriverCommand command)
		{
			string text = command.GetParameter("Text") != null ? command.GetParameter("Text").Value : "";
			this.LuaOutputText = text;
		}

		/// <summary>
		/// Only the "Allow Execute" status name is recognised; other names change nothing and raise
		/// no event.
		/// </summary>
		private void OnUpdateStatus(DriverCommand command)
		{
			bool bUpdateStatus = false;
			string name = command.GetParameter("Name") != null ? command.GetParameter("Name").Value : "";
			string value = command.GetParameter("Value") != null ? command.GetParameter("Value").Value : "";

			if (name == "Allow Execute")
			{
				m_AllowExecute = value == "true" ? true : false ;
				bUpdateStatus = true;
			}

			if (bUpdateStatus)
			{
				if (OnLuaStatusChanged != null)
					OnLuaStatusChanged();
			}
		}

		/// <summary>
		/// Forwards a reply to a custom select request, matched by its SEQ value. Messages without
		/// SEQ, or with neither DATA nor ERROR, are dropped.
		/// </summary>
		private void ProcessCustomSelectData(DriverCommand command)
		{
			var seqNode = command.GetParameter("SEQ");
			if (seqNode != null)
			{
				var errorNode = command.GetParameter("ERROR");
				var dataNode = command.GetParameter("DATA");
				if (dataNode != null || errorNode != null)
				{
					var errorMessage = errorNode != null ? errorNode.Value : null;
					// Subscribers always get a document; it stays empty when DATA is absent or is
					// not valid XML.
					XmlDocument dataDoc = new XmlDocument();
					if (dataNode != null)
					{
						try
						{
							dataDoc.LoadXml(dataNode.Value);
						}
						catch(XmlException)
						{
							// Malformed data replaces any error text sent by the device with this
							// fixed message.
							errorMessage = "Invalid response";
						}
					}
					if (OnCustomSelectData != null)
						OnCustomSelectData(seqNode.Value, errorMessage, dataDoc);
				}
			}
		}

		#endregion Driver Events Handling

		#region Load Lua Properties from XML

		/// <summary>
		/// Returns a new list each call, with the dictionary's values in reverse enumeration order;
		/// changes to the list do not touch the dictionary.
		/// </summary>
		public List<PropertyLua> LuaPropertiesList
		{
			get
			{
				List<PropertyLua> list = new List<PropertyLua>();
				list.AddRange(m_LuaProperties.Values);
				list.Reverse();
				return list;
			}
		}

		public string LuaDocumentationFile
		{
			get { return m_DocumentationFile; }
		}

		public string LuaDocumentation
		{
			get { return m_Documentation; }
		}

		public string LuaIdentifyText
		{
			get { return m_IdentifyText; }
		}

		public string LuaIdentifyImage
		{
			get { return m_IdentifyImage; }
		}

		public bool IsEncrypted
		{
			get { return m_IsEncrypted; }
		}

		public bool AllowExecute
		{
			get { return m_AllowExecute; }
		}

		/// <summary>
		/// Asks the device for its event definitions on every read; a null reply gives an empty
		/// list.
		/// </summary>
		public override DriverEventList DynamicEvents
		{
			get
			{
				DriverEventList eventList = new DriverEventList();
				DriverCommand command;
				XmlNode result;

				command = new DriverCommand("GET_EVENTS");

				result = DataToDriverEx(command);
				if (result == null)
					return eventList;

				foreach (XmlNode node in result.SelectNodes("event"))
				{
					DriverEvent evt = new DriverEvent(node);
					// When two events share an ID, the first one read is kept.
					if (!eventList.Contains(evt.ID))
						eventList[evt.ID] = evt;
				}
				return eventList;
			}
		}

		/// <summary>
		/// Asks the device for the allowed values of one command parameter and returns the text of
		/// each item node, or an empty list when there is no reply.
		/// </summary>
		public List<string> CommandParamDynamicList(string commandName, string paramName)
		{
			var command = new DriverCommand("GET_COMMAND_PARAM_LIST");
			command.AddStaticParameter("command", commandName);
			command.AddStaticParameter("param", paramName);
			var results = DataToDriverEx(command);
			var retval = new List<string>();
			if (results != null)
			{
				foreach (XmlNode node in results.SelectNodes("item"))
				{
					retval.Add(node.InnerText);
				}
			}
			return retval;
		}

		/// <summary>
		/// Loads each optional section of the configuration node in turn; a missing section leaves
		/// that part at its default.
		/// </summary>
		protected override void OnLoadConfigData(XmlNode node)
		{
			base.OnLoadConfigData(node);

			// get the generic commands
			XmlNode generics = node.SelectSingleNode("commands");
			if (generics != null)
				AddGenericCommands(generics);

			// get the conditionals
			XmlNode conditionals = node.SelectSingleNode("conditionals");
			if (conditionals != null)
				AddConditionals(conditionals);

			// Get the custom tabs
			XmlNode tabs = node.SelectSingleNode("tabs");
			if (tabs != null)
			{
				int tabCount = 0;
				foreach (XmlNode theTab in tabs.ChildNodes)
				{
					this.CustomTabs.Add(new CustomTab(theTab));

					// 3 Custom Tabs allowed.  We have already added them, let's get out.
					if (++tabCount >= 3)
						break;
				}
			}

			// get the properties
			XmlNode properties = node.SelectSingleNode("properties");
			if (properties != null)
			{
				foreach (XmlAttribute attrib in properties.Attributes)
				{
					if (attrib.Name.Equals("showLegacy"))
					{
						// Boolean.Parse throws on any text other than true or false, whatever its
						// case, so a bad showLegacy value aborts the rest of the load.
						m_showlegacyProperties = Boolean.Parse(attrib.Value);
					}
				}
				if (m_showlegacyProperties)
				{
					AddGenericProperties(properties);
				}
			}
			//get the actions
			XmlNode actions = node.SelectSingleNode("actions");
			if (actions != null)
			{
				foreach (XmlAttribute attrib in actions.Attributes)
				{
					if (attrib.Name.Equals("showLegacy"))
					{
						m_showlegacyActions = Boolean.Parse(attrib.Value);
					}
				}
				if (m_showlegacyActions)
				{
					AddActions(actions);
				}
			}
			// get the Documentation
			XmlNode documentation = node.SelectSingleNode("documentation");
			if (documentation != null)
			{
				if (documentation.Attributes["file"] != null)
				{
					// A leading slash is removed, so "/doc/help.rtf" is stored as "doc/help.rtf".
					if (documentation.Attributes["file"].Value.StartsWith("/"))
					{
						m_DocumentationFile = documentation.Attributes["file"].Value.Remove(0, 1);
					}
					else
					{
						m_DocumentationFile = documentation.Attributes["file"].Value;
					}
				}
				this.m_Documentation = documentation.InnerText;
			}
			// get the Identify Text
			XmlNode identifyText = node.SelectSingleNode("identify_text");
			if (identifyText != null)
				this.m_IdentifyText = identifyText.InnerText;
			XmlNode identifyImage = node.SelectSingleNode("identify_image");
			if (identifyImage != null)
			{
				this.m_IdentifyImage = identifyImage.InnerText;

				// See if we need to pull the image from the C4Z file.
				if (identifyImage.Attributes["image_source"] != null)
					this.m_IdentifyImageFromC4Z = Convert.ToBoolean(identifyImage.Attributes["image_source"].InnerText.Equals("c4z", StringComparison.InvariantCultureIgnoreCase));
			}
			XmlNode script = node.SelectSingleNode("script");
			// The script counts as encrypted when its encryption attribute is present and is
			// anything but "0".
			if (script != null && script.Attributes["encryption"] != null && script.Attributes["encryption"].Value != "0")
				m_IsEncrypted = true;
		}
		/// <summary>
		/// Commands whose nodes fail to parse are skipped without notice; every command that does
		/// load is kept in configuration order.
		/// </summary>
		private void AddGenericCommands(XmlNode generics)
		{
			foreach (XmlNode command in generics.SelectNodes("command"))
			{
				try
				{
					CommandGeneric newCommand = new CommandGeneric(command);
					if (newCommand != null)
					{
						// SortOrder is -1 when sort_order is absent, so one command without it
						// turns sorting off for the whole list.
						if (newCommand.SortOrder < 0)
						{
							m_sortGenericCommands = false;
						}
						m_genericCommands.Add(newCommand);
					}
				}
				catch { }
			}
		}

		private void AddConditionals(XmlNode conditionals)
		{
			foreach (XmlNode node in conditionals.SelectNodes("conditional"))
			{
				try
				{
					DriverConditional cond = new DriverConditional(node);
					base.Conditionals.Add(cond);
				}
				catch { }
			}
		}

		/// <summary>
		/// Builds a typed property for each property node, chosen by its type text; failures show a
		/// dialog and loading goes on with the next node.
		/// </summary>
		private void AddGenericProperties(XmlNode properties)
		{
			foreach (XmlNode property in properties.SelectNodes("property"))
			{
				string propName = string.Empty;
				try
				{
					PropertyLua newProperty = null;
					propName = property.SelectSingleNode("name").InnerText;
					string propType = property.SelectSingleNode("type").InnerText;
					switch (propType)
					{
						case "STRING":
							newProperty = new PropertyLuaString(property);
							break;
						case "LINK":
							newProperty = new PropertyLuaLink(property);
							break;
						case "RANGED_INTEGER":
							newProperty = new PropertyRangedInteger(property);
							break;
						case "RANGED_FLOAT":
							newProperty = new PropertyRangedFloat(property);
							break;
						case "LIST":
						case "DYNAMIC_LIST":
							newProperty = new PropertyList(property, propType);
							break;
						case "DEVICE_SELECTOR":
						case "VARIABLE_SELECTOR":
							newProperty = new LuaPropertyDeviceSelector(property, propType);
							break;
						case "COLOR_SELECTOR":
							newProperty = new PropertyLuaColorSelector(property);
							break;
						case "SCROLL":
							newProperty = new PropertyLuaScroll(property);
							break;
						case "LABEL":
							newProperty = new PropertyLuaLabel(property);
							break;
						case "TRACK":
							newProperty = new PropertyLuaTrack(property);
							break;
					}
					// A type not listed above leaves newProperty null, so this line throws and the
					// catch reports the property in a dialog; a duplicate name is reported the
					// same way.
					m_LuaProperties.Add(newProperty.PropertyName, newProperty);
				}
				catch (Exception e)
				{
					MessageBox.Show(string.Format("Error creating property: '{0}: {1}' The exception thrown was: ", this.Name, propName) + e.Message,
						"Property Invalid", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Sends the request without reading a reply; here GetProperties and the calls below differ
		/// only in their command name.
		/// </summary>
		public void GetProperties()
		{
			DriverCommand command = new DriverCommand("GET_PROPERTIES");
			string result = command.Data;
			DataToDriver(result);
		}

		/// <summary>
		/// Returns the device's raw reply text for the caller to parse.
		/// </summary>
		public string GetConditionals()
		{
			DriverCommand command = new DriverCommand("GET_CONDITIONALS");
			return DataToDriverEx(command.Data);
		}

		public void GetAdvanced()
		{
			DriverCommand command = new DriverCommand("GET_ADVANCED");
			string result = command.Data;
			DataToDriver(result);
		}

		public void ControlClosed()
		{
			DriverCommand command = new DriverCommand("CONTROL_CLOSED");
			string result = command.Data;
			DataToDriver(result);
		}

		/// <summary>
		/// Updates only properties already loaded from configuration; unknown names are ignored,
		/// and any exception, including one from a subscriber, is swallowed.
		/// </summary>
		internal void UpdateProperty(string name, string value)
		{
			try
			{
				if (m_LuaProperties.ContainsKey(name))
				{
					m_LuaProperties[name].PropertyValue = value;
					if (OnLuaPropertyChanged != null)
						OnLuaPropertyChanged(name, value);
				}
			}
			catch { }
		}

		/// <summary>
		/// Raises the value event before the attribs event, so value handlers see the new attribs
		/// already stored.
		/// </summary>
		internal void UpdateProperty(string name, string value, int attribs)
		{
			try
			{
				if (m_LuaProperties.ContainsKey(name))
				{
					m_LuaProperties[name].PropertyValue = value;
					m_LuaProperties[name].Attribs = attribs;
					if (OnLuaPropertyChanged != null)
						OnLuaPropertyChanged(name, value);
					if (OnLuaPropertyAttribsChanged != null)
						OnLuaPropertyAttribsChanged(name, attribs);
				}
			}
			catch { }
		}

		/// <summary>
		/// With no ContainsKey check, an unknown name throws a lookup exception, which is swallowed
		/// before any event is raised.
		/// </summary>
		internal void UpdatePropertyAttribs(string name, int attribs)
		{
			try
			{
				m_LuaProperties[name].Attribs = attribs;
				if (OnLuaPropertyAttribsChanged != null)
					OnLuaPropertyAttribsChanged(name, attribs);
			}
			catch { }
		}

		/// <summary>
		/// Splits the value on commas with no trimming, so "a, b" gives "a" and " b", and an empty
		/// string gives one empty choice. A name that is missing or not a list property throws, and
		/// the exception is swallowed, so nothing changes.
		/// </summary>
		internal void UpdatePropertyList(string name, string value)
		{
			try
			{
				List<string> newList = new List<string>();
				foreach (string s in value.Split(','))
				{
					newList.Add(s);
				}
				PropertyList prop = (PropertyList)m_LuaProperties[name];
				prop.PossibleValues = newList;
				if (OnLuaPropertyListChanged != null)
					OnLuaPropertyListChanged(name, newList);
			}
			catch { }
		}

		public event LuaOutputTextChangedHandler OnLuaOutputTextChanged;

		public event LuaPropertyChangedHandler OnLuaPropertyChanged;

		public event LuaPropertyAttribsChangedHandler OnLuaPropertyAttribsChanged;

		public event LuaPropertyListChangedHandler OnLuaPropertyListChanged;

		public event LuaStatusChangedHandler OnLuaStatusChanged;

		public event LuaCustomSelectDataHandler OnCustomSelectData;

		public event LuaCustomDataFromDriverHandler OnCustomDataFromDriver;

		/// <summary>
		/// Sends the property's current name and value to the device as an UPDATE_PROPERTY command.
		/// </summary>
		public void SendUpdateProperty(PropertyLua property)
		{
			DriverCommand result = new DriverCommand("UPDATE_PROPERTY");
			result.AddStaticParameter("Name", property.PropertyName);
			result.AddStaticParameter("Value", property.PropertyValue);
			DataToDriver(result);
		}

		/// <summary>
		/// Unlike commands, an action that fails to parse or has a duplicate name throws out of
		/// configuration loading.
		/// </summary>
		private void AddActions(XmlNode ActionsNode)
		{
			foreach (XmlNode node in ActionsNode.SelectNodes("action"))
			{
				ActionLua newAction = new ActionLua(node);

				if (newAction.ActionSortOrder < 0)
				{
					m_sortActions = false;
				}

				m_LuaActions.Add(newAction.ActionName, newAction);
			}
		}


		/// <summary>
		/// Returns a new list of the actions in the dictionary's enumeration order, unreversed.
		/// </summary>
		public List<ActionLua> LuaActionsList
		{
			get
			{
				List<ActionLua> list = new List<ActionLua>();
				list.AddRange(m_LuaActions.Values);
				return list;
			}
		}

		#endregion Load Lua Properties from XML

		#region Send / Receive LUA messages

		public void SendLuaAction(string ActionString)
		{
			DriverCommand command = new DriverCommand("LUA_ACTION");
			command.AddStaticParameter("ACTION", "STRING", ActionString);
			this.DataToDriver(command.Data);
		}
		/// <summary>
		/// Adds a STRING parameter for every argument; for the listed runtime types it then adds
		/// the same name a second time with the type shown in the switch.
		/// </summary>
		public void SendLuaAction(string ActionString, List<ParameterBase> ActionParameters)
		{
			DriverCommand command = new DriverCommand("LUA_ACTION");
			command.AddStaticParameter("ACTION", "STRING", ActionString);
			foreach (ParameterBase param in ActionParameters)
			{
				command.AddStaticParameter(param.Name, "STRING", param.ParamValue);
				// SEND appropriate parameter type and data
				switch (param.GetType().ToString())
				{
					case "lua_gen.ParameterRangedInteger":
					case "lua_gen.ParameterRangedFloat":
						command.AddStaticParameter(param.Name, "INTEGER", param.ParamValue);
						break;
					case "lua_gen.ParameterList":
					case "lua_gen.ParameterString":
					case "lua_gen.ParameterColorSelector":
						command.AddStaticParameter(param.Name, "STRING", param.ParamValue);
						break;
				}
			}
			this.DataToDriver(command.Data);
		}

		/// <summary>
		/// Sends the whole command text as one STRING parameter named COMMANDS.
		/// </summary>
		public void SendLuaCommands(string CommandsString)
		{
			DriverCommand command = new DriverCommand("LUA_COMMANDS");
			string s = CommandsString;
			command.AddStaticParameter("COMMANDS", "STRING", s);
			this.DataToDriver(command.Data);
		}

		public string LuaOutputText
		{
			get
			{
				return m_LuaOutputText;
			}
			// Raises the event on every assignment, even when the text is unchanged.
			set
			{
				m_LuaOutputText = value;
				if (OnLuaOutputTextChanged != null)
					OnLuaOutputTextChanged(m_LuaOutputText);
			}
		}

		#endregion Send / Receive LUA messages
	}

	/// <summary>
	/// Command Class Logic:
	/// </summary>
	public class CommandGeneric
	{
		private List<ParameterBase> m_parameters = new List<ParameterBase>();

		private string m_CommandName = "";
		private string m_RawDescription = "";
		private int m_SortOrder = -1;

		/// <summary>
		/// Name and description are required; a missing one throws here, and AddGenericCommands
		/// then skips the command.
		/// </summary>
		public CommandGeneric(XmlNode CommandNode)
		{
			m_CommandName = CommandNode.SelectSingleNode("name").InnerText;
			m_RawDescription = CommandNode.SelectSingleNode("description").InnerText;

			XmlNode temp = CommandNode.SelectSingleNode("sort_order");
			if (temp != null)
				m_SortOrder = Int32.Parse(temp.InnerText);

			temp = CommandNode.SelectSingleNode("params");
			if (temp != null)
				AddParameters(temp);
		}

		private void AddParameters(XmlNode ParamsNode)
		{
			// Designations count from 1 in document order and advance even when a parameter is not
			// created, so if the second of three returns null, the two kept parameters hold
			// designations 1 and 3.
			int designation = 1;
			foreach (XmlNode node in ParamsNode.SelectNodes("param"))
			{
				ParameterBase newParam = ParameterBase.CreateNewParameter(node, designation++);
				if (newParam != null)
					m_parameters.Add(newParam);
			}
		}

		public string Name
		{
			get { return m_CommandName; }
		}
		/// <summary>
		/// Builds the display text by replacing each parameter's designation in the raw
		/// description, working from the last parameter back to the first. When any parameter is
		/// dynamic, the result is encoded with a map from key to display value.
		/// </summary>
		public string Description
		{
			get
			{
				string description = m_RawDescription;
				bool bHasDynamic = false;
				for (int i = m_parameters.Count - 1; i >= 0; i--)
				{
					if (m_parameters[i].ParamDisplayDynamic)
					{
						bHasDynamic = true;
						break;
					}
				}
				var dictionary = new Dictionary<string, string>();
				for (int i = m_parameters.Count - 1; i >= 0; i--)
				{
					ParameterBase param = m_parameters[i];
					if (param.ParamDisplayDynamic)
					{
						// Braces and equals signs in the name become underscores, so a name
						// "a{b}=c" gives the key "a_b__c" and the placeholder " {a_b__c}".
						var cleanedUpKey = param.Name.Replace('{', '_').Replace('}', '_').Replace('=', '_');
						// if dynamic add to list
						dictionary.Add(cleanedUpKey, param.ParamDisplay);
						// in description put in just the key in brackets like "{speed}"
						var brackets = " {" + cleanedUpKey + "}";
						description = description.Replace(param.ParamDesignation, brackets);
					}
					else
					{
						// put in display value, escaping backslashes and brackets if this has any dynamic fields in it
						var encVal = " " + (bHasDynamic ? param.ParamDisplay.Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}") : param.ParamDisplay);
						description = description.Replace(param.ParamDesignation, encVal);
					}
				}
				if (!bHasDynamic)
				{
					return description;
				}
				return CodeItemCommon.encodeCodeItemDescription(description, dictionary);
			}
		}
		public List<ParameterBase> AllParameters
		{
			get { return m_parameters; }
		}
		/// <summary>
		/// Builds a new command from the current parameter values on each read; a parameter whose
		/// DevID is 0 is sent as a static value, otherwise as a reference to that device and
		/// variable.
		/// </summary>
		public DriverCommand Command
		{
			get
			{
				DriverCommand command = new DriverCommand(this.Name);
				foreach (ParameterBase param in m_parameters)
				{
					if (param.DevID == 0)
						command.AddStaticParameter(param.Name, param.ParamValue);
					else
						command.AddVarParameter(param.Name, "STRING", param.DevID.ToString(), param.VarID.ToString());
				}

				// The description attached to the command is the same text shown by Description,
				// with any encoding applied.
				command.RawDescription = Description;
				return command;
			}
		}
		public int SortOrder
		{
			get { return m_SortOrder; }
		}
		public override string ToString()
		{
			return this.Name;
		}
	}
}
