using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Quasario.Client;
using Quasario.ComposerHE;
using Quasario.NetworkTools;
using Quasario.Tests.Support;
using Xunit;
using static Quasario.Tests.Support.Ui;

namespace Quasario.Tests.Tools
{
    public class NetworkToolsTests
    {
        [Fact]
        public void ToolsNetworkToolsShowsTheProjectsIpDevicesByRoom()
        {
            WithNetworkTools(director =>
            {
                // The TV gets an IP address on the Director, as identifying it would.
                Assert.Contains("result=\"1\"", director.Send("AddNetworkBinding", "deviceid", "7", "bindingid", "6001",
                    "addresstype", "IPAddress", "address", "192.168.1.50"));
            }, tools =>
            {
                // The rows are the page's own (internal) node classes; their columns are read by name.
                TreeViewAdv tree = All(tools).OfType<TreeViewAdv>().First();
                string Cell(TreeNodeAdv node, string column) => (string)node.Tag.GetType().GetProperty(column).GetValue(node.Tag, null);
                Assert.True(Pump(() => tree.AllNodes.Any(n => Cell(n, "Name") == "TV"), 10000), "the TV is not listed");
                var names = tree.AllNodes.Select(n => Cell(n, "Name")).ToList();
                // Depth first: the room's row, then its device's.
                Assert.Equal(names.IndexOf("Living Room") + 1, names.IndexOf("TV"));
                TreeNodeAdv tv = tree.AllNodes.Single(n => Cell(n, "Name") == "TV");
                Assert.Equal("192.168.1.50", Cell(tv, "Address"));
                Assert.Equal("Offline", Cell(tv, "StatusText"));
                Assert.Equal("Updating IP connections... Done.", tools.Status);
            });
        }

        [Fact]
        public void TheEmberNetTabUpgradesAControllerAndListsTheNodeAddedToTheUpgrade()
        {
            WithNetworkTools(null, tools =>
            {
                TabControl tabs = All(tools).OfType<TabControl>().Single();
                Assert.Equal("EmberNet Upgrade", tabs.TabPages[2].Text);
                tabs.SelectedIndex = 2;
                var upgrade = (ZigbeeProUpgradeControl)tabs.TabPages[2].Controls[0];
                var rows = (ListView)All(upgrade).Single(c => c.Name == "m_ListViewZigBeePro");

                // Controllers...: the HC-800, which runs the ZigBee server, upgrades its mini application.
                Answer<ZigBeeUpgradeControllersForm>(dialog =>
                {
                    var controllers = All(dialog).OfType<CheckedListBox>().Single();
                    int index = controllers.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf("Kitchen -> HC-800");
                    controllers.SetItemChecked(index, true);
                    All(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                }, () => ((Button)All(upgrade).Single(c => c.Name == "m_upgradeButton")).PerformClick());

                // Add...: the shade's node joins the upgrade.
                Answer<ZigBeeProAddNodeDialog>(dialog =>
                {
                    var nodes = All(dialog).OfType<ListView>().Single();
                    Assert.Equal(3, nodes.Items.Count);
                    nodes.Items.Cast<ListViewItem>().Single(i => i.Text == "Kitchen -> Shade Motor Controller").Selected = true;
                    All(dialog).OfType<Button>().Single(b => b.Text == "Add").PerformClick();
                }, () => ((Button)All(upgrade).Single(c => c.Name == "m_addButton")).PerformClick());

                upgrade.RefreshTab();
                var shown = rows.Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());
                Assert.Equal(new[] { "Kitchen -> Shade Motor Controller", "000FFF0000A1B202", "True", "15", "Ready", "0%", "2", "0" }, shown["Kitchen -> Shade Motor Controller"]);
                Assert.Equal(new[] { "Ready", "15" }, new[] { shown["Kitchen -> HC-800"][4], shown["Kitchen -> HC-800"][3] });
                Assert.Equal(2, shown.Count);
            });
        }

        /// <summary>
        /// Connects a main window to a Director stand-in, lets prepare (if given) set the Director up,
        /// opens Tools > Network Tools and runs the job on it; closes the tools and disconnects after.
        /// </summary>
        private static void WithNetworkTools(System.Action<DirectorStandIn> prepare, System.Action<NetworkToolsForm> job)
        {
            using (var director = new DirectorStandIn())
            using (var form = new MainForm())
            {
                Assert.True(C4System.Instance.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    form.Show();
                    prepare?.Invoke(director);
                    form.ExecuteCommand("Tools.NetworkTools");
                    NetworkToolsForm tools = Application.OpenForms.OfType<NetworkToolsForm>().Single();
                    try
                    {
                        job(tools);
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
        /// Opens a modal dialog with the action and answers it as a user would once it shows.
        /// </summary>
        private static void Answer<T>(System.Action<T> answer, System.Action open) where T : Form
        {
            var timer = new Timer { Interval = 100 };
            System.Exception failed = null;
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                timer.Stop();
                try { answer(dialog); }
                catch (System.Exception ex) { failed = ex; dialog.Close(); }
            };
            timer.Start();
            open();
            timer.Dispose();
            if (failed != null) throw failed;
            Assert.Empty(Application.OpenForms.OfType<T>());
        }

        /// <summary>
        /// The ZigBee Network tab, viewed as a list: a first click on the Device Name column sorts
        /// it ascending, as its header shows, A to Z.
        /// </summary>
        [Fact]
        public void TheZigBeeListSortsAscendingOnAColumnsFirstClick()
        {
            WithNetworkTools(null, tools =>
            {
                TabControl tabs = All(tools).OfType<TabControl>().Single();
                TabPage zigbee = tabs.TabPages.Cast<TabPage>().Single(t => t.Text == "ZigBee Network");
                tabs.SelectedTab = zigbee;
                All(zigbee).OfType<RadioButton>().Single(r => r.Text == "List").Checked = true;
                TreeViewAdv tree = All(zigbee).OfType<TreeViewAdv>().First();
                Assert.True(Pump(() => tree.AllNodes.Count() > 2, 10000), "the ZigBee nodes are not listed");

                ListView rows = All(tree).OfType<ListView>().Single();
                typeof(ListView).GetMethod("OnColumnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(rows, new object[] { new ColumnClickEventArgs(0) });
                Assert.Equal(SortOrder.Ascending, tree.Columns[0].SortOrder);
                var names = tree.AllNodes.Select(n => (string)n.Tag.GetType().GetProperty("Name").GetValue(n.Tag, null)).ToList();
                Assert.Equal(names.OrderBy(n => n, System.StringComparer.CurrentCulture), names);
            });
        }
    }
}
