/*
 * Builds an action record with a name, command, sort order and parameter list, either from an XML
 * action node or straight from strings. The XML constructor reads the required "name" and
 * "command" children, an optional "sort_order" and an optional "params" block. Each "param" child
 * of that block becomes a ParameterBase through ParameterBase.CreateNewParameter, and null results
 * are dropped. Sort order stays -1 unless one is given.
 */
using System.Collections.Generic;
using System.Xml;

namespace lua_gen
{
    public class ActionLua
    {
        private string m_ActionName;
        private string m_ActionCommand;
        /// <summary>
        /// -1 means no sort order was supplied; the XML constructor keeps it when "sort_order" is
        /// absent.
        /// </summary>
        private int m_ActionSortOrder = -1;

        private List<ParameterBase> m_ActionParameters = new List<ParameterBase>();

        public ActionLua(XmlNode ActionNode)
        {
            // SelectSingleNode returns null for a missing child, so an action node without "name"
            // or "command" throws here.
            m_ActionName = ActionNode.SelectSingleNode("name").InnerText;
            m_ActionCommand = ActionNode.SelectSingleNode("command").InnerText;

            XmlNode sortOrderNode = ActionNode.SelectSingleNode("sort_order");
            if (sortOrderNode != null)
                m_ActionSortOrder = int.Parse(sortOrderNode.InnerText);

            XmlNode paramsNode = ActionNode.SelectSingleNode("params");

            if (paramsNode != null)
                AddParameters(paramsNode);
        }

        public ActionLua(string InActionName, string InActionCommand)
        {
            m_ActionName = InActionName;
            m_ActionCommand = InActionCommand;
            m_ActionSortOrder = -1; // default of -1 for use of server side code
        }

        public ActionLua(string InActionName, string InActionCommand, int sortOrder)
        {
            m_ActionName = InActionName;
            m_ActionCommand = InActionCommand;
            m_ActionSortOrder = sortOrder;
        }

        public string ActionName
        {
            get { return m_ActionName; }
        }
        public string ActionCommand
        {
            get { return m_ActionCommand; }
        }
        public int ActionSortOrder
        {
            get { return m_ActionSortOrder; }
        }
        public List<ParameterBase> ActionParameters
        {
            // Returns the field itself, so callers that add or remove entries change this action's
            // parameters.
            get { return m_ActionParameters; }
        }

        private void AddParameters(XmlNode ParamsNode)
        {
            XmlNodeList paramNodeList = ParamsNode.SelectNodes("param");

            // Indexes start at 1 and advance for every param node, including rejected ones; with
            // three params where the second yields null, the kept parameters carry indexes 1 and
            // 3.
            int nParamActionIndex = 1;

            foreach (XmlNode paramNode in paramNodeList)
            {
                ParameterBase newParameter = ParameterBase.CreateNewParameter(paramNode, nParamActionIndex);
                nParamActionIndex++;

                if (newParameter != null)
                {
                    m_ActionParameters.Add(newParameter);
                }
            }
        }
    }
}
