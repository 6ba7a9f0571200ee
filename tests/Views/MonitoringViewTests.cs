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
                    // As DesignerForm.LoadView does: the assembly from the program folder, the type by name, Initialize(0).
                    string bin = Path.GetDirectoryName(new Uri(typeof(DirectorStandIn).Assembly.CodeBase).LocalPath);
                    Assembly assembly = Assembly.LoadFrom(Path.Combine(bin, "Quasario.Designer.Monitoring.dll"));
                    var view = (DesignerView)Activator.CreateInstance(assembly.GetType("Quasario.Designer.Monitoring.MonitoringView", true));
                    view.Initialize(0);
                    Assert.Equal("Monitoring", view.Name);

                    using (var form = new Form { Width = 1000, Height = 700 })
                    {
                        view.NavControl.Dock = DockStyle.Left;
                        view.ClientControl.Dock = DockStyle.Fill;
                        form.Controls.Add(view.ClientControl);
                        form.Controls.Add(view.NavControl);
                        form.Show();
                        Pump(() => false, 300);

                        DeviceTreeSearch search = All(view.NavControl).OfType<DeviceTreeSearch>().Single();
                        DeviceTree tree = search.GetDeviceTree();
                        tree.DTExpandAll();
                        var rows = Enumerable.Range(0, tree.GetItemCount()).Select(i => tree.GetModelObject(i)).OfType<SystemItem>().ToList();
                        Assert.Contains("Thermostat", rows.Select(item => item.Name));
                        Room livingRoom = rows.OfType<Room>().Single(r => r.Name == "Living Room");

                        // Selecting the room in the tree shows its devices in the list tab.
                        search.SelectedObject = livingRoom;
                        Func<IEnumerable<string>> tiles = () => All(view.ClientControl).Where(c => c.GetType().Name == "DeviceControl")
                            .SelectMany(c => c.Controls.OfType<Label>()).Select(l => l.Text).ToList();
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

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        /// <summary>
        /// Runs the message loop until the condition holds or the time is up.
        /// </summary>
        private static bool Pump(Func<bool> condition, int milliseconds)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                if (condition())
                    return true;
                System.Threading.Thread.Sleep(20);
            }
            return condition();
        }
    }
}
