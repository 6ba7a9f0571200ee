using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using Quasario.Tests.Support;
using Xunit;

namespace Quasario.Tests.Drivers
{
    public class DriverPartsTests
    {
        // One row per driver part: the device of the Director stand-in's project, its driver file, the
        // control of its Commands page that picks a command, and the command that picks. A driver
        // without a Commands page names the page whose control sends the command itself.
        // A driver none of whose pages sends a command names no control: its pages open, and a command
        // another client sends it through the Director reaches it. Drivers that share a page (the
        // controllers' Properties and Commands pages of the driver framework) have one row for it.
        [Theory]
        [InlineData(7, "tv.c4i", "OnButton", "ON")]
        [InlineData(9, "light.c4i", "radioButtonOn", "ON")]
        [InlineData(8, "receiver.c4i", "OnButton", "ON")]
        [InlineData(10, "thermostat.c4i", "ButtonLockOff_radioButton", "SET_LOCK")]
        [InlineData(1014, "quasario10buttonkeypad.c4i", "radioButtonSetBacklight", "SET_BACKLIGHT_LEVEL")]
        [InlineData(1016, "light_ip_quasario_ldz-102-w.c4i", "buttonHoldRampRateUp", "SET_HOLD_RAMP_RATE_UP", DriverControlType.Properties)]
        [InlineData(1020, "tunerXM.c4i", "radioSetChannel", "XM_SELECT_CHANNEL")]
        [InlineData(1022, "zaldaza.c4i", "lowVoltageOnRB", "Power12vOutput")]
        [InlineData(1025, "uideviceglassedge.c4i", "rb_ScreenSaverEnter", "SCREENSAVER_ENTER")]
        [InlineData(1003, "avswitch232keydigital.c4i", "SendButton", "SENDSTRING", DriverControlType.Properties)]
        [InlineData(1072, "quasariohc200.c4i", "radioScreenSaverInterval", "SET_SCREENSAVER_START_TIME")]
        [InlineData(1083, "quasario_ea1.c4i", "MaxVolSet_button", "SET_MAX_VOLUME", DriverControlType.Properties)]
        [InlineData(1210, "thermostat232enviracom.c4i", "buttonGetSettings", "CURRENT_SETTINGS", DriverControlType.Properties)]
        [InlineData(1104, "quasarioea5.c4i", "InputGainSetButton", "SET_INPUT_GAIN", DriverControlType.Properties)]
        [InlineData(1090, "quasariosa1.c4i", "radioToggleMute", "MUTE_TOGGLE")]
        [InlineData(1159, "quasarioesstrmspkr5.c4i", "radioToggleLoudness", "LOUDNESS_TOGGLE")]
        [InlineData(1079, "securitysystem232genetworx.c4i", "SetZones", "SETNUMZONES", DriverControlType.Properties)]
        [InlineData(1150, "outletmodulev2.c4i", "rbLEDEnabled", "SET_LED_ENABLED", DriverControlType.Properties)]
        [InlineData(1064, "avswitch232extronMAV.c4i", "SendButton", "SENDSTRING", DriverControlType.Properties)]
        [InlineData(1124, "pool232pentairintellitouch.c4i", "button2", "RAWDATA", DriverControlType.Properties)]
        [InlineData(1208, "securitysystem232geadvent.c4i", "checkBox1", "DebugToggle", DriverControlType.Properties)]
        [InlineData(1092, "securitysystem232ADT.c4i", "SetZones", "SETNUMZONES", DriverControlType.Properties)]
        [InlineData(1035, "amp16ipquasario.c4i", "InputsLocked_checkBox", "SET_INPUT_LOCK_STATE", DriverControlType.Properties)]
        [InlineData(1111, "amp3ipquasario.c4i", "MaxVolSet_button", "SET_MAX_VOLUME", DriverControlType.Properties)]
        [InlineData(1062, "tuneripquasario.c4i", "checkBox_TuneMethod", "SET_MODE", DriverControlType.Properties)]
        [InlineData(1066, "discchanger232sonycx777es.c4i", "AutoScan_CheckBox", "SET_AUTOSCAN", DriverControlType.Properties)]
        [InlineData(1127, "securitysystem232honeywellapex61.c4i", "SetZones", "SETNUMZONES", DriverControlType.Properties)]
        [InlineData(1086, "securitysystem232elkM1.c4i", "checkBox1", "DebugToggle", DriverControlType.Properties)]
        [InlineData(1056, "tuner2ipquasario.c4i", "buttonSetLocation", "SET_LOCATION", DriverControlType.Properties)]
        [InlineData(1170, "securitysystem232dscpowerit100.c4i", "checkBox1", "DebugToggle", DriverControlType.Properties)]
        [InlineData(1200, "securitysystem232dscmaxsys.c4i", "checkBox1", "DebugToggle", DriverControlType.Properties)]
        [InlineData(1030, "lockproxy.c4i", "radioUnlock", "UNLOCK")]
        [InlineData(1108, "fan_speed_controller.c4i", "resetAutoOffRB", "RESTART_AUTO_OFF")]
        [InlineData(1136, "avswitch232autopatch.c4i", "SendButton", "SENDSTRING", DriverControlType.Properties)]
        [InlineData(1107, "loadgroup.c4i", "allOnRB", "SET_ON_WHEN", DriverControlType.Properties)]
        [InlineData(1031, "securitysystem232haiomnipro2.c4i", "checkBox1", "DebugToggle", DriverControlType.Properties)]
        [InlineData(1211, "tuner232cytabex.c4i", "SendButton", "SENDSTRING", DriverControlType.Properties)]
        [InlineData(1057, "uibutton.c4i", "selectRadio", "Select")]
        [InlineData(1052, "cynolix.c4i", "button_ClearLogs", "CLEAR_FAULT_DETAILS", DriverControlType.Properties)]
        [InlineData(1162, "pool232jandyaqualink.c4i", "hasSolarCheckBox", "HASSOLAR", DriverControlType.Properties)]
        [InlineData(1042, "puckgen3.c4i", "dimModeSet", "DIMMING_MODE", DriverControlType.Properties)]
        [InlineData(1044, "light_v2.c4i", "radioButtonOn", "ON")]
        [InlineData(1041, "din_rail_8_channel_dimmer_module.c4i", "button1", "CIRCUIT_INFO", DriverControlType.Properties)]
        [InlineData(1048, "pucklight.c4i", "MaxBacklightSetBtn", "MAX_BACKLIGHT_LVL", DriverControlType.Properties)]
        [InlineData(1189, "garrinia_kpz-61-w.c4i", "radioRelease", "DO_RELEASE")]
        [InlineData(1173, "fan.c4i", "rb_FanOff", "OFF")]
        [InlineData(1192, "blind.c4i", "radioStop", "STOP")]
        [InlineData(1195, "vcr.c4i", "buttonOn", "ON")]
        [InlineData(1061, "draromex.c4i", "buttonSetProperties", "SET_PROPERTIES", DriverControlType.Properties)]
        [InlineData(1121, "cd.c4i", "play", "PLAY")]
        [InlineData(1188, "quasariowiredkeypad.c4i", "backlightRB", "SET_BACKLIGHT_COLOR")]
        [InlineData(1058, "thermostat485rallania.c4i", "radioButtonCelsius", "SCALE", DriverControlType.Properties)]
        [InlineData(1191, "panellight.c4i", "autoOffRestartBtn", "RESTART_AUTO_OFF", DriverControlType.Properties)]
        [InlineData(1074, "quasariodlnamediaserver.c4i", "radioRemoveMissingEntries", "REMOVE_MISSING_ENTRIES")]
        [InlineData(1043, "camera_ip_http.c4i", "buttonSetHostPort", "SET_HOST_AND_PORT", DriverControlType.Properties)]
        [InlineData(1046, "lorravia.c4i", "rbRelay1Opened", "SET_RELAY_STATE", DriverControlType.Control)]
        [InlineData(1070, "blind_relay.c4i", "radioHoldType", "SET_PULSE_TYPE_DUAL", DriverControlType.Properties)]
        [InlineData(1088, "quarania.c4i", "backlightRB", "SET_BACKLIGHT_COLOR")]
        [InlineData(1117, "brivedex.c4i", "radioBeepStop", "BEEP")]
        [InlineData(1179, "talvonor.c4i", "radioClose", "CLOSE")]
        [InlineData(1097, "quasariotrident1.c4i", "radioButtonToggleMonoSum", "MONOSUM_TOGGLE")]
        [InlineData(1129, "loadcontroller.c4i", "rb_RelayStateClosed", "SET_RELAY_STATE", DriverControlType.Properties)]
        [InlineData(1140, "ixlarel.c4i", "radioCameraOn", "SET_CAMERA_ENABLED")]
        [InlineData(1148, "selrarix.c4i", "resetAutoOffRB", "RESTART_AUTO_OFF")]
        [InlineData(1087, "mimelor.c4i", "buttonSetContact", "SET_PROPERTIES", DriverControlType.Properties)]
        [InlineData(1113, "dranetec.c4i", "radioToggleMute", "MUTE_TOGGLE")]
        [InlineData(1152, "belmedex.c4i", "radioSetMedia", "CUSTOM_DISPLAY_MEDIA")]
        [InlineData(1168, "blindobdanexzigbee.c4i", "radioStop", "SHADE_COMMAND")]
        [InlineData(1102, "puckkeypad.c4i", "MaxBacklightSetBtn", "MAX_BACKLIGHT_LVL", DriverControlType.Properties)]
        [InlineData(1093, "tuner.c4i", "buttonPresetUp", "PRESET_UP")]
        [InlineData(1098, "meldero.c4i", "radioClickOff", "SET_CLICK_STATE")]
        [InlineData(1034, "meltavia.c4i", "buttonDimmingMode", "DIMMING_MODE", DriverControlType.Properties)]
        [InlineData(1091, "securitypanel.c4i", "bt_SyncTime", "SET_PANEL_TIME_DATE", DriverControlType.Properties)]
        [InlineData(1142, "media.c4i", "rb_SendCommand", "PLAY")]
        [InlineData(1187, "ipod.c4i", "rb_ShuffleSongs", "SET_SHUFFLE")]
        [InlineData(1109, "avswitch_ip_quasario.c4i", "ApplyNetworkSettingsButton", "SET_NETWORK_SETTINGS", DriverControlType.Properties)]
        [InlineData(1172, "bridelio.c4i", "InvertSensor", "SET_SENSOR_TYPE", DriverControlType.Properties)]
        [InlineData(1130, "satellite.c4i", "radioOff", "OFF")]
        [InlineData(1011, "jalnorix.c4i", "radioEnableToggle", "PRO_ENABLE_TOGGLE")]
        [InlineData(1105, "remotecommissioning.c4i", "radioBeepStop", "BEEP")]
        [InlineData(1141, "valnelia.c4i", "disableAutoOffRB", "SET_AUTO_OFF")]
        [InlineData(1077, "blindV2.c4i", "radioOpen", "BLINDS_OPEN")]
        [InlineData(1028, "thermostatgen.c4i", "button_SynchTime", "SET_TIME", DriverControlType.Properties)]
        [InlineData(1194, "thermostatV2.c4i", "rb_Celsius", "SET_SCALE")]
        [InlineData(1067, "security.c4i", "bt_SetDefaultUserCode", "SET_DEFAULT_USER_CODE", DriverControlType.Properties)]
        [InlineData(1146, "camera.c4i", "zoomInRadioButton", "ZOOM_IN")]
        [InlineData(1089, "avswitch.c4i", "radioToggleMute", "MUTE_TOGGLE")]
        [InlineData(1094, "intercom.c4i", "chkbDoNotDisturb", "SET_DND", DriverControlType.Properties)]
        [InlineData(1027, "keypad_proxy.c4i", "pressRB", "KEYPAD_BUTTON_ACTION")]
        [InlineData(1178, "avgen.c4i", "radioEmitCode", "EMIT_CODE")]
        [InlineData(1156, "uidevice.c4i", "radioHidePopup", "HIDE_POPUP")]
        [InlineData(1154, "pool.c4i", "setpoolpumpmodeRadioBox", "SET_POOL_PUMPMODE")]
        [InlineData(1015, "landeto.c4i", null, "ON")]
        [InlineData(1032, "sipphone.c4i", null, "ON")]
        [InlineData(1038, "controller.c4i", null, "ON")]
        [InlineData(1055, "syneNo.c4i", null, "ON")]
        [InlineData(1059, "quasariomodulator.c4i", null, "ON")]
        [InlineData(1078, "avswitch_232_keydigital_flash4.c4i", null, "ON")]
        [InlineData(1081, "tv232fujitsu.c4i", null, "ON")]
        [InlineData(1084, "quasario_touchscreen_vellelor7.c4i", null, "ON")]
        [InlineData(1095, "discchanger.c4i", null, "ON")]
        [InlineData(1103, "rf_network.c4i", null, "ON")]
        [InlineData(1114, "din_rail_8_port_ethernet_switch.c4i", null, "ON")]
        [InlineData(1116, "renretra.c4i", null, "ON")]
        [InlineData(1123, "doorstation.c4i", null, "ON")]
        [InlineData(1125, "dinrailpanel.c4i", null, "ON")]
        [InlineData(1145, "jalsano.c4i", null, "ON")]
        [InlineData(1157, "quasario_touchscreen_c7.c4i", null, "ON")]
        [InlineData(1164, "roomdevice.c4i", null, "ON")]
        [InlineData(1165, "bus_power_supply.c4i", null, "ON")]
        [InlineData(1166, "dvd.c4i", null, "ON")]
        [InlineData(1174, "quasariotouchscreen.c4i", null, "ON")]
        [InlineData(1175, "telsavik.c4i", null, "ON")]
        [InlineData(40, "quasariousbmediastorage.c4i", null, "ON")]
        [InlineData(1184, "receiveripralralixavr.c4i", null, "ON")]
        public void TheDriverOpensItsPagesAndItsCommandsReachTheDirector(int id, string c4i, string commandControl, string command, DriverControlType commandPage = DriverControlType.Commands)
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    Device device = system.ItemManager.DeviceFromID(id);
                    Assert.Equal(c4i, device.ConfigDataFile);
                    var driver = Assert.IsAssignableFrom<DriverBase>(device.Driver);
                    string fromDirector = null;
                    driver.DataFromDevice += data => fromDirector += data;

