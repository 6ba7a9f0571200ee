/*
 * Lets the designer pick one of six backup or restore outcomes as a trigger. Each radio button's
 * Click handler raises EventItemChanged with its own fixed number and a readable description. The
 * agent passed in is only stored, and no other state is shared between the handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace lorretia
{
    /// <summary>
    /// Summary description for EventsControl.
    /// </summary>
    public class EventsControl : UserControl, IEventControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        private System.Windows.Forms.RadioButton rdbBackupCreated;
        private System.Windows.Forms.RadioButton rdbBackupFailed;
        private System.Windows.Forms.RadioButton rdbRestoreSucceeded;
        private System.Windows.Forms.RadioButton rdbRestoreFailed;
        private System.Windows.Forms.RadioButton rdbBackupStarted;
        private System.Windows.Forms.RadioButton rdbRestoreStarted;
        private Agent m_agent;

        /// <summary>
        /// Raised only from Click, so setting a radio button's Checked state in code does not raise
        /// it, while clicking a button that is already checked raises it again.
        /// </summary>
        public event EventItemChangedEventHandler EventItemChanged;

        /// <summary>
        /// InitializeComponent must run first so that the radio buttons exist and their Click
        /// handlers are wired.
        /// </summary>
        public EventsControl(Agent agent)
		{
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            this.m_agent = agent;
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (components != null)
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
			this.rdbBackupCreated = new System.Windows.Forms.RadioButton();
			this.rdbBackupFailed = new System.Windows.Forms.RadioButton();
			this.rdbRestoreSucceeded = new System.Windows.Forms.RadioButton();
			this.rdbRestoreFailed = new System.Windows.Forms.RadioButton();
			this.rdbBackupStarted = new System.Windows.Forms.RadioButton();
			this.rdbRestoreStarted = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// rdbBackupCreated
			// 
			this.rdbBackupCreated.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdbBackupCreated.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rdbBackupCreated.Location = new System.Drawing.Point(8, 8);
			this.rdbBackupCreated.Name = "rdbBackupCreated";
			this.rdbBackupCreated.Size = new System.Drawing.Size(135, 24);
			this.rdbBackupCreated.TabIndex = 0;
			this.rdbBackupCreated.Text = "Backup Succeeded";
			this.rdbBackupCreated.Click += new System.EventHandler(this.rdbBackupCreated_Click);
			// 
			// rdbBackupFailed
			// 
			this.rdbBackupFailed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdbBackupFailed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rdbBackupFailed.Location = new System.Drawing.Point(8, 35);
			this.rdbBackupFailed.Name = "rdbBackupFailed";
			this.rdbBackupFailed.Size = new System.Drawing.Size(135, 24);
			this.rdbBackupFailed.TabIndex = 1;
			this.rdbBackupFailed.Text = "Backup Failed";
			this.rdbBackupFailed.Click += new System.EventHandler(this.rdbBackupFailed_Click);
			// 
			// rdbRestoreSucceeded
			// 
			this.rdbRestoreSucceeded.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdbRestoreSucceeded.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rdbRestoreSucceeded.Location = new System.Drawing.Point(8, 62);
			this.rdbRestoreSucceeded.Name = "rdbRestoreSucceeded";
			this.rdbRestoreSucceeded.Size = new System.Drawing.Size(135, 24);
			this.rdbRestoreSucceeded.TabIndex = 2;
			this.rdbRestoreSucceeded.Text = "Restore Succeeded";
			this.rdbRestoreSucceeded.Click += new System.EventHandler(this.rdbRestoreSucceeded_Click);
			// 
			// rdbRestoreFailed
			// 
			this.rdbRestoreFailed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdbRestoreFailed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rdbRestoreFailed.Location = new System.Drawing.Point(8, 89);
			this.rdbRestoreFailed.Name = "rdbRestoreFailed";
			this.rdbRestoreFailed.Size = new System.Drawing.Size(135, 24);
			this.rdbRestoreFailed.TabIndex = 3;
			this.rdbRestoreFailed.Text = "Restore Failed";
			this.rdbRestoreFailed.Click += new System.EventHandler(this.rdbRestoreFailed_Click);
			// 
			// rdbBackupStarted
			// 
			this.rdbBackupStarted.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdbBackupStarted.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rdbBackupStarted.Location = new System.Drawing.Point(8, 116);
			this.rdbBackupStarted.Name = "rdbBackupStarted";
			this.rdbBackupStarted.Size = new System.Drawing.Size(135, 24);
			this.rdbBackupStarted.TabIndex = 4;
			this.rdbBackupStarted.Text = "Backup Started";
			this.rdbBackupStarted.Click += new System.EventHandler(this.rdbBackupStarted_Click);
			// 
			// rdbRestoreStarted
			// 
			this.rdbRestoreStarted.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdbRestoreStarted.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rdbRestoreStarted.Location = new System.Drawing.Point(8, 143);
			this.rdbRestoreStarted.Name = "rdbRestoreStarted";
			this.rdbRestoreStarted.Size = new System.Drawing.Size(135, 24);
			this.rdbRestoreStarted.TabIndex = 5;
			this.rdbRestoreStarted.Text = "Restore Started";
			this.rdbRestoreStarted.Click += new System.EventHandler(this.rdbRestoreStarted_Click);
			// 
			// EventsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.rdbRestoreStarted);
			this.Controls.Add(this.rdbBackupStarted);
			this.Controls.Add(this.rdbRestoreFailed);
			this.Controls.Add(this.rdbRestoreSucceeded);
			this.Controls.Add(this.rdbBackupFailed);
			this.Controls.Add(this.rdbBackupCreated);
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size(146, 189);
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Code 1 is paired with the button labelled "Backup Succeeded". Codes run 1–6 in the order
        /// succeeded, failed, restore succeeded, restore failed, backup started, restore started;
        /// this order differs from the top-to-bottom layout only in that the two "started" buttons
        /// come last.
        /// </summary>
        private void rdbBackupCreated_Click(object sender, EventArgs e)
        {
            // Each handler checks for subscribers before raising, so a click with no listener does
            // nothing.
            if (EventItemChanged != null)
            {
                EventItemChanged(1, "When backup succeeds");
            }
        }

        /// <summary>
        /// Code 2 goes with the description "When backup fails".
        /// </summary>
        private void rdbBackupFailed_Click(object sender, EventArgs e)
        {
            if (EventItemChanged != null)
            {
                EventItemChanged(2, "When backup fails");
            }
        }

        private void rdbRestoreSucceeded_Click(object sender, EventArgs e)
        {
            if (EventItemChanged != null)
            {
                EventItemChanged(3, "When restore succeeds");
            }
        }

        /// <summary>
        /// Code 4 goes with the description "When restore fails".
        /// </summary>
        private void rdbRestoreFailed_Click(object sender, EventArgs e)
        {
            if (EventItemChanged != null)
            {
                EventItemChanged(4, "When restore fails");
            }
        }

        /// <summary>
        /// Code 5 goes with the button placed below the restore buttons, even though it concerns
        /// backups.
        /// </summary>
        private void rdbBackupStarted_Click(object sender, EventArgs e)
        {
            if (EventItemChanged != null)
            {
                EventItemChanged(5, "When backup starts");
            }
        }

        /// <summary>
        /// Code 6 is the highest code, and the button is the last one in the layout.
        /// </summary>
        private void rdbRestoreStarted_Click(object sender, EventArgs e)
        {
            if (EventItemChanged != null)
            {
                EventItemChanged(6, "When restore starts");
            }
        }
    }
}
