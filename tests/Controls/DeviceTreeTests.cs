using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Tests.Support;
using Xunit;

namespace Quasario.Tests.Controls
{
    public class DeviceTreeTests
    {
        [Fact]
        public void ShowsTheProjectsRoomsAndDevicesAndFollowsADeviceAddedOnTheDirector()
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    using (var tree = new DeviceTree())
                    {
                        tree.Initialize(ItemFilter.Devices | ItemFilter.ShowSystemAgent);
                        tree.DTExpandAll();

                        var rows = Enumerable.Range(0, tree.GetItemCount()).Select(i => tree.GetModelObject(i)).OfType<SystemItem>().ToList();
                        var names = rows.Select(item => item.Name).ToList();
                        Assert.Contains("Living Room", names);
                        Assert.Contains("Kitchen", names);
                        Assert.Contains("TV", names);
                        Assert.Contains("Thermostat", names);
                        // The project's agents stand once each under the project, beside its sites.
                        Assert.Single(names, "Intercom");
                        Device tv = rows.OfType<Device>().Single(d => d.Name == "TV");
                        Assert.Equal("Living Room", ((SystemItem)tree.GetParent(tv)).Name);
                        Room kitchen = rows.OfType<Room>().Single(r => r.Name == "Kitchen");

                        var added = new ManualResetEventSlim();
                        TreeChangedEventHandler handler = () =>
                        {
                            if (tree.GetChildren(kitchen).OfType<SystemItem>().Any(item => item.Name == "Pantry Light"))
                                added.Set();
                        };
                        tree.TreeChanged += handler;
                        Assert.Contains("result=\"1\"", director.Send("AddItem", "parentid", kitchen.ID.ToString(), "type", "6", "name", "Pantry Light", "c4i", "light.c4i"));
                        Assert.True(Ui.Pump(() => added.IsSet, 10000), "the tree did not show the device added on the Director");
                        tree.TreeChanged -= handler;
                    }
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }

        // The colour dialog as a light opens it before it has reported a temperature (its range 500 K to 20000 K, no
        // target): the temperature it reports is the one its picker shows, the picker's lowest.
        [Fact]
        public void TheColourDialogReportsTheTemperatureItsPickerShows()
        {
            using (var dialog = new CustomColorDialog { MinTemperature = 500, MaxTemperature = 20000 })
            {
                dialog.ColorModesAllowed = CustomColorDialog.AllowedColorModes.Temperature;
                dialog.ColorModeSelected = CustomColorDialog.ColorMode.Temperature;
                dialog.Show();
                TemperaturePicker picker = Ui.All(dialog).OfType<TemperaturePicker>().Single();
                Assert.Equal(1200, picker.Temperature);
                Assert.Equal(1200, dialog.Temperature);
                dialog.Close();
            }
        }

        // The project's engraving defaults: a finish chosen there and Finish close the dialog with OK once the
        // keypads have been given the defaults.
        [Fact]
        public void TheProjectEngravingDialogClosesWithOkAfterApplyingTheDefaults()
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    using (var form = new ConfirmProjectEngravingForm())
                    using (Ui.Answer(("ConfirmProjectEngravingForm", f =>
                    {
                        ((ComboBox)f.Controls.Find("EngravingFinish", true).Single()).SelectedIndex = 1;
                        ((Button)f.Controls.Find("_finishButton", true).Single()).PerformClick();
                    })))
                    {
                        Assert.Equal(DialogResult.OK, form.ShowDialog());
                    }
                    Assert.True(Ui.Pump(() => director.Send("GetDeviceState", "iddevice", "1027").Contains("SET_ENGRAVING_DEFAULTS"), 10000),
                        "the keypad was not given the defaults");
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }
    }
}
