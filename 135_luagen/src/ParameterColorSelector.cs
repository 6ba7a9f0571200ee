/*
 * Holds a color selector parameter's value as a plain string. ParamValue passes reads and writes
 * straight through to CurrentValue, and the text starts empty and is never checked or parsed.
 */
using System.Xml;

namespace lua_gen
{
    public class ParameterColorSelector : ParameterBase
    {
        private string m_CurValue = "";

        public ParameterColorSelector( XmlNode ParamNode, int ParamIndex )
            : base( ParamNode, ParamIndex )
        {
        }

        public string CurValue
        {
            get { return m_CurValue; }
            set { m_CurValue = value; }
        }

        public override string ParamValue
        {
            get { return CurValue; }
            set { CurValue = value; }
        }
    }
}
