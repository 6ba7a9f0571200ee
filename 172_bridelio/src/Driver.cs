/*
 * Acts as the designer-side proxy for a single contact sensor. The constructor registers a handler
 * for each named data item the device driver can send. It also adds the conditionals, events and
 * states that the UI pages read. Each handler parses its text into a private field and calls
 * DoUpdateDisplay. Setters on the UI properties push changes back through SendCommandToDriver, and
 * the Control properties hand out new UI controls bound to this instance.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;


namespace bridelio
{
    public class Driver : ProxyBase
    {
        public Driver () : base("100007", "Contact Single", "bridelio")
        {
            // Each key pairs a data name with the handler that parses its text value.
            RegisterDeviceDataHandler("invertsensor", OnDriverData_InvertSensor);
            RegisterDeviceDataHandler("debounce", OnDriverData_Debounce);
            RegisterDeviceDataHandler("debouncetime", OnDriverData_DebounceTime);
            RegisterDeviceDataHandler("current_state", OnDriverData_CurrentState);
            RegisterDeviceDataHandler("is_verified", OnDriverData_IsVerified);
            RegisterDeviceDataHandler("feedback_bound", OnDriverData_FeedbackBound);

            // Conditionals are keyed by Conditional enum names, the same strings
            // ConditionalsControl stores in its button Tags.
            Conditionals.Add(
                new DriverConditional(Conditional.IS_OPEN.ToString(), "NAME is open"));
            Conditionals.Add(
                new DriverConditional(Conditional.IS_CLOSED.ToString(), "NAME is closed"));
            Conditionals.Add(
                new DriverConditional(Conditional.IS_VERIFIED.ToString(), "State of NAME is verified"));
            // ConditionalsControl also reads IS_OPEN and IS_CLOSED by their numbers.
            Conditionals[(int)Conditional.IS_OPEN] = Conditionals[Conditional.IS_OPEN.ToString()];
            Conditionals[(int)Conditional.IS_CLOSED] = Conditionals[Conditional.IS_CLOSED.ToString()];

            // Event IDs are ContactState values, the same values EventsControl uses to select
            // entries from Events.
            Events.Add(new DriverEvent((int) ContactState.OPENED, "Opened", "When NAME opens"));
            Events.Add(new DriverEvent((int) ContactState.CLOSED, "Closed", "When NAME closes"));

            // The states the icon page draws and SetState indexes by ContactState value.
            States.Add(new DriverState((int)ContactState.OPENED, "Opened"));
            States.Add(new DriverState((int)ContactState.CLOSED, "Closed"));
            // Sets the current state to the field default OPENED before any data arrives.
            SetState((int)m_CurrentContactState);
        }

        /// <summary>
        /// Copies RawDescription from the entries keyed "0" and "1" onto IS_OPEN and IS_CLOSED.
        /// Each copy happens only when both of its keys exist; otherwise the descriptions set in
        /// the constructor remain.
        /// </summary>
        public override void Initialize()
        {
            if (Conditionals.Contains(Conditional.IS_OPEN.ToString()) &&
                Conditionals.Contains("0"))
            {
                Conditionals[Conditional.IS_OPEN.ToString()].RawDescription = Conditionals["0"].RawDescription;
            }
            if (Conditionals.Contains(Conditional.IS_CLOSED.ToString()) &&
                Conditionals.Contains("1"))
            {
                Conditionals[Conditional.IS_CLOSED.ToString()].RawDescription = Conditionals["1"].RawDescription;
            }
        }
        #region Properties
        /// <summary>
        /// Current state of the contact sensor
        /// </summary>
        public ContactState CurrentContactState { get { return m_CurrentContactState; } }
        /// <summary>
        /// Is the state verified by dry closure driver?
        /// </summary>
        public bool IsVerified { get { return m_IsVerified; } }
        /// <summary>
        /// Is the state bound  by dry closure driver?
        /// </summary>
        public bool FeedbackBound { get { return m_FeedbackBound; } }
        #endregion


        #region Driver event handlers
        /// <summary>
        /// Callback to for driver data of the same name UI
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="Attributes"></param>
        private void OnDriverData_InvertSensor(string xml, XmlAttributeCollection Attributes)
        {
            // bool.Parse accepts True or False in any letter case and throws FormatException on
            // anything else, such as 1 or an empty string. The field is set directly rather than
            // through InvertSensor, so incoming data sends no command back to the driver.
            m_bInvertSensor = bool.Parse(xml);

            DoUpdateDisplay();
        }

        /// <summary>
        /// callback to set debounce type when updated from driver
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="Attributes"></param>
        private void OnDriverData_Debounce(string xml, XmlAttributeCollection Attributes)
        {
            m_bDebounceType = bool.Parse(xml);

            DoUpdateDisplay();
        }

        /// <summary>
        ///  callback to set debounce time when updated from driver
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="Attributes"></param>
        private void OnDriverData_DebounceTime(string xml, XmlAttributeCollection Attributes)
        {
            // int.Parse throws on non-numeric text. A value such as 250 replaces the default of
            // 100.
            m_DebounceTime = int.Parse(xml);

            DoUpdateDisplay();
        }
        /// <summary>
        /// callback to set current_state when updated from driver
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="Attributes"></param>
        private void OnDriverData_CurrentState(string xml, XmlAttributeCollection Attributes)
        {
            // Parsing ignores case, so both opened and OPENED map to ContactState.OPENED. SetState
            // then receives the numeric value, which matches the DriverState IDs added in the
            // constructor.
            m_CurrentContactState = (ContactState)Enum.Parse(typeof(ContactState), xml, true);

            SetState((int)m_CurrentContactState);

            DoUpdateDisplay();
        }
        /// <summary>
        /// callback to set is_verified when updated from driver
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="Attributes"></param>
        private void OnDriverData_IsVerified(string xml, XmlAttributeCollection Attributes)
        {
            m_IsVerified = bool.Parse(xml);

            DoUpdateDisplay();
        }
        private void OnDriverData_FeedbackBound(string xml, XmlAttributeCollection Attributes)
        {
            // A false value makes IconControl draw the unbound badge, which takes priority over
            // the unverified one.
            m_FeedbackBound = bool.Parse(xml);

            DoUpdateDisplay();
        }

        public void QuerySensorStatus()
        {
            // The reply is handed to OnDataFromDriver rather than parsed here.
            string xml = SendRequestToDriver("QUERY_ALL");

            this.OnDataFromDriver(xml);
        }
        #endregion

        #region Driver UI properties
        public bool InvertSensor
        {
            get
            {
                return m_bInvertSensor;
            }
            set
            {
                // Assigning the current value sends nothing; only a change reaches the driver.
                if (value != m_bInvertSensor)
                {
                    m_bInvertSensor = value;
                    SendCommandToDriver("SET_SENSOR_TYPE", "INVERT_SENSOR", m_bInvertSensor.ToString());
                }
            }
        }

        public bool DebounceType
        {
            get
            {
                return m_bDebounceType;
            }
            set
            {
                if (value != m_bDebounceType)
                {
                    m_bDebounceType = value;
                    // Both debounce settings go out in one command, so changing either one resends
                    // the other as well.
                    SetDebounceOnDriver();
                }
            }
        }

        public int Debouncetime
        {
            get
            {
                return m_DebounceTime;
            }
            set
            {
                if (value != m_DebounceTime)
                {
                    m_DebounceTime = value;
                    SetDebounceOnDriver();
                }
            }
        }

        /// <summary>
        /// Send command to driver for new proxy values
        /// </summary>
        private void SetDebounceOnDriver()
        {
            // Example: with the defaults and Debouncetime set to 250, this sends SETDEBOUNCE as
            // False and TIME as 250. bool.ToString yields True or False.
            SendCommandToDriver("SET_DEBOUNCETIME", "SETDEBOUNCE", m_bDebounceType.ToString(), "TIME", m_DebounceTime.ToString());
        }
        #endregion

        #region Private data members
        private bool m_bInvertSensor = false;
        private bool m_bDebounceType = false;
        /// <summary>
        /// These defaults hold until the driver reports: contact open, debounce time 100, verified
        /// and bound. As a result, the icon shows no badge at first.
        /// </summary>
        private ContactState m_CurrentContactState = ContactState.OPENED;
        private int m_DebounceTime = 100;
        private bool m_IsVerified = true;
        private bool m_FeedbackBound = true;
        #endregion

        public override System.Windows.Forms.Control IconControl
        {
            get
            {
                // Each read builds a new control that the caller must dispose. Disposing an
                // IconControl also unsubscribes it from UpdateDisplay.
                return new bridelio.IconControl(this);
            }
        }

        public override System.Windows.Forms.Control ConditionalsControl
        {
            get
            {
                // Conditionals and loops share one control class; the CodeItemType chooses the If
                // or While prefix.
                return new bridelio.ConditionalsControl(this, CodeItemType.Conditional);
            }
        }

        public override System.Windows.Forms.Control LoopsControl
        {
            get
            {
                return new bridelio.ConditionalsControl(this, CodeItemType.WhileCondition);
            }
        }

        public override System.Windows.Forms.Control EventsControl
        {
            get
            {
                return new bridelio.EventsControl(this);
            }
        }

        public override System.Windows.Forms.Control PropertiesControl
        {
            get
            {
                return new bridelio.PropertiesControl(this);
            }
        }

    }
}
