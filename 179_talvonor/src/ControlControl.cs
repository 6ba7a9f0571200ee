/*
 * A scene control for one relay. Its three buttons send the open, toggle and close commands
 * through the Driver passed to the constructor. When the control loads, its images and captions
 * are taken from that driver's States and Name. The control subscribes to the driver's
 * UpdateDisplay in the constructor and unsubscribes in Dispose. Each update redraws the toggle
 * button with the current state's image and sets two small status icons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common;

namespace talvonor
{
	public class ControlControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonOpen;
		private System.Windows.Forms.Button buttonToggle;
		private System.Windows.Forms.Label lblTurnOff;
		private System.Windows.Forms.Label lblToggle;
		private System.Windows.Forms.Label lblTurnOn;
		private System.Windows.Forms.Label lblTitle;
		private readonly Driver m_driver;
		private System.Windows.Forms.PictureBox pb_Unverified;
		private System.Windows.Forms.PictureBox pb_UnBound;

		public ControlControl(Driver driver)
		{
			InitializeComponent();

			m_driver = driver;
			// The subscription holds a reference to this control, so it must be removed in
			// Dispose.
			m_driver.UpdateDisplay += UpdateControlControlDisplay;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Unsubscribing first stops the driver from reaching this control after its child
			// controls are disposed.
			m_driver.UpdateDisplay -= UpdateControlControlDisplay;

			if (disposing && (components != null))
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlControl));
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonOpen = new System.Windows.Forms.Button();
			this.buttonToggle = new System.Windows.Forms.Button();
			this.lblTurnOff = new System.Windows.Forms.Label();
			this.lblToggle = new System.Windows.Forms.Label();
			this.lblTurnOn = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.pb_Unverified = new System.Windows.Forms.PictureBox();
			this.pb_UnBound = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pb_Unverified)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_UnBound)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonClose
			// 
			this.buttonClose.BackColor = System.Drawing.Color.Transparent;
			this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonClose.Location = new System.Drawing.Point(254, 38);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(32, 32);
			this.buttonClose.TabIndex = 2;
			this.buttonClose.UseVisualStyleBackColor = false;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonOpen
			// 
			this.buttonOpen.BackColor = System.Drawing.Color.Transparent;
			this.buttonOpen.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonOpen.Location = new System.Drawing.Point(50, 38);
			this.buttonOpen.Name = "buttonOpen";
			this.buttonOpen.Size = new System.Drawing.Size(32, 32);
			this.buttonOpen.TabIndex = 3;
			this.buttonOpen.UseVisualStyleBackColor = false;
			this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
			// 
			// buttonToggle
			// 
			this.buttonToggle.BackColor = System.Drawing.Color.Transparent;
			this.buttonToggle.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonToggle.Location = new System.Drawing.Point(155, 38);
			this.buttonToggle.Name = "buttonToggle";
			this.buttonToggle.Size = new System.Drawing.Size(32, 32);
			this.buttonToggle.TabIndex = 0;
			this.buttonToggle.UseVisualStyleBackColor = false;
			this.buttonToggle.Click += new System.EventHandler(this.buttonToggle_Click);
			// 
			// lblTurnOff
			// 
			this.lblTurnOff.BackColor = System.Drawing.Color.Transparent;
			this.lblTurnOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblTurnOff.Location = new System.Drawing.Point(10, 77);
			this.lblTurnOff.Name = "lblTurnOff";
			this.lblTurnOff.Size = new System.Drawing.Size(110, 24);
			this.lblTurnOff.TabIndex = 5;
			this.lblTurnOff.Text = "Turn Off";
			this.lblTurnOff.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblToggle
			// 
			this.lblToggle.BackColor = System.Drawing.Color.Transparent;
			this.lblToggle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblToggle.Location = new System.Drawing.Point(128, 77);
			this.lblToggle.Name = "lblToggle";
			this.lblToggle.Size = new System.Drawing.Size(88, 24);
			this.lblToggle.TabIndex = 7;
			this.lblToggle.Text = "Toggle";
			this.lblToggle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTurnOn
			// 
			this.lblTurnOn.BackColor = System.Drawing.Color.Transparent;
			this.lblTurnOn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblTurnOn.Location = new System.Drawing.Point(222, 77);
			this.lblTurnOn.Name = "lblTurnOn";
			this.lblTurnOn.Size = new System.Drawing.Size(110, 24);
			this.lblTurnOn.TabIndex = 8;
			this.lblTurnOn.Text = "Turn On";
			this.lblTurnOn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblTitle.ForeColor = System.Drawing.SystemColors.Info;
			this.lblTitle.Location = new System.Drawing.Point(42, 6);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(256, 16);
			this.lblTitle.TabIndex = 9;
			this.lblTitle.Text = "Single Relay";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pb_Unverified
			// 
			this.pb_Unverified.Image = global::talvonor.Properties.Resources.Unverified_lg;
			this.pb_Unverified.InitialImage = global::talvonor.Properties.Resources.Unverified_lg;
			this.pb_Unverified.Location = new System.Drawing.Point(172, 54);
			this.pb_Unverified.MaximumSize = new System.Drawing.Size(16, 16);
			this.pb_Unverified.MinimumSize = new System.Drawing.Size(16, 16);
			this.pb_Unverified.Name = "pb_Unverified";
			this.pb_Unverified.Size = new System.Drawing.Size(16, 16);
			this.pb_Unverified.TabIndex = 11;
			this.pb_Unverified.TabStop = false;
			// 
			// pb_UnBound
			// 
			this.pb_UnBound.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pb_UnBound.BackgroundImage")));
			this.pb_UnBound.InitialImage = ((System.Drawing.Image)(resources.GetObject("pb_UnBound.InitialImage")));
			this.pb_UnBound.Location = new System.Drawing.Point(194, 54);
			this.pb_UnBound.MaximumSize = new System.Drawing.Size(16, 16);
			this.pb_UnBound.MinimumSize = new System.Drawing.Size(16, 16);
			this.pb_UnBound.Name = "pb_UnBound";
			this.pb_UnBound.Size = new System.Drawing.Size(16, 16);
			this.pb_UnBound.TabIndex = 12;
			this.pb_UnBound.TabStop = false;
			// 
			// ControlControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.pb_UnBound);
			this.Controls.Add(this.pb_Unverified);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblTurnOn);
			this.Controls.Add(this.lblToggle);
			this.Controls.Add(this.lblTurnOff);
			this.Controls.Add(this.buttonToggle);
			this.Controls.Add(this.buttonOpen);
			this.Controls.Add(this.buttonClose);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ControlControl";
			this.Size = new System.Drawing.Size(357, 132);
			this.Load += new System.EventHandler(this.ControlControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.pb_Unverified)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pb_UnBound)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private void buttonToggle_Click(object sender, System.EventArgs e)
		{
			m_driver.SendCommandToggle();
		}

		private void buttonOpen_Click(object sender, System.EventArgs e)
		{
			m_driver.SendCommandOpen();
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			m_driver.SendCommandClose();
		}

		private void ControlControl_Load(object sender, System.EventArgs e)
		{
			buttonOpen.Image = m_driver.States[1].LargeImage;
			buttonClose.Image = m_driver.States[2].LargeImage;

			lblTurnOff.Text = m_driver.States[1].Label;
			lblTurnOn.Text = m_driver.States[2].Label;
			lblTitle.Text = m_driver.Name;

			SetToggleButtonImage();
		}

		/// <summary>
		/// UpdateDisplay can be raised on a thread that does not own the control. In that case,
		/// Invoke runs this same method again on the UI thread, and the return keeps the first call
		/// away from the controls.
		/// </summary>
		private void UpdateControlControlDisplay()
		{
			if (InvokeRequired)
			{
				Invoke(new Quasario.Common.Driver.UpdateDisplayHandler(UpdateControlControlDisplay));
				return;
			}

			SetToggleButtonImage();
		}

		private void SetToggleButtonImage()
		{
			buttonToggle.Image = m_driver.CurrentState.LargeImage;
			// At most one icon shows. Unbound feedback shows pb_UnBound. Bound but unverified
			// shows pb_Unverified. Bound and verified hides both.
			pb_Unverified.Visible = !m_driver.IsVerified && m_driver.FeedbackBound;
			pb_UnBound.Visible = !m_driver.FeedbackBound;
		}
	}
}
