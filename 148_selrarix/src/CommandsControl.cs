/*
 * Builds command code items for an auto-off light. Each radio button click, and each change of the
 * numeric time while its button is checked, creates a DriverCommand. The command's data and a text
 * description go to CodeItemChanged subscribers as a Function item. The driver passed in is kept
 * and asked for its properties once on construction.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;

namespace selrarix
{
	public class CommandsControl : UserControl, ICodeItemControl
	{
		public event CodeItemChangedEventHandler CodeItemChanged;
		private Driver m_driver;
		private System.Windows.Forms.GroupBox commandsGB;
		private RadioButton autoOffRB;
		private NumericUpDown autoOffNumeric;
		private RadioButton resetAutoOffRB;
		private RadioButton disableAutoOffRB;
		private System.ComponentModel.IContainer components = null;

		public CommandsControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
			// Runs after InitializeComponent; GetProperties sends GET_PROPERTIES to the driver and
			// feeds the reply through its parser.
			m_driver.GetProperties();
		}

		#region Commands Page
		/// <summary>
		/// Also handles autoOffNumeric.ValueChanged, so a change of the number raises a new
		/// code item while autoOffRB is checked. The numeric range is 30 to 14400, so a value of 30 sends TIME 30.
		/// </summary>
		private void autoOffRB_Click(object sender, EventArgs e)
		{
			// A ValueChanged from the numeric box while another option is selected raises nothing,
			// so editing the number alone does not replace the chosen command.
			if (sender == autoOffNumeric && !autoOffRB.Checked)
				return;
			int autoTimer = (int)autoOffNumeric.Value;
			DriverCommand command = new DriverCommand("SET_AUTO_OFF");
			command.AddStaticParameter("TIME", autoTimer);
			string description = "";
			if (autoTimer > 0)
			{
				description = "Set the auto-off time on NAME to " + autoTimer.ToString() + " seconds";
			}
			else
			{
				description = "Turn off auto-off functionality on NAME";
			}

			// With no subscriber the command is built and dropped.
			if (CodeItemChanged != null)
				CodeItemChanged(CodeItemType.Function, description, command.Data);
		}

		private void disableAutoOffRB_Click(object sender, EventArgs e)
		{
			DriverCommand command = new DriverCommand("SET_AUTO_OFF");
			// A time of 0 marks auto-off as disabled, the same value Driver.AutoOffEnabled sends
			// when set to false.
			command.AddStaticParameter("TIME", 0);
			string description = "Turn off auto-off functionality on NAME";

			if (CodeItemChanged != null)
				CodeItemChanged(CodeItemType.Function, description, command.Data);
		}

		private void resetAutoOffRB_Click(object sender, EventArgs e)
		{
			// Carries no parameters; only the command name is sent.
			DriverCommand command = new DriverCommand("RESTART_AUTO_OFF");
			string description = "Restart auto-off timer on NAME";

			if (CodeItemChanged != null)
				CodeItemChanged(CodeItemType.Function, description, command.Data);
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.commandsGB = new System.Windows.Forms.GroupBox();
            this.disableAutoOffRB = new System.Windows.Forms.RadioButton();
            this.resetAutoOffRB = new System.Windows.Forms.RadioButton();
            this.autoOffNumeric = new System.Windows.Forms.NumericUpDown();
            this.autoOffRB = new System.Windows.Forms.RadioButton();
            this.commandsGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoOffNumeric)).BeginInit();
            this.SuspendLayout();
            // 
            // commandsGB
            // 
            this.commandsGB.Controls.Add(this.disableAutoOffRB);
            this.commandsGB.Controls.Add(this.resetAutoOffRB);
            this.commandsGB.Controls.Add(this.autoOffNumeric);
            this.commandsGB.Controls.Add(this.autoOffRB);
            this.commandsGB.Dock = System.Windows.Forms.DockStyle.Top;
            this.commandsGB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.commandsGB.Location = new System.Drawing.Point(0, 0);
            this.commandsGB.Name = "commandsGB";
            this.commandsGB.Size = new System.Drawing.Size(336, 93);
            this.commandsGB.TabIndex = 6;
            this.commandsGB.TabStop = false;
            this.commandsGB.Text = "Misc. Commands";
            // 
            // disableAutoOffRB
            // 
            this.disableAutoOffRB.AutoSize = true;
            this.disableAutoOffRB.Location = new System.Drawing.Point(7, 44);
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
            this.resetAutoOffRB.Location = new System.Drawing.Point(7, 65);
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
            this.autoOffNumeric.Location = new System.Drawing.Point(182, 21);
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
            this.autoOffRB.Location = new System.Drawing.Point(7, 21);
            this.autoOffRB.Name = "autoOffRB";
            this.autoOffRB.Size = new System.Drawing.Size(126, 17);
            this.autoOffRB.TabIndex = 35;
            this.autoOffRB.TabStop = true;
            this.autoOffRB.Text = "Set Auto Off Time";
            this.autoOffRB.UseVisualStyleBackColor = true;
            this.autoOffRB.Click += new System.EventHandler(this.autoOffRB_Click);
            // 
            // CommandsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.commandsGB);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(336, 95);
            this.commandsGB.ResumeLayout(false);
            this.commandsGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoOffNumeric)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
