/*
 * Shows and edits the serial data of one command code in the driver wizard. Before the page
 * appears, OnBeforePageDisplayed looks the code up by ID in the driver, or starts a blank code
 * with that ID, and puts its serial text in the box. On validation the text is parsed into a fresh
 * copy, and only a copy that parses is written back to the driver.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace av_gen.Wizard
{
	public class CaptureSerialCodePage : DriverWizardPage
	{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.TextBox m_codeTextBox;
    private CommandCode m_serialCode;
    private int m_serialCodeId;
    private CodesSection section;

    private enum LearnState
    {
      UNKNOWN,
      WAIT_1,
      WAIT_2,
      WAIT_3,
      DONE
    }

		/// <summary>
		/// Parameterless form for designer support; it has no section, no driver and code ID 0.
		/// </summary>
		public CaptureSerialCodePage() : this(null, null, 0)
		{
		}

		public CaptureSerialCodePage(CodesSection section, Driver driver, int codeId) : base(driver)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_serialCode = null;
			m_serialCodeId = codeId;
      this.section = section;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
          components.Dispose();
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
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CaptureSerialCodePage));
      this.label2 = new System.Windows.Forms.Label();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.m_codeTextBox = new System.Windows.Forms.TextBox();

      this.SuspendLayout();
      //
      // label2
      //
      this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(88)), ((System.Byte)(120)), ((System.Byte)(152)));
      this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.label2.ForeColor = System.Drawing.Color.White;
      this.label2.Location = new System.Drawing.Point(8, 96);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(210, 16);
      this.label2.TabIndex = 6;
      this.label2.Text = "Serial Code";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // pictureBox1
      //
      this.pictureBox1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
      this.pictureBox1.Location = new System.Drawing.Point(3, 88);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(525, 295);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBox1.TabIndex = 5;
      this.pictureBox1.TabStop = false;
      //
      // m_codeTextBox
      //
      this.m_codeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.m_codeTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
      this.m_codeTextBox.Location = new System.Drawing.Point(8, 136);
      this.m_codeTextBox.Multiline = true;
      this.m_codeTextBox.Name = "m_codeTextBox";
      this.m_codeTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.m_codeTextBox.Size = new System.Drawing.Size(517, 240);
      this.m_codeTextBox.TabIndex = 10;
      this.m_codeTextBox.Text = "";
      //
      // CaptureSerialCodePage
      //
      this.Controls.Add(this.m_codeTextBox);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.pictureBox1);
      this.Heading = "What is the Serial code for ...?";
      this.Name = "CaptureSerialCodePage";
      this.Controls.SetChildIndex(this.pictureBox1, 0);
      this.Controls.SetChildIndex(this.label2, 0);
      this.Controls.SetChildIndex(this.m_codeTextBox, 0);
      this.ResumeLayout(false);
    }
		#endregion

    private void SetSerialCodeText()
    {
			Heading = String.Format("What is the Serial code for {0}?", m_serialCode.Name);
			m_codeTextBox.Text = m_serialCode.SerialDataToString();
    }

		/// <summary>
		/// Called from OnBeforePageDisplayed; OnValidateArguments reads m_serialCode's ID and name,
		/// so this must run before any validation.
		/// </summary>
		private void SetSerialCode()
		{
			m_serialCode = null;

			if (Driver.CommandCodes.Contains(m_serialCodeId))
			{
				m_serialCode = Driver.CommandCodes[m_serialCodeId];
			}
			else
			{
				// An ID the driver does not yet hold gets an empty-named code; it is only added to
				// the driver once validation succeeds.
				m_serialCode = new CommandCode(m_serialCodeId, "");
			}

			SetSerialCodeText();
		}

		public override void OnBeforePageDisplayed()
		{
			SetSerialCode();
			base.OnBeforePageDisplayed();
		}

		public override bool OnValidateArguments(bool exiting)
		{
			bool dataValid = true;

			string text = m_codeTextBox.Text;

			// Parsing into a new object means a failed parse leaves m_serialCode and the driver's
			// stored code unchanged.
			CommandCode m_serialCodeTest = new CommandCode(m_serialCode.ID, m_serialCode.Name);

			try
			{
				m_serialCodeTest.AddSerialData(text,"");
			}
			catch (SerialDataException ex)
			{
				// While the wizard is exiting, a parse error is not reported and the page is let
				// go, with nothing saved.
				if (exiting)
				{
					return true;
				}

				string token = ex.ExceptionItem;

				//
				// Show the error message and select the area where the error occured.
				//
				if (MessageBox.Show(ex.Message, "Invalid Serial Format", MessageBoxButtons.OKCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1)
						== DialogResult.Cancel)
				{
					// Cancel on the error box gives up the edit: the page passes validation but
					// the bad text is not saved.
					dataValid = true;
					return dataValid;
				}
				// OK keeps the user on the page with the failing token, plus one more character,
				// selected for correction.
				m_codeTextBox.Select(text.IndexOf(token), token.Length +1);
				m_codeTextBox.Focus();

				dataValid = false;
				return dataValid;
			}
      
			// The second argument is passed as true when the parsed copy is stored in the driver.
			Driver.AddCommandCode(m_serialCodeTest, true);
			return dataValid;
		}
  }

}
