/*
 * Builds a wizard page on HTCBindingPage with four radio buttons laid over a connections picture
 * loaded from the class resources. Each button carries a ConnectionInfo in its Tag, and every
 * button's CheckedChanged is routed to the inherited OnCheckChanged.
 */
namespace Quasario.Designer.Wizard
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class HTCVideoSensePage : HTCBindingPage
	{
		private System.Windows.Forms.RadioButton m_ir1Button;
		private System.Windows.Forms.RadioButton m_ir2Button;
		private System.Windows.Forms.RadioButton m_ir3Button;
		private System.Windows.Forms.RadioButton m_ir4Button;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public HTCVideoSensePage(Quasario.Client.ConsumerBinding binding, Quasario.Client.Device controller) : base(binding, controller)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		    // The buttons only exist once InitializeComponent has run, so the tags are set
		    // afterwards; this page passes just the number 1 to 4, matching the button name, and
		    // no point as the MC pages do.
		    m_ir1Button.Tag = new ConnectionInfo(1);
		    m_ir2Button.Tag = new ConnectionInfo(2);
		    m_ir3Button.Tag = new ConnectionInfo(3);
		    m_ir4Button.Tag = new ConnectionInfo(4);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose, and base.Dispose runs
			// in both cases.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Quasario.Designer.Wizard.HTCVideoSensePage));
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
			this.m_ir1Button.Location = new System.Drawing.Point(203, 122);
			this.m_ir1Button.Name = "m_ir1Button";
			this.m_ir1Button.Size = new System.Drawing.Size(14, 14);
			this.m_ir1Button.TabIndex = 1;
			this.m_ir1Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_ir2Button
			// 
			this.m_ir2Button.BackColor = System.Drawing.Color.Transparent;
			this.m_ir2Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ir2Button.Location = new System.Drawing.Point(243, 122);
			this.m_ir2Button.Name = "m_ir2Button";
			this.m_ir2Button.Size = new System.Drawing.Size(14, 14);
			this.m_ir2Button.TabIndex = 2;
			this.m_ir2Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_ir3Button
			// 
			this.m_ir3Button.BackColor = System.Drawing.Color.Transparent;
			this.m_ir3Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ir3Button.Location = new System.Drawing.Point(285, 122);
			this.m_ir3Button.Name = "m_ir3Button";
			this.m_ir3Button.Size = new System.Drawing.Size(14, 14);
			this.m_ir3Button.TabIndex = 3;
			this.m_ir3Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_ir4Button
			// 
			this.m_ir4Button.BackColor = System.Drawing.Color.Transparent;
			this.m_ir4Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ir4Button.Location = new System.Drawing.Point(320, 122);
			this.m_ir4Button.Name = "m_ir4Button";
			this.m_ir4Button.Size = new System.Drawing.Size(14, 14);
			this.m_ir4Button.TabIndex = 4;
			this.m_ir4Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// connectionsImage
			// 
			this.ConnectionsImage = ((System.Drawing.Image)(resources.GetObject("$this.ConnectionsImage")));
			// 
			// HTCVideoSensePage
			// 
			this.Controls.Add(this.m_ir4Button);
			this.Controls.Add(this.m_ir3Button);
			this.Controls.Add(this.m_ir2Button);
			this.Controls.Add(this.m_ir1Button);
			this.Name = "HTCVideoSensePage";
			this.Controls.SetChildIndex(this.m_ir1Button, 0);
			this.Controls.SetChildIndex(this.m_ir2Button, 0);
			this.Controls.SetChildIndex(this.m_ir3Button, 0);
			this.Controls.SetChildIndex(this.m_ir4Button, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
