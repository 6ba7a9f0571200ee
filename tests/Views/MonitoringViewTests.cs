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
    public class MonitoringViewTests
    {
        [Fact]
        public void ShowsTheProjectsDevicesAndFollowsADeviceAddedOnTheDirector()
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    // As DesignerForm.LoadView does.
                    DesignerView view = LoadView("Quasario.Designer.Monitoring.dll", "Quasario.Designer.Monitoring.MonitoringView");
                    Assert.Equal("Monitoring", view.Name);

                    using (var form = new Form { Width = 1000, Height = 700 })
                    {
                        view.NavControl.Dock = DockStyle.Left;
                        view.ClientControl.Dock = DockStyle.Fill;
                        form.Controls.Add(view.ClientControl);
                        form.Controls.Add(view.NavControl);
                        form.Show();

                        DeviceTreeSearch search = All(view.NavControl).OfType<DeviceTreeSearch>().Single();
                        DeviceTree tree = search.GetDeviceTree();
                        List<SystemItem> rows = null;
                        Assert.True(Pump(() =>
                        {
                            tree.DTExpandAll();
                            rows = Enumerable.Range(0, tree.GetItemCount()).Select(i => tree.GetModelObject(i)).OfType<SystemItem>().ToList();
                            return rows.Any(item => item.Name == "Thermostat");
                        }, 5000), "the tree did not show the thermostat");
                        Room livingRoom = rows.OfType<Room>().Single(r => r.Name == "Living Room");

                        // Selecting the room in the tree shows its devices in the list tab.
                        search.SelectedObject = livingRoom;
                        Func<IEnumerable<string>> tiles = () => All(view.ClientControl).Where(c => c.GetType().Name == "DeviceControl")
                            .SelectMany(c => All(c).OfType<Label>()).Select(l => l.Text).ToList();
                        Assert.True(Pump(() => tiles().Contains("TV"), 10000), "the list tab did not show the room's devices");
                        Assert.Contains("Receiver", tiles());
                        Assert.Contains("Ceiling Light", tiles());

                        Assert.Contains("result=\"1\"", director.Send("AddItem", "parentid", livingRoom.ID.ToString(), "type", "6", "name", "Floor Lamp", "c4i", "light.c4i"));
                        Assert.True(Pump(() => tiles().Contains("Floor Lamp"), 10000), "the list tab did not follow the device added on the Director");
                        Assert.True(Pump(() => tree.GetChildren(livingRoom).OfType<SystemItem>().Any(item => item.Name == "Floor Lamp"), 10000),
                            "the system tree did not follow the device added on the Director");
                    }
                    view.Dispose();
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }

        [Fact]
        public void ShowsALargeRoomWhoseDevicesHaveIconControls()
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    DesignerView view = LoadView("Quasario.Designer.Monitoring.dll", "Quasario.Designer.Monitoring.MonitoringView");
                    using (var form = new Form { Width = 1000, Height = 700 })
                    {
                        view.NavControl.Dock = DockStyle.Left;
                        view.ClientControl.Dock = DockStyle.Fill;
                        form.Controls.Add(view.ClientControl);
                        form.Controls.Add(view.NavControl);
                        form.Show();

                        // The Kitchen holds devices whose drivers bring icon controls that snap their width in steps.
                        DeviceTreeSearch search = All(view.NavControl).OfType<DeviceTreeSearch>().Single();
                        Room kitchen = system.ItemManager.GetAllDevices().Select(d => d.Room).OfType<Room>().First(r => r.Name == "Kitchen");
                        Assert.True(Pump(() => search.GetDeviceTree().GetItemCount() > 0, 5000), "the tree was not filled");
                        search.SelectedObject = kitchen;
                        Func<List<Control>> tiles = () => All(view.ClientControl).Where(c => c.GetType().Name == "DeviceControl").ToList();
                        Assert.True(Pump(() => tiles().Count == kitchen.Devices.Count(d => d.DisplayItem is Device), 60000), "the list tab did not show the Kitchen's devices");
                        Control xm = tiles().Single(t => All(t).OfType<Label>().Any(l => l.Text == "XM Tuner"));
                        Control icon = xm.Controls.Cast<Control>().Single();
                        Assert.Equal(200, icon.Width);
                        Assert.Equal(xm.ClientSize.Height - 2, icon.Height);
                    }
                    view.Dispose();
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }

        // The page a tile opens on a double-click (DeviceControl.OnDoubleClick): the light asks whether it is
        // connected, and once it is, the page turns it on and dims it.
        [Fact]
        public void TheLightsControlPageTurnsItOnAndDimsIt()
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    Device light = system.ItemManager.DeviceFromID(9);
                    Assert.True(light.HasControlsControl);
                    using (var form = new Form())
                    {
                        Control page = light.ControlsControl;
                        page.Dock = DockStyle.Fill;
                        form.Controls.Add(page);
                        form.Show();
                        Assert.True(Pump(() => page.Enabled, 5000), "the page stayed disabled");

                        Func<string> level = () => System.Text.RegularExpressions.Regex.Match(director.Send("GetDeviceState", "iddevice", "9"),
                            @"<command>SET_LEVEL</command>.*?<static>(\d+)</static>").Groups[1].Value;
                        MethodInfo mouseUp = typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic);
                        var click = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
                        mouseUp.Invoke(page.Controls.Find("c4ButtonOn", true).Single(), new object[] { click });
                        Assert.True(Pump(() => level() == "100", 5000), "the light was not turned on");
                        ((NumericUpDown)page.Controls.Find("numericLevel", true).Single()).Value = 40;
                        mouseUp.Invoke(page.Controls.Find("c4ButtonLevel", true).Single(), new object[] { click });
                        Assert.True(Pump(() => level() == "40", 5000), "the light was not dimmed");
                    }
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }
    }
}
