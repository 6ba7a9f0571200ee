using System.ComponentModel;
using System.Drawing;
using Quasario.Designer.Controls;
using Quasario.Client;

namespace Quasario.Designer.Wizard
{
	/// <summary>
	/// Base for the HTC port pages. It supplies only the controller picture, and each subclass adds
	/// its own buttons.
	/// </summary>
	public class HTCBindingPage : ControlBindingPage
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Passes a null binding and controller to the base constructor.
		/// </summary>
		public HTCBindingPage() : this( null, null)
		{
		}

		public HTCBindingPage(ConsumerBinding binding, Device controller) : base( binding, controller)
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HTCBindingPage));
			this.ControllerImage = ((System.Drawing.Image)(resources.GetObject("$this.ControllerImage")));
			// 
			// HTCBindingPage
			// 
			this.Name = "HTCBindingPage";

		}
		#endregion
	}
}
