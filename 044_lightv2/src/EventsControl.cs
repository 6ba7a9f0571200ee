/*
 * Lets the user pick one light event, either a button action or a change in the light, and reports
 * it to the host through EventItemChanged as an integer id plus a description. The Driver
 * constructor reads the driver's setup and state and subscribes to button renames and button-count
 * changes. Load fills the button list and shows or enables options according to what the driver
 * supports. The keypad radio buttons sit inside btnGroupBox and the others sit directly on the
 * control, so the two groups do not uncheck each other automatically. Each click handler clears
 * the other group itself, and Dispose removes the driver subscriptions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common;

namespace light_v2
{
    /// <summary>
    /// Hosts learn about the selection only through EventItemChanged; the control keeps no selected
    /// id of its own.
    /// </summary>
    public class EventsControl : UserControl, IEventControl
    {
        private System.Windows.Forms.RadioButton levelChgRB;
        private System.Windows.Forms.RadioButton tripleTapRB;
        private System.Windows.Forms.RadioButton singleTapRB;
        private System.Windows.Forms.RadioButton doubleTapRB;
        private System.Windows.Forms.ComboBox cbButtonSelect;
        private System.Windows.Forms.RadioButton releaseRB;
        private System.Windows.Forms.RadioButton pushRB;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox btnGroupBox;
        private System.Windows.Forms.RadioButton lightOnRB;
        private System.Windows.Forms.RadioButton lightOffRB;
        private System.Windows.Forms.RadioButton colorChangingRB;
        private System.Windows.Forms.RadioButton colorChangedRB;
        private System.Windows.Forms.RadioButton brightnessChangingRB;
        private System.Windows.Forms.RadioButton brightnessChangedRB;

        public event EventItemChangedEventHandler EventItemChanged;

        /// <summary>
        /// Set only by the Driver constructor. The handlers and Dispose use it without a null
        /// check, so the control needs that constructor before it loads or is disposed.
        /// </summary>
        readonly private Driver m_driver = null;

        // events originating from the parent driver
        public readonly int BASE_EVENT_NUM = 5000;
        
        /// <summary>
        /// Equal to BASE_EVENT_NUM; levelChgRB_Click reports BASE_EVENT_NUM, which is the same
        /// value.
        /// </summary>
        public readonly int EVENT_DEP_LEVEL_CHANGE = 5000;
        /// <summary>
        /// These brightness and color ids are below 5000, so they stay under every id that the
        /// keypad formula in radioButton_Click produces.
        /// </summary>
        public readonly int EVENT_BRIGHTNESS_CHANGING = 3001;
        public readonly int EVENT_BRIGHTNESS_CHANGED = 3002;
        public readonly int EVENT_COLOR_CHANGING = 4001;
        public readonly int EVENT_COLOR_CHANGED = 4002;

        private System.ComponentModel.IContainer components = null;

        public EventsControl()
        {
            InitializeComponent();
        }

        public EventsControl(Driver driver)
            : this()
        {
            // Internal Init
            m_driver = driver;
            // Both calls run before the subscriptions below, and Load later reads Buttons,
            // LightBrightness and LightColor from this driver.
            m_driver.GetSetup();
            m_driver.GetState();

            // The handlers check InvokeRequired themselves, so the driver may raise these events
            // from any thread.
            m_driver.Buttons.ButtonChangedEvent += new PropertyButtonChangedEvent(ButtonChangedEvent);
            m_driver.LightBrightness.PropertyIntEvent += new PropertyIntChangedEvent(OnIntEvent);
        }

        private void EventsControl_Load(object sender, System.EventArgs e)
        {
            // Combo item i is Buttons.Values[i], and radioButton_Click relies on that match when
            // it turns the selected index into an event id.
            int numButtons = m_driver.Buttons.Values.Count;

            for (int i=0; i < numButtons; i++)
                cbButtonSelect.Items.Add(m_driver.Buttons.Values[i].name);
            
            if (numButtons == 0)
            { 
                // If no buttons, there are no keypad events.
                // Remove keypad events incase system 3.0.
                Size iSize = this.Size;
                // With no buttons the control shrinks by the group box height, for example 345 -
                // 180 = 165.
                iSize.Height -= btnGroupBox.Size.Height;
                this.Size = iSize;
                btnGroupBox.Visible = false;
            }
            
            // levelChgRB and brightnessChangedRB share the location (16, 73), so exactly one of
            // them is shown: the two ramp events when the driver supports a brightness target,
            // otherwise the single change event.
            if(m_driver.LightBrightness.BrightnessSupportsTarget)
            {
                brightnessChangingRB.Visible = true;
                brightnessChangedRB.Visible = true;
                levelChgRB.Visible = false;
            }
            else
            {
                brightnessChangingRB.Visible = false;
                brightnessChangedRB.Visible = false;
                levelChgRB.Visible = true;
            }

            // To make things more clear, Disable the color events if
            // the driver doesn't have the ability to support it
            if (!m_driver.LightColor.Supported && !m_driver.LightColor.SupportsTemperature)
            {
                // The color options stay visible and are only greyed out. They are enabled when
                // either color or color temperature is supported.
                colorChangingRB.Enabled = false;
                colorChangedRB.Enabled = false;
            }
            else
            {
                colorChangingRB.Enabled = true;
                colorChangedRB.Enabled = true;
            }
        }

        #region Events from Driver

        private void ButtonChangedEvent(int btnID, String name, Color onColor, Color offColor)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke posts this same method to the UI thread without waiting, so the
                // combo box is only touched on that thread.
                this.BeginInvoke(new PropertyButtonChangedEvent(ButtonChangedEvent), new object[] { btnID, name, onColor, offColor });
            }
            else
            {
                // Ids outside the current list are ignored. Replacing the item in place keeps its
                // index, so the event ids do not change.
                if (btnID >= 0 && btnID < cbButtonSelect.Items.Count)
                {
                    cbButtonSelect.Items[btnID] = name;
                }
            }
        }

        void OnIntEvent(Gen3Properties prop, int value)
        {
            if(this.InvokeRequired)
                this.BeginInvoke(new PropertyIntChangedEvent(OnIntEvent), new object[]{prop, value});
            else
            {
                // Only NUM_BUTTONS is handled. For example, with 4 items and a value of 2, the
                // last two items are removed; with 2 items and a value of 4, "Button 3" and
                // "Button 4" are added.
                if(prop == Gen3Properties.NUM_BUTTONS)
                {
                    if (value < cbButtonSelect.Items.Count)
                    {
                        while (cbButtonSelect.Items.Count > value)
                            cbButtonSelect.Items.RemoveAt(cbButtonSelect.Items.Count-1);
                    }
                    else if (value > cbButtonSelect.Items.Count)
                    {
                        for (int i = cbButtonSelect.Items.Count; i < value; i++)
                            cbButtonSelect.Items.Add("Button " + (i + 1));
                    }
                }
            }
        }
        #endregion

        #region Events from UI

        /// <summary>
        /// Shared Click handler for the five keypad radio buttons.
        /// cbButtonSelect_SelectedIndexChanged also calls it directly with a null EventArgs.
        /// </summary>
        private void radioButton_Click(object sender, System.EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb == null)
                return;

            //Select the first button if none are selected.
            int buttonIndex = cbButtonSelect.SelectedIndex;
            // Setting SelectedIndex below raises cbButtonSelect_SelectedIndexChanged, which calls
            // this method again for the checked keypad button. The host can therefore receive the
            // same id twice.
            if (buttonIndex == -1)
            {
                if (cbButtonSelect.Items.Count == 0)
                    return;
                cbButtonSelect.SelectedIndex = 0;
                buttonIndex = 0;
            }

            Quasario.Common.Driver.DriverEvent devent = null;

            if (rb == pushRB)
                devent = m_driver.Events[Gen3Events.EDGE_RISE];
            else if (rb == releaseRB)
                devent = m_driver.Events[Gen3Events.EDGE_FALL];
            else if (rb == singleTapRB)
                devent = m_driver.Events[Gen3Events.SINGLE_TAP];
            else if (rb == doubleTapRB)
                devent = m_driver.Events[Gen3Events.DOUBLE_TAP];
            else if (rb == tripleTapRB)
                devent = m_driver.Events[Gen3Events.TRIPLE_TAP];

            if (EventItemChanged != null && devent != null)
            {
                // Each button has a block of 5 ids. For example, event ID 2 on button index 3
                // gives 5000 + 2 + 15 = 5017.
                int id = BASE_EVENT_NUM + devent.ID + (buttonIndex * 5);
                // Puts the selected button's name in place of the BTN_NAME placeholder in the
                // driver's description text.
                string description = devent.RawDescription.Replace("BTN_NAME", cbButtonSelect.SelectedItem.ToString());
                EventItemChanged(id, description);
            }
        }

        private void cbButtonSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new button selection always means a keypad event, so the checks in the other group
            // are cleared first.
            disableAllNonKeypadRadioButtons();

            if (cbButtonSelect.SelectedIndex == -1)
                return;

            if (releaseRB.Checked)
                radioButton_Click(releaseRB, null);
            else if (singleTapRB.Checked)
                radioButton_Click(singleTapRB, null);
            else if (doubleTapRB.Checked)
                radioButton_Click(doubleTapRB, null);
            else if (tripleTapRB.Checked)
                radioButton_Click(tripleTapRB, null);
            else
            {
                // If no keypad option is checked, Pressed becomes the default so that a selection
                // is always reported.
                pushRB.Checked = true;
                radioButton_Click(pushRB, null);
            }
        }

        /// <summary>
        /// Keeps the two radio groups mutually exclusive by hand, because they sit in different
        /// containers.
        /// </summary>
        void disableAllNonKeypadRadioButtons()
        {
            brightnessChangedRB.Checked = false;
            brightnessChangingRB.Checked = false;
            levelChgRB.Checked = false;
            lightOnRB.Checked = false;
            lightOffRB.Checked = false;
            colorChangingRB.Checked = false;
            colorChangedRB.Checked = false;
        }

        void disableAllKeypadRadioButtons()
        {
            pushRB.Checked = false;
            releaseRB.Checked = false;
            singleTapRB.Checked = false;
            doubleTapRB.Checked = false;
            tripleTapRB.Checked = false;
        }

        /// <summary>
        /// Each non-keypad handler clears the keypad group, looks up its dependent driver event and
        /// reports a fixed id. Nothing is reported when the driver has no such event.
        /// </summary>
        private void brightnessChangingRB_Click(object sender, System.EventArgs e)
        {
            disableAllKeypadRadioButtons();
            Quasario.Common.Driver.DriverEvent devent = m_driver.Events[Gen3Events.DEP_BRIGHTNESS_CHANGING];

            if (EventItemChanged != null && devent != null)
                EventItemChanged(EVENT_BRIGHTNESS_CHANGING, devent.RawDescription);
        }

        private void brightnessChangedRB_Click(object sender, System.EventArgs e)
        {
            disableAllKeypadRadioButtons();
            Quasario.Common.Driver.DriverEvent devent = m_driver.Events[Gen3Events.DEP_BRIGHTNESS_CHANGED];

            if (EventItemChanged != null && devent != null)
                EventItemChanged(EVENT_BRIGHTNESS_CHANGED, devent.RawDescription);
        }

        private void levelChgRB_Click(object sender, System.EventArgs e)
        {
            disableAllKeypadRadioButtons();
            Quasario.Common.Driver.DriverEvent devent = m_driver.Events[Gen3Events.DEP_LEVEL_CHANGE];

            // Reports the same id as EVENT_DEP_LEVEL_CHANGE.
            if (EventItemChanged != null && devent != null)
                EventItemChanged(BASE_EVENT_NUM, devent.RawDescription);
        }

        private void lightOnRB_Click(object sender, System.EventArgs e)
        {
            disableAllKeypadRadioButtons();
            Quasario.Common.Driver.DriverEvent devent = m_driver.Events[Gen3Events.DEP_LIGHT_ON];

            // Light on and light off use the fixed ids 5100 and 5101.
            if (EventItemChanged != null && devent != null)
                EventItemChanged(BASE_EVENT_NUM + 100, devent.RawDescription);
        }

        private void lightOffRB_Click(object sender, System.EventArgs e)
        {
            disableAllKeypadRadioButtons();
            Quasario.Common.Driver.DriverEvent devent = m_driver.Events[Gen3Events.DEP_LIGHT_OFF];

            if (EventItemChanged != null && devent != null)
                EventItemChanged(BASE_EVENT_NUM + 101, devent.RawDescription);
        }

        private void colorChangingRB_Click(object sender, EventArgs e)
        {
            disableAllKeypadRadioButtons();
            // Both color options map to the color-temperature events, whichever of the two color
            // capabilities enabled them.
            Quasario.Common.Driver.DriverEvent devent = m_driver.Events[Gen3Events.DEP_COLOR_TEMP_CHANGING];

            if (EventItemChanged != null && devent != null)
                EventItemChanged(EVENT_COLOR_CHANGING, devent.RawDescription);
        }

        private void colorChangedRB_Click(object sender, EventArgs e)
        {
            disableAllKeypadRadioButtons();
            Quasario.Common.Driver.DriverEvent devent = m_driver.Events[Gen3Events.DEP_COLOR_TEMP_CHANGED];

            if (EventItemChanged != null && devent != null)
                EventItemChanged(EVENT_COLOR_CHANGED, devent.RawDescription);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Removing a new delegate instance works because delegates compare equal by target and
            // method. Without this, the driver would keep calling into the disposed control.
            m_driver.Buttons.ButtonChangedEvent -= new PropertyButtonChangedEvent(ButtonChangedEvent);
            m_driver.LightBrightness.PropertyIntEvent -= new PropertyIntChangedEvent(OnIntEvent);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout. The keypad radio buttons and cbButtonSelect are placed in
        /// btnGroupBox, and the keypad buttons all share radioButton_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.levelChgRB = new System.Windows.Forms.RadioButton();
            this.tripleTapRB = new System.Windows.Forms.RadioButton();
            this.singleTapRB = new System.Windows.Forms.RadioButton();
            this.doubleTapRB = new System.Windows.Forms.RadioButton();
            this.cbButtonSelect = new System.Windows.Forms.ComboBox();
            this.releaseRB = new System.Windows.Forms.RadioButton();
            this.pushRB = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.btnGroupBox = new System.Windows.Forms.GroupBox();
            this.lightOnRB = new System.Windows.Forms.RadioButton();
            this.lightOffRB = new System.Windows.Forms.RadioButton();
            this.colorChangingRB = new System.Windows.Forms.RadioButton();
            this.colorChangedRB = new System.Windows.Forms.RadioButton();
            this.brightnessChangingRB = new System.Windows.Forms.RadioButton();
            this.brightnessChangedRB = new System.Windows.Forms.RadioButton();
            this.btnGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // levelChgRB
            // 
            this.levelChgRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.levelChgRB.Location = new System.Drawing.Point(16, 73);
            this.levelChgRB.Name = "levelChgRB";
            this.levelChgRB.Size = new System.Drawing.Size(157, 24);
            this.levelChgRB.TabIndex = 15;
            this.levelChgRB.Text = "Brightness Changes";
            this.levelChgRB.Click += new System.EventHandler(this.levelChgRB_Click);
            // 
            // tripleTapRB
            // 
            this.tripleTapRB.AutoSize = true;
            this.tripleTapRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.tripleTapRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tripleTapRB.Location = new System.Drawing.Point(73, 151);
            this.tripleTapRB.Name = "tripleTapRB";
            this.tripleTapRB.Size = new System.Drawing.Size(79, 18);
            this.tripleTapRB.TabIndex = 14;
            this.tripleTapRB.Text = "Triple Tap";
            this.tripleTapRB.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // singleTapRB
            // 
            this.singleTapRB.AutoSize = true;
            this.singleTapRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.singleTapRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.singleTapRB.Location = new System.Drawing.Point(73, 103);
            this.singleTapRB.Name = "singleTapRB";
            this.singleTapRB.Size = new System.Drawing.Size(82, 18);
            this.singleTapRB.TabIndex = 12;
            this.singleTapRB.Text = "Single Tap";
            this.singleTapRB.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // doubleTapRB
            // 
            this.doubleTapRB.AutoSize = true;
            this.doubleTapRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.doubleTapRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.doubleTapRB.Location = new System.Drawing.Point(73, 127);
            this.doubleTapRB.Name = "doubleTapRB";
            this.doubleTapRB.Size = new System.Drawing.Size(87, 18);
            this.doubleTapRB.TabIndex = 13;
            this.doubleTapRB.Text = "Double Tap";
            this.doubleTapRB.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // cbButtonSelect
            // 
            this.cbButtonSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbButtonSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbButtonSelect.FormattingEnabled = true;
            this.cbButtonSelect.Location = new System.Drawing.Point(73, 28);
            this.cbButtonSelect.Name = "cbButtonSelect";
            this.cbButtonSelect.Size = new System.Drawing.Size(121, 21);
            this.cbButtonSelect.TabIndex = 9;
            this.cbButtonSelect.SelectedIndexChanged += new System.EventHandler(this.cbButtonSelect_SelectedIndexChanged);
            // 
            // releaseRB
            // 
            this.releaseRB.AutoSize = true;
            this.releaseRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.releaseRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.releaseRB.Location = new System.Drawing.Point(73, 79);
            this.releaseRB.Name = "releaseRB";
            this.releaseRB.Size = new System.Drawing.Size(76, 18);
            this.releaseRB.TabIndex = 11;
            this.releaseRB.Text = "Released";
            this.releaseRB.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // pushRB
            // 
            this.pushRB.AutoSize = true;
            this.pushRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.pushRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pushRB.Location = new System.Drawing.Point(73, 55);
            this.pushRB.Name = "pushRB";
            this.pushRB.Size = new System.Drawing.Size(69, 18);
            this.pushRB.TabIndex = 10;
            this.pushRB.Text = "Pressed";
            this.pushRB.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Events For:";
            // 
            // btnGroupBox
            // 
            this.btnGroupBox.Controls.Add(this.label3);
            this.btnGroupBox.Controls.Add(this.pushRB);
            this.btnGroupBox.Controls.Add(this.releaseRB);
            this.btnGroupBox.Controls.Add(this.cbButtonSelect);
            this.btnGroupBox.Controls.Add(this.doubleTapRB);
            this.btnGroupBox.Controls.Add(this.singleTapRB);
            this.btnGroupBox.Controls.Add(this.tripleTapRB);
            this.btnGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGroupBox.Location = new System.Drawing.Point(3, 149);
            this.btnGroupBox.Name = "btnGroupBox";
            this.btnGroupBox.Size = new System.Drawing.Size(206, 180);
            this.btnGroupBox.TabIndex = 16;
            this.btnGroupBox.TabStop = false;
            this.btnGroupBox.Text = "Buttons Events";
            // 
            // lightOnRB
            // 
            this.lightOnRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lightOnRB.Location = new System.Drawing.Point(16, 9);
            this.lightOnRB.Name = "lightOnRB";
            this.lightOnRB.Size = new System.Drawing.Size(157, 24);
            this.lightOnRB.TabIndex = 17;
            this.lightOnRB.Text = "Turned On";
            this.lightOnRB.Click += new System.EventHandler(this.lightOnRB_Click);
            // 
            // lightOffRB
            // 
            this.lightOffRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lightOffRB.Location = new System.Drawing.Point(16, 30);
            this.lightOffRB.Name = "lightOffRB";
            this.lightOffRB.Size = new System.Drawing.Size(157, 24);
            this.lightOffRB.TabIndex = 18;
            this.lightOffRB.Text = "Turned Off";
            this.lightOffRB.Click += new System.EventHandler(this.lightOffRB_Click);
            // 
            // colorChangingRB
            // 
            this.colorChangingRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.colorChangingRB.Location = new System.Drawing.Point(16, 94);
            this.colorChangingRB.Name = "colorChangingRB";
            this.colorChangingRB.Size = new System.Drawing.Size(157, 24);
            this.colorChangingRB.TabIndex = 19;
            this.colorChangingRB.Text = "Color begins to ramp";
            this.colorChangingRB.Click += new System.EventHandler(this.colorChangingRB_Click);
            // 
            // colorChangedRB
            // 
            this.colorChangedRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.colorChangedRB.Location = new System.Drawing.Point(16, 115);
            this.colorChangedRB.Name = "colorChangedRB";
            this.colorChangedRB.Size = new System.Drawing.Size(157, 24);
            this.colorChangedRB.TabIndex = 20;
            this.colorChangedRB.Text = "Color changed";
            this.colorChangedRB.Click += new System.EventHandler(this.colorChangedRB_Click);
            // 
            // brightnessChangingRB
            // 
            this.brightnessChangingRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.brightnessChangingRB.Location = new System.Drawing.Point(16, 51);
            this.brightnessChangingRB.Name = "brightnessChangingRB";
            this.brightnessChangingRB.Size = new System.Drawing.Size(157, 24);
            this.brightnessChangingRB.TabIndex = 21;
            this.brightnessChangingRB.Text = "Brightness begins to ramp";
            this.brightnessChangingRB.Click += new System.EventHandler(this.brightnessChangingRB_Click);
            // 
            // brightnessChangedRB
            // 
            this.brightnessChangedRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.brightnessChangedRB.Location = new System.Drawing.Point(16, 73);
            this.brightnessChangedRB.Name = "brightnessChangedRB";
            this.brightnessChangedRB.Size = new System.Drawing.Size(157, 24);
            this.brightnessChangedRB.TabIndex = 22;
            this.brightnessChangedRB.Text = "Brightness changed";
            this.brightnessChangedRB.Click += new System.EventHandler(this.brightnessChangedRB_Click);
            // 
            // EventsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.brightnessChangedRB);
            this.Controls.Add(this.brightnessChangingRB);
            this.Controls.Add(this.colorChangedRB);
            this.Controls.Add(this.colorChangingRB);
            this.Controls.Add(this.lightOffRB);
            this.Controls.Add(this.lightOnRB);
            this.Controls.Add(this.btnGroupBox);
            this.Controls.Add(this.levelChgRB);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(214, 345);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            this.btnGroupBox.ResumeLayout(false);
            this.btnGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