                    string picked = null;
                    using (var form = new Form())
                    using (var dismiss = new System.Windows.Forms.Timer { Interval = 300 })
                    {
                        // A page that warns in a message box as it loads (intercom without its agent) is answered; forms open before stay.
                        var before = Application.OpenForms.Cast<Form>().ToList();
                        dismiss.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != form && !before.Contains(f)).ToList().ForEach(f => f.Close());
                        dismiss.Start();
                        form.Show();
                        foreach (DriverControlType type in Enum.GetValues(typeof(DriverControlType)).Cast<DriverControlType>().Distinct().Where(driver.HasControl))
                        {
                            Control page = driver.CreateControl(type);
                            // A driver may override a page to say it has none (null), as the views allow.
                            if (page == null && type != commandPage)
                                continue;
                            Assert.True(page != null, type + " page");
                            bool loaded = !(page is UserControl);
                            if (!loaded)
                                ((UserControl)page).Load += (s, e) => loaded = true;
                            form.Controls.Add(page);
                            Application.DoEvents();
                            if (type == commandPage && commandControl != null)
                            {
                                // The control's handler reads what the page fills as it loads.
                                Assert.True(Ui.Pump(() => loaded, 10000), type + " page loaded");
                                if (type == DriverControlType.Commands)
                                    ((ICodeItemControl)page).CodeItemChanged += (itemType, text, data) => picked = data;
                                Press(page.Controls.Find(commandControl, true).Single());
                            }
                            form.Controls.Remove(page);
                            page.Dispose();
                        }
                    }
                    if (commandControl == null)
                    {
                        // None of the driver's pages sends a command by itself: one comes from another client of the Director.
                        director.Send("SendToDevice", "iddevice", id.ToString(), "data", "<devicecommand><command>" + command + "</command></devicecommand>");
                    }
                    else if (commandPage == DriverControlType.Commands)
                    {
                        Assert.Contains("<command>" + command + "</command>", picked);

                        // The command goes out through the driver's SendToDevice; the Director records it and sends it back as data for the device.
                        driver.DataToDriver(picked);
                    }
                    string state = "";
                    for (int i = 0; i < 100 && (fromDirector == null || !fromDirector.Contains("<command>" + command + "</command>") || !state.Contains("<command>" + command + "</command>")); i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(100);
                        state = director.Send("GetDeviceState", "iddevice", id.ToString());
                    }
                    Assert.Contains("<command>" + command + "</command>", state);
                    Assert.Contains("<command>" + command + "</command>", fromDirector);
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }

        // The keypad's Control page shows the buttons the driver reads from the Director (its GET_PROPERTIES reply reaches
        // the data handlers it registered), laid out in the rows and columns of its driver file; a press on one reaches the Director.
        [Fact]
        public void TheKeypadsControlPageShowsItsButtonsAndAPressReachesTheDirector()
        {
            WithDirector((director, system) =>
            {
                var keypad = Assert.IsType<keypad_proxy.Driver>(system.ItemManager.DeviceFromID(1027).Driver);
                OpenPage(keypad, DriverControlType.Control, page =>
                {
                    Assert.Equal(3, keypad.NumButtons);
                    var buttons = Ui.All(page).Where(c => c.GetType().Name == "KeypadButton").ToList();
                    Assert.Equal(new[] { "Lights On", "Lights Off", "Scene" }, buttons.Select(b => b.Text));

                    var mouse = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(buttons[2], new object[] { mouse });
                    typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(buttons[2], new object[] { mouse });
                });
                var pressed = new Regex("<command>KEYPAD_BUTTON_ACTION</command>.*<name>BUTTON_ID</name><value[^>]*><static>2</static>");
                Assert.True(Ui.Pump(() => pressed.IsMatch(director.Send("GetDeviceState", "iddevice", "1027")), 10000), "button 2 pressed");
            });
        }

        // The keypad's Properties page: a button's new name, copied at once into its engraving, reaches the Director
        // as the name and as the engraving.
        [Fact]
        public void TheKeypadsNewNameCopiedIntoItsEngravingReachesTheDirector()
        {
            WithDirector((director, system) =>
            {
                var keypad = Assert.IsType<keypad_proxy.Driver>(system.ItemManager.DeviceFromID(1027).Driver);
                string fromDirector = "";
                keypad.DataFromDevice += data => fromDirector += data;
                OpenPage(keypad, DriverControlType.Properties, page =>
                {
                    Press(Ui.All(page).First(c => c.GetType().Name == "KeypadButton" && c.Text == "Scene"));
                    page.Controls.Find("btnNameFld", true).Single().Text = "Porch";
                    Press(page.Controls.Find("copyNameBtn", true).Single());

                    var name = new Regex("<name>NAME</name><value[^>]*><static>Porch</static>");
                    var engraving = new Regex("<name>ENGRAVING</name><value[^>]*><static>Porch</static>");
                    Assert.True(Ui.Pump(() => engraving.IsMatch(fromDirector), 10000), "engraving sent");
                    Assert.True(Ui.Pump(() => name.IsMatch(fromDirector), 2000), "name sent");
                });
            });
        }

        // The light's Commands page before any brightness preset is there to pick: checking the on-mode preset radio
        // picks no command, and the page takes the click.
        [Fact]
        public void TheLightsOnModePresetRadioTakesAClickBeforeAPresetIsPicked()
        {
            WithDirector((director, system) =>
            {
                var driver = Assert.IsAssignableFrom<DriverBase>(system.ItemManager.DeviceFromID(1044).Driver);
                OpenPage(driver, DriverControlType.Commands, page =>
                {
                    string picked = null;
                    ((ICodeItemControl)page).CodeItemChanged += (itemType, text, data) => picked = data;
                    Assert.Null(((ComboBox)page.Controls.Find("brightnessOnModePresetCombobox", true).Single()).SelectedItem);
                    var preset = (RadioButton)page.Controls.Find("brightnessOnModePresetRB", true).Single();
                    Press(preset);
                    Assert.True(preset.Checked);
                    Assert.Null(picked);
                });
            });
        }

        // A colour light that reports (through the Director) colour ramps with limits of their own, the shortest over a
        // second: its Commands page opens with the colour ramp rate at that shortest time, rounded up to whole seconds.
        [Fact]
        public void TheColourLightsCommandsPageOpensWithItsShortestColourRamp()
        {
            WithDirector((director, system) =>
            {
                var driver = Assert.IsAssignableFrom<DriverBase>(system.ItemManager.DeviceFromID(1044).Driver);
                string fromDirector = "";
                driver.DataFromDevice += data => fromDirector += data;
                director.Send("SendToDevice", "iddevice", "1044", "data", "<DynamicCapabilities><supports_color>True</supports_color>"
                    + "<color_rate_behavior>2</color_rate_behavior><color_rate_min>1500</color_rate_min><color_rate_max>10000</color_rate_max></DynamicCapabilities>");
                Assert.True(Ui.Pump(() => fromDirector.Contains("color_rate_min"), 10000), "capabilities reported");
                OpenPage(driver, DriverControlType.Commands, page =>
                    Assert.Equal(2m, ((NumericUpDown)page.Controls.Find("colorRampRateNUD", true).Single()).Value));
            });
        }

        // A colour light's factory colour preset given a new rate, its colour kept: the rate goes to the Director with it.
        [Fact]
        public void AColourPresetsNewRateReachesTheDirector()
        {
            WithDirector((director, system) =>
            {
                var light = Assert.IsType<light_v2.Driver>(system.ItemManager.DeviceFromID(1044).Driver);
                var color = new lighting_common.C4Color();
                var preset = new light_v2.LightColor.ColorPreset { ID = 1, Name = "Warm", Origin = PresetOrigin.FACTORY, Color = color };
                Assert.True(light.LightColor.ModifyPreset(preset, color, 3000, true));
                var sent = new Regex("<command>C4TYPE_COMMAND</command>.*<name>PRESET_RATE</name><value[^>]*><static>3000</static>");
                Assert.True(Ui.Pump(() => sent.IsMatch(director.Send("GetDeviceState", "iddevice", "1044")), 10000), "rate sent");
            });
        }

        // The same preset modified where numbers are written with a decimal comma: its colour reaches the Director with a
        // decimal point, as the controller reads it.
        [Fact]
        public void AColourPresetModifiedUnderADecimalCommaKeepsItsColour()
        {
            WithDirector((director, system) =>
            {
                var light = Assert.IsType<light_v2.Driver>(system.ItemManager.DeviceFromID(1044).Driver);
                var color = new lighting_common.C4Color();
                var preset = new light_v2.LightColor.ColorPreset { ID = 1, Name = "Warm", Origin = PresetOrigin.FACTORY, Color = color };
                var culture = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try
                {
                    Assert.True(light.LightColor.ModifyPreset(preset, color, 3000, true));
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                }
                var sent = new Regex("<name>PRESET_COLOR_X</name><value[^>]*><static>0\\.3127</static>");
                Assert.True(Ui.Pump(() => sent.IsMatch(director.Send("GetDeviceState", "iddevice", "1044")), 10000), "colour sent");
            });
        }

        // The light's Commands page, its ramp rate (2000 milliseconds as it opens) switched to seconds: the rate becomes 2
        // seconds, not 2000 seconds.
        [Fact]
        public void TheLightsRampRateSwitchedToSecondsKeepsItsLength()
        {
            WithDirector((director, system) =>
            {
                var driver = Assert.IsAssignableFrom<DriverBase>(system.ItemManager.DeviceFromID(9).Driver);
                OpenPage(driver, DriverControlType.Commands, page =>
                {
                    var rate = (NumericUpDown)page.Controls.Find("numericUpDownRate", true).Single();
                    Assert.Equal(2000m, rate.Value);
                    ((ComboBox)page.Controls.Find("comboBoxTime", true).Single()).SelectedIndex = 1;
                    Assert.Equal(2m, rate.Value);
                });
            });
        }

        // A light whose click ramp rate up is 65.5 seconds (65500 milliseconds): its Properties page shows it in seconds, and
        // Set gives the light the same 65500 milliseconds back.
        [Fact]
        public void TheLightsClickRampRateShownInSecondsIsSetBackUnchanged()
        {
            WithDirector((director, system) =>
            {
                var driver = Assert.IsAssignableFrom<DriverBase>(system.ItemManager.DeviceFromID(9).Driver);
                string fromDirector = "";
                driver.DataFromDevice += data => fromDirector += data;
                director.Send("SendToDevice", "iddevice", "9", "data", "<properties><click_ramp_rate_up>65500</click_ramp_rate_up></properties>");
                Assert.True(Ui.Pump(() => fromDirector.Contains("click_ramp_rate_up"), 10000), "rate reported");
                OpenPage(driver, DriverControlType.Properties, page =>
                {
                    Assert.Equal(65.5m, ((NumericUpDown)page.Controls.Find("numericUpDownRampRateUp", true).Single()).Value);
                    Press(page.Controls.Find("buttonSetClickRampRateUp", true).Single());
                });
                var sent = new Regex("<command>SET_CLICK_RAMP_RATE_UP</command>.*<name>RATE</name><value[^>]*><static>65500</static>");
                Assert.True(Ui.Pump(() => sent.IsMatch(director.Send("GetDeviceState", "iddevice", "9")), 10000), "rate set");
            });
        }

        // The pool's Conditionals page: each row checked, even one checked before whose operator and value did not change,
        // gives the program its own condition, not the condition of the row checked before it.
        [Fact]
        public void ThePoolsConditionIsTheRowCheckedLast()
        {
            WithDirector((director, system) =>
            {
                var driver = Assert.IsAssignableFrom<DriverBase>(system.ItemManager.DeviceFromID(1154).Driver);
                OpenPage(driver, DriverControlType.Conditionals, page =>
                {
                    string picked = null;
                    ((ICodeItemControl)page).CodeItemChanged += (itemType, text, data) => picked = data;
                    foreach (string row in new[] { "poolsetpoint", "spasetpoint", "poolsetpoint", "spasetpoint" })
                    {
                        Press(page.Controls.Find(row + "RadioButton", true).Single());
                        Assert.Contains(row == "poolsetpoint" ? "IF_POOL_SETPOINT" : "IF_SPA_SETPOINT", picked);
                    }
                });
            });
        }

        // The blinds report their presets and that a level can be set; a level entered on the Control page goes to the
        // Director as that level only: the page, showing the preset the level gives, sends no preset command of its own.
        [Fact]
        public void ALevelEnteredOnTheBlindsControlPageSendsOnlyThatLevel()
        {
            WithDirector((director, system) =>
            {
                var blinds = Assert.IsAssignableFrom<DriverBase>(system.ItemManager.DeviceFromID(1077).Driver);
                OpenPage(blinds, DriverControlType.Control, page =>
                {
                    director.Send("SendToDevice", "iddevice", "1077", "data", "<blinds><can_designate_blinds_level>true</can_designate_blinds_level>"
                        + "<blinds_preset_count>2</blinds_preset_count><current_blinds_preset>2</current_blinds_preset></blinds>");
                    var setting = (ComboBox)page.Controls.Find("comboBoxBlindsSetting", true).Single();
                    Assert.True(Ui.Pump(() => setting.Items.Count == 4 && setting.SelectedIndex == 2, 10000), "preset 2 shown");

                    var level = (NumericUpDown)page.Controls.Find("numericUpDownBlindsPosition", true).Single();
                    level.Value = 40;
                    typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(level, new object[] { EventArgs.Empty });
                    Assert.Equal(0, setting.SelectedIndex);
                    Press(page.Controls.Find("buttonBlindsToggle", true).Single());
                });
                // The toggle pressed after the level is the newest command, and no other command came between.
                string state = "";
                Assert.True(Ui.Pump(() => (state = director.Send("GetDeviceState", "iddevice", "1077")).Contains("<command>BLINDS_TOGGLE</command>"), 10000), "toggle sent");
                Assert.Contains("<command>BLINDS_GOTO_LEVEL</command>", state);
                Assert.DoesNotContain("<command>BLINDS_OPEN</command>", state);
            });
        }

        // The relay's DIP switches set a local control mode: the Properties page shows it, and its programming changes still
        // go to the Director when applied.
        [Fact]
        public void TheRelaysProgrammingChangesAreAppliedWhileItsSwitchesSetALocalControlMode()
        {
            WithDirector((director, system) =>
            {
                var relay = Assert.IsAssignableFrom<DriverBase>(system.ItemManager.DeviceFromID(1087).Driver);
                bool reported = false;
                relay.DataFromDevice += data => reported |= data.Contains("local_mode");
                director.Send("SendToDevice", "iddevice", "1087", "data", "<properties><local_mode>5</local_mode></properties>");
                Assert.True(Ui.Pump(() => reported, 10000), "local mode reported");
                OpenPage(relay, DriverControlType.Properties, page =>
                {
                    Press(page.Controls.Find("buttonSetContact", true).Single());
                    Assert.True(page.Controls.Find("labelLocalControl2", true).Single().Visible);
                });
                Assert.True(Ui.Pump(() => director.Send("GetDeviceState", "iddevice", "1087").Contains("<command>SET_PROPERTIES</command>"), 10000), "SET_PROPERTIES");
            });
        }

        // A setting made on a driver's Properties page reads back from the Director when the page opens again, after the
        // program has connected anew (new drivers): the tuner's location (sent as XML), the relay blind's pulse type and the
        // controller's HDMI audio (answered in the form the drivers read). The control is a combo box (an item is picked,
        // then the apply button pressed), a check box or a radio button.
        [Theory]
        [InlineData(1056, "comboBoxLocation", "buttonSetLocation", "SET_LOCATION")]
        [InlineData(1070, "radioPulseType", null, "SET_PULSE_TYPE_DUAL")]
        [InlineData(1037, "checkBoxDisableHdmiAudio", null, "SET_HDMI_AUDIO_DISABLED")]
        public void ASettingMadeOnThePropertiesPageReadsBackWhenItOpensAgain(int id, string setting, string apply, string command)
        {
            WithDirector((director, system) =>
            {
                object made = ShowProperties(system, id, setting, control =>
                {
                    if (control is ComboBox combo)
                        combo.SelectedIndex = combo.Items.Count - 2;
                    else
                        Press(control);
                    if (apply != null)
                        Press(control.Parent.Controls.Find(apply, true).Single());
                });
                Assert.True(Ui.Pump(() => director.Send("GetDeviceState", "iddevice", id.ToString()).Contains("<command>" + command + "</command>"), 10000), command);

                system.Disconnect();
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                Assert.Equal(made, ShowProperties(system, id, setting, null));
            });
        }

        // The door station's Properties page shows the settings the station reports (with no conservative AEC, as a station
        // that cannot set it reports them), and the intercom group named there is still shown when the page gains the focus
        // again, which fills the group list anew.
        [Fact]
        public void TheDoorStationsPropertiesPageShowsItsSettingsAndKeepsItsGroupWhenEnteredAgain()
        {
            WithDirector((director, system) =>
            {
                Assert.Contains("result=\"1\"", director.Send("SendToDevice", "iddevice", "1011", "data",
                    "<devicecommand><command>SET_PROPERTIES</command><params><param><name>properties</name><value type=\"XML\"><static><properties>"
                    + "<door_bell_ring>true</door_bell_ring><braodcast_calls>true</braodcast_calls><camera_enabled>true</camera_enabled>"
                    + "<door_station_group>All</door_station_group><custom_button_value_0>Gate</custom_button_value_0><custom_button_state_0>on</custom_button_state_0>"
                    + "<custom_button_value_1>Garage</custom_button_value_1><custom_button_state_1>off</custom_button_state_1>"
                    + "</properties></static></value></param></params></devicecommand>"));
                var driver = Assert.IsAssignableFrom<DriverBase>(system.ItemManager.DeviceFromID(1011).Driver);
                OpenPage(driver, DriverControlType.Properties, page =>
                {
                    Assert.Equal("Gate", page.Controls.Find("customButtonName_1", true).Single().Text);
                    var group = (ComboBox)page.Controls.Find("cbIntercomGroup", true).Single();
                    Assert.True(group.SelectedItem?.ToString() == "All", "the group the station names was not shown");

                    typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { EventArgs.Empty });
                    Assert.True(group.SelectedItem?.ToString() == "All", "the group was not shown after the page gained the focus again");
                });
            });
        }

        // The RS-485 thermostat's Properties page decodes each message the thermostat sends, as the Director hands it to the
        // driver: one that sets no value (no '=') is shown as an unknown command of its zone.
        [Fact]
        public void TheThermostatsPropertiesPageDecodesAMessageWithoutAValue()
        {
            WithDirector((director, system) =>
            {
                var driver = Assert.IsAssignableFrom<DriverBase>(system.ItemManager.DeviceFromID(1058).Driver);
                OpenPage(driver, DriverControlType.Properties, page =>
                {
                    director.Send("SendToDevice", "iddevice", "1058", "data", "<datain>SN1 OK</datain>");
                    Control decoded = page.Controls.Find("DecodedText", true).Single();
                    Assert.True(Ui.Pump(() => decoded.Text == "Unknown Command -- (Zone 1)", 10000), "decoded: " + decoded.Text);
                });
            });
        }

        // Auto off ticked on the fan's Properties page, before the Director has told it a time, stays ticked and reaches the
        // Director with the time the page shows (30 seconds), not 0, which turns auto off off.
        [Fact]
        public void AutoOffTickedOnTheFansPropertiesPageIsSentWithTheTimeShown()
        {
            WithDirector((director, system) =>
            {
                Assert.Equal(true, ShowProperties(system, 1108, "autoOffEnableCheckbox", Press));
                var sent = new Regex("<command>SET_AUTO_OFF</command>.*<name>TIME</name><value[^>]*><static>30</static>");
                Assert.True(Ui.Pump(() => sent.IsMatch(director.Send("GetDeviceState", "iddevice", "1108")), 10000), "auto off sent with 30 seconds");
            });
        }

        // A key picked from the CD's keypad list, then the keypad button pressed on its Commands page: the button picks
        // that key again, once, instead of going back to 0.
        [Fact]
        public void TheCdsKeypadButtonPicksTheKeyChosenBefore()
        {
            WithDirector((director, system) =>
            {
                var driver = Assert.IsAssignableFrom<DriverBase>(system.ItemManager.DeviceFromID(1121).Driver);
                OpenPage(driver, DriverControlType.Commands, page =>
                {
                    var picked = new System.Collections.Generic.List<string>();
                    ((ICodeItemControl)page).CodeItemChanged += (itemType, text, data) => picked.Add(data);
                    ((ComboBox)page.Controls.Find("comboBoxKeypad", true).Single()).SelectedItem = "5";
                    picked.Clear();
                    Press(page.Controls.Find("radioKeypad", true).Single());
                    Assert.Contains("<command>NUMBER_5</command>", Assert.Single(picked));
                });
            });
        }

        // The switch's Commands page with Restart Auto Off Timer picked: a new time in the auto-off number box leaves the
        // picked command as it is.
        [Fact]
        public void ANewAutoOffTimeKeepsTheRestartPickedOnTheSwitchsCommandsPage()
        {
            WithDirector((director, system) =>
            {
                var driver = Assert.IsAssignableFrom<DriverBase>(system.ItemManager.DeviceFromID(1148).Driver);
                OpenPage(driver, DriverControlType.Commands, page =>
                {
                    string picked = null;
                    ((ICodeItemControl)page).CodeItemChanged += (itemType, text, data) => picked = data;
                    Press(page.Controls.Find("resetAutoOffRB", true).Single());
                    ((NumericUpDown)page.Controls.Find("autoOffNumeric", true).Single()).Value = 60;
                    Assert.Contains("<command>RESTART_AUTO_OFF</command>", picked);
                });
            });
        }

        // The remote's Watch / Listen buttons set on its Properties page reach the Director as the number of the
        // behaviour, as the INTEGER parameter asks.
        [Fact]
        public void TheRemotesButtonBehaviourReachesTheDirectorAsANumber()
        {
            WithDirector((director, system) =>
            {
                ShowProperties(system, 1117, "buttonBehaviorCB", control => ((ComboBox)control).SelectedIndex = 1);
                var sent = new Regex("<command>SET_BUTTON_BEHAVIOR</command>.*<name>BEHAVIOR</name><value[^>]*><static>1</static>");
                Assert.True(Ui.Pump(() => sent.IsMatch(director.Send("GetDeviceState", "iddevice", "1117")), 10000), "behaviour sent as 1");
            });
        }

        // The media player tells its driver which transport it lacks (has_skip_fwd, as its capabilities name it): the
        // driver takes it, so its pages offer no skip forward.
        [Fact]
        public void TheMediaPlayersDriverTakesTheTransportThePlayerReports()
        {
            WithDirector((director, system) =>
            {
                var player = Assert.IsType<media.Driver>(system.ItemManager.DeviceFromID(1142).Driver);
                Assert.True(player.HasSkipFwd);
                director.Send("SendToDevice", "iddevice", "1142", "data", "<has_skip_fwd>false</has_skip_fwd>");
                Assert.True(Ui.Pump(() => !player.HasSkipFwd, 10000), "skip forward still offered");
            });
        }

        // A TV whose properties, as another client set them at the Director, report its power and channel but no input:
        // its Commands and Control pages open all the same.
        [Fact]
        public void TheTvsPagesOpenWhenItsPropertiesReportNoInput()
        {
            WithDirector((director, system) =>
            {
                Assert.Contains("result=\"1\"", director.Send("SendToDevice", "iddevice", "7", "data",
                    "<devicecommand><command>SET_PROPERTIES</command><params><param><name>properties</name><value type=\"XML\"><static>"
                    + "<properties><powerstate>1</powerstate><channelstate>5</channelstate></properties></static></value></param></params></devicecommand>"));
                var tv = Assert.IsAssignableFrom<DriverBase>(system.ItemManager.DeviceFromID(7).Driver);
                OpenPage(tv, DriverControlType.Commands, page => { });
                OpenPage(tv, DriverControlType.Control, page => { });
            });
        }

        // Connects to a Director stand-in for the test, and disconnects after it.
        private static void WithDirector(Action<DirectorStandIn, C4System> test)
        {
            using (var director = new DirectorStandIn())
            {
                C4System system = C4System.Instance;
                Assert.True(system.ConnectToController("127.0.0.1", director.Port, null, false, null));
                try
                {
                    test(director, system);
                }
                finally
                {
                    system.Disconnect();
                }
            }
        }

        // Opens the driver's page of the type in a form, waits for it to load, hands it to the test, then removes and disposes it.
        private static void OpenPage(DriverBase driver, DriverControlType type, Action<UserControl> test)
        {
            using (var form = new Form())
            {
                form.Show();
                var page = (UserControl)driver.CreateControl(type);
                bool loaded = false;
                page.Load += (s, e) => loaded = true;
                form.Controls.Add(page);
                Assert.True(Ui.Pump(() => loaded, 10000), type + " page loaded");
                test(page);
                form.Controls.Remove(page);
                page.Dispose();
            }
        }

        // Opens the device's Properties page, waits for it to load, changes the named control (when a change is given) and
        // returns what the control shows: a combo box's index, or whether it is checked.
        private static object ShowProperties(C4System system, int id, string name, Action<Control> change)
        {
            object shown = null;
            OpenPage(Assert.IsAssignableFrom<DriverBase>(system.ItemManager.DeviceFromID(id).Driver), DriverControlType.Properties, page =>
            {
                Control control = page.Controls.Find(name, true).Single();
                object before = Shown(control);
                if (change != null)
                {
                    change(control);
                    Application.DoEvents();
                    Assert.NotEqual(before, Shown(control));
                }
                shown = Shown(control);
            });
            return shown;
        }

        private static object Shown(Control control)
        {
            if (control is ComboBox combo)
                return combo.SelectedIndex;
            return control is CheckBox check ? check.Checked : ((RadioButton)control).Checked;
        }

        // A click as the page's own handlers receive it: C4Button reports clicks from mouse-up.
        private static void Press(Control control)
        {
            if (control is C4Button)
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
            else if (control is Button || control is CheckBox)
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
            else
                ((RadioButton)control).PerformClick();
        }

        // A pulse length typed on the relay's Properties page past what a 32-bit number holds is set back to the longest
        // pulse when the box is left, as a shorter number past the limit is.
        [Fact]
        public void ARelayPulseLengthTypedPastWhatANumberHoldsIsSetToTheLongest()
        {
            WithDirector((director, system) =>
            {
                OpenPage(Assert.IsAssignableFrom<DriverBase>(system.ItemManager.DeviceFromID(1179).Driver), DriverControlType.Properties, page =>
                {
                    var box = (NumericUpDown)page.Controls.Find("numUpDownPulseLen", true).Single();
                    // Typed into the box's text field, as the user types.
                    box.Controls.OfType<TextBox>().Single().Text = "9999999999";
                    typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new System.ComponentModel.CancelEventArgs() });
                    Assert.Equal(1000m, box.Value);
                });
            });
        }

        // A blind whose Director reports no levels: its Properties page has no preset selected, and Remove, Set and Activate,
        // which it shows, take a press and send nothing.
        [Fact]
        public void TheBlindsPresetButtonsTakeAPressWithNoPresetSelected()
        {
            WithDirector((director, system) =>
            {
                var blinds = Assert.IsAssignableFrom<DriverBase>(system.ItemManager.DeviceFromID(1192).Driver);
                OpenPage(blinds, DriverControlType.Properties, page =>
                {
                    Assert.Null(((ComboBox)page.Controls.Find("presetComboBox", true).Single()).SelectedValue);
                    foreach (string button in new[] { "buttonPresetRemove", "buttonLevelSet", "activatePreset" })
                        Press(page.Controls.Find(button, true).Single());
                });
                Assert.DoesNotContain("PRESET_", director.Send("GetDeviceState", "iddevice", "1192"));
            });
        }

        // The VCR reports its inputs, then the input it is on: its Control page shows that input picked.
        [Fact]
        public void TheVcrsControlPageShowsTheInputItReports()
        {
            WithDirector((director, system) =>
            {
                var vcr = Assert.IsAssignableFrom<DriverBase>(system.ItemManager.DeviceFromID(1195).Driver);
                OpenPage(vcr, DriverControlType.Control, page =>
                {
                    var inputs = (ComboBox)page.Controls.Find("listInputs", true).Single();
                    director.Send("SendToDevice", "iddevice", "1195", "data",
                        "<avinputs><input><name>Tape</name><index>3</index></input><input><name>Tuner</name><index>4</index></input></avinputs>");
                    Assert.True(Ui.Pump(() => inputs.Items.Count == 2, 10000), "inputs listed");
                    director.Send("SendToDevice", "iddevice", "1195", "data", "<current_input>4</current_input>");
                    Assert.True(Ui.Pump(() => "Tuner".Equals(inputs.SelectedItem), 10000), "input shown: " + inputs.SelectedItem);
                });
            });
        }

        // The pool reports its pump mode and spa temperature before its icon is made, then another pump mode: the icon
        // shows each.
        [Fact]
        public void ThePoolsIconShowsThePumpModeItReports()
        {
            WithDirector((director, system) =>
            {
                var pool = Assert.IsType<pool.Driver>(system.ItemManager.DeviceFromID(1154).Driver);
                director.Send("SendToDevice", "iddevice", "1154", "data", "<pumpmode>Spa</pumpmode>");
                director.Send("SendToDevice", "iddevice", "1154", "data", "<spa_temp>101</spa_temp>");
                Assert.True(Ui.Pump(() => pool.CurrentPoolMode == "Spa" && pool.CurrentSpaTemperature == 101, 10000), "state reported");
                OpenPage(pool, DriverControlType.Icon, page =>
                {
                    Control mode = page.Controls.Find("lblPumpMode", true).Single();
                    Assert.Equal("Spa", mode.Text);
                    Assert.Equal("101", page.Controls.Find("SpaTempLbl", true).Single().Text);
                    director.Send("SendToDevice", "iddevice", "1154", "data", "<pumpmode>Pool</pumpmode>");
                    Assert.True(Ui.Pump(() => mode.Text == "Pool", 10000), "pump mode shown: " + mode.Text);
                });
            });
        }

        // The touch screen reports its sensor and its virtual button again, as after each setup query: once the ones they
        // replace are collected, the driver still offers their events.
        [Fact]
        public void TheTouchScreensSensorAndButtonEventsOutliveTheOnesTheyReplace()
        {
            WithDirector((director, system) =>
            {
                var screen = Assert.IsType<uidevice.Driver>(system.ItemManager.DeviceFromID(1156).Driver);
                WeakReference sensor = null, button = null;
                for (int i = 0; i < 2; i++)
                {
                    director.Send("SendToDevice", "iddevice", "1156", "data", "<all_sensors><array><COMMAND><SensorName>Hall</SensorName><SensorID>69</SensorID>"
                        + "<StartEventID>201900</StartEventID><EndEventID>201901</EndEventID></COMMAND></array></all_sensors>");
                    director.Send("SendToDevice", "iddevice", "1156", "data", "<virtual_buttons><array><VirtualButton><id>1</id><press_event>3001</press_event>"
                        + "<release_event>4001</release_event><name>Porch</name></VirtualButton></array></virtual_buttons>");
                    // Held weakly, so the ones replaced can be collected.
                    Assert.True(Ui.Pump(() => screen.UIDeviceSensorList.TryGetValue(69, out UIDeviceSensor s) && s != sensor?.Target
                        && screen.VirtualButtonList.TryGetValue(1, out VirtualButton b) && b != button?.Target, 10000), "sensor and button reported");
                    sensor = new WeakReference(screen.UIDeviceSensorList[69]);
                    button = new WeakReference(screen.VirtualButtonList[1]);
                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
                Assert.True(screen.Events.Contains(201900) && screen.Events.Contains(201901), "sensor events kept");
                Assert.True(screen.Events.Contains(3001) && screen.Events.Contains(4001), "button events kept");
            });
        }

        // The EnviraCOM thermostat's Properties page lists each line the thermostat sends once, with its own text.
        [Fact]
        public void TheEnviracomThermostatsPropertiesPageListsEachLineItSendsOnce()
        {
            WithDirector((director, system) =>
            {
                var driver = Assert.IsAssignableFrom<DriverBase>(system.ItemManager.DeviceFromID(1210).Driver);
                OpenPage(driver, DriverControlType.Properties, page =>
                {
                    var events = (TextBox)page.Controls.Find("textBoxEvents", true).Single();
                    director.Send("SendToDevice", "iddevice", "1210", "data", "<datain>H 7F 01</datain>");
                    director.Send("SendToDevice", "iddevice", "1210", "data", "<datain>H 7F 02</datain>");
                    Assert.True(Ui.Pump(() => events.Text.Contains("DebugText: H 7F 02"), 10000), "lines listed");
                    Assert.Equal(new[] { "DebugText: H 7F 01", "DebugText: H 7F 02" }, events.Lines.Where(l => l.StartsWith("DebugText")));
                });
            });
        }

        // A thermostat that can heat: its heat setpoint lowered with the arrow key on the Control page reaches the Director.
        [Fact]
        public void AHeatSetpointLoweredWithTheArrowKeyReachesTheDirector()
        {
            WithDirector((director, system) =>
            {
                var driver = Assert.IsAssignableFrom<DriverBase>(system.ItemManager.DeviceFromID(1194).Driver);
                director.Send("SendToDevice", "iddevice", "1194", "data", "<can_heat>true</can_heat>");
                OpenPage(driver, DriverControlType.Control, page =>
                {
                    var heat = (NumericUpDown)page.Controls.Find("numericUpDownHeat", true).Single();
                    Assert.True(Ui.Pump(() => heat.Enabled, 10000), "heat setpoint offered");
                    decimal lowered = heat.Value - heat.Increment;

                    // The key reaches the box's text field, as a key pressed there does.
                    Control field = heat.Controls.OfType<TextBox>().Single();
                    var nonPublic = BindingFlags.Instance | BindingFlags.NonPublic;
                    typeof(Control).GetMethod("OnKeyDown", nonPublic).Invoke(field, new object[] { new KeyEventArgs(Keys.Down) });
                    typeof(Control).GetMethod("OnKeyUp", nonPublic).Invoke(field, new object[] { new KeyEventArgs(Keys.Down) });
                    Assert.Equal(lowered, heat.Value);

                    var sent = new Regex("<command>SET_SETPOINT_HEAT</command>.*<static>" + lowered + "</static>");
                    Assert.True(Ui.Pump(() => sent.IsMatch(director.Send("GetDeviceState", "iddevice", "1194")), 10000), "heat setpoint sent");
                });
            });
        }

        // A Celsius thermostat's schedule: Restore Default shows the default program in Celsius (Wake heats to 21 and cools at 25).
        [Fact]
        public void RestoreDefaultShowsTheDefaultScheduleInTheThermostatsScale()
        {
            WithDirector((director, system) =>
            {
                var driver = Assert.IsType<thermostat.Driver>(system.ItemManager.DeviceFromID(10).Driver);
                director.Send("SendToDevice", "iddevice", "10", "data", "<scale>C</scale>");
                Assert.True(Ui.Pump(() => !driver.IsFahrenheit, 10000), "the thermostat did not take Celsius");
                using (var dialog = new thermostat.NewScheduleDialog(driver))
                {
                    dialog.Show();
                    var heat = (NumericUpDown)dialog.Controls.Find("nup1Heat", true).Single();
                    var cool = (NumericUpDown)dialog.Controls.Find("nup1Cool", true).Single();
                    heat.Value = 18;
                    Press(dialog.Controls.Find("buttonRestore", true).Single());
                    Assert.Equal(new[] { 21m, 25m }, new[] { heat.Value, cool.Value });
                    dialog.Close();
                }
            });
        }

        // The generic A/V driver's wizard: two inputs on cable; the second input's RF page moves it to DirecTV. The first
        // input still uses cable, so the driver keeps cable among its RF types.
        [Fact]
        public void AnRfTypeTheOtherInputStillUsesStaysWhenOneInputChangesType()
        {
            var driver = new av_gen.Driver();
            var inputs = CableInputs(driver);
            using (var form = new Form())
            {
                var page = new av_gen.Wizard.RFConnectionPage(driver, new av_gen.Wizard.AudioVideoConnection(null, inputs[1]));
                form.Controls.Add(page);
                form.Show();
                page.OnBeforePageDisplayed();
                Assert.True(((RadioButton)page.Controls.Find("radioCable", true).Single()).Checked);
                Press(page.Controls.Find("radioDirect", true).Single());
                Assert.True(page.OnValidateArguments(false));
                form.Close();
            }
            Assert.Equal(new[] { "rf_cable", "rf_directv" }, driver.Rfs);
        }

        // The generic A/V driver's wizard: of two inputs on cable, one is deleted on the connections page. The other
        // still uses cable, so the driver keeps cable among its RF types.
        [Fact]
        public void AnRfTypeTheOtherInputStillUsesStaysWhenOneInputIsDeleted()
        {
            var driver = new av_gen.Driver();
            CableInputs(driver);
            using (var form = new Form())
            {
                var page = new av_gen.Wizard.ConnectionsPage(driver);
                form.Controls.Add(page);
                form.Show();
                page.OnBeforePageDisplayed();
                var list = (ListView)page.Controls.Find("m_list", true).Single();
                Assert.Equal(2, list.Items.Count);
                list.Items[0].Selected = true;
                Press(page.Controls.Find("m_deleteButton", true).Single());
                Assert.Single(list.Items);
                form.Close();
            }
            Assert.Single(driver.Connections.Values);
            Assert.Equal(new[] { "rf_cable" }, driver.Rfs);
        }

        // Two inputs of the generic A/V driver on cable, as its wizard's RF pages leave them.
        private static DriverConnection[] CableInputs(av_gen.Driver driver)
        {
            var inputs = new[] { new DriverConnection(1000, "Cable 1", Quasario.Common.ConnectionType.Video, true), new DriverConnection(1001, "Cable 2", Quasario.Common.ConnectionType.Video, true) };
            foreach (DriverConnection input in inputs)
            {
                input.AddClass("RF_CABLE");
                driver.AddConnection(input);
            }
            driver.AddRf("rf_cable");
            return inputs;
        }
    }
}
