using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Common.Driver;
using Quasario.Common.Driver.WizardPages;

namespace discchanger_232_sony_cx777es
{
	/// <summary>
	/// Summary description for ModelPage.
	/// </summary>
	public class ModelPage : WizardPageControl
	{
		private System.ComponentModel.Container components = null;

		readonly Driver m_driver;
		private NumericUpDown numericDiscs;
		private Label label1;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="driver">The device driver.</param>
		/// <param name="name">The display name (tab name).</param>
		public ModelPage(Driver driver, string name)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			PageName = name;
			m_driver = driver;
		}

		/// <summary>
		/// Executed before showing this wizard page.
		/// </summary>
		public override void OnBeforeShow()
		{
			// Throws ArgumentOutOfRangeException if MediaCount is below 0 or above the designer's
			// Maximum of 10000.
			numericDiscs.Value = m_driver.MediaCount;
		}

		/// <summary>
		/// Determines if the driver object is ready to create a driver instantiation.
		/// </summary>
		/// <returns>TRUE if all conditions necessary to create a driver are present. False otherwise.</returns>
		/// <summary>
		/// Called when the Wizard page should save its data to the driver.
		/// </summary>
		public override bool OnCanContinue()
		{
			// The disc count is committed here because OnSaveData is empty, so moving past this
			// page is what stores it. The value is always between 0 and 10000.
			m_driver.MediaCount = Convert.ToInt32(numericDiscs.Value);
			return true;
		}

		public override void OnSaveData()
		{

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.numericDiscs = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericDiscs)).BeginInit();
			this.SuspendLayout();
			// 
			// numericDiscs
			// 
			this.numericDiscs.Location = new System.Drawing.Point(88, 8);
			this.numericDiscs.Maximum = new System.Decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numericDiscs.Name = "numericDiscs";
			this.numericDiscs.Size = new System.Drawing.Size(56, 20);
			this.numericDiscs.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 23);
			this.label1.TabIndex = 2;
			this.label1.Text = "Disc count:";
			// 
			// ModelPage
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.numericDiscs);
			this.Controls.Add(this.label1);
			this.Name = "ModelPage";
			this.Size = new System.Drawing.Size(256, 400);
			((System.ComponentModel.ISupportInitialize)(this.numericDiscs)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
