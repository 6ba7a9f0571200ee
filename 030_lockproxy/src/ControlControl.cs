/*
 * Operator panel for one lock: three buttons send lock, unlock and toggle commands straight to the
 * driver. The toggle button's image and an unverified-state icon follow the driver's
 * CurrentLockStatus. The constructor subscribes to the driver's UpdateDisplay event and Dispose
 * removes that subscription, so the driver keeps no reference to a disposed control. Status is
 * drawn once on Load and again on every UpdateDisplay, and calls from other threads are moved onto
 * the UI thread first.
 */
using System;
using Quasario.Common.Driver;

namespace lock_proxy
{
	/// <summary>
	/// ControlControl.
	/// </summary>
	public class ControlControl : System.Windows.Forms.UserControl
	{

        /// <summary>
        /// Clean up resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Remove our listener to this event when Controller UI disposes this control
            m_driver.UpdateDisplay -= new UpdateDisplayHandler(UpdateControlControlDisplay);

            // Unsubscribing above runs whatever the value of disposing; the designer container is
            // released only when disposing is true.
            if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}
        #region variables
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonUnlock;
        private System.Windows.Forms.Button buttonLock;
        private System.Windows.Forms.Button buttonToggle;
        private System.Windows.Forms.Label lblLock;
        private System.Windows.Forms.Label lblToggle;
        private System.Windows.Forms.Label lblTurnOn;
		private System.Windows.Forms.Label lblTitle;

		/// <summary>
		/// A reference to the driver object.
		/// </summary>
		private readonly Driver m_driver;
        /// <summary>
        /// Visible only while the driver reports LockStatus.UNKNOWN; SetToggleButtonImage hides it
        /// for LOCKED, UNLOCKED and FAULT.
        /// </summary>
        private System.Windows.Forms.PictureBox pb_Unverified;
        #endregion
        #region methods

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="driver">A reference to the driver object.</param>
		public ControlControl(Driver driver)
			: base()
		{
			InitializeComponent();

			// Must be assigned before the subscription below dereferences it; Dispose uses the
			// same field to unsubscribe, so it has to stay non-null.
			m_driver = driver;

            // Connect the listener to update display event
            m_driver.UpdateDisplay += new UpdateDisplayHandler(UpdateControlControlDisplay);
		}


		#region Designer Generated Code

