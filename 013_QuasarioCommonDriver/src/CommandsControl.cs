/*
 * Provides an editor panel where a user picks one controller command (popup, status message,
 * screen saver setting, navigator bookmark or file scan), sets its options, and has the result
 * reported through the CodeItemChanged event. Picking a command in the list shows the matching
 * group box, and then UpdateText sends control to a builder for that command. Each builder reads
 * the current widget values, builds a DriverCommand and a readable sentence, and hands both to
 * InformCodeItem, which raises the event. The screen saver widgets share m_currentButtonSelection,
 * and the currentButtonSelection setter rebuilds the command on every write. Because every widget
 * change triggers a rebuild, the most recent event always describes the latest state of the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

using Quasario.Common.Driver;
using Quasario.Common.Driver.Utilities;
using Quasario.Client;
using Quasario.Designer.Interfaces;
using log4net;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// Summary description for CommandsControl.
	/// </summary>
	public class CommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
        /// <summary>
        /// Names the setting the panel is reporting. HighlightChosenButton and
        /// UpdateScreenSaverCommand handle the nine members from ScreenSaverMode through
        /// CustomPhotoInterval.
        /// </summary>
        enum ButtonId
        {
            BacklightLevel = 0,
            BacklightPresetLevel,
            SpeakerClickOn,
            SpeakerClickOff,
            PlayClick,
            VolumeFollowsRoomOn,
            VolumeFollowsRoomOff,

            // Screen saver interface
            ScreenSaverMode,
            ScreenSaverStartTime,
            CustomDisplayMedia,
            CustomDisplayTime,
            CustomDisplayDate,
            CustomDisplayTemp,
            CustomDisplayPhoto,
            CustomPhotoShuffle,
            CustomPhotoInterval,

            // Popup/Status messages
            PopupMessage,
            StatusMessage,

            HidePopupMessage,
            ClearStatusMessage,

            Bookmark
        };

        /// <summary>
        /// Logger keyed to this class through reflection on the declaring type; GetBookMarks writes
        /// its caught exceptions here.
        /// </summary>
        static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Target controller: its Name appears in every readable sentence, its capability flags
        /// decide which commands Load offers, and it answers the bookmark query.
        /// </summary>
        private readonly ControllerBase m_controller;
        private System.Windows.Forms.GroupBox m_groupText;
        /// <summary>
        /// Despite its name this is a ComboBox: Load fills it with string variables, and free text
        /// can also be typed. The message builders treat the entry as a variable only when Text
        /// equals the selected item's ToString().
        /// </summary>
        private System.Windows.Forms.ComboBox textBoxMessage;
        private System.Windows.Forms.TextBox textBoxSeconds;
        private System.Windows.Forms.Label labelSeconds;
        private System.Windows.Forms.CheckBox checkBoxClearTimer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxImageWidth;
        private System.Windows.Forms.TextBox textBoxImgURL;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBoxOKButton;
        private System.Windows.Forms.Label label4;
		private Quasario.Designer.Controls.FilesToScanControl m_filesToScanControl;
		private System.Windows.Forms.ComboBox m_commandList;

        #region Settings Controls
        private System.Windows.Forms.GroupBox groupBoxNavStateItems;
		private System.Windows.Forms.Label labelBookmarks;
		private System.Windows.Forms.ComboBox comboBoxBookmarks;

		private System.Windows.Forms.GroupBox ScreenSaverGroupBox;
		private System.Windows.Forms.RadioButton radioSetPhotoInterval;
		private System.Windows.Forms.RadioButton radioSetShuffle;
		private System.Windows.Forms.RadioButton radioSetPhoto;
		private System.Windows.Forms.RadioButton radioSetTemperature;
		private System.Windows.Forms.RadioButton radioSetDate;
		private System.Windows.Forms.RadioButton radioSetTime;
		private System.Windows.Forms.RadioButton radioSetMedia;
		private System.Windows.Forms.CheckBox PhotoShuffleCheckBox;
		private System.Windows.Forms.CheckBox DisplayPhotoCheckBox;
		private System.Windows.Forms.CheckBox DisplayTemperatureCheckBox;
		private System.Windows.Forms.CheckBox DisplayDateCheckBox;
		private System.Windows.Forms.CheckBox DisplayTimeCheckBox;
		private System.Windows.Forms.CheckBox DisplayMediaCheckBox;
		private System.Windows.Forms.ComboBox comboPhotoInterval;
		private System.Windows.Forms.RadioButton radioScreenSaverInterval;
		private System.Windows.Forms.ComboBox comboScreenSaverStartTime;
		private System.Windows.Forms.RadioButton radioScreenSaverMode;
		private System.Windows.Forms.ComboBox comboScreenSaverMode;
        private System.Windows.Forms.Label label1;
		/// <summary>
		/// Which screen saver setting is reported. Write it through currentButtonSelection so the
		/// command is rebuilt; the constructors write the field directly.
		/// </summary>
		private ButtonId m_currentButtonSelection;
		private System.Windows.Forms.Label label5;
        #endregion Settings Controls

        #region Callbacks
        /// <summary>
        /// Builds SHOW_POPUP from the text group. For example, with Clear After checked, "5"
        /// seconds, URL "a.png" and width "50", it adds DELAY 5000, IMGURL a.png, SIZE 50 and
        /// SHOWOK, and the sentence says "(Clear popup after 5 seconds)" and "with image 'a.png'
        /// (width 50)".
        /// </summary>
        void SetShowPopupMessage()
		{
			int seconds = 0;
			string secondsText = "";
			// The seconds box is read only while the timer box is checked, so a number left in it
			// has no effect once the box is unchecked.
			if (checkBoxClearTimer.Checked)
			{
				if (textBoxSeconds.Text != "")
				{
					try
					{
						// Non-numeric input throws here and is swallowed, which leaves seconds at
						// 0.
						seconds = Int32.Parse(textBoxSeconds.Text);
					}
					catch
					{
							
					}
				}
				// Zero, negative or unparsable values give neither delay text nor a DELAY
				// parameter.
				if (seconds > 0)
					secondsText = String.Format("(Clear popup after {0} seconds)", seconds);
			}
			else
				seconds = 0;

			int imageWidth = 0;
			string imageText = "";

			// The width is read only when a URL is present. A missing or invalid width leaves
			// imageWidth at 0, so the sentence omits the width.
			if (textBoxImgURL.Text != "")
			{
				if (textBoxImageWidth.Text != "")
				{
					try
					{
						imageWidth = Int32.Parse(textBoxImageWidth.Text);
					}
					catch
					{
							
					}
				}
				if (imageWidth > 0)
					imageText = String.Format("with image '{0}' (width {1})", textBoxImgURL.Text, imageWidth);				
				else
					imageText = String.Format("with image '{0}'", textBoxImgURL.Text);

			}

			string okButtonText = "";
			if (checkBoxOKButton.Checked == true)
			{
				okButtonText = "Show OK Button";
			}

			// Default
			string informText = string.Format("Show the Popup Message '{1}' on the {0} {3} {4} {2}", m_controller.Name, 
				textBoxMessage.Text, secondsText, imageText, okButtonText);
			DriverCommand command;
			// Variable case: the typed text still matches the selected variable's display string.
			// This sentence replaces the default and leaves out the image and OK-button wording.
			if(textBoxMessage.SelectedItem != null && textBoxMessage.Text == textBoxMessage.SelectedItem.ToString())
			{
				informText = string.Format("Show the Popup Message from {1} on the {0} {2}", m_controller.Name, 
					textBoxMessage.Text, secondsText);

				Variable textVariable = textBoxMessage.SelectedItem as Variable;
				command = new DriverCommand(DriverCommand.CommandIndex.POPUP_MESSAGE, "SHOW_POPUP", informText);
				// Refers to the variable by device ID and variable ID instead of embedding its
				// display text.
				command.AddVarParameter("MESSAGE", "string", textVariable.DeviceID.ToString(), textVariable.VariableID.ToString());
			}
			else
			{
				command = new DriverCommand(DriverCommand.CommandIndex.POPUP_MESSAGE, "SHOW_POPUP", informText);
				command.AddStaticParameter("MESSAGE", textBoxMessage.Text);
			}

			// DELAY is in milliseconds: 30 seconds becomes 30000.
			if (seconds > 0)
				command.AddStaticParameter("DELAY", seconds * 1000);

			if (textBoxImgURL.Text != "")
			{
				// SIZE is added whenever a URL is present, with the value 0 when no valid width
				// was entered.
				command.AddStaticParameter("IMGURL", textBoxImgURL.Text);
				command.AddStaticParameter("SIZE", imageWidth);
			}

			// SHOWOK is always added, as the string "true" or "false".
			if (checkBoxOKButton.Checked == true)
				command.AddStaticParameter("SHOWOK", "true");
			else
				command.AddStaticParameter("SHOWOK", "false");
			
			// The same sentence goes into the command and into the event.
			InformCodeItem(command, informText);
		}

		/// <summary>
		/// Takes no options; it reports HIDE_POPUP with only the readable sentence.
		/// </summary>
		void SetHidePopupMessage()
		{
			string informText = string.Format("Hide the Popup Message on the {0}", m_controller.Name);
			DriverCommand command = new DriverCommand(DriverCommand.CommandIndex.HIDE_POPUP_MESSAGE, "HIDE_POPUP", informText);
			InformCodeItem(command, informText);
		}


		/// <summary>
		/// Takes no options; it reports CLEAR_STATUS with only the readable sentence.
		/// </summary>
		void SetClearStatusMessage()
		{
			string informText = string.Format("Clear the status message on the {0}", m_controller.Name);
			DriverCommand command = new DriverCommand(DriverCommand.CommandIndex.CLEAR_STATUS_MESSAGE, "CLEAR_STATUS", informText);
			InformCodeItem(command, informText);
		}


		/// <summary>
		/// Handles the timer and the variable-or-text choice in the same way as the popup builder,
		/// but has no image or OK-button options.
		/// </summary>
		void SetShowStatusMessage()
		{
			int seconds = 0;
			string secondsText = "";
			if (checkBoxClearTimer.Checked)
			{
				if (textBoxSeconds.Text != "")
				{
					try
					{
						seconds = Int32.Parse(textBoxSeconds.Text);
					}
					catch
					{
							
					}
				}
				if (seconds > 0)
					secondsText = String.Format("(Clear message after {0} seconds)", seconds);
			}
			else
				seconds = 0;

            // Default
			string informText = string.Format("Set the status message on the {0} to '{1}' {2}", m_controller.Name, textBoxMessage.Text, secondsText);
			DriverCommand command;
			// When the entry is a variable, the sentence names the variable rather than quoting
			// the text.
			if(textBoxMessage.SelectedItem != null && textBoxMessage.Text == textBoxMessage.SelectedItem.ToString())
			{
				informText = string.Format("Set the status message on the {0} to the value from {1} {2}", m_controller.Name, textBoxMessage.Text, secondsText);

				Variable textVariable = textBoxMessage.SelectedItem as Variable;
				command = new DriverCommand(DriverCommand.CommandIndex.STATUS_MESSAGE, "SET_STATUS", informText);
				command.AddVarParameter("MESSAGE", "string", textVariable.DeviceID.ToString(), textVariable.VariableID.ToString());
			}
			else
			{
				command = new DriverCommand(DriverCommand.CommandIndex.STATUS_MESSAGE, "SET_STATUS", informText);
				command.AddStaticParameter("MESSAGE", textBoxMessage.Text);
			}

			// As for popups, DELAY is seconds times 1000 and is added only when the value is
			// positive.
			if (seconds > 0)
				command.AddStaticParameter("DELAY", seconds * 1000);
			
			InformCodeItem(command, informText);
		}
        #endregion Callbacks

		/// <summary>
		/// Checks exactly one radio button for any of the nine screen saver selections. This keeps
		/// the radios in step when the selection came from a check box or combo box instead of the
		/// radio itself.
		/// </summary>
		private void HighlightChosenButton()
		{
            // Screen Saver interface ------------------------------------
            this.radioScreenSaverMode.Checked = (m_currentButtonSelection == ButtonId.ScreenSaverMode);
            this.radioScreenSaverInterval.Checked = (m_currentButtonSelection == ButtonId.ScreenSaverStartTime);
            this.radioSetMedia.Checked = (m_currentButtonSelection == ButtonId.CustomDisplayMedia);
            this.radioSetTime.Checked = (m_currentButtonSelection == ButtonId.CustomDisplayTime);
            this.radioSetDate.Checked = (m_currentButtonSelection == ButtonId.CustomDisplayDate);
            this.radioSetTemperature.Checked = (m_currentButtonSelection == ButtonId.CustomDisplayTemp);
            this.radioSetPhoto.Checked = (m_currentButtonSelection == ButtonId.CustomDisplayPhoto);
            this.radioSetShuffle.Checked = (m_currentButtonSelection == ButtonId.CustomPhotoShuffle);
            this.radioSetPhotoInterval.Checked = (m_currentButtonSelection == ButtonId.CustomPhotoInterval);
		}

		/// <summary>
		/// Reports only the currently selected screen saver setting; the values of the other
		/// widgets in the group are ignored. Called from the currentButtonSelection setter and from
		/// UpdateText.
		/// </summary>
		private void UpdateScreenSaverCommand()
		{
			HighlightChosenButton();

			switch (m_currentButtonSelection)
			{
				case ButtonId.ScreenSaverMode:
				{
					string informText = String.Format("Set the screen saver mode on the {0} to {1}", 
						m_controller.Name, comboScreenSaverMode.Text);
					DriverCommand command = new DriverCommand(
						DriverCommand.CommandIndex.SET_SCREENSAVER_MODE, 
						"SET_SCREENSAVER_MODE", informText);
					// MODE is the list position, so None, Blank, Current Media, Time/Date and
					// Custom send 0 to 4. Reordering the designer items changes the values that
					// are sent.
					command.AddStaticParameter("MODE", "INTEGER",
						comboScreenSaverMode.SelectedIndex.ToString());
					InformCodeItem(command, informText);
					break;
				}
				case ButtonId.ScreenSaverStartTime:
				{
					string informText = String.Format(
						"Turn the screen saver on {0} on {1}", 
						comboScreenSaverStartTime.Text, m_controller.Name);
					DriverCommand command = new DriverCommand(
						DriverCommand.CommandIndex.SET_SCREENSAVER_START_TIME, "SET_SCREENSAVER_START_TIME", 
						informText);
					// Reads the seconds string of the selected TimeInterval: "after 2 mins" sends
					// "120" and "never" sends "0". Load selects an item before this branch first
					// runs.
					TimeInterval timeInt = comboScreenSaverStartTime.SelectedItem as TimeInterval;
					command.AddStaticParameter("TIME", "INTEGER", timeInt.Interval);
					InformCodeItem(command, informText);
					break;
				}
				case ButtonId.CustomDisplayMedia:
				{
					string informText = String.Format(
						"Set the screen saver to display media on the {0} to {1}", 
						m_controller.Name, DisplayMediaCheckBox.Checked);
					DriverCommand command = new DriverCommand(
						DriverCommand.CommandIndex.CUSTOM_DISPLAY_MEDIA, "CUSTOM_DISPLAY_MEDIA", informText);
					// The parameter carries "on" or "off", while the sentence shows the bool as
					// True or False.
					command.AddStaticParameter("STATE", "BOOL",
						DisplayMediaCheckBox.Checked ? "on" : "off");
					InformCodeItem(command, informText);
					break;
				}
				case ButtonId.CustomDisplayTime:
				{
					string informText = String.Format(
                        "Set the screen saver to display time on the {0} to {1}", 
						m_controller.Name, DisplayTimeCheckBox.Checked);
					DriverCommand command = new DriverCommand(
						DriverCommand.CommandIndex.CUSTOM_DISPLAY_TIME, "CUSTOM_DISPLAY_TIME", informText);
					command.AddStaticParameter("STATE", "BOOL",
						DisplayTimeCheckBox.Checked ? "on" : "off");
					InformCodeItem(command, informText);
					break;
				}
				case ButtonId.CustomDisplayDate:
				{
					string informText = String.Format(
						"Set the screen saver to display date on the {0} to {1}", 
						m_controller.Name, DisplayDateCheckBox.Checked);
					DriverCommand command = new DriverCommand(
						DriverCommand.CommandIndex.CUSTOM_DISPLAY_DATE, "CUSTOM_DISPLAY_DATE", informText);
					command.AddStaticParameter("STATE", "BOOL",
						DisplayDateCheckBox.Checked ? "on" : "off");
					InformCodeItem(command, informText);
					break;
				}
				case ButtonId.CustomDisplayTemp:
				{
					string informText = String.Format(
						"Set the screen saver to display temperature on the {0} to {1}", 
						m_controller.Name, DisplayTemperatureCheckBox.Checked);
					DriverCommand command = new DriverCommand(
						DriverCommand.CommandIndex.CUSTOM_DISPLAY_TEMP, "CUSTOM_DISPLAY_TEMP", informText);
					command.AddStaticParameter("STATE", "BOOL",
						DisplayTemperatureCheckBox.Checked ? "on" : "off");
					InformCodeItem(command, informText);
					break;
				}
				case ButtonId.CustomDisplayPhoto:
				{
					string informText = String.Format(
						"Set the screen saver to display photos on the {0} to {1}", 
						m_controller.Name, DisplayPhotoCheckBox.Checked);
					DriverCommand command = new DriverCommand(
						DriverCommand.CommandIndex.CUSTOM_DISPLAY_PHOTO, "CUSTOM_DISPLAY_PHOTO", informText);
					command.AddStaticParameter("STATE", "BOOL",
						DisplayPhotoCheckBox.Checked ? "on" : "off");
					InformCodeItem(command, informText);
					break;
				}
				case ButtonId.CustomPhotoShuffle:
				{
					string informText = String.Format(
						"Set the screen saver to shuffle photos on the {0} to {1}", 
						m_controller.Name, PhotoShuffleCheckBox.Checked);
					DriverCommand command = new DriverCommand(
						DriverCommand.CommandIndex.CUSTOM_PHOTO_SHUFFLE, "CUSTOM_PHOTO_SHUFFLE", informText);
					command.AddStaticParameter("STATE", "BOOL",
						PhotoShuffleCheckBox.Checked ? "on" : "off");
					InformCodeItem(command, informText);
					break;
				}
				case ButtonId.CustomPhotoInterval:
				{
					string informText = String.Format(
						"Set the screen saver photo interval on the {0} to {1}", m_controller.Name, comboPhotoInterval.Text);
					DriverCommand command = new DriverCommand(
						DriverCommand.CommandIndex.CUSTOM_PHOTO_INTERVAL, "CUSTOM_PHOTO_INTERVAL", informText);
					// Same pattern as the start time, using the photo list: "Every 1 min" sends
					// "60".
					TimeInterval timeInt = comboPhotoInterval.SelectedItem as TimeInterval;
					command.AddStaticParameter("TIME", "INTEGER", timeInt.Interval);
					InformCodeItem(command, informText);
					break;
				}
			}
		}
        #region Indirect Access from Callbacks
        /// <summary>
        /// Every assignment rebuilds and reports the command, even when the value does not change.
        /// The screen saver handlers and Load use this setter.
        /// </summary>
        ButtonId currentButtonSelection
		{
			get
			{
				return m_currentButtonSelection;
			}
			set
			{
				m_currentButtonSelection = value;
				UpdateScreenSaverCommand();
			}
		}
        #endregion Indirect Access from Callbacks

		/// <summary>
		/// Backing delegate for CodeItemChanged. InformCodeItem invokes it, and it is also passed
		/// as a value to CommonDriverMethods.UpdateScanCommand.
		/// </summary>
		private CodeItemChangedEventHandler m_codeItemChanged;
        /// <summary>
        /// Synchronized accessors lock on this instance while a handler is added or removed.
        /// </summary>
        public event CodeItemChangedEventHandler CodeItemChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_codeItemChanged += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_codeItemChanged -= value; }

        }

		#region Constructors
        /// <summary>
        /// Writing the field instead of the property skips UpdateScreenSaverCommand, so nothing is
        /// built or reported during construction.
        /// </summary>
        public CommandsControl()
        {
            m_controller = null;

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Set correct buttons
			m_currentButtonSelection = ButtonId.ScreenSaverMode;
        }

        /// <summary>
        /// Stores the controller before the designer code runs; as in the other constructor, the
        /// selection is set without raising an event.
        /// </summary>
        public CommandsControl(ControllerBase controller)
		{
            m_controller = controller;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Set correct buttons
			m_currentButtonSelection = ButtonId.ScreenSaverMode;
		}
		#endregion Constructors

		#region NavStateItems
		/// <summary>
		/// Matches on id only, so an entry with a known id but a new name is not added again.
		/// </summary>
		private bool DoesBookMarkExist(BookMarkData bmd)
		{
			foreach(BookMarkData b in comboBoxBookmarks.Items)
			{
				if(b.id == bmd.id)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Sends NAVSTATE_GET and reads every "item" element in the reply's document; the leading
		/// // searches the whole document, not just n. Items of type "bookmark" are inserted at the
		/// top, so they appear in reverse reply order. Ids already in the list are skipped, which
		/// makes repeated calls harmless. Any exception, such as a missing attribute, is logged and
		/// leaves whatever entries were already added.
		/// </summary>
		private void GetBookMarks()
		{
			try
			{
				DriverCommand command = new DriverCommand("NAVSTATE_GET");
				XmlNode n = m_controller.DataToDriverEx(command);
				if(n != null)
				{
					foreach(XmlNode item in n.SelectNodes("//item"))
					{
						string type = item.Attributes["type"].InnerText;
						if(type == "bookmark")
						{
							string name = item.Attributes["name"].InnerText;
							string id = item.Attributes["id"].InnerText;

							BookMarkData bmd = new BookMarkData(name, id);
							if(!DoesBookMarkExist(bmd))
								comboBoxBookmarks.Items.Insert(0, bmd);
						}
					}
					// If this changes the selection, it raises the bookmark handler, which reports
					// a NAV_BOOKMARK_FIRED command.
					if(comboBoxBookmarks.Items.Count > 0)
						comboBoxBookmarks.SelectedItem = comboBoxBookmarks.Items[0];
				}

			}
			catch(Exception ex)
			{
				log.Error("Error", ex);
			}
		}
		#endregion NavStateItems
		#region CommandList

		/// <summary>
		/// Setting SelectedIndex on each combo box raises that combo's handler and reports a
		/// command. During Load the panel therefore reports the first listed command, then the
		/// screen saver mode, start time and photo interval, and possibly a bookmark. The final
		/// UpdateText call restores the chosen command as the last report.
		/// </summary>
		private void CommandsControl_Load(object sender, System.EventArgs e)
		{
			// Types of commands
			if (m_controller.SupportsVideo)
			{
				// These six commands are offered only to controllers reporting SupportsVideo.
				m_commandList.Items.Add(new CommandData("Show Popup",  CommandData.CommandIndex.SHOW_POPUP));
				m_commandList.Items.Add(new CommandData("Hide Popup",  CommandData.CommandIndex.HIDE_POPUP));
				m_commandList.Items.Add(new CommandData("Show Status Message",  CommandData.CommandIndex.SHOW_STATUS));
				m_commandList.Items.Add(new CommandData("Clear Status Message",  CommandData.CommandIndex.HIDE_STATUS));
			    m_commandList.Items.Add(new CommandData("Screen Saver", CommandData.CommandIndex.SCREEN_SAVER));
				m_commandList.Items.Add(new CommandData("Bookmarks", CommandData.CommandIndex.BOOKMARKS));
			}
			if (m_controller.HasMediaStorage)
			{
				// Scan Files is offered only when the controller has media storage; if it is the
				// only command, it is selected first.
				m_commandList.Items.Add(new CommandData("Scan Files", CommandData.CommandIndex.SCAN_FILES));
			}

			// Set the initial item
		    if (m_commandList.Items.Count > 0)
				m_commandList.SelectedIndex = 0;

			//Files To Scan Group
            m_filesToScanControl.Top = m_groupText.Top;

			// Screen saver Group
			ScreenSaverGroupBox.Top = m_groupText.Top;

            // Bookmarks Group
            groupBoxNavStateItems.Top = m_groupText.Top;
			
			// Screen saver mode
			if (comboScreenSaverMode.Items.Count > 0)
				comboScreenSaverMode.SelectedIndex = 0;
			
			// Screen saver start time
			comboScreenSaverStartTime.Items.Add(new TimeInterval("after 15 seconds", "15"));
			// The values are seconds as strings. The "never" entry carries "0".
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
			// Raises the start-time handler, which switches the selection to ScreenSaverStartTime
			// and reports it.
			if (comboScreenSaverStartTime.Items.Count > 0)
				comboScreenSaverStartTime.SelectedIndex = 0;

			// Photo change interval
			comboPhotoInterval.Items.Add(new TimeInterval("Every 10 seconds", "10"));
			comboPhotoInterval.Items.Add(new TimeInterval("Every 15 seconds", "15"));
			comboPhotoInterval.Items.Add(new TimeInterval("Every 20 seconds", "20"));
			comboPhotoInterval.Items.Add(new TimeInterval("Every 30 seconds", "30"));
			comboPhotoInterval.Items.Add(new TimeInterval("Every 45 seconds", "45"));
			comboPhotoInterval.Items.Add(new TimeInterval("Every 1 min", "60"));
			comboPhotoInterval.Items.Add(new TimeInterval("Every 2 mins", "120"));
			// Likewise switches the selection to CustomPhotoInterval, which is why the next step
			// resets it to ScreenSaverMode.
			if (comboPhotoInterval.Items.Count > 0)
				comboPhotoInterval.SelectedIndex = 0;

			// First item
			currentButtonSelection = ButtonId.ScreenSaverMode;

			// Variables
			ArrayList vars = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.STRING, true);
			// Each variable is shown by its ToString(), and the message builders compare that
			// string to the box text.
			if (vars.Count > 0)
			{
				foreach (Variable v in vars)
				{
					textBoxMessage.Items.Add(v);
				}
			}

			// Bookmarks
			GetBookMarks();

			// Report the selected command again so it is the last one the editor receives
			if (m_commandList.Items.Count > 0)
				UpdateText();
		}
		#endregion CommandList
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer components container is released here; the base call disposes the
			// child controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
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
			this.m_groupText.Size = new System.Drawing.Size(328, 155);
			this.m_groupText.TabIndex = 20;
			this.m_groupText.TabStop = false;
			this.m_groupText.Text = "Popups and Status Text";
			// 
			// checkBoxOKButton
			// 
			this.checkBoxOKButton.AutoSize = true;
			this.checkBoxOKButton.Location = new System.Drawing.Point(192, 123);
			this.checkBoxOKButton.Name = "checkBoxOKButton";
			this.checkBoxOKButton.Size = new System.Drawing.Size(105, 17);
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
			this.label4.Size = new System.Drawing.Size(103, 13);
			this.label4.TabIndex = 13;
			this.label4.Text = "Image Width (%):";
			// 
			// textBoxImageWidth
			// 
			this.textBoxImageWidth.Location = new System.Drawing.Point(118, 121);
			this.textBoxImageWidth.Name = "textBoxImageWidth";
			this.textBoxImageWidth.Size = new System.Drawing.Size(47, 20);
			this.textBoxImageWidth.TabIndex = 8;
			this.textBoxImageWidth.TextChanged += new System.EventHandler(this.textBoxImageWidth_TextChanged);
			// 
			// textBoxImgURL
			// 
			this.textBoxImgURL.Location = new System.Drawing.Point(89, 91);
			this.textBoxImgURL.Name = "textBoxImgURL";
			this.textBoxImgURL.Size = new System.Drawing.Size(208, 20);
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
			this.textBoxMessage.Location = new System.Drawing.Point(55, 24);
			this.textBoxMessage.Name = "textBoxMessage";
			this.textBoxMessage.Size = new System.Drawing.Size(242, 21);
			this.textBoxMessage.TabIndex = 4;
			this.textBoxMessage.TextChanged += new System.EventHandler(this.textBoxMessage_TextChanged);
			// 
			// textBoxSeconds
			// 
			this.textBoxSeconds.Location = new System.Drawing.Point(89, 56);
			this.textBoxSeconds.Name = "textBoxSeconds";
			this.textBoxSeconds.Size = new System.Drawing.Size(64, 20);
			this.textBoxSeconds.TabIndex = 6;
			this.textBoxSeconds.TextChanged += new System.EventHandler(this.textBoxSeconds_TextChanged);
			// 
			// labelSeconds
			// 
			this.labelSeconds.AutoSize = true;
			this.labelSeconds.Location = new System.Drawing.Point(162, 60);
			this.labelSeconds.Name = "labelSeconds";
			this.labelSeconds.Size = new System.Drawing.Size(47, 13);
			this.labelSeconds.TabIndex = 11;
			this.labelSeconds.Text = "seconds";
			// 
			// checkBoxClearTimer
			// 
			this.checkBoxClearTimer.AutoSize = true;
			this.checkBoxClearTimer.Location = new System.Drawing.Point(9, 58);
			this.checkBoxClearTimer.Name = "checkBoxClearTimer";
			this.checkBoxClearTimer.Size = new System.Drawing.Size(78, 17);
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
			this.m_filesToScanControl.Location = new System.Drawing.Point(3, 301);
			this.m_filesToScanControl.Name = "m_filesToScanControl";
			this.m_filesToScanControl.Size = new System.Drawing.Size(328, 223);
			this.m_filesToScanControl.TabIndex = 21;
			this.m_filesToScanControl.OnDataChanged += new Quasario.Designer.Controls.FilesToScanControl.DataChangedHandler(this.m_filesToScanControl_OnDataChanged);
			// 
			// m_commandList
			// 
			this.m_commandList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_commandList.FormattingEnabled = true;
			this.m_commandList.Location = new System.Drawing.Point(3, 17);
			this.m_commandList.Name = "m_commandList";
			this.m_commandList.Size = new System.Drawing.Size(328, 21);
			this.m_commandList.TabIndex = 22;
			this.m_commandList.SelectedIndexChanged += new System.EventHandler(this.m_commandList_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(57, 13);
			this.label1.TabIndex = 23;
			this.label1.Text = "Command:";
			// 
			// groupBoxNavStateItems
			// 
			this.groupBoxNavStateItems.Controls.Add(this.labelBookmarks);
			this.groupBoxNavStateItems.Controls.Add(this.comboBoxBookmarks);
			this.groupBoxNavStateItems.Location = new System.Drawing.Point(0, 213);
			this.groupBoxNavStateItems.Name = "groupBoxNavStateItems";
			this.groupBoxNavStateItems.Size = new System.Drawing.Size(331, 74);
			this.groupBoxNavStateItems.TabIndex = 24;
			this.groupBoxNavStateItems.TabStop = false;
			this.groupBoxNavStateItems.Text = "Bookmarks";
			// 
			// labelBookmarks
			// 
			this.labelBookmarks.AutoSize = true;
			this.labelBookmarks.Location = new System.Drawing.Point(26, 21);
			this.labelBookmarks.Name = "labelBookmarks";
			this.labelBookmarks.Size = new System.Drawing.Size(151, 13);
			this.labelBookmarks.TabIndex = 6;
			this.labelBookmarks.Text = "Switch to Navigator Bookmark";
			// 
			// comboBoxBookmarks
			// 
			this.comboBoxBookmarks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBookmarks.Location = new System.Drawing.Point(26, 40);
			this.comboBoxBookmarks.Name = "comboBoxBookmarks";
			this.comboBoxBookmarks.Size = new System.Drawing.Size(264, 21);
			this.comboBoxBookmarks.TabIndex = 5;
			this.comboBoxBookmarks.SelectedIndexChanged += new System.EventHandler(this.comboBoxBookmarks_SelectedIndexChanged);
			// 
			// ScreenSaverGroupBox
			// 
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
			this.ScreenSaverGroupBox.Location = new System.Drawing.Point(3, 539);
			this.ScreenSaverGroupBox.Name = "ScreenSaverGroupBox";
			this.ScreenSaverGroupBox.Size = new System.Drawing.Size(328, 344);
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
			this.comboPhotoInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPhotoInterval.Location = new System.Drawing.Point(160, 305);
			this.comboPhotoInterval.Name = "comboPhotoInterval";
			this.comboPhotoInterval.Size = new System.Drawing.Size(152, 21);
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
			this.comboScreenSaverStartTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboScreenSaverStartTime.Location = new System.Drawing.Point(120, 57);
			this.comboScreenSaverStartTime.Name = "comboScreenSaverStartTime";
			this.comboScreenSaverStartTime.Size = new System.Drawing.Size(192, 21);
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
			this.comboScreenSaverMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboScreenSaverMode.Items.AddRange(new object[] {
            "None",
            "Blank",
            "Current Media",
            "Time/Date",
            "Custom"});
			this.comboScreenSaverMode.Location = new System.Drawing.Point(120, 26);
			this.comboScreenSaverMode.Name = "comboScreenSaverMode";
			this.comboScreenSaverMode.Size = new System.Drawing.Size(192, 21);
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
			this.Size = new System.Drawing.Size(340, 886);
			this.Load += new System.EventHandler(this.CommandsControl_Load);
			this.m_groupText.ResumeLayout(false);
			this.m_groupText.PerformLayout();
			this.groupBoxNavStateItems.ResumeLayout(false);
			this.groupBoxNavStateItems.PerformLayout();
			this.ScreenSaverGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        #region Helper Methods
        /// <summary>
        /// With no subscribers nothing happens. Subscribers receive the command's Data and the
        /// sentence, never the DriverCommand object itself.
        /// </summary>
        void InformCodeItem(DriverCommand command, string text)
		{
			if (m_codeItemChanged != null)
				m_codeItemChanged(CodeItemType.COMMAND, text, command.Data);
		}
        #endregion Helper Methods

        #region Text Message Callbacks
        private void textBoxMessage_TextChanged(object sender, System.EventArgs e)
		{
			UpdateText();
		}

		/// <summary>
		/// A CheckBox updates Checked before raising Click, so UpdateText sees the new state.
		/// </summary>
		private void checkBoxClearTimer_Click(object sender, System.EventArgs e)
		{
			UpdateText();
		}

		private void textBoxSeconds_TextChanged(object sender, System.EventArgs e)
		{
			// Typing a number ticks Clear After automatically. Setting Checked in code raises no
			// Click event, so UpdateText runs only once here.
			if (checkBoxClearTimer.Checked == false && textBoxSeconds.Text != "")
				checkBoxClearTimer.Checked = true;

			UpdateText();
		}

        private void textBoxImgURL_TextChanged(object sender, System.EventArgs e)
        {
            UpdateText();
        }

		private void textBoxImageWidth_TextChanged(object sender, System.EventArgs e)
		{
			UpdateText();
		}

	    /// <summary>
	    /// Like the other text handlers, this rebuilds whichever command is selected in the list,
	    /// not necessarily the popup.
	    /// </summary>
	    private void checkBoxOKButton_CheckedChanged(object sender, System.EventArgs e)
	    {
	        UpdateText();
	    }
        #endregion Text Message Callbacks

        #region File Scanner Callbacks
        /// <summary>
        /// Splits the scanner's extensions into video and audio lists using each extension's Video
        /// flag, then leaves building and reporting the command to the shared helper. The delegate
        /// is passed as it stands at the moment of the call.
        /// </summary>
        private void UpdateScanCommand()
		{
            List<String> audio = new List<String>();
			List<String> video = new List<String>();
			foreach (Quasario.Designer.Controls.Extension ext in m_filesToScanControl.Extensions)
			{
				if (ext.Video)
					video.Add(ext.Ext);
				else
					audio.Add(ext.Ext);
			}

			CommonDriverMethods.UpdateScanCommand(m_codeItemChanged,
				"", audio, video, m_filesToScanControl.Lookup, 
                m_filesToScanControl.RemoveFiles, m_filesToScanControl.SyncFromTags);
		}
		#endregion File Scanner Callbacks

        #region NavStateCallbacks
        void UpdateBookMarksCommand()
		{
			// The list is refreshed first; the command itself is then built by the bookmark
			// combo's selection handler for whichever bookmark is selected.
			GetBookMarks();
			// Calling the handler directly reports a bookmark even when the refresh left the
			// selection unchanged and so raised no event.
			comboBoxBookmarks_SelectedIndexChanged(comboBoxBookmarks, EventArgs.Empty);
		}
        #endregion NavStateCallbacks

        #region File Scanner Callbacks
        private void m_filesToScanControl_OnDataChanged(object sender)
		{
			UpdateScanCommand();
		}
		#endregion File Scanner Callbacks

        #region Command List Callbacks
        /// <summary>
        /// Always hides the screen saver and bookmark groups; callers that need one of them set it
        /// visible again afterwards.
        /// </summary>
        void SetVisiblity(bool text, bool scan)
		{
			m_groupText.Visible = text;
			m_filesToScanControl.Visible = scan;

			// Screen Saver
			ScreenSaverGroupBox.Visible = false;

			// Nav State Items
			groupBoxNavStateItems.Visible = false;
		}

		/// <summary>
		/// The selected item is cast to CommandData. A CommandIndex without a case here leaves the
		/// visibility unchanged but is still passed to UpdateText.
		/// </summary>
		private void m_commandList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			CommandData cType = m_commandList.SelectedItem as CommandData;
			switch (cType.Index)
			{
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
		/// Central dispatcher, called from the command list, the text-group handlers and Load. It
		/// reports a command only for the seven known indices.
		/// </summary>
		private void UpdateText()
		{
			CommandData cType = m_commandList.SelectedItem as CommandData;
			switch (cType.Index)
			{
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
        #endregion Command List Callbacks

        #region NavState Callbacks
        /// <summary>
        /// Runs whenever the selection changes, including during Load's bookmark refresh, even if
        /// another command is chosen in the list. A null selection reports nothing.
        /// </summary>
        private void comboBoxBookmarks_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			BookMarkData bmd = comboBoxBookmarks.SelectedItem as BookMarkData;
			if(bmd != null)
			{
				DriverCommand command = new DriverCommand(DriverCommand.CommandIndex.NAV_BOOKMARK_FIRED, "NAV_BOOKMARK_FIRED");
				command.AddStaticParameter("id", bmd.id);

				string informText = string.Format("Select Bookmark '{0}' on Navigator {1}", bmd.name, m_controller.Name);
				InformCodeItem(command, informText);
			}
		}
        #endregion NavState Callbacks

        #region Screen Saver Callbacks
        /// <summary>
        /// Each radio button and its companion check box or combo box select the same ButtonId, so
        /// using either one makes that setting the reported one.
        /// </summary>
        private void radioScreenSaverMode_Click(object sender, System.EventArgs e)
		{
			currentButtonSelection = ButtonId.ScreenSaverMode;
		}

		/// <summary>
		/// Choosing a mode makes the mode the reported setting even if its radio button was not
		/// clicked.
		/// </summary>
		private void comboScreenSaverMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			currentButtonSelection = ButtonId.ScreenSaverMode;
		}

		private void comboScreenSaverMode_Click(object sender, System.EventArgs e)
		{
		
		}

		private void radioScreenSaverInterval_Click(object sender, System.EventArgs e)
		{
			currentButtonSelection = ButtonId.ScreenSaverStartTime;
		}

		private void comboScreenSaverStartTime_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			currentButtonSelection = ButtonId.ScreenSaverStartTime;
		}

		private void comboScreenSaverStartTime_Click(object sender, System.EventArgs e)
		{
		
		}

		private void radioSetMedia_Click(object sender, System.EventArgs e)
		{
			currentButtonSelection = ButtonId.CustomDisplayMedia;
		}

		/// <summary>
		/// The click has already toggled the box, so the STATE that is reported matches what the
		/// user sees.
		/// </summary>
		private void DisplayMediaCheckBox_Click(object sender, System.EventArgs e)
		{
			currentButtonSelection = ButtonId.CustomDisplayMedia;
		}

		private void radioSetTime_Click(object sender, System.EventArgs e)
		{
			currentButtonSelection = ButtonId.CustomDisplayTime;
		}

		private void DisplayTimeCheckBox_Click(object sender, System.EventArgs e)
		{
			currentButtonSelection = ButtonId.CustomDisplayTime;
		}

		private void radioSetDate_Click(object sender, System.EventArgs e)
		{
			currentButtonSelection = ButtonId.CustomDisplayDate;
		}

		private void DisplayDateCheckBox_Click(object sender, System.EventArgs e)
		{
			currentButtonSelection = ButtonId.CustomDisplayDate;
		}

		private void radioSetTemperature_Click(object sender, System.EventArgs e)
		{
			currentButtonSelection = ButtonId.CustomDisplayTemp;
		}

		private void DisplayTemperatureCheckBox_Click(object sender, System.EventArgs e)
		{
			currentButtonSelection = ButtonId.CustomDisplayTemp;
		}

		private void radioSetPhoto_Click(object sender, System.EventArgs e)
		{
			currentButtonSelection = ButtonId.CustomDisplayPhoto;
		}

		private void DisplayPhotoCheckBox_Click(object sender, System.EventArgs e)
		{
			currentButtonSelection = ButtonId.CustomDisplayPhoto;
		}

		private void radioSetShuffle_Click(object sender, System.EventArgs e)
		{
			currentButtonSelection = ButtonId.CustomPhotoShuffle;
		}

		private void PhotoShuffleCheckBox_Click(object sender, System.EventArgs e)
		{
			currentButtonSelection = ButtonId.CustomPhotoShuffle;
		}

		private void radioSetPhotoInterval_Click(object sender, System.EventArgs e)
		{
			currentButtonSelection = ButtonId.CustomPhotoInterval;
		}

		/// <summary>
		/// Picking an interval switches the report to the photo interval and checks its radio
		/// button through HighlightChosenButton.
		/// </summary>
		private void comboPhotoInterval_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			currentButtonSelection = ButtonId.CustomPhotoInterval;
		}

		private void comboPhotoInterval_Click(object sender, System.EventArgs e)
		{
		
		}
        #endregion Screen Saver Callbacks
	}
}
