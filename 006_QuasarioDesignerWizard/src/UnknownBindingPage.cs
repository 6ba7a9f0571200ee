using System;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Wizard
{
	/// <summary>
	/// Summary description for UnknownBindingPage.
	/// </summary>
    public class UnknownBindingPage : WizardPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// A null binding is accepted and leaves the heading empty.
        /// </summary>
        public UnknownBindingPage(ConsumerBinding binding)
        {
            InitializeComponent();

            if (binding != null)
            {
                // A non-null binding needs Device and its Parent set, or building the heading
                // throws. The text names the product, then the parent, then the device.
                Heading = String.Format("Please use {0} to connect {1}" +
                    " {2}" +
                    " to the system.", Application.ProductName,
                    binding.Device.Parent.Name, binding.Device.Name);
            }
            else
            {
                Heading = "";
            }
        
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not during finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // UnknownBindingPage
            // 
            this.Name = "UnknownBindingPage";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
