/*
 * Models the parts of a device driver description (commands, conditionals, connections and events)
 * and moves them between XmlNode input, XmlWriter output and hand-built XML strings. A set of
 * BaseCommandInfo subclasses each read one parameter value from a WinForms control. Each model
 * class can be built from plain values or from an XmlNode. It checks the node's element name
 * before reading optional children, so a node with another name leaves the defaults in place.
 * Commands and conditionals hold a DriverParameterList keyed by parameter name, and ToCommandXml
 * concatenates it into a devicecommand or deviceconditional string. Connections compare, hash and
 * sort by ID alone.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using System.Xml;
using System.Xml.Schema;
using System.Windows.Forms;
using System.Resources;
using System.CodeDom.Compiler;
 
namespace Quasario.Common.Driver
{
	/// <summary>
	/// Pairs a numeric command value with a label; ToString returns the label, so any code that
	/// shows the object as text sees the label rather than the number.
	/// </summary>
	public class ProxyCommand
	{
		private int m_Value;
		private string m_StrValue;

		public ProxyCommand (int InValue, string InStrValue)
		{
			m_Value = InValue;
			m_StrValue = InStrValue;
		}

		public int Value
		{
			get{ return m_Value; }
		}

		public override string ToString ()
		{
			return m_StrValue;
		}
	}
	
	/// <summary>
	/// Command info with no parameter: passes an empty parameter name to the base and always
	/// reports an empty ParamValue.
	/// </summary>
	public class BaseCommandInfoSimple : BaseCommandInfo
	{
		public BaseCommandInfoSimple (ProxyCommand InCommand, string InDescription, RadioButton InMyRadioButton ) : base (InCommand, "", InDescription, InMyRadioButton)
		{
		}

		public override string ParamValue
		{
			get{ return ""; }
		}
	}

	/// <summary>
	/// Holds a fixed parameter value given at construction; ParamValue never changes afterwards.
	/// </summary>
	public class BaseCommandInfoOneParam : BaseCommandInfo
	{
		string m_ParamValue;

		public BaseCommandInfoOneParam (ProxyCommand InCommand, string InParamName, string InParamValue, string InDescription, RadioButton InMyRadioButton ) : base (InCommand, InParamName, InDescription, InMyRadioButton)
		{
			m_ParamValue = InParamValue;
		}

		public override string ParamValue
		{
			get{ return m_ParamValue; }
		}
	}

	/// <summary>
	/// Turns a pair of radio buttons into one of two caller-supplied strings.
	/// </summary>
	public class BaseCommandInfoBool : BaseCommandInfo
	{
		RadioButton m_TrueButton, m_FalseButton;

		string m_TrueString, m_FalseString;

		public BaseCommandInfoBool (ProxyCommand InCommand, string InParamName, string InDescription, RadioButton InMyRadioButton, RadioButton InTrueButton, RadioButton InFalseButton, string InTrueString, string InFalseString ) : base (InCommand, InParamName, InDescription, InMyRadioButton)
		{
			m_TrueButton = InTrueButton;
			m_FalseButton = InFalseButton;
			m_TrueString = InTrueString;
			m_FalseString = InFalseString;

			// Starts with the true button checked, so a freshly built instance reports the true
			// string until the user picks the other button.
			m_TrueButton.Checked = true;
			m_FalseButton.Checked = false;
		}

		public override string ParamValue
		{
			get
			{ 
				// Only the true button's state is read: if neither button is checked, the false
				// string is returned.
				if( !m_TrueButton.Checked )
					return m_FalseString; 
				return m_TrueString;
			}
		}
	}

	/// <summary>
	/// Reports the position of the selected combo box entry as the parameter, and its text for
	/// display.
	/// </summary>
	public class BaseCommandInfoDropdownIndex : BaseCommandInfo
	{
		protected ComboBox m_MyComboBox;

		public BaseCommandInfoDropdownIndex (ProxyCommand InCommand, string InParamName, string InDescription, RadioButton InMyRadioButton, ComboBox InMyComboBox ) : base (InCommand, InParamName, InDescription, InMyRadioButton)
		{
			m_MyComboBox = InMyComboBox;
		}

		public override string ParamValue
		{
			get
			{ 
				// Gives the zero-based position, e.g. the third entry yields "2"; with nothing
				// selected SelectedIndex is -1, giving "-1".
				return m_MyComboBox.SelectedIndex.ToString();
			}
		}

		public override string ParamValueDisplay
		{
			get
			{ 
				// Shows the selected item's own text, while ParamValue carries only its index.
				return m_MyComboBox.SelectedItem.ToString();
			}
		}
	}

	/// <summary>
	/// Reports the current value of a NumericUpDown as the parameter text.
	/// </summary>
	public class BaseCommandInfoNumericUpDown : BaseCommandInfo
	{
		NumericUpDown m_MyUpDown;

		public BaseCommandInfoNumericUpDown (ProxyCommand InCommand, string InParamName, string InDescription, RadioButton InMyRadioButton, NumericUpDown InMyUpDown) : base (InCommand, InParamName, InDescription, InMyRadioButton)
		{
			m_MyUpDown = InMyUpDown;
		}

		public override string ParamValue
		{
			get
			{ 
				// NumericUpDown.Value is a decimal formatted with the current culture, so 2.5 may
				// appear as "2.5" or "2,5".
				return m_MyUpDown.Value.ToString();
			}
		}
	}

	/// <summary>
	/// Reports a CheckBox state as the parameter text.
	/// </summary>
	public class BaseCommandInfoCheckBox : BaseCommandInfo
	{
		CheckBox m_MyCheckBox;

		public BaseCommandInfoCheckBox (ProxyCommand InCommand, string InParamName, string InDescription, RadioButton InMyRadioButton, CheckBox InMyCheckBox ) : base (InCommand, InParamName, InDescription, InMyRadioButton)
		{
			m_MyCheckBox = InMyCheckBox;
		}

		public override string ParamValue
		{
			// Boolean.ToString yields "True" or "False" with a leading capital.
			get{ return m_MyCheckBox.Checked.ToString(); }
		}
	}


	public partial class DriverCommand
	{
		private string m_name;
        /// <summary>
        /// -1 marks an ID that was never set; only the id constructors, FromXml and Clone change
        /// it.
        /// </summary>
        private int m_id = -1;
        /// <summary>
        /// Emitted as owneriditem, and only when m_ownerType is non-empty.
        /// </summary>
        private int m_ownerId = -1;
		private string m_raw;
		private string m_ownerType;
		
		private DriverParameterList m_parameters;

		/// <summary>
		/// Uses the name as the description too, then stores the id.
		/// </summary>
		public DriverCommand(int id, string name) : this(name, name)
		{
			m_id = id;
		}

        public DriverCommand(string name) : this(name, name)
        {

        }

		public DriverCommand( string name, string description )
		{
			m_name = name;
			m_raw = description;
			m_parameters = new DriverParameterList();
        }

		public DriverCommand( int id, string name, string description) : this(name, description)
		{
			m_id = id;
		}

        public DriverCommand(int id, string name, string description, bool hasparameter)
            : this(name, description)
        {
            m_id = id;
        }

		/// <summary>
		/// The parameter list is created before FromXml so it exists even when the node is not a
		/// command element.
		/// </summary>
		public DriverCommand(XmlNode Node)
		{
			m_parameters = new DriverParameterList();
			FromXml(Node);
		}

		public string RawDescription
		{
			get
			{
				                                       return m_raw;
			}
			set
			{
				                            m_raw = value;
			}
		}

		public string Name
		{
			get
			{
				                                  return m_name;
			}
		}

		public string Data
		{
			get
			{
				                                  // Rebuilt on every read from the current name, owner
				                                  // and parameters.
				                                  return ToCommandXml();
			}
		}

		public int ParamterCount
		{
			get
			{
				return m_parameters.Count; 
			}
		}
        

        public int ID
        {
            get
            {
                return m_id;
            }
        }

        public string OwnerType
        {
            get
            {
                return m_ownerType;
            }
            set
            {
                m_ownerType = value;
            }
        }
            
        public int OwnerId
        {
            get
            {
                return m_ownerId;
            }
            set
            {
                m_ownerId = value;
            }
        }

		/// <summary>
		/// Returns null rather than throwing when no parameter has that name; the HasParameter
		/// check guards the indexer.
		/// </summary>
		public DriverParameter GetParameter(string Name)
		{
			if (HasParameter(Name))
				return m_parameters[Name];
			else
				return null;
		}

		public bool HasParameter(string Name)
		{
			return m_parameters.Contains (Name);
		}

		/// <summary>
		/// Reads only when the node is a command element; missing name or description children
		/// leave the current values, and a non-numeric id makes int.Parse throw.
		/// </summary>
		public void FromXml(XmlNode Node)
		{
			// <command><name>AUDIO</name><description>Audio</description></command>
			if (Node.Name == "command")
			{
                // if there is an id tag with it then grab the id
                XmlNode idNode = Node.SelectSingleNode("id");
                if (idNode != null)
                {
                    // Not trimmed here; int.Parse with its default style accepts surrounding
                    // whitespace.
                    m_id = int.Parse(idNode.InnerText);
                }

				XmlNode nodeName = Node.SelectSingleNode("name");
				if (nodeName != null)
				{
					m_name = nodeName.InnerText.Trim();
				}
				XmlNode nodeDescription = Node.SelectSingleNode("description");
				if (nodeDescription != null )
				{
					m_raw = nodeDescription.InnerText.Trim();
				}
			}
		}
		

		/// <summary>
		/// Writes only name and description; ID, owner and parameters are not part of this element.
		/// </summary>
		public void ToXml(XmlWriter writer)
        {
			writer.WriteStartElement( "command" );
			writer.WriteElementString( "name", m_name );
			writer.WriteElementString( "description", m_raw );
			writer.WriteEndElement();
		}

		/// <summary>
		/// Builds the string by concatenation. Example: name POWER, owner type room, owner id 5 and
		/// one parameter give &lt;devicecommand owneridtype="room"
		/// owneriditem="5"&gt;&lt;command&gt;POWER&lt;/command&gt;&lt;params&gt;…&lt;/params&gt;&lt;/devicecommand&gt;,
		/// with the parameter text supplied by DriverParameter.ToCommandXml.
		/// </summary>
		public string ToCommandXml()
		{
			string sRetVal = "";

            if (m_name != "")
            {
                sRetVal = "<devicecommand><command>" + m_name + "</command>" + "<params>";
            }

            // When an owner type is present this replaces the plain opening built just above, so
            // the owner attributes take effect.
            if (!string.IsNullOrEmpty(m_ownerType))
            {
                sRetVal = "<devicecommand owneridtype=\"" + m_ownerType + "\" owneriditem=\"" + m_ownerId.ToString() + "\">" + "<command>" + m_name + "</command>" + "<params>";
            }
   
			// Parameters appear in the order the list enumerates its values.
			foreach (DriverParameter p in m_parameters.Values)
			{
				sRetVal = sRetVal + p.ToCommandXml();
			}
			
			// The params element is always closed, so a command with no parameters ends in
			// <params></params>.
			sRetVal = sRetVal + "</params></devicecommand>";
			
			return sRetVal;
		}
		
		/// <summary>
		/// Fills name and parameters from a devicecommand element; every child of params becomes a
		/// DriverParameter keyed by its own Name. Owner attributes and ID are not read.
		/// </summary>
		public void FromCommandXml(XmlNode Node)
		{
			if (Node.Name == "devicecommand")
			{
				foreach (XmlNode n in Node.ChildNodes)
				{
					if (n.Name == "command")
					{
						m_name = n.InnerText.Trim();
					}
					if (n.Name == "params")
					{
						foreach (XmlNode n2 in n.ChildNodes)
						{
                            DriverParameter p = new DriverParameter(n2);
                            m_parameters.Add(p.Name, p);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Updates type and value in place when a parameter of that name exists, so repeated calls
		/// keep one entry per name; otherwise a new static parameter is added.
		/// </summary>
		public void AddStaticParameter(string name, string type, string thevalue)
		{
			foreach (DriverParameter p in m_parameters.Values)
			{
				if (p.Name == name)
				{
					p.Type = type;
					p.Value = thevalue;
					return;
				}
			}
			DriverParameter p2 = new DriverParameter(name, type, thevalue);
            m_parameters.Add (p2.Name, p2);
		}

		/// <summary>
		/// Integers are tagged INTEGER, e.g. 42 becomes type INTEGER with value "42".
		/// </summary>
		public void AddStaticParameter(string name, int value)
		{
			AddStaticParameter(name, "INTEGER", value.ToString());    
		}

		/// <summary>
		/// Strings are tagged STRING and stored as given.
		/// </summary>
		public void AddStaticParameter(string name, string value)
		{
			AddStaticParameter(name, "STRING", value);    
		}
        
		public void AddStaticParameter(string name, double value)
		{
			AddStaticParameter(name, "INTEGER", value.ToString());    
		}

		/// <summary>
		/// Reuses an entry with the same name, replacing its variable id, device id and type while
		/// leaving any Value it already held; otherwise adds a new variable parameter.
		/// </summary>
		public void AddVarParameter(string name, string type, string deviceid, string varid)
		{
			foreach (DriverParameter p in m_parameters.Values)
			{
				if (p.Name == name)
				{
                    p.VarId = varid;
                    p.DevId = deviceid;
                    p.Type = type;
					return;
				}
			}
			DriverParameter p2 = new DriverParameter(name, type, deviceid, varid);
			m_parameters.Add(p2.Name, p2);
		}
 
		
		/// <summary>
		/// Copies id, owner and parameter entries; the entries are the same DriverParameter
		/// objects, so a change made in place through either command's Add methods shows in both.
		/// </summary>
		public DriverCommand Clone()
		{
			DriverCommand dc = new DriverCommand(this.Name, this.RawDescription);
			dc.m_id = this.m_id;
			dc.m_ownerType = this.m_ownerType;
			dc.m_ownerId = this.m_ownerId;
            foreach (DictionaryEntry param in m_parameters)
            {
                dc.m_parameters.Add(param.Key as string, param.Value as DriverParameter);
            }

			return dc;
		}
	}
	
	/// <summary>
	/// A named condition with optional ConditionLogic and parameters, plus display data (type,
	/// texts, range and a list of choices) read from a conditional XML element.
	/// </summary>
	public class DriverConditional
	{
		/// <summary>
		/// -1 marks an ID or sort order that was not given; FromXml sets them from id and
		/// sort_order.
		/// </summary>
		private int m_id = -1;
		private int m_sortOrder = -1;	
		private string m_name;
		private string m_conditionalStatement;
		private string m_type;
		private string m_raw;
		/// <summary>
		/// Filled only by FromXml; both items and list_items append to it.
		/// </summary>
		private List<string> m_conditionList = new List<string>();
		private string m_ownerType;
		private int m_ownerId = -1;
		private string m_currentValue;
		private string m_trueText;
		private string m_falseText;
		private int m_maximumValue;
		private int m_minimumValue;
		private ConditionLogic m_condition;
		private DriverParameterList m_parameters;

		public DriverConditional(string name) : this(name, name)
		{

		}

		public DriverConditional(string name, string description)
		{
			m_name = name;
			m_raw = description;
			m_parameters = new DriverParameterList();
		}
		
		public DriverConditional(string name, string description, string condition)
		{
			m_name = name;
			m_raw = description;
			m_parameters = new DriverParameterList();
			m_condition = new ConditionLogic(condition);
		}

		/// <summary>
		/// The only constructor that sets CurrentValue to an empty string; the others leave it
		/// null.
		/// </summary>
		public DriverConditional(string name, ConditionLogic condition)
		{
			m_name = name;
			m_condition = condition;
			m_raw = string.Empty;
			m_currentValue = string.Empty;
			m_parameters = new DriverParameterList();
		}

		public DriverConditional(int id, string name, string description) : this(name, description)
		{
			m_id = id;
		}

		/// <summary>
		/// Goes through FromXml, which is private, so XML can only be read at construction.
		/// </summary>
		public DriverConditional(XmlNode Node)
		{
			m_parameters = new DriverParameterList();
			FromXml(Node);
		}

		public string RawDescription
		{
			get
			{
				                                 return m_raw;
			}
			set
			{
				                            m_raw = value;
			}
		}

		public string Name
		{
			get
			{
				                                 return m_name;
			}
		}

		public string Type
		{
			get
			{
				return this.m_type;
			}
		}

		public string ConditionalStatement
		{
			get
			{
				return this.m_conditionalStatement;
			}
		}

		public ConditionLogic Condition
		{
			get
			{
				return this.m_condition;
			}
			set
			{
				this.m_condition = value; 
			}
		}

		public string CurrentValue
		{
			get
			{
				return this.m_currentValue;
			}
			set
			{
				this.m_currentValue = value;   
			}
		}

		public string Data
		{
			get
			{
				                    return ToCommandXml();
			}
		}

		public int ID
		{
			get
			{
				return m_id;
			}
		}
        
        public string OwnerType
        {
            get
            {
                return m_ownerType;
            }
            set
            {
                m_ownerType = value;
            }
        }
        
        public int OwnerId
        {
            get
            {
                return m_ownerId;
            }
            set
            {
                m_ownerId = value;
            }
        }
        
        public List<string> ConditionList
        {
            get
            {
                return this.m_conditionList;
            }
        }
        
        public string TrueText
        {
            get
            {
                return this.m_trueText;
            }
            set
            {
                this.m_trueText = value;
            }
        }
        
        public string FalseText
        {
            get
            {
                return this.m_falseText;
            }
            set
            {
                this.m_falseText = value;
            }
        }
        
        public int MaximumValue
        {
            get
            {
                return this.m_maximumValue;
            }
            set
            {
                this.m_maximumValue = value;
            }
        }
        
        public int MinimumValue
        {
            get
            {
                return this.m_minimumValue;
            }
            set
            {
                m_minimumValue = value;
            }
        }

		public int SortOrder
		{
			get
			{
				return this.m_sortOrder;
			}
		}

		public void ToXml(XmlWriter writer)
        {
			writer.WriteStartElement("conditional");
			writer.WriteElementString("name", m_name);
			writer.WriteElementString("description", m_raw);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Unlike DriverCommand, the params element is left out when there are no parameters.
		/// Example: name DOOR with a condition, no parameters and no owner gives
		/// &lt;deviceconditional&gt;&lt;name&gt;DOOR&lt;/name&gt;&lt;conditional&gt;…&lt;/conditional&gt;&lt;/deviceconditional&gt;.
		/// </summary>
		public string ToCommandXml()
		{
			string sRetVal;
			
			if (!string.IsNullOrEmpty(m_ownerType)) {
				sRetVal = "<deviceconditional owneridtype=\"" + m_ownerType + "\" owneriditem=\"" + m_ownerId.ToString() + "\">" + "<name>" + m_name + "</name>";
			} else {
				sRetVal = "<deviceconditional>" + "<name>" + m_name + "</name>";
			}			
			
			if (m_condition != null)
			{
				// The condition text comes from ConditionLogic.LogicString; without a condition
				// the element is omitted.
				sRetVal = sRetVal + "<conditional>" + this.m_condition.LogicString + "</conditional>";
			}
			if (m_parameters.Count > 0) 
			{
				sRetVal += "<params>";
				foreach (DriverParameter p in m_parameters.Values)
				{
					sRetVal = sRetVal + p.ToCommandXml();
				}
				sRetVal += "</params>";
			}
			sRetVal = sRetVal + "</deviceconditional>";
			
			return sRetVal;
		}
		
		/// <summary>
		/// Reuses an existing parameter with the same name; a new one is keyed by the name
		/// argument.
		/// </summary>
		public void AddStaticParameter(string name, string type, string thevalue)
		{
			foreach (DriverParameter p in m_parameters.Values)
			{
				if (p.Name == name)
				{
					p.Type = type;
					p.Value = thevalue;
					return;
				}
			}
			DriverParameter p2 = new DriverParameter(name, type, thevalue);
			m_parameters.Add (name, p2);
		}

		public void AddVarParameter(string name, string type, string deviceid, string varid)
		{
			DriverParameter p2 = new DriverParameter (name, type, deviceid, varid);
			m_parameters.Add (name, p2);
		}

		/// <summary>
		/// Acts only on a conditional element; each child is optional, and id, maximum, minimum and
		/// sort_order go through int.Parse, which throws on non-numeric text.
		/// </summary>
		private void FromXml(XmlNode Node)
		{
			if (Node.Name == "conditional")
			{
				XmlNode nodeDescription = Node.SelectSingleNode("description");
				if (nodeDescription != null )
				{
					m_raw = nodeDescription.InnerText.Trim();
				}
				XmlNode id = Node.SelectSingleNode ("id");
				if (id != null)
				{
					m_id = int.Parse(id.InnerText);
				}
				XmlNode name = Node.SelectSingleNode("name");
				if (name != null)
				{
					m_name = name.InnerText.Trim();
				}
				XmlNode type = Node.SelectSingleNode ("type");
				if (type != null)
				{
					// Upper-cased so the BOOL and SIMPLE comparisons below do not depend on the
					// case used in the XML.
					m_type = type.InnerText.Trim().ToUpper();
				}
				XmlNode condition_statement = Node.SelectSingleNode ("condition_statement");
				if (condition_statement != null) {
					if (m_type == "BOOL" || m_type == "SIMPLE") {
						m_conditionalStatement = condition_statement.InnerText.Trim ();
					} else {
						m_conditionalStatement = condition_statement.InnerText.Trim ();
					}
				}
				XmlNode trueText = Node.SelectSingleNode("true_text");
				if (trueText != null)
				{
					m_trueText = trueText.InnerText.Trim();
				}
				XmlNode falseText = Node.SelectSingleNode("false_text");
				if (falseText != null)
				{
					m_falseText = falseText.InnerText.Trim();
				}
				XmlNode max = Node.SelectSingleNode ("maximum");
				if (max != null)
				{
					m_maximumValue = int.Parse(max.InnerText);
				}
				XmlNode min = Node.SelectSingleNode ("minimum");
				if (min != null)
				{
					m_minimumValue = int.Parse (min.InnerText);
				}
				XmlNode sort = Node.SelectSingleNode("sort_order");
				if (sort != null)
				{
					m_sortOrder = int.Parse(sort.InnerText);
				}
				XmlNode itemsNode = Node.SelectSingleNode("items");
				if (itemsNode != null)
				{
					// Each item element's text is taken untrimmed, in document order.
					XmlNodeList itemNodes = itemsNode.SelectNodes("item");
					foreach (XmlNode item in itemNodes)
					{
						m_conditionList.Add(item.InnerText);
					}
				}
				XmlNode list_items = Node.SelectSingleNode ("list_items");
				if (list_items != null) {
					
					// Split on commas without trimming: "a, b" gives "a" and " b", and empty text
					// gives one empty entry.
					string[] items = list_items.InnerText.Split (new char[1]{','});
					foreach (string item in items) {
						m_conditionList.Add (item);
					}

				}
			}
		}
	}
	
	/// <summary>
	/// Non-generic comparer ordering DriverConnection objects by ascending ID, e.g. IDs 3 and 7
	/// give -1; equal IDs, or any argument that is not a DriverConnection, give 0.
	/// </summary>
	public class DriverConnectionIDComparer : IComparer
	{
		#region IComparer Members
		public int Compare(object x, object y)
		{
			if(x is DriverConnection && y is DriverConnection)
			{
				DriverConnection item1 = x as DriverConnection;
			    DriverConnection item2 = y as DriverConnection;
				
			    if(item1.ID != item2.ID)
			    {
			        if(item1.ID < item2.ID)
			        {
			            return -1;
			        }
			        else
			        {
                                return 1;
			        }
			    }
			}

				return 0;
			}

			#endregion
		}
	
	
	public partial class DriverConnection : IEquatable<DriverConnection>, IComparable<DriverConnection>
	{
		/// <summary>
		/// Equality and hashing use only ID, so two connections with the same ID but different
		/// names or classes count as equal and share a hash code.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null) 
				return false;
			
			DriverConnection objAsPart = obj as DriverConnection;
			if (objAsPart == null) 
				return false;

			return Equals (objAsPart);
		}

		/// <summary>
		/// Compares the two integers passed in; the instance's own state is not used.
		/// </summary>
		public int SortByIdAscending(int id1, int id2)
		{
			return id1.CompareTo(id2);
		}
			 
		public int CompareTo (DriverConnection compareDc)
		{
			// A null argument sorts before this connection.
			if (compareDc == null) {
				return 1;
			} else {
				return this.ID.CompareTo (compareDc.ID);
			}
		}
		
		public override int GetHashCode ()
		{
			return ID;
		}

		#region IEquatable<DriverConnection> Members
		public bool Equals (DriverConnection other)
			{
			if (other == null) 
				return false;
			return (this.ID.Equals (other.ID));
		}
		#endregion

        /// <summary>
        /// Audio classes are added before video classes; both lists must be non-null because
        /// ArrayList.AddRange rejects null.
        /// </summary>
        public DriverConnection(int id, string name, ConnectionType type, bool consumer, ArrayList audioClasses, ArrayList videoClasses)
            : this(id, name, type, consumer)
			{
            m_classes.AddRange(audioClasses);
            m_classes.AddRange(videoClasses);
			}
        
        public DriverConnection(int id, string name, ConnectionType type, bool consumer, ArrayList classes)
            : this(id, name, type, consumer)
			{
            m_classes.AddRange(classes);
			}

		private int m_id = -1;
		private string m_name = "";
		bool m_consumer;
		bool m_linelevel = true;
		/// <summary>
		/// -1 means no proxy binding; ToXml then omits the proxybindingid attribute.
		/// </summary>
		private int m_proxyBindingID = -1;
		private string m_autoBindID = string.Empty;
		/// <summary>
		/// Maps a class name to the autobind flag read from XML for that class.
		/// </summary>
		private Hashtable m_autoBindTable = new Hashtable();
		/// <summary>
		/// -1 means no position; ToXml then omits the toadorder attribute.
		/// </summary>
		private int m_toadPosition = -1;
		ConnectionPortList m_ports;
		ConnectionType m_type;
		ArrayList m_classes;
		string m_description;
		bool m_hidden;

        public DriverConnection(int id, string name, ConnectionType type, bool consumer)
		{
			m_id = id;
			m_name = name;
			m_type = type;
			m_consumer = consumer;
			m_description = "";
			m_classes = new ArrayList();
			m_ports = new ConnectionPortList();
		}

        public DriverConnection(int id, string desc, ConnectionType type, bool consumer, string name)
            : this(id, name, type, consumer)
		{
		}

        public DriverConnection(int id, string desc, int type, bool consumer, string name)
            : this(id, name, (ConnectionType)type, consumer)
		{
		}

		/// <summary>
		/// The desc argument becomes the connection's Name.
		/// </summary>
		public DriverConnection(int id, string desc, int type, bool consumer, ArrayList classes) : this(id, desc, (ConnectionType)type, consumer)
		{
			m_classes.AddRange(classes);
		}

		/// <summary>
		/// Lists are created before FromXml so they exist even if the node is not a connection
		/// element; m_description stays null on this path.
		/// </summary>
		public DriverConnection(XmlNode Node)
		{
			m_classes = new ArrayList();
			m_ports = new ConnectionPortList();
			FromXml(Node);
		}
		
		public override string ToString()
		{
			return Name;
		}

		public int ProxyBindingID
		{
            get
            {
                return m_proxyBindingID;
            }
            set
            {
                m_proxyBindingID = value;
            }
		}

		public bool Hidden
		{
			get
			{
				return m_hidden;
			}
		}

		public bool IsAV()
		{
			return (Type == ConnectionType.Audio ||
					Type == ConnectionType.Video ||
					Type == ConnectionType.Audio_Video);
		}
		
		public bool IsAudio()
		{
			return (Type == ConnectionType.Audio || Type == ConnectionType.Audio_Video);
		}

		public bool IsVideo()
		{
			return (Type == ConnectionType.Video ||
					Type == ConnectionType.Audio_Video);
		}

		public bool IsAudioVideo ()
		{
			return (Type == ConnectionType.Audio_Video);
		}

		public bool IsNetwork()
		{
			return (Type == ConnectionType.Network);
		}

		public bool IsControl()
		{
			return (Type == ConnectionType.Control);
		}

		public bool IsRoom()
		{
			return (Type == ConnectionType.Room);
		}

		public bool IsRf()
		{
			// True when any class name starts with rf_ in any letter case, e.g. RF_IR matches.
			foreach (string name in m_classes)
			{
				if (name.ToLower().StartsWith("rf_"))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Exact, case-sensitive match on the class name.
		/// </summary>
		public bool HasClass(string ClassName)
		{
			return m_classes.Contains(ClassName);
		}
		
		/// <summary>
		/// Duplicates are allowed; RemoveClass then removes only the first occurrence, as
		/// ArrayList.Remove does.
		/// </summary>
		public void AddClass(string ClassName)
		{
			m_classes.Add(ClassName);
		}
		
		public void RemoveClass(string ClassName)
		{
			if (HasClass(ClassName))
			{
				m_classes.Remove(ClassName);
			}
		}
		
		public void AddPort(ConnectionPort NewPort)
		{
			// Keyed by the port's Port value.
			m_ports.Add(NewPort.Port, NewPort);
		}

		/// <summary>
		/// Attributes are written first because XmlWriter only accepts attributes before any child
		/// element is started.
		/// </summary>
		public void ToXml(XmlWriter writer)
		{
			writer.WriteStartElement("connection");
			if (m_proxyBindingID != -1)
				writer.WriteAttributeString( "proxybindingid", m_proxyBindingID.ToString() );
			if (m_toadPosition != -1)
				writer.WriteAttributeString("toadorder", m_toadPosition.ToString());
			writer.WriteElementString("id", ID.ToString());
			// Written as the integer value of the enum, which FromXml casts back.
			writer.WriteElementString("type", ((int)Type).ToString());
			writer.WriteElementString("connectionname", Name);
			writer.WriteElementString("consumer", Consumer.ToString());
			writer.WriteElementString("linelevel", LineLevel.ToString());
			if (!string.IsNullOrEmpty(m_autoBindID))
			{
				writer.WriteElementString("idautobind", m_autoBindID);
			}
			// hidden and autobind are written only when true; on reading, a missing element leaves
			// hidden false and no autobind entry.
			if (m_hidden == true)
			{
				writer.WriteElementString("hidden", m_hidden.ToString());
			}
			if (m_classes.Count > 0)
			{
				writer.WriteStartElement("classes");
				foreach (string className in m_classes)
				{
					writer.WriteStartElement("class");
					writer.WriteElementString("classname", className);
					// An entry exists only for classes that were read with an autobind element.
					if (m_autoBindTable.ContainsKey(className))
					{
						bool tf = (bool)m_autoBindTable[className];
						if (tf)
						{
							writer.WriteElementString("autobind", tf.ToString());
						}
					}
					// The whole port list is written under every TCP or UDP class element, so a
					// connection holding both classes writes it twice.
					if (className == "TCP" || className == "UDP")
					{
						if (Ports.Count > 0)
						{
							writer.WriteStartElement("ports");
							foreach (ConnectionPort port in m_ports.Values)
							{
								port.ToXml( writer );
							}
							writer.WriteEndElement();
						}
					}
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

        public ConnectionPortList Ports
        {
            get
            {
                return m_ports;
            }
		}

        /// <summary>
        /// Returns the same list as Ports.
        /// </summary>
        public ConnectionPortList Address
        {
            get
            {
                return m_ports;
            }
        }

		public bool LineLevel
		{
			get
			{
				return m_linelevel;
			}
			set
			{
				m_linelevel = value;
			}
		}

		public int ID
		{
			get
			{
				return m_id;
			}
		}

		public string Name 
		{
			get
			{
				return m_name;
			}
			set
			{
				m_name = value;
			}
		}

		public ConnectionType Type
		{
			get
			{
				return m_type;
			}
		}

		public bool Consumer
		{
			set
			{
				m_consumer = value;
			}
			get
			{
				return m_consumer;
			}
		}

		public string Description
		{
			set{ m_description = value; }
			get{ return m_description; }
		}

        public System.Collections.ArrayList Classes
		{
            get
            {
                return m_classes;
            }
		}

		public int ToadPosition
		{
			get
			{
				return m_toadPosition;
			}
			set
			{
				m_toadPosition = value;
			}
		}

		/// <summary>
		/// Stays null until FromXml meets a class element with an ExcludeID attribute.
		/// </summary>
		public List<string> ExclusionIds { get; set; }

		/// <summary>
		/// Reads only a connection element; numeric and boolean children go through int.Parse and
		/// bool.Parse, which throw on malformed text. Classes and ports are appended, so reading
		/// into an object that already holds some adds to them.
		/// </summary>
		public void FromXml(XmlNode Node)
		{
			// <connection>
			if ( Node.Name == "connection" )
			{
				// check on the proxybindingid attribute
				XmlAttribute proxyBindingIdNode = Node.Attributes[ "proxybindingid" ];
				if (proxyBindingIdNode != null)
				{
					m_proxyBindingID = int.Parse( proxyBindingIdNode.InnerText );
				}
				// Get the toad order if there is one
				XmlAttribute toadOrderNode = Node.Attributes["toadorder"];
				if (toadOrderNode != null)
				{
					m_toadPosition = int.Parse(toadOrderNode.InnerText);
				}

				// <id>
				XmlNode tempNode = Node.SelectSingleNode( "id" );
				if ( tempNode != null )
				{
					m_id = int.Parse( tempNode.InnerText );
				}
				// <type>
				tempNode = Node.SelectSingleNode( "type" );
                if ( tempNode != null )
				{
                    m_type = (ConnectionType)int.Parse( tempNode.InnerText );
				}
				// <connectionname>
				tempNode = Node.SelectSingleNode( "connectionname" );
				if ( tempNode != null )
				{
					m_name = tempNode.InnerText.Trim();
				}
				// <consumer>
				tempNode = Node.SelectSingleNode( "consumer" );
				if ( tempNode != null )
				{
					m_consumer = bool.Parse( tempNode.InnerText );
				}
				// <linelevel>
				tempNode = Node.SelectSingleNode( "linelevel" );
				if ( tempNode != null )
				{
					m_linelevel = bool.Parse( tempNode.InnerText );
				}
				//<idautobind>
				tempNode = Node.SelectSingleNode( "idautobind" );
				if (tempNode != null )
				{
					m_autoBindID = tempNode.InnerText;
				}
				//<hidden>
				tempNode = Node.SelectSingleNode("hidden");
				if (tempNode != null)
				{
					m_hidden = bool.Parse(tempNode.InnerText);
				}
                // <classes>
                tempNode = Node.SelectSingleNode("classes");
				if ( tempNode != null )
				{
					foreach (XmlNode classNode in tempNode.ChildNodes)
					{
						if (classNode.Name == "class")
						{
							XmlNode nameNode = classNode.SelectSingleNode("classname");
							// A class element must have a classname child.
							string name = nameNode.InnerText.Trim();
							
							AddClass(name);

							XmlNode autoBindNode = classNode.SelectSingleNode("autobind");
							if (autoBindNode != null)
							{
								bool autobind = bool.Parse(autoBindNode.InnerText);
								m_autoBindTable[name] = autobind;
							}

							// Ports are read only under TCP or UDP classes, and such a class is
							// expected to carry a ports child.
							if (nameNode.InnerText.Trim() == "TCP" || nameNode.InnerText.Trim() == "UDP")
							{
								XmlNode portListNode = classNode.SelectSingleNode("ports");
								foreach (XmlNode portNode in portListNode.ChildNodes)
								{
									if (portNode.Name == "port")
									{
										ConnectionPort port = new ConnectionPort(portNode);
										AddPort(port);
									}
								}
							}

							// Each class may carry an ExcludeID attribute; the list is created on
							// first use and then appended to.
							var excludeNode = classNode.Attributes?["ExcludeID"];
							if (excludeNode != null)
							{
								if (ExclusionIds == null)
								{
									ExclusionIds = new List<string> {excludeNode.InnerText};
								}
								else
								{
									ExclusionIds.Add(excludeNode.InnerText);
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Class that defines an Event
	/// </summary>
	public partial class DriverEvent
	{
		/// <summary>
		/// Stays Invalid if FromXml finds no name element.
		/// </summary>
		private string m_name = "Invalid";
		private int m_id;
		private string m_raw;
		/// <summary>
		/// -1 until set; ToXml does not write it.
		/// </summary>
		private int m_sortOrder;

		/// <summary>
		/// Class constructor
		/// </summary>
		public DriverEvent(int id, string name) : this(id, name, name)
		{

		}

		public DriverEvent( int id, string name, string description )
		{
			m_id = id;
			m_name = name;
			m_raw = description;
			m_sortOrder = -1;
        }

		/// <summary>
		/// Name keeps its default Invalid and ID stays 0 when the node is not an event element.
		/// </summary>
		public DriverEvent( XmlNode Node )
		{
			m_sortOrder = -1;
            FromXml( Node );
        }

		public string RawDescription
		{
			get
			{
                                          return m_raw;
			}
			set
			{
                                      m_raw = value;
			}
		}

		public string Name
		{
			get
			{
                                           return m_name;
			}
		}

		public int ID
		{
			get{ return m_id; }
		}

		public int SortOrder
		{
			get{ return m_sortOrder; }
			set{ m_sortOrder = value; }
		}

		/// <summary>
		/// Writes name, id and description; FromXml reads these back along with an optional
		/// sort_order.
		/// </summary>
		public  void ToXml(XmlWriter writer)
        {
			writer.WriteStartElement("event");
			writer.WriteElementString("name", m_name);
			writer.WriteElementString("id", m_id.ToString());
			writer.WriteElementString("description", m_raw);
			writer.WriteEndElement();
		}

        public override string ToString()
        {
            return Name;
        }
		/// <summary>
		/// Acts only on an event element; id and sort_order go through int.Parse, which throws on
		/// non-numeric text.
		/// </summary>
		private void FromXml(XmlNode node)
		{
			if (node.Name == "event")
			{
				XmlNode nodeName = node.SelectSingleNode("name");				
				if (nodeName != null) 
				{
					m_name = nodeName.InnerText.Trim();
				}

				XmlNode id = node.SelectSingleNode ("id");
				if (id != null) 
				{
					m_id = int.Parse (id.InnerText);
				}
				XmlNode nodeDescription = node.SelectSingleNode("description");
				if (nodeDescription != null)
				{
					m_raw = nodeDescription.InnerText.Trim();
				}
				XmlNode sort = node.SelectSingleNode("sort_order");
				if (sort != null)
				{
					m_sortOrder = int.Parse(sort.InnerText);
				}
			}
		}
	}
}
