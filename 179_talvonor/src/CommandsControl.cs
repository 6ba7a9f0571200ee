/*
 * Builds a panel of three radio choices (open, closed, toggle) for a relay driver and registers
 * each choice as a command with the base control. The constructor lays out the controls and takes
 * the two state pictures from the driver. The Load handler labels each button, pairs a
 * ProxyCommand with its button, stores the three in the base dictionary, makes Open the current
 * command and asks the base to update. RenewDisplay forwards clicks to the base only after that
 * handler has set m_InitializationComplete.
 */
namespace talvonor
{
    using Quasario.Common;
    using Quasario.Common.Driver;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class CommandsControl : BaseCommandsControl
    {
        private IContainer components;
        private RadioButton radioOpen;
        private RadioButton radioClose;
        private RadioButton radioToggle;
        private PictureBox pictureOpen;
        private PictureBox pictureClose;
        private readonly Driver m_driver;

        private BaseCommandInfoSimple m_CloseRelayInfo;
        private BaseCommandInfoSimple m_OpenRelayInfo;
        private BaseCommandInfoSimple m_ToggleRelayInfo;

         
        public CommandsControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
            // The driver's state images replace the designer's resource pictures; the radio button
            // images stay as loaded from resources.
            pictureOpen.Image = m_driver.States[(int)State.OPEN].LargeImage;
            pictureClose.Image = m_driver.States[(int)State.CLOSED].LargeImage;
        }

 
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
  
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandsControl));
            this.radioOpen = new RadioButton();
            this.radioClose = new RadioButton();
            this.pictureOpen = new PictureBox();
            this.pictureClose = new PictureBox();
            this.radioToggle = new RadioButton();
            ((ISupportInitialize)(this.pictureOpen)).BeginInit();
            ((ISupportInitialize)(this.pictureClose)).BeginInit();
            base.SuspendLayout();
            this.radioOpen.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                | AnchorStyles.Right)));
            this.radioOpen.CheckAlign = ContentAlignment.TopLeft;
            this.radioOpen.FlatStyle = FlatStyle.System;
            this.radioOpen.ImageAlign = ContentAlignment.BottomRight;
            this.radioOpen.Location = new Point(0x30, 8);
            this.radioOpen.Name = "radioOpen";
            this.radioOpen.Size = new Size(0xd0, 0x20);
            this.radioOpen.TabIndex = 0; 
            this.radioOpen.Tag = "OPEN";
            this.radioOpen.Text = "Open";
            this.radioOpen.TextAlign = ContentAlignment.TopLeft;
            this.radioOpen.Click += new EventHandler(RenewDisplay);
            this.radioClose.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                | AnchorStyles.Right)));
            this.radioClose.CheckAlign = ContentAlignment.TopLeft;
            this.radioClose.FlatStyle = FlatStyle.System;
            this.radioClose.Image = (Image)resources.GetObject("radioClose.Image");
            this.radioClose.ImageAlign = ContentAlignment.BottomRight;
            this.radioClose.Location = new Point(0x30, 0x30);
            this.radioClose.Name = "radioClose";
            this.radioClose.Size = new Size(0xd0, 0x20);
            this.radioClose.TabIndex = 1; 
            this.radioClose.Tag = "CLOSE";
            this.radioClose.Text = "Closed";
            this.radioClose.TextAlign = ContentAlignment.TopLeft;
            this.radioClose.Click += new EventHandler(RenewDisplay);
            this.pictureOpen.Image = (Image)resources.GetObject("pictureOpen.Image");
            this.pictureOpen.Location = new Point(8, 8);
            this.pictureOpen.Name = "pictureOpen";
            this.pictureOpen.Size = new Size(0x20, 0x20);
            this.pictureOpen.TabIndex = 2; 
            this.pictureOpen.TabStop = false;
            this.pictureClose.Image = (Image)resources.GetObject("pictureClose.Image");
            this.pictureClose.Location = new Point(8, 0x30);
            this.pictureClose.Name = "pictureClose";
            this.pictureClose.Size = new Size(0x20, 0x20);
            this.pictureClose.TabIndex = 3; 
            this.pictureClose.TabStop = false;
            this.radioToggle.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                | AnchorStyles.Right)));
            this.radioToggle.CheckAlign = ContentAlignment.TopLeft;
            this.radioToggle.FlatStyle = FlatStyle.System;
            this.radioToggle.Image = (Image)resources.GetObject("radioToggle.Image");
            this.radioToggle.ImageAlign = ContentAlignment.BottomRight;
            this.radioToggle.Location = new Point(0x30, 0x58);
            this.radioToggle.Name = "radioToggle";
            this.radioToggle.Size = new Size(0xd0, 0x20);
            this.radioToggle.TabIndex = 4; 
            this.radioToggle.Tag = "TOGGLE";
            this.radioToggle.Text = "Toggle";
            this.radioToggle.TextAlign = ContentAlignment.TopLeft;
            this.radioToggle.Click += new EventHandler(RenewDisplay);
            this.BackColor = Color.White;
            base.Controls.Add(radioToggle);
            base.Controls.Add(pictureClose);
            base.Controls.Add(pictureOpen);
            base.Controls.Add(radioClose);
            base.Controls.Add(radioOpen);
            base.Name = "CommandsControl";
            base.Size = new Size(0x138, 0xd8);
            base.Load += new EventHandler(CommandsControl_Load);
            ((ISupportInitialize)(this.pictureOpen)).EndInit();
            ((ISupportInitialize)(this.pictureClose)).EndInit();
            base.ResumeLayout(false);
        }

        private void CommandsControl_Load(object sender, EventArgs e)
        {
            // The label shows the description after ReplaceText with the device ID, but
            // BaseCommandInfoSimple receives the raw, unreplaced description.
            this.radioClose.Text = Quasario.Client.C4System.Instance.ItemManager.ReplaceText(m_driver.DeviceID, m_driver.Commands[(int)Command.CLOSE].RawDescription);

            m_CloseRelayInfo = new BaseCommandInfoSimple(CreateProxyCommand(Command.CLOSE), 
                m_driver.Commands[(int)Command.CLOSE].RawDescription, this.radioClose);


            radioOpen.Text = Quasario.Client.C4System.Instance.ItemManager.ReplaceText(m_driver.DeviceID, m_driver.Commands[(int)Command.OPEN].RawDescription);


            m_OpenRelayInfo = new BaseCommandInfoSimple(CreateProxyCommand(Command.OPEN), 
                m_driver.Commands[(int)Command.OPEN].RawDescription, this.radioOpen);
            
            this.radioToggle.Text = Quasario.Client.C4System.Instance.ItemManager.ReplaceText(m_driver.DeviceID, m_driver.Commands[(int)Command.TOGGLE].RawDescription);

            m_ToggleRelayInfo = new BaseCommandInfoSimple(CreateProxyCommand(Command.TOGGLE),
                m_driver.Commands[(int)Command.TOGGLE].RawDescription, this.radioToggle);


            //  Insert into the dictionary.
            m_AllCommandsInfo[Command.CLOSE.ToString()] = m_CloseRelayInfo;
            // Keys are the enum names, the same strings CreateProxyCommand gives each
            // ProxyCommand.
            m_AllCommandsInfo[Command.OPEN.ToString()] = m_OpenRelayInfo;
            m_AllCommandsInfo[Command.TOGGLE.ToString()] = m_ToggleRelayInfo;

            //  Set current to the default open
            CurCommand = m_OpenRelayInfo;

            //  Let the base update it
            UpdateCommandsControlItem();

            //  Let us display
            m_InitializationComplete = true;
        }

        /// <summary>
        /// Pairs the enum's integer value with its name, so Command.OPEN yields its numeric value
        /// and "OPEN".
        /// </summary>
        private ProxyCommand CreateProxyCommand(Command InCommand)
        {
            return new ProxyCommand((int)InCommand, InCommand.ToString());
        }

        /// <summary>
        /// Clicks that arrive before the Load handler has filled the dictionary and set CurCommand
        /// are dropped rather than passed to the base.
        /// </summary>
        protected override void RenewDisplay(object sender, EventArgs e)
        {
            if(m_InitializationComplete)
            {
                base.RenewDisplay(sender, e);
            }
        }
    }
}
