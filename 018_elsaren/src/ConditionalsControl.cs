/*
 * A user control offering two exclusive conditions, "checked in" and "checked out", and reporting
 * the chosen one as a driver conditional through CodeItemChanged. One class serves both If and
 * While items: the constructor's CodeItemType sets the wording prefix and is passed back as the
 * item type. On load it checks "checked in" and reports it at once, so the host always starts with
 * a selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace elsaren
{
	public class ConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		public event CodeItemChangedEventHandler CodeItemChanged;

		private System.Windows.Forms.RadioButton m_checkedInButton;
		private System.Windows.Forms.RadioButton m_checkedOutButton;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only While is tested; any other value is worded "If".
		/// </summary>
		private CodeItemType m_type;

		public ConditionalsControl(CodeItemType type)
		{
			InitializeComponent();

			Load += new EventHandler(OnLoaded);

			m_type = type;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.m_checkedInButton = new System.Windows.Forms.RadioButton();
			this.m_checkedOutButton = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// m_checkedInButton
			// 
			this.m_checkedInButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_checkedInButton.Location = new System.Drawing.Point(16, 16);
			this.m_checkedInButton.Name = "m_checkedInButton";
			this.m_checkedInButton.Size = new System.Drawing.Size(160, 24);
			this.m_checkedInButton.TabIndex = 0;
			this.m_checkedInButton.Text = "Customer is Checked In";
			this.m_checkedInButton.Click += new System.EventHandler(this.OnConditionalClicked);
			// 
			// m_checkedOutButton
			// 
			this.m_checkedOutButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_checkedOutButton.Location = new System.Drawing.Point(16, 48);
			this.m_checkedOutButton.Name = "m_checkedOutButton";
			this.m_checkedOutButton.Size = new System.Drawing.Size(160, 24);
			this.m_checkedOutButton.TabIndex = 1;
			this.m_checkedOutButton.Text = "Customer is Checked Out";
			this.m_checkedOutButton.Click += new System.EventHandler(this.OnConditionalClicked);
			// 
			// ConditionalsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.m_checkedOutButton);
			this.Controls.Add(this.m_checkedInButton);
			this.Name = "ConditionalsControl";
			this.Size = new System.Drawing.Size(192, 88);
			this.Click += new System.EventHandler(this.OnConditionalClicked);
			this.ResumeLayout(false);

		}
		#endregion

		private void OnLoaded(object sender, EventArgs e)
		{
			m_checkedInButton.Checked = true;
			// Setting Checked does not raise Click, so the handler is called directly; its
			// arguments are unused, hence null.
			OnConditionalClicked(null, null);
		}

		/// <summary>
		/// Also wired to the control's own Click, so clicking the background reports the current
		/// choice again. If neither button is checked, nothing is raised.
		/// </summary>
		private void OnConditionalClicked(object sender, EventArgs e)
		{
			if (CodeItemChanged != null)
			{
				if (m_checkedInButton.Checked)
				{
					// For example, a While control gives "While a customer is checked in".
					string description = string.Format("{0} a customer is checked in", m_type == CodeItemType.While ? "While" : "If");
					DriverConditional conditional = new DriverConditional("IF_CHECKED_IN");
					CodeItemChanged(m_type, description, conditional.Data);
				}
				else if (m_checkedOutButton.Checked)
				{
					string description = string.Format("{0} a customer is checked out", m_type == CodeItemType.While ? "While" : "If");
					DriverConditional conditional = new DriverConditional("IF_CHECKED_OUT");
					CodeItemChanged(m_type, description, conditional.Data);
				}
			}
		}
	}
}
