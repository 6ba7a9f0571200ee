using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Tests.Support;
using Xunit;

namespace Quasario.Tests.Agents
{
    public class AgentPartsTests
    {
        /// <summary>
        /// Loads the project's agent item from its assembly in bin/, opens its navigation and view
        /// pages in a form, and finds the request the pages sent through the agent's item at the Director.
        /// </summary>
        [Theory]
        [InlineData("Access", "minolin", "QUERY_CURRENT_SETTINGS")]
        [InlineData("Hospitality", "elsaren", "GET_SERVICE_ENDPOINT")]
        [InlineData("Identity", "belriro", "GET_USERS")]
        [InlineData("Media Sessions", "dalletro", "GET_AGENT_INFO")]
        [InlineData("Video Wall", "selnevex_videowall", "GET_SCENE_LIST")]
        [InlineData("Hospitality WMB", "valretro", "GET_WMB_DEVICES")]
        [InlineData("Macros", "selnevex_macros", "GET_MACROS")]
        [InlineData("Guest Services", "evberia", "GET_ALL_SERVICES")]
        [InlineData("Wakeup/Goodnight", "lanveren", "GET_VISIBLE_LIGHT_DEVICES")]
        [InlineData("melreVo", "selnevex_melrevo", "GET_ACCOUNTS")]
        [InlineData("Rhapsody", "selnevex_rhapsody", "GET_ACCOUNT_LIST")]
        [InlineData("Lighting Scenes", "obvevel", "GET_SCENE_LIST")]
        [InlineData("SNMP Configuration", "cybetec", "GetDeviceList")]
        [InlineData("Email Notification", "zendatro", "GET_TEMPLATE_LIST")]
        [InlineData("Screen Saver", "talvavio", "GET_PHOTO_TIMEOUT")]
        [InlineData("Advanced Lighting", "jalsalia", "GET_SCENE_LIST")]
        [InlineData("Media Scenes", "fenbenex", "GET_SCENE_STATUS")]
        [InlineData("Communication", "garrino", "GET_GROUPS")]
        [InlineData("Push Notification", "galberex", "GET_TEMPLATE_LIST")]
        [InlineData("Announcements", "prirador", "get_announcements")]
        public void LoadsTheAgentAndItsPagesSendThroughItsItem(string name, string assembly, string command)
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    SystemAgent item = system.ItemManager.GetAgentByName(name);
                    Assert.Equal(assembly, item.AssemblyName);
                    Assert.True(system.ItemManager.LoadAgent(item));
                    Assert.Equal(assembly, item.Agent.Assembly);

                    using (var form = new Form { Width = 1100, Height = 750 })
                    {
                        Control navigation = item.CreateControl(DriverControlType.AgentNavigation);
                        Control view = item.CreateControl(DriverControlType.AgentView);
                        Assert.NotNull(navigation);
                        Assert.NotNull(view);
                        navigation.Dock = DockStyle.Left;
                        view.Dock = DockStyle.Fill;
                        form.Controls.Add(view);
                        form.Controls.Add(navigation);
                        form.Show();
                        Pump(300);
                        Assert.True(view.Visible && navigation.Visible);
                    }

                    string state = director.Send("GetDeviceState", "iddevice", item.ID.ToString());
                    Assert.Contains(command, state);
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }

        /// <summary>
        /// Agents without a navigation page: loads the agent item from its assembly in bin/, opens
        /// its one page (the view or the Programming view's Commands page) in a form, and finds the request the page sent, if any,
        /// through the agent's item at the Director.
        /// </summary>
        [Theory]
        [InlineData("Light Properties", "cyravia", DriverControlType.AgentView, null)]
        [InlineData("Navigation", "brilatix", DriverControlType.Commands, null)]
        [InlineData("System Diagnostics", "galroto", DriverControlType.Menu, "IS_TROUBLE_REPORTING_ENABLED")]
        [InlineData("History", "cysaren", DriverControlType.AgentView, "SET_RECORD_SYSTEM_EVENTS")]
        [InlineData("Backup", "lorretia", DriverControlType.AgentView, "CHECK_LICENSE")]
        [InlineData("Timer", "zalrilio", DriverControlType.AgentView, null)]
        [InlineData("Custom Buttons", "garlania", DriverControlType.Events, "GET_ALL_SCREENS")]
        [InlineData("Wakeup", "fenmelia", DriverControlType.AgentNavigation, "GET_WAKEUPSCENE_LIST")]
        [InlineData("UI Configuration", "daltavan", DriverControlType.AgentView, "GET_STATE")]
        public void LoadsTheAgentAndOpensItsPage(string name, string assembly, DriverControlType type, string command)
        {
            // The program's Main sets up the feature flags before any page asks them (cysaren's view does).
            Quasario.Features.Feature.Initialize(new Quasario.Features.FeatureOffline());
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    SystemAgent item = system.ItemManager.GetAgentByName(name);
                    Assert.Equal(assembly, item.AssemblyName);
                    Assert.True(system.ItemManager.LoadAgent(item));
                    Assert.True(item.HasControl(type));

                    using (var form = new Form { Width = 1100, Height = 750 })
                    {
                        Control page = item.CreateControl(type);
                        Assert.NotNull(page);
                        page.Dock = DockStyle.Fill;
                        form.Controls.Add(page);
                        form.Show();
                        Pump(300);
                        Assert.True(page.Visible);
                    }

                    if (command != null)
                    {
                        Assert.Contains(command, director.Send("GetDeviceState", "iddevice", item.ID.ToString()));
                    }
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }

