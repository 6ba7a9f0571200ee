using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Quasario
{
    public class EnumDisplayItem<T>
    {
        /// <summary>
        /// Built once per T from the enum's literal fields; a member without a Description maps to
        /// null.
        /// </summary>
        private static readonly IDictionary<T, string> Descriptions = typeof(T)
            .GetFields()
            .Where(field => field.IsLiteral)
            .Select(field => new
            {
                Value = (T)field.GetValue(null),
                Description = field
                    .GetCustomAttributes(typeof(DescriptionAttribute), false)
                    .OfType<DescriptionAttribute>()
                    .Select(attr => attr.Description)
                    .FirstOrDefault()
            })
            .ToDictionary(tuple => tuple.Value, tuple =>tuple.Description);

        public EnumDisplayItem(T val)
        {
            Value = val;
            // Members with no Description fall back to ToString; a null Description still wins
            // over the fallback.
            Display = Descriptions.ContainsKey(val) ? Descriptions[val] : val.ToString();
        }

        public T Value { get; }

        public string Display { get; }
    }
}
