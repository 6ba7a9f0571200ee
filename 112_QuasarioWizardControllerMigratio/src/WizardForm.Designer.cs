namespace Quasario.Wizard_ControllerMigration
{
	partial class WizardForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_wizard = new Divelements.WizardFramework.Wizard();
			this.m_introPage = new Divelements.WizardFramework.IntroductionPage();
			this.m_sourcePage = new Divelements.WizardFramework.WizardPage();
			this.m_sourceList = new System.Windows.Forms.ListView();
			this.m_sourceNameColumn = new System.Windows.Forms.ColumnHeader();
			this.m_sourceRoomColumn = new System.Windows.Forms.ColumnHeader();
			this.m_sourceFileColumn = new System.Windows.Forms.ColumnHeader();
			this.m_sourceNoteColumn = new System.Windows.Forms.ColumnHeader();
			this.m_sourceNoteLabel = new System.Windows.Forms.Label();
			this.m_targetPage = new Divelements.WizardFramework.WizardPage();
			this.m_targetList = new System.Windows.Forms.ListView();
			this.m_targetNameColumn = new System.Windows.Forms.ColumnHeader();
			this.m_targetFileColumn = new System.Windows.Forms.ColumnHeader();
			this.m_targetNoteColumn = new System.Windows.Forms.ColumnHeader();
			this.m_zigbeeCheckBox = new System.Windows.Forms.CheckBox();
			this.m_confirmPage = new Divelements.WizardFramework.WizardPage();
			this.m_summaryBox = new System.Windows.Forms.TextBox();
			this.m_resultPage = new Divelements.WizardFramework.WizardPage();
			this.m_stepsList = new System.Windows.Forms.ListView();
			this.m_stepColumn = new System.Windows.Forms.ColumnHeader();
			this.m_stepResultColumn = new System.Windows.Forms.ColumnHeader();
			this.m_bindingsList = new System.Windows.Forms.ListView();
			this.m_bindingIndexColumn = new System.Windows.Forms.ColumnHeader();
			this.m_bindingColumn = new System.Windows.Forms.ColumnHeader();
			this.m_reportLabel = new System.Windows.Forms.Label();
			this.m_reportBox = new System.Windows.Forms.TextBox();
			this.m_wizard.SuspendLayout();
			this.m_sourcePage.SuspendLayout();
			this.m_targetPage.SuspendLayout();
			this.m_confirmPage.SuspendLayout();
			this.m_resultPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_wizard
			// 
			this.m_wizard.Controls.Add(this.m_introPage);
			this.m_wizard.Controls.Add(this.m_sourcePage);
			this.m_wizard.Controls.Add(this.m_targetPage);
			this.m_wizard.Controls.Add(this.m_confirmPage);
			this.m_wizard.Controls.Add(this.m_resultPage);
			this.m_wizard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_wizard.Location = new System.Drawing.Point(0, 0);
			this.m_wizard.Name = "m_wizard";
			this.m_wizard.OwnerForm = this;
			this.m_wizard.Size = new System.Drawing.Size(560, 460);
			this.m_wizard.TabIndex = 0;
			// 
			// m_introPage
			// 
			this.m_introPage.IntroductionText = "This wizard replaces a controller of the project by another model: the project item keeps " +
				"its name, room, programming and variables, takes the new model's driver, and its connections " +
				"are carried over to the new model's matching connections.\r\n\r\n" +
				"Save a backup of the project before you start. Click Next to continue.";
			this.m_introPage.Name = "m_introPage";
			this.m_introPage.NextPage = this.m_sourcePage;
			this.m_introPage.Text = "Welcome to the Controller Migration Wizard";
			// 
			// m_sourcePage
			// 
			this.m_sourcePage.Size = new System.Drawing.Size(516, 280);
			this.m_sourcePage.Controls.Add(this.m_sourceNoteLabel);
			this.m_sourcePage.Controls.Add(this.m_sourceList);
			this.m_sourcePage.Description = "Select the controller of the project to replace.";
			this.m_sourcePage.Name = "m_sourcePage";
			this.m_sourcePage.NextPage = this.m_targetPage;
			this.m_sourcePage.PreviousPage = this.m_introPage;
			this.m_sourcePage.Text = "Old Controller";
			this.m_sourcePage.BeforeDisplay += new System.EventHandler(this.m_sourcePage_BeforeDisplay);
			// 
			// m_sourceList
			// 
			this.m_sourceList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_sourceList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
						this.m_sourceNameColumn,
						this.m_sourceRoomColumn,
						this.m_sourceFileColumn,
						this.m_sourceNoteColumn});
			this.m_sourceList.FullRowSelect = true;
			this.m_sourceList.HideSelection = false;
			this.m_sourceList.Location = new System.Drawing.Point(0, 0);
			this.m_sourceList.MultiSelect = false;
			this.m_sourceList.Name = "m_sourceList";
			this.m_sourceList.Size = new System.Drawing.Size(516, 248);
			this.m_sourceList.TabIndex = 0;
			this.m_sourceList.UseCompatibleStateImageBehavior = false;
			this.m_sourceList.View = System.Windows.Forms.View.Details;
			this.m_sourceList.SelectedIndexChanged += new System.EventHandler(this.m_sourceList_SelectedIndexChanged);
			// 
			// m_sourceNameColumn
			// 
			this.m_sourceNameColumn.Text = "Controller";
			this.m_sourceNameColumn.Width = 130;
			// 
			// m_sourceRoomColumn
			// 
			this.m_sourceRoomColumn.Text = "Room";
			this.m_sourceRoomColumn.Width = 90;
			// 
			// m_sourceFileColumn
			// 
			this.m_sourceFileColumn.Text = "Driver";
			this.m_sourceFileColumn.Width = 140;
			// 
			// m_sourceNoteColumn
			// 
			this.m_sourceNoteColumn.Text = "Migration";
			this.m_sourceNoteColumn.Width = 150;
			// 
			// m_sourceNoteLabel
			// 
			this.m_sourceNoteLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_sourceNoteLabel.ForeColor = System.Drawing.Color.Red;
			this.m_sourceNoteLabel.Location = new System.Drawing.Point(0, 254);
			this.m_sourceNoteLabel.Name = "m_sourceNoteLabel";
			this.m_sourceNoteLabel.Size = new System.Drawing.Size(516, 18);
			this.m_sourceNoteLabel.TabIndex = 1;
			// 
			// m_targetPage
			// 
			this.m_targetPage.Size = new System.Drawing.Size(516, 280);
			this.m_targetPage.Controls.Add(this.m_zigbeeCheckBox);
			this.m_targetPage.Controls.Add(this.m_targetList);
			this.m_targetPage.Description = "Select the controller model that replaces the old controller.";
			this.m_targetPage.Name = "m_targetPage";
			this.m_targetPage.NextPage = this.m_confirmPage;
			this.m_targetPage.PreviousPage = this.m_sourcePage;
			this.m_targetPage.Text = "New Controller";
			this.m_targetPage.BeforeDisplay += new System.EventHandler(this.m_targetPage_BeforeDisplay);
			// 
			// m_targetList
			// 
			this.m_targetList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_targetList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
						this.m_targetNameColumn,
						this.m_targetFileColumn,
						this.m_targetNoteColumn});
			this.m_targetList.FullRowSelect = true;
			this.m_targetList.HideSelection = false;
			this.m_targetList.Location = new System.Drawing.Point(0, 0);
			this.m_targetList.MultiSelect = false;
			this.m_targetList.Name = "m_targetList";
			this.m_targetList.Size = new System.Drawing.Size(516, 248);
			this.m_targetList.TabIndex = 0;
			this.m_targetList.UseCompatibleStateImageBehavior = false;
			this.m_targetList.View = System.Windows.Forms.View.Details;
			this.m_targetList.SelectedIndexChanged += new System.EventHandler(this.m_targetList_SelectedIndexChanged);
			// 
			// m_targetNameColumn
			// 
			this.m_targetNameColumn.Text = "Model";
			this.m_targetNameColumn.Width = 130;
			// 
			// m_targetFileColumn
			// 
			this.m_targetFileColumn.Text = "Driver";
			this.m_targetFileColumn.Width = 160;
			// 
			// m_targetNoteColumn
			// 
			this.m_targetNoteColumn.Text = "";
			this.m_targetNoteColumn.Width = 200;
			// 
			// m_zigbeeCheckBox
			// 
			this.m_zigbeeCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_zigbeeCheckBox.Location = new System.Drawing.Point(0, 254);
			this.m_zigbeeCheckBox.Name = "m_zigbeeCheckBox";
			this.m_zigbeeCheckBox.Size = new System.Drawing.Size(420, 20);
			this.m_zigbeeCheckBox.TabIndex = 1;
			this.m_zigbeeCheckBox.Text = "Keep the ZigBee server and access point on the new controller";
			this.m_zigbeeCheckBox.UseVisualStyleBackColor = true;
			// 
			// m_confirmPage
			// 
			this.m_confirmPage.Size = new System.Drawing.Size(516, 280);
			this.m_confirmPage.Controls.Add(this.m_summaryBox);
			this.m_confirmPage.Description = "Check the migration before it starts.";
			this.m_confirmPage.Name = "m_confirmPage";
			this.m_confirmPage.NextPage = this.m_resultPage;
			this.m_confirmPage.PreviousPage = this.m_targetPage;
			this.m_confirmPage.Text = "Ready to Migrate";
			this.m_confirmPage.BeforeDisplay += new System.EventHandler(this.m_confirmPage_BeforeDisplay);
			// 
			// m_summaryBox
			// 
			this.m_summaryBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_summaryBox.Multiline = true;
			this.m_summaryBox.Name = "m_summaryBox";
			this.m_summaryBox.ReadOnly = true;
			this.m_summaryBox.TabIndex = 0;
			// 
			// m_resultPage
			// 
			this.m_resultPage.Size = new System.Drawing.Size(516, 280);
			this.m_resultPage.Controls.Add(this.m_reportBox);
			this.m_resultPage.Controls.Add(this.m_reportLabel);
			this.m_resultPage.Controls.Add(this.m_bindingsList);
			this.m_resultPage.Controls.Add(this.m_stepsList);
			this.m_resultPage.Description = "The migration's steps, the connections carried over, and the programming that uses the controller.";
			this.m_resultPage.Name = "m_resultPage";
			this.m_resultPage.PreviousPage = this.m_confirmPage;
			this.m_resultPage.Text = "Migration";
			this.m_resultPage.BeforeDisplay += new System.EventHandler(this.m_resultPage_BeforeDisplay);
			// 
			// m_stepsList
			// 
			this.m_stepsList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_stepsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
						this.m_stepColumn,
						this.m_stepResultColumn});
			this.m_stepsList.FullRowSelect = true;
			this.m_stepsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_stepsList.Location = new System.Drawing.Point(0, 0);
			this.m_stepsList.Name = "m_stepsList";
			this.m_stepsList.Size = new System.Drawing.Size(516, 100);
			this.m_stepsList.TabIndex = 0;
			this.m_stepsList.UseCompatibleStateImageBehavior = false;
			this.m_stepsList.View = System.Windows.Forms.View.Details;
			// 
			// m_stepColumn
			// 
			this.m_stepColumn.Text = "Step";
			this.m_stepColumn.Width = 250;
			// 
			// m_stepResultColumn
			// 
			this.m_stepResultColumn.Text = "Result";
			this.m_stepResultColumn.Width = 240;
			// 
			// m_bindingsList
			// 
			this.m_bindingsList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_bindingsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
						this.m_bindingIndexColumn,
						this.m_bindingColumn});
			this.m_bindingsList.FullRowSelect = true;
			this.m_bindingsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_bindingsList.Location = new System.Drawing.Point(0, 106);
			this.m_bindingsList.Name = "m_bindingsList";
			this.m_bindingsList.Size = new System.Drawing.Size(516, 90);
			this.m_bindingsList.TabIndex = 1;
			this.m_bindingsList.UseCompatibleStateImageBehavior = false;
			this.m_bindingsList.View = System.Windows.Forms.View.Details;
			// 
			// m_bindingIndexColumn
			// 
			this.m_bindingIndexColumn.Text = "Connection";
			this.m_bindingIndexColumn.Width = 80;
			// 
			// m_bindingColumn
			// 
			this.m_bindingColumn.Text = "Migrated to";
			this.m_bindingColumn.Width = 410;
			// 
			// m_reportLabel
			// 
			this.m_reportLabel.Location = new System.Drawing.Point(0, 200);
			this.m_reportLabel.Name = "m_reportLabel";
			this.m_reportLabel.Size = new System.Drawing.Size(516, 16);
			this.m_reportLabel.TabIndex = 2;
			this.m_reportLabel.Text = "Programming that uses the controller (check it after the migration):";
			// 
			// m_reportBox
			// 
			this.m_reportBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_reportBox.Location = new System.Drawing.Point(0, 218);
			this.m_reportBox.Multiline = true;
			this.m_reportBox.Name = "m_reportBox";
			this.m_reportBox.ReadOnly = true;
			this.m_reportBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.m_reportBox.Size = new System.Drawing.Size(516, 58);
			this.m_reportBox.TabIndex = 3;
			this.m_reportBox.WordWrap = false;
			// 
			// WizardForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(560, 460);
			this.Controls.Add(this.m_wizard);
			this.MinimumSize = new System.Drawing.Size(500, 420);
			this.Name = "WizardForm";
			this.ShowInTaskbar = false;
			this.Text = "Controller Migration Wizard";
			this.m_wizard.ResumeLayout(false);
			this.m_sourcePage.ResumeLayout(false);
			this.m_targetPage.ResumeLayout(false);
			this.m_confirmPage.ResumeLayout(false);
			this.m_confirmPage.PerformLayout();
			this.m_resultPage.ResumeLayout(false);
			this.m_resultPage.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private Divelements.WizardFramework.Wizard m_wizard;
		private Divelements.WizardFramework.IntroductionPage m_introPage;
		private Divelements.WizardFramework.WizardPage m_sourcePage;
		private System.Windows.Forms.ListView m_sourceList;
		private System.Windows.Forms.ColumnHeader m_sourceNameColumn;
		private System.Windows.Forms.ColumnHeader m_sourceRoomColumn;
		private System.Windows.Forms.ColumnHeader m_sourceFileColumn;
		private System.Windows.Forms.ColumnHeader m_sourceNoteColumn;
		private System.Windows.Forms.Label m_sourceNoteLabel;
		private Divelements.WizardFramework.WizardPage m_targetPage;
		private System.Windows.Forms.ListView m_targetList;
		private System.Windows.Forms.ColumnHeader m_targetNameColumn;
		private System.Windows.Forms.ColumnHeader m_targetFileColumn;
		private System.Windows.Forms.ColumnHeader m_targetNoteColumn;
		private System.Windows.Forms.CheckBox m_zigbeeCheckBox;
		private Divelements.WizardFramework.WizardPage m_confirmPage;
		private System.Windows.Forms.TextBox m_summaryBox;
		private Divelements.WizardFramework.WizardPage m_resultPage;
		private System.Windows.Forms.ListView m_stepsList;
		private System.Windows.Forms.ColumnHeader m_stepColumn;
		private System.Windows.Forms.ColumnHeader m_stepResultColumn;
		private System.Windows.Forms.ListView m_bindingsList;
		private System.Windows.Forms.ColumnHeader m_bindingIndexColumn;
		private System.Windows.Forms.ColumnHeader m_bindingColumn;
		private System.Windows.Forms.Label m_reportLabel;
		private System.Windows.Forms.TextBox m_reportBox;
	}
}
