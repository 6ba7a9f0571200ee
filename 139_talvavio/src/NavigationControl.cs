using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace talvavio
{
	/// <summary>
	/// Panel with a 16x16, 24-bit image list, built from the agent passed to the second
	/// constructor.
	/// </summary>
	public class NavigationControl : System.Windows.Forms.UserControl
	{
		
		Agent m_agent;
		private System.Windows.Forms.ImageList m_imageList;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// This constructor skips InitializeComponent, so components and m_imageList stay null;
		/// Dispose checks components for null.
		/// </summary>
		public NavigationControl()
		{			
		}
		public NavigationControl(Agent agent)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_agent = agent;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_imageList = new System.Windows.Forms.ImageList(components);
			// 
			// m_imageList
			// 
			this.m_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.m_imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// NavigationControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Name = "NavigationControl";
			this.Size = new System.Drawing.Size(232, 280);

		}
		#endregion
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

	}
}
