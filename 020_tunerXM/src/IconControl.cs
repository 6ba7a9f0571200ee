/*
 * Provides a compact strip showing the driver's name and a power icon. It subscribes to the
 * driver's PowerChanged and NameChanged events to repaint or relabel, and unsubscribes on Dispose.
 * Resizing snaps the width to fixed steps, which Paint uses to choose a 16- or 32-pixel icon.
 * Double-clicking opens the driver's ControlControl in a modal popup. On load, the control asks
 * the driver for its properties synchronously and sets PowerState from the reply.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common.Driver;

namespace tunerXM
{
	public class IconControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelModel;
		private System.Windows.Forms.Label labelManufacturer;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList image32;
		private System.Windows.Forms.ImageList image16;
		private readonly Driver m_driver;
		/// <summary>
		/// m_iHeight is the small icon size in pixels, and m_iWidth is the step that widths are
		/// snapped to.
		/// </summary>
		private int m_iHeight=16, m_iWidth=200;

		public IconControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Cache pointer to driver
			m_driver = driver;

			labelName.Text = m_driver.Name;
			labelModel.Text = "Not Implemented";
			labelManufacturer.Text = "Not Implemented";

			m_driver.PowerChanged += new EventHandlerPowerChanged(OnPowerChanged);
			m_driver.NameChanged  += new NameChangedEventHandler(OnNameChanged);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Removing with new delegate instances works because delegate equality compares
				// the target and the method. This stops the driver from calling into a disposed
				// control.
				m_driver.PowerChanged -= new EventHandlerPowerChanged(OnPowerChanged);
				m_driver.NameChanged  -= new NameChangedEventHandler(OnNameChanged);

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IconControl));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelName = new System.Windows.Forms.Label();
			this.labelModel = new System.Windows.Forms.Label();
			this.labelManufacturer = new System.Windows.Forms.Label();
			this.image32 = new System.Windows.Forms.ImageList(this.components);
			this.image16 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Name:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(208, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Model:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(400, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 16);
			this.label3.TabIndex = 3;
			this.label3.Text = "Manufacturer:";
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(72, 0);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(120, 16);
			this.labelName.TabIndex = 12;
			// 
			// labelModel
			// 
			this.labelModel.Location = new System.Drawing.Point(248, 0);
			this.labelModel.Name = "labelModel";
			this.labelModel.Size = new System.Drawing.Size(144, 16);
			this.labelModel.TabIndex = 14;
			// 
			// labelManufacturer
			// 
			this.labelManufacturer.Location = new System.Drawing.Point(480, 0);
			this.labelManufacturer.Name = "labelManufacturer";
			this.labelManufacturer.Size = new System.Drawing.Size(112, 16);
			this.labelManufacturer.TabIndex = 15;
			// 
			// image32
			// 
			this.image32.ImageSize = new System.Drawing.Size(32, 32);
			this.image32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image32.ImageStream")));
			this.image32.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// image16
			// 
			this.image16.ImageSize = new System.Drawing.Size(16, 16);
			this.image16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image16.ImageStream")));
			this.image16.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// IconControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.labelManufacturer);
			this.Controls.Add(this.labelModel);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "IconControl";
			this.Size = new System.Drawing.Size(600, 32);
			this.Resize += new System.EventHandler(this.IconControl_Resize);
			this.Load += new System.EventHandler(this.IconControl_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.IconControl_Paint);
			this.DoubleClick += new System.EventHandler(this.IconControl_DoubleClick);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// For example, a width of 150 becomes 32, 350 becomes 200, 450 becomes 400, and 700
		/// becomes 600. Setting Width raises Resize again, but each snapped value maps to itself,
		/// so the recursion stops.
		/// </summary>
		private void IconControl_Resize(object sender, System.EventArgs e)
		{
			// Snap the width to a multiple of the UI size
			if(this.Width < m_iWidth)
			{
				this.Width = m_iHeight*2;
			}
			else if(this.Width < (m_iWidth*2))
			{
				this.Width = m_iWidth;
			}
			else if(this.Width < (m_iWidth*3))
			{
				this.Width = (m_iWidth*2);
			}
			else if(this.Width >= (m_iWidth*3))
			{
				this.Width = (m_iWidth*3);
			}
			this.Invalidate();
		}

		/// <summary>
		/// In both image lists, index 0 is the on icon and index 1 the off icon. The 16-pixel list
		/// is used when height or width is under 32, and the 32-pixel list otherwise.
		/// </summary>
		private void IconControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			//paint power on or power off icon to indicate the driver's power state
			if(this.Height < (m_iHeight*2) || this.Width < (m_iHeight*2))
			{
				// Draw a 16x16 icon
				if(m_driver.PowerState == true)
				{
					e.Graphics.DrawImage(image16.Images[0],0,0);
				}
				else
				{
					e.Graphics.DrawImage(image16.Images[1],0,0);
				}
			}
			else if(this.Width < m_iWidth)
			{
				// Draw a 32x32 icon
				if(m_driver.PowerState == true)
				{
					e.Graphics.DrawImage(image32.Images[0],0,0);
				}
				else
				{
					e.Graphics.DrawImage(image32.Images[1],0,0);
				}
			}
			else
			{
				// If not in either, draw 32x32 icon
				if(m_driver.PowerState == true)
				{
					e.Graphics.DrawImage(image32.Images[0],0,0);
				}
				else
				{
					e.Graphics.DrawImage(image32.Images[1],0,0);
				}
			}
		}

		private void IconControl_DoubleClick(object sender, System.EventArgs e)
		{
			// Pop this control up into a form

			FormPopup	popupForm;
	
			popupForm = new FormPopup();

			// The ControlControl getter creates a new control for each popup.
			popupForm.AddControl(m_driver.ControlControl);
			popupForm.Text = m_driver.Name;
			popupForm.MaximizeBox = false;
			
			// ShowDialog blocks until the popup is closed.
			popupForm.ShowDialog();
		}
		// This is the event to catch PowerChanged by the driver
		private void OnPowerChanged()
		{
			this.Invalidate();
		}
    
		// This is the event to catch NameChanged by the driver
		private void OnNameChanged(string name)
		{
			labelName.Text = name;
			this.Invalidate();
		}

		private void IconControl_Load(object sender, System.EventArgs e)
		{
			// Unlike CheckInitialization, this path reads the reply synchronously through
			// DataToDriverEx.
			DriverCommand hasProperties = new DriverCommand((int)Command.GET_PROPERTIES, Command.GET_PROPERTIES.ToString(), "");
			string xmlPropertiesResponse = m_driver.DataToDriverEx(hasProperties.Data);
			// An empty reply leaves the power state unchanged.
			if(!xmlPropertiesResponse.Equals(""))
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(xmlPropertiesResponse);
				// The "//" path finds the first powerstate element anywhere in the reply. Only the
				// text "1" means on, and PowerState raises PowerChanged only if the value changes.
				if(xmlDoc.SelectSingleNode("//powerstate").InnerText == "1")
				{
					m_driver.PowerState = true;
				}
				else
				{
					m_driver.PowerState = false;
				}
			}
		}
	}
}
