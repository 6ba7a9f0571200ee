#region Using Directives
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Client.Settings;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
#endregion

namespace Quasario.Designer
{
    /// <summary>
    /// The designer's main window. The left side holds the navigator of the active view with a
    /// button for each loaded view below it; the right side holds the view's client area. Views
    /// are plug-ins loaded by LoadView from the program folder. Without any view the navigator
    /// shows the project's system tree. The File menu connects to a Director and loads, backs up
    /// and refreshes its project through the client library.
    /// </summary>
    public partial class DesignerForm : Form
    {
        private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private const string WINDOW_STATE_SETTING = "DesignerWindowState";
        private const string DOCUMENTATION_URL = "https://documentation.example";
        private const string PROJECT_FILE_FILTER = "Project Files (*.c4p)|*.c4p|All Files (*.*)|*.*";
        private const int DEFAULT_NAV_WIDTH = 260;
        private const int VIEW_BUTTON_HEIGHT = 30;

        #region Protected Members
        protected CommandManager m_commandManager;
        protected OfficeMenus m_officeMenus;
        protected MainMenu m_mainMenu;
        #endregion

        #region Private Members
        private List<DesignerView> m_views = new List<DesignerView>();
        private Dictionary<DesignerView, Button> m_viewButtons = new Dictionary<DesignerView, Button>();
        private DesignerView m_activeView = null;
        private MenuItem m_activeViewMenu = null;

        private ImageList m_menuImages;
        private Panel m_navPanel;
        private Label m_navHeader;
        private Panel m_navHost;
        private Panel m_viewButtonPanel;
        private Splitter m_splitter;
        private Panel m_clientHost;
        private StatusStrip m_statusStrip;
        private ToolStripStatusLabel m_statusLabel;

        private DeviceTreeSearch m_systemTree = null;
        private Panel m_systemPanel = null;
        private Label m_systemLabel = null;

        private string m_projectFile = string.Empty;
        private bool m_viewsLoaded = false;
        private bool m_startupShown = false;
        #endregion

        #region Construction
        public DesignerForm()
        {
            m_commandManager = new CommandManager();
            m_menuImages = LoadMenuImages();
            m_officeMenus = new OfficeMenus(m_menuImages);
            m_mainMenu = new MainMenu();

            InitializeComponent();

            // Events from the Director are raised on this (the UI) thread from now on, and the
            // client's dialogs belong to this window.
            C4System.Instance.Initialize();
            C4System.Instance.OwnerWindow = this;
            // Browser pop-ups and downloads that have no window of their own belong to this window.
            BrowserFactory.DefaultParent = this;

            BuildMenus();
            AddTools();
            Menu = m_mainMenu;

            C4System.Instance.SystemChanged += new SystemChangedEventHandler(OnSystemChanged);
            C4System.Instance.InternalMessage += new InternalMessageEventHandler(OnInternalMessage);
            UpdateTitle();
        }

        private void InitializeComponent()
        {
            this.m_navPanel = new Panel();
            this.m_navHeader = new Label();
            this.m_navHost = new Panel();
            this.m_viewButtonPanel = new Panel();
            this.m_splitter = new Splitter();
            this.m_clientHost = new Panel();
            this.m_statusStrip = new StatusStrip();
            this.m_statusLabel = new ToolStripStatusLabel();
            this.m_navPanel.SuspendLayout();
            this.m_statusStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // m_navHeader
            //
            this.m_navHeader.Dock = DockStyle.Top;
            this.m_navHeader.Height = 24;
            this.m_navHeader.BackColor = SystemColors.ControlDark;
            this.m_navHeader.ForeColor = SystemColors.ControlLightLight;
            this.m_navHeader.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_navHeader.TextAlign = ContentAlignment.MiddleLeft;
            this.m_navHeader.Padding = new Padding(4, 0, 0, 0);
            this.m_navHeader.Name = "m_navHeader";
            //
            // m_navHost
            //
            this.m_navHost.Dock = DockStyle.Fill;
            this.m_navHost.Name = "m_navHost";
            //
            // m_viewButtonPanel
            //
            this.m_viewButtonPanel.Dock = DockStyle.Bottom;
            this.m_viewButtonPanel.Height = 0;
            this.m_viewButtonPanel.Name = "m_viewButtonPanel";
            //
            // m_navPanel
            //
            this.m_navPanel.Controls.Add(this.m_navHost);
            this.m_navPanel.Controls.Add(this.m_viewButtonPanel);
            this.m_navPanel.Controls.Add(this.m_navHeader);
            this.m_navPanel.Dock = DockStyle.Left;
            this.m_navPanel.Width = DEFAULT_NAV_WIDTH;
            this.m_navPanel.Name = "m_navPanel";
            //
            // m_splitter
            //
            this.m_splitter.Dock = DockStyle.Left;
            this.m_splitter.Width = 4;
            this.m_splitter.MinSize = 120;
            this.m_splitter.Name = "m_splitter";
            //
            // m_clientHost
            //
            this.m_clientHost.Dock = DockStyle.Fill;
            this.m_clientHost.Name = "m_clientHost";
            //
            // m_statusStrip
            //
            this.m_statusLabel.Spring = true;
            this.m_statusLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.m_statusStrip.Items.Add(this.m_statusLabel);
            this.m_statusStrip.Name = "m_statusStrip";
            //
            // DesignerForm
            //
            this.ClientSize = new Size(1024, 700);
            this.Controls.Add(this.m_clientHost);
            this.Controls.Add(this.m_splitter);
            this.Controls.Add(this.m_navPanel);
            this.Controls.Add(this.m_statusStrip);
            this.KeyPreview = true;
            this.Name = "DesignerForm";
            this.StartPosition = FormStartPosition.WindowsDefaultLocation;
            this.m_navPanel.ResumeLayout(false);
            this.m_statusStrip.ResumeLayout(false);
            this.m_statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

            // The icon is only for looks; a missing icon resource must not keep the window from
            // opening.
            try
            {
                this.Icon = Quasario.Designer.Controls.Utility.LoadApplicationIcon();
            }
            catch (Exception ex)
            {
                log.Error("Unable to load the application icon.", ex);
            }
        }

