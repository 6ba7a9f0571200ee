/*
 * Holds a parameter whose value is picked through a named Lua function, built from its XML node.
 * The constructor starts with an empty value. When a search child exists, it collects the
 * search/filters/filter elements into SearchFilters and sets HasSearch. ParamDisplay and
 * ParamValue are plain storage overriding ParameterBase.
 */
using System.Collections.Generic;
using System.Xml;

namespace lua_gen
{
    public class ParameterCustomSelect : ParameterBase
    {
        public ParameterCustomSelect(XmlNode ParamNode, int ParamIndex, string luaFunctionName)
            : base(ParamNode, ParamIndex)
        {
            ParamValue = "";
            LuaFunctionName = luaFunctionName;
            SearchFilters = new Dictionary<string, string>();
            XmlNode searchNode = ParamNode.SelectSingleNode("search");
            if (searchNode != null)
            {
                foreach (XmlNode node in ParamNode.SelectNodes("search/filters/filter"))
                {
                    XmlAttribute attr = node.Attributes["name"];
                    string text = node.InnerText;
                    // The key is the name attribute, or the inner text when the attribute is
                    // missing or empty. Example: <filter name="t">Title</filter> gives key "t" and
                    // value "Title", while <filter>Title</filter> gives key "Title".
                    string key = attr != null && !string.IsNullOrEmpty(attr.Value) ? attr.Value : text;

                    // Dictionary.Add throws ArgumentException when two filters produce the same
                    // key.
                    SearchFilters.Add(key, text);
                }
                // Set even when search has no filters; SearchFilters is then empty.
                HasSearch = true;
            }
            else
            {
                HasSearch = false;
            }
            
        }

        public bool HasSearch
        {
            get;
            private set;
        }

        public Dictionary<string, string> SearchFilters
        {
            get;
            private set;
        }

        public string LuaFunctionName
        {
            get;
            private set;
        }

        string m_paramDisplay = "";
        public override string ParamDisplay
        {
            get
            {
                return m_paramDisplay;
            }
            set
            {
                m_paramDisplay = value;
            }
        }

        public override string ParamValue
        {
            get;
            set;
        }
    }
}
