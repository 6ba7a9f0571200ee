using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.ComposerHE;
using Quasario.Designer.Controls;
using Quasario.Tests.Support;
using Xunit;
using static Quasario.Tests.Support.Ui;

namespace Quasario.Tests.Tools
{
    public class DetectiveSuiteTests
    {
        private static DSItem Child(IEnumerable<DSItem> items, string name) => items?.FirstOrDefault(i => i.Name == name);

        [Fact]
        public void ToolsDetectiveSuiteListsTheProjectsBindingsAndProgrammingAndFollowsAnUnbind()
        {
            using (var director = new DirectorStandIn())
            using (var form = new MainForm())
            {
                Assert.True(C4System.Instance.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    form.Show();
                    form.ExecuteCommand("Tools.DetectiveSuite");
                    Form suite = Application.OpenForms.Cast<Form>().Single(f => f.GetType().FullName == "Quasario.Designer.DetectiveSuite.DetectiveSuiteForm");
                    try
                    {
                        DSControl[] lists = All(suite).OfType<DSControl>().ToArray();
                        DSControl connections = lists.Single(c => c.DSControlType == DSControlType.Connections);
                        DSControl programming = lists.Single(c => c.DSControlType == DSControlType.Programming);

                        // Connections: room, device, then the device's bound bindings (with its proxy binding to the Fujitsu TV's driver).
                        IEnumerable<DSItem> TvBindings() => Child(Child(connections.Items, "Living Room")?.Children.Cast<DSItem>(), "TV")?.Children.Cast<DSItem>() ?? new DSItem[0];
                        Assert.True(Pump(() => TvBindings().Count() == 3, 10000), "the TV's three bound bindings are not listed");
                        Assert.Equal(new[] { 2000, 4000, 5001 }, TvBindings().Select(b => b.EventOrBindingID).OrderBy(id => id));

                        // Programming: the TV's event with the command under it.
                        DSItem tvProgramming = null;
                        Assert.True(Pump(() => (tvProgramming = Child(Child(programming.Items, "Living Room")?.Children.Cast<DSItem>(), "TV")) != null, 10000), "the TV's programming is not listed");
                        DSItem command = tvProgramming.Children.Cast<DSItem>().Single().Children.Cast<DSItem>().Single();
                        Assert.Equal("Ceiling Light: Set level to 50", command.Name);

                        // A second connection to the TV's bound audio keeps it listed, with both consumers.
                        Assert.Contains("result=\"1\"", director.Send("Bind", "providerdeviceid", "7", "providerbinding", "4000", "consumerdeviceid", "8", "consumerbinding", "4002", "class", "STEREO"));
                        Assert.True(Pump(() => (TvBindings().SingleOrDefault(b => b.EventOrBindingID == 4000)?.CodeItem as ProviderBinding)?.Consumers.Count == 2, 10000), "the audio with a second connection is not listed");

                        // Unbinding the TV's audio on the Director takes it off the list.
                        Assert.Contains("result=\"1\"", director.Send("Unbind", "deviceid", "7", "bindingid", "4000"));
                        Assert.True(Pump(() => TvBindings().Select(b => b.EventOrBindingID).OrderBy(id => id).SequenceEqual(new[] { 2000, 5001 }), 10000), "the unbound audio is still listed");
                    }
                    finally
                    {
                        suite.Close();
                    }
                }
                finally
                {
                    C4System.Instance.Disconnect();
                }
            }
        }

        [Fact]
        public void ToolsDetectiveSuiteShowHiddenListsUnboundConnectionsAndShowAllTheDevicesWithNone()
        {
            using (var director = new DirectorStandIn())
            using (var form = new MainForm())
            {
                Assert.True(C4System.Instance.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    form.Show();
                    // A room with nothing in it, on the ground floor (every device of the other rooms is bound to its protocol device).
                    Assert.Contains("result=\"1\"", director.Send("AddItem", "parentid", "4", "type", "8", "name", "Guest Room"));
                    Assert.True(Pump(() => C4System.Instance.ItemManager.ItemFromName("Guest Room") != null, 5000));
                    form.ExecuteCommand("Tools.DetectiveSuite");
                    Form suite = Application.OpenForms.Cast<Form>().Single(f => f.GetType().FullName == "Quasario.Designer.DetectiveSuite.DetectiveSuiteForm");
                    try
                    {
                        DSControl connections = All(suite).OfType<DSControl>().Single(c => c.DSControlType == DSControlType.Connections);
                        var tree = (BrightIdeasSoftware.TreeListView)Field(connections, "m_tree");
                        // The rows a user sees with every branch opened.
                        string[] Rows()
                        {
                            tree.ExpandAll();
                            return tree.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                        }
                        // The suite opens with Show All: rooms and devices with nothing bound are listed too.
                        Assert.True(Pump(() => Rows().Contains("HDMI IN 1 <-> Receiver: HDMI OUT"), 10000), "the bound connections are not listed");
                        Assert.Contains("Guest Room", Rows());
                        ((CheckBox)Field(connections, "m_showAllCheckBox")).Checked = false;
                        Assert.True(Pump(() => !Rows().Contains("Guest Room"), 10000), "the room with nothing bound stays listed");
                        Assert.Contains("HDMI IN 1 <-> Receiver: HDMI OUT", Rows());
                        Assert.DoesNotContain("CD IN", Rows());

                        // Show Hidden: the unbound connections too, outputs among them.
                        ((CheckBox)Field(connections, "m_showHiddenCheckBox")).Checked = true;
                        Assert.True(Pump(() => Rows().Contains("CD IN"), 10000), "the unbound input is not listed");
                    }
                    finally
                    {
                        suite.Close();
                    }
                }
                finally
                {
                    C4System.Instance.Disconnect();
                }
            }
        }
    }
}
