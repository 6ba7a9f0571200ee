/*
 * Draws the sensor's status icon along with a row showing name, model and manufacturer. It
 * subscribes to the Driver's UpdateDisplay in the constructor, unsubscribes in Dispose, asks the
 * driver for full status on load, and repaints whenever notified. Paint chooses the small or large
 * state image based on size and overlays an unbound or unverified badge.
 */
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using bridelio.Properties;

namespace bridelio
{
	/// <summary>
	/// Summary description for IconControl.
	/// </summary>
	public class IconControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelManufacturer;
		private System.Windows.Forms.Label labelModel;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private readonly Driver m_driver;
		/// <summary>
		/// Base sizes for Resize and Paint. Twice m_iHeight (32) is the small-icon threshold, and
		/// m_iWidth (200) is the width step.
		/// </summary>
		private int m_iHeight = 16;
		private int m_iWidth = 200;
		

		public IconControl(bridelio.Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
			labelName.Text = m_driver.Name;
			labelModel.Text = "Not Implemented";
			labelManufacturer.Text = "Not Implemented";
			m_driver.UpdateDisplay+= new UpdateDisplayHandler(UpdateIconControlDisplay);

		}

		protected override void Dispose( bool disposing )
		{
			// A new delegate removes the subscription because delegates compare by target and
			// method. Without this line, the driver would keep the control reachable after
			// disposal.
			m_driver.UpdateDisplay-= new UpdateDisplayHandler(UpdateIconControlDisplay);
			if(disposing && components != null)
			{
				components.Dispose();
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
            this.labelManufacturer = new System.Windows.Forms.Label();
            this.labelModel = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelManufacturer
            // 
            this.labelManufacturer.Location = new System.Drawing.Point(480, 0);
            this.labelManufacturer.Name = "labelManufacturer";
            this.labelManufacturer.Size = new System.Drawing.Size(112, 24);
            this.labelManufacturer.TabIndex = 21;
            // 
            // labelModel
            // 
            this.labelModel.Location = new System.Drawing.Point(248, 0);
            this.labelModel.Name = "labelModel";
            this.labelModel.Size = new System.Drawing.Size(144, 24);
            this.labelModel.TabIndex = 20;
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(72, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(120, 24);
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
            this.Load += new System.EventHandler(this.IconControl_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.IconControl_Paint);
            this.Resize += new System.EventHandler(this.IconControl_Resize);
            this.ResumeLayout(false);

		}
		#endregion

		private void IconControl_Load(object sender, System.EventArgs e)
		{
			// Requests full status as soon as the icon appears, so the first paint after the reply
			// reflects the real sensor.
			m_driver.QuerySensorStatus();
		}
		private void IconControl_Resize(object sender, System.EventArgs e)
		{
			// Snaps the width to a step: below 200 becomes 32, 200 to 399 becomes 200, 400 to 599
			// becomes 400, and 600 or more becomes 600. For example, 450 becomes 400. Setting
			// Width raises Resize again, and that pass keeps the same value.
			if (this.Width < m_iWidth)
			{
				this.Width = (m_iHeight*2);
			}
			else if (this.Width < m_iWidth*2)
			{
				this.Width = m_iWidth;
			}
			else if (this.Width < m_iWidth*3)
			{
				this.Width = m_iWidth*2;
			}
			else if (this.Width >= m_iWidth*3)
			{
				this.Width = m_iWidth*3;
			}

			this.Invalidate();
		}

		private void IconControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// If either dimension is under 32, the small image is drawn with its badge at 8,8;
			// otherwise the large image is drawn with its badge at 16,16. Unbound is checked
			// first, so a sensor that is both unbound and unverified shows only the unbound badge.
			if (this.Height < m_iHeight*2 || this.Width < m_iHeight*2)
			{
				e.Graphics.DrawImage(m_driver.CurrentState.SmallImage, 0, 0);
                if( m_driver.FeedbackBound == false )
                    e.Graphics.DrawImage(Resources.Unbound_sm, 8, 8);
                else if ( m_driver.IsVerified == false )
                    e.Graphics.DrawImage(Resources.Unverified_sm, 8, 8);
			}
			else
			{
				e.Graphics.DrawImage(m_driver.CurrentState.LargeImage, 0, 0);
                if (m_driver.FeedbackBound == false)
                    e.Graphics.DrawImage(Resources.Unbound_lg, 16, 16);
                else if (m_driver.IsVerified == false)
                    e.Graphics.DrawImage(Resources.Unverified_lg, 16, 16);
			}
		}
		private void UpdateIconControlDisplay()
		{
			// UpdateDisplay may be raised off the UI thread. Invoke reruns this method on the
			// control's thread, where Invalidate schedules a repaint.
			if (this.InvokeRequired)
			{
				this.Invoke(new UpdateDisplayHandler(UpdateIconControlDisplay));
			}
			else
			{
				this.Invalidate();
			}
		}
	}
}//end namespace
