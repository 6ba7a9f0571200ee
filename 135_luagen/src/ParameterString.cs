/*
 * Holds a free-text parameter whose value passes through ParamValue unchanged, plus a password
 * flag read from the optional password child of its XML node.
 */
using System.Xml;

namespace lua_gen
{
    public class ParameterString : ParameterBase
    {
        #region class implementation
        private string m_CurValue = "";
        private bool m_passwordString = false;

        public string CurValue
        {
            get { return this.m_CurValue; }
            set { m_CurValue = value; }
        }

        public bool IsPasswordString
        {
            get { return m_passwordString; }
        }
        #endregion

        public ParameterString(XmlNode ParamNode, int ParamIndex)
            : base(ParamNode, ParamIndex)
        {
            // Without a password child the flag stays false; bool.Parse accepts only true or
            // false, ignoring case and surrounding whitespace, and throws FormatException
            // otherwise.
            if (ParamNode.SelectSingleNode("password") != null)
                m_passwordString = bool.Parse(ParamNode.SelectSingleNode("password").InnerText);
        }

        #region base method implementation
        public override string ParamValue
        {
            get
            {
                return this.CurValue;
            }
            set
            {
                CurValue = value;
            }
        }
        #endregion
    }
}
