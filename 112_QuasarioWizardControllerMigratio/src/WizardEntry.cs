/*
 * Registers the controller migration wizard as an IWizardPlugin with a fixed name and description,
 * and starts it from RunWizard. Before showing the form, RunWizard runs three gates in order: a
 * password-protected project, a controller OS version that is too old, and a remote connection the
 * user does not confirm. Any failed gate shows a message box, closes and disposes the unshown
 * form, and returns. Otherwise the wizard opens modally.
 */
using System;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Wizard_ControllerMigration.Properties;
using Quasario.AutomationWizard.Interfaces;

namespace Quasario.Wizard_ControllerMigration
{
    public class WizardEntry : IWizardPlugin
    {
        public object ParentControl { get; set; }

        public System.String Description
        {
            get { return "Use this Controller Migration Wizard to replace a controller within a project."; }
        }

        /// <summary>
        /// Always false, so the remote check below depends only on IsRemoteController.
        /// </summary>
        public bool AllowRemoteExecute => false;

        public System.String Name
        {
            get { return "Controller Migration Wizard"; }
        }

        public void RunWizard()
        {
            // Check controller OS version
            ControllerVersion cVersion = C4System.Instance.ControllerVersion;
            // Acts as an exclusive floor: the controller must report a version above this one.
            Version supportVersion = new Version("2.8.1");

            var wizard = new WizardForm();
            // With a parent form, the wizard takes over its bounds and position so it appears over
            // it. Without one, it is centred on the screen.
            if (ParentControl != null)
            {
                System.Windows.Forms.Form form = ParentControl as System.Windows.Forms.Form;
                wizard.Bounds = form.Bounds;
                wizard.Top = form.Top;
                wizard.Left = form.Left;
            }
            else
            {
                wizard.StartPosition = FormStartPosition.CenterScreen;
            }
            // Runs before the version check, because this status text is not a version string and
            // could not be parsed as one.
            if (cVersion.ToString().ToLowerInvariant().Equals("password required"))
            {
                string s = "This project is protected with a password. Migration Wizard requires the default password. Update the project to the default password, and start the Migration Wizard again.";
                MessageBox.Show(wizard, s, "Default password required", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                wizard.Close();
                wizard.Dispose();
                return;
            }
            // CompareTo returns 0 or more when the controller version is at or below 2.8.1. A
            // controller reporting 2.8.1 gives 0 and is stopped. A controller reporting 2.9.0
            // gives -1 and passes.
            if (supportVersion.CompareTo(new Version(cVersion.ShortVersion)) >= 0)
            {
                string s = $"The {Name} cannot be executed against a controller running {cVersion.ShortVersion}." +
                    $"\r\rPlease upgrade your controller to version {supportVersion} or newer and try again.";
                MessageBox.Show(wizard, s, "Controller OS version not supported", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                wizard.Close();
                wizard.Dispose();
                return;
            }                       
            // Only a Yes answer lets the wizard go on; No or closing the dialog ends the run.
            if (C4System.Instance.IsRemoteController  && !AllowRemoteExecute)
            {
                String m = $"The {Name} has detected that your controller is on a different network than Composer. ";
                m += "This could be the case if you are remotely connected to the controller or if you are using a virtual machine that is configured to use a shared network. ";
                m += "If you are connected remotely, you MUST CANCEL this wizard and make a local connection to perform this migration. Otherwise, the migration will fail. ";
                m += "If you are sure you have a local connection but are using a virtual machine, please continue.\r\rContinue?";
                if (MessageBox.Show(wizard, m, "Remote Execution not Supported", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes)
                {
                    wizard.Close();
                    wizard.Dispose();
                    return;
                }
            }
            // ShowDialog blocks until the user closes the wizard.
            wizard.ShowDialog();
        }

    }
}
