#region Using directives
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
#endregion

namespace blindV2
{
    // ////////////////////////////////////////////////////////////////////////////////////////////////////
    // ////////////////////////////////////////////////////////////////////////////////////////////////////
    //
    // ControlControl.cs
    //
    // Control forms for the custom driver
    //
    // ////////////////////////////////////////////////////////////////////////////////////////////////////
    // ////////////////////////////////////////////////////////////////////////////////////////////////////

    /// <summary>
    ///     This is a class derived from a UserControl we're using as a C4UI (user interface).
    /// </summary>
    public class ControlControl : UserControl
    {

        #region Variables used

        /// <summary>
        ///     This is designer generated, we use this to keep the controls in this form
        /// </summary>
        private IContainer components;
        private ImageList imageDimmer;
        /// <summary>
        /// Set once in the constructor. It supplies every capability flag, level and command this
        /// panel uses.
        /// </summary>
        private readonly Driver m_driver;

        // This is the colors used to show a valid/invalid level.
        Color c_LevelValidColor = Color.Black;
        /// <summary>
        /// A level the driver reports as not valid is drawn in this grey instead of black.
        /// </summary>
        Color c_LevelInvalidColor = Color.LightGray;

        /// <summary>
        /// Stays false until the end of ControlControl_Load, so the selections made during the
        /// first configuration pass do not run a setting routine in the driver.
        /// </summary>
        bool m_InitializationDone;
        private ComboBox comboBoxBlindsSetting;
        private Label label_BlindsSetting;
        private Button buttonBlindsToggle;
        private Label labelBlindsPosition;
        private NumericUpDown numericUpDownBlindsPosition;
        private NumericUpDown numericUpDownLouverPosition;
        private Label labelLouverPosition;
        private Button buttonLouverToggle;
        private Label labelLouverSetting;
        private ComboBox comboBoxLouverSettings;
        private Button buttonBlindsStop;
        private Button buttonLouverStop;
        #endregion Variables used

        // ////////////////////////////////////////////////////////////////////////////////////////////////////

        #region Constructor

        /// <summary>
        /// ControlControl constructor
        /// </summary>
        /// <param name="driver">driver controlling this ContorlControl</param>
        public ControlControl(Driver driver)
        {
            // These  calls are required by the Win Form Designer.
            InitializeComponent();


			// We have a reference back to the driver that created us.
			m_driver = driver;

            // Let the driver know that we want to know when things change.
            m_driver.PositionChanged += UpdateControlControlDisplay;
            // Both handlers check InvokeRequired, so these events may be raised on any thread.
            m_driver.ConfigurationChanged += UpdateControlControlConfiguration;

        }
        #endregion

        // ////////////////////////////////////////////////////////////////////////////////////////////////////

