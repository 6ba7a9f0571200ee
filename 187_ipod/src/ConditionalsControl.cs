/*
 * Offers conditional choices for a driver and raises the chosen one through CodeItemChanged as a
 * code item of the type fixed at construction. The item text is prefixed "While " for While items
 * and "If " otherwise. Online is looked up in the driver's Conditionals by its Conditional.ONLINE
 * id, both when the Load handler labels the radio button and when the button is clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;

namespace ipod
{
	public class ConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		#region Designer variables

		private System.ComponentModel.Container components = null;
		#endregion
		private System.Windows.Forms.RadioButton radioStatus;
		private System.Windows.Forms.RadioButton radioOnline;

		/// <summary>
		/// Kind of code item raised; the parameterless constructor uses Conditional, the other
		/// takes it from the caller, and Prepend also uses it to pick the prefix.
		/// </summary>
		private readonly CodeItemType m_type;
		private readonly Driver m_driver;
		#region Events

		/// <summary>
		/// Event that is fired when the code item control value changes.
		/// </summary>
		public event CodeItemChangedEventHandler CodeItemChanged;

		public ConditionalsControl()
		{
			InitializeComponent();
			m_driver = null;
			m_type = CodeItemType.Conditional;
		}

		public ConditionalsControl(Driver driver, CodeItemType type)
		{
			InitializeComponent();
			m_driver = driver;
			m_type = type;
		}

		/// <summary>
		/// Raises nothing when the lookup gave no conditional or no handler is attached.
		/// </summary>
		private void Send (DriverConditional conditional, string text)
		{
			if (conditional != null && CodeItemChanged != null)
				CodeItemChanged(m_type, text, conditional.Data);
		}

		private string Prepend(DriverConditional conditional)
		{
			if (m_type == CodeItemType.While)
				return "While " + conditional.RawDescription;
			else
				return "If " + conditional.RawDescription;
		}

		#endregion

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
      this.radioStatus = new System.Windows.Forms.RadioButton();
      this.radioOnline = new System.Windows.Forms.RadioButton();
      this.SuspendLayout();
      // 
      // radioStatus
      // 
      this.radioStatus.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
      this.radioStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.radioStatus.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
      this.radioStatus.Location = new System.Drawing.Point(24, 56);
      this.radioStatus.Name = "radioStatus";
      this.radioStatus.Size = new System.Drawing.Size(272, 24);
      this.radioStatus.TabIndex = 14;
      this.radioStatus.Text = "Status";
      this.radioStatus.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      this.radioStatus.Click += new System.EventHandler(this.radioStatus_Click);
      // 
      // radioOnline
      // 
      this.radioOnline.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
      this.radioOnline.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.radioOnline.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
      this.radioOnline.Location = new System.Drawing.Point(24, 16);
      this.radioOnline.Name = "radioOnline";
      this.radioOnline.Size = new System.Drawing.Size(272, 24);
      this.radioOnline.TabIndex = 13;
      this.radioOnline.Text = "Online";
      this.radioOnline.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      this.radioOnline.Click += new System.EventHandler(this.radioOnline_Click);
      // 
      // ConditionalsControl
      // 
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.radioStatus);
      this.Controls.Add(this.radioOnline);
      this.Name = "ConditionalsControl";
      this.Size = new System.Drawing.Size(288, 232);
      this.Load += new System.EventHandler(this.ConditionalsControl_Load);
      this.ResumeLayout(false);
		}
		#endregion

		private void radioOnline_Click(object sender, System.EventArgs e)
		{
			// The driver adds Online under its id, so it is looked up by that id, not by its name.
			DriverConditional conditional = m_driver.Conditionals[(int)Conditional.ONLINE];
			Send(conditional, Prepend(conditional));
		}

		private void radioStatus_Click(object sender, System.EventArgs e)
		{
		}

		private void ConditionalsControl_Load(object sender, System.EventArgs e)
		{
			Quasario.Common.Driver.DriverConditional cond = m_driver.Conditionals[(int)Conditional.ONLINE];
			string desc = cond.RawDescription;
			// The NAME token is replaced by the driver's name only in the label; the item raised
			// by radioOnline_Click keeps the raw description.
			radioOnline.Text = " " + desc.Replace("NAME", m_driver.Name);
			
		}
	}
}
