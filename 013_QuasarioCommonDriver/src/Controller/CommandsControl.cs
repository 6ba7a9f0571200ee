/*
 * A WinForms user control that lets a user build one command for a controller (popup or status
 * text, a screen saver setting, a navigator bookmark, or a file scan) and reports it through
 * CodeItemChanged whenever an input changes. On load it fills its lists according to the
 * controller's capabilities. The m_commandList selection then picks which panel is visible, and
 * UpdateText routes to the builder for that command. Each builder reads the panel's controls and
 * makes a DriverCommand from a ButtonId number, a command name and parameters. It passes the
 * command's Data and a readable description to InformCodeItem. Screen saver edits share
 * m_currentButtonSelection, which records which of nine settings was touched last, so that only
 * that one setting is sent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Common.Driver.Utilities;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Features;

namespace Quasario.Common.Driver.Controller
{
    public class CommandsControl : UserControl, ICodeItemControl
    {
        /// <summary>
        /// Used in the shown code only by GetBookMarks, to log an exception from the driver query
        /// or the XML walk.
        /// </summary>
        private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Raised with CodeItemType.DefaultResponse, a description and the command data. The same
        /// delegate is also passed to CommonDriverMethods.UpdateScanCommand for the scan command.
        /// </summary>
        public event CodeItemChangedEventHandler CodeItemChanged;

        /// <summary>
        /// Each member is cast to int as the first DriverCommand argument, so the numbers are
        /// positional. For example, ScreenSaverMode is 7, PopupMessage is 16 and Bookmark is 20.
        /// Inserting or reordering members changes the numbers that are sent.
        /// </summary>
        private enum ButtonId
        {
            BacklightLevel,
            BacklightPresetLevel,
            SpeakerClickOn,
            SpeakerClickOff,
            PlayClick,
            VolumeFollowsRoomOn,
            VolumeFollowsRoomOff,
            ScreenSaverMode,
            ScreenSaverStartTime,
            CustomDisplayMedia,
            CustomDisplayTime,
            CustomDisplayDate,
            CustomDisplayTemp,
            CustomDisplayPhoto,
            CustomPhotoShuffle,
            CustomPhotoInterval,
            PopupMessage,
            StatusMessage,
            HidePopupMessage,
            ClearStatusMessage,
	    Bookmark
        };

        /// <summary>
        /// to disable navigators
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e) {
            // base.OnLoad raises the Load event, so CommandsControl_Load has already filled the
            // lists and raised its commands before this check runs. On a UI device the panels are
            // then hidden, and an empty description with null data is reported last.
            base.OnLoad(e);
            if (m_controller.HaveUIDevice) {
                ScreenSaverGroupBox.Visible = false;
                groupBoxNavStateItems.Visible = false;
                label1.Visible = false;
                m_commandList.Visible = false;
                m_groupText.Visible = false;
                if (CodeItemChanged != null) CodeItemChanged(CodeItemType.DefaultResponse, "", null);
            }
        }

        /// <summary>
        /// The field is assigned directly rather than through currentButtonSelection, so no screen
        /// saver command is built before the controls are loaded.
        /// </summary>
        public CommandsControl() {
            m_controller = null;
            InitializeComponent();
            m_currentButtonSelection = ButtonId.ScreenSaverMode;
        }
	
	/// <summary>
	/// This is the constructor that supplies the controller whose Name, capability flags and
	/// DataToDriverEx the rest of the class reads.
	/// </summary>
	public CommandsControl(ControllerBase controller)
	{
            m_controller = controller;
            InitializeComponent();
            m_currentButtonSelection = ButtonId.ScreenSaverMode;
	}

        /// <summary>
        /// Bookmarks are compared by id only, so an entry with the same id and a new name counts as
        /// already present and is not added.
        /// </summary>
        bool DoesBookMarkExist(BookMarkData bmd) {
            foreach (BookMarkData bm in comboBoxBookmarks.Items) {
                if (bm.id == bmd.id) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fills comboBoxBookmarks from the items that the driver returns for NAVSTATE_GET.
        /// Existing entries are kept, so repeated calls add only ids that are not yet listed.
        /// </summary>
        void GetBookMarks() {
            try {
                DriverCommand command = new DriverCommand("NAVSTATE_GET");
                XmlNode x = m_controller.DataToDriverEx(command);
                if (x != null) {
                    // The "//item" query matches item elements at any depth in the reply document,
                    // not only direct children.
                    XmlNodeList xmlNodeList = x.SelectNodes("//item");
                    foreach (XmlNode node in xmlNodeList) {
                        // If an item lacks the type, name or id attribute, reading InnerText
                        // throws. The catch below logs the exception, and later items in the reply
                        // are not read.
                        String itemtype = node.Attributes["type"].InnerText;
                        if (itemtype == "bookmark") {
                            String name = node.Attributes["name"].InnerText;
                            String id = node.Attributes["id"].InnerText;
                            BookMarkData bm = new BookMarkData(name, id);
                            if (!DoesBookMarkExist(bm)) {
                                // Each new bookmark is inserted at the top, so the list ends up in
                                // reverse reply order. For example, a reply with A then B lists B,
                                // A and selects B.
                                comboBoxBookmarks.Items.Insert(0, bm);
                            }
                        }
                    }
                    // set the first one
                    if (comboBoxBookmarks.Items.Count > 0) {
                        // When this changes the selected index,
                        // comboBoxBookmarks_SelectedIndexChanged runs and reports a
                        // NAV_BOOKMARK_FIRED command for that bookmark.
                        comboBoxBookmarks.SelectedItem = comboBoxBookmarks.Items[0];
                    }
                }
            } catch (Exception e) {
                log.Error("Error", e);
            }
        }

        /// <summary>
        /// Holds which screen saver setting the user touched last. UpdateScreenSaverCommand reads
        /// it to choose the one command to build, and HighlightChosenButton reads it to check the
        /// matching radio button.
        /// </summary>
        private ButtonId m_currentButtonSelection;

        /// <summary>
        /// Load handler wired in InitializeComponent. It decides which commands are offered, fills
        /// the selection lists, and raises a sequence of CodeItemChanged events as it selects
        /// default items.
        /// </summary>
        void CommandsControl_Load(object sender, EventArgs e) {
            
            // A disabled controller hides every panel, including the scan panel, and returns
            // before any list is filled.
            if (m_controller.IsControllerDisabled) {
                label1.Visible = false;
                m_commandList.Visible = false;
                m_groupText.Visible = false;
                m_filesToScanControl.Visible = false;
                ScreenSaverGroupBox.Visible = false;
                groupBoxNavStateItems.Visible = false;
                return;
            }

            // Without video support all panels are hidden and the method returns here, so Scan
            // Files is offered only when video is also supported.
            if (m_controller.SupportsVideo) {
                m_commandList.Items.Add(new CommandData("Show Popup", CommandData.CommandIndex.SHOW_POPUP));
                m_commandList.Items.Add(new CommandData("Hide Popup", CommandData.CommandIndex.HIDE_POPUP));
                m_commandList.Items.Add(new CommandData("Show Status Message", CommandData.CommandIndex.SHOW_STATUS));
                m_commandList.Items.Add(new CommandData("Clear Status Message", CommandData.CommandIndex.HIDE_STATUS));
                m_commandList.Items.Add(new CommandData("Screen Saver", CommandData.CommandIndex.SCREEN_SAVER));
		m_commandList.Items.Add(new CommandData("Bookmarks", CommandData.CommandIndex.BOOKMARKS));
            }
            else {
                label1.Visible = false;
                m_commandList.Visible = false;
                ScreenSaverGroupBox.Visible = false;
                groupBoxNavStateItems.Visible = false;
                m_filesToScanControl.Visible = false;
                m_groupText.Visible = false;
                return;
            }

            if (m_controller.HasMediaStorage) {
                m_commandList.Items.Add(new CommandData("Scan Files", CommandData.CommandIndex.SCAN_FILES));
            }

            if (m_commandList.Items.Count > 0) {
                // Selecting the first command raises m_commandList_SelectedIndexChanged. That
                // handler shows its panel and reports the command at once.
                m_commandList.SelectedIndex = 0;
            }
            // In the designer the four panels sit at different heights (44, 301, 579 and 213).
            // Moving them to the text panel's Top makes whichever one is visible appear in the
            // same place.
            m_filesToScanControl.Top = m_groupText.Top;
            ScreenSaverGroupBox.Top = m_groupText.Top;
            groupBoxNavStateItems.Top = m_groupText.Top;




            // screen saver commands
            if(comboScreenSaverMode.Items.Count > 0) {
                // The mode items come from InitializeComponent, so the count here is 5. Selecting
                // index 0 raises comboScreenSaverMode_SelectedIndexChanged, which reports a
                // SET_SCREENSAVER_MODE command with MODE "0".
                comboScreenSaverMode.SelectedIndex = 0;
            }

            // Each entry pairs a label with a second value that is sent as the TIME parameter, for
            // example "after 2 mins" with "120". The "never" entry sends "0".
            comboScreenSaverStartTime.Items.Add(new TimeInterval("after 15 seconds", "15"));
            comboScreenSaverStartTime.Items.Add(new TimeInterval("after 30 seconds", "30"));
            comboScreenSaverStartTime.Items.Add(new TimeInterval("after 45 seconds", "45"));
            comboScreenSaverStartTime.Items.Add(new TimeInterval("after 1 min", "60"));
            comboScreenSaverStartTime.Items.Add(new TimeInterval("after 2 mins", "120"));
            comboScreenSaverStartTime.Items.Add(new TimeInterval("after 3 mins", "180"));
            comboScreenSaverStartTime.Items.Add(new TimeInterval("after 5 mins", "300"));
            comboScreenSaverStartTime.Items.Add(new TimeInterval("after 10 mins", "600"));
            comboScreenSaverStartTime.Items.Add(new TimeInterval("after 15 mins", "900"));
            comboScreenSaverStartTime.Items.Add(new TimeInterval("after 20 mins", "1200"));
            comboScreenSaverStartTime.Items.Add(new TimeInterval("after 25 mins", "1500"));
            comboScreenSaverStartTime.Items.Add(new TimeInterval("after 30 mins", "1800"));
            comboScreenSaverStartTime.Items.Add(new TimeInterval("after 45 mins", "2700"));
            comboScreenSaverStartTime.Items.Add(new TimeInterval("after 1 hour", "3600"));
            comboScreenSaverStartTime.Items.Add(new TimeInterval("never", "0"));

            if(comboScreenSaverStartTime.Items.Count > 0) {
                // This selection raises comboScreenSaverStartTime_SelectedIndexChanged, which
                // reads SelectedItem as a TimeInterval. The list must therefore be filled before
                // an index is set here.
                comboScreenSaverStartTime.SelectedIndex = 0;
            }


            comboPhotoInterval.Items.Add(new TimeInterval("Every 10 seconds", "10"));
            comboPhotoInterval.Items.Add(new TimeInterval("Every 15 seconds", "15"));
            comboPhotoInterval.Items.Add(new TimeInterval("Every 20 seconds", "20"));
            comboPhotoInterval.Items.Add(new TimeInterval("Every 30 seconds", "30"));
            comboPhotoInterval.Items.Add(new TimeInterval("Every 45 seconds", "45"));
            comboPhotoInterval.Items.Add(new TimeInterval("Every 1 min", "60"));
            comboPhotoInterval.Items.Add(new TimeInterval("Every 2 mins", "120"));

            if(comboPhotoInterval.Items.Count > 0) {
                // As with the start time, this selection reports a CUSTOM_PHOTO_INTERVAL command
                // with the first entry's "10".
                comboPhotoInterval.SelectedIndex = 0;
            }

            // Going through the property resets the choice to Mode after the two combo selections
            // above changed it, and reports the mode command again.
            currentButtonSelection = ButtonId.ScreenSaverMode;


            // String variables are offered in the message combo. Picking one makes the popup and
            // status builders send a variable reference instead of literal text.
            ArrayList arVariables = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.String, true);
            if (arVariables.Count > 0) {
                foreach (Variable v in arVariables) {
                    textBoxMessage.Items.Add(v);
                }
            }

            // Runs the NAVSTATE_GET query during load, so a bookmark command may be reported here
            // even when another command is selected.
            GetBookMarks();
        }



        /// <summary>
        /// Builds SHOW_POPUP from the text panel. For example, with text "Hi", Clear After checked
        /// with "5", and no image, DELAY is 5000, SHOWOK is "false", and the description ends with
        /// "(Clear popup after 5 seconds)".
        /// </summary>
        private void SetShowPopupMessage() {
            int seconds = 0;
            string secText = "";
            if (checkBoxClearTimer.Checked) {
                if (textBoxSeconds.Text != "") {
                    try {
                        // Non-numeric input is swallowed and leaves seconds at 0. Zero or a
                        // negative value adds neither the description text nor the DELAY
                        // parameter.
                        seconds = int.Parse(textBoxSeconds.Text);
                    } catch { }
                }
                if (seconds > 0) {
                    secText = string.Format("(Clear popup after {0} seconds)", seconds);
                }
            } else {
                seconds = 0;
            }

            int imgWidth = 0;
            string imgText = "";
            if (textBoxImgURL.Text != "") {
                if (textBoxImageWidth.Text != "") {
                    try {
                        imgWidth = int.Parse(textBoxImageWidth.Text);
                    } catch { }
                }
                if (imgWidth > 0) {
                    imgText = string.Format("with image '{0}' (width {1})", textBoxImgURL.Text, imgWidth);
                } else {
                    imgText = string.Format("with image '{0}'", textBoxImgURL.Text);
                }
            }

            string okbtn = "";
            if (checkBoxOKButton.Checked) {
                okbtn = "Show OK Button";
            }

            // The placeholders are out of order on purpose: name, then image text, then OK text,
            // then timer text. For example, this gives "Show the Popup Message 'Hi' on the Den
            // with image 'x.png'  (Clear popup after 5 seconds)".
            string description = string.Format("Show the Popup Message '{1}' on the {0} {3} {4} {2}", m_controller.Name, textBoxMessage.Text, secText, imgText, okbtn);

            DriverCommand codeItemCommand;
            // The variable branch applies only while the combo text still equals the picked item's
            // ToString. Typing over a picked variable falls back to sending the typed text as a
            // static MESSAGE.
            if (textBoxMessage.SelectedItem != null && textBoxMessage.Text == textBoxMessage.SelectedItem.ToString()) {
                description = string.Format("Show the Popup Message from {1} on the {0} {2}", m_controller.Name, textBoxMessage.Text, secText);
                Variable v = textBoxMessage.SelectedItem as Variable;
                codeItemCommand = new DriverCommand((int)ButtonId.PopupMessage, "SHOW_POPUP", description);
                codeItemCommand.AddVarParameter("MESSAGE", "string", v.DeviceID.ToString(), v.VariableID.ToString());
            }
            else {
                codeItemCommand = new DriverCommand((int)ButtonId.PopupMessage, "SHOW_POPUP", description);
                codeItemCommand.AddStaticParameter("MESSAGE", textBoxMessage.Text);
            }
            if (seconds > 0) {
                // The entry is in seconds and the parameter is in milliseconds, so 5 becomes 5000.
                codeItemCommand.AddStaticParameter("DELAY", seconds * 1000);
            }
            if (textBoxImgURL.Text != "") {
                codeItemCommand.AddStaticParameter("IMGURL", textBoxImgURL.Text);
                // SIZE is sent whenever a URL is given, including 0 when the width box is empty or
                // does not parse.
                codeItemCommand.AddStaticParameter("SIZE", imgWidth);
            }

            if (checkBoxOKButton.Checked) {
                // SHOWOK is always sent, as the string "true" or "false".
                codeItemCommand.AddStaticParameter("SHOWOK", "true");
            } else {
                codeItemCommand.AddStaticParameter("SHOWOK", "false");
            }

            InformCodeItem(codeItemCommand, description);
        }

        private void SetHidePopupMessage() {
            string description = string.Format("Hide the Popup Message on the {0}", m_controller.Name);
            DriverCommand codeItemCommand = new DriverCommand((int)ButtonId.HidePopupMessage, "HIDE_POPUP", description);

            InformCodeItem(codeItemCommand, description);
        }

        private void SetClearStatusMessage() {
            string description = string.Format("Clear the status message on the {0}", m_controller.Name);
            DriverCommand codeItemCommand = new DriverCommand((int)ButtonId.ClearStatusMessage, "CLEAR_STATUS", description);

            InformCodeItem(codeItemCommand, description);
        }

        /// <summary>
        /// Shares the message, Clear After and seconds controls with the popup builder, but ignores
        /// the image and OK fields. It sends SET_STATUS with MESSAGE and, for a positive timer,
        /// DELAY in milliseconds.
        /// </summary>
        private void SetShowStatusMessage() {
            int seconds = 0;
            string secText = "";
            if (checkBoxClearTimer.Checked) {
                if (textBoxSeconds.Text != "") {
                    try {
                        seconds = int.Parse(textBoxSeconds.Text);
                    } catch { }
                }
                if (seconds > 0) {
                    secText = string.Format("(Clear message after {0} seconds)", seconds);
                }
            } else {
                seconds = 0;
            }

            string description = string.Format("Set the status message on the {0} to '{1}' {2}", m_controller.Name, textBoxMessage.Text, secText);
            DriverCommand codeItemCommand;
            if (textBoxMessage.SelectedItem != null && textBoxMessage.Text == textBoxMessage.SelectedItem.ToString()) {
                description = string.Format("Set the status message on the {0} to the value from {1} {2}", m_controller.Name, textBoxMessage.Text, secText);
                Variable v = textBoxMessage.SelectedItem as Variable;
                codeItemCommand = new DriverCommand((int)ButtonId.StatusMessage, "SET_STATUS", description);
                codeItemCommand.AddVarParameter("MESSAGE", "string", v.DeviceID.ToString(), v.VariableID.ToString());
            }
            else {
                codeItemCommand = new DriverCommand((int)ButtonId.StatusMessage, "SET_STATUS", description);
                codeItemCommand.AddStaticParameter("MESSAGE", textBoxMessage.Text);
            }
            if (seconds > 0) {
                codeItemCommand.AddStaticParameter("DELAY", seconds * 1000);
            }
            InformCodeItem(codeItemCommand, description);
        }

        /// <summary>
        /// Checks the radio button matching m_currentButtonSelection and unchecks the other eight.
        /// This keeps the highlight in step when a check box or combo, rather than the radio button
        /// itself, changed the selection.
        /// </summary>
        private void HighlightChosenButton() {
            radioScreenSaverMode.Checked         = (m_currentButtonSelection == ButtonId.ScreenSaverMode);
            radioScreenSaverInterval.Checked     = (m_currentButtonSelection == ButtonId.ScreenSaverStartTime);
            radioSetMedia.Checked                = (m_currentButtonSelection == ButtonId.CustomDisplayMedia);
            radioSetTime.Checked                 = (m_currentButtonSelection == ButtonId.CustomDisplayTime);
            radioSetDate.Checked                 = (m_currentButtonSelection == ButtonId.CustomDisplayDate);
            radioSetTemperature.Checked          = (m_currentButtonSelection == ButtonId.CustomDisplayTemp);
            radioSetPhoto.Checked                = (m_currentButtonSelection == ButtonId.CustomDisplayPhoto);
            radioSetShuffle.Checked              = (m_currentButtonSelection == ButtonId.CustomPhotoShuffle);
            radioSetPhotoInterval.Checked        = (m_currentButtonSelection == ButtonId.CustomPhotoInterval);
        }

        /// <summary>
        /// Builds exactly one screen saver command, chosen by m_currentButtonSelection. Any
        /// ButtonId outside the nine cases below reports nothing.
        /// </summary>
        private void UpdateScreenSaverCommand() {
            HighlightChosenButton();
            
            switch(m_currentButtonSelection) {
                case ButtonId.ScreenSaverMode : {
                    string description = string.Format("Set the screen saver mode on the {0} to {1}",
                        m_controller.Name,
                        comboScreenSaverMode.Text);
                    DriverCommand codeItemCommand = new DriverCommand((int)ButtonId.ScreenSaverMode,
                        "SET_SCREENSAVER_MODE", description);
                    // MODE is the position in the designer list, so "None" sends "0" and "Custom"
                    // sends "4".
                    codeItemCommand.AddStaticParameter("MODE", "INTEGER", comboScreenSaverMode.SelectedIndex.ToString());
                    InformCodeItem(codeItemCommand, description);
                    break;
                }

                case ButtonId.ScreenSaverStartTime: {
                    string description = string.Format("Turn the screen saver on {0} on {1}",
                        comboScreenSaverStartTime.Text, m_controller.Name);
                    DriverCommand codeItemCommand = new DriverCommand((int)ButtonId.ScreenSaverStartTime,
                        "SET_SCREENSAVER_START_TIME", description);
                    TimeInterval ti = comboScreenSaverStartTime.SelectedItem as TimeInterval;
                    // Sends the entry's seconds value, for example "300" for "after 5 mins". The
                    // description uses the visible label instead.
                    codeItemCommand.AddStaticParameter("TIME", "INTEGER", ti.Interval);
                    InformCodeItem(codeItemCommand, description);
                    break;
                }

                case ButtonId.CustomDisplayMedia: {
                    // The description formats the bool as True or False, while the STATE parameter
                    // below sends "on" or "off". The five check box cases that follow use the same
                    // pattern.
                    string description = string.Format("Set the screen saver to display media on the {0} to {1}", 
                        m_controller.Name, DisplayMediaCheckBox.Checked);
                    DriverCommand codeItemCommand = new DriverCommand((int)ButtonId.CustomDisplayMedia, 
                        "CUSTOM_DISPLAY_MEDIA", description);
                    codeItemCommand.AddStaticParameter("STATE", "BOOL", 
                        DisplayMediaCheckBox.Checked ? "on" : "off");
                    InformCodeItem(codeItemCommand, description);
                    break;
                }

                case ButtonId.CustomDisplayTime : {
                    string description = string.Format("Set the screen saver to display time on the {0} to {1}", 
                        m_controller.Name, DisplayTimeCheckBox.Checked);
                    DriverCommand codeItemCommand = new DriverCommand((int)ButtonId.CustomDisplayTime, 
                        "CUSTOM_DISPLAY_TIME", description);
                    codeItemCommand.AddStaticParameter("STATE", "BOOL", 
                        DisplayTimeCheckBox.Checked ? "on" : "off");
                    InformCodeItem(codeItemCommand, description);
                    break;
                }

                case ButtonId.CustomDisplayDate : {
                    string description = string.Format("Set the screen saver to display date on the {0} to {1}", 
                        m_controller.Name, DisplayDateCheckBox.Checked);
                    DriverCommand codeItemCommand = new DriverCommand((int)ButtonId.CustomDisplayDate, 
                        "CUSTOM_DISPLAY_DATE", description);
                    codeItemCommand.AddStaticParameter("STATE", "BOOL", 
                        DisplayDateCheckBox.Checked ? "on" : "off");
                    InformCodeItem(codeItemCommand, description);
                    break;
                }

                case ButtonId.CustomDisplayTemp : {
                    string description = string.Format("Set the screen saver to display temperature on the {0} to {1}", 
                        m_controller.Name, DisplayTemperatureCheckBox.Checked);
                    DriverCommand codeItemCommand = new DriverCommand((int)ButtonId.CustomDisplayTemp, 
                        "CUSTOM_DISPLAY_TEMP", description);
                    codeItemCommand.AddStaticParameter("STATE", "BOOL", 
                        DisplayTemperatureCheckBox.Checked ? "on" : "off");
                    InformCodeItem(codeItemCommand, description);
                    break;
                }

                case ButtonId.CustomDisplayPhoto : {
                    string description = string.Format("Set the screen saver to display photos on the {0} to {1}",
                        m_controller.Name, DisplayPhotoCheckBox.Checked);
                    DriverCommand codeItemCommand = new DriverCommand((int)ButtonId.CustomDisplayPhoto, 
                        "CUSTOM_DISPLAY_PHOTO", description);
                    codeItemCommand.AddStaticParameter("STATE", "BOOL", 
                        DisplayPhotoCheckBox.Checked ? "on" : "off");
                    InformCodeItem(codeItemCommand, description);
                    break;
                }

                case ButtonId.CustomPhotoShuffle : {
                    string description = string.Format("Set the screen saver to shuffle photos on the {0} to {1}", 
                        m_controller.Name, PhotoShuffleCheckBox.Checked);
                    DriverCommand codeItemCommand = new DriverCommand((int)ButtonId.CustomPhotoShuffle, 
                        "CUSTOM_PHOTO_SHUFFLE", description);
                    codeItemCommand.AddStaticParameter("STATE", "BOOL", 
                        PhotoShuffleCheckBox.Checked ? "on" : "off");
                    InformCodeItem(codeItemCommand, description);
                    break;
                }

                case ButtonId.CustomPhotoInterval : {
                    string description = string.Format("Set the screen saver photo interval on the {0} to {1}", 
                        m_controller.Name, comboPhotoInterval.Text);
                    DriverCommand codeItemCommand = new DriverCommand((int)ButtonId.CustomPhotoInterval, 
                        "CUSTOM_PHOTO_INTERVAL", description);
                    TimeInterval ti = comboPhotoInterval.SelectedItem as TimeInterval;
                    codeItemCommand.AddStaticParameter("TIME", "INTEGER", ti.Interval);
                    InformCodeItem(codeItemCommand, description);
                    break;
                }
            }
        }

        /// <summary>
        /// Every assignment rebuilds and reports the screen saver command, even when the value does
        /// not change. Clicking an already selected setting therefore re-sends it with the current
        /// control values.
        /// </summary>
        private ButtonId currentButtonSelection {
            get { return m_currentButtonSelection; }
            set {
                m_currentButtonSelection = value;
                UpdateScreenSaverCommand();
            }
        } 

        /// <summary>
        /// Releases the designer component container, when one exists, before the base control
        /// disposes its children.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. Besides placing the controls, it fills the screen saver mode
        /// list and wires every event handler in this class. A handler renamed or removed below
        /// must be changed here too.
        /// </summary>
        private void InitializeComponent() {
	    this.m_groupText = new System.Windows.Forms.GroupBox();
	    this.checkBoxOKButton = new System.Windows.Forms.CheckBox();
	    this.label4 = new System.Windows.Forms.Label();
	    this.textBoxImageWidth = new System.Windows.Forms.TextBox();
	    this.textBoxImgURL = new System.Windows.Forms.TextBox();
	    this.label3 = new System.Windows.Forms.Label();
	    this.textBoxMessage = new System.Windows.Forms.ComboBox();
	    this.textBoxSeconds = new System.Windows.Forms.TextBox();
	    this.labelSeconds = new System.Windows.Forms.Label();
	    this.checkBoxClearTimer = new System.Windows.Forms.CheckBox();
	    this.label2 = new System.Windows.Forms.Label();
	    this.m_filesToScanControl = new Quasario.Designer.Controls.FilesToScanControl();
	    this.m_commandList = new System.Windows.Forms.ComboBox();
	    this.label1 = new System.Windows.Forms.Label();
	    this.groupBoxNavStateItems = new System.Windows.Forms.GroupBox();
	    this.labelBookmarks = new System.Windows.Forms.Label();
	    this.comboBoxBookmarks = new System.Windows.Forms.ComboBox();
	    this.ScreenSaverGroupBox = new System.Windows.Forms.GroupBox();
	    this.label5 = new System.Windows.Forms.Label();
	    this.radioSetPhotoInterval = new System.Windows.Forms.RadioButton();
	    this.radioSetShuffle = new System.Windows.Forms.RadioButton();
	    this.radioSetPhoto = new System.Windows.Forms.RadioButton();
	    this.radioSetTemperature = new System.Windows.Forms.RadioButton();
	    this.radioSetDate = new System.Windows.Forms.RadioButton();
	    this.radioSetTime = new System.Windows.Forms.RadioButton();
	    this.radioSetMedia = new System.Windows.Forms.RadioButton();
	    this.PhotoShuffleCheckBox = new System.Windows.Forms.CheckBox();
	    this.DisplayPhotoCheckBox = new System.Windows.Forms.CheckBox();
	    this.DisplayTemperatureCheckBox = new System.Windows.Forms.CheckBox();
	    this.DisplayDateCheckBox = new System.Windows.Forms.CheckBox();
	    this.DisplayTimeCheckBox = new System.Windows.Forms.CheckBox();
	    this.DisplayMediaCheckBox = new System.Windows.Forms.CheckBox();
	    this.comboPhotoInterval = new System.Windows.Forms.ComboBox();
	    this.radioScreenSaverInterval = new System.Windows.Forms.RadioButton();
	    this.comboScreenSaverStartTime = new System.Windows.Forms.ComboBox();
	    this.radioScreenSaverMode = new System.Windows.Forms.RadioButton();
	    this.comboScreenSaverMode = new System.Windows.Forms.ComboBox();
	    this.m_groupText.SuspendLayout();
	    this.groupBoxNavStateItems.SuspendLayout();
	    this.ScreenSaverGroupBox.SuspendLayout();
	    this.SuspendLayout();
	    // 
	    // m_groupText
	    // 
	    this.m_groupText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
	    this.m_groupText.Controls.Add(this.checkBoxOKButton);
	    this.m_groupText.Controls.Add(this.label4);
	    this.m_groupText.Controls.Add(this.textBoxImageWidth);
	    this.m_groupText.Controls.Add(this.textBoxImgURL);
	    this.m_groupText.Controls.Add(this.label3);
	    this.m_groupText.Controls.Add(this.textBoxMessage);
	    this.m_groupText.Controls.Add(this.textBoxSeconds);
	    this.m_groupText.Controls.Add(this.labelSeconds);
	    this.m_groupText.Controls.Add(this.checkBoxClearTimer);
	    this.m_groupText.Controls.Add(this.label2);
	    this.m_groupText.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.m_groupText.Location = new System.Drawing.Point(3, 44);
	    this.m_groupText.Name = "m_groupText";
	    this.m_groupText.Size = new System.Drawing.Size(263, 155);
	    this.m_groupText.TabIndex = 20;
	    this.m_groupText.TabStop = false;
	    this.m_groupText.Text = "Popups and Status Text";
	    // 
	    // checkBoxOKButton
	    // 
	    this.checkBoxOKButton.AutoSize = true;
	    this.checkBoxOKButton.Location = new System.Drawing.Point(175, 124);
	    this.checkBoxOKButton.Name = "checkBoxOKButton";
	    this.checkBoxOKButton.Size = new System.Drawing.Size(201, 29);
	    this.checkBoxOKButton.TabIndex = 9;
	    this.checkBoxOKButton.Text = "Show OK Button";
	    this.checkBoxOKButton.UseVisualStyleBackColor = true;
	    this.checkBoxOKButton.CheckedChanged += new System.EventHandler(this.checkBoxOKButton_CheckedChanged);
	    // 
	    // label4
	    // 
	    this.label4.AutoSize = true;
	    this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	    this.label4.Location = new System.Drawing.Point(6, 124);
	    this.label4.Name = "label4";
	    this.label4.Size = new System.Drawing.Size(197, 26);
	    this.label4.TabIndex = 13;
	    this.label4.Text = "Image Width (%):";
	    // 
	    // textBoxImageWidth
	    // 
	    this.textBoxImageWidth.Location = new System.Drawing.Point(118, 121);
	    this.textBoxImageWidth.Name = "textBoxImageWidth";
	    this.textBoxImageWidth.Size = new System.Drawing.Size(47, 31);
	    this.textBoxImageWidth.TabIndex = 8;
	    this.textBoxImageWidth.TextChanged += new System.EventHandler(this.textBoxImageWidth_TextChanged);
	    // 
	    // textBoxImgURL
	    // 
	    this.textBoxImgURL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
	    this.textBoxImgURL.Location = new System.Drawing.Point(89, 91);
	    this.textBoxImgURL.Name = "textBoxImgURL";
	    this.textBoxImgURL.Size = new System.Drawing.Size(168, 31);
	    this.textBoxImgURL.TabIndex = 7;
	    this.textBoxImgURL.TextChanged += new System.EventHandler(this.textBoxImgURL_TextChanged);
	    // 
	    // label3
	    // 
	    this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	    this.label3.Location = new System.Drawing.Point(6, 93);
	    this.label3.Name = "label3";
	    this.label3.Size = new System.Drawing.Size(200, 16);
	    this.label3.TabIndex = 12;
	    this.label3.Text = "Image URL:";
	    // 
	    // textBoxMessage
	    // 
	    this.textBoxMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
	    this.textBoxMessage.Location = new System.Drawing.Point(55, 24);
	    this.textBoxMessage.Name = "textBoxMessage";
	    this.textBoxMessage.Size = new System.Drawing.Size(202, 33);
	    this.textBoxMessage.TabIndex = 4;
	    this.textBoxMessage.TextChanged += new System.EventHandler(this.textBoxMessage_TextChanged);
	    // 
	    // textBoxSeconds
	    // 
	    this.textBoxSeconds.Location = new System.Drawing.Point(89, 56);
	    this.textBoxSeconds.Name = "textBoxSeconds";
	    this.textBoxSeconds.Size = new System.Drawing.Size(64, 31);
	    this.textBoxSeconds.TabIndex = 6;
	    this.textBoxSeconds.TextChanged += new System.EventHandler(this.textBoxSeconds_TextChanged);
	    // 
	    // labelSeconds
	    // 
	    this.labelSeconds.AutoSize = true;
	    this.labelSeconds.Location = new System.Drawing.Point(162, 60);
	    this.labelSeconds.Name = "labelSeconds";
	    this.labelSeconds.Size = new System.Drawing.Size(93, 25);
	    this.labelSeconds.TabIndex = 11;
	    this.labelSeconds.Text = "seconds";
	    // 
	    // checkBoxClearTimer
	    // 
	    this.checkBoxClearTimer.AutoSize = true;
	    this.checkBoxClearTimer.Location = new System.Drawing.Point(9, 58);
	    this.checkBoxClearTimer.Name = "checkBoxClearTimer";
	    this.checkBoxClearTimer.Size = new System.Drawing.Size(152, 29);
	    this.checkBoxClearTimer.TabIndex = 5;
	    this.checkBoxClearTimer.Text = "Clear After ";
	    this.checkBoxClearTimer.UseVisualStyleBackColor = true;
	    this.checkBoxClearTimer.Click += new System.EventHandler(this.checkBoxClearTimer_Click);
	    // 
	    // label2
	    // 
	    this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	    this.label2.Location = new System.Drawing.Point(6, 26);
	    this.label2.Name = "label2";
	    this.label2.Size = new System.Drawing.Size(200, 16);
	    this.label2.TabIndex = 10;
	    this.label2.Text = "Text:";
	    // 
	    // m_filesToScanControl
	    // 
	    this.m_filesToScanControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
	    this.m_filesToScanControl.Location = new System.Drawing.Point(3, 301);
	    this.m_filesToScanControl.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
	    this.m_filesToScanControl.Name = "m_filesToScanControl";
	    this.m_filesToScanControl.Size = new System.Drawing.Size(263, 272);
	    this.m_filesToScanControl.TabIndex = 21;
	    this.m_filesToScanControl.OnDataChanged += new Quasario.Designer.Controls.FilesToScanControl.DataChangedHandler(this.m_filesToScanControl_OnDataChanged);
	    // 
	    // m_commandList
	    // 
	    this.m_commandList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
	    this.m_commandList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	    this.m_commandList.FormattingEnabled = true;
	    this.m_commandList.Location = new System.Drawing.Point(3, 17);
	    this.m_commandList.Name = "m_commandList";
	    this.m_commandList.Size = new System.Drawing.Size(257, 33);
	    this.m_commandList.TabIndex = 22;
	    this.m_commandList.SelectedIndexChanged += new System.EventHandler(this.m_commandList_SelectedIndexChanged);
	    // 
	    // label1
	    // 
	    this.label1.AutoSize = true;
	    this.label1.Location = new System.Drawing.Point(3, 0);
	    this.label1.Name = "label1";
	    this.label1.Size = new System.Drawing.Size(115, 25);
	    this.label1.TabIndex = 23;
	    this.label1.Text = "Command:";
	    // 
	    // groupBoxNavStateItems
	    // 
	    this.groupBoxNavStateItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
	    this.groupBoxNavStateItems.Controls.Add(this.labelBookmarks);
	    this.groupBoxNavStateItems.Controls.Add(this.comboBoxBookmarks);
	    this.groupBoxNavStateItems.Location = new System.Drawing.Point(0, 213);
	    this.groupBoxNavStateItems.Name = "groupBoxNavStateItems";
	    this.groupBoxNavStateItems.Size = new System.Drawing.Size(266, 74);
	    this.groupBoxNavStateItems.TabIndex = 24;
	    this.groupBoxNavStateItems.TabStop = false;
	    this.groupBoxNavStateItems.Text = "Bookmarks";
	    // 
	    // labelBookmarks
	    // 
	    this.labelBookmarks.AutoSize = true;
	    this.labelBookmarks.Location = new System.Drawing.Point(26, 21);
	    this.labelBookmarks.Name = "labelBookmarks";
	    this.labelBookmarks.Size = new System.Drawing.Size(299, 25);
	    this.labelBookmarks.TabIndex = 6;
	    this.labelBookmarks.Text = "Switch to Navigator Bookmark";
	    // 
	    // comboBoxBookmarks
	    // 
	    this.comboBoxBookmarks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
	    this.comboBoxBookmarks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	    this.comboBoxBookmarks.Location = new System.Drawing.Point(26, 40);
	    this.comboBoxBookmarks.Name = "comboBoxBookmarks";
	    this.comboBoxBookmarks.Size = new System.Drawing.Size(234, 33);
	    this.comboBoxBookmarks.TabIndex = 5;
	    this.comboBoxBookmarks.SelectedIndexChanged += new System.EventHandler(this.comboBoxBookmarks_SelectedIndexChanged);
	    // 
	    // ScreenSaverGroupBox
	    // 
	    this.ScreenSaverGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
	    this.ScreenSaverGroupBox.Controls.Add(this.label5);
	    this.ScreenSaverGroupBox.Controls.Add(this.radioSetPhotoInterval);
	    this.ScreenSaverGroupBox.Controls.Add(this.radioSetShuffle);
	    this.ScreenSaverGroupBox.Controls.Add(this.radioSetPhoto);
	    this.ScreenSaverGroupBox.Controls.Add(this.radioSetTemperature);
	    this.ScreenSaverGroupBox.Controls.Add(this.radioSetDate);
	    this.ScreenSaverGroupBox.Controls.Add(this.radioSetTime);
	    this.ScreenSaverGroupBox.Controls.Add(this.radioSetMedia);
	    this.ScreenSaverGroupBox.Controls.Add(this.PhotoShuffleCheckBox);
	    this.ScreenSaverGroupBox.Controls.Add(this.DisplayPhotoCheckBox);
	    this.ScreenSaverGroupBox.Controls.Add(this.DisplayTemperatureCheckBox);
	    this.ScreenSaverGroupBox.Controls.Add(this.DisplayDateCheckBox);
	    this.ScreenSaverGroupBox.Controls.Add(this.DisplayTimeCheckBox);
	    this.ScreenSaverGroupBox.Controls.Add(this.DisplayMediaCheckBox);
	    this.ScreenSaverGroupBox.Controls.Add(this.comboPhotoInterval);
	    this.ScreenSaverGroupBox.Controls.Add(this.radioScreenSaverInterval);
	    this.ScreenSaverGroupBox.Controls.Add(this.comboScreenSaverStartTime);
	    this.ScreenSaverGroupBox.Controls.Add(this.radioScreenSaverMode);
	    this.ScreenSaverGroupBox.Controls.Add(this.comboScreenSaverMode);
	    this.ScreenSaverGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.ScreenSaverGroupBox.Location = new System.Drawing.Point(3, 579);
	    this.ScreenSaverGroupBox.Name = "ScreenSaverGroupBox";
	    this.ScreenSaverGroupBox.Size = new System.Drawing.Size(263, 390);
	    this.ScreenSaverGroupBox.TabIndex = 25;
	    this.ScreenSaverGroupBox.TabStop = false;
	    this.ScreenSaverGroupBox.Text = "Screen Saver";
	    // 
	    // label5
	    // 
	    this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	    this.label5.Location = new System.Drawing.Point(24, 90);
	    this.label5.Name = "label5";
	    this.label5.Size = new System.Drawing.Size(100, 16);
	    this.label5.TabIndex = 19;
	    this.label5.Text = "Custom Settings:";
	    // 
	    // radioSetPhotoInterval
	    // 
	    this.radioSetPhotoInterval.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.radioSetPhotoInterval.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	    this.radioSetPhotoInterval.Location = new System.Drawing.Point(24, 303);
	    this.radioSetPhotoInterval.Name = "radioSetPhotoInterval";
	    this.radioSetPhotoInterval.Size = new System.Drawing.Size(128, 24);
	    this.radioSetPhotoInterval.TabIndex = 18;
	    this.radioSetPhotoInterval.Text = "Set Photo Interval";
	    this.radioSetPhotoInterval.Click += new System.EventHandler(this.radioSetPhotoInterval_Click);
	    // 
	    // radioSetShuffle
	    // 
	    this.radioSetShuffle.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.radioSetShuffle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	    this.radioSetShuffle.Location = new System.Drawing.Point(24, 272);
	    this.radioSetShuffle.Name = "radioSetShuffle";
	    this.radioSetShuffle.Size = new System.Drawing.Size(48, 24);
	    this.radioSetShuffle.TabIndex = 17;
	    this.radioSetShuffle.Text = "Set";
	    this.radioSetShuffle.Click += new System.EventHandler(this.radioSetShuffle_Click);
	    // 
	    // radioSetPhoto
	    // 
	    this.radioSetPhoto.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.radioSetPhoto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	    this.radioSetPhoto.Location = new System.Drawing.Point(24, 241);
	    this.radioSetPhoto.Name = "radioSetPhoto";
	    this.radioSetPhoto.Size = new System.Drawing.Size(48, 24);
	    this.radioSetPhoto.TabIndex = 16;
	    this.radioSetPhoto.Text = "Set";
	    this.radioSetPhoto.Click += new System.EventHandler(this.radioSetPhoto_Click);
	    // 
	    // radioSetTemperature
	    // 
	    this.radioSetTemperature.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.radioSetTemperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	    this.radioSetTemperature.Location = new System.Drawing.Point(24, 210);
	    this.radioSetTemperature.Name = "radioSetTemperature";
	    this.radioSetTemperature.Size = new System.Drawing.Size(48, 24);
	    this.radioSetTemperature.TabIndex = 15;
	    this.radioSetTemperature.Text = "Set";
	    this.radioSetTemperature.Click += new System.EventHandler(this.radioSetTemperature_Click);
	    // 
	    // radioSetDate
	    // 
	    this.radioSetDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.radioSetDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	    this.radioSetDate.Location = new System.Drawing.Point(24, 179);
	    this.radioSetDate.Name = "radioSetDate";
	    this.radioSetDate.Size = new System.Drawing.Size(48, 24);
	    this.radioSetDate.TabIndex = 14;
	    this.radioSetDate.Text = "Set";
	    this.radioSetDate.Click += new System.EventHandler(this.radioSetDate_Click);
	    // 
	    // radioSetTime
	    // 
	    this.radioSetTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.radioSetTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	    this.radioSetTime.Location = new System.Drawing.Point(24, 148);
	    this.radioSetTime.Name = "radioSetTime";
	    this.radioSetTime.Size = new System.Drawing.Size(48, 24);
	    this.radioSetTime.TabIndex = 13;
	    this.radioSetTime.Text = "Set";
	    this.radioSetTime.Click += new System.EventHandler(this.radioSetTime_Click);
	    // 
	    // radioSetMedia
	    // 
	    this.radioSetMedia.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.radioSetMedia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	    this.radioSetMedia.Location = new System.Drawing.Point(24, 117);
	    this.radioSetMedia.Name = "radioSetMedia";
	    this.radioSetMedia.Size = new System.Drawing.Size(48, 24);
	    this.radioSetMedia.TabIndex = 12;
	    this.radioSetMedia.Text = "Set";
	    this.radioSetMedia.Click += new System.EventHandler(this.radioSetMedia_Click);
	    // 
	    // PhotoShuffleCheckBox
	    // 
	    this.PhotoShuffleCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.PhotoShuffleCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	    this.PhotoShuffleCheckBox.Location = new System.Drawing.Point(104, 272);
	    this.PhotoShuffleCheckBox.Name = "PhotoShuffleCheckBox";
	    this.PhotoShuffleCheckBox.Size = new System.Drawing.Size(104, 24);
	    this.PhotoShuffleCheckBox.TabIndex = 11;
	    this.PhotoShuffleCheckBox.Text = "Shuffle";
	    this.PhotoShuffleCheckBox.Click += new System.EventHandler(this.PhotoShuffleCheckBox_Click);
	    // 
	    // DisplayPhotoCheckBox
	    // 
	    this.DisplayPhotoCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.DisplayPhotoCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	    this.DisplayPhotoCheckBox.Location = new System.Drawing.Point(104, 241);
	    this.DisplayPhotoCheckBox.Name = "DisplayPhotoCheckBox";
	    this.DisplayPhotoCheckBox.Size = new System.Drawing.Size(104, 24);
	    this.DisplayPhotoCheckBox.TabIndex = 10;
	    this.DisplayPhotoCheckBox.Text = "Photo";
	    this.DisplayPhotoCheckBox.Click += new System.EventHandler(this.DisplayPhotoCheckBox_Click);
	    // 
	    // DisplayTemperatureCheckBox
	    // 
	    this.DisplayTemperatureCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.DisplayTemperatureCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	    this.DisplayTemperatureCheckBox.Location = new System.Drawing.Point(104, 210);
	    this.DisplayTemperatureCheckBox.Name = "DisplayTemperatureCheckBox";
	    this.DisplayTemperatureCheckBox.Size = new System.Drawing.Size(104, 24);
	    this.DisplayTemperatureCheckBox.TabIndex = 9;
	    this.DisplayTemperatureCheckBox.Text = "Temperature";
	    this.DisplayTemperatureCheckBox.Click += new System.EventHandler(this.DisplayTemperatureCheckBox_Click);
	    // 
	    // DisplayDateCheckBox
	    // 
	    this.DisplayDateCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.DisplayDateCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	    this.DisplayDateCheckBox.Location = new System.Drawing.Point(104, 179);
	    this.DisplayDateCheckBox.Name = "DisplayDateCheckBox";
	    this.DisplayDateCheckBox.Size = new System.Drawing.Size(104, 24);
	    this.DisplayDateCheckBox.TabIndex = 8;
	    this.DisplayDateCheckBox.Text = "Date";
	    this.DisplayDateCheckBox.Click += new System.EventHandler(this.DisplayDateCheckBox_Click);
	    // 
	    // DisplayTimeCheckBox
	    // 
	    this.DisplayTimeCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.DisplayTimeCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	    this.DisplayTimeCheckBox.Location = new System.Drawing.Point(104, 148);
	    this.DisplayTimeCheckBox.Name = "DisplayTimeCheckBox";
	    this.DisplayTimeCheckBox.Size = new System.Drawing.Size(104, 24);
	    this.DisplayTimeCheckBox.TabIndex = 7;
	    this.DisplayTimeCheckBox.Text = "Time";
	    this.DisplayTimeCheckBox.Click += new System.EventHandler(this.DisplayTimeCheckBox_Click);
	    // 
	    // DisplayMediaCheckBox
	    // 
	    this.DisplayMediaCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.DisplayMediaCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	    this.DisplayMediaCheckBox.Location = new System.Drawing.Point(104, 117);
	    this.DisplayMediaCheckBox.Name = "DisplayMediaCheckBox";
	    this.DisplayMediaCheckBox.Size = new System.Drawing.Size(104, 24);
	    this.DisplayMediaCheckBox.TabIndex = 6;
	    this.DisplayMediaCheckBox.Text = "Media";
	    this.DisplayMediaCheckBox.Click += new System.EventHandler(this.DisplayMediaCheckBox_Click);
	    // 
	    // comboPhotoInterval
	    // 
	    this.comboPhotoInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
	    this.comboPhotoInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	    this.comboPhotoInterval.Location = new System.Drawing.Point(160, 305);
	    this.comboPhotoInterval.Name = "comboPhotoInterval";
	    this.comboPhotoInterval.Size = new System.Drawing.Size(97, 33);
	    this.comboPhotoInterval.TabIndex = 4;
	    this.comboPhotoInterval.SelectedIndexChanged += new System.EventHandler(this.comboPhotoInterval_SelectedIndexChanged);
	    this.comboPhotoInterval.Click += new System.EventHandler(this.comboPhotoInterval_Click);
	    // 
	    // radioScreenSaverInterval
	    // 
	    this.radioScreenSaverInterval.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.radioScreenSaverInterval.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	    this.radioScreenSaverInterval.Location = new System.Drawing.Point(24, 55);
	    this.radioScreenSaverInterval.Name = "radioScreenSaverInterval";
	    this.radioScreenSaverInterval.Size = new System.Drawing.Size(80, 24);
	    this.radioScreenSaverInterval.TabIndex = 3;
	    this.radioScreenSaverInterval.Text = "Turn On:";
	    this.radioScreenSaverInterval.Click += new System.EventHandler(this.radioScreenSaverInterval_Click);
	    // 
	    // comboScreenSaverStartTime
	    // 
	    this.comboScreenSaverStartTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
	    this.comboScreenSaverStartTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	    this.comboScreenSaverStartTime.Location = new System.Drawing.Point(120, 57);
	    this.comboScreenSaverStartTime.Name = "comboScreenSaverStartTime";
	    this.comboScreenSaverStartTime.Size = new System.Drawing.Size(137, 33);
	    this.comboScreenSaverStartTime.TabIndex = 2;
	    this.comboScreenSaverStartTime.SelectedIndexChanged += new System.EventHandler(this.comboScreenSaverStartTime_SelectedIndexChanged);
	    this.comboScreenSaverStartTime.Click += new System.EventHandler(this.comboScreenSaverStartTime_Click);
	    // 
	    // radioScreenSaverMode
	    // 
	    this.radioScreenSaverMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
	    this.radioScreenSaverMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
	    this.radioScreenSaverMode.Location = new System.Drawing.Point(24, 24);
	    this.radioScreenSaverMode.Name = "radioScreenSaverMode";
	    this.radioScreenSaverMode.Size = new System.Drawing.Size(80, 24);
	    this.radioScreenSaverMode.TabIndex = 1;
	    this.radioScreenSaverMode.Text = "Mode";
	    this.radioScreenSaverMode.Click += new System.EventHandler(this.radioScreenSaverMode_Click);
	    // 
	    // comboScreenSaverMode
	    // 
	    this.comboScreenSaverMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
	    this.comboScreenSaverMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	    this.comboScreenSaverMode.Items.AddRange(new object[] {
            "None",
            "Blank",
            "Current Media",
            "Time/Date",
            "Custom"});
	    this.comboScreenSaverMode.Location = new System.Drawing.Point(120, 26);
	    this.comboScreenSaverMode.Name = "comboScreenSaverMode";
	    this.comboScreenSaverMode.Size = new System.Drawing.Size(137, 33);
	    this.comboScreenSaverMode.TabIndex = 0;
	    this.comboScreenSaverMode.SelectedIndexChanged += new System.EventHandler(this.comboScreenSaverMode_SelectedIndexChanged);
	    this.comboScreenSaverMode.Click += new System.EventHandler(this.comboScreenSaverMode_Click);
	    // 
	    // CommandsControl
	    // 
	    this.AutoScroll = true;
	    this.BackColor = System.Drawing.Color.White;
	    this.Controls.Add(this.ScreenSaverGroupBox);
	    this.Controls.Add(this.groupBoxNavStateItems);
	    this.Controls.Add(this.label1);
	    this.Controls.Add(this.m_commandList);
	    this.Controls.Add(this.m_filesToScanControl);
	    this.Controls.Add(this.m_groupText);
	    this.Name = "CommandsControl";
	    this.Size = new System.Drawing.Size(272, 987);
	    this.Load += new System.EventHandler(this.CommandsControl_Load);
	    this.m_groupText.ResumeLayout(false);
	    this.m_groupText.PerformLayout();
	    this.groupBoxNavStateItems.ResumeLayout(false);
	    this.groupBoxNavStateItems.PerformLayout();
	    this.ScreenSaverGroupBox.ResumeLayout(false);
	    this.ResumeLayout(false);
	    this.PerformLayout();
        }
	
        /// <summary>
        /// Reporting is skipped when nobody is subscribed. Subscribers receive command.Data, not
        /// the DriverCommand itself.
        /// </summary>
        void InformCodeItem(DriverCommand command, string text) {
            if (CodeItemChanged != null) {
                CodeItemChanged(CodeItemType.DefaultResponse, text, command.Data);
            }
        }

        private void textBoxMessage_TextChanged(object sender, EventArgs e) {
            UpdateText();
        }

        private void checkBoxClearTimer_Click(object sender, EventArgs e) {
            UpdateText();
        }

        /// <summary>
        /// Typing a number turns on Clear After automatically. Setting Checked in code does not
        /// raise the Click handler, so UpdateText runs only once here.
        /// </summary>
        private void textBoxSeconds_TextChanged(object sender, EventArgs e) {
            if (!checkBoxClearTimer.Checked && textBoxSeconds.Text != "") {
                checkBoxClearTimer.Checked = true;
            }
            UpdateText();
        }

        private void textBoxImgURL_TextChanged(object sender, EventArgs e) {
            UpdateText();
        }

        private void textBoxImageWidth_TextChanged(object sender, EventArgs e) {
            UpdateText();
        }

        private void checkBoxOKButton_CheckedChanged(object sender, EventArgs e) {
            UpdateText();
        }

        /// <summary>
        /// Splits the scan panel's extensions by their Video flag into two lists. It passes them,
        /// the panel's options and the CodeItemChanged delegate to the shared scan command builder.
        /// </summary>
        private void UpdateScanCommand() {
            
            List<string> nonVideoExt = new List<string>();
            List<string> videoExt = new List<string>();

            foreach (Extension e in m_filesToScanControl.Extensions) {
                if (e.Video) {
                    videoExt.Add(e.Ext);
                }
                else {
                    nonVideoExt.Add(e.Ext);
                }
            }
            
            CommonDriverMethods.UpdateScanCommand(CodeItemChanged, "", nonVideoExt, videoExt, m_filesToScanControl.Lookup, m_filesToScanControl.SetImageFromLookup,
                m_filesToScanControl.RemoveFiles, m_filesToScanControl.SyncFromTags, m_filesToScanControl.Playlists,
                m_filesToScanControl.iTunes);
        }

        /// <summary>
        /// Rebuilding the bookmark command means querying the driver again. A bookmark command is
        /// reported only through the combo's selection handler, when the selected index changes.
        /// </summary>
        private void UpdateBookMarksCommand() {
            GetBookMarks();
        }

        private void m_filesToScanControl_OnDataChanged(object sender) {
            UpdateScanCommand();
        }

        /// <summary>
        /// Always hides the screen saver and bookmark panels. Callers that need one of them must
        /// set it visible after this call, or it stays hidden.
        /// </summary>
        private void SetVisiblity(bool text, bool scan) {
            m_groupText.Visible = text;
            m_filesToScanControl.Visible = scan;
            ScreenSaverGroupBox.Visible = false;
            groupBoxNavStateItems.Visible = false;
        }


        /// <summary>
        /// Shows the panel for the chosen command and then calls UpdateText, so the new command is
        /// reported straight away without waiting for an edit.
        /// </summary>
        private void m_commandList_SelectedIndexChanged(object sender, EventArgs e) {
            CommandData.CommandIndex index = (m_commandList.SelectedItem as CommandData).Index;
            switch (index) {
                case CommandData.CommandIndex.SHOW_POPUP:
                    SetVisiblity(true, false);
                    break;
                case CommandData.CommandIndex.HIDE_POPUP:
                    SetVisiblity(false, false);
                    break;
                case CommandData.CommandIndex.SHOW_STATUS:
                    SetVisiblity(true, false);
                    break;
                case CommandData.CommandIndex.HIDE_STATUS:
                    SetVisiblity(false, false);
                    break;
                case CommandData.CommandIndex.SCREEN_SAVER:
                    SetVisiblity(false, false);
                    ScreenSaverGroupBox.Visible = true;
                    break;
                case CommandData.CommandIndex.BOOKMARKS:
                    SetVisiblity(false, false);
                    groupBoxNavStateItems.Visible = true;
                    break;

                case CommandData.CommandIndex.SCAN_FILES:
                    SetVisiblity(false, true);
                    break;

            }
            UpdateText();
        }

        /// <summary>
        /// Called from every text panel edit and from command changes. It re-reports the selected
        /// command, whichever control triggered it.
        /// </summary>
        private void UpdateText() {
            CommandData.CommandIndex index = (m_commandList.SelectedItem as CommandData).Index;
            switch (index) {
                case CommandData.CommandIndex.SHOW_POPUP:
                    SetShowPopupMessage();
                    break;
                case CommandData.CommandIndex.HIDE_POPUP:
                    SetHidePopupMessage();
                    break;
                case CommandData.CommandIndex.SHOW_STATUS:
                    SetShowStatusMessage();
                    break;
                case CommandData.CommandIndex.HIDE_STATUS:
                    SetClearStatusMessage();
                    break;
                case CommandData.CommandIndex.SCAN_FILES:
                    UpdateScanCommand();
                    break;
                case CommandData.CommandIndex.SCREEN_SAVER:
                    UpdateScreenSaverCommand();
                    break;
		case CommandData.CommandIndex.BOOKMARKS:
                    UpdateBookMarksCommand();
                    break;

            }
        }

        private void comboBoxBookmarks_SelectedIndexChanged(object sender, EventArgs e) {
            BookMarkData bmd = comboBoxBookmarks.SelectedItem as BookMarkData;
            if (bmd != null) {
                // This two-argument constructor carries no description. The description is built
                // separately and goes only to InformCodeItem.
                DriverCommand codeItemCommand = new DriverCommand((int)ButtonId.Bookmark, "NAV_BOOKMARK_FIRED");
                codeItemCommand.AddStaticParameter("id", bmd.id);
                string description = string.Format("Select Bookmark '{0}' on Navigator {1}", bmd.name, m_controller.Name);
                InformCodeItem(codeItemCommand, description);
            }
        }

        #region Screen Saver Stuff
        /// <summary>
        /// Each radio button and its paired check box or combo set the same ButtonId. Clicking
        /// either one reports that setting alone, using the current values of its controls.
        /// </summary>
        private void radioScreenSaverMode_Click(object sender, EventArgs e) {
            currentButtonSelection = ButtonId.ScreenSaverMode;
        }

        private void comboScreenSaverMode_SelectedIndexChanged(object sender, EventArgs e) {
            currentButtonSelection = ButtonId.ScreenSaverMode;
        }

        /// <summary>
        /// Selection changes are handled by SelectedIndexChanged. This handler is still wired in
        /// InitializeComponent, so removing it means editing the wiring as well.
        /// </summary>
        private void comboScreenSaverMode_Click(object sender, EventArgs e) {
            // do nothing
        }

        private void radioScreenSaverInterval_Click(object sender, EventArgs e) {
            currentButtonSelection = ButtonId.ScreenSaverStartTime;
        }

        private void comboScreenSaverStartTime_SelectedIndexChanged(object sender, EventArgs e) {
            currentButtonSelection = ButtonId.ScreenSaverStartTime;
        }

        private void comboScreenSaverStartTime_Click(object sender, EventArgs e) {
            // do nothing
        }

        private void radioSetMedia_Click(object sender, EventArgs e) {
            currentButtonSelection = ButtonId.CustomDisplayMedia;
        }

        /// <summary>
        /// A check box toggles its Checked state before raising Click, so the command built here
        /// already carries the new on or off value.
        /// </summary>
        private void DisplayMediaCheckBox_Click(object sender, EventArgs e) {
            currentButtonSelection = ButtonId.CustomDisplayMedia;
        }

        private void radioSetTime_Click(object sender, EventArgs e) {
            currentButtonSelection = ButtonId.CustomDisplayTime;
        }

        private void DisplayTimeCheckBox_Click(object sender, EventArgs e) {
            currentButtonSelection = ButtonId.CustomDisplayTime;
        }

        private void radioSetDate_Click(object sender, EventArgs e) {
            currentButtonSelection = ButtonId.CustomDisplayDate;
        }

        private void DisplayDateCheckBox_Click(object sender, EventArgs e) {
            currentButtonSelection = ButtonId.CustomDisplayDate;
        }

        private void radioSetTemperature_Click(object sender, EventArgs e) {
            currentButtonSelection = ButtonId.CustomDisplayTemp;
        }

        private void DisplayTemperatureCheckBox_Click(object sender, EventArgs e) {
            currentButtonSelection = ButtonId.CustomDisplayTemp;
        }

        private void radioSetPhoto_Click(object sender, EventArgs e) {
            currentButtonSelection = ButtonId.CustomDisplayPhoto;
        }

        private void DisplayPhotoCheckBox_Click(object sender, EventArgs e) {
            currentButtonSelection = ButtonId.CustomDisplayPhoto;
        }

        private void radioSetShuffle_Click(object sender, EventArgs e) {
            currentButtonSelection = ButtonId.CustomPhotoShuffle;
        }

        private void PhotoShuffleCheckBox_Click(object sender, EventArgs e) {
            currentButtonSelection = ButtonId.CustomPhotoShuffle;
        }

        private void radioSetPhotoInterval_Click(object sender, EventArgs e) {
            currentButtonSelection = ButtonId.CustomPhotoInterval;
        }

        private void comboPhotoInterval_SelectedIndexChanged(object sender, EventArgs e) {
            currentButtonSelection = ButtonId.CustomPhotoInterval;
        }

        private void comboPhotoInterval_Click(object sender, EventArgs e) {
            // do nothing
        }

        #endregion



        /// <summary>
        /// Set only by the constructors. Every builder reads its Name for descriptions, and the
        /// load logic reads its capability flags.
        /// </summary>
        private readonly ControllerBase m_controller;
        private GroupBox m_groupText;
        private Label label2;
        /// <summary>
        /// Despite its name this is a ComboBox. It takes free text and also lists the string
        /// variables added on load.
        /// </summary>
        private ComboBox textBoxMessage;
        private TextBox textBoxSeconds;
        private Label labelSeconds;
        private CheckBox checkBoxClearTimer;
        private TextBox textBoxImageWidth;
        private TextBox textBoxImgURL;
        private Label label3;
        private CheckBox checkBoxOKButton;
        private Label label4;
        private FilesToScanControl m_filesToScanControl;
        private ComboBox m_commandList;
        private GroupBox groupBoxNavStateItems;
        private Label labelBookmarks;
        private ComboBox comboBoxBookmarks;
        private GroupBox ScreenSaverGroupBox;
        private Label label5;
        private RadioButton radioSetPhotoInterval;
        private RadioButton radioSetShuffle;
        private RadioButton radioSetPhoto;
        private RadioButton radioSetTemperature;
        private RadioButton radioSetDate;
        private RadioButton radioSetTime;
        private RadioButton radioSetMedia;
        private CheckBox PhotoShuffleCheckBox;
        private CheckBox DisplayPhotoCheckBox;
        private CheckBox DisplayTemperatureCheckBox;
        private CheckBox DisplayDateCheckBox;
        private CheckBox DisplayTimeCheckBox;
        private CheckBox DisplayMediaCheckBox;
        private ComboBox comboPhotoInterval;
        private RadioButton radioScreenSaverInterval;
        private ComboBox comboScreenSaverStartTime;
        private RadioButton radioScreenSaverMode;
        private ComboBox comboScreenSaverMode;
        private Label label1;
        /// <summary>
        /// Dispose checks this container for null before disposing it.
        /// </summary>
        private Container components;

    }
}
