// The pictures of a controller model for the designer wizard's port pages (ControlBindingPage).
// Every model has the blank placeholder embedded as Quasario.Designer.Wizard.resources.controller.png.
using System.Drawing;
using System.IO;

namespace Quasario.Designer.Wizard
{
	/// <summary>
	/// The pictures of one controller model (its Device.Model).
	/// </summary>
	public class ControllerImages
	{
		private readonly string m_model;
		private Image m_controllerImage;

		public ControllerImages(string model)
		{
			m_model = model ?? string.Empty;
		}

		/// <summary>
		/// The front of the controller, on which a port page draws the port lights; null when there
		/// is no picture.
		/// </summary>
		public Image ControllerImage
		{
			get
			{
				if (m_controllerImage == null)
				{
					Stream stream = typeof(ControllerImages).Assembly.GetManifestResourceStream("Quasario.Designer.Wizard.resources.controller.png");
					if (stream != null)
					{
						m_controllerImage = Image.FromStream(stream);
					}
				}
				return m_controllerImage;
			}
		}
	}
}
