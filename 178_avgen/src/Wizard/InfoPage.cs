// The first page of the add wizard (DeviceInfoSection starts a new driver with it; ProtocolPage then
// adds " IR" or " 232" to the name it sets).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace av_gen.Wizard
{
	/// <summary>
	/// Asks for the device's manufacturer and model; the driver's name is made from the two.
	/// </summary>
	public class InfoPage : DriverWizardPage
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox m_manufacturerTextBox;
		private System.Windows.Forms.TextBox m_modelTextBox;

		public InfoPage() : this(null)
		{
		}

		public InfoPage(Driver driver) : base(driver)
		{
			InitializeComponent();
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
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.m_manufacturerTextBox = new System.Windows.Forms.TextBox();
			this.m_modelTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(32, 104);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 23);
			this.label1.TabIndex = 2;
			this.label1.Text = "Manufacturer:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(32, 144);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(136, 23);
			this.label2.TabIndex = 3;
			this.label2.Text = "Model:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_manufacturerTextBox
			// 
			this.m_manufacturerTextBox.Location = new System.Drawing.Point(176, 104);
			this.m_manufacturerTextBox.Name = "m_manufacturerTextBox";
			this.m_manufacturerTextBox.Size = new System.Drawing.Size(240, 22);
			this.m_manufacturerTextBox.TabIndex = 0;
			// 
			// m_modelTextBox
			// 
			this.m_modelTextBox.Location = new System.Drawing.Point(176, 144);
			this.m_modelTextBox.Name = "m_modelTextBox";
			this.m_modelTextBox.Size = new System.Drawing.Size(240, 22);
			this.m_modelTextBox.TabIndex = 1;
			// 
			// InfoPage
			// 
			this.Controls.Add(this.m_modelTextBox);
			this.Controls.Add(this.m_manufacturerTextBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Heading = "Who makes this device, and what is its model?";
			this.Name = "InfoPage";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public override void OnBeforePageDisplayed()
		{
			m_manufacturerTextBox.Text = Driver.Manufacturer;
			m_modelTextBox.Text = Driver.Model;
			base.OnBeforePageDisplayed();
		}

		/// <summary>
		/// Both texts are needed, except when the wizard is being left. The name is set afresh on
		/// each pass, so the suffix ProtocolPage adds is not repeated.
		/// </summary>
		public override bool OnValidateArguments(bool exiting)
		{
			string manufacturer = m_manufacturerTextBox.Text.Trim();
			string model = m_modelTextBox.Text.Trim();
			if (exiting)
				return true;
			if (manufacturer == "" || model == "")
			{
				MessageBox.Show(this, "Please provide the device's manufacturer and model.", "Driver Wizard", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			Driver.Manufacturer = manufacturer;
			Driver.Model = model;
			Driver.Name = manufacturer + " " + model;
			return true;
		}
	}
}
