using System;
using System.Linq;
using System.Xml;
using System.Drawing;
using Quasario.Designer.Controls;

namespace keypad_proxy
{
    /**
     * This class defines all information about a keypad button.
     * This class also provides a method used to send information to the director.
     **/
    public class ButtonInfo
    {
        /**
         * Holds a reference to the driver instance.
         **/
        private Driver driver;

        /*
         * Defines text changed types
         */
        private enum TextChanged {  NAME, ENGRAVING };

        /**
         * Defines the activation behavior of the button.
         * "Behavior" determines what commands are sent by this button when pushed or released.
         * It's value may also be 0, which indicates that it has not been set.
         *
         * LEDBEHAVIOR, likewise, determines the behavior of the LED.
         * Half height buttons use an LED behavior of 0.
         */
        private int behavior;
        private int ledBehavior;

        /**
         * Contains how many slots are occupied by this control.
         * We will be using a value of 0.5 to indicate a half height button.
         */
        private float slots;

        /*
         * Contains the engraving information that appears above the button location
         * This may contain two lines
         */
        private string engraving = "";

        /**
         * Contains a human-readable string naming the button.  
         * This is settable both from the UI and from the director.
         * Updates to the director are delayed by a timer.
         **/
        private string name;

        /**
         * Keeps track of which operation, name or engraving was the last one updated
         */
        TextChanged changed;

        /**
         * Timer used to handle slow updates to director.
         */
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        /*
         * Track if the proxy is configured to not send updates messages when we are reconfiguring the
         * driver
         */
        public bool ReconfigureBtn { get; set; }

        /**
         * Contains the color string (hex) for the LED when the button is ON.
         **/
        private string onColor;

        /**
         * Contains the color string (hex) for the LED when the button is OFF.
         **/
        private string offColor;

        /**
         * Contains the current color of the LED.
         **/
        private string currentColor;

        /**
         * Defines the order of the buttons as they are to appear in the keypad UI.
         **/
        private int index;

        /*
         * Contains flag to indicate that the user cannot change the colors of this button.
         */
        private bool lockColors;

        /**********************************
         * Basic Constructor
         * *******************************/
        public ButtonInfo(Driver driver,int index, float slots, string name)
        {
            this.driver = driver; //record driver instance
            timer.Interval = 500;
            timer.Tick += new EventHandler(timerExpired);
            ReconfigureBtn = false;
            this.onColor = "0000ff";
            this.offColor = "000000";
            currentColor = "000000"; //black
            this.slots = slots;
            this.index = index;
            this.name = name;
            // Full-height buttons on a device with a load get behavior 2; half-height buttons, and
            // any button when there is no load, get 3.
            this.behavior = slots >= 1 && driver.HasLoad() ? 2 : 3;
            // With a load the LED uses behavior 1, without one it uses 2. Half-height buttons then
            // override this to 0 below.
            this.ledBehavior = driver.HasLoad() ? 1 : 2;
            // Half-height buttons have slots below 1 (0.5). Their LED behavior is forced to 0 and
            // the on colour to black, so no lit colour is set.
            if (slots < 1)
            {
                this.ledBehavior = 0; //for half height this is special
                this.onColor = "000000";
            }
        }

        /**********************************
         * Constructor based on Director instance or reconfigure
         * *******************************/
        public ButtonInfo(Driver driver, System.Xml.XmlNode btn)
        {
            this.driver = driver;
            timer.Interval = 500;
            //register cleanup action: gets called when timer expires
            timer.Tick += new EventHandler(timerExpired);


            XmlNode node;
            node = btn.SelectSingleNode("BUTTON_ID");
            if (node != null)
            {
                // Int32.Parse throws on a non-numeric BUTTON_ID, so a malformed node aborts
                // construction. If the node is absent, index stays 0.
                index = Int32.Parse(node.InnerXml);
            }

            node = btn.SelectSingleNode("NAME");
            if (node != null)
            {
                // InnerText is used here, so entities in the name come back decoded. The other
                // fields read InnerXml and keep the raw markup.
                this.name = node.InnerText;
            }

            node = btn.SelectSingleNode("LED_BEHAVIOR");
            if (node != null)
            {
                // If LED_BEHAVIOR or BUTTON_BEHAVIOR is missing, the field stays 0, which marks
                // the behavior as not set.
                ledBehavior = Int32.Parse(node.InnerXml);
            }

            node = btn.SelectSingleNode("BUTTON_BEHAVIOR");
            if (node != null)
            {
                behavior = Int32.Parse(node.InnerXml);
            }

            node = btn.SelectSingleNode("ON_COLOR");
            if (node != null)
            {
                onColor = node.InnerXml;
            }

            node = btn.SelectSingleNode("OFF_COLOR");
            if (node != null)
            {
                offColor = node.InnerXml;
            }

            node = btn.SelectSingleNode("CURRENT_COLOR");
            if (node != null)
            {
                // Whatever is stored is kept as is, with no check that it is valid hex.
                currentColor = node.InnerXml;
            }
            else
            {
                //should not happen, but put something valid in currentColor
                currentColor = Quasario.Designer.Controls.Utility.colorToString(SystemColors.Control);
            }

            node = btn.SelectSingleNode("ENGRAVING");
            if (node != null)
            {
                // InnerXml returns escaped markup, so the three entities are decoded by hand.
                // &amp; is replaced last so that "&amp;lt;" becomes "&lt;" rather than "<".
                String tmp = node.InnerXml;
                tmp = tmp.Replace("&lt;", "<");
                tmp = tmp.Replace("&gt;", ">");
                tmp = tmp.Replace("&amp;", "&");

                engraving = tmp;
            }

            node = btn.SelectSingleNode("SLOTS");
            if (node != null)
            {
                // SLOTS is parsed as an integer, so a stored "0.5" would throw. A half-height
                // button is recorded as 0 and mapped back to 0.5 here.
                this.slots = Int32.Parse(node.InnerXml);
                //guard against zero value, seems to imply half height
                if (slots == 0.0f)
                    slots = 0.5f;
            }
            else
            {
                //no slots information, assume a full height button
                this.slots = 1;    
            }

            node = btn.SelectSingleNode("LOCK_COLORS");
            if (node != null)
            {
                // Boolean.Parse accepts only "true" or "false" in any case; anything else throws.
                lockColors = Boolean.Parse(node.InnerXml);
            }
        }

