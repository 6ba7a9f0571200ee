/*
 * Offers the project-level events a program can start from, as three radio buttons: the project
 * loading, media scanning starting, and media scanning completing. Choosing one raises
 * EventItemChanged with an ID derived from the root's ID and a text description. Loading the
 * control selects project load and reports it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Programming
{
    public class ProjectEventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		System.Windows.Forms.RadioButton ProjectLoad_radioButton;
    	private System.ComponentModel.Container components = null;
        private RadioButton radioButtonScanComplete;
        private RadioButton radioButtonScanStarts;
        SystemRoot m_Root;


        public event EventItemChangedEventHandler EventItemChanged;

        /// <summary>
        /// InitializeComponent must run first, because it creates the button whose text then gets
        /// the project name.
        /// </summary>
        public ProjectEventsControl(SystemRoot Root)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            m_Root = Root;

            ProjectLoad_radioButton.Text = string.Format("When Project {0} Loads", m_Root.Name);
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
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ProjectLoad_radioButton = new System.Windows.Forms.RadioButton();
			this.radioButtonScanComplete = new System.Windows.Forms.RadioButton();
			this.radioButtonScanStarts = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// ProjectLoad_radioButton
			// 
			this.ProjectLoad_radioButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ProjectLoad_radioButton.BackColor = System.Drawing.SystemColors.Window;
			this.ProjectLoad_radioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ProjectLoad_radioButton.Location = new System.Drawing.Point(16, 8);
			this.ProjectLoad_radioButton.Name = "ProjectLoad_radioButton";
			this.ProjectLoad_radioButton.Size = new System.Drawing.Size(200, 37);
			this.ProjectLoad_radioButton.TabIndex = 0;
			this.ProjectLoad_radioButton.Text = "When Project Loads";
			this.ProjectLoad_radioButton.UseVisualStyleBackColor = false;
			this.ProjectLoad_radioButton.CheckedChanged += new System.EventHandler(this.ProjectLoad_radioButton_CheckedChanged);
			// 
			// radioButtonScanComplete
			// 
			this.radioButtonScanComplete.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonScanComplete.BackColor = System.Drawing.SystemColors.Window;
			this.radioButtonScanComplete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonScanComplete.Location = new System.Drawing.Point(16, 82);
			this.radioButtonScanComplete.Name = "radioButtonScanComplete";
			this.radioButtonScanComplete.Size = new System.Drawing.Size(200, 37);
			this.radioButtonScanComplete.TabIndex = 1;
			this.radioButtonScanComplete.Text = "When Media Scanning Completes";
			this.radioButtonScanComplete.UseVisualStyleBackColor = false;
			this.radioButtonScanComplete.CheckedChanged += new System.EventHandler(this.radioButtonScanComplete_CheckedChanged);
			// 
			// radioButtonScanStarts
			// 
			this.radioButtonScanStarts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonScanStarts.BackColor = System.Drawing.SystemColors.Window;
			this.radioButtonScanStarts.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonScanStarts.Location = new System.Drawing.Point(16, 45);
			this.radioButtonScanStarts.Name = "radioButtonScanStarts";
			this.radioButtonScanStarts.Size = new System.Drawing.Size(200, 37);
			this.radioButtonScanStarts.TabIndex = 2;
			this.radioButtonScanStarts.Text = "When Media Scanning Starts";
			this.radioButtonScanStarts.UseVisualStyleBackColor = false;
			this.radioButtonScanStarts.CheckedChanged += new System.EventHandler(this.radioButtonScanStarts_CheckedChanged);
			// 
			// ProjectEventsControl
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.radioButtonScanStarts);
			this.Controls.Add(this.radioButtonScanComplete);
			this.Controls.Add(this.ProjectLoad_radioButton);
			this.Name = "ProjectEventsControl";
			this.Size = new System.Drawing.Size(224, 139);
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);

		}
		#endregion

        private void OnLoad(object sender, EventArgs e)
        {
            // If the button was not already checked, this also fires its CheckedChanged handler;
            // the explicit raise below reports the event in both cases.
            ProjectLoad_radioButton.Checked = true;
            if (EventItemChanged != null)
            {
                EventItemChanged(m_Root.ID, string.Format("When the project {0} is loaded", m_Root.Name));
            }
        }

        private void ProjectLoad_radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires for the button being unchecked, so the Checked test
            // reports only the newly chosen event.
            if (EventItemChanged != null && ProjectLoad_radioButton.Checked)
            {
                EventItemChanged(m_Root.ID, string.Format("When the project {0} is loaded", m_Root.Name));
            }
        }

        private void radioButtonScanStarts_CheckedChanged(object sender, EventArgs e)
        {
            if (EventItemChanged != null && radioButtonScanStarts.Checked)
            {
                // Event IDs are offsets from the root ID: with ID 100, load is 100, scan start is
                // 101 and scan complete is 102.
                EventItemChanged(m_Root.ID + 1, "When media scanning starts");
            }
        }

        private void radioButtonScanComplete_CheckedChanged(object sender, EventArgs e)
        {
            if (EventItemChanged != null && radioButtonScanComplete.Checked)
            {
                EventItemChanged(m_Root.ID + 2, "When media scanning completes");
            }
        }
	}
}
