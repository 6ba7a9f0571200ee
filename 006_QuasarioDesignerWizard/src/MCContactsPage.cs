/*
 * Builds a wizard page on MCBindingPage with six radio buttons placed over a connections picture
 * from the class resources. Each button's Tag holds a ConnectionInfo with a point and a connection
 * number, and all CheckedChanged events go to the inherited OnCheckChanged.
 */
namespace Quasario.Designer.Wizard
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class MCContactsPage : MCBindingPage
	{
		private System.Windows.Forms.RadioButton m_contact1Button;
		private System.Windows.Forms.RadioButton m_contact2Button;
		private System.Windows.Forms.RadioButton m_contact3Button;
		private System.Windows.Forms.RadioButton m_contact4Button;
		private System.Windows.Forms.RadioButton m_contact5Button;
		private System.Windows.Forms.RadioButton m_contact6Button;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MCContactsPage(Quasario.Client.ConsumerBinding binding, Quasario.Client.Device controller) : base(binding, controller)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		    // Contact n gets connection number n, 1 to 6. The point is separate from the button's
		    // Location: contact 1 sits at (177, 184) but its tag holds (67, 65), and the x values
		    // step by 18 or 19.
		    m_contact1Button.Tag = new ConnectionInfo(new Point(67, 65), 1);
		    m_contact2Button.Tag = new ConnectionInfo(new Point(85, 65), 2);
		    m_contact3Button.Tag = new ConnectionInfo(new Point(103, 65), 3);
		    m_contact4Button.Tag = new ConnectionInfo(new Point(122, 65), 4);
		    m_contact5Button.Tag = new ConnectionInfo(new Point(140, 65), 5);
		    m_contact6Button.Tag = new ConnectionInfo(new Point(159, 65), 6);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only when disposing is true; base.Dispose always
			// runs so the inherited page can clean up too.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Quasario.Designer.Wizard.MCContactsPage));
			this.m_contact1Button = new System.Windows.Forms.RadioButton();
			this.m_contact2Button = new System.Windows.Forms.RadioButton();
			this.m_contact3Button = new System.Windows.Forms.RadioButton();
			this.m_contact4Button = new System.Windows.Forms.RadioButton();
			this.m_contact5Button = new System.Windows.Forms.RadioButton();
			this.m_contact6Button = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// m_contact1Button
			// 
			this.m_contact1Button.BackColor = System.Drawing.Color.Transparent;
			this.m_contact1Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_contact1Button.Location = new System.Drawing.Point(177, 184);
			this.m_contact1Button.Name = "m_contact1Button";
			this.m_contact1Button.Size = new System.Drawing.Size(14, 14);
			this.m_contact1Button.TabIndex = 1;
			this.m_contact1Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_contact2Button
			// 
			this.m_contact2Button.BackColor = System.Drawing.Color.Transparent;
			this.m_contact2Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_contact2Button.Location = new System.Drawing.Point(209, 184);
			this.m_contact2Button.Name = "m_contact2Button";
			this.m_contact2Button.Size = new System.Drawing.Size(14, 14);
			this.m_contact2Button.TabIndex = 2;
			this.m_contact2Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_contact3Button
			// 
			this.m_contact3Button.BackColor = System.Drawing.Color.Transparent;
			this.m_contact3Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_contact3Button.Location = new System.Drawing.Point(241, 184);
			this.m_contact3Button.Name = "m_contact3Button";
			this.m_contact3Button.Size = new System.Drawing.Size(14, 14);
			this.m_contact3Button.TabIndex = 3;
			this.m_contact3Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_contact4Button
			// 
			this.m_contact4Button.BackColor = System.Drawing.Color.Transparent;
			this.m_contact4Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_contact4Button.Location = new System.Drawing.Point(273, 184);
			this.m_contact4Button.Name = "m_contact4Button";
			this.m_contact4Button.Size = new System.Drawing.Size(14, 14);
			this.m_contact4Button.TabIndex = 4;
			this.m_contact4Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_contact5Button
			// 
			this.m_contact5Button.BackColor = System.Drawing.Color.Transparent;
			this.m_contact5Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_contact5Button.Location = new System.Drawing.Point(305, 184);
			this.m_contact5Button.Name = "m_contact5Button";
			this.m_contact5Button.Size = new System.Drawing.Size(14, 14);
			this.m_contact5Button.TabIndex = 5;
			this.m_contact5Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_contact6Button
			// 
			this.m_contact6Button.BackColor = System.Drawing.Color.Transparent;
			this.m_contact6Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_contact6Button.Location = new System.Drawing.Point(337, 184);
			this.m_contact6Button.Name = "m_contact6Button";
			this.m_contact6Button.Size = new System.Drawing.Size(14, 14);
			this.m_contact6Button.TabIndex = 6;
			this.m_contact6Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// connectionsImage
			// 
			this.ConnectionsImage = ((System.Drawing.Image)(resources.GetObject("$this.ConnectionsImage")));
			// 
			// MCContactsPage
			// 
			this.Controls.Add(this.m_contact6Button);
			this.Controls.Add(this.m_contact5Button);
			this.Controls.Add(this.m_contact4Button);
			this.Controls.Add(this.m_contact3Button);
			this.Controls.Add(this.m_contact2Button);
			this.Controls.Add(this.m_contact1Button);
			this.Name = "MCContactsPage";
			this.Controls.SetChildIndex(this.m_contact1Button, 0);
			this.Controls.SetChildIndex(this.m_contact2Button, 0);
			this.Controls.SetChildIndex(this.m_contact3Button, 0);
			this.Controls.SetChildIndex(this.m_contact4Button, 0);
			this.Controls.SetChildIndex(this.m_contact5Button, 0);
			this.Controls.SetChildIndex(this.m_contact6Button, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
