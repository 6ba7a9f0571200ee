using System;
using System.Linq;
using System.Xml;
using Quasario.Common.Driver;

namespace lua_gen
{
	/// <summary>
	/// Parameter base class
	/// </summary>
	public abstract class ParameterBase
	{
		#region Static Methods
		/// <summary>
		/// Builds the subclass named by the "type" child. Returns null when that child is missing
		/// or its text matches no case below, so callers must allow for null.
		/// </summary>
		public static ParameterBase CreateNewParameter(XmlNode ParamNode, int ParamIndex)
		{
			ParameterBase MyParam = null;
			var paramNode = ParamNode.SelectSingleNode("type");
            if (paramNode ==  null) return MyParam;
				switch (paramNode.InnerText)
			{
				case "RANGED_INTEGER":
					MyParam = new ParameterRangedInteger(ParamNode, ParamIndex);
					break;

				case "RANGED_FLOAT":
					MyParam = new ParameterRangedFloat(ParamNode, ParamIndex);
					break;

				case "LIST":
				case "DYNAMIC_LIST":
					// The type text is passed on so one class can cover both list kinds.
					MyParam = new ParameterList(ParamNode, ParamIndex, paramNode.InnerText);
					break;

				case "STRING":
					MyParam = new ParameterString(ParamNode, ParamIndex);
					break;
                case "COLOR_SELECTOR":
                    MyParam = new ParameterColorSelector(ParamNode, ParamIndex);
                    break;
                case "DEVICE_SELECTOR":
                case "VARIABLE_SELECTOR":
                case "VARIABLE_SELECTOR_VALUE":
                    // The three selector kinds share one class and are told apart by the type text
                    // passed in.
                    MyParam = new ParameterDeviceSelector(ParamNode, ParamIndex, paramNode.InnerText);
                    break;
                default:
					{
                        if (paramNode.InnerText.StartsWith("CUSTOM_SELECT:"))
                        {
                            // 14 is the length of "CUSTOM_SELECT:", so "CUSTOM_SELECT:Foo" passes
                            // "Foo".
                            MyParam = new ParameterCustomSelect(ParamNode,
                                ParamIndex,
                                paramNode.InnerText.Substring(14));
                        }

						break;
					}
			}

			return MyParam;
		}

		#endregion

		#region Local Variables

		private string m_Name      = "";	// My parameter name
		private string m_MyParamDesignation = "";// My parameter designation
        private int m_DeviceID;
        private int m_VariableID;
		#endregion

		#region Constructor

		//
		//	Name		- ParameterBase
		//	Parameters	- ParameterBaseNode	: Root node for this parameter
		//				- MyParamIndex		: The 1-based index of this parameter
		//	Returns		- NONE
		//	Description	- Class constructor
		//
		public ParameterBase(XmlNode ParameterBaseNode, int MyParamIndex)
		{
			// Throws if the node has no "name" child.
			m_Name      = ParameterBaseNode.SelectSingleNode("name").InnerText;
			// With the 1-based index, the third parameter becomes "PARAM3".
			m_MyParamDesignation = "PARAM" + MyParamIndex;
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Get the parameter value as read in from the XML file
		/// </summary>
		/// <returns>XML parameter value</returns>
		public abstract string ParamValue { 
            get;
            set;
        }

		/// <summary>
		/// Get the generated driver variable name for this parameter
		/// </summary>
		public string ParamDesignation
		{
			get{ return m_MyParamDesignation; }
		}

		/// <summary>
		/// Get the name for the parameter
		/// </summary>
		public string Name
		{
			get {return m_Name;}
		}

		/// <summary>
		/// Get or Set the device id
		/// </summary>
		public int DevID
		{
			get
			{
				return m_DeviceID;
			}
		    set
		    {
		        m_DeviceID = value;
		    }
		}
		public int VarID
		{
			get { return m_VariableID; }
            set { m_VariableID = value; }
		}
        public virtual bool ParamDisplayDynamic
        {
            get { return false; }
        }
        /// <summary>
        /// Shows the raw value unless overridden. The base setter discards what it is given.
        /// </summary>
        public virtual string ParamDisplay
        {
            get { return ParamValue; }
            set { }
        }
		#endregion
	}
}
