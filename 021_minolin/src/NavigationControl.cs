/*
 * Builds the navigation panel: a header above a read-only text box that explains the access code,
 * with the text box anchored on all sides so it resizes with the control.
 */
using Quasario.Common;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Controls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace minolin
{
    public class NavigationControl : UserControl
    {
        private readonly Agent m_agent;

        /// <summary>
        /// The controls are built before the agent reference is stored, and the panel reads nothing
        /// from the agent.
        /// </summary>
        public NavigationControl(Agent agent)
        {
            InitializeComponent();
            m_agent = agent;
        }

        /// <summary>
        /// Releases the designer container when disposing, then lets the base class release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private IContainer components;
        private GradientPanel m_header;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_header = new GradientPanel();
            this.rtb_AccessControlDescription = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // m_header
            // 
            this.m_header.Dock = DockStyle.Top;
            this.m_header.HasBottomBorder = true;
            this.m_header.HasTopBorder = false;
            this.m_header.Location = new Point(0, 0);
            this.m_header.Name = "m_header";
            this.m_header.PanelType = GradientPanelType.Primary;
            this.m_header.Size = new Size(339, 23);
            this.m_header.TabIndex = 3;
            this.m_header.Text = @"Access Control Key";
            // 
            // rtb_AccessControlDescription
            // 
            this.rtb_AccessControlDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtb_AccessControlDescription.BackColor = System.Drawing.Color.White;
            this.rtb_AccessControlDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtb_AccessControlDescription.Location = new System.Drawing.Point(14, 39);
            this.rtb_AccessControlDescription.Name = "rtb_AccessControlDescription";
            this.rtb_AccessControlDescription.ReadOnly = true;
            this.rtb_AccessControlDescription.Size = new Size(296, 129);
            this.rtb_AccessControlDescription.TabIndex = 4;
            this.rtb_AccessControlDescription.Text = "Enter the code that will allow access to more navigator menus.\n";
            //
            // NavigationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.rtb_AccessControlDescription);
            this.Controls.Add(this.m_header);
            this.Name = "NavigationControl";
            this.Size = new Size(339, 182);
            this.ResumeLayout(false);
        }
        #endregion

        private RichTextBox rtb_AccessControlDescription;
    }
}
