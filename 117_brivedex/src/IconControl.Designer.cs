#region Using Directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Controls;

#endregion Using Directives

namespace brivedex
{
	public class IconControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelButtonPress;
		private System.Windows.Forms.Label labelButtonRelease;
		private System.Windows.Forms.ImageList image16;
		private System.Windows.Forms.ImageList image32;
		private readonly Driver m_driver = null;
		private int m_iHeight = 16;
		private int m_iWidth = 200;

		public IconControl(Driver driver)
		{
			InitializeComponent();

			m_driver = driver;
		    this.labelName.Text = this.m_driver.Name;
			this.m_driver.StateChanged += this.OnStateChanged;
			this.m_driver.ButtonPressed += this.OnButtonPressed;
			this.m_driver.ButtonReleased += this.OnButtonReleased;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				this.m_driver.StateChanged -= this.OnStateChanged;
				this.m_driver.ButtonPressed -= this.OnButtonPressed;
				this.m_driver.ButtonReleased -= this.OnButtonReleased;
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		// Designer Generated Code ==========================================================================|
		// <editor-fold defaultstate="collapsed" desc="Generated Code">//GEN-BEGIN:InitializeComponent

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(brivedex.IconControl));
            this.labelName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelButtonPress = new System.Windows.Forms.Label();
            this.labelButtonRelease = new System.Windows.Forms.Label();
            this.image16 = new System.Windows.Forms.ImageList(this.components);
            this.image32 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(72, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(120, 24);
            this.labelName.TabIndex = 19;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(32, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.TabIndex = 16;
            this.label1.Text = "Name:";
            // 
            // labelButtonPress
            // 
            this.labelButtonPress.Location = new System.Drawing.Point(208, 0);
            this.labelButtonPress.Name = "labelButtonPress";
            this.labelButtonPress.Size = new System.Drawing.Size(56, 16);
            this.labelButtonPress.TabIndex = 22;
            this.labelButtonPress.Text = "Button";
            // 
            // labelButtonRelease
            // 
            this.labelButtonRelease.Location = new System.Drawing.Point(208, 16);
            this.labelButtonRelease.Name = "labelButtonRelease";
            this.labelButtonRelease.Size = new System.Drawing.Size(56, 16);
            this.labelButtonRelease.TabIndex = 23;
            this.labelButtonRelease.Text = "Button";
            // 
            // image16
            // 
            this.image16.ImageSize = new System.Drawing.Size(16, 16);
            this.image16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image16.ImageStream")));
            this.image16.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // image32
            // 
            this.image32.ImageSize = new System.Drawing.Size(32, 32);
            this.image32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image32.ImageStream")));
            this.image32.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // IconControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelButtonRelease);
            this.Controls.Add(this.labelButtonPress);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.label1);
            this.Name = "IconControl";
            this.Size = new System.Drawing.Size(600, 32);
            this.Resize += new System.EventHandler(this.IconControl_Resize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.IconControl_Paint);
            this.DoubleClick += new System.EventHandler(this.IconControl_DoubleClick);
            this.ResumeLayout(false);

		}
		//GEN-END:InitializeComponent
		// </editor-fold>


		private void IconControl_Resize(object sender, EventArgs e)
		{
			if (this.Width < m_iWidth)
			{
				this.Width = m_iHeight * 2;
			}
			else if (this.Width < m_iWidth * 2)
			{
				this.Width = m_iWidth;
			}
			else if (this.Width < m_iWidth * 3)
			{
				this.Width = m_iWidth * 2;
			}
			else if (this.Width >= m_iWidth * 3)
			{
				this.Width = m_iWidth * 3;
			}
			this.Invalidate();
		}


		private void IconControl_Paint(object sender, PaintEventArgs e)
		{
			if (this.Height < m_iHeight * 2 || this.Width < m_iHeight * 2)
			{
				e.Graphics.DrawImage(image16.Images[0], 0, 0);
			}
			else if (this.Width < m_iWidth)
			{
				e.Graphics.DrawImage(image32.Images[0], 0, 0);
			}
			else
			{
				e.Graphics.DrawImage(image32.Images[0], 0, 0);
			}
		}


		private void IconControl_DoubleClick(object sender, EventArgs e)
		{
		    var form = new FormPopup();
            form.AddControl(this.m_driver.ControlControl);
            form.Text = this.m_driver.Name;
            form.MaximizeBox = false;
            form.ShowDialog();
		}


		private void OnStateChanged(DriverBase driver)
		{
			this.Invalidate();
		}


		private void OnButtonPressed(string data)
		{
			this.labelButtonPress.Text = data;
			this.Invalidate();
		}


		private void OnButtonReleased(string data)
		{
			this.labelButtonRelease.Text = data;
			this.Invalidate();
		}


	}
}
