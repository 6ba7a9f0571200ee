/*
 * Builds a wizard page on MCBindingPage with four radio buttons over a connections picture from
 * the class resources. Each button's Tag holds a ConnectionInfo with a point and a connection
 * number, and all CheckedChanged events go to the inherited OnCheckChanged.
 */
namespace Quasario.Designer.Wizard
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class MCSerialPage : MCBindingPage
	{
		/// <summary>
		/// Fields are declared as 2, 1, 3, 4, but TabIndex follows the number, so tabbing still
		/// runs 1 to 4.
		/// </summary>
		private System.Windows.Forms.RadioButton m_serial2Button;
		private System.Windows.Forms.RadioButton m_serial1Button;
		private System.Windows.Forms.RadioButton m_serial3Button;
		private System.Windows.Forms.RadioButton m_serial4Button;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MCSerialPage(Quasario.Client.ConsumerBinding binding, Quasario.Client.Device controller) : base(binding, controller)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		    // Serial n maps to connection number n + 29, so 30 to 33. The tag points put 1 and 2
		    // on y = 65 and 3 and 4 on y = 137, although all four buttons share the row at y =
		    // 207.
		    m_serial1Button.Tag = new ConnectionInfo(new Point(9, 65), 30);
		    m_serial2Button.Tag = new ConnectionInfo(new Point(54, 65), 31);
		    m_serial3Button.Tag = new ConnectionInfo(new Point(9, 137), 32);
		    m_serial4Button.Tag = new ConnectionInfo(new Point(58, 137), 33);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Quasario.Designer.Wizard.MCSerialPage));
			this.m_serial2Button = new System.Windows.Forms.RadioButton();
			this.m_serial1Button = new System.Windows.Forms.RadioButton();
			this.m_serial3Button = new System.Windows.Forms.RadioButton();
			this.m_serial4Button = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// m_serial2Button
			// 
			this.m_serial2Button.BackColor = System.Drawing.Color.Transparent;
			this.m_serial2Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_serial2Button.Location = new System.Drawing.Point(209, 207);
			this.m_serial2Button.Name = "m_serial2Button";
			this.m_serial2Button.Size = new System.Drawing.Size(14, 14);
			this.m_serial2Button.TabIndex = 2;
			this.m_serial2Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_serial1Button
			// 
			this.m_serial1Button.BackColor = System.Drawing.Color.Transparent;
			this.m_serial1Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_serial1Button.Location = new System.Drawing.Point(101, 207);
			this.m_serial1Button.Name = "m_serial1Button";
			this.m_serial1Button.Size = new System.Drawing.Size(14, 14);
			this.m_serial1Button.TabIndex = 1;
			this.m_serial1Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_serial3Button
			// 
			this.m_serial3Button.BackColor = System.Drawing.Color.Transparent;
			this.m_serial3Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_serial3Button.Location = new System.Drawing.Point(325, 207);
			this.m_serial3Button.Name = "m_serial3Button";
			this.m_serial3Button.Size = new System.Drawing.Size(14, 14);
			this.m_serial3Button.TabIndex = 3;
			this.m_serial3Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_serial4Button
			// 
			this.m_serial4Button.BackColor = System.Drawing.Color.Transparent;
			this.m_serial4Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_serial4Button.Location = new System.Drawing.Point(416, 207);
			this.m_serial4Button.Name = "m_serial4Button";
			this.m_serial4Button.Size = new System.Drawing.Size(14, 14);
			this.m_serial4Button.TabIndex = 4;
			this.m_serial4Button.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// connectionsImage
			// 
			this.ConnectionsImage = ((System.Drawing.Image)(resources.GetObject("$this.ConnectionsImage")));
			// 
			// MCSerialPage
			// 
			this.Controls.Add(this.m_serial4Button);
			this.Controls.Add(this.m_serial3Button);
			this.Controls.Add(this.m_serial1Button);
			this.Controls.Add(this.m_serial2Button);
			this.Name = "MCSerialPage";
			this.Controls.SetChildIndex(this.m_serial2Button, 0);
			this.Controls.SetChildIndex(this.m_serial1Button, 0);
			this.Controls.SetChildIndex(this.m_serial3Button, 0);
			this.Controls.SetChildIndex(this.m_serial4Button, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
