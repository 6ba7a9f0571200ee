using System.Linq;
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
            using (var director = new DirectorStandIn())
            using (var form = new MainForm())
            {
                Assert.True(C4System.Instance.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    form.Show();
                    // The TV gets an IP address on the Director, as identifying it would.
                    Assert.Contains("result=\"1\"", director.Send("AddNetworkBinding", "deviceid", "7", "bindingid", "6001",
                        "addresstype", "IPAddress", "address", "192.168.1.50"));

                    form.ExecuteCommand("Tools.NetworkTools");
                    NetworkToolsForm tools = Application.OpenForms.OfType<NetworkToolsForm>().Single();
                    try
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
    }
}
