/*
 * Builds the driver wizard as five sections in a fixed order, all sharing one Driver and told
 * whether an existing device is being edited. That flag also chooses the finish text. The help
 * button opens the help file beside the executable, and closing asks for confirmation first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario;
using Quasario.Designer.Controls;
using Quasario.Client;
using Quasario.Common.Driver;


namespace av_gen.Wizard
{

	/// <summary>
	/// Wizard form that walks through the setup of a driver.
	/// </summary>
	public class DriverWizardForm : WizardForm
	{
		private ImageButton imageButton_Help;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DriverWizardForm(Driver driver,bool editingExisting)
		{
			// The wait cursor covers section construction and is reset to the default at the end
			// of the constructor.
			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.WaitCursor;

			InitializeComponent();
			// Runs each time the wizard is constructed, before any section sees the driver.
			driver.IncrementVersion();

			Sections.Add(new DeviceInfoSection(this,driver,editingExisting));
			Sections.Add(new CodesSection(this,driver,editingExisting));
			Sections.Add(new ConnectionsSection(this,driver,editingExisting));
			Sections.Add(new MacrosSection(this,driver,editingExisting));			
			Sections.Add(new FinishSection(this,driver));

			if(editingExisting)
				FinishText = "You have finished editing the device.  Click 'next' to save the changes to your project.";
			else
				FinishText = @"Congratulations! You have completed the setup of your driver.";

			System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.Default;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DriverWizardForm));
			this.imageButton_Help = new Quasario.Designer.Controls.ImageButton();
			this.SuspendLayout();
			// 
			// imageButton_Help
			// 
			this.imageButton_Help.BackColor = System.Drawing.Color.Transparent;
			this.imageButton_Help.DisabledImage = ((System.Drawing.Image)(resources.GetObject("imageButton_Help.DisabledImage")));
			this.imageButton_Help.HotImage = ((System.Drawing.Image)(resources.GetObject("imageButton_Help.HotImage")));
			this.imageButton_Help.Location = new System.Drawing.Point(640, 30);
			this.imageButton_Help.Name = "imageButton_Help";
			this.imageButton_Help.NormalImage = ((System.Drawing.Image)(resources.GetObject("imageButton_Help.NormalImage")));
			this.imageButton_Help.PressedImage = ((System.Drawing.Image)(resources.GetObject("imageButton_Help.PressedImage")));
			this.imageButton_Help.Size = new System.Drawing.Size(50, 22);
			this.imageButton_Help.TabIndex = 3;
			this.imageButton_Help.Text = "imageButton1";
			this.imageButton_Help.Click += new System.EventHandler(this.imageButton_Help_Click);
			// 
			// DriverWizardForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this.imageButton_Help);
			this.Name = "DriverWizardForm";
			this.Text = "Driver Wizard";
			this.Controls.SetChildIndex(this.imageButton_Help, 0);
			this.ResumeLayout(false);

		}
		#endregion

		
		private void imageButton_Help_Click(object sender, System.EventArgs e)
		{
			string composerPath = Application.StartupPath;
			// The help file is looked up in the application's startup folder.
			string strHelpFile  = System.IO.Path.Combine(composerPath,"ComposerPro.chm");

			Help.ShowHelp(this,strHelpFile,HelpNavigator.Topic,null);		
			return;
		}

		protected override void OnClickClose()
		{
			// No is the default button, so pressing Enter keeps the wizard open; answering No
			// returns without closing.
			if (DialogResult.No == MessageBox.Show("Are you sure you want to quit the Driver Wizard?", "Driver Wizard", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
				return;

			base.OnClickClose();	
		}
		
	}
}
