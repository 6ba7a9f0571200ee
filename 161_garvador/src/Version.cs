using System;
using Quasario.Client;

namespace garvador
{
    public class Version
    {
        public Version(VersionType type, string number)
        {
            m_type = type;
            m_number = number;
        }

        public string Number
        {
            get { return m_number; }
        }

        public VersionType Type
        {
            get { return m_type; }
        }

        public override string ToString()
        {
            // The suffix lets a USB build and another build with the same number read differently
            // in the list.
            return Type == VersionType.Usb ? string.Format("{0} - USB", m_number) : m_number;
        }

        /// <summary>
        /// Parse the version number for a category.  Given a version number such as
        /// 1.2.3-test-123, test will be returned.  If there is no suffix, an empty string
        /// will be returned
        /// </summary>
        /// <param name="number">The version number</param>
        /// <returns>The version category</returns>
        public static string ParseCategory(string number)
        {
            // Takes the text after the first '-' and cuts it at the next '-' or '+'. Examples:
            // "1.2.3-test-123" gives "test", "1.2.3-beta+7" gives "beta", "1.2.3" gives "". A null
            // number throws.
            int pos = number.IndexOf('-');
            if (pos >= 0)
            {
                string category = number.Substring(pos + 1);
                int pos2 = category.IndexOf('-');
                if (pos2 >= 0)
                {
                    category = category.Substring(0, pos2);
                }

                pos2 = category.IndexOf("+");
                if (pos2 >= 0)
                {
                    return category.Substring(0, pos2);
                }

                return category;
            }
            return "";
        }


        private string m_number;
        private VersionType m_type;
    }
}
