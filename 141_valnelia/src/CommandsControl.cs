/*
 * Offers miscellaneous device commands as radio buttons. On each click it builds a DriverCommand
 * and raises CodeItemChanged with a readable description and the command's data, rather than
 * sending anything to the driver itself. The backlight option takes its color from a clickable
 * swatch. The auto-off option takes its time from a numeric box whose changes also raise the
 * event. On load, keypad-only devices have the auto-off choices hidden.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common.Driver;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace valnelia
{
    public class CommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
    {
        private Driver m_driver;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox colorSelectBox;
        private System.Windows.Forms.GroupBox commandsGB;
        private System.Windows.Forms.RadioButton backlightRB;
        private System.Windows.Forms.RadioButton autoOffRB;
        private System.Windows.Forms.NumericUpDown autoOffNumeric;
        private System.Windows.Forms.RadioButton resetAutoOffRB;
        private System.Windows.Forms.RadioButton disableAutoOffRB;

        public event CodeItemChangedEventHandler CodeItemChanged;

        /// <summary>
        /// The driver's properties are fetched here, before the Load handler reads its IsKeypadOnly
        /// flag.
        /// </summary>
        public CommandsControl(Driver driver)
        {
            InitializeComponent();

            m_driver = driver;

            m_driver.GetProperties();
        }

        /// <summary>
        /// Utility.getNewColor starts from the swatch's current color. Only an actual change
        /// updates the swatch and re-raises the backlight command. It does so by calling that click
        /// handler directly, which ignores its arguments, so nulls are passed.
        /// </summary>
        private void colorSelectBox_Click(object sender, System.EventArgs e)
        {
            Color oldColor = colorSelectBox.BackColor;
            Color newColor = Utility.getNewColor(oldColor);
            if (newColor != oldColor)
            {
                colorSelectBox.BackColor = newColor;
                backlightRB_Click(null, null);
            }
        }

        private void backlightRB_Click(object sender, System.EventArgs e)
        {
            Color newColor = colorSelectBox.BackColor;

            DriverCommand c = new DriverCommand("SET_BACKLIGHT_COLOR");
            c.AddStaticParameter("COLOR", Utility.colorToString(newColor));

            string text = "Set backlight color on NAME to ";
            // Named colors are described by name, for example Color.Red gives "Red". Other colors
            // use the same string form as the COLOR parameter.
            if (newColor.IsKnownColor)
            {
                text += newColor.ToKnownColor().ToString();
            }
            else
            {
                text += Utility.colorToString(newColor);
            }

            if (CodeItemChanged != null)
                CodeItemChanged(CodeItemType.Command, text, c.Data);
        }

        /// <summary>
        /// Also wired to the numeric box's ValueChanged event, so stepping the value raises a new
        /// command. The designer bounds the box to 30 through 14400. A value of 90 gives "Set the
        /// auto-off time on NAME to 90 seconds", while zero would choose the turn-off wording.
        /// </summary>
        private void autoOffRB_Click(object sender, System.EventArgs e)
        {
            int time = (int)autoOffNumeric.Value;

            DriverCommand c = new DriverCommand("SET_AUTO_OFF");
            c.AddStaticParameter("TIME", time);

            string str;
            if (time > 0)
            {
                str = "Set the auto-off time on NAME to " + time.ToString() + " seconds";
            }
            else
            {
                str = "Turn off auto-off functionality on NAME";
            }

            if (CodeItemChanged != null)
                CodeItemChanged(CodeItemType.Command, str, c.Data);
        }

        /// <summary>
        /// A TIME of 0 matches the encoding autoOffRB_Click uses for its turn-off case.
        /// </summary>
        private void disableAutoOffRB_Click(object sender, System.EventArgs e)
        {
            DriverCommand c = new DriverCommand("SET_AUTO_OFF");
            c.AddStaticParameter("TIME", 0);

            string str = "Turn off auto-off functionality on NAME";

            if (CodeItemChanged != null)
                CodeItemChanged(CodeItemType.Command, str, c.Data);
        }

        private void CommandsControl_Load(object sender, System.EventArgs e)
        {
            if (m_driver.IsKeypadOnly)
            {
                autoOffNumeric.Hide();
                autoOffRB.Hide();
                disableAutoOffRB.Hide();
                resetAutoOffRB.Hide();
                // Takes back the vertical space of the hidden rows so the group box leaves no gap
                // below the backlight option.
                commandsGB.Height -= 50;
            }
        }

        private void resetAutoOffRB_Click(object sender, System.EventArgs e)
        {
            DriverCommand c = new DriverCommand("RESTART_AUTO_OFF");

            string str = "Restart auto-off timer on NAME";

            if (CodeItemChanged != null)
                CodeItemChanged(CodeItemType.Command, str, c.Data);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.colorSelectBox = new System.Windows.Forms.PictureBox();
            this.commandsGB = new System.Windows.Forms.GroupBox();
            this.disableAutoOffRB = new System.Windows.Forms.RadioButton();
            this.resetAutoOffRB = new System.Windows.Forms.RadioButton();
            this.autoOffNumeric = new System.Windows.Forms.NumericUpDown();
            this.autoOffRB = new System.Windows.Forms.RadioButton();
            this.backlightRB = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.colorSelectBox)).BeginInit();
            this.commandsGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoOffNumeric)).BeginInit();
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
            this.colorSelectBox.Click += new System.EventHandler(this.colorSelectBox_Click);
            // 
            // commandsGB
            // 
            this.commandsGB.Controls.Add(this.disableAutoOffRB);
            this.commandsGB.Controls.Add(this.resetAutoOffRB);
            this.commandsGB.Controls.Add(this.autoOffNumeric);
            this.commandsGB.Controls.Add(this.autoOffRB);
            this.commandsGB.Controls.Add(this.backlightRB);
            this.commandsGB.Controls.Add(this.colorSelectBox);
            this.commandsGB.Dock = System.Windows.Forms.DockStyle.Top;
            this.commandsGB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.commandsGB.Location = new System.Drawing.Point( 0, 0);
            this.commandsGB.Name = "commandsGB";
            this.commandsGB.Size = new System.Drawing.Size(336, 121);
            this.commandsGB.TabIndex = 6;
            this.commandsGB.TabStop = false;
            this.commandsGB.Text = "Misc. Commands";
            // 
            // disableAutoOffRB
            // 
            this.disableAutoOffRB.AutoSize = true;
            this.disableAutoOffRB.Location = new System.Drawing.Point(7, 67);
            this.disableAutoOffRB.Name = "disableAutoOffRB";
            this.disableAutoOffRB.Size = new System.Drawing.Size(118, 17);
            this.disableAutoOffRB.TabIndex = 38;
            this.disableAutoOffRB.TabStop = true;
            this.disableAutoOffRB.Text = "Disable Auto Off";
            this.disableAutoOffRB.UseVisualStyleBackColor = true;
            this.disableAutoOffRB.Click += new System.EventHandler(this.disableAutoOffRB_Click);
            // 
            // resetAutoOffRB
            // 
            this.resetAutoOffRB.AutoSize = true;
            this.resetAutoOffRB.Location = new System.Drawing.Point(7, 88);
            this.resetAutoOffRB.Name = "resetAutoOffRB";
            this.resetAutoOffRB.Size = new System.Drawing.Size(152, 17);
            this.resetAutoOffRB.TabIndex = 37;
            this.resetAutoOffRB.TabStop = true;
            this.resetAutoOffRB.Text = "Restart Auto Off Timer";
            this.resetAutoOffRB.UseVisualStyleBackColor = true;
            this.resetAutoOffRB.Click += new System.EventHandler(this.resetAutoOffRB_Click);
            // 
            // autoOffNumeric
            // 
            this.autoOffNumeric.Location = new System.Drawing.Point(182, 44);
            this.autoOffNumeric.Maximum = new decimal(new int[] {
            14400,
            0,
            0,
            0});
            this.autoOffNumeric.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.autoOffNumeric.Name = "autoOffNumeric";
            this.autoOffNumeric.Size = new System.Drawing.Size(57, 20);
            this.autoOffNumeric.TabIndex = 36;
            this.autoOffNumeric.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.autoOffNumeric.ValueChanged += new System.EventHandler(this.autoOffRB_Click);
            // 
            // autoOffRB
            // 
            this.autoOffRB.AutoSize = true;
            this.autoOffRB.Location = new System.Drawing.Point(7, 44);
            this.autoOffRB.Name = "autoOffRB";
            this.autoOffRB.Size = new System.Drawing.Size(126, 17);
            this.autoOffRB.TabIndex = 35;
            this.autoOffRB.TabStop = true;
            this.autoOffRB.Text = "Set Auto Off Time";
            this.autoOffRB.UseVisualStyleBackColor = true;
            this.autoOffRB.Click += new System.EventHandler(this.autoOffRB_Click);
            // 
            // backlightRB
            // 
            this.backlightRB.AutoSize = true;
            this.backlightRB.Location = new System.Drawing.Point(7, 21);
            this.backlightRB.Name = "backlightRB";
            this.backlightRB.Size = new System.Drawing.Size(134, 17);
            this.backlightRB.TabIndex = 33;
            this.backlightRB.TabStop = true;
            this.backlightRB.Text = "Set Backlight Color";
            this.backlightRB.UseVisualStyleBackColor = true;
            this.backlightRB.Click += new System.EventHandler(this.backlightRB_Click);
            // 
            // CommandsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.commandsGB);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(336, 124);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.colorSelectBox)).EndInit();
            this.commandsGB.ResumeLayout(false);
            this.commandsGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoOffNumeric)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
