/*
 * A Windows Forms row control that edits one scene element: its delay, ramp rate and target level,
 * shown as an on/off choice, a fan speed or a dimmer level depending on the member's device type.
 * A constructor loads the element's stored millisecond values into the up-down boxes, picking
 * minutes, seconds or milliseconds for display. Edits to the up-down boxes are debounced through a
 * 500 ms timer before they are written back. Unit combo handlers turn the shown number back into
 * milliseconds. The add and remove buttons forward to the owning MemberPanel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace jalsalia
{
    public class ElementPanel : UserControl
    {
        #region Variables and Types
        /// <summary>
        /// The element this row edits; its Delay, LevelRate and Level are written directly as the
        /// user changes the controls.
        /// </summary>
        SceneElement element;
        MemberPanel owner;

        readonly bool dimmer;
        readonly bool fan;

        /// <summary>
        /// Records which up-down box changed most recently, so the timer tick knows which value to
        /// commit.
        /// </summary>
        NumericUpDown lastUpDown;
        IContainer components;
        private NumericUpDown levelUpDown;
        private NumericUpDown rateUpDown;
        private NumericUpDown delayUpDown;
        private ComboBox onOffCB;
        private PictureBox rmBtn;
        private PictureBox addBtn;
        private ToolTip toolTip1;
        private Timer changeTimer;
        private ComboBox delayUnitsCB;
        private ComboBox rateUnitsCB;
        private ComboBox speedCB;
        private PictureBox infoBtn;
        /// <summary>
        /// In display units this is 16200 seconds or 270 minutes, the maxima set by the unit
        /// handlers.
        /// </summary>
        readonly int MAX_DELAY = 16200000; // 4.5 hours

        /// <summary>
        /// The order matches the items "ms", "sec", "min" in both unit combos, so SelectedIndex can
        /// be cast to and from these values.
        /// </summary>
        private enum Units { MS, SEC, MIN }
        #endregion

        #region Constructors
        /// <summary>
        /// Both other constructors chain here so that every control exists before they configure
        /// it.
        /// </summary>
        public ElementPanel()
        {
            InitializeComponent();
        }

        // The group questions require member and its parent, but have no past data
        public ElementPanel(MemberPanel own, SceneMember member)
            : this()
        {
            // Can't access these elsewhere later
            dimmer = member.isDimmer;
            // The readonly device flags can only be assigned in a constructor, so they are
            // captured here from the member.
            fan = member.isFan;
            owner = own;

            // Unused fields
            rmBtn.Visible = false;
            delayUpDown.Visible = false;
            delayUnitsCB.Visible = false;
            rateUpDown.Visible = false;
            rateUnitsCB.Visible = false;

            // This panel has no element to edit, so for reduced-support members the info icon is
            // its only added content.
            if (member.reducedSupport)
                infoBtn.Visible = true;
        }

        // The per-member panels require member, its owner, and information
        // on if this is the last group in the scene
        public ElementPanel(MemberPanel own, SceneMember member, SceneElement ele, bool last)
            : this()
        {
            // Can't access these elsewhere later
            dimmer = member.isDimmer;
            // These flags decide which of the three level controls is shown.
            fan = member.isFan;
            element = ele;
            owner = own;

            // This is the last group panel, so only displays the arrow to add a new group
            if (!last)
                addBtn.Visible = false;

            // Preload info
            // Both delay and ramp rate are clamped to 4.5 hours
            // (16200000ms == 270 min == 4.5 hr) to keep things simple
            element.Delay = System.Math.Min(element.Delay, MAX_DELAY);
            // The largest unit that divides the delay evenly is used for display. For example,
            // 120000 gives 2 min and 1500 gives 1500 ms. A zero delay fails the first test and
            // falls to seconds, showing 0 sec.
            if (element.Delay % 60000 == 0 && element.Delay != 0)
            {
                delayUpDown.Value = element.Delay / 60000;
                // Setting SelectedIndex raises delayUnitsCB_SelectedIndexChanged. That handler
                // sets the Maximum for the unit and rewrites element.Delay from the shown number,
                // which gives back the same millisecond value.
                delayUnitsCB.SelectedIndex = (int)Units.MIN;
                delayUpDown.Increment = 1;

            }
            else if (element.Delay % 1000 == 0)
            {
                delayUpDown.Value = element.Delay / 1000;
                delayUnitsCB.SelectedIndex = (int)Units.SEC;
                delayUpDown.Increment = 1;
            }
            else
            {
                // Maximum must be raised before Value is assigned, because the designer limit is
                // 600000 and NumericUpDown rejects a Value above its Maximum.
                delayUpDown.Maximum = MAX_DELAY;
                delayUpDown.Value = element.Delay;
                delayUnitsCB.SelectedIndex = (int)Units.MS;
            }

            // The ramp rate is loaded with the same unit choice as the delay, driving
            // rateUnitsCB_SelectedIndexChanged in the same way.
            element.LevelRate = System.Math.Min(element.LevelRate, MAX_DELAY);
            if (element.LevelRate % 60000 == 0 && element.LevelRate != 0)
            {
                rateUpDown.Value = element.LevelRate / 60000;
                rateUnitsCB.SelectedIndex = (int)Units.MIN;
            }
            else if (element.LevelRate % 1000 == 0)
            {
                rateUpDown.Value = element.LevelRate / 1000;
                rateUnitsCB.SelectedIndex = (int)Units.SEC;
            }
            else
            {
                rateUpDown.Maximum = MAX_DELAY;
                rateUpDown.Value = element.LevelRate;
                rateUnitsCB.SelectedIndex = (int)Units.MS;
            }

            // The up-down is loaded even when it stays hidden, so fans and switches also carry a
            // value in it.
            levelUpDown.Value = element.Level;
            // Only a specific subset of fan devices are
            // advanced lighting compatible, but since the
            // driver determined these refer to fans, treat them as such
            if (fan)
            {
                // The fan speed list has five entries, Off through High, so indices 0 to 4 are
                // valid.
                speedCB.Visible = true;
                // Older devices may not have the exact spread of the new ones
                speedCB.SelectedIndex = element.Level > 4 ? 4 : element.Level;
            }
            else if (dimmer)
            {
                // Use box to choose ramp speed
                rateUpDown.Enabled = true;
                // The rate controls are enabled only for dimmers; the designer starts them
                // disabled.
                rateUnitsCB.Enabled = true;
                // Use box to choose brightness target
                levelUpDown.Visible = true;
            }
            else // Other (not-dimmable) device types
            {
                // Element might also have a rate, but it
                // won't take effect except as a delay
                onOffCB.Visible = true;

                // Finish preloading
                if (element.Level == 0)
                    onOffCB.SelectedIndex = 0;
                else
                    onOffCB.SelectedIndex = 1;
            }

            // Older lights don't do certain things
            if (member.reducedSupport)
            {
                // Hide unavailable features
                addBtn.Visible = false;
                infoBtn.Visible = true;

                // The info icon takes the place of the hidden add arrow.
                infoBtn.Location = addBtn.Location;
                // Disable usage of the various delay boxes
                delayUnitsCB.Enabled = false;
                delayUpDown.Enabled = false;

                // Add tooltips to say device lacks support
                toolTip1.SetToolTip(delayUnitsCB, "Old devices don't support scene delays");
                toolTip1.SetToolTip(delayUpDown, "Old devices don't support scene delays");
            }

        }
        #endregion

        #region Private Methods
        // Gets rid of minor lag between documentation and updating
        private void timerExpired(object sender, EventArgs e)
        {
            // The timer is stopped on the first tick, so each burst of edits is committed once.
            changeTimer.Stop();

            // The level is copied as is. For the delay and rate boxes, the unit handler converts
            // the shown number to milliseconds, so 3 with "sec" stores 3000.
            if (lastUpDown == levelUpDown)
                element.Level = (int)levelUpDown.Value;
            else if (lastUpDown == delayUpDown)
                // Units might have changed, rerun unit changed code
                delayUnitsCB_SelectedIndexChanged(sender, e);
            else if (lastUpDown == rateUpDown)
                rateUnitsCB_SelectedIndexChanged(sender, e);
        }

        #endregion

        #region Public Methods

        // Called when this member is the last member in the scene
        public void hideButtons()
        {
            // Hiding both icons removes this row's add and remove controls.
            addBtn.Visible = false;
            rmBtn.Visible = false;
        }

        public void showButtons()
        {
            addBtn.Visible = true;
            rmBtn.Visible = true;
        }

        // Called to disable the remove button for the only element
        // in a list of elements
        public void disableRemove()
        {
            // The add arrow moves into the remove icon's spot, so no gap is left where the remove
            // icon was.
            addBtn.Location = rmBtn.Location;
            rmBtn.Enabled = false;
            rmBtn.Visible = false;
        }

        public void showRemoveBtn()
        {
            rmBtn.Visible = true;
        }
        #endregion

        #region Control Change Events
        private void addBtn_Click(object sender, EventArgs e)
        {
            // The owner creates the new element; this panel keeps no list of its own.
            owner.AddNewElement();
        }
        private void rmBtn_Click(object sender, EventArgs e)
        {
            // The owner is passed this row's element so it can find what to remove.
            owner.RemoveElement(element);
        }
        private void upDown_ValueChanged(object sender, EventArgs e)
        {
            // _SelectedIndexChanged isn't triggered by writing in a new value
            // so handle manually
            lastUpDown = sender as NumericUpDown;
            // Restarting the timer on every change means only the value that stands 500 ms after
            // the last change is committed.
            if (changeTimer.Enabled)
                changeTimer.Stop();
            changeTimer.Start();
        }

        private void onOffCB_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Sets Element's level to 0 for off and 100 for on
            element.Level = onOffCB.SelectedIndex * 100;
        }
        private void speedCB_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Sets Element's level to the chosen fan speed
            element.Level = speedCB.SelectedIndex;
        }

        private void delayUnitsCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The shown number is read as a count of the selected unit and scaled to milliseconds.
            // For example, 2 in "min" gives 120000.
            int newValue = (int)delayUpDown.Value;
            // The values from the upDown will never have values
            // in lower units, since it uses whole numbers
            if (delayUnitsCB.SelectedIndex == (int)Units.SEC)
            {
                // Move up from milliseconds
                newValue *= 1000;

                // Change increment too
                delayUpDown.Increment = 1;
                // Seconds allow 0 to 16200, keeping the stored delay within MAX_DELAY.
                delayUpDown.Maximum = MAX_DELAY / 1000;
            }
            else if (delayUnitsCB.SelectedIndex == (int)Units.MIN)
            {
                // Minutes from millisecond
                newValue *= 60000;

                // Change increment too
                delayUpDown.Increment = 1;
                delayUpDown.Maximum = MAX_DELAY / 60000;
            }
            else // (int)Units.MS
            {
                // Milliseconds step by 100, and the shown number is already in milliseconds, so no
                // scaling is done.
                delayUpDown.Increment = 100;
                delayUpDown.Maximum = MAX_DELAY;
            }
            element.Delay = newValue;
        }
        private void rateUnitsCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Almost same logic as DelayUnits above
            int newValue = (int)rateUpDown.Value;

            // The seconds and minutes branches scale by 1000 and 60000, limited to 16200 and 270.
            if (rateUnitsCB.SelectedIndex == (int)Units.SEC)
            {
                // Move up from milliseconds
                newValue *= 1000;

                // Change increment too
                rateUpDown.Increment = 1;
                rateUpDown.Maximum = MAX_DELAY / 1000;
            }
            else if (rateUnitsCB.SelectedIndex == (int)Units.MIN)
            {
                // From millisecond
                newValue *= 60000;

                // Change increment too
                rateUpDown.Increment = 1;
                rateUpDown.Maximum = MAX_DELAY / 60000;
            }
            else // (int)Units.MS
            {
                rateUpDown.Increment = 100;
                rateUpDown.Maximum = MAX_DELAY;
            }
            // This runs both when the user changes units and from the timer after a number edit.
            element.LevelRate = newValue;
        }
        #endregion

        #region Cleanup
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip and the change timer, which were created with it as
            // their container, so disposing it releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the child controls and the control's own handle.
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementPanel));
            this.levelUpDown = new System.Windows.Forms.NumericUpDown();
            this.rateUpDown = new System.Windows.Forms.NumericUpDown();
            this.delayUpDown = new System.Windows.Forms.NumericUpDown();
            this.onOffCB = new System.Windows.Forms.ComboBox();
            this.addBtn = new System.Windows.Forms.PictureBox();
            this.rmBtn = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.speedCB = new System.Windows.Forms.ComboBox();
            this.infoBtn = new System.Windows.Forms.PictureBox();
            this.changeTimer = new System.Windows.Forms.Timer(this.components);
            this.delayUnitsCB = new System.Windows.Forms.ComboBox();
            this.rateUnitsCB = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.levelUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rateUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.delayUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rmBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoBtn)).BeginInit();
            this.SuspendLayout();
            // 
            // levelUpDown
            // 
            this.levelUpDown.Location = new System.Drawing.Point(325, 3);
            this.levelUpDown.Name = "levelUpDown";
            this.levelUpDown.Size = new System.Drawing.Size(62, 20);
            this.levelUpDown.TabIndex = 5;
            this.toolTip1.SetToolTip(this.levelUpDown, "Target level for the dimmer");
            this.levelUpDown.Visible = false;
            this.levelUpDown.ValueChanged += new System.EventHandler(this.upDown_ValueChanged);
            // 
            // rateUpDown
            // 
            this.rateUpDown.Enabled = false;
            this.rateUpDown.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.rateUpDown.Location = new System.Drawing.Point(167, 3);
            this.rateUpDown.Maximum = new decimal(new int[] {
            600000,
            0,
            0,
            0});
            this.rateUpDown.Name = "rateUpDown";
            this.rateUpDown.Size = new System.Drawing.Size(75, 20);
            this.rateUpDown.TabIndex = 2;
            this.toolTip1.SetToolTip(this.rateUpDown, "Time to ramp to the desired level");
            this.rateUpDown.ValueChanged += new System.EventHandler(this.upDown_ValueChanged);
            // 
            // delayUpDown
            // 
            this.delayUpDown.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.delayUpDown.Location = new System.Drawing.Point(3, 3);
            this.delayUpDown.Maximum = new decimal(new int[] {
            600000,
            0,
            0,
            0});
            this.delayUpDown.Name = "delayUpDown";
            this.delayUpDown.Size = new System.Drawing.Size(81, 20);
            this.delayUpDown.TabIndex = 0;
            this.toolTip1.SetToolTip(this.delayUpDown, "Time to wait before executing this action");
            this.delayUpDown.ValueChanged += new System.EventHandler(this.upDown_ValueChanged);
            // 
            // onOffCB
            // 
            this.onOffCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.onOffCB.FormattingEnabled = true;
            this.onOffCB.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.onOffCB.Location = new System.Drawing.Point(325, 3);
            this.onOffCB.Name = "onOffCB";
            this.onOffCB.Size = new System.Drawing.Size(62, 21);
            this.onOffCB.TabIndex = 4;
            this.toolTip1.SetToolTip(this.onOffCB, "Should the switch turn on or off");
            this.onOffCB.Visible = false;
            this.onOffCB.SelectionChangeCommitted += new System.EventHandler(this.onOffCB_SelectionChangeCommitted);
            // 
            // addBtn
            // 
            this.addBtn.ErrorImage = null;
            this.addBtn.Image = ((System.Drawing.Image)(resources.GetObject("addBtn.Image")));
            this.addBtn.InitialImage = null;
            this.addBtn.Location = new System.Drawing.Point(416, 6);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(17, 16);
            this.addBtn.TabIndex = 15;
            this.addBtn.TabStop = false;
            this.toolTip1.SetToolTip(this.addBtn, "Add a new action");
            this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // rmBtn
            // 
            this.rmBtn.ErrorImage = null;
            this.rmBtn.Image = ((System.Drawing.Image)(resources.GetObject("rmBtn.Image")));
            this.rmBtn.InitialImage = null;
            this.rmBtn.Location = new System.Drawing.Point(393, 6);
            this.rmBtn.Name = "rmBtn";
            this.rmBtn.Size = new System.Drawing.Size(17, 16);
            this.rmBtn.TabIndex = 14;
            this.rmBtn.TabStop = false;
            this.toolTip1.SetToolTip(this.rmBtn, "Remove this action");
            this.rmBtn.Click += new System.EventHandler(this.rmBtn_Click);
            // 
            // speedCB
            // 
            this.speedCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.speedCB.FormattingEnabled = true;
            this.speedCB.Items.AddRange(new object[] {
            "Off",
            "Low",
            "Medium",
            "Med-High",
            "High"});
            this.speedCB.Location = new System.Drawing.Point(325, 3);
            this.speedCB.Name = "speedCB";
            this.speedCB.Size = new System.Drawing.Size(62, 21);
            this.speedCB.TabIndex = 18;
            this.toolTip1.SetToolTip(this.speedCB, "Target speed for the fan");
            this.speedCB.Visible = false;
            this.speedCB.SelectionChangeCommitted += new System.EventHandler(this.speedCB_SelectionChangeCommitted);
            // 
            // infoBtn
            // 
            this.infoBtn.ErrorImage = null;
            this.infoBtn.Image = ((System.Drawing.Image)(resources.GetObject("infoBtn.Image")));
            this.infoBtn.InitialImage = null;
            this.infoBtn.Location = new System.Drawing.Point(393, 6);
            this.infoBtn.Name = "infoBtn";
            this.infoBtn.Size = new System.Drawing.Size(17, 16);
            this.infoBtn.TabIndex = 19;
            this.infoBtn.TabStop = false;
            this.toolTip1.SetToolTip(this.infoBtn, "Old lights have no delay, only 0-1 actions, \nand don\'t take part in scene ramping" +
        "");
            this.infoBtn.Visible = false;
            // 
            // changeTimer
            // 
            this.changeTimer.Interval = 500;
            this.changeTimer.Tick += new System.EventHandler(this.timerExpired);
            // 
            // delayUnitsCB
            // 
            this.delayUnitsCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.delayUnitsCB.FormattingEnabled = true;
            this.delayUnitsCB.Items.AddRange(new object[] {
            "ms",
            "sec",
            "min"});
            this.delayUnitsCB.Location = new System.Drawing.Point(90, 3);
            this.delayUnitsCB.Name = "delayUnitsCB";
            this.delayUnitsCB.Size = new System.Drawing.Size(57, 21);
            this.delayUnitsCB.TabIndex = 1;
            this.delayUnitsCB.SelectedIndexChanged += new System.EventHandler(this.delayUnitsCB_SelectedIndexChanged);
            // 
            // rateUnitsCB
            // 
            this.rateUnitsCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rateUnitsCB.Enabled = false;
            this.rateUnitsCB.FormattingEnabled = true;
            this.rateUnitsCB.Items.AddRange(new object[] {
            "ms",
            "sec",
            "min"});
            this.rateUnitsCB.Location = new System.Drawing.Point(248, 3);
            this.rateUnitsCB.Name = "rateUnitsCB";
            this.rateUnitsCB.Size = new System.Drawing.Size(57, 21);
            this.rateUnitsCB.TabIndex = 3;
            this.rateUnitsCB.SelectedIndexChanged += new System.EventHandler(this.rateUnitsCB_SelectedIndexChanged);
            // 
            // ElementPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rateUnitsCB);
            this.Controls.Add(this.delayUnitsCB);
            this.Controls.Add(this.addBtn);
            this.Controls.Add(this.rateUpDown);
            this.Controls.Add(this.delayUpDown);
            this.Controls.Add(this.levelUpDown);
            this.Controls.Add(this.rmBtn);
            this.Controls.Add(this.infoBtn);
            this.Controls.Add(this.speedCB);
            this.Controls.Add(this.onOffCB);
            this.Name = "ElementPanel";
            this.Size = new System.Drawing.Size(437, 26);
            ((System.ComponentModel.ISupportInitialize)(this.levelUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rateUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.delayUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rmBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoBtn)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