        #region .Net Component Designer generated Code - don't feel like you need to mess with this...
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        // ////////////////////////////////////////////////////////////////////////////////////////////////////
        // ////////////////////////////////////////////////////////////////////////////////////////////////////

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlControl));
            this.imageDimmer = new System.Windows.Forms.ImageList(this.components);
            this.comboBoxBlindsSetting = new System.Windows.Forms.ComboBox();
            this.label_BlindsSetting = new System.Windows.Forms.Label();
            this.buttonBlindsToggle = new System.Windows.Forms.Button();
            this.labelBlindsPosition = new System.Windows.Forms.Label();
            this.numericUpDownBlindsPosition = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownLouverPosition = new System.Windows.Forms.NumericUpDown();
            this.labelLouverPosition = new System.Windows.Forms.Label();
            this.buttonLouverToggle = new System.Windows.Forms.Button();
            this.labelLouverSetting = new System.Windows.Forms.Label();
            this.comboBoxLouverSettings = new System.Windows.Forms.ComboBox();
            this.buttonBlindsStop = new System.Windows.Forms.Button();
            this.buttonLouverStop = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlindsPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLouverPosition)).BeginInit();
            this.SuspendLayout();
            // 
            // imageDimmer
            // 
            this.imageDimmer.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageDimmer.ImageStream")));
            this.imageDimmer.TransparentColor = System.Drawing.Color.Transparent;
            this.imageDimmer.Images.SetKeyName(0, "");
            // 
            // comboBoxBlindsSetting
            // 
            this.comboBoxBlindsSetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBlindsSetting.FormattingEnabled = true;
            this.comboBoxBlindsSetting.Items.AddRange(new object[] {
            "Open",
            "Close"});
            this.comboBoxBlindsSetting.Location = new System.Drawing.Point(27, 35);
            this.comboBoxBlindsSetting.Name = "comboBoxBlindsSetting";
            this.comboBoxBlindsSetting.Size = new System.Drawing.Size(95, 21);
            this.comboBoxBlindsSetting.TabIndex = 0;
            this.comboBoxBlindsSetting.SelectedValueChanged += new System.EventHandler(this.comboBoxBlindsSetting_SelectedValueChanged);
            // 
            // label_BlindsSetting
            // 
            this.label_BlindsSetting.AutoSize = true;
            this.label_BlindsSetting.Location = new System.Drawing.Point(24, 17);
            this.label_BlindsSetting.Name = "label_BlindsSetting";
            this.label_BlindsSetting.Size = new System.Drawing.Size(71, 13);
            this.label_BlindsSetting.TabIndex = 1;
            this.label_BlindsSetting.Text = "Blinds Setting";
            // 
            // buttonBlindsToggle
            // 
            this.buttonBlindsToggle.Location = new System.Drawing.Point(27, 69);
            this.buttonBlindsToggle.Name = "buttonBlindsToggle";
            this.buttonBlindsToggle.Size = new System.Drawing.Size(95, 21);
            this.buttonBlindsToggle.TabIndex = 2;
            this.buttonBlindsToggle.Text = "Blinds Toggle";
            this.buttonBlindsToggle.UseVisualStyleBackColor = true;
            this.buttonBlindsToggle.Click += new System.EventHandler(this.buttonBlindsToggle_Click);
            // 
            // labelBlindsPosition
            // 
            this.labelBlindsPosition.AutoSize = true;
            this.labelBlindsPosition.Location = new System.Drawing.Point(153, 17);
            this.labelBlindsPosition.Name = "labelBlindsPosition";
            this.labelBlindsPosition.Size = new System.Drawing.Size(75, 13);
            this.labelBlindsPosition.TabIndex = 3;
            this.labelBlindsPosition.Text = "Blinds Position";
            // 
            // numericUpDownBlindsPosition
            // 
            this.numericUpDownBlindsPosition.Location = new System.Drawing.Point(156, 36);
            this.numericUpDownBlindsPosition.Name = "numericUpDownBlindsPosition";
            this.numericUpDownBlindsPosition.Size = new System.Drawing.Size(95, 20);
            this.numericUpDownBlindsPosition.TabIndex = 4;
            this.numericUpDownBlindsPosition.Leave += new System.EventHandler(this.numericUpDownBlindsPosition_Leave);
            this.numericUpDownBlindsPosition.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownBlindsPosition_MouseUp);
            // 
            // numericUpDownLouverPosition
            // 
            this.numericUpDownLouverPosition.Location = new System.Drawing.Point(156, 134);
            this.numericUpDownLouverPosition.Name = "numericUpDownLouverPosition";
            this.numericUpDownLouverPosition.Size = new System.Drawing.Size(95, 20);
            this.numericUpDownLouverPosition.TabIndex = 9;
            this.numericUpDownLouverPosition.Leave += new System.EventHandler(this.numericUpDownLouverPosition_Leave);
            this.numericUpDownLouverPosition.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownLouverPosition_MouseUp);
            // 
            // labelLouverPosition
            // 
            this.labelLouverPosition.AutoSize = true;
            this.labelLouverPosition.Location = new System.Drawing.Point(153, 115);
            this.labelLouverPosition.Name = "labelLouverPosition";
            this.labelLouverPosition.Size = new System.Drawing.Size(80, 13);
            this.labelLouverPosition.TabIndex = 8;
            this.labelLouverPosition.Text = "Louver Position";
            // 
            // buttonLouverToggle
            // 
            this.buttonLouverToggle.Location = new System.Drawing.Point(27, 168);
            this.buttonLouverToggle.Name = "buttonLouverToggle";
            this.buttonLouverToggle.Size = new System.Drawing.Size(95, 21);
            this.buttonLouverToggle.TabIndex = 7;
            this.buttonLouverToggle.Text = "Louver Toggle";
            this.buttonLouverToggle.UseVisualStyleBackColor = true;
            this.buttonLouverToggle.Click += new System.EventHandler(this.buttonLouverToggle_Click);
            // 
            // labelLouverSetting
            // 
            this.labelLouverSetting.AutoSize = true;
            this.labelLouverSetting.Location = new System.Drawing.Point(24, 115);
            this.labelLouverSetting.Name = "labelLouverSetting";
            this.labelLouverSetting.Size = new System.Drawing.Size(76, 13);
            this.labelLouverSetting.TabIndex = 6;
            this.labelLouverSetting.Text = "Louver Setting";
            // 
            // comboBoxLouverSettings
            // 
            this.comboBoxLouverSettings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLouverSettings.FormattingEnabled = true;
            this.comboBoxLouverSettings.Items.AddRange(new object[] {
            "Open",
            "Close"});
            this.comboBoxLouverSettings.Location = new System.Drawing.Point(27, 133);
            this.comboBoxLouverSettings.Name = "comboBoxLouverSettings";
            this.comboBoxLouverSettings.Size = new System.Drawing.Size(95, 21);
            this.comboBoxLouverSettings.TabIndex = 5;
            this.comboBoxLouverSettings.SelectedValueChanged += new System.EventHandler(this.comboBoxLouverSettings_SelectedValueChanged);
            // 
            // buttonBlindsStop
            // 
            this.buttonBlindsStop.AutoEllipsis = true;
            this.buttonBlindsStop.Location = new System.Drawing.Point(156, 68);
            this.buttonBlindsStop.Name = "buttonBlindsStop";
            this.buttonBlindsStop.Size = new System.Drawing.Size(95, 21);
            this.buttonBlindsStop.TabIndex = 10;
            this.buttonBlindsStop.Text = "Blinds Stop";
            this.buttonBlindsStop.UseVisualStyleBackColor = true;
            this.buttonBlindsStop.Click += new System.EventHandler(this.buttonBlindsStop_Click);
            // 
            // buttonLouverStop
            // 
            this.buttonLouverStop.Location = new System.Drawing.Point(154, 168);
            this.buttonLouverStop.Name = "buttonLouverStop";
            this.buttonLouverStop.Size = new System.Drawing.Size(95, 21);
            this.buttonLouverStop.TabIndex = 11;
            this.buttonLouverStop.Text = "Louver Stop";
            this.buttonLouverStop.UseVisualStyleBackColor = true;
            this.buttonLouverStop.Click += new System.EventHandler(this.buttonLouverStop_Click);
            // 
            // ControlControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonLouverStop);
            this.Controls.Add(this.buttonBlindsStop);
            this.Controls.Add(this.numericUpDownLouverPosition);
            this.Controls.Add(this.labelLouverPosition);
            this.Controls.Add(this.buttonLouverToggle);
            this.Controls.Add(this.labelLouverSetting);
            this.Controls.Add(this.comboBoxLouverSettings);
            this.Controls.Add(this.numericUpDownBlindsPosition);
            this.Controls.Add(this.labelBlindsPosition);
            this.Controls.Add(this.buttonBlindsToggle);
            this.Controls.Add(this.label_BlindsSetting);
            this.Controls.Add(this.comboBoxBlindsSetting);
            this.Name = "ControlControl";
            this.Size = new System.Drawing.Size(288, 232);
            this.Load += new System.EventHandler(this.ControlControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBlindsPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLouverPosition)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        // ////////////////////////////////////////////////////////////////////////////////////////////////////

        #region our user interface.

        /// <summary>
        /// This is called whenever our form loads.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ControlControl_Load(object sender, EventArgs e)
        {
            // Runs before the first configuration pass, which reads the capability flags and
            // preset counts.
            m_driver.EnsureInitialized();


            UpdateControlControlConfiguration();
            // Set only after the first UpdateControlControlConfiguration, because filling the
            // combos and assigning SelectedIndex raises SelectedValueChanged and would otherwise
            // send commands while loading.
            m_InitializationDone = true;
        }


        /// <summary>
        /// Called to update the configuration of this dialog. This includes the combo entries contained in the comboBoxBlindsSetting widget.
        /// </summary>
        private void UpdateControlControlConfiguration()
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the update. The return keeps this
                // thread from touching the controls itself.
                this.Invoke(new EventHandlerConfigurationChanged(this.UpdateControlControlConfiguration));
                return;
            }

            // First we update the Blinds combo box with the configured blind settings
            PopulateBlindsSettingsCombo();

            // Second we update the Louver combo box with the configured louver settings
            PopulateLouverSettingsCombo();

            // Runs after both combos are refilled, because Items.Clear drops the selection and
            // this pass selects the current preset again.
            UpdateControlControlDisplay();
        }


        /// <summary>
        /// Called to update the state of the widgets on this dialog
        /// </summary>
        private void UpdateControlControlDisplay()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandlerPositionChanged(this.UpdateControlControlDisplay));
                return;
            }

            if (m_driver.HasBlinds) // The blind items should be visible.
            {
                // Show the blinds widgets.
                label_BlindsSetting.Visible = true;
                comboBoxBlindsSetting.Visible = true;
                buttonBlindsToggle.Visible = true;
                // The stop button depends only on CanBlindsStop, independently of the other blinds
                // widgets.
                buttonBlindsStop.Visible = m_driver.CanBlindsStop;

                // The combo index follows PopulateBlindsSettingsCombo: 0 is Open, 1 to
                // BlindPresetCount are the presets, and the last index is Close. With 2 presets
                // the items are Open, Preset 1, Preset 2, Close, so Close is index 3. An index of
                // Items.Count or more throws ArgumentOutOfRangeException.
                comboBoxBlindsSetting.SelectedValueChanged -= comboBoxBlindsSetting_SelectedValueChanged;
                comboBoxBlindsSetting.SelectedIndex = m_driver.CurrentBlindPreset;
                comboBoxBlindsSetting.SelectedValueChanged += comboBoxBlindsSetting_SelectedValueChanged;

                // The numeric controls keep the designer range of 0 to 100, so a level outside
                // that range throws ArgumentOutOfRangeException when assigned to Value.
                if (m_driver.CanSetBlindsLevels) // The blind levels can be changed
                {
                    // BlindsOpen/BlindsPreset/BlindsClosed can be changed at driver run time, so enable the numeric control.
                    labelBlindsPosition.Visible = true;
                    numericUpDownBlindsPosition.Visible = true;

                    // Set the Numberic control to the current blind level.
                    numericUpDownBlindsPosition.Value = m_driver.CurrentBlindLevel;

                    // Determine if we're at a valid level or not
                    numericUpDownBlindsPosition.ForeColor = m_driver.BlindPositionValid ? c_LevelValidColor : c_LevelInvalidColor;
                }
                else // The blind levels can not be changed at runtime.
                {
                    // BlindsOpen/BlindsPreset/BlindsClosed can not be changed at driver run time, 
                    // so disable the numeric control because we don't want the user to move our level.
                    labelBlindsPosition.Visible = false;
                    // The position widgets are hidden rather than disabled, so no level can be
                    // entered when the driver cannot take one.
                    numericUpDownBlindsPosition.Visible = false;
                }
            }
            else // There are no visible blinds, so clean up the widgets.
            {
                // All six blinds widgets are hidden here, whatever CanSetBlindsLevels or
                // CanBlindsStop report.
                label_BlindsSetting.Visible = false;
                comboBoxBlindsSetting.Visible = false;
                buttonBlindsToggle.Visible = false;
                labelBlindsPosition.Visible = false;
                numericUpDownBlindsPosition.Visible = false;
                buttonBlindsStop.Visible = false;
            }

            // The louver widgets are handled independently of the blinds, so either group, both,
            // or neither may be shown.
            if (m_driver.HasLouvers) // The Louver items should be visible
            {
                // Show the louver widgets.
                labelLouverSetting.Visible = true;
                comboBoxLouverSettings.Visible = true;
                buttonLouverToggle.Visible = true;
                // The stop button depends only on CanLouversStop, independently of the other
                // louver widgets.
                buttonLouverStop.Visible = m_driver.CanLouversStop;

                // Uses the same index layout as the blinds combo, built from LouverPresetCount in
                // PopulateLouverSettingsCombo.
                comboBoxLouverSettings.SelectedValueChanged -= comboBoxLouverSettings_SelectedValueChanged;
                comboBoxLouverSettings.SelectedIndex = m_driver.CurrentLouverPreset;
                comboBoxLouverSettings.SelectedValueChanged += comboBoxLouverSettings_SelectedValueChanged;

                if (m_driver.CanSetLouversLevels) // The louver levels can be changed
                {
                    // LouversOpen/LouverPreset/LouversClose can be changed at driver run time, so Show and enable the numeric control.
                    labelLouverPosition.Visible = true;
                    numericUpDownLouverPosition.Visible = true;

                    // Set the Numberic control to the current louver level.
                    numericUpDownLouverPosition.Value = m_driver.CurrentLouverLevel;

                    // Determine if we're at a valid level or not
                    numericUpDownLouverPosition.ForeColor = m_driver.LouverPositionValid ? c_LevelValidColor : c_LevelInvalidColor;
                }
                else // The louver levels can not be changed at runtime
                {
                    // LouversOpen/LouverPreset/LouversClose can not be changed at driver run time, 
                    // so disable the numeric control because we don't want the user to move our level.
                    labelLouverPosition.Visible = false;
                    numericUpDownLouverPosition.Visible = false;
                }
            }
            else // There are no visible louvers, so clean up the widgets.
            {
                // All six louver widgets are hidden here, whatever CanSetLouversLevels or
                // CanLouversStop report.
                labelLouverSetting.Visible = false;
                comboBoxLouverSettings.Visible = false;
                buttonLouverToggle.Visible = false;
                labelLouverPosition.Visible = false;
                numericUpDownLouverPosition.Visible = false;
                buttonLouverStop.Visible = false;
            }

            // Refresh our user interface.
            this.Invalidate();
        }

        #endregion

        // ////////////////////////////////////////////////////////////////////////////////////////////////////
        // ////////////////////////////////////////////////////////////////////////////////////////////////////

        #region Blinds Code

        /// <summary>
        /// Populates the Blinds Settings Combo Box with the correct text and value.  
        /// </summary>
        void PopulateBlindsSettingsCombo()
        {
            // Configure our Combo Box
            comboBoxBlindsSetting.Items.Clear();

            // Add "Blinds Open" to the combo box
            comboBoxBlindsSetting.Items.Add(new BlindsSettingEntry("Blinds Open", new BlindsSettingRoutine(m_driver.SetBlindsOpen)));

            // Add one entry for each configured blinds preset
            for (int i = 1; i <= m_driver.BlindPresetCount; ++i)
            {
                // Presets are numbered from 1, and i is passed as Param to SetBlindsPreset. When
                // BlindPresetCount is 0 or less, only Open and Close are listed.
                String itemstr = "Blinds Preset " + i;
                this.comboBoxBlindsSetting.Items.Add(new BlindsSettingEntry(itemstr, new BlindsSettingRoutine(m_driver.SetBlindsPreset), i));
            }

            // Add "Blinds Close" to the combo box
            comboBoxBlindsSetting.Items.Add(new BlindsSettingEntry("Blinds Close", new BlindsSettingRoutine(m_driver.SetBlindsClosed)));

        }



        /// <summary>
        /// Tells the driver to toggle the blinds.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonBlindsToggle_Click(object sender, EventArgs e)
        {
            m_driver.SendBlindsToggleCommand();
        }

        /// <summary>
        /// Sends a stop for the blinds. The button is only shown when CanBlindsStop is true.
        /// </summary>
        private void buttonBlindsStop_Click(object sender, EventArgs e)
        {
            m_driver.SendBlindsStopCommand();
        }

        /// <summary>
        /// Called when the combobox is changed.  Executes the setting routine of the selected entry.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void comboBoxBlindsSetting_SelectedValueChanged(object sender, EventArgs e)
        {
            // Selections made while initialising only update the display and send no command. A
            // null or non-entry item is ignored.
            if (m_InitializationDone)
            {
                (comboBoxBlindsSetting.SelectedItem as BlindsSettingEntry)?.ExecuteSettingRoutine();
            } // else, we're just initializing
        }


        /// <summary>
        /// This is called when the user is done inputing the new position value.  Passes the level on to the driver.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDownBlindsPosition_Leave(object sender, EventArgs e)
        {
            // Set the new level - this is a Preset
            m_driver.CurrentBlindLevel = (int)numericUpDownBlindsPosition.Value;
        }

        /// <summary>
        /// This is called when the mouse button is released - to capture the change using the Up/Down buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDownBlindsPosition_MouseUp(object sender, MouseEventArgs e)
        {
            // Set the new level - this is a Preset
            m_driver.CurrentBlindLevel = (int)numericUpDownBlindsPosition.Value;
        }

        #endregion Blinds Code

        // ////////////////////////////////////////////////////////////////////////////////////////////////////
        // ////////////////////////////////////////////////////////////////////////////////////////////////////

        #region Louver Code

        /// <summary>
        /// Populates the Louver Settings Combo Box with the correct text and value.  
        /// </summary>
        void PopulateLouverSettingsCombo()
        {
            // The combo is cleared first so that repeated ConfigurationChanged events do not
            // duplicate entries. Clearing also resets the selection.
            comboBoxLouverSettings.Items.Clear();

            // Add "Louvers Open" to the combo box
            comboBoxLouverSettings.Items.Add(new BlindsSettingEntry("Louvers Open", new BlindsSettingRoutine(m_driver.SetLouversOpen)));

            // Add one entry for each configured louvers preset
            for (int i = 1; i <= m_driver.LouverPresetCount; ++i)
            {
                // Presets are numbered from 1, and i is passed as Param to SetLouversPreset.
                String itemstr = "Louvers Preset " + i;
                this.comboBoxLouverSettings.Items.Add(new BlindsSettingEntry(itemstr, new BlindsSettingRoutine(m_driver.SetLouversPreset), i));
            }

            // Add "Louvers Close" to the combo box
            comboBoxLouverSettings.Items.Add(new BlindsSettingEntry("Louvers Close", new BlindsSettingRoutine(m_driver.SetLouversClose)));

        }

        /// <summary>
        /// Tells the driver to toggle the louvers.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonLouverToggle_Click(object sender, EventArgs e)
        {
            m_driver.SendLouversToggleCommand();
        }

        /// <summary>
        /// Sends a stop for the louvers. The button is only shown when CanLouversStop is true.
        /// </summary>
        private void buttonLouverStop_Click(object sender, EventArgs e)
        {
            m_driver.SendLouversStopCommand();
        }

        /// <summary>
        /// Called when the combobox is changed.  Executes the setting routine of the selected entry.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void comboBoxLouverSettings_SelectedValueChanged(object sender, EventArgs e)
        {
            // Selections made while initialising only update the display and send no command. A
            // null or non-entry item is ignored.
            if (m_InitializationDone)
            {
                (comboBoxLouverSettings.SelectedItem as BlindsSettingEntry)?.ExecuteSettingRoutine();

            } // else we are just initializing
        }

        /// <summary>
        /// This is called when the user is done inputing the new position value into the position numeric control.  
        /// Update our levels.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDownLouverPosition_Leave(object sender, EventArgs e)
        {
            // Leave covers typed values. Reading Value commits the edit text clamped to 0 to 100,
            // so typing 150 sends 100. Decimal places are 0, so the cast loses nothing.
            m_driver.CurrentLouverLevel = (int)numericUpDownLouverPosition.Value;
        }

        /// <summary>
        /// This is called when the mouse button is released - to capture the change using the Up/Down buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numericUpDownLouverPosition_MouseUp(object sender, MouseEventArgs e)
        {
            // MouseUp covers the up/down arrows, which change Value without moving focus. A value
            // may reach the driver from both handlers.
            m_driver.CurrentLouverLevel = (int)numericUpDownLouverPosition.Value;
        }


        #endregion Louver Code

        // ////////////////////////////////////////////////////////////////////////////////////////////////////
        // ////////////////////////////////////////////////////////////////////////////////////////////////////
        // ////////////////////////////////////////////////////////////////////////////////////////////////////

    }

    // ////////////////////////////////////////////////////////////////////////////////////////////////////
    // ////////////////////////////////////////////////////////////////////////////////////////////////////
    //
    // Helper classes
    //
    // ////////////////////////////////////////////////////////////////////////////////////////////////////
    // ////////////////////////////////////////////////////////////////////////////////////////////////////

    /// <summary>
    ///  A class used as a BlindsSetting comboBoxBlindsSetting or comboBoxLouverSettings entry — we put these 
    ///  in the comboBoxBlindsSetting and comboBoxLouverSettings lists.  When the items are selected, they 
    ///  execute their related command routine in the driver.   
    ///  
    /// Optionaly, these entries can also have a Param item that can be passed to the specified routine - usually used for Presets.
    /// 
    /// </summary>
    public class BlindsSettingEntry
    {
        /// <summary>
        /// Holds one combo item: the text shown in the list, the driver routine to run when
        /// selected, and the number passed to that routine.
        /// </summary>
        public BlindsSettingEntry(string Name, BlindsSettingRoutine HandleRoutine, int ParamNum)
        {
            this.m_Name = Name;
            this.SettingCommand += HandleRoutine;
            this.m_ParamNum = ParamNum;
        }
        /// <summary>
        /// Open and Close entries use this overload, so their routine receives Param 0.
        /// </summary>
        public BlindsSettingEntry(string Name, BlindsSettingRoutine HandleRoutine)
            : this(Name, HandleRoutine, 0)
        { }

        public int Param
        {
            get { return m_ParamNum; }
        }

        public event BlindsSettingRoutine SettingCommand;

        /// <summary>
        /// Calls every handler on SettingCommand with Param. The constructor adds HandleRoutine as
        /// the first one.
        /// </summary>
        public void ExecuteSettingRoutine() { this.SettingCommand(this.Param); }

        /// <summary>
        /// The combo has no DisplayMember, so this text is what the list shows for the entry.
        /// </summary>
        public override string ToString()
        {
            return m_Name;
        }

        string m_Name;
        int m_ParamNum;

    }
}
