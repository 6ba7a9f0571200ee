// IdentifyControl, the page shown while the installer identifies a device (an image and what to do).
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// Shows the picture of the device and the instructions for identifying it, for example
	/// "Press the enter button on the front of the Touchscreen".
	/// </summary>
	public class IdentifyControl : UserControl
	{
		private readonly PictureBox m_picture;
		private readonly Label m_text;

		public IdentifyControl(Image image, string text)
		{
			m_picture = new PictureBox();
			m_text = new Label();
			SuspendLayout();

			m_picture.Image = image;
			m_picture.SizeMode = PictureBoxSizeMode.CenterImage;
			m_picture.Dock = DockStyle.Fill;
			m_picture.Name = "m_picture";

			m_text.Text = text ?? "";
			m_text.Dock = DockStyle.Bottom;
			m_text.Height = 48;
			m_text.TextAlign = ContentAlignment.MiddleCenter;
			m_text.Name = "m_text";

			Controls.Add(m_picture);
			Controls.Add(m_text);
			BackColor = Color.White;
			Name = "IdentifyControl";
			Size = new Size(320, 240);
			ResumeLayout(false);
		}

		public Image Image
		{
			get { return m_picture.Image; }
		}

		public string Instructions
		{
			get { return m_text.Text; }
		}
	}
}
