/*
 * Builds a wizard page with one radio button for the serial port, laid over the page's
 * ConnectionsImage. The button is tagged with ConnectionInfo 13 and wired to the inherited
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
	public class HTCSerialPage : HTCBindingPage
	{
		private System.Windows.Forms.RadioButton m_serial1Button;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent has to run first. m_serial1Button is null until that method creates
		/// it, so setting Tag earlier would throw.
		/// </summary>
		public HTCSerialPage( ConsumerBinding binding, Device controller) : base( binding, controller)
		{
			InitializeComponent();

			// add the button connection infos
			m_serial1Button.Tag = new ConnectionInfo( 13);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HTCSerialPage));
			this.m_serial1Button = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// m_serial1Button
			// 
			this.m_serial1Button.BackColor = System.Drawing.Color.Transparent;
			this.m_serial1Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_serial1Button.Location = new System.Drawing.Point(320, 216);
			this.m_serial1Button.Name = "m_serial1Button";
			this.m_serial1Button.Size = new System.Drawing.Size(14, 14);
			this.m_serial1Button.TabIndex = 1;
			this.m_serial1Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// HTCSerialPage
			// 
			this.ConnectionsImage = ((System.Drawing.Image)(resources.GetObject("$this.ConnectionsImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_serial1Button});
			this.Name = "HTCSerialPage";
			this.Controls.SetChildIndex( this.m_serial1Button, 0 );
			this.ResumeLayout(false);

		}
		#endregion
	}
}
