/*
 * Two WinForms user controls for a door station driver. EventsControl reports the driver event the
 * user picks through EventItemChanged, as an ID and a raw description. On load it checks the
 * protocol model. For "C4-DSC-EN" it reads custom button names from the driver, fills the custom
 * combo, and offers doorbell and custom-button press/release choices. For any other model it hides
 * its controls and shrinks to height 1. PropertiesControl lists the driver's ringer buttons,
 * refills that list whenever the driver raises UpdateDisplay, and opens an edit dialog for the
 * selected button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;
using System.Xml;

namespace doorstation
{
    enum Event {
        RINGER_BUTTON_PRESS_BASE = 1000,
        RINGER_BUTTON_RELEASE_BASE = 2000
    }

    public class EventsControl : UserControl, Quasario.Designer.Interfaces.IEventControl
    {
        Container components;
        PictureBox pictureOff;
        PictureBox pictureOn;
        readonly Driver m_driver;
        ComboBox cb_RingerButtons;
        RadioButton rb_ButtonPressed;
        RadioButton rb_ButtonReleased;
        RadioButton Release_radioButton;
        RadioButton Pressed_radioButton;
        ComboBox customComboBox;
        private GroupBox gbDoorbell;
        private RadioButton rbDoorbellReleased;
        private RadioButton rbDoorbellPressed;
        private PictureBox pbReleased;
        private PictureBox pbPressed;
        RingerButton m_CurSelectedButton;
        /// <summary>
        /// Starts true, so the press event is reported until the Released radio button is clicked.
        /// </summary>
        bool m_DoingAPressEvent = true;
        /// <summary>
        /// Stays false until C4DoorStationEventsLoad has filled the combo, so C4ShowCurrentEvent
        /// fires nothing during setup.
        /// </summary>
        bool m_pageLoaded;

        public event Quasario.Designer.Interfaces.EventItemChangedEventHandler EventItemChanged;

        public EventsControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventsControl));
            this.pictureOff = new System.Windows.Forms.PictureBox();
            this.pictureOn = new System.Windows.Forms.PictureBox();
            this.cb_RingerButtons = new System.Windows.Forms.ComboBox();
            this.rb_ButtonPressed = new System.Windows.Forms.RadioButton();
            this.rb_ButtonReleased = new System.Windows.Forms.RadioButton();
            this.Release_radioButton = new System.Windows.Forms.RadioButton();
            this.Pressed_radioButton = new System.Windows.Forms.RadioButton();
            this.customComboBox = new System.Windows.Forms.ComboBox();
            this.gbDoorbell = new System.Windows.Forms.GroupBox();
            this.rbDoorbellReleased = new System.Windows.Forms.RadioButton();
            this.rbDoorbellPressed = new System.Windows.Forms.RadioButton();
            this.pbReleased = new System.Windows.Forms.PictureBox();
            this.pbPressed = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureOn)).BeginInit();
            this.gbDoorbell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbReleased)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPressed)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureOff
            // 
            this.pictureOff.Location = new System.Drawing.Point(0, 0);
            this.pictureOff.Name = "pictureOff";
            this.pictureOff.Size = new System.Drawing.Size(100, 50);
            this.pictureOff.TabIndex = 0;
            this.pictureOff.TabStop = false;
            // 
            // pictureOn
            // 
            this.pictureOn.Location = new System.Drawing.Point(0, 0);
            this.pictureOn.Name = "pictureOn";
            this.pictureOn.Size = new System.Drawing.Size(100, 50);
            this.pictureOn.TabIndex = 0;
            this.pictureOn.TabStop = false;
            // 
            // cb_RingerButtons
            // 
            this.cb_RingerButtons.FormattingEnabled = true;
            this.cb_RingerButtons.Location = new System.Drawing.Point(12, 146);
            this.cb_RingerButtons.Name = "cb_RingerButtons";
            this.cb_RingerButtons.Size = new System.Drawing.Size(187, 21);
            this.cb_RingerButtons.TabIndex = 0;
            this.cb_RingerButtons.SelectedIndexChanged += new System.EventHandler(this.cb_RingerButtons_SelectedIndexChanged);
            // 
            // rb_ButtonPressed
            // 
            this.rb_ButtonPressed.AutoSize = true;
            this.rb_ButtonPressed.Location = new System.Drawing.Point(12, 174);
            this.rb_ButtonPressed.Name = "rb_ButtonPressed";
            this.rb_ButtonPressed.Size = new System.Drawing.Size(63, 17);
            this.rb_ButtonPressed.TabIndex = 1;
            this.rb_ButtonPressed.TabStop = true;
            this.rb_ButtonPressed.Text = "Pressed";
            this.rb_ButtonPressed.UseVisualStyleBackColor = true;
            this.rb_ButtonPressed.Click += new System.EventHandler(this.rb_ButtonPressed_Click);
            // 
            // rb_ButtonReleased
            // 
            this.rb_ButtonReleased.AutoSize = true;
            this.rb_ButtonReleased.Location = new System.Drawing.Point(12, 198);
            this.rb_ButtonReleased.Name = "rb_ButtonReleased";
            this.rb_ButtonReleased.Size = new System.Drawing.Size(70, 17);
            this.rb_ButtonReleased.TabIndex = 2;
            this.rb_ButtonReleased.TabStop = true;
            this.rb_ButtonReleased.Text = "Released";
            this.rb_ButtonReleased.UseVisualStyleBackColor = true;
            this.rb_ButtonReleased.Click += new System.EventHandler(this.rb_ButtonReleased_Click);
            // 
            // Release_radioButton
            // 
            this.Release_radioButton.AutoSize = true;
            this.Release_radioButton.Location = new System.Drawing.Point(95, 41);
            this.Release_radioButton.Name = "Release_radioButton";
            this.Release_radioButton.Size = new System.Drawing.Size(70, 17);
            this.Release_radioButton.TabIndex = 37;
            this.Release_radioButton.TabStop = true;
            this.Release_radioButton.Text = "Released";
            this.Release_radioButton.UseVisualStyleBackColor = true;
            this.Release_radioButton.Click += new System.EventHandler(this.Release_radioButton_Click);
            // 
            // Pressed_radioButton
            // 
            this.Pressed_radioButton.AutoSize = true;
            this.Pressed_radioButton.Location = new System.Drawing.Point(12, 41);
            this.Pressed_radioButton.Name = "Pressed_radioButton";
            this.Pressed_radioButton.Size = new System.Drawing.Size(63, 17);
            this.Pressed_radioButton.TabIndex = 36;
            this.Pressed_radioButton.TabStop = true;
            this.Pressed_radioButton.Text = "Pressed";
            this.Pressed_radioButton.UseVisualStyleBackColor = true;
            this.Pressed_radioButton.Click += new System.EventHandler(this.Pressed_radioButton_Click);
            // 
            // customComboBox
            // 
            this.customComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.customComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.customComboBox.FormattingEnabled = true;
            this.customComboBox.Location = new System.Drawing.Point(12, 12);
            this.customComboBox.Name = "customComboBox";
            this.customComboBox.Size = new System.Drawing.Size(152, 21);
            this.customComboBox.TabIndex = 35;
            this.customComboBox.SelectedIndexChanged += new System.EventHandler(this.customComboBox_SelectedIndexChanged);
            // 
            // gbDoorbell
            // 
            this.gbDoorbell.Controls.Add(this.rbDoorbellReleased);
            this.gbDoorbell.Controls.Add(this.rbDoorbellPressed);
            this.gbDoorbell.Controls.Add(this.pbReleased);
            this.gbDoorbell.Controls.Add(this.pbPressed);
            this.gbDoorbell.Location = new System.Drawing.Point(19, 73);
            this.gbDoorbell.Name = "gbDoorbell";
            this.gbDoorbell.Size = new System.Drawing.Size(212, 57);
            this.gbDoorbell.TabIndex = 34;
            this.gbDoorbell.TabStop = false;
            this.gbDoorbell.Text = "Doorbell";
            // 
            // rbDoorbellReleased
            // 
            this.rbDoorbellReleased.AutoSize = true;
            this.rbDoorbellReleased.Location = new System.Drawing.Point(39, 14);
            this.rbDoorbellReleased.Name = "rbDoorbellReleased";
            this.rbDoorbellReleased.Size = new System.Drawing.Size(167, 17);
            this.rbDoorbellReleased.TabIndex = 4;
            this.rbDoorbellReleased.TabStop = true;
            this.rbDoorbellReleased.Text = "When the Doorbell is released";
            this.rbDoorbellReleased.UseVisualStyleBackColor = true;
            this.rbDoorbellReleased.Click += new System.EventHandler(this.rbDoorbellReleased_Click);
            // 
            // rbDoorbellPressed
            // 
            this.rbDoorbellPressed.AutoSize = true;
            this.rbDoorbellPressed.Location = new System.Drawing.Point(39, 34);
            this.rbDoorbellPressed.Name = "rbDoorbellPressed";
            this.rbDoorbellPressed.Size = new System.Drawing.Size(164, 17);
            this.rbDoorbellPressed.TabIndex = 5;
            this.rbDoorbellPressed.TabStop = true;
            this.rbDoorbellPressed.Text = "When the Doorbell is pressed";
            this.rbDoorbellPressed.UseVisualStyleBackColor = true;
            this.rbDoorbellPressed.Click += new System.EventHandler(this.rbDoorbellPressed_Click);
            // 
            // pbReleased
            // 
            this.pbReleased.BackColor = System.Drawing.Color.White;
            this.pbReleased.Image = ((System.Drawing.Image)(resources.GetObject("pbReleased.Image")));
            this.pbReleased.Location = new System.Drawing.Point(17, 14);
            this.pbReleased.Name = "pbReleased";
            this.pbReleased.Size = new System.Drawing.Size(16, 16);
            this.pbReleased.TabIndex = 19;
            this.pbReleased.TabStop = false;
            // 
            // pbPressed
            // 
            this.pbPressed.BackColor = System.Drawing.Color.White;
            this.pbPressed.Image = ((System.Drawing.Image)(resources.GetObject("pbPressed.Image")));
            this.pbPressed.Location = new System.Drawing.Point(17, 35);
            this.pbPressed.Name = "pbPressed";
            this.pbPressed.Size = new System.Drawing.Size(16, 16);
            this.pbPressed.TabIndex = 20;
            this.pbPressed.TabStop = false;
            // 
            // EventsControl
            // 
            this.Controls.Add(this.Release_radioButton);
            this.Controls.Add(this.Pressed_radioButton);
            this.Controls.Add(this.customComboBox);
            this.Controls.Add(this.gbDoorbell);
            this.Controls.Add(this.rb_ButtonReleased);
            this.Controls.Add(this.rb_ButtonPressed);
            this.Controls.Add(this.cb_RingerButtons);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(246, 239);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureOn)).EndInit();
            this.gbDoorbell.ResumeLayout(false);
            this.gbDoorbell.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbReleased)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPressed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        void ShowCurrentEvent()
        {
            if (m_CurSelectedButton != null)
            {
                // Picks the selected ringer button's press or release ID and uses it to index
                // m_driver.Events. Nothing is sent while no button is selected.
                Send(m_driver.Events[m_DoingAPressEvent ? m_CurSelectedButton.PressEventID : m_CurSelectedButton.ReleaseEventID]);
            }
        }

        void Send(DriverEvent Event)
        {
            if (EventItemChanged != null)
            {
                EventItemChanged(Event.ID, Event.RawDescription);
            }
        }


        void cb_RingerButtons_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_CurSelectedButton = cb_RingerButtons.SelectedItem as RingerButton;
            ShowCurrentEvent();
        }

        void rb_ButtonPressed_Click(object sender, EventArgs e)
        {
            m_DoingAPressEvent = true;
            ShowCurrentEvent();
        }

        void rb_ButtonReleased_Click(object sender, EventArgs e)
        {
            m_DoingAPressEvent = false;
            ShowCurrentEvent();
        }

        void show_programming_controls( bool visible )
        {   
            customComboBox.Visible  = visible;
            Pressed_radioButton.Visible  = visible;
            Release_radioButton.Visible  = visible;
            gbDoorbell.Visible = visible;
            cb_RingerButtons.Visible = visible;
            rb_ButtonPressed.Visible = visible;
            rb_ButtonReleased.Visible = visible;
            
            // A height of 1 keeps the hidden control from taking space in its host.
            if (visible == false)
                this.Height = 1;
        }

        private void EventsControl_Load(object sender, EventArgs e)
        {
            // The model string decides which layout loads. Only an exact "C4-DSC-EN" match gets
            // the programmable controls.
            if( m_driver.Protocol.Model.Equals("C4-DSC-EN") )
                C4DoorStationEventsLoad();
            else
                DoorStationEventsLoad();
        }

        void C4DoorStationEventsLoad()
        {
            // Shows every control and then hides the ringer-button set, so only the custom-button
            // and doorbell controls stay visible.
            show_programming_controls(true);
            rb_ButtonPressed.Visible = false;
            rb_ButtonReleased.Visible = false;
            cb_RingerButtons.Visible = false;
            
            // Must run before the loop, which copies CustomButtonName1/2 into the button entries.
            GetCustomButtonProperties();
            int index=0;
            foreach( ButtonSelectionInfo di in m_driver.Buttons )
            { 
                // The first entry in m_driver.Buttons gets name 1. Every later entry gets name 2.
                if (index == 0)
                    di.Name=m_driver.CustomButtonName1;
                else
                    di.Name=m_driver.CustomButtonName2;
                
                customComboBox.Items.Add(di);
                m_driver.SetCustomEventName(index,di);
                index++;
            }
            rbDoorbellReleased.Checked = false;
            rbDoorbellPressed.Checked = false;
            // Pressed is checked before the selection is set, so the combo handler resolves to the
            // press event.
            Pressed_radioButton.Checked = true;
            m_pageLoaded = true;
            customComboBox.SelectedIndex = 0;

            C4ShowCurrentEvent(true, Driver.DoorStationDevice.CUSTOMBUTTON);

        }

        void DoorStationEventsLoad()
        {
            show_programming_controls(false);
        }

        void FireEventItemChanged(DriverEvent Event)
        {
            if (EventItemChanged != null)
            {
                EventItemChanged(Event.ID, Event.RawDescription);
            }
        }

        private void rbDoorbellReleased_Click(object sender, EventArgs e)
        {
            // On click the radio button is already checked, so negating it passes false, which
            // selects the release event (0).
            C4ShowCurrentEvent(!rbDoorbellReleased.Checked, Driver.DoorStationDevice.BUTTON);
        }

        private void rbDoorbellPressed_Click(object sender, EventArgs e)
        {
            C4ShowCurrentEvent(rbDoorbellPressed.Checked, Driver.DoorStationDevice.BUTTON);
        }

        /// <summary>
        /// Turns a device type and a pressed flag into an index into m_driver.Events. BUTTON maps
        /// pressed to 1 and released to 0. IDENTIFYBUTTON maps pressed to 3 and released to 2.
        /// CUSTOMBUTTON uses the selected entry's PressEvent or ReleaseEvent. Any other type leaves
        /// the index at 0.
        /// </summary>
        void C4ShowCurrentEvent(bool buttonPressed,Driver.DoorStationDevice deviceType)
        {
            int eventNumber = 0;
            switch (deviceType)
            {
                case Driver.DoorStationDevice.BUTTON:
                    // Clears the custom-button radio buttons, so only the doorbell choice appears
                    // selected.
                    Pressed_radioButton.Checked = false;
                    Release_radioButton.Checked = false;
                    if (buttonPressed)
                        eventNumber = 1;
                    else
                        eventNumber = 0;

                    break;
                case Driver.DoorStationDevice.IDENTIFYBUTTON:
                    if (buttonPressed)
                    {
                        eventNumber = 3;
                    }
                    else
                    {
                        eventNumber = 2;
                    }
                    break;
                case Driver.DoorStationDevice.CUSTOMBUTTON:
                    // Clears the doorbell radio buttons, which sit in their own group box, so they
                    // are not left checked next to the custom choice.
                    rbDoorbellReleased.Checked = false;
                    rbDoorbellPressed.Checked = false;
                    ButtonSelectionInfo di = customComboBox.SelectedItem as ButtonSelectionInfo;
                    if (buttonPressed)
                    {
                        eventNumber = di.PressEvent;
                        Pressed_radioButton.Checked = true;
                    }
                    else
                    {
                        eventNumber = di.ReleaseEvent;
                        Release_radioButton.Checked = true;
                    }

                    break;
                default:
                    break;
            }            

            // Before load finishes, only the radio states change and no event is raised.
            if (this.m_pageLoaded)
               FireEventItemChanged(m_driver.Events[eventNumber]);
        }

        private void Pressed_radioButton_Click(object sender, EventArgs e)
        {
            C4ShowCurrentEvent(Pressed_radioButton.Checked, Driver.DoorStationDevice.CUSTOMBUTTON);
        }
        private void Release_radioButton_Click(object sender, EventArgs e)
        {
            // A checked Release button gives buttonPressed false, so the entry's ReleaseEvent is
            // reported.
            C4ShowCurrentEvent(!Release_radioButton.Checked, Driver.DoorStationDevice.CUSTOMBUTTON);
        }

        private void customComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If the doorbell path cleared both custom radio buttons, Pressed is restored so a new
            // combo selection reports a press event.
            if ((Pressed_radioButton.Checked == false) && (Release_radioButton.Checked == false))
                Pressed_radioButton.Checked = true;

            C4ShowCurrentEvent(this.Pressed_radioButton.Checked, Driver.DoorStationDevice.CUSTOMBUTTON);
        }

        void GetCustomButtonProperties()
        {
            DriverCommand cmd  = new DriverCommand("GET_PROPERTIES");
            // Sends a GET_PROPERTIES command and takes the driver's reply as an XML string.
            string data= m_driver.DataToDriverEx(cmd.Data);

            // An empty reply leaves the stored custom names unchanged.
            if (data != "")
            { 
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(data);
                // "//properties" finds the first properties element at any depth. If none is
                // found, the names are left as they were.
                XmlNode nodes= doc.SelectSingleNode("//properties");
                if (nodes != null)
                { 
                    XmlNode xnValue0 = nodes.SelectSingleNode("custom_button_value_0");
                    XmlNode xnState0 = nodes.SelectSingleNode("custom_button_state_0");
                    XmlNode xnValue1 = nodes.SelectSingleNode("custom_button_value_1");
                    XmlNode xnState1 = nodes.SelectSingleNode("custom_button_state_1");
                    // A missing value element sets the name to an empty string.
                    m_driver.CustomButtonName1 = xnValue0 != null ? xnValue0.InnerText : "";
                    m_driver.CustomButtonName2 = xnValue1 != null ? xnValue1.InnerText : "";
                }
            }
        }
    }

    public class PropertiesControl : UserControl
    {
        Driver m_driver;
        RingerButton m_CurSelectedButton;
        System.ComponentModel.IContainer components;
        private ComboBox cb_RingerButtonsList;
        private Button bt_Edit;

        public PropertiesControl(Driver driver)
        {
            InitializeComponent();
            driver.UpdateDisplay += UpdatePropertiesControlDisplay;
            m_driver = driver;
        }

        void PropertiesControl_Load(object sender, EventArgs e)
        {			
            // Refreshes the driver's door station data before the button list is built.
            m_driver.QuerydoorstationSetup(true); // Query updates the DR with new values

            if( m_driver.AllRingerButtons.Count > 0)
            { 
                // AllRingerButtons is indexed with key 1 here. Elsewhere its Values are
                // enumerated, so it is a keyed collection.
                m_CurSelectedButton = m_driver.AllRingerButtons[1]; // pick the first one so the combo and edit work sweet.
            }

            UpdatePropertiesControlDisplay();
        }

        void UpdatePropertiesControlDisplay()
        { 
            // UpdateDisplay can be raised off the UI thread. In that case the call is re-posted to
            // the control's thread with BeginInvoke and the current call returns.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Quasario.Common.Driver.UpdateDisplayHandler(UpdatePropertiesControlDisplay));
                return;
            }

            cb_RingerButtonsList.Items.Clear();
            foreach (RingerButton rb in m_driver.AllRingerButtons.Values)
            { 
                cb_RingerButtonsList.Items.Add(rb);
            }

            if (cb_RingerButtonsList.Items.Count > 0)
            { 
                // Setting SelectedItem raises SelectedIndexChanged, which writes the selection
                // back into m_CurSelectedButton.
                cb_RingerButtonsList.SelectedItem = m_CurSelectedButton; // Select the last selected and fire the event.
                cb_RingerButtonsList.Enabled = true;
                bt_Edit.Enabled = true;
            }
            else
            { 
                // With no ringer buttons, the combo and the Edit button are disabled, so the
                // dialog never opens for an empty list.
                cb_RingerButtonsList.Enabled = false;
                bt_Edit.Enabled = false;
            }
        }

        void bt_Edit_Click(object sender, EventArgs e)
        {
            EditRingerButtonDialog ebd = new EditRingerButtonDialog (m_CurSelectedButton);
            if (ebd.ShowDialog() == DialogResult.OK)
            { 
                // The list is rebuilt only when the dialog returns OK, so the edited button's new
                // text shows.
                UpdatePropertiesControlDisplay();
            }
        }

        void cb_RingerButtonsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_CurSelectedButton = cb_RingerButtonsList.SelectedItem as RingerButton;
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribes first, so the driver no longer calls into this control once it is
            // disposed.
            m_driver.UpdateDisplay -= UpdatePropertiesControlDisplay;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cb_RingerButtonsList = new System.Windows.Forms.ComboBox();
            this.bt_Edit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cb_RingerButtonsList
            // 
            this.cb_RingerButtonsList.FormattingEnabled = true;
            this.cb_RingerButtonsList.Location = new System.Drawing.Point(18, 21);
            this.cb_RingerButtonsList.Name = "cb_RingerButtonsList";
            this.cb_RingerButtonsList.Size = new System.Drawing.Size(348, 21);
            this.cb_RingerButtonsList.TabIndex = 0;
            this.cb_RingerButtonsList.SelectedIndexChanged += new System.EventHandler(this.cb_RingerButtonsList_SelectedIndexChanged);
            // 
            // bt_Edit
            // 
            this.bt_Edit.Location = new System.Drawing.Point(373, 21);
            this.bt_Edit.Name = "bt_Edit";
            this.bt_Edit.Size = new System.Drawing.Size(75, 23);
            this.bt_Edit.TabIndex = 1;
            this.bt_Edit.Text = "Edit";
            this.bt_Edit.UseVisualStyleBackColor = true;
            this.bt_Edit.Click += new System.EventHandler(this.bt_Edit_Click);
            // 
            // PropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bt_Edit);
            this.Controls.Add(this.cb_RingerButtonsList);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(497, 98);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.ResumeLayout(false);

        }
    }
}
