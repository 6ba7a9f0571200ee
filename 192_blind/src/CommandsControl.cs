/*
 * A Windows Forms panel for choosing one blind command and reporting it through CodeItemChanged as
 * a Command code item, with display text and command data. On load it reads setup and state from
 * the driver, enables the Stop and level-target controls from driver flags, sets the spinner
 * bounds and fills the preset list. Open, Close and the numeric level all clone Commands[0] and
 * add a parameter. A preset clones Commands[1], while Stop and Toggle send Commands[2] and
 * Commands[3] unchanged. The spinner, preset combo, preset label and combo focus send a command at
 * once, while the other picture and label clicks only call Select on their radio button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common;


namespace blind
{
    public class CommandsControl : UserControl, Quasario.Designer.Interfaces.ICodeItemControl
    {
        private IContainer components;
        private System.Windows.Forms.Label lblBlind;
        private System.Windows.Forms.RadioButton radioClose;
        private System.Windows.Forms.Label lblClose;
        private System.Windows.Forms.RadioButton radioOpen;
        private System.Windows.Forms.Label lblOpen;
        private System.Windows.Forms.RadioButton radioStop;
        private System.Windows.Forms.Label lblStop;
        private System.Windows.Forms.RadioButton radioToggle;
        private System.Windows.Forms.Label lblToggle;
        private System.Windows.Forms.PictureBox pictureStop;
        private System.Windows.Forms.PictureBox pictureToggle;
        private System.Windows.Forms.PictureBox pictureClose;
        private System.Windows.Forms.PictureBox pictureOpen;
        private System.Windows.Forms.RadioButton radioLevelTarget;
        private System.Windows.Forms.NumericUpDown numericUpDownLevelTarget;
        private System.Windows.Forms.Label lblLevelTarget;
        private System.Windows.Forms.RadioButton radioPreset;
        private System.Windows.Forms.ComboBox presetComboBox;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Supplies capability flags, level bounds, preset names and ids, and the Commands list. It
        /// is set once in the constructor, and every handler reads it without a null check.
        /// </summary>
        private readonly Driver m_driver;

        // Implement the command code item changed event.
        public event CodeItemChangedEventHandler CodeItemChanged;

        public CommandsControl(Driver driver)
        {
            InitializeComponent();
            // Stored after InitializeComponent, but Load, which first reads the driver, fires only
            // when the control is shown.
            m_driver = driver;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }    

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandsControl));
            this.lblBlind = new System.Windows.Forms.Label();
            this.radioClose = new System.Windows.Forms.RadioButton();
            this.lblClose = new System.Windows.Forms.Label();
            this.radioOpen = new System.Windows.Forms.RadioButton();
            this.lblOpen = new System.Windows.Forms.Label();
            this.radioStop = new System.Windows.Forms.RadioButton();
            this.lblStop = new System.Windows.Forms.Label();
            this.radioToggle = new System.Windows.Forms.RadioButton();
            this.lblToggle = new System.Windows.Forms.Label();
            this.pictureStop = new System.Windows.Forms.PictureBox();
            this.pictureToggle = new System.Windows.Forms.PictureBox();
            this.pictureClose = new System.Windows.Forms.PictureBox();
            this.pictureOpen = new System.Windows.Forms.PictureBox();
            this.radioLevelTarget = new System.Windows.Forms.RadioButton();
            this.numericUpDownLevelTarget = new System.Windows.Forms.NumericUpDown();
            this.lblLevelTarget = new System.Windows.Forms.Label();
            this.radioPreset = new System.Windows.Forms.RadioButton();
            this.presetComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureToggle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevelTarget)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBlind
            // 
            this.lblBlind.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBlind.Location = new System.Drawing.Point(24, 8);
            this.lblBlind.Name = "lblBlind";
            this.lblBlind.Size = new System.Drawing.Size(40, 16);
            this.lblBlind.TabIndex = 5;
            this.lblBlind.Text = "Blind:";
            // 
            // radioClose
            // 
            this.radioClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioClose.Location = new System.Drawing.Point(24, 69);
            this.radioClose.Name = "radioClose";
            this.radioClose.Size = new System.Drawing.Size(16, 16);
            this.radioClose.TabIndex = 100;
            this.radioClose.Click += new System.EventHandler(this.radioClose_Click);
            // 
            // lblClose
            // 
            this.lblClose.Location = new System.Drawing.Point(72, 69);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(40, 16);
            this.lblClose.TabIndex = 99;
            this.lblClose.Text = "Close";
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            // 
            // radioOpen
            // 
            this.radioOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioOpen.Location = new System.Drawing.Point(24, 37);
            this.radioOpen.Name = "radioOpen";
            this.radioOpen.Size = new System.Drawing.Size(16, 16);
            this.radioOpen.TabIndex = 97;
            this.radioOpen.Click += new System.EventHandler(this.radioOpen_Click);
            // 
            // lblOpen
            // 
            this.lblOpen.Location = new System.Drawing.Point(72, 37);
            this.lblOpen.Name = "lblOpen";
            this.lblOpen.Size = new System.Drawing.Size(40, 16);
            this.lblOpen.TabIndex = 96;
            this.lblOpen.Text = "Open";
            this.lblOpen.Click += new System.EventHandler(this.lblOpen_Click);
            // 
            // radioStop
            // 
            this.radioStop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioStop.Location = new System.Drawing.Point(24, 136);
            this.radioStop.Name = "radioStop";
            this.radioStop.Size = new System.Drawing.Size(16, 16);
            this.radioStop.TabIndex = 103;
            this.radioStop.Click += new System.EventHandler(this.radioStop_Click);
            // 
            // lblStop
            // 
            this.lblStop.Location = new System.Drawing.Point(72, 137);
            this.lblStop.Name = "lblStop";
            this.lblStop.Size = new System.Drawing.Size(32, 16);
            this.lblStop.TabIndex = 102;
            this.lblStop.Text = "Stop";
            this.lblStop.Click += new System.EventHandler(this.lblStop_Click);
            // 
            // radioToggle
            // 
            this.radioToggle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioToggle.Location = new System.Drawing.Point(24, 103);
            this.radioToggle.Name = "radioToggle";
            this.radioToggle.Size = new System.Drawing.Size(16, 16);
            this.radioToggle.TabIndex = 106;
            this.radioToggle.Click += new System.EventHandler(this.radioToggle_Click);
            // 
            // lblToggle
            // 
            this.lblToggle.Location = new System.Drawing.Point(72, 104);
            this.lblToggle.Name = "lblToggle";
            this.lblToggle.Size = new System.Drawing.Size(40, 16);
            this.lblToggle.TabIndex = 105;
            this.lblToggle.Text = "Toggle";           
            this.lblToggle.Click += new System.EventHandler(this.lblToggle_Click);
            // 
            // pictureStop
            // 
            this.pictureStop.Image = ((System.Drawing.Image)(resources.GetObject("pictureStop.Image")));
            this.pictureStop.Location = new System.Drawing.Point(48, 135);
            this.pictureStop.Name = "pictureStop";
            this.pictureStop.Size = new System.Drawing.Size(16, 16);
            this.pictureStop.TabIndex = 101;
            this.pictureStop.TabStop = false;
            this.pictureStop.Click += new System.EventHandler(this.pictureStop_Click);
            // 
            // pictureToggle
            // 
            this.pictureToggle.Image = ((System.Drawing.Image)(resources.GetObject("pictureToggle.Image")));
            this.pictureToggle.Location = new System.Drawing.Point(48, 102);
            this.pictureToggle.Name = "pictureToggle";
            this.pictureToggle.Size = new System.Drawing.Size(16, 16);
            this.pictureToggle.TabIndex = 104;
            this.pictureToggle.TabStop = false;
            this.pictureToggle.Click += new System.EventHandler(this.pictureToggle_Click);
            // 
            // pictureClose
            // 
            this.pictureClose.Image = ((System.Drawing.Image)(resources.GetObject("pictureClose.Image")));
            this.pictureClose.Location = new System.Drawing.Point(48, 68);
            this.pictureClose.Name = "pictureClose";
            this.pictureClose.Size = new System.Drawing.Size(16, 16);
            this.pictureClose.TabIndex = 98;
            this.pictureClose.TabStop = false;
            this.pictureClose.Click += new System.EventHandler(this.pictureClose_Click);
            // 
            // pictureOpen
            // 
            this.pictureOpen.Image = ((System.Drawing.Image)(resources.GetObject("pictureOpen.Image")));
            this.pictureOpen.Location = new System.Drawing.Point(48, 36);
            this.pictureOpen.Name = "pictureOpen";
            this.pictureOpen.Size = new System.Drawing.Size(16, 16);
            this.pictureOpen.TabIndex = 95;
            this.pictureOpen.TabStop = false;
            this.pictureOpen.Click += new System.EventHandler(this.pictureOpen_Click);
            // 
            // radioLevelTarget
            // 
            this.radioLevelTarget.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioLevelTarget.Location = new System.Drawing.Point(24, 170);
            this.radioLevelTarget.Name = "radioLevelTarget";
            this.radioLevelTarget.Size = new System.Drawing.Size(16, 16);
            this.radioLevelTarget.TabIndex = 107;
            this.radioLevelTarget.Click += new System.EventHandler(this.radioLevelTarget_Click);
            // 
            // numericUpDownLevelTarget
            // 
            this.numericUpDownLevelTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownLevelTarget.ForeColor = System.Drawing.SystemColors.GrayText;
            this.numericUpDownLevelTarget.Location = new System.Drawing.Point(46, 164);
            this.numericUpDownLevelTarget.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numericUpDownLevelTarget.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numericUpDownLevelTarget.Name = "numericUpDownLevelTarget";
            this.numericUpDownLevelTarget.Size = new System.Drawing.Size(56, 22);
            this.numericUpDownLevelTarget.TabIndex = 108;
            this.numericUpDownLevelTarget.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownLevelTarget.Value = new decimal(new int[] {
            70,
            0,
            0,
            0});
            this.numericUpDownLevelTarget.ValueChanged += new System.EventHandler(this.numericUpDownLevelTarget_ValueChanged);
            this.numericUpDownLevelTarget.Enter += new System.EventHandler(this.lblLevelTarget_Click);
            // 
            // lblLevelTarget
            // 
            this.lblLevelTarget.Location = new System.Drawing.Point(108, 168);
            this.lblLevelTarget.Name = "lblLevelTarget";
            this.lblLevelTarget.Size = new System.Drawing.Size(72, 18);
            this.lblLevelTarget.TabIndex = 109;
            this.lblLevelTarget.Text = "Target Level";
            this.lblLevelTarget.Click += new System.EventHandler(this.lblLevelTarget_Click);
            // 
            // radioPreset
            // 
            this.radioPreset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioPreset.Location = new System.Drawing.Point(24, 201);
            this.radioPreset.Name = "radioPreset";
            this.radioPreset.Size = new System.Drawing.Size(16, 16);
            this.radioPreset.TabIndex = 110;
            this.radioPreset.Click += new System.EventHandler(this.radioPreset_Click);
            // 
            // presetComboBox
            // 
            this.presetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.presetComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presetComboBox.FormattingEnabled = true;
            this.presetComboBox.Location = new System.Drawing.Point(48, 196);
            this.presetComboBox.Name = "presetComboBox";
            this.presetComboBox.Size = new System.Drawing.Size(224, 21);
            this.presetComboBox.TabIndex = 111;
            this.presetComboBox.SelectedIndexChanged += new System.EventHandler(this.comboBoxPreset_ValueChanged);
            this.presetComboBox.Enter += new System.EventHandler(this.labelPreset_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(278, 199);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 18);
            this.label1.TabIndex = 112;
            this.label1.Text = "Target Level";
            this.label1.Click += new System.EventHandler(this.labelPreset_Click);
            // 
            // CommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.presetComboBox);
            this.Controls.Add(this.radioPreset);
            this.Controls.Add(this.lblLevelTarget);
            this.Controls.Add(this.numericUpDownLevelTarget);
            this.Controls.Add(this.radioLevelTarget);
            this.Controls.Add(this.radioToggle);
            this.Controls.Add(this.lblToggle);
            this.Controls.Add(this.pictureToggle);
            this.Controls.Add(this.radioStop);
            this.Controls.Add(this.lblStop);
            this.Controls.Add(this.pictureStop);
            this.Controls.Add(this.radioClose);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.pictureClose);
            this.Controls.Add(this.radioOpen);
            this.Controls.Add(this.lblOpen);
            this.Controls.Add(this.pictureOpen);
            this.Controls.Add(this.lblBlind);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(344, 256);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureToggle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevelTarget)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Uses the command's own RawDescription as the display text, and does nothing when no one
        /// subscribes.
        /// </summary>
        private void Send(Quasario.Common.Driver.DriverCommand command)
        {
            if (CodeItemChanged != null)
                CodeItemChanged(CodeItemType.Command, command.RawDescription, command.Data);
        }

        /// <summary>
        /// Used when a placeholder in the description has been replaced, so the display text
        /// differs from RawDescription.
        /// </summary>
        private void Send(Quasario.Common.Driver.DriverCommand command, string text)
        {
            if (CodeItemChanged != null)
                CodeItemChanged(CodeItemType.Command, text, command.Data);
        }

        private void CommandsControl_Load(object sender, EventArgs e)
        {
            // Setup and state are fetched before the flags and level fields below are read from
            // the same driver.
            m_driver.GetBlindSetup();
            m_driver.GetBlindState();

            radioStop.Enabled = m_driver.CanStop;
            numericUpDownLevelTarget.Enabled = m_driver.HasLevelDiscreteControl;
            numericUpDownLevelTarget.Minimum = m_driver.level_closed;
            // For example, level_open 100 with a secondary closed level of 20 gives a maximum of
            // 120, and without the secondary flag the maximum is 100. Narrowing the bounds can
            // move Value, which raises ValueChanged and sends a command during load.
            numericUpDownLevelTarget.Maximum = m_driver.level_open + (m_driver.has_level_closed_secondary ? m_driver.level_closed_secondary : 0);
            radioLevelTarget.Enabled = m_driver.HasLevelDiscreteControl;

            // Setting Value outside Minimum..Maximum throws, and the empty catch keeps whatever
            // value the new bounds left.
            try
            {
                numericUpDownLevelTarget.Value = m_driver.level_target;
            }
            catch { }

            // Adding items leaves SelectedIndex at -1. Forcing index 0 raises
            // SelectedIndexChanged, so a preset command is sent during load. With no presets the
            // combo stays empty at -1.
            for (int i = 0; i < m_driver.NumPresets; i++)
            { presetComboBox.Items.Add(m_driver.GetPresetName(i)); }

            if (presetComboBox.Items.Count > 0 && presetComboBox.SelectedIndex == -1)
            { presetComboBox.SelectedIndex = 0; }
        }

        private Quasario.Common.Driver.ProxyCommand CreateProxyCommand(Command InCommand)
        {
            // The id is the enum's numeric value and the name is the enum member's name.
            return new Quasario.Common.Driver.ProxyCommand((int)InCommand, InCommand.ToString());
        }

        // Open
        private void radioOpen_Click(object sender, EventArgs e)
        {
            // Preset id 1 is paired with the display text "Open", which replaces the INTEGER
            // placeholder.
            Quasario.Common.Driver.DriverCommand cmd = m_driver.Commands[0].Clone();
            cmd.AddStaticParameter("LEVEL_TARGET_PRESET_ID", "INTEGER", 1.ToString());

            string text = cmd.RawDescription.Replace("INTEGER", "Open");
            Send(cmd, text);
        }

        // Close
        private void radioClose_Click(object sender, EventArgs e)
        {
            Quasario.Common.Driver.DriverCommand cmd = m_driver.Commands[0].Clone();
            // Same command as Open, with preset id 2 paired with the text "Closed".
            cmd.AddStaticParameter("LEVEL_TARGET_PRESET_ID", "INTEGER", 2.ToString());

            string text = cmd.RawDescription.Replace("INTEGER", "Closed");
            Send(cmd, text);
        }

        // Stop
        private void radioStop_Click(object sender, EventArgs e)
        {
            // Sent as stored, with its raw description as the text.
            Quasario.Common.Driver.DriverCommand cmd = m_driver.Commands[2];
            Send(cmd);
        }

        // Toggle
        private void radioToggle_Click(object sender, EventArgs e)
        {
            Quasario.Common.Driver.DriverCommand cmd = m_driver.Commands[3];
            Send(cmd);
        }

        // Open
        private void pictureOpen_Click(object sender, EventArgs e)
        {
            radioOpen.Select();
        }

        private void lblOpen_Click(object sender, EventArgs e)
        {
            radioOpen.Select();
        }

        // Close
        private void pictureClose_Click(object sender, EventArgs e)
        {
            radioClose.Select();
        }

        private void lblClose_Click(object sender, EventArgs e)
        {
            radioClose.Select();
        }

        // Toggle
        private void pictureToggle_Click(object sender, EventArgs e)
        {
            radioToggle.Select();
        }

        private void lblToggle_Click(object sender, EventArgs e)
        {
            radioToggle.Select();
        }

        // Stop
        private void pictureStop_Click(object sender, EventArgs e)
        {
            // Checking Enabled keeps the picture and label from selecting a Stop button that the
            // driver flag disabled.
            if (radioStop.Enabled) { radioStop.Select(); }
        }

        private void lblStop_Click(object sender, EventArgs e)
        {
            if (radioStop.Enabled) { radioStop.Select(); }
        }

        // Level Target
        private void radioLevelTarget_Click(object sender, EventArgs e)
        {
            // For spinner value 85 the text gets "85" in place of INTEGER, and the parameter is
            // LEVEL_TARGET=85 rather than the preset-id parameter that Open and Close use.
            Quasario.Common.Driver.DriverCommand cmd = m_driver.Commands[0].Clone();

            string text = cmd.RawDescription.Replace("INTEGER", numericUpDownLevelTarget.Value.ToString());
            cmd.AddStaticParameter("LEVEL_TARGET", "INTEGER", numericUpDownLevelTarget.Value.ToString());
            Send(cmd, text);
        }

        private void lblLevelTarget_Click(object sender, EventArgs e)
        {
            // The spinner's Enter event is also routed here, so focusing the spinner selects this
            // radio button when it is enabled.
            if (radioLevelTarget.Enabled) { radioLevelTarget.Select(); }
        }

        private void numericUpDownLevelTarget_ValueChanged(object sender, EventArgs e)
        {
            // Every value change resends the same command as the radio click, including changes
            // caused by the bounds and value set in Load.
            Quasario.Common.Driver.DriverCommand cmd = m_driver.Commands[0].Clone();

            string text = cmd.RawDescription.Replace("INTEGER", numericUpDownLevelTarget.Value.ToString());
            cmd.AddStaticParameter("LEVEL_TARGET", "INTEGER", numericUpDownLevelTarget.Value.ToString());
            Send(cmd, text);
        }

        // Set Level
        private void radioPreset_Click(object sender, EventArgs e)
        {
            Quasario.Common.Driver.DriverCommand cmd = m_driver.Commands[1].Clone();

            // The combo index is passed to the driver as is, which is -1 when no preset is
            // selected.
            int index = presetComboBox.SelectedIndex;
            string level_name = m_driver.GetLevelName(index);
            uint level_ID = m_driver.GetLevelID(index);

            // The STRING placeholder takes the preset's name, and its id goes in as an INTEGER
            // parameter.
            string text = cmd.RawDescription.Replace("STRING", level_name);
            cmd.AddStaticParameter("LEVEL_TARGET_PRESET_ID", "INTEGER", level_ID.ToString());
            Send(cmd, text);
        }

        /// <summary>
        /// Wired to the preset label's Click and to the combo's Enter, so merely focusing the combo
        /// sends the selected preset.
        /// </summary>
        private void labelPreset_Click(object sender, EventArgs e)
        {
            Quasario.Common.Driver.DriverCommand cmd = m_driver.Commands[1].Clone();

            int index = presetComboBox.SelectedIndex;
            string level_name = m_driver.GetLevelName(index);
            uint level_ID = m_driver.GetLevelID(index);

            string text = cmd.RawDescription.Replace("STRING", level_name);
            cmd.AddStaticParameter("LEVEL_TARGET_PRESET_ID", "INTEGER", level_ID.ToString());
            Send(cmd, text);
        }

        private void comboBoxPreset_ValueChanged(object sender, EventArgs e)
        {
            Quasario.Common.Driver.DriverCommand cmd = m_driver.Commands[1].Clone();

            int index = presetComboBox.SelectedIndex;
            string level_name = m_driver.GetLevelName(index);
            uint level_ID = m_driver.GetLevelID(index);

            string text = cmd.RawDescription.Replace("STRING", level_name);
            cmd.AddStaticParameter("LEVEL_TARGET_PRESET_ID", "INTEGER", level_ID.ToString());
            Send(cmd, text);

            // Sends first, then moves selection to the preset radio button when it is enabled.
            if (radioPreset.Enabled) { radioPreset.Select(); }
        }
    }
}
