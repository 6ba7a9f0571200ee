/*
 * Registers a designer agent with three fixed name strings and states which designer controls it
 * supplies. The designer calls HasControl to learn which control types exist and CreateControl to
 * build one. Only the Commands and AgentView types produce a control; the command-building logic
 * lives in CommandsControl. The agent exposes no events and ignores data sent from the driver.
 */
using System;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;


namespace brilatix
{
    public class Agent : AgentBase
    {
        public Agent()
            : base("Navigation", "Navigation", "brilatix")
        {
        }

        /// <summary>
        /// Returns a new, empty list on every call, so the agent exposes no events.
        /// </summary>
        public override DriverEventList GetEvents()
        {
            return new DriverEventList();
        }

        public override String SmallImage
        {
            get { return "devices_sm\\c4.gif"; }
        }

        public override String LargeImage
        {
            get { return "devices_sm\\c4.gif"; }
        }

        /// <summary>
        /// Answers true for AgentNavigation, AgentView and Commands; Conditionals and every other
        /// value give false.
        /// </summary>
        public override Boolean HasControl(DriverControlType controlType)
        {
            Boolean ret = false;
            switch (controlType)
            {
                case DriverControlType.AgentNavigation:
                    ret = true;
                    break;
                case DriverControlType.AgentView:
                    ret = true;
                    break;
                case DriverControlType.Commands:
                    ret = true;
                    break;
                case DriverControlType.Conditionals:
                    ret = false;
                    break;
                default:
                    ret = false;
                    break;
            }
            return ret;
        }
		
        /// <summary>
        /// Each call builds a fresh control bound to this agent; any type other than Commands or
        /// AgentView returns null.
        /// </summary>
        public override Control CreateControl(DriverControlType controlType)
        {
            Control ctrl = null;
            switch (controlType)
            {
                case DriverControlType.Commands:
                    return new CommandsControl(this);
                case DriverControlType.AgentView:
                    return new ViewControl(this);
                default:
                    ctrl = null;
                    break;
            }
            return ctrl;
        }

        /// <summary>
        /// Incoming driver XML is ignored.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
        }

    }
}
