/*
 * Shows a driver's power icon next to its name and keeps both current as the driver changes. The
 * constructor subscribes to PowerChanged and NameChanged, and Dispose unsubscribes them. Both
 * callbacks invalidate the control, so Paint redraws the icon from m_driver.PowerState. Resize
 * snaps the width to fixed steps, and Paint picks the 16- or 32-pixel icon from the size. A double
 * click opens a modal popup hosting the driver's ControlControl.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using Quasario.Common.Driver;

namespace receiver
{
	/// <summary>
	/// Summary description for IconControl.
	/// </summary>
	public class IconControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList image32;
        private System.Windows.Forms.ImageList image16;
        private System.Windows.Forms.Label labelManufacturer;
        private System.Windows.Forms.Label labelModel;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        #region FIELDS
        private readonly Driver m_driver;
        /// <summary>
        /// m_iHeight is the small icon size and m_iWidth the width step used when snapping.
        /// </summary>
        private int m_iHeight = 16;
        private int m_iWidth = 200;
        #endregion
		#region CONSTRUCTION

		/// <summary>
		/// Initializes a new instance of the <see cref="IconControl"/> class.
		/// </summary>
		/// <param name="driver">The driver.</param>
		public IconControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_driver = driver;

			//update the driver properties
			labelName.Text = m_driver.Name;
			labelModel.Text = "Not Implemented";
			labelManufacturer.Text = "Not Implemented";

			m_driver.PowerChanged += new EventHandlerPowerChanged(OnPowerChanged);            
            m_driver.NameChanged += OnNameChanged;
			
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                // Unsubscribing keeps the driver from calling into a disposed control.
                m_driver.PowerChanged -= OnPowerChanged;
                m_driver.NameChanged -= OnNameChanged;
                if( components != null )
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
            ResourceManager resources = new System.Resources.ResourceManager(typeof(IconControl) );
            this.image32 = new System.Windows.Forms.ImageList( this.components );
            this.image16 = new System.Windows.Forms.ImageList( this.components );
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
            this.image32.ImageSize = new System.Drawing.Size( 32, 32 );
            this.image32.ImageStream = ( (ImageListStreamer) ( resources.GetObject( "image32.ImageStream" ) ) );
            this.image32.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // image16
            // 
            this.image16.ImageSize = new System.Drawing.Size( 16, 16 );
            this.image16.ImageStream = ( (ImageListStreamer) ( resources.GetObject( "image16.ImageStream" ) ) );
            this.image16.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // labelManufacturer
            // 
            this.labelManufacturer.Location = new System.Drawing.Point(480, 0);
            this.labelManufacturer.Name = "labelManufacturer";
            this.labelManufacturer.Size = new System.Drawing.Size(112, 16);
            this.labelManufacturer.TabIndex = 21;

            this.labelModel.Location = new System.Drawing.Point(240, 0);
            this.labelModel.Name = "labelModel";
            this.labelModel.Size = new System.Drawing.Size(144, 16);
            this.labelModel.TabIndex = 20;

            this.labelName.Location = new System.Drawing.Point(72, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(120, 16);
            this.labelName.TabIndex = 19;

            this.label3.Location = new System.Drawing.Point(400, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 18;
            this.label3.Text = "Manufacturer:";

            this.label2.Location = new System.Drawing.Point(208, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 17;
            this.label2.Text = "Model:";

            this.label1.Location = new System.Drawing.Point(32, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 16);
            this.label1.TabIndex = 16;
            this.label1.Text = "Name:";
            // 
            // IconControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add( this.labelManufacturer );
            this.Controls.Add( this.labelModel );
            this.Controls.Add( this.labelName );
            this.Controls.Add( this.label3 );
            this.Controls.Add( this.label2 );
            this.Controls.Add( this.label1 );
            this.Name = "IconControl";
            this.Size = new System.Drawing.Size( 600, 32 );
            this.Resize += new System.EventHandler( this.IconControl_Resize );
            this.Paint += new System.Windows.Forms.PaintEventHandler( this.IconControl_Paint );
            this.DoubleClick += new System.EventHandler( this.IconControl_DoubleClick );
            this.ResumeLayout( false );
        }
		#endregion

		#endregion
		#region EVENT HANDLERS
        /// <summary>
        /// Widths snap to steps: 150 becomes 32, 350 becomes 200, 450 becomes 400 and 700 becomes
        /// 600. Each snapped value maps to itself, so the Resize raised by setting Width settles at
        /// once.
        /// </summary>
        private void IconControl_Resize( object sender, EventArgs e )
        {
            if( Width < m_iWidth )
            {
                Width = m_iHeight * 2;
            }
            else if( Width < m_iWidth * 2 )
            {
                Width = m_iWidth;
            }
            else if( Width < m_iWidth * 3 )
            {
                Width = m_iWidth * 2;
            }
            else if( Width >= m_iWidth * 3 )
            {
                Width = m_iWidth * 3;
            }

            Invalidate();
        }

        private void IconControl_Paint( object sender, PaintEventArgs e )
        {
            // Image 0 of each list is drawn when the driver is powered and image 1 when it is off;
            // the 16-pixel list is used when either dimension is under 32.
            if( Height < m_iHeight * 2 || Width < m_iHeight * 2 )
            {
                if( m_driver.PowerState )
                {
                    e.Graphics.DrawImage( image16.Images[ 0 ], 0, 0 );
                }
                else
                {
                    e.Graphics.DrawImage( image16.Images[ 1 ], 0, 0 );
                }
            }
            else if( Width < m_iWidth )
            {
                // Once both dimensions reach 32 the 32-pixel image is drawn at the origin,
                // whatever the width.
                if( m_driver.PowerState )
                {
                    e.Graphics.DrawImage( image32.Images[ 0 ], 0, 0 );
                }
                else
                {
                    e.Graphics.DrawImage( image32.Images[ 1 ], 0, 0 );
                }
            }
            else
            {
                if( m_driver.PowerState )
                {
                    e.Graphics.DrawImage( image32.Images[ 0 ], 0, 0 );
                }
                else
                {
                    e.Graphics.DrawImage( image32.Images[ 1 ], 0, 0 );
                }
            }
        }

        private void IconControl_DoubleClick( object sender, EventArgs e )
        {
            // ShowDialog blocks until the popup is closed.
            FormPopup popupWindow = new FormPopup();

            popupWindow.Text = m_driver.Name;
            popupWindow.AddControl(m_driver.ControlControl);
            popupWindow.MaximizeBox = false;
            popupWindow.ShowDialog();
        }


		#endregion
		#region CALL BACKS

		/// <summary>
		/// Called when [power changed].
		/// </summary>
		private void OnPowerChanged()
		{
            Invalidate();
		}

		/// <summary>
		/// Called when [name changed].
		/// </summary>
		/// <param name="name">The name.</param>
		private void OnNameChanged(string name)
		{
			// Shows the new name, then repaints.
			labelName.Text = name;
            Invalidate();
		}
		#endregion
	}
}
