/*
 * Lets the user pick a lighting scene and one of three triggers (becomes active, becomes inactive,
 * is invoked) and turns that choice into a numeric event ID and a label raised through
 * EventItemChanged. The scene list is loaded on Load and reloaded on each agent scene-list change,
 * marshalled to the UI thread, while the agent's enumeration lock is held. The combo box and each
 * radio button all call GenerateEvent. Resizing keeps the drop-down list twice the box's width.
 */
using Quasario.Designer.Interfaces;
using System;

using System.Windows.Forms;

namespace jalsalia
{
    public class EventsControl : UserControl, IEventControl
    {
        Agent agent;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox sceneListCB;
        private System.Windows.Forms.RadioButton deactivateRB;
        private System.Windows.Forms.RadioButton activateRB;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton invokedRB;

        public event EventItemChangedEventHandler EventItemChanged;

        public EventsControl(Agent agent)
        {

            InitializeComponent();
            this.agent = agent;
            agent.SceneListChanged+=new SceneListChangedHandler(agent_SceneListChanged);

        }

        private void agent_SceneListChanged(SceneListEvents listevents, int id)
        {
            // Marshals onto the UI thread; the return stops the reload from also running on the
            // calling thread.
            if (InvokeRequired)
            {
                Invoke(new SceneListChangedHandler(agent_SceneListChanged), new object[] { listevents, id });
                return;
            }
            EventsControl_Load(null, null);

        }

        private void EventsControl_Load(object sender, EventArgs e)
        {
            // Sets the drop-down width at first load, not only after a Resize.
            resizeSelectorBox();
            

            sceneListCB.Items.Clear();
            agent.SceneEnumerationLock();
            try{
                foreach (System.Collections.Generic.KeyValuePair<int, AdvLightingScene> pair in agent.GetScenes())
                {
                    sceneListCB.Items.Add(pair.Value);
                }
            }finally
            {
                agent.SceneEnumerationUnlock();
            }

        }

        private void GenerateEvent(object sender, System.EventArgs e)
        {
            int iSelected = sceneListCB.SelectedIndex;
            if (iSelected == -1)
                return;

            // One of the three triggers must be checked before any event is raised.
            if (!activateRB.Checked && !deactivateRB.Checked&&!invokedRB.Checked )
                return;

            AdvLightingScene scene = sceneListCB.Items[iSelected] as AdvLightingScene;

            if ((this.EventItemChanged != null) && (scene != null))
            {
                // Each scene gets IDs from a block of five starting at SceneID * 5: offset 0 for
                // active, 1 for inactive, 4 for invoked. Example: scene 3 gives 15, 16 or 19.
                int iEventID = scene.SceneID * 5;

                string eventLabel = "When Lighting Scene \"SCENE_ID=" + scene.SceneID + "\" ";
                if (activateRB.Checked)
                    eventLabel += "becomes active";
                else if (deactivateRB.Checked)
                {
                    eventLabel += "becomes inactive";
                    iEventID++;
                }
                else
                {
                    eventLabel += "is invoked";
                    iEventID += 4;
                }
                
                EventItemChanged(iEventID, eventLabel);
            }
        }

        private void EventsControl_Resize(object sender, EventArgs e)
        {
            resizeSelectorBox();
        }

        private void resizeSelectorBox()
        {
            // Example: a 165-pixel box opens a 330-pixel list, so long scene names show in full.
            sceneListCB.DropDownWidth = sceneListCB.Width * 2;
        }

        
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                agent.SceneListChanged-=new SceneListChangedHandler(agent_SceneListChanged);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.sceneListCB = new System.Windows.Forms.ComboBox();
            this.deactivateRB = new System.Windows.Forms.RadioButton();
            this.activateRB = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.invokedRB = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // sceneListCB
            // 
            this.sceneListCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sceneListCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sceneListCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sceneListCB.FormattingEnabled = true;
            this.sceneListCB.Location = new System.Drawing.Point(50, 3);
            this.sceneListCB.Name = "sceneListCB";
            this.sceneListCB.Size = new System.Drawing.Size(165, 21);
            this.sceneListCB.Sorted = true;
            this.sceneListCB.TabIndex = 9;
            this.sceneListCB.SelectedIndexChanged += new System.EventHandler(this.GenerateEvent);
            // 
            // deactivateRB
            // 
            this.deactivateRB.AutoSize = true;
            this.deactivateRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.deactivateRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deactivateRB.Location = new System.Drawing.Point(50, 77);
            this.deactivateRB.Name = "deactivateRB";
            this.deactivateRB.Size = new System.Drawing.Size(116, 18);
            this.deactivateRB.TabIndex = 11;
            this.deactivateRB.Text = "Becomes Inactive";
            this.deactivateRB.Click += new System.EventHandler(this.GenerateEvent);
            // 
            // activateRB
            // 
            this.activateRB.AutoSize = true;
            this.activateRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.activateRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.activateRB.Location = new System.Drawing.Point(50, 53);
            this.activateRB.Name = "activateRB";
            this.activateRB.Size = new System.Drawing.Size(108, 18);
            this.activateRB.TabIndex = 10;
            this.activateRB.Text = "Becomes Active";
            this.activateRB.Click += new System.EventHandler(this.GenerateEvent);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Scene:";
            // 
            // invokedRB
            // 
            this.invokedRB.AutoSize = true;
            this.invokedRB.Location = new System.Drawing.Point(50, 30);
            this.invokedRB.Name = "invokedRB";
            this.invokedRB.Size = new System.Drawing.Size(75, 17);
            this.invokedRB.TabIndex = 12;
            this.invokedRB.TabStop = true;
            this.invokedRB.Text = "Is Invoked";
            this.invokedRB.UseVisualStyleBackColor = true;
            this.invokedRB.Click += new System.EventHandler(this.GenerateEvent);
            // 
            // EventsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.invokedRB);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.activateRB);
            this.Controls.Add(this.sceneListCB);
            this.Controls.Add(this.deactivateRB);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(222, 105);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            this.Resize += new System.EventHandler(this.EventsControl_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
