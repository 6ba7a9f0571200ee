/*
 * Shows and edits the settings of one intercom driver, writing each user change straight onto the
 * Driver object passed to the constructor. The constructor wires the driver's callbacks, looks up
 * the matching IntercomDevice in the driver's XML device list and decides which controls are
 * usable; Load then fills every control from the driver and only afterwards attaches most checkbox
 * handlers. Ringer, speaker and microphone changes are held back by one-second timers so only the
 * last value in a burst reaches the driver. When the driver asks, the control serializes the
 * driver's current settings to a properties XML string and reports compatible device type names;
 * both outputs depend on whether device_ is a door station, touch panel, USP or other driver.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.Xml;
using Quasario.Designer.Controls;
using Quasario.Common;

using Quasario.Client;

namespace intercom
{
    public partial class PropertiesControl : System.Windows.Forms.UserControl
    {
        //this property is used to get information from door station and touchpanel drivers
        private Driver driver_ = null;
        //this device is created by the propertyControl and has only the information TO BE SET
        //in the driver
        private IntercomDevice device_ = null;

        /// <summary>
        /// Returned by OnGetDeviceTypes when device_ is a door station driver.
        /// </summary>
        private string[] device_ds_ = { "ixlarel_ds2.c4z" };

        /// <summary>
        /// Returned by OnGetDeviceTypes when device_ is a USP driver.
        /// </summary>
        private string[] device_usp_ = { "intercom_universal.c4z" };

        /// <summary>
        /// Returned by OnGetDeviceTypes for touch panel drivers; entries are repeated in the lists
        /// below rather than shared, so adding a model means editing each list that should hold it.
        /// </summary>
        private string[] device_t3_t4_ = {
                    "uidevice_glassedge7.c4i",
                    "uidevice_glassedge7p.c4i",
                    "uidevice_glassedge10.c4i",
                    "uidevice_glassedge10p.c4i",
                    "uidevice_ts_t4_inwall8.c4i",
                    "uidevice_ts_t4_inwall10.c4i",
                    "uidevice_ts_t4_tabletop8.c4i",
                    "uidevice_ts_t4_tabletop10.c4i"
        };

        /// <summary>
        /// Handed to the example dialog as its device type filter.
        /// </summary>
        private string[] device_t3_ds_ = {
                    "uidevice_glassedge7.c4i",
                    "uidevice_glassedge7p.c4i",
                    "uidevice_glassedge10.c4i",
                    "uidevice_glassedge10p.c4i",
                    "ixlarel.c4i",
                    "ixlarel_ds2.c4z"
        };

        private string[] device_t3_t4_ds_ = {
                    "uidevice_glassedge7.c4i",
                    "uidevice_glassedge7p.c4i",
                    "uidevice_glassedge10.c4i",
                    "uidevice_glassedge10p.c4i",
                    "uidevice_ts_t4_inwall8.c4i",
                    "uidevice_ts_t4_inwall10.c4i",
                    "uidevice_ts_t4_tabletop8.c4i",
                    "uidevice_ts_t4_tabletop10.c4i",
                    "ixlarel.c4i",
                    "ixlarel_ds2.c4z"
        };

        /// <summary>
        /// Choices offered in the example dialog's combo box.
        /// </summary>
        private string[] examle_values_ = { "VALUE1", "VALUE2", "VALUE3" };

        //for bugreport IC-2688 removing the controls causes an invalid argument exception to be thrown by the 
        //.net framework when they are removed turning off visible to avoid the exception

        private bool custom_button_one_label_changed_ = false;
        /// <summary>
        /// Dirty flags for the two button label boxes, this one and the one above: TextChanged sets
        /// the flag and the box's Leave handler pushes the text to the driver only when it is set,
        /// so a whole edit becomes one driver write.
        /// </summary>
        private bool custom_button_two_label_changed_ = false;

        /// <summary>
        /// Debounce timer for the ringer. It exists only when the driver uses ringer volume;
        /// otherwise it stays null and the ringer controls are disabled so nothing starts it.
        /// </summary>
        private readonly System.Timers.Timer ringer_timer_;
        /// <summary>
        /// Value waiting for the ringer timer to fire; set to 0 again once sent, so it only matters
        /// between a change and the next Elapsed.
        /// </summary>
        private uint ringer_val_ = 0;

        /// <summary>
        /// Debounce timer for the speaker, created under the same rule as the ringer timer, using
        /// UseSpeakerVolume.
        /// </summary>
        private readonly System.Timers.Timer speaker_timer_;
        private uint speaker_val_ = 0;

        /// <summary>
        /// Debounce timer for microphone gain, created only when the driver uses microphone gain.
        /// </summary>
        private readonly System.Timers.Timer microphone_timer_;
        private uint microphone_val_ = 0;

        /// <summary>
        /// Must run before Load: it needs the driver to build device_ and the timers that later
        /// handlers rely on.
        /// </summary>
        public PropertiesControl(Driver driver)
        {
            InitializeComponent();

            //set up event handlers
            driver_ = driver;
            // The driver pulls the properties XML and device type list through these two
            // callbacks.
            driver_.OnGetProperties += OnGetProperties;
            driver_.OnGetDeviceTypes += OnGetDeviceTypes;
            // UpdateDisplay may be raised from a non-UI thread; the handler marshals itself onto
            // the UI thread.
            driver_.UpdateDisplay += UpdatePropertiesControlDisplay; //driver calls this
            driver_.GetDeviceState(true);

            //initialize the device from driver data
            device_ = getDevice();
            // Links the looked-up device back to the driver so both refer to the same driver
            // object.
            device_.SetDriver(driver_);
            //disable stuff based on user driver properties
            chkbSendVideo.Enabled = (driver_.HasCamera && driver_.CameraEnabled);
            chkbHighDefinition.Enabled = (driver_.HasDisplay && driver_.HasHighDefinition);
            chkbAutoAnswer.Enabled = (driver_.HasAutoAnswer && !driver_.IsDoorStation);

            chkbPlayDoorChime.Enabled = (driver_.HasPlayDoorChime && !driver_.IsDoorStation);
            chkbMonitorMode.Enabled = driver_.HasMonitorMode;
            chkbDoNotDisturb.Enabled = driver_.HasDoNotDisturb;
            chkbEchoCalibration.Enabled = (driver_.HasEchoCalibration && driver_.CanUseEchoCalibration);
            chkbDisableEchoCancellation.Enabled = driver_.HasEchoCancellation;

            chkbAltCamera.Checked = driver_.UseAltCamera;
            txtbCameraName.Text = driver_.AltCameraName;
            // An id of 0 is shown as an empty box, for example AltCameraDevId 0 gives "" and 57
            // gives "57"; the alternate camera handler maps "" back to 0.
            txtbCameraDevId.Text = (driver_.AltCameraDevId != 0) ? driver_.AltCameraDevId.ToString() : "";
            txtbCameraProxyId.Text = (driver_.AltCameraProxyId != 0) ? driver_.AltCameraProxyId.ToString() : "";

            if (driver_.UseMicrophoneGain)
            {
                // Interval is in milliseconds. AutoReset stays at its default of true, so
                // OnTimerMicrophone stops the timer itself to make it fire once per burst.
                microphone_timer_ = new System.Timers.Timer(1000);
                microphone_timer_.Enabled = false;
                microphone_timer_.Elapsed += OnTimerMicrophone;
            }
            else
            {
                // Without gain support the slider and number box are disabled so their handlers
                // never reach the missing timer.
                trkbMicrophone.Enabled = false;
                numMicrophone.Enabled = false;
            }

            if (driver_.UseRingerVolume)
            {
                ringer_timer_ = new System.Timers.Timer(1000);
                ringer_timer_.Enabled = false;
                ringer_timer_.Elapsed += OnTimerRinger;
            }
            else
            {
                trkbRinger.Enabled = false;
                numRinger.Enabled = false;
            }

            if (driver_.UseSpeakerVolume)
            {
                speaker_timer_ = new System.Timers.Timer(1000);
                speaker_timer_.Enabled = false;
                speaker_timer_.Elapsed += OnTimerSpeaker;
            }
            else
            {
                trkbSpeaker.Enabled = false;
                numSpeaker.Enabled = false;
            }

            // The example row starts hidden; nothing here shows it again.
            btnExampleEdit.Hide();
            txtBxExample.Hide();
            label12.Hide();
        }

        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            // Filling the boxes before the handlers below are attached keeps this first load from
            // writing every value straight back to the driver.
            UpdatePropertiesControlDisplay();
            chkbAutoAnswer.CheckedChanged += chkbAutoAnswer_CheckedChanged;
            chkbDoNotDisturb.CheckedChanged += chkbDoNotDisturb_CheckedChanged;
            chkbExcludeFromNavigator.CheckedChanged += chkbExcludeFromNavigator_CheckedChanged;
            chkbMonitorMode.CheckedChanged += chkbMonitorMode_CheckedChanged;
            chkbEchoCalibration.CheckedChanged += chkbEchoCalibration_CheckedChanged;
            chkbPlayDoorChime.CheckedChanged += chkbPlayDoorChime_CheckedChanged;
            chkbSendVideo.CheckedChanged += chkbSendVideo_CheckedChanged;
            chkbHighDefinition.CheckedChanged += chkbxHighDefinition_CheckedChanged;
        }


        private void UpdatePropertiesControlDisplay()
        {
            // Control properties may only be set on the thread that owns the handle; BeginInvoke
            // queues this same method on the UI thread and returns at once.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Quasario.Common.Driver.UpdateDisplayHandler(UpdatePropertiesControlDisplay));
                return;
            }
            // On refreshes after Load the checkbox handlers are attached, so each box whose state
            // changes here writes the driver's own value back to it.
            chkbExcludeFromNavigator.Checked = driver_.ExcludeFromNavigator;
            chkbPlayDoorChime.Enabled = driver_.HasPlayDoorChime;
            chkbPlayDoorChime.Checked = driver_.PlayDoorChime;
            chkbAutoAnswer.Enabled = driver_.HasAutoAnswer;
            chkbAutoAnswer.Checked = driver_.AutoAnswer;

            chkbDoNotDisturb.Enabled = driver_.HasDoNotDisturb;
            // The box is only ticked when the feature exists, whatever DoNotDisturb holds.
            chkbDoNotDisturb.Checked = (driver_.HasDoNotDisturb && driver_.DoNotDisturb);

            chkbMonitorMode.Enabled = driver_.HasMonitorMode;
            chkbMonitorMode.Checked = (driver_.HasMonitorMode && driver_.MonitorMode);

            chkbEchoCalibration.Enabled = (driver_.HasEchoCalibration && driver_.CanUseEchoCalibration);
            chkbEchoCalibration.Checked = (driver_.HasEchoCalibration && driver_.CanUseEchoCalibration && driver_.EchoCalibration);

            chkbDisableEchoCancellation.Enabled = driver_.HasEchoCancellation;
            chkbDisableEchoCancellation.Checked = (driver_.HasEchoCancellation && driver_.DisableEchoCancellation);

            // Without an alternate camera the box follows the device's own camera; with one, video
            // is always sent and the box is locked.
            if (!driver_.UseAltCamera)
            {
                chkbSendVideo.Enabled = driver_.HasCamera;
                // A driver with no camera has SendVideo forced to true, so the box shows ticked
                // but disabled.
                driver_.SendVideo = driver_.HasCamera ? driver_.SendVideo : true;
                chkbSendVideo.Checked = driver_.SendVideo;
            }
            else
            {
                driver_.SendVideo = true;
                // In this branch UseAltCamera is true, so this expression is always false and the
                // box is always disabled.
                chkbSendVideo.Enabled = (driver_.HasCamera && !driver_.UseAltCamera);
                chkbSendVideo.Checked = driver_.SendVideo;
            }
            chkbHighDefinition.Enabled = driver_.HasHighDefinition;
            chkbHighDefinition.Checked = (driver_.HasHighDefinition && driver_.HighDefinitionEnabled);
            chkbDialPadUI.Enabled = driver_.HasDialPadUI;
            chkbDialPadUI.Checked = (driver_.HasDialPadUI && driver_.DialPadUIEnabled);

            chkbAltCamera.Checked = driver_.UseAltCamera;
            txtbCameraName.Text = driver_.AltCameraName;
            txtbCameraDevId.Text = (driver_.AltCameraDevId != 0) ? driver_.AltCameraDevId.ToString() : "";
            txtbCameraProxyId.Text = (driver_.AltCameraProxyId != 0) ? driver_.AltCameraProxyId.ToString() : "";

            // Disabling the group also disables every control inside it, including both checkboxes
            // and label boxes.
            grpbCustomBtns.Enabled = driver_.HasButtons;
            chkbUseCustomButton1.Checked = driver_.UseCustomButton1;
            // Setting Text raises TextChanged and marks the label dirty, so the next Leave writes
            // this same label back to the driver.
            txtbCustomButton1Label.Text = driver_.CustomButton1Label;
            chkbUseCustomButton2.Checked = driver_.UseCustomButton2;
            txtbCustomButton2Label.Text = driver_.CustomButton2Label;

            // Values must lie in 0..100: the trackbars have Maximum 100 and the number boxes keep
            // the NumericUpDown default range, so a larger value makes the setter throw
            // ArgumentOutOfRangeException. Setting numRinger.Value raises ValueChanged, but
            // ringer_value_changed sees the driver's own volume and does nothing; trackbar values
            // raise nothing here because their handlers listen to MouseUp.
            trkbRinger.Value = (int)driver_.RingerVolume;
            numRinger.Value = (int)driver_.RingerVolume;
            trkbSpeaker.Value = (int)driver_.SpeakerVolume;
            numSpeaker.Value = (int)driver_.SpeakerVolume;
            trkbMicrophone.Value = (int)driver_.MicrophoneGain;
            numMicrophone.Value = (int)driver_.MicrophoneGain;

            // Each getDevice call fetches and parses the driver's device list afresh.
            txtbUserName.Text = getDevice().SipUserName;
            // A backtick separator in the device text becomes " - ", for example "Kitchen`Panel"
            // shows as "Kitchen - Panel".
            txtbDisplayName.Text = getDevice().ToString().Replace("`", " - ");
            // Keeps the part after the first '@': "user@host" gives "host". With no '@', IndexOf
            // returns -1, the start becomes 0 and the whole string is shown.
            txtbIPAddress.Text = getDevice().SipAOR.Substring(getDevice().SipAOR.IndexOf('@') + 1);
        }


        /// <summary>
        /// Called by the driver through OnGetProperties. Each element name is the IntercomProperty
        /// enum member's name and each bool is written as "True" or "False"; which elements appear
        /// depends on the driver kind and the feature flags.
        /// </summary>
        public string OnGetProperties()
        {
            string path = driver_.Protocol.ConfigDataFilePath;
            // create a StringWriter to receive the serialized instrument data
            StringWriter rc = new StringWriter();
            // No WriteStartDocument call is made, so the output has no XML declaration and starts
            // at the properties element.
            XmlTextWriter xml_writer = new XmlTextWriter(rc);

            xml_writer.WriteStartElement("properties");

            if (this.device_.IsDoorstationDriver)
            {
                xml_writer.WriteElementString(IntercomProperty.excludeFromNav.ToString(), driver_.ExcludeFromNavigator.ToString());
                xml_writer.WriteElementString(IntercomProperty.sendVideo.ToString(), driver_.SendVideo.ToString());
                if (driver_.HasDoNotDisturb)
                {
                    xml_writer.WriteElementString(IntercomProperty.dndSetting.ToString(), driver_.DoNotDisturb.ToString());
                }
                if (driver_.HasMonitorMode)
                {
                    xml_writer.WriteElementString(IntercomProperty.monitorMode.ToString(), driver_.MonitorMode.ToString());
                }
                // This test reads device_.HasButtons, while the display enables the buttons group
                // from driver_.HasButtons.
                if (device_.HasButtons)
                {
                    xml_writer.WriteElementString(IntercomProperty.useCustomButton1.ToString(), driver_.UseCustomButton1.ToString());
                    xml_writer.WriteElementString(IntercomProperty.customButton1Label.ToString(), driver_.CustomButton1Label.ToString());
                    xml_writer.WriteElementString(IntercomProperty.useCustomButton2.ToString(), driver_.UseCustomButton2.ToString());
                    xml_writer.WriteElementString(IntercomProperty.customButton2Label.ToString(), driver_.CustomButton2Label.ToString());
                }

                xml_writer.WriteElementString(IntercomProperty.useAltCamera.ToString(), driver_.UseAltCamera.ToString());
                xml_writer.WriteElementString(IntercomProperty.altCameraName.ToString(), driver_.AltCameraName.ToString());
                xml_writer.WriteElementString(IntercomProperty.altCameraDevId.ToString(), driver_.AltCameraDevId.ToString());
                xml_writer.WriteElementString(IntercomProperty.altCameraProxyId.ToString(), driver_.AltCameraProxyId.ToString());
            }
            else if (device_.IsTouchpanelDriver)
            {
                // Touch panels write the widest set of elements; most are guarded by the driver's
                // Has or Use flags so unsupported settings are left out.
                xml_writer.WriteElementString(IntercomProperty.excludeFromNav.ToString(), driver_.ExcludeFromNavigator.ToString());

                if (driver_.HasHighDefinition)
                {
                    xml_writer.WriteElementString(IntercomProperty.highDefinition.ToString(), driver_.HighDefinitionEnabled.ToString());
                }
                if (driver_.HasDialPadUI)
                {
                    xml_writer.WriteElementString(IntercomProperty.dialPadUI.ToString(), driver_.DialPadUIEnabled.ToString());
                }
                xml_writer.WriteElementString(IntercomProperty.sendVideo.ToString(), driver_.SendVideo.ToString());
                if (driver_.HasPlayDoorChime)
                {
                    xml_writer.WriteElementString(IntercomProperty.playDoorChime.ToString(), driver_.PlayDoorChime.ToString());
                }
                if (driver_.HasDoNotDisturb)
                {
                    xml_writer.WriteElementString(IntercomProperty.dndSetting.ToString(), driver_.DoNotDisturb.ToString());
                }
                if (driver_.HasAutoAnswer)
                {
                    xml_writer.WriteElementString(IntercomProperty.autoAnswer.ToString(), driver_.AutoAnswer.ToString());
                }
                if (driver_.HasMonitorMode)
                {
                    xml_writer.WriteElementString(IntercomProperty.monitorMode.ToString(), driver_.MonitorMode.ToString());
                }
                // This element and the disable echo cancellation one below test IsHardwareRev2 in
                // opposite ways, so at most one of them is written.
                if (driver_.HasEchoCalibration && !driver_.IsHardwareRev2)
                {
                    xml_writer.WriteElementString(IntercomProperty.echoCalibration.ToString(), driver_.EchoCalibration.ToString());
                }
                if (driver_.IsT3Tabletop && driver_.IsHardwareRev2)
                {
                    xml_writer.WriteElementString(IntercomProperty.disableEchoCancellation.ToString(), driver_.DisableEchoCancellation.ToString());
                }
                if (driver_.UseMicrophoneGain)
                {
                    // Volume and gain are written as plain decimal numbers, for example "40".
                    xml_writer.WriteElementString(IntercomProperty.microphoneGain.ToString(), driver_.MicrophoneGain.ToString());
                }
                if (driver_.UseSpeakerVolume)
                {
                    xml_writer.WriteElementString(IntercomProperty.speakerVol.ToString(), driver_.SpeakerVolume.ToString());
                }
                if (driver_.UseRingerVolume)
                {
                    xml_writer.WriteElementString(IntercomProperty.ringerVol.ToString(), driver_.RingerVolume.ToString());
                }
                if (device_.HasButtons)
                {
                    xml_writer.WriteElementString(IntercomProperty.useCustomButton1.ToString(), driver_.UseCustomButton1.ToString());
                    xml_writer.WriteElementString(IntercomProperty.customButton1Label.ToString(), driver_.CustomButton1Label.ToString());
                    xml_writer.WriteElementString(IntercomProperty.useCustomButton2.ToString(), driver_.UseCustomButton2.ToString());
                    xml_writer.WriteElementString(IntercomProperty.customButton2Label.ToString(), driver_.CustomButton2Label.ToString());
                }

                xml_writer.WriteElementString(IntercomProperty.useAltCamera.ToString(), driver_.UseAltCamera.ToString());
                xml_writer.WriteElementString(IntercomProperty.altCameraName.ToString(), driver_.AltCameraName.ToString());
                xml_writer.WriteElementString(IntercomProperty.altCameraDevId.ToString(), driver_.AltCameraDevId.ToString());
                xml_writer.WriteElementString(IntercomProperty.altCameraProxyId.ToString(), driver_.AltCameraProxyId.ToString());
            }
            else if (device_.IsUSPDriver)
            {
                // USP drivers and all remaining kinds write the same five elements: navigator
                // exclusion and the four alternate camera values.
                xml_writer.WriteElementString(IntercomProperty.excludeFromNav.ToString(), driver_.ExcludeFromNavigator.ToString());
                xml_writer.WriteElementString(IntercomProperty.useAltCamera.ToString(), driver_.UseAltCamera.ToString());
                xml_writer.WriteElementString(IntercomProperty.altCameraName.ToString(), driver_.AltCameraName.ToString());
                xml_writer.WriteElementString(IntercomProperty.altCameraDevId.ToString(), driver_.AltCameraDevId.ToString());
                xml_writer.WriteElementString(IntercomProperty.altCameraProxyId.ToString(), driver_.AltCameraProxyId.ToString());
            }
            else
            {
                xml_writer.WriteElementString(IntercomProperty.excludeFromNav.ToString(), driver_.ExcludeFromNavigator.ToString());
                xml_writer.WriteElementString(IntercomProperty.useAltCamera.ToString(), driver_.UseAltCamera.ToString());
                xml_writer.WriteElementString(IntercomProperty.altCameraName.ToString(), driver_.AltCameraName.ToString());
                xml_writer.WriteElementString(IntercomProperty.altCameraDevId.ToString(), driver_.AltCameraDevId.ToString());
                xml_writer.WriteElementString(IntercomProperty.altCameraProxyId.ToString(), driver_.AltCameraProxyId.ToString());
            }

            xml_writer.WriteEndElement();

            // The caller receives the whole XML fragment as one string.
            return rc.ToString();
        }

        /// <summary>
        /// Called by the driver through OnGetDeviceTypes. The branch order matches OnGetProperties,
        /// so the type list and properties always come from the same driver kind.
        /// </summary>
        public string[] OnGetDeviceTypes()
        {

            string[] dev_types = null;

            if (this.device_.IsDoorstationDriver)
            {
                dev_types = device_ds_;
            }
            else if (device_.IsTouchpanelDriver)
            {
                // The array field itself is returned, not a copy.
                dev_types = device_t3_t4_;
            }
            else if (device_.IsUSPDriver)
            {
                dev_types = device_usp_;
            }
            else
            {
                // An unrecognized driver kind is only compatible with its own driver configuration
                // name.
                dev_types = new string[] { device_.DriverConfig }; ;
            }

            return dev_types;
        }
        #region Properties

        private C4System GetC4System
        {
            get
            {
                return C4System.Instance;
            }
        }

        /// <summary>
        /// Parses the driver's device list XML and returns the entry whose ID equals
        /// driver_.DeviceId, building an IntercomDevice from each child node in turn. LoadXml
        /// throws on malformed XML.
        /// </summary>
        private IntercomDevice getDevice()
        {
            string xml_data = driver_.get_device_list();

            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(xml_data);
            // The leading double slash finds a device_list element at any depth; the first one
            // wins.
            XmlNode nDevices = xDoc.SelectSingleNode("//device_list");

            if (nDevices != null) // found some devices
            {
                foreach (XmlNode xNode in nDevices)
                {
                    IntercomDevice item = new IntercomDevice(xNode);
                    // The first matching node wins; later nodes with the same ID are ignored.
                    if (item.ID == driver_.DeviceId)
                    {
                        return item;
                    }
                }
            }
            // When the list is missing or has no match, a default IntercomDevice is returned
            // instead of null, so callers can read its properties without a null check.
            return new IntercomDevice();
        }

        #endregion

        /// <summary>
        /// Like the other simple checkbox handlers below, this copies the box state straight to the
        /// matching driver property with no comparison, so every CheckedChanged means one driver
        /// write.
        /// </summary>
        private void chkbSendVideo_CheckedChanged(object sender, System.EventArgs e)
        {
            driver_.SendVideo = chkbSendVideo.Checked;
        }

        private void chkbPlayDoorChime_CheckedChanged(object sender, System.EventArgs e)
        {
            driver_.PlayDoorChime = chkbPlayDoorChime.Checked;
        }

        private void chkbMonitorMode_CheckedChanged(object sender, System.EventArgs e)
        {
            driver_.MonitorMode = chkbMonitorMode.Checked;
        }

        private void chkbEchoCalibration_CheckedChanged(object sender, System.EventArgs e)
        {
            driver_.EchoCalibration = chkbEchoCalibration.Checked;
        }

        private void chkbDisableEchoCancellation_CheckedChanged(object sender, System.EventArgs e)
        {
            driver_.DisableEchoCancellation = chkbDisableEchoCancellation.Checked;
        }

        private void chkbExcludeFromNavigator_CheckedChanged(object sender, System.EventArgs e)
        {
            driver_.ExcludeFromNavigator = chkbExcludeFromNavigator.Checked;
        }

        private void chkbDoNotDisturb_CheckedChanged(object sender, System.EventArgs e)
        {
            driver_.DoNotDisturb = chkbDoNotDisturb.Checked;
        }

        private void chkbAutoAnswer_CheckedChanged(object sender, System.EventArgs e)
        {
            driver_.AutoAnswer = chkbAutoAnswer.Checked;
        }

        #region Event handlers for audio control

        /// <summary>
        /// Listening on MouseUp rather than value changes means a drag sends one value when the
        /// mouse is released.
        /// </summary>
        private void trkbRinger_MouseUp(object sender, MouseEventArgs e)
        {

            // The trackbar range is 0..100, so the conversion to uint cannot go negative.
            uint val = Convert.ToUInt32(trkbRinger.Value);
            ringer_value_changed(trkbRinger, val);

        }
        private void numRinger_ValueChanged(object sender, EventArgs e)
        {
            // DecimalPlaces is left at zero, so the decimal value is already whole before
            // conversion.
            uint val = Convert.ToUInt32(numRinger.Value);
            ringer_value_changed(numRinger, val);
        }

        private void trkbSpeaker_MouseUp(object sender, MouseEventArgs e)
        {
            uint val = Convert.ToUInt32(trkbSpeaker.Value);
            speaker_value_changed(trkbSpeaker, val);
        }

        private void numSpeaker_ValueChanged(object sender, EventArgs e)
        {
            uint val = Convert.ToUInt32(numSpeaker.Value);
            speaker_value_changed(numSpeaker, val);

        }

        private void trkbMicrophone_MouseUp(object sender, MouseEventArgs e)
        {
            uint val = Convert.ToUInt32(trkbMicrophone.Value);
            microphone_value_changed(trkbMicrophone, val);
        }
        private void numMicrophone_ValueChanged(object sender, EventArgs e)
        {
            uint val = Convert.ToUInt32(numMicrophone.Value);
            microphone_value_changed(numMicrophone, val);
        }
        #endregion
        /// <summary>
        /// The comparison with the driver matters: refreshes set Checked from the driver, and
        /// without it every refresh would reopen the camera picker.
        /// </summary>
        private void chkbAlternateCamera_CheckedChanged(object sender, EventArgs e)
        {
            // Check to see if there was a change
            if (driver_.UseAltCamera != chkbAltCamera.Checked)
            {
                if (!chkbAltCamera.Checked)
                {
                    txtbCameraName.Text = "";
                    txtbCameraDevId.Text = "";
                    txtbCameraProxyId.Text = "";
                }
                else
                {
                    // The picker fills the three text boxes, or clears them and unticks the box
                    // when nothing usable was chosen.
                    select_alternate_camera();
                }
                driver_.UseAltCamera = chkbAltCamera.Checked;
                driver_.AltCameraName = txtbCameraName.Text;
                // An empty box stands for 0, matching how ids of 0 are shown as "" on load;
                // Convert.ToUInt32 would throw on "".
                driver_.AltCameraDevId = txtbCameraDevId.Text != "" ? Convert.ToUInt32(txtbCameraDevId.Text) : 0;
                driver_.AltCameraProxyId = txtbCameraProxyId.Text != "" ? Convert.ToUInt32(txtbCameraProxyId.Text) : 0;
                // Switching the alternate camera on or off always leaves video sending on.
                driver_.SendVideo = true;
            }
        }

        private void chkbUseCustomButton1_CheckedChanged(object sender, EventArgs e)
        {
            // The label box is editable only while its button is in use; unticking also disables
            // it but keeps its text and the driver's label.
            txtbCustomButton1Label.ReadOnly = !chkbUseCustomButton1.Checked;
            txtbCustomButton1Label.Enabled = chkbUseCustomButton1.Checked;
            driver_.UseCustomButton1 = chkbUseCustomButton1.Checked;
        }

        private void chkbUseCustomButton2_CheckedChanged(object sender, EventArgs e)
        {
            txtbCustomButton2Label.ReadOnly = !chkbUseCustomButton2.Checked;
            txtbCustomButton2Label.Enabled = chkbUseCustomButton2.Checked;
            driver_.UseCustomButton2 = chkbUseCustomButton2.Checked;
        }

        /// <summary>
        /// The example row is hidden in the constructor, so this only runs if it is shown again.
        /// </summary>
        private void btn_IntercomItemsFormExample_Click(object sender, EventArgs e)
        {
            using (IntercomItemsForm dialog = new IntercomItemsForm())
            {
                dialog.ShowAllProxies = true;

                // The dialog only opens when the item manager finds a device for this driver's
                // DeviceID.
                if (Quasario.Client.C4System.Instance.ItemManager.DeviceFromID(driver_.DeviceID) != null)
                {
                    dialog.DeviceTypes = device_t3_ds_;
                    dialog.ComboItems = examle_values_;
                    dialog.SelectedSetting = txtBxExample.Text;
                    dialog.SettingLabel = "Property Name Label";
                    dialog.Description = "Property description and/or instruction text to be displayed at top of dialog";
                    dialog.CheckAll = true;
                    dialog.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// The label reaches the driver only when focus leaves the box, and only when the text
        /// changed since the last write.
        /// </summary>
        private void txtbCustomButton1Label_Leave(object sender, EventArgs e)
        {
            if (custom_button_one_label_changed_)
            {
                driver_.CustomButton1Label = txtbCustomButton1Label.Text;
                custom_button_one_label_changed_ = false;
            }
        }

        /// <summary>
        /// Fires for programmatic Text sets as well as typing, so refreshes also mark the label
        /// dirty.
        /// </summary>
        private void txtbCustomButton1Label_TextChanged(object sender, EventArgs e)
        {
            custom_button_one_label_changed_ = true;
        }

        private void txtbCustomButton2Label_Leave(object sender, EventArgs e)
        {
            if (custom_button_two_label_changed_)
            {
                driver_.CustomButton2Label = txtbCustomButton2Label.Text;
                custom_button_two_label_changed_ = false;
            }
        }

        private void txtbCustomButton2Label_TextChanged(object sender, EventArgs e)
        {
            custom_button_two_label_changed_ = true;
        }

        /// <summary>
        /// Forwards to high_definition_changed, which skips the write when the driver already holds
        /// the value.
        /// </summary>
        private void chkbxHighDefinition_CheckedChanged(object sender, EventArgs e)
        {
            high_definition_changed(chkbHighDefinition.Checked);
        }

        private void chkbDialPadUI_CheckedChanged(object sender, EventArgs e)
        {
            dial_pad_changed(chkbDialPadUI.Checked);
        }

        #region Event handlers for audio control timers
        /// <summary>
        /// With no SynchronizingObject set, Elapsed runs on a thread-pool thread, so this writes
        /// the driver off the UI thread. The value sent is whatever the last change stored, and
        /// Stop makes this the only firing for that burst.
        /// </summary>
        private void OnTimerRinger(System.Object source, ElapsedEventArgs e)
        {
            // call any action to set the new volume value
            driver_.RingerVolume = ringer_val_;
            ringer_val_ = 0;
            ringer_timer_.Stop();
        }

        private void OnTimerSpeaker(System.Object source, ElapsedEventArgs e)
        {
            // call any action to set the new volume value
            driver_.SpeakerVolume = speaker_val_;
            speaker_val_ = 0;
            speaker_timer_.Stop();
        }

        private void OnTimerMicrophone(System.Object source, ElapsedEventArgs e)
        {
            // call any action to set the new volume value
            driver_.MicrophoneGain = microphone_val_;
            microphone_val_ = 0;
            microphone_timer_.Stop();
        }
        #endregion
        #region Allows changes to any Screen/Ringer/Speaker/Mic settings

        /// <summary>
        /// Stores the new value and restarts the one-second timer, so only the last value of a
        /// quick series is sent. Example: number box clicks to 41, 42 and 43 within a second send
        /// 43 once, one second after the last click. Nothing happens while val equals the driver's
        /// current volume.
        /// </summary>
        private void ringer_value_changed(System.Object sender, uint val)
        {
            if (val != driver_.RingerVolume)
            {
                ringer_val_ = val;
                start_ringer_timer();

                // Keeps the slider and number box in step. Setting the trackbar value raises
                // nothing here, but setting numRinger.Value from a slider release re-enters this
                // method through ValueChanged with the same value, which only restarts the timer
                // once more.
                if (sender == numRinger)
                {
                    trkbRinger.Value = (int)val;
                }
                else if (sender == trkbRinger)
                {
                    numRinger.Value = (int)val;
                }
            }
        }

        private void start_ringer_timer()
        {
            // Stop then Start resets the count, so the timer fires one second after the latest
            // change rather than the first.
            ringer_timer_.Stop();
            ringer_timer_.Start();
        }

        /// <summary>
        /// Same flow as ringer_value_changed, for the speaker volume and its timer.
        /// </summary>
        private void speaker_value_changed(System.Object sender, uint val)
        {
            if (val != driver_.SpeakerVolume)
            {
                speaker_val_ = val;
                start_speaker_timer();

                if (sender == numSpeaker)
                {
                    trkbSpeaker.Value = (int)val;
                }
                else if (sender == trkbSpeaker)
                {
                    numSpeaker.Value = (int)val;
                }
            }
        }

        private void start_speaker_timer()
        {
            speaker_timer_.Stop();
            speaker_timer_.Start();
        }

        /// <summary>
        /// Same flow as ringer_value_changed, for the microphone gain and its timer.
        /// </summary>
        private void microphone_value_changed(System.Object sender, uint val)
        {
            if (val != driver_.MicrophoneGain)
            {
                microphone_val_ = val;
                start_microphone_timer();

                if (sender == numMicrophone)
                {
                    trkbMicrophone.Value = (int)val;
                }
                else if (sender == trkbMicrophone)
                {
                    numMicrophone.Value = (int)val;
                }
            }
        }

        private void start_microphone_timer()
        {
            microphone_timer_.Stop();
            microphone_timer_.Start();
        }

        /// <summary>
        /// Lets the user pick one camera and fills the three alternate camera boxes from it: the
        /// name and proxy id come from the proxy's driver, the device id from its protocol device's
        /// driver.
        /// </summary>
        private void select_alternate_camera()
        {
            using (BrowseSystemItemsForm dialog = new BrowseSystemItemsForm())
            {
                dialog.Description = "Select the camera device you would like to use for video calls.";
                // Only devices of the camera.c4i type are listed.
                dialog.DeviceTypes = new string[] { "camera.c4i" };
                dialog.MultiSelect = false;

                // Stays true unless a checked item is a proxy with a protocol device, so
                // cancelling or picking anything else clears the choice.
                bool clear_all = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // MultiSelect is off, but should several items come back, the last usable one
                    // fills the boxes.
                    foreach (Quasario.Client.Device device in dialog.CheckedItems)
                    {
                        if (device != null)
                        {
                            ProxyDevice proxy = device as ProxyDevice;
                            if (proxy != null)
                            {
                                ProtocolDevice prot_dev = proxy.ProtocolDevice;
                                if (prot_dev != null)
                                {
                                    clear_all = false;
                                    string room_name = proxy.Room.Name;
                                    txtbCameraName.Text = proxy.Driver.Name;
                                    txtbCameraDevId.Text = prot_dev.Driver.DeviceID.ToString();
                                    txtbCameraProxyId.Text = proxy.Driver.DeviceID.ToString();
                                }
                            }
                        }
                    }
                }
                // Unticking here re-enters chkbAlternateCamera_CheckedChanged, which sees the
                // driver still false and returns; the outer handler then stores false, an empty
                // name and ids of 0.
                if (clear_all)
                {
                    txtbCameraName.Text = "";
                    txtbCameraDevId.Text = "";
                    txtbCameraProxyId.Text = "";
                    chkbAltCamera.Checked = false;
                }
            }
        }


        /// <summary>
        /// Writes the driver only when the value differs, so re-raised events with the same state
        /// cost nothing.
        /// </summary>
        private void high_definition_changed(bool val)
        {
            if (val != driver_.HighDefinitionEnabled)
            {
                driver_.HighDefinitionEnabled = val;
            }
        }

        /// <summary>
        /// Same rule as high_definition_changed, for the dial pad setting.
        /// </summary>
        private void dial_pad_changed(bool val)
        {
            if (val != driver_.DialPadUIEnabled)
            {
                driver_.DialPadUIEnabled = val;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Unhooks the refresh first so the driver no longer calls into this control once it is
            // disposed.
            driver_.UpdateDisplay -= UpdatePropertiesControlDisplay;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
