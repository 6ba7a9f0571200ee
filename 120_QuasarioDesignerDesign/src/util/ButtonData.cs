/*
 * Groups everything tied to one previewed button: the device, its pending engraving change, the
 * button description, the rendered keypad button and the control that shows it.
 */
namespace Quasario.Designer.Design.util
{
    public class ButtonData
    {
        public IEngravingDevice Device { get; }
        public EngravingChange EngravingChange { get; }
        public Quasario.Designer.Interfaces.EngravedButton EngravedButton { get; }
        public Quasario.Client.IKeypadButton KeypadButton { get; }
        public EngravingImageControl Control { get; }

        /// <summary>
        /// Stored as each preview control's Tag, so click handlers can get from the control back to
        /// its button and change.
        /// </summary>
        public ButtonData(IEngravingDevice device, EngravingChange engravingChange, Quasario.Designer.Interfaces.EngravedButton engravedButton, Quasario.Client.IKeypadButton keypadButton, EngravingImageControl control)
        {
            Device = device;
            EngravingChange = engravingChange;
            EngravedButton = engravedButton;
            KeypadButton = keypadButton;
            Control = control;
        }
    }
}