        /// <summary>
        /// The pictures drawn beside menu items, 16 pixels square, in one strip.
        /// </summary>
        private static ImageList LoadMenuImages()
        {
            ImageList images = new ImageList();
            images.ColorDepth = ColorDepth.Depth32Bit;
            images.ImageSize = new Size(16, 16);

            using (Stream s = typeof(DesignerForm).Assembly.GetManifestResourceStream("Quasario.Designer.res.menu_16.png"))
            {
                if (s != null)
                {
                    images.Images.AddStrip(new Bitmap(s));
                }
            }
            return images;
        }
        #endregion

        #region Overridables
        /// <summary>
        /// The help file in the program folder that Help opens.
        /// </summary>
        protected virtual string GetHelpFileName()
        {
            return "ComposerPro.chm";
        }

        /// <summary>
        /// Loads the views this program shows, with LoadView. Views whose assembly is not in the
        /// program folder are skipped.
        /// </summary>
        protected virtual void LoadViews()
        {
            LoadView("Quasario.Designer.Design.dll", "Quasario.Designer.Design.DesignView");
            LoadView("Quasario.Designer.Connections.dll", "Quasario.Designer.Connections.ConnectionsView");
            LoadView("Quasario.Designer.Media.dll", "Quasario.Designer.Media.MediaView");
            LoadView("Quasario.Designer.Programming.dll", "Quasario.Designer.Programming.ProgrammingView");
            LoadView("Quasario.Designer.Agents.dll", "Quasario.Designer.Agents.AgentsView");
            LoadView("Quasario.Designer.Monitoring.dll", "Quasario.Designer.Monitoring.MonitoringView");
        }

