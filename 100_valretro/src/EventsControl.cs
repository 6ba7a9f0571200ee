/*
 * Empty events panel: it holds the agent and declares EventItemChanged for IEventControl, but it
 * shows no controls and its load handler does nothing, so this class never reports an event item.
 */
using Quasario.Designer.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace valretro
{
    public class EventsControl : System.Windows.Forms.UserControl, IEventControl
    {
        private readonly Agent m_agent;
        private System.ComponentModel.IContainer components = null;

        public event EventItemChangedEventHandler EventItemChanged;

        public EventsControl(Agent agent)
        {
            this.InitializeComponent();
            m_agent = agent;
        }

        /// <summary>
        /// Disposes the designer container when present, then the base control.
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

        /* ***** OnLoad Methods ***** */

        private void OnLoad(object sender, EventArgs e)
        {
        }

        /* ***** UserControl methods ***** */

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EventsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(212, 127);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);

        }
    }
}
