/*
 * A command picker for a media driver, built on BaseCommandsControl. The driver constructor
 * subscribes to property changes and asks the driver for its current settings. On Load, the
 * shuffle, repeat and transport groups are shown or hidden by driver capability. Shuffle and
 * repeat are registered in m_AllCommandsInfo and one default command is chosen. The display is
 * then refreshed so the current command's description and data go out through DoCodeItemChanged.
 * The transport radio instead reports a "Send '<item>' to NAME" command built from the chosen
 * combo item, and Dispose detaches both driver events.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace media {
    /// <summary>
    /// Summary description for CommandsControl.
    /// </summary>

    public class CommandsControl : BaseCommandsControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBoxSecurity;
        private System.Windows.Forms.ComboBox transportControlComboBox;
        private readonly Driver m_driver;
        private System.Windows.Forms.RadioButton rb_SendCommand;
        private System.Windows.Forms.ComboBox ShuffleModeComboBox;
        private System.Windows.Forms.RadioButton ShuffleModeRadioButton;
        private System.Windows.Forms.Timer timerGetMore;
        /// <summary>
        /// These two counts drive the GET_NEXT request in timerGetMore_Tick. It starts at
        /// m_numTotal and asks for m_totalItems - m_numTotal items.
        /// </summary>
        private int m_totalItems = 0;
        private int m_numTotal = 0;
        /// <summary>
        /// The same object is registered under two keys in Load, so it is kept in a field.
        /// </summary>
        private BaseCommandInfoDropdown m_SetShuffleModeInfo;
        private BaseCommandInfoDropdown m_SetRepeatModeInfo;
        private System.Windows.Forms.ComboBox RepeatModeComboBox;
        private System.Windows.Forms.RadioButton RepeatModeRadioButton;

        public CommandsControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        public CommandsControl(Driver driver)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            m_driver = driver;
            // Dispose removes this handler with a fresh delegate of the same method. That works
            // because delegates compare by target and method.
            m_driver.OnPropertyChanged += new EventHandlerProperty(PropertyChanged);

            m_driver.QueryCurrentSettings();
        }

        #region Events
        private void CommandsControl_Load(object sender, System.EventArgs e)
        {
            // Records whether a default has been chosen. Priority is shuffle, then repeat, then
            // the transport radio.
            bool shufflemode_and_repeatmode_on_upper_row = false;

            //
            // Register for event updates
            //
            m_driver.UpdateDisplay += new UpdateDisplayHandler(UpdateCommandsControlDisplay);

            // FOR PROJECTS THAT USES ITEMS LIST COMMANDS - WITH PARAMETERS
            if (m_driver.HasShuffle)
            {
                ShuffleModeRadioButton.Show();
                ShuffleModeComboBox.Show();

                // Set Shuffle
                m_SetShuffleModeInfo = new BaseCommandInfoDropdown(CreateProxyCommand(Command.SET_SHUFFLE),
                                                                   "SHUFFLE_MODE",
                                                                   "Set the shuffle mode on NAME to INTEGER",
                                                                   ShuffleModeRadioButton, ShuffleModeComboBox);
                // The command is stored under both the command name and the mode key. These are
                // the same strings as the Tag values on ShuffleModeRadioButton ("SET_SHUFFLE") and
                // ShuffleModeComboBox ("SHUFFLE_MODE").
                m_AllCommandsInfo[Command.SET_SHUFFLE.ToString()] = m_SetShuffleModeInfo;
                m_AllCommandsInfo["SHUFFLE_MODE"] = m_SetShuffleModeInfo;
                // When shuffle is available it always becomes the current command.
                CurCommand = m_SetShuffleModeInfo;
                shufflemode_and_repeatmode_on_upper_row = true;
                PopulateShuffleModeComboBox();
            }
            else
            {
                ShuffleModeRadioButton.Hide();
                ShuffleModeComboBox.Hide();
            }

            if (m_driver.HasRepeat)
            {
                RepeatModeRadioButton.Show();
                RepeatModeComboBox.Show();

                // Set Repeat
                m_SetRepeatModeInfo = new BaseCommandInfoDropdown(CreateProxyCommand(Command.SET_REPEAT),
                                                                  "REPEAT_MODE",
                                                                  "Set the repeat mode on NAME to INTEGER",
                                                                  RepeatModeRadioButton, RepeatModeComboBox);
                m_AllCommandsInfo[Command.SET_REPEAT.ToString()] = m_SetRepeatModeInfo;
                m_AllCommandsInfo["REPEAT_MODE"] = m_SetRepeatModeInfo;
                // Repeat becomes the current command only if shuffle did not claim it.
                if (shufflemode_and_repeatmode_on_upper_row != true)
                {
                    CurCommand = m_SetRepeatModeInfo;
                    shufflemode_and_repeatmode_on_upper_row = true;
                }
                PopulateRepeatModeComboBox();
            }
            else
            {
                RepeatModeRadioButton.Hide();
                RepeatModeComboBox.Hide();
            }

            if (m_driver.HasTransport)
            {
                rb_SendCommand.Show();
                transportControlComboBox.Show();

                PopulateTransportControlComboBox();

                // Reached only when neither shuffle nor repeat exists. This path selects the
                // transport radio button rather than setting CurCommand.
                if (shufflemode_and_repeatmode_on_upper_row != true)
                {
                    rb_SendCommand.Select();
                    shufflemode_and_repeatmode_on_upper_row = true;
                }
            }
            else
            {
                rb_SendCommand.Hide();
                transportControlComboBox.Hide();
            }

            // The flag is set only after every group is built. The single refresh that follows
            // then reports the chosen command.
            m_InitializationComplete = true;
            UpdateCommandsControlDisplay();
        }

        private void UpdateCommandsControlDisplay()
        {
            // UpdateDisplay may arrive off the UI thread. BeginInvoke queues the same method on
            // the UI thread and returns without waiting.
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateDisplayHandler(UpdateCommandsControlDisplay));
                return;
            }

            // Select the right radio button
            foreach (var kvp in m_AllCommandsInfo)
            {
                // Only the entry equal to CurCommand is checked. Shuffle and repeat each appear
                // under two keys and so are set twice to the same value.
                kvp.Value.RadioButtonChecked = (kvp.Value == CurCommand ? true : false);
            }

            //
            // Send new command text back to pass event to composer
            //
            DoCodeItemChanged(CodeItemType.COMMAND, CurCommand.Description, CurCommand.Cmd.Data);
        }
        #endregion

        #region Component designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_driver != null)
                {
                    // Both subscriptions are undone here so the driver no longer calls into a
                    // disposed control.
                    m_driver.OnPropertyChanged -= new EventHandlerProperty(PropertyChanged);
                    m_driver.UpdateDisplay -= new UpdateDisplayHandler(UpdateCommandsControlDisplay);
                }
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxSecurity = new System.Windows.Forms.GroupBox();
            this.RepeatModeComboBox = new System.Windows.Forms.ComboBox();
            this.RepeatModeRadioButton = new System.Windows.Forms.RadioButton();
            this.ShuffleModeComboBox = new System.Windows.Forms.ComboBox();
            this.ShuffleModeRadioButton = new System.Windows.Forms.RadioButton();
            this.transportControlComboBox = new System.Windows.Forms.ComboBox();
            this.rb_SendCommand = new System.Windows.Forms.RadioButton();
            this.timerGetMore = new System.Windows.Forms.Timer(this.components);
            this.groupBoxSecurity.SuspendLayout();
            this.SuspendLayout();
            //
            // groupBoxSecurity
            //
            this.groupBoxSecurity.Controls.Add(this.RepeatModeComboBox);
            this.groupBoxSecurity.Controls.Add(this.RepeatModeRadioButton);
            this.groupBoxSecurity.Controls.Add(this.ShuffleModeComboBox);
            this.groupBoxSecurity.Controls.Add(this.ShuffleModeRadioButton);
            this.groupBoxSecurity.Controls.Add(this.transportControlComboBox);
            this.groupBoxSecurity.Controls.Add(this.rb_SendCommand);
            this.groupBoxSecurity.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxSecurity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)),
                                                                 System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBoxSecurity.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSecurity.Name = "groupBoxSecurity";
            this.groupBoxSecurity.Size = new System.Drawing.Size(323, 206);
            this.groupBoxSecurity.TabIndex = 4;
            this.groupBoxSecurity.TabStop = false;
            this.groupBoxSecurity.Text = "Media";
            //
            // RepeatModeComboBox
            //
            this.RepeatModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RepeatModeComboBox.Location = new System.Drawing.Point(150, 132);
            this.RepeatModeComboBox.Name = "RepeatModeComboBox";
            this.RepeatModeComboBox.Size = new System.Drawing.Size(136, 21);
            this.RepeatModeComboBox.TabIndex = 21;
            this.RepeatModeComboBox.Tag = "REPEAT_MODE";
            this.RepeatModeComboBox.Enter += new System.EventHandler(this.RenewDisplay);
            this.RepeatModeComboBox.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            //
            // RepeatModeRadioButton
            //
            this.RepeatModeRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.RepeatModeRadioButton.Location = new System.Drawing.Point(6, 129);
            this.RepeatModeRadioButton.Name = "RepeatModeRadioButton";
            this.RepeatModeRadioButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.RepeatModeRadioButton.Size = new System.Drawing.Size(138, 24);
            this.RepeatModeRadioButton.TabIndex = 20;
            this.RepeatModeRadioButton.Tag = "SET_REPEAT";
            this.RepeatModeRadioButton.Text = "Set Repeat Mode to";
            this.RepeatModeRadioButton.Click += new System.EventHandler(this.RenewDisplay);
            //
            // ShuffleModeComboBox
            //
            this.ShuffleModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ShuffleModeComboBox.Location = new System.Drawing.Point(150, 94);
            this.ShuffleModeComboBox.Name = "ShuffleModeComboBox";
            this.ShuffleModeComboBox.Size = new System.Drawing.Size(136, 21);
            this.ShuffleModeComboBox.TabIndex = 19;
            this.ShuffleModeComboBox.Tag = "SHUFFLE_MODE";
            this.ShuffleModeComboBox.Enter += new System.EventHandler(this.RenewDisplay);
            this.ShuffleModeComboBox.SelectedValueChanged += new System.EventHandler(this.RenewDisplay);
            //
            // ShuffleModeRadioButton
            //
            this.ShuffleModeRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ShuffleModeRadioButton.Location = new System.Drawing.Point(6, 91);
            this.ShuffleModeRadioButton.Name = "ShuffleModeRadioButton";
            this.ShuffleModeRadioButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ShuffleModeRadioButton.Size = new System.Drawing.Size(138, 24);
            this.ShuffleModeRadioButton.TabIndex = 18;
            this.ShuffleModeRadioButton.Tag = "SET_SHUFFLE";
            this.ShuffleModeRadioButton.Text = "Set Shuffle Mode to";
            this.ShuffleModeRadioButton.Click += new System.EventHandler(this.RenewDisplay);
            //
            // transportControlComboBox
            //
            this.transportControlComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.transportControlComboBox.Location = new System.Drawing.Point(46, 63);
            this.transportControlComboBox.Name = "comboBoxButton";
            this.transportControlComboBox.Size = new System.Drawing.Size(240, 21);
            this.transportControlComboBox.TabIndex = 8;
            this.transportControlComboBox.SelectedIndexChanged += new System.EventHandler(this.comboButtonButtonChanged);
            //
            // rb_SendCommand
            //
            this.rb_SendCommand.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rb_SendCommand.Location = new System.Drawing.Point(8, 33);
            this.rb_SendCommand.Name = "rb_SendCommand";
            this.rb_SendCommand.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.rb_SendCommand.Size = new System.Drawing.Size(264, 24);
            this.rb_SendCommand.TabIndex = 2;
            this.rb_SendCommand.Text = "Transport Control Commands";
            this.rb_SendCommand.Click += new System.EventHandler(this.buttonPress_Click);
            //
            // timerGetMore
            //
            this.timerGetMore.Tick += new System.EventHandler(this.timerGetMore_Tick);
            //
            // CommandsControl
            //
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(320, 320);
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBoxSecurity);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(323, 622);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            this.groupBoxSecurity.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Command Functions
        private ProxyCommand CreateProxyCommand(Command InCommand)
        {
            // The command's numeric value and name are paired. For example, Command.SET_SHUFFLE
            // gives its integer value and "SET_SHUFFLE".
            return new ProxyCommand((int)InCommand, InCommand.ToString());
        }

        #endregion

        #region Property Functions
        public void PropertyChanged(Property prop, object val)
        {
            // Calls from other threads are re-posted to the UI thread with the same arguments. On
            // the UI thread the method does nothing further.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandlerProperty(PropertyChanged), new object[] { prop, val });
                return;
            }
        }
        #endregion

        #region ABSTRACT Class Functions
        private void buttonPress_Click(object sender, System.EventArgs e)
        {
            // Find out what, if any, item was selected in the combobox
            MyList selectedItem = (MyList)transportControlComboBox.SelectedItem;
            // With nothing chosen, the first list item is taken and made the selection.
            if (selectedItem == null)
            {
                IEnumerator e1 = transportControlComboBox.Items.GetEnumerator();
                e1.MoveNext();
                selectedItem = (MyList)e1.Current;
                // Changing the selection raises SelectedIndexChanged, which runs
                // comboButtonButtonChanged and selects the transport radio.
                transportControlComboBox.SelectedItem = selectedItem;
            }

            if (selectedItem != null)
            {
                DriverCommand dc = new DriverCommand(selectedItem.ID);                
                // For example, the item "Pause" reports "Send 'Pause' to NAME" with a
                // DriverCommand built from the ID "PAUSE".
                DoCodeItemChanged(CodeItemType.COMMAND, "Send '" + selectedItem.ToString() + "' to NAME", dc.Data);
            }
        }

        private void comboButtonButtonChanged(object sender, System.EventArgs e)
        {
            // Picking a transport entry only moves focus to the transport radio. Nothing is
            // reported until that radio is clicked.
            rb_SendCommand.Select();
        }

        private void timerGetMore_Tick(object sender, System.EventArgs e)
        {
            // The timer is turned off first, so each tick sends exactly one request. For example,
            // a total of 50 with 20 already counted sends FIRST 20 and NUM 30.
            timerGetMore.Enabled = false;
            DriverCommand dc = new DriverCommand(0, "GET_NEXT", "");
            dc.AddStaticParameter("FIRST", "NUMBER", m_numTotal.ToString());
            int numToGet = m_totalItems - m_numTotal;
            dc.AddStaticParameter("NUM", "NUMBER", numToGet.ToString());
            m_driver.DataToDriverEx(dc.Data);
        }

        private void PopulateTransportControlComboBox()
        {
            if (m_driver.HasTransport)
            {
                transportControlComboBox.Items.Clear();
                
                // Items are added in a fixed order, one per capability the driver reports. The
                // second argument is the ID that buttonPress_Click passes to DriverCommand.
                if (m_driver.HasPlay) transportControlComboBox.Items.Add(new MyList("Play", "PLAY"));
                if (m_driver.HasPause) transportControlComboBox.Items.Add(new MyList("Pause", "PAUSE"));
                if (m_driver.HasStop) transportControlComboBox.Items.Add(new MyList("Stop", "STOP"));
                if (m_driver.HasSkipFwd) transportControlComboBox.Items.Add(new MyList("Next Song", "SKIP_FWD"));
                if (m_driver.HasSkipRev) transportControlComboBox.Items.Add(new MyList("Prev Song", "SKIP_REV"));
                if (m_driver.HasScanFwd) transportControlComboBox.Items.Add(new MyList("Start Scan Forward", "START_SCAN_FWD"));
                if (m_driver.HasScanRev) transportControlComboBox.Items.Add(new MyList("Start Scan Reverse", "START_SCAN_REV"));
                if (m_driver.HasScanFwd) transportControlComboBox.Items.Add(new MyList("Stop Scan", "STOP_SCAN_FWD"));
            }
        }
        
        private void PopulateShuffleModeComboBox()
        {
            ShuffleModeComboBox.Items.Clear();
            if (m_driver.HasShuffleModes)
            {
                ShuffleModeRadioButton.Enabled = true;
                ShuffleModeComboBox.Enabled = true;

                foreach (string s in m_driver.ShuffleModeArray)
                {
                    ShuffleModeComboBox.Items.Add(s);
                }
                // Selecting the first mode raises SelectedValueChanged, which runs RenewDisplay.
                ShuffleModeComboBox.SelectedIndex = 0;
            }
            else
            {
                // Without shuffle modes the row stays visible but disabled.
                ShuffleModeRadioButton.Enabled = false;
                ShuffleModeComboBox.Enabled = false;
            }
        }

        private void PopulateRepeatModeComboBox()
        {
            RepeatModeComboBox.Items.Clear();
            if (m_driver.HasRepeatModes)
            {
                RepeatModeRadioButton.Enabled = true;
                RepeatModeComboBox.Enabled = true;

                foreach (string s in m_driver.RepeatModeArray)
                {
                    RepeatModeComboBox.Items.Add(s);
                }
                // Selecting the first mode raises SelectedValueChanged, which runs RenewDisplay,
                // as for shuffle.
                RepeatModeComboBox.SelectedIndex = 0;
            }
            else
            {
                // Without repeat modes the row stays visible but disabled.
                RepeatModeRadioButton.Enabled = false;
                RepeatModeComboBox.Enabled = false;
            }
        }
        #endregion
    }

    /// <summary>
    /// A helper for list
    /// </summary>
    public class MyList
    {
        private string m_Name;
        private string m_ID;

        public MyList(string Name, string ID)
        {
            m_Name = Name;
            m_ID = ID;
        }

        public override string ToString()
        {
            // The combo box shows this name. The ID stays hidden and is what gets sent.
            return m_Name;
        }

        public string ID
        {
            get { return m_ID; }
        }
    }
}
