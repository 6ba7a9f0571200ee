namespace light_v2
{
    partial class PropertiesControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            lighting_common.C4Color c4Color1 = new lighting_common.C4Color();
            lighting_common.C4Color c4Color2 = new lighting_common.C4Color();
            this.dimmerGroupBox = new System.Windows.Forms.GroupBox();
            this.coldStartGroupBox = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.labelColdStartLevel = new System.Windows.Forms.Label();
            this.coldStartLvl = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.labelColdStartTime = new System.Windows.Forms.Label();
            this.coldStartTime = new System.Windows.Forms.NumericUpDown();
            this.rangeGroupBox = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.labelMaxOn = new System.Windows.Forms.Label();
            this.maxOnLvl = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.labelMinOn = new System.Windows.Forms.Label();
            this.minOnLvl = new System.Windows.Forms.NumericUpDown();
            this.holdRatesGroupBox = new System.Windows.Forms.GroupBox();
            this.labelHoldDownRateSeconds = new System.Windows.Forms.Label();
            this.labelHoldUpRateSeconds = new System.Windows.Forms.Label();
            this.labelBrightnessPresetHoldUpRampRate = new System.Windows.Forms.Label();
            this.brightnessHoldDownRate = new System.Windows.Forms.NumericUpDown();
            this.brightnessHoldUpRate = new System.Windows.Forms.NumericUpDown();
            this.labelBrightnessPresetHoldDownRate = new System.Windows.Forms.Label();
            this.clickRateGroupBox = new System.Windows.Forms.GroupBox();
            this.labelClickUpRateSeconds = new System.Windows.Forms.Label();
            this.labelClickDownRateSeconds = new System.Windows.Forms.Label();
            this.brightnessClickDownRate = new System.Windows.Forms.NumericUpDown();
            this.labelBrightnessClickDownRate = new System.Windows.Forms.Label();
            this.brightnessClickUpRate = new System.Windows.Forms.NumericUpDown();
            this.labelBrightnessClickUpRate = new System.Windows.Forms.Label();
            this.defaultTransitionRateGroupBox = new System.Windows.Forms.GroupBox();
            this.panelDefaultColorRate = new System.Windows.Forms.Panel();
            this.labelDefaultColorRate = new System.Windows.Forms.Label();
            this.labelDefaultColorRateSeconds = new System.Windows.Forms.Label();
            this.defaultColorRate = new System.Windows.Forms.NumericUpDown();
            this.panelDefaultBrightnessRate = new System.Windows.Forms.Panel();
            this.labelDefaultBrightnessRateSeconds = new System.Windows.Forms.Label();
            this.labelDefaultBrightnessRate = new System.Windows.Forms.Label();
            this.defaultBrightnessRate = new System.Windows.Forms.NumericUpDown();
            this.brightnessPresetConnectionsGroupBox = new System.Windows.Forms.GroupBox();
            this.brightnessActionButtonPanel = new System.Windows.Forms.Panel();
            this.buttonBrightnessPresetAdd = new System.Windows.Forms.Button();
            this.activatePreset = new System.Windows.Forms.Button();
            this.buttonPresetRemove = new System.Windows.Forms.Button();
            this.buttonConnectionStatusLEDColorsPanel = new System.Windows.Forms.Panel();
            this.inactiveText = new System.Windows.Forms.Label();
            this.labelStatusLEDColors = new System.Windows.Forms.Label();
            this.bindingInactiveColor = new System.Windows.Forms.PictureBox();
            this.bindingActiveColor = new System.Windows.Forms.PictureBox();
            this.activeText = new System.Windows.Forms.Label();
            this.ButtonConnectionSettingsPanel = new System.Windows.Forms.Panel();
            this.presetComboBox = new System.Windows.Forms.ComboBox();
            this.modifyBrightnessPresetPanel = new System.Windows.Forms.Panel();
            this.brightnessPresetLevelPanel = new System.Windows.Forms.Panel();
            this.labelLevel = new System.Windows.Forms.Label();
            this.levelBox = new System.Windows.Forms.NumericUpDown();
            this.PresetPercentPanel = new System.Windows.Forms.Panel();
            this.labelPercentValue = new System.Windows.Forms.Label();
            this.percentBox = new System.Windows.Forms.NumericUpDown();
            this.labelPercent = new System.Windows.Forms.Label();
            this.BrightnessOnModeGroupBox = new System.Windows.Forms.GroupBox();
            this.brightnessOnModeRadioButtonPanel = new System.Windows.Forms.Panel();
            this.defaultOnBrightnessPanel = new System.Windows.Forms.Panel();
            this.labelBrightnessPresetPercent = new System.Windows.Forms.Label();
            this.presetLvl = new System.Windows.Forms.NumericUpDown();
            this.legacyDefaultOnBrightnessLabel = new System.Windows.Forms.Label();
            this.brightnessOnModeSelectionPanel = new System.Windows.Forms.Panel();
            this.brightnessOnModePresetCombobox = new System.Windows.Forms.ComboBox();
            this.brightnessOnModePreviousRB = new System.Windows.Forms.RadioButton();
            this.brightnessOnModePresetRB = new System.Windows.Forms.RadioButton();
            this.ledGroupBox = new System.Windows.Forms.GroupBox();
            this.offColorBox = new System.Windows.Forms.PictureBox();
            this.offColorLabel = new System.Windows.Forms.Label();
            this.onColorLabel = new System.Windows.Forms.Label();
            this.ledComboBox = new System.Windows.Forms.ComboBox();
            this.onColorBox = new System.Windows.Forms.PictureBox();
            this.colorOnModeRBPanel = new System.Windows.Forms.Panel();
            this.colorOnModeColorFadeRB = new System.Windows.Forms.RadioButton();
            this.colorOnModePreviousRB = new System.Windows.Forms.RadioButton();
            this.colorOnModePresetRB = new System.Windows.Forms.RadioButton();
            this.onColorPresetPanel = new System.Windows.Forms.Panel();
            this.labelColorOnPreset = new System.Windows.Forms.Label();
            this.colorOnModePresetCombobox = new System.Windows.Forms.ComboBox();
            this.onColorPanel = new System.Windows.Forms.Panel();
            this.labelColorDefaultOn = new System.Windows.Forms.Label();
            this.dimColorPresetPanel = new System.Windows.Forms.Panel();
            this.colorOnModeFadePresetCombobox = new System.Windows.Forms.ComboBox();
            this.labelColorDimPreset = new System.Windows.Forms.Label();
            this.dimColorPanel = new System.Windows.Forms.Panel();
            this.labelColorDefaultDim = new System.Windows.Forms.Label();
            this.colorPresetNotePanel = new System.Windows.Forms.Panel();
            this.colorPresetsNoteLabel = new System.Windows.Forms.Label();
            this.colorOnModeGroupBox = new System.Windows.Forms.GroupBox();
            this.defaultDimColor = new ColorPickerControl();
            this.defaultOnColor = new ColorPickerControl();
            this.dimmerGroupBox.SuspendLayout();
            this.coldStartGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.coldStartLvl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coldStartTime)).BeginInit();
            this.rangeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxOnLvl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minOnLvl)).BeginInit();
            this.holdRatesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessHoldDownRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessHoldUpRate)).BeginInit();
            this.clickRateGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessClickDownRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessClickUpRate)).BeginInit();
            this.defaultTransitionRateGroupBox.SuspendLayout();
            this.panelDefaultColorRate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.defaultColorRate)).BeginInit();
            this.panelDefaultBrightnessRate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.defaultBrightnessRate)).BeginInit();
            this.brightnessPresetConnectionsGroupBox.SuspendLayout();
            this.brightnessActionButtonPanel.SuspendLayout();
            this.buttonConnectionStatusLEDColorsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingInactiveColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingActiveColor)).BeginInit();
            this.ButtonConnectionSettingsPanel.SuspendLayout();
            this.modifyBrightnessPresetPanel.SuspendLayout();
            this.brightnessPresetLevelPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.levelBox)).BeginInit();
            this.PresetPercentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.percentBox)).BeginInit();
            this.BrightnessOnModeGroupBox.SuspendLayout();
            this.brightnessOnModeRadioButtonPanel.SuspendLayout();
            this.defaultOnBrightnessPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.presetLvl)).BeginInit();
            this.brightnessOnModeSelectionPanel.SuspendLayout();
            this.ledGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.offColorBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.onColorBox)).BeginInit();
            this.colorOnModeRBPanel.SuspendLayout();
            this.onColorPresetPanel.SuspendLayout();
            this.onColorPanel.SuspendLayout();
            this.dimColorPresetPanel.SuspendLayout();
            this.dimColorPanel.SuspendLayout();
            this.colorPresetNotePanel.SuspendLayout();
            this.colorOnModeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // dimmerGroupBox
            // 
            this.dimmerGroupBox.AutoSize = true;
            this.dimmerGroupBox.Controls.Add(this.coldStartGroupBox);
            this.dimmerGroupBox.Controls.Add(this.rangeGroupBox);
            this.dimmerGroupBox.Controls.Add(this.holdRatesGroupBox);
            this.dimmerGroupBox.Controls.Add(this.clickRateGroupBox);
            this.dimmerGroupBox.Controls.Add(this.defaultTransitionRateGroupBox);
            this.dimmerGroupBox.Controls.Add(this.colorOnModeGroupBox);
            this.dimmerGroupBox.Controls.Add(this.brightnessPresetConnectionsGroupBox);
            this.dimmerGroupBox.Controls.Add(this.BrightnessOnModeGroupBox);
            this.dimmerGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.dimmerGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dimmerGroupBox.Location = new System.Drawing.Point(0, 0);
            this.dimmerGroupBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dimmerGroupBox.Name = "dimmerGroupBox";
            this.dimmerGroupBox.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dimmerGroupBox.Size = new System.Drawing.Size(1068, 1023);
            this.dimmerGroupBox.TabIndex = 0;
            this.dimmerGroupBox.TabStop = false;
            this.dimmerGroupBox.Text = "Dimmer Information";
            // 
            // coldStartGroupBox
            // 
            this.coldStartGroupBox.AutoSize = true;
            this.coldStartGroupBox.Controls.Add(this.label4);
            this.coldStartGroupBox.Controls.Add(this.labelColdStartLevel);
            this.coldStartGroupBox.Controls.Add(this.coldStartLvl);
            this.coldStartGroupBox.Controls.Add(this.label2);
            this.coldStartGroupBox.Controls.Add(this.labelColdStartTime);
            this.coldStartGroupBox.Controls.Add(this.coldStartTime);
            this.coldStartGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.coldStartGroupBox.Location = new System.Drawing.Point(4, 932);
            this.coldStartGroupBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.coldStartGroupBox.Name = "coldStartGroupBox";
            this.coldStartGroupBox.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.coldStartGroupBox.Size = new System.Drawing.Size(1060, 86);
            this.coldStartGroupBox.TabIndex = 3;
            this.coldStartGroupBox.TabStop = false;
            this.coldStartGroupBox.Text = "Cold Start Values";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(644, 37);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 20);
            this.label4.TabIndex = 6;
            this.label4.Text = "0-100%";
            // 
            // labelColdStartLevel
            // 
            this.labelColdStartLevel.AutoSize = true;
            this.labelColdStartLevel.Location = new System.Drawing.Point(458, 37);
            this.labelColdStartLevel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelColdStartLevel.Name = "labelColdStartLevel";
            this.labelColdStartLevel.Size = new System.Drawing.Size(54, 20);
            this.labelColdStartLevel.TabIndex = 4;
            this.labelColdStartLevel.Text = "Level";
            this.labelColdStartLevel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // coldStartLvl
            // 
            this.coldStartLvl.Location = new System.Drawing.Point(528, 31);
            this.coldStartLvl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.coldStartLvl.Name = "coldStartLvl";
            this.coldStartLvl.Size = new System.Drawing.Size(105, 26);
            this.coldStartLvl.TabIndex = 5;
            this.coldStartLvl.ValueChanged += new System.EventHandler(this.coldStartLevel_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(254, 37);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(114, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "Milliseconds";
            // 
            // labelColdStartTime
            // 
            this.labelColdStartTime.AutoSize = true;
            this.labelColdStartTime.Location = new System.Drawing.Point(80, 37);
            this.labelColdStartTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelColdStartTime.Name = "labelColdStartTime";
            this.labelColdStartTime.Size = new System.Drawing.Size(50, 20);
            this.labelColdStartTime.TabIndex = 0;
            this.labelColdStartTime.Text = "Time";
            this.labelColdStartTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // coldStartTime
            // 
            this.coldStartTime.Location = new System.Drawing.Point(141, 31);
            this.coldStartTime.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.coldStartTime.Maximum = new decimal(new int[] { 15000, 0, 0, 0 });
            this.coldStartTime.Name = "coldStartTime";
            this.coldStartTime.Size = new System.Drawing.Size(105, 26);
            this.coldStartTime.TabIndex = 1;
            this.coldStartTime.ValueChanged += new System.EventHandler(this.coldStartTime_ValueChanged);
            // 
            // rangeGroupBox
            // 
            this.rangeGroupBox.AutoSize = true;
            this.rangeGroupBox.Controls.Add(this.label8);
            this.rangeGroupBox.Controls.Add(this.labelMaxOn);
            this.rangeGroupBox.Controls.Add(this.maxOnLvl);
            this.rangeGroupBox.Controls.Add(this.label6);
            this.rangeGroupBox.Controls.Add(this.labelMinOn);
            this.rangeGroupBox.Controls.Add(this.minOnLvl);
            this.rangeGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.rangeGroupBox.Location = new System.Drawing.Point(4, 846);
            this.rangeGroupBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rangeGroupBox.Name = "rangeGroupBox";
            this.rangeGroupBox.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rangeGroupBox.Size = new System.Drawing.Size(1060, 86);
            this.rangeGroupBox.TabIndex = 2;
            this.rangeGroupBox.TabStop = false;
            this.rangeGroupBox.Text = "Range Levels";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(644, 34);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 20);
            this.label8.TabIndex = 6;
            this.label8.Text = "1-100%";
            // 
            // labelMaxOn
            // 
            this.labelMaxOn.AutoSize = true;
            this.labelMaxOn.Location = new System.Drawing.Point(440, 34);
            this.labelMaxOn.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMaxOn.Name = "labelMaxOn";
            this.labelMaxOn.Size = new System.Drawing.Size(73, 20);
            this.labelMaxOn.TabIndex = 4;
            this.labelMaxOn.Text = "Max On";
            this.labelMaxOn.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // maxOnLvl
            // 
            this.maxOnLvl.Location = new System.Drawing.Point(525, 28);
            this.maxOnLvl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.maxOnLvl.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.maxOnLvl.Name = "maxOnLvl";
            this.maxOnLvl.Size = new System.Drawing.Size(105, 26);
            this.maxOnLvl.TabIndex = 5;
            this.maxOnLvl.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.maxOnLvl.ValueChanged += new System.EventHandler(this.maxOnLvl_ValueChanged);
            this.maxOnLvl.Validating += new System.ComponentModel.CancelEventHandler(this.maxOnLvl_Validating);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(254, 34);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 20);
            this.label6.TabIndex = 2;
            this.label6.Text = "1-100%";
            // 
            // labelMinOn
            // 
            this.labelMinOn.AutoSize = true;
            this.labelMinOn.Location = new System.Drawing.Point(32, 38);
            this.labelMinOn.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMinOn.Name = "labelMinOn";
            this.labelMinOn.Size = new System.Drawing.Size(69, 20);
            this.labelMinOn.TabIndex = 0;
            this.labelMinOn.Text = "Min On";
            this.labelMinOn.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // minOnLvl
            // 
            this.minOnLvl.Location = new System.Drawing.Point(141, 31);
            this.minOnLvl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.minOnLvl.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.minOnLvl.Name = "minOnLvl";
            this.minOnLvl.Size = new System.Drawing.Size(105, 26);
            this.minOnLvl.TabIndex = 1;
            this.minOnLvl.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.minOnLvl.ValueChanged += new System.EventHandler(this.minOnLvl_ValueChanged);
            this.minOnLvl.Validating += new System.ComponentModel.CancelEventHandler(this.minOnLvl_Validating);
            // 
            // holdRatesGroupBox
            // 
            this.holdRatesGroupBox.AutoSize = true;
            this.holdRatesGroupBox.Controls.Add(this.labelHoldDownRateSeconds);
            this.holdRatesGroupBox.Controls.Add(this.labelHoldUpRateSeconds);
            this.holdRatesGroupBox.Controls.Add(this.labelBrightnessPresetHoldUpRampRate);
            this.holdRatesGroupBox.Controls.Add(this.brightnessHoldDownRate);
            this.holdRatesGroupBox.Controls.Add(this.brightnessHoldUpRate);
            this.holdRatesGroupBox.Controls.Add(this.labelBrightnessPresetHoldDownRate);
            this.holdRatesGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.holdRatesGroupBox.Location = new System.Drawing.Point(4, 764);
            this.holdRatesGroupBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.holdRatesGroupBox.Name = "holdRatesGroupBox";
            this.holdRatesGroupBox.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.holdRatesGroupBox.Size = new System.Drawing.Size(1060, 82);
            this.holdRatesGroupBox.TabIndex = 1;
            this.holdRatesGroupBox.TabStop = false;
            this.holdRatesGroupBox.Text = "Hold Ramp Rates";
            // 
            // labelHoldDownRateSeconds
            // 
            this.labelHoldDownRateSeconds.AutoSize = true;
            this.labelHoldDownRateSeconds.Location = new System.Drawing.Point(644, 31);
            this.labelHoldDownRateSeconds.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelHoldDownRateSeconds.Name = "labelHoldDownRateSeconds";
            this.labelHoldDownRateSeconds.Size = new System.Drawing.Size(81, 20);
            this.labelHoldDownRateSeconds.TabIndex = 6;
            this.labelHoldDownRateSeconds.Text = "Seconds";
            // 
            // labelHoldUpRateSeconds
            // 
            this.labelHoldUpRateSeconds.AutoSize = true;
            this.labelHoldUpRateSeconds.Location = new System.Drawing.Point(236, 32);
            this.labelHoldUpRateSeconds.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelHoldUpRateSeconds.Name = "labelHoldUpRateSeconds";
            this.labelHoldUpRateSeconds.Size = new System.Drawing.Size(81, 20);
            this.labelHoldUpRateSeconds.TabIndex = 2;
            this.labelHoldUpRateSeconds.Text = "Seconds";
            // 
            // labelBrightnessPresetHoldUpRampRate
            // 
            this.labelBrightnessPresetHoldUpRampRate.AutoSize = true;
            this.labelBrightnessPresetHoldUpRampRate.Location = new System.Drawing.Point(68, 32);
            this.labelBrightnessPresetHoldUpRampRate.Name = "labelBrightnessPresetHoldUpRampRate";
            this.labelBrightnessPresetHoldUpRampRate.Size = new System.Drawing.Size(32, 20);
            this.labelBrightnessPresetHoldUpRampRate.TabIndex = 0;
            this.labelBrightnessPresetHoldUpRampRate.Text = "Up";
            // 
            // brightnessHoldDownRate
            // 
            this.brightnessHoldDownRate.DecimalPlaces = 3;
            this.brightnessHoldDownRate.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.brightnessHoldDownRate.Location = new System.Drawing.Point(528, 28);
            this.brightnessHoldDownRate.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.brightnessHoldDownRate.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.brightnessHoldDownRate.Name = "brightnessHoldDownRate";
            this.brightnessHoldDownRate.Size = new System.Drawing.Size(105, 26);
            this.brightnessHoldDownRate.TabIndex = 5;
            this.brightnessHoldDownRate.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.brightnessHoldDownRate.ValueChanged += new System.EventHandler(this.holdRateDown_ValueChanged);
            // 
            // brightnessHoldUpRate
            // 
            this.brightnessHoldUpRate.DecimalPlaces = 3;
            this.brightnessHoldUpRate.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.brightnessHoldUpRate.Location = new System.Drawing.Point(122, 29);
            this.brightnessHoldUpRate.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.brightnessHoldUpRate.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.brightnessHoldUpRate.Name = "brightnessHoldUpRate";
            this.brightnessHoldUpRate.Size = new System.Drawing.Size(106, 26);
            this.brightnessHoldUpRate.TabIndex = 1;
            this.brightnessHoldUpRate.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.brightnessHoldUpRate.ValueChanged += new System.EventHandler(this.holdRateUp_ValueChanged);
            // 
            // labelBrightnessPresetHoldDownRate
            // 
            this.labelBrightnessPresetHoldDownRate.AutoSize = true;
            this.labelBrightnessPresetHoldDownRate.Location = new System.Drawing.Point(456, 32);
            this.labelBrightnessPresetHoldDownRate.Name = "labelBrightnessPresetHoldDownRate";
            this.labelBrightnessPresetHoldDownRate.Size = new System.Drawing.Size(56, 20);
            this.labelBrightnessPresetHoldDownRate.TabIndex = 4;
            this.labelBrightnessPresetHoldDownRate.Text = "Down";
            // 
            // clickRateGroupBox
            // 
            this.clickRateGroupBox.AutoSize = true;
            this.clickRateGroupBox.Controls.Add(this.labelClickUpRateSeconds);
            this.clickRateGroupBox.Controls.Add(this.labelClickDownRateSeconds);
            this.clickRateGroupBox.Controls.Add(this.brightnessClickDownRate);
            this.clickRateGroupBox.Controls.Add(this.labelBrightnessClickDownRate);
            this.clickRateGroupBox.Controls.Add(this.brightnessClickUpRate);
            this.clickRateGroupBox.Controls.Add(this.labelBrightnessClickUpRate);
            this.clickRateGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.clickRateGroupBox.Location = new System.Drawing.Point(4, 683);
            this.clickRateGroupBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.clickRateGroupBox.Name = "clickRateGroupBox";
            this.clickRateGroupBox.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.clickRateGroupBox.Size = new System.Drawing.Size(1060, 81);
            this.clickRateGroupBox.TabIndex = 0;
            this.clickRateGroupBox.TabStop = false;
            this.clickRateGroupBox.Text = "Click Rates";
            // 
            // labelClickUpRateSeconds
            // 
            this.labelClickUpRateSeconds.AutoSize = true;
            this.labelClickUpRateSeconds.Location = new System.Drawing.Point(236, 31);
            this.labelClickUpRateSeconds.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelClickUpRateSeconds.Name = "labelClickUpRateSeconds";
            this.labelClickUpRateSeconds.Size = new System.Drawing.Size(81, 20);
            this.labelClickUpRateSeconds.TabIndex = 10;
            this.labelClickUpRateSeconds.Text = "Seconds";
            // 
            // labelClickDownRateSeconds
            // 
            this.labelClickDownRateSeconds.AutoSize = true;
            this.labelClickDownRateSeconds.Location = new System.Drawing.Point(644, 29);
            this.labelClickDownRateSeconds.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelClickDownRateSeconds.Name = "labelClickDownRateSeconds";
            this.labelClickDownRateSeconds.Size = new System.Drawing.Size(81, 20);
            this.labelClickDownRateSeconds.TabIndex = 7;
            this.labelClickDownRateSeconds.Text = "Seconds";
            // 
            // brightnessClickDownRate
            // 
            this.brightnessClickDownRate.DecimalPlaces = 3;
            this.brightnessClickDownRate.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.brightnessClickDownRate.Location = new System.Drawing.Point(528, 28);
            this.brightnessClickDownRate.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.brightnessClickDownRate.Name = "brightnessClickDownRate";
            this.brightnessClickDownRate.Size = new System.Drawing.Size(102, 26);
            this.brightnessClickDownRate.TabIndex = 9;
            this.brightnessClickDownRate.ValueChanged += new System.EventHandler(this.clickRateDown_ValueChanged);
            // 
            // labelBrightnessClickDownRate
            // 
            this.labelBrightnessClickDownRate.AutoSize = true;
            this.labelBrightnessClickDownRate.Location = new System.Drawing.Point(453, 31);
            this.labelBrightnessClickDownRate.Name = "labelBrightnessClickDownRate";
            this.labelBrightnessClickDownRate.Size = new System.Drawing.Size(56, 20);
            this.labelBrightnessClickDownRate.TabIndex = 8;
            this.labelBrightnessClickDownRate.Text = "Down";
            // 
            // brightnessClickUpRate
            // 
            this.brightnessClickUpRate.DecimalPlaces = 3;
            this.brightnessClickUpRate.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.brightnessClickUpRate.Location = new System.Drawing.Point(122, 28);
            this.brightnessClickUpRate.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.brightnessClickUpRate.Name = "brightnessClickUpRate";
            this.brightnessClickUpRate.Size = new System.Drawing.Size(106, 26);
            this.brightnessClickUpRate.TabIndex = 5;
            this.brightnessClickUpRate.ValueChanged += new System.EventHandler(this.clickRateUp_ValueChanged);
            // 
            // labelBrightnessClickUpRate
            // 
            this.labelBrightnessClickUpRate.AutoSize = true;
            this.labelBrightnessClickUpRate.Location = new System.Drawing.Point(68, 29);
            this.labelBrightnessClickUpRate.Name = "labelBrightnessClickUpRate";
            this.labelBrightnessClickUpRate.Size = new System.Drawing.Size(32, 20);
            this.labelBrightnessClickUpRate.TabIndex = 4;
            this.labelBrightnessClickUpRate.Text = "Up";
            // 
            // defaultTransitionRateGroupBox
            // 
            this.defaultTransitionRateGroupBox.AutoSize = true;
            this.defaultTransitionRateGroupBox.Controls.Add(this.panelDefaultColorRate);
            this.defaultTransitionRateGroupBox.Controls.Add(this.panelDefaultBrightnessRate);
            this.defaultTransitionRateGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.defaultTransitionRateGroupBox.Location = new System.Drawing.Point(4, 557);
            this.defaultTransitionRateGroupBox.Name = "defaultTransitionRateGroupBox";
            this.defaultTransitionRateGroupBox.Size = new System.Drawing.Size(1060, 126);
            this.defaultTransitionRateGroupBox.TabIndex = 1;
            this.defaultTransitionRateGroupBox.TabStop = false;
            this.defaultTransitionRateGroupBox.Text = "Default Transition Rates";
            // 
            // panelDefaultColorRate
            // 
            this.panelDefaultColorRate.Controls.Add(this.labelDefaultColorRate);
            this.panelDefaultColorRate.Controls.Add(this.labelDefaultColorRateSeconds);
            this.panelDefaultColorRate.Controls.Add(this.defaultColorRate);
            this.panelDefaultColorRate.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDefaultColorRate.Location = new System.Drawing.Point(3, 71);
            this.panelDefaultColorRate.Name = "panelDefaultColorRate";
            this.panelDefaultColorRate.Size = new System.Drawing.Size(1054, 52);
            this.panelDefaultColorRate.TabIndex = 7;
            // 
            // labelDefaultColorRate
            // 
            this.labelDefaultColorRate.AutoSize = true;
            this.labelDefaultColorRate.Location = new System.Drawing.Point(67, 11);
            this.labelDefaultColorRate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDefaultColorRate.Name = "labelDefaultColorRate";
            this.labelDefaultColorRate.Size = new System.Drawing.Size(166, 20);
            this.labelDefaultColorRate.TabIndex = 2;
            this.labelDefaultColorRate.Text = "Default Color Rate";
            this.labelDefaultColorRate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelDefaultColorRateSeconds
            // 
            this.labelDefaultColorRateSeconds.AutoSize = true;
            this.labelDefaultColorRateSeconds.Location = new System.Drawing.Point(359, 11);
            this.labelDefaultColorRateSeconds.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDefaultColorRateSeconds.Name = "labelDefaultColorRateSeconds";
            this.labelDefaultColorRateSeconds.Size = new System.Drawing.Size(81, 20);
            this.labelDefaultColorRateSeconds.TabIndex = 6;
            this.labelDefaultColorRateSeconds.Text = "Seconds";
            // 
            // defaultColorRate
            // 
            this.defaultColorRate.DecimalPlaces = 3;
            this.defaultColorRate.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.defaultColorRate.Location = new System.Drawing.Point(245, 8);
            this.defaultColorRate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.defaultColorRate.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.defaultColorRate.Name = "defaultColorRate";
            this.defaultColorRate.Size = new System.Drawing.Size(105, 26);
            this.defaultColorRate.TabIndex = 5;
            this.defaultColorRate.ValueChanged += new System.EventHandler(this.colorRateDefault_ValueChanged);
            // 
            // panelDefaultBrightnessRate
            // 
            this.panelDefaultBrightnessRate.Controls.Add(this.labelDefaultBrightnessRateSeconds);
            this.panelDefaultBrightnessRate.Controls.Add(this.labelDefaultBrightnessRate);
            this.panelDefaultBrightnessRate.Controls.Add(this.defaultBrightnessRate);
            this.panelDefaultBrightnessRate.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDefaultBrightnessRate.Location = new System.Drawing.Point(3, 22);
            this.panelDefaultBrightnessRate.Name = "panelDefaultBrightnessRate";
            this.panelDefaultBrightnessRate.Size = new System.Drawing.Size(1054, 49);
            this.panelDefaultBrightnessRate.TabIndex = 8;
            // 
            // labelDefaultBrightnessRateSeconds
            // 
            this.labelDefaultBrightnessRateSeconds.AutoSize = true;
            this.labelDefaultBrightnessRateSeconds.Location = new System.Drawing.Point(359, 11);
            this.labelDefaultBrightnessRateSeconds.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDefaultBrightnessRateSeconds.Name = "labelDefaultBrightnessRateSeconds";
            this.labelDefaultBrightnessRateSeconds.Size = new System.Drawing.Size(81, 20);
            this.labelDefaultBrightnessRateSeconds.TabIndex = 4;
            this.labelDefaultBrightnessRateSeconds.Text = "Seconds";
            // 
            // labelDefaultBrightnessRate
            // 
            this.labelDefaultBrightnessRate.AutoSize = true;
            this.labelDefaultBrightnessRate.Location = new System.Drawing.Point(21, 11);
            this.labelDefaultBrightnessRate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDefaultBrightnessRate.Name = "labelDefaultBrightnessRate";
            this.labelDefaultBrightnessRate.Size = new System.Drawing.Size(212, 20);
            this.labelDefaultBrightnessRate.TabIndex = 1;
            this.labelDefaultBrightnessRate.Text = "Default Brightness Rate";
            this.labelDefaultBrightnessRate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // defaultBrightnessRate
            // 
            this.defaultBrightnessRate.DecimalPlaces = 3;
            this.defaultBrightnessRate.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.defaultBrightnessRate.Location = new System.Drawing.Point(245, 8);
            this.defaultBrightnessRate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.defaultBrightnessRate.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.defaultBrightnessRate.Name = "defaultBrightnessRate";
            this.defaultBrightnessRate.Size = new System.Drawing.Size(105, 26);
            this.defaultBrightnessRate.TabIndex = 3;
            this.defaultBrightnessRate.ValueChanged += new System.EventHandler(this.brightnessRateDefault_ValueChanged);
            // 
            // brightnessPresetConnectionsGroupBox
            // 
            this.brightnessPresetConnectionsGroupBox.AutoSize = true;
            this.brightnessPresetConnectionsGroupBox.Controls.Add(this.brightnessActionButtonPanel);
            this.brightnessPresetConnectionsGroupBox.Controls.Add(this.buttonConnectionStatusLEDColorsPanel);
            this.brightnessPresetConnectionsGroupBox.Controls.Add(this.ButtonConnectionSettingsPanel);
            this.brightnessPresetConnectionsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.brightnessPresetConnectionsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.brightnessPresetConnectionsGroupBox.Location = new System.Drawing.Point(4, 188);
            this.brightnessPresetConnectionsGroupBox.Name = "brightnessPresetConnectionsGroupBox";
            this.brightnessPresetConnectionsGroupBox.Size = new System.Drawing.Size(1060, 178);
            this.brightnessPresetConnectionsGroupBox.TabIndex = 1;
            this.brightnessPresetConnectionsGroupBox.TabStop = false;
            this.brightnessPresetConnectionsGroupBox.Text = "Brightness Presets for Button Connections";
            // 
            // brightnessActionButtonPanel
            // 
            this.brightnessActionButtonPanel.Controls.Add(this.buttonBrightnessPresetAdd);
            this.brightnessActionButtonPanel.Controls.Add(this.activatePreset);
            this.brightnessActionButtonPanel.Controls.Add(this.buttonPresetRemove);
            this.brightnessActionButtonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.brightnessActionButtonPanel.Location = new System.Drawing.Point(3, 119);
            this.brightnessActionButtonPanel.Name = "brightnessActionButtonPanel";
            this.brightnessActionButtonPanel.Size = new System.Drawing.Size(1054, 56);
            this.brightnessActionButtonPanel.TabIndex = 99;
            // 
            // buttonBrightnessPresetAdd
            // 
            this.buttonBrightnessPresetAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonBrightnessPresetAdd.Location = new System.Drawing.Point(4, 5);
            this.buttonBrightnessPresetAdd.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonBrightnessPresetAdd.Name = "buttonBrightnessPresetAdd";
            this.buttonBrightnessPresetAdd.Size = new System.Drawing.Size(138, 35);
            this.buttonBrightnessPresetAdd.TabIndex = 86;
            this.buttonBrightnessPresetAdd.Text = "Add Preset";
            this.buttonBrightnessPresetAdd.Click += new System.EventHandler(this.buttonBrightnessPresetAdd_Click);
            // 
            // activatePreset
            // 
            this.activatePreset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.activatePreset.Location = new System.Drawing.Point(153, 5);
            this.activatePreset.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.activatePreset.Name = "activatePreset";
            this.activatePreset.Size = new System.Drawing.Size(138, 35);
            this.activatePreset.TabIndex = 80;
            this.activatePreset.Text = "Test";
            this.activatePreset.Click += new System.EventHandler(this.activatePreset_Click);
            // 
            // buttonPresetRemove
            // 
            this.buttonPresetRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonPresetRemove.Location = new System.Drawing.Point(302, 5);
            this.buttonPresetRemove.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.buttonPresetRemove.Name = "buttonPresetRemove";
            this.buttonPresetRemove.Size = new System.Drawing.Size(138, 35);
            this.buttonPresetRemove.TabIndex = 66;
            this.buttonPresetRemove.Text = "Delete";
            this.buttonPresetRemove.Click += new System.EventHandler(this.buttonPresetRemove_Click);
            // 
            // buttonConnectionStatusLEDColorsPanel
            // 
            this.buttonConnectionStatusLEDColorsPanel.Controls.Add(this.inactiveText);
            this.buttonConnectionStatusLEDColorsPanel.Controls.Add(this.labelStatusLEDColors);
            this.buttonConnectionStatusLEDColorsPanel.Controls.Add(this.bindingInactiveColor);
            this.buttonConnectionStatusLEDColorsPanel.Controls.Add(this.bindingActiveColor);
            this.buttonConnectionStatusLEDColorsPanel.Controls.Add(this.activeText);
            this.buttonConnectionStatusLEDColorsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonConnectionStatusLEDColorsPanel.Location = new System.Drawing.Point(3, 76);
            this.buttonConnectionStatusLEDColorsPanel.Name = "buttonConnectionStatusLEDColorsPanel";
            this.buttonConnectionStatusLEDColorsPanel.Size = new System.Drawing.Size(1054, 43);
            this.buttonConnectionStatusLEDColorsPanel.TabIndex = 101;
            // 
            // inactiveText
            // 
            this.inactiveText.Location = new System.Drawing.Point(546, 4);
            this.inactiveText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.inactiveText.MaximumSize = new System.Drawing.Size(900, 31);
            this.inactiveText.Name = "inactiveText";
            this.inactiveText.Size = new System.Drawing.Size(133, 31);
            this.inactiveText.TabIndex = 63;
            this.inactiveText.Text = "Inactive Color";
            this.inactiveText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelStatusLEDColors
            // 
            this.labelStatusLEDColors.AutoSize = true;
            this.labelStatusLEDColors.Location = new System.Drawing.Point(10, 9);
            this.labelStatusLEDColors.Name = "labelStatusLEDColors";
            this.labelStatusLEDColors.Size = new System.Drawing.Size(158, 20);
            this.labelStatusLEDColors.TabIndex = 0;
            this.labelStatusLEDColors.Text = "Status LED Colors";
            // 
            // bindingInactiveColor
            // 
            this.bindingInactiveColor.BackColor = System.Drawing.Color.White;
            this.bindingInactiveColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bindingInactiveColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bindingInactiveColor.Location = new System.Drawing.Point(460, 8);
            this.bindingInactiveColor.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.bindingInactiveColor.Name = "bindingInactiveColor";
            this.bindingInactiveColor.Size = new System.Drawing.Size(84, 22);
            this.bindingInactiveColor.TabIndex = 65;
            this.bindingInactiveColor.TabStop = false;
            this.bindingInactiveColor.Click += new System.EventHandler(this.bindingInactiveColor_click);
            // 
            // bindingActiveColor
            // 
            this.bindingActiveColor.BackColor = System.Drawing.Color.White;
            this.bindingActiveColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bindingActiveColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bindingActiveColor.Location = new System.Drawing.Point(209, 8);
            this.bindingActiveColor.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.bindingActiveColor.Name = "bindingActiveColor";
            this.bindingActiveColor.Size = new System.Drawing.Size(84, 22);
            this.bindingActiveColor.TabIndex = 64;
            this.bindingActiveColor.TabStop = false;
            this.bindingActiveColor.Click += new System.EventHandler(this.bindingActiveColor_click);
            // 
            // activeText
            // 
            this.activeText.Location = new System.Drawing.Point(295, 4);
            this.activeText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.activeText.MaximumSize = new System.Drawing.Size(900, 31);
            this.activeText.Name = "activeText";
            this.activeText.Size = new System.Drawing.Size(133, 31);
            this.activeText.TabIndex = 62;
            this.activeText.Text = "Active Color";
            this.activeText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ButtonConnectionSettingsPanel
            // 
            this.ButtonConnectionSettingsPanel.Controls.Add(this.presetComboBox);
            this.ButtonConnectionSettingsPanel.Controls.Add(this.modifyBrightnessPresetPanel);
            this.ButtonConnectionSettingsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ButtonConnectionSettingsPanel.Location = new System.Drawing.Point(3, 22);
            this.ButtonConnectionSettingsPanel.Name = "ButtonConnectionSettingsPanel";
            this.ButtonConnectionSettingsPanel.Size = new System.Drawing.Size(1054, 54);
            this.ButtonConnectionSettingsPanel.TabIndex = 99;
            // 
            // presetComboBox
            // 
            this.presetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.presetComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.presetComboBox.FormattingEnabled = true;
            this.presetComboBox.Location = new System.Drawing.Point(9, 12);
            this.presetComboBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.presetComboBox.Name = "presetComboBox";
            this.presetComboBox.Size = new System.Drawing.Size(394, 28);
            this.presetComboBox.TabIndex = 91;
            this.presetComboBox.SelectedIndexChanged += new System.EventHandler(this.presetComboBox_SelectedIndexChanged);
            // 
            // modifyBrightnessPresetPanel
            // 
            this.modifyBrightnessPresetPanel.AutoSize = true;
            this.modifyBrightnessPresetPanel.Controls.Add(this.brightnessPresetLevelPanel);
            this.modifyBrightnessPresetPanel.Controls.Add(this.PresetPercentPanel);
            this.modifyBrightnessPresetPanel.Location = new System.Drawing.Point(434, 4);
            this.modifyBrightnessPresetPanel.Name = "modifyBrightnessPresetPanel";
            this.modifyBrightnessPresetPanel.Size = new System.Drawing.Size(566, 44);
            this.modifyBrightnessPresetPanel.TabIndex = 97;
            // 
            // brightnessPresetLevelPanel
            // 
            this.brightnessPresetLevelPanel.Controls.Add(this.labelLevel);
            this.brightnessPresetLevelPanel.Controls.Add(this.levelBox);
            this.brightnessPresetLevelPanel.Location = new System.Drawing.Point(352, 4);
            this.brightnessPresetLevelPanel.Name = "brightnessPresetLevelPanel";
            this.brightnessPresetLevelPanel.Size = new System.Drawing.Size(211, 37);
            this.brightnessPresetLevelPanel.TabIndex = 95;
            // 
            // labelLevel
            // 
            this.labelLevel.AutoSize = true;
            this.labelLevel.Location = new System.Drawing.Point(30, 9);
            this.labelLevel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelLevel.MaximumSize = new System.Drawing.Size(300, 0);
            this.labelLevel.Name = "labelLevel";
            this.labelLevel.Size = new System.Drawing.Size(51, 20);
            this.labelLevel.TabIndex = 90;
            this.labelLevel.Text = "Level";
            this.labelLevel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // levelBox
            // 
            this.levelBox.Location = new System.Drawing.Point(95, 7);
            this.levelBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.levelBox.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.levelBox.Name = "levelBox";
            this.levelBox.Size = new System.Drawing.Size(105, 26);
            this.levelBox.TabIndex = 68;
            this.levelBox.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.levelBox.ValueChanged += new System.EventHandler(this.levelBox_ValueChanged);
            // 
            // PresetPercentPanel
            // 
            this.PresetPercentPanel.Controls.Add(this.labelPercentValue);
            this.PresetPercentPanel.Controls.Add(this.percentBox);
            this.PresetPercentPanel.Controls.Add(this.labelPercent);
            this.PresetPercentPanel.Location = new System.Drawing.Point(4, 4);
            this.PresetPercentPanel.Name = "PresetPercentPanel";
            this.PresetPercentPanel.Size = new System.Drawing.Size(319, 37);
            this.PresetPercentPanel.TabIndex = 94;
            // 
            // labelPercentValue
            // 
            this.labelPercentValue.AutoSize = true;
            this.labelPercentValue.Location = new System.Drawing.Point(238, 8);
            this.labelPercentValue.Name = "labelPercentValue";
            this.labelPercentValue.Size = new System.Drawing.Size(70, 20);
            this.labelPercentValue.TabIndex = 90;
            this.labelPercentValue.Text = "0-100%";
            // 
            // percentBox
            // 
            this.percentBox.Location = new System.Drawing.Point(116, 6);
            this.percentBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.percentBox.Name = "percentBox";
            this.percentBox.Size = new System.Drawing.Size(105, 26);
            this.percentBox.TabIndex = 89;
            this.percentBox.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelPercent
            // 
            this.labelPercent.AutoSize = true;
            this.labelPercent.Location = new System.Drawing.Point(10, 8);
            this.labelPercent.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPercent.MaximumSize = new System.Drawing.Size(300, 0);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(95, 20);
            this.labelPercent.TabIndex = 84;
            this.labelPercent.Text = "Brightness";
            this.labelPercent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BrightnessOnModeGroupBox
            // 
            this.BrightnessOnModeGroupBox.AutoSize = true;
            this.BrightnessOnModeGroupBox.Controls.Add(this.brightnessOnModeRadioButtonPanel);
            this.BrightnessOnModeGroupBox.Controls.Add(this.brightnessOnModeSelectionPanel);
            this.BrightnessOnModeGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.BrightnessOnModeGroupBox.Location = new System.Drawing.Point(4, 24);
            this.BrightnessOnModeGroupBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.BrightnessOnModeGroupBox.Name = "BrightnessOnModeGroupBox";
            this.BrightnessOnModeGroupBox.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.BrightnessOnModeGroupBox.Size = new System.Drawing.Size(1060, 164);
            this.BrightnessOnModeGroupBox.TabIndex = 11;
            this.BrightnessOnModeGroupBox.TabStop = false;
            this.BrightnessOnModeGroupBox.Text = "Brightness On Mode";
            // 
            // brightnessOnModeRadioButtonPanel
            // 
            this.brightnessOnModeRadioButtonPanel.AutoSize = true;
            this.brightnessOnModeRadioButtonPanel.Controls.Add(this.defaultOnBrightnessPanel);
            this.brightnessOnModeRadioButtonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.brightnessOnModeRadioButtonPanel.Location = new System.Drawing.Point(4, 102);
            this.brightnessOnModeRadioButtonPanel.Name = "brightnessOnModeRadioButtonPanel";
            this.brightnessOnModeRadioButtonPanel.Size = new System.Drawing.Size(1052, 57);
            this.brightnessOnModeRadioButtonPanel.TabIndex = 98;
            // 
            // defaultOnBrightnessPanel
            // 
            this.defaultOnBrightnessPanel.Controls.Add(this.labelBrightnessPresetPercent);
            this.defaultOnBrightnessPanel.Controls.Add(this.presetLvl);
            this.defaultOnBrightnessPanel.Controls.Add(this.legacyDefaultOnBrightnessLabel);
            this.defaultOnBrightnessPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.defaultOnBrightnessPanel.Location = new System.Drawing.Point(0, 0);
            this.defaultOnBrightnessPanel.Name = "defaultOnBrightnessPanel";
            this.defaultOnBrightnessPanel.Size = new System.Drawing.Size(1052, 57);
            this.defaultOnBrightnessPanel.TabIndex = 94;
            // 
            // labelBrightnessPresetPercent
            // 
            this.labelBrightnessPresetPercent.AutoSize = true;
            this.labelBrightnessPresetPercent.Location = new System.Drawing.Point(344, 19);
            this.labelBrightnessPresetPercent.Name = "labelBrightnessPresetPercent";
            this.labelBrightnessPresetPercent.Size = new System.Drawing.Size(72, 20);
            this.labelBrightnessPresetPercent.TabIndex = 90;
            this.labelBrightnessPresetPercent.Text = "0-100%";
            // 
            // presetLvl
            // 
            this.presetLvl.Location = new System.Drawing.Point(221, 16);
            this.presetLvl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.presetLvl.Name = "presetLvl";
            this.presetLvl.Size = new System.Drawing.Size(105, 26);
            this.presetLvl.TabIndex = 89;
            this.presetLvl.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.presetLvl.ValueChanged += new System.EventHandler(this.presetLvl_ValueChanged);
            // 
            // legacyDefaultOnBrightnessLabel
            // 
            this.legacyDefaultOnBrightnessLabel.AutoSize = true;
            this.legacyDefaultOnBrightnessLabel.Location = new System.Drawing.Point(20, 19);
            this.legacyDefaultOnBrightnessLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.legacyDefaultOnBrightnessLabel.MaximumSize = new System.Drawing.Size(300, 0);
            this.legacyDefaultOnBrightnessLabel.Name = "legacyDefaultOnBrightnessLabel";
            this.legacyDefaultOnBrightnessLabel.Size = new System.Drawing.Size(197, 20);
            this.legacyDefaultOnBrightnessLabel.TabIndex = 84;
            this.legacyDefaultOnBrightnessLabel.Text = "Default On Brightness";
            this.legacyDefaultOnBrightnessLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // brightnessOnModeSelectionPanel
            // 
            this.brightnessOnModeSelectionPanel.AutoSize = true;
            this.brightnessOnModeSelectionPanel.Controls.Add(this.brightnessOnModePresetCombobox);
            this.brightnessOnModeSelectionPanel.Controls.Add(this.brightnessOnModePreviousRB);
            this.brightnessOnModeSelectionPanel.Controls.Add(this.brightnessOnModePresetRB);
            this.brightnessOnModeSelectionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.brightnessOnModeSelectionPanel.Location = new System.Drawing.Point(4, 24);
            this.brightnessOnModeSelectionPanel.Name = "brightnessOnModeSelectionPanel";
            this.brightnessOnModeSelectionPanel.Size = new System.Drawing.Size(1052, 78);
            this.brightnessOnModeSelectionPanel.TabIndex = 1;
            // 
            // brightnessOnModePresetCombobox
            // 
            this.brightnessOnModePresetCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.brightnessOnModePresetCombobox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.brightnessOnModePresetCombobox.FormattingEnabled = true;
            this.brightnessOnModePresetCombobox.Location = new System.Drawing.Point(20, 45);
            this.brightnessOnModePresetCombobox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.brightnessOnModePresetCombobox.Name = "brightnessOnModePresetCombobox";
            this.brightnessOnModePresetCombobox.Size = new System.Drawing.Size(394, 28);
            this.brightnessOnModePresetCombobox.TabIndex = 91;
            this.brightnessOnModePresetCombobox.SelectedIndexChanged += new System.EventHandler(this.brightnessOnModePresetCombobox_SelectedIndexChanged);
            // 
            // brightnessOnModePreviousRB
            // 
            this.brightnessOnModePreviousRB.AutoSize = true;
            this.brightnessOnModePreviousRB.Location = new System.Drawing.Point(152, 11);
            this.brightnessOnModePreviousRB.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.brightnessOnModePreviousRB.Name = "brightnessOnModePreviousRB";
            this.brightnessOnModePreviousRB.Size = new System.Drawing.Size(158, 24);
            this.brightnessOnModePreviousRB.TabIndex = 60;
            this.brightnessOnModePreviousRB.TabStop = true;
            this.brightnessOnModePreviousRB.Text = "Previous Level";
            this.brightnessOnModePreviousRB.UseVisualStyleBackColor = true;
            this.brightnessOnModePreviousRB.CheckedChanged += new System.EventHandler(this.brightnessOnModeRB_CheckedChanged);
            // 
            // brightnessOnModePresetRB
            // 
            this.brightnessOnModePresetRB.AutoSize = true;
            this.brightnessOnModePresetRB.Location = new System.Drawing.Point(20, 11);
            this.brightnessOnModePresetRB.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.brightnessOnModePresetRB.Name = "brightnessOnModePresetRB";
            this.brightnessOnModePresetRB.Size = new System.Drawing.Size(89, 24);
            this.brightnessOnModePresetRB.TabIndex = 61;
            this.brightnessOnModePresetRB.TabStop = true;
            this.brightnessOnModePresetRB.Text = "Preset";
            this.brightnessOnModePresetRB.UseVisualStyleBackColor = true;
            this.brightnessOnModePresetRB.CheckedChanged += new System.EventHandler(this.brightnessOnModeRB_CheckedChanged);
            // 
            // ledGroupBox
            // 
            this.ledGroupBox.AutoSize = true;
            this.ledGroupBox.Controls.Add(this.offColorBox);
            this.ledGroupBox.Controls.Add(this.offColorLabel);
            this.ledGroupBox.Controls.Add(this.onColorLabel);
            this.ledGroupBox.Controls.Add(this.ledComboBox);
            this.ledGroupBox.Controls.Add(this.onColorBox);
            this.ledGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.ledGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledGroupBox.Location = new System.Drawing.Point(0, 1023);
            this.ledGroupBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ledGroupBox.Name = "ledGroupBox";
            this.ledGroupBox.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ledGroupBox.Size = new System.Drawing.Size(1068, 105);
            this.ledGroupBox.TabIndex = 0;
            this.ledGroupBox.TabStop = false;
            this.ledGroupBox.Text = "Button and Button Connection Status LED Colors";
            // 
            // offColorBox
            // 
            this.offColorBox.BackColor = System.Drawing.Color.White;
            this.offColorBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.offColorBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.offColorBox.Location = new System.Drawing.Point(422, 54);
            this.offColorBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.offColorBox.Name = "offColorBox";
            this.offColorBox.Size = new System.Drawing.Size(84, 22);
            this.offColorBox.TabIndex = 42;
            this.offColorBox.TabStop = false;
            this.offColorBox.Click += new System.EventHandler(this.colorBox_click);
            // 
            // offColorLabel
            // 
            this.offColorLabel.AutoSize = true;
            this.offColorLabel.Location = new System.Drawing.Point(422, 26);
            this.offColorLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.offColorLabel.Name = "offColorLabel";
            this.offColorLabel.Size = new System.Drawing.Size(86, 20);
            this.offColorLabel.TabIndex = 40;
            this.offColorLabel.Text = "Off Color";
            this.offColorLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // onColorLabel
            // 
            this.onColorLabel.AutoSize = true;
            this.onColorLabel.Location = new System.Drawing.Point(321, 26);
            this.onColorLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.onColorLabel.Name = "onColorLabel";
            this.onColorLabel.Size = new System.Drawing.Size(84, 20);
            this.onColorLabel.TabIndex = 39;
            this.onColorLabel.Text = "On Color";
            this.onColorLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ledComboBox
            // 
            this.ledComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ledComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledComboBox.FormattingEnabled = true;
            this.ledComboBox.Location = new System.Drawing.Point(26, 48);
            this.ledComboBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ledComboBox.Name = "ledComboBox";
            this.ledComboBox.Size = new System.Drawing.Size(265, 28);
            this.ledComboBox.TabIndex = 38;
            this.ledComboBox.SelectedIndexChanged += new System.EventHandler(this.ledComboBox_SelectedIndexChanged);
            // 
            // onColorBox
            // 
            this.onColorBox.BackColor = System.Drawing.Color.White;
            this.onColorBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.onColorBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.onColorBox.Location = new System.Drawing.Point(321, 54);
            this.onColorBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.onColorBox.Name = "onColorBox";
            this.onColorBox.Size = new System.Drawing.Size(84, 22);
            this.onColorBox.TabIndex = 41;
            this.onColorBox.TabStop = false;
            this.onColorBox.Click += new System.EventHandler(this.colorBox_click);
            // 
            // colorOnModeRBPanel
            // 
            this.colorOnModeRBPanel.Controls.Add(this.colorOnModePresetRB);
            this.colorOnModeRBPanel.Controls.Add(this.colorOnModePreviousRB);
            this.colorOnModeRBPanel.Controls.Add(this.colorOnModeColorFadeRB);
            this.colorOnModeRBPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.colorOnModeRBPanel.Location = new System.Drawing.Point(4, 24);
            this.colorOnModeRBPanel.Name = "colorOnModeRBPanel";
            this.colorOnModeRBPanel.Size = new System.Drawing.Size(1052, 35);
            this.colorOnModeRBPanel.TabIndex = 98;
            // 
            // colorOnModeColorFadeRB
            // 
            this.colorOnModeColorFadeRB.AutoSize = true;
            this.colorOnModeColorFadeRB.Location = new System.Drawing.Point(132, 5);
            this.colorOnModeColorFadeRB.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.colorOnModeColorFadeRB.Name = "colorOnModeColorFadeRB";
            this.colorOnModeColorFadeRB.Size = new System.Drawing.Size(250, 24);
            this.colorOnModeColorFadeRB.TabIndex = 67;
            this.colorOnModeColorFadeRB.TabStop = true;
            this.colorOnModeColorFadeRB.Text = "Dim-To-Warm/Color Fade";
            this.colorOnModeColorFadeRB.UseVisualStyleBackColor = true;
            this.colorOnModeColorFadeRB.CheckedChanged += new System.EventHandler(this.colorOnModeRB_CheckedChanged);
            // 
            // colorOnModePreviousRB
            // 
            this.colorOnModePreviousRB.AutoSize = true;
            this.colorOnModePreviousRB.Location = new System.Drawing.Point(433, 5);
            this.colorOnModePreviousRB.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.colorOnModePreviousRB.Name = "colorOnModePreviousRB";
            this.colorOnModePreviousRB.Size = new System.Drawing.Size(107, 24);
            this.colorOnModePreviousRB.TabIndex = 64;
            this.colorOnModePreviousRB.TabStop = true;
            this.colorOnModePreviousRB.Text = "Previous";
            this.colorOnModePreviousRB.UseVisualStyleBackColor = true;
            this.colorOnModePreviousRB.CheckedChanged += new System.EventHandler(this.colorOnModeRB_CheckedChanged);
            // 
            // colorOnModePresetRB
            // 
            this.colorOnModePresetRB.AutoSize = true;
            this.colorOnModePresetRB.Location = new System.Drawing.Point(4, 5);
            this.colorOnModePresetRB.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.colorOnModePresetRB.Name = "colorOnModePresetRB";
            this.colorOnModePresetRB.Size = new System.Drawing.Size(89, 24);
            this.colorOnModePresetRB.TabIndex = 65;
            this.colorOnModePresetRB.TabStop = true;
            this.colorOnModePresetRB.Text = "Preset";
            this.colorOnModePresetRB.UseVisualStyleBackColor = true;
            this.colorOnModePresetRB.CheckedChanged += new System.EventHandler(this.colorOnModeRB_CheckedChanged);
            // 
            // onColorPresetPanel
            // 
            this.onColorPresetPanel.AutoSize = true;
            this.onColorPresetPanel.Controls.Add(this.onColorPanel);
            this.onColorPresetPanel.Controls.Add(this.colorOnModePresetCombobox);
            this.onColorPresetPanel.Controls.Add(this.labelColorOnPreset);
            this.onColorPresetPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.onColorPresetPanel.Location = new System.Drawing.Point(4, 59);
            this.onColorPresetPanel.Name = "onColorPresetPanel";
            this.onColorPresetPanel.Size = new System.Drawing.Size(1052, 38);
            this.onColorPresetPanel.TabIndex = 99;
            // 
            // labelColorOnPreset
            // 
            this.labelColorOnPreset.AutoSize = true;
            this.labelColorOnPreset.Location = new System.Drawing.Point(13, 9);
            this.labelColorOnPreset.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelColorOnPreset.Name = "labelColorOnPreset";
            this.labelColorOnPreset.Size = new System.Drawing.Size(94, 20);
            this.labelColorOnPreset.TabIndex = 92;
            this.labelColorOnPreset.Text = "On Preset";
            // 
            // colorOnModePresetCombobox
            // 
            this.colorOnModePresetCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorOnModePresetCombobox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorOnModePresetCombobox.FormattingEnabled = true;
            this.colorOnModePresetCombobox.Location = new System.Drawing.Point(115, 5);
            this.colorOnModePresetCombobox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.colorOnModePresetCombobox.Name = "colorOnModePresetCombobox";
            this.colorOnModePresetCombobox.Size = new System.Drawing.Size(416, 28);
            this.colorOnModePresetCombobox.TabIndex = 92;
            this.colorOnModePresetCombobox.SelectedIndexChanged += new System.EventHandler(this.colorOnModePresetCombobox_SelectedIndexChanged);
            // 
            // onColorPanel
            // 
            this.onColorPanel.Controls.Add(this.labelColorDefaultOn);
            this.onColorPanel.Controls.Add(this.defaultOnColor);
            this.onColorPanel.Location = new System.Drawing.Point(556, 5);
            this.onColorPanel.Name = "onColorPanel";
            this.onColorPanel.Size = new System.Drawing.Size(200, 29);
            this.onColorPanel.TabIndex = 95;
            // 
            // labelColorDefaultOn
            // 
            this.labelColorDefaultOn.AutoSize = true;
            this.labelColorDefaultOn.Location = new System.Drawing.Point(13, 4);
            this.labelColorDefaultOn.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelColorDefaultOn.Name = "labelColorDefaultOn";
            this.labelColorDefaultOn.Size = new System.Drawing.Size(84, 20);
            this.labelColorDefaultOn.TabIndex = 94;
            this.labelColorDefaultOn.Text = "On Color";
            // 
            // dimColorPresetPanel
            // 
            this.dimColorPresetPanel.AutoSize = true;
            this.dimColorPresetPanel.Controls.Add(this.dimColorPanel);
            this.dimColorPresetPanel.Controls.Add(this.labelColorDimPreset);
            this.dimColorPresetPanel.Controls.Add(this.colorOnModeFadePresetCombobox);
            this.dimColorPresetPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.dimColorPresetPanel.Location = new System.Drawing.Point(4, 97);
            this.dimColorPresetPanel.Name = "dimColorPresetPanel";
            this.dimColorPresetPanel.Size = new System.Drawing.Size(1052, 41);
            this.dimColorPresetPanel.TabIndex = 100;
            // 
            // colorOnModeFadePresetCombobox
            // 
            this.colorOnModeFadePresetCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorOnModeFadePresetCombobox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorOnModeFadePresetCombobox.FormattingEnabled = true;
            this.colorOnModeFadePresetCombobox.Location = new System.Drawing.Point(115, 8);
            this.colorOnModeFadePresetCombobox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.colorOnModeFadePresetCombobox.Name = "colorOnModeFadePresetCombobox";
            this.colorOnModeFadePresetCombobox.Size = new System.Drawing.Size(416, 28);
            this.colorOnModeFadePresetCombobox.TabIndex = 93;
            this.colorOnModeFadePresetCombobox.SelectedIndexChanged += new System.EventHandler(this.colorOnModeFadePresetCombobox_SelectedIndexChanged);
            // 
            // labelColorDimPreset
            // 
            this.labelColorDimPreset.AutoSize = true;
            this.labelColorDimPreset.Location = new System.Drawing.Point(6, 12);
            this.labelColorDimPreset.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelColorDimPreset.Name = "labelColorDimPreset";
            this.labelColorDimPreset.Size = new System.Drawing.Size(104, 20);
            this.labelColorDimPreset.TabIndex = 95;
            this.labelColorDimPreset.Text = "Dim Preset";
            // 
            // dimColorPanel
            // 
            this.dimColorPanel.Controls.Add(this.labelColorDefaultDim);
            this.dimColorPanel.Controls.Add(this.defaultDimColor);
            this.dimColorPanel.Location = new System.Drawing.Point(556, 6);
            this.dimColorPanel.Name = "dimColorPanel";
            this.dimColorPanel.Size = new System.Drawing.Size(200, 29);
            this.dimColorPanel.TabIndex = 96;
            // 
            // labelColorDefaultDim
            // 
            this.labelColorDefaultDim.AutoSize = true;
            this.labelColorDefaultDim.Location = new System.Drawing.Point(3, 3);
            this.labelColorDefaultDim.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelColorDefaultDim.Name = "labelColorDefaultDim";
            this.labelColorDefaultDim.Size = new System.Drawing.Size(94, 20);
            this.labelColorDefaultDim.TabIndex = 11;
            this.labelColorDefaultDim.Text = "Dim Color";
            // 
            // colorPresetNotePanel
            // 
            this.colorPresetNotePanel.Controls.Add(this.colorPresetsNoteLabel);
            this.colorPresetNotePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.colorPresetNotePanel.Location = new System.Drawing.Point(4, 138);
            this.colorPresetNotePanel.Name = "colorPresetNotePanel";
            this.colorPresetNotePanel.Size = new System.Drawing.Size(1052, 48);
            this.colorPresetNotePanel.TabIndex = 101;
            // 
            // colorPresetsNoteLabel
            // 
            this.colorPresetsNoteLabel.AutoSize = true;
            this.colorPresetsNoteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorPresetsNoteLabel.Location = new System.Drawing.Point(119, 10);
            this.colorPresetsNoteLabel.Name = "colorPresetsNoteLabel";
            this.colorPresetsNoteLabel.Size = new System.Drawing.Size(352, 20);
            this.colorPresetsNoteLabel.TabIndex = 96;
            this.colorPresetsNoteLabel.Text = "NOTE: Edit Color Presets in Color Agent";
            // 
            // colorOnModeGroupBox
            // 
            this.colorOnModeGroupBox.AutoSize = true;
            this.colorOnModeGroupBox.Controls.Add(this.colorPresetNotePanel);
            this.colorOnModeGroupBox.Controls.Add(this.dimColorPresetPanel);
            this.colorOnModeGroupBox.Controls.Add(this.onColorPresetPanel);
            this.colorOnModeGroupBox.Controls.Add(this.colorOnModeRBPanel);
            this.colorOnModeGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.colorOnModeGroupBox.Location = new System.Drawing.Point(4, 366);
            this.colorOnModeGroupBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.colorOnModeGroupBox.Name = "colorOnModeGroupBox";
            this.colorOnModeGroupBox.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.colorOnModeGroupBox.Size = new System.Drawing.Size(1060, 191);
            this.colorOnModeGroupBox.TabIndex = 0;
            this.colorOnModeGroupBox.TabStop = false;
            this.colorOnModeGroupBox.Text = "Color On Mode";
            // 
            // defaultDimColor
            // 
            this.defaultDimColor.BackColor = System.Drawing.Color.Transparent;
            this.defaultDimColor.ColorOnly = false;
            this.defaultDimColor.Location = new System.Drawing.Point(108, 4);
            this.defaultDimColor.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.defaultDimColor.MaximumColorTemperature = 10000;
            this.defaultDimColor.MinimumColorTemperature = 1200;
            this.defaultDimColor.Name = "defaultDimColor";
            c4Color1.Mode = default(Quasario.Designer.Interfaces.C4ColorMode);
            c4Color1.X = 0D;
            c4Color1.Y = 0D;
            this.defaultDimColor.SelectedColor = c4Color1;
            this.defaultDimColor.Size = new System.Drawing.Size(68, 18);
            this.defaultDimColor.TabIndex = 59;
            this.defaultDimColor.TemperatureOnly = false;
            this.defaultDimColor.Visible = false;
            this.defaultDimColor.ColorChanged += new System.EventHandler(this.defaultDimColor_ColorChanged);
            // 
            // defaultOnColor
            // 
            this.defaultOnColor.BackColor = System.Drawing.Color.Transparent;
            this.defaultOnColor.ColorOnly = false;
            this.defaultOnColor.Location = new System.Drawing.Point(108, 4);
            this.defaultOnColor.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.defaultOnColor.MaximumColorTemperature = 10000;
            this.defaultOnColor.MinimumColorTemperature = 1200;
            this.defaultOnColor.Name = "defaultOnColor";
            c4Color2.Mode = default(Quasario.Designer.Interfaces.C4ColorMode);
            c4Color2.X = 0D;
            c4Color2.Y = 0D;
            this.defaultOnColor.SelectedColor = c4Color2;
            this.defaultOnColor.Size = new System.Drawing.Size(68, 18);
            this.defaultOnColor.TabIndex = 58;
            this.defaultOnColor.TemperatureOnly = false;
            this.defaultOnColor.ColorChanged += new System.EventHandler(this.defaultOnColor_ColorChanged);
            // 
            // PropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ledGroupBox);
            this.Controls.Add(this.dimmerGroupBox);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(1068, 1141);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.dimmerGroupBox.ResumeLayout(false);
            this.dimmerGroupBox.PerformLayout();
            this.coldStartGroupBox.ResumeLayout(false);
            this.coldStartGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.coldStartLvl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coldStartTime)).EndInit();
            this.rangeGroupBox.ResumeLayout(false);
            this.rangeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxOnLvl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minOnLvl)).EndInit();
            this.holdRatesGroupBox.ResumeLayout(false);
            this.holdRatesGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessHoldDownRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessHoldUpRate)).EndInit();
            this.clickRateGroupBox.ResumeLayout(false);
            this.clickRateGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessClickDownRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessClickUpRate)).EndInit();
            this.defaultTransitionRateGroupBox.ResumeLayout(false);
            this.panelDefaultColorRate.ResumeLayout(false);
            this.panelDefaultColorRate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.defaultColorRate)).EndInit();
            this.panelDefaultBrightnessRate.ResumeLayout(false);
            this.panelDefaultBrightnessRate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.defaultBrightnessRate)).EndInit();
            this.brightnessPresetConnectionsGroupBox.ResumeLayout(false);
            this.brightnessActionButtonPanel.ResumeLayout(false);
            this.buttonConnectionStatusLEDColorsPanel.ResumeLayout(false);
            this.buttonConnectionStatusLEDColorsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingInactiveColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingActiveColor)).EndInit();
            this.ButtonConnectionSettingsPanel.ResumeLayout(false);
            this.ButtonConnectionSettingsPanel.PerformLayout();
            this.modifyBrightnessPresetPanel.ResumeLayout(false);
            this.brightnessPresetLevelPanel.ResumeLayout(false);
            this.brightnessPresetLevelPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.levelBox)).EndInit();
            this.PresetPercentPanel.ResumeLayout(false);
            this.PresetPercentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.percentBox)).EndInit();
            this.BrightnessOnModeGroupBox.ResumeLayout(false);
            this.BrightnessOnModeGroupBox.PerformLayout();
            this.brightnessOnModeRadioButtonPanel.ResumeLayout(false);
            this.defaultOnBrightnessPanel.ResumeLayout(false);
            this.defaultOnBrightnessPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.presetLvl)).EndInit();
            this.brightnessOnModeSelectionPanel.ResumeLayout(false);
            this.brightnessOnModeSelectionPanel.PerformLayout();
            this.ledGroupBox.ResumeLayout(false);
            this.ledGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.offColorBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.onColorBox)).EndInit();
            this.colorOnModeRBPanel.ResumeLayout(false);
            this.colorOnModeRBPanel.PerformLayout();
            this.onColorPresetPanel.ResumeLayout(false);
            this.onColorPresetPanel.PerformLayout();
            this.onColorPanel.ResumeLayout(false);
            this.onColorPanel.PerformLayout();
            this.dimColorPresetPanel.ResumeLayout(false);
            this.dimColorPresetPanel.PerformLayout();
            this.dimColorPanel.ResumeLayout(false);
            this.dimColorPanel.PerformLayout();
            this.colorPresetNotePanel.ResumeLayout(false);
            this.colorPresetNotePanel.PerformLayout();
            this.colorOnModeGroupBox.ResumeLayout(false);
            this.colorOnModeGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox dimmerGroupBox;
        private System.Windows.Forms.GroupBox rangeGroupBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labelMaxOn;
        private System.Windows.Forms.NumericUpDown maxOnLvl;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labelMinOn;
        private System.Windows.Forms.NumericUpDown minOnLvl;
        private System.Windows.Forms.GroupBox coldStartGroupBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelColdStartLevel;
        private System.Windows.Forms.NumericUpDown coldStartLvl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelColdStartTime;
        private System.Windows.Forms.NumericUpDown coldStartTime;
        private System.Windows.Forms.GroupBox BrightnessOnModeGroupBox;
        private System.Windows.Forms.GroupBox holdRatesGroupBox;
        private System.Windows.Forms.Label labelHoldDownRateSeconds;
        private System.Windows.Forms.Label labelHoldUpRateSeconds;
        private System.Windows.Forms.Label labelBrightnessPresetHoldUpRampRate;
        private System.Windows.Forms.NumericUpDown brightnessHoldDownRate;
        private System.Windows.Forms.NumericUpDown brightnessHoldUpRate;
        private System.Windows.Forms.Label labelBrightnessPresetHoldDownRate;
        private System.Windows.Forms.GroupBox clickRateGroupBox;
        private System.Windows.Forms.NumericUpDown brightnessClickDownRate;
        private System.Windows.Forms.NumericUpDown brightnessClickUpRate;
        private System.Windows.Forms.Label labelBrightnessClickUpRate;
        private System.Windows.Forms.Label labelBrightnessClickDownRate;
        private System.Windows.Forms.Button buttonBrightnessPresetAdd;
        private System.Windows.Forms.Label labelPercent;
        private System.Windows.Forms.Button activatePreset;
        private System.Windows.Forms.NumericUpDown levelBox;
        private System.Windows.Forms.Button buttonPresetRemove;
        private System.Windows.Forms.Label inactiveText;
        private System.Windows.Forms.Label activeText;
        private System.Windows.Forms.PictureBox bindingActiveColor;
        private System.Windows.Forms.NumericUpDown percentBox;
        private System.Windows.Forms.Label labelLevel;
        private System.Windows.Forms.Label labelClickDownRateSeconds;
        private System.Windows.Forms.Label labelClickUpRateSeconds;
        private System.Windows.Forms.RadioButton brightnessOnModePresetRB;
        private System.Windows.Forms.RadioButton brightnessOnModePreviousRB;
        private System.Windows.Forms.ComboBox brightnessOnModePresetCombobox;
        private System.Windows.Forms.GroupBox ledGroupBox;
        private System.Windows.Forms.PictureBox offColorBox;
        private System.Windows.Forms.Label offColorLabel;
        private System.Windows.Forms.Label onColorLabel;
        private System.Windows.Forms.ComboBox ledComboBox;
        private System.Windows.Forms.PictureBox onColorBox;
        private System.Windows.Forms.GroupBox defaultTransitionRateGroupBox;
        private System.Windows.Forms.Label labelDefaultBrightnessRateSeconds;
        private System.Windows.Forms.NumericUpDown defaultBrightnessRate;
        private System.Windows.Forms.Label labelDefaultColorRate;
        private System.Windows.Forms.Label labelDefaultBrightnessRate;
        private System.Windows.Forms.Label labelDefaultColorRateSeconds;
        private System.Windows.Forms.NumericUpDown defaultColorRate;
        private System.Windows.Forms.Panel panelDefaultColorRate;
        private System.Windows.Forms.Panel panelDefaultBrightnessRate;
        private System.Windows.Forms.Panel PresetPercentPanel;
        private System.Windows.Forms.Panel brightnessPresetLevelPanel;
        private System.Windows.Forms.PictureBox bindingInactiveColor;
        private System.Windows.Forms.Panel modifyBrightnessPresetPanel;
        private System.Windows.Forms.Panel brightnessOnModeRadioButtonPanel;
        private System.Windows.Forms.Panel brightnessActionButtonPanel;
        private System.Windows.Forms.Panel buttonConnectionStatusLEDColorsPanel;
        private System.Windows.Forms.Label labelStatusLEDColors;
        private System.Windows.Forms.Label labelPercentValue;
        private System.Windows.Forms.GroupBox brightnessPresetConnectionsGroupBox;
        private System.Windows.Forms.Panel ButtonConnectionSettingsPanel;
        private System.Windows.Forms.ComboBox presetComboBox;
        private System.Windows.Forms.Panel defaultOnBrightnessPanel;
        private System.Windows.Forms.Label labelBrightnessPresetPercent;
        private System.Windows.Forms.NumericUpDown presetLvl;
        private System.Windows.Forms.Label legacyDefaultOnBrightnessLabel;
        private System.Windows.Forms.Panel brightnessOnModeSelectionPanel;
        private System.Windows.Forms.GroupBox colorOnModeGroupBox;
        private System.Windows.Forms.Panel colorPresetNotePanel;
        private System.Windows.Forms.Label colorPresetsNoteLabel;
        private System.Windows.Forms.Panel dimColorPresetPanel;
        private System.Windows.Forms.Panel dimColorPanel;
        private System.Windows.Forms.Label labelColorDefaultDim;
        private ColorPickerControl defaultDimColor;
        private System.Windows.Forms.Label labelColorDimPreset;
        private System.Windows.Forms.ComboBox colorOnModeFadePresetCombobox;
        private System.Windows.Forms.Panel onColorPresetPanel;
        private System.Windows.Forms.Panel onColorPanel;
        private System.Windows.Forms.Label labelColorDefaultOn;
        private ColorPickerControl defaultOnColor;
        private System.Windows.Forms.ComboBox colorOnModePresetCombobox;
        private System.Windows.Forms.Label labelColorOnPreset;
        private System.Windows.Forms.Panel colorOnModeRBPanel;
        private System.Windows.Forms.RadioButton colorOnModePresetRB;
        private System.Windows.Forms.RadioButton colorOnModePreviousRB;
        private System.Windows.Forms.RadioButton colorOnModeColorFadeRB;
    }
}
