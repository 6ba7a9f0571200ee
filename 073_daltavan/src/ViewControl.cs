/*
 * Builds a tabbed settings panel that configures touch-screen devices through an Agent:
 * screensaver, return-to-home timeout, default user, experience favorites and history visibility.
 * The Load handler asks the agent for state, devices and users, fills all six drop-downs with
 * display/value pairs, and only then clears isLoading. Choosing a screensaver mode rebuilds the
 * Screen Saver tab through layoutConfiguration, which stacks controls in 28-pixel rows and records
 * each mode-specific option in screensaverConfigDictionary as "boolean:true" or "boolean:false"
 * strings. Each "Apply To ..." button opens a BrowseSystemItemsForm filtered by
 * AdditionalHomeScreenFilter and sends DriverCommand data to each checked device whose
 * ConfigDataFile is "uidevice.c4i". Favorites and history settings go to the agent itself rather
 * than to devices.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Controls;
using System.Drawing;
using Quasario.Client;

namespace daltavan
{
    public partial class ViewControl : UserControl
    {
        /// <summary>
        /// Agent passed in by the constructor; every handler in this class uses it, either for
        /// system queries and favorites or indirectly through the wallpaper control built in Load.
        /// </summary>
        private readonly Agent agent_;

        /// <summary>
        /// Only stores the agent and builds the designer controls; no agent calls happen here, they
        /// wait for the Load event.
        /// </summary>
        public ViewControl(Agent agent)
        {
            // ResizeRedraw repaints the whole control on every resize, and the combined UserPaint,
            // AllPaintingInWmPaint and DoubleBuffer styles make the control paint into an
            // off-screen buffer during WM_PAINT, which reduces flicker.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint
                     | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.DoubleBuffer, true);

            // Creates all designer fields, including isLoading set to true, before the agent
            // reference is stored.
            InitializeComponent();
            agent_ = agent;

        }
        /// <summary>
        /// Runs once when the control is first shown. The order matters: selecting items in
        /// modeComboBox triggers layoutConfiguration, and showHistoryCheckBox must be set while
        /// isLoading is still true so that loading the value does not echo it back to the agent.
        /// </summary>
        private void ViewControl_Load(object sender, EventArgs e)
        {
            // These three requests are issued before GetUsers, IsShowHistory and GetDeviceUsers
            // are read further down.
            agent_.RequestState();
            agent_.QueryDevices();
            agent_.QueryUsers();
            
            // The wallpaper tab's content is created here rather than in the designer because it
            // needs the agent.
            wallpaperControl = new WallpaperControl(agent_);
            wallpaperTab.Controls.Add(wallpaperControl);

            // The list position of each mode matters: layoutConfiguration branches on
            // SelectedIndex, so 0 is None, 1 is Blank, and 2 to 5 each add their own option boxes.
            modeComboBox.Items.Clear();
            modeComboBox.Items.Add(new ScreenSaverModeInfo("None", "none"));
            modeComboBox.Items.Add(new ScreenSaverModeInfo("Blank", "blank"));
            modeComboBox.Items.Add(new ScreenSaverModeInfo("Date and Time", "dateandtime"));
            modeComboBox.Items.Add(new ScreenSaverModeInfo("Current Media", "media"));
            modeComboBox.Items.Add(new ScreenSaverModeInfo("Photos", "photos"));
            modeComboBox.Items.Add(new ScreenSaverModeInfo("Custom", "custom"));
            // The index moves from -1 to 1 here, so SelectedIndexChanged fires and
            // layoutConfiguration lays out the Blank mode, which unchecks and disables the
            // brightness, animate and night-mode controls.
            modeComboBox.SelectedIndex = 1;

            // The turn-off and turn-on lists hold the same 24 hours. The second argument is the
            // hour string later sent as c4_screen_off_start_hour or c4_screen_off_stop_hour.
            turnOffComboBox.Items.Clear();
            // Midnight is sent as "24", not "0", so the values run 24, 1, 2 ... 23 in list order.
            turnOffComboBox.Items.Add(new NiteModeTimeInfo("12 AM", "24"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo(" 1 AM", "1"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo(" 2 AM", "2"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo(" 3 AM", "3"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo(" 4 AM", "4"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo(" 5 AM", "5"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo(" 6 AM", "6"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo(" 7 AM", "7"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo(" 8 AM", "8"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo(" 9 AM", "9"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo("10 AM", "10"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo("11 AM", "11"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo("12 PM", "12"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo(" 1 PM", "13"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo(" 2 PM", "14"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo(" 3 PM", "15"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo(" 4 PM", "16"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo(" 5 PM", "17"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo(" 6 PM", "18"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo(" 7 PM", "19"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo(" 8 PM", "20"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo(" 9 PM", "21"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo("10 PM", "22"));
            turnOffComboBox.Items.Add(new NiteModeTimeInfo("11 PM", "23"));
            // Index 0 selects "12 AM", so the default turn-off hour sent is "24".
            turnOffComboBox.SelectedIndex = 0;

            turnOnComboBox.Items.Clear();
            turnOnComboBox.Items.Add(new NiteModeTimeInfo("12 AM", "24"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo(" 1 AM", "1"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo(" 2 AM", "2"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo(" 3 AM", "3"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo(" 4 AM", "4"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo(" 5 AM", "5"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo(" 6 AM", "6"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo(" 7 AM", "7"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo(" 8 AM", "8"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo(" 9 AM", "9"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo("10 AM", "10"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo("11 AM", "11"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo("12 PM", "12"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo(" 1 PM", "13"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo(" 2 PM", "14"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo(" 3 PM", "15"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo(" 4 PM", "16"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo(" 5 PM", "17"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo(" 6 PM", "18"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo(" 7 PM", "19"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo(" 8 PM", "20"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo(" 9 PM", "21"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo("10 PM", "22"));
            turnOnComboBox.Items.Add(new NiteModeTimeInfo("11 PM", "23"));
            // Index 6 selects " 6 AM", so the default turn-on hour sent is "6".
            turnOnComboBox.SelectedIndex = 6;

            // Each TimeInterval pairs a label with a number of seconds as a string, for example "2
            // minutes" with "120", which becomes the TIME parameter of SET_SCREENSAVER_START_TIME.
            beginAfterComboBox.Items.Clear();
            beginAfterComboBox.Items.Add(new TimeInterval("15 seconds", "15"));
            beginAfterComboBox.Items.Add(new TimeInterval("30 seconds", "30"));
            beginAfterComboBox.Items.Add(new TimeInterval("45 seconds", "45"));
            beginAfterComboBox.Items.Add(new TimeInterval("1 minute", "60"));
            beginAfterComboBox.Items.Add(new TimeInterval("2 minutes", "120"));
            beginAfterComboBox.Items.Add(new TimeInterval("3 minutes", "180"));
            beginAfterComboBox.Items.Add(new TimeInterval("5 minutes", "300"));
            beginAfterComboBox.Items.Add(new TimeInterval("10 minutes", "600"));
            beginAfterComboBox.Items.Add(new TimeInterval("15 minutes", "900"));
            beginAfterComboBox.Items.Add(new TimeInterval("20 minutes", "1200"));
            beginAfterComboBox.Items.Add(new TimeInterval("25 minutes", "1500"));
            beginAfterComboBox.Items.Add(new TimeInterval("30 minutes", "1800"));
            beginAfterComboBox.Items.Add(new TimeInterval("45 minutes", "2700"));
            beginAfterComboBox.Items.Add(new TimeInterval("1 hour", "3600"));
            // Index 3 selects "1 minute", so a start time of "60" is sent unless the user changes
            // it.
            beginAfterComboBox.SelectedIndex = 3;

            // These run after the Blank layout from the mode selection above, so both boxes stay
            // unchecked while Blank is selected and that layout has left them disabled.
            animateCheckBox.Checked = modeComboBox.SelectedIndex != 1;
            brightnessControlCheckBox.Checked = modeComboBox.SelectedIndex != 1;

            // Same seconds encoding as the begin-after list, but this list starts with "Never" as
            // "0" and has no values under one minute; it feeds SET_RETURN_HOME_TIMEOUT.
            returnHomeComboBox.Items.Clear();
            returnHomeComboBox.Items.Add(new TimeInterval("Never", "0"));
            returnHomeComboBox.Items.Add(new TimeInterval("1 minute", "60"));
            returnHomeComboBox.Items.Add(new TimeInterval("2 minutes", "120"));
            returnHomeComboBox.Items.Add(new TimeInterval("3 minutes", "180"));
            returnHomeComboBox.Items.Add(new TimeInterval("5 minutes", "300"));
            returnHomeComboBox.Items.Add(new TimeInterval("10 minutes", "600"));
            returnHomeComboBox.Items.Add(new TimeInterval("15 minutes", "900"));
            returnHomeComboBox.Items.Add(new TimeInterval("20 minutes", "1200"));
            returnHomeComboBox.Items.Add(new TimeInterval("25 minutes", "1500"));
            returnHomeComboBox.Items.Add(new TimeInterval("30 minutes", "1800"));
            returnHomeComboBox.Items.Add(new TimeInterval("45 minutes", "2700"));
            returnHomeComboBox.Items.Add(new TimeInterval("1 hour", "3600"));
            // Index 6 selects "15 minutes", sent as "900".
            returnHomeComboBox.SelectedIndex = 6;

            // Fills the user list from the agent; selecting index 0 next requires at least one
            // user in that list.
            userComboBox.Items.AddRange(agent_.GetUsers().ToArray());
            userComboBox.SelectedIndex = 0;

            // Runs while isLoading is still true, so showHistoryCheckBox_CheckedChanged returns
            // early and the agent value is not sent back.
            showHistoryCheckBox.Checked = agent_.IsShowHistory;

            // Shows the device-to-user assignments known to the agent at load time.
            this.updateDeviceList();

            // From here on, showHistoryCheckBox changes are forwarded to the agent.
            isLoading = false;
        }

        /// <summary>
        /// Rebuilds the device list box from scratch each time, so repeated calls never leave
        /// duplicate lines behind.
        /// </summary>
        private void updateDeviceList()
        {
            deviceListBox.Items.Clear();

            foreach (KeyValuePair<string, string> pair in agent_.GetDeviceUsers())
            {
                // Each pair from GetDeviceUsers becomes one line; a pair (X, Y) shows as "X  -
                // Assigned User: Y" with two spaces before the dash.
                deviceListBox.Items.Add(pair.Key + "  - Assigned User: " + pair.Value);
            }
        }

        /// <summary>
        /// Sends the current Screen Saver tab settings to the devices the user picks. For all
        /// checked "uidevice.c4i" devices it sends three rounds in order: first
        /// SET_SCREENSAVER_CONFIG to every device, then SET_SCREENSAVER_MODE to every device, then
        /// SET_SCREENSAVER_START_TIME to every device unless the mode is None.
        /// </summary>
        private void screenSaverApplyToButton_Click(object sender, EventArgs e)
        {
            BrowseSystemItemsForm form = new BrowseSystemItemsForm();
            form.Description = "Select the devices to apply the screensaver to.";
            // These device types are offered in the picker, but the loops below only send commands
            // to devices whose ConfigDataFile equals "uidevice.c4i"; other checked devices get
            // nothing.
            form.DeviceTypes = new string[] { "uidevice_glassedge7p.c4i", 
                                      "uidevice_glassedge7.c4i",
                                      "uidevice_glassedge10p.c4i", 
                                      "uidevice_glassedge10.c4i", 
                                      "quasario_ea1.c4i", 
                                      "quasario_ea3.c4i", 
                                      "quasario_ea5.c4i", 
                                      "uidevice_ts_t4_inwall10.c4i",  
                                      "uidevice_ts_t4_inwall8.c4i", 
                                      "uidevice_ts_t4_tabletop10.c4i", 
                                      "uidevice_ts_t4_tabletop8.c4i", 
                                      "uidevice.c4i" };

            form.ShowAllProxies = false;
            // Hides proxies that AdditionalHomeScreenFilter rejects, the same filter used by the
            // other two "Apply To ..." buttons.
            form.AddItemCallback = AdditionalHomeScreenFilter;

            // Cancelling the dialog sends nothing.
            if (form.ShowDialog(this) == DialogResult.OK)
            {

                // Joins the mode-specific options into "key:type:value" entries separated by
                // commas. For example, usemedia = "boolean:true" and usetime = "boolean:false"
                // give "usemedia:boolean:true,usetime:boolean:false,", and the trailing comma is
                // removed below.
                string screensaverConfigData = "";
                foreach(KeyValuePair<string, string> pair in screensaverConfigDictionary)
                {
                    screensaverConfigData = screensaverConfigData + pair.Key + ":" + pair.Value + ",";
                }

                // Global settings are read straight from the shared controls, not from the
                // dictionary, and are included for every mode, including None and Blank.
                string globalConfigData = "";

                // bool.ToString gives "True" or "False", so ToLower makes it "true" or "false".
                // With the defaults the full string reads
                // "c4_animate_text:boolean:false,c4_screensaver_show_brightness:boolean:false,c4_screen_off_enabled:boolean:false,c4_screen_off_start_hour:integer:24,c4_screen_off_stop_hour:integer:6".
                globalConfigData += "c4_animate_text:boolean:" + animateCheckBox.Checked.ToString().ToLower();
                globalConfigData += ",c4_screensaver_show_brightness:boolean:" + brightnessControlCheckBox.Checked.ToString().ToLower();
                globalConfigData += ",c4_screen_off_enabled:boolean:" + niteModeCheckBox.Checked.ToString().ToLower();
                globalConfigData += ",c4_screen_off_start_hour:integer:" + (turnOffComboBox.SelectedItem as NiteModeTimeInfo).HourString;
                globalConfigData += ",c4_screen_off_stop_hour:integer:" + (turnOnComboBox.SelectedItem as NiteModeTimeInfo).HourString;

                // globalConfigData always starts with the animate entry and so is never empty,
                // which means this block runs on every OK.
                if (screensaverConfigData.Length > 0 || globalConfigData.Length > 0)
                {
                    if (screensaverConfigData.Length > 0)
                    {
                        // Removes only the single trailing comma added by the loop above; an empty
                        // string is left as it is.
                        screensaverConfigData = screensaverConfigData.Substring(0, screensaverConfigData.Length - 1);
                    }
                    // CheckedItems are cast to Device in the foreach, so each checked item must be
                    // a Device.
                    foreach (Device device in form.CheckedItems)
                    {
                        if (device.ConfigDataFile.Equals("uidevice.c4i"))
                        {
                            DriverCommand setScreensaverConfig = new DriverCommand("SET_SCREENSAVER_CONFIG");
                            // MODE carries the lowercase ParamString of the selected mode, for
                            // example "dateandtime", not the display text.
                            setScreensaverConfig.AddStaticParameter("MODE", (modeComboBox.SelectedItem as ScreenSaverModeInfo).ParamString);

                            if (screensaverConfigData.Length > 0)
                            {
                                setScreensaverConfig.AddStaticParameter("CONFIG", screensaverConfigData);
                            }

                            if (globalConfigData.Length > 0)
                            {
                                setScreensaverConfig.AddStaticParameter("GLOBAL_CONFIG", globalConfigData);
                            }

                            device.SendToDevice(setScreensaverConfig.Data);
                        }
                    }
                }

                // The mode is sent again as its own command after the config command, even though
                // the config command already carries MODE.
                foreach (Device device in form.CheckedItems)
                {
                    if (device.ConfigDataFile.Equals("uidevice.c4i"))
                    {
                        DriverCommand setScreensaverMode = new DriverCommand("SET_SCREENSAVER_MODE");
                        setScreensaverMode.AddStaticParameter("MODE", (modeComboBox.SelectedItem as ScreenSaverModeInfo).ParamString);

                        device.SendToDevice(setScreensaverMode.Data);
                    }
                }

                // Compares the selected mode item's string form with "None"; when they match, no
                // start-time command is sent.
                if (!modeComboBox.SelectedItem.ToString().Equals("None"))
                {
                    foreach (Device device in form.CheckedItems)
                    {
                        if (device.ConfigDataFile.Equals("uidevice.c4i"))
                        {
                            DriverCommand setScreensaverStartTime = new DriverCommand("SET_SCREENSAVER_START_TIME");
                            // Interval is the seconds string from beginAfterComboBox, for example
                            // "60" for "1 minute".
                            setScreensaverStartTime.AddStaticParameter("TIME", (beginAfterComboBox.SelectedItem as TimeInterval).Interval);

                            device.SendToDevice(setScreensaverStartTime.Data);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs whenever the mode changes, including the first selection in Load.
        /// </summary>
        private void modeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Must run before layoutConfiguration, because the layout uses Dictionary.Add for its
            // initial entries, and Add throws if a key left over from the previous mode is still
            // present.
            screensaverConfigDictionary.Clear();
            this.layoutConfiguration();
        }

        /// <summary>
        /// Rebuilds the Screen Saver tab for the current mode. Rows are placed at
        /// modeComboBox.Location.Y + yOffset, and each row adds 28. With the combo box at Y 15,
        /// Blank puts Begin After at 43, brightness at 71, animate at 99, night mode at 127, turn
        /// off at 155, turn on at 183 and the Apply button at 211. None places the Apply button at
        /// 43.
        /// </summary>
        private void layoutConfiguration()
        {
            // Starts one row below the mode combo box; each control that is added moves it down by
            // 28.
            int yOffset = 28;
            // Removes every control from the tab, including the designer ones. Those are kept in
            // fields and added back below, while the option boxes built for the previous mode are
            // simply dropped and new ones are created.
            this.screenSaverTab.Controls.Clear();
            this.screenSaverTab.Controls.Add(modeComboBox);
            this.screenSaverTab.Controls.Add(modeLabel);

            // The "Low Light Mode" box is added only at index 2 and stores its state under the
            // "nightmode" key.
            if (modeComboBox.SelectedIndex == 2)
            {
                CheckBox nightModeCheckBox = new System.Windows.Forms.CheckBox();
                nightModeCheckBox.Name = "nightModeCheckBox";
                nightModeCheckBox.Size = new System.Drawing.Size(121, 21);
                nightModeCheckBox.Text = "Low Light Mode";
                nightModeCheckBox.Location = new System.Drawing.Point(modeComboBox.Location.X, modeComboBox.Location.Y + yOffset);
                nightModeCheckBox.CheckedChanged += delegate (object sender, EventArgs e)
                {
                    // Dictionary.Add throws on a duplicate key, so every handler in this method
                    // removes the old entry before adding the new value.
                    if(this.screensaverConfigDictionary.ContainsKey("nightmode"))
                    {
                        this.screensaverConfigDictionary.Remove("nightmode");
                    }
                    this.screensaverConfigDictionary.Add("nightmode","boolean:" + ((CheckBox)sender).Checked.ToString().ToLower());
                };
                // Seeds the entry as "boolean:false" so the key is sent even if the box is never
                // touched.
                this.screensaverConfigDictionary.Add("nightmode", "boolean:" + false.ToString().ToLower());
                this.screenSaverTab.Controls.Add(nightModeCheckBox);
                yOffset += 28;
            }

            // Index 3 adds a single "Date and Time" box stored under "usedateandtime".
            if (modeComboBox.SelectedIndex == 3)
            {
                CheckBox showDateAndTimeCheckBox = new System.Windows.Forms.CheckBox();
                showDateAndTimeCheckBox.Name = "dateAndTimeCheckBox";
                showDateAndTimeCheckBox.Size = new System.Drawing.Size(121, 21);
                showDateAndTimeCheckBox.Text = "Date and Time";
                showDateAndTimeCheckBox.Location = new System.Drawing.Point(modeComboBox.Location.X, modeComboBox.Location.Y + yOffset);
                showDateAndTimeCheckBox.CheckedChanged += delegate (object sender, EventArgs e)
                {
                    if (this.screensaverConfigDictionary.ContainsKey("usedateandtime"))
                    {
                        this.screensaverConfigDictionary.Remove("usedateandtime");
                    }
                    this.screensaverConfigDictionary.Add("usedateandtime", "boolean:" + ((CheckBox)sender).Checked.ToString().ToLower());
                };
                this.screensaverConfigDictionary.Add("usedateandtime", "boolean:" + false.ToString().ToLower());
                this.screenSaverTab.Controls.Add(showDateAndTimeCheckBox);
                yOffset += 28;
            }

            // Index 4 adds a single "Fit To Screen" box stored under "fittoscreen".
            if (modeComboBox.SelectedIndex == 4)
            {
                CheckBox fitToScreenCheckBox = new System.Windows.Forms.CheckBox();
                fitToScreenCheckBox.Name = "fitToScreenCheckBox";
                fitToScreenCheckBox.Size = new System.Drawing.Size(121, 21);
                fitToScreenCheckBox.Text = "Fit To Screen";
                fitToScreenCheckBox.Location = new System.Drawing.Point(modeComboBox.Location.X, modeComboBox.Location.Y + yOffset);
                fitToScreenCheckBox.CheckedChanged += delegate (object sender, EventArgs e)
                {
                    if (this.screensaverConfigDictionary.ContainsKey("fittoscreen"))
                    {
                        this.screensaverConfigDictionary.Remove("fittoscreen");
                    }
                    this.screensaverConfigDictionary.Add("fittoscreen", "boolean:" + ((CheckBox)sender).Checked.ToString().ToLower());
                };
                this.screensaverConfigDictionary.Add("fittoscreen", "boolean:" + false.ToString().ToLower());
                this.screenSaverTab.Controls.Add(fitToScreenCheckBox);
                yOffset += 28;
            }

            // Index 5 builds the longest option set: media, time, date, temperature with two radio
            // buttons, and photo with a fit-to-screen box beside it on the same row. Keys are
            // seeded with "boolean:false" as each box is added.
            if (modeComboBox.SelectedIndex == 5)
            {
                CheckBox mediaCheckbox = new System.Windows.Forms.CheckBox();
                mediaCheckbox.Name = "mediaCheckBox";
                mediaCheckbox.Size = new System.Drawing.Size(121, 21);
                mediaCheckbox.Text = "Media";
                mediaCheckbox.Location = new System.Drawing.Point(modeComboBox.Location.X, modeComboBox.Location.Y + yOffset);
                mediaCheckbox.CheckedChanged += delegate (object sender, EventArgs e)
                {
                    if (this.screensaverConfigDictionary.ContainsKey("usemedia"))
                    {
                        this.screensaverConfigDictionary.Remove("usemedia");
                    }
                    this.screensaverConfigDictionary.Add("usemedia", "boolean:" + ((CheckBox)sender).Checked.ToString().ToLower());
                };
                this.screensaverConfigDictionary.Add("usemedia", "boolean:" + false.ToString().ToLower());
                this.screenSaverTab.Controls.Add(mediaCheckbox);
                // Each option box takes one 28-pixel row; the photo and fit-to-screen boxes share
                // the row whose yOffset is added after fit-to-screen.
                yOffset += 28;

                CheckBox timeCheckBox = new System.Windows.Forms.CheckBox();
                timeCheckBox.Name = "timeCheckBox";
                timeCheckBox.Size = new System.Drawing.Size(121, 21);
                timeCheckBox.Text = "Time";
                timeCheckBox.Location = new System.Drawing.Point(modeComboBox.Location.X, modeComboBox.Location.Y + yOffset);
                timeCheckBox.CheckedChanged += delegate (object sender, EventArgs e)
                {
                    if (this.screensaverConfigDictionary.ContainsKey("usetime"))
                    {
                        this.screensaverConfigDictionary.Remove("usetime");
                    }
                    this.screensaverConfigDictionary.Add("usetime", "boolean:" + ((CheckBox)sender).Checked.ToString().ToLower());
                };
                this.screensaverConfigDictionary.Add("usetime", "boolean:" + false.ToString().ToLower());
                this.screenSaverTab.Controls.Add(timeCheckBox);
                yOffset += 28;

                CheckBox dateCheckBox = new System.Windows.Forms.CheckBox();
                dateCheckBox.Name = "dateCheckBox";
                dateCheckBox.Size = new System.Drawing.Size(121, 21);
                dateCheckBox.Text = "Date";
                dateCheckBox.Location =new System.Drawing.Point(modeComboBox.Location.X, modeComboBox.Location.Y + yOffset);
                dateCheckBox.CheckedChanged += delegate (object sender, EventArgs e)
                {
                    if (this.screensaverConfigDictionary.ContainsKey("usedate"))
                    {
                        this.screensaverConfigDictionary.Remove("usedate");
                    }
                    this.screensaverConfigDictionary.Add("usedate", "boolean:" + ((CheckBox)sender).Checked.ToString().ToLower());
                };
                this.screensaverConfigDictionary.Add("usedate", "boolean:" + false.ToString().ToLower());
                this.screenSaverTab.Controls.Add(dateCheckBox);
                yOffset += 28;

                // Both radio buttons are created before the temperature handler so the anonymous
                // delegate can capture them and enable or disable them.
                CheckBox temperatureCheckBox = new System.Windows.Forms.CheckBox();
                RadioButton showOutdoorTempRadioButton = new System.Windows.Forms.RadioButton();
                RadioButton showIndoorTempRadioButton = new System.Windows.Forms.RadioButton();

                temperatureCheckBox.Name = "temperatureCheckBox";
                temperatureCheckBox.Size = new System.Drawing.Size(121, 21);
                temperatureCheckBox.Text = "Temperature";
                temperatureCheckBox.Location = new System.Drawing.Point(modeComboBox.Location.X, modeComboBox.Location.Y + yOffset);
                // Keeps usetemp current and controls whether the indoor and outdoor keys are sent
                // at all.
                temperatureCheckBox.CheckedChanged += delegate (object sender, EventArgs e)
                {
                    if (this.screensaverConfigDictionary.ContainsKey("usetemp"))
                    {
                        this.screensaverConfigDictionary.Remove("usetemp");
                    }
                    this.screensaverConfigDictionary.Add("usetemp", "boolean:" + ((CheckBox)sender).Checked.ToString().ToLower());
                    // When temperature is turned on, both radio buttons are enabled and their
                    // current Checked states are written, so the device gets exactly one "true"
                    // between showoutdoortemp and showindoortemp.
                    if (((CheckBox)sender).Checked)
                    {
                        showOutdoorTempRadioButton.Enabled = true;
                        if (this.screensaverConfigDictionary.ContainsKey("showoutdoortemp"))
                        {
                            this.screensaverConfigDictionary.Remove("showoutdoortemp");
                        }
                        this.screensaverConfigDictionary.Add("showoutdoortemp", "boolean:" + showOutdoorTempRadioButton.Checked.ToString().ToLower());
                        showIndoorTempRadioButton.Enabled = true;
                        if (this.screensaverConfigDictionary.ContainsKey("showindoortemp"))
                        {
                            this.screensaverConfigDictionary.Remove("showindoortemp");
                        }
                        this.screensaverConfigDictionary.Add("showindoortemp", "boolean:" + showIndoorTempRadioButton.Checked.ToString().ToLower());
                    }
                    else
                    {
                        // When temperature is turned off, both radio keys are removed, so neither
                        // is sent in CONFIG.
                        showOutdoorTempRadioButton.Enabled = false;
                        if (this.screensaverConfigDictionary.ContainsKey("showoutdoortemp"))
                        {
                            this.screensaverConfigDictionary.Remove("showoutdoortemp");
                        }

                        showIndoorTempRadioButton.Enabled = false;
                        if (this.screensaverConfigDictionary.ContainsKey("showindoortemp"))
                        {
                            this.screensaverConfigDictionary.Remove("showindoortemp");
                        }
                    }
                };
                this.screensaverConfigDictionary.Add("usetemp", "boolean:" + false.ToString().ToLower());
                this.screenSaverTab.Controls.Add(temperatureCheckBox);
                yOffset += 28;

                // Indented 20 pixels under the temperature box to show that it belongs to that
                // option.
                showOutdoorTempRadioButton.Location = new System.Drawing.Point(modeComboBox.Location.X + 20, modeComboBox.Location.Y + yOffset);
                showOutdoorTempRadioButton.Name = "showOutdoorTempRadioButton";
                showOutdoorTempRadioButton.Size = new System.Drawing.Size(200, 21);
                showOutdoorTempRadioButton.Text = "Show Outdoor Temperature";
                // Set before its handler is attached, so no dictionary entry is written. Until
                // temperature is checked, the dictionary has no showoutdoortemp or showindoortemp
                // key.
                showOutdoorTempRadioButton.Checked = true;
                showOutdoorTempRadioButton.Enabled = false;
                // These two radio buttons are the only ones on the tab, so WinForms treats them as
                // one group. Checking one unchecks the other, and both handlers fire, which
                // updates both keys.
                showOutdoorTempRadioButton.CheckedChanged += delegate (object sender, EventArgs e)
                {
                    if (this.screensaverConfigDictionary.ContainsKey("showoutdoortemp"))
                    {
                        this.screensaverConfigDictionary.Remove("showoutdoortemp");
                    }
                    this.screensaverConfigDictionary.Add("showoutdoortemp", "boolean:" + ((RadioButton)sender).Checked.ToString().ToLower());
                };
                this.screenSaverTab.Controls.Add(showOutdoorTempRadioButton);
                yOffset += 28;

                showIndoorTempRadioButton.Location = new System.Drawing.Point(modeComboBox.Location.X + 20, modeComboBox.Location.Y + yOffset);
                showIndoorTempRadioButton.Name = "showIndoorTempRadioButton";
                showIndoorTempRadioButton.Size = new System.Drawing.Size(200, 21);
                showIndoorTempRadioButton.Text = "Show Indoor Temperature";
                showIndoorTempRadioButton.Checked = false;
                showIndoorTempRadioButton.Enabled = false;
                showIndoorTempRadioButton.CheckedChanged += delegate (object sender, EventArgs e)
                {
                    if (this.screensaverConfigDictionary.ContainsKey("showindoortemp"))
                    {
                        this.screensaverConfigDictionary.Remove("showindoortemp");
                    }
                    this.screensaverConfigDictionary.Add("showindoortemp", "boolean:" + ((RadioButton)sender).Checked.ToString().ToLower());
                };
                this.screenSaverTab.Controls.Add(showIndoorTempRadioButton);
                yOffset += 28;

                // fitToScreenCheckBox is declared here, before the photo handler, so that handler
                // can capture it; it is set up further down.
                CheckBox photoCheckBox = new System.Windows.Forms.CheckBox();
                CheckBox fitToScreenCheckBox = new System.Windows.Forms.CheckBox();

                photoCheckBox.Name = "photoCheckBox";
                photoCheckBox.Size = new System.Drawing.Size(60, 21);
                photoCheckBox.Text = "Photo";
                photoCheckBox.Location = new System.Drawing.Point(modeComboBox.Location.X, modeComboBox.Location.Y + yOffset);
                photoCheckBox.CheckedChanged += delegate (object sender, EventArgs e)
                {
                    // Checking Photo enables fit-to-screen and writes its current state.
                    // Unchecking Photo disables it and removes the fittoscreen key, so that key is
                    // sent only while Photo is on.
                    if (((CheckBox)sender).Checked)
                    {
                        fitToScreenCheckBox.Enabled = true;
                        if (this.screensaverConfigDictionary.ContainsKey("fittoscreen"))
                        {
                            this.screensaverConfigDictionary.Remove("fittoscreen");
                        }
                        this.screensaverConfigDictionary.Add("fittoscreen", 
                            "boolean:" + fitToScreenCheckBox.Checked.ToString().ToLower());
                    }
                    else
                    {
                        fitToScreenCheckBox.Enabled = false;
                        if (this.screensaverConfigDictionary.ContainsKey("fittoscreen"))
                        {
                            this.screensaverConfigDictionary.Remove("fittoscreen");
                        }
                    }
                    if (this.screensaverConfigDictionary.ContainsKey("usephoto"))
                    {
                        this.screensaverConfigDictionary.Remove("usephoto");
                    }
                    this.screensaverConfigDictionary.Add("usephoto", "boolean:" + ((CheckBox)sender).Checked.ToString().ToLower());
                };
                // usephoto is seeded here; fittoscreen is seeded separately after the
                // fit-to-screen box is set up.
                this.screensaverConfigDictionary.Add("usephoto", "boolean:" + false.ToString().ToLower());
                this.screenSaverTab.Controls.Add(photoCheckBox);


                fitToScreenCheckBox.Name = "fitToScreenCheckBox";
                fitToScreenCheckBox.Size = new System.Drawing.Size(121, 21);
                fitToScreenCheckBox.Text = "Fit To Screen";
                fitToScreenCheckBox.Location = new System.Drawing.Point(modeComboBox.Location.X + 61, 
                    modeComboBox.Location.Y + yOffset);
                // Set before the handler is attached, so the dictionary is not updated from this
                // value.
                fitToScreenCheckBox.Checked = true;
                fitToScreenCheckBox.Enabled = false;
                fitToScreenCheckBox.CheckedChanged += delegate (object sender, EventArgs e)
                {
                    if (this.screensaverConfigDictionary.ContainsKey("fittoscreen"))
                    {
                        this.screensaverConfigDictionary.Remove("fittoscreen");
                    }
                    this.screensaverConfigDictionary.Add("fittoscreen", "boolean:" + ((CheckBox)sender).Checked.ToString().ToLower());
                };
                // Seeds fittoscreen as "boolean:false"; the photo and fit-to-screen handlers
                // replace or remove this entry once the user changes either box.
                this.screensaverConfigDictionary.Add("fittoscreen", "boolean:" + false.ToString().ToLower());
                this.screenSaverTab.Controls.Add(fitToScreenCheckBox);
                yOffset += 28;

            }

            // Every mode except None gets the shared rows: begin after, brightness, animate, night
            // mode and the two hour boxes. None shows only the mode selector and the Apply button.
            if (modeComboBox.SelectedIndex != 0)
            {
                beginAfterComboBox.Location = new System.Drawing.Point(beginAfterComboBox.Location.X, modeComboBox.Location.Y + yOffset);
                beginAfterLabel.Location = new System.Drawing.Point(beginAfterLabel.Location.X, modeComboBox.Location.Y + yOffset);
                this.screenSaverTab.Controls.Add(beginAfterComboBox);
                this.screenSaverTab.Controls.Add(beginAfterLabel);
                yOffset += 28;

                brightnessControlCheckBox.Location = new System.Drawing.Point(modeComboBox.Location.X, modeComboBox.Location.Y + yOffset);
                this.screenSaverTab.Controls.Add(brightnessControlCheckBox);
                yOffset += 28;

                animateCheckBox.Location = new System.Drawing.Point(modeComboBox.Location.X, modeComboBox.Location.Y + yOffset);
                this.screenSaverTab.Controls.Add(animateCheckBox);
                yOffset += 28;

                niteModeCheckBox.Location = new System.Drawing.Point(modeComboBox.Location.X, modeComboBox.Location.Y + yOffset);
                // Links the two hour boxes' Enabled state to the night-mode box, so they follow
                // its checked state once the user toggles it.
                niteModeCheckBox.CheckedChanged += delegate (object sender, EventArgs e)
                {
                    turnOffComboBox.Enabled = turnOnComboBox.Enabled = ((CheckBox)sender).Checked;
                };
                this.screenSaverTab.Controls.Add(niteModeCheckBox);
                yOffset += 28;

                turnOffComboBox.Location = new System.Drawing.Point(beginAfterComboBox.Location.X, modeComboBox.Location.Y + yOffset);
                turnOffLabel.Location = new System.Drawing.Point(beginAfterLabel.Location.X, modeComboBox.Location.Y + yOffset);
                this.screenSaverTab.Controls.Add(turnOffComboBox);
                this.screenSaverTab.Controls.Add(turnOffLabel);
                yOffset += 28;

                turnOnComboBox.Location = new System.Drawing.Point(beginAfterComboBox.Location.X, modeComboBox.Location.Y + yOffset);
                turnOnLabel.Location = new System.Drawing.Point(beginAfterLabel.Location.X, modeComboBox.Location.Y + yOffset);
                this.screenSaverTab.Controls.Add(turnOnComboBox);
                this.screenSaverTab.Controls.Add(turnOnLabel);
                yOffset += 28;

                // Blank unchecks and disables brightness, animate and night mode, and disables
                // both hour boxes, so a Blank apply always sends false for those three globals.
                if (modeComboBox.SelectedIndex == 1)
                {
                    brightnessControlCheckBox.Checked = animateCheckBox.Checked = false;
                    brightnessControlCheckBox.Enabled = animateCheckBox.Enabled = false;
                    turnOffComboBox.Enabled = turnOnComboBox.Enabled = niteModeCheckBox.Enabled = niteModeCheckBox.Checked = false;
                }
                else
                {
                    // The other modes re-enable all five controls but keep whatever checked state
                    // they already had.
                    brightnessControlCheckBox.Enabled = animateCheckBox.Enabled = true;
                    turnOffComboBox.Enabled = turnOnComboBox.Enabled = niteModeCheckBox.Enabled = true;
                }
            }

            // The Apply button always ends the stack, one row below the last control that was
            // placed.
            screenSaverApplyToButton.Location = new System.Drawing.Point(screenSaverApplyToButton.Location.X, modeComboBox.Location.Y + yOffset);
            this.screenSaverTab.Controls.Add(screenSaverApplyToButton);
        }

        /// <summary>
        /// Sends SET_RETURN_HOME_TIMEOUT with the selected seconds, for example "0" for Never or
        /// "900" for 15 minutes, to each checked "uidevice.c4i" device; cancelling sends nothing.
        /// </summary>
        private void returnHomeApplyButton_Click(object sender, EventArgs e)
        {
            BrowseSystemItemsForm form = new BrowseSystemItemsForm();
            form.Description = "Select the devices to apply the Return to Home settings to.";
            form.DeviceTypes = new string[] { 
                                        "uidevice_glassedge7p.c4i", 
                                        "uidevice_glassedge7.c4i",
                                        "uidevice_glassedge10p.c4i", 
                                        "uidevice_glassedge10.c4i", 
                                        "quasario_ea1.c4i", 
                                        "quasario_ea3.c4i", 
                                        "quasario_ea5.c4i",
                                        "uidevice_ts_t4_inwall10.c4i",  
                                        "uidevice_ts_t4_inwall8.c4i", 
                                        "uidevice_ts_t4_tabletop10.c4i", 
                                        "uidevice_ts_t4_tabletop8.c4i", 
                                        "uidevice.c4i" };

            form.ShowAllProxies = false;
            form.AddItemCallback = AdditionalHomeScreenFilter;

            if (form.ShowDialog() == DialogResult.OK)
            {
                foreach (Device device in form.CheckedItems)
                {
                    // Same rule as the screensaver apply: only "uidevice.c4i" devices receive the
                    // command, whatever else was checked.
                    if (device.ConfigDataFile.Equals("uidevice.c4i"))
                    {
                        DriverCommand setHomeTimeout = new DriverCommand("SET_RETURN_HOME_TIMEOUT");
                        setHomeTimeout.AddStaticParameter("TIME", (returnHomeComboBox.SelectedItem as TimeInterval).Interval);

                        device.SendToDevice(setHomeTimeout.Data);
                    }
                }
            }
        }

        /// <summary>
        /// Used as the AddItemCallback by all three device pickers. Returns false for a proxy whose
        /// protocol device's ConfigDataFile is one of the four listed types, and true for anything
        /// else, including items that are not proxies and proxies with no protocol device.
        /// </summary>
        private bool AdditionalHomeScreenFilter(Quasario.Client.SystemItem item)
        {
            // The list is rebuilt on every call and checked with an exact, case-sensitive
            // Contains.
            List<string> disAllowed = new List<string>();
            disAllowed.AddRange(new string[] { "quasario_touchscreen_c5.c4i", 
                                            "quasario_touchscreen_c7.c4i",
                                            "uidevice_c5.c4i",
                                            "uidevice_c7.c4i"  });
            try
            {
                ProxyDevice proxyItem = item as ProxyDevice;
                // Items that are not ProxyDevice instances pass through unchanged.
                if(proxyItem == null)
                {
                    return true;
                }

                if(proxyItem.ProtocolDevice != null)
                {
                    if(disAllowed.Contains(proxyItem.ProtocolDevice.ConfigDataFile))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch
            {
                // Any exception while the item is inspected excludes that item instead of letting
                // the exception propagate.
                return false;
            }
        }

        /// <summary>
        /// Checking Select All checks all twelve favorite boxes and enables Add; unchecking it
        /// clears all twelve and disables Add. Each box change also runs setAddFavoritesEnabled,
        /// which agrees with this result.
        /// </summary>
        private void selectAllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (selectAllCheckBox.Checked)
            {
                customButtonsCheckBox.Checked = true;
                servicesCheckBox.Checked = true;
                historyCheckBox.Checked = true;
                goodnightCheckBox.Checked = true;
                wakeupCheckBox.Checked = true;
                intercomCheckBox.Checked = true;
                securityCheckBox.Checked = true;
                comfortCheckBox.Checked = true;
                shadescheckBox.Checked = true;
                lightsCheckBox.Checked = true;
                listenCheckBox.Checked = true;
                watchCheckBox.Checked = true;
                addFavoritesButton.Enabled = true;
            }
            else
            {
                customButtonsCheckBox.Checked = false;
                servicesCheckBox.Checked = false;
                historyCheckBox.Checked = false;
                goodnightCheckBox.Checked = false;
                wakeupCheckBox.Checked = false;
                intercomCheckBox.Checked = false;
                securityCheckBox.Checked = false;
                comfortCheckBox.Checked = false;
                shadescheckBox.Checked = false;
                lightsCheckBox.Checked = false;
                listenCheckBox.Checked = false;
                watchCheckBox.Checked = false;
                addFavoritesButton.Enabled = false;
            }
        }

        /// <summary>
        /// All twelve favorite box handlers only recompute whether the Add button is enabled.
        /// </summary>
        private void watchCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            setAddFavoritesEnabled();
        }

        private void listenCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            setAddFavoritesEnabled();
        }

        private void lightsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            setAddFavoritesEnabled();
        }

        private void blindscheckBox_CheckedChanged(object sender, EventArgs e)
        {
            setAddFavoritesEnabled();
        }

        private void comfortCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            setAddFavoritesEnabled();
        }

        private void securityCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            setAddFavoritesEnabled();
        }

        private void intercomCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            setAddFavoritesEnabled();
        }

        private void historyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            setAddFavoritesEnabled();
        }

        private void wakeupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            setAddFavoritesEnabled();
        }

        private void goodnightCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            setAddFavoritesEnabled();
        }

        private void servicesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            setAddFavoritesEnabled();
        }

        private void customButtonsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            setAddFavoritesEnabled();
        }

        /// <summary>
        /// Enables Add when at least one of the twelve boxes is checked. Select All is cleared only
        /// when no box is left checked, so it can stay checked after some boxes are unchecked one
        /// by one.
        /// </summary>
        private void setAddFavoritesEnabled()
        {
            if ((customButtonsCheckBox.Checked) ||
                (servicesCheckBox.Checked) ||
                (historyCheckBox.Checked) ||
                (goodnightCheckBox.Checked) ||
                (wakeupCheckBox.Checked) ||
                (intercomCheckBox.Checked) ||
                (securityCheckBox.Checked) ||
                (comfortCheckBox.Checked) ||
                (shadescheckBox.Checked) ||
                (lightsCheckBox.Checked) ||
                (listenCheckBox.Checked) ||
                (watchCheckBox.Checked))
            {
                addFavoritesButton.Enabled = true;
            }
            else
            {
                addFavoritesButton.Enabled = false;
                // When this clears Select All, its handler sets all boxes to false, which they
                // already are, so nothing runs again.
                selectAllCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Builds the button ID list in a fixed order no matter which box was clicked first. For
        /// example, Lighting plus Watch gives "lights,watch". The Add button is disabled when no
        /// box is checked, so the list is normally not empty.
        /// </summary>
        private void addFavoritesButton_Click(object sender, EventArgs e)
        {
            string buttonIDs = "";


            if (customButtonsCheckBox.Checked)
                buttonIDs += "custom_buttons,";

            if (servicesCheckBox.Checked)
                buttonIDs += "services,";

            if (historyCheckBox.Checked)
                buttonIDs += "history,";

            if (goodnightCheckBox.Checked)
                buttonIDs += "goodnight,";

            if (wakeupCheckBox.Checked)
                buttonIDs += "wakeup,";

            if (intercomCheckBox.Checked)
                buttonIDs += "intercom,";

            if (securityCheckBox.Checked)
                buttonIDs += "security,";

            if (comfortCheckBox.Checked)
                buttonIDs += "comfort,";

            if (shadescheckBox.Checked)
                buttonIDs += "shades,";

            if (lightsCheckBox.Checked)
                buttonIDs += "lights,";

            if (listenCheckBox.Checked)
                buttonIDs += "listen,";

            if (watchCheckBox.Checked)
                buttonIDs += "watch,";

            // Every ID adds a trailing comma, so exactly one final comma is removed here.
            if (buttonIDs.EndsWith(","))
            {
                buttonIDs = buttonIDs.Substring(0, buttonIDs.Length - 1);
            }

            // The agent is only called after the user confirms with OK; Cancel leaves favorites
            // unchanged.
            if (System.Windows.Forms.MessageBox.Show(
                    @"Add experience favorites for all selected items to all applicable rooms.",
                    @"Add Experience Favorites", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                agent_.updateFavorites(buttonIDs);
            }
        }

        /// <summary>
        /// Asks for confirmation, then has the agent clear all favorites; nothing is sent to
        /// individual devices from here.
        /// </summary>
        private void resetFavoritesButton_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show(
                @"Clearing favorites will remove all favorites set by the customer. All Navigators will be reset to " +
                @"the default icons for each room.",
                @"Clear Favorites", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                agent_.resetFavorites();
            }
        }

        /// <summary>
        /// Sends SET_DEFAULT_UI_USER with the selected user to each checked "uidevice.c4i" device,
        /// then refreshes the device list shown on the User tab.
        /// </summary>
        private void userAppyToButton_Click(object sender, EventArgs e)
        {
            BrowseSystemItemsForm form = new BrowseSystemItemsForm();
            // Puts the selected user in the picker's description so it is clear which user is
            // being assigned.
            form.Description = "Select the Touch Screen to assign: " + userComboBox.SelectedItem;
            form.DeviceTypes = new string[] { 
                                        "uidevice_glassedge7p.c4i", 
                                        "uidevice_glassedge7.c4i",
                                        "uidevice_glassedge10p.c4i", 
                                        "uidevice_glassedge10.c4i", 
                                        "quasario_ea1.c4i", 
                                        "quasario_ea3.c4i", 
                                        "quasario_ea5.c4i",
                                        "uidevice_ts_t4_inwall10.c4i",  
                                        "uidevice_ts_t4_inwall8.c4i", 
                                        "uidevice_ts_t4_tabletop10.c4i", 
                                        "uidevice_ts_t4_tabletop8.c4i", 
                                        "uidevice.c4i" };

            form.ShowAllProxies = false;
            form.AddItemCallback = AdditionalHomeScreenFilter;

            if (form.ShowDialog() == DialogResult.OK)
            {
                foreach (Device device in form.CheckedItems)
                {
                    if (device.ConfigDataFile.Equals("uidevice.c4i"))
                    {
                        // Reads the selected user as a string; the comparison below needs it to be
                        // a non-null string.
                        string userName = userComboBox.SelectedItem as string;
                        DriverCommand assignTouch = new DriverCommand("SET_DEFAULT_UI_USER");
                        // The "default" entry is sent as "primaryuser"; every other name is sent
                        // exactly as shown.
                        if(userName.Equals("default"))
                        {
                            assignTouch.AddStaticParameter("USERNAME", "primaryuser");
                        }else
                        {
                            assignTouch.AddStaticParameter("USERNAME", userName);
                        }
                        device.SendToDevice(assignTouch.Data);
                    }
                }
            }
            // Runs whether the dialog was confirmed or cancelled, re-querying devices and
            // redrawing the list from GetDeviceUsers.
            agent_.QueryDevices();
            updateDeviceList();
        }

        /// <summary>
        /// Sends the history setting to the agent each time the user toggles the box.
        /// </summary>
        private void showHistoryCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Skips the change made in Load when the box is set from agent_.IsShowHistory, so that
            // stored value is not written straight back.
            if(isLoading) return;

            agent_.SetShowHistory(showHistoryCheckBox.Checked);
        }
    }
}
