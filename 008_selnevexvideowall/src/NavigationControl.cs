/*
 * Shows the driver's scenes in a list box and pushes the user's choice into the Agent. It
 * refreshes on Load and when the C4System singleton reports a system change, an added item or a
 * removed Device, and it moves those notifications onto the control's thread with BeginInvoke.
 * Each refresh asks the agent to query the driver again, fills the list and selects the last
 * scene. Through SelectedIndexChanged, that selection makes the scene the agent's current one, and
 * the refresh then raises the agent's ItemsChanged event.
 */
namespace selnevex_videowall
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using Quasario.Client;
    using Quasario.Designer.Interfaces;
    using Quasario.Designer.Controls;
    using Quasario.Common.Driver;

    public class NavigationControl : UserControl
    {
        private System.Windows.Forms.ListBox listBox1;
        private GradientPanel gradientPanel1;
        private Container components = null;

        private readonly Agent m_Agent;

        public NavigationControl(Agent agent)
        {
            this.InitializeComponent();
            m_Agent = agent;

            C4System.Instance.SystemChanged += new SystemChangedEventHandler(this.OnSystemChanged);
            C4System.Instance.ItemAdded += new ItemAddedEventHandler(this.OnSystemItemAdded);
            C4System.Instance.ItemRemoved += new ItemRemovedEventHandler(this.OnSystemItemRemoved);

            this.listBox1.SelectedIndexChanged += new EventHandler(this.listBox1_SelectedIndexChanged);
        }

        /// <summary>
        /// Removes the three system subscriptions made in the constructor. New delegates over the
        /// same method and instance compare equal, so they detach the originals and the singleton
        /// no longer references this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                C4System.Instance.SystemChanged -= new SystemChangedEventHandler(this.OnSystemChanged);
                C4System.Instance.ItemAdded -= new ItemAddedEventHandler(this.OnSystemItemAdded);
                C4System.Instance.ItemRemoved -= new ItemRemovedEventHandler(this.OnSystemItemRemoved);

                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.Location = new System.Drawing.Point(8, 32);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(144, 238);
            this.listBox1.TabIndex = 2;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.HasBottomBorder = true;
            this.gradientPanel1.HasTopBorder = false;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.Scene;
            this.gradientPanel1.Size = new System.Drawing.Size(184, 23);
            this.gradientPanel1.TabIndex = 8;
            this.gradientPanel1.Text = "Scenes";
            // 
            // NavigationControl
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gradientPanel1);
            this.Controls.Add(this.listBox1);
            this.Name = "NavigationControl";
            this.Size = new System.Drawing.Size(184, 288);
            this.Load += new System.EventHandler(this.NavigationControl_Load);
            this.ResumeLayout(false);

        }

        private void NavigationControl_Load(object sender, EventArgs e)
        {
            this.RefreshList();
        }

        /// <summary>
        /// System events may arrive on another thread, so the handler re-posts itself to the
        /// control's thread and refreshes there.
        /// </summary>
        private void OnSystemChanged()
        {
            if (base.InvokeRequired)
            {
                base.BeginInvoke(new SystemChangedEventHandler(this.OnSystemChanged));
            }
            else
            {
                this.RefreshList();
            }
        }

        private void OnSystemItemAdded(SystemItem item)
        {
            if (base.InvokeRequired)
            {
                base.BeginInvoke(new ItemAddedEventHandler(this.OnSystemItemAdded), new object[] { item });
            }
            else
            {
                this.RefreshList();
            }
        }

        /// <summary>
        /// Only a removed Device triggers a refresh; other removed items are ignored once on the
        /// control's thread.
        /// </summary>
        private void OnSystemItemRemoved(SystemItem item)
        {
            if (base.InvokeRequired)
            {
                base.BeginInvoke(new ItemRemovedEventHandler(this.OnSystemItemRemoved), new object[] { item });
            }
            else if (item is Device)
            {
                this.RefreshList();
            }
        }

        /// <summary>
        /// SelectedItem is null when nothing is selected, which clears the agent's current scene.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_Agent.FireSelectionChanged(listBox1.SelectedItem as selnevex_videowall.Agent.Scene);
        }

        /// <summary>
        /// Clears the rows before calling UpdateSceneList, which discards the old Scene objects the
        /// list still holds.
        /// </summary>
        private void RefreshList()
        {
            this.listBox1.Items.Clear();

            if (this.m_Agent != null)
            {
                this.m_Agent.UpdateSceneList();

                foreach (selnevex_videowall.Agent.Scene item in m_Agent.Scenes) {
                    this.listBox1.Items.Add(item);
                }
                
                if (this.listBox1.Items.Count > 0)
                {
                    // Selecting the last scene raises SelectedIndexChanged, which sets the agent's
                    // current scene. With an empty list nothing is selected, and CurScene stays
                    // null from UpdateSceneList.
                    this.listBox1.SelectedIndex = this.listBox1.Items.Count - 1;
                }
            }
            // Raised after the selection above, whether or not any scene was loaded.
            m_Agent.FireListItemsChanged();
        }
    }
}
