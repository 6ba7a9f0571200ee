using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using Quasario.Tests.Support;
using Xunit;
using static Quasario.Tests.Support.Ui;

namespace Quasario.Tests.Drivers
{
    public class LuaDriverTests
    {
        // One row per Lua driven device of the Director stand-in's project: the control on its
        // Properties page (the Lua driver's own, or the custom page it holds, named by type) that is
        // pressed, found by name or text, and the command that reaches the Director.
        [Theory]
        [InlineData(1135, "luagen.c4i", "lua_gen.PropertiesControl", "Refresh", "LUA_ACTION")]
        [InlineData(1135, "luagen.c4i", "lua_gen.LuaPropertyStringControl", "Set_button", "UPDATE_PROPERTY")]
        [InlineData(1040, "fenvotor.c4i", "fenvotor.PropertiesControl", "buttonSetLatency", "SET_AUDIO_LATENCY")]
        [InlineData(1082, "avswitch_ip_c4Evtalin.c4i", "avswitch_ip_c4Evtalin.PropertiesControl", "checkBoxMute", "SET_OUTPUTS")]
        [InlineData(1206, "securitysystem_232_ademco_vista250.c4i", "securitysystem_232_ademco_vista250.PropertiesControl", "checkBox1", "DebugToggle")]
        [InlineData(1207, "securitysystem_232_dsc_power832.c4i", "securitysystem_232_dsc_power832.PropertiesControl", "checkBox1", "DebugToggle")]
        public void ALuaDeviceOpensItsPagesAndItsPropertiesPageReachesTheDirector(int id, string c4i, string pageType, string control, string command)
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    Device device = system.ItemManager.DeviceFromID(id);
                    Assert.Equal(c4i, device.ConfigDataFile);
                    var driver = Assert.IsAssignableFrom<lua_gen.Driver>(device.Driver);

                    using (var form = new Form())
                    {
                        form.Show();
                        // The framework has no page for Advanced, which the Lua driver claims.
                        foreach (DriverControlType type in Enum.GetValues(typeof(DriverControlType)).Cast<DriverControlType>().Distinct().Where(t => t != DriverControlType.Advanced && driver.HasControl(t)))
                        {
                            Control page = driver.CreateControl(type);
                            // Without commands of its own the Lua driver offers the framework's list, none here.
                            if (page == null && type == DriverControlType.Commands && driver.GenericCommands.Count == 0)
                                continue;
                            Assert.True(page != null, type + " page");
                            form.Controls.Add(page);
                            Application.DoEvents();
                            if (type == DriverControlType.Properties)
                            {
                                Control custom = All(form).Concat(new[] { page }).First(c => c.GetType().FullName == pageType);
                                if (control != null)
                                {
                                    Control pressed = All(custom).Single(c => c.Name == control || c.Text == control);
                                    // A page enables its controls once it has what their handlers need.
                                    Assert.True(Pump(() => pressed.Enabled, 10000), control + " enabled");
                                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pressed, new object[] { EventArgs.Empty });
                                }
                            }
                            form.Controls.Remove(page);
                            page.Dispose();
                        }
                    }
                    if (command != null)
                    {
                        string state = "";
                        Pump(() => (state = director.Send("GetDeviceState", "iddevice", id.ToString())).Contains("<command>" + command + "</command>"), 10000);
                        Assert.Contains("<command>" + command + "</command>", state);
                    }
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }

        [Fact]
        public void TheDigitalMediaPageReopensWithTheSettingsTheDirectorKept()
        {
            using (var director = new DirectorStandIn())
            using (var form = new Form())
            {
                C4System system = C4System.Instance;
                form.Show();
                // Latency profile 2 is set and the playlist clearing turned off and on again; a new
                // connection (new drivers) reopens the page, which reads them back from the Director.
                for (int connection = 0; connection < 2; connection++)
                {
                    Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                    try
                    {
                        Control page = system.ItemManager.DeviceFromID(1040).Driver.CreateControl(DriverControlType.Properties);
                        form.Controls.Add(page);
                        Control set = null;
                        Assert.True(Pump(() => (set = All(page).FirstOrDefault(c => c.Name == "buttonSetLatency")) != null && set.Enabled, 10000), "the page did not open");
                        var latency = (ComboBox)All(page).Single(c => c.Name == "comboBoxLatencyProfile");
                        var clear = (CheckBox)All(page).Single(c => c.Name == "ClearPlaylist_checkbox");
                        if (connection == 0)
                        {
                            latency.SelectedIndex = 2;
                            MethodInfo click = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
                            foreach (Control pressed in new Control[] { set, clear, clear })
                                click.Invoke(pressed, new object[] { EventArgs.Empty });
                        }
                        else
                        {
                            Assert.Equal(2, latency.SelectedIndex);
                            Assert.True(clear.Checked);
                        }
                        form.Controls.Remove(page);
                        page.Dispose();
                    }
                    finally
                    {
                        system.Disconnect();
                    }
                }
            }
        }

        private static XmlElement Xml(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        [Fact]
        public void CommandsThatShareASortOrderAreAllListed()
        {
            var driver = new lua_gen.Driver();
            driver.LoadConfigData(Xml("<config><commands>"
                + "<command><name>ON</name><description>Turn NAME on</description><sort_order>1</sort_order></command>"
                + "<command><name>OFF</name><description>Turn NAME off</description><sort_order>1</sort_order></command>"
                + "</commands></config>"));
            using (var form = new Form())
            {
                form.Show();
                Control page = driver.CreateControl(DriverControlType.Commands);
                form.Controls.Add(page);
                Application.DoEvents();
                var list = (ComboBox)All(page).Single(c => c.Name == "CommandList_comboBox");
                Assert.Equal(new[] { "ON", "OFF" }, list.Items.Cast<object>().Select(item => item.ToString()));
            }
        }

        [Fact]
        public void ACommandParameterKeepsItsValueWhenItsEditorOpens()
        {
            // A ranged integer set to 7 in 5..10, and a string bound to a variable.
            var level = (lua_gen.ParameterRangedInteger)lua_gen.ParameterBase.CreateNewParameter(Xml("<param><name>Level</name><type>RANGED_INTEGER</type><minimum>5</minimum><maximum>10</maximum></param>"), 1);
            level.ParamValue = "7";
            var text = (lua_gen.ParameterString)lua_gen.ParameterBase.CreateNewParameter(Xml("<param><name>Text</name><type>STRING</type></param>"), 2);
            text.CurValue = "Hello";
            text.DevID = 10;
            text.VarID = 12;
            new lua_gen.ParameterRIntegerControl(level, null).Dispose();
            new lua_gen.ParameterStringControl(text, null).Dispose();
            Assert.Equal(7, level.CurValue);
            Assert.Equal(new[] { 10, 12 }, new[] { text.DevID, text.VarID });
        }
    }
}
