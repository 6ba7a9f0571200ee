/*
 * A WinForms panel turns the user's choice of keypad LED or button command into a description
 * string plus driver command data, and delivers both through CodeItemChanged. The constructor
 * reads driver properties, shrinks the panel when there are no LEDs, and subscribes to the
 * driver's button-change event. Load hides or disables controls to match the driver's capabilities
 * and fills both button lists. Radios, combo boxes and the color box all route into ledCmd_Click,
 * allLEDCmd_Click, useColor_Click or buttonCmd_Click, which read the current control state and
 * build a DriverCommand. ledCmd_Click and allLEDCmd_Click clear the button radios, and
 * buttonCmd_Click clears the LED radios, because the two group boxes form separate radio groups.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;
using Quasario.Designer.Controls;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace keypad_proxy
{
    public class CommandsControl : UserControl, ICodeItemControl
    {
        /// <summary>
        /// Supplies button count, capabilities, fixed color names, ButtonInfo entries and command
        /// templates. It is assigned once in the constructor and read by the command builders.
        /// </summary>
        private Driver m_driver;
        /// <summary>
        /// Disposed in Dispose only when it is non-null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Its BackColor holds the chosen LED color. It starts as white and is changed only through
        /// colorSelectBox_Click.
        /// </summary>
        private PictureBox colorSelectBox;
        private RadioButton ledOnRB;
        private RadioButton allOnRB;
        private GroupBox ledGB;
        private RadioButton ledOffRB;
        private GroupBox buttonGB;
        /// <summary>
        /// Holds ButtonInfo items for LED commands, and its SelectedIndexChanged also runs
        /// ledCmd_Click.
        /// </summary>
        private ComboBox ledComboBox;
        private RadioButton singleClickRB;
        private RadioButton tripleClickRB;
        private RadioButton doubleClickRB;
        private RadioButton releaseRB;
        private RadioButton pressRB;
        /// <summary>
        /// Holds the same ButtonInfo items for button actions, and its SelectedIndexChanged runs
        /// buttonCmd_Click.
        /// </summary>
        private ComboBox btnCmdComboBox;
        private RadioButton curColorRB;
        private RadioButton allCurrentRB;
        private RadioButton allOffRB;
        private RadioButton useOffColorRB;
        private RadioButton useOnColorRB;
        /// <summary>
        /// Hidden at design time and shown only for LEDs that have fixed colors but no full color.
        /// The LED builders test its Visible flag to choose the named color over the color box.
        /// </summary>
        private ComboBox customColorCB;
        /// <summary>
        /// Raised with the description and command data, or with two nulls to clear the item when
        /// no button is selected.
        /// </summary>
        public event CodeItemChangedEventHandler CodeItemChanged;

        public CommandsControl(Driver driver)
        {
            // Must run first, because resizeForHiddenCapabilities reads ledGB.Size.
            InitializeComponent();
           
            m_driver = driver;
            // Called before any capability query below, including the HasLEDs call in
            // resizeForHiddenCapabilities.
            m_driver.GetProperties();
            resizeForHiddenCapabilities();
            // The driver may raise this from another thread, so ButtonChangedEvent marshals itself
            // onto the UI thread.
            m_driver.PropertyButtonEvent += new PropertyButtonsChangedEvent(ButtonChangedEvent);
        }

        /// <summary>
        /// Subtracts the LED group height when the driver has no LEDs and reuses the result as
        /// AutoScrollMinSize. With the designer sizes, 247 - 149 leaves 98, which is just the
        /// button group.
        /// </summary>
        private void resizeForHiddenCapabilities()
        {
            Size size = this.Size;

            if (!m_driver.HasLEDs())
            {
                size.Height -= (ledGB.Size.Height);
            }

            this.Size = size;
            this.AutoScrollMinSize = size;
        }

        /// <summary>
        /// Checks capabilities from most to least severe. No buttons hides both groups, and no LEDs
        /// hides the LED group. LEDs without full color lose the current-color radios, and then
        /// either shrink to plain on/off or switch to the fixed-color list.
        /// </summary>
        private void CommandsControl_Load(object sender, EventArgs e)
        {
            if (m_driver.NumButtons == 0)
            {
                this.buttonGB.Visible = false;
                this.ledGB.Visible = false;
            }
            else if (!m_driver.HasLEDs())
            {
                this.ledGB.Visible = false;
            }
            else if (!m_driver.LEDsHaveColor())
            {
                curColorRB.Hide();
                allCurrentRB.Hide();
                IList<string> colors = m_driver.FixedColors;
                // Without fixed colors only the two use-color radios remain, so they are relabeled
                // as simple on/off commands.
                if (colors.Count == 0)
                {
                    ledOnRB.Hide();
                    ledOffRB.Hide();
                    allOnRB.Hide();
                    allOffRB.Hide();
                    colorSelectBox.Hide();
                    useOnColorRB.Text = "Turn LED On";
                    useOffColorRB.Text = "Turn LED Off";
                }
                else
                {
                    customColorCB.Show();
                    foreach (string color in colors)
                    {
                        customColorCB.Items.Add(color);
                    }
                    // Setting SelectedIndex raises SelectedIndexChanged, which rebuilds a command
                    // only if an LED radio is already checked.
                    customColorCB.SelectedIndex = 0;
                }
            }
            // Click support is checked independently of the LED branch above, so it applies in
            // every case.
            if (!m_driver.ClickSupport())
            {
                singleClickRB.Enabled = false;
            }
            if (!m_driver.MultiClickSupport())
            {
                doubleClickRB.Enabled = false;
                tripleClickRB.Enabled = false;
            }

            // Fills both lists for the first time. ButtonChangedEvent does not use its argument.
            ButtonChangedEvent(m_driver.NumButtons);
        }

        /// <summary>
        /// Rebuilds both button lists from the driver and restores each previous selection index
        /// when it still fits the new list.
        /// </summary>
        private void ButtonChangedEvent(int btnID)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyButtonsChangedEvent(ButtonChangedEvent), new object[] { btnID });
                return;
            }
            // Saved before Clear, which leaves the lists without a selection.
            int selIndex1 = ledComboBox.SelectedIndex;
            int selIndex2 = btnCmdComboBox.SelectedIndex;
            ledComboBox.Items.Clear();
            btnCmdComboBox.Items.Clear();
            // Probes indexes upward from 0 and skips null entries until the list holds NumButtons
            // items. For example, NumButtons 3 with index 1 null probes 0, 1, 2 and 3, and lists
            // 0, 2 and 3.
            int i = 0;
            while (ledComboBox.Items.Count < m_driver.NumButtons)
            {
                ButtonInfo info = m_driver.GetButtonInfo(i);
                if (info != null)
                {
                    ledComboBox.Items.Add(info);
                    btnCmdComboBox.Items.Add(info);
                }
                i++;
            }
            // Restoring the index raises SelectedIndexChanged, so the command for the restored
            // button is rebuilt.
            if (selIndex1 >= 0 && selIndex1 < ledComboBox.Items.Count)
            {
                ledComboBox.SelectedIndex = selIndex1;
            }
            if (selIndex2 >= 0 && selIndex2 < btnCmdComboBox.Items.Count)
            {
                btnCmdComboBox.SelectedIndex = selIndex2;
            }
        }

        /// <summary>
        /// Unchecks every radio in the LED group, including the use-color pair.
        /// </summary>
        private void turnOffLEDRadioButtons()
        {
            allOnRB.Checked = false;
            allOffRB.Checked = false;
            allCurrentRB.Checked = false;
            ledOnRB.Checked = false;
            ledOffRB.Checked = false;
            curColorRB.Checked = false;
            useOnColorRB.Checked = false;
            useOffColorRB.Checked = false;
        }

        /// <summary>
        /// Unchecks every button-action radio.
        /// </summary>
        private void turnOffBtnCmdRadioButtons()
        {
            pressRB.Checked = false;
            releaseRB.Checked = false;
            singleClickRB.Checked = false;
            doubleClickRB.Checked = false;
            tripleClickRB.Checked = false;
        }

        /// <summary>
        /// Serves both the action radios and the button list. With no selection it clears the item
        /// and selects the first entry, which re-enters this method with index 0.
        /// </summary>
        private void buttonCmd_Click(object sender, EventArgs e)
        {
            turnOffLEDRadioButtons();
            int btn = btnCmdComboBox.SelectedIndex;
            if (btn == -1)
            {
                CodeItemChanged(CodeItemType.Command, null, null);
                if (btnCmdComboBox.Items.Count > 0)
                {
                    btnCmdComboBox.SelectedIndex = 0;
                }
            }
            else
            {
                // If no action radio is checked, nothing is emitted.
                if (pressRB.Checked)
                {
                    processBtnCmd(btn, ButtonAction.PUSH, Command.PUSH_BUTTON);
                }
                else if (releaseRB.Checked)
                {
                    processBtnCmd(btn, ButtonAction.RELEASE, Command.RELEASE_BUTTON);
                }
                else if (singleClickRB.Checked)
                {
                    processBtnCmd(btn, ButtonAction.CLICK, Command.CLICK_BUTTON);
                }
                else if (doubleClickRB.Checked)
                {
                    processBtnCmd(btn, ButtonAction.DOUBLE, Command.DOUBLE_CLICK_BUTTON);
                }
                else if (tripleClickRB.Checked)
                {
                    processBtnCmd(btn, ButtonAction.TRIPLE, Command.TRIPLE_CLICK_BUTTON);
                }
            }
        }

        /// <summary>
        /// Builds a KEYPAD_BUTTON_ACTION command with BUTTON_ID and the integer value of the
        /// action. The description comes from the driver template named after cmd.
        /// </summary>
        private void processBtnCmd(int btn, ButtonAction action, Command cmd)
        {
            if (CodeItemChanged == null)
            {
                return;
            }
            ButtonInfo info = btnCmdComboBox.SelectedItem as ButtonInfo;
            if (info == null)
            {
                return;
            }

            string rawDesc = m_driver.Commands[cmd.ToString()].RawDescription;
            // Expands the placeholder, so button index 4 gives BTN_ID=4.
            rawDesc = rawDesc.Replace("BTN_ID", "BTN_ID=" + info.Index);
            DriverCommand command = new DriverCommand("KEYPAD_BUTTON_ACTION");
            command.AddStaticParameter("BUTTON_ID", info.Index);
            command.AddStaticParameter("ACTION", (int)action);
            // Owner id is the button index and owner type is "device", the same as in the LED
            // commands.
            command.OwnerId = info.Index;
            command.OwnerType = "device";
            CodeItemChanged(CodeItemType.Command, rawDesc, command.Data);
        }

        /// <summary>
        /// Opens the chooser through Utility.getNewColor. Only when the color actually changed does
        /// it rerun the checked color-bearing radio, so the emitted command carries the new color.
        /// The use-color radios are not rerun, because their commands have no color.
        /// </summary>
        private void colorSelectBox_Click(object sender, EventArgs e)
        {
            Color oldColor = colorSelectBox.BackColor;
            Color newColor = Utility.getNewColor(oldColor);
            if (newColor != oldColor)
            {
                colorSelectBox.BackColor = newColor;
                if (allOnRB.Checked)
                {
                    allLEDCmd_Click(allOnRB, null);
                }
                else if (allOffRB.Checked)
                {
                    allLEDCmd_Click(allOffRB, null);
                }
                else if (allCurrentRB.Checked)
                {
                    allLEDCmd_Click(allCurrentRB, null);
                }
                else if (ledOnRB.Checked)
                {
                    ledCmd_Click(ledOnRB, null);
                }
                else if (ledOffRB.Checked)
                {
                    ledCmd_Click(ledOffRB, null);
                }
                else if (curColorRB.Checked)
                {
                    ledCmd_Click(curColorRB, null);
                }
            }
        }

        /// <summary>
        /// Applies the same rerun as colorSelectBox_Click when a different fixed color is chosen.
        /// </summary>
        private void customColorsCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (allOnRB.Checked)
            {
                allLEDCmd_Click(allOnRB, null);
            }
            else if (allOffRB.Checked)
            {
                allLEDCmd_Click(allOffRB, null);
            }
            else if (allCurrentRB.Checked)
            {
                allLEDCmd_Click(allCurrentRB, null);
            }
            else if (ledOnRB.Checked)
            {
                ledCmd_Click(ledOnRB, null);
            }
            else if (ledOffRB.Checked)
            {
                ledCmd_Click(ledOffRB, null);
            }
            else if (curColorRB.Checked)
            {
                ledCmd_Click(curColorRB, null);
            }
        }

        /// <summary>
        /// Handles the per-button LED radios and the LED list. It picks the template from the
        /// checked radio, hands the use-color pair to useColor_Click, and otherwise fills the COLOR
        /// placeholder.
        /// </summary>
        private void ledCmd_Click(object sender, EventArgs e)
        {
            turnOffBtnCmdRadioButtons();
            Command cmd;
            Color color = colorSelectBox.BackColor;
            KnownColor known = color.ToKnownColor();
            // Empty when no fixed color is selected.
            string customColor = customColorCB.SelectedItem != null ? customColorCB.SelectedItem.ToString() : "";
            ButtonInfo info = ledComboBox.SelectedItem as ButtonInfo;
            // With no button selected it clears the item. Selecting index 0 then re-enters through
            // SelectedIndexChanged.
            if (info == null)
            {
                CodeItemChanged(CodeItemType.Command, null, null);
                if (ledComboBox.Items.Count > 0)
                {
                    ledComboBox.SelectedIndex = 0;
                }
                return;
            }
            if (ledOnRB.Checked)
            {
                cmd = Command.KEYPAD_BUTTON_ON_COLOR;
            }
            else if (ledOffRB.Checked)
            {
                cmd = Command.KEYPAD_BUTTON_OFF_COLOR;
            }
            else if (curColorRB.Checked)
            {
                cmd = Command.KEYPAD_BUTTON_CURR_COLOR;
            }
            else if (useOnColorRB.Checked)
            {
                useColor_Click(useOnColorRB, null);
                return;
            }
            else if (useOffColorRB.Checked)
            {
                useColor_Click(useOffColorRB, null);
                return;
            }
            else
            {
                return;
            }

            if (CodeItemChanged != null)
            {
                string rawDesc = m_driver.Commands[cmd.ToString()].RawDescription;
                string sColor = "";
                DriverCommand command = new DriverCommand("KEYPAD_BUTTON_COLOR");
                // Picks the color source in order. A visible fixed list supplies its name for both
                // text and data. LEDs without color drop "COLOR when " from the text and send an
                // empty color. A known color puts its name in the text, for example "White" for
                // the initial box. Any other color uses Utility's string in both places.
                if (customColorCB.Visible)
                {
                    rawDesc = rawDesc.Replace("COLOR", customColor);
                    sColor = customColor;
                }
                else if (!m_driver.LEDsHaveColor())
                {
                    rawDesc = rawDesc.Replace("COLOR when ", "");
                }
                else if (color.IsKnownColor)
                {
                    rawDesc = rawDesc.Replace("COLOR", known.ToString());
                    sColor = Utility.colorToString(color);
                }
                else
                {
                    rawDesc = rawDesc.Replace("COLOR", Utility.colorToString(color));
                    sColor = Utility.colorToString(color);
                }
                rawDesc = rawDesc.Replace("BTN_ID", "BTN_ID=" + info.Index);
                command.AddStaticParameter("BUTTON_ID",  info.Index);
                // The parameter name follows the command. The current-color case falls through to
                // CURRENT_COLOR.
                if (cmd == Command.KEYPAD_BUTTON_OFF_COLOR)
                {
                    command.AddStaticParameter("OFF_COLOR", sColor);
                }
                else if (cmd == Command.KEYPAD_BUTTON_ON_COLOR)
                {
                    command.AddStaticParameter("ON_COLOR", sColor);
                }
                else 
                {
                    command.AddStaticParameter("CURRENT_COLOR", sColor);
                }

                command.OwnerId = info.Index;
                command.OwnerType = "device";
                CodeItemChanged(CodeItemType.Command, rawDesc, command.Data);
            }
        }

        /// <summary>
        /// Builds KEYPAD_ALL_BUTTON_COLOR for the radio that sent the event. The driver's entry
        /// supplies only RawDescription; a new command of the same name receives the parameters, so
        /// the driver's entry gets none from this method.
        /// </summary>
        private void allLEDCmd_Click(object sender, EventArgs e)
        {
            turnOffBtnCmdRadioButtons();
            Color color = colorSelectBox.BackColor;
            KnownColor known = color.ToKnownColor();
            
            string customColor = customColorCB.SelectedItem != null ? customColorCB.SelectedItem.ToString() : "";
            RadioButton rb = sender as RadioButton;
            if (CodeItemChanged != null && rb != null)
            {
                DriverCommand command = m_driver.Commands[Command.KEYPAD_ALL_BUTTON_COLOR.ToString()];
                
                string rawDesc = command.RawDescription;
                command = new DriverCommand(Command.KEYPAD_ALL_BUTTON_COLOR.ToString());
                // Used as the data color unless the fixed-color list is visible.
                string sColor = Utility.colorToString(color);
                if (customColorCB.Visible)
                {
                    rawDesc = rawDesc.Replace("COLOR", customColor);
                    sColor = customColor;
                }
                // Runs even after a fixed name was substituted. Any COLOR left in the text then
                // gets the color box's name or string.
                if (color.IsKnownColor)
                {
                    rawDesc = rawDesc.Replace("COLOR", known.ToString());
                }
                else
                {
                    rawDesc = rawDesc.Replace("COLOR", Utility.colorToString(color));
                }

                // The on and off variants append a suffix to the text, while the current variant
                // keeps the template as it is.
                if (rb == allCurrentRB)
                {
                    command.AddStaticParameter("CURRENT_COLOR", sColor);
                }
                else if (rb == allOffRB)
                {
                    command.AddStaticParameter("OFF_COLOR", sColor);
                    rawDesc = rawDesc + " when off";
                }
                else if (rb == allOnRB)
                {
                    command.AddStaticParameter("ON_COLOR", sColor);
                    rawDesc = rawDesc + " when on";
                }
                CodeItemChanged(CodeItemType.Command, rawDesc, command.Data);
            }
        }

        /// <summary>
        /// Emits KEYPAD_BUTTON_INFO for the selected LED button, with STATE set to bool.ToString
        /// ("True" or "False") and BUTTON_ID. The text is built here rather than taken from a
        /// driver template. Senders other than the two use-color radios are ignored.
        /// </summary>
        private void useColor_Click(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb == null)
            {
                return;
            }
            if (rb != useOffColorRB && rb != useOnColorRB)
            {
                return;
            }
            ButtonInfo info = ledComboBox.SelectedItem as ButtonInfo;
            if (info == null)
            {
                return;
            }
            if (CodeItemChanged != null)
            {
                DriverCommand command = new DriverCommand("KEYPAD_BUTTON_INFO");
                
                string rawDesc;
                if (m_driver.LEDsHaveColor())
                {
                    // For button 2 with the on radio, the text becomes "Use the on color for
                    // BTN_ID=2 on NAME".
                    rawDesc = "Use the STATE color for BTN_ID=" + info.Index + " on NAME";
                }
                else
                {
                    rawDesc = "Turn STATE LED for BTN_ID=" + info.Index + " on NAME";
                }
                if (rb == useOnColorRB)
                {
                    rawDesc = rawDesc.Replace("STATE", "on");
                    command.AddStaticParameter("STATE", true.ToString());
                }
                else
                {
                    rawDesc = rawDesc.Replace("STATE", "off");
                    command.AddStaticParameter("STATE", false.ToString());
                }
                command.AddStaticParameter("BUTTON_ID", info.Index);
                command.OwnerId = info.Index;
                command.OwnerType = "device";
                CodeItemChanged(CodeItemType.Command, rawDesc, command.Data);
            }
        }

        /// <summary>
        /// Unsubscribes first, so the driver stops calling into this control. A new delegate for
        /// the same target and method matches the one that was added.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            m_driver.PropertyButtonEvent -= new PropertyButtonsChangedEvent(ButtonChangedEvent);
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: ledGB, 149 high, sits above buttonGB, 98 high, for 247 in total. It
        /// also wires each radio and combo box to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.colorSelectBox = new PictureBox();
            this.ledOnRB = new RadioButton();
            this.allOnRB = new RadioButton();
            this.ledGB = new GroupBox();
            this.customColorCB = new ComboBox();
            this.useOffColorRB = new RadioButton();
            this.useOnColorRB = new RadioButton();
            this.allCurrentRB = new RadioButton();
            this.allOffRB = new RadioButton();
            this.curColorRB = new RadioButton();
            this.ledComboBox = new ComboBox();
            this.ledOffRB = new RadioButton();
            this.buttonGB = new GroupBox();
            this.singleClickRB = new RadioButton();
            this.tripleClickRB = new RadioButton();
            this.doubleClickRB = new RadioButton();
            this.releaseRB = new RadioButton();
            this.pressRB = new RadioButton();
            this.btnCmdComboBox = new ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.colorSelectBox)).BeginInit();
            this.ledGB.SuspendLayout();
            this.buttonGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // colorSelectBox
            // 
            this.colorSelectBox.BackColor = System.Drawing.Color.White;
            this.colorSelectBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.colorSelectBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorSelectBox.Location = new System.Drawing.Point(182, 21);
            this.colorSelectBox.Name = "colorSelectBox";
            this.colorSelectBox.Size = new System.Drawing.Size(57, 16);
            this.colorSelectBox.TabIndex = 20;
            this.colorSelectBox.TabStop = false;
            this.colorSelectBox.Click += new EventHandler(this.colorSelectBox_Click);
            // 
            // ledOnRB
            // 
            this.ledOnRB.BackColor = System.Drawing.Color.White;
            this.ledOnRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledOnRB.Location = new System.Drawing.Point(7, 73);
            this.ledOnRB.Name = "ledOnRB";
            this.ledOnRB.Size = new System.Drawing.Size(94, 19);
            this.ledOnRB.TabIndex = 16;
            this.ledOnRB.Text = "Set LED On";
            this.ledOnRB.UseVisualStyleBackColor = false;
            this.ledOnRB.Click += new System.EventHandler(this.ledCmd_Click);
            // 
            // allOnRB
            // 
            this.allOnRB.BackColor = System.Drawing.Color.White;
            this.allOnRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.allOnRB.Location = new System.Drawing.Point(160, 73);
            this.allOnRB.Name = "allOnRB";
            this.allOnRB.Size = new System.Drawing.Size(136, 19);
            this.allOnRB.TabIndex = 15;
            this.allOnRB.Text = "Set All LED On";
            this.allOnRB.UseVisualStyleBackColor = false;
            this.allOnRB.Click += new System.EventHandler(this.allLEDCmd_Click);
            // 
            // ledGB
            // 
            this.ledGB.Controls.Add(this.customColorCB);
            this.ledGB.Controls.Add(this.useOffColorRB);
            this.ledGB.Controls.Add(this.useOnColorRB);
            this.ledGB.Controls.Add(this.allCurrentRB);
            this.ledGB.Controls.Add(this.allOffRB);
            this.ledGB.Controls.Add(this.curColorRB);
            this.ledGB.Controls.Add(this.ledComboBox);
            this.ledGB.Controls.Add(this.ledOffRB);
            this.ledGB.Controls.Add(this.ledOnRB);
            this.ledGB.Controls.Add(this.colorSelectBox);
            this.ledGB.Controls.Add(this.allOnRB);
            this.ledGB.Dock = System.Windows.Forms.DockStyle.Top;
            this.ledGB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledGB.Location = new System.Drawing.Point(0, 0);
            this.ledGB.Name = "ledGB";
            this.ledGB.Size = new System.Drawing.Size(336, 149);
            this.ledGB.TabIndex = 6;
            this.ledGB.TabStop = false;
            this.ledGB.Text = "LED Commands";
            // 
            // customColorCB
            // 
            this.customColorCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.customColorCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customColorCB.FormattingEnabled = true;
            this.customColorCB.Location = new System.Drawing.Point(160, 19);
            this.customColorCB.Name = "customColorCB";
            this.customColorCB.Size = new System.Drawing.Size(136, 21);
            this.customColorCB.TabIndex = 40;
            this.customColorCB.Visible = false;
            this.customColorCB.SelectedIndexChanged += new System.EventHandler(this.customColorsCB_SelectedIndexChanged);
            // 
            // useOffColorRB
            // 
            this.useOffColorRB.BackColor = System.Drawing.Color.White;
            this.useOffColorRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.useOffColorRB.Location = new System.Drawing.Point(160, 48);
            this.useOffColorRB.Name = "useOffColorRB";
            this.useOffColorRB.Size = new System.Drawing.Size(102, 19);
            this.useOffColorRB.TabIndex = 36;
            this.useOffColorRB.Text = "Use Off Color";
            this.useOffColorRB.UseVisualStyleBackColor = false;
            this.useOffColorRB.Click += new System.EventHandler(this.useColor_Click);
            // 
            // useOnColorRB
            // 
            this.useOnColorRB.BackColor = System.Drawing.Color.White;
            this.useOnColorRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.useOnColorRB.Location = new System.Drawing.Point(7, 48);
            this.useOnColorRB.Name = "useOnColorRB";
            this.useOnColorRB.Size = new System.Drawing.Size(102, 19);
            this.useOnColorRB.TabIndex = 35;
            this.useOnColorRB.Text = "Use On Color";
            this.useOnColorRB.UseVisualStyleBackColor = false;
            this.useOnColorRB.Click += new System.EventHandler(this.useColor_Click);
            // 
            // allCurrentRB
            // 
            this.allCurrentRB.BackColor = System.Drawing.Color.White;
            this.allCurrentRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.allCurrentRB.Location = new System.Drawing.Point(160, 122);
            this.allCurrentRB.Name = "allCurrentRB";
            this.allCurrentRB.Size = new System.Drawing.Size(136, 19);
            this.allCurrentRB.TabIndex = 34;
            this.allCurrentRB.Text = "Set All LED Current";
            this.allCurrentRB.UseVisualStyleBackColor = false;
            this.allCurrentRB.Click += new System.EventHandler(this.allLEDCmd_Click);
            // 
            // allOffRB
            // 
            this.allOffRB.BackColor = System.Drawing.Color.White;
            this.allOffRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.allOffRB.Location = new System.Drawing.Point(160, 97);
            this.allOffRB.Name = "allOffRB";
            this.allOffRB.Size = new System.Drawing.Size(136, 19);
            this.allOffRB.TabIndex = 33;
            this.allOffRB.Text = "Set All LED Off";
            this.allOffRB.UseVisualStyleBackColor = false;
            this.allOffRB.Click += new System.EventHandler(this.allLEDCmd_Click);
            // 
            // curColorRB
            // 
            this.curColorRB.BackColor = System.Drawing.Color.White;
            this.curColorRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.curColorRB.Location = new System.Drawing.Point(7, 122);
            this.curColorRB.Name = "curColorRB";
            this.curColorRB.Size = new System.Drawing.Size(121, 19);
            this.curColorRB.TabIndex = 32;
            this.curColorRB.Text = "Set LED Current";
            this.curColorRB.UseVisualStyleBackColor = false;
            this.curColorRB.Click += new System.EventHandler(this.ledCmd_Click);
            // 
            // ledComboBox
            // 
            this.ledComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ledComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledComboBox.FormattingEnabled = true;
            this.ledComboBox.Location = new System.Drawing.Point(6, 21);
            this.ledComboBox.Name = "ledComboBox";
            this.ledComboBox.Size = new System.Drawing.Size(121, 21);
            this.ledComboBox.TabIndex = 31;
            this.ledComboBox.SelectedIndexChanged += new System.EventHandler(this.ledCmd_Click);
            // 
            // ledOffRB
            // 
            this.ledOffRB.BackColor = System.Drawing.Color.White;
            this.ledOffRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ledOffRB.Location = new System.Drawing.Point(7, 97);
            this.ledOffRB.Name = "ledOffRB";
            this.ledOffRB.Size = new System.Drawing.Size(94, 19);
            this.ledOffRB.TabIndex = 24;
            this.ledOffRB.Text = "Set LED Off";
            this.ledOffRB.UseVisualStyleBackColor = false;
            this.ledOffRB.Click += new System.EventHandler(this.ledCmd_Click);
            // 
            // buttonGB
            // 
            this.buttonGB.Controls.Add(this.singleClickRB);
            this.buttonGB.Controls.Add(this.tripleClickRB);
            this.buttonGB.Controls.Add(this.doubleClickRB);
            this.buttonGB.Controls.Add(this.releaseRB);
            this.buttonGB.Controls.Add(this.pressRB);
            this.buttonGB.Controls.Add(this.btnCmdComboBox);
            this.buttonGB.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonGB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGB.Location = new System.Drawing.Point(0, 149);
            this.buttonGB.Name = "buttonGB";
            this.buttonGB.Size = new System.Drawing.Size(336, 98);
            this.buttonGB.TabIndex = 7;
            this.buttonGB.TabStop = false;
            this.buttonGB.Text = "Button Commands";
            // 
            // singleClickRB
            // 
            this.singleClickRB.BackColor = System.Drawing.Color.White;
            this.singleClickRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.singleClickRB.Location = new System.Drawing.Point(160, 21);
            this.singleClickRB.Name = "singleClickRB";
            this.singleClickRB.Size = new System.Drawing.Size(94, 19);
            this.singleClickRB.TabIndex = 37;
            this.singleClickRB.Text = "Single Click";
            this.singleClickRB.UseVisualStyleBackColor = false;
            this.singleClickRB.Click += new System.EventHandler(this.buttonCmd_Click);
            // 
            // tripleClickRB
            // 
            this.tripleClickRB.BackColor = System.Drawing.Color.White;
            this.tripleClickRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tripleClickRB.Location = new System.Drawing.Point(160, 71);
            this.tripleClickRB.Name = "tripleClickRB";
            this.tripleClickRB.Size = new System.Drawing.Size(94, 19);
            this.tripleClickRB.TabIndex = 36;
            this.tripleClickRB.Text = "Triple Click";
            this.tripleClickRB.UseVisualStyleBackColor = false;
            this.tripleClickRB.Click += new System.EventHandler(this.buttonCmd_Click);
            // 
            // doubleClickRB
            // 
            this.doubleClickRB.BackColor = System.Drawing.Color.White;
            this.doubleClickRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.doubleClickRB.Location = new System.Drawing.Point(160, 46);
            this.doubleClickRB.Name = "doubleClickRB";
            this.doubleClickRB.Size = new System.Drawing.Size(106, 19);
            this.doubleClickRB.TabIndex = 35;
            this.doubleClickRB.Text = "Double Click";
            this.doubleClickRB.UseVisualStyleBackColor = false;
            this.doubleClickRB.Click += new System.EventHandler(this.buttonCmd_Click);
            // 
            // releaseRB
            // 
            this.releaseRB.BackColor = System.Drawing.Color.White;
            this.releaseRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.releaseRB.Location = new System.Drawing.Point(7, 71);
            this.releaseRB.Name = "releaseRB";
            this.releaseRB.Size = new System.Drawing.Size(79, 19);
            this.releaseRB.TabIndex = 34;
            this.releaseRB.Text = "Release";
            this.releaseRB.UseVisualStyleBackColor = false;
            this.releaseRB.Click += new System.EventHandler(this.buttonCmd_Click);
            // 
            // pressRB
            // 
            this.pressRB.BackColor = System.Drawing.Color.White;
            this.pressRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pressRB.Location = new System.Drawing.Point(7, 46);
            this.pressRB.Name = "pressRB";
            this.pressRB.Size = new System.Drawing.Size(60, 19);
            this.pressRB.TabIndex = 32;
            this.pressRB.Text = "Press";
            this.pressRB.UseVisualStyleBackColor = false;
            this.pressRB.Click += new System.EventHandler(this.buttonCmd_Click);
            // 
            // btnCmdComboBox
            // 
            this.btnCmdComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.btnCmdComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCmdComboBox.FormattingEnabled = true;
            this.btnCmdComboBox.Location = new System.Drawing.Point(3, 19);
            this.btnCmdComboBox.Name = "btnCmdComboBox";
            this.btnCmdComboBox.Size = new System.Drawing.Size(121, 21);
            this.btnCmdComboBox.TabIndex = 33;
            this.btnCmdComboBox.SelectedIndexChanged += new System.EventHandler(this.buttonCmd_Click);
            // 
            // CommandsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonGB);
            this.Controls.Add(this.ledGB);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(336, 247);
            this.Load += new EventHandler(this.CommandsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.colorSelectBox)).EndInit();
            this.ledGB.ResumeLayout(false);
            this.buttonGB.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
