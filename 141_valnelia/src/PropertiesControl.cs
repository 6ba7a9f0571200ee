/*
 * Shows a lighting device's settings and live status, and edits them through the Driver passed to
 * the constructor. The constructor subscribes to the driver's change events. Each handler re-posts
 * itself to the UI thread with BeginInvoke when needed, then copies the reported value into a
 * control. The other direction runs through UI event handlers, which write straight back to driver
 * properties or call driver methods. On Load the driver's properties are read once, and whole
 * groups are hidden according to the device kind. An EngravingModel shared by two child editors
 * forwards its edits to the driver through a PropertyChanged handler that UpdateModel attaches.
 * Dispose removes the driver subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Reflection;
using System.Windows.Forms;
using Quasario;
using Quasario.Client;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Lighting;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace valnelia
{
    /// <summary>
    /// Each instance is tied to the Driver handed to its constructor for its whole life. Many
    /// setters below raise CheckedChanged or SelectedIndexChanged, so setting a control from the
    /// driver usually also writes the same value back to the driver through that control's handler.
    /// </summary>
    public class PropertiesControl : UserControl
    {
        /// <summary>
        /// Every read and write in this control goes through this driver. It is subscribed in the
        /// constructor and unsubscribed in Dispose.
        /// </summary>
        private Driver m_driver;
        private bool finishedLoading;
        /// <summary>
        /// Shared by engravingText and engravingSettings, so an edit in either one raises
        /// PropertyChanged here, and HandleEngravingChanges pushes it to the driver.
        /// </summary>
        private readonly EngravingModel m_engravingModel;
        private IContainer components;
        private GroupBox groupBoxNetwork;
        private TextBox VersionTextBox;
        private TextBox MACTextBox;
        private Label label4;
        private Label label5;
        private GroupBox groupBoxDimmingMode;
        private GroupBox faultDetectGrp;
        private Button resetBtn;
        private TextBox faultStatusTxt;
        private Label label21;
        private GroupBox btnSettingsGrp;
        private CheckBox ledControlCB;
        private CheckBox controlLoadCB;
        /// <summary>
        /// The item order must match the numeric values of LoadTypes, because the selected index is
        /// cast to and from that enum directly.
        /// </summary>
        private ComboBox loadTypeCB;
        private Button loadTypeSetBtn;
        private GroupBox loadTypeGB;
        private CheckBox twoBtnKpCB;
        private GroupBox twoBtnKpGrp;
        private Label label14;
        private Panel ledPanel;
        private PictureBox onColorBtn;
        private Label onColorLbl;
        private PictureBox offColorBtn;
        private Label offColorLbl;
        /// <summary>
        /// The items are "Follow Connection", "Follow Load", "Push/Release" and "Programmed".
        /// Indexes 0 to 2 are cast straight to LEDBehaviors, while "Programmed" is matched by its
        /// text.
        /// </summary>
        private ComboBox ledBehaviorCB;
        private Label label3;
        private ComboBox btnSelectionCB;
        private TextBox detectedTB;
        private Label detectedLbl;
        /// <summary>
        /// The item order "Auto-Detect", "Forward Phase", "Reverse Phase" is relied on by
        /// dimmingModeChanged, which selects by index 0, 1 and 2.
        /// </summary>
        private ComboBox dimmingModesCB;
        private Button dimModeSet;
        private Button replaceLightBtn;
        private Button replaceKPBtn;
        private Panel loadPanel;
        private GroupBox replaceGB;
        private CheckBox hideFromNavCB;
        private AmbientProfileSelector ambientProfileSelector;
        private EnergyInfo energyInfo;
        private GroupBox miscLoadGB;
        private Label autoOffSecondsLabel;
        private Button autoOffSetBtn;
        /// <summary>
        /// The range is 30 to 65535 with a default of 30. Assigning a value outside that range
        /// throws, which is why Load and miscChanged guard their writes.
        /// </summary>
        private NumericUpDown autoOffNumeric;
        private Button autoOffRestartBtn;
        private CheckBox ignoreCB;
        private CheckBox autoOffEnableCheckbox;
        private TextBox wiringModeTextbox;
        private Label wiringModeLabel;
        private GroupBox groupBoxWiringInfo;
        private CheckBox previousOnLevelEnableCheckbox;
        private Label warningsNoLoad;
        private Button resetEnergyUsed;
        private EngravingSettings engravingSettings;
        private EngravingText engravingText;
        private TextBox sensing;
        private Label labelSensing;

        public PropertiesControl(Driver driver)
        {
            // Must run first, because engravingText and engravingSettings are created inside
            // InitializeComponent and are used a few lines below.
            InitializeComponent();
            this.m_driver = driver;
            this.m_driver.faultChanged += this.faultChanged;
            this.m_driver.warningChanged += this.warningChanged;
            this.m_driver.energyDataChanged += this.energyDataChanged;
            this.m_driver.networkDataChanged += this.networkDataChanged;
            this.m_driver.dimmingModeChanged += this.dimmingModeChanged;
            this.m_driver.switchLegModeChanged += this.switchLegModeChanged;
            this.m_driver.rockerChanged += this.rockerChanged;
            this.m_driver.rockerButtonChanged += this.rockerButtonChanged;
            this.m_driver.miscChanged += this.miscChanged;
            // The model starts empty. Its values are copied from the driver in UpdateModel, and
            // that call also attaches HandleEngravingChanges. Until then, edits to the model do
            // not reach the driver.
            this.m_engravingModel = new EngravingModel(null, null);
            this.engravingText.ConfigureModel(this.m_engravingModel);
            // The IconView is added to this control's own Controls collection, not to
            // btnSettingsGrp, so it is laid out against the whole control.
            Controls.Add(this.engravingText.IconView);
            this.engravingSettings.ConfigureModel(this.m_engravingModel);
        }

        /// <summary>
        /// Routes one changed model property to the matching driver property. Size, alignment and
        /// finish are enum-backed ints and are checked with Enum.IsDefined first. For example, a
        /// StoredSize that no TextSize member has is logged as a warning and the driver keeps its
        /// old value. A null engraving is sent as an empty string. Any other property name, such as
        /// SlotSize, is ignored.
        /// </summary>
        private void HandleEngravingChanges(object sender, PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case "StoredSize":
                    if (Enum.IsDefined(typeof(Quasario.Designer.Interfaces.TextSize), this.m_engravingModel.StoredSize))
                    {
                        this.m_driver.TextSize = this.m_engravingModel.StoredSize;
                        return;
                    }
                    m_log.Warn(string.Format("Incorrect engraving size: {0}.  Value was not saved.", this.m_engravingModel.StoredSize));
                    return;
                case "StoredEngraving":
                    this.m_driver.Engraving = this.m_engravingModel.StoredEngraving ?? string.Empty;
                    return;
                case "Alignment":
                    if (Enum.IsDefined(typeof(Quasario.Designer.Interfaces.EngravingAlignment), this.m_engravingModel.Alignment))
                    {
                        this.m_driver.EngravingAlignment = this.m_engravingModel.Alignment;
                        return;
                    }
                    m_log.Warn(string.Format("Incorrect engraving alignment: {0}.  Value was not saved.", this.m_engravingModel.Alignment));
                    return;
                case "Finish":
                    if (Enum.IsDefined(typeof(Quasario.Designer.Interfaces.Finish), this.m_engravingModel.Finish))
                    {
                        this.m_driver.Finish = this.m_engravingModel.Finish;
                        return;
                    }
                    m_log.Warn(string.Format("Incorrect engraving finish: {0}.  Value was not saved.", this.m_engravingModel.Finish));
                    return;
                default:
                    return;
            }
        }

        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            // Runs before any driver property is read below, so the checks that follow see the
            // values it loads.
            this.m_driver.GetProperties();
            this.ambientProfileSelector.setOwner(this.m_driver);
            this.ignoreCB.Checked = this.m_driver.IgnoreOnline;
            // Wiring info is shown only for dimmable devices that are not 0-10V.
            if (!this.m_driver.Dimmable || this.m_driver.Is0To10V)
            {
                this.groupBoxWiringInfo.Hide();
            }
            // For keypad-only devices the load sections are hidden. The Sensing label and box are
            // not docked, so they do not close the gap themselves. They are moved up by
            // loadPanel's height, 94 in the designer, to follow the docked panels that do close
            // it.
            if (this.m_driver.IsKeypadOnly)
            {
                this.loadPanel.Hide();
                this.btnSettingsGrp.Hide();
                this.twoBtnKpGrp.Hide();
                this.energyInfo.Hide();
                this.replaceLightBtn.Hide();
                this.miscLoadGB.Hide();
                this.labelSensing.Top -= this.loadPanel.Height;
                this.sensing.Top -= this.loadPanel.Height;
            }
            else
            {
                // Engraving is seeded, and its forwarding attached, only on this branch.
                this.UpdateModel();
                // NumericUpDown.Value throws ArgumentOutOfRangeException when the driver's time
                // lies outside 30 to 65535, for example 0 when auto-off is off. The exception is
                // swallowed, and the box keeps its current value.
                try
                {
                    this.autoOffNumeric.Value = this.m_driver.AutoOffTime;
                }
                catch (Exception ex)
                {
                }
                // groupBoxDimmingMode and loadTypeGB share the same location and size. Each branch
                // hides at least one of them, so they never overlap. A forward-phase dimmer still
                // calls dimmingModeChanged so the hidden combo reflects FORCE_FORWARD_PHASE.
                if (!this.m_driver.Dimmable)
                {
                    this.groupBoxDimmingMode.Visible = false;
                    this.loadTypeGB.Hide();
                }
                else if (this.m_driver.ForwardPhaseDimmer)
                {
                    this.groupBoxDimmingMode.Visible = false;
                    this.loadTypeGB.Hide();
                    this.dimmingModeChanged(DimmingModes.FORCE_FORWARD_PHASE);
                }
                else if (this.m_driver.Is0To10V)
                {
                    this.groupBoxDimmingMode.Hide();
                    // The driver's LoadType is cast to an index. Setting it raises
                    // loadTypeCB_SelectedIndexChanged, which enables the Set button.
                    this.loadTypeCB.SelectedIndex = (int)this.m_driver.LoadType;
                }
                else
                {
                    this.loadTypeGB.Hide();
                    this.dimmingModeChanged(this.m_driver.DimmingMode);
                }
            }
            // With no keypad, the checkboxes are loaded from the driver. twoBtnKpCB is set after
            // the other two, so a true RockerAsKeypad runs twoBtnKpCB_CheckedChanged, which then
            // clears and disables them. replaceKPBtn stays visible only when the device has a
            // keypad and is keypad-only.
            if (!this.m_driver.HasKeypad)
            {
                this.ledControlCB.Checked = this.m_driver.LEDsFollowLoad;
                this.controlLoadCB.Checked = this.m_driver.ButtonsControlLoad;
                this.btnSettingsGrp.Visible = true;
                this.twoBtnKpCB.Checked = this.m_driver.RockerAsKeypad;
                this.hideFromNavCB.Checked = this.m_driver.HideFromNav;
                this.replaceKPBtn.Hide();
            }
            else if (!this.m_driver.IsKeypadOnly)
            {
                this.replaceKPBtn.Hide();
            }
            // Hiding replaceGB also hides the ignoreCB checkbox inside it.
            if (this.m_driver.SwitchAsFan)
            {
                this.replaceGB.Hide();
            }
            // CheckedChanged fires only when the value actually changes, so the enabled states are
            // also set explicitly here. A change to true also runs
            // autoOffEnableCheckbox_CheckedChanged, which writes AutoOffTime back to the driver.
            this.autoOffEnableCheckbox.Checked = this.m_driver.AutoOffEnabled;
            this.autoOffNumeric.Enabled = this.m_driver.AutoOffEnabled;
            this.autoOffSecondsLabel.Enabled = this.m_driver.AutoOffEnabled;
            this.autoOffSetBtn.Enabled = this.m_driver.AutoOffEnabled;
            this.autoOffRestartBtn.Enabled = this.m_driver.AutoOffEnabled;
            this.finishedLoading = true;
        }

        /// <summary>
        /// Copies the driver's engraving values into the shared model with the handler detached, so
        /// seeding does not echo them back to the driver. The finally block attaches the handler
        /// again even if a driver getter throws. Because -= on a handler that is not attached does
        /// nothing, the first call simply ends up attaching it. SlotSize is set here but is never
        /// forwarded by HandleEngravingChanges.
        /// </summary>
        private void UpdateModel()
        {
            try
            {
                this.m_engravingModel.PropertyChanged -= this.HandleEngravingChanges;
                this.m_engravingModel.StoredEngraving = this.m_driver.Engraving;
                this.m_engravingModel.SlotSize = int.MaxValue;
                this.m_engravingModel.Alignment = (int)this.m_driver.Alignment;
                this.m_engravingModel.StoredSize = (int)this.m_driver.EngravingTextSize;
                this.m_engravingModel.Finish = (int)this.m_driver.Finishing;
            }
            finally
            {
                this.m_engravingModel.PropertyChanged += this.HandleEngravingChanges;
            }
        }

        /// <summary>
        /// Driver events may arrive on another thread. BeginInvoke queues this same method on the
        /// UI thread and returns, and the queued call takes the direct path because InvokeRequired
        /// is then false. The other event handlers below use the same pattern.
        /// </summary>
        private void networkDataChanged(NetworkData data, string value)
        {
            if (base.InvokeRequired)
            {
                base.BeginInvoke(new NetworkDelegate(this.networkDataChanged), new object[]
                {
                    data,
                    value
                });
                return;
            }
            switch (data)
            {
                case NetworkData.MAX_ADDRESS:
                    this.MACTextBox.Text = value;
                    return;
                case NetworkData.FIRMWARE_VERSION:
                    this.VersionTextBox.Text = value;
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Turns a reported mode into the detected-text box and combo state. The detect modes show
        /// the "Detected:" row and select index 0, Auto-Detect. The force modes hide that row and
        /// select 1 or 2. For example, DETECT_REVERSE shows "Reverse Phase" with the combo on
        /// Auto-Detect. A value not listed here hides the row and leaves the text and combo
        /// unchanged.
        /// </summary>
        private void dimmingModeChanged(DimmingModes mode)
        {
            if (base.InvokeRequired)
            {
                base.BeginInvoke(new DimmingModeDelegate(this.dimmingModeChanged), new object[] { mode });
                return;
            }
            switch (mode)
            {
                case DimmingModes.AUTO_DETECT:
                    this.detectedTB.Text = "Detecting";
                    break;
                case DimmingModes.DETECT_FORWARD:
                case DimmingModes.FORCE_FORWARD_PHASE:
                    this.detectedTB.Text = "Forward Phase";
                    break;
                case DimmingModes.DETECT_REVERSE:
                case DimmingModes.FORCE_REVERSE_PHASE:
                    this.detectedTB.Text = "Reverse Phase";
                    break;
            }
            if (mode == DimmingModes.AUTO_DETECT || mode == DimmingModes.DETECT_FORWARD || mode == DimmingModes.DETECT_REVERSE)
            {
                this.detectedTB.Show();
                this.detectedLbl.Show();
                this.dimmingModesCB.SelectedIndex = 0;
                return;
            }
            this.detectedTB.Hide();
            this.detectedLbl.Hide();
            if (mode == DimmingModes.FORCE_FORWARD_PHASE)
            {
                this.dimmingModesCB.SelectedIndex = 1;
                return;
            }
            if (mode == DimmingModes.FORCE_REVERSE_PHASE)
            {
                this.dimmingModesCB.SelectedIndex = 2;
            }
        }

        private void switchLegModeChanged(SwitchLegModes mode)
        {
            // Unlike the other handlers, this one does not check InvokeRequired. It always queues
            // updateSwitchLegMode, so the update runs later even when the event is raised on the
            // UI thread.
            base.BeginInvoke(new SwitchLegModeDelegate(this.updateSwitchLegMode), new object[] { mode });
        }

        private void updateSwitchLegMode(SwitchLegModes mode)
        {
            // NON_SWITCH_LEG shows "Parallel" and SWITCH_LEG shows "In-Series". Any other value
            // shows "Unknown".
            if (mode == SwitchLegModes.NON_SWITCH_LEG)
            {
                this.wiringModeTextbox.Text = "Parallel";
                return;
            }
            if (mode == SwitchLegModes.SWITCH_LEG)
            {
                this.wiringModeTextbox.Text = "In-Series";
                return;
            }
            this.wiringModeTextbox.Text = "Unknown";
        }

        private void energyDataChanged(EnergyData data, int value)
        {
            if (base.InvokeRequired)
            {
                base.BeginInvoke(new EnergyDelegate(this.energyDataChanged), new object[]
                {
                    data,
                    value
                });
                return;
            }
            // energyInfo receives each value as it arrives and is left to show it.
            this.energyInfo.setEnergyValue(data, value);
        }

        /// <summary>
        /// OK shows a lime status and disables Reset. Any other value turns the box red and shows
        /// the first flag set, checked in this order: OverTemperature, OverWattage, ShortCircuit,
        /// MosfetFailure. For example, OverTemperature|ShortCircuit shows "Over Temperature" with
        /// Reset disabled, while OverWattage|ShortCircuit shows "Over Wattage" with Reset enabled.
        /// Flags outside these four show "Error" and keep Reset disabled.
        /// </summary>
        public void faultChanged(FaultConditions faults)
        {
            if (base.InvokeRequired)
            {
                base.BeginInvoke(new FaultDelegate(this.faultChanged), new object[] { faults });
                return;
            }
            if (faults == FaultConditions.OK)
            {
                this.resetBtn.Enabled = false;
                this.faultStatusTxt.Text = "- - - OK - - -";
                this.faultStatusTxt.BackColor = Color.Lime;
                return;
            }
            this.faultStatusTxt.BackColor = Color.Red;
            if ((faults & FaultConditions.OverTemperature) == FaultConditions.OverTemperature)
            {
                this.faultStatusTxt.Text = "Over Temperature";
                this.resetBtn.Enabled = false;
                return;
            }
            if ((faults & FaultConditions.OverWattage) == FaultConditions.OverWattage)
            {
                this.faultStatusTxt.Text = "Over Wattage";
                this.resetBtn.Enabled = true;
                return;
            }
            if ((faults & FaultConditions.ShortCircuit) == FaultConditions.ShortCircuit)
            {
                this.faultStatusTxt.Text = "Short Circuit";
                this.resetBtn.Enabled = true;
                return;
            }
            if ((faults & FaultConditions.MosfetFailure) == FaultConditions.MosfetFailure)
            {
                this.faultStatusTxt.Text = "Mosfet Failure";
                this.resetBtn.Enabled = true;
                return;
            }
            this.faultStatusTxt.Text = "Error";
            this.resetBtn.Enabled = false;
        }

        /// <summary>
        /// Only the NoLoad flag is shown. A value other than OK that lacks NoLoad leaves the label
        /// as it was.
        /// </summary>
        public void warningChanged(WarningConditions warnings)
        {
            if (base.InvokeRequired)
            {
                base.BeginInvoke(new WarningDelegate(this.warningChanged), new object[] { warnings });
                return;
            }
            if (warnings == WarningConditions.OK)
            {
                this.warningsNoLoad.Visible = false;
                return;
            }
            if ((warnings & WarningConditions.NoLoad) == WarningConditions.NoLoad)
            {
                this.warningsNoLoad.Visible = true;
            }
        }

        private void rockerChanged(RockerSetting setting, bool value)
        {
            if (base.InvokeRequired)
            {
                base.BeginInvoke(new RockerDelegate(this.rockerChanged), new object[]
                {
                    setting,
                    value
                });
                return;
            }
            // Each assignment raises the checkbox's CheckedChanged. For USE_AS_ROCKER that runs
            // twoBtnKpCB_CheckedChanged, which moves groups and writes RockerAsKeypad back to the
            // driver.
            switch (setting)
            {
                case RockerSetting.CONTROL_LOAD:
                    this.controlLoadCB.Checked = value;
                    return;
                case RockerSetting.LED_FOLLOW_LOAD:
                    this.ledControlCB.Checked = value;
                    return;
                case RockerSetting.USE_AS_ROCKER:
                    this.twoBtnKpCB.Checked = value;
                    break;
                default:
                    return;
            }
        }

        private void rockerButtonChanged(int changed)
        {
            if (base.InvokeRequired)
            {
                base.BeginInvoke(new RockerButtonDelegate(this.rockerButtonChanged), new object[] { changed });
                return;
            }
            // A value of 1 reloads the LED panel only while index 0, the top button, is selected.
            // A value of 5 reloads it for either selection, and any other value does nothing. The
            // null arguments are safe because the handler never reads them.
            if (changed == 1 && this.btnSelectionCB.SelectedIndex == 0)
            {
                this.btnSelectionCB_SelectedIndexChanged(null, null);
                return;
            }
            if (changed == 5)
            {
                this.btnSelectionCB_SelectedIndexChanged(null, null);
            }
        }

        private void miscChanged()
        {
            if (base.InvokeRequired)
            {
                base.BeginInvoke(new MiscDelegate(this.miscChanged));
                return;
            }
            // The capability is parsed with bool.Parse, which throws on any text other than "true"
            // or "false". A time outside 30 to 65535 is not copied to autoOffNumeric.
            if (this.m_driver.HasCapability("has_load") && bool.Parse(this.m_driver.GetCapability("has_load")))
            {
                this.autoOffEnableCheckbox.Checked = this.m_driver.AutoOffEnabled;
                if (this.m_driver.AutoOffTime >= this.autoOffNumeric.Minimum && this.m_driver.AutoOffTime <= this.autoOffNumeric.Maximum)
                {
                    this.autoOffNumeric.Value = this.m_driver.AutoOffTime;
                }
                this.previousOnLevelEnableCheckbox.Checked = this.m_driver.PreviousOnLevelEnabled;
            }
            // A null or empty value leaves the Sensing box showing its previous text, which at
            // first is the designer's placeholder.
            if (this.m_driver.AmbientSensing == null || this.m_driver.AmbientSensing == "")
            {
                return;
            }
            this.sensing.Text = this.m_driver.AmbientSensing;
        }

        private void controlLoadCB_CheckedChanged(object sender, EventArgs e)
        {
            this.m_driver.ButtonsControlLoad = this.controlLoadCB.Checked;
        }

        private void ledControlCB_CheckedChanged(object sender, EventArgs e)
        {
            this.m_driver.LEDsFollowLoad = this.ledControlCB.Checked;
        }

        private void loadTypeSetBtn_Click(object sender, EventArgs e)
        {
            // Relies on loadTypeCB's item order matching LoadTypes. The button is enabled only
            // while an item is selected, so the index here is not negative.
            LoadTypes loadType = (LoadTypes)this.loadTypeCB.SelectedIndex;
            this.m_driver.LoadType = loadType;
        }

        private void loadTypeCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.loadTypeCB.SelectedIndex >= 0)
            {
                this.loadTypeSetBtn.Enabled = true;
                return;
            }
            this.loadTypeSetBtn.Enabled = false;
        }

        private void resetBtn_Click(object sender, EventArgs e)
        {
            this.m_driver.SendResetToDriver();
        }

        private void dimModeSet_Click(object sender, EventArgs e)
        {
            if (this.dimmingModesCB.SelectedIndex < 0)
            {
                return;
            }
            // The mode is chosen by the item's text, not its index. Renaming an item in
            // InitializeComponent would make that choice silently do nothing.
            string text = this.dimmingModesCB.SelectedItem.ToString();
            if (text == "Auto-Detect")
            {
                this.m_driver.DimmingMode = DimmingModes.AUTO_DETECT;
                return;
            }
            if (text == "Forward Phase")
            {
                this.m_driver.DimmingMode = DimmingModes.FORCE_FORWARD_PHASE;
                return;
            }
            if (text == "Reverse Phase")
            {
                this.m_driver.DimmingMode = DimmingModes.FORCE_REVERSE_PHASE;
            }
        }

        private void ignoreCB_CheckedChanged(object sender, EventArgs e)
        {
            this.m_driver.IgnoreOnline = this.ignoreCB.Checked;
        }

        /// <summary>
        /// Checking moves twoBtnKpGrp to energyInfo's spot and pushes energyInfo and
        /// groupBoxNetwork down by the group's height, 86 in the designer. Unchecking moves them
        /// back by the same amount, so the two branches must stay paired. Checking also selects the
        /// top button, which loads its LED settings, and clears and disables the load and LED
        /// checkboxes, which writes false to the driver. Unchecking re-enables and rechecks them,
        /// writing true, and clears and hides hideFromNavCB.
        /// </summary>
        private void twoBtnKpCB_CheckedChanged(object sender, EventArgs e)
        {
            if (this.twoBtnKpCB.Checked)
            {
                this.twoBtnKpGrp.Location = this.energyInfo.Location;
                Point location = this.energyInfo.Location;
                location.Y += this.twoBtnKpGrp.Height;
                this.energyInfo.Location = location;
                location = this.groupBoxNetwork.Location;
                location.Y += this.twoBtnKpGrp.Height;
                this.groupBoxNetwork.Location = location;
                this.twoBtnKpGrp.Visible = true;
                this.m_driver.RockerAsKeypad = true;
                this.btnSelectionCB.SelectedIndex = 0;
                this.controlLoadCB.Checked = false;
                this.controlLoadCB.Enabled = false;
                this.ledControlCB.Checked = false;
                this.ledControlCB.Enabled = false;
                this.hideFromNavCB.Visible = true;
                return;
            }
            Point location2 = this.energyInfo.Location;
            location2.Y -= this.twoBtnKpGrp.Height;
            this.energyInfo.Location = location2;
            location2 = this.groupBoxNetwork.Location;
            location2.Y -= this.twoBtnKpGrp.Height;
            this.groupBoxNetwork.Location = location2;
            this.twoBtnKpGrp.Visible = false;
            this.m_driver.RockerAsKeypad = false;
            this.btnSelectionCB.SelectedIndex = -1;
            this.controlLoadCB.Enabled = true;
            this.controlLoadCB.Checked = true;
            this.ledControlCB.Enabled = true;
            this.ledControlCB.Checked = true;
            this.hideFromNavCB.Checked = false;
            this.hideFromNavCB.Visible = false;
        }

        /// <summary>
        /// Loads the selected button's colors and LED behavior into the panel. PROGRAMMED maps to
        /// combo index 3, and the other behaviors use their numeric value as the index. Setting the
        /// index runs ledBehaviorCB_SelectedIndexChanged, which writes the behavior back and
        /// updates the labels. If the driver returns a null ButtonInfo, the panel is left as it
        /// was.
        /// </summary>
        private void btnSelectionCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.btnSelectionCB.SelectedIndex == -1)
            {
                return;
            }
            ButtonInfo buttonInfo;
            if (this.btnSelectionCB.SelectedIndex == 0)
            {
                buttonInfo = this.m_driver.TopRockerButton;
            }
            else
            {
                buttonInfo = this.m_driver.BtmRockerButton;
            }
            if (buttonInfo != null)
            {
                this.onColorBtn.BackColor = buttonInfo.OnColor;
                this.offColorBtn.BackColor = buttonInfo.OffColor;
                if (buttonInfo.LEDBehavior == LEDBehaviors.PROGRAMMED)
                {
                    this.ledBehaviorCB.SelectedIndex = 3;
                    return;
                }
                this.ledBehaviorCB.SelectedIndex = (int)buttonInfo.LEDBehavior;
            }
        }

        /// <summary>
        /// The color picker starts from the swatch's current color. Its result updates both the
        /// swatch and the selected button's OnColor on the driver, with index 0 meaning top and 1
        /// meaning bottom.
        /// </summary>
        private void onColorBtn_Click(object sender, EventArgs e)
        {
            int selectedIndex = this.btnSelectionCB.SelectedIndex;
            if (selectedIndex >= 0)
            {
                Color newColor = Utility.getNewColor(this.onColorBtn.BackColor);
                this.onColorBtn.BackColor = newColor;
                (selectedIndex == 0 ? this.m_driver.TopRockerButton : this.m_driver.BtmRockerButton).OnColor = newColor;
            }
        }

        private void offColorBtn_Click(object sender, EventArgs e)
        {
            int selectedIndex = this.btnSelectionCB.SelectedIndex;
            if (selectedIndex >= 0)
            {
                Color newColor = Utility.getNewColor(this.offColorBtn.BackColor);
                this.offColorBtn.BackColor = newColor;
                (selectedIndex == 0 ? this.m_driver.TopRockerButton : this.m_driver.BtmRockerButton).OffColor = newColor;
            }
        }

        /// <summary>
        /// Writes the chosen behavior to the selected button and adjusts the color editors. For
        /// example, choosing "Follow Load" at index 1 stores (LEDBehaviors)1, keeps the "On
        /// Color"/"Off Color" labels and enables both swatches. Index 2 relabels them to
        /// Push/Release, and index 0 disables color editing.
        /// </summary>
        private void ledBehaviorCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = this.btnSelectionCB.SelectedIndex;
            if (selectedIndex < 0)
            {
                return;
            }
            ButtonInfo buttonInfo = ((selectedIndex == 0) ? this.m_driver.TopRockerButton : this.m_driver.BtmRockerButton);
            if (this.ledBehaviorCB.SelectedItem.ToString() == "Programmed")
            {
                buttonInfo.LEDBehavior = LEDBehaviors.PROGRAMMED;
            }
            else
            {
                buttonInfo.LEDBehavior = (LEDBehaviors)this.ledBehaviorCB.SelectedIndex;
            }
            if (this.ledBehaviorCB.SelectedIndex == 2)
            {
                this.onColorLbl.Text = "Push Color";
                this.offColorLbl.Text = "Release Color";
            }
            else
            {
                this.onColorLbl.Text = "On Color";
                this.offColorLbl.Text = "Off Color";
            }
            if (this.ledBehaviorCB.SelectedIndex == 0)
            {
                this.onColorLbl.Enabled = false;
                this.offColorLbl.Enabled = false;
                this.onColorBtn.Enabled = false;
                this.offColorBtn.Enabled = false;
                return;
            }
            this.onColorLbl.Enabled = true;
            this.offColorLbl.Enabled = true;
            this.onColorBtn.Enabled = true;
            this.offColorBtn.Enabled = true;
        }

        private void hideFromNavCB_CheckedChanged(object sender, EventArgs e)
        {
            this.m_driver.HideFromNav = this.hideFromNavCB.Checked;
        }

        /// <summary>
        /// The device types offered depend on whether this driver is dimmable. Only the first
        /// checked item is used, and only if it is a ProxyDevice. Its protocol device ID and the
        /// three convert choices from ReplaceDeviceForm go to SendReplaceLight, whose true or false
        /// result picks the message shown.
        /// </summary>
        private void replaceBtn_Click(object sender, EventArgs e)
        {
            BrowseSystemItemsForm browseSystemItemsForm = new BrowseSystemItemsForm();
            browseSystemItemsForm.Description = "Check the device you would like to replace with the current device.";
            browseSystemItemsForm.MultiSelect = false;
            if (this.m_driver.Dimmable)
            {
                browseSystemItemsForm.DeviceTypes = new string[] { "light_ip_quasario_ldz-102-w.c4i", "light_ip_quasario_ldz-101-w.c4i", "light_ip_quasario_ldz-il51-b.c4i" };
            }
            else
            {
                browseSystemItemsForm.DeviceTypes = new string[] { "light_ip_quasario_ldz-5s1-w.c4i" };
            }
            if (browseSystemItemsForm.ShowDialog() == DialogResult.OK && browseSystemItemsForm.CheckedItems.Count > 0)
            {
                ProxyDevice proxyDevice = browseSystemItemsForm.CheckedItems[0] as ProxyDevice;
                if (proxyDevice != null)
                {
                    ProtocolDevice protocolDevice = proxyDevice.ProtocolDevice;
                    ReplaceDeviceForm replaceDeviceForm = new ReplaceDeviceForm();
                    if (replaceDeviceForm.ShowDialog(this) == DialogResult.OK)
                    {
                        if (this.m_driver.SendReplaceLight(protocolDevice.ID, replaceDeviceForm.ConvertBindings, replaceDeviceForm.ConvertScenes, replaceDeviceForm.ConvertProgramming))
                        {
                            MessageBox.Show(this, "The requested settings have been applied.", "Replacement Worked", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(this, "A problem occured replacing the light.", "Replacement Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
            }
            browseSystemItemsForm.Dispose();
        }

        private void replaceKPBtn_Click(object sender, EventArgs e)
        {
            BrowseSystemItemsForm browseSystemItemsForm = new BrowseSystemItemsForm();
            browseSystemItemsForm.Description = "Check the device you would like to replace with the current device.";
            browseSystemItemsForm.MultiSelect = false;
            browseSystemItemsForm.DeviceTypes = new string[] { "garrinia_kpz-11-w.c4i", "garrinia_kpz-31-w.c4i", "garrinia_kpz-61-w.c4i" };
            if (browseSystemItemsForm.ShowDialog() == DialogResult.OK && browseSystemItemsForm.CheckedItems.Count > 0)
            {
                ProxyDevice proxyDevice = browseSystemItemsForm.CheckedItems[0] as ProxyDevice;
                if (proxyDevice != null)
                {
                    string configDataFile = proxyDevice.ConfigDataFile;
                    // Reloads the driver's properties before ReplaceKeypadForm is built from them
                    // and the chosen device's config file.
                    this.m_driver.GetProperties();
                    ReplaceKeypadForm replaceKeypadForm = new ReplaceKeypadForm(configDataFile, this.m_driver);
                    if (replaceKeypadForm.ShowDialog(this) == DialogResult.OK)
                    {
                        // Each pair is a button number and whether that button was replaced. An
                        // empty list shows no message at all.
                        List<KeyValuePair<int, bool>> buttonResults = this.m_driver.SendReplaceKeypad(proxyDevice.ID, replaceKeypadForm.GetButtonMapping(), replaceKeypadForm.ConvertBindings, replaceKeypadForm.ConvertProgramming);
                        if (buttonResults.Count > 0)
                        {
                            List<int> failedButtons = new List<int>();
                            foreach (KeyValuePair<int, bool> keyValuePair in buttonResults)
                            {
                                if (!keyValuePair.Value)
                                {
                                    failedButtons.Add(keyValuePair.Key);
                                }
                            }
                            if (failedButtons.Count == 0)
                            {
                                MessageBox.Show(this, "The requested settings have been applied.", "Replacement Worked", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                // Lists the failed buttons by their old names, separated by
                                // commas. For example, failures named "Up" and "Down" give "A
                                // problem occured replacing button(s):\nUp, Down". A null name
                                // becomes empty text, both in the first position and after a
                                // comma.
                                string message = "A problem occured replacing button(s):\n";
                                for (int i = 0; i < failedButtons.Count; i++)
                                {
                                    string oldBtnName = replaceKeypadForm.GetOldBtnName(failedButtons[i]);
                                    string entry;
                                    if (i == 0)
                                    {
                                        entry = ((oldBtnName != null) ? oldBtnName : "");
                                    }
                                    else
                                    {
                                        entry = ", " + oldBtnName;
                                    }
                                    message += entry;
                                }
                                MessageBox.Show(this, message, "Replacement Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                    }
                }
            }
            browseSystemItemsForm.Dispose();
        }

        private void autoOffSetBtn_Click(object sender, EventArgs e)
        {
            // The numeric's range keeps the value between 30 and 65535. The decimal is truncated
            // to int.
            this.m_driver.AutoOffTime = (int)this.autoOffNumeric.Value;
        }

        private void restartAutoOffBtn_Click(object sender, EventArgs e)
        {
            this.m_driver.RestartAutoOffTimer();
        }

        private void autoOffEnableCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.autoOffEnableCheckbox.Checked)
            {
                this.autoOffNumeric.Enabled = true;
                this.autoOffSecondsLabel.Enabled = true;
                this.autoOffSetBtn.Enabled = true;
                this.autoOffRestartBtn.Enabled = true;
                // Re-enabling writes the driver's current time back to it, which restores
                // auto-off; a time of 0 takes the numeric value. Disabling sends 0.
                this.m_driver.AutoOffTime = this.m_driver.AutoOffTime > 0 ? this.m_driver.AutoOffTime : (int)this.autoOffNumeric.Value;
                return;
            }
            this.autoOffNumeric.Enabled = false;
            this.autoOffSecondsLabel.Enabled = false;
            this.autoOffSetBtn.Enabled = false;
            this.autoOffRestartBtn.Enabled = false;
            this.m_driver.AutoOffTime = 0;
        }

        private void previousOnLevelEnabledCheckboxChanged(object sender, EventArgs e)
        {
            this.m_driver.PreviousOnLevelEnabled = this.previousOnLevelEnableCheckbox.Checked;
        }

        private void resetEnergyUsed_Click(object sender, EventArgs e)
        {
            this.m_driver.ResetEnergyUsed();
        }

        /// <summary>
        /// Removes all nine driver subscriptions added in the constructor, so the driver stops
        /// calling into this control. This happens whether or not disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.m_driver != null)
            {
                this.m_driver.faultChanged -= this.faultChanged;
                this.m_driver.warningChanged -= this.warningChanged;
                this.m_driver.energyDataChanged -= this.energyDataChanged;
                this.m_driver.networkDataChanged -= this.networkDataChanged;
                this.m_driver.dimmingModeChanged -= this.dimmingModeChanged;
                this.m_driver.switchLegModeChanged -= this.switchLegModeChanged;
                this.m_driver.rockerChanged -= this.rockerChanged;
                this.m_driver.rockerButtonChanged -= this.rockerButtonChanged;
                this.m_driver.miscChanged -= this.miscChanged;
            }
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. Most groups are docked Top, and WinForms docks from the
        /// last-added control first, so the reverse Controls.Add order stacks them as: loadPanel,
        /// ambientProfileSelector, twoBtnKpGrp, btnSettingsGrp, miscLoadGB, energyInfo,
        /// groupBoxNetwork, groupBoxWiringInfo, replaceGB. The Sensing label and box are placed
        /// absolutely instead, which is why Load shifts them by hand. The combo item lists set here
        /// fix the index mappings that the handlers above rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxNetwork = new GroupBox();
            this.VersionTextBox = new TextBox();
            this.MACTextBox = new TextBox();
            this.label4 = new Label();
            this.label5 = new Label();
            this.groupBoxDimmingMode = new GroupBox();
            this.warningsNoLoad = new Label();
            this.dimModeSet = new Button();
            this.dimmingModesCB = new ComboBox();
            this.detectedTB = new TextBox();
            this.detectedLbl = new Label();
            this.loadTypeGB = new GroupBox();
            this.loadTypeSetBtn = new Button();
            this.loadTypeCB = new ComboBox();
            this.faultDetectGrp = new GroupBox();
            this.resetBtn = new Button();
            this.faultStatusTxt = new TextBox();
            this.label21 = new Label();
            this.btnSettingsGrp = new GroupBox();
            this.engravingSettings = new EngravingSettings();
            this.engravingText = new EngravingText();
            this.hideFromNavCB = new CheckBox();
            this.twoBtnKpCB = new CheckBox();
            this.ledControlCB = new CheckBox();
            this.controlLoadCB = new CheckBox();
            this.twoBtnKpGrp = new GroupBox();
            this.label3 = new Label();
            this.btnSelectionCB = new ComboBox();
            this.label14 = new Label();
            this.ledPanel = new Panel();
            this.onColorBtn = new PictureBox();
            this.onColorLbl = new Label();
            this.offColorBtn = new PictureBox();
            this.offColorLbl = new Label();
            this.ledBehaviorCB = new ComboBox();
            this.replaceLightBtn = new Button();
            this.replaceKPBtn = new Button();
            this.loadPanel = new Panel();
            this.replaceGB = new GroupBox();
            this.ignoreCB = new CheckBox();
            this.miscLoadGB = new GroupBox();
            this.resetEnergyUsed = new Button();
            this.previousOnLevelEnableCheckbox = new CheckBox();
            this.autoOffEnableCheckbox = new CheckBox();
            this.autoOffRestartBtn = new Button();
            this.autoOffSecondsLabel = new Label();
            this.autoOffSetBtn = new Button();
            this.autoOffNumeric = new NumericUpDown();
            this.wiringModeTextbox = new TextBox();
            this.wiringModeLabel = new Label();
            this.groupBoxWiringInfo = new GroupBox();
            this.sensing = new TextBox();
            this.labelSensing = new Label();
            this.energyInfo = new EnergyInfo();
            this.ambientProfileSelector = new AmbientProfileSelector();
            this.groupBoxNetwork.SuspendLayout();
            this.groupBoxDimmingMode.SuspendLayout();
            this.loadTypeGB.SuspendLayout();
            this.faultDetectGrp.SuspendLayout();
            this.btnSettingsGrp.SuspendLayout();
            this.twoBtnKpGrp.SuspendLayout();
            this.ledPanel.SuspendLayout();
            ((ISupportInitialize)this.onColorBtn).BeginInit();
            ((ISupportInitialize)this.offColorBtn).BeginInit();
            this.loadPanel.SuspendLayout();
            this.replaceGB.SuspendLayout();
            this.miscLoadGB.SuspendLayout();
            ((ISupportInitialize)this.autoOffNumeric).BeginInit();
            this.groupBoxWiringInfo.SuspendLayout();
            base.SuspendLayout();
            this.groupBoxNetwork.Controls.Add(this.VersionTextBox);
            this.groupBoxNetwork.Controls.Add(this.MACTextBox);
            this.groupBoxNetwork.Controls.Add(this.label4);
            this.groupBoxNetwork.Controls.Add(this.label5);
            this.groupBoxNetwork.Dock = DockStyle.Top;
            this.groupBoxNetwork.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.groupBoxNetwork.Location = new Point(0, 875);
            this.groupBoxNetwork.Name = "groupBoxNetwork";
            this.groupBoxNetwork.Size = new Size(555, 55);
            this.groupBoxNetwork.TabIndex = 5;
            this.groupBoxNetwork.TabStop = false;
            this.groupBoxNetwork.Text = "Network";
            this.VersionTextBox.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.VersionTextBox.Location = new Point(276, 24);
            this.VersionTextBox.MaxLength = 32;
            this.VersionTextBox.Name = "VersionTextBox";
            this.VersionTextBox.ReadOnly = true;
            this.VersionTextBox.Size = new Size(112, 20);
            this.VersionTextBox.TabIndex = 3;
            this.MACTextBox.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.MACTextBox.Location = new Point(47, 24);
            this.MACTextBox.MaxLength = 32;
            this.MACTextBox.Name = "MACTextBox";
            this.MACTextBox.ReadOnly = true;
            this.MACTextBox.Size = new Size(112, 20);
            this.MACTextBox.TabIndex = 1;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(8, 24);
            this.label4.Name = "label4";
            this.label4.Size = new Size(33, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "MAC";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(217, 24);
            this.label5.Name = "label5";
            this.label5.Size = new Size(53, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Version:";
            this.groupBoxDimmingMode.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.groupBoxDimmingMode.Controls.Add(this.warningsNoLoad);
            this.groupBoxDimmingMode.Controls.Add(this.dimModeSet);
            this.groupBoxDimmingMode.Controls.Add(this.dimmingModesCB);
            this.groupBoxDimmingMode.Controls.Add(this.detectedTB);
            this.groupBoxDimmingMode.Controls.Add(this.detectedLbl);
            this.groupBoxDimmingMode.FlatStyle = FlatStyle.System;
            this.groupBoxDimmingMode.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.groupBoxDimmingMode.Location = new Point(259, 0);
            this.groupBoxDimmingMode.Name = "groupBoxDimmingMode";
            this.groupBoxDimmingMode.Size = new Size(293, 88);
            this.groupBoxDimmingMode.TabIndex = 1;
            this.groupBoxDimmingMode.TabStop = false;
            this.groupBoxDimmingMode.Text = "Dimming Mode";
            this.warningsNoLoad.Location = new Point(14, 77);
            this.warningsNoLoad.Name = "warningsNoLoad";
            this.warningsNoLoad.Size = new Size(233, 14);
            this.warningsNoLoad.TabIndex = 4;
            this.warningsNoLoad.Text = "No load detected. Switch mode active.";
            this.warningsNoLoad.TextAlign = ContentAlignment.TopRight;
            this.warningsNoLoad.Visible = false;
            this.dimModeSet.FlatStyle = FlatStyle.System;
            this.dimModeSet.Location = new Point(174, 24);
            this.dimModeSet.Name = "dimModeSet";
            this.dimModeSet.Size = new Size(40, 23);
            this.dimModeSet.TabIndex = 1;
            this.dimModeSet.Text = "Set";
            this.dimModeSet.Click += this.dimModeSet_Click;
            this.dimmingModesCB.DropDownStyle = ComboBoxStyle.DropDownList;
            this.dimmingModesCB.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.dimmingModesCB.FormattingEnabled = true;
            this.dimmingModesCB.Items.AddRange(new object[] { "Auto-Detect", "Forward Phase", "Reverse Phase" });
            this.dimmingModesCB.Location = new Point(43, 25);
            this.dimmingModesCB.Name = "dimmingModesCB";
            this.dimmingModesCB.Size = new Size(122, 21);
            this.dimmingModesCB.TabIndex = 0;
            this.detectedTB.Location = new Point(106, 55);
            this.detectedTB.Name = "detectedTB";
            this.detectedTB.ReadOnly = true;
            this.detectedTB.Size = new Size(108, 20);
            this.detectedTB.TabIndex = 3;
            this.detectedTB.Visible = false;
            this.detectedLbl.Location = new Point(30, 59);
            this.detectedLbl.Name = "detectedLbl";
            this.detectedLbl.Size = new Size(70, 14);
            this.detectedLbl.TabIndex = 2;
            this.detectedLbl.Text = "Detected:";
            this.detectedLbl.TextAlign = ContentAlignment.TopRight;
            this.detectedLbl.Visible = false;
            this.loadTypeGB.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            this.loadTypeGB.Controls.Add(this.loadTypeSetBtn);
            this.loadTypeGB.Controls.Add(this.loadTypeCB);
            this.loadTypeGB.FlatStyle = FlatStyle.System;
            this.loadTypeGB.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.loadTypeGB.Location = new Point(259, 0);
            this.loadTypeGB.Name = "loadTypeGB";
            this.loadTypeGB.Size = new Size(293, 88);
            this.loadTypeGB.TabIndex = 2;
            this.loadTypeGB.TabStop = false;
            this.loadTypeGB.Text = "Load Type";
            this.loadTypeSetBtn.FlatStyle = FlatStyle.System;
            this.loadTypeSetBtn.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.loadTypeSetBtn.Location = new Point(179, 42);
            this.loadTypeSetBtn.Name = "loadTypeSetBtn";
            this.loadTypeSetBtn.Size = new Size(40, 23);
            this.loadTypeSetBtn.TabIndex = 1;
            this.loadTypeSetBtn.Text = "Set";
            this.loadTypeSetBtn.Click += this.loadTypeSetBtn_Click;
            this.loadTypeCB.DropDownStyle = ComboBoxStyle.DropDownList;
            this.loadTypeCB.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.loadTypeCB.FormattingEnabled = true;
            this.loadTypeCB.Items.AddRange(new object[] { "0-10V Regular", "1-10V Regular", "0-10V Inverted", "1-10V Inverted" });
            this.loadTypeCB.Location = new Point(38, 42);
            this.loadTypeCB.Name = "loadTypeCB";
            this.loadTypeCB.Size = new Size(135, 21);
            this.loadTypeCB.TabIndex = 0;
            this.loadTypeCB.SelectedIndexChanged += this.loadTypeCB_SelectedIndexChanged;
            this.faultDetectGrp.Controls.Add(this.resetBtn);
            this.faultDetectGrp.Controls.Add(this.faultStatusTxt);
            this.faultDetectGrp.Controls.Add(this.label21);
            this.faultDetectGrp.FlatStyle = FlatStyle.System;
            this.faultDetectGrp.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.faultDetectGrp.Location = new Point(0, 0);
            this.faultDetectGrp.Name = "faultDetectGrp";
            this.faultDetectGrp.Size = new Size(253, 88);
            this.faultDetectGrp.TabIndex = 0;
            this.faultDetectGrp.TabStop = false;
            this.faultDetectGrp.Text = "Fault Detection";
            this.resetBtn.Enabled = false;
            this.resetBtn.FlatStyle = FlatStyle.System;
            this.resetBtn.Location = new Point(107, 54);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new Size(58, 23);
            this.resetBtn.TabIndex = 2;
            this.resetBtn.Text = "Reset";
            this.resetBtn.Click += this.resetBtn_Click;
            this.faultStatusTxt.BackColor = Color.Lime;
            this.faultStatusTxt.ForeColor = SystemColors.WindowText;
            this.faultStatusTxt.Location = new Point(68, 26);
            this.faultStatusTxt.Name = "faultStatusTxt";
            this.faultStatusTxt.ReadOnly = true;
            this.faultStatusTxt.Size = new Size(136, 20);
            this.faultStatusTxt.TabIndex = 1;
            this.faultStatusTxt.Text = "- - - OK - - -";
            this.faultStatusTxt.TextAlign = HorizontalAlignment.Center;
            this.label21.AutoSize = true;
            this.label21.Location = new Point(15, 30);
            this.label21.Name = "label21";
            this.label21.Size = new Size(47, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = "Status:";
            this.btnSettingsGrp.Controls.Add(this.engravingSettings);
            this.btnSettingsGrp.Controls.Add(this.engravingText);
            this.btnSettingsGrp.Controls.Add(this.hideFromNavCB);
            this.btnSettingsGrp.Controls.Add(this.twoBtnKpCB);
            this.btnSettingsGrp.Controls.Add(this.ledControlCB);
            this.btnSettingsGrp.Controls.Add(this.controlLoadCB);
            this.btnSettingsGrp.Dock = DockStyle.Top;
            this.btnSettingsGrp.FlatStyle = FlatStyle.System;
            this.btnSettingsGrp.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnSettingsGrp.Location = new Point(0, 476);
            this.btnSettingsGrp.Name = "btnSettingsGrp";
            this.btnSettingsGrp.Size = new Size(555, 194);
            this.btnSettingsGrp.TabIndex = 2;
            this.btnSettingsGrp.TabStop = false;
            this.btnSettingsGrp.Text = "Button Settings";
            this.btnSettingsGrp.Visible = false;
            this.engravingSettings.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.engravingSettings.Location = new Point(7, 84);
            this.engravingSettings.Name = "engravingSettings";
            this.engravingSettings.Size = new Size(290, 104);
            this.engravingSettings.TabIndex = 57;
            this.engravingText.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.engravingText.Location = new Point(64, 14);
            this.engravingText.MaximumSize = new Size(230, 69);
            this.engravingText.MinimumSize = new Size(230, 69);
            this.engravingText.Name = "engravingText";
            this.engravingText.Size = new Size(230, 69);
            this.engravingText.TabIndex = 56;
            this.hideFromNavCB.AutoSize = true;
            this.hideFromNavCB.Location = new Point(362, 89);
            this.hideFromNavCB.Name = "hideFromNavCB";
            this.hideFromNavCB.Size = new Size(214, 17);
            this.hideFromNavCB.TabIndex = 55;
            this.hideFromNavCB.Text = "Hide From Nav (req. Nav refresh)";
            this.hideFromNavCB.UseVisualStyleBackColor = true;
            this.hideFromNavCB.Visible = false;
            this.hideFromNavCB.CheckedChanged += this.hideFromNavCB_CheckedChanged;
            this.twoBtnKpCB.AutoSize = true;
            this.twoBtnKpCB.Location = new Point(336, 66);
            this.twoBtnKpCB.Name = "twoBtnKpCB";
            this.twoBtnKpCB.Size = new Size(163, 17);
            this.twoBtnKpCB.TabIndex = 6;
            this.twoBtnKpCB.Text = "Use as 2 Button Keypad";
            this.twoBtnKpCB.UseVisualStyleBackColor = true;
            this.twoBtnKpCB.CheckedChanged += this.twoBtnKpCB_CheckedChanged;
            this.ledControlCB.AutoSize = true;
            this.ledControlCB.Location = new Point(336, 43);
            this.ledControlCB.Name = "ledControlCB";
            this.ledControlCB.Size = new Size(128, 17);
            this.ledControlCB.TabIndex = 5;
            this.ledControlCB.Text = "LEDs Follow Load";
            this.ledControlCB.UseVisualStyleBackColor = true;
            this.ledControlCB.CheckedChanged += this.ledControlCB_CheckedChanged;
            this.controlLoadCB.AutoSize = true;
            this.controlLoadCB.Location = new Point(336, 20);
            this.controlLoadCB.Name = "controlLoadCB";
            this.controlLoadCB.Size = new Size(145, 17);
            this.controlLoadCB.TabIndex = 4;
            this.controlLoadCB.Text = "Buttons Control Load";
            this.controlLoadCB.UseVisualStyleBackColor = true;
            this.controlLoadCB.CheckedChanged += this.controlLoadCB_CheckedChanged;
            this.twoBtnKpGrp.Controls.Add(this.label3);
            this.twoBtnKpGrp.Controls.Add(this.btnSelectionCB);
            this.twoBtnKpGrp.Controls.Add(this.label14);
            this.twoBtnKpGrp.Controls.Add(this.ledPanel);
            this.twoBtnKpGrp.Controls.Add(this.ledBehaviorCB);
            this.twoBtnKpGrp.Dock = DockStyle.Top;
            this.twoBtnKpGrp.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.twoBtnKpGrp.Location = new Point(0, 390);
            this.twoBtnKpGrp.Name = "twoBtnKpGrp";
            this.twoBtnKpGrp.Size = new Size(555, 86);
            this.twoBtnKpGrp.TabIndex = 3;
            this.twoBtnKpGrp.TabStop = false;
            this.twoBtnKpGrp.Text = "2 Button Keypad Settings";
            this.twoBtnKpGrp.Visible = false;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(65, 31);
            this.label3.Name = "label3";
            this.label3.Size = new Size(44, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Button";
            this.btnSelectionCB.DropDownStyle = ComboBoxStyle.DropDownList;
            this.btnSelectionCB.FormattingEnabled = true;
            this.btnSelectionCB.Items.AddRange(new object[] { "Top Button", "Bottom Button" });
            this.btnSelectionCB.Location = new Point(119, 28);
            this.btnSelectionCB.Name = "btnSelectionCB";
            this.btnSelectionCB.Size = new Size(140, 21);
            this.btnSelectionCB.TabIndex = 1;
            this.btnSelectionCB.SelectedIndexChanged += this.btnSelectionCB_SelectedIndexChanged;
            this.label14.AutoSize = true;
            this.label14.Location = new Point(24, 58);
            this.label14.Name = "label14";
            this.label14.Size = new Size(85, 13);
            this.label14.TabIndex = 2;
            this.label14.Text = "LED Behavior";
            this.ledPanel.Controls.Add(this.onColorBtn);
            this.ledPanel.Controls.Add(this.onColorLbl);
            this.ledPanel.Controls.Add(this.offColorBtn);
            this.ledPanel.Controls.Add(this.offColorLbl);
            this.ledPanel.Location = new Point(307, 28);
            this.ledPanel.Name = "ledPanel";
            this.ledPanel.Size = new Size(171, 50);
            this.ledPanel.TabIndex = 4;
            this.onColorBtn.BackColor = Color.White;
            this.onColorBtn.BorderStyle = BorderStyle.Fixed3D;
            this.onColorBtn.ErrorImage = null;
            this.onColorBtn.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.onColorBtn.Location = new Point(92, 8);
            this.onColorBtn.Name = "onColorBtn";
            this.onColorBtn.Size = new Size(66, 16);
            this.onColorBtn.TabIndex = 36;
            this.onColorBtn.TabStop = false;
            this.onColorBtn.Click += this.onColorBtn_Click;
            this.onColorLbl.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.onColorLbl.Location = new Point(-5, 8);
            this.onColorLbl.Name = "onColorLbl";
            this.onColorLbl.Size = new Size(87, 15);
            this.onColorLbl.TabIndex = 0;
            this.onColorLbl.Text = "On Color";
            this.onColorLbl.TextAlign = ContentAlignment.TopRight;
            this.offColorBtn.BackColor = Color.Black;
            this.offColorBtn.BorderStyle = BorderStyle.Fixed3D;
            this.offColorBtn.ErrorImage = null;
            this.offColorBtn.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.offColorBtn.Location = new Point(92, 30);
            this.offColorBtn.Name = "offColorBtn";
            this.offColorBtn.Size = new Size(66, 16);
            this.offColorBtn.TabIndex = 38;
            this.offColorBtn.TabStop = false;
            this.offColorBtn.Click += this.offColorBtn_Click;
            this.offColorLbl.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.offColorLbl.Location = new Point(-8, 30);
            this.offColorLbl.Name = "offColorLbl";
            this.offColorLbl.Size = new Size(89, 16);
            this.offColorLbl.TabIndex = 1;
            this.offColorLbl.Text = "Off Color";
            this.offColorLbl.TextAlign = ContentAlignment.TopRight;
            this.ledBehaviorCB.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ledBehaviorCB.FormattingEnabled = true;
            this.ledBehaviorCB.Items.AddRange(new object[] { "Follow Connection", "Follow Load", "Push/Release", "Programmed" });
            this.ledBehaviorCB.Location = new Point(119, 55);
            this.ledBehaviorCB.Name = "ledBehaviorCB";
            this.ledBehaviorCB.Size = new Size(140, 21);
            this.ledBehaviorCB.TabIndex = 3;
            this.ledBehaviorCB.SelectedIndexChanged += this.ledBehaviorCB_SelectedIndexChanged;
            this.replaceLightBtn.Location = new Point(18, 19);
            this.replaceLightBtn.Name = "replaceLightBtn";
            this.replaceLightBtn.Size = new Size(98, 23);
            this.replaceLightBtn.TabIndex = 0;
            this.replaceLightBtn.Text = "Replace Light";
            this.replaceLightBtn.UseVisualStyleBackColor = true;
            this.replaceLightBtn.Click += this.replaceBtn_Click;
            this.replaceKPBtn.Location = new Point(142, 19);
            this.replaceKPBtn.Name = "replaceKPBtn";
            this.replaceKPBtn.Size = new Size(108, 23);
            this.replaceKPBtn.TabIndex = 1;
            this.replaceKPBtn.Text = "Replace Keypad";
            this.replaceKPBtn.UseVisualStyleBackColor = true;
            this.replaceKPBtn.Click += this.replaceKPBtn_Click;
            this.loadPanel.Controls.Add(this.faultDetectGrp);
            this.loadPanel.Controls.Add(this.groupBoxDimmingMode);
            this.loadPanel.Controls.Add(this.loadTypeGB);
            this.loadPanel.Dock = DockStyle.Top;
            this.loadPanel.Location = new Point(0, 0);
            this.loadPanel.Name = "loadPanel";
            this.loadPanel.Size = new Size(555, 94);
            this.loadPanel.TabIndex = 0;
            this.replaceGB.Controls.Add(this.replaceKPBtn);
            this.replaceGB.Controls.Add(this.replaceLightBtn);
            this.replaceGB.Controls.Add(this.ignoreCB);
            this.replaceGB.Dock = DockStyle.Top;
            this.replaceGB.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.replaceGB.Location = new Point(0, 985);
            this.replaceGB.Name = "replaceGB";
            this.replaceGB.Size = new Size(555, 74);
            this.replaceGB.TabIndex = 6;
            this.replaceGB.TabStop = false;
            this.replaceGB.Text = "Replace Legacy Quasario Device";
            this.ignoreCB.AutoSize = true;
            this.ignoreCB.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.ignoreCB.Location = new Point(30, 48);
            this.ignoreCB.Name = "ignoreCB";
            this.ignoreCB.Size = new Size(227, 17);
            this.ignoreCB.TabIndex = 2;
            this.ignoreCB.Text = "Ignore device when it comes online";
            this.ignoreCB.UseVisualStyleBackColor = true;
            this.ignoreCB.CheckedChanged += this.ignoreCB_CheckedChanged;
            this.miscLoadGB.Controls.Add(this.resetEnergyUsed);
            this.miscLoadGB.Controls.Add(this.previousOnLevelEnableCheckbox);
            this.miscLoadGB.Controls.Add(this.autoOffEnableCheckbox);
            this.miscLoadGB.Controls.Add(this.autoOffRestartBtn);
            this.miscLoadGB.Controls.Add(this.autoOffSecondsLabel);
            this.miscLoadGB.Controls.Add(this.autoOffSetBtn);
            this.miscLoadGB.Controls.Add(this.autoOffNumeric);
            this.miscLoadGB.Dock = DockStyle.Top;
            this.miscLoadGB.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.miscLoadGB.Location = new Point(0, 670);
            this.miscLoadGB.Name = "miscLoadGB";
            this.miscLoadGB.Size = new Size(555, 97);
            this.miscLoadGB.TabIndex = 6;
            this.miscLoadGB.TabStop = false;
            this.miscLoadGB.Text = "Misc. Settings";
            this.resetEnergyUsed.FlatStyle = FlatStyle.System;
            this.resetEnergyUsed.Location = new Point(6, 68);
            this.resetEnergyUsed.Name = "resetEnergyUsed";
            this.resetEnergyUsed.Size = new Size(132, 23);
            this.resetEnergyUsed.TabIndex = 15;
            this.resetEnergyUsed.Text = "Reset Energy Usage";
            this.resetEnergyUsed.Click += this.resetEnergyUsed_Click;
            this.previousOnLevelEnableCheckbox.AutoSize = true;
            this.previousOnLevelEnableCheckbox.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.previousOnLevelEnableCheckbox.Location = new Point(11, 47);
            this.previousOnLevelEnableCheckbox.Name = "previousOnLevelEnableCheckbox";
            this.previousOnLevelEnableCheckbox.Size = new Size(304, 17);
            this.previousOnLevelEnableCheckbox.TabIndex = 14;
            this.previousOnLevelEnableCheckbox.Text = "Turn on to previous level rather than preset level";
            this.previousOnLevelEnableCheckbox.UseVisualStyleBackColor = true;
            this.previousOnLevelEnableCheckbox.CheckedChanged += this.previousOnLevelEnabledCheckboxChanged;
            this.autoOffEnableCheckbox.AutoSize = true;
            this.autoOffEnableCheckbox.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.autoOffEnableCheckbox.Location = new Point(11, 24);
            this.autoOffEnableCheckbox.Name = "autoOffEnableCheckbox";
            this.autoOffEnableCheckbox.Size = new Size(116, 17);
            this.autoOffEnableCheckbox.TabIndex = 13;
            this.autoOffEnableCheckbox.Text = "Enable Auto Off";
            this.autoOffEnableCheckbox.UseVisualStyleBackColor = true;
            this.autoOffEnableCheckbox.CheckedChanged += this.autoOffEnableCheckbox_CheckedChanged;
            this.autoOffRestartBtn.Location = new Point(355, 20);
            this.autoOffRestartBtn.Name = "autoOffRestartBtn";
            this.autoOffRestartBtn.Size = new Size(92, 23);
            this.autoOffRestartBtn.TabIndex = 12;
            this.autoOffRestartBtn.Text = "Restart Timer";
            this.autoOffRestartBtn.UseVisualStyleBackColor = true;
            this.autoOffRestartBtn.Click += this.restartAutoOffBtn_Click;
            this.autoOffSecondsLabel.AutoSize = true;
            this.autoOffSecondsLabel.Location = new Point(217, 25);
            this.autoOffSecondsLabel.Name = "autoOffSecondsLabel";
            this.autoOffSecondsLabel.Size = new Size(56, 13);
            this.autoOffSecondsLabel.TabIndex = 10;
            this.autoOffSecondsLabel.Text = "Seconds";
            this.autoOffSetBtn.FlatStyle = FlatStyle.System;
            this.autoOffSetBtn.Location = new Point(284, 20);
            this.autoOffSetBtn.Name = "autoOffSetBtn";
            this.autoOffSetBtn.Size = new Size(48, 23);
            this.autoOffSetBtn.TabIndex = 11;
            this.autoOffSetBtn.Text = "Set";
            this.autoOffSetBtn.Click += this.autoOffSetBtn_Click;
            this.autoOffNumeric.Location = new Point(144, 23);
            this.autoOffNumeric.Maximum = 65535;
            this.autoOffNumeric.Minimum = 30;
            this.autoOffNumeric.Name = "autoOffNumeric";
            this.autoOffNumeric.Size = new Size(70, 20);
            this.autoOffNumeric.TabIndex = 9;
            this.autoOffNumeric.Value = 30;
            this.wiringModeTextbox.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.wiringModeTextbox.Location = new Point(89, 24);
            this.wiringModeTextbox.MaxLength = 32;
            this.wiringModeTextbox.Name = "wiringModeTextbox";
            this.wiringModeTextbox.ReadOnly = true;
            this.wiringModeTextbox.Size = new Size(112, 20);
            this.wiringModeTextbox.TabIndex = 1;
            this.wiringModeLabel.AutoSize = true;
            this.wiringModeLabel.Location = new Point(8, 24);
            this.wiringModeLabel.Name = "wiringModeLabel";
            this.wiringModeLabel.Size = new Size(82, 13);
            this.wiringModeLabel.TabIndex = 0;
            this.wiringModeLabel.Text = "Wiring Mode:";
            this.groupBoxWiringInfo.Controls.Add(this.wiringModeTextbox);
            this.groupBoxWiringInfo.Controls.Add(this.wiringModeLabel);
            this.groupBoxWiringInfo.Dock = DockStyle.Top;
            this.groupBoxWiringInfo.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.groupBoxWiringInfo.Location = new Point(0, 930);
            this.groupBoxWiringInfo.Name = "groupBoxWiringInfo";
            this.groupBoxWiringInfo.Size = new Size(555, 55);
            this.groupBoxWiringInfo.TabIndex = 10;
            this.groupBoxWiringInfo.TabStop = false;
            this.groupBoxWiringInfo.Text = "Wiring Info";
            this.sensing.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.sensing.Location = new Point(73, 357);
            this.sensing.Name = "sensing";
            this.sensing.ReadOnly = true;
            this.sensing.Size = new Size(475, 20);
            this.sensing.TabIndex = 96;
            this.sensing.Text = "Not supported in current OS version";
            this.labelSensing.AutoSize = true;
            this.labelSensing.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelSensing.Location = new Point(15, 360);
            this.labelSensing.Name = "labelSensing";
            this.labelSensing.Size = new Size(52, 13);
            this.labelSensing.TabIndex = 95;
            this.labelSensing.Text = "Sensing";
            this.energyInfo.Dock = DockStyle.Top;
            this.energyInfo.Location = new Point(0, 767);
            this.energyInfo.Margin = new Padding(4);
            this.energyInfo.Name = "energyInfo";
            this.energyInfo.Size = new Size(555, 108);
            this.energyInfo.TabIndex = 8;
            this.ambientProfileSelector.BacklightColor = Color.White;
            this.ambientProfileSelector.Dock = DockStyle.Top;
            this.ambientProfileSelector.Location = new Point(0, 94);
            this.ambientProfileSelector.Margin = new Padding(4);
            this.ambientProfileSelector.Name = "ambientProfileSelector";
            this.ambientProfileSelector.Size = new Size(555, 296);
            this.ambientProfileSelector.TabIndex = 7;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new Size(555, 0);
            this.Controls.Add(this.sensing);
            this.Controls.Add(this.labelSensing);
            this.Controls.Add(this.replaceGB);
            this.Controls.Add(this.groupBoxWiringInfo);
            this.Controls.Add(this.groupBoxNetwork);
            this.Controls.Add(this.energyInfo);
            this.Controls.Add(this.miscLoadGB);
            this.Controls.Add(this.btnSettingsGrp);
            this.Controls.Add(this.twoBtnKpGrp);
            this.Controls.Add(this.ambientProfileSelector);
            this.Controls.Add(this.loadPanel);
            base.Name = "PropertiesControl";
            base.Size = new Size(401, 853);
            base.Load += this.PropertiesControl_Load;
            this.groupBoxNetwork.ResumeLayout(false);
            this.groupBoxNetwork.PerformLayout();
            this.groupBoxDimmingMode.ResumeLayout(false);
            this.groupBoxDimmingMode.PerformLayout();
            this.loadTypeGB.ResumeLayout(false);
            this.faultDetectGrp.ResumeLayout(false);
            this.faultDetectGrp.PerformLayout();
            this.btnSettingsGrp.ResumeLayout(false);
            this.btnSettingsGrp.PerformLayout();
            this.twoBtnKpGrp.ResumeLayout(false);
            this.twoBtnKpGrp.PerformLayout();
            this.ledPanel.ResumeLayout(false);
            ((ISupportInitialize)this.onColorBtn).EndInit();
            ((ISupportInitialize)this.offColorBtn).EndInit();
            this.loadPanel.ResumeLayout(false);
            this.replaceGB.ResumeLayout(false);
            this.replaceGB.PerformLayout();
            this.miscLoadGB.ResumeLayout(false);
            this.miscLoadGB.PerformLayout();
            ((ISupportInitialize)this.autoOffNumeric).EndInit();
            this.groupBoxWiringInfo.ResumeLayout(false);
            this.groupBoxWiringInfo.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// The logger for this class's declaring type, used by HandleEngravingChanges to report
        /// engraving values that were rejected.
        /// </summary>
        private static readonly IConfiguredLogger m_log = C4SystemHelper.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static string[] imageRTFs = null;

        private static readonly TextFormatFlags m_engravingflags = TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding;
    }
}
