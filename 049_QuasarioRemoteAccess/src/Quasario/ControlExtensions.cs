using System;
using System.Linq;
using System.Windows.Forms;

namespace Quasario
{
    public static class ControlExtensions
    {
        public static void BindToEnum<T>(this ComboBox comboBox) where T : Enum
        {
            // Binding twice would replace the items under existing bindings, so an already bound
            // box is refused.
            if (comboBox.DataSource != null)
            {
                throw new InvalidOperationException($"{comboBox.Name} DataSource already bound");
            }
            var itemType = typeof(EnumDisplayItem<>).MakeGenericType(typeof(T));
            var items = Enum
                .GetValues(typeof(T))
                .Cast<T>()
                .Select(val => (EnumDisplayItem<T>)Activator.CreateInstance(itemType, val))
                .ToArray();
            comboBox.DisplayMember = nameof(EnumDisplayItem<T>.Display);
            comboBox.ValueMember = nameof(EnumDisplayItem<T>.Value);
            // DataSource is set last so DisplayMember and ValueMember are in place when the items
            // first show.
            comboBox.DataSource = items;
        }
    }
}
