using System.Threading;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using Quasario.Tests.Support;
using Xunit;

namespace Quasario.Tests.Drivers
{
    public class MediaServiceTests
    {
        // The media service's Control page builds its navigator from the driver file's UI and opens
        // the first tab, whose list screen asks the device for its items: a DEVICE_CMD (CMD GetLibrary)
        // that the Director records and sends back as the device's data.
        [Fact]
        public void TheNavigatorAsksTheDeviceForTheFirstTabsList()
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    Device device = system.ItemManager.DeviceFromID(1026);
                    Assert.Equal("mediaservice.c4i", device.ConfigDataFile);
                    var driver = Assert.IsAssignableFrom<DriverBase>(device.Driver);
                    string fromDirector = "";
                    driver.DataFromDevice += data => fromDirector += data;

                    using (var form = new Form())
                    {
                        form.Show();
                        Control page = driver.CreateControl(DriverControlType.Control);
                        form.Controls.Add(page);
                        string state = "";
                        for (int i = 0; i < 100 && !(fromDirector.Contains("GetLibrary") && state.Contains("<command>DEVICE_CMD</command>")); i++)
                        {
                            Application.DoEvents();
                            Thread.Sleep(100);
                            state = director.Send("GetDeviceState", "iddevice", "1026");
                        }
                        Assert.Contains("<command>DEVICE_CMD</command>", state);
                        Assert.Contains("GetLibrary", fromDirector);
                        form.Controls.Remove(page);
                        page.Dispose();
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
