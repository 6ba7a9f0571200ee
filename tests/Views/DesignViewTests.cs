using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Tests.Support;
using Xunit;
using static Quasario.Tests.Support.Ui;

namespace Quasario.Tests.Views
{
    public class DesignViewTests
    {
        [Fact]
        public void AddsADeviceFromItsDriverFileToARoomAndRenamesIt()
        {
            string driverFolder = Path.Combine(Path.GetTempPath(), "design-view-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(driverFolder);
            string driverFile = Path.Combine(driverFolder, "room_amplifier.c4i");
            File.WriteAllText(driverFile,
                "<devicedata><name>Room Amplifier</name><type>combo</type><manufacturer>Generic</manufacturer>" +
                "<model>Amp</model><devicetype>c4:amplifier</devicetype><categories><category>Audio</category></categories></devicedata>");

            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    ConfigInfo info = system.ConfigDataManager.ReloadConfigInfo(driverFile);
                    Assert.IsType<ComboConfigInfo>(info);

                    // Composer HE's main window makes every tree read-only for its process; the full designer's trees are not.
                    DeviceTree.AllReadOnly = false;
                    // As DesignerForm.LoadView does.
                    DesignerView view = LoadView("Quasario.Designer.Design.dll", "Quasario.Designer.Design.DesignView");
                    Assert.Equal("System Design", view.Name);

                    using (var form = new Form { Width = 1100, Height = 750 })
                    {
                        view.NavControl.Dock = DockStyle.Left;
                        view.NavControl.Width = 300;
                        view.ClientControl.Dock = DockStyle.Fill;
                        form.Controls.Add(view.ClientControl);
                        form.Controls.Add(view.NavControl);
                        form.Show();
                        Pump(() => false, 300);

                        DeviceTree tree = All(view.NavControl).OfType<DeviceTreeSearch>().Single().GetDeviceTree();
                        Func<List<SystemItem>> rows = () =>
                        {
                            tree.DTExpandAll();
                            return Enumerable.Range(0, tree.GetItemCount()).Select(i => tree.GetModelObject(i)).OfType<SystemItem>().ToList();
                        };
                        Room kitchen = rows().OfType<Room>().Single(r => r.Name == "Kitchen");

                        // The room is selected in the view's tree, then the driver file is added as
                        // a double-click in My Drivers adds it.
                        view.SelectObject(kitchen);
                        Assert.True(Pump(() => view.SelectedObject == kitchen, 5000), "the view did not take the room selected in its tree");
                        MethodInfo addItem = view.GetType().GetMethod("AddItem", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(ConfigInfo) }, null);
                        addItem.Invoke(view, new object[] { info });

                        // The Director has a protocol device with its proxy in the kitchen, both from the driver file.
                        XElement kitchenOnDirector = Items(director).Single(item => (string)item.Element("id") == kitchen.ID.ToString());
                        XElement protocol = kitchenOnDirector.Element("subitems").Elements("item").Single(item => (string)item.Element("c4i") == "room_amplifier.c4i");
                        Assert.Equal("5", (string)protocol.Element("type"));
                        XElement proxyOnDirector = protocol.Element("subitems").Elements("item").Single();
                        Assert.Equal("7", (string)proxyOnDirector.Element("type"));
                        Assert.Equal("Room Amplifier", (string)proxyOnDirector.Element("name"));

                        // The tree follows; the proxy is renamed with the tree's Rename command.
                        ProxyDevice proxy = null;
                        Assert.True(Pump(() => (proxy = rows().OfType<ProxyDevice>().SingleOrDefault(p => p.ConfigDataFile == "room_amplifier.c4i")) != null, 10000),
                            "the tree did not show the device added");
                        tree.SelectedObject = proxy;
                        Assert.True(Pump(() => tree.SelectedObject == proxy, 5000));
                        tree.ContextMenuStrip.Items["m_renameMenuItem"].PerformClick();
                        TextBox editor = tree.Controls.OfType<TextBox>().Single();
                        editor.Text = "Kitchen Amplifier";
                        tree.FinishCellEdit();

                        Assert.True(Pump(() => proxy.Name == "Kitchen Amplifier", 10000), "the rename did not come back from the Director");
                        XElement renamed = Items(director).Single(item => (string)item.Element("id") == proxy.ID.ToString());
                        Assert.Equal("Kitchen Amplifier", (string)renamed.Element("name"));
                        Assert.Equal(kitchen.ID.ToString(), (string)renamed.Parent.Parent.Parent.Parent.Element("id"));
                    }
                    view.Dispose();
                }
                finally
                {
                    system.Disconnect();
                    Directory.Delete(driverFolder, true);
                }
            }
        }

        /// <summary>
        /// Every item of the Director's project, as GetItems answers.
        /// </summary>
        private static IEnumerable<XElement> Items(DirectorStandIn director)
        {
            return XDocument.Parse(director.Send("GetItems")).Descendants("item").ToList();
        }
    }
}
