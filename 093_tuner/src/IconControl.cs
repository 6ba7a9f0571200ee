/*
 * A WinForms control that shows a driver's name and an on/off power image, and snaps its width to
 * fixed size steps. The constructor subscribes to the driver's power and name events, Dispose
 * unsubscribes, and each event triggers a redraw. On load it asks the driver for its properties as
 * XML and sets the driver's power state from the powerstate node. A double-click opens a modal
 * popup that hosts the driver's ControlControl.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Quasario.Common.Driver;

namespace tuner
{
	/// <summary>
	/// Icon showing the driver's name and power state.
	/// </summary>
	public class IconControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelModel;
		private System.Windows.Forms.Label labelManufacturer;
		private System.ComponentModel.IContainer components = null;
		private ImageList image32;
		private ImageList image16;
		/// <summary>
		/// Shared by every handler below, so it must be set before any event can reach this
		/// control.
		/// </summary>
		private readonly Driver m_driver;

		//Size values
		private int m_iHeight = 16;
		/// <summary>
		/// Base unit for width snapping; m_iHeight doubled gives the small width.
		/// </summary>
		private int m_iWidth = 200;

		public IconControl(Driver driver)
		{
			InitializeComponent();

			//Attach to device object
			m_driver = driver;

			//Set values from driver object
			labelName.Text = m_driver.Name;

			labelModel.Text = "Not Implemented";
			labelManufacturer.Text = "Not Implemented";

			//Wireup to events in driver object
			m_driver.PowerChanged += new EventHandlerPowerChanged(OnPowerChanged);
			m_driver.NameChanged += new NameChangedEventHandler(OnNameChanged);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// A new delegate with the same target and method compares equal, so this removes
				// the handler added in the constructor and stops the driver from keeping a
				// disposed control alive.
				m_driver.PowerChanged -= new EventHandlerPowerChanged(OnPowerChanged);
				m_driver.NameChanged -= new NameChangedEventHandler(OnNameChanged);

				if(components != null)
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
		/// With the default 200, a width of 150 becomes 32, 350 becomes 200, 450 becomes 400, and
		/// 700 is capped at 600.
		/// </summary>
		private void IconControl_Resize(object sender, System.EventArgs e)
		{
			if(this.Width < m_iWidth)
			{
				//Make small
				this.Width = m_iHeight * 2;					
			}
			else if(this.Width < m_iWidth * 2)
			{
				//Make medium
				this.Width = m_iWidth;
			}
			else if(this.Width < m_iWidth * 3)
			{
				//Make large
				this.Width = m_iWidth * 2; 
			}
			else if(this.Width >= m_iWidth * 3)
			{
				//Maxed out at 3x size
				this.Width = m_iWidth * 3;
			}
			
			this.Invalidate();
		}

		/// <summary>
		/// Index 0 is the powered-on image and index 1 is the off image. Below 32 pixels in either
		/// dimension the 16 pixel list is used; otherwise the 32 pixel list.
		/// </summary>
		private void IconControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e) 
		{
			//Determine size of icon
			
			if(this.Height < m_iHeight * 2 || this.Width < m_iHeight * 2)
			{
				//Make small icon all graphics, no text	
				if(m_driver.PowerState == true)
				{
					e.Graphics.DrawImage(image16.Images[0] , 0, 0);
				}
				else
				{
					e.Graphics.DrawImage(image16.Images[1] , 0, 0);
				}
				return;
			}

			if(this.Width < m_iWidth)
			{
				//Medium icon graphic on left, only column 1 info
				if(m_driver.PowerState == true)
				{
					e.Graphics.DrawImage(image32.Images[0] , 0, 0);
				}
				else
				{
					e.Graphics.DrawImage(image32.Images[1] , 0, 0);
				}
				return;
			}
			
			if(m_driver.PowerState == true)
			{
				e.Graphics.DrawImage(image32.Images[0] , 0, 0);
			}
			else
			{
				e.Graphics.DrawImage(image32.Images[1] , 0, 0);
			}
			return;
		}
		
		
		private void IconControl_DoubleClick(object sender, System.EventArgs e) 
		{
			//Use commandControl from driverBase
			FormPopup formPopup = new FormPopup();
			formPopup.AddControl(m_driver.ControlControl);
			formPopup.Text = m_driver.Name;
			formPopup.MaximizeBox = false;
			formPopup.ShowDialog();
		}

		private void OnPowerChanged() 
		{
			Invalidate();
		}

		private void OnNameChanged(string name) 
		{
			labelName.Text = name;
			Invalidate();
		}

		private void IconControl_Load(object sender, System.EventArgs e)
		{
			// An empty reply leaves the driver's power state unchanged.
			DriverCommand dCommand = new DriverCommand(0, "GET_PROPERTIES", "");
			String xmldoc = m_driver.DataToDriverEx(dCommand.Data);
			
			if(xmldoc.Equals("") == false)
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xmldoc);
				
				XmlNode node = doc.SelectSingleNode("//powerstate");

				// Only the text "1" counts as on; any other text sets the state to off.
				if(node.InnerText == "1")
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
