/*
 * Acts as the door station driver proxy: the constructor registers handlers for device data tags,
 * Initialize builds the event list and asks the driver for properties, and QuerydoorstationSetup
 * fetches the setup and feeds it back through those handlers. Ringer button replies create or
 * rename RingerButton objects, kept by id, and each object adds its own press and release events
 * to the parent's Events list. Two fixed custom buttons come from ButtonSelectionInfo entries, and
 * a hashtable maps their original event descriptions to event keys so SetCustomEventName can find
 * them again. EditRingerButtonDialog edits one RingerButton's name, and the new name goes to the
 * driver through Driver.NewRingerButtonName.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using Quasario.Common.Driver;

namespace doorstation
{
    public class Driver : Quasario.Common.Driver.ProxyBase
    {
        public enum DoorStationDevice
        {
            BUTTON = 0,
            IDENTIFYBUTTON,
            CUSTOMBUTTON
        };

        /// <summary>
        /// These values are DriverEvent keys; the custom buttons use 19 to 22, while RingerButton
        /// uses 1000 plus id and 2000 plus id, so id 5 gives keys 1005 and 2005.
        /// </summary>
        public enum Event
        {
            BUTTON_RELEASED = 0,
            BUTTON_PRESSED,
            IDENTIFY_RELEASED,
            IDENTIFY_PRESSED,
            CUSTOMBUTTON1_PRESSED = 19,
            CUSTOMBUTTON2_PRESSED = 20,
            CUSTOMBUTTON1_RELEASED = 21,
            CUSTOMBUTTON2_RELEASED = 22
        };

        private int m_NumberOfRingerButtons = 0;
        private bool m_CanDetectButtonPress = false;
        private bool m_CanDetectButtonRelease = false;

        private bool m_HaveBeenInitialized = false;

        /// <summary>
        /// Filled only by OnDriverXML_RingerButton, which never stores id 0.
        /// </summary>
        private Dictionary<int, RingerButton> m_AllRingerButtons;

        private string m_customButtonName1 = "";
        private string m_customButtonName2 = "";
        /// <summary>
        /// Each entry's ToString returns its Name, and that text is what goes into the custom event
        /// descriptions built in Initialize.
        /// </summary>
        private List<ButtonSelectionInfo> m_buttons = new List<ButtonSelectionInfo>();
        //table used to find event key when renaming the button
        private Hashtable m_customEventKeyTable;

        /// <summary>
        /// Events.Clear leaves only the events that Initialize and RingerButton add; each
        /// registered handler gets the text of one element of the driver's data.
        /// </summary>
        public Driver()
            : base("20140523", "doorstation", "doorstation") // do not modify this code
        {
            //default events are cleared
            Events.Clear();

            RegisterDeviceDataHandler("number_ringer_buttons", new DataFromUIHandler(OnDriverData_NumberRingerButtons));
            RegisterDeviceDataHandler("can_detect_button_press", new DataFromUIHandler(OnDriverData_CanDetectButtonPress));
            RegisterDeviceDataHandler("can_detect_button_release", new DataFromUIHandler(OnDriverData_CanDetectButtonRelease));
            RegisterDeviceDataHandler("ringer_button", new DataFromUIHandler(OnDriverXML_RingerButton));

            m_AllRingerButtons = new Dictionary<int, RingerButton>();


            m_customEventKeyTable = new Hashtable();


            // The names "Button 1" and "Button 2" must match the literal hashtable keys looked up
            // in SetCustomEventName, or those lookups fail.
            m_buttons.Add(new ButtonSelectionInfo("Button 1", (int)Event.CUSTOMBUTTON1_PRESSED, (int)Event.CUSTOMBUTTON1_RELEASED));
            m_buttons.Add(new ButtonSelectionInfo("Button 2", (int)Event.CUSTOMBUTTON2_PRESSED, (int)Event.CUSTOMBUTTON2_RELEASED));
        }


        /// <summary>
        /// Adds the bell events first, then the custom button events, and last sends GET_PROPERTIES
        /// to the driver.
        /// </summary>
        public override void Initialize()
        {
            //add default events

            Events.Add(new DriverEvent((int)Event.BUTTON_PRESSED, "When the door bell is pressed"));
            Events.Add(new DriverEvent((int)Event.BUTTON_RELEASED, "When the door bell is released"));

            //add custom button names
            foreach (ButtonSelectionInfo curBInfo in m_buttons)
            {
                int Eventkey = curBInfo.PressEvent;

                // A key already in Events is added to neither Events nor the hashtable, so a
                // repeated call does not make Hashtable.Add fail on a duplicate description.
                if (!Events.Contains(Eventkey))
                {
                    // Add only if it does not exist
                    Events.Add(new DriverEvent(Eventkey, "When NAME " + curBInfo + " is pressed"));
                    // For the first entry this key is "When NAME Button 1 is pressed" and maps to
                    // 19.
                    string hashkey = "When NAME " + curBInfo + " is pressed";
                    m_customEventKeyTable.Add(hashkey, Eventkey);
                }
                Eventkey = curBInfo.ReleaseEvent;

                if (!Events.Contains(Eventkey))
                {
                    // Add only if it does not exist
                    Events.Add(new DriverEvent(Eventkey, "When NAME " + curBInfo + " is released"));
                    string hashkey = "When NAME " + curBInfo + " is released";
                    m_customEventKeyTable.Add(hashkey, Eventkey);
                }
            }

            // get intercom properties
            DriverCommand cmd = new DriverCommand("GET_PROPERTIES");
            DataToDriver(cmd.Data);
        }


        /// <summary>
        /// Only the first call or a forced call contacts the driver; the flag is set after the
        /// reply is handled, so if parsing throws, the next call tries again.
        /// </summary>
        public void QuerydoorstationSetup(bool ForceIt)
        {
            if (ForceIt || !m_HaveBeenInitialized)
            {
                // The reply goes back through OnDataFromDriver, the same path as data sent by the
                // driver on its own, so the registered handlers parse it.
                string xml = SendRequestToDriver("GET_SETUP");

                OnDataFromDriver(xml);

                m_HaveBeenInitialized = true;
            }

        }

        private void OnDriverData_NumberRingerButtons(string xml, XmlAttributeCollection Attributes)
        {
            // int.Parse throws on non-numeric text; the setter refreshes the display only when the
            // value changes.
            NumberOfRingerButtons = int.Parse(xml);
        }

        private void OnDriverData_CanDetectButtonPress(string xml, XmlAttributeCollection Attributes)
        {
            CanDetectButtonPress = bool.Parse(xml);
        }

        private void OnDriverData_CanDetectButtonRelease(string xml, XmlAttributeCollection Attributes)
        {
            CanDetectButtonRelease = bool.Parse(xml);
        }

        private void OnDriverXML_RingerButton(string xml, XmlAttributeCollection Attributes)
        {
            int button_id = 0;
            string button_name = "";

            // The data is a run of sibling elements with no root, so a wrapper is added for
            // LoadXml; "<id>3</id><name>Front</name>" gives id 3 and name "Front".
            string ringer_xml = "<ringer_button>" + xml + "</ringer_button>";
            XmlDocument ringer_doc = new XmlDocument();
            ringer_doc.LoadXml(ringer_xml);

            foreach (XmlNode node in ringer_doc.FirstChild.ChildNodes)
            {
                if (node.Name == "id")
                    button_id = int.Parse(node.InnerXml);
                if (node.Name == "name")
                    button_name = node.InnerXml;
            }

            // A missing or zero id leaves button_id at 0, and the entry is dropped.
            if (button_id != 0)
            {
                if (!m_AllRingerButtons.ContainsKey(button_id))
                {
                    RingerButton newButton = new RingerButton(this, button_id, button_name);
                    m_AllRingerButtons.Add(button_id, newButton);
                }
                else
                {
                    // A known id only has its stored name replaced; its events are not rebuilt
                    // here, so their descriptions keep the earlier name.
                    m_AllRingerButtons[button_id].ButtonName = button_name;
                }
            }
        }

        public Dictionary<int, RingerButton> AllRingerButtons
        {
            get { return m_AllRingerButtons; }
        }

        public int NumberOfRingerButtons
        {
            get { return m_NumberOfRingerButtons; }
            set
            {
                // Setting the same value again skips DoUpdateDisplay; the other two setters below
                // work the same way.
                if (m_NumberOfRingerButtons != value)
                {
                    m_NumberOfRingerButtons = value;
                    DoUpdateDisplay();
                }
            }
        }

        public bool CanDetectButtonPress
        {
            get { return m_CanDetectButtonPress; }
            set
            {
                if (m_CanDetectButtonPress != value)
                {
                    m_CanDetectButtonPress = value;
                    DoUpdateDisplay();
                }
            }
        }

        public bool CanDetectButtonRelease
        {
            get { return m_CanDetectButtonRelease; }
            set
            {
                if (m_CanDetectButtonRelease != value)
                {
                    m_CanDetectButtonRelease = value;
                    DoUpdateDisplay();
                }
            }
        }

        public void NewRingerButtonName(int RingerButtonID, string RingerButtonName)
        {
            // Only tells the driver; the local name is changed by RingerButton.ChangeButtonName
            // before it calls this.
            SendCommandToDriver("SET_RINGER_BUTTON_NAME", "BUTTON_ID", RingerButtonID.ToString(), "BUTTON_NAME", RingerButtonName);
        }

        public override System.Windows.Forms.Control EventsControl
        {
            // Each read builds a new control bound to this driver.
            get { return new EventsControl(this); }
        }

        public string CustomButtonName1
        {
            get { return m_customButtonName1; }
            set { m_customButtonName1 = value; }
        }
        public string CustomButtonName2
        {
            get { return m_customButtonName2; }
            set { m_customButtonName2 = value; }
        }

        public List<ButtonSelectionInfo> Buttons
        {
            get { return m_buttons; }
        }

        /// <summary>
        /// Index 0 renames the Button 1 events and any other index the Button 2 events. Each key is
        /// removed and added again with the new description. The hashtable keys keep the original
        /// names, so later renames still find them, but Initialize must run first: otherwise the
        /// lookup returns null and the cast to int throws.
        /// </summary>
        public void SetCustomEventName(int index, ButtonSelectionInfo CurButtonInfo)
        {
            if (index == 0)
            {
                int Eventkey = (int)m_customEventKeyTable["When NAME Button 1 is pressed"];
                Events.Remove(Eventkey);
                Events.Add(new DriverEvent(Eventkey, "When NAME " + CurButtonInfo + " is pressed"));

                Eventkey = (int)m_customEventKeyTable["When NAME Button 1 is released"];
                Events.Remove(Eventkey);
                Events.Add(new DriverEvent(Eventkey, "When NAME " + CurButtonInfo + " is released"));
            }
            else
            {
                int Eventkey = (int)m_customEventKeyTable["When NAME Button 2 is pressed"];
                Events.Remove(Eventkey);
                Events.Add(new DriverEvent(Eventkey, "When NAME " + CurButtonInfo + " is pressed"));

                Eventkey = (int)m_customEventKeyTable["When NAME Button 2 is released"];
                Events.Remove(Eventkey);
                Events.Add(new DriverEvent(Eventkey, "When NAME " + CurButtonInfo + " is released"));
            }
        }

    }

    /// <summary>
    /// Owns one ringer button's name and its two event keys, and keeps the parent's Events list in
    /// step with the name.
    /// </summary>
    public class RingerButton
    {
        /// <summary>
        /// The offsets give each button its own keys; id 7 gives press 1007 and release 2007.
        /// </summary>
        private const int Event_RINGER_BUTTON_PRESS_BASE = 1000;
        private const int Event_RINGER_BUTTON_RELEASE_BASE = 2000;

        private readonly Driver m_Parent;
        private readonly int m_Id = 0;
        private string m_Name = "";

        private readonly int m_PressEventID = 0;
        private readonly int m_ReleaseEventID = 0;

        public RingerButton(Driver Parent, int Id, string ButtonName)
        {
            m_Parent = Parent;
            m_Id = Id;

            m_PressEventID = m_Id + Event_RINGER_BUTTON_PRESS_BASE;
            m_ReleaseEventID = m_Id + Event_RINGER_BUTTON_RELEASE_BASE;

            m_Name = ButtonName;

            AddToEventList();
        }

        /// <summary>
        /// Runs only when the object is collected, which cannot happen while the Driver dictionary
        /// still holds it.
        /// </summary>
        ~RingerButton()
        {
            RemoveFromEventList();
        }

        public int Id
        {
            get { return m_Id; }
        }

        public int PressEventID
        {
            get { return m_PressEventID; }
        }

        public int ReleaseEventID
        {
            get { return m_ReleaseEventID; }
        }

        public string ButtonName
        {
            get { return m_Name; }
            set
            {
                m_Name = value;
            }
        }

        /// <summary>
        /// The name is set locally, sent to the driver, and then the events are rebuilt so their
        /// descriptions show the new name.
        /// </summary>
        public void ChangeButtonName(string NewButtonName)
        {
            ButtonName = NewButtonName;
            m_Parent.NewRingerButtonName(Id, ButtonName);

            AddToEventList();
        }

        public override string ToString()
        {
            return ButtonName;
        }

        private void AddToEventList()
        {
            // Removing first lets this run again for the same button without adding its keys
            // twice.
            RemoveFromEventList();

            m_Parent.Events.Add(new DriverEvent(PressEventID, ButtonName + " Pressed", "When " + ButtonName + " is Pressed onNAME"));
            m_Parent.Events.Add(new DriverEvent(ReleaseEventID, ButtonName + " Released", "When " + ButtonName + " is Released onNAME"));
        }

        private void RemoveFromEventList()
        {
            m_Parent.Events.Remove(PressEventID);
            m_Parent.Events.Remove(ReleaseEventID);
        }
    }

    /// <summary>
    /// Pairs a display name with the press and release event keys of one custom button.
    /// </summary>
    public class ButtonSelectionInfo
    {
        private string m_ButtonName;
        private int m_PressEvent;
        private int m_ReleaseEvent;
        public ButtonSelectionInfo(string Name, int InPressEvent,int InReleaseEvent)
        {
            m_ButtonName = Name;
            m_PressEvent = InPressEvent;
            m_ReleaseEvent = InReleaseEvent;
        }

        public string Name
        {
            get { return m_ButtonName; }
            set { m_ButtonName = value; }
        }

        public int PressEvent
        {
            get { return m_PressEvent; }
        }

        public int ReleaseEvent
        {
            get { return m_ReleaseEvent; }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    

    /// <summary>
    /// Modal editor for one ringer button's name; Save applies the change at once, and Cancel
    /// closes without any change.
    /// </summary>
    public class EditRingerButtonDialog : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private RingerButton m_TargetButton;
        private System.Windows.Forms.Button bt_Save;
        private System.Windows.Forms.Button bt_Cancel;
        private System.Windows.Forms.TextBox tb_RingerButtonName;
        private System.Windows.Forms.Label lb_RingerButtonName;
        private System.Windows.Forms.Label lb_ButtonID;

        public EditRingerButtonDialog(RingerButton TargButton)
        {
            m_TargetButton = TargButton;
            InitializeComponent();
        }

        /// <summary>
        /// The id label shows the button's real id in place of the designer text "1".
        /// </summary>
        private void EditRingerButtonDialog_Load(object sender, System.EventArgs e)
        {
            tb_RingerButtonName.Text = m_TargetButton.ButtonName;
            lb_ButtonID.Text = m_TargetButton.Id.ToString();
        }

        private void bt_Save_Click(object sender, System.EventArgs e)
        {
            // The rename reaches the driver and the event list before the dialog closes, so the OK
            // result only tells the caller that a change was made.
            m_TargetButton.ChangeButtonName(tb_RingerButtonName.Text);

            //return value to caller that it should save the changes
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in the shown code, so this check keeps Dispose from
            // failing on null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// bt_Cancel is the CancelButton and sets DialogResult.Cancel, so Esc or a click closes the
        /// dialog with Cancel; with ControlBox off, the form has no title bar close button.
        /// </summary>
        private void InitializeComponent()
        {
            this.bt_Save = new System.Windows.Forms.Button();
            this.bt_Cancel = new System.Windows.Forms.Button();
            this.tb_RingerButtonName = new System.Windows.Forms.TextBox();
            this.lb_RingerButtonName = new System.Windows.Forms.Label();
            this.lb_ButtonID = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bt_Save
            // 
            this.bt_Save.Location = new System.Drawing.Point(40, 108);
            this.bt_Save.Name = "bt_Save";
            this.bt_Save.Size = new System.Drawing.Size(75, 23);
            this.bt_Save.TabIndex = 0;
            this.bt_Save.Text = "Save";
            this.bt_Save.UseVisualStyleBackColor = true;
            this.bt_Save.Click += new System.EventHandler(this.bt_Save_Click);
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_Cancel.Location = new System.Drawing.Point(248, 108);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(75, 23);
            this.bt_Cancel.TabIndex = 1;
            this.bt_Cancel.Text = "Cancel";
            this.bt_Cancel.UseVisualStyleBackColor = true;
            // 
            // tb_RingerButtonName
            // 
            this.tb_RingerButtonName.Location = new System.Drawing.Point(37, 68);
            this.tb_RingerButtonName.Name = "tb_RingerButtonName";
            this.tb_RingerButtonName.Size = new System.Drawing.Size(286, 20);
            this.tb_RingerButtonName.TabIndex = 2;
            // 
            // lb_RingerButtonName
            // 
            this.lb_RingerButtonName.AutoSize = true;
            this.lb_RingerButtonName.Location = new System.Drawing.Point(37, 49);
            this.lb_RingerButtonName.Name = "lb_RingerButtonName";
            this.lb_RingerButtonName.Size = new System.Drawing.Size(103, 13);
            this.lb_RingerButtonName.TabIndex = 3;
            this.lb_RingerButtonName.Text = "Ringer Button Name";
            // 
            // lb_ButtonID
            // 
            this.lb_ButtonID.AutoSize = true;
            this.lb_ButtonID.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ButtonID.Location = new System.Drawing.Point(296, 18);
            this.lb_ButtonID.Name = "lb_ButtonID";
            this.lb_ButtonID.Size = new System.Drawing.Size(27, 29);
            this.lb_ButtonID.TabIndex = 4;
            this.lb_ButtonID.Text = "1";
            // 
            // EditRingerButtonDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bt_Cancel;
            this.ClientSize = new System.Drawing.Size(367, 168);
            this.ControlBox = false;
            this.Controls.Add(this.lb_ButtonID);
            this.Controls.Add(this.lb_RingerButtonName);
            this.Controls.Add(this.tb_RingerButtonName);
            this.Controls.Add(this.bt_Cancel);
            this.Controls.Add(this.bt_Save);
            this.Name = "EditRingerButtonDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Ringer Button";
            this.Load += new System.EventHandler(this.EditRingerButtonDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
