/*
 * Offers a command picker for a lighting device: the user picks a backlight color in a swatch, and
 * the control raises CodeItemChanged with a SET_BACKLIGHT_COLOR command and a readable action
 * text. On construction the control asks the driver for its properties, and on load the driver's
 * model decides whether the group box is shortened.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;

namespace quarania
{
    /// <summary>
    /// Summary description for CommandsControl.
    /// </summary>
    public class CommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
    {
        private Driver m_driver;
        public event CodeItemChangedEventHandler CodeItemChanged;
        private PictureBox colorSelectBox;
        private GroupBox commandsGB;
        private RadioButton backlightRB;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public CommandsControl(Driver driver)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            m_driver = driver;
            // Called after the designer controls exist, so the driver's settings are refreshed
            // from the device before the control is used.
            m_driver.GetProperties();
        }

        private void colorSelectBox_Click(object sender, EventArgs e)
        {
            Color col = colorSelectBox.BackColor;
            // Utility.getNewColor is given the swatch's current color as the starting point. Only
            // a different color updates the swatch and emits the backlight command again, so
            // picking the same color raises nothing.
            Color newCol = Utility.getNewColor(col);
            if (newCol != col)
            {
                colorSelectBox.BackColor = newCol;
                backlightRB_Click(null, null);
            }
        }

        private void backlightRB_Click(object sender, System.EventArgs e)
        {
            // The color comes from the swatch, not from the driver. With the designer default of
            // White, which is a known color, the text reads "Set backlight color on NAME to
            // White"; a color that is not a known color is written with Utility.colorToString
            // instead.
            Color col = colorSelectBox.BackColor;
            DriverCommand cmd = new DriverCommand("SET_BACKLIGHT_COLOR");
            cmd.AddStaticParameter("COLOR", Utility.colorToString(col));
            string actionStr = "Set backlight color on NAME to ";
            if (col.IsKnownColor)
                actionStr += col.ToKnownColor().ToString();
            else
                actionStr += Utility.colorToString(col);
            // Nothing is raised when no handler is attached.
            if (CodeItemChanged != null)
            {
                CodeItemChanged(CodeItemType.Command, actionStr, cmd.Data);
            }
        }

        private void CommandsControl_Load(object sender, EventArgs e)
        {
            if (m_driver.IsKeypadOnly)
            {
                // Keypad-only models lose 50 pixels of group box height, taking the designer's 121
                // down to 71.
                commandsGB.Height -= 50;
            }
        }

        private void resetAutoOffRB_Click(object sender, EventArgs e)
        {
            DriverCommand cmd = new DriverCommand("RESTART_AUTO_OFF");                       
            string actionStr = "Restart auto-off timer on NAME";
            if (CodeItemChanged != null)
            {
                CodeItemChanged(CodeItemType.Command, actionStr, cmd.Data);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }


            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.colorSelectBox = new System.Windows.Forms.PictureBox();
            this.commandsGB = new System.Windows.Forms.GroupBox();
            this.backlightRB = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.colorSelectBox)).BeginInit();
            this.commandsGB.SuspendLayout();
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
            this.commandsGB.Controls.Add(this.backlightRB);
            this.commandsGB.Controls.Add(this.colorSelectBox);
            this.commandsGB.Dock = System.Windows.Forms.DockStyle.Top;
            this.commandsGB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.commandsGB.Location = new System.Drawing.Point(0, 0);
            this.commandsGB.Name = "commandsGB";
            this.commandsGB.Size = new System.Drawing.Size(336, 121);
            this.commandsGB.TabIndex = 6;
            this.commandsGB.TabStop = false;
            this.commandsGB.Text = "Misc. Commands";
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
            this.backlightRB.CheckedChanged += new System.EventHandler(this.backlightRB_CheckedChanged);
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
            this.ResumeLayout(false);

        }


        private void backlightRB_CheckedChanged(object sender, EventArgs e)
        {

        }

    }
}
