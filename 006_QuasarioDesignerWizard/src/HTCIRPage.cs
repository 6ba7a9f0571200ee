/*
 * Builds a wizard page with six radio buttons on one row, one per IR output, laid over the page's
 * ConnectionsImage. After InitializeComponent creates the buttons, the constructor tags them in
 * button order with ConnectionInfo 6 to 11. Every button feeds the inherited OnCheckChanged
 * handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Controls;
using Quasario.Client;

namespace Quasario.Designer.Wizard
{
	public class HTCIRPage : HTCBindingPage
	{
		private System.Windows.Forms.RadioButton m_ir1Button;
		private System.Windows.Forms.RadioButton m_ir2Button;
		private System.Windows.Forms.RadioButton m_ir3Button;
		private System.Windows.Forms.RadioButton m_ir4Button;
		/// <summary>
		/// This field is declared ahead of m_ir5Button, but the layout still runs in number order:
		/// m_ir5Button is at x 285 and m_ir6Button at x 304, with TabIndex 5 and 6.
		/// </summary>
		private System.Windows.Forms.RadioButton m_ir6Button;
		private System.Windows.Forms.RadioButton m_ir5Button;
		private System.ComponentModel.IContainer components = null;

		public HTCIRPage( ConsumerBinding binding, Device controller) : base( binding, controller)
		{
			InitializeComponent();

			// add the button connection infos
			m_ir1Button.Tag = new ConnectionInfo( 6);
			m_ir2Button.Tag = new ConnectionInfo( 7);
			m_ir3Button.Tag = new ConnectionInfo( 8);
			m_ir4Button.Tag = new ConnectionInfo( 9);
			m_ir5Button.Tag = new ConnectionInfo( 10);
			m_ir6Button.Tag = new ConnectionInfo( 11);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HTCIRPage));
			this.m_ir1Button = new System.Windows.Forms.RadioButton();
			this.m_ir2Button = new System.Windows.Forms.RadioButton();
			this.m_ir3Button = new System.Windows.Forms.RadioButton();
			this.m_ir4Button = new System.Windows.Forms.RadioButton();
			this.m_ir6Button = new System.Windows.Forms.RadioButton();
			this.m_ir5Button = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// m_ir1Button
			// 
			this.m_ir1Button.BackColor = System.Drawing.Color.Transparent;
			this.m_ir1Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ir1Button.Location = new System.Drawing.Point(205, 188);
			this.m_ir1Button.Name = "m_ir1Button";
			this.m_ir1Button.Size = new System.Drawing.Size(14, 14);
			this.m_ir1Button.TabIndex = 1;
			this.m_ir1Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_ir2Button
			// 
			this.m_ir2Button.BackColor = System.Drawing.Color.Transparent;
			this.m_ir2Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ir2Button.Location = new System.Drawing.Point(224, 188);
			this.m_ir2Button.Name = "m_ir2Button";
			this.m_ir2Button.Size = new System.Drawing.Size(14, 14);
			this.m_ir2Button.TabIndex = 2;
			this.m_ir2Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_ir3Button
			// 
			this.m_ir3Button.BackColor = System.Drawing.Color.Transparent;
			this.m_ir3Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ir3Button.Location = new System.Drawing.Point(245, 188);
			this.m_ir3Button.Name = "m_ir3Button";
			this.m_ir3Button.Size = new System.Drawing.Size(14, 14);
			this.m_ir3Button.TabIndex = 3;
			this.m_ir3Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_ir4Button
			// 
			this.m_ir4Button.BackColor = System.Drawing.Color.Transparent;
			this.m_ir4Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ir4Button.Location = new System.Drawing.Point(264, 188);
			this.m_ir4Button.Name = "m_ir4Button";
			this.m_ir4Button.Size = new System.Drawing.Size(14, 14);
			this.m_ir4Button.TabIndex = 4;
			this.m_ir4Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_ir6Button
			// 
			this.m_ir6Button.BackColor = System.Drawing.Color.Transparent;
			this.m_ir6Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ir6Button.Location = new System.Drawing.Point(304, 188);
			this.m_ir6Button.Name = "m_ir6Button";
			this.m_ir6Button.Size = new System.Drawing.Size(14, 14);
			this.m_ir6Button.TabIndex = 6;
			this.m_ir6Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_ir5Button
			// 
			this.m_ir5Button.BackColor = System.Drawing.Color.Transparent;
			this.m_ir5Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ir5Button.Location = new System.Drawing.Point(285, 188);
			this.m_ir5Button.Name = "m_ir5Button";
			this.m_ir5Button.Size = new System.Drawing.Size(14, 14);
			this.m_ir5Button.TabIndex = 5;
			this.m_ir5Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// HTCIRPage
			// 
			this.ConnectionsImage = ((System.Drawing.Image)(resources.GetObject("$this.ConnectionsImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_ir6Button,
																		  this.m_ir5Button,
																		  this.m_ir4Button,
																		  this.m_ir3Button,
																		  this.m_ir2Button,
																		  this.m_ir1Button});
			this.Name = "HTCIRPage";
			this.Controls.SetChildIndex( this.m_ir1Button, 0 );
			this.Controls.SetChildIndex( this.m_ir2Button, 0 );
			this.Controls.SetChildIndex( this.m_ir3Button, 0 );
			this.Controls.SetChildIndex( this.m_ir4Button, 0 );
			this.Controls.SetChildIndex( this.m_ir5Button, 0 );
			this.Controls.SetChildIndex( this.m_ir6Button, 0 );
			this.ResumeLayout(false);

		}
		#endregion
	}
}
