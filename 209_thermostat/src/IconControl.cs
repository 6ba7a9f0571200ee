/*
 * Shows a thermostat's name, current temperature and HVAC mode, and redraws them as the driver
 * raises change events. Those events may arrive on another thread, so each handler first re-queues
 * itself onto the UI thread with BeginInvoke. The control's width snaps to fixed steps, and Paint
 * draws a 16 or 32 pixel icon depending on the size. A double-click opens a modal popup that hosts
 * the driver's ControlControl. Dispose removes the driver event handlers that the constructor
 * attached.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Quasario.Common.Driver;

namespace thermostat
{
	/// <summary>
	/// Summary description for IconControl.
	/// </summary>
	public class IconControl : UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList image32;
		private System.Windows.Forms.ImageList image16;
		private Label labelName;
		private Label label3;
		private Label label2;
		private Label label1;
		private Label lblMode;
		private Label lblTemp;
		private readonly Driver m_driver;
		/// <summary>
		/// Side of the small icon. Sizes below twice this value (32) draw the 16 pixel image.
		/// </summary>
		private int m_iHeight = 16;
		/// <summary>
		/// Step size for width snapping in IconControl_Resize.
		/// </summary>
		private int m_iWidth = 200;

		public IconControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
			// Handlers are attached before the driver is queried, and the labels are then filled
			// directly from the driver's current values.
			m_driver.HVACModeChanged += new HVACModeChangedHandler(OnModeChange);
			m_driver.TemperatureChanged += new TemperatureChangedHandler(OnTempChange);
			m_driver.NameChanged += new NameChangedEventHandler(OnNameChanged);
			m_driver.QueryThermostatInfo();
			m_driver.GetCurrentSettings();

			lblTemp.Text = m_driver.CurrentTemperature.ToString();

			OnModeChange();
			labelName.Text = m_driver.Name;

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Unsubscribing with a new delegate works because delegates compare equal when
				// they share a target and method. Without this, the driver would keep calling into
				// a disposed control.
				m_driver.HVACModeChanged -= new HVACModeChangedHandler(OnModeChange);
				m_driver.TemperatureChanged -= new TemperatureChangedHandler(OnTempChange);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IconControl));
			this.image32 = new System.Windows.Forms.ImageList(this.components);
			this.image16 = new System.Windows.Forms.ImageList(this.components);
			this.lblMode = new System.Windows.Forms.Label();
			this.lblTemp = new System.Windows.Forms.Label();
			this.labelName = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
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
			this.lblMode.Location = new System.Drawing.Point(139, 16);
			this.lblMode.Name = "lblMode";
			this.lblMode.Size = new System.Drawing.Size(233, 16);
			this.lblMode.TabIndex = 21;
			// 
			// lblTemp
			// 
			this.lblTemp.Location = new System.Drawing.Point(72, 16);
			this.lblTemp.Name = "lblTemp";
			this.lblTemp.Size = new System.Drawing.Size(24, 16);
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
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(102, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(36, 16);
			this.label3.TabIndex = 18;
			this.label3.Text = "Mode:";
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

		private void IconControl_Resize(object sender, System.EventArgs e)
		{
			if(this.Width < m_iWidth)
			{
				// Width snaps as follows: 150 becomes 32, 350 becomes 200, 450 becomes 400, and
				// 700 becomes 600. Setting Width raises Resize again, but every snapped value maps
				// to itself, so it settles after one more pass.
				this.Width = m_iHeight * 2;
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
				this.Width = m_iWidth*3;
			}
			
			this.Invalidate();
		}

		private void IconControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (this.Height < (m_iHeight*2) || this.Width < (m_iHeight*2))
			{
				// A control narrower or shorter than 32 gets the 16 pixel image. Every other size
				// draws the 32 pixel image.
				e.Graphics.DrawImage(image16.Images[0], 0, 0);
				return;
			}
			if(this.Width < (m_iWidth))
			{
				e.Graphics.DrawImage(image32.Images[0], 0, 0);
				return;
			}
			e.Graphics.DrawImage(image32.Images[0], 0, 0);
			return;
		}

		private void IconControl_DoubleClick(object sender, System.EventArgs e)
		{
			FormPopup popup = new FormPopup();
			popup.AddControl(m_driver.ControlControl);
			popup.Text = m_driver.Name;
			popup.MaximizeBox = false;
			// Blocks until the popup is closed.
			popup.ShowDialog();
		}

		private void OnModeChange()
		{
			if(InvokeRequired) 
			{
				// Re-runs this method on the UI thread and returns immediately.
				BeginInvoke(new HVACModeChangedHandler(OnModeChange));
				return;
			}

			string current_mode = m_driver.CurrentHVACMode;

			// Shortens the emergency heat mode to "EM. HEAT" and merges both automatic modes into
			// "AUTO". Any other mode string is shown unchanged.
			if (current_mode == "EMERGENCYHEAT") lblMode.Text = "EM. HEAT";
			else if (current_mode == "AUTOHEAT" || current_mode == "AUTOCOOL") lblMode.Text = "AUTO";
			else lblMode.Text = current_mode;

			Invalidate();
		}

		private void OnTempChange()
		{
			if(InvokeRequired) 
			{
				BeginInvoke(new TemperatureChangedHandler(OnTempChange));
				return;
			}

			lblTemp.Text = m_driver.CurrentTemperature.ToString();
			Invalidate();
		}

		private void OnNameChanged(string name)
		{
			if(InvokeRequired) 
			{
				// The name is passed as the delegate's argument so the UI-thread call receives it.
				BeginInvoke(new NameChangedEventHandler(OnNameChanged), name);
				return;
			}

			labelName.Text = name;
			Invalidate();
		}

		private void IconControl_Load(object sender, System.EventArgs e)
		{
			// Refills the temperature and mode labels when the control loads. The mode here is the
			// raw driver string, without the shortening done in OnModeChange.
			lblTemp.Text = m_driver.CurrentTemperature.ToString();
			lblMode.Text = m_driver.CurrentHVACMode.ToString();
		}
	}
}
