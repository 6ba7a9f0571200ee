/*
 * Binds a user control of access-code and permission widgets to an AgentViewPresenter, which the
 * constructor creates with the agent and this view. User actions flow one way: keypad digits, the
 * set button, the timeout spinner, the user picker and committed combo choices each call a
 * presenter method. Values flow back through write-only properties that fill text boxes or bind
 * each combo to its setting's options. On load the user list is filled and the first user
 * selected, which switches the presenter to that user and then asks it to refresh the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace minolin
{
    public partial class ViewControl : UserControl, IAgentView
    {

        /// <summary>
        /// Created in the constructor and used by every handler; all saving and user switching go
        /// through it.
        /// </summary>
        private AgentViewPresenter _presenter = null;

        public ViewControl(Agent agent)
        {
            InitializeComponent();
            // InitializeComponent runs first so every control exists before the presenter receives
            // this view.
            this._presenter = new AgentViewPresenter(agent, this);
        }

        /// <summary>
        /// Binds one combo box to a setting: its options come from setting.DataSource(), are shown
        /// and matched by their Value member, and selected is preselected.
        /// </summary>
        private void SetupComboBox(ComboBox combo, AccessSettings setting, AccessOptions.Option selected)
        {
            // SelectionChangeCommitted is raised only when the user changes the selection, so the
            // programmatic SelectedItem assignment below does not save anything back.
            combo.SelectionChangeCommitted += delegate (object o, EventArgs e)
            {
                this._presenter.SaveSetting(setting, (combo.SelectedItem as AccessOptions.Option));
            };
            // The members are set before DataSource so the binding picks them up; SelectedItem is
            // set last because it has to match an item already in the bound list.
            combo.DisplayMember = "Value";
            combo.ValueMember = "Value";
            combo.DataSource = setting.DataSource();
            combo.SelectedItem = selected;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Presenter Event Handlers

        /// <summary>
        /// Write-only; this and the other setters in this region only copy a value into a control.
        /// </summary>
        public string CurrentCode
        {
            set
            {
                this.tb_CurrentCode.Text = value;
            }
        }

        /// <summary>
        /// Each option property below rebinds its combo through SetupComboBox with the setting that
        /// belongs to that control.
        /// </summary>
        public AccessOptions.Option HideDigits
        {
            set
            {
                this.SetupComboBox(this.cb_HideDigits, AccessSettings.HideDigits, value);
            }
        }

        public AccessOptions.Option AgentEnabled
        {
            set
            {
                this.SetupComboBox(this.cb_AccessAgent, AccessSettings.AgentEnabled, value);
            }
        }

        public AccessOptions.Option ExperienceMenu
        {
            set
            {
                this.SetupComboBox(this.cb_ExperienceMenu, AccessSettings.ExperienceMenu, value);
            }
        }

        public AccessOptions.Option Home
        {
            set
            {
                this.SetupComboBox(this.cb_QuasarioHome, AccessSettings.Home, value);
            }
        }

        public AccessOptions.Option BackButton
        {
            set
            {
                this.SetupComboBox(this.cb_BackButton, AccessSettings.BackButton, value);
            }
        }

        public AccessOptions.Option Favorites
        {
            set
            {
                this.SetupComboBox(this.cb_Favorites, AccessSettings.Favorites, value);
            }
        }

        public AccessOptions.Option RoomSelector
        {
            set
            {
                this.SetupComboBox(this.cb_RoomSelector, AccessSettings.RoomSelector, value);
            }
        }

        public AccessOptions.Option RoomAllOption
        {
            set
            {
                this.SetupComboBox(this.cb_RoomAllOption, AccessSettings.RoomAllOptions, value);
            }
        }


        public AccessOptions.Option MediaSessions
        {
            set
            {
                this.SetupComboBox(this.cb_MediaSessions, AccessSettings.MediaSessions, value);
            }
        }

        public AccessOptions.Option MediaSharing
        {
            set
            {
                this.SetupComboBox(this.cb_MediaSharing, AccessSettings.MediaSharing, value);
            }
        }

        public AccessOptions.Option Intercom
        {
            set
            {
                this.SetupComboBox(this.cb_Intercom, AccessSettings.Intercom, value);
            }
        }

        public AccessOptions.Option Settings
        {
            set
            {
                this.SetupComboBox(this.cb_Settings, AccessSettings.Settings, value);
            }
        }

        public AccessOptions.Option EditLightingScenes
        {
            set
            {
                this.SetupComboBox(this.cb_EditLightingScenes, AccessSettings.EditLightingScenes, value);
            }
        }

        public AccessOptions.Option ThermostatSchedule
        {
            set
            {
                this.SetupComboBox(this.cb_ThermostatSchedule, AccessSettings.ThermostatSchedule, value);
            }
        }

        public AccessOptions.Option ThermostatPresets
        {
            set
            {
                this.SetupComboBox(this.cb_ThermostatPresets, AccessSettings.ThermostatPresets, value);
            }
        }

        public AccessOptions.Option LockScreen
        {
            set
            {
                this.SetupComboBox(this.cb_LockScreen, AccessSettings.LockScreen, value);
            }
        }

        /// <summary>
        /// The spinner's range is 1 to 60 minutes, set in the designer.
        /// </summary>
        public int LockScreenTimeout
        {
            set
            {
                this.nb_LockTimeout.Text = value.ToString();
            }
        }

        public string WorkingCode
        {
            set
            {
                this.tb_NewCode.Text = value;
            }
        }

        #endregion

        /// <summary>
        /// When called off the UI thread, BeginInvoke queues this same method on the UI thread and
        /// returns at once, so the refresh runs later rather than before the caller continues.
        /// </summary>
        private void UpdateViewControlDisplay()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateDisplayHandler(UpdateViewControlDisplay));
                return;
            }

            _presenter.UpdateView();
        }

        #region UI Event Handlers

        private void OnLoad(object sender, EventArgs e)
        {
            // Setting SelectedIndex to 0 raises SelectedIndexChanged, which loads and shows the
            // first user; the list must hold at least one user, or this assignment throws
            // ArgumentOutOfRangeException.
            this.userComboBox.Items.AddRange(this._presenter.GetUsers().ToArray());
            this.userComboBox.SelectedIndex = 0;
        }

        private void Digit_Click(object sender, EventArgs e)
        {
            // Each keypad button's Tag holds its digit as text, "0" to "9", so this one handler
            // serves all ten buttons.
            var button = (sender as Button);
            this._presenter.UpdateTempCode(button.Tag.ToString());
        }

        //Save to the Agent what the user has entered
        private void bt_set_Click(object sender, EventArgs e)
        {
            this._presenter.SaveCode();
        }

        //Save to the Agent the user selected Lock Setting Timeout
        private void nb_LockTimeout_ValueChanged(object sender, EventArgs e)
        {
            // Value is a decimal kept between 1 and 60; the cast drops any fraction, so 15 gives
            // 15 minutes.
            this._presenter.SaveTimeout((int)this.nb_LockTimeout.Value);
        }

        //Change the presenter based on the selected user
        private void userComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The presenter switches user first, so the refresh that follows shows that user's
            // code and settings.
            this._presenter.ChangeUser(this.userComboBox.SelectedItem.ToString());
            this.UpdateViewControlDisplay();
        }

        //https://stackoverflow.com/questions/62554/how-to-prevent-invalid-inputs-for-validation-for-numericupdown/172091#172091
        // We must validate each key-up to ensure that the user did not paste a value exceeding
        // the min/max limits.
        private static void ValidateNumericUpDown(NumericUpDown upDown)
        {
            // A null upDown, as when the sender is not a NumericUpDown, is ignored; out-of-range
            // values are clamped, so with Maximum 60 a pasted 75 becomes 60, and with Minimum 1 a
            // 0 becomes 1.
            if (upDown != null)
            {
                if (upDown.Value > upDown.Maximum)
                {
                    upDown.Value = upDown.Maximum;
                }
                else if (upDown.Value < upDown.Minimum)
                {
                    upDown.Value = upDown.Minimum;
                }
            }
        }

        private void OnNumericUpDownKeyUp(object sender, KeyEventArgs e)
        {
            // Wired to KeyUp in the designer, so the clamp runs after every key release in the
            // spinner.
            ViewControl.ValidateNumericUpDown(sender as NumericUpDown);
        }
        #endregion
    }
}
