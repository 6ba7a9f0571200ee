namespace Quasario.Designer.Wizard
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Base for the MC pages. It loads ControllerImage, so derived pages add only their buttons,
	/// tags and ConnectionsImage.
	/// </summary>
	public class MCBindingPage : ControlBindingPage
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The Windows Forms designer needs this parameterless constructor to open derived pages;
		/// binding and controller are null then.
		/// </summary>
		public MCBindingPage() : this(null, null)
		{
		}

		public MCBindingPage(Quasario.Client.ConsumerBinding binding, Quasario.Client.Device controller) : base(binding, controller)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Quasario.Designer.Wizard.MCBindingPage));
			// 
			// controllerImage
			// 
			this.ControllerImage = ((System.Drawing.Image)(resources.GetObject("$this.ControllerImage")));
			// 
			// MCBindingPage
			// 
			this.Name = "MCBindingPage";
		}
		#endregion
	}
}
