/*
 * Main window of the designer. The constructor logs the session and puts the device tree into
 * read-only mode. OnLoad installs a user-input message filter aimed at this form, and OnClosed
 * removes it. LoadViews loads each view by assembly file and type name. BuildMenus builds the
 * File, Tools and Help menus and registers named commands with an execute handler and an optional
 * update handler. It then binds each command to its menu item by looking the command up under the
 * same string, so every Add must come before its lookup.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
#endregion

namespace Quasario.ComposerHE
{
    public class MainForm : Quasario.Designer.DesignerForm
    {
        #region Construction
        public MainForm()
            : base()
        {
            // Runs at construction, before the form loads, using the static logger declared below.
            log.Info("Application Session ID: " + C4System.Instance.ApplicationSession);
            DeviceTree.AllReadOnly = true;
        }
        #endregion

        #region Overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The filter is created only after base loading finishes. It stays registered for the
            // whole application until OnClosed removes this same instance.
            userInputFilter = new Quasario.Client.UserInputFilter();
            userInputFilter.TargetForm = this;
            Application.AddMessageFilter(userInputFilter);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // If OnLoad never ran, the field is still null when it reaches RemoveMessageFilter.
            Application.RemoveMessageFilter(userInputFilter);
        }

        protected override string GetHelpFileName()
        {
            // Returned to the base class as this edition's help file name.
            return "ComposerHE.chm";
        }

        protected override void LoadViews()
        {
            // Each call pairs an assembly file with the fully qualified type inside it. Only the
            // last call passes an explicit position; the others use the default.
            LoadView("Quasario.Designer.Monitoring.dll", "Quasario.Designer.Monitoring.MonitoringView");
            LoadView("Quasario.Designer.Media.dll", "Quasario.Designer.Media.MediaView");
            LoadView("Quasario.Designer.Agents.dll", "Quasario.Designer.Agents.AgentsView");
            LoadView("Quasario.Designer.Programming.dll", "Quasario.Designer.Programming.ProgrammingView", DesignerView.ViewPosition.AboveBottom);
        }

        protected override void BuildMenus()
        {
            //
            // File
            //
            MenuItem fileMenu = new MenuItem("&File");

            MenuItem loadFile = new MenuItem("&Load Project...");
            loadFile.Shortcut = Shortcut.CtrlO;

            // Cloud Management
            MenuItem cloudManagement = new MenuItem("Cloud Management");
            MenuItem saveToCloud = new MenuItem("Backup to Cloud");
            MenuItem cloudSep = new MenuItem("-");

            // Both cloud items take their enabled state once, from online-service availability at
            // menu build time. Their commands below also carry update handlers.
            saveToCloud.Enabled = cloudManagement.Enabled = C4System.Instance.OnlineServicesAvailable;

            MenuItem connect = new MenuItem("&Connect to Director...");
            MenuItem disconnect = new MenuItem("&Disconnect from Director");

            // Picture 1 goes with the load item and picture 2 with the backup item, both before
            // they are placed in the menu.
            m_officeMenus.AddPicture(loadFile, 1);

            MenuItem saveFile = new MenuItem("&Backup");
            saveFile.Shortcut = Shortcut.CtrlS;

            m_officeMenus.AddPicture(saveFile, 2);

            MenuItem saveFileAs = new MenuItem("Backup &As...");

            MenuItem refresh = new MenuItem("Refresh");
            refresh.Shortcut = Shortcut.F5;

            MenuItem refreshNav = new MenuItem("Refresh Navigators");
            refreshNav.Shortcut = Shortcut.ShiftF5;

            MenuItem fileExit = new MenuItem("E&xit");

            // The array order is the display order. Each "-" entry becomes a separate separator
            // item.
            fileMenu.MenuItems.AddRange(new MenuItem[]
                {
                    loadFile,
                    new MenuItem("-"),
                    cloudManagement,
                    saveToCloud,         // Cloud: Save Project
                    cloudSep,
                    connect,
                    disconnect,
                    new MenuItem("-"),
                    saveFile,
                    saveFileAs,
                    new MenuItem("-"),
                    refresh,
                    refreshNav,
                    new MenuItem("-"),
                    fileExit
                });

            MenuItem toolsMenu = new MenuItem("&Tools");
            // The Tools menu gets no items here, but its Name lets it be found by that key.
            toolsMenu.Name = "ToolsMenuItem";


            MenuItem helpMenu = new MenuItem("&Help");
            MenuItem onlineUserGuide = new MenuItem("Online User Guide");
            MenuItem documentationLibrary = new MenuItem("Documentation Library");
            // Application.ProductName comes from the entry assembly's attributes, so the About
            // text follows the product name.
            MenuItem aboutComposer = new MenuItem(String.Format("&About {0}", Application.ProductName));

            helpMenu.MenuItems.AddRange(new MenuItem[] {
                onlineUserGuide,
                documentationLibrary,
                new MenuItem("-"),
                aboutComposer
                });

            // Sets the top-level menu order to File, Tools, Help.
            m_mainMenu.MenuItems.AddRange(new MenuItem[] { fileMenu, toolsMenu, helpMenu });

            //
            // Setup commands and link to their menu items
            //

            m_commandManager.Commands.Add(new Command("File.Open", new Command.ExecuteHandler(this.OnFileOpen), null));
            // File.OpenFromCloud uses the parent Cloud Management item as its only instance.
            // Commands given null for the update handler, such as Open, Connect, Exit and the Help
            // commands, have no state-refresh callback.
            m_commandManager.Commands.Add(new Command("File.OpenFromCloud", new Command.ExecuteHandler(this.OnFileFromCloud), new Command.UpdateHandler(this.OnUpdateFileFromCloud)));
            m_commandManager.Commands.Add(new Command("File.SaveToCloud", new Command.ExecuteHandler(this.OnFileToCloud), new Command.UpdateHandler(this.OnUpdateFileToCloud)));

            m_commandManager.Commands.Add(new Command("File.Connect", new Command.ExecuteHandler(this.OnFileConnect), null));
            m_commandManager.Commands.Add(new Command("File.Disconnect", new Command.ExecuteHandler(this.OnFileDisconnect), new Command.UpdateHandler(this.OnUpdateFileDisconnect)));
            m_commandManager.Commands.Add(new Command("File.Save", new Command.ExecuteHandler(this.OnFileSave), new Command.UpdateHandler(this.OnUpdateFileSave)));
            m_commandManager.Commands.Add(new Command("File.SaveAs", new Command.ExecuteHandler(this.OnFileSaveAs), new Command.UpdateHandler(this.OnUpdateFileSaveAs)));
            m_commandManager.Commands.Add(new Command("File.Refresh", new Command.ExecuteHandler(this.OnFileRefresh), new Command.UpdateHandler(this.OnUpdateFileRefresh)));
            m_commandManager.Commands.Add(new Command("File.RefreshNav", new Command.ExecuteHandler(this.OnFileRefreshNav), new Command.UpdateHandler(this.OnUpdateFileRefreshNav)));
            m_commandManager.Commands.Add(new Command("File.Exit", new Command.ExecuteHandler(this.OnFileExit), null));

            m_commandManager.Commands.Add(new Command("Help.UserGuide", new Command.ExecuteHandler(OnHelpOnlineUserGuide), null));
            m_commandManager.Commands.Add(new Command("Help.DocumentationLibrary", new Command.ExecuteHandler(OnHelpDocumentationLibrary), null));
            m_commandManager.Commands.Add(new Command("Help.About", new Command.ExecuteHandler(OnHelpAbout), null));



            // Commands are indexed by the exact string used when they were added, so the names
            // here must match those registrations. Each instance is a one-element object array
            // holding the menu item.
            m_commandManager.Commands["File.Open"].CommandInstances.Add(new Object[] { loadFile });
            m_commandManager.Commands["File.OpenFromCloud"].CommandInstances.Add(new Object[] { cloudManagement });
            m_commandManager.Commands["File.SaveToCloud"].CommandInstances.Add(new Object[] { saveToCloud });

            m_commandManager.Commands["File.Connect"].CommandInstances.Add(new Object[] { connect });
            m_commandManager.Commands["File.Disconnect"].CommandInstances.Add(new Object[] { disconnect });
            m_commandManager.Commands["File.Save"].CommandInstances.Add(new Object[] { saveFile });
            m_commandManager.Commands["File.SaveAs"].CommandInstances.Add(new Object[] { saveFileAs });
            m_commandManager.Commands["File.Refresh"].CommandInstances.Add(new Object[] { refresh });
            m_commandManager.Commands["File.RefreshNav"].CommandInstances.Add(new Object[] { refreshNav });
            m_commandManager.Commands["File.Exit"].CommandInstances.Add(new Object[] { fileExit });

            m_commandManager.Commands["Help.UserGuide"].CommandInstances.Add(new Object[] { onlineUserGuide });
            m_commandManager.Commands["Help.DocumentationLibrary"].CommandInstances.Add(new Object[] { documentationLibrary });
            m_commandManager.Commands["Help.About"].CommandInstances.Add(new Object[] { aboutComposer });

        }

        protected override StartupForm GetStartupForm()
        {
            // The object initializer gives the startup form a back-reference to this designer
            // form.
            return new StartupFormHE { DesignerForm = this };
        }

        protected override void OnHelpAbout(Command cmd)
        {
            // A dialog shown with ShowDialog is not disposed when it closes, so it is disposed
            // explicitly once the modal call returns.
            AboutForm aboutForm = new AboutForm();
            aboutForm.SupportText = "https://support.example";
            aboutForm.ShowDialog(this);
            aboutForm.Dispose();
        }

        #endregion

        #region Properties
        public string FileName { get; set; }
        #endregion

        #region Private Members
        private Quasario.Client.UserInputFilter userInputFilter;
        /// <summary>
        /// The logger is keyed by the declaring type found through reflection, here MainForm.
        /// Because it is static, every instance shares it.
        /// </summary>
        static readonly IConfiguredLogger log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion
    }
}
