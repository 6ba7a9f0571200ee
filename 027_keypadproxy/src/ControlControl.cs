/*
 * Shows a keypad whose button presses go to a Driver and whose LED colors follow the driver's
 * button-change events. On load the driver picks the mode. A fully customizable keypad is built as
 * placed buttons in assemblePanel; otherwise a grid fills gridBtnPanel and the parent is resized
 * to fit it. Both builders ask the driver for ButtonInfo by index and skip any index that returns
 * null. Presses and releases go through a shared 500 ms timer, which decides whether a release is
 * sent as a click or a plain release.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;


namespace keypad_proxy
{
    public class ControlControl : UserControl
    {
        /// <summary>
        /// Matches the size set in InitializeComponent; buildFixedKeypad keeps the parent at least
        /// this large.
        /// </summary>
        private static Size DEFAULT_FORM_SIZE = new Size(240, 243);
        private Driver driver;
        /// <summary>
        /// Static, so one timer is shared by every ControlControl, and each constructor attaches
        /// its Tick handler to it.
        /// </summary>
        private static Timer clickTimer = new Timer();
        private IContainer components;
        private Panel assemblePanel;
        private FlowLayoutPanel gridBtnPanel;

        public ControlControl(Driver d)
        {
            InitializeComponent();
            driver = d;
            // Subscribed here and removed again in Dispose.
            driver.PropertyButtonEvent += new PropertyButtonsChangedEvent(buttonChangedHandler);
            clickTimer.Tick += clickTimer_Tick;
            clickTimer.Interval = 500;
        }
        // Processes PropertyChange events returned by Driver
        private void buttonChangedHandler(int btnNum)
        {
            // Driver events may arrive off the UI thread, so the handler queues itself on the
            // control's thread with BeginInvoke before it touches any button.
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyButtonsChangedEvent(buttonChangedHandler), new object[1] { btnNum });
                return;
            }
            ButtonInfo btnInfo = driver.GetButtonInfo(btnNum);
            if (btnInfo != null)
            {
                // Only the configurable layout shows LEDs that follow color changes; the grid
                // layout ignores these events.
                if (driver.FullyCustomizable())
                {
                    foreach (KeypadButton b in this.assemblePanel.Controls)
                    {
                        // Matches on the button's Index, which comes from its ButtonInfo, not on
                        // its position in Controls.
                        if (b.Index == btnNum)
                        {
                            b.LedColor = Utility.stringToColor(btnInfo.CurrentColor);
                            b.Refresh();
                            break;
                        }
                    }
                }
            }
        }

        private void ControlControl_Load(object sender, EventArgs e)
        {
            driver.GetProperties();
            if (driver.FullyCustomizable())
            {
                gridBtnPanel.Hide();
                buildConfigurableKeypad();
            }
            else
            {
                assemblePanel.Hide();
                buildFixedKeypad();
            }
        }
        // Build keypad from user-assigned button names, slots and colors
        private void buildConfigurableKeypad()
        {
            assemblePanel.Controls.Clear();

            // Tries indexes 0 to 6, the positions KeypadButton knows how to place.
            for (int i = 0; i < 7; ++i)
            {
                ButtonInfo btnInfo = driver.GetButtonInfo(i);
                if (btnInfo != null)
                {
                    KeypadButton newBtn = new KeypadButton(btnInfo, i);
                    if (btnInfo.Slots >= 1)
                    {
                        newBtn.LedColor = Utility.stringToColor(btnInfo.CurrentColor);
                    }
                    newBtn.MouseDown += new MouseEventHandler(keypadBtn_Press);
                    newBtn.MouseUp += new MouseEventHandler(keypadBtn_Release);
                    newBtn.AutoEllipsis = true;
                    this.assemblePanel.Controls.Add(newBtn);
                    // Each new button goes behind the buttons added before it in z-order.
                    newBtn.SendToBack();
                }
            }
        }
        // Build fixed layout keypads by laying out buttons in a grid
        private void buildFixedKeypad()
        {
            int NUM_COLS = driver.NumRows();
            int NUM_ROWS = driver.NumColumns();
            // Example: NumRows 2 and NumColumns 3 give NUM_COLS 2 and NUM_ROWS 3, so the panel is
            // 3*88+2 by 2*23+2, which is 266 by 48.
            Size DISPLAY_SIZE = new Size(NUM_ROWS * KeypadButton.PANEL_WIDTH + 2, NUM_COLS * KeypadButton.SLOT_HEIGHT + 2);
            gridBtnPanel.Size = DISPLAY_SIZE;
            // resize driver window if the button panel is larger than the default window size
            if (Parent != null)
            {
                // With the 266 by 48 panel this gives 266 by 243, and the parent's margins are
                // then added.
                Size formSize = new Size(Math.Max(DEFAULT_FORM_SIZE.Width, DISPLAY_SIZE.Width), Math.Max(DEFAULT_FORM_SIZE.Height, DISPLAY_SIZE.Height));
                Parent.Size = new Size(formSize.Width + Parent.Margin.Horizontal, formSize.Height + Parent.Margin.Vertical);
            }
            if(driver.FlowTopDown())
            {
                gridBtnPanel.FlowDirection = FlowDirection.TopDown;
            }
            for (int r = 0; r < NUM_ROWS; ++r)
            {
                for (int c = 0; c < NUM_COLS; ++c)
                {
                    // Button indexes are r*NUM_COLS+c, which runs from 0 to 5 with the numbers
                    // above.
                    ButtonInfo btnInfo = driver.GetButtonInfo(r * NUM_COLS + c);
                    if (btnInfo != null)
                    {
                        KeypadButton newBtn = new KeypadButton(btnInfo, r);
                        newBtn.MouseDown += new MouseEventHandler(keypadBtn_Press);
                        newBtn.MouseUp += new MouseEventHandler(keypadBtn_Release);
                        gridBtnPanel.Controls.Add(newBtn);
                    }
                }
            }
            // center the button panel in the control screen
            int propPanelX = (Width - gridBtnPanel.Width) / 2;
            // Centering uses this control's current size, set to 240 by 243 in
            // InitializeComponent.
            int propPanelY = (Height - gridBtnPanel.Height) / 2;
            gridBtnPanel.Location = new Point(propPanelX, propPanelY);
        }

        private static void clickTimer_Tick(Object myObject, EventArgs myEventArgs)
        {
            clickTimer.Stop();
        }
        private void keypadBtn_Press(object sender, MouseEventArgs e)
        {
            KeypadButton btn = sender as KeypadButton;
            if (btn == null) { return; }
            // PUSH is sent only if no earlier press is still being timed; the timer is restarted
            // either way.
            if (!clickTimer.Enabled)
            {
                driver.SendButtonAction(btn.Index, ButtonAction.PUSH);
            }
            clickTimer.Start();
        }

        private void keypadBtn_Release(object sender, MouseEventArgs e)
        {
            
            KeypadButton btn = sender as KeypadButton;
            if (btn == null) { return; }
            // A stopped timer means 500 ms passed since the press and Tick stopped it, so the hold
            // ends with RELEASE; a release inside that window is sent as CLICK.
            if (!clickTimer.Enabled)
            {
                driver.SendButtonAction(btn.Index, ButtonAction.RELEASE);
            }

            else
            {
                driver.SendButtonAction(btn.Index, ButtonAction.CLICK);
            }
            clickTimer.Stop();
        }
            protected override void Dispose(bool disposing)
        {
            // Removing the handler stops the driver's event from calling into this control after
            // it is disposed.
            driver.PropertyButtonEvent -= new PropertyButtonsChangedEvent(buttonChangedHandler);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.assemblePanel = new Panel();
            this.gridBtnPanel = new FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // assemblePanel
            // 
            this.assemblePanel.AllowDrop = true;
            this.assemblePanel.BorderStyle = BorderStyle.FixedSingle;
            this.assemblePanel.Location = new Point(75, 51);
            this.assemblePanel.Name = "assemblePanel";
            this.assemblePanel.Size = new Size(90, 140);
            this.assemblePanel.TabIndex = 46;
            // 
            // gridBtnPanel
            // 
            this.gridBtnPanel.BorderStyle = BorderStyle.FixedSingle;
            this.gridBtnPanel.Location = new Point(75, 88);
            this.gridBtnPanel.Name = "gridBtnPanel";
            this.gridBtnPanel.Size = new Size(90, 67);
            this.gridBtnPanel.TabIndex = 53;
            // 
            // ControlControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gridBtnPanel);
            this.Controls.Add(this.assemblePanel);
            this.Name = "ControlControl";
            this.Size = new Size(240, 243);
            this.Load += new EventHandler(this.ControlControl_Load);
            this.ResumeLayout(false);
        }
    }
}
