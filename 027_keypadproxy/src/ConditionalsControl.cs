/*
 * Builds one button test for a keypad driver: pressed, released, LED color equal or not equal, or
 * LED on or off color. It reports the test to the host through CodeItemChanged. On load it hides
 * or relabels options to match the driver's button count and LED abilities, then fills the button
 * list. Each radio click or combo change runs ButtonTest. ButtonTest looks up the driver
 * conditional by enum name, attaches the button index and an optional color, and builds an
 * "If"/"While" description. The driver's button event rebuilds the list on the UI thread, and
 * Dispose detaches that handler.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace keypad_proxy
{
   public class ConditionalsControl : UserControl, ICodeItemControl
   {
      /// <summary>
      /// Raised with the condition type, a description and the conditional data, or with two nulls
      /// when the current choice yields no valid test.
      /// </summary>
      public event CodeItemChangedEventHandler CodeItemChanged;

      readonly Driver m_driver;
      /// <summary>
      /// Picks the "While" or "If" wording and is passed back unchanged with every CodeItemChanged.
      /// </summary>
      readonly CodeItemType conditionType;


      public ConditionalsControl(Driver driver, CodeItemType type)
      {
         InitializeComponent();

         this.conditionType = type;
         this.m_driver = driver;
         // Detached again in Dispose.
         m_driver.PropertyButtonEvent += this.ButtonChangedEvent;
      }

      /// <summary>
      /// The branches are exclusive. With no buttons the whole group is hidden. With no LEDs every
      /// color option is hidden. Monochrome LEDs without fixed colors relabel on/off as plain "LED
      /// is On/Off". Monochrome LEDs with fixed colors show the fixed-color list with its first
      /// entry selected.
      /// </summary>
      void ConditionalsControl_Load(object sender, EventArgs e)
      {
         if (m_driver.NumButtons == 0)
         {
            this.ButtonNumberGroupBox.Visible = false;
         }
         else if (!m_driver.HasLEDs())
         {
            colorEqRB.Visible = false;
            colorNeqRB.Visible = false;
            colorSelectBox.Visible = false;
            onColorRB.Visible = false;
            offColorRB.Visible = false;
         }
         else if (!m_driver.LEDsHaveColor())
         {
            IList<string> colors = m_driver.FixedColors;
            if (colors.Count == 0)
            {
               colorEqRB.Visible = false;
               colorNeqRB.Visible = false;
               colorSelectBox.Visible = false;
               onColorRB.Text = "LED is On";
               offColorRB.Text = "LED is Off";
            }
            else
            {
               this.customColorCB.Show();
               foreach (string color in colors)
               {
                  customColorCB.Items.Add(color);
               }
               customColorCB.SelectedIndex = 0;
            }
         }

         // to fill in the cb items
         ButtonChangedEvent(m_driver.NumButtons);
      }

      /// <summary>
      /// The btnID argument is ignored; the whole list is rebuilt from the driver. Calls from
      /// another thread are re-posted with BeginInvoke and return at once.
      /// </summary>
      void ButtonChangedEvent(int btnID)
      {
         if (this.InvokeRequired)
         {
            this.BeginInvoke(new PropertyButtonsChangedEvent(ButtonChangedEvent), btnID);
            return;
         }

         // Saved before Clear resets the selection, then restored below only if still in range
         // after the rebuild.
         int index = cbButtonSelect.SelectedIndex;
         cbButtonSelect.Items.Clear();

         int i = 0;
         // Indices whose info is null are skipped, so probing continues past NumButtons until that
         // many entries exist. For example, with 3 buttons and index 1 null, indices 0, 2 and 3
         // are added.
         while (cbButtonSelect.Items.Count < m_driver.NumButtons)
         {
            ButtonInfo info = m_driver.GetButtonInfo(i);
            if (info != null)
               cbButtonSelect.Items.Add(info);
            ++i;
         }

         if (index >= 0 && index < cbButtonSelect.Items.Count)
            cbButtonSelect.SelectedIndex = index;
      }

      string Prepend(DriverConditional conditional)
      {
         if (conditionType == CodeItemType.While)
            return "While " + conditional.RawDescription;
         else
            return "If " + conditional.RawDescription;
      }

      void isPressedRB_Click(object sender, EventArgs e)
      {
         ButtonTest(Conditional.BUTTON_PRESSED);
      }

      void isReleasedRB_Click(object sender, EventArgs e)
      {
         ButtonTest(Conditional.BUTTON_RELEASED);
      }

      void colorEqRB_Click(object sender, EventArgs e)
      {
         ButtonTest(Conditional.BUTTON_COLOR);
      }

      void colorNeqRB_Click(object sender, EventArgs e)
      {
         ButtonTest(Conditional.BUTTON_NOT_COLOR);
      }

      void onColorRB_Click(object sender, EventArgs e)
      {
         ButtonTest(Conditional.BUTTON_USING_ON_COLOR);
      }

      void offColorRB_Click(object sender, EventArgs e)
      {
         ButtonTest(Conditional.BUTTON_USING_OFF_COLOR);
      }

      /// <summary>
      /// Returns without raising anything when no button is selected or nobody listens. The color
      /// inputs are read up front even for tests that don't use them.
      /// </summary>
      void ButtonTest(Conditional cond)
      {
         Color color = this.colorSelectBox.BackColor;
         KnownColor kc = color.ToKnownColor();
         String fixedcolor = (this.customColorCB.SelectedItem == null) ? "" : this.customColorCB.SelectedItem.ToString();

         ButtonInfo button = cbButtonSelect.SelectedItem as ButtonInfo;
         if (button == null)
            return;

         if (CodeItemChanged != null)
         {
            // The enum name must match a key in the driver's Conditionals table.
            DriverConditional conditional = m_driver.Conditionals[cond.ToString()];
            string desc = Prepend(conditional);
            conditional.AddStaticParameter("BUTTON_ID", "INTEGER", button.Index.ToString());

            if (cond == Conditional.BUTTON_COLOR || cond == Conditional.BUTTON_NOT_COLOR)
            {
               string colorStr = "";

               // The visibility of the fixed-color list, not its contents, decides this branch.
               // The fixed name then goes into both the description and the parameter.
               if (this.customColorCB.Visible)
               {
                  desc = desc.Replace("COLOR", fixedcolor);
                  colorStr = fixedcolor;
               }
               else if (color.IsKnownColor)
               {
                  desc = desc.Replace("COLOR", kc.ToString());
                  colorStr = Utility.colorToString(color);
               }
               else
               {
                  desc = desc.Replace("COLOR", Utility.colorToString(color));
                  colorStr = Utility.colorToString(color);
               }
               conditional.AddStaticParameter("COLOR", "STRING", colorStr);
            }
            else if (!m_driver.LEDsHaveColor() && cond == Conditional.BUTTON_USING_ON_COLOR)
            {
               // For monochrome LEDs the whole description is replaced. Its BTN_ID placeholder is
               // still expanded below.
               desc = (conditionType == CodeItemType.While) ? "While NAME BTN_ID is ON" : "If NAME BTN_ID is ON";
            }
            else if (!m_driver.LEDsHaveColor() && cond == Conditional.BUTTON_USING_OFF_COLOR)
            {
               desc = (conditionType == CodeItemType.While) ? "While NAME BTN_ID is OFF" : "If NAME BTN_ID is OFF";
            }
            // With button index 2 this turns "BTN_ID" into "BTN_ID=2".
            desc = desc.Replace("BTN_ID", "BTN_ID=" + button.Index);

            conditional.OwnerId = button.Index;
            conditional.OwnerType = "device";

            CodeItemChanged(this.conditionType, desc, conditional.Data);
         }
      }

      /// <summary>
      /// Shared by the button list and the fixed-color list. It re-emits the test for whichever
      /// radio is checked.
      /// </summary>
      void comboBox_SelectedIndexChanged(object sender, EventArgs e)
      {
         ButtonInfo button = cbButtonSelect.SelectedItem as ButtonInfo;
         // With no button selected the item is cleared. Selecting index 0 then re-enters this
         // handler with a real button.
         if (button == null)
         {
            CodeItemChanged(this.conditionType, null, null);
            if (cbButtonSelect.Items.Count > 0)
               cbButtonSelect.SelectedIndex = 0;
            return;
         }

         // Buttons with fewer than one slot cannot take a color test, so both color options are
         // disabled and unchecked. The dispatch below then skips them.
         if (button.Slots < 1F)
         {
            colorEqRB.Enabled = false;
            colorNeqRB.Enabled = false;
            colorSelectBox.Enabled = false;
            colorEqRB.Checked = false;
            colorNeqRB.Checked = false;
         }
         else
         {
            colorEqRB.Enabled = true;
            colorNeqRB.Enabled = true;
            colorSelectBox.Enabled = true;
         }

         if (isPressedRB.Checked)
            ButtonTest(Conditional.BUTTON_PRESSED);
         else if (isReleasedRB.Checked)
            ButtonTest(Conditional.BUTTON_RELEASED);
         else if (colorEqRB.Checked)
            ButtonTest(Conditional.BUTTON_COLOR);
         else if (colorNeqRB.Checked)
            ButtonTest(Conditional.BUTTON_NOT_COLOR);
         else if (onColorRB.Checked)
            ButtonTest(Conditional.BUTTON_USING_ON_COLOR);
         else if (offColorRB.Checked)
            ButtonTest(Conditional.BUTTON_USING_OFF_COLOR);
         else
            CodeItemChanged(this.conditionType, null, null);
      }

      /// <summary>
      /// Asks Utility.getNewColor for a color and reapplies the current test only when the color
      /// actually changed.
      /// </summary>
      void colorSelectBox_Click(object sender, EventArgs e)
      {
         Color color = colorSelectBox.BackColor;
         Color newcolor = Utility.getNewColor(color);
         if (newcolor != color)
         {
            colorSelectBox.BackColor = newcolor;
            comboBox_SelectedIndexChanged(null, null);
         }
      }

      protected override void Dispose(bool disposing)
      {
         // Unsubscribed whether or not disposing is true, so the driver stops calling into this
         // control.
         m_driver.PropertyButtonEvent -= this.ButtonChangedEvent;

         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.ButtonNumberGroupBox = new System.Windows.Forms.GroupBox();
         this.customColorCB = new System.Windows.Forms.ComboBox();
         this.offColorRB = new System.Windows.Forms.RadioButton();
         this.onColorRB = new System.Windows.Forms.RadioButton();
         this.colorSelectBox = new System.Windows.Forms.PictureBox();
         this.cbButtonSelect = new System.Windows.Forms.ComboBox();
         this.colorNeqRB = new System.Windows.Forms.RadioButton();
         this.colorEqRB = new System.Windows.Forms.RadioButton();
         this.isReleasedRB = new System.Windows.Forms.RadioButton();
         this.isPressedRB = new System.Windows.Forms.RadioButton();
         this.ButtonNumberGroupBox.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.colorSelectBox)).BeginInit();
         this.SuspendLayout();
         // 
         // ButtonNumberGroupBox
         // 
         this.ButtonNumberGroupBox.Controls.Add(this.customColorCB);
         this.ButtonNumberGroupBox.Controls.Add(this.offColorRB);
         this.ButtonNumberGroupBox.Controls.Add(this.onColorRB);
         this.ButtonNumberGroupBox.Controls.Add(this.colorSelectBox);
         this.ButtonNumberGroupBox.Controls.Add(this.cbButtonSelect);
         this.ButtonNumberGroupBox.Controls.Add(this.colorNeqRB);
         this.ButtonNumberGroupBox.Controls.Add(this.colorEqRB);
         this.ButtonNumberGroupBox.Controls.Add(this.isReleasedRB);
         this.ButtonNumberGroupBox.Controls.Add(this.isPressedRB);
         this.ButtonNumberGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
         this.ButtonNumberGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.ButtonNumberGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ButtonNumberGroupBox.Location = new System.Drawing.Point(0, 0);
         this.ButtonNumberGroupBox.Name = "ButtonNumberGroupBox";
         this.ButtonNumberGroupBox.Size = new System.Drawing.Size(287, 149);
         this.ButtonNumberGroupBox.TabIndex = 6;
         this.ButtonNumberGroupBox.TabStop = false;
         this.ButtonNumberGroupBox.Text = "Button Tests";
         // 
         // customColorCB
         // 
         this.customColorCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.customColorCB.FormattingEnabled = true;
         this.customColorCB.Location = new System.Drawing.Point(148, 24);
         this.customColorCB.Name = "customColorCB";
         this.customColorCB.Size = new System.Drawing.Size(136, 21);
         this.customColorCB.TabIndex = 41;
         this.customColorCB.Visible = false;
         this.customColorCB.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
         // 
         // offColorRB
         // 
         this.offColorRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.offColorRB.Location = new System.Drawing.Point(157, 115);
         this.offColorRB.Name = "offColorRB";
         this.offColorRB.Size = new System.Drawing.Size(104, 24);
         this.offColorRB.TabIndex = 23;
         this.offColorRB.Text = "LED Off Color";
         this.offColorRB.Click += new System.EventHandler(this.offColorRB_Click);
         // 
         // onColorRB
         // 
         this.onColorRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.onColorRB.Location = new System.Drawing.Point(16, 115);
         this.onColorRB.Name = "onColorRB";
         this.onColorRB.Size = new System.Drawing.Size(104, 24);
         this.onColorRB.TabIndex = 22;
         this.onColorRB.Text = "LED On Color";
         this.onColorRB.Click += new System.EventHandler(this.onColorRB_Click);
         // 
         // colorSelectBox
         // 
         this.colorSelectBox.BackColor = System.Drawing.Color.White;
         this.colorSelectBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.colorSelectBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.colorSelectBox.Location = new System.Drawing.Point(180, 29);
         this.colorSelectBox.Name = "colorSelectBox";
         this.colorSelectBox.Size = new System.Drawing.Size(57, 16);
         this.colorSelectBox.TabIndex = 21;
         this.colorSelectBox.TabStop = false;
         this.colorSelectBox.Click += new System.EventHandler(this.colorSelectBox_Click);
         // 
         // cbButtonSelect
         // 
         this.cbButtonSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cbButtonSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.cbButtonSelect.FormattingEnabled = true;
         this.cbButtonSelect.Location = new System.Drawing.Point(16, 25);
         this.cbButtonSelect.Name = "cbButtonSelect";
         this.cbButtonSelect.Size = new System.Drawing.Size(121, 21);
         this.cbButtonSelect.TabIndex = 5;
         this.cbButtonSelect.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
         // 
         // colorNeqRB
         // 
         this.colorNeqRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.colorNeqRB.Location = new System.Drawing.Point(157, 85);
         this.colorNeqRB.Name = "colorNeqRB";
         this.colorNeqRB.Size = new System.Drawing.Size(104, 24);
         this.colorNeqRB.TabIndex = 3;
         this.colorNeqRB.Text = "LED Color Not";
         this.colorNeqRB.Click += new System.EventHandler(this.colorNeqRB_Click);
         // 
         // colorEqRB
         // 
         this.colorEqRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.colorEqRB.Location = new System.Drawing.Point(16, 85);
         this.colorEqRB.Name = "colorEqRB";
         this.colorEqRB.Size = new System.Drawing.Size(120, 24);
         this.colorEqRB.TabIndex = 2;
         this.colorEqRB.Text = "LED Color Equals";
         this.colorEqRB.Click += new System.EventHandler(this.colorEqRB_Click);
         // 
         // isReleasedRB
         // 
         this.isReleasedRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.isReleasedRB.Location = new System.Drawing.Point(157, 55);
         this.isReleasedRB.Name = "isReleasedRB";
         this.isReleasedRB.Size = new System.Drawing.Size(104, 24);
         this.isReleasedRB.TabIndex = 1;
         this.isReleasedRB.Text = "Is Released";
         this.isReleasedRB.Click += new System.EventHandler(this.isReleasedRB_Click);
         // 
         // isPressedRB
         // 
         this.isPressedRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.isPressedRB.Location = new System.Drawing.Point(16, 55);
         this.isPressedRB.Name = "isPressedRB";
         this.isPressedRB.Size = new System.Drawing.Size(104, 24);
         this.isPressedRB.TabIndex = 0;
         this.isPressedRB.Text = "Is Pressed";
         this.isPressedRB.Click += new System.EventHandler(this.isPressedRB_Click);
         // 
         // ConditionalsControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.White;
         this.Controls.Add(this.ButtonNumberGroupBox);
         this.Name = "ConditionalsControl";
         this.Size = new System.Drawing.Size(287, 153);
         this.Load += new System.EventHandler(this.ConditionalsControl_Load);
         this.ButtonNumberGroupBox.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.colorSelectBox)).EndInit();
         this.ResumeLayout(false);

      }
      #endregion
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.GroupBox ButtonNumberGroupBox;
      private System.Windows.Forms.RadioButton colorNeqRB;
      private System.Windows.Forms.RadioButton colorEqRB;
      private System.Windows.Forms.RadioButton isReleasedRB;
      private System.Windows.Forms.RadioButton isPressedRB;
      private System.Windows.Forms.ComboBox cbButtonSelect;
      private PictureBox colorSelectBox;
      private RadioButton offColorRB;
      private RadioButton onColorRB;
      private ComboBox customColorCB;
   }
}
