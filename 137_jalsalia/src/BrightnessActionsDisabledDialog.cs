/*
 * Shows a notice that brightness tracking for a named device and room was switched to "Is On",
 * unless the user has opted out. The opt-out is a string setting kept in AdvLightingSettings and
 * saved each time the checkbox changes.
 */
using System;
using System.Windows.Forms;

namespace jalsalia
{
    public partial class BrightnessActionsDisabledDialog : Form
    {
        public BrightnessActionsDisabledDialog(string roomName, string deviceName)
        {
            InitializeComponent();
            descriptionLabel.Text = "The device named \"" + deviceName + "\" located in the room named \"" + roomName + "\" has had brightness disabled on all actions while Brightness Tracking is set to \"Scene Final Level\".   With no brightness in any action, \"Scene Final Level\" is not a valid option. The Brightness Tracking has been updated to \"Is On\".";
        }

        private void okayButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Convert.ToBoolean returns false for null, so a missing or non-string setting lets
            // the dialog show, while a saved "True" closes it during Load.
            if (Convert.ToBoolean(AdvLightingSettings.Instance["doNotShowBrightnessWarningDialog"] as string))
            {
                this.Close();
            }
        }

        private void PersistDoNotShowAgainSetting()
        {
            // Stored as "True" or "False", which is the text Convert.ToBoolean in OnLoad reads
            // back.
            AdvLightingSettings.Instance["doNotShowBrightnessWarningDialog"] = doNotShowAgain.Checked.ToString();
            AdvLightingSettings.Instance.SaveSettings();
        }

        private void doNotShowAgain_CheckedChanged(object sender, EventArgs e)
        {
            this.PersistDoNotShowAgainSetting();
        }
    }
}
