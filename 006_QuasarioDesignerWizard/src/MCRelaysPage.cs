/*
 * Builds a wizard page on MCBindingPage with six radio buttons over a connections picture from the
 * class resources. Each button's Tag pairs a point with a connection number, and all
 * CheckedChanged events go to the inherited OnCheckChanged.
 */
namespace Quasario.Designer.Wizard
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class MCRelaysPage : MCBindingPage
	{
		private System.Windows.Forms.RadioButton m_relay6Button;
		private System.Windows.Forms.RadioButton m_relay5Button;
		private System.Windows.Forms.RadioButton m_relay4Button;
		private System.Windows.Forms.RadioButton m_relay3Button;
		private System.Windows.Forms.RadioButton m_relay2Button;
		private System.Windows.Forms.RadioButton m_relay1Button;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MCRelaysPage(Quasario.Client.ConsumerBinding binding, Quasario.Client.Device controller) : base(binding, controller)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		    // Relay n maps to connection number n + 23, so 24 to 29, right after the IR page's 16
		    // to 23. The buttons sit exactly where the contact page puts its buttons, and the tag
		    // points are the contact points shifted right by 116.
		    m_relay1Button.Tag = new ConnectionInfo(new Point(183, 65), 24);
		    m_relay2Button.Tag = new ConnectionInfo(new Point(201, 65), 25);
		    m_relay3Button.Tag = new ConnectionInfo(new Point(219, 65), 26);
		    m_relay4Button.Tag = new ConnectionInfo(new Point(238, 65), 27);
		    m_relay5Button.Tag = new ConnectionInfo(new Point(256, 65), 28);
		    m_relay6Button.Tag = new ConnectionInfo(new Point(275, 65), 29);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only when disposing is true; base.Dispose always
			// runs afterwards.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Quasario.Designer.Wizard.MCRelaysPage));
			this.m_relay6Button = new System.Windows.Forms.RadioButton();
			this.m_relay5Button = new System.Windows.Forms.RadioButton();
			this.m_relay4Button = new System.Windows.Forms.RadioButton();
			this.m_relay3Button = new System.Windows.Forms.RadioButton();
			this.m_relay2Button = new System.Windows.Forms.RadioButton();
			this.m_relay1Button = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// m_relay6Button
			// 
			this.m_relay6Button.BackColor = System.Drawing.Color.Transparent;
			this.m_relay6Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_relay6Button.Location = new System.Drawing.Point(337, 184);
			this.m_relay6Button.Name = "m_relay6Button";
			this.m_relay6Button.Size = new System.Drawing.Size(14, 14);
			this.m_relay6Button.TabIndex = 6;
			this.m_relay6Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_relay5Button
			// 
			this.m_relay5Button.BackColor = System.Drawing.Color.Transparent;
			this.m_relay5Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_relay5Button.Location = new System.Drawing.Point(305, 184);
			this.m_relay5Button.Name = "m_relay5Button";
			this.m_relay5Button.Size = new System.Drawing.Size(14, 14);
			this.m_relay5Button.TabIndex = 5;
			this.m_relay5Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_relay4Button
			// 
			this.m_relay4Button.BackColor = System.Drawing.Color.Transparent;
			this.m_relay4Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_relay4Button.Location = new System.Drawing.Point(273, 184);
			this.m_relay4Button.Name = "m_relay4Button";
			this.m_relay4Button.Size = new System.Drawing.Size(14, 14);
			this.m_relay4Button.TabIndex = 4;
			this.m_relay4Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_relay3Button
			// 
			this.m_relay3Button.BackColor = System.Drawing.Color.Transparent;
			this.m_relay3Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_relay3Button.Location = new System.Drawing.Point(241, 184);
			this.m_relay3Button.Name = "m_relay3Button";
			this.m_relay3Button.Size = new System.Drawing.Size(14, 14);
			this.m_relay3Button.TabIndex = 3;
			this.m_relay3Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_relay2Button
			// 
			this.m_relay2Button.BackColor = System.Drawing.Color.Transparent;
			this.m_relay2Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_relay2Button.Location = new System.Drawing.Point(209, 184);
			this.m_relay2Button.Name = "m_relay2Button";
			this.m_relay2Button.Size = new System.Drawing.Size(14, 14);
			this.m_relay2Button.TabIndex = 2;
			this.m_relay2Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_relay1Button
			// 
			this.m_relay1Button.BackColor = System.Drawing.Color.Transparent;
			this.m_relay1Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_relay1Button.Location = new System.Drawing.Point(177, 184);
			this.m_relay1Button.Name = "m_relay1Button";
			this.m_relay1Button.Size = new System.Drawing.Size(14, 14);
			this.m_relay1Button.TabIndex = 1;
			this.m_relay1Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// connectionsImage
			// 
			this.ConnectionsImage = ((System.Drawing.Image)(resources.GetObject("$this.ConnectionsImage")));
			// 
			// MCRelaysPage
			// 
			this.Controls.Add(this.m_relay6Button);
			this.Controls.Add(this.m_relay5Button);
			this.Controls.Add(this.m_relay4Button);
			this.Controls.Add(this.m_relay3Button);
			this.Controls.Add(this.m_relay2Button);
			this.Controls.Add(this.m_relay1Button);
			this.Name = "MCRelaysPage";
			this.Controls.SetChildIndex(this.m_relay1Button, 0);
			this.Controls.SetChildIndex(this.m_relay2Button, 0);
			this.Controls.SetChildIndex(this.m_relay3Button, 0);
			this.Controls.SetChildIndex(this.m_relay4Button, 0);
			this.Controls.SetChildIndex(this.m_relay5Button, 0);
			this.Controls.SetChildIndex(this.m_relay6Button, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
