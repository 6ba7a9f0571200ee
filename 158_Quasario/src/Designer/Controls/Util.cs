// The naming helper the views use for their telemetry event names:
// "navigation_" + Util.ToUnderscoreCase(view) + "_to_" + Util.ToUnderscoreCase(tab).
using System.Text;

namespace Quasario.Designer.Controls
{
    public static class Util
    {
        /// <summary>
        /// The text in lower case with words joined by underscores: "System Design" and
        /// "SystemDesign" both give "system_design", "List View" gives "list_view". Null gives "".
        /// </summary>
        public static string ToUnderscoreCase(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            StringBuilder result = new StringBuilder(text.Length + 8);
            bool pendingSeparator = false;
            char previous = '\0';
            foreach (char c in text)
            {
                if (!char.IsLetterOrDigit(c))
                {
                    pendingSeparator = result.Length > 0;
                }
                else
                {
                    // A capital after a lower-case letter or digit starts a new word.
                    if (char.IsUpper(c) && (char.IsLower(previous) || char.IsDigit(previous)))
                        pendingSeparator = true;
                    if (pendingSeparator && result.Length > 0)
                        result.Append('_');
                    pendingSeparator = false;
                    result.Append(char.ToLowerInvariant(c));
                }
                previous = c;
            }
            return result.ToString();
        }
    }
}
