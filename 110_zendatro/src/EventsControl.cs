/*
 * Provides the event picker for the email agent. It has a single radio button, and clicking it
 * raises EventItemChanged with a named event and its description text. The agent is stored but not
 * otherwise used here. Only the component container is released on dispose.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;


namespace zendatro
{
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton rdbEmailSent;

		Agent m_agent;

		public EventsControl(Agent agent)
		{
			InitializeComponent();

			m_agent = agent;
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) components.Dispose();

			base.Dispose (disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.rdbEmailSent = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rdbEmailSent
            // 
            this.rdbEmailSent.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rdbEmailSent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rdbEmailSent.Location = new System.Drawing.Point(8, 8);
            this.rdbEmailSent.Name = "rdbEmailSent";
            this.rdbEmailSent.Size = new System.Drawing.Size(80, 24);
            this.rdbEmailSent.TabIndex = 0;
            this.rdbEmailSent.Text = "Email Sent";
            this.rdbEmailSent.Click += new System.EventHandler(this.rdbEmailSent_Click);
            // 
            // EventsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.rdbEmailSent);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(96, 40);
            this.ResumeLayout(false);

		}
		#endregion

		#region IEventControl Members

		public event EventItemChangedEventHandler EventItemChanged;
		#endregion

		/// <summary>
		/// Raises the event only when a handler is attached.
		/// </summary>
		private void rdbEmailSent_Click(object sender, System.EventArgs e)
		{
			if (this.EventItemChanged != null)
			{
				this.EventItemChanged(EventType.Named, "when email notification is sent");
			}
		}
    }
}
