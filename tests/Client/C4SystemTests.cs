using System.Linq;
using System.Threading;
using Quasario.Client;
using Quasario.Tests.Support;
using Xunit;

namespace Quasario.Tests.Client
{
    public class C4SystemTests
    {
        [Fact]
        public void ReadsTheProjectAndFollowsAChangeMadeOnTheDirector()
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    Assert.True(system.Connected);
                    var rooms = system.ItemManager.GetRoomsInItem(system.SystemRoot).Cast<Room>().Select(r => r.Name).ToList();
                    Assert.Contains("Living Room", rooms);
                    Assert.Contains("Kitchen", rooms);
                    Device tv = system.ItemManager.GetDevicesByFilename("tv.c4i").Cast<Device>().Single(d => d.Name == "TV");
                    Assert.Equal("Living Room", tv.Room.Name);

                    var changed = new ManualResetEventSlim();
                    ItemChangedEventHandler handler = item => { if (item.ID == tv.ID && item.Name == "Big TV") changed.Set(); };
                    system.ItemChanged += handler;
                    Assert.Contains("result=\"1\"", director.Send("RenameItem", "id", tv.ID.ToString(), "name", "Big TV"));
                    Assert.True(Ui.Pump(() => changed.IsSet, 10000), "no ItemChanged for the rename");
                    system.ItemChanged -= handler;
                    Assert.Equal("Big TV", system.ItemManager.DeviceFromID(tv.ID).Name);
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }

        [Fact]
        public void EventsTurnedOffNoLongerReachTheClientUntilTurnedOnAgain()
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    Device tv = system.ItemManager.GetDevicesByFilename("tv.c4i").Cast<Device>().Single(d => d.Name == "TV");
                    system.Controller.EnableEvents(false);
                    Assert.Contains("result=\"1\"", director.Send("RenameItem", "id", tv.ID.ToString(), "name", "Big TV"));
                    // The Director sends a change's events before it answers the next request.
                    system.Controller.GetDirectorInfo();
                    Assert.Equal("TV", system.ItemManager.DeviceFromID(tv.ID).Name);

                    system.Controller.EnableEvents(true);
                    Assert.Contains("result=\"1\"", director.Send("RenameItem", "id", tv.ID.ToString(), "name", "Bigger TV"));
                    system.Controller.GetDirectorInfo();
                    Assert.Equal("Bigger TV", system.ItemManager.DeviceFromID(tv.ID).Name);
                }
                finally
                {
                    system.Controller.EnableEvents(true);
                    system.Disconnect();
                }
            }
        }
    }
}
