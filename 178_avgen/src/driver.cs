/*
 * Describes one device driver to a designer host: which control types and wizard forms it
 * supports, plus the programming state of nine buttons. CheckInitialization sends two query
 * commands once. The answers arrive as XML in OnDataFromDriver, which updates SwapUpDown and the
 * buttons and raises OnPropertyChanged so the UI can refresh. SendProgrammableButtons works in the
 * other direction, sending one assignment command per button built from its current state. Each
 * button is named by the same tag that locates its element in a reply.
 */
using Quasario.Common;
using Quasario.Common.Driver;
using System.Windows.Forms;
using System.Xml;
using Quasario.Designer.Interfaces;


namespace av_gen
{
	/// <summary>
	/// Driver class for av_gen.
	/// </summary>
    public class Driver : ProtocolBase
	{
        /// <summary>
        /// Parameter names match the literal ID and NAME that CommandsControl writes for code and
        /// macro commands.
        /// </summary>
        public const string c_ParamIRCodeIDStr = "ID";
        public const string c_ParamIRCodeMacroNameStr = "NAME";
        private bool m_SwapUpDownFlag = false;
        /// <summary>
        /// Guards CheckInitialization so its queries are sent at most once per Driver instance.
        /// </summary>
        private bool m_HasBeenInitialized = false;
        #region DriverTag strings

		/// <summary>
		/// Root element that must hold the button elements in a reply for them to be read.
		/// </summary>
		public const string c_PrgButtonsTagStr = "Program_Buttons";
		public const string c_A_ButtonTagStr = "A_ProgramInfo";
		public const string c_B_ButtonTagStr = "B_ProgramInfo";
		public const string c_C_ButtonTagStr = "C_ProgramInfo";
		public const string c_D_ButtonTagStr = "D_ProgramInfo";
		public const string c_Star_ButtonTagStr = "Star_ProgramInfo";
		public const string c_Pound_ButtonTagStr = "Pound_ProgramInfo";
		public const string c_Custom1_ButtonTagStr = "Custom1_ProgramInfo";
		public const string c_Custom2_ButtonTagStr = "Custom2_ProgramInfo";
		public const string c_Custom3_ButtonTagStr = "Custom3_ProgramInfo";

        #endregion DriverTag strings

        #region Memeber Variables

        /// <summary>
        /// Each button's name is its tag, so the ButtonName parameter it sends equals the element
        /// name looked up for it in replies.
        /// </summary>
        public ProgrammableButton A_Button = new ProgrammableButton(c_A_ButtonTagStr);
		public ProgrammableButton B_Button = new ProgrammableButton(c_B_ButtonTagStr);
		public ProgrammableButton C_Button = new ProgrammableButton(c_C_ButtonTagStr);
        public ProgrammableButton D_Button = new ProgrammableButton(c_D_ButtonTagStr);
        public ProgrammableButton Star_Button = new ProgrammableButton(c_Star_ButtonTagStr);
        public ProgrammableButton Pound_Button = new ProgrammableButton(c_Pound_ButtonTagStr);
        public ProgrammableButton Custom1_Button = new ProgrammableButton(c_Custom1_ButtonTagStr);
        public ProgrammableButton Custom2_Button = new ProgrammableButton(c_Custom2_ButtonTagStr);
        public ProgrammableButton Custom3_Button = new ProgrammableButton(c_Custom3_ButtonTagStr);

        #endregion Memeber Variables

        #region Driver Initialization

        /// <summary>
        /// No-arg constructor.
        /// </summary>
        public Driver() : base("100050", "av_gen", "unknown")
		{
        }
        #endregion
        /// <summary>
        /// Event on gathering change to a property value (sends tickle).
        /// </summary>
        public event EventHandlerProperty OnPropertyChanged;

        /// <summary>
        /// Reports On and GPIO as supported and every other control type as unsupported.
        /// </summary>
        public override bool HasControl(DriverControlType type)
        {
            bool bHasControl = false;
            switch (type)
            {
                case DriverControlType.On:
                    bHasControl = true;
                    break;
                case DriverControlType.GPIO:
                    bHasControl = true;
                    break;
                default:
                    bHasControl = false;
                    break;
            }
            return bHasControl;
        }

        /// <summary>
        /// Only the add and edit wizards are offered; both are served by one form class.
        /// </summary>
        public override bool HasForm(DriverFormType type)
        {
            bool bHasType = false;
            switch (type)
            {
                case DriverFormType.AddWizard:
                    bHasType = true;
                    break;
                case DriverFormType.EditWizard:
                    bHasType = true;
                    break;
                default:
                    bHasType = false;
                    break;
            }
            return bHasType;
        }

        #region Quasario Code
		/// <summary>
		/// Retrieves the add wizard.
		/// </summary>
		/// <returns>Returns DriverWizardForm window.</returns>
		protected override Form OnGetWizardForm()
		{
			// The second argument is false for adding and true for editing, as in the edit form
			// below.
			return new Wizard.DriverWizardForm( this, false );
		}

		/// <summary>
		/// Retrieves the edit wizard.
		/// </summary>
		/// <returns>Returns DriverWizardForm window.</returns>
		protected override Form OnGetEditWizardForm()
		{
			return new Wizard.DriverWizardForm( this, true  );
		}

		#endregion Quasario Code


		/// <summary>
		/// Retrieves the commands control.
		/// </summary>
		/// <value>Returns a new CommandsControl object.</value>
        public override Control CommandsControl
        {
            // A new control bound to this driver is created on every read, and each one fills its
            // own lists when it loads.
            get { return new CommandsControl(this); }
        }

