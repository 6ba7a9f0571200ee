using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Tests.Support;
using Xunit;
using static Quasario.Tests.Support.Ui;

namespace Quasario.Tests.Agents
{
    public class AgentPartsTests
    {
        /// <summary>
        /// Loads the project's agent item from its assembly in bin/, opens its navigation and view
        /// pages in a form, and finds the request the pages sent through the agent's item at the Director.
        /// </summary>
        [Theory]
        [InlineData("Hospitality", "elsaren", "GET_SERVICE_ENDPOINT")]
        [InlineData("Identity", "belriro", "GET_USERS")]
        [InlineData("Video Wall", "selnevex_videowall", "GET_SCENE_LIST")]
        [InlineData("Hospitality WMB", "valretro", "GET_WMB_DEVICES")]
        [InlineData("Macros", "selnevex_macros", "GET_MACROS")]
        [InlineData("Guest Services", "evberia", "GET_ALL_SERVICES")]
        [InlineData("Wakeup/Goodnight", "lanveren", "GET_VISIBLE_LIGHT_DEVICES")]
        [InlineData("melreVo", "selnevex_melrevo", "GET_ACCOUNTS")]
        [InlineData("Rhapsody", "selnevex_rhapsody", "GET_ACCOUNT_LIST")]
        [InlineData("SNMP Configuration", "cybetec", "GetDeviceList")]
        [InlineData("Screen Saver", "talvavio", "GET_PHOTO_TIMEOUT")]
        [InlineData("Media Scenes", "fenbenex", "GET_SCENE_STATUS")]
        [InlineData("Communication", "garrino", "GET_GROUPS")]
        [InlineData("Push Notification", "galberex", "GET_TEMPLATE_LIST")]
        public void LoadsTheAgentAndItsPagesSendThroughItsItem(string name, string assembly, string command)
        {
            WithAgent(name, assembly, (director, item, form) =>
            {
                Assert.Equal(assembly, item.Agent.Assembly);
                Control navigation = item.CreateControl(DriverControlType.AgentNavigation);
                Control view = item.CreateControl(DriverControlType.AgentView);
                Assert.NotNull(navigation);
                Assert.NotNull(view);
                navigation.Dock = DockStyle.Left;
                view.Dock = DockStyle.Fill;
                form.Controls.Add(view);
                form.Controls.Add(navigation);
                form.Show();
                Assert.True(Ui.Pump(() => view.Visible && navigation.Visible
                    && director.Send("GetDeviceState", "iddevice", item.ID.ToString()).Contains(command), 5000), "the pages did not ask " + command);
            });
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
        [InlineData("Backup", "lorretia", DriverControlType.AgentView, "CHECK_LICENSE")]
        [InlineData("Custom Buttons", "garlania", DriverControlType.Events, "GET_ALL_SCREENS")]
        [InlineData("Wakeup", "fenmelia", DriverControlType.AgentNavigation, "GET_WAKEUPSCENE_LIST")]
        [InlineData("UI Configuration", "daltavan", DriverControlType.AgentView, "GET_STATE")]
        public void LoadsTheAgentAndOpensItsPage(string name, string assembly, DriverControlType type, string command)
        {
            // The program's Main sets up the feature flags before any page asks them (cysaren's view does).
            Quasario.Features.Feature.Initialize(new Quasario.Features.FeatureOffline());
            WithAgent(name, assembly, (director, item, form) =>
            {
                Assert.True(item.HasControl(type));
                Control page = item.CreateControl(type);
                Assert.NotNull(page);
                page.Dock = DockStyle.Fill;
                form.Controls.Add(page);
                form.Show();
                Assert.True(Ui.Pump(() => page.Visible
                    && (command == null || director.Send("GetDeviceState", "iddevice", item.ID.ToString()).Contains(command)), 5000), "the page did not ask " + command);
            });
        }

        /// <summary>
        /// UI Configuration: the screen saver as the view opens it (Blank) is applied to a UI device
        /// picked in the browser, with animated text and brightness control off, as Blank has them.
        /// </summary>
        [Fact]
        public void UiConfigurationAppliesTheBlankScreenSaverWithAnimationAndBrightnessOff()
        {
            WithAgent("UI Configuration", "daltavan", (director, item, form) =>
            {
                Control page = item.CreateControl(DriverControlType.AgentView);
                page.Dock = DockStyle.Fill;
                form.Controls.Add(page);
                form.Show();
                Button apply = null;
                Assert.True(Ui.Pump(() => (apply = All(page).OfType<Button>().FirstOrDefault(b => b.Name == "screenSaverApplyToButton")) != null, 5000), "the view did not open");
                Assert.Equal("Blank", ((ComboBox)All(page).Single(c => c.Name == "modeComboBox")).SelectedItem.ToString());

                var picked = new List<Device>();
                using (Ui.Answer(("BrowseSystemItemsForm", dialog =>
                {
                    var tree = (Quasario.Designer.Controls.DeviceTree)Ui.Field(dialog, "m_tree");
                    tree.DTExpandAll();
                    Func<System.Collections.IEnumerable, IEnumerable<Device>> walk = null;
                    walk = models => models.Cast<object>().SelectMany(m => (m is Device ? new[] { (Device)m } : new Device[0]).Concat(walk(tree.GetChildren(m))));
                    picked.AddRange(walk(tree.Roots).Where(d => d.ConfigDataFile == "uidevice.c4i"));
                    tree.CheckObjects(picked);
                    dialog.AcceptButton.PerformClick();
                })))
                {
                    typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(apply, new object[] { EventArgs.Empty });
                }
                Assert.NotEmpty(picked);
                string state = "";
                Assert.True(Ui.Pump(() => (state = director.Send("GetDeviceState", "iddevice", picked[0].ID.ToString())).Contains("SET_SCREENSAVER_CONFIG"), 5000), "the screen saver was not applied");
                Assert.Contains("c4_animate_text:boolean:false,c4_screensaver_show_brightness:boolean:false", state);
            });
        }

        /// <summary>
        /// Agents whose navigation page adds an entry through its add button and a dialog (its text
        /// boxes, in tab order, the entry's name and a password) or its own name box (or the name the page gives):
        /// the entry is listed, the view shows it (where the page selects it), and a navigation page
        /// opened again lists it (the Director keeps it).
        /// </summary>
        [Theory]
        [InlineData("Lighting Scenes", "obvevel", "NewSceneForm")]
        [InlineData("Email Notification", "zendatro", "NewTemplateForm")]
        [InlineData("Announcements", "prirador", "NewAnnouncementForm")]
        [InlineData("Advanced Lighting", "jalsalia", "NewAdvSceneForm")]
        [InlineData("Timer", "zalrilio", "NewTimerForm")]
        [InlineData("Media Scenes", "fenbenex", "NewSceneForm")]
        [InlineData("Push Notification", "galberex", "NewTemplateForm")]
        [InlineData("Identity", "belriro", "NewUserForm", "Add User", false)]
        [InlineData("Intercom", "calvilio", "NewGroupForm", "New...", false)]
        [InlineData("Communication", "garrino", "NewGroupForm", "New", false)]
        [InlineData("Guest Services", "evberia", null, "Add", false)]
        [InlineData("Wakeup", "fenmelia", null, "New", false, "New Wakeup")]
        [InlineData("Macros", "selnevex_macros", "NewMacroForm")]
        [InlineData("Rhapsody", "selnevex_rhapsody", "NewAccountForm")]
        public void AddsAnEntryThatItsListKeeps(string name, string assembly, string dialogType, string button = "Add...", bool shown = true, string entry = "Test Entry")
        {
            WithAgentPages(name, assembly, (director, item, form, navigation, view) =>
            {
                Func<Control, bool> listed = page => All(page).OfType<ListView>().Any(l => l.Items.Cast<ListViewItem>().Any(i => i.Text == entry))
                    || All(page).OfType<ListBox>().Any(l => l.Items.Cast<object>().Any(i => i.ToString() == entry));
                Action<Control> fill = page =>
                {
                    foreach (TextBox box in All(page).OfType<TextBox>().Where(b => !b.ReadOnly).OrderBy(b => b.TabIndex))
                        box.Text = box.Name.Contains("assword") ? "Pass-1234" : entry;
                };
                Assert.False(listed(navigation));

                // The add button opens the name dialog; it is filled in and confirmed as the user does (shown
                // again, after a refusal, it is closed).
                var timer = new Timer { Interval = 100 };
                bool answered = false;
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == dialogType && f.Visible);
                    if (dialog == null)
                        return;
                    if (answered)
                    {
                        dialog.DialogResult = DialogResult.Cancel;
                        return;
                    }
                    answered = true;
                    fill(dialog);
                    (All(dialog).OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.OK) ?? (Button)dialog.AcceptButton).PerformClick();
                };
                timer.Start();
                if (dialogType == null)
                    fill(navigation);
                All(navigation).OfType<Button>().Single(b => b.Text == button).PerformClick();
                timer.Dispose();

                Assert.True(Ui.Pump(() => listed(navigation), 5000), "the new entry was not listed");
                if (shown)
                    Assert.True(Ui.Pump(() => All(view).Any(c => c.Visible && c.Text.Contains(entry)), 5000), "the view did not show the new entry");

                Control again = OpenAgain(item, form, DriverControlType.AgentNavigation);
                Assert.True(Ui.Pump(() => listed(again), 5000), "the Director did not keep the new entry");
            });
        }

        /// <summary>
        /// Timer: a copy whose name dialog is cancelled leaves the timer it was made from as it was, so
        /// the view, which shows that timer still, starts it.
        /// </summary>
        [Fact]
        public void ACancelledTimerCopyLeavesTheTimerAsItWas()
        {
            WithAgentPages("Timer", "zalrilio", (director, item, form, navigation, view) =>
            {
                ListView timers = All(navigation).OfType<ListView>().Single();
                Func<ListViewItem> porch = () => timers.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == "Porch Light");
                Assert.True(Ui.Pump(() => porch() != null, 5000), "the timer was not listed");
                porch().Selected = true;
                using (Ui.Answer(("NewTimerForm", dialog => All(dialog).OfType<Button>().Single(b => b.DialogResult == DialogResult.Cancel).PerformClick())))
                    All(navigation).OfType<Button>().Single(b => b.Name == "copyButton").PerformClick();
                All(view).OfType<Button>().Single(b => b.Name == "m_startButton").PerformClick();
                Control status = All(view).Single(c => c.Name == "m_statusLabel");
                Assert.True(Ui.Pump(() => status.Text == "Running", 5000), "the timer was not started");
            });
        }

        /// <summary>
        /// Advanced Lighting, the Evening scene's editor: Add Lights offers the light.c4i lights and
        /// adds two lights, the DIN Rail Dimmer is removed, the Ceiling Light ignores the scene's ramp,
        /// the Light gets a second action, loses its first and the one left is set to 60, the scene
        /// is renamed; pages opened again show it all (the Director keeps it).
        /// </summary>
        [Fact]
        public void AdvancedLightingSceneEditsAreKept()
        {
            WithAgentPages("Advanced Lighting", "jalsalia", (director, item, form, navigation, view) =>
            {
                Func<Control, string, ListViewItem> scene = (page, name) =>
                    All(page).OfType<ListView>().SelectMany(l => l.Items.Cast<ListViewItem>()).FirstOrDefault(i => i.Text == name);
                Func<Control, string, Control> member = (page, name) =>
                    All(page).FirstOrDefault(c => c.GetType().Name == "MemberPanel" && c.Controls.OfType<Label>().Any(l => l.Text.EndsWith("> " + name)));
                Func<Control, NumericUpDown[]> levels = panel => All(panel).OfType<NumericUpDown>().Where(n => n.Name == "levelUpDown").ToArray();
                Action<Control, string> click = (row, button) => typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(All(row).Single(c => c.Name == button), new object[] { EventArgs.Empty });
                Assert.True(Ui.Pump(() => scene(navigation, "Evening") != null, 5000), "the scene was not listed");
                scene(navigation, "Evening").Selected = true;
                Assert.True(Ui.Pump(() => member(view, "DIN Rail Dimmer") != null, 5000), "the scene's member was not shown");

                var offered = new List<string>();
                using (Ui.Answer(("BrowseSystemItemsForm", dialog =>
                {
                    var tree = (Quasario.Designer.Controls.DeviceTree)Ui.Field(dialog, "m_tree");
                    tree.DTExpandAll();
                    Func<System.Collections.IEnumerable, IEnumerable<Device>> walk = null;
                    walk = models => models.Cast<object>().SelectMany(m => (m is Device ? new[] { (Device)m } : new Device[0]).Concat(walk(tree.GetChildren(m))));
                    List<Device> devices = walk(tree.Roots).ToList();
                    offered.AddRange(devices.Select(d => d.Name));
                    tree.CheckObjects(devices.Where(d => d is ProxyDevice && (d.Name == "Ceiling Light" || d.Name == "Light")).ToList());
                    dialog.AcceptButton.PerformClick();
                })))
                {
                    All(view).OfType<Button>().Single(b => b.Text == "Add Lights...").PerformClick();
                }
                Assert.Contains("Panel Light", offered);
                Assert.True(Ui.Pump(() => member(view, "Ceiling Light") != null && member(view, "Light") != null, 5000), "the added lights were not shown");

                // The Director tells the page of the removed member, which shows the scene again.
                Control light = member(view, "Light");
                All(member(view, "DIN Rail Dimmer")).OfType<Button>().Single(b => b.Text == "Remove").PerformClick();
                Assert.True(Ui.Pump(() => member(view, "Light") != light, 5000), "the scene was not shown again");
                Assert.Null(member(view, "DIN Rail Dimmer"));
                All(member(view, "Ceiling Light")).OfType<CheckBox>().Single(c => c.Text == "Ignore Scene Ramp").Checked = true;
                click(member(view, "Light"), "addBtn");
                Assert.True(Ui.Pump(() => levels(member(view, "Light")).Length == 2, 5000), "the new action was not shown");
                click(All(member(view, "Light")).First(c => c.GetType().Name == "ElementPanel"), "rmBtn");
                Assert.True(Ui.Pump(() => levels(member(view, "Light")).Length == 1, 5000), "the removed action was shown");
                levels(member(view, "Light"))[0].Value = 60;
                Assert.True(Ui.Pump(() => director.Send("SendToDevice", "iddevice", item.ID.ToString(), "data",
                    "<devicecommand><command>GET_SCENE</command><params><param><name>SCENE_ID</name><value><static>1</static></value></param></params></devicecommand>").Contains("<level>60<"), 5000), "the level was not set");

                using (Ui.Answer(("NewAdvSceneForm", dialog =>
                {
                    All(dialog).OfType<TextBox>().Single().Text = "Late Evening";
                    dialog.AcceptButton.PerformClick();
                })))
                {
                    All(navigation).OfType<Button>().Single(b => b.Text == "Rename").PerformClick();
                }
                Assert.True(Ui.Pump(() => scene(navigation, "Late Evening") != null, 5000), "the new name was not listed");

                (Control againView, Control again) = ReopenPages(item, form);
                Assert.True(Ui.Pump(() => scene(again, "Late Evening") != null, 5000), "the new name was not kept");
                scene(again, "Late Evening").Selected = true;
                Assert.True(Ui.Pump(() => member(againView, "Light") != null, 5000), "the added light was not kept");
                Assert.Null(member(againView, "DIN Rail Dimmer"));
                Assert.True(All(member(againView, "Ceiling Light")).OfType<CheckBox>().Single(c => c.Text == "Ignore Scene Ramp").Checked);
                Assert.Equal(new decimal[] { 60 }, levels(member(againView, "Light")).Select(n => n.Value));
            });
        }

        /// <summary>
        /// Advanced Lighting: the events the agent lists for the Evening scene (scene 1: activates 5,
        /// deactivates 6, invoked 9) are each named after their own ID.
        /// </summary>
        [Fact]
        public void AdvancedLightingSceneEventsAreNamedAfterTheirIds()
        {
            WithAgent("Advanced Lighting", "jalsalia", (director, item, form) =>
            {
                var agent = Assert.IsAssignableFrom<Quasario.Common.Driver.AgentBase>(item.Agent);
                var events = agent.GetEvents().Values.Cast<Quasario.Common.Driver.DriverEvent>().OrderBy(e => e.ID).ToList();
                Assert.Equal(new[] { 5, 6, 9 }, events.Select(e => e.ID));
                Assert.Equal(new[] { "AdvLightingSceneEvent5", "AdvLightingSceneEvent6", "AdvLightingSceneEvent9" }, events.Select(e => e.Name));
            });
        }

        /// <summary>
        /// Custom Buttons: All Rooms shows the project's Evening menu with its button.
        /// </summary>
        [Fact]
        public void CustomButtonsShowTheMenusButton()
        {
            WithAgentPages("Custom Buttons", "garlania", (director, item, form, navigation, view) =>
            {
                ListView menus = All(navigation).OfType<ListView>().Single();
                Assert.True(Ui.Pump(() => menus.Items.Cast<ListViewItem>().Any(i => i.Text == "All Rooms"), 5000), "the menus were not listed");
                menus.Items.Cast<ListViewItem>().Single(i => i.Text == "All Rooms").Selected = true;
                Assert.True(Ui.Pump(() => All(view).Any(c => c is Label && c.Visible && c.Text == "All Off"), 5000), "the menu's button was not shown");
            });
        }

        /// <summary>
        /// SNMP Configuration: Add... lists the project's devices; the one chosen there is managed: listed
        /// on the navigation page, and on one opened again (the Director keeps it).
        /// </summary>
        [Fact]
        public void ManagedDeviceChosenInAddIsListedAndKept()
        {
            WithAgentPages("SNMP Configuration", "cybetec", (director, item, form, navigation, view) =>
            {
                const string device = "Ceiling Light";
                Func<Control, bool> listed = page => All(page).OfType<ListView>().Any(l => l.Items.Cast<ListViewItem>().Any(i => i.SubItems[1].Text == device));
                Assert.False(listed(navigation));
                using (Ui.Answer(("ManagedDeviceForm", dialog =>
                {
                    All(dialog).OfType<ListView>().Single().Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == device).Selected = true;
                    ((Button)dialog.AcceptButton).PerformClick();
                })))
                {
                    ((Button)All(navigation).Single(c => c.Name == "addButton_")).PerformClick();
                }
                Assert.True(Ui.Pump(() => listed(navigation), 5000), "the device was not listed");

                Control again = OpenAgain(item, form, DriverControlType.AgentNavigation);
                Assert.True(Ui.Pump(() => listed(again), 5000), "the Director did not keep the device");
            });
        }

        /// <summary>
        /// SNMP Configuration: with two managed devices whose SNMP flag differs, the Properties tab
        /// shows the flag undecided; a community changed there and applied is stored for both, and
        /// each keeps its own flag.
        /// </summary>
        [Fact]
        public void AnUndecidedFlagKeepsEachSelectedDevicesOwnValue()
        {
            WithAgentPages("SNMP Configuration", "cybetec", (director, item, form, navigation, view) =>
            {
                Func<string, string> send = command => director.Send("SendToDevice", "iddevice", item.ID.ToString(), "data", command);
                // The TV is managed with SNMP on; the Ceiling Light is added below with it off.
                send("<devicecommand><command>SetDeviceState</command><params><param><name>xml</name><value><static><state>"
                    + "<snmpIsManagedDevice>True</snmpIsManagedDevice><snmpEnabledSetting>True</snmpEnabledSetting>"
                    + "<snmpCommunityReadSetting>public</snmpCommunityReadSetting><snmpCommunityWriteSetting>private</snmpCommunityWriteSetting>"
                    + "<snmpSysContactSetting /><snmpUsePrimaryContactSetting>False</snmpUsePrimaryContactSetting><snmpSysLocationSetting />"
                    + "<snmpUseProjectOwnerAddressSetting>False</snmpUseProjectOwnerAddressSetting><snmpSysNameSetting>TV</snmpSysNameSetting>"
                    + "<snmpUseRoomDeviceSetting>False</snmpUseRoomDeviceSetting><deviceId>7</deviceId></state></static></value></param></params></devicecommand>");
                using (Ui.Answer(("ManagedDeviceForm", dialog =>
                {
                    All(dialog).OfType<ListView>().Single().Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "Ceiling Light").Selected = true;
                    ((Button)dialog.AcceptButton).PerformClick();
                })))
                {
                    ((Button)All(navigation).Single(c => c.Name == "addButton_")).PerformClick();
                }
                ListView managed = All(navigation).OfType<ListView>().Single(l => l.Name == "managedDeviceListView_");
                Assert.True(Ui.Pump(() => managed.Items.Count == 2, 5000), "the two devices were not listed");
                foreach (ListViewItem row in managed.Items)
                    row.Selected = true;
                var enabled = (CheckBox)All(view).Single(c => c.Name == "snmpEnabledCheckBox_");
                Assert.True(Ui.Pump(() => enabled.CheckState == CheckState.Indeterminate, 5000), "the differing flag was not shown undecided");

                All(view).Single(c => c.Name == "communityReadTextBox_").Text = "campus";
                ((Button)All(view).Single(c => c.Name == "applyButton_")).PerformClick();
                Func<int, string> stored = id => System.Text.RegularExpressions.Regex.Match(
                    send("<devicecommand><command>GetDeviceList</command><params/></devicecommand>"),
                    @"<device>((?!</device>).)*<deviceId>" + id + "</deviceId>", System.Text.RegularExpressions.RegexOptions.Singleline).Value;
                Assert.True(Ui.Pump(() => stored(9).Contains("campus"), 5000), "the community was not stored: " + stored(9));
                Assert.Contains("<snmpEnabledSetting>False</snmpEnabledSetting>", stored(9));
                Assert.Contains("<snmpEnabledSetting>True</snmpEnabledSetting>", stored(7));
                Assert.Contains("campus", stored(7));
            });
        }

        /// <summary>
        /// History: a query on the view lists the command a device got (the Director writes it in
        /// the history).
        /// </summary>
        [Fact]
        public void HistoryQueryListsTheCommandADeviceGot()
        {
            // The program's Main sets up the feature flags before any page asks them (the view does).
            Quasario.Features.Feature.Initialize(new Quasario.Features.FeatureOffline());
            WithAgentPages("History", "cysaren", (director, item, form, navigation, view) =>
            {
                Device device = C4System.Instance.ItemManager.GetAllDevices().Cast<Device>().First();
                director.Send("SendToDevice", "iddevice", device.ID.ToString(), "data", "<devicecommand><command>QUERY_TEST</command><params/></devicecommand>");

                Button query = All(view).OfType<Button>().Single(b => b.Name == "queryHistoryButton");
                for (Control page = query.Parent; page != null; page = page.Parent)
                    if (page is TabPage)
                        ((TabControl)page.Parent).SelectedTab = (TabPage)page;
                Ui.Pump(() => query.Visible, 2000);
                query.PerformClick();
                ListView results = All(view).OfType<ListView>().Single(l => l.Name == "historyQueryListView");
                Assert.True(Ui.Pump(() => results.Items.Cast<ListViewItem>().Any(i =>
                    i.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(c => c.Text == device.Name)
                    && i.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(c => c.Text == "QUERY_TEST")), 5000), "the device's command was not listed");
            });
        }

        /// <summary>
        /// History: the settings made on the view's Configuration tab are what the view shows when
        /// it opens again (the Director keeps them).
        /// </summary>
        [Fact]
        public void HistorySettingsMadeOnTheViewAreKept()
        {
            // The program's Main sets up the feature flags before any page asks them (the view does).
            Quasario.Features.Feature.Initialize(new Quasario.Features.FeatureOffline());
            WithAgentPages("History", "cysaren", (director, item, form, navigation, view) =>
            {
                Func<Control, string, Control> named = (page, name) => All(page).Single(c => c.Name == name);
                var settings = new[] { ("storageSizeNumericUpDown", "setMaxEntriesButton", 175000), ("resultSetSizeNumericUpDown", "setMaxResultsButton", 4000), ("querySizeNumericUpDown", "setMaxQueriesButton", 12) };
                var month = (RadioButton)named(view, "storage1monthRadioButton");
                for (Control page = month.Parent; page != null; page = page.Parent)
                    if (page is TabPage)
                        ((TabControl)page.Parent).SelectedTab = (TabPage)page;
                Ui.Pump(() => month.Visible, 2000);
                month.Checked = true;
                foreach (var (box, button, value) in settings)
                {
                    ((NumericUpDown)named(view, box)).Value = value;
                    ((Button)named(view, button)).PerformClick();
                }

                Control again = OpenAgain(item, form, DriverControlType.AgentView);
                Assert.True(Ui.Pump(() => ((RadioButton)named(again, "storage1monthRadioButton")).Checked
                    && settings.All(s => ((NumericUpDown)named(again, s.Item1)).Value == s.Item3), 5000), "the settings were not kept");
            });
        }

        /// <summary>
        /// Access: the view shows the user's settings and code; a code set on its keypad is what
        /// the view shows when it opens again.
        /// </summary>
        [Fact]
        public void AccessCodeSetOnTheViewIsKept()
        {
            WithAgentPages("Access", "minolin", (director, item, form, navigation, view) =>
            {
                Func<Control, TextBox> current = page => All(page).OfType<TextBox>().Single(t => t.Name == "tb_CurrentCode");
                Assert.True(Ui.Pump(() => current(view).Text == "1234", 5000), "the user's code was not shown");
                foreach (string digit in new[] { "5", "6", "7", "8" })
                    All(view).OfType<Button>().Single(b => b.Text == digit).PerformClick();
                All(view).OfType<Button>().Single(b => b.Text == "Set Access Code").PerformClick();

                Control again = OpenAgain(item, form, DriverControlType.AgentView);
                Assert.True(Ui.Pump(() => current(again).Text == "5678", 5000), "the new code was not kept");
            });
        }

        /// <summary>
        /// Media Sessions: the Properties tab's upper volume threshold has the agent's range; a value
        /// set there becomes the agent's variable and what the page shows when it opens again.
        /// </summary>
        [Fact]
        public void VolumeThresholdHasTheAgentsRangeAndIsKept()
        {
            WithAgentPages("Media Sessions", "dalletro", (director, item, form, navigation, view) =>
            {
                TabControl tabs = All(navigation).OfType<TabControl>().Single();
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(t => t.Text == "Properties");
                NumericUpDown threshold = null;
                Assert.True(Ui.Pump(() => (threshold = All(view).OfType<NumericUpDown>().FirstOrDefault(n => n.Visible)) != null, 5000), "the Properties page did not open");
                Assert.Equal(20, threshold.Minimum);
                Assert.Equal(100, threshold.Maximum);
                Assert.Equal(80, threshold.Value);

                threshold.Value = 60;
                Assert.True(Ui.Pump(() => director.Send("GetVariables").Contains("<value>60</value>"), 5000), "the threshold was not set");

                (Control again, Control againNavigation) = ReopenPages(item, form);
                TabControl againTabs = All(againNavigation).OfType<TabControl>().Single();
                againTabs.SelectedTab = againTabs.TabPages.Cast<TabPage>().Single(t => t.Text == "Properties");
                Assert.True(Ui.Pump(() => All(again).OfType<NumericUpDown>().Any(n => n.Visible && n.Value == 60), 5000), "the threshold was not kept");
            });
        }

        /// <summary>
        /// Hospitality WMB: Generate shows a new PIN, which the view shows when it opens again.
        /// </summary>
        [Fact]
        public void PinCodeGeneratedOnTheViewIsKept()
        {
            WithAgentPages("Hospitality WMB", "valretro", (director, item, form, navigation, view) =>
            {
                Func<Control, TextBox> pin = page => All(page).OfType<TextBox>().Single(t => t.Name == "txt_pin_code");
                All(view).OfType<Button>().Single(b => b.Text == "Generate").PerformClick();
                Assert.True(Ui.Pump(() => pin(view).Text != "000000", 5000), "no new PIN was shown");
                Assert.Matches("^[0-9]{6}$", pin(view).Text);

                Control again = OpenAgain(item, form, DriverControlType.AgentView);
                Assert.True(Ui.Pump(() => pin(again).Text == pin(view).Text, 5000), "the PIN was not kept");
            });
        }

        /// <summary>
        /// Hospitality: the Navigators tab shows each navigator's screen saver delay the Director keeps; a delay changed
        /// there is what the project file holds.
        /// </summary>
        [Fact]
        public void NavigatorScreenSaverDelayChangedOnTheViewIsKept()
        {
            WithAgentPages("Hospitality", "elsaren", (director, item, form, navigation, view) =>
            {
                var tabs = All(view).OfType<Quasario.Designer.Controls.TabControl>().Single();
                tabs.SelectedTab = tabs.Tabs.Cast<Quasario.Designer.Controls.TabPage>().Single(t => t.Text == "Navigators");
                Func<string, NumericUpDown> delay = name => All(view).OfType<NumericUpDown>().Single(n => n.Name == name);
                Assert.True(Ui.Pump(() => delay("ud_7InchDelay").Visible, 5000), "the Navigators tab was not shown");
                Assert.Equal(10, delay("ud_OnscreenDelay").Value);
                Assert.Equal(5, delay("ud_7InchDelay").Value);

                delay("ud_7InchDelay").Value = 15;
                typeof(Control).GetMethod("OnLeave", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(delay("ud_7InchDelay"), new object[] { EventArgs.Empty });
                var sent = new System.Text.RegularExpressions.Regex("<name>delay</name><value[^>]*><static>15</static>");
                Assert.True(Ui.Pump(() => sent.IsMatch(director.Send("GetDeviceState", "iddevice", item.ID.ToString())), 5000), "the delay was not sent");
                Assert.Equal("15", (string)System.Xml.Linq.XDocument.Load(director.ProjectPath).Descendants("delay").Single(d => (string)d.Attribute("type") == "800x480"));
            });
        }

        /// <summary>
        /// Intercom: the view lists the project's four intercom devices; a device's speaker volume and Do Not
        /// Disturb, the popup timeout, a new device order and the group Upstairs given both devices it offers are
        /// what the pages show when they open again and what the project file holds; a service added, edited and
        /// removed on the Services tab (shown where ShowServicesTab.txt is) is listed each time; the group edited
        /// again keeps the SIP phone, which neither list shows.
        /// </summary>
        [Fact]
        public void IntercomDevicesGroupsAndServicesAreKept()
        {
            // The program's working folder, where the file is.
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "ShowServicesTab.txt"), "");
            Environment.CurrentDirectory = folder;
            try
            {
                WithAgentPages("Intercom", "calvilio", (director, item, form, navigation, view) =>
                {
                    Func<Control, Control[]> devices = page => All(page).Where(c => c.GetType().Name == "IntercomSettings").ToArray();
                    Func<Control, int, Control> device = (page, id) => devices(page).Single(d => (int)Ui.Field(d, "m_deviceID") == id);
                    Func<Control, string, Control> named = (page, name) => All(page).Single(c => c.Name == name);
                    Func<Control, string, ListViewItem[]> rows = (page, name) => ((ListView)named(page, name)).Items.Cast<ListViewItem>().ToArray();
                    Assert.True(Ui.Pump(() => devices(view).Length == 4, 5000), "the intercom devices were not listed");

                    All(device(view, 1094)).OfType<TrackBar>().Single().Value = 70;
                    All(device(view, 1094)).OfType<CheckBox>().Single(c => c.Text == "Do Not Disturb").Checked = true;
                    ((NumericUpDown)named(view, "numericUpDown_popupTimeout")).Value = 30;
                    ((Button)named(view, "buttonApplyChanges")).PerformClick();
                    using (Ui.Answer(("DeviceOrderForm", dialog =>
                    {
                        var list = All(dialog).OfType<ListBox>().Single();
                        list.SelectedIndex = 2;
                        All(dialog).OfType<Button>().Single(b => b.Text == "Up").PerformClick();
                        All(dialog).OfType<Button>().Single(b => b.Text == "Up").PerformClick();
                        ((Button)dialog.AcceptButton).PerformClick();
                    })))
                    {
                        ((Button)named(view, "buttonChangeOrder")).PerformClick();
                    }
                    Assert.True(Ui.Pump(() => (int)Ui.Field(devices(view)[0], "m_deviceID") == 1140, 5000), "the new order was not shown");

                    using (Ui.Answer(("NewGroupForm", dialog =>
                    {
                        All(dialog).OfType<TextBox>().Single().Text = "Upstairs";
                        ((Button)dialog.AcceptButton).PerformClick();
                    })))
                    {
                        All(navigation).OfType<Button>().Single(b => b.Text == "New...").PerformClick();
                    }
                    Assert.True(Ui.Pump(() => rows(navigation, "m_listGroups").Any(i => i.Text == "Upstairs"), 5000), "the group was not listed");
                    rows(navigation, "m_listGroups").Single(i => i.Text == "Upstairs").Selected = true;
                    Assert.True(Ui.Pump(() => rows(view, "m_notInGroupList").Length == 2, 5000), "the group's devices were not offered");
                    foreach (ListViewItem offered in rows(view, "m_notInGroupList"))
                        offered.Selected = true;
                    ((Button)named(view, "button_add")).PerformClick();
                    ((Button)named(view, "m_okButton")).PerformClick();

                    TabPage servicesTab = All(view).OfType<TabPage>().Single(t => t.Text == "Services");
                    ((TabControl)servicesTab.Parent).SelectedTab = servicesTab;
                    Func<string> services = () => string.Join("|", rows(view, "lstVwServices").Select(i => i.Text + "," + i.SubItems[1].Text));
                    using (Ui.Answer(("EditServiceForm", dialog =>
                    {
                        ((TextBox)Ui.Field(dialog, "m_name")).Text = "Front Gate";
                        ((TextBox)Ui.Field(dialog, "m_host")).Text = "127.0.0.1";
                        ((Button)dialog.AcceptButton).PerformClick();
                    })))
                    {
                        ((Button)named(view, "btnAddService")).PerformClick();
                    }
                    Assert.True(Ui.Pump(() => services() == "Front Gate,127.0.0.1", 5000), "the added service was not listed");
                    rows(view, "lstVwServices")[0].Selected = true;
                    using (Ui.Answer(("EditServiceForm", dialog =>
                    {
                        ((TextBox)Ui.Field(dialog, "m_host")).Text = "gate.local";
                        ((Button)dialog.AcceptButton).PerformClick();
                    })))
                    {
                        ((Button)named(view, "btnEditService")).PerformClick();
                    }
                    Assert.True(Ui.Pump(() => services() == "Front Gate,gate.local", 5000), "the edited service was not listed");
                    rows(view, "lstVwServices")[0].Selected = true;
                    ((Button)named(view, "btnDeleteService")).PerformClick();
                    Assert.True(Ui.Pump(() => services() == "", 5000), "the removed service was listed");

                    (Control again, Control againNavigation) = ReopenPages(item, form);
                    Assert.True(Ui.Pump(() => devices(again).Length == 4, 5000), "the intercom devices were not listed again");
                    Assert.Equal(new[] { 1140, 1094, 1032, 1123 }, devices(again).Select(d => (int)Ui.Field(d, "m_deviceID")));
                    Assert.Equal(70, All(device(again, 1094)).OfType<TrackBar>().Single().Value);
                    Assert.True(All(device(again, 1094)).OfType<CheckBox>().Single(c => c.Text == "Do Not Disturb").Checked);
                    Assert.Equal(30, ((NumericUpDown)named(again, "numericUpDown_popupTimeout")).Value);
                    Assert.True(Ui.Pump(() => rows(againNavigation, "m_listGroups").Any(i => i.Text == "Upstairs"), 5000), "the group was not kept");
                    rows(againNavigation, "m_listGroups").Single(i => i.Text == "Upstairs").Selected = true;
                    // The SIP phone is kept in the group, and, as the agent's page does with SIP phones, listed in neither list.
                    Assert.True(Ui.Pump(() => rows(again, "m_inGroupList").Select(i => i.Text).SequenceEqual(new[] { "Intercom Station" })
                        && rows(again, "m_notInGroupList").Length == 0, 5000), "the group's devices were not kept");

                    System.Xml.Linq.XElement kept = System.Xml.Linq.XDocument.Load(director.ProjectPath).Descendants("item")
                        .Single(i => (string)i.Element("id") == item.ID.ToString()).Element("agentdata");
                    Assert.Equal("30", (string)kept.Element("timeout"));
                    Assert.Equal(new[] { "1094", "1032" }, kept.Descendants("group").Single(g => (string)g.Element("name") == "Upstairs").Element("devices").Elements().Select(d => d.Value));
                    Assert.Equal(new[] { "1140", "1094", "1032", "1123" }, kept.Element("devices").Elements().Select(d => (string)d.Element("idDevice")));
                    Assert.Equal("70", (string)kept.Element("devices").Elements().Single(d => (string)d.Element("idDevice") == "1094").Element("speakerVol"));
                    Assert.Empty(kept.Element("services").Elements());

                    // Edited again, its Intercom Station removed, the group keeps the SIP phone that neither list shows.
                    rows(again, "m_inGroupList")[0].Selected = true;
                    ((Button)named(again, "button_remove")).PerformClick();
                    ((Button)named(again, "m_okButton")).PerformClick();
                    Func<string[]> members = () => System.Xml.Linq.XDocument.Load(director.ProjectPath).Descendants("item").Single(i => (string)i.Element("id") == item.ID.ToString())
                        .Element("agentdata").Descendants("group").Single(g => (string)g.Element("name") == "Upstairs").Element("devices").Elements().Select(d => d.Value).ToArray();
                    Assert.True(Ui.Pump(() => !members().Contains("1094"), 5000), "the removal was not saved");
                    Assert.Equal(new[] { "1032" }, members());
                });
            }
            finally
            {
                Environment.CurrentDirectory = System.IO.Path.GetTempPath();
                System.IO.Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Intercom: a group whose delete is refused in the confirmation stays selected, and the view still shows it (the
        /// devices it offers), not an empty page. The pages are opened here, not through WithAgentPages, as the delete is
        /// answered in a message box.
        /// </summary>
        [Fact]
        public void IntercomGroupWhoseDeleteIsRefusedStaysShown()
        {
            WithAgent("Intercom", "calvilio", (director, item, form) =>
            {
                (Control view, Control navigation) = ReopenPages(item, form);
                form.Show();
                Func<Control, string, ListViewItem[]> rows = (page, name) => ((ListView)All(page).Single(c => c.Name == name)).Items.Cast<ListViewItem>().ToArray();

                using (Ui.Answer(("NewGroupForm", dialog =>
                {
                    All(dialog).OfType<TextBox>().Single().Text = "Upstairs";
                    ((Button)dialog.AcceptButton).PerformClick();
                })))
                {
                    All(navigation).OfType<Button>().Single(b => b.Text == "New...").PerformClick();
                }
                Assert.True(Ui.Pump(() => rows(navigation, "m_listGroups").Any(i => i.Text == "Upstairs"), 5000), "the group was not listed");
                rows(navigation, "m_listGroups").Single(i => i.Text == "Upstairs").Selected = true;
                Assert.True(Ui.Pump(() => rows(view, "m_notInGroupList").Length == 2, 5000), "the group's devices were not offered");

                using (Ui.Answer(("MessageBoxForm", box => All(box).OfType<Button>().Single(b => b.Text.Replace("&", "") == "No").PerformClick())))
                {
                    All(navigation).OfType<Button>().Single(b => b.Text == "Delete").PerformClick();
                }
                Assert.Equal(new[] { "Upstairs" }, rows(navigation, "m_listGroups").Where(i => i.Selected).Select(i => i.Text));
                Assert.Equal(2, rows(view, "m_notInGroupList").Length);
            });
        }

        /// <summary>
        /// Communication: members reordered in one group just before another group is picked keep their new order at
        /// the Director, and the group shows it when picked again.
        /// </summary>
        [Fact]
        public void CommunicationReorderMadeJustBeforeAnotherGroupIsPickedIsKept()
        {
            WithAgent("Communication", "garrino", (director, item, form) =>
            {
                Func<string, string> send = command => director.Send("SendToDevice", "iddevice", item.ID.ToString(), "data", "<devicecommand><command>" + command + "</devicecommand>");
                send("SET_COMMSERVER_MODE</command><params><param><name>mode</name><value type=\"XML\"><static><commserver><mode>Server</mode></commserver></static></value></param></params>");
                send("CREATE_GROUP</command><params><param><name>name</name><value><static>Upstairs</static></value></param></params>");
                send("SET_GROUP_DEVICES</command><params><param><name>name</name><value><static>Upstairs</static></value></param><param><name>xml</name><value type=\"XML\"><static><devices>"
                    + "<device><deviceId>9</deviceId><name>Kitchen Touch Screen</name><room>Kitchen</room></device>"
                    + "<device><deviceId>14</deviceId><name>Office Touch Screen</name><room>Office</room></device></devices></static></value></param></params>");
                (Control view, Control navigation) = ReopenPages(item, form);
                form.Show();
                ListView groups = (ListView)All(navigation).Single(c => c.Name == "m_listGroups");
                ListView members = (ListView)All(view).Single(c => c.Name == "lstvw_in_group");
                Func<string, ListViewItem> group = name => groups.Items.Cast<ListViewItem>().SingleOrDefault(i => i.Text == name);
                Assert.True(Ui.Pump(() => group("Upstairs") != null, 5000), "the group was not listed");
                group("Upstairs").Selected = true;
                Assert.True(Ui.Pump(() => members.Items.Count == 2, 5000), "the group's members were not shown");

                members.Items[0].Selected = true;
                All(view).OfType<Button>().Single(b => b.Name == "moveDownButton").PerformClick();
                group("All").Selected = true;
                Assert.True(Ui.Pump(() => System.Text.RegularExpressions.Regex.IsMatch(send("GET_GROUPS</command><params/>"), "Upstairs.*Office.*Kitchen"), 5000), "the new order was not kept");
                group("Upstairs").Selected = true;
                Assert.True(Ui.Pump(() => members.Items.Count == 2 && members.Items[0].Text == "Office Touch Screen", 5000), "the group did not show its new order");
            });
        }

        /// <summary>
        /// Communication: a station added to a group and the group's ring type set to Hunt are what the group shows
        /// when it is picked again after another group.
        /// </summary>
        [Fact]
        public void CommunicationGroupPickedAgainShowsItsAddedStationAndRingType()
        {
            WithAgent("Communication", "garrino", (director, item, form) =>
            {
                director.Send("SendToDevice", "iddevice", item.ID.ToString(), "data",
                    "<devicecommand><command>CREATE_GROUP</command><params><param><name>name</name><value><static>Upstairs</static></value></param></params></devicecommand>");
                (Control view, Control navigation) = ReopenPages(item, form);
                form.Show();
                ListView groups = (ListView)All(navigation).Single(c => c.Name == "m_listGroups");
                ListView members = (ListView)All(view).Single(c => c.Name == "lstvw_in_group");
                ListView available = (ListView)All(view).Single(c => c.Name == "lstvw_not_in_group");
                ComboBox ringType = (ComboBox)All(view).Single(c => c.Name == "groupCallTypeComboBox");
                Func<string, ListViewItem> group = name => groups.Items.Cast<ListViewItem>().SingleOrDefault(i => i.Text == name);
                Assert.True(Ui.Pump(() => group("Upstairs") != null, 5000), "the group was not listed");
                group("Upstairs").Selected = true;
                Assert.True(Ui.Pump(() => available.Items.Count == 1 && ringType.Enabled, 5000), "the group's stations were not offered");

                available.Items[0].Selected = true;
                All(view).OfType<Button>().Single(b => b.Name == "btn_add").PerformClick();
                ringType.SelectedIndex = 1;
                group("All").Selected = true;
                Assert.True(Ui.Pump(() => !ringType.Enabled, 5000), "the other group was not shown");
                group("Upstairs").Selected = true;
                Assert.True(Ui.Pump(() => members.Items.Count == 1 && ringType.SelectedIndex == 1, 5000), "the group did not show its station and ring type");
            });
        }

        /// <summary>
        /// Wakeup: a new scene renamed in the navigation list to Early is listed so when the page opens again,
        /// in the project file and on the agent's Events page, which the Programming view shows.
        /// </summary>
        [Fact]
        public void WakeupSceneRenamedInTheListIsKept()
        {
            WithAgentPages("Wakeup", "fenmelia", (director, item, form, navigation, view) =>
            {
                Func<Control, ListViewItem[]> scenes = page => All(page).OfType<ListView>().SelectMany(l => l.Items.Cast<ListViewItem>()).ToArray();
                All(navigation).OfType<Button>().Single(b => b.Text == "New").PerformClick();
                Assert.True(Ui.Pump(() => scenes(navigation).Any(i => i.Text == "New Wakeup"), 5000), "the new scene was not listed");

                // The list raises AfterLabelEdit when the user ends the edit of the item's label.
                ListViewItem added = scenes(navigation).Single(i => i.Text == "New Wakeup");
                typeof(ListView).GetMethod("OnAfterLabelEdit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(added.ListView, new object[] { new LabelEditEventArgs(added.Index, "Early") });

                Control again = OpenAgain(item, form, DriverControlType.AgentNavigation);
                Assert.True(Ui.Pump(() => scenes(again).Any(i => i.Text == "Early"), 5000), "the new name was not kept");
                Assert.Contains(System.Xml.Linq.XDocument.Load(director.ProjectPath).Descendants("item").Single(i => (string)i.Element("id") == item.ID.ToString())
                    .Element("agentdata").Descendants("scene"), scene => (string)scene.Element("name") == "Early");
                Control events = OpenAgain(item, form, DriverControlType.Events);
                Assert.True(Ui.Pump(() => scenes(events).Any(i => i.Text == "Early"), 5000), "the Events page did not list the new name");
            });
        }

        /// <summary>
        /// Wakeup: a first scene temperature offset of 20 minutes after wakeup, set on the view, is what a view opened
        /// again shows when the scene is picked.
        /// </summary>
        [Fact]
        public void WakeupFirstSceneTemperatureOffsetIsKept()
        {
            WithAgentPages("Wakeup", "fenmelia", (director, item, form, navigation, view) =>
            {
                Func<Control, string, Control> named = (page, name) => All(page).First(c => c.Name == name);
                Func<ListViewItem> morning = () => All(navigation).OfType<ListView>().SelectMany(l => l.Items.Cast<ListViewItem>()).Single(i => i.Text == "Morning");
                Assert.True(Ui.Pump(() => Ui.Field(view, "m_currentWakeup") != null, 5000), "the scene was not shown");
                ((RadioButton)named(named(view, "m_temp1"), "m_afterRadio")).Checked = true;
                ((NumericUpDown)named(named(view, "m_temp1"), "m_offsetBox")).Value = 20;
                Assert.True(Ui.Pump(() => !((Timer)Ui.Field(view, "m_saveTimer")).Enabled, 5000), "the scene was not saved");

                Control again = OpenAgain(item, form, DriverControlType.AgentView);
                morning().Selected = false;
                morning().Selected = true;
                Assert.True(Ui.Pump(() => ((NumericUpDown)named(named(again, "m_temp1"), "m_offsetBox")).Value == 20
                    && ((RadioButton)named(named(again, "m_temp1"), "m_afterRadio")).Checked, 5000), "the offset was not kept");
            });
        }

        /// <summary>
        /// Wakeup: a second scene delay changed on one scene just before another scene is picked is what the view
        /// shows when the first scene is picked again.
        /// </summary>
        [Fact]
        public void WakeupChangeMadeJustBeforeAnotherSceneIsPickedIsKept()
        {
            WithAgentPages("Wakeup", "fenmelia", (director, item, form, navigation, view) =>
            {
                Func<string, ListViewItem> scene = name => All(navigation).OfType<ListView>().SelectMany(l => l.Items.Cast<ListViewItem>()).SingleOrDefault(i => i.Text == name);
                NumericUpDown delay = All(view).OfType<NumericUpDown>().Single(n => n.Name == "m_delayBox");
                All(navigation).OfType<Button>().Single(b => b.Text == "New").PerformClick();
                Assert.True(Ui.Pump(() => scene("New Wakeup") != null, 5000), "the new scene was not listed");
                scene("Morning").Selected = true;
                delay.Value = 45;
                scene("New Wakeup").Selected = true;
                scene("Morning").Selected = true;
                Assert.True(Ui.Pump(() => delay.Value == 45, 5000), "the change was not kept");
            });
        }

        /// <summary>
        /// Wakeup: a first scene light ramp of 120 seconds is what the view shows when its scene is picked again
        /// after a scene whose ramp is in minutes.
        /// </summary>
        [Fact]
        public void WakeupLightRampInSecondsIsShownAfterASceneInMinutes()
        {
            WithAgentPages("Wakeup", "fenmelia", (director, item, form, navigation, view) =>
            {
                Func<string, ListViewItem> scene = name => All(navigation).OfType<ListView>().SelectMany(l => l.Items.Cast<ListViewItem>()).SingleOrDefault(i => i.Text == name);
                Control light = All(view).First(c => c.Name == "m_light1");
                NumericUpDown rate = All(light).OfType<NumericUpDown>().Single(n => n.Name == "m_rateBox");
                ComboBox units = All(light).OfType<ComboBox>().Single(c => c.Name == "m_unitsCombo");
                All(navigation).OfType<Button>().Single(b => b.Text == "New").PerformClick();
                Assert.True(Ui.Pump(() => scene("New Wakeup") != null, 5000), "the new scene was not listed");
                scene("Morning").Selected = true;
                units.SelectedIndex = 1;
                rate.Value = 120;
                scene("New Wakeup").Selected = true;
                Assert.True(Ui.Pump(() => units.SelectedIndex == 2, 5000), "the new scene's ramp was not in minutes");
                scene("Morning").Selected = true;
                Assert.True(Ui.Pump(() => units.SelectedIndex == 1 && rate.Value == 120, 5000), "the ramp was not shown");
            });
        }

        /// <summary>
        /// The agent's page opened again beside the first, as a user opens it anew: it reads what the Director keeps.
        /// </summary>
        private static Control OpenAgain(SystemAgent item, Form form, DriverControlType type)
        {
            Control again = item.CreateControl(type);
            again.Dock = DockStyle.Right;
            form.Controls.Add(again);
            return again;
        }

        /// <summary>
        /// The agent's view and navigation pages opened (again, in place of the first ones).
        /// </summary>
        private static (Control view, Control navigation) ReopenPages(SystemAgent item, Form form)
        {
            form.Controls.Clear();
            Control view = item.CreateControl(DriverControlType.AgentView), navigation = item.CreateControl(DriverControlType.AgentNavigation);
            view.Dock = DockStyle.Fill;
            navigation.Dock = DockStyle.Left;
            form.Controls.Add(view);
            form.Controls.Add(navigation);
            return (view, navigation);
        }

        /// <summary>
        /// Loads the project's agent item from its assembly in bin/ and opens its view and navigation
        /// (when it has one) pages in a form, connected with the test thread's message loop as the program's UI thread
        /// (the pages ask the Director again when it tells them of a change), then does the job; no
        /// message box may come up.
        /// </summary>
        private static void WithAgentPages(string name, string assembly, Action<DirectorStandIn, SystemAgent, Form, Control, Control> job)
        {
            WithAgent(name, assembly, (director, item, form) =>
            {
                Control navigation = item.CreateControl(DriverControlType.AgentNavigation);
                Control view = item.CreateControl(DriverControlType.AgentView);
                view.Dock = DockStyle.Fill;
                form.Controls.Add(view);
                if (navigation != null)
                {
                    navigation.Dock = DockStyle.Left;
                    form.Controls.Add(navigation);
                }
                form.Show();
                Assert.True(Ui.Pump(() => view.Visible && (navigation == null || navigation.Visible), 5000), "the pages were not shown");

                // A message box the pages show (an error) is noted and closed, so the test ends.
                var messages = new List<string>();
                var guard = new Timer { Interval = 200 };
                guard.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        messages.Add(box.Text);
                        box.Close();
                    }
                };
                guard.Start();
                try
                {
                    job(director, item, form, navigation, view);
                }
                finally
                {
                    guard.Dispose();
                }
                Assert.Empty(messages);
            });
        }

        /// <summary>
        /// Loads the project's agent item from its assembly in bin/, connected to a Director stand-in, and does the job
        /// with a form for its pages; disconnects after it.
        /// </summary>
        private static void WithAgent(string name, string assembly, Action<DirectorStandIn, SystemAgent, Form> job)
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                try
                {
                    Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                    SystemAgent item = system.ItemManager.GetAgentByName(name);
                    Assert.Equal(assembly, item.AssemblyName);
                    Assert.True(system.ItemManager.LoadAgent(item));

                    using (var form = new Form { Width = 1100, Height = 750 })
                        job(director, item, form);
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
        /// Configuration page, which lists the project's driver files; automatic updates turned on
        /// and a driver left out there are what the page shows when the tab opens again.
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

                        CheckedListBox drivers = Ui.All(autoUpdate).OfType<CheckedListBox>().Single();
                        int tv = drivers.Items.Cast<object>().Select(d => d.ToString()).ToList().IndexOf("tv.c4i");
                        Assert.True(tv >= 0 && drivers.GetItemChecked(tv), "the project's driver is not listed as included");
                        drivers.SetItemChecked(tv, false);
                        Ui.All(autoUpdate).OfType<CheckBox>().Single(c => c.Text == "Update drivers automatically").Checked = true;
                        Ui.All(autoUpdate).OfType<Button>().Single(b => b.Text == "Apply").PerformClick();
                        tabs.SelectedIndex = 0;
                        tabs.SelectedTab = autoUpdate;
                        Assert.True(Ui.Pump(() => !Ui.All(autoUpdate).Contains(drivers) && Ui.All(autoUpdate).OfType<CheckBox>().Single().Checked
                            && !Ui.All(autoUpdate).OfType<CheckedListBox>().Single().GetItemChecked(tv), 5000), "the settings were not kept");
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
                    // Xlib has one error handler for the process: Windows Forms in the other domain set its own,
                    // which is gone with the domain, so this domain's is set again (else the next X error calls freed code).
                    Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
                    var flags = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic;
                    x11.GetMethod("XSetErrorHandler", flags).Invoke(null, new[] { x11.GetField("ErrorHandler", flags).GetValue(null) });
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
                    var url = (ComboBox)Ui.Field(form, "m_urlComboBox");
                    Assert.True(Ui.Pump(() => url.Text != "", 5000), "the form did not load its settings");
                    var box = (CheckBox)Ui.Field(form, "doNotShowUpdateMessageCheckBox");
                    string[] seen = { url.Text, box.Checked.ToString() };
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
        /// Clicks the navigation's Add button: the agent's dialog opens with its icon from the part's
        /// resources, and is cancelled.
        /// </summary>
        [Theory]
        [InlineData("Macros", "selnevex_macros", "m_newButton", "NewMacroForm")]
        [InlineData("Identity", "belriro", "addUserButton_", "NewUserForm")]
        [InlineData("Rhapsody", "selnevex_rhapsody", "btnAdd", "NewAccountForm")]
        [InlineData("SNMP Configuration", "cybetec", "addButton_", "ManagedDeviceForm")]
        public void OpensTheAgentsAddDialog(string name, string assembly, string button, string dialogType)
        {
            WithAgentPages(name, assembly, (director, item, form, navigation, view) =>
            {
                Form shown = null;
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == dialogType);
                    if (shown == null)
                        return;
                    timer.Stop();
                    shown.DialogResult = DialogResult.Cancel;
                };
                timer.Start();
                ((Button)All(navigation).Single(c => c.Name == button)).PerformClick();
                timer.Dispose();
                Assert.NotNull(shown);
                Assert.NotNull(shown.Icon);
            });
        }

        /// <summary>
        /// Rhapsody: the account its navigation page lists first, whose id is above 32767, is chosen as
        /// the page opens, and the view shows it.
        /// </summary>
        [Fact]
        public void RhapsodyShowsTheAccountChosenInItsList()
        {
            WithAgentPages("Rhapsody", "selnevex_rhapsody", (director, item, form, navigation, view) =>
            {
                Assert.True(Ui.Pump(() => All(view).Any(c => c.Name == "txtDisplayName" && c.Text == "Family"), 5000), "the view did not show the account");
            });
        }

        /// <summary>
        /// Announcements: an announcement that still names a room the project no longer has (one
        /// removed since) is saved when a setting of it is changed on the view.
        /// </summary>
        [Fact]
        public void AnnouncementNamingARemovedRoomIsSavedWhenChanged()
        {
            WithAgentPages("Announcements", "prirador", (director, item, form, navigation, view) =>
            {
                director.Send("SendToDevice", "iddevice", item.ID.ToString(), "data",
                    "<devicecommand><command>add_room</command><params><param><name>id</name><value><static>1</static></value></param>"
                    + "<param><name>room</name><value><static><room id=\"999\" volume=\"-1\" /></static></value></param></params></devicecommand>");
                (view, navigation) = ReopenPages(item, form);
                var delay = All(view).OfType<NumericUpDown>().Single(n => n.Name == "numericAudioDelay");
                Assert.True(Ui.Pump(() => delay.Value == 500, 5000), "the announcement was not shown");

                delay.Value = 600;
                Assert.True(Ui.Pump(() => System.Xml.Linq.XDocument.Load(director.ProjectPath).Descendants("audio").Any(a => (string)a.Attribute("delay") == "600"), 5000),
                    "the change was not saved");
            });
        }

        /// <summary>
        /// Media Scenes: the Programming view's Commands and Conditionals pages, opened on the first
        /// scene with their first choices, give the program Activate and Is Activated by their own
        /// names (ACTIVATE_SCENE, IS_ACTIVATED), which no other name of their enums shares.
        /// </summary>
        [Fact]
        public void MediaScenesActivateCommandAndConditionKeepTheirNames()
        {
            WithAgent("Media Scenes", "fenbenex", (director, item, form) =>
            {
                var picked = new Dictionary<DriverControlType, string>();
                foreach (DriverControlType type in new[] { DriverControlType.Commands, DriverControlType.Conditionals })
                {
                    Control page = item.CreateControl(type);
                    ((ICodeItemControl)page).CodeItemChanged += (itemType, text, data) => picked[type] = data;
                    page.Dock = DockStyle.Fill;
                    form.Controls.Add(page);
                }
                form.Show();
                Assert.True(Ui.Pump(() => picked.Count == 2, 5000), "the pages picked nothing");
                Assert.Contains("<command>ACTIVATE_SCENE</command>", picked[DriverControlType.Commands]);
                Assert.Contains(">IS_ACTIVATED<", picked[DriverControlType.Conditionals]);
            });
        }

        /// <summary>
        /// Hospitality WMB: the agent offers the Conditionals page it makes, which gives the program
        /// "the pin code is valid" as it opens.
        /// </summary>
        [Fact]
        public void HospitalityWmbOffersItsPinCodeConditionals()
        {
            WithAgent("Hospitality WMB", "valretro", (director, item, form) =>
            {
                Assert.True(item.HasControl(DriverControlType.Conditionals));
                string picked = null;
                Control page = item.CreateControl(DriverControlType.Conditionals);
                ((ICodeItemControl)page).CodeItemChanged += (itemType, text, data) => picked = data;
                form.Controls.Add(page);
                form.Show();
                Assert.True(Ui.Pump(() => picked != null, 5000), "the page picked nothing");
                Assert.Contains(">IF_PIN_CODE_VALID<", picked);
            });
        }

        /// <summary>
        /// Media Scenes: a new scene whose name holds an ampersand is added, listed and kept.
        /// </summary>
        [Fact]
        public void MediaSceneNamedWithAnAmpersandIsKept()
        {
            AddsAnEntryThatItsListKeeps("Media Scenes", "fenbenex", "NewSceneForm", entry: "Rock & Roll");
        }
    }
}
