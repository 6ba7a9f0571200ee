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
        // A driver file of a device (Light: protocol and proxy in one, read as a combo file) and a protocol driver
        // file (IR Controlled Blinds, with the blinds proxy it names), each as a double-click in My Drivers adds it.
        [Theory]
        [InlineData("light.c4i", "light.c4i", "Light")]
        [InlineData("blind_ir.c4i", "blind.c4i", "Blinds")]
        public void AddsADeviceFromItsDriverFileToARoomAndRenamesIt(string driverFile, string proxyFile, string proxyName)
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    ConfigInfo info = system.ConfigDataManager.GetConfigInfoByFilename(driverFile);
                    Assert.True(info is ComboConfigInfo || info is ProtocolConfigInfo, driverFile + " is neither a combo nor a protocol driver file");
                    var before = new HashSet<string>(Items(director).Select(item => (string)item.Element("id")));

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

                        DeviceTree tree = All(view.NavControl).OfType<DeviceTreeSearch>().Single().GetDeviceTree();
                        Func<List<SystemItem>> rows = () =>
                        {
                            tree.DTExpandAll();
                            return Enumerable.Range(0, tree.GetItemCount()).Select(i => tree.GetModelObject(i)).OfType<SystemItem>().ToList();
                        };
                        Assert.True(Pump(() => rows().OfType<Room>().Any(r => r.Name == "Kitchen"), 5000), "the tree did not show the kitchen");
                        Room kitchen = rows().OfType<Room>().Single(r => r.Name == "Kitchen");

                        // The room is selected in the view's tree, then the driver file is added as
                        // a double-click in My Drivers adds it.
                        view.SelectObject(kitchen);
                        Assert.True(Pump(() => view.SelectedObject == kitchen, 5000), "the view did not take the room selected in its tree");
                        MethodInfo addItem = view.GetType().GetMethod("AddItem", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(ConfigInfo) }, null);
                        addItem.Invoke(view, new object[] { info });

                        // The Director has the proxy in the kitchen and the protocol device under the project, the proxy bound to it.
                        XElement kitchenOnDirector = Items(director).Single(item => (string)item.Element("id") == kitchen.ID.ToString());
                        XElement proxyOnDirector = kitchenOnDirector.Element("subitems").Elements("item").Single(item => !before.Contains((string)item.Element("id")));
                        Assert.Equal("7", (string)proxyOnDirector.Element("type"));
                        Assert.Equal(proxyFile, (string)proxyOnDirector.Element("c4i"));
                        Assert.Equal(proxyName, (string)proxyOnDirector.Element("name"));
                        XElement protocol = Items(director).Single(item => !before.Contains((string)item.Element("id")) && (string)item.Element("type") == "5");
                        Assert.Equal(driverFile, (string)protocol.Element("c4i"));
                        Assert.Equal("1", (string)protocol.Element("parentid"));
                        XElement link = XDocument.Parse(director.Send("GetBindings")).Descendants("binding")
                            .Single(b => (string)b.Element("deviceid") == (string)protocol.Element("id") && (string)b.Element("type") == "2");
                        Assert.Equal((string)proxyOnDirector.Element("id"), (string)link.Element("boundto").Element("deviceid"));

                        // The tree follows, showing the proxy bound to its protocol device; the proxy is renamed with the tree's Rename command.
                        ProxyDevice proxy = null;
                        Assert.True(Pump(() => (proxy = rows().OfType<ProxyDevice>().SingleOrDefault(p => p.ID.ToString() == (string)proxyOnDirector.Element("id"))) != null, 10000),
                            "the tree did not show the device added");
                        Assert.True(Pump(() => proxy.ProtocolDevice != null, 5000), "the proxy is not bound to its protocol device");
                        Assert.Equal(driverFile, proxy.ProtocolDevice.ConfigDataFile);
                        // Its driver is made from its driver file's assembly (blind_ir.dll for the blinds; the light's one driver for both).
                        Assert.Equal(Path.GetFileNameWithoutExtension(info.AssemblyName), proxy.ProtocolDevice.Driver.GetType().Assembly.GetName().Name);
                        tree.SelectedObject = proxy;
                        Assert.True(Pump(() => tree.SelectedObject == proxy, 5000));
                        tree.ContextMenuStrip.Items["m_renameMenuItem"].PerformClick();
                        TextBox editor = tree.Controls.OfType<TextBox>().Single();
                        editor.Text = "Kitchen " + proxyName;
                        tree.FinishCellEdit();

                        Assert.True(Pump(() => proxy.Name == "Kitchen " + proxyName, 10000), "the rename did not come back from the Director");
                        XElement renamed = Items(director).Single(item => (string)item.Element("id") == proxy.ID.ToString());
                        Assert.Equal("Kitchen " + proxyName, (string)renamed.Element("name"));
                        Assert.Equal(kitchen.ID.ToString(), (string)renamed.Parent.Parent.Element("id"));

                        // The tree's Remove takes the device as a whole: the protocol device, and its proxy with it.
                        system.ItemManager.RemoveItem(proxy.ProtocolDevice);
                        Assert.DoesNotContain(Items(director), item => !before.Contains((string)item.Element("id")));
                        Assert.True(Pump(() => !rows().Contains(proxy), 10000), "the tree still shows the removed device");
                    }
                    view.Dispose();
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }

        // Properties applied to several devices, one of which refuses them (the relay outlet module takes its LED flag only
        // as true or false): the progress dialog closes with Abort, so the caller learns the devices after it were not updated.
        [Fact]
        public void ApplyingPropertiesADeviceRefusesClosesWithAbort()
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    string bin = Path.GetDirectoryName(new Uri(typeof(DirectorStandIn).Assembly.CodeBase).LocalPath);
                    Type type = Assembly.LoadFrom(Path.Combine(bin, "Quasario.Designer.Design.dll")).GetType("Quasario.Designer.Design.ApplyPropertiesForm", true);
                    var devices = new System.Collections.ArrayList { system.ItemManager.DeviceFromID(1046), system.ItemManager.DeviceFromID(9) };
                    using (var dialog = (Form)Activator.CreateInstance(type, "<properties><leds_enabled>1</leds_enabled></properties>", devices, false))
                        Assert.Equal(DialogResult.Abort, dialog.ShowDialog());
                }
                finally
                {
                    system.Disconnect();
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
