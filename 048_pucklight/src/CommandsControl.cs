/*
 * A Windows Forms user control for building a command. The user picks a contact or a button in a
 * combo box, then picks an event or LED color action with radio buttons, and the control raises
 * CodeItemChanged with the matching driver command. Every radio click, accepted color pick and
 * combo selection change runs getSelectedCommand to map the checked radio button to a PuckCommands
 * value. It then runs generateDirectorCommand, which fills in the description, an optional color
 * and the item number. The combo list is shared state: contact entries come first, and button
 * names reported by the driver's buttonNameChanged event follow them. Load calls into the driver,
 * so the control needs the constructor that takes one.
 */
using Quasario.Common.Driver;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace puck_light
 {
 public class CommandsControl : UserControl,
 ICodeItemControl
 {
 private GroupBox grpButton;
 private Container components;
 private ImageButton LEDColorPickButton;
 /// <summary>
 /// Set only by the driver-taking constructor, and used for item counts, property names, color
 /// strings and the latched-contact check.
 /// </summary>
 private readonly Driver m_driver;
 private RadioButton releaseRB;
 private RadioButton pressRB;
 private RadioButton ledOnRB;
 private RadioButton ledOffRB;
 private RadioButton curColorRB;
 private RadioButton allCurColorRB;
 private RadioButton allOffColorRB;
 private RadioButton allOnColorRB;
 private RadioButton offColorRB;
 private RadioButton onColorRB;
 private Label label1;
 private Label label2;
 private Label label3;
 private RadioButton clickRB;
 /// <summary>
 /// Holds the contacts first and then the button names; its index decides both the command family
 /// and the number that is sent.
 /// </summary>
 private ComboBox cbButtonSelect;

 /// <summary>
 /// Raised with the command description and data; when it has no subscribers,
 /// generateDirectorCommand builds a command but sends nothing.
 /// </summary>
 public event CodeItemChangedEventHandler CodeItemChanged;




 public CommandsControl()
 {
 this.InitializeComponent();
 }




 /// <summary>
 /// Subscribes to button name updates; Dispose removes this handler again.
 /// </summary>
 public CommandsControl(Driver driver) : this()
 {
 this.m_driver = driver;
 this.m_driver.buttonNameChanged += new Driver.ButtonNameDelegate(this.buttonNameChangedEvent);
 }




 /// <summary>
 /// The two fixed contact entries are added before the driver is queried, so button names start
 /// after them.
 /// </summary>
 private void CommandsControl_Load(object sender, EventArgs e)
 {
 this.pressRB.Checked = true;
 this.cbButtonSelect.Items.Add("Aux 1");
 this.cbButtonSelect.Items.Add("Aux 2");
 this.m_driver.GetProperties();
 }




 /// <summary>
 /// The driver may raise this off the UI thread; BeginInvoke posts the same call to the UI thread
 /// without waiting for it.
 /// </summary>
 public void buttonNameChangedEvent(int index, string name)
 {
 bool invokeRequired = this.InvokeRequired;
 if (invokeRequired)
 {
 this.BeginInvoke(new Driver.ButtonNameDelegate(this.buttonNameChangedEvent), new object[]
 {
 index,
 name
 });
 }
 else
 {
 // Combo entries run contacts first, then buttons, so button index 0 sits at NUM_CONTACTS. The
 // setter replaces an existing entry, so empty entries are added up to that position first.
 while (this.cbButtonSelect.Items.Count <= index + this.m_driver.NUM_CONTACTS)
 this.cbButtonSelect.Items.Add("");
 this.cbButtonSelect.Items[index + this.m_driver.NUM_CONTACTS] = name.Trim();
 }
 }




 /// <summary>
 /// Returns the enum member's name, or null when the value has no named member.
 /// </summary>
 private string propToString(PuckCommands prop)
 {
 return Enum.GetName(typeof(PuckCommands), prop);
 }




 protected override void Dispose(bool disposing)
 {
 // A new delegate with the same target and method compares equal, so this removes the handler
 // added in the constructor.
 if (this.m_driver != null)
 this.m_driver.buttonNameChanged -= new Driver.ButtonNameDelegate(this.buttonNameChangedEvent);
 if (disposing && this.components != null)
 {
 this.components.Dispose();
 }
 base.Dispose(disposing);
 }




 /// <summary>
 /// Every radio button shares processRadio_Click, and pressRB starts out checked.
 /// </summary>
 private void InitializeComponent()
 {
 ComponentResourceManager resources = new ComponentResourceManager(typeof(CommandsControl));
 this.grpButton = new GroupBox();
 this.clickRB = new RadioButton();
 this.offColorRB = new RadioButton();
 this.onColorRB = new RadioButton();
 this.label2 = new Label();
 this.label1 = new Label();
 this.allCurColorRB = new RadioButton();
 this.allOffColorRB = new RadioButton();
 this.LEDColorPickButton = new ImageButton();
 this.curColorRB = new RadioButton();
 this.allOnColorRB = new RadioButton();
 this.ledOffRB = new RadioButton();
 this.ledOnRB = new RadioButton();
 this.releaseRB = new RadioButton();
 this.pressRB = new RadioButton();
 this.label3 = new Label();
 this.cbButtonSelect = new ComboBox();
 this.grpButton.SuspendLayout();
 base.SuspendLayout();
 this.grpButton.Controls.Add(this.clickRB);
 this.grpButton.Controls.Add(this.offColorRB);
 this.grpButton.Controls.Add(this.onColorRB);
 this.grpButton.Controls.Add(this.label2);
 this.grpButton.Controls.Add(this.label1);
 this.grpButton.Controls.Add(this.allCurColorRB);
 this.grpButton.Controls.Add(this.allOffColorRB);
 this.grpButton.Controls.Add(this.LEDColorPickButton);
 this.grpButton.Controls.Add(this.curColorRB);
 this.grpButton.Controls.Add(this.allOnColorRB);
 this.grpButton.Controls.Add(this.ledOffRB);
 this.grpButton.Controls.Add(this.ledOnRB);
 this.grpButton.Controls.Add(this.releaseRB);
 this.grpButton.Controls.Add(this.pressRB);
 this.grpButton.FlatStyle = FlatStyle.System;
 this.grpButton.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
 this.grpButton.Location = new Point(127, 3);
 this.grpButton.Name = "grpButton";
 this.grpButton.Size = new Size(192, 225);
 this.grpButton.TabIndex = 2;
 this.grpButton.TabStop = false;
 this.grpButton.Text = "Button";
 this.clickRB.AutoSize = true;
 this.clickRB.FlatStyle = FlatStyle.System;
 this.clickRB.Location = new Point(6, 72);
 this.clickRB.Name = "clickRB";
 this.clickRB.Size = new Size(59, 18);
 this.clickRB.TabIndex = 3;
 this.clickRB.Text = "Click";
 this.clickRB.Click += new EventHandler(this.processRadio_Click);
 this.offColorRB.AutoSize = true;
 this.offColorRB.FlatStyle = FlatStyle.System;
 this.offColorRB.Location = new Point(6, 185);
 this.offColorRB.Name = "offColorRB";
 this.offColorRB.Size = new Size(76, 18);
 this.offColorRB.TabIndex = 9;
 this.offColorRB.Text = "LED Off";
 this.offColorRB.Click += new EventHandler(this.processRadio_Click);
 this.onColorRB.AutoSize = true;
 this.onColorRB.FlatStyle = FlatStyle.System;
 this.onColorRB.Location = new Point(6, 167);
 this.onColorRB.Name = "onColorRB";
 this.onColorRB.Size = new Size(75, 18);
 this.onColorRB.TabIndex = 8;
 this.onColorRB.Text = "LED On";
 this.onColorRB.Click += new EventHandler(this.processRadio_Click);
 this.label2.AutoSize = true;
 this.label2.Location = new Point(6, 16);
 this.label2.Name = "label2";
 this.label2.Size = new Size(50, 13);
 this.label2.TabIndex = 0;
 this.label2.Text = "Events:";
 this.label1.AutoSize = true;
 this.label1.Location = new Point(7, 143);
 this.label1.Name = "label1";
 this.label1.Size = new Size(90, 13);
 this.label1.TabIndex = 6;
 this.label1.Text = "Color Settings:";
 this.allCurColorRB.AutoSize = true;
 this.allCurColorRB.FlatStyle = FlatStyle.System;
 this.allCurColorRB.Location = new Point(96, 203);
 this.allCurColorRB.Name = "allCurColorRB";
 this.allCurColorRB.Size = new Size(90, 18);
 this.allCurColorRB.TabIndex = 13;
 this.allCurColorRB.Text = "All Current";
 this.allCurColorRB.UseVisualStyleBackColor = false;
 this.allCurColorRB.Click += new EventHandler(this.processRadio_Click);
 this.allOffColorRB.AutoSize = true;
 this.allOffColorRB.FlatStyle = FlatStyle.System;
 this.allOffColorRB.Location = new Point(96, 185);
 this.allOffColorRB.Name = "allOffColorRB";
 this.allOffColorRB.Size = new Size(94, 18);
 this.allOffColorRB.TabIndex = 12;
 this.allOffColorRB.Text = "All LED Off";
 this.allOffColorRB.UseVisualStyleBackColor = false;
 this.allOffColorRB.Click += new EventHandler(this.processRadio_Click);
 this.LEDColorPickButton.BackColor = Color.White;
 this.LEDColorPickButton.DisabledImage = (Image)resources.GetObject("LEDColorPickButton.DisabledImage");
 this.LEDColorPickButton.FlatStyle = FlatStyle.Flat;
 this.LEDColorPickButton.HotImage = (Image)resources.GetObject("LEDColorPickButton.HotImage");
 this.LEDColorPickButton.Image = (Image)resources.GetObject("LEDColorPickButton.Image");
 this.LEDColorPickButton.Location = new Point(103, 140);
 this.LEDColorPickButton.Name = "LEDColorPickButton";
 this.LEDColorPickButton.NormalImage = (Image)resources.GetObject("LEDColorPickButton.NormalImage");
 this.LEDColorPickButton.PressedImage = null;
 this.LEDColorPickButton.Size = new Size(20, 20);
 this.LEDColorPickButton.TabIndex = 7;
 this.LEDColorPickButton.UseVisualStyleBackColor = false;
 this.LEDColorPickButton.Click += new EventHandler(this.LEDColorButton_click);
 this.curColorRB.AutoSize = true;
 this.curColorRB.FlatStyle = FlatStyle.System;
 this.curColorRB.Location = new Point(6, 203);
 this.curColorRB.Name = "curColorRB";
 this.curColorRB.Size = new Size(72, 18);
 this.curColorRB.TabIndex = 10;
 this.curColorRB.Text = "Current";
 this.curColorRB.Click += new EventHandler(this.processRadio_Click);
 this.allOnColorRB.AutoSize = true;
 this.allOnColorRB.FlatStyle = FlatStyle.System;
 this.allOnColorRB.Location = new Point(96, 167);
 this.allOnColorRB.Name = "allOnColorRB";
 this.allOnColorRB.Size = new Size(93, 18);
 this.allOnColorRB.TabIndex = 11;
 this.allOnColorRB.Text = "All LED On";
 this.allOnColorRB.UseVisualStyleBackColor = false;
 this.allOnColorRB.Click += new EventHandler(this.processRadio_Click);
 this.ledOffRB.AutoSize = true;
 this.ledOffRB.FlatStyle = FlatStyle.System;
 this.ledOffRB.Location = new Point(6, 108);
 this.ledOffRB.Name = "ledOffRB";
 this.ledOffRB.Size = new Size(99, 18);
 this.ledOffRB.TabIndex = 5;
 this.ledOffRB.Text = "Set LED Off";
 this.ledOffRB.Click += new EventHandler(this.processRadio_Click);
 this.ledOnRB.AutoSize = true;
 this.ledOnRB.FlatStyle = FlatStyle.System;
 this.ledOnRB.Location = new Point(6, 90);
 this.ledOnRB.Name = "ledOnRB";
 this.ledOnRB.Size = new Size(98, 18);
 this.ledOnRB.TabIndex = 4;
 this.ledOnRB.Text = "Set LED On";
 this.ledOnRB.Click += new EventHandler(this.processRadio_Click);
 this.releaseRB.AutoSize = true;
 this.releaseRB.FlatStyle = FlatStyle.System;
 this.releaseRB.Location = new Point(6, 54);
 this.releaseRB.Name = "releaseRB";
 this.releaseRB.Size = new Size(77, 18);
 this.releaseRB.TabIndex = 2;
 this.releaseRB.Text = "Release";
 this.releaseRB.Click += new EventHandler(this.processRadio_Click);
 this.pressRB.AutoSize = true;
 this.pressRB.Checked = true;
 this.pressRB.FlatStyle = FlatStyle.System;
 this.pressRB.Location = new Point(6, 36);
 this.pressRB.Name = "pressRB";
 this.pressRB.Size = new Size(62, 18);
 this.pressRB.TabIndex = 1;
 this.pressRB.TabStop = true;
 this.pressRB.Text = "Press";
 this.pressRB.Click += new EventHandler(this.processRadio_Click);
 this.label3.AutoSize = true;
 this.label3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
 this.label3.Location = new Point(3, 3);
 this.label3.Name = "label3";
 this.label3.Size = new Size(93, 13);
 this.label3.TabIndex = 0;
 this.label3.Text = "Commands For:";
 this.cbButtonSelect.DropDownStyle = ComboBoxStyle.DropDownList;
 this.cbButtonSelect.FormattingEnabled = true;
 this.cbButtonSelect.Location = new Point(0, 21);
 this.cbButtonSelect.Name = "cbButtonSelect";
 this.cbButtonSelect.Size = new Size(121, 21);
 this.cbButtonSelect.TabIndex = 1;
 this.cbButtonSelect.SelectedIndexChanged += new EventHandler(this.cbButtonSelect_SelectedIndexChanged);
 this.AutoScroll = true;
 this.AutoScrollMinSize = new Size(322, 231);
 this.BackColor = Color.White;
 base.Controls.Add(this.label3);
 base.Controls.Add(this.grpButton);
 base.Controls.Add(this.cbButtonSelect);
 base.Name = "CommandsControl";
 base.Size = new Size(322, 231);
 base.Load += new EventHandler(this.CommandsControl_Load);
 this.grpButton.ResumeLayout(false);
 this.grpButton.PerformLayout();
 base.ResumeLayout(false);
 base.PerformLayout();
 }




 /// <summary>
 /// Does nothing while no combo entry is selected, because SelectedIndex is then -1.
 /// </summary>
 private void generateDirectorCommand(PuckCommands cmd)
 {
 DriverCommand directorCmd = new DriverCommand(Enum.GetName(typeof(PuckCommands), cmd));
 string paramName = this.m_driver.propToString(ButtonProperties.BUTTON_NUMBER);
 Color curColor = LEDColorPickButton.BackColor;
 // A named color shows its name; any other color shows the text of Color.ToString, for example
 // "Color [A=255, R=0, G=128, B=255]".
 string full = curColor.IsNamedColor ? curColor.Name : curColor.ToString();
 string bqlColor = this.m_driver.colorToString(curColor);
 int curButton = cbButtonSelect.SelectedIndex;
 if (curButton >= 0)
 {
 // For a button, the command name is cmd itself, and each color command also carries the driver's
 // color string as COLOR.
 if (curButton >= this.m_driver.NUM_CONTACTS)
 {
 switch (cmd)
 {
 case PuckCommands.PRESS_BTN:
 directorCmd.RawDescription = "Press button NAME: " + cbButtonSelect.Items[curButton];
 break;
 case PuckCommands.RELEASE_BTN:
 directorCmd.RawDescription = "Release button NAME: " + cbButtonSelect.Items[curButton];
 break;
 case PuckCommands.CLICK_BTN:
 directorCmd.RawDescription = "Click button NAME: " + cbButtonSelect.Items[curButton];
 break;
 case PuckCommands.TURN_LED_ON:
 directorCmd.RawDescription = "Turn LED NAME: " + cbButtonSelect.Items[curButton] + " on";
 break;
 case PuckCommands.TURN_LED_OFF:
 directorCmd.RawDescription = "Turn LED NAME: " + cbButtonSelect.Items[curButton] + " off";
 break;
 case PuckCommands.SET_ON_COLOR:
 directorCmd.RawDescription = "Set LED NAME: " + cbButtonSelect.Items[curButton] + " on color to " + full;
 directorCmd.AddStaticParameter("COLOR", bqlColor);
 break;
 case PuckCommands.SET_OFF_COLOR:
 directorCmd.RawDescription = "Set LED NAME: " + cbButtonSelect.Items[curButton] + " off color to " + full;
 directorCmd.AddStaticParameter("COLOR", bqlColor);
 break;
 case PuckCommands.SET_CUR_COLOR:
 directorCmd.RawDescription = "Set LED NAME: " + cbButtonSelect.Items[curButton] + " current color to " + full;
 directorCmd.AddStaticParameter("COLOR", bqlColor);
 break;
 case PuckCommands.SET_ALL_ON_COLOR:
 directorCmd.RawDescription = "Set all NAME LED on colors to " + full;
 directorCmd.AddStaticParameter("COLOR", bqlColor);
 break;
 case PuckCommands.SET_ALL_OFF_COLOR:
 directorCmd.RawDescription = "Set all NAME LED off colors to " + full;
 directorCmd.AddStaticParameter("COLOR", bqlColor);
 break;
 case PuckCommands.SET_ALL_CUR_COLOR:
 directorCmd.RawDescription = "Set all NAME LED current colors to " + full;
 directorCmd.AddStaticParameter("COLOR", bqlColor);
 break;
 }
 }
 else
 {
 // For a contact, the item is numbered by contact, and press, release and click are swapped for
 // their _CNT commands.
 paramName = this.m_driver.propToString(ContactProperties.CONTACT_NUMBER);
 switch (cmd)
 {
 case PuckCommands.PRESS_BTN:
 directorCmd = new DriverCommand(Enum.GetName(typeof(PuckCommands), PuckCommands.PRESS_CNT));
 directorCmd.RawDescription = "Press Contact NAME: " + cbButtonSelect.Items[curButton];
 break;
 case PuckCommands.RELEASE_BTN:
 directorCmd = new DriverCommand(Enum.GetName(typeof(PuckCommands), PuckCommands.RELEASE_CNT));
 directorCmd.RawDescription = "Release Contact NAME: " + cbButtonSelect.Items[curButton];
 break;
 case PuckCommands.CLICK_BTN:
 directorCmd = new DriverCommand(Enum.GetName(typeof(PuckCommands), PuckCommands.CLICK_CNT));
 directorCmd.RawDescription = "Click Contact NAME: " + cbButtonSelect.Items[curButton];
 break;
 case PuckCommands.TURN_LED_ON:
 directorCmd.RawDescription = "Turn LED NAME: " + cbButtonSelect.Items[curButton] + " on";
 break;
 case PuckCommands.TURN_LED_OFF:
 directorCmd.RawDescription = "Turn LED NAME: " + cbButtonSelect.Items[curButton] + " off";
 break;
 }
 }
 if (directorCmd != null && this.CodeItemChanged != null)
 {
 // A contact is sent as its combo index; a button is rebased past the contact entries, so with
 // two contact entries the first button is sent as 0.
 directorCmd.AddStaticParameter(paramName, curButton >= this.m_driver.NUM_CONTACTS ? curButton - this.m_driver.NUM_CONTACTS : curButton);
 this.CodeItemChanged(CodeItemType.Command, directorCmd.RawDescription, directorCmd.Data);
 }
 }
 }




 /// <summary>
 /// When getNewColor returns the same color, nothing changes and no command is raised.
 /// </summary>
 private void LEDColorButton_click(object sender, EventArgs e)
 {
 Color curColor = this.LEDColorPickButton.BackColor;
 Color newColor = Utility.getNewColor(curColor);
 if (newColor != curColor)
 {
 this.LEDColorPickButton.BackColor = newColor;
 PuckCommands cmd = this.getSelectedCommand();
 this.generateDirectorCommand(cmd);
 }
 }




 /// <summary>
 /// The radio buttons are checked in a fixed order; if none of the earlier ones is checked, even
 /// when none is checked at all, the result is SET_ALL_ON_COLOR.
 /// </summary>
 private PuckCommands getSelectedCommand()
 {
 PuckCommands result;
 if (this.pressRB.Checked)
 {
 result = PuckCommands.PRESS_BTN;
 }
 else
 {
 if (this.releaseRB.Checked)
 {
 result = PuckCommands.RELEASE_BTN;
 }
 else
 {
 if (this.clickRB.Checked)
 {
 result = PuckCommands.CLICK_BTN;
 }
 else
 {
 if (this.ledOnRB.Checked)
 {
 result = PuckCommands.TURN_LED_ON;
 }
 else
 {
 if (this.ledOffRB.Checked)
 {
 result = PuckCommands.TURN_LED_OFF;
 }
 else
 {
 if (this.curColorRB.Checked)
 {
 result = PuckCommands.SET_CUR_COLOR;
 }
 else
 {
 if (this.offColorRB.Checked)
 {
 result = PuckCommands.SET_OFF_COLOR;
 }
 else
 {
 if (this.onColorRB.Checked)
 {
 result = PuckCommands.SET_ON_COLOR;
 }
 else
 {
 if (this.allCurColorRB.Checked)
 {
 result = PuckCommands.SET_ALL_CUR_COLOR;
 }
 else
 {
 if (this.allOffColorRB.Checked)
 {
 result = PuckCommands.SET_ALL_OFF_COLOR;
 }
 else
 {
 result = PuckCommands.SET_ALL_ON_COLOR;
 }
 }
 }
 }
 }
 }
 }
 }
 }
 }
 return result;
 }




 /// <summary>
 /// Regenerates the command for every radio button, because the combo selection and the color stay
 /// as they are.
 /// </summary>
 private void processRadio_Click(object sender, EventArgs e)
 {
 PuckCommands cmd = this.getSelectedCommand();
 this.generateDirectorCommand(cmd);
 }




 private void cbButtonSelect_SelectedIndexChanged(object sender, EventArgs e)
 {
 // Indices 0 and 1 count as contacts, and so does -1; anything higher counts as a button.
 if (this.cbButtonSelect.SelectedIndex > 1)
 {
 this.enableNonContactOptions();
 PuckCommands cmd = this.getSelectedCommand();
 this.generateDirectorCommand(cmd);
 }
 else
 {
 this.disableNonContactOptions();
 // This runs after disableNonContactOptions, so a latched contact that was switched to click keeps
 // click. Any other choice outside press, release and click is replaced by press.
 if (!this.pressRB.Checked && !this.releaseRB.Checked && !this.clickRB.Checked)
 {
 this.pressRB.Checked = true;
 }
 PuckCommands cmd = this.getSelectedCommand();
 this.generateDirectorCommand(cmd);
 }
 }




 /// <summary>
 /// The color options do not apply to contacts. For a latched contact, press and release are
 /// disabled, and a checked press or release moves to click. The LED on and off choices are left as
 /// they are.
 /// </summary>
 private void disableNonContactOptions()
 {
 this.onColorRB.Enabled = false;
 this.offColorRB.Enabled = false;
 this.curColorRB.Enabled = false;
 this.allOffColorRB.Enabled = false;
 this.allOnColorRB.Enabled = false;
 this.allCurColorRB.Enabled = false;
 this.LEDColorPickButton.Enabled = false;
 if (this.m_driver.ContactIsLatched(this.cbButtonSelect.SelectedIndex))
 {
 this.pressRB.Enabled = false;
 this.releaseRB.Enabled = false;
 if (this.pressRB.Checked || this.releaseRB.Checked)
 {
 this.clickRB.Checked = true;
 }
 }
 else
 {
 this.pressRB.Enabled = true;
 this.releaseRB.Enabled = true;
 }
 }




 /// <summary>
 /// Re-enables only what disableNonContactOptions can disable; the click and LED on/off choices are
 /// never disabled.
 /// </summary>
 private void enableNonContactOptions()
 {
 this.onColorRB.Enabled = true;
 this.offColorRB.Enabled = true;
 this.curColorRB.Enabled = true;
 this.allOffColorRB.Enabled = true;
 this.allOnColorRB.Enabled = true;
 this.allCurColorRB.Enabled = true;
 this.LEDColorPickButton.Enabled = true;
 this.pressRB.Enabled = true;
 this.releaseRB.Enabled = true;
 }
 }
}
