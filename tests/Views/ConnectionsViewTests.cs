using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Tests.Support;
using Xunit;
using static Quasario.Tests.Support.Ui;

namespace Quasario.Tests.Views
{
    public class ConnectionsViewTests
    {
        [Fact]
        public void BindsADevicesInputToAnotherDevicesOutputOnTheDirector()
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    // The TV's audio output is freed on the Director, so the receiver's CD input can take it.
                    director.Send("Unbind", "deviceid", "7", "bindingid", "4000");

                    // As DesignerForm.LoadView does.
                    DesignerView view = LoadView("Quasario.Designer.Connections.dll", "Quasario.Designer.Connections.ConnectionsView");
                    Assert.Equal("Connections", view.Name);

                    using (var form = new Form { Width = 1100, Height = 700 })
                    {
                        view.NavControl.Dock = DockStyle.Left;
                        view.ClientControl.Dock = DockStyle.Fill;
                        form.Controls.Add(view.ClientControl);
                        form.Controls.Add(view.NavControl);
                        form.Show();
                        Assert.True(Pump(() => All(view.NavControl).OfType<DeviceTreeSearch>().Single().GetDeviceTree().GetItemCount() > 0, 5000), "the tree was not filled");

                        // Choosing the receiver in the view's device tree shows its connections in the binding panel.
                        SystemItem receiver = system.ItemManager.ItemFromID(8);
                        Assert.Equal("Receiver", receiver.Name);
                        // The tree opens down to the rooms; the receiver's room is opened first, as
                        // DesignerForm's Refresh Navigators restores the expanded branches before the selection.
                        var expanded = new System.Collections.ArrayList();
                        for (SystemItem parent = receiver.Parent; parent != null; parent = parent.Parent)
                            expanded.Insert(0, parent);
                        view.SetExpandedObjects(expanded);
                        view.SelectObject(receiver);
                        object panel = null;
                        ListView top = null, bottom = null;
                        Func<ListView, string, ListViewItem> row = (list, name) =>
                            list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(s => s.Text == name));
                        bool listed = Pump(() =>
                        {
                            panel = Field(view, "m_currentControlPanel");
                            top = (ListView)Field(panel, "m_topListView");
                            bottom = (ListView)Field(panel, "m_bottomListView");
                            return row(top, "CD IN") != null;
                        }, 10000);
                        Assert.True(listed, "the receiver's connections were not listed: " + panel.GetType().Name + " " + Field(panel, "m_selectedItem") + " "
                            + string.Join("|", top.Items.Cast<ListViewItem>().Select(i => string.Join(",", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text)))));

                        // Its CD input lists the STEREO outputs below; the TV's audio output is the one chosen.
                        row(top, "CD IN").Selected = true;
                        Assert.True(Pump(() => row(bottom, "AUDIO OUT") != null, 10000), "the STEREO outputs were not listed");
                        row(bottom, "AUDIO OUT").Selected = true;

                        // Dropping the input onto the output binds them, as the panel's drag and drop does.
                        object info = row(top, "CD IN").Tag;
                        panel.GetType().GetMethod("OnDropBottom", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(panel, new object[] { panel, new DragEventArgs(new DataObject(info), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });

                        string bindings = director.Send("GetBindings");
                        Assert.Contains("<deviceid>8</deviceid><bindingid>4002</bindingid><type>6</type><provider>False</provider><class>STEREO</class><name>CD IN</name>"
                            + "<boundto><deviceid>7</deviceid><bindingid>4000</bindingid><class>STEREO</class></boundto>", Compact(bindings));
                        Assert.True(Pump(() => system.BindingManager.GetBinding(8, 4002).Bound, 10000), "the client did not follow the new binding");
                    }
                    view.Dispose();
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }

        private static string Compact(string xml)
        {
            return System.Text.RegularExpressions.Regex.Replace(xml, @">\s+<", "><");
        }
    }
}
