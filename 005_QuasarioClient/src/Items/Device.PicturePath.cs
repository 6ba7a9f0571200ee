// The folder of a storage device's pictures (the screen saver agent, 139 talvavio, shows them).
using Quasario.Designer.Interfaces;

namespace Quasario.Client
{
	public partial class Device
	{
		/// <summary>
		/// The folder of the pictures on the device's media share (IFileBasedMediaDriver.PicturePath);
		/// null when the device has no media share.
		/// </summary>
		public string PicturePath
		{
			get
			{
				IFileBasedMediaDriver driver = Driver as IFileBasedMediaDriver;
				return driver != null ? driver.PicturePath : null;
			}
		}
	}
}
