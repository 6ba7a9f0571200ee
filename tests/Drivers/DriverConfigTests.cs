using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Tests.Support;
using Xunit;

namespace Quasario.Tests.Drivers
{
    public class DriverConfigTests
    {
        // blind_ir's Up IR code (its IR.UP).
        private const int UpCode = 0x71;

        [Fact]
        public void ABlindDriverKeepsItsConfigurationAndSendsItsCommandsToTheDirector()
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    // A blind added on the Director, in the Living Room (item 5), gets the driver its driver file names.
                    string added = director.Send("AddItem", "parentid", "5", "type", "6", "name", "Bedroom Blind", "c4i", "blind_ir.c4i");
                    int id = int.Parse(Regex.Match(added, @"<id>(\d+)</id>").Groups[1].Value);
                    Device blind = null;
                    for (int i = 0; i < 100 && blind == null; i++)
                    {
                        blind = system.ItemManager.DeviceFromID(id);
                        if (blind == null) Thread.Sleep(100);
                    }
                    Assert.NotNull(blind);
                    var driver = Assert.IsType<blind_ir.Driver>(blind.Driver);
                    Assert.Equal("Bedroom Blind", driver.Name);

                    // Its configuration, written and read into a fresh driver.
                    driver.AddConfig("irsettings", "carrier=38000");
                    driver.CommandCodes[UpCode].Pattern = "0000 006D 0022 0002 0157 00AC";
                    var xml = new StringBuilder();
                    using (var writer = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
                    {
                        driver.GetConfigData(writer);
                    }
                    var doc = new XmlDocument();
                    doc.LoadXml(xml.ToString());
                    var copy = new blind_ir.Driver();
                    copy.LoadConfigData(doc.DocumentElement);
                    Assert.Equal("Bedroom Blind", copy.Name);
                    Assert.Equal("carrier=38000", copy.GetConfig("irsettings"));
                    Assert.True(copy.GetBoolCapability("can_stop"));
                    Assert.Equal(ControlMethod.IR, copy.DriverControlMethod);
                    Assert.Equal("0000 006D 0022 0002 0157 00AC", copy.CommandCodes[UpCode].Pattern);
                    Assert.Equal(new[] { 1, 5001 }, copy.Connections.Values.Cast<DriverConnection>().Select(c => c.ID).OrderBy(x => x));

                    // A command from the driver goes out through SendToDevice, which the client hands to the Director.
                    driver.SendCommandToDriver("UP");
                    string state = "";
                    for (int i = 0; i < 100 && !state.Contains("<command>UP</command>"); i++)
                    {
                        Thread.Sleep(100);
                        state = director.Send("GetDeviceState", "iddevice", id.ToString());
                    }
                    Assert.Contains("<command>UP</command>", state);
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }

        [Fact]
        public void AnIpTunerSavedWithItsTcpIpLinkTellsTheTunerItIsNotOnZigBee()
        {
            using (var director = new DirectorStandIn())
            {
                // The IP tuner's configuration as the Director keeps it: its 6001 link is the TCP/IP one.
                director.Send("SetItemData", "id", "1062", "data", "<config><connections><connection><id>6001</id><type>4</type><connectionname>TCP/IP</connectionname>"
                    + "<consumer>True</consumer><classes><class><classname>TCPIP</classname></class></classes></connection></connections></config>");
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    Assert.NotNull(system.ItemManager.DeviceFromID(1062).Driver);
                    var told = new Regex("<command>IS_ZIGBEE</command>.*<static>False</static>");
                    Assert.True(Ui.Pump(() => told.IsMatch(director.Send("GetDeviceState", "iddevice", "1062")), 10000), "the tuner was not told it is not on ZigBee");
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }
    }
}
