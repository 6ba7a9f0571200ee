/*
 * Navigation panel whose header shows the Wireless Music Bridge title with this driver instance's
 * project item ID, looked up from the agent each time the panel loads.
 */
using Quasario.Common;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace valretro
{
    public class NavigationControl : System.Windows.Forms.UserControl
    {
        readonly Agent m_agent = null;
        private System.ComponentModel.IContainer components = null;
        private GradientPanel gradientPanel_Navigation;

        public NavigationControl(Agent agent)
        {
            this.InitializeComponent();

            m_agent = agent;
            // Hooked here rather than in InitializeComponent, so the designer code keeps its
            // static title until load.
            this.Load += OnLoaded;
        }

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

        private void OnLoaded(object sender, EventArgs e)
        {
            // Example: an item with ID 12 gives Wireless Music Bridge: ID = 12; with no matching
            // item, get_item_id returns -1, shown as ID = -1.
            string header_text = string.Format("Wireless Music Bridge: ID = {0}", m_agent.get_item_id());
            gradientPanel_Navigation.Text = header_text;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gradientPanel_Navigation = new Quasario.Designer.Controls.GradientPanel();
            this.SuspendLayout();
            // 
            // gradientPanel_Navigation
            // 
            this.gradientPanel_Navigation.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel_Navigation.HasBottomBorder = true;
            this.gradientPanel_Navigation.HasTopBorder = false;
            this.gradientPanel_Navigation.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel_Navigation.Name = "gradientPanel_Navigation";
            this.gradientPanel_Navigation.PanelType = Quasario.Designer.Controls.GradientPanelType.Discovery;
            this.gradientPanel_Navigation.Size = new System.Drawing.Size(256, 23);
            this.gradientPanel_Navigation.TabIndex = 4;
            this.gradientPanel_Navigation.Text = "Wireless Music Bridge";
            // 
            // NavigationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gradientPanel_Navigation);
            this.Name = "NavigationControl";
            this.Size = new System.Drawing.Size(256, 256);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
