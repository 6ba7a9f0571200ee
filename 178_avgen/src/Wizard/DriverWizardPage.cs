using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Common.Driver;
using Quasario.Designer.Controls;


namespace av_gen.Wizard
{
	/// <summary>
	/// Summary description for DriverWizardPage.
	/// </summary>
	public class DriverWizardPage : WizardPage
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Driver m_driver;
		/// <summary>
		/// The parameterless constructor leaves Driver null, so pages that use Driver need the
		/// other constructor.
		/// </summary>
		public DriverWizardPage() : this(null)
		{
		}

		public DriverWizardPage(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_driver = driver;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			// 
			// DriverWizardPage
			// 
			this.Name = "DriverWizardPage";
		}
		#endregion

		/// <summary>
		/// Subclasses can only read the driver. It is set once, in the constructor.
		/// </summary>
		protected Driver Driver
		{
			get {return m_driver;}
		}

		/// <summary>
		/// True when a driver connection other than the halves of except carries the RF class,
		/// compared in the lower case kept in Driver.Rfs. except may be null.
		/// </summary>
		protected bool RfInUse(string rf, AudioVideoConnection except)
		{
			foreach (DriverConnection connection in Driver.Connections.Values)
			{
				if (except != null && (connection == except.AudioConnection || connection == except.VideoConnection))
					continue;
				foreach (string className in connection.Classes)
				{
					if (className.ToLower() == rf)
						return true;
				}
			}
			return false;
		}


		
	}
}
