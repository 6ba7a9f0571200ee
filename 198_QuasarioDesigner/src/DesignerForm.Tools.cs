// The items of the designer's Tools menu (the menu BuildMenus names "ToolsMenuItem"): each tool is
// a form in an assembly of the program folder, found by file name as LoadView finds the views.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer
{
    public partial class DesignerForm
    {
        private readonly Dictionary<string, Form> m_toolForms = new Dictionary<string, Form>();
        private readonly Dictionary<string, string[]> m_tools = new Dictionary<string, string[]>();

        /// <summary>
        /// Adds the tools whose assembly is in the program folder to the menu named
        /// "ToolsMenuItem", each as a command ("Tools.NAME") that is enabled while connected.
        /// </summary>
        private void AddTools()
        {
            MenuItem toolsMenu = FindMenuItem(m_mainMenu.MenuItems, "ToolsMenuItem");
            if (toolsMenu == null)
                return;

            AddTool(toolsMenu, "Tools.DetectiveSuite", "&Detective Suite...", "Quasario.Designer.DetectiveSuite.dll", "Quasario.Designer.DetectiveSuite.DetectiveSuiteForm");
            AddTool(toolsMenu, "Tools.DeviceLogs", "Device &Logs...", "Quasario.Designer.Diagnostics.dll", "Quasario.Designer.Diagnostics.DeviceLogsForm");
            AddTool(toolsMenu, "Tools.ZigbeeHealth", "&Zigbee Health...", "Quasario.Designer.Diagnostics.dll", "Quasario.Designer.Diagnostics.ZigbeeHealthForm");
            AddTool(toolsMenu, "Tools.NetworkTools", "&Network Tools...", "Quasario.NetworkTools.dll", "Quasario.NetworkTools.NetworkToolsForm");
            AddTool(toolsMenu, "Tools.Reports", "&Reports...", "Quasario.Reports.exe", "Quasario.Reports.ReportsMainForm");
            AddTool(toolsMenu, "Tools.ManageDrivers", "&Manage Drivers and Agents...", "Quasario.Designer.Controls.dll", "Quasario.Designer.Controls.ManageDriversForm");
            AddTool(toolsMenu, "Tools.DesignerWizard", "Home Automation &Interviewer...", "Quasario.Designer.Wizard.dll", "Quasario.Designer.Wizard.DesignerWizardForm");
            toolsMenu.Popup += new EventHandler(OnToolsMenuPopup);
        }

        private readonly List<MenuItem> m_menuAgentItems = new List<MenuItem>();

        /// <summary>
        /// Each agent of the project that is a menu agent (IMenuAgent) adds an item under the
        /// tools that opens its form, modeless or as a dialog as the agent asks.
        /// </summary>
        private void OnToolsMenuPopup(object sender, EventArgs e)
        {
            MenuItem toolsMenu = (MenuItem)sender;
            foreach (MenuItem old in m_menuAgentItems)
                toolsMenu.MenuItems.Remove(old);
            m_menuAgentItems.Clear();
            if (!C4System.Instance.Connected)
                return;

            foreach (SystemAgent agent in C4System.Instance.ItemManager.Agents)
            {
                IMenuAgent menuAgent = C4System.Instance.ItemManager.LoadAgent(agent) ? agent.Agent as IMenuAgent : null;
                if (menuAgent == null)
                    continue;
                MenuItem item = new MenuItem(menuAgent.MenuText, delegate
                {
                    Form form = menuAgent.MenuForm;
                    if (menuAgent.Modeless)
                        form.Show(this);
                    else
                        form.ShowDialog(this);
                });
                toolsMenu.MenuItems.Add(item);
                m_menuAgentItems.Add(item);
            }
        }

        private static MenuItem FindMenuItem(Menu.MenuItemCollection items, string name)
        {
            foreach (MenuItem item in items)
            {
                if (item.Name == name)
                    return item;
                MenuItem found = FindMenuItem(item.MenuItems, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        private void AddTool(MenuItem toolsMenu, string command, string text, string assemblyFile, string typeName)
        {
            if (FindProgramFile(assemblyFile) == null)
            {
                log.InfoFormat("Tool {0} is not offered: {1} is not in the program folder.", typeName, assemblyFile);
                return;
            }

            MenuItem item = new MenuItem(text);
            toolsMenu.MenuItems.Add(item);
            m_tools[command] = new string[] { assemblyFile, typeName };
            m_commandManager.Commands.Add(new Command(command, new Command.ExecuteHandler(OnTool), new Command.UpdateHandler(OnUpdateTool)));
            m_commandManager.Commands[command].CommandInstances.Add(new Object[] { item });
        }

        protected virtual void OnUpdateTool(Command cmd)
        {
            cmd.Enabled = C4System.Instance.Connected;
        }

        /// <summary>
        /// Opens the command's tool beside the main window, or brings it forward when it is open
        /// already. A form whose constructor takes an object is given this window; a form with a
        /// SetSize method sizes itself before it shows.
        /// </summary>
        protected virtual void OnTool(Command cmd)
        {
            Form form;
            if (m_toolForms.TryGetValue(cmd.Name, out form) && !form.IsDisposed)
            {
                form.Activate();
                return;
            }

            string[] tool = m_tools[cmd.Name];
            try
            {
                Assembly assembly = Assembly.LoadFrom(FindProgramFile(tool[0]));
                Type type = assembly.GetType(tool[1], true);
                form = type.GetConstructor(new Type[] { typeof(object) }) != null
                    ? (Form)Activator.CreateInstance(type, new object[] { this })
                    : (Form)Activator.CreateInstance(type);
                MethodInfo setSize = type.GetMethod("SetSize", Type.EmptyTypes);
                if (setSize != null)
                    setSize.Invoke(form, null);
            }
            catch (Exception ex)
            {
                Exception inner = (ex is TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
                log.Error(string.Format("Tool {0} from {1} could not be opened.", tool[1], tool[0]), inner);
                C4System.Instance.ShowMessageBox("The tool could not be opened: " + inner.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            m_toolForms[cmd.Name] = form;
            form.FormClosed += delegate { m_toolForms.Remove(cmd.Name); };
            form.Show(this);
        }
    }
}
