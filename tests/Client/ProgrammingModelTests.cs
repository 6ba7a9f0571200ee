using System.Linq;
using System.Xml.Linq;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Tests.Support;
using Xunit;

namespace Quasario.Tests.Client
{
    public class ProgrammingModelTests
    {
        private static XElement Reply(DirectorStandIn director, string name, params string[] pairs)
        {
            return XElement.Parse(director.Send(name, pairs));
        }

        [Fact]
        public void BindsAddsAVariableAndChangesAnEventsProgrammingOnTheDirector()
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    // Bind the TV's audio output to the receiver's free CD input.
                    Binding changed = null;
                    BindingChangedEventHandler onChanged = b => { if (b.DeviceID == 8 && b.ID == 4002) changed = b; };
                    system.BindingChanged += onChanged;
                    system.BindingManager.Bind(7, 4000, 8, 4002, "STEREO");
                    Assert.True(Ui.Pump(() => changed != null, 10000), "no BindingChanged");
                    system.BindingChanged -= onChanged;
                    var input = (ConsumerBinding)system.BindingManager.GetBinding(8, 4002);
                    Assert.Equal(7, input.Provider.DeviceID);
                    Assert.Equal(4000, input.Provider.ID);
                    Assert.True(((ConsumerBinding)changed).Bound);
                    XElement cdIn = Reply(director, "GetBindings").Descendants("binding")
                        .Single(b => (int)b.Element("deviceid") == 8 && (int)b.Element("bindingid") == 4002);
                    Assert.Equal("7", (string)cdIn.Element("boundto").Element("deviceid"));
                    Assert.Equal("STEREO", (string)cdIn.Element("boundto").Element("class"));

                    // A user variable.
                    Variable away = system.VariableManager.AddVariable("AWAY", "0", VariableType.BOOL, false, "Nobody home");
                    system.VariableManager.ModifyVariable(away, "value", "1");
                    Assert.Equal("1", system.VariableManager.GetVariable(VariableManager.VariableAgentID, away.VariableID).Value);
                    XElement stored = Reply(director, "GetVariables").Descendants("variable").Single(v => (string)v.Element("name") == "AWAY");
                    Assert.Equal(VariableManager.VariableAgentID, (int)stored.Element("deviceid"));
                    Assert.Equal("BOOL", (string)stored.Element("type"));
                    Assert.Equal("1", (string)stored.Element("value"));

                    // Add a command to the TV's event 1, move it before the one there, remove it.
                    CodeItem root = system.CodeItemManager.GetCodeItems(system.ItemManager.ItemFromID(7), 1);
                    CodeItem first = (CodeItem)root.CodeItems[0];
                    int added = system.CodeItemManager.AddCodeItem(root, null, CodeItemType.Command, 10, 0, "Thermostat: Set setpoint to 20",
                        "<devicecommand><command>SET_SETPOINT</command></devicecommand>");
                    CodeItem command = (CodeItem)system.CodeItemManager.GetCodeItems(7, 1).CodeItems[1];
                    Assert.Equal(added, command.ID);
                    Assert.Equal(10, command.DeviceID);
                    system.CodeItemManager.MoveCodeItem(command, root, first);
                    Assert.Equal(new[] { added, first.ID }, system.CodeItemManager.GetCodeItems(7, 1).CodeItems.Cast<CodeItem>().Select(c => c.ID));
                    XElement code = Reply(director, "GetCodeItems", "deviceid", "7", "eventid", "1");
                    Assert.Equal(new[] { added, first.ID }, code.Elements("codeitems").Elements("codeitem").Select(c => (int)c.Element("id")));
                    Assert.Equal("10", (string)code.Descendants("codeitem").First().Element("data").Element("iddevice"));
                    system.CodeItemManager.RemoveCodeItem(command);
                    code = Reply(director, "GetCodeItems", "deviceid", "7", "eventid", "1");
                    Assert.Equal(new[] { first.ID }, code.Elements("codeitems").Elements("codeitem").Select(c => (int)c.Element("id")));
                    Assert.Single(system.CodeItemManager.GetCodeItems(7, 1).CodeItems);
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }
    }
}
