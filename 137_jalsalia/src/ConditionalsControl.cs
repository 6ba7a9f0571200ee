/*
 * Lets the user pick one of the agent's lighting scenes and choose "active" or "inactive", then
 * builds a driver conditional and hands its label and data to whoever listens on CodeItemChanged.
 * The scene list is filled on Load while the agent's enumeration lock is held. It is filled again
 * whenever the agent reports a scene-list change, moved onto the UI thread first if needed. A
 * change of selection and a click on either radio button both run GenerateConditional, which does
 * nothing until a scene and a state are both chosen.
 */
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System;

using System.Windows.Forms;

namespace jalsalia
{
    public class ConditionalsControl : UserControl, ICodeItemControl
    {
        Agent agent;
        /// <summary>
        /// Handed back unchanged as the first argument of CodeItemChanged; it also picks "If " for
        /// Conditional and "While " for any other value.
        /// </summary>
        CodeItemType conditionType;
        
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton activateRB;
        private System.Windows.Forms.ComboBox sceneListCB;
        private System.Windows.Forms.RadioButton deactivateRB;

        public event CodeItemChangedEventHandler CodeItemChanged;

        public ConditionalsControl(Agent agent, CodeItemType type)
        {
            InitializeComponent();
            this.agent = agent;
            this.conditionType = type;
            // Removed again in Dispose so the agent stops calling into a disposed control.
            agent.SceneListChanged += new SceneListChangedHandler(agent_SceneListChanged);
        }

        
        /// <summary>
        /// Also serves as the refresh routine for agent_SceneListChanged, which passes nulls;
        /// neither argument is read. Clearing first stops entries doubling on each refresh.
        /// </summary>
        private void ConditionalsControl_Load(object sender, System.EventArgs e)
        {
            sceneListCB.Items.Clear();
            agent.SceneEnumerationLock();
            // The finally releases the agent's enumeration lock even if enumerating or adding
            // throws.
            try{
            foreach (System.Collections.Generic.KeyValuePair<int, AdvLightingScene> pair in agent.GetScenes())
            {
                try
                {
                    // The scene object itself is stored, so GenerateConditional can read it back;
                    // with Sorted on, list order follows display text, not scene ID.
                    sceneListCB.Items.Add(pair.Value);
                }
                catch
                {
                }
            }
            } finally
            {
                agent.SceneEnumerationUnlock();
            }
        }

        private void agent_SceneListChanged(SceneListEvents listevents, int id)
        {

            // The agent may raise this off the UI thread; Invoke re-enters on the control's
            // thread, and the return stops a second reload on the caller's thread.
            if (InvokeRequired)
            {
                	Invoke(new SceneListChangedHandler(agent_SceneListChanged), new object[] { listevents, id });
                    return;
            }
            ConditionalsControl_Load(null, null);
        }

        private void GenerateConditional(object sender, System.EventArgs e)
        {
            
            // Is -1 when nothing is selected, for example right after a reload clears the items.
            int iSelected = sceneListCB.SelectedIndex;
            if (iSelected == -1)
                return;

            // Neither button is checked at first, so picking a scene alone produces nothing.
            if (!activateRB.Checked && !deactivateRB.Checked)
                return;
            
          AdvLightingScene scene = sceneListCB.Items[iSelected] as AdvLightingScene;
          if ((this.CodeItemChanged != null) && (scene != null))
            {

                DriverConditional newConditional=null;

                // Example: Conditional type, scene 7, "Is Active" checked gives the label If
                // Lighting Scene "SCENE_ID=7" is Active.
                string label = (this.conditionType == CodeItemType.Conditional) ? "If " : "While ";
                label += "Lighting Scene \"SCENE_ID=" + scene.SceneID + "\"";

                if (activateRB.Checked)
                {
                    label += " is Active";
                    newConditional = new DriverConditional("SCENE_ACTIVE");
                }
                else
                {
                    label += " is Inactive";
                    newConditional = new DriverConditional("SCENE_INACTIVE");
                }

                newConditional.OwnerId = scene.SceneID;
                newConditional.OwnerType = "agent";

                // The scene ID is passed as text, tagged with type INT.
                newConditional.AddStaticParameter("SCENE_ID", "INT", scene.SceneID.ToString());

                this.CodeItemChanged(this.conditionType, label, newConditional.Data);


            }
        }

        
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // A new delegate compares equal to the one added in the constructor (same target
                // and method), so this removes it.
                agent.SceneListChanged -= new SceneListChangedHandler(agent_SceneListChanged);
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
            this.label3 = new System.Windows.Forms.Label();
            this.activateRB = new System.Windows.Forms.RadioButton();
            this.sceneListCB = new System.Windows.Forms.ComboBox();
            this.deactivateRB = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Scene:";
            // 
            // activateRB
            // 
            this.activateRB.AutoSize = true;
            this.activateRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.activateRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.activateRB.Location = new System.Drawing.Point(50, 30);
            this.activateRB.Name = "activateRB";
            this.activateRB.Size = new System.Drawing.Size(72, 18);
            this.activateRB.TabIndex = 14;
            this.activateRB.Text = "Is Active";
            this.activateRB.Click += new System.EventHandler(this.GenerateConditional);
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
            this.sceneListCB.TabIndex = 13;
            this.sceneListCB.SelectedIndexChanged += new System.EventHandler(this.GenerateConditional);
            // 
            // deactivateRB
            // 
            this.deactivateRB.AutoSize = true;
            this.deactivateRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.deactivateRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deactivateRB.Location = new System.Drawing.Point(50, 54);
            this.deactivateRB.Name = "deactivateRB";
            this.deactivateRB.Size = new System.Drawing.Size(80, 18);
            this.deactivateRB.TabIndex = 15;
            this.deactivateRB.Text = "Is Inactive";
            this.deactivateRB.Click += new System.EventHandler(this.GenerateConditional);
            // 
            // ConditionalsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.activateRB);
            this.Controls.Add(this.sceneListCB);
            this.Controls.Add(this.deactivateRB);
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size(223, 83);
            this.Load += new System.EventHandler(this.ConditionalsControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