        /// <summary>
        /// Loads the agent item from its assembly in bin/, opens its navigation and view pages in a
        /// form, and clicks the navigation's Add button: the agent's dialog opens with its icon from
        /// the part's resources, and is cancelled.
        /// </summary>
        [Theory]
        [InlineData("Macros", "m_newButton", "NewMacroForm")]
        [InlineData("Identity", "addUserButton_", "NewUserForm")]
        [InlineData("Rhapsody", "btnAdd", "NewAccountForm")]
        [InlineData("SNMP Configuration", "addButton_", "ManagedDeviceForm")]
        public void OpensTheAgentsAddDialog(string name, string button, string dialogType)
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    SystemAgent item = system.ItemManager.GetAgentByName(name);
                    Assert.True(system.ItemManager.LoadAgent(item));

                    using (var form = new Form { Width = 1100, Height = 750 })
                    {
                        Control navigation = item.CreateControl(DriverControlType.AgentNavigation);
                        Control view = item.CreateControl(DriverControlType.AgentView);
                        navigation.Dock = DockStyle.Left;
                        view.Dock = DockStyle.Fill;
                        form.Controls.Add(view);
                        form.Controls.Add(navigation);
                        form.Show();
                        Pump(300);

                        Form shown = null;
                        var timer = new Timer { Interval = 100 };
                        timer.Tick += (s, e) =>
                        {
                            shown = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Cast<Form>(Application.OpenForms), f => f.GetType().Name == dialogType);
                            if (shown == null)
                                return;
                            timer.Stop();
                            shown.DialogResult = DialogResult.Cancel;
                        };
                        timer.Start();
                        ((Button)System.Linq.Enumerable.Single(Ui.All(navigation), c => c.Name == button)).PerformClick();
                        timer.Dispose();
                        Assert.NotNull(shown);
                        Assert.NotNull(shown.Icon);
                    }
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }

        /// <summary>
        /// The driver update agent's settings page: Tools > Manage Drivers and Agents of the main
        /// window opens 158's ManageDriversForm, whose Auto Update tab shows the agent's
        /// Configuration page, which asks the agent's item for its setup.
        /// </summary>
        [Fact]
        public void ToolsManageDriversShowsTheDriverUpdateAgentsPage()
        {
            using (var director = new DirectorStandIn())
            using (var main = new Quasario.ComposerHE.MainForm())
            {
                try
                {
                    main.Show();
                    Assert.True(main.ConnectToDirector("127.0.0.1", director.Port, null));
                    main.ExecuteCommand("Tools.ManageDrivers");
                    var form = System.Linq.Enumerable.Single(System.Linq.Enumerable.OfType<Quasario.Designer.Controls.ManageDriversForm>(Application.OpenForms));
                    try
                    {
                        var tabs = System.Linq.Enumerable.Single(System.Linq.Enumerable.OfType<TabControl>(Ui.All(form)));
                        TabPage autoUpdate = System.Linq.Enumerable.Single(System.Linq.Enumerable.Cast<TabPage>(tabs.TabPages), t => t.Text == "Auto Update");
                        tabs.SelectedTab = autoUpdate;
                        Assert.True(Ui.Pump(() => System.Linq.Enumerable.Any(Ui.All(autoUpdate), c => c.GetType().Name == "ManageDriversControl"), 10000), "the agent's page is not shown");
                        SystemAgent item = C4System.Instance.ItemManager.GetAgentByName("Driver Update");
                        Assert.True(Ui.Pump(() => director.Send("GetDeviceState", "iddevice", item.ID.ToString()).Contains("GET_SETUP"), 5000), "the page asked nothing");
                    }
                    finally
                    {
                        form.Close();
                    }
                }
                finally
                {
                    C4System.Instance.Disconnect();
                }
            }
        }

        /// <summary>
        /// The update manager's settings come from the program's config (ComposerHE.exe.config):
        /// two runs of the program, each in an application domain of its own with that config,
        /// open the agent's Tools menu form: its update location is the config's address, and a
        /// choice made in the first run is there in the second.
        /// </summary>
        [Fact]
        public void UpdateManagerKeepsItsSettingsBetweenRuns()
        {
            string bin = System.IO.Path.GetDirectoryName(new Uri(typeof(DirectorStandIn).Assembly.CodeBase).LocalPath);
            string config = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            try
            {
                using (var director = new DirectorStandIn())
                {
                    string[] first = UpdateManagerRun.InProgram(bin, director.Port, true);
                    string[] second = UpdateManagerRun.InProgram(bin, director.Port, false);
                    Assert.Equal(new[] { "http://127.0.0.1/Updates2/v2_0/Updates.asmx", "False" }, first);
                    Assert.Equal(new[] { "http://127.0.0.1/Updates2/v2_0/Updates.asmx", "True" }, second);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                if (System.IO.Directory.Exists(config))
                    System.IO.Directory.Delete(config, true);
            }
        }

        /// <summary>
        /// One run of the program: connects, opens the update manager's form as its Tools menu item
        /// does, reads its update location and "do not show" choice, ticks it when asked, closes it.
        /// </summary>
        public class UpdateManagerRun : MarshalByRefObject
        {
            public static string[] InProgram(string bin, int port, bool tick)
            {
                AppDomain domain = AppDomain.CreateDomain("ComposerHE", null, new AppDomainSetup
                {
                    ApplicationBase = bin,
                    ConfigurationFile = System.IO.Path.Combine(bin, "ComposerHE.exe.config"),
                });
                try
                {
                    var run = (UpdateManagerRun)domain.CreateInstanceAndUnwrap(typeof(UpdateManagerRun).Assembly.FullName, typeof(UpdateManagerRun).FullName);
                    return run.Run(port, tick);
                }
                finally
                {
                    AppDomain.Unload(domain);
                }
            }

            public string[] Run(int port, bool tick)
            {
                // As the program's Main does first: the log in the application data folder.
                Quasario.Client.Logger.LogManager.Configure();
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", port, null, false, null));
                try
                {
                    SystemAgent item = system.ItemManager.GetAgentByName("Update Manager");
                    Assert.True(system.ItemManager.LoadAgent(item));
                    Form form = ((IMenuAgent)item.Agent).MenuForm;
                    form.Show();
                    Pump(300);
                    var box = (CheckBox)Ui.Field(form, "doNotShowUpdateMessageCheckBox");
                    string[] seen = { ((ComboBox)Ui.Field(form, "m_urlComboBox")).Text, box.Checked.ToString() };
                    box.Checked |= tick;
                    form.Close();
                    return seen;
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }

        /// <summary>
        /// The Z-Wave agent's tab: in Composer Pro, with the Connections view open, Tools > Network
        /// Tools shows the agent's Z-Wave Configuration tab, which asks the agent's item for the
        /// controllers; the agent, loaded now, adds its network to the Connections view's list.
        /// </summary>
        [Fact]
        public void NetworkToolsShowsTheZWaveTabAndTheConnectionsViewItsNetwork()
        {
            using (var director = new DirectorStandIn())
            using (var main = new Quasario.Designer.DesignerForm())
            {
                try
                {
                    main.Show();
                    Assert.True(main.ConnectToDirector("127.0.0.1", director.Port, null));
                    DesignerView connections = System.Linq.Enumerable.Single(main.Views, v => v.Name == "Connections");
                    main.ActivateView(connections);
                    var networks = (ListView)Ui.Field(connections.NavControl, "m_networkList");
                    Func<bool> zwaveListed = () => System.Linq.Enumerable.Any(System.Linq.Enumerable.Cast<ListViewItem>(networks.Items), i => i.Text == "Z-Wave Network");
                    Assert.True(Ui.Pump(() => networks.Items.Count > 0, 5000), "the networks were not listed");
                    Assert.False(zwaveListed());

                    main.ExecuteCommand("Tools.NetworkTools");
                    Form tools = System.Linq.Enumerable.Single(System.Linq.Enumerable.Cast<Form>(Application.OpenForms), f => f.GetType().Name == "NetworkToolsForm");
                    try
                    {
                        var tabs = System.Linq.Enumerable.Single(System.Linq.Enumerable.OfType<TabControl>(Ui.All(tools)));
                        TabPage zwave = System.Linq.Enumerable.Single(System.Linq.Enumerable.Cast<TabPage>(tabs.TabPages), t => t.Text == "Z-Wave Configuration");
                        tabs.SelectedTab = zwave;
                        Assert.Equal("ZWavePropertiesControl", zwave.Controls[0].GetType().Name);
                        SystemAgent item = C4System.Instance.ItemManager.GetAgentByName("Z-Wave");
                        Assert.True(Ui.Pump(() => director.Send("GetDeviceState", "iddevice", item.ID.ToString()).Contains("GET_CONTROLLER_STATUS"), 5000), "the tab asked nothing");
                        Assert.True(Ui.Pump(zwaveListed, 5000), "the Z-Wave network was not listed");
                    }
                    finally
                    {
                        tools.Close();
                    }
                }
                finally
                {
                    C4System.Instance.Disconnect();
                }
            }
        }

        /// <summary>
        /// Runs the message loop for the given time.
        /// </summary>
        private static void Pump(int milliseconds)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }
    }
}
