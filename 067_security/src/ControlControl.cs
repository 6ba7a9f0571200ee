/*
 * A WinForms user control that shows a security partition's state, taken from a Driver, and sends
 * arm, disarm, confirm, keypad and button-press commands back to it. The constructor subscribes to
 * the driver's UpdateDisplay and DisplayZones events, and Dispose unsubscribes them and clears
 * ControlControlActive. On Load it queries partition info and builds one of two layouts, chosen by
 * UseCoolUI: a fixed set of buttons, or a tabbed grid of driver-defined buttons built by the
 * nested ButtonArray, whose clicks send BUTTON_PRESS commands. Each UpdateDisplay refreshes the
 * state text and colours, countdown, display and trouble text, and which buttons are enabled. It
 * also sets m_NeedToClear, which decides whether the arm/disarm button arms or clears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common;

namespace security
{
    public class ControlControl : UserControl
    {
        /// <summary>
        /// Source of all displayed state and target of every command; its events are hooked in the
        /// constructor and released in Dispose.
        /// </summary>
        private readonly Driver m_driver;

        private string ButtonList;

        private TextBox DisplayTextBox;

        /// <summary>
        /// Created only in the classic (non-UseCoolUI) layout during Load, so it stays null in the
        /// other layout.
        /// </summary>
        private ButtonArray m_FormButtons;
        private TabControl tabControl1;
        private TabPage tabPageKeypad;
        private TabPage tabPageOther;
        private System.ComponentModel.IContainer components = null;
        private TextBox tb_PartitionState;
        private TextBox tb_CountdownSeconds;
        private TextBox tb_TroubleText;
        private TextBox tb_TypeDisplay;
        private Button bt_ArmDisarmButton;
        private Button bt_Emergency;
        private Button bt_Functions;
        private Button bt_Keypad;
        /// <summary>
        /// True only while ControlControl_Load runs; while set, UpdateControlControlDisplay updates
        /// the controls directly instead of marshalling through Invoke.
        /// </summary>
        private bool m_DoingInitialLoad = false;
        private Button bt_Zones;
        private Button bt_ClearTroubleText;
        private TextBox tb_PanelName;
        /// <summary>
        /// Recomputed on every display update: true when the partition is armed or awaiting
        /// confirmation, and then the arm/disarm button confirms or disarms instead of arming.
        /// </summary>
        private bool m_NeedToClear;
        /// <summary>
        /// Arm type passed to AttemptToArm; ArmTypeSelectDialog receives this wrapper, and the
        /// value persists between clicks, so with zero arm types the last value (initially
        /// "Unknown") is sent.
        /// </summary>
        private StringWrapper m_ArmType = new StringWrapper("Unknown");

        public ControlControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
            m_DoingInitialLoad = false;
            // Handlers are attached before Load, so events can arrive before the layout is built;
            // both handlers marshal to the UI thread themselves.
            m_driver.DisplayZones += CCDisplayZones;
            m_driver.UpdateDisplay += UpdateControlControlDisplay;
        }

        protected override void Dispose(bool disposing)
        {
            // Indicate that the window is no longer loaded
            m_driver.ControlControlActive = false;
            // Detaching both handlers keeps the driver from calling into this control after it is
            // disposed.
            m_driver.UpdateDisplay -= UpdateControlControlDisplay;
            m_driver.DisplayZones -= CCDisplayZones;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes this object.  This member is called by the constructor
        /// </summary>
        private void InitializeComponent()
        {
            this.DisplayTextBox = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageKeypad = new System.Windows.Forms.TabPage();
            this.tabPageOther = new System.Windows.Forms.TabPage();
            this.tb_PartitionState = new System.Windows.Forms.TextBox();
            this.tb_CountdownSeconds = new System.Windows.Forms.TextBox();
            this.tb_TroubleText = new System.Windows.Forms.TextBox();
            this.tb_TypeDisplay = new System.Windows.Forms.TextBox();
            this.bt_ArmDisarmButton = new System.Windows.Forms.Button();
            this.bt_Emergency = new System.Windows.Forms.Button();
            this.bt_Functions = new System.Windows.Forms.Button();
            this.bt_Keypad = new System.Windows.Forms.Button();
            this.bt_Zones = new System.Windows.Forms.Button();
            this.bt_ClearTroubleText = new System.Windows.Forms.Button();
            this.tb_PanelName = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // DisplayTextBox
            // 
            this.DisplayTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.DisplayTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DisplayTextBox.Location = new System.Drawing.Point(20, 103);
            this.DisplayTextBox.Multiline = true;
            this.DisplayTextBox.Name = "DisplayTextBox";
            this.DisplayTextBox.ReadOnly = true;
            this.DisplayTextBox.Size = new System.Drawing.Size(413, 43);
            this.DisplayTextBox.TabIndex = 30;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageKeypad);
            this.tabControl1.Controls.Add(this.tabPageOther);
            this.tabControl1.Location = new System.Drawing.Point(16, 215);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(432, 62);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPageKeypad
            // 
            this.tabPageKeypad.Location = new System.Drawing.Point(4, 22);
            this.tabPageKeypad.Name = "tabPageKeypad";
            this.tabPageKeypad.Size = new System.Drawing.Size(424, 36);
            this.tabPageKeypad.TabIndex = 1;
            this.tabPageKeypad.Text = "Keypad";
            // 
            // tabPageOther
            // 
            this.tabPageOther.Location = new System.Drawing.Point(4, 22);
            this.tabPageOther.Name = "tabPageOther";
            this.tabPageOther.Size = new System.Drawing.Size(424, 36);
            this.tabPageOther.TabIndex = 2;
            this.tabPageOther.Text = "Other";
            // 
            // tb_PartitionState
            // 
            this.tb_PartitionState.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_PartitionState.Location = new System.Drawing.Point(20, 42);
            this.tb_PartitionState.Name = "tb_PartitionState";
            this.tb_PartitionState.ReadOnly = true;
            this.tb_PartitionState.Size = new System.Drawing.Size(199, 29);
            this.tb_PartitionState.TabIndex = 33;
            this.tb_PartitionState.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tb_CountdownSeconds
            // 
            this.tb_CountdownSeconds.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_CountdownSeconds.Location = new System.Drawing.Point(370, 34);
            this.tb_CountdownSeconds.Name = "tb_CountdownSeconds";
            this.tb_CountdownSeconds.ReadOnly = true;
            this.tb_CountdownSeconds.Size = new System.Drawing.Size(63, 40);
            this.tb_CountdownSeconds.TabIndex = 35;
            this.tb_CountdownSeconds.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tb_TroubleText
            // 
            this.tb_TroubleText.BackColor = System.Drawing.Color.Black;
            this.tb_TroubleText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_TroubleText.ForeColor = System.Drawing.Color.Red;
            this.tb_TroubleText.Location = new System.Drawing.Point(20, 77);
            this.tb_TroubleText.Name = "tb_TroubleText";
            this.tb_TroubleText.ReadOnly = true;
            this.tb_TroubleText.Size = new System.Drawing.Size(413, 22);
            this.tb_TroubleText.TabIndex = 37;
            this.tb_TroubleText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tb_TypeDisplay
            // 
            this.tb_TypeDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_TypeDisplay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            this.tb_TypeDisplay.Location = new System.Drawing.Point(225, 42);
            this.tb_TypeDisplay.Name = "tb_TypeDisplay";
            this.tb_TypeDisplay.ReadOnly = true;
            this.tb_TypeDisplay.Size = new System.Drawing.Size(139, 29);
            this.tb_TypeDisplay.TabIndex = 42;
            this.tb_TypeDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // bt_ArmDisarmButton
            // 
            this.bt_ArmDisarmButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_ArmDisarmButton.Location = new System.Drawing.Point(173, 154);
            this.bt_ArmDisarmButton.Name = "bt_ArmDisarmButton";
            this.bt_ArmDisarmButton.Size = new System.Drawing.Size(123, 50);
            this.bt_ArmDisarmButton.TabIndex = 44;
            this.bt_ArmDisarmButton.Text = "Press to Confirm";
            this.bt_ArmDisarmButton.UseVisualStyleBackColor = true;
            this.bt_ArmDisarmButton.Click += new System.EventHandler(this.tb_ArmDisarmButton_Click);
            // 
            // bt_Emergency
            // 
            this.bt_Emergency.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_Emergency.Location = new System.Drawing.Point(47, 179);
            this.bt_Emergency.Name = "bt_Emergency";
            this.bt_Emergency.Size = new System.Drawing.Size(120, 23);
            this.bt_Emergency.TabIndex = 45;
            this.bt_Emergency.Text = "Emergency";
            this.bt_Emergency.UseVisualStyleBackColor = true;
            this.bt_Emergency.Click += new System.EventHandler(this.bt_Emergency_Click);
            // 
            // bt_Functions
            // 
            this.bt_Functions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_Functions.Location = new System.Drawing.Point(302, 179);
            this.bt_Functions.Name = "bt_Functions";
            this.bt_Functions.Size = new System.Drawing.Size(120, 23);
            this.bt_Functions.TabIndex = 46;
            this.bt_Functions.Text = "Functions";
            this.bt_Functions.UseVisualStyleBackColor = true;
            this.bt_Functions.Click += new System.EventHandler(this.bt_Functions_Click);
            // 
            // bt_Keypad
            // 
            this.bt_Keypad.Location = new System.Drawing.Point(377, 152);
            this.bt_Keypad.Name = "bt_Keypad";
            this.bt_Keypad.Size = new System.Drawing.Size(56, 23);
            this.bt_Keypad.TabIndex = 47;
            this.bt_Keypad.Text = "Keypad";
            this.bt_Keypad.UseVisualStyleBackColor = true;
            this.bt_Keypad.Click += new System.EventHandler(this.bt_Keypad_Click);
            // 
            // bt_Zones
            // 
            this.bt_Zones.Location = new System.Drawing.Point(20, 152);
            this.bt_Zones.Name = "bt_Zones";
            this.bt_Zones.Size = new System.Drawing.Size(56, 23);
            this.bt_Zones.TabIndex = 48;
            this.bt_Zones.Text = "Zones";
            this.bt_Zones.UseVisualStyleBackColor = true;
            this.bt_Zones.Click += new System.EventHandler(this.bt_Zones_Click);
            // 
            // bt_ClearTroubleText
            // 
            this.bt_ClearTroubleText.Location = new System.Drawing.Point(20, 169);
            this.bt_ClearTroubleText.Name = "bt_ClearTroubleText";
            this.bt_ClearTroubleText.Size = new System.Drawing.Size(116, 23);
            this.bt_ClearTroubleText.TabIndex = 49;
            this.bt_ClearTroubleText.Text = "Clear Trouble Text";
            this.bt_ClearTroubleText.UseVisualStyleBackColor = true;
            this.bt_ClearTroubleText.Click += new System.EventHandler(this.bt_ClearTroubleText_Click);
            // 
            // tb_PanelName
            // 
            this.tb_PanelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_PanelName.Location = new System.Drawing.Point(20, 11);
            this.tb_PanelName.Name = "tb_PanelName";
            this.tb_PanelName.ReadOnly = true;
            this.tb_PanelName.Size = new System.Drawing.Size(344, 20);
            this.tb_PanelName.TabIndex = 50;
            this.tb_PanelName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ControlControl
            // 
            this.Controls.Add(this.tb_PanelName);
            this.Controls.Add(this.bt_ClearTroubleText);
            this.Controls.Add(this.bt_Zones);
            this.Controls.Add(this.bt_Keypad);
            this.Controls.Add(this.bt_Functions);
            this.Controls.Add(this.bt_Emergency);
            this.Controls.Add(this.bt_ArmDisarmButton);
            this.Controls.Add(this.tb_TypeDisplay);
            this.Controls.Add(this.tb_TroubleText);
            this.Controls.Add(this.tb_CountdownSeconds);
            this.Controls.Add(this.tb_PartitionState);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.DisplayTextBox);
            this.Name = "ControlControl";
            this.Size = new System.Drawing.Size(460, 286);
            this.Load += new System.EventHandler(this.ControlControl_Load);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Builds the layout once the control is loaded; it resizes this.Parent, so the control
        /// must already be hosted.
        /// </summary>
        private void ControlControl_Load(object sender, EventArgs e)
        {
            m_DoingInitialLoad = true;
            // Called with m_DoingInitialLoad set, so display updates raised during this call skip
            // Invoke.
            m_driver.QueryPartitionInfo(true);

            // Modern layout: fixed buttons, the panel name, no tab pages, and a shorter 460x200
            // control.
            if (m_driver.UseCoolUI)
            {
                tb_PanelName.Text = m_driver.PanelName;
                bt_ClearTroubleText.Visible = false;
                bt_Keypad.Visible = m_driver.SupportsVirtualKeypad;
                Controls.Remove(tabControl1);
                Size = new Size(460, 200);
            }
            else
            {
                // Classic layout: the fixed buttons are hidden, and the driver's buttons are laid
                // out on the two tab pages instead.
                tb_PanelName.Visible = false;
                bt_Emergency.Visible = false;
                bt_Functions.Visible = false;
                bt_ArmDisarmButton.Visible = false;
                bt_Keypad.Visible = false;
                bt_Zones.Visible = false;
                
                ButtonList = m_driver.ButtonListInfo;

                m_FormButtons = new ButtonArray(this, m_driver);

                // Keypad buttons carry their own grid position string and column span.
                foreach (V1StyleKeypadButton Button in m_driver.KeypadV1Buttons)
                {
                    m_FormButtons.AddNewButton(Button.Text, Button.Id, Button.Location, Button.Width, tabPageKeypad);
                }

                // i numbers the remaining buttons down column A (A1, A2, …), basic buttons first,
                // then the others; each one spans the full grid width reached so far.
                int i = 1;
                foreach (V1StyleButton Button in m_driver.BasicV1Buttons)
                {
                    m_FormButtons.AddNewButton(Button.Text, Button.Id, "A" + i, m_FormButtons.MaxWidth, tabPageOther);
                    i++;
                }

                foreach (V1StyleButton Button in m_driver.OtherV1Buttons)
                {
                    m_FormButtons.AddNewButton(Button.Text, Button.Id, "A" + i, m_FormButtons.MaxWidth, tabPageOther);
                    i++;
                }

                // Now that we've got all the buttons in place, let's set the form and client to a reasonable size.
                int DesiredFormHeight = (315 + ((m_FormButtons.MaxHeight * 35) + (15 * (m_FormButtons.MaxHeight - 1))));
                // Grid cells are 60 px wide with 15 px gaps and 35 px tall with 15 px gaps. For
                // example, MaxHeight 4 and MaxWidth 3 give a height of 315+140+45=500 and a width
                // of 37+180+30=247, which is raised to the 440 minimum; the parent becomes 490
                // wide and the tab control 250 high by 454 wide.
                int DesiredFormWidth = (37 + ((60 * m_FormButtons.MaxWidth) + (15 * (m_FormButtons.MaxWidth - 1))));
                DesiredFormWidth = Math.Max(DesiredFormWidth, 440);

                this.Parent.Height = DesiredFormHeight;
                this.Parent.Width = (DesiredFormWidth + 50);
                tabControl1.Height = DesiredFormHeight - tabControl1.Top - 35;
                tabControl1.Width = DesiredFormWidth - tabControl1.Left + 30;
            }



            this.ResumeLayout();
            this.PerformLayout();

            // Marked active only after the layout is complete; Dispose clears it again.
            m_driver.ControlControlActive = true;
            m_DoingInitialLoad = false;
        }

        /// <summary>
        /// Handler for the driver's UpdateDisplay event; redraws everything from current driver
        /// state.
        /// </summary>
        private void UpdateControlControlDisplay()
        {
            // Calls from another thread are re-run on the UI thread through Invoke, except during
            // the initial load.
            if ((InvokeRequired == true) && (m_DoingInitialLoad == false))
            {
                Invoke(new Quasario.Common.Driver.UpdateDisplayHandler(UpdateControlControlDisplay));
                return;
            }

            // Update ourselves for the world...
            m_NeedToClear = (m_driver.PartitionArmed || (m_driver.CurrentPartitionState == PartitionState.States.CONFIRMATION_REQUIRED));
            // m_NeedToClear is refreshed before the controls, so a click after this update acts on
            // the same state the display shows.
            DisplayCurrentPartitionState();
            DisplayDelayTimer();
            ShowDisplayText();
            ShowTroubleText();
            // Offline disables all five fixed buttons; otherwise Functions is enabled only when
            // the driver has at least one function, and Emergency only when HasEmergency is set.
            if (m_driver.CurrentPartitionState == PartitionState.States.OFFLINE)
            {
                bt_ArmDisarmButton.Enabled = false;
                bt_Zones.Enabled = false;
                bt_Keypad.Enabled = false;
                bt_Functions.Enabled = false;
                bt_Emergency.Enabled = false;
            }
            else
            {
                bt_ArmDisarmButton.Enabled = true;
                bt_Zones.Enabled = true;
                bt_Keypad.Enabled = true;
                bt_Functions.Enabled = (m_driver.FunctionsCount > 0);
                bt_Emergency.Enabled = m_driver.HasEmergency;
            }
        }

        /// <summary>
        /// Shows the state text and colours its box per state; any unlisted state gets the same
        /// green/white as DISARMED_READY.
        /// </summary>
        private void DisplayCurrentPartitionState()
        {
            tb_PartitionState.Text = m_driver.CurrentPartitionStateDisplay;
            switch (m_driver.CurrentPartitionState)
            {
                case PartitionState.States.DISARMED_READY:
                    tb_PartitionState.BackColor = Color.DarkGreen;
                    tb_PartitionState.ForeColor = Color.White;
                    break;
                case PartitionState.States.DISARMED_NOT_READY:
                    tb_PartitionState.BackColor = Color.Blue;
                    tb_PartitionState.ForeColor = Color.White;
                    break;
                case PartitionState.States.ARMED:
                    tb_PartitionState.BackColor = Color.Red;
                    tb_PartitionState.ForeColor = Color.White;
                    break;
                case PartitionState.States.EXIT_DELAY:
                    tb_PartitionState.BackColor = Color.Yellow;
                    tb_PartitionState.ForeColor = Color.Black;
                    break;
                case PartitionState.States.ENTRY_DELAY:
                    tb_PartitionState.BackColor = Color.Orange;
                    tb_PartitionState.ForeColor = Color.Black;
                    break;
                case PartitionState.States.ALARM:
                    tb_PartitionState.BackColor = Color.DarkRed;
                    tb_PartitionState.ForeColor = Color.GhostWhite;
                    break;
                case PartitionState.States.CONFIRMATION_REQUIRED:
                    tb_PartitionState.BackColor = Color.GhostWhite;
                    tb_PartitionState.ForeColor = Color.DarkRed;
                    break;
                case PartitionState.States.OFFLINE:
                    tb_PartitionState.BackColor = Color.LightGray;
                    tb_PartitionState.ForeColor = Color.Black;
                    break;
                default:
                    tb_PartitionState.BackColor = Color.DarkGreen;
                    tb_PartitionState.ForeColor = Color.White;
                    break;
            }

            // A non-empty StateType shows the type box and narrows the state box to 200 px; when
            // it is empty, the state box widens to 344 px.
            if (m_driver.StateType != "")
            {
                tb_TypeDisplay.Visible = true;
                tb_PartitionState.Width = 200;
            }
            else
            {
                tb_TypeDisplay.Visible = false;
                tb_PartitionState.Width = 344;
            }
            tb_TypeDisplay.Text = m_driver.StateType;

            // The button label follows the state; outside alarm, confirmation and offline, it
            // depends only on PartitionArmed.
            switch (m_driver.CurrentPartitionState)
            {
                case PartitionState.States.ALARM:
                    bt_ArmDisarmButton.Text = "Press to Dismiss";
                    break;
                case PartitionState.States.CONFIRMATION_REQUIRED:
                    bt_ArmDisarmButton.Text = "Press to Confirm";
                    break;
                case PartitionState.States.OFFLINE:
                    bt_ArmDisarmButton.Text = "--";
                    break;
                default:
                    bt_ArmDisarmButton.Text = (m_driver.PartitionArmed) ? "Press to Disarm" : "Press to Arm";
                    break;
            }
        }

        /// <summary>
        /// The countdown box is visible only while the driver reports a delay, and its text is
        /// refreshed only then.
        /// </summary>
        private void DisplayDelayTimer()
        {
            tb_CountdownSeconds.Visible = m_driver.InDelay;
            if (m_driver.InDelay)
            {
                tb_CountdownSeconds.Text = m_driver.DelayTimeRemaining.ToString();
            }
        }

        private void ShowDisplayText()
        {
            // A multiline TextBox breaks lines only on CRLF, so bare LF characters from the driver
            // are expanded.
            DisplayTextBox.Text = m_driver.DisplayText.Replace("\n", "\r\n");
        }

        private void ShowTroubleText()
        {
            // The modern layout never shows trouble text.
            if (m_driver.UseCoolUI)
            {
                tb_TroubleText.Visible = false;
                return;
            }

            // Otherwise the trouble box is shown only when the text is non-empty, and its clear
            // button is enabled with it.
            tb_TroubleText.Text = m_driver.TroubleText;
            tb_TroubleText.Visible = (m_driver.TroubleText != "");
            bt_ClearTroubleText.Enabled = tb_TroubleText.Visible;
        }

        /// <summary>
        /// Sends the clicked button's Tag string as the emergency command argument; senders that
        /// are not Buttons are ignored.
        /// </summary>
        private void EmergencyButton_click(object sender, EventArgs e)
        {
            var button = sender as Button;
            if (button != null) m_driver.SendEmergencyCommand(button.Tag.ToString());
        }

        private void bt_Emergency_Click(object sender, EventArgs e)
        {
            EmergencyDialog frm = new EmergencyDialog(m_driver);
            frm.ShowDialog();
        }

        private void bt_Functions_Click(object sender, EventArgs e)
        {
            FunctionsDialog frm = new FunctionsDialog(m_driver);
            frm.ShowDialog();
        }

        /// <summary>
        /// When nothing needs clearing, it picks an arm type (by dialog if there are several, the
        /// single entry if there is one, otherwise the kept m_ArmType), asks for a code if the
        /// driver requires one, and then arms. Cancelling either dialog sends nothing. Otherwise it
        /// confirms or disarms.
        /// </summary>
        private void tb_ArmDisarmButton_Click(object sender, EventArgs e)
        {
            if (m_NeedToClear == false)
            {
                StringWrapper TargUserCode = new StringWrapper();
                bool OKToContinue = true;
                if (m_driver.ArmTypesCount > 1)
                {
                    ArmTypeSelectDialog typeDlg = new ArmTypeSelectDialog(m_driver, m_ArmType);
                    // OKToContinue becomes false if the type dialog returns anything but OK.
                    OKToContinue &= (typeDlg.ShowDialog() == DialogResult.OK);
                }
                else if (m_driver.ArmTypesCount == 1)
                {
                    m_ArmType.StrValue = m_driver.ArmTypesList[0];
                }

                if (OKToContinue == true)
                {
                    if (m_driver.CodeRequiredToArm)
                    {
                        OKToContinue &= CCDisplayKeypad(TargUserCode);
                    }

                    if (OKToContinue == true)
                    {
                        m_driver.AttemptToArm(m_ArmType.StrValue, TargUserCode.StrValue);
                    }
                }
                // else - they canceled somewhere, so nothing to do.
            }
            else // Clear vs Arm vs Confirm
            {
                // Clear ...
                switch (m_driver.CurrentPartitionState)
                {
                    // Awaiting confirmation sends a confirmation with no code; every other state
                    // disarms.
                    case PartitionState.States.CONFIRMATION_REQUIRED:
                        m_driver.SendConfirmationCommand();
                        break;
                    default:
                        // With a code required, the disarm goes out only if the keypad dialog
                        // returns OK; without one, an empty code is sent.
                        if (m_driver.CodeRequiredToClear)
                        {
                            StringWrapper TargUserCode = new StringWrapper();
                            UserKeypadDialog frmKeypad = new UserKeypadDialog(m_driver, true, TargUserCode);
                            if (frmKeypad.ShowDialog() == DialogResult.OK)
                            {
                                m_driver.SendDisarmCommand(TargUserCode.StrValue);
                            }
                        }
                        else
                        {
                            m_driver.SendDisarmCommand("");
                        }
                        break;
                }
            }


        }


        /// <summary>
        /// Free keypad entry: the dialog is opened with false instead of the true used for
        /// arm/disarm codes, and the entered code is sent as a user-code command on OK.
        /// </summary>
        private void bt_Keypad_Click(object sender, EventArgs e)
        {
            StringWrapper TargUserCode = new StringWrapper();
            UserKeypadDialog frmKeypad = new UserKeypadDialog(m_driver, false, TargUserCode);
            if (frmKeypad.ShowDialog() == DialogResult.OK)
            {
                m_driver.SendUserCodeCommand(TargUserCode.StrValue);
            }
        }

        private void bt_Zones_Click(object sender, EventArgs e)
        {
            CCDisplayZones(false);
        }

        /// <summary>
        /// Also the handler for the driver's DisplayZones event, so it marshals to the UI thread;
        /// the Zones button passes false for ShowContinueButton.
        /// </summary>
        private void CCDisplayZones(bool ShowContinueButton)
        {
            if (InvokeRequired)
            {
                Invoke(new ZoneDisplayer(CCDisplayZones), new object[] { ShowContinueButton });
                return;
            }

            ZonesDialog frm = new ZonesDialog(m_driver, ShowContinueButton);
            frm.ShowDialog(this);
        }

        /// <summary>
        /// The dialog writes the entered code into TargUserCode; the result is true only when it
        /// closes with OK.
        /// </summary>
        private bool CCDisplayKeypad(StringWrapper TargUserCode)
        {
            UserKeypadDialog frmKeypad = new UserKeypadDialog(m_driver, true, TargUserCode);
            return (frmKeypad.ShowDialog() == DialogResult.OK);
        }

        private void bt_ClearTroubleText_Click(object sender, EventArgs e)
        {
            // Only the driver's value is cleared; the trouble box changes when the next display
            // update runs ShowTroubleText.
            m_driver.TroubleText = "";
        }

        #region Nested type: ButtonArray
        /// <summary>
        /// Holds the dynamically created grid buttons and tracks the grid's extent in columns
        /// (MaxWidth) and rows (MaxHeight), which Load uses to size the form.
        /// </summary>
        private class ButtonArray : CollectionBase
        {
            private readonly UserControl HostForm;
            private readonly Driver m_driver;
            /// <summary>
            /// Counts of rows and columns used so far, both starting at 0 and only ever growing.
            /// </summary>
            public int MaxHeight;

            public int MaxWidth;

            public ButtonArray(UserControl host, Driver driver)
            {
                HostForm = host;
                m_driver = driver;
                MaxHeight = 0;
                MaxWidth = 0;
            }

            public Button this[int Index]
            {
                get
                {
                    return ((Button)List[Index]);
                }
            }

            /// <summary>
            /// Shared click handler: each button's Tag holds its ButtonID, sent to the driver as an
            /// INTEGER parameter of a BUTTON_PRESS command.
            /// </summary>
            public void ClickHandler(Object sender, EventArgs e)
            {
                // Send the event 
                Quasario.Common.Driver.DriverCommand ControlCommand = new Quasario.Common.Driver.DriverCommand(0, "BUTTON_PRESS", "", false);
                ControlCommand.AddStaticParameter("ButtonID", "INTEGER", ((Button)sender).Tag.ToString());
                m_driver.DataToDriver(ControlCommand.Data);
            }

            /// <summary>
            /// Position is one column letter followed by a 1-based row number. For example, "C2"
            /// gives Left 2 and Top 1, placing the button at 165,70. With ColumnWidth 2 it is 135
            /// px wide, and the extent becomes at least 4 columns by 2 rows.
            /// </summary>
            public Button AddNewButton(string Text, string ButtonID, string Position, int ColumnWidth, TabPage WhichPage)
            {
                // Convert "Position" to left/right, top/bottom offsets
                int Left = (Position.Substring(0, 1)[0] - 'A');
                int Top = (int.Parse(Position.Substring(1)) - 1);

                if ((Left + ColumnWidth) > MaxWidth)
                {
                    MaxWidth = Left + ColumnWidth;
                }
                if ((Top + 1) > MaxHeight)
                {
                    MaxHeight = Top + 1;
                }

                Button aButton = new Button();
                List.Add(aButton);
                WhichPage.Controls.Add(aButton);
                aButton.FlatStyle = FlatStyle.System;
                // Row pitch is 50 px (35 tall plus 15 gap), and column pitch is 75 px (60 wide
                // plus 15 gap), matching the sizing formula in Load.
                aButton.Top = 20 + (Top * 50);
                aButton.Left = 15 + (Left * 75);
                aButton.Name = "aButton";
                aButton.Size = new Size((60 * ColumnWidth) + (15 * (ColumnWidth - 1)), 35);
                aButton.TabIndex = 2;
                aButton.Text = Text;
                // An empty ButtonID leaves the button without a Tag or click handler, so pressing
                // it sends nothing.
                if (ButtonID != "")
                {
                    aButton.Tag = ButtonID;
                    aButton.Click += ClickHandler;
                }

                return (aButton);
            }
        }
        #endregion
    }
}
