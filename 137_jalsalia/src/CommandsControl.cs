/*
 * Lets the user pick a scene and an action, then builds the matching driver command and raises
 * CodeItemChanged with a readable label and the command data. The combo box is filled from the
 * agent's scenes under its enumeration lock. It is refilled whenever the agent reports a scene
 * list change, and the subscription made in the constructor is removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using Quasario.Common.Driver;

namespace jalsalia
{
    public partial class CommandsControl : UserControl, ICodeItemControl
    {
        private readonly Agent agent;

        public event CodeItemChangedEventHandler CodeItemChanged;

        public CommandsControl(Agent agent)
        {
            InitializeComponent();
            this.agent = agent;
            this.agent.SceneListChanged += new SceneListChangedHandler(agent_SceneListChanged);

        }

        private void CommandsControl_Load(object sender, EventArgs e)
        {
            sceneListCB.Items.Clear();
            // The finally block releases the lock even when enumeration throws, so other users of
            // the scene list are not left blocked.
            agent.SceneEnumerationLock();
            try
            {
                foreach (KeyValuePair<int, AdvLightingScene> pair in agent.GetScenes())
                {
                    // The items are scene objects, and the sorted combo box shows and orders them
                    // by ToString, which returns the scene name.
                    sceneListCB.Items.Add(pair.Value);
                }
            }
            finally
            {
                agent.SceneEnumerationUnlock();
            }
        }
        
        /// <summary>
        /// The event may arrive on a thread other than the UI thread, so the call is repeated
        /// through Invoke, which waits until the UI thread has run it. The whole list is rebuilt
        /// whatever the event type or id, which also clears the current selection.
        /// </summary>
        private void agent_SceneListChanged(SceneListEvents listevent, int id)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SceneListChangedHandler(agent_SceneListChanged), new object[]{listevent, id});
                return;
            }
            CommandsControl_Load(null, null);
        }

        private void GenerateCommand(object sender, EventArgs e)
        {
            int selected = sceneListCB.SelectedIndex;
            // Nothing is raised until both a scene and an action are chosen.
            if (selected == -1)
                return;
            if (!activateRB.Checked && !deactivateRB.Checked && !toggleRB.Checked)
                return;

            AdvLightingScene scene = sceneListCB.Items[selected] as AdvLightingScene;
            if (CodeItemChanged != null && scene != null)
            {
                DriverCommand cmd = null;
                string str;
                if (activateRB.Checked)
                {
                    str = "Activate ";
                    cmd = new DriverCommand("ACTIVATE_SCENE");
                }
                else if (deactivateRB.Checked)
                {
                    str = "Deactivate ";
                    cmd = new DriverCommand("DEACTIVATE_SCENE");
                }
                else
                {
                    str = "Toggle ";
                    cmd = new DriverCommand("TOGGLE_SCENE");
                }
                cmd.AddStaticParameter("SCENE_ID", scene.SceneID);
                cmd.OwnerId = scene.SceneID;
                cmd.OwnerType = "agent";
                // For scene 12 with Toggle checked, the label reads Toggle Lighting Scene
                // "SCENE_ID=12".
                str += "Lighting Scene \"SCENE_ID=" + scene.SceneID + "\"";
                CodeItemChanged(CodeItemType.Command, str, cmd.Data);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate for the same instance and method compares equal to the one added
                // in the constructor, so this removes that handler and the agent no longer calls
                // into the disposed control.
                this.agent.SceneListChanged -= new SceneListChangedHandler(this.agent_SceneListChanged);
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
