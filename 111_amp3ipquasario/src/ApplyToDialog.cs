/*
 * Modal dialog that shows one checkbox per driver output, for at most eight outputs, and edits
 * each output's replication flag. On load, each visible checkbox takes its label from that
 * output's setting and its check state from the driver. Each click writes the new flag straight to
 * the driver, so closing with Cancel does not undo changes made while the dialog was open. Apply
 * and Cancel only set DialogResult and close the dialog. The caller reads the result to decide
 * whether to act on the flags.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Quasario.Client.Settings;
using Quasario.Client;

namespace amp3_ip_quasario
{
	public class ApplyToDialog : Quasario.Client.Settings.SizeManagedForm
	{
		private System.Windows.Forms.CheckBox OutputZone1_checkBox;
		private System.Windows.Forms.CheckBox OutputZone2_checkBox;
		private System.Windows.Forms.CheckBox OutputZone3_checkBox;
		private System.Windows.Forms.CheckBox OutputZone4_checkBox;
		private System.Windows.Forms.CheckBox OutputZone5_checkBox;
		private System.Windows.Forms.CheckBox OutputZone6_checkBox;
		private System.Windows.Forms.CheckBox OutputZone7_checkBox;
		private System.Windows.Forms.CheckBox OutputZone8_checkBox;
		private System.Windows.Forms.Button Apply_button;
		private System.Windows.Forms.Button Cancel_button;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
        /// <summary>
        /// Driver whose outputs and replication flags the dialog reads and writes. It stays null
        /// when the parameterless constructor is used, and then the load handler leaves every
        /// checkbox hidden.
        /// </summary>
        private Driver m_MyDriver;

        
		public ApplyToDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// Use this constructor when the dialog is shown for real, because only it supplies the
        /// driver that the load and click handlers use.
        /// </summary>
        public ApplyToDialog(Driver MyDriver)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            m_MyDriver = MyDriver;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose call, and only then are the designer
			// components released. The base class is always given the call.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.OutputZone1_checkBox = new System.Windows.Forms.CheckBox();
            this.OutputZone2_checkBox = new System.Windows.Forms.CheckBox();
            this.OutputZone3_checkBox = new System.Windows.Forms.CheckBox();
            this.OutputZone4_checkBox = new System.Windows.Forms.CheckBox();
            this.OutputZone5_checkBox = new System.Windows.Forms.CheckBox();
            this.OutputZone6_checkBox = new System.Windows.Forms.CheckBox();
            this.OutputZone7_checkBox = new System.Windows.Forms.CheckBox();
            this.OutputZone8_checkBox = new System.Windows.Forms.CheckBox();
            this.Apply_button = new System.Windows.Forms.Button();
            this.Cancel_button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // OutputZone1_checkBox
            // 
            this.OutputZone1_checkBox.Location = new System.Drawing.Point(16, 24);
            this.OutputZone1_checkBox.Name = "OutputZone1_checkBox";
            this.OutputZone1_checkBox.Size = new System.Drawing.Size(224, 24);
            this.OutputZone1_checkBox.TabIndex = 0;
            this.OutputZone1_checkBox.Tag = "0";
            this.OutputZone1_checkBox.Text = "Output Zone 1";
            this.OutputZone1_checkBox.Visible = false;
            this.OutputZone1_checkBox.Click += new System.EventHandler(this.OutputZones_checkBox_Click);
            // 
            // OutputZone2_checkBox
            // 
            this.OutputZone2_checkBox.Location = new System.Drawing.Point(16, 56);
            this.OutputZone2_checkBox.Name = "OutputZone2_checkBox";
            this.OutputZone2_checkBox.Size = new System.Drawing.Size(224, 24);
            this.OutputZone2_checkBox.TabIndex = 1;
            this.OutputZone2_checkBox.Tag = "1";
            this.OutputZone2_checkBox.Text = "Output Zone 2";
            this.OutputZone2_checkBox.Visible = false;
            this.OutputZone2_checkBox.Click += new System.EventHandler(this.OutputZones_checkBox_Click);
            // 
            // OutputZone3_checkBox
            // 
            this.OutputZone3_checkBox.Location = new System.Drawing.Point(16, 88);
            this.OutputZone3_checkBox.Name = "OutputZone3_checkBox";
            this.OutputZone3_checkBox.Size = new System.Drawing.Size(224, 24);
            this.OutputZone3_checkBox.TabIndex = 2;
            this.OutputZone3_checkBox.Tag = "2";
            this.OutputZone3_checkBox.Text = "Output Zone 3";
            this.OutputZone3_checkBox.Visible = false;
            this.OutputZone3_checkBox.Click += new System.EventHandler(this.OutputZones_checkBox_Click);
            // 
            // OutputZone4_checkBox
            // 
            this.OutputZone4_checkBox.Location = new System.Drawing.Point(16, 120);
            this.OutputZone4_checkBox.Name = "OutputZone4_checkBox";
            this.OutputZone4_checkBox.Size = new System.Drawing.Size(224, 24);
            this.OutputZone4_checkBox.TabIndex = 3;
            this.OutputZone4_checkBox.Tag = "3";
            this.OutputZone4_checkBox.Text = "Output Zone 4";
            this.OutputZone4_checkBox.Visible = false;
            this.OutputZone4_checkBox.Click += new System.EventHandler(this.OutputZones_checkBox_Click);
            // 
            // OutputZone5_checkBox
            // 
            this.OutputZone5_checkBox.Location = new System.Drawing.Point(16, 152);
            this.OutputZone5_checkBox.Name = "OutputZone5_checkBox";
            this.OutputZone5_checkBox.Size = new System.Drawing.Size(224, 24);
            this.OutputZone5_checkBox.TabIndex = 4;
            this.OutputZone5_checkBox.Tag = "4";
            this.OutputZone5_checkBox.Text = "Output Zone 5";
            this.OutputZone5_checkBox.Visible = false;
            this.OutputZone5_checkBox.Click += new System.EventHandler(this.OutputZones_checkBox_Click);
            // 
            // OutputZone6_checkBox
            // 
            this.OutputZone6_checkBox.Location = new System.Drawing.Point(16, 184);
            this.OutputZone6_checkBox.Name = "OutputZone6_checkBox";
            this.OutputZone6_checkBox.Size = new System.Drawing.Size(224, 24);
            this.OutputZone6_checkBox.TabIndex = 5;
            this.OutputZone6_checkBox.Tag = "5";
            this.OutputZone6_checkBox.Text = "Output Zone 6";
            this.OutputZone6_checkBox.Visible = false;
            this.OutputZone6_checkBox.Click += new System.EventHandler(this.OutputZones_checkBox_Click);
            // 
            // OutputZone7_checkBox
            // 
            this.OutputZone7_checkBox.Location = new System.Drawing.Point(16, 216);
            this.OutputZone7_checkBox.Name = "OutputZone7_checkBox";
            this.OutputZone7_checkBox.Size = new System.Drawing.Size(224, 24);
            this.OutputZone7_checkBox.TabIndex = 6;
            this.OutputZone7_checkBox.Tag = "6";
            this.OutputZone7_checkBox.Text = "Output Zone 7";
            this.OutputZone7_checkBox.Visible = false;
            this.OutputZone7_checkBox.Click += new System.EventHandler(this.OutputZones_checkBox_Click);
            // 
            // OutputZone8_checkBox
            // 
            this.OutputZone8_checkBox.Location = new System.Drawing.Point(16, 248);
            this.OutputZone8_checkBox.Name = "OutputZone8_checkBox";
            this.OutputZone8_checkBox.Size = new System.Drawing.Size(224, 24);
            this.OutputZone8_checkBox.TabIndex = 7;
            this.OutputZone8_checkBox.Tag = "7";
            this.OutputZone8_checkBox.Text = "Output Zone 8";
            this.OutputZone8_checkBox.Visible = false;
            this.OutputZone8_checkBox.Click += new System.EventHandler(this.OutputZones_checkBox_Click);
            // 
            // Apply_button
            // 
            this.Apply_button.Location = new System.Drawing.Point(152, 296);
            this.Apply_button.Name = "Apply_button";
            this.Apply_button.Size = new System.Drawing.Size(75, 23);
            this.Apply_button.TabIndex = 8;
            this.Apply_button.Text = "Apply";
            this.Apply_button.Click += new System.EventHandler(this.Apply_button_Click);
            // 
            // Cancel_button
            // 
            this.Cancel_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel_button.Location = new System.Drawing.Point(24, 296);
            this.Cancel_button.Name = "Cancel_button";
            this.Cancel_button.Size = new System.Drawing.Size(75, 23);
            this.Cancel_button.TabIndex = 9;
            this.Cancel_button.Text = "Cancel";
            this.Cancel_button.Click += new System.EventHandler(this.Cancel_button_Click);
            // 
            // ApplyToDialog
            // 
            this.AcceptButton = this.Apply_button;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.Cancel_button;
            this.ClientSize = new System.Drawing.Size(248, 342);
            this.Controls.Add(this.Cancel_button);
            this.Controls.Add(this.Apply_button);
            this.Controls.Add(this.OutputZone8_checkBox);
            this.Controls.Add(this.OutputZone7_checkBox);
            this.Controls.Add(this.OutputZone6_checkBox);
            this.Controls.Add(this.OutputZone5_checkBox);
            this.Controls.Add(this.OutputZone4_checkBox);
            this.Controls.Add(this.OutputZone3_checkBox);
            this.Controls.Add(this.OutputZone2_checkBox);
            this.Controls.Add(this.OutputZone1_checkBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ApplyToDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Apply to Output Zones";
            this.Load += new System.EventHandler(this.ApplyToDialog_Load);
            this.ResumeLayout(false);

		}		
		#endregion

        /// <summary>
        /// Checkboxes start hidden in the designer and are shown here only for indexes below
        /// OutputCount. The switch has no case past 7, so outputs beyond the eighth get no
        /// checkbox. For example, an OutputCount of 3 shows zones 1 to 3 and leaves 4 to 8 hidden.
        /// </summary>
        private void ApplyToDialog_Load(object sender, EventArgs e)
        {
            if (m_MyDriver != null)
            {
                for (int idx = 0; idx < m_MyDriver.OutputCount; idx++)
                {
                    switch (idx)
                    {
                        case 0:
                            OutputZone1_checkBox.Visible = true;
                            // Setting Checked from code does not raise Click, so filling in the
                            // initial states does not write anything back to the driver.
                            OutputZone1_checkBox.Checked = m_MyDriver.GetReplicationFlag(idx);
                            // The label text set in the designer is replaced by the string form of
                            // the output's setting object.
                            OutputZone1_checkBox.Text = m_MyDriver.GetOutputSetting(idx).ToString();
                            break;
                        case 1:
                            OutputZone2_checkBox.Visible = true;
                            OutputZone2_checkBox.Checked = m_MyDriver.GetReplicationFlag(idx);
                            OutputZone2_checkBox.Text = m_MyDriver.GetOutputSetting(idx).ToString();
                            break;
                        case 2:
                            OutputZone3_checkBox.Visible = true;
                            OutputZone3_checkBox.Checked = m_MyDriver.GetReplicationFlag(idx);
                            OutputZone3_checkBox.Text = m_MyDriver.GetOutputSetting(idx).ToString();
                            break;
                        case 3:
                            OutputZone4_checkBox.Visible = true;
                            OutputZone4_checkBox.Checked = m_MyDriver.GetReplicationFlag(idx);
                            OutputZone4_checkBox.Text = m_MyDriver.GetOutputSetting(idx).ToString();
                            break;
                        case 4:
                            OutputZone5_checkBox.Visible = true;
                            OutputZone5_checkBox.Checked = m_MyDriver.GetReplicationFlag(idx);
                            OutputZone5_checkBox.Text = m_MyDriver.GetOutputSetting(idx).ToString();
                            break;
                        case 5:
                            OutputZone6_checkBox.Visible = true;
                            OutputZone6_checkBox.Checked = m_MyDriver.GetReplicationFlag(idx);
                            OutputZone6_checkBox.Text = m_MyDriver.GetOutputSetting(idx).ToString();
                            break;
                        case 6:
                            OutputZone7_checkBox.Visible = true;
                            OutputZone7_checkBox.Checked = m_MyDriver.GetReplicationFlag(idx);
                            OutputZone7_checkBox.Text = m_MyDriver.GetOutputSetting(idx).ToString();
                            break;
                        case 7:
                            OutputZone8_checkBox.Visible = true;
                            OutputZone8_checkBox.Checked = m_MyDriver.GetReplicationFlag(idx);
                            OutputZone8_checkBox.Text = m_MyDriver.GetOutputSetting(idx).ToString();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Apply writes nothing itself, because each flag was already sent to the driver when its
        /// box was clicked. The OK result only tells the caller to go ahead.
        /// </summary>
        private void Apply_button_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The designer already gives this button a DialogResult of Cancel and makes it the form's
        /// CancelButton. Here the same result is set explicitly before closing.
        /// </summary>
        private void Cancel_button_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Each checkbox's Tag holds its zero-based output index as a string, "0" to "7", matching
        /// the load handler's switch cases. A CheckBox toggles Checked before raising Click, so the
        /// value sent here is the new state.
        /// </summary>
        private void OutputZones_checkBox_Click(object sender, EventArgs e)
        {
            CheckBox ThisCheck = sender as CheckBox;
            m_MyDriver.SetReplicationFlag(int.Parse(ThisCheck.Tag.ToString()), ThisCheck.Checked);
        }
	}
}
