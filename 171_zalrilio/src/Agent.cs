/*
 * Connects the designer to a driver that keeps named timers: it builds timer commands with
 * DriverCommand, sends them, parses the XML replies and driver notifications, and publishes
 * changes through three internal events. Timer state is read from the driver only in GetTimers,
 * and GetEvents and CommandsControl both work from the Timer objects it returns. The Build methods
 * only produce command or conditional data, while StartTimer, StopTimer and the other verbs send
 * that same data at once. AddTimer and DeleteTimer raise TimerListChanged after the driver call,
 * and CommandsControl reloads its timer list when that happens.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Common;
using System.Xml;

namespace zalrilio
{
    /// <summary>
    /// Agent for timers. Each control it creates receives this instance, and the agent keeps the
    /// timer most recently passed to FireSelectedItemChanged.
    /// </summary>
    public class Agent : AgentBase
    {
        /// <summary>
        /// Raised by FireSelectedItemChanged after the new selection is stored, so a handler that
        /// reads SelectedTimer sees the new value.
        /// </summary>
        internal event SelectedTimerChangedHandler SelectedTimerChanged;
        /// <summary>
        /// Raised after AddTimer gets a non-empty reply and after every DeleteTimer call.
        /// </summary>
        internal event TimerListChangedHandler TimerListChanged;
        /// <summary>
        /// Raised by OnDataFromDriver with the id and millisecond offset read from a driver
        /// notification.
        /// </summary>
        internal event TimerStatusChangedHandler TimerStatusChanged;

        /// <summary>
        /// Backing field for SelectedTimer; it stays null until FireSelectedItemChanged is first
        /// called.
        /// </summary>
        private Timer m_selectedTimer;

        public Agent() :
            base("120", "Timer", "zalrilio")
        {
        }

        /// <summary>
        /// Builds six events per timer, each in its own block of 100000: expired, started, stopped,
        /// reset, paused and resumed add 100000 through 600000 to the timer id, and the event name
        /// uses the same number. For timer id 7 this gives 100007 "timerEvent100007" up to 600007
        /// "timerEvent600007". Codes stay unique across timers only while ids are below 100000. The
        /// list is rebuilt from GetTimers on each call, so it follows the driver's current timers,
        /// and it is empty when there are none.
        /// </summary>
        public override DriverEventList GetEvents()
        {
            DriverEventList eventList = new DriverEventList();

            List<Timer> timerList = GetTimers();
            foreach (Timer timer in timerList)
            {
                eventList.Add(new DriverEvent(timer.Id + 100000,
                    string.Format("timerEvent{0}", (timer.Id + 100000)),
                    string.Format("When Timer '{0}' expires", timer.Name)));
                eventList.Add(new DriverEvent(timer.Id + 200000,
                    string.Format("timerEvent{0}", (timer.Id + 200000)),
                    string.Format("When Timer '{0}' has been started", timer.Name)));
                eventList.Add(new DriverEvent(timer.Id + 300000,
                    string.Format("timerEvent{0}", (timer.Id + 300000)),
                    string.Format("When Timer '{0}' has been stopped", timer.Name)));
                eventList.Add(new DriverEvent(timer.Id + 400000,
                    string.Format("timerEvent{0}", (timer.Id + 400000)),
                    string.Format("When Timer '{0}' has been reset", timer.Name)));
                eventList.Add(new DriverEvent(timer.Id + 500000,
                    string.Format("timerEvent{0}", (timer.Id + 500000)),
                    string.Format("When Timer '{0}' has been paused", timer.Name)));
                eventList.Add(new DriverEvent(timer.Id + 600000,
                    string.Format("timerEvent{0}", (timer.Id + 600000)),
                    string.Format("When Timer '{0}' has been resumed", timer.Name)));
            }

            return eventList;
        }

        /// <summary>
        /// Handles a notification from the driver. Null or empty text is ignored. Otherwise the
        /// first event element anywhere in the document must carry integer id and offset
        /// attributes, which are passed to TimerStatusChanged listeners. If the element or either
        /// attribute is missing, the method throws before any listener runs.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            if (!string.IsNullOrEmpty(xml))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);

                XmlNode eventNode = doc.SelectSingleNode("//event");
                int id = Convert.ToInt32(eventNode.Attributes["id"].Value);
                int timeOffsetInMs = Convert.ToInt32(eventNode.Attributes["offset"].Value);

                if (TimerStatusChanged != null)
                {
                    TimerStatusChanged(id, timeOffsetInMs);
                }
            }
        }

        internal Timer SelectedTimer
        {
            get
            {
                return m_selectedTimer;
            }
        }

        /// <summary>
        /// Stores the timer before raising SelectedTimerChanged, so handlers that read
        /// SelectedTimer see the new value. A null argument is accepted and clears the selection.
        /// </summary>
        internal void FireSelectedItemChanged(Timer timer)
        {
            m_selectedTimer = timer;

            if (SelectedTimerChanged != null)
            {
                SelectedTimerChanged();
            }
        }

        public override string SmallImage
        {
            get { return @"devices_sm\c4.gif"; }
        }

        public override string LargeImage
        {
            get { return @"devices_lg\c4.gif"; }
        }

        /// <summary>
        /// Reports the five control types that CreateControl can build. The two switches must list
        /// the same cases, because any other type gives false here and null there.
        /// </summary>
        public override bool HasControl(DriverControlType controlType)
        {
            switch (controlType)
            {
                case DriverControlType.Events:
                case DriverControlType.Commands:
                case DriverControlType.Conditionals:
                case DriverControlType.View:
                case DriverControlType.Navigation:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Each control gets this agent so it can query timers and build command data; the
        /// conditionals control is also told that it edits Conditional items.
        /// </summary>
        public override Control CreateControl(DriverControlType controlType)
        {
            switch (controlType)
            {
                case DriverControlType.Navigation:
                    return new NavigationControl(this);
                case DriverControlType.View:
                    return new ViewControl(this);
                case DriverControlType.Commands:
                    return new CommandsControl(this);
                case DriverControlType.Conditionals:
                    return new ConditionalsControl(this, CodeItemType.Conditional);
                case DriverControlType.Events:
                    return new EventsControl(this);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Sends the GetTimers command and parses the reply. Each timer element under the first
        /// timers element becomes one Timer, and other child nodes, such as text or comments, are
        /// skipped. An empty reply gives an empty list.
        /// </summary>
        internal List<Timer> GetTimers()
        {
            DriverCommand command = new DriverCommand("GetTimers");
            string xml = DataToDriverEx(command.Data);

            List<Timer> timerList = new List<Timer>();

            if (!string.IsNullOrEmpty(xml))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);

                XmlNode timersNode = doc.SelectSingleNode("//timers");
                foreach (XmlNode timerNode in timersNode)
                {
                    if (timerNode.Name == "timer")
                    {
                        // These defaults apply when an attribute is absent. The id stays -1, so a
                        // timer element without an id is dropped below.
                        int id = -1;
                        string name = string.Empty;
                        int timeval = 0;
                        bool repeating = false;
                        bool isRunning = false;
                        bool isExpired = false;
                        int pausedRemaining = 0;
                        // Attributes are matched by name and unknown ones are ignored; each flag
                        // attribute counts any nonzero integer as true. For id="3" name="Lobby"
                        // timeval="5000" repeating="1" status="0" the result is Timer(3, "Lobby",
                        // 5000, true, false, false, 0).
                        foreach (XmlNode node in timerNode.Attributes)
                        {
                            if (node.Name == "id")
                            {
                                id = Convert.ToInt32(timerNode.Attributes["id"].Value);
                            }
                            else if (node.Name == "name")
                            {
                                name = timerNode.Attributes["name"].Value;
                            }
                            else if (node.Name == "timeval")
                            {
                                timeval = Convert.ToInt32(timerNode.Attributes["timeval"].Value);
                            }
                            else if (node.Name == "repeating")
                            {
                                repeating = (Convert.ToInt32(timerNode.Attributes["repeating"].Value) != 0);
                            }
                            else if (node.Name == "status")
                            {
                                isRunning = (Convert.ToInt32(timerNode.Attributes["status"].Value) != 0);
                            }
                            else if (node.Name == "expired")
                            {
                                isExpired = (Convert.ToInt32(timerNode.Attributes["expired"].Value) != 0);
                            }
                            else if (node.Name == "paused_remaining")
                            {
                                pausedRemaining = Convert.ToInt32(timerNode.Attributes["paused_remaining"].Value);
                            }
                        }

                        // Only elements with a non-negative id are kept, so each returned Timer
                        // has an id that the other commands can use.
                        if (id >= 0)
                        {
                            timerList.Add(new Timer(id, name, timeval, repeating, isRunning, isExpired, pausedRemaining));
                        }
                    }
                }
            }

            return timerList;
        }

        /// <summary>
        /// Sends AddTimer with the name, the interval and the repeating flag as 1 or 0, and returns
        /// the id from the first id element of the reply. TimerListChanged runs before the return,
        /// so listeners such as CommandsControl reload their lists before the caller sees the id.
        /// An empty reply throws, with the timer name in the message.
        /// </summary>
        internal int AddTimer(string name, int interval, bool repeating)
        {
            DriverCommand command = new DriverCommand("AddTimer");
            command.AddStaticParameter("name", name);
            command.AddStaticParameter("timeval", interval);
            command.AddStaticParameter("repeating", (repeating) ? 1 : 0);

            string xml = DataToDriverEx(command.Data);
            if (!string.IsNullOrEmpty(xml))
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);

                if (TimerListChanged != null)
                {
                    TimerListChanged();
                }

                return Convert.ToInt32(doc.SelectSingleNode("//id").InnerText);
            }

            throw new Exception("Error adding the timer \"" + name + "\".");
        }

        /// <summary>
        /// Sends DeleteTimer for the timer's id and raises TimerListChanged without checking any
        /// reply.
        /// </summary>
        internal void DeleteTimer(Timer timer)
        {
            DriverCommand command = new DriverCommand("DeleteTimer");
            command.AddStaticParameter("id", timer.Id);
            DataToDriver(command.Data);

            if (TimerListChanged != null)
            {
                TimerListChanged();
            }
        }

        /// <summary>
        /// Sends the timer's current id, name, interval and repeating flag. It raises no
        /// TimerListChanged, so list views are not reloaded by this call.
        /// </summary>
        internal void ModifyTimer(Timer timer)
        {
            DriverCommand command = new DriverCommand("ModifyTimer");
            command.AddStaticParameter("id", timer.Id);
            command.AddStaticParameter("name", timer.Name);
            command.AddStaticParameter("timeval", timer.Interval);
            command.AddStaticParameter("repeating", (timer.Repeating) ? 1 : 0);

            DataToDriver(command.Data);
        }

        /// <summary>
        /// StartTimer, StopTimer, RestartTimer, ResetTimer, PauseTimer and ResumeTimer each send at
        /// once the same data their Build method returns, so a command run directly matches one
        /// stored through CommandsControl.
        /// </summary>
        internal void StartTimer(Timer timer)
        {
            DataToDriver(BuildStartTimerCommand(timer));
        }

        /// <summary>
        /// Each Build method marks the command as owned by the agent with the timer id and passes
        /// that id as the only parameter. CommandsControl hands this data to the designer through
        /// CodeItemChanged instead of sending it.
        /// </summary>
        internal string BuildStartTimerCommand(Timer timer)
        {
            DriverCommand command = new DriverCommand("StartTimer");
            command.OwnerId = timer.Id;
            command.OwnerType = "agent";
            command.AddStaticParameter("id", timer.Id);

            return command.Data;
        }

        internal void StopTimer(Timer timer)
        {
            DataToDriver(BuildStopTimerCommand(timer));
        }

        internal string BuildStopTimerCommand(Timer timer)
        {
            DriverCommand command = new DriverCommand("StopTimer");
            command.OwnerId = timer.Id;
            command.OwnerType = "agent";
            command.AddStaticParameter("id", timer.Id);

            return command.Data;
        }

        internal void RestartTimer(Timer timer)
        {
            DataToDriver(BuildRestartTimerCommand(timer));
        }

        internal void ResetTimer(Timer timer)
        {
            DataToDriver(BuildResetTimerCommand(timer));
        }

        internal void PauseTimer(Timer timer)
        {
            DataToDriver(BuildPauseTimerCommand(timer));
        }

        internal void ResumeTimer(Timer timer)
        {
            DataToDriver(BuildResumeTimerCommand(timer));
        }

        internal string BuildRestartTimerCommand(Timer timer)
        {
            DriverCommand command = new DriverCommand("RestartTimer");
            command.OwnerId = timer.Id;
            command.OwnerType = "agent";
            command.AddStaticParameter("id", timer.Id);

            return command.Data;
        }

        internal string BuildResetTimerCommand(Timer timer)
        {
            DriverCommand command = new DriverCommand("ResetTimer");
            command.OwnerId = timer.Id;
            command.OwnerType = "agent";
            command.AddStaticParameter("id", timer.Id);

            return command.Data;
        }

        internal string BuildPauseTimerCommand(Timer timer)
        {
            DriverCommand command = new DriverCommand("PauseTimer");
            command.OwnerId = timer.Id;
            command.OwnerType = "agent";
            command.AddStaticParameter("id", timer.Id);

            return command.Data;
        }

        internal string BuildResumeTimerCommand(Timer timer)
        {
            DriverCommand command = new DriverCommand("ResumeTimer");
            command.OwnerId = timer.Id;
            command.OwnerType = "agent";
            command.AddStaticParameter("id", timer.Id);

            return command.Data;
        }

        /// <summary>
        /// The four conditional builders differ only in the keyword RUNNING, STOPPED, PAUSED or
        /// EXPIRED. Each one uses the timer id both as the conditional id and as an INTEGER
        /// parameter, and carries the caller's description.
        /// </summary>
        internal string BuildTimerRunningConditional(Timer timer, string description)
        {
            DriverConditional conditional = new DriverConditional(timer.Id, "RUNNING", description);
            conditional.OwnerId = timer.Id;
            conditional.OwnerType = "agent";
            conditional.AddStaticParameter("id", "INTEGER", timer.Id.ToString());

            return conditional.Data;
        }

        internal string BuildTimerNotRunningConditional(Timer timer, string description)
        {
            DriverConditional conditional = new DriverConditional(timer.Id, "STOPPED", description);
            conditional.OwnerId = timer.Id;
            conditional.OwnerType = "agent";
            conditional.AddStaticParameter("id", "INTEGER", timer.Id.ToString());

            return conditional.Data;
        }

        internal string BuildTimerPausedConditional(Timer timer, string description)
        {
            DriverConditional conditional = new DriverConditional(timer.Id, "PAUSED", description);
            conditional.OwnerId = timer.Id;
            conditional.OwnerType = "agent";
            conditional.AddStaticParameter("id", "INTEGER", timer.Id.ToString());

            return conditional.Data;
        }

        internal string BuildTimerExpiredConditional(Timer timer, string description)
        {
            DriverConditional conditional = new DriverConditional(timer.Id, "EXPIRED", description);
            conditional.OwnerId = timer.Id;
            conditional.OwnerType = "agent";
            conditional.AddStaticParameter("id", "INTEGER", timer.Id.ToString());

            return conditional.Data;
        }

        /// <summary>
        /// Reuses the ModifyTimer command but sends only the id and timeval, leaving out name and
        /// repeating. CommandsControl passes the interval in milliseconds, for example 90000 for
        /// 00:01:30.
        /// </summary>
        internal string BuildChangeIntervalCommand(Timer timer, int interval)
        {
            DriverCommand command = new DriverCommand("ModifyTimer");
            command.OwnerId = timer.Id;
            command.OwnerType = "agent";
            command.AddStaticParameter("id", "INTEGER", timer.Id.ToString());

            int intervalAsInt = 0;
            // An int turned into text always parses back, so intervalAsInt equals interval.
            Int32.TryParse(interval.ToString(), out intervalAsInt);

            command.AddStaticParameter("timeval", intervalAsInt);

            return command.Data;
        }
    }
}
