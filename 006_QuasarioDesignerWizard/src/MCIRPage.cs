/*
 * Builds a wizard page on MCBindingPage with eight radio buttons over a connections picture from
 * the class resources. Each button's Tag holds a ConnectionInfo with a point and a connection
 * number, and every CheckedChanged event goes to the inherited OnCheckChanged.
 */
namespace Quasario.Designer.Wizard
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class MCIRPage : MCBindingPage
	{
		private System.Windows.Forms.RadioButton m_ir1Button;
		private System.Windows.Forms.RadioButton m_ir2Button;
		private System.Windows.Forms.RadioButton m_ir3Button;
		private System.Windows.Forms.RadioButton m_ir4Button;
		/// <summary>
		/// Fields 5 to 8 are declared in reverse order, but the code always refers to them by name.
		/// TabIndex follows the number in the name, so tabbing runs 1 to 8.
		/// </summary>
		private System.Windows.Forms.RadioButton m_ir8Button;
		private System.Windows.Forms.RadioButton m_ir7Button;
		private System.Windows.Forms.RadioButton m_ir6Button;
		private System.Windows.Forms.RadioButton m_ir5Button;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MCIRPage(Quasario.Client.ConsumerBinding binding, Quasario.Client.Device controller) : base(binding, controller)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		    // Button n gets connection number n + 15, so IR 1 maps to 16 and IR 8 to 23. The
		    // points step by 8 to 10 along y = 65, while the buttons themselves step by about 20
		    // along y = 188.
		    m_ir1Button.Tag = new ConnectionInfo(new Point(373, 65), 16);
		    m_ir2Button.Tag = new ConnectionInfo(new Point(383, 65), 17);
		    m_ir3Button.Tag = new ConnectionInfo(new Point(391, 65), 18);
		    m_ir4Button.Tag = new ConnectionInfo(new Point(401, 65), 19);
		    m_ir5Button.Tag = new ConnectionInfo(new Point(410, 65), 20);
		    m_ir6Button.Tag = new ConnectionInfo(new Point(419, 65), 21);
		    m_ir7Button.Tag = new ConnectionInfo(new Point(428, 65), 22);
		    m_ir8Button.Tag = new ConnectionInfo(new Point(437, 65), 23);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose; base.Dispose runs
			// either way.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Quasario.Designer.Wizard.MCIRPage));
			this.m_ir1Button = new System.Windows.Forms.RadioButton();
			this.m_ir2Button = new System.Windows.Forms.RadioButton();
			this.m_ir3Button = new System.Windows.Forms.RadioButton();
			this.m_ir4Button = new System.Windows.Forms.RadioButton();
			this.m_ir8Button = new System.Windows.Forms.RadioButton();
			this.m_ir7Button = new System.Windows.Forms.RadioButton();
			this.m_ir6Button = new System.Windows.Forms.RadioButton();
			this.m_ir5Button = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// m_ir1Button
			// 
			this.m_ir1Button.BackColor = System.Drawing.Color.Transparent;
			this.m_ir1Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ir1Button.Location = new System.Drawing.Point(184, 188);
			this.m_ir1Button.Name = "m_ir1Button";
			this.m_ir1Button.Size = new System.Drawing.Size(14, 14);
			this.m_ir1Button.TabIndex = 1;
			this.m_ir1Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_ir2Button
			// 
			this.m_ir2Button.BackColor = System.Drawing.Color.Transparent;
			this.m_ir2Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ir2Button.Location = new System.Drawing.Point(205, 188);
			this.m_ir2Button.Name = "m_ir2Button";
			this.m_ir2Button.Size = new System.Drawing.Size(14, 14);
			this.m_ir2Button.TabIndex = 2;
			this.m_ir2Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_ir3Button
			// 
			this.m_ir3Button.BackColor = System.Drawing.Color.Transparent;
			this.m_ir3Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ir3Button.Location = new System.Drawing.Point(224, 188);
			this.m_ir3Button.Name = "m_ir3Button";
			this.m_ir3Button.Size = new System.Drawing.Size(14, 14);
			this.m_ir3Button.TabIndex = 3;
			this.m_ir3Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_ir4Button
			// 
			this.m_ir4Button.BackColor = System.Drawing.Color.Transparent;
			this.m_ir4Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ir4Button.Location = new System.Drawing.Point(245, 188);
			this.m_ir4Button.Name = "m_ir4Button";
			this.m_ir4Button.Size = new System.Drawing.Size(14, 14);
			this.m_ir4Button.TabIndex = 4;
			this.m_ir4Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_ir8Button
			// 
			this.m_ir8Button.BackColor = System.Drawing.Color.Transparent;
			this.m_ir8Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ir8Button.Location = new System.Drawing.Point(325, 188);
			this.m_ir8Button.Name = "m_ir8Button";
			this.m_ir8Button.Size = new System.Drawing.Size(14, 14);
			this.m_ir8Button.TabIndex = 8;
			this.m_ir8Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_ir7Button
			// 
			this.m_ir7Button.BackColor = System.Drawing.Color.Transparent;
			this.m_ir7Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ir7Button.Location = new System.Drawing.Point(304, 188);
			this.m_ir7Button.Name = "m_ir7Button";
			this.m_ir7Button.Size = new System.Drawing.Size(14, 14);
			this.m_ir7Button.TabIndex = 7;
			this.m_ir7Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_ir6Button
			// 
			this.m_ir6Button.BackColor = System.Drawing.Color.Transparent;
			this.m_ir6Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ir6Button.Location = new System.Drawing.Point(285, 188);
			this.m_ir6Button.Name = "m_ir6Button";
			this.m_ir6Button.Size = new System.Drawing.Size(14, 14);
			this.m_ir6Button.TabIndex = 6;
			this.m_ir6Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_ir5Button
			// 
			this.m_ir5Button.BackColor = System.Drawing.Color.Transparent;
			this.m_ir5Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ir5Button.Location = new System.Drawing.Point(264, 188);
			this.m_ir5Button.Name = "m_ir5Button";
			this.m_ir5Button.Size = new System.Drawing.Size(14, 14);
			this.m_ir5Button.TabIndex = 5;
			this.m_ir5Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// connectionsImage
			// 
			this.ConnectionsImage = ((System.Drawing.Image)(resources.GetObject("$this.ConnectionsImage")));
			// 
			// MCIRPage
			// 
			this.Controls.Add(this.m_ir8Button);
			this.Controls.Add(this.m_ir7Button);
			this.Controls.Add(this.m_ir6Button);
			this.Controls.Add(this.m_ir5Button);
			this.Controls.Add(this.m_ir4Button);
			this.Controls.Add(this.m_ir3Button);
			this.Controls.Add(this.m_ir2Button);
			this.Controls.Add(this.m_ir1Button);
			this.Name = "MCIRPage";
			this.Controls.SetChildIndex(this.m_ir1Button, 0);
			this.Controls.SetChildIndex(this.m_ir2Button, 0);
			this.Controls.SetChildIndex(this.m_ir3Button, 0);
			this.Controls.SetChildIndex(this.m_ir4Button, 0);
			this.Controls.SetChildIndex(this.m_ir5Button, 0);
			this.Controls.SetChildIndex(this.m_ir6Button, 0);
			this.Controls.SetChildIndex(this.m_ir7Button, 0);
			this.Controls.SetChildIndex(this.m_ir8Button, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
