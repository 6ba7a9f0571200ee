// A command or action parameter that names devices (DEVICE_SELECTOR, a comma-separated list of ids)
// or a variable (VARIABLE_SELECTOR and VARIABLE_SELECTOR_VALUE, "DeviceID,VariableID").
using System.Collections.Generic;
using System.Xml;

namespace lua_gen
{
    public class ParameterDeviceSelector : ParameterBase
    {
        private readonly List<string> m_c4iList = new List<string>();

        public ParameterDeviceSelector(XmlNode ParamNode, int ParamIndex, string selectorType)
            : base(ParamNode, ParamIndex)
        {
            SelectorType = selectorType;
            VariableType = "";
            ParamValue = "";
            if (selectorType == "DEVICE_SELECTOR")
            {
                foreach (XmlNode item in ParamNode.SelectNodes("items/item"))
                    m_c4iList.Add(item.InnerText);
                XmlNode multiselect = ParamNode.SelectSingleNode("multiselect");
                if (multiselect != null)
                    IsMultiSelect = bool.Parse(multiselect.InnerText);
            }
            else
            {
                XmlNode variableType = ParamNode.SelectSingleNode("variabletype");
                if (variableType != null)
                    VariableType = variableType.InnerText;
            }
        }

        public string SelectorType { get; private set; }

        public string VariableType { get; private set; }

        public bool IsMultiSelect { get; private set; }

        public List<string> C4IList
        {
            get { return m_c4iList; }
        }

        public override string ParamValue { get; set; }

        /// <summary>
        /// Shown through CodeItemCommon.formatVarValue: device ids as "DEV:ids", a variable as
        /// "VAR:DeviceID,VariableID".
        /// </summary>
        public override string ParamDisplay
        {
            get
            {
                if (string.IsNullOrEmpty(ParamValue))
                    return "";
                return (SelectorType == "DEVICE_SELECTOR" ? "DEV:" : "VAR:") + ParamValue;
            }
            set { }
        }

        public override bool ParamDisplayDynamic
        {
            get { return !string.IsNullOrEmpty(ParamValue); }
        }
    }
}
