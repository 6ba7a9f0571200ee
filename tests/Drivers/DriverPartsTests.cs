using System;
using System.Linq;
using System.Reflection;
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
        [InlineData(1075, "dortalor.c4i", "radioSetMedia", "CUSTOM_DISPLAY_MEDIA")]
        [InlineData(1169, "melvanex.c4i", "radioSetPhoto", "CUSTOM_DISPLAY_PHOTO")]
        [InlineData(1053, "quasarioeadev.c4i", "radioSetShuffle", "CUSTOM_PHOTO_SHUFFLE")]
        [InlineData(1054, "quasariohc300.c4i", "radioSetPhotoInterval", "CUSTOM_PHOTO_INTERVAL")]
        [InlineData(1072, "quasariohc200.c4i", "radioScreenSaverInterval", "SET_SCREENSAVER_START_TIME")]
        [InlineData(1155, "quasariohc500.c4i", "radioScreenSaverMode", "SET_SCREENSAVER_MODE")]
        [InlineData(1193, "quaririx.c4i", "radioSetTime", "CUSTOM_DISPLAY_TIME")]
        [InlineData(1039, "alrarex.c4i", "radioSetDate", "CUSTOM_DISPLAY_DATE")]
        [InlineData(1083, "quasario_ea1.c4i", "MaxVolSet_button", "SET_MAX_VOLUME", DriverControlType.Properties)]
        [InlineData(1050, "pellevik.c4i", "MaxVolSet_button", "SET_MAX_VOLUME", DriverControlType.Properties)]
        [InlineData(1210, "thermostat232enviracom.c4i", "buttonGetSettings", "CURRENT_SETTINGS", DriverControlType.Properties)]
        [InlineData(1104, "quasarioea5.c4i", "InputGainSetButton", "SET_INPUT_GAIN", DriverControlType.Properties)]
        [InlineData(1060, "quasariohc1000.c4i", "radioSetMedia", "CUSTOM_DISPLAY_MEDIA")]
        [InlineData(1119, "tornetia.c4i", "MaxVolSet_button", "SET_MAX_VOLUME", DriverControlType.Properties)]
        [InlineData(1037, "quasariocore5.c4i", "MaxVolSet_button", "SET_MAX_VOLUME", DriverControlType.Properties)]
        [InlineData(1036, "quasario_hc800.c4i", "radioSetDate", "CUSTOM_DISPLAY_DATE")]
        [InlineData(1071, "quasario_hcGeneric.c4i", "MaxVolSet_button", "SET_MAX_VOLUME", DriverControlType.Properties)]
        [InlineData(1183, "quasario_ea3.c4i", "MaxVolSet_button", "SET_MAX_VOLUME", DriverControlType.Properties)]
        [InlineData(1180, "elnevo.c4i", "radioSetShuffle", "CUSTOM_PHOTO_SHUFFLE")]
        [InlineData(1099, "quasario_corelite.c4i", "radioScreenSaverMode", "SET_SCREENSAVER_MODE")]
        [InlineData(1197, "fentato.c4i", "MaxVolSet_button", "SET_MAX_VOLUME", DriverControlType.Properties)]
        [InlineData(1079, "securitysystem232genetworx.c4i", "SetZones", "SETNUMZONES", DriverControlType.Properties)]
        [InlineData(1150, "outletmodulev2.c4i", "rbLEDEnabled", "SET_LED_ENABLED", DriverControlType.Properties)]
        [InlineData(1064, "avswitch232extronMAV.c4i", "SendButton", "SENDSTRING", DriverControlType.Properties)]
        [InlineData(1124, "pool232pentairintellitouch.c4i", "button2", "RAWDATA", DriverControlType.Properties)]
        [InlineData(1208, "securitysystem232geadvent.c4i", "checkBox1", "DebugToggle", DriverControlType.Properties)]
        [InlineData(1092, "securitysystem232ADT.c4i", "SetZones", "SETNUMZONES", DriverControlType.Properties)]
        [InlineData(1035, "amp16ipquasario.c4i", "InputsLocked_checkBox", "SET_INPUT_LOCK_STATE", DriverControlType.Properties)]
        [InlineData(1062, "tuneripquasario.c4i", "checkBox_TuneMethod", "SET_MODE", DriverControlType.Properties)]
        [InlineData(1066, "discchanger232sonycx777es.c4i", "AutoScan_CheckBox", "SET_AUTOSCAN", DriverControlType.Properties)]
        [InlineData(1127, "securitysystem232honeywellapex61.c4i", "SetZones", "SETNUMZONES", DriverControlType.Properties)]
        [InlineData(1086, "securitysystem232elkM1.c4i", "checkBox1", "DebugToggle", DriverControlType.Properties)]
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
                    {
                        form.Show();
                        foreach (DriverControlType type in Enum.GetValues(typeof(DriverControlType)).Cast<DriverControlType>().Distinct().Where(driver.HasControl))
                        {
                            Control page = driver.CreateControl(type);
                            // A driver may override a page to say it has none (null), as the views allow.
                            if (page == null && type != commandPage)
                                continue;
                            Assert.True(page != null, type + " page");
                            form.Controls.Add(page);
                            Application.DoEvents();
                            if (type == commandPage)
                            {
                                if (type == DriverControlType.Commands)
                                    ((ICodeItemControl)page).CodeItemChanged += (itemType, text, data) => picked = data;
                                Press(page.Controls.Find(commandControl, true).Single());
                            }
                            form.Controls.Remove(page);
                            page.Dispose();
                        }
                    }
                    if (commandPage == DriverControlType.Commands)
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
    }
}
