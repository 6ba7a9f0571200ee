using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;
using System.Xml;

namespace selnevex_macros
{
    internal delegate void SelectedMacroChangedHandler();

    delegate void MacroListChangedHandler();

    public class Agent :
        AgentBase
    {
        //Events
        #region Events

        internal event SelectedMacroChangedHandler SelectedMacroChanged;
        internal event MacroListChangedHandler MacroListChanged;

        #endregion Events

        //Methods
        #region Methods

        public Agent()
            : base(
            AgentName,
            DriverName,
            AgentTitle
            )
        {
        }

        /// <summary>
        /// Builds one event per macro the driver reports at call time. The event id is the macro
        /// id, and EventsControl reports the same id, so the two must stay in step.
        /// </summary>
        public override DriverEventList GetEvents()
        {
            DriverEventList events = new DriverEventList();

            foreach (Macro macro in GetMacros())
            {
                events.Add(new DriverEvent(macro.Id, string.Format("macroEvent{0}", macro.Id), string.Format("When macro '{0}' is executed", macro.Name)));
            }

            return events;
        }

        #endregion

        //Properties
        #region Properties

        internal Macro SelectedMacro
        {
            get
            {
                return m_selectedMacro;
            }
        }

        // Stores the selected macro and fires the selection changed event.

        internal void FireSelectedItemChanged(Macro macro)
        {
            // The field is stored before the event is raised, so handlers that read SelectedMacro
            // see the new macro.
            m_selectedMacro = macro;

            if (SelectedMacroChanged != null)
            {
                SelectedMacroChanged();
            }
        }

        #endregion Properties

        #region Overridables

        // This method is inherited from the AgentBase class, and fires
        // whenever data is passed from the driver to the agent.

        public override void OnDataFromDriver(string xml)
        {
        }

        // The small icon to be displayed in the navigation pane.
        public override string SmallImage
        {
            get
            {
                return @"devices_sm\c4.gif";
            }
        }

        // The large icon to be displayed in the agent title bar.
        public override string LargeImage
        {
            get
            {
                return @"devices_lg\c4.gif";
            }
        }

        //Methods
        #region Methods

        // This method is inherited from the AgentBase class and determines
        // which agent controls are available to the project interface.

        public override bool HasControl(DriverControlType controlType)
        {
            // These four types must match the cases in CreateControl, which returns null for any
            // other type.
            switch (controlType)
            {
                case DriverControlType.View:
                case DriverControlType.Navigation:
                case DriverControlType.Commands:
                case DriverControlType.Events:
                    return true;

                default:
                    return false;
            }
        }
        
        // This method is inherited from AgentBase and is used to create a GUI
        // object. This object is then returned and added to the agent view by the
        // top level implementation.

        public override System.Windows.Forms.Control CreateControl(DriverControlType controlType)
        {
            switch (controlType)
            {
                case DriverControlType.Events:
                    return new EventsControl(this);

                case DriverControlType.Commands:
                    return new CommandsControl(this);

                case DriverControlType.View:
                    return new ViewControl(this);

                case DriverControlType.Navigation:
                    return new NavigationControl(this);

                default:
                    return null;
            }
        }
        
        /// <summary>
        /// Gets a list of Macros from the driver
        /// </summary>
        internal List<Macro> GetMacros()
        {
            DriverCommand cmd = new DriverCommand("GET_MACROS");
            // An empty or null reply gives an empty list rather than an error.
            string xml = DataToDriverEx(cmd.Data);
            List<Macro> macros = new List<Macro>();
            if (!string.IsNullOrEmpty(xml))
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.LoadXml(xml);
                // Macros keep document order. A macro element without an id or name child throws
                // NullReferenceException, and a non-numeric id makes int.Parse throw
                // FormatException.
                XmlNodeList nodes = xdoc.SelectNodes("//macros/macro");
                foreach (XmlNode node in nodes)
                {
                    int id = int.Parse(node["id"].InnerText);
                    string name = node["name"].InnerText;
                    macros.Add(new Macro(id, name));
                }
            }
            return macros;
        }

        /// <summary>
        /// Triggers the driver to create a new macro
        /// </summary>
        internal int AddMacro(string name)
        {
            DriverCommand cmd = new DriverCommand("ADD_MACRO");
            cmd.AddStaticParameter("name", name);
            string xml = DataToDriverEx(cmd.Data);

            // An empty reply counts as a failure and throws. Listeners are notified only after the
            // reply has loaded as XML.
            if (!string.IsNullOrEmpty(xml))
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.LoadXml(xml);

                // call this to update the navigation control and the code controls
                if (MacroListChanged != null)
                {
                    // This is raised before the new id is read, and handlers rebuild their lists
                    // from the driver. NavigationControl does not subscribe; it rebuilds itself
                    // after the call returns.
                    MacroListChanged();
                }

                // Takes the first id element anywhere in the reply. Convert.ToInt32 throws if its
                // text is not a number.
                return Convert.ToInt32(xdoc.SelectSingleNode("//id").InnerText);
            }
            else
            {
                throw new Exception(
                    "Error adding the macro \"" + name + "\"."
                    );
            }
        }

        /// <summary>
        /// Triggers the driver to delete a macro
        /// </summary>
        internal void DeleteMacro(Macro macro)
        {
            DriverCommand cmd = new DriverCommand("DELETE_MACRO");
            cmd.AddStaticParameter("id", macro.Id);
            // No reply is read here, and MacroListChanged is raised after the call whatever the
            // driver did.
            DataToDriver(cmd.Data);

            // call this to update the navigation control and the code controls
            if (MacroListChanged != null)
            {
                MacroListChanged();
            }
        }

        internal void ExecuteMacro(Macro macro)
        {
            DataToDriver(BuildExecuteMacro(macro).Data);
        }

        /// <summary>
        /// The same command runs a macro directly and is handed to scripts as command data by
        /// CommandsControl, so a change here affects both.
        /// </summary>
        internal DriverCommand BuildExecuteMacro(Macro macro)
        {
            DriverCommand cmd = new DriverCommand("EXECUTE_MACRO");
            cmd.OwnerId = macro.Id;
            cmd.OwnerType = "agent";
            cmd.AddStaticParameter("id", macro.Id);

            return cmd;
        }
        #endregion
        #endregion Overridables

        #region Agent Identity Info

        private static readonly string AgentName = "selnevex_macros";
        private static readonly string DriverName = "Macros";
        private static readonly string AgentTitle = "selnevex_macros";
        private Macro m_selectedMacro = null;

        #endregion Agent Identity Info

    }
}