        /**
         * Called when text updates should be sent back to the director after a timeout.
         **/
        private void timerExpired(Object sender, EventArgs e)
        {
            // The timer fires once per burst of edits, so it is stopped before sending rather than
            // left repeating every 500 ms.
            timer.Stop();
            //don't send if we are reconfiguring driver
            if (this.ReconfigureBtn)
                return;

            // Only the field edited last is pending here. A pending edit to the other field is sent
            // by the setters before it is replaced.
            if (changed == TextChanged.NAME)
                driver.SendButtonChangeToDirector(index, "NAME", name);
            else if (changed == TextChanged.ENGRAVING)
                driver.SendButtonChangeToDirector(index, "ENGRAVING", engraving);
        }

        /**
         * Overidden ToString method will return the button name.
         **/
        public override string ToString()
        {
            return name;
        }

        /*
         * property that returns true if user cannot change the color of this button
         */
        public bool LockColors {
            get { return lockColors; }
        }


        /*
         * slots property used to set half height keypads
         * can only get this value, it is set on creation or via reconfiguration
         */
        public float Slots {
            get { return slots; }
        }

        /**
         * Properties with notification abilities:
         * changes to these properties are sent to the director.
         * */
        public string Name
        {
            set
            {
                // Restarting the timer on every change debounces typing: the send happens 500 ms
                // after the last keystroke. The field is updated even when nothing changed.
                if (name != value)
                {
                    if (timer.Enabled && changed != TextChanged.NAME)
                        timerExpired(timer, EventArgs.Empty);
                    changed = TextChanged.NAME;     //changes to this, force name update when timer expires
                    if (timer.Enabled)
                        timer.Stop();
                    timer.Start();
                }
                name = value;

            }
            get { return name; }
        }

        public string Engraving
        {
            set
            {
                // value must not be null, because Trim below would throw on it.
                if (!engraving.Equals(value))
                {
                    if (timer.Enabled && changed != TextChanged.ENGRAVING)
                        timerExpired(timer, EventArgs.Empty);
                    changed = TextChanged.ENGRAVING;                    //changes to this, force update when timer expires
                    if (timer.Enabled)
                        timer.Stop();
                    timer.Start();
                }

                //trim each string and remove the empty line (which is 
                //there to leave room for drag and drop indicator)
                string t = value.Trim();
                // Only the first two lines are kept, each trimmed; any further lines are dropped.
                // For example "A \n B\n\n" becomes "A\nB".
                char[] sep = { '\n' };
                string[] lines = t.Split(sep);
                if (lines.Length > 1)
                    engraving = lines[0].Trim() + "\n" + lines[1].Trim();
                else
                    engraving = t;
            }
            get { return engraving; }
        }

        public string OnColor {
            set {
                // Colour and behavior changes are sent to the director at once, unlike name and
                // engraving, and are not suppressed by ReconfigureBtn.
                if (onColor != value)
                {
                    driver.SendButtonChangeToDirector(index, "ON_COLOR", value);
                }
                onColor = value;
            }
            get { return onColor; }
        }

        public string OffColor {
            set {
                if (offColor != value)
                {
                    driver.SendButtonChangeToDirector(index, "OFF_COLOR", value);
                }
                offColor = value;
            }
            get { return offColor; }
        }

        public string CurrentColor
        {
            get { return currentColor; }
        }

        public int Index
        {
            get { return index; }
        }

        public int Behavior {
            set
            {
                if (behavior != value)
                {
                    driver.SendButtonChangeToDirector(index, "BUTTON_BEHAVIOR", value.ToString());
                }
                behavior = value;
            }
            get { return behavior; }
        }

        public int LEDBehavior {
            set
            {
                if (ledBehavior != value)
                {
                    driver.SendButtonChangeToDirector(index, "LED_BEHAVIOR", value.ToString());
                }
                ledBehavior = value;
            }
            get { return ledBehavior; }
        }

        /*
         * Used to remap an existing button to a new ID and slots information
         */
        internal void Remap(int p1, float p2)
        {
            // Nothing is sent to the director here, and a pending text timer will report under the
            // new index.
            index = p1;         //new Id
            slots = p2;         //new slots
        }
    }
}
