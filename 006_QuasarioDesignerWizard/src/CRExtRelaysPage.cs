/*
 * Builds a wizard page with four radio buttons, one per relay, laid over the page's
 * ConnectionsImage. After InitializeComponent creates the buttons, each one is tagged with its own
 * ConnectionInfo (100 to 103), and all of them feed the inherited OnCheckChanged handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Controls;
using Quasario.Client;

namespace Quasario.Designer.Wizard
{
	public class CRExtRelaysPage : CRExtBindingPage
	{
		/// <summary>
		/// The fields are declared from relay 4 down. On screen, relay 4 sits leftmost at x 155 and
		/// relay 1 rightmost at x 355, while TabIndex follows the relay number, so tabbing moves
		/// right to left.
		/// </summary>
		private System.Windows.Forms.RadioButton m_relay4Button;
		private System.Windows.Forms.RadioButton m_relay3Button;
		private System.Windows.Forms.RadioButton m_relay2Button;
		private System.Windows.Forms.RadioButton m_relay1Button;
		private System.ComponentModel.IContainer components = null;

		public CRExtRelaysPage( ConsumerBinding binding, Device controller) : base( binding, controller)
		{
			InitializeComponent();

			// add the button connection infos
			m_relay1Button.Tag = new ConnectionInfo( 100);
			m_relay2Button.Tag = new ConnectionInfo( 101);
			m_relay3Button.Tag = new ConnectionInfo( 102);
			m_relay4Button.Tag = new ConnectionInfo( 103);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CRExtRelaysPage));
			this.m_relay4Button = new System.Windows.Forms.RadioButton();
			this.m_relay3Button = new System.Windows.Forms.RadioButton();
			this.m_relay2Button = new System.Windows.Forms.RadioButton();
			this.m_relay1Button = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// m_relay4Button
			// 
			this.m_relay4Button.BackColor = System.Drawing.Color.Transparent;
			this.m_relay4Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_relay4Button.Location = new System.Drawing.Point(155, 228);
			this.m_relay4Button.Name = "m_relay4Button";
			this.m_relay4Button.Size = new System.Drawing.Size(14, 14);
			this.m_relay4Button.TabIndex = 4;
			this.m_relay4Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_relay3Button
			// 
			this.m_relay3Button.BackColor = System.Drawing.Color.Transparent;
			this.m_relay3Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_relay3Button.Location = new System.Drawing.Point(221, 228);
			this.m_relay3Button.Name = "m_relay3Button";
			this.m_relay3Button.Size = new System.Drawing.Size(14, 14);
			this.m_relay3Button.TabIndex = 3;
			this.m_relay3Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_relay2Button
			// 
			this.m_relay2Button.BackColor = System.Drawing.Color.Transparent;
			this.m_relay2Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_relay2Button.Location = new System.Drawing.Point(288, 228);
			this.m_relay2Button.Name = "m_relay2Button";
			this.m_relay2Button.Size = new System.Drawing.Size(14, 14);
			this.m_relay2Button.TabIndex = 2;
			this.m_relay2Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_relay1Button
			// 
			this.m_relay1Button.BackColor = System.Drawing.Color.Transparent;
			this.m_relay1Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_relay1Button.Location = new System.Drawing.Point(355, 228);
			this.m_relay1Button.Name = "m_relay1Button";
			this.m_relay1Button.Size = new System.Drawing.Size(14, 14);
			this.m_relay1Button.TabIndex = 1;
			this.m_relay1Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// CRExtRelaysPage
			// 
			this.ConnectionsImage = ((System.Drawing.Image)(resources.GetObject("$this.ConnectionsImage")));
			this.Controls.AddRange(new Control[] {
													 this.m_relay4Button,
													 this.m_relay3Button,
													 this.m_relay2Button,
													 this.m_relay1Button});
			this.Name = "CRExtRelaysPage";
			this.Controls.SetChildIndex( this.m_relay1Button, 0 );
			this.Controls.SetChildIndex( this.m_relay2Button, 0 );
			this.Controls.SetChildIndex( this.m_relay3Button, 0 );
			this.Controls.SetChildIndex( this.m_relay4Button, 0 );
			this.ResumeLayout(false);

		}
		#endregion
	}
}