        /// <summary>
        /// Fills m_mainMenu and binds its items to commands in m_commandManager.
        /// </summary>
        protected virtual void BuildMenus()
        {
            //
            // File
            //
            MenuItem fileMenu = new MenuItem("&File");

            MenuItem loadFile = new MenuItem("&Load Project...");
            loadFile.Shortcut = Shortcut.CtrlO;
            m_officeMenus.AddPicture(loadFile, 1);

            MenuItem cloudManagement = new MenuItem("Cloud Management");
            MenuItem saveToCloud = new MenuItem("Backup to Cloud");

            MenuItem connect = new MenuItem("&Connect to Director...");
            MenuItem disconnect = new MenuItem("&Disconnect from Director");

            MenuItem saveFile = new MenuItem("&Backup");
            saveFile.Shortcut = Shortcut.CtrlS;
            m_officeMenus.AddPicture(saveFile, 2);

            MenuItem saveFileAs = new MenuItem("Backup &As...");

            MenuItem refresh = new MenuItem("Refresh");
            refresh.Shortcut = Shortcut.F5;

            MenuItem refreshNav = new MenuItem("Refresh Navigators");
            refreshNav.Shortcut = Shortcut.ShiftF5;

            MenuItem fileExit = new MenuItem("E&xit");

            fileMenu.MenuItems.AddRange(new MenuItem[]
                {
                    loadFile,
                    new MenuItem("-"),
                    cloudManagement,
                    saveToCloud,
                    new MenuItem("-"),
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

            //
            // Tools
            //
            MenuItem toolsMenu = new MenuItem("&Tools");
            toolsMenu.Name = "ToolsMenuItem";

            //
            // Help
            //
            MenuItem helpMenu = new MenuItem("&Help");
            MenuItem onlineUserGuide = new MenuItem("Online User Guide");
            MenuItem documentationLibrary = new MenuItem("Documentation Library");
            MenuItem about = new MenuItem(String.Format("&About {0}", Application.ProductName));

            helpMenu.MenuItems.AddRange(new MenuItem[] {
                onlineUserGuide,
                documentationLibrary,
                new MenuItem("-"),
                about
                });

            m_mainMenu.MenuItems.AddRange(new MenuItem[] { fileMenu, toolsMenu, helpMenu });

            //
            // Commands
            //
            m_commandManager.Commands.Add(new Command("File.Open", new Command.ExecuteHandler(this.OnFileOpen), new Command.UpdateHandler(this.OnUpdateFileOpen)));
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
            m_commandManager.Commands["Help.About"].CommandInstances.Add(new Object[] { about });
        }

        /// <summary>
        /// The form offered when the window opens without a Director; null shows none.
        /// </summary>
        protected virtual StartupForm GetStartupForm()
        {
            return new StartupForm { DesignerForm = this };
        }
        #endregion

        #region Views
        /// <summary>
        /// The views loaded so far, in the order of their buttons.
        /// </summary>
        public IList<DesignerView> Views
        {
            get { return m_views.AsReadOnly(); }
        }

        protected void LoadView(string assemblyFile, string typeName)
        {
            LoadView(assemblyFile, typeName, DesignerView.ViewPosition.Bottom);
        }

        /// <summary>
        /// Loads the view typeName from assemblyFile in the program folder, initializes it and
        /// adds its button at the given position. A missing assembly is skipped with a log line;
        /// a view that fails to load is logged and skipped, so one broken view does not keep the
        /// designer from opening.
        /// </summary>
        protected void LoadView(string assemblyFile, string typeName, DesignerView.ViewPosition position)
        {
            string path = FindProgramFile(assemblyFile);
            if (path == null)
            {
                log.InfoFormat("View {0} is not loaded: {1} is not in the program folder.", typeName, assemblyFile);
                return;
            }

            DesignerView view;
            try
            {
                Assembly assembly = Assembly.LoadFrom(path);
                Type type = assembly.GetType(typeName, true);
                view = (DesignerView)Activator.CreateInstance(type);
                view.Initialize(0);
            }
            catch (Exception ex)
            {
                Exception inner = (ex is TargetInvocationException && ex.InnerException != null) ? ex.InnerException : ex;
                log.Error(string.Format("View {0} from {1} could not be loaded.", typeName, path), inner);
                return;
            }

            int index = m_views.Count;
            if (position == DesignerView.ViewPosition.AboveBottom && m_views.Count > 0)
                index = m_views.Count - 1;
            m_views.Insert(index, view);

            AddViewButton(view);
            log.InfoFormat("Loaded view {0} from {1}.", view.Name, path);
        }

        /// <summary>
        /// The full path of a file in the program folder, or null when it is not there. The
        /// program folder is the folder of the running program; when that does not hold the file
        /// (for example a test runner started from elsewhere), the folder this assembly was
        /// loaded from is tried.
        /// </summary>
        private static string FindProgramFile(string file)
        {
            List<string> folders = new List<string>();
            folders.Add(Path.GetDirectoryName(Application.ExecutablePath));
            try
            {
                folders.Add(Path.GetDirectoryName(new Uri(typeof(DesignerForm).Assembly.CodeBase).LocalPath));
            }
            catch (Exception)
            {
            }
            folders.Add(Path.GetDirectoryName(typeof(DesignerForm).Assembly.Location));

            foreach (string folder in folders)
            {
                if (string.IsNullOrEmpty(folder))
                    continue;
                string path = Path.Combine(folder, file);
                if (File.Exists(path))
                    return path;
            }
            return null;
        }

        private void AddViewButton(DesignerView view)
        {
            Button button = new Button();
            button.Text = view.Name;
            button.Image = view.SmallImage;
            button.ImageAlign = ContentAlignment.MiddleLeft;
            button.TextImageRelation = TextImageRelation.ImageBeforeText;
            button.TextAlign = ContentAlignment.MiddleLeft;
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderColor = SystemColors.ControlDark;
            button.Height = VIEW_BUTTON_HEIGHT;
            button.Dock = DockStyle.Top;
            button.Name = "view" + view.Name + "Button";
            button.Tag = view;
            button.Click += new EventHandler(OnViewButtonClick);
            m_viewButtons[view] = button;

            LayoutViewButtons();
        }

        /// <summary>
        /// Stacks the buttons in the order of m_views, first on top.
        /// </summary>
        private void LayoutViewButtons()
        {
            m_viewButtonPanel.SuspendLayout();
            m_viewButtonPanel.Controls.Clear();
            // Docked controls added later are placed above the earlier ones, so the last view goes
            // in first.
            for (int i = m_views.Count - 1; i >= 0; --i)
            {
                m_viewButtonPanel.Controls.Add(m_viewButtons[m_views[i]]);
            }
            m_viewButtonPanel.Height = m_views.Count * VIEW_BUTTON_HEIGHT;
            m_viewButtonPanel.ResumeLayout(true);
        }

        private void OnViewButtonClick(object sender, EventArgs e)
        {
            DesignerView view = ((Control)sender).Tag as DesignerView;
            if (view != null)
                ActivateView(view);
        }

        /// <summary>
        /// Shows the view's navigator on the left and its client area on the right, and puts its
        /// menu, if it has one, after the File menu.
        /// </summary>
        public void ActivateView(DesignerView view)
        {
            if (view == null || view == m_activeView)
                return;

            Cursor = Cursors.WaitCursor;
            SuspendLayout();
            try
            {
                if (m_activeView != null)
                {
                    m_activeView.ActiveView = false;
                    if (m_viewButtons.ContainsKey(m_activeView))
                        m_viewButtons[m_activeView].BackColor = SystemColors.Control;
                }
                if (m_activeViewMenu != null)
                {
                    m_mainMenu.MenuItems.Remove(m_activeViewMenu);
                    m_activeViewMenu = null;
                }

                ShowInHost(m_navHost, view.NavControl);
                ShowInHost(m_clientHost, view.ClientControl);
                m_navHeader.Text = view.Name;

                if (view.MenuItem != null)
                {
                    m_activeViewMenu = view.MenuItem;
                    m_mainMenu.MenuItems.Add(Math.Min(1, m_mainMenu.MenuItems.Count), m_activeViewMenu);
                }

                m_activeView = view;
                if (m_viewButtons.ContainsKey(view))
                    m_viewButtons[view].BackColor = SystemColors.ControlLightLight;
                view.ActiveView = true;
            }
            finally
            {
                ResumeLayout(true);
                Cursor = Cursors.Default;
            }
        }

        private static void ShowInHost(Panel host, Control control)
        {
            host.SuspendLayout();
            host.Controls.Clear();
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                host.Controls.Add(control);
            }
            host.ResumeLayout(true);
        }

        /// <summary>
        /// Without any view, the navigator shows the project's rooms and devices and the client
        /// area what is selected in it.
        /// </summary>
        private void ShowSystemTree()
        {
            if (m_systemTree == null)
            {
                m_systemTree = new DeviceTreeSearch();
                m_systemTree.Name = "m_systemTree";
                m_systemTree.SelectedItemChanged += new SelectedItemChangedEventHandler(OnSystemTreeSelectedItemChanged);

                m_systemLabel = new Label();
                m_systemLabel.Dock = DockStyle.Fill;
                m_systemLabel.Padding = new Padding(12);
                m_systemLabel.Name = "m_systemLabel";

                m_systemPanel = new Panel();
                m_systemPanel.BackColor = SystemColors.Window;
                m_systemPanel.Controls.Add(m_systemLabel);
                m_systemPanel.Name = "m_systemPanel";
            }

            ShowInHost(m_navHost, m_systemTree);
            ShowInHost(m_clientHost, m_systemPanel);
            m_navHeader.Text = "System";
            UpdateSystemLabel(null);
        }

        private void OnSystemTreeSelectedItemChanged(SystemItem item)
        {
            UpdateSystemLabel(item);
        }

        private void UpdateSystemLabel(SystemItem item)
        {
            if (m_systemLabel == null)
                return;

            if (!C4System.Instance.Connected)
                m_systemLabel.Text = "Not connected. Use File > Connect to Director to open a project.";
            else if (item == null)
                m_systemLabel.Text = string.Format("Connected to {0}. Select a room or device.", DirectorDescription());
            else
                m_systemLabel.Text = item.Name;
        }

        /// <summary>
        /// Fills the system tree from the project. Called when the client reports a new or
        /// dropped project and when navigators are refreshed.
        /// </summary>
        private void RefreshSystemTree()
        {
            if (m_systemTree == null || m_views.Count > 0)
                return;

            try
            {
                m_systemTree.Initialize();
            }
            catch (Exception ex)
            {
                log.Error("Unable to fill the system tree.", ex);
            }
            UpdateSystemLabel(null);
        }
        #endregion

        #region Form Overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            RestoreWindowState();

            if (!m_viewsLoaded)
            {
                m_viewsLoaded = true;
                LoadDriverFiles();
                LoadViews();
                if (m_views.Count > 0)
                    ActivateView(m_views[0]);
                else
                    ShowSystemTree();
            }
            UpdateStatus();
        }

