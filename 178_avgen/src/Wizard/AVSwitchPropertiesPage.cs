/*
 * Wizard page that turns one checkbox into driver capabilities for an audio/video switch. Before
 * the page shows, the checkbox is loaded from the driver's stored "can_upclass" value. On
 * validation the page writes fixed signal-sense and input-select capabilities, then adds or
 * removes the up/down conversion pair to match the checkbox. The signalsValidated flag links the
 * two steps, so a revisited page keeps the user's choice when no capability is stored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Client;

namespace av_gen.Wizard
{
	public class AVSwitchPropertiesPage : PropertiesPage
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox convertSignals;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set once OnValidateArguments has run; after that OnBeforePageDisplayed stops forcing the
		/// checkbox back to checked.
		/// </summary>
		private bool signalsValidated;


		public AVSwitchPropertiesPage() : this(null)
		{
		}
		public AVSwitchPropertiesPage(Driver driver) : base(driver)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.label2 = new System.Windows.Forms.Label();
            this.convertSignals = new System.Windows.Forms.CheckBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(56, 128);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(456, 24);
            this.label2.TabIndex = 9;
            this.label2.Text = "Device can convert input signal types to different output types";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // convertSignals
            // 
            this.convertSignals.BackColor = System.Drawing.Color.Transparent;
            this.convertSignals.Checked = true;
            this.convertSignals.CheckState = System.Windows.Forms.CheckState.Checked;
            this.convertSignals.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.convertSignals.Location = new System.Drawing.Point(24, 104);
            this.convertSignals.Name = "convertSignals";
            this.convertSignals.Size = new System.Drawing.Size(240, 24);
            this.convertSignals.TabIndex = 7;
            this.convertSignals.Text = "Convert Signals";
            this.convertSignals.UseVisualStyleBackColor = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(530, 25);
            this.toolStrip1.TabIndex = 10;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // AVSwitchPropertiesPage
            // 
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.convertSignals);
            this.Name = "AVSwitchPropertiesPage";
            this.Controls.SetChildIndex(this.convertSignals, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.toolStrip1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        public override void OnBeforePageDisplayed()
        {
            if (Driver.HasCapability("can_upclass"))
            {
                // bool.Parse accepts only "True" or "False" (any case, surrounding spaces
                // allowed); any other stored value throws FormatException here.
                this.convertSignals.Checked = bool.Parse(Driver.GetCapability("can_upclass"));
            }
            else
            {
                // With no stored capability, the box defaults to checked until the page has validated;
                // after that, the user's last choice is kept.
                if (!signalsValidated)
                {
                    this.convertSignals.Checked = true;
                }
            }
            base.OnBeforePageDisplayed();
        }
        public override bool OnValidateArguments(bool exiting)
        {
            Driver.AddCapability("has_audio_signal_sense", "True");
            Driver.AddCapability("has_video_signal_sense", "True");
            // Removing before adding means the add never meets an existing entry, so the value
            // ends up "True" whatever it was before.
            if (Driver.HasCapability("has_discrete_input_select"))
            {
                Driver.RemoveCapability("has_discrete_input_select");
            }
            Driver.AddCapability("has_discrete_input_select", "True");

            // Both conversion capabilities move together: checked writes both as "True", unchecked
            // removes both.
            if (this.convertSignals.Checked)
            {
                Driver.AddCapability("can_upclass", "True");
                Driver.AddCapability("can_downclass", "True");
            }
            else
            {
                Driver.RemoveCapability("can_upclass");
                Driver.RemoveCapability("can_downclass");
            }

            signalsValidated = true;
            return true;
        }
	}

}
