// The event payload of the colour pickers, used in HsvPickerComposite, RgbPickerComposite and
// CustomColorDialog.
using System;
using System.Drawing;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// Carries the colour a picker reports through its ColorChanged event, which is declared as
    /// EventHandler&lt;EventArgs&gt;, so handlers cast the arguments back to this type.
    /// </summary>
    public class ColorChangedEventArgs : EventArgs
    {
        public Color SelectedColor { get; set; }
    }
}
