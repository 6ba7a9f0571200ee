/*
 * Edits the agent's two screen saver delays, in minutes. Values are read from the agent on Load.
 * Each one is written back only when its up-down control loses focus.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Designer.Controls;

namespace elsaren
{
	public class NavigatorPanel : System.Windows.Forms.UserControl
	{
		private Agent m_agent;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.NumericUpDown ud_OnscreenDelay;
        private Label lb_OnscreenDelay;
        private NumericUpDown ud_7InchDelay;
        private Label lb_7InchNavDelay;

		public NavigatorPanel( Agent agent )
		{
			InitializeComponent();

			m_agent = agent;
		}

		private void NavigatorPanel_Load( object sender, EventArgs e )
		{
            // NumericUpDown throws ArgumentOutOfRangeException if the stored delay falls below
            // its minimum of 1.
            this.ud_OnscreenDelay.Maximum = int.MaxValue;
            // NumericUpDown's default Maximum of 100 would reject a stored delay such as 120, so
            // both limits are raised before Value is set.
            this.ud_7InchDelay.Maximum = int.MaxValue;
            this.ud_OnscreenDelay.Value = m_agent.OnscreenScreenSaverDelay;
            this.ud_7InchDelay.Value = m_agent.SevenInchScreenSaverDelay;
		}

        private void ud_OnscreenDelay_Leave( object sender, EventArgs e )
        {
            // Saved only on Leave, so a value that is typed but never left is not stored; the
            // int.MaxValue maximum keeps the cast in range.
            m_agent.OnscreenScreenSaverDelay = (int)this.ud_OnscreenDelay.Value;
        }

        private void ud_7InchDelay_Leave( object sender, EventArgs e )
        {
            m_agent.SevenInchScreenSaverDelay = (int)this.ud_7InchDelay.Value;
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
            this.ud_OnscreenDelay = new System.Windows.Forms.NumericUpDown();
            this.lb_OnscreenDelay = new System.Windows.Forms.Label();
            this.ud_7InchDelay = new System.Windows.Forms.NumericUpDown();
            this.lb_7InchNavDelay = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ud_OnscreenDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_7InchDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // ud_OnscreenDelay
            // 
            this.ud_OnscreenDelay.Location = new System.Drawing.Point(18, 30);
            this.ud_OnscreenDelay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ud_OnscreenDelay.Name = "ud_OnscreenDelay";
            this.ud_OnscreenDelay.Size = new System.Drawing.Size(149, 20);
            this.ud_OnscreenDelay.TabIndex = 19;
            this.ud_OnscreenDelay.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.ud_OnscreenDelay.Leave += new System.EventHandler(this.ud_OnscreenDelay_Leave);
            // 
            // lb_OnscreenDelay
            // 
            this.lb_OnscreenDelay.AutoSize = true;
            this.lb_OnscreenDelay.Location = new System.Drawing.Point(17, 14);
            this.lb_OnscreenDelay.Name = "lb_OnscreenDelay";
            this.lb_OnscreenDelay.Size = new System.Drawing.Size(199, 13);
            this.lb_OnscreenDelay.TabIndex = 18;
            this.lb_OnscreenDelay.Text = "Onscreen Screen Saver Delay (minutes):";
            // 
            // ud_7InchDelay
            // 
            this.ud_7InchDelay.Location = new System.Drawing.Point(20, 88);
            this.ud_7InchDelay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ud_7InchDelay.Name = "ud_7InchDelay";
            this.ud_7InchDelay.Size = new System.Drawing.Size(149, 20);
            this.ud_7InchDelay.TabIndex = 21;
            this.ud_7InchDelay.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.ud_7InchDelay.Leave += new System.EventHandler(this.ud_7InchDelay_Leave);
            // 
            // lb_7InchNavDelay
            // 
            this.lb_7InchNavDelay.AutoSize = true;
            this.lb_7InchNavDelay.Location = new System.Drawing.Point(19, 72);
            this.lb_7InchNavDelay.Name = "lb_7InchNavDelay";
            this.lb_7InchNavDelay.Size = new System.Drawing.Size(230, 13);
            this.lb_7InchNavDelay.TabIndex = 20;
            this.lb_7InchNavDelay.Text = "7\" Touchscreen Screen Saver Delay (minutes):";
            // 
            // NavigatorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ud_7InchDelay);
            this.Controls.Add(this.lb_7InchNavDelay);
            this.Controls.Add(this.ud_OnscreenDelay);
            this.Controls.Add(this.lb_OnscreenDelay);
            this.Name = "NavigatorPanel";
            this.Size = new System.Drawing.Size(634, 412);
            this.Load += new System.EventHandler(this.NavigatorPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ud_OnscreenDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ud_7InchDelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
