/*
 * Lets the user pick one of three lock commands (unlock, lock, toggle) through radio buttons and
 * registers each choice with the inherited command machinery. The Load handler labels each button
 * from the driver's command descriptions, wraps each command in a ProxyCommand inside a
 * BaseCommandInfoSimple, and stores the three in m_AllCommandsInfo under the enum names. It then
 * selects lock as the current command. Radio clicks go through RenewDisplay, which forwards to the
 * base class only after m_InitializationComplete is set at the end of Load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Common.Driver;


namespace lock_proxy
{
	/// <summary>
	/// CommandsControl provides a UI for selecting among the lock 
	/// commands
	/// </summary>
	public class CommandsControl : BaseCommandsControl
	{
		#region components

		// Designer members
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Each radio button's Tag holds its command's enum name ("LOCK", "UNLOCK", "TOGGLE"), the
		/// same strings the Load handler uses as m_AllCommandsInfo keys.
		/// </summary>
		private System.Windows.Forms.RadioButton radioLock;
		private System.Windows.Forms.RadioButton radioUnlock;
		private System.Windows.Forms.RadioButton radioToggle;
		private System.Windows.Forms.PictureBox pictureLock;
		private System.Windows.Forms.PictureBox pictureUnlock;
		#endregion

		#region variables

		/// <summary>
		/// A reference to the driver object.
		/// </summary>
		private readonly Driver m_driver;

        /// <summary>
        /// Helper containing romeo info about a command (unlock in this case)
        /// </summary>
        private BaseCommandInfoSimple m_UnlockInfo;

        /// <summary>
        /// Helper containing romeo info about a command (lock in this case)
        /// </summary>
        private BaseCommandInfoSimple m_LockInfo;

        /// <summary>
        /// Helper containing romeo info about a command (toggle in this case)
        /// </summary>
        private BaseCommandInfoSimple m_ToggleRelayInfo;
		#endregion

        #region methods

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="driver">A reference to the driver object.</param>
        public CommandsControl(Driver driver)
			: base()
		{
			InitializeComponent();

			m_driver = driver;
		}

		/// <summary>
		/// Clean up resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Designer Generated Code

		/// <summary>
		/// Initialize the visual components of this control.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new 
                System.ComponentModel.ComponentResourceManager(
                typeof(CommandsControl));

            this.radioLock = new System.Windows.Forms.RadioButton();
			this.radioUnlock = new System.Windows.Forms.RadioButton();
			this.pictureLock = new System.Windows.Forms.PictureBox();
            this.pictureUnlock = new System.Windows.Forms.PictureBox();
            this.radioToggle = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureUnlock)).BeginInit();
            this.SuspendLayout();
            // 
            // radioLock
            // 
            this.radioLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.radioLock.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioLock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioLock.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radioLock.Location = new System.Drawing.Point(48, 8);
            this.radioLock.Name = "radioLock";
            this.radioLock.Size = new System.Drawing.Size(208, 32);
            this.radioLock.TabIndex = 0;
            this.radioLock.Tag = "LOCK";
            this.radioLock.Text = "Lock";
            this.radioLock.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioLock.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // radioUnlock
            // 
            this.radioUnlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.radioUnlock.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioUnlock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioUnlock.Image = ((System.Drawing.Image)(resources.GetObject("radioUnlock.Image")));
            this.radioUnlock.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radioUnlock.Location = new System.Drawing.Point(48, 48);
            this.radioUnlock.Name = "radioUnlock";
            this.radioUnlock.Size = new System.Drawing.Size(208, 32);
            this.radioUnlock.TabIndex = 1;
            this.radioUnlock.Tag = "UNLOCK";
            this.radioUnlock.Text = "Unlock";
            this.radioUnlock.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioUnlock.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // pictureLock
            // 
            this.pictureLock.Location = new System.Drawing.Point(8, 8);
            this.pictureLock.Name = "pictureLock";
            this.pictureLock.Size = new System.Drawing.Size(32, 32);
            this.pictureLock.TabIndex = 2;
            this.pictureLock.TabStop = false;
            // 
            // pictureUnlock
            // 
            this.pictureUnlock.Location = new System.Drawing.Point(8, 48);
            this.pictureUnlock.Name = "pictureUnlock";
            this.pictureUnlock.Size = new System.Drawing.Size(32, 32);
            this.pictureUnlock.TabIndex = 3;
            this.pictureUnlock.TabStop = false;
            // 
            // radioToggle
            // 
            this.radioToggle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
             | System.Windows.Forms.AnchorStyles.Right));
            this.radioToggle.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioToggle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioToggle.Image = ((System.Drawing.Image)(resources.GetObject("radioToggle.Image")));
            this.radioToggle.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radioToggle.Location = new System.Drawing.Point(48, 88);
            this.radioToggle.Name = "radioToggle";
            this.radioToggle.Size = new System.Drawing.Size(208, 32);
            this.radioToggle.TabIndex = 4;
            this.radioToggle.Tag = "TOGGLE";
            this.radioToggle.Text = "Toggle";
            this.radioToggle.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioToggle.Click += new System.EventHandler(this.RenewDisplay);
            // 
            // CommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.radioToggle);
            this.Controls.Add(this.pictureUnlock);
            this.Controls.Add(this.pictureLock);
            this.Controls.Add(this.radioUnlock);
            this.Controls.Add(this.radioLock);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(312, 216);
            this.Load += new System.EventHandler(CommandsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureLock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureUnlock)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        #region event handlers
        /// <summary>
        /// Event handler for this control's load event. Sets up text for
        /// radio buttons and creates command info objects for unlock, lock
        /// and toggle.
        /// </summary>
        private void CommandsControl_Load(object sender, EventArgs e)
        {
            // Driver commands are read by position: index 0 is used for unlock, 1 for lock and 2
            // for toggle, so the driver's command list must keep that order and hold at least
            // three entries.
            radioUnlock.Text = 
                (C4System.Instance.ItemManager.ReplaceText(
                    m_driver.DeviceID,
                    m_driver.Commands[0].RawDescription));
            // The info object is built from the button's text, so the label must be set before
            // this line.
            m_UnlockInfo = new BaseCommandInfoSimple(
                CreateProxyCommand(Command.UNLOCK),
                radioUnlock.Text,
                radioUnlock);

            radioLock.Text = 
                (C4System.Instance.ItemManager.ReplaceText(
                    m_driver.DeviceID,
                    m_driver.Commands[1].RawDescription));
            m_LockInfo = new BaseCommandInfoSimple(
                CreateProxyCommand(Command.LOCK),
                radioLock.Text,
                radioLock);

            radioToggle.Text = 
                (C4System.Instance.ItemManager.ReplaceText(
                    m_driver.DeviceID,
                    m_driver.Commands[2].RawDescription));
            m_ToggleRelayInfo = new BaseCommandInfoSimple(
                CreateProxyCommand(Command.TOGGLE),
                radioToggle.Text,
                radioToggle);

            // Keys come from Command.ToString(), e.g. Command.UNLOCK gives "UNLOCK".
            m_AllCommandsInfo[Command.UNLOCK.ToString()] = m_UnlockInfo;
            m_AllCommandsInfo[Command.LOCK.ToString()] = m_LockInfo;
            m_AllCommandsInfo[Command.TOGGLE.ToString()] = m_ToggleRelayInfo;

            // Default to lock.
            CurCommand = m_LockInfo;
            // Runs after CurCommand is set, so the refresh reflects the default lock selection.
            UpdateCommandsControlItem();

            // Set last: until now RenewDisplay drops radio clicks, so the base class never sees a
            // partly built set of command infos.
            m_InitializationComplete = true;
        }

        /// <summary>
        /// Helper to create a ProxyCommand for the given Command enum.
        /// </summary>
        /// <param name="InCommand">Command to proxy</param>
        /// <returns>ProxyCommand for given command</returns>
        private ProxyCommand CreateProxyCommand(Command InCommand)
        {
            // The enum's integer value becomes the ProxyCommand id and its name the command
            // string, e.g. Command.LOCK yields the name "LOCK".
            return new ProxyCommand((int)InCommand, InCommand.ToString());
        }

        /// <summary>
        /// Update the command's display when a radio button is clicked.
        /// </summary>
        protected override void RenewDisplay(object sender, EventArgs e)
        {
            // Click handlers are wired in InitializeComponent, before Load fills the command info
            // fields, so clicks that arrive earlier are ignored.
            if (m_InitializationComplete)
                base.RenewDisplay(sender, e);
        }
        #endregion
        #endregion
    }
}
