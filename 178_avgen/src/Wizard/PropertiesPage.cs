using System.ComponentModel;
using System.Windows.Forms;

namespace av_gen.Wizard
{
	/// <summary>
	/// Wizard page that shows only a heading asking for the device's properties.
	/// </summary>
	public class PropertiesPage : DriverWizardPage
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Chains to the driver constructor with a null driver.
		/// </summary>
		public PropertiesPage() : this(null)
		{
		}
		
		public PropertiesPage(Driver driver)
		 : base(driver)
		{
			InitializeComponent();
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.Heading = "What are the properties of this device?";
			this.Name = "PropertiesPage";
		}
		#endregion
	}
}