		/// <summary>
		/// Retrieves the properties control.
		/// </summary>
		/// <value>Returns a new PropertiesControl object.</value>
        public override Control PropertiesControl
        {
            get { return new PropertiesControl(this); }
        }

        //Get setup data from the driver
        public bool SwapUpDown
        {
            get { return m_SwapUpDownFlag; }
            set { m_SwapUpDownFlag = value; }
        }

        public void CheckInitialization()
        {
            // We will query for various AV Override values only if this is an existing 
            // driver previously created using either Composer or The Design Tool.  We use
            // the OnPropertyChanged callback to tell the UI to update with the new values.
            if (m_HasBeenInitialized == false)
            {
                DriverCommand queryFlag = new DriverCommand("QUERY_SWAPFLAG");
                // Nothing here reads an answer; values are applied only when OnDataFromDriver
                // parses incoming XML.
                DataToDriver(queryFlag.Data);
                DriverCommand queryButtons = new DriverCommand("QUERY_PROGRAMBUTTONS");
                DataToDriver(queryButtons.Data);
                // Set after both sends, so later calls send nothing even if no answer has arrived.
                m_HasBeenInitialized = true;
            }
        }

        public override void OnDataFromDriver(string xml)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver keeps LoadXml from fetching external resources such as DTDs.
            xmlDoc.XmlResolver = null;
            // Malformed text makes LoadXml throw XmlException, which this method does not catch.
            xmlDoc.LoadXml(xml);

            // The "//" prefix searches the whole document, so the flag is found at any depth,
            // unlike the button root below.
            XmlNode flagNode = xmlDoc.SelectSingleNode("//" + "up_down_swap_flag");
            if (flagNode != null)
            {
                // bool.Parse accepts "true" or "false" in any case, with surrounding spaces; any
                // other text throws FormatException before the event is raised.
                SwapUpDown = bool.Parse(flagNode.InnerXml);
                if (OnPropertyChanged != null)
                    OnPropertyChanged(Property.up_down_swap);
            }

            // Without a path prefix, this matches only when Program_Buttons is the document's root
            // element.
            XmlNode buttonsStateNode = xmlDoc.SelectSingleNode(c_PrgButtonsTagStr);
            if (buttonsStateNode != null)
            {
                // A button is updated only when its element is present; a missing element leaves
                // that button's previous state.
                XmlNode aButtonNode = buttonsStateNode.SelectSingleNode(c_A_ButtonTagStr);
                if (aButtonNode != null)
                {
                    A_Button.SetFromXmlNode(aButtonNode);
                }
                XmlNode bButtonNode = buttonsStateNode.SelectSingleNode(c_B_ButtonTagStr);
                if (bButtonNode != null)
                {
                    B_Button.SetFromXmlNode(bButtonNode);
                }
                XmlNode cButtonNode = buttonsStateNode.SelectSingleNode(c_C_ButtonTagStr);
                if (cButtonNode != null)
                {
                    C_Button.SetFromXmlNode(cButtonNode);
                }
                XmlNode dButtonNode = buttonsStateNode.SelectSingleNode(c_D_ButtonTagStr);
                if (dButtonNode != null)
                {
                    D_Button.SetFromXmlNode(dButtonNode);
                }
                XmlNode starButtonNode = buttonsStateNode.SelectSingleNode(c_Star_ButtonTagStr);
                if (starButtonNode != null)
                {
                    Star_Button.SetFromXmlNode(starButtonNode);
                }
                XmlNode poundButtonNode = buttonsStateNode.SelectSingleNode(c_Pound_ButtonTagStr);
                if (poundButtonNode != null)
                {
                    Pound_Button.SetFromXmlNode(poundButtonNode);
                }
                XmlNode custom1ButtonNode = buttonsStateNode.SelectSingleNode(c_Custom1_ButtonTagStr);
                if (custom1ButtonNode != null)
                {
                    Custom1_Button.SetFromXmlNode(custom1ButtonNode);
                }
                XmlNode custom2ButtonNode = buttonsStateNode.SelectSingleNode(c_Custom2_ButtonTagStr);
                if (custom2ButtonNode != null)
                {
                    Custom2_Button.SetFromXmlNode(custom2ButtonNode);
                }
                XmlNode custom3ButtonNode = buttonsStateNode.SelectSingleNode(c_Custom3_ButtonTagStr);
                if (custom3ButtonNode != null)
                {
                    Custom3_Button.SetFromXmlNode(custom3ButtonNode);
                }
                // One custom_programming notice covers all nine buttons and is raised even when
                // none of their elements were present.
                if (OnPropertyChanged != null)
                    OnPropertyChanged(Property.custom_programming);
            }
        }

        public void SendProgrammableButtons()
        {
            // Sends in the fixed order A through Custom3, each command built fresh from that
            // button's current state.
            DataToDriver(A_Button.DriverStatusCommand.Data);
            DataToDriver(B_Button.DriverStatusCommand.Data);
            DataToDriver(C_Button.DriverStatusCommand.Data);
            DataToDriver(D_Button.DriverStatusCommand.Data);
            DataToDriver(Star_Button.DriverStatusCommand.Data);
            DataToDriver(Pound_Button.DriverStatusCommand.Data);
            DataToDriver(Custom1_Button.DriverStatusCommand.Data);
            DataToDriver(Custom2_Button.DriverStatusCommand.Data);
            DataToDriver(Custom3_Button.DriverStatusCommand.Data);
        }

	}
}
