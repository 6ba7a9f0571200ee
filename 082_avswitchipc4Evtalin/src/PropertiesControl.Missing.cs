// Missing code, written from its callers: the audio matrix switch's properties page class, which
// luagen's PropertiesControl makes with the Lua driver, and its reading of the driver's decimal
// texts. The page's own layout is not in the repository; only what callers use is here.
using System.Globalization;
using System.Windows.Forms;

namespace avswitch_ip_c4Evtalin
{
    public class PropertiesControl : UserControl
    {
        private readonly lua_gen.Driver m_driver;

        public PropertiesControl(lua_gen.Driver driver)
        {
            m_driver = driver;
            Name = "PropertiesControl";
            BackColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// The driver's decimal text, read with either '.' or ',' as the separator ("-2,5" and
        /// "-2.5" give -2.5); missing or unreadable text gives 0.
        /// </summary>
        internal static decimal FixUpDecimal(string text)
        {
            decimal value;
            if (text != null && decimal.TryParse(text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return value;
            return 0m;
        }
    }
}
