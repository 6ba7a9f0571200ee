using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DetectiveSuite
{
    /// <summary>
    /// Interaction logic for EnterPassword.xaml
    /// </summary>
    public partial class EnterPassword : Window
    {
        /// <summary>
        /// Readonly getter for password that is entered
        /// </summary>
        public string Password
        {
            get
            {
                // An empty string is never returned through OK, because the OK button stays
                // disabled until the password has at least one character.
                return TextBoxPassword.Password;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public EnterPassword()
        {
            // The KeyUp handler is attached only after Focus is called, so the key release that
            // opened the dialog is not taken as an Enter press.
            InitializeComponent();

            // Focus our TextBoxPassword so that the user can begin typing the password immediately after we
            // get shown and THEN we attach the KeyUp handler because otherwise the act of TextBoxPassword taking
            // focus is raised as a KeyUp before we connect up our event handlers meaning we the effect the opposite
            // of what we want.
            TextBoxPassword.Focus();

			// If the user presses the return button, simulate a click on the OK button
			this.KeyUp += new KeyEventHandler(EnterPassword_KeyUp);
        }

        /// <summary>
        /// Event handler for when the text in the password field changes
        /// </summary>
        /// <param name="sender">standard event handler sender</param>
        /// <param name="e">event args</param>
        /// <remarks>
        /// Called when the <see cref="PasswordBox.Password"/> property changes.
        /// </remarks>
        private void TextBoxPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // If we have a non-zero length string then enable the Ok buton otherwise disable it.  This makes it
            // impossible to enter a blank password

            if (TextBoxPassword.Password.Length > 0)
            {
                // Enable the ok button
                ButtonOk.IsEnabled = true;
            }
            else
            {
                // Disable the ok button
                ButtonOk.IsEnabled = false;
            }
        }

        /// <summary>
        /// Event handler for when the 'Ok' button is clicked.
        /// </summary>
        /// <param name="sender">standard event handler sender</param>
        /// <param name="e">event args</param>
        /// <remarks>
        /// Set the <see cref="Window.DialogResult"/> property, then close the window.
        /// </remarks>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window shown with ShowDialog already closes it, so the
            // Close call that follows acts only as a fallback.
            DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Event handler for when the 'Cancel' button is clicked.
        /// </summary>
        /// <param name="sender">standard event handler sender</param>
        /// <param name="e">event args</param>
        /// <remarks>
        /// Set the <see cref="Window.DialogResult"/> property, then close the window.
        /// </remarks>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

		/// <summary>
		/// Event handler for when a key in the password box is released
		/// </summary>
		/// <param name="sender">standard event handler sender</param>
		/// <param name="e">event args</param>
		/// <remarks>
		/// Watch for the enter key press.  If that happens then simulate a click on the OK button.
		/// </remarks>
		private void EnterPassword_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Enter || e.Key == Key.Return )
			{
				// Handle the enter press.
                if (ButtonOk.IsEnabled == true)
                {
                    // Raising ClickEvent directly runs Button_Click even though no mouse click
                    // happened; the IsEnabled check above is what keeps Enter from accepting an
                    // empty password.
                    ButtonOk.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
                }
                else
                {
                    // Not allowed to do anything if the OK button is disabled
                    // do nothing.
                }
			}
		}
    }
}
