using System.IO;
using System.Linq;
using Quasario.Client;
using Quasario.Tests.Support;
using Xunit;

namespace Quasario.Tests.Client
{
    public class DriverFileTests
    {
        [Fact]
        public void ReadsTheDriverFileOfTheDirectorsTv()
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    Device tv = system.ItemManager.GetDevicesByFilename("tv.c4i").Cast<Device>().Single(d => d.Name == "TV");
                    ConfigInfo info = tv.ConfigInfo;
                    Assert.NotNull(info);
                    Assert.Same(info, system.ConfigDataManager.GetConfigInfoByFilename("tv"));
                    Assert.Equal("tv.c4i", info.Filename);
                    Assert.Equal(Path.GetFullPath(Path.Combine(FileManager.ConfigDataLocation, "tv.c4i")), info.Path);
                    Assert.Equal("TV", info.Name);
                    Assert.Equal("c4:tv", info.DeviceType);
                    Assert.Equal(3, info.Version);
                    Assert.Equal(C4DriverType.driver, info.DriverType);
                    Assert.True(info.ReadOnly);
                    Assert.Contains("Audio/Video", info.Categories);
                    Assert.Contains(system.ConfigDataManager.GetConfigInfosByComposerCategory("Audio/Video"), i => i.Filename == "tv.c4i");

                    // The driver manager lists it as installed with the program and used by the project.
                    DriverInfo listed = new DriverManager(null, null, false).GetDriverList().Single(d => d.Filename == "tv.c4i");
                    Assert.True(listed.IsInProject);
                    Assert.Equal(DriverStatus.ReadOnly, listed.DrvStatus);
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }
    }
}
