using System.ComponentModel;

using Quasario.Client;

namespace Quasario.Designer.Wizard
{
	public class UserInterfacePage : AddDevicesPage
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The base page does the device handling. This page only narrows it to proxy and combo
		/// devices under the "User Interface" label.
		/// </summary>
		public UserInterfacePage(Room room) : base(room, "User Interface", DeviceType.Proxies | DeviceType.Combos)
		{
			InitializeComponent();

			// Set after InitializeComponent so the room name replaces the heading applied by the
			// base.
			Heading = string.Format("{0}: What user interface devices are in this room?", room.Name);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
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
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
