/*
 * Small white tile that draws the driver's icon and shows its name, and opens the driver's control
 * panel in a modal popup on double-click. The constructor subscribes to the driver's UpdateDisplay
 * and NameChanged events and Dispose removes them. Both handlers hop to the UI thread with
 * BeginInvoke before touching the control. On load it asks the driver for its current settings.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.Remoting;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;

namespace load_controller
{
	public class IconControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList image32;
		private System.Windows.Forms.ImageList image16;

		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblMode;
		private System.Windows.Forms.Label lblTemp;
		private System.Windows.Forms.Label label3;

		private Driver						m_driver=null;

		private int m_iHeight			= 16;
		private int m_iWidth			= 200;

		public IconControl(Driver driver)
		{
			m_driver = driver;
			InitializeComponent();
			m_driver.UpdateDisplay += new UpdateDisplayHandler(UpdateDisplay);
			m_driver.NameChanged += new NameChangedEventHandler(OnNameChanged);
		}
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// A new delegate for the same method and instance compares equal, so this removes
				// the subscription added in the constructor.
				m_driver.UpdateDisplay -= new UpdateDisplayHandler(UpdateDisplay);
				m_driver.NameChanged -= new NameChangedEventHandler(OnNameChanged);
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IconControl));
			this.image32 = new System.Windows.Forms.ImageList(this.components);
			this.image16 = new System.Windows.Forms.ImageList(this.components);
			this.lblMode = new System.Windows.Forms.Label();
			this.lblTemp = new System.Windows.Forms.Label();
			this.labelName = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// image32
			// 
			this.image32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image32.ImageStream")));
			this.image32.TransparentColor = System.Drawing.Color.Transparent;
			this.image32.Images.SetKeyName(0, "");
			// 
			// image16
			// 
			this.image16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image16.ImageStream")));
			this.image16.TransparentColor = System.Drawing.Color.Transparent;
			this.image16.Images.SetKeyName(0, "");
			// 
			// lblMode
			// 
			this.lblMode.Location = new System.Drawing.Point(151, 16);
			this.lblMode.Name = "lblMode";
			this.lblMode.Size = new System.Drawing.Size(233, 16);
			this.lblMode.TabIndex = 21;
			// 
			// lblTemp
			// 
			this.lblTemp.Location = new System.Drawing.Point(72, 16);
			this.lblTemp.Name = "lblTemp";
			this.lblTemp.Size = new System.Drawing.Size(36, 16);
			this.lblTemp.TabIndex = 20;
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(72, 0);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(120, 15);
			this.labelName.TabIndex = 19;
			this.labelName.Text = "Quasario Wireless Thermostat";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(32, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(37, 16);
			this.label2.TabIndex = 17;
			this.label2.Text = "Temp:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 16);
			this.label1.TabIndex = 16;
			this.label1.Text = "Name:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(114, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(36, 16);
			this.label3.TabIndex = 18;
			this.label3.Text = "Mode:";
			// 
			// IconControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.lblMode);
			this.Controls.Add(this.lblTemp);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "IconControl";
			this.Size = new System.Drawing.Size(600, 32);
			this.Load += new System.EventHandler(this.IconControl_Load);
			this.DoubleClick += new System.EventHandler(this.IconControl_DoubleClick);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.IconControl_Paint);
			this.Resize += new System.EventHandler(this.IconControl_Resize);
			this.ResumeLayout(false);

		}
		#endregion
		private void UpdateDisplay()
		{
			if (this.InvokeRequired == true)
			{
				// BeginInvoke queues the call on the UI thread and returns at once, so the driver
				// thread is not blocked.
				BeginInvoke( new MethodInvoker( this.UpdateDisplay ));
				return;
			}
			Invalidate();
		}

		private void IconControl_Resize(object sender, System.EventArgs e)
		{
			// Snaps the width to fixed steps of m_iWidth: 150 becomes 32, 250 becomes 200, 450
			// becomes 400, and 700 or more becomes 600.
			if (this.Width < m_iWidth)
				this.Width = m_iHeight*2;
			else if (this.Width < m_iWidth*2)
				this.Width = m_iWidth;
			else if (this.Width < m_iWidth*3)
				this.Width = m_iWidth*2;
			else if (this.Width >= m_iWidth*3)
				this.Width = m_iWidth*3;
			Invalidate();
		}

		private void IconControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The image16 list's first image is drawn when either dimension is under 32; otherwise
			// the image32 list's first image is drawn.
			if (this.Height < m_iHeight*2 || this.Width < m_iHeight*2)
				e.Graphics.DrawImage(this.image16.Images[0],0,0);
			else if (this.Width < m_iWidth)
				e.Graphics.DrawImage(this.image32.Images[0],0,0);
			else
				e.Graphics.DrawImage(this.image32.Images[0],0,0);
		}

		private void IconControl_DoubleClick(object sender, System.EventArgs e)
		{
			FormPopup form = new FormPopup();
			form.AddControl(m_driver.ControlControl);
			form.Text=m_driver.Name;
			form.MaximizeBox=false;
			form.ShowDialog();
		}
		private void OnNameChanged(string name)
		{
			if (this.InvokeRequired == true)
			{
				BeginInvoke( new NameChangedEventHandler( this.OnNameChanged ), new object[] {name});
				return;
			}
			this.labelName.Text=name;
			Invalidate();
		}

		private void IconControl_Load(object sender, System.EventArgs e)
		{
			// The reply arrives later through the driver's data handlers; the name is shown now
			// from the driver.
			m_driver.QueryCurrentSettings();
			this.labelName.Text=m_driver.Name;
		}
	}
}
