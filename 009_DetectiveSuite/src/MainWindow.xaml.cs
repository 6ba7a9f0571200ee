// Written for the detective suite from what its other files imply (App.xaml's StartupUri, the
// Director dialogs, LibDetectiveSuite): the suite's main window.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

using Quasario.Client;
using LibDetectiveSuite;

namespace DetectiveSuite
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    /// <remarks>
    /// Asks for the Director (the one on the command line, or one chosen in
    /// <see cref="ChooseDirector"/>) and its password, connects to it, then shows each detective
    /// found in <see cref="DetectiveManager.LocateDetectiveDirectory"/> on a tab. The tool on the
    /// shown tab is active; the status line shows what the tools report.
    /// </remarks>
    public partial class MainWindow : Window
    {
        private readonly List<IDetectiveSuiteTool> tools_ = new List<IDetectiveSuiteTool>();
        private IDetectiveSuiteTool activeTool_ = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            string directorIP = ApplicationManager.Instance.DirectorIP;
            string directorName = directorIP;

            // Without an address on the command line the user picks a Director

            if (directorIP.Length == 0)
            {
                ChooseDirector chooser = new ChooseDirector();
                chooser.Owner = this;
                if (chooser.ShowDialog() != true)
                {
                    Close();
                    return;
                }
                directorIP = chooser.DirectorIP;
                directorName = chooser.DirectorHostname;
            }

            EnterPassword password = new EnterPassword();
            password.Owner = this;
            if (password.ShowDialog() != true)
            {
                Close();
                return;
            }

            // The tools share this connection: the Director on this machine answers without SSL
            // on 5020, every other one with SSL on 5021, as the tools connect themselves

            bool local = directorIP == "127.0.0.1";
            TextBlockStatus.Text = "Connecting to " + directorName;
            if (!C4System.Instance.ConnectToController(directorIP, local ? 5020 : 5021, null, !local, password.Password))
            {
                C4System.Instance.Disconnect();
                MessageBox.Show("Could not connect to director at " + directorIP, "Could not connect...", MessageBoxButton.OK, MessageBoxImage.Error);
                Close();
                return;
            }

            foreach (IDetectiveSuiteTool tool in LoadTools())
            {
                tool.UpdateStatus += Tool_UpdateStatus;
                tool.Initialize(directorIP, directorName, password.Password);
                tools_.Add(tool);
                TabControlTools.Items.Add(new TabItem { Header = tool.DetectiveName, Content = tool.UI, Tag = tool });
            }
            TextBlockStatus.Text = string.Format("Connected to {0}, {1} detectives", directorName, tools_.Count);
        }

        /// <summary>
        /// Creates each detective tool in the assemblies of the detectives' folder; an assembly
        /// or tool that fails to load is logged and left out.
        /// </summary>
        private List<IDetectiveSuiteTool> LoadTools()
        {
            List<IDetectiveSuiteTool> tools = new List<IDetectiveSuiteTool>();
            string folder = DetectiveManager.Instance.LocateDetectiveDirectory();
            if (!Directory.Exists(folder))
            {
                Logger.Instance.LogError("No detectives folder: " + folder);
                return tools;
            }
            foreach (string file in Directory.GetFiles(folder, "*.dll"))
            {
                try
                {
                    foreach (Type type in Assembly.LoadFrom(file).GetExportedTypes())
                    {
                        if (typeof(IDetectiveSuiteTool).IsAssignableFrom(type) && type.IsClass && !type.IsAbstract)
                        {
                            tools.Add((IDetectiveSuiteTool)Activator.CreateInstance(type));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogError("Could not load the detectives in " + file);
                    Logger.Instance.LogException(ex);
                }
            }
            return tools;
        }

        private void TabControlTools_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Lists and combo boxes inside the tools raise this event too; only the tabs count

            if (e.OriginalSource != TabControlTools)
            {
                return;
            }

            if (activeTool_ != null)
            {
                activeTool_.Deactivate();
            }

            TabItem tab = TabControlTools.SelectedItem as TabItem;
            activeTool_ = tab == null ? null : tab.Tag as IDetectiveSuiteTool;
            ButtonSave.IsEnabled = activeTool_ != null && activeTool_.CanSaveFile;

            if (activeTool_ != null)
            {
                activeTool_.Activate();
            }
        }

        private void ButtonSave_Click(object sender, RoutedEventArgs e)
        {
            if (activeTool_ != null && activeTool_.CanSaveFile)
            {
                activeTool_.Save();
            }
        }

        private void Tool_UpdateStatus(object sender, EventArgs e)
        {
            StatusEvent status = e as StatusEvent;
            if (status != null)
            {
                Dispatcher.BeginInvoke(new Action(() => TextBlockStatus.Text = status.Status));
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (activeTool_ != null)
            {
                activeTool_.Deactivate();
                activeTool_ = null;
            }
            foreach (IDetectiveSuiteTool tool in tools_)
            {
                tool.UpdateStatus -= Tool_UpdateStatus;
                tool.Destroy();
            }
            tools_.Clear();
            C4System.Instance.Disconnect();
        }
    }
}
