/*
 * Provides the designer-side agent for email notifications. It reports which designer panels it
 * supports and builds each one, handing it this agent so the panels share one instance. It
 * declares the single event the agent can raise. It exposes the template events that panels
 * subscribe to and the Fire methods that raise them. It also holds the address check used before a
 * send command is accepted.
 */
using System;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;
using System.Text.RegularExpressions;

namespace zendatro
{
    internal delegate void TemplateSelectionChangedHandler(object item);
    internal delegate void TemplateChangedHandler();
    internal delegate void TemplateListChangedHandler();

    public class Agent : AgentBase
    {
        internal event TemplateSelectionChangedHandler OnTemplateChanged;
        internal event TemplateChangedHandler OnTemplateListChanged;
        internal event TemplateListChangedHandler OnListEmpty;

        public Agent() : base("113", "Email Notification", "zendatro") { }

        public override DriverEventList GetEvents()
        {
            DriverEventList eventList = new DriverEventList();

            // This is the only event the agent reports, under id 0x0001.
            eventList.Add(new DriverEvent(0x0001, "emailEvent", "When email notification is sent"));

            return eventList;
        }

        /// <summary>
        /// Driver data reaching this agent is ignored.
        /// </summary>
        public override void OnDataFromDriver(string xml) { }

        public override string SmallImage { get { return ("devices_sm\\c4.gif"); } }
        public override string LargeImage { get { return "devices_sm\\c4.gif"; } }

        /// <summary>
        /// Each Fire method raises its event only when a handler is attached, so firing with no
        /// subscribers does nothing.
        /// </summary>
        internal void FireTemplateSelectionChanged(object item)
        {
            if (OnTemplateChanged != null)
            {
                OnTemplateChanged(item);
            }
        }
        internal void FireListisEmpty()
        {
            if (OnListEmpty != null)
            {
                OnListEmpty();
            }
        }

        internal void FireTemplateListChanged()
        {
            if (OnTemplateListChanged != null)
            {
                OnTemplateListChanged();
            }
        }

        /// <summary>
        /// Reports true for exactly the four control types that CreateControl can build, and false
        /// for any other type.
        /// </summary>
        public override bool HasControl(DriverControlType controlType)
        {
            bool retVal = false;

            switch (controlType)
            {
                case DriverControlType.AgentNavigation:
                    retVal = true;
                    break;
                case DriverControlType.AgentView:
                    retVal = true;
                    break;
                case DriverControlType.Commands:
                    retVal = true;
                    break;
                case DriverControlType.Events:
                    retVal = true;
                    break;
                default:
                    retVal = false;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Each control receives this agent, so it can send driver commands and subscribe to the
        /// template events; any other type yields null.
        /// </summary>
        public override System.Windows.Forms.Control CreateControl(DriverControlType controlType)
        {
            Control retVal = null;

            switch (controlType)
            {
                case DriverControlType.AgentNavigation:
                    retVal = new zendatro.NavigationControl(this);
                    break;
                case DriverControlType.AgentView:
                    retVal = new zendatro.ViewControl(this);
                    break;
                case DriverControlType.Commands:
                    retVal = new zendatro.CommandsControl(this);
                    break;
                case DriverControlType.Events:
                    retVal = new zendatro.EventsControl(this);
                    break;
                default:
                    retVal = null;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Accepts a list of addresses separated by commas, semicolons or colons, and returns false
        /// for null or empty input.
        /// </summary>
        public static bool ValidateEmailAddress(string to)
        {
            bool retVal = false;

            if (!string.IsNullOrEmpty(to))
            {
                string[] toList = to.Split(new char[] { ',', ';', ':' });

                if (toList.Length > 0)
                {
                    retVal = true;
                    // Starts from true and drops to false on the first bad entry, so one bad
                    // address fails the whole list.
                    foreach (string key in toList)
                    {
                        if (!string.IsNullOrEmpty(key))
                        {
                            if (!Regex.Match(key.Trim(), @"^.+@[a-zA-Z0-9-]+(\.[a-zA-Z0-9-]+)+$").Success)
                            {
                                retVal = false;
                                break;
                            }
                        }
                    }
                }
            }

            return retVal;
        }

    }
}
