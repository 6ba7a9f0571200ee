/*
 * Shows a binding page with four radio buttons over an image loaded from resources. All four send
 * CheckedChanged to one OnCheckChanged handler, and the constructor tags each button with a
 * ConnectionInfo holding a point and a number.
 */
using System;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;
using System.Drawing;

namespace Quasario.Designer.Wizard
{
	/// <summary>
	/// Summary description for MCVideoSensePage.
	/// </summary>
	public class MCVideoSensePage : MCBindingPage
	{
		private System.Windows.Forms.RadioButton m_ir1Button;
		private System.Windows.Forms.RadioButton m_ir2Button;
		private System.Windows.Forms.RadioButton m_ir3Button;
		private System.Windows.Forms.RadioButton m_ir4Button;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public MCVideoSensePage(ConsumerBinding binding, Device controller)
            : base(binding, controller)
        {
            // The buttons are created here, so the Tag assignments below must come after this call
            // or they would hit null fields.
            InitializeComponent();

            // The points sit at a fixed y of 65 and step right by 16 or 17 pixels, and the numbers
            // run 7 to 10 in button order.
            m_ir1Button.Tag = new ControlBindingPage.ConnectionInfo(new Point(455,65),7);
						m_ir2Button.Tag = new ControlBindingPage.ConnectionInfo(new Point(472,65),8);
            m_ir3Button.Tag = new ControlBindingPage.ConnectionInfo(new Point(488,65),9);
            m_ir4Button.Tag = new ControlBindingPage.ConnectionInfo(new Point(505,65),10);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are only released on an explicit Dispose, not on the finalizer path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MCVideoSensePage));
            this.m_ir1Button = new System.Windows.Forms.RadioButton();
            this.m_ir2Button = new System.Windows.Forms.RadioButton();
            this.m_ir3Button = new System.Windows.Forms.RadioButton();
            this.m_ir4Button = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // m_ir1Button
            // 
            this.m_ir1Button.BackColor = System.Drawing.Color.Transparent;
            this.m_ir1Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ir1Button.Location = new System.Drawing.Point(190, 188);
            this.m_ir1Button.Name = "m_ir1Button";
            this.m_ir1Button.Size = new System.Drawing.Size(14, 14);
            this.m_ir1Button.TabIndex = 1;
            this.m_ir1Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // m_ir2Button
            // 
            this.m_ir2Button.BackColor = System.Drawing.Color.Transparent;
            this.m_ir2Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ir2Button.Location = new System.Drawing.Point(230, 188);
            this.m_ir2Button.Name = "m_ir2Button";
            this.m_ir2Button.Size = new System.Drawing.Size(14, 14);
            this.m_ir2Button.TabIndex = 2;
            this.m_ir2Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // m_ir3Button
            // 
            this.m_ir3Button.BackColor = System.Drawing.Color.Transparent;
            this.m_ir3Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ir3Button.Location = new System.Drawing.Point(270, 188);
            this.m_ir3Button.Name = "m_ir3Button";
            this.m_ir3Button.Size = new System.Drawing.Size(14, 14);
            this.m_ir3Button.TabIndex = 3;
            this.m_ir3Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // m_ir4Button
            // 
            this.m_ir4Button.BackColor = System.Drawing.Color.Transparent;
            this.m_ir4Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ir4Button.Location = new System.Drawing.Point(309, 188);
            this.m_ir4Button.Name = "m_ir4Button";
            this.m_ir4Button.Size = new System.Drawing.Size(14, 14);
            this.m_ir4Button.TabIndex = 4;
            this.m_ir4Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // ConnectionsImage
            // 
            this.ConnectionsImage = ((System.Drawing.Image)(resources.GetObject("$this.ConnectionsImage")));
            // 
            // MCVideoSensePage
            // 
            this.Controls.Add(this.m_ir4Button);
            this.Controls.Add(this.m_ir3Button);
            this.Controls.Add(this.m_ir2Button);
            this.Controls.Add(this.m_ir1Button);
            this.Name = "MCVideoSensePage";
            this.Controls.SetChildIndex(this.m_ir1Button, 0);
            this.Controls.SetChildIndex(this.m_ir2Button, 0);
            this.Controls.SetChildIndex(this.m_ir3Button, 0);
            this.Controls.SetChildIndex(this.m_ir4Button, 0);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
