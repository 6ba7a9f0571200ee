/*
 * Builds a wizard page with four radio buttons, one per contact, laid over the page's
 * ConnectionsImage. The constructor first lets InitializeComponent create the buttons. It then
 * tags each button with its own ConnectionInfo, so the inherited OnCheckChanged handler, which is
 * wired to every button, can tell which one changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Controls;
using Quasario.Client;

namespace Quasario.Designer.Wizard
{
	public class CRExtContactsPage : CRExtBindingPage
	{
		private System.Windows.Forms.RadioButton m_contact1Button;
		private System.Windows.Forms.RadioButton m_contact2Button;
		private System.Windows.Forms.RadioButton m_contact3Button;
		private System.Windows.Forms.RadioButton m_contact4Button;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent must run before the Tag assignments because the button fields stay
		/// null until it creates them. The values 200 to 203 follow the button numbers.
		/// </summary>
		public CRExtContactsPage(ConsumerBinding binding, Device controller) : base( binding, controller)
		{
			InitializeComponent();

			// add the button connection infos
			m_contact1Button.Tag = new ConnectionInfo( 200);
			m_contact2Button.Tag = new ConnectionInfo( 201);
			m_contact3Button.Tag = new ConnectionInfo( 202);
			m_contact4Button.Tag = new ConnectionInfo( 203);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CRExtContactsPage));
			this.m_contact1Button = new System.Windows.Forms.RadioButton();
			this.m_contact2Button = new System.Windows.Forms.RadioButton();
			this.m_contact3Button = new System.Windows.Forms.RadioButton();
			this.m_contact4Button = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// m_contact1Button
			// 
			this.m_contact1Button.BackColor = System.Drawing.Color.Transparent;
			this.m_contact1Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_contact1Button.Location = new System.Drawing.Point(155, 228);
			this.m_contact1Button.Name = "m_contact1Button";
			this.m_contact1Button.Size = new System.Drawing.Size(14, 14);
			this.m_contact1Button.TabIndex = 1;
			this.m_contact1Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_contact2Button
			// 
			this.m_contact2Button.BackColor = System.Drawing.Color.Transparent;
			this.m_contact2Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_contact2Button.Location = new System.Drawing.Point(221, 228);
			this.m_contact2Button.Name = "m_contact2Button";
			this.m_contact2Button.Size = new System.Drawing.Size(14, 14);
			this.m_contact2Button.TabIndex = 2;
			this.m_contact2Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_contact3Button
			// 
			this.m_contact3Button.BackColor = System.Drawing.Color.Transparent;
			this.m_contact3Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_contact3Button.Location = new System.Drawing.Point(288, 228);
			this.m_contact3Button.Name = "m_contact3Button";
			this.m_contact3Button.Size = new System.Drawing.Size(14, 14);
			this.m_contact3Button.TabIndex = 3;
			this.m_contact3Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_contact4Button
			// 
			this.m_contact4Button.BackColor = System.Drawing.Color.Transparent;
			this.m_contact4Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_contact4Button.Location = new System.Drawing.Point(355, 228);
			this.m_contact4Button.Name = "m_contact4Button";
			this.m_contact4Button.Size = new System.Drawing.Size(14, 14);
			this.m_contact4Button.TabIndex = 4;
			this.m_contact4Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// CRExtContactsPage
			// 
			this.ConnectionsImage = ((System.Drawing.Image)(resources.GetObject("$this.ConnectionsImage")));
			this.Controls.AddRange(new Control[] {
													 this.m_contact4Button,
													 this.m_contact3Button,
													 this.m_contact2Button,
													 this.m_contact1Button});
			this.Name = "CRExtContactsPage";
			this.Controls.SetChildIndex( this.m_contact1Button, 0 );
			this.Controls.SetChildIndex( this.m_contact2Button, 0 );
			this.Controls.SetChildIndex( this.m_contact3Button, 0 );
			this.Controls.SetChildIndex( this.m_contact4Button, 0 );
			this.ResumeLayout(false);
		}
		#endregion
	}
}
