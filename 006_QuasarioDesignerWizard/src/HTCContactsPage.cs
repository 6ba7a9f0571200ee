/*
 * Builds a wizard page with one radio button for the single contact, laid over the page's
 * ConnectionsImage. The button is tagged with ConnectionInfo 5 and wired to the inherited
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
	public class HTCContactsPage : HTCBindingPage
	{
		private System.Windows.Forms.RadioButton m_contact1Button;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The Tag is set only after InitializeComponent, because m_contact1Button is null until
		/// that method creates it.
		/// </summary>
		public HTCContactsPage(ConsumerBinding binding, Device controller) : base( binding, controller)
		{
			InitializeComponent();

			// add the button connection infos
			m_contact1Button.Tag = new ConnectionInfo( 5);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HTCContactsPage));
			this.m_contact1Button = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// m_contact1Button
			// 
			this.m_contact1Button.BackColor = System.Drawing.Color.Transparent;
			this.m_contact1Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_contact1Button.Location = new System.Drawing.Point(192, 216);
			this.m_contact1Button.Name = "m_contact1Button";
			this.m_contact1Button.Size = new System.Drawing.Size(14, 14);
			this.m_contact1Button.TabIndex = 1;
			this.m_contact1Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// HTCContactsPage
			// 
			this.ConnectionsImage = ((System.Drawing.Image)(resources.GetObject("$this.ConnectionsImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_contact1Button});
			this.Name = "HTCContactsPage";
			this.Controls.SetChildIndex( this.m_contact1Button, 0 );
			this.ResumeLayout(false);

		}
		#endregion
	}
}
