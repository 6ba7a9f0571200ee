using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario;
using Quasario.Common.Driver;

namespace talvonor
{
	/// <summary>
	/// Summary description for IconControl.
	/// </summary>
	public class IconControl : System.Windows.Forms.UserControl
	{
		#region Private Fields
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList image32;
		private System.Windows.Forms.ImageList image16;
		private Label labelManufacturer;
		private Label labelModel;
		private Label labelName;
		private Label label3;
		private Label label2;
		private Label label1;
		private readonly Driver m_driver;				// A reference to the Driver (via a readonly field)
		private int m_iHeight = 16;
		private int m_iWidth = 200;
		#endregion

		#region Constructors
		/// <summary>
		/// Subscribes to the driver's UpdateDisplay. Dispose removes it with a new delegate, which
		/// works because delegates on the same target and method compare equal.
		/// </summary>
		public IconControl(Driver driver)
		{
			// These are required for the designer to work
			InitializeComponent();

			m_driver = driver;			// Need to save this for later :)

			// Set any display values we want to set when first starting up
			labelName.Text = m_driver.Name;
			labelModel.Text = "Not Implemented";
			labelManufacturer.Text = "Not Implemented";

			// While we have focus, we want to be able to update display with latest info
			m_driver.UpdateDisplay += new UpdateDisplayHandler(UpdateIconControlDisplay);
		}

		#endregion

		#region Overridden Control Events
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// We are no longer in focus, don't need to update the display
			m_driver.UpdateDisplay -= new UpdateDisplayHandler(UpdateIconControlDisplay);
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IconControl));
            this.image32 = new System.Windows.Forms.ImageList(this.components);
            this.image16 = new System.Windows.Forms.ImageList(this.components);
            this.labelManufacturer = new System.Windows.Forms.Label();
            this.labelModel = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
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
            // labelManufacturer
            // 
            this.labelManufacturer.Location = new System.Drawing.Point(480, 0);
            this.labelManufacturer.Name = "labelManufacturer";
            this.labelManufacturer.Size = new System.Drawing.Size(112, 16);
            this.labelManufacturer.TabIndex = 21;
            // 
            // labelModel
            // 
            this.labelModel.Location = new System.Drawing.Point(248, 0);
            this.labelModel.Name = "labelModel";
            this.labelModel.Size = new System.Drawing.Size(144, 16);
            this.labelModel.TabIndex = 20;
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(72, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(120, 16);
            this.labelName.TabIndex = 19;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(400, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 18;
            this.label3.Text = "Manufacturer:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(208, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 17;
            this.label2.Text = "Model:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(32, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.TabIndex = 16;
            this.label1.Text = "Name:";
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

		#region Event Handlers
		private void IconControl_Resize(object sender, System.EventArgs e)
		{
			/// Size the width to be icon size or twice the icon size
			/// This way we will fit next to more potential controls
			if(this.Width < m_iWidth)
			{
				// Widths snap to steps of m_iWidth, and narrow widths fall back to two icon
				// heights. For example, 150 becomes 32, 450 becomes 400 and 700 becomes 600.
				this.Width = m_iHeight*2;
			}
			else if(this.Width < m_iWidth*2)
			{
				this.Width = m_iWidth;
			}
			else if(this.Width < m_iWidth*3)
			{
				this.Width = m_iWidth*2;
			}
			else if(this.Width >= m_iWidth*3)
			{
				this.Width = m_iWidth * 3;
			}
			// Repaint so the paint handler picks the icon size for the new width.
			this.Invalidate();
		}

		#endregion

		#region Public Methods

		#endregion

		#region Private Methods
		private void IconControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            // Below 32 pixels in either direction the 16-pixel images are used, otherwise the
            // 32-pixel ones. The marker is drawn at half the icon size.
            if (Height < m_iHeight * 2 || Width < m_iHeight * 2)
            {
                e.Graphics.DrawImage(m_driver.CurrentState.SmallImage, 0, 0);
                // Only one marker is drawn, and unbound takes precedence over unverified.
                if (!m_driver.FeedbackBound)
                {
                    e.Graphics.DrawImage(talvonor.Properties.Resources.Unbound_sm, 8, 8);
                    return;
                }
                else if (!m_driver.IsVerified)
                {
                    e.Graphics.DrawImage(talvonor.Properties.Resources.Unverified_sm, 8, 8);
                }
            }
            else
            {
                e.Graphics.DrawImage(m_driver.CurrentState.LargeImage, 0, 0);
                if (!m_driver.FeedbackBound)
                {
                    e.Graphics.DrawImage(talvonor.Properties.Resources.Unbound_lg, 16, 16);
                    return;
                }
                else if (!m_driver.IsVerified)
                {
                    e.Graphics.DrawImage(talvonor.Properties.Resources.Unverified_lg, 16, 16);
                }
            }
		}

		private void IconControl_DoubleClick(object sender, System.EventArgs e)
		{
			// Tell the popup the title and what to display
			FormPopup popup = new FormPopup();
			popup.AddControl(m_driver.ControlControl);
			popup.Text = m_driver.Name;
			// fixed size popup, don't allow maximize
			popup.MaximizeBox = false;
			// Doesn't return until popup is closed
			popup.ShowDialog();
		}

		private void IconControl_Load(object sender, System.EventArgs e)
		{
			//Make sure the relay state is updated to be in sync with design time settings
			m_driver.QueryRelayStatus();
		}
		/// <summary>
		/// Make sure the display (our control) gets updated
		/// </summary>
		private void UpdateIconControlDisplay()
		{
			if(this.InvokeRequired)
			{
				// Invoke blocks the raising thread until this method has run again on the UI
				// thread.
				Invoke(new UpdateDisplayHandler(UpdateIconControlDisplay));
				return;
			}

			this.Invalidate();
		}
		#endregion
	}
}
