using System;
using Quasario.Common.Driver;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace selnevex_rhapsody
{
	public class EventsControl : UserControl, IEventControl
	{
		private System.ComponentModel.Container components = null;
		private Agent m_agent;

		public event EventItemChangedEventHandler EventItemChanged;

		public EventsControl(Agent agent)
		{
			InitializeComponent();
			m_agent = agent;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // EventsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(96, 40);
            this.ResumeLayout(false);

		}
		#endregion
		private void rdbEmailSent_Click(object sender, EventArgs e)
		{
			if (this.EventItemChanged != null)
			{
				this.EventItemChanged(1, "when email notification is sent");
			}
		}
	}
}
