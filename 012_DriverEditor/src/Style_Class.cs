/*
 * Holds one display style, with an id, name, font, two colours and an end-of-line fill flag, read
 * from a Style XML element and written back as one by XmlExport. The constructor and XmlExport use
 * the same attribute names, so an exported element parses back into the same values, except that
 * the font style is always Regular.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Xml;
using System.Security;
using System.ComponentModel.Design;


namespace DriverEditor
{
    class Style_Class
    {
        #region Public Properties
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        public Font FontName
        {
            get { return _font; }
            set { _font = value; }
        }
        public Color Foreground
        {
            get { return _foreground; }
            set { _foreground = value; }
        }
        public Color Background
        {
            get { return _background; }
            set { _background = value; }
        }
        public bool EOLFilled
        {
            get { return _eolfilled; }
            set { _eolfilled = value; }
        }
        #endregion

        #region Private Properties
        /// <summary>
        /// These defaults stay only when the constructor gets a null node.
        /// </summary>
        private int _id = -1;
        private string _name = string.Empty;
        private Font _font = null;
        private Color _foreground = new Color();
        private Color _background = new Color();
        private bool _eolfilled = false;
        #endregion

        #region Public Methods
        /// <summary>
        /// A null node leaves the font null, so XmlExport needs FontName set first. A missing
        /// attribute makes its indexer return null and throws NullReferenceException; a malformed
        /// number, colour or boolean throws from its parse.
        /// </summary>
        public Style_Class(XmlNode node)
        {
            if (node == null)
            {
                return;
            }
            _name = node.Attributes["Name"].Value;
            _id = int.Parse(node.Attributes["Id"].Value.ToString());
            // Size is parsed as a float in the current culture, matching how XmlExport writes it.
            _font = new Font(node.Attributes["FontName"].Value, float.Parse(node.Attributes["Size"].Value.ToString()), FontStyle.Regular);
            // ColorConverter reads both colour names such as "Red" and component lists, the forms
            // ConvertToString writes on export.
            _foreground = (Color)new ColorConverter().ConvertFromString(node.Attributes["ForeColor"].Value.ToString());
            _background = (Color)new ColorConverter().ConvertFromString(node.Attributes["BackColor"].Value.ToString());
            // bool.Parse ignores case, so the "True" or "False" written by ToString reads back.
            _eolfilled = bool.Parse(node.Attributes["EolFilled"].Value.ToString());
        }

        /// <summary>
        /// Text values are XML-escaped before they are written.
        /// </summary>
        public string XmlExport()
        {
            return string.Format("<Style Name=\"{0}\" Id=\"{1}\" FontName=\"{2}\" Size=\"{3}\" ForeColor=\"{4}\" BackColor=\"{5}\" EolFilled=\"{6}\" />",
                SecurityElement.Escape(_name), _id, SecurityElement.Escape(_font.Name), _font.Size, new ColorConverter().ConvertToString(_foreground), new ColorConverter().ConvertToString(_background), _eolfilled.ToString());

        }
        #endregion
    }
}
