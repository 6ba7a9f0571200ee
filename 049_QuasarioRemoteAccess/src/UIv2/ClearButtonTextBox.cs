using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.RemoteAccess.UIv2
{
    /// <summary>
    /// A text box with a small clear button at its right end while it holds text; the button
    /// empties the text box.
    /// </summary>
    public class ClearButtonTextBox : TextBox
    {
        private readonly Button _clearButton;
        private bool _buttonTextClear;

        public ClearButtonTextBox()
        {
            _clearButton = new Button
            {
                Text = "×",
                Dock = DockStyle.Right,
                Width = 18,
                FlatStyle = FlatStyle.Flat,
                Cursor = Cursors.Default,
                TabStop = false,
                Visible = false
            };
            _clearButton.FlatAppearance.BorderSize = 0;
            _clearButton.Click += ClearClickHandler;
            Controls.Add(_clearButton);
        }

        /// <summary>
        /// Whether the clear button is offered.
        /// </summary>
        [DefaultValue(false)]
        public bool ButtonTextClear
        {
            get => _buttonTextClear;
            set
            {
                _buttonTextClear = value;
                UpdateClearButton();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            UpdateClearButton();
        }

        private void UpdateClearButton()
        {
            _clearButton.Visible = _buttonTextClear && Enabled && !string.IsNullOrEmpty(Text);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            UpdateClearButton();
        }

        private void ClearClickHandler(object sender, EventArgs e)
        {
            // Setting Text raises TextChanged, so bindings and filters see the empty text.
            Text = string.Empty;
            Focus();
        }
    }
}
