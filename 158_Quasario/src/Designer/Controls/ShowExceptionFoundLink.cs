/*
 * Shows a single "Composer Log" link docked at the top of its parent. Clicking the link hands the
 * logger's file path to the shell, which opens that log file with its associated program.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Client.Logger;
using System.Reflection;
using Quasario.Client;
using System.Diagnostics;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// Display composer log file link
    /// </summary>
    public class ShowExceptionFoundLink : UserControl
    {
        private static readonly Quasario.Designer.Interfaces.IConfiguredLogger log
          = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        private LinkLabel m_composerlogLink;

        public ShowExceptionFoundLink()
        {
            InitializeComponent();
            // Docks at the top, so it sits above the parent's other content together with the
            // top-docked link inside it.
            this.Dock = DockStyle.Top;
        }

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.m_composerlogLink = new System.Windows.Forms.LinkLabel();
          
            // 
            // m_composerlogLink
            // 
            this.m_composerlogLink.ActiveLinkColor = System.Drawing.Color.Blue;
            this.m_composerlogLink.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_composerlogLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_composerlogLink.Location = new System.Drawing.Point(0, 0);
            this.m_composerlogLink.Name = "m_composerlogLink";
            this.m_composerlogLink.Size = new System.Drawing.Size(518, 23);
            this.m_composerlogLink.TabIndex = 2;
            this.m_composerlogLink.TabStop = false;
            this.m_composerlogLink.Text = "Composer Log";
            this.m_composerlogLink.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_composerlogLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_composerlogLink_LinkClicked);

            //Add controls to the Form's Controls array.
            Controls.Add(this.m_composerlogLink);

        }//end InitializeComponent

        #endregion

        
        /// <summary>
        /// Open and show the Composer log file from the logger
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_composerlogLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (log != null)
            {
                // Process.Start with a file path lets the shell open the log in whatever program
                // is associated with its file type.
                Process.Start(log.getFile());
            }
        }

    }//end class ShowExceptionFoundLink

}