        /// <summary>
        /// The start looks for the installed driver packages and reads the installed driver files
        /// (the views and dialogs find them read already) behind the splash, which shows how far
        /// it got.
        /// </summary>
        private void LoadDriverFiles()
        {
            using (SplashForm splash = new SplashForm())
            {
                splash.Show();
                splash.Update();
                try
                {
                    C4System.Instance.InstalledComposerApplications.RefreshInstalledApplications();
                    C4System.Instance.ConfigDataManager.GetAllConfigInfos();
                }
                catch (Exception ex)
                {
                    log.Error("Unable to read the installed driver files.", ex);
                }
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The startup form is offered once, and only when no Director is connected yet. It is
            // not modal, so the main window stays usable behind it.
            if (!m_startupShown && !C4System.Instance.Connected)
            {
                m_startupShown = true;
                StartupForm startup = GetStartupForm();
                if (startup != null)
                {
                    if (startup.DesignerForm == null)
                        startup.DesignerForm = this;
                    startup.Show(this);
                }
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel)
                return;

            SaveWindowState();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            C4System.Instance.SystemChanged -= new SystemChangedEventHandler(OnSystemChanged);
            C4System.Instance.InternalMessage -= new InternalMessageEventHandler(OnInternalMessage);

            if (C4System.Instance.Connected)
            {
                try
                {
                    C4System.Instance.Disconnect();
                }
                catch (Exception ex)
                {
                    log.Error("Error disconnecting from the Director on close.", ex);
                }
            }

            foreach (DesignerView view in m_views)
            {
                try
                {
                    view.Dispose();
                }
                catch (Exception ex)
                {
                    log.Error("Error disposing view " + view.Name, ex);
                }
            }
            m_views.Clear();
            m_commandManager.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A window that was built but never shown and closed must still let go of the
                // client's event and of Application.Idle.
                C4System.Instance.SystemChanged -= new SystemChangedEventHandler(OnSystemChanged);
                C4System.Instance.InternalMessage -= new InternalMessageEventHandler(OnInternalMessage);
                m_commandManager.Dispose();
                if (m_menuImages != null)
                    m_menuImages.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // F1 opens the help file, as in every window of the designer.
            if (e.KeyCode == Keys.F1 && e.Modifiers == Keys.None)
            {
                ShowHelpFile();
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }
        #endregion

        #region Window State
        private void RestoreWindowState()
        {
            Quasario.Designer.WindowState state = ApplicationSettings.Instance[WINDOW_STATE_SETTING] as Quasario.Designer.WindowState;
            if (state == null)
                return;

            state.Restore(this);
            if (state.NavigationBarWidth > 0)
                m_navPanel.Width = state.NavigationBarWidth;
        }

        private void SaveWindowState()
        {
            Quasario.Designer.WindowState state = new Quasario.Designer.WindowState();
            state.FormWindowState = base.WindowState;
            if (base.WindowState == FormWindowState.Normal)
            {
                state.Location = Location;
                state.Size = ClientSize;
            }
            else
            {
                // The normal bounds are kept, so a maximized window comes back to its old size
                // when it is restored.
                Size frame = Size - ClientSize;
                state.Location = RestoreBounds.Location;
                state.Size = RestoreBounds.Size - frame;
            }
            state.NavigationBarWidth = m_navPanel.Width;

            ApplicationSettings.Instance[WINDOW_STATE_SETTING] = state;
            ApplicationSettings.Instance.SaveSettings();
        }
        #endregion

        #region Commands
        /// <summary>
        /// Runs the named command as if its menu item had been clicked.
        /// </summary>
        public void ExecuteCommand(string name)
        {
            m_commandManager.Execute(name);
        }

        protected virtual void OnUpdateFileOpen(Command cmd)
        {
            cmd.Enabled = C4System.Instance.Connected;
        }

        /// <summary>
        /// Load Project: replaces the Director's project with one from a project file.
        /// </summary>
        protected virtual void OnFileOpen(Command cmd)
        {
            if (!CheckConnected("load a project"))
                return;

            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "Load Project";
                dlg.Filter = PROJECT_FILE_FILTER;
                dlg.InitialDirectory = FileManager.DefaultProjectLocation;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;

                LoadProjectFile(dlg.FileName);
            }
        }

        /// <summary>
        /// Asks for the parts to restore, then loads the project file into the Director and reads
        /// the new project back.
        /// </summary>
        protected void LoadProjectFile(string fileName)
        {
            string message = string.Format("Loading '{0}' replaces the project on {1}.\n\nContinue?", Path.GetFileName(fileName), DirectorDescription());
            if (MessageBox.Show(this, message, "Load Project", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            using (BackupOptionsDialog options = new BackupOptionsDialog(BackupRestoreFormType.Restore))
            {
                options.ProjectFile = fileName;
                if (C4System.Instance.IsRemoteController)
                    options.RemoteRestoreNotRecommended();
                if (options.ShowDialog(this) != DialogResult.OK)
                    return;
            }

            Cursor = Cursors.WaitCursor;
            SetStatus(string.Format("Loading project {0}...", Path.GetFileName(fileName)));
            try
            {
                if (C4System.Instance.LoadProject(fileName))
                {
                    m_projectFile = fileName;
                    log.InfoFormat("Loaded project {0}.", fileName);
                    C4System.Instance.Refresh();
                }
                else
                {
                    ShowError(string.Format("The project '{0}' could not be loaded.", Path.GetFileName(fileName)), "Load Project", null);
                }
            }
            catch (Exception ex)
            {
                log.Error("Load project failed: " + fileName, ex);
                ShowError(string.Format("The project '{0}' could not be loaded.", Path.GetFileName(fileName)), "Load Project", ex);
            }
            finally
            {
                Cursor = Cursors.Default;
                UpdateStatus();
            }
        }

        protected virtual void OnUpdateFileFromCloud(Command cmd)
        {
            cmd.Enabled = C4System.Instance.OnlineServicesAvailable;
        }

        /// <summary>
        /// Cloud Management: the project files kept online. A file picked there to load is loaded
        /// like one from disk.
        /// </summary>
        protected virtual void OnFileFromCloud(Command cmd)
        {
            string projectFile = null;
            using (CloudManagement cloud = new CloudManagement())
            {
                if (cloud.ShowDialog(this) == DialogResult.OK)
                    projectFile = cloud.ProjectFile;
            }

            if (!string.IsNullOrEmpty(projectFile) && CheckConnected("load a project"))
                LoadProjectFile(projectFile);
        }

        protected virtual void OnUpdateFileToCloud(Command cmd)
        {
            cmd.Enabled = C4System.Instance.OnlineServicesAvailable && C4System.Instance.Connected;
        }

        /// <summary>
        /// Backup to Cloud: backs the project up into the project folder, then opens Cloud
        /// Management to store the backup online.
        /// </summary>
        protected virtual void OnFileToCloud(Command cmd)
        {
            if (!CheckConnected("back up the project"))
                return;

            string fileName = Path.Combine(FileManager.DefaultProjectLocation, DefaultProjectFileName());
            if (!BackupProject(fileName))
                return;

            using (CloudManagement cloud = new CloudManagement())
            {
                cloud.ShowDialog(this);
            }
        }

        /// <summary>
        /// Connect to Director: asks for the address and connects. A Director with a system
        /// password asks for it again until it is right or the user gives up.
        /// </summary>
        protected virtual void OnFileConnect(Command cmd)
        {
            if (C4System.Instance.Connected)
            {
                string message = string.Format("You are connected to {0}. Disconnect and connect to another Director?", DirectorDescription());
                if (MessageBox.Show(this, message, "Connect to Director", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                OnFileDisconnect(cmd);
            }

            using (ConnectToDirectorForm dlg = new ConnectToDirectorForm())
            {
                while (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    if (ConnectToDirector(dlg.Address, dlg.Port, dlg.Password))
                        break;
                }
            }
        }

        /// <summary>
        /// Connects to the Director at address and port and reads its project. Returns false,
        /// after telling the user why, when it cannot.
        /// </summary>
        public bool ConnectToDirector(string address, int port, string password)
        {
            Cursor = Cursors.WaitCursor;
            SetStatus(string.Format("Connecting to {0}:{1}...", address, port));
            try
            {
                if (!C4System.Instance.ConnectToController(address, port, null, false, password))
                {
                    ShowError(string.Format("Could not connect to a Director at {0}:{1}.", address, port), "Connect to Director", null);
                    return false;
                }
            }
            catch (SecurityException)
            {
                ShowError(string.Format(password == null ? "The Director at {0} needs its system password." : "Incorrect password for {0}.", address), "Connect to Director", null);
                return false;
            }
            catch (Exception ex)
            {
                log.Error(string.Format("Connecting to {0}:{1} failed.", address, port), ex);
                ShowError(string.Format("Could not connect to a Director at {0}:{1}.", address, port), "Connect to Director", ex);
                return false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            log.InfoFormat("Connected to the Director at {0}:{1}.", address, port);
            RememberDirector(address, port);

            // The controller's broker session (the diagnostics pages and driver updates use it), as ManageDriversForm opens it.
            Quasario.Broker.Broker.Instance.IncludeUsernameAndPassword = C4System.Instance.ControllerVersion.CompareMajorMinorRevisionTo(C4System.Instance.MinimumSecureVersion) < 0;
            Quasario.Broker.Broker.Instance.Connect(C4System.Instance.Controller.IPAddress, "<BROKER_PASSWORD>");
            m_projectFile = string.Empty;

            // Any startup form still open has done its job.
            foreach (Form owned in OwnedForms)
            {
                if (owned is StartupForm)
                    owned.Close();
            }

            UpdateStatus();
            UpdateTitle();
            return true;
        }

        /// <summary>
        /// Puts the address first in the list of Directors connected to before, and keeps the
        /// port as the new default.
        /// </summary>
        private static void RememberDirector(string address, int port)
        {
            Settings settings = Settings.Instance;
            System.Collections.Specialized.StringCollection addresses = settings.DirectorsIP;
            System.Collections.Specialized.StringCollection names = settings.DirectorsHostname;

            int index = addresses.IndexOf(address);
            if (index >= 0)
            {
                addresses.RemoveAt(index);
                if (index < names.Count)
                    names.RemoveAt(index);
            }
            addresses.Insert(0, address);
            names.Insert(0, address);

            settings.DirectorsIP = addresses;
            settings.DirectorsHostname = names;
            settings.DirectorPort = port;
            settings.Save();
        }

        protected virtual void OnUpdateFileDisconnect(Command cmd)
        {
            cmd.Enabled = C4System.Instance.Connected;
        }

        protected virtual void OnFileDisconnect(Command cmd)
        {
            if (!C4System.Instance.Connected)
                return;

            try
            {
                C4System.Instance.Disconnect();
                log.Info("Disconnected from the Director.");
            }
            catch (Exception ex)
            {
                log.Error("Error disconnecting from the Director.", ex);
            }
            m_projectFile = string.Empty;
            UpdateSystemLabel(null);
            UpdateStatus();
            UpdateTitle();
        }

        protected virtual void OnUpdateFileSave(Command cmd)
        {
            cmd.Enabled = C4System.Instance.Connected;
        }

        /// <summary>
        /// Backup: backs the project up to the file it was last loaded from or backed up to, or
        /// asks for one the first time.
        /// </summary>
        protected virtual void OnFileSave(Command cmd)
        {
            if (string.IsNullOrEmpty(m_projectFile))
            {
                OnFileSaveAs(cmd);
                return;
            }

            if (!CheckConnected("back up the project"))
                return;
            if (!AskBackupOptions())
                return;
            BackupProject(m_projectFile);
        }

        protected virtual void OnUpdateFileSaveAs(Command cmd)
        {
            cmd.Enabled = C4System.Instance.Connected;
        }

        protected virtual void OnFileSaveAs(Command cmd)
        {
            if (!CheckConnected("back up the project"))
                return;

            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Title = "Backup Project";
                dlg.Filter = PROJECT_FILE_FILTER;
                dlg.DefaultExt = "c4p";
                dlg.InitialDirectory = FileManager.DefaultProjectLocation;
                dlg.FileName = string.IsNullOrEmpty(m_projectFile) ? DefaultProjectFileName() : Path.GetFileName(m_projectFile);
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;

                if (!AskBackupOptions())
                    return;
                if (BackupProject(dlg.FileName))
                    m_projectFile = dlg.FileName;
            }
        }

        private bool AskBackupOptions()
        {
            using (BackupOptionsDialog options = new BackupOptionsDialog(BackupRestoreFormType.Backup))
            {
                return options.ShowDialog(this) == DialogResult.OK;
            }
        }

        /// <summary>
        /// Backs the Director's project up into fileName, with the parts chosen in the backup
        /// options.
        /// </summary>
        protected bool BackupProject(string fileName)
        {
            Cursor = Cursors.WaitCursor;
            SetStatus(string.Format("Backing up the project to {0}...", Path.GetFileName(fileName)));
            try
            {
                string folder = Path.GetDirectoryName(fileName);
                if (!string.IsNullOrEmpty(folder))
                    Directory.CreateDirectory(folder);

                if (C4System.Instance.BackupProject(fileName))
                {
                    log.InfoFormat("Backed up the project to {0}.", fileName);
                    return true;
                }
                ShowError(string.Format("The project could not be backed up to '{0}'.", fileName), "Backup Project", null);
            }
            catch (Exception ex)
            {
                log.Error("Backup failed: " + fileName, ex);
                ShowError(string.Format("The project could not be backed up to '{0}'.", fileName), "Backup Project", ex);
            }
            finally
            {
                Cursor = Cursors.Default;
                UpdateStatus();
            }
            return false;
        }

        private static string DefaultProjectFileName()
        {
            string name = C4System.Instance.SystemRoot != null ? C4System.Instance.SystemRoot.Name : null;
            if (string.IsNullOrEmpty(name))
                name = "Project";
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            return name + ".c4p";
        }

        protected virtual void OnUpdateFileRefresh(Command cmd)
        {
            cmd.Enabled = C4System.Instance.Connected;
        }

        /// <summary>
        /// Refresh: reads the whole project from the Director again.
        /// </summary>
        protected virtual void OnFileRefresh(Command cmd)
        {
            if (!C4System.Instance.Connected)
                return;

            Cursor = Cursors.WaitCursor;
            SetStatus("Refreshing the project...");
            try
            {
                C4System.Instance.Refresh();
            }
            catch (Exception ex)
            {
                log.Error("Refresh failed.", ex);
                ShowError("The project could not be read from the Director.", "Refresh", ex);
            }
            finally
            {
                Cursor = Cursors.Default;
                UpdateStatus();
            }
        }

        protected virtual void OnUpdateFileRefreshNav(Command cmd)
        {
            cmd.Enabled = C4System.Instance.Connected;
        }

        /// <summary>
        /// Refresh Navigators: rebuilds the navigator on the left from the project in memory,
        /// keeping what is selected and expanded.
        /// </summary>
        protected virtual void OnFileRefreshNav(Command cmd)
        {
            if (m_activeView == null)
            {
                RefreshSystemTree();
                return;
            }

            try
            {
                m_activeView.SetExpandedObjects(m_activeView.ExpandedObjects);
                m_activeView.SelectObject(m_activeView.SelectedObject);
                if (m_activeView.NavControl != null)
                    m_activeView.NavControl.Refresh();
            }
            catch (Exception ex)
            {
                log.Error("Refreshing the navigator of " + m_activeView.Name + " failed.", ex);
            }
        }

        protected virtual void OnFileExit(Command cmd)
        {
            Close();
        }

        /// <summary>
        /// Opens the user guide: the help file in the program folder.
        /// </summary>
        protected virtual void OnHelpOnlineUserGuide(Command cmd)
        {
            ShowHelpFile();
        }

        protected virtual void OnHelpDocumentationLibrary(Command cmd)
        {
            try
            {
                Process.Start(DOCUMENTATION_URL);
            }
            catch (Exception ex)
            {
                log.Error("Unable to open " + DOCUMENTATION_URL, ex);
                ShowError(string.Format("Unable to open {0}.", DOCUMENTATION_URL), "Documentation Library", ex);
            }
        }

        protected virtual void OnHelpAbout(Command cmd)
        {
            using (AboutForm aboutForm = new AboutForm())
            {
                aboutForm.ShowDialog(this);
            }
        }

        private void ShowHelpFile()
        {
            string helpFile = FindProgramFile(GetHelpFileName());
            if (helpFile == null)
            {
                MessageBox.Show(this, string.Format("The user guide ({0}) is not installed.", GetHelpFileName()), "Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Help.ShowHelp(this, helpFile);
        }
        #endregion

        #region Errors
        /// <summary>
        /// Reports an exception nothing else caught: it is logged and recorded, and the user may
        /// close the program or go on.
        /// </summary>
        public virtual void OnUnhandledException(Exception ex)
        {
            log.Fatal("Unhandled exception.", ex);
            try
            {
                Quasario.Telemetry.Collector.RecordCrash(ex);
            }
            catch (Exception)
            {
            }

            string message = string.Format("{0} ran into an unexpected error:\n\n{1}\n\nThe details were written to the log file{2}.\n\nClose {0} now?",
                Application.ProductName,
                ex.Message,
                string.IsNullOrEmpty(LogManager.LogFile) ? string.Empty : " " + LogManager.LogFile);
            if (MessageBox.Show(this, message, "Unexpected Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                Application.Exit();
            }
        }

        private void ShowError(string message, string caption, Exception ex)
        {
            if (ex != null)
                message += "\n\n" + ex.Message;
            MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private bool CheckConnected(string action)
        {
            if (C4System.Instance.Connected)
                return true;
            MessageBox.Show(this, string.Format("Connect to a Director to {0}.", action), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }
        #endregion

        #region Status
        private void OnSystemChanged()
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new SystemChangedEventHandler(OnSystemChanged));
                return;
            }
            // The whole project was read again (or dropped on disconnect), so the system tree is
            // filled anew.
            RefreshSystemTree();
            UpdateStatus();
            UpdateTitle();
        }

        /// <summary>
        /// Messages the plug-ins send the shell (C4System.SendInternalMessage): the controller
        /// starts updating (its update messages are shown until it is back, then the shell
        /// connects to it again), the project is to be backed up first, or a text for the user.
        /// </summary>
        private void OnInternalMessage(string message, object state)
        {
            switch (message)
            {
                case "UpdatingController":
                    ShowUpdatingController();
                    break;
                case "SaveSystem":
                    ExecuteCommand("File.Save");
                    break;
                case "DeprecatedDeviceMethodCall":
                case "ProjectLocationNotSet":
                    MessageBox.Show(this, state as string, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }
        }

        private void ShowUpdatingController()
        {
            if (Array.Exists(OwnedForms, delegate(Form f) { return f is UpdatingControllerForm; }))
                return;
            int port = C4System.Instance.Controller.Port;
            UpdatingControllerForm form = new UpdatingControllerForm(C4System.Instance.Controller.IPAddress);
            form.DesignerForm = this;
            form.UUID = C4System.Instance.DirectorInformation.Uuid;
            form.FormClosed += delegate
            {
                if (form.DialogResult == DialogResult.OK)
                    ConnectToDirector(form.Address, port, null);
                form.Dispose();
            };
            form.Show(this);
        }

        private static string DirectorDescription()
        {
            string address = C4System.Instance.Controller != null ? C4System.Instance.Controller.IPAddress : null;
            return string.IsNullOrEmpty(address) ? "the Director" : "the Director at " + address;
        }

        private void SetStatus(string text)
        {
            m_statusLabel.Text = text;
            m_statusStrip.Update();
        }

        private void UpdateStatus()
        {
            if (C4System.Instance.Connected)
            {
                string project = C4System.Instance.SystemRoot != null ? C4System.Instance.SystemRoot.Name : string.Empty;
                m_statusLabel.Text = string.Format("Connected to {0}{1}", DirectorDescription().Replace("the Director at ", string.Empty),
                    string.IsNullOrEmpty(project) ? string.Empty : " - project " + project);
            }
            else
            {
                m_statusLabel.Text = "Not connected";
            }
        }

        private void UpdateTitle()
        {
            string project = C4System.Instance.Connected && C4System.Instance.SystemRoot != null ? C4System.Instance.SystemRoot.Name : null;
            Text = string.IsNullOrEmpty(project) ? Application.ProductName : string.Format("{0} - {1}", Application.ProductName, project);
        }
        #endregion
    }
}
