/*
 * A user control of buttons for pan, tilt, their scans, zoom and home, whose clicks become
 * PtzAction values sent to whoever subscribes to PtzActionReceived. Every button's Click is wired
 * to the one handler ptz_btn_Click, which works out the action from which button was clicked. The
 * Enable methods switch a button, or a pair of buttons, between its normal and disabled image and
 * set Enabled to match. InitializeComponent gives every button its disabled image but leaves
 * Enabled at its default, so only the Enable methods keep the look and the clickability in step.
 */
namespace camera
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class CameraPtzControl
		: UserControl
	{
		private IContainer components;
		private Button home_btn;

		private Button tilt_up_btn;

		private Button tilt_down_btn;

		private Button pan_left_btn;

		private Button pan_right_btn;

		private Label one_lbl;

		private Button tilt_scan_btn;

		private Button pan_scan_btn;

		private Label two_lbl;

		private Button zoom_out_btn;

		private Button zoom_in_btn;

		/// <summary>
		/// Raised with this control as sender and the action of the clicked button.
		/// </summary>
		public event PtzActionHandler PtzActionReceived;

		public CameraPtzControl()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Shared by all nine buttons. With no subscribers it returns before any check, so the
		/// click is dropped. The sender is compared by reference with each button field; it can
		/// match only one of them, so each click raises at most one event.
		/// </summary>
		private void ptz_btn_Click(object sender, EventArgs e)
		{
			if (PtzActionReceived == null)
			{
				return;
			}
			if (sender == pan_left_btn)
			{
				PtzActionReceived(this, new PtzActionEventArgs(PtzAction.PanLeft));
			}
			if (sender == pan_right_btn)
			{
				PtzActionReceived(this, new PtzActionEventArgs(PtzAction.PanRight));
			}
			if (sender == tilt_up_btn)
			{
				PtzActionReceived(this, new PtzActionEventArgs(PtzAction.TiltUp));
			}
			if (sender == tilt_down_btn)
			{
				PtzActionReceived(this, new PtzActionEventArgs(PtzAction.TiltDown));
			}
			if (sender == zoom_in_btn)
			{
				PtzActionReceived(this, new PtzActionEventArgs(PtzAction.ZoomIn));
			}
			if (sender == zoom_out_btn)
			{
				PtzActionReceived(this, new PtzActionEventArgs(PtzAction.ZoomOut));
			}
			if (sender == home_btn)
			{
				PtzActionReceived(this, new PtzActionEventArgs(PtzAction.Home));
			}
			if (sender == tilt_scan_btn)
			{
				PtzActionReceived(this, new PtzActionEventArgs(PtzAction.TiltScan));
			}
			if (sender == pan_scan_btn)
			{
				PtzActionReceived(this, new PtzActionEventArgs(PtzAction.PanScan));
			}
		}

		/// <summary>
		/// Setting the image and Enabled together keeps the look of the button the same as whether
		/// its clicks reach ptz_btn_Click.
		/// </summary>
		public void EnableHomeBtn(bool enabled)
		{
			if (enabled)
			{
				this.home_btn.Image = Properties.Resources.home_btn;
				this.home_btn.Enabled = true;
			}
			else
			{
				this.home_btn.Image = Properties.Resources.home_btn_disabled;
				this.home_btn.Enabled = false;
			}
		}

		/// <summary>
		/// Left and right are switched as a pair, so one cannot be on while the other is off.
		/// </summary>
		public void EnablePanBtn(bool enabled)
		{
			if (enabled)
			{
				this.pan_left_btn.Image = Properties.Resources.pan_left;
				this.pan_left_btn.Enabled = true;
				this.pan_right_btn.Image = Properties.Resources.pan_right;
				this.pan_right_btn.Enabled = true;
			}
			else
			{
				this.pan_left_btn.Image = Properties.Resources.pan_left_disabled;
				this.pan_left_btn.Enabled = false;
				this.pan_right_btn.Image = Properties.Resources.pan_right_disabled;
				this.pan_right_btn.Enabled = false;
			}
		}

		public void EnablePanScanBtn(bool enabled)
		{
			if (enabled)
			{
				this.pan_scan_btn.Image = Properties.Resources.pan;
				this.pan_scan_btn.Enabled = true;
			}
			else
			{
				this.pan_scan_btn.Image = Properties.Resources.pan_disabled;
				this.pan_scan_btn.Enabled = false;
			}
		}

		/// <summary>
		/// Up and down are switched as a pair, in the same way as the pan buttons.
		/// </summary>
		public void EnabletiltBtn(bool enabled)
		{
			if (enabled)
			{
				this.tilt_up_btn.Image = Properties.Resources.tilt_up;
				this.tilt_up_btn.Enabled = true;
				this.tilt_down_btn.Image = Properties.Resources.tilt_down;
				this.tilt_down_btn.Enabled = true;
			}
			else
			{
				this.tilt_up_btn.Image = Properties.Resources.tilt_up_disabled;
				this.tilt_up_btn.Enabled = false;
				this.tilt_down_btn.Image = Properties.Resources.tilt_down_disabled;
				this.tilt_down_btn.Enabled = false;
			}
		}

		public void enableTiltScanBtn(bool enabled)
		{
			if (enabled)
			{
				this.tilt_scan_btn.Image = Properties.Resources.tilt;
				this.tilt_scan_btn.Enabled = true;
			}
			else
			{
				this.tilt_scan_btn.Image = Properties.Resources.tilt_disabled;
				this.tilt_scan_btn.Enabled = false;
			}
		}

		/// <summary>
		/// Zoom out and zoom in are switched together.
		/// </summary>
		public void enableZoomBtn(bool enabled)
		{
			if (enabled)
			{
				this.zoom_out_btn.Image = Properties.Resources.zoom_minus;
				this.zoom_out_btn.Enabled = true;
				this.zoom_in_btn.Image = Properties.Resources.zoom_plus;
				this.zoom_in_btn.Enabled = true;
			}
			else
			{
				this.zoom_out_btn.Image = Properties.Resources.zoom_minus_disabled;
				this.zoom_out_btn.Enabled = false;
				this.zoom_in_btn.Image = Properties.Resources.zoom_plus_disabled;
				this.zoom_in_btn.Enabled = false;
			}
		}

		/// <summary>
		/// This class's InitializeComponent never assigns components, so the null check skips it
		/// and only the base disposal runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out a fixed 152x224 control: the pan and tilt arrows sit in a cross around home,
		/// the two scan buttons sit beside it, and zoom is below. Each button is subscribed to
		/// ptz_btn_Click.
		/// </summary>
		private void InitializeComponent()
		{
			this.one_lbl = new System.Windows.Forms.Label();
			this.two_lbl = new System.Windows.Forms.Label();
			this.zoom_in_btn = new System.Windows.Forms.Button();
			this.zoom_out_btn = new System.Windows.Forms.Button();
			this.pan_scan_btn = new System.Windows.Forms.Button();
			this.tilt_scan_btn = new System.Windows.Forms.Button();
			this.pan_right_btn = new System.Windows.Forms.Button();
			this.pan_left_btn = new System.Windows.Forms.Button();
			this.tilt_down_btn = new System.Windows.Forms.Button();
			this.tilt_up_btn = new System.Windows.Forms.Button();
			this.home_btn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// one_lbl
			// 
			this.one_lbl.AutoSize = true;
			this.one_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.one_lbl.Location = new System.Drawing.Point(5, 4);
			this.one_lbl.Name = "one_lbl";
			this.one_lbl.Size = new System.Drawing.Size(76, 13);
			this.one_lbl.TabIndex = 5;
			this.one_lbl.Text = "Pan and Tilt";
			// 
			// two_lbl
			// 
			this.two_lbl.AutoSize = true;
			this.two_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.two_lbl.Location = new System.Drawing.Point(5, 176);
			this.two_lbl.Name = "two_lbl";
			this.two_lbl.Size = new System.Drawing.Size(38, 13);
			this.two_lbl.TabIndex = 8;
			this.two_lbl.Text = "Zoom";
			// 
			// zoom_in_btn
			// 
			this.zoom_in_btn.Image = global::camera.Properties.Resources.zoom_plus_disabled;
			this.zoom_in_btn.Location = new System.Drawing.Point(65, 195);
			this.zoom_in_btn.Name = "zoom_in_btn";
			this.zoom_in_btn.Size = new System.Drawing.Size(48, 24);
			this.zoom_in_btn.TabIndex = 10;
			this.zoom_in_btn.UseVisualStyleBackColor = true;
			this.zoom_in_btn.Click += new System.EventHandler(this.ptz_btn_Click);
			// 
			// zoom_out_btn
			// 
			this.zoom_out_btn.Image = global::camera.Properties.Resources.zoom_minus_disabled;
			this.zoom_out_btn.Location = new System.Drawing.Point(5, 195);
			this.zoom_out_btn.Name = "zoom_out_btn";
			this.zoom_out_btn.Size = new System.Drawing.Size(48, 24);
			this.zoom_out_btn.TabIndex = 9;
			this.zoom_out_btn.UseVisualStyleBackColor = true;
			this.zoom_out_btn.Click += new System.EventHandler(this.ptz_btn_Click);
			// 
			// pan_scan_btn
			// 
			this.pan_scan_btn.Image = global::camera.Properties.Resources.pan_disabled;
			this.pan_scan_btn.Location = new System.Drawing.Point(35, 141);
			this.pan_scan_btn.Name = "pan_scan_btn";
			this.pan_scan_btn.Size = new System.Drawing.Size(48, 24);
			this.pan_scan_btn.TabIndex = 7;
			this.pan_scan_btn.UseVisualStyleBackColor = true;
			this.pan_scan_btn.Click += new System.EventHandler(this.ptz_btn_Click);
			// 
			// tilt_scan_btn
			// 
			this.tilt_scan_btn.Image = global::camera.Properties.Resources.tilt_disabled;
			this.tilt_scan_btn.Location = new System.Drawing.Point(123, 53);
			this.tilt_scan_btn.Name = "tilt_scan_btn";
			this.tilt_scan_btn.Size = new System.Drawing.Size(24, 48);
			this.tilt_scan_btn.TabIndex = 6;
			this.tilt_scan_btn.UseVisualStyleBackColor = true;
			this.tilt_scan_btn.Click += new System.EventHandler(this.ptz_btn_Click);
			// 
			// pan_right_btn
			// 
			this.pan_right_btn.Image = global::camera.Properties.Resources.pan_right_disabled;
			this.pan_right_btn.Location = new System.Drawing.Point(81, 61);
			this.pan_right_btn.Name = "pan_right_btn";
			this.pan_right_btn.Size = new System.Drawing.Size(32, 32);
			this.pan_right_btn.TabIndex = 4;
			this.pan_right_btn.UseVisualStyleBackColor = true;
			this.pan_right_btn.Click += new System.EventHandler(this.ptz_btn_Click);
			// 
			// pan_left_btn
			// 
			this.pan_left_btn.Image = global::camera.Properties.Resources.pan_left_disabled;
			this.pan_left_btn.Location = new System.Drawing.Point(5, 61);
			this.pan_left_btn.Name = "pan_left_btn";
			this.pan_left_btn.Size = new System.Drawing.Size(32, 32);
			this.pan_left_btn.TabIndex = 3;
			this.pan_left_btn.UseVisualStyleBackColor = true;
			this.pan_left_btn.Click += new System.EventHandler(this.ptz_btn_Click);
			// 
			// tilt_down_btn
			// 
			this.tilt_down_btn.Image = global::camera.Properties.Resources.tilt_down_disabled;
			this.tilt_down_btn.Location = new System.Drawing.Point(43, 99);
			this.tilt_down_btn.Name = "tilt_down_btn";
			this.tilt_down_btn.Size = new System.Drawing.Size(32, 32);
			this.tilt_down_btn.TabIndex = 2;
			this.tilt_down_btn.UseVisualStyleBackColor = true;
			this.tilt_down_btn.Click += new System.EventHandler(this.ptz_btn_Click);
			// 
			// tilt_up_btn
			// 
			this.tilt_up_btn.Image = global::camera.Properties.Resources.tilt_up_disabled;
			this.tilt_up_btn.Location = new System.Drawing.Point(43, 23);
			this.tilt_up_btn.Name = "tilt_up_btn";
			this.tilt_up_btn.Size = new System.Drawing.Size(32, 32);
			this.tilt_up_btn.TabIndex = 1;
			this.tilt_up_btn.UseVisualStyleBackColor = true;
			this.tilt_up_btn.Click += new System.EventHandler(this.ptz_btn_Click);
			// 
			// home_btn
			// 
			this.home_btn.Image = global::camera.Properties.Resources.home_btn_disabled;
			this.home_btn.Location = new System.Drawing.Point(43, 61);
			this.home_btn.Name = "home_btn";
			this.home_btn.Size = new System.Drawing.Size(32, 32);
			this.home_btn.TabIndex = 0;
			this.home_btn.UseVisualStyleBackColor = true;
			this.home_btn.Click += new System.EventHandler(this.ptz_btn_Click);
			// 
			// CameraPtzControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.zoom_in_btn);
			this.Controls.Add(this.zoom_out_btn);
			this.Controls.Add(this.two_lbl);
			this.Controls.Add(this.pan_scan_btn);
			this.Controls.Add(this.tilt_scan_btn);
			this.Controls.Add(this.one_lbl);
			this.Controls.Add(this.pan_right_btn);
			this.Controls.Add(this.pan_left_btn);
			this.Controls.Add(this.tilt_down_btn);
			this.Controls.Add(this.tilt_up_btn);
			this.Controls.Add(this.home_btn);
			this.Name = "CameraPtzControl";
			this.Size = new System.Drawing.Size(152, 224);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
