/*
 * Builds a wizard page with one radio button for the single relay, laid over the page's
 * ConnectionsImage. The button is tagged with ConnectionInfo 12 and wired to the inherited
 * OnCheckChanged handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Controls;
using Quasario.Client;

namespace Quasario.Designer.Wizard
{
	public class HTCRelaysPage : HTCBindingPage
	{
		private System.Windows.Forms.RadioButton m_relay1Button;
		private System.ComponentModel.IContainer components = null;

		public HTCRelaysPage( ConsumerBinding binding, Device controller) : base( binding, controller)
		{
			InitializeComponent();

			// add the button connection infos
			m_relay1Button.Tag = new ConnectionInfo( 12);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Frees this page's own container only on an explicit dispose, then always hands on to
			// the base so inherited resources are released.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HTCRelaysPage));
			this.m_relay1Button = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// m_relay1Button
			// 
			this.m_relay1Button.BackColor = System.Drawing.Color.Transparent;
			this.m_relay1Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_relay1Button.Location = new System.Drawing.Point(256, 216);
			this.m_relay1Button.Name = "m_relay1Button";
			this.m_relay1Button.Size = new System.Drawing.Size(14, 14);
			this.m_relay1Button.TabIndex = 1;
			this.m_relay1Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// HTCRelaysPage
			// 
			this.ConnectionsImage = ((System.Drawing.Image)(resources.GetObject("$this.ConnectionsImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_relay1Button});
			this.Name = "HTCRelaysPage";
			this.Controls.SetChildIndex( this.m_relay1Button, 0 );
			this.ResumeLayout(false);

		}
		#endregion
	}
}