		/// <summary>
		/// Initialize the visual components of this control.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlControl));
            this.buttonUnlock = new System.Windows.Forms.Button();
            this.buttonLock = new System.Windows.Forms.Button();
            this.buttonToggle = new System.Windows.Forms.Button();
            this.lblLock = new System.Windows.Forms.Label();
            this.lblToggle = new System.Windows.Forms.Label();
            this.lblTurnOn = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pb_Unverified = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Unverified)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonUnlock
            // 
            this.buttonUnlock.BackColor = System.Drawing.Color.Transparent;
            this.buttonUnlock.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonUnlock.Image = global::lock_proxy.Properties.Resources.relaysingle_doorlock_close_lg;
            this.buttonUnlock.Location = new System.Drawing.Point(254, 38);
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.Size = new System.Drawing.Size(32, 32);
            this.buttonUnlock.TabIndex = 2;
            this.buttonUnlock.UseVisualStyleBackColor = false;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonLock
            // 
            this.buttonLock.BackColor = System.Drawing.Color.Transparent;
            this.buttonLock.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonLock.Image = global::lock_proxy.Properties.Resources.relaysingle_doorlock_open_lg;
            this.buttonLock.Location = new System.Drawing.Point(50, 38);
            this.buttonLock.Name = "buttonLock";
            this.buttonLock.Size = new System.Drawing.Size(32, 32);
            this.buttonLock.TabIndex = 3;
            this.buttonLock.UseVisualStyleBackColor = false;
            this.buttonLock.Click += new System.EventHandler(this.buttonOpen_Click);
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
            // lblLock
            // 
            this.lblLock.BackColor = System.Drawing.Color.Transparent;
            this.lblLock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblLock.Location = new System.Drawing.Point(10, 77);
            this.lblLock.Name = "lblLock";
            this.lblLock.Size = new System.Drawing.Size(110, 24);
            this.lblLock.TabIndex = 5;
            this.lblLock.Text = "Lock";
            this.lblLock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.lblTurnOn.Text = "Unlock";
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
            this.pb_Unverified.Image = ((System.Drawing.Image)(resources.GetObject("pb_Unverified.Image")));
            this.pb_Unverified.InitialImage = ((System.Drawing.Image)(resources.GetObject("pb_Unverified.InitialImage")));
            this.pb_Unverified.Location = new System.Drawing.Point(172, 54);
            this.pb_Unverified.MaximumSize = new System.Drawing.Size(16, 16);
            this.pb_Unverified.MinimumSize = new System.Drawing.Size(16, 16);
            this.pb_Unverified.Name = "pb_Unverified";
            this.pb_Unverified.Size = new System.Drawing.Size(16, 16);
            this.pb_Unverified.TabIndex = 11;
            this.pb_Unverified.TabStop = false;
            // 
            // ControlControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.pb_Unverified);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblTurnOn);
            this.Controls.Add(this.lblToggle);
            this.Controls.Add(this.lblLock);
            this.Controls.Add(this.buttonToggle);
            this.Controls.Add(this.buttonLock);
            this.Controls.Add(this.buttonUnlock);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ControlControl";
            this.Size = new System.Drawing.Size(357, 132);
            this.Load += new System.EventHandler(this.ControlControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Unverified)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        #region event handlers
        /// <summary>
        /// Button handlers only forward to the driver and change no images; the toggle image
        /// changes only through SetToggleButtonImage on Load or UpdateDisplay.
        /// </summary>
        private void buttonToggle_Click(object sender, System.EventArgs e)
        {
            m_driver.SendCommandToggle();
        }

        private void buttonOpen_Click(object sender, System.EventArgs e)
        {
            m_driver.SendCommandLock();
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            m_driver.SendCommandUnlock();
        }

        /// <summary>
        /// Event handler for the control's load event. Sets the title bar of
        /// the driver to the driver's name.
        /// </summary>
        private void ControlControl_Load(object sender, EventArgs e)
        {
            lblTitle.Text = m_driver.Name;
            // Draws the status the driver already holds instead of waiting for the first
            // UpdateDisplay.
            SetToggleButtonImage();
        }

        /// <summary>
        /// Listener function to be called when we receive the notification from the driver.cs
        /// that the update display event has been fired.
        /// We should ensure that we run this code in the same thread that created our control,
        /// the UI thread.  Otherwise, we won't see any changes.
        /// </summary>
        private void UpdateControlControlDisplay()
        {
            //ensure we're running in the right thread
            if (this.InvokeRequired) 
            {
                //force it to and then get out of this instance...
                this.Invoke(new UpdateDisplayHandler(UpdateControlControlDisplay));
                // Invoke runs this method again on the UI thread and waits for it to finish, so
                // returning here keeps the calling thread from touching the controls itself.
                return;
            }
            SetToggleButtonImage();

        }
        /// <summary>
        /// Maps the driver's lock status to the toggle image and the unverified icon. For example,
        /// LOCKED hides the icon and shows the open-door image, while UNKNOWN shows the icon with
        /// the closed-door image.
        /// </summary>
        private void SetToggleButtonImage()
        {
            switch (m_driver.CurrentLockStatus)
            {
                case LockStatus.UNKNOWN:
                    pb_Unverified.Visible = true;
                    buttonToggle.Image = lock_proxy.Properties.Resources.relaysingle_doorlock_close_lg;
                    break;
                case LockStatus.LOCKED:
                    pb_Unverified.Visible = false;
                    buttonToggle.Image = lock_proxy.Properties.Resources.relaysingle_doorlock_open_lg;
                    break;
                case LockStatus.UNLOCKED:
                    pb_Unverified.Visible = false;
                    buttonToggle.Image = lock_proxy.Properties.Resources.relaysingle_doorlock_close_lg;
                    break;
                case LockStatus.FAULT:
                    pb_Unverified.Visible = false;
                    buttonToggle.Image = lock_proxy.Properties.Resources.ico_sec_eme_panic;
                    break;
                // Any other status leaves both the image and the icon as they were.
                default:
                    break;
            }
        }
        #endregion
        #endregion
    }
	
}
