using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Designer.Interfaces;
using Ionic.Zip;
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Linq;

namespace selnevex_driverupdate
{
    /// <summary>
    /// Plug-in agent that talks to its controller-side driver through DriverCommand messages. Calls
    /// that read a reply use DataToDriverEx, and one-way calls use DataToDriver.
    /// </summary>
    public class Agent : AgentBase, IDriverUpdateAgent, IDriverUpdateAgentV2
    {
        public event EventHandlerDataChanged OnDatachanged;

        // store a list of drivers to verify to allow verifying all at once
        private List<VerifyUpdate> verifyUpdateList_;

        // store a list of drivers to update to allow updating all at once
        private List<DriverUpdate> driverUpdateList_;

        public Agent() : base("DriverUpdateAgent", "Driver Update", "selnevex_driverupdate")
        {
            verifyUpdateList_ = new List<VerifyUpdate>();
            driverUpdateList_ = new List<DriverUpdate>();
        }

        /// <summary>
        /// The agent is built in, so users can neither add it nor remove it.
        /// </summary>
        public override bool AllowUserToAdd
        {
            get
            {
                return false;
            }
        }

        public override bool AllowUserToDelete
        {
            get
            {
                return false;  // Never allow a user to delete this
            }
        }

        public override string SmallImage
        {
            get
            {
                return "devices_sm\\c4.gif";
            }
        }

        public override string LargeImage
        {
            get
            {
                return "devices_sm\\c4.gif";
            }
        }

        public override DriverEventList GetEvents()
        {
            DriverEventList drivercategories = new DriverEventList();

            return drivercategories;
        }

        /// <summary>
        /// Parses a pushed driver list and passes it to OnDatachanged. Empty input, malformed XML
        /// or an "error" child returns without raising the event, so subscribers keep their last
        /// list.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            List<AutoUpdateDriver> autoUpdateDrivers = new List<AutoUpdateDriver>();
            if (!string.IsNullOrEmpty(xml))
            {
                XElement driversElement = null;

                try
                {
                    driversElement = XElement.Parse(xml);
                }
                catch (XmlException)
                {
                    return;
                }

                if (driversElement == null)
                {
                    return;
                }

                // A reply with an "error" element is dropped without reporting anything.
                if (driversElement.Element("error") != null)
                {
                    return;
                }

                // A reply without both a "drivers" and an "agents" element is dropped.
                if (driversElement.Element("drivers") == null || driversElement.Element("agents") == null)
                {
                    return;
                }

                // Parse the driver elements
                try
                {
                    // Both sections are present here. Drivers are listed before agents in the result.
                    foreach (XElement d in from d in driversElement.Element("drivers").Elements("driver") select d)
                    {
                        try
                        {
                            // Parse the actual element into an autoupdatable driver.
                            autoUpdateDrivers.Add(new AutoUpdateDriver(d));
                        }
                        catch
                        {
                            // Someone got fancy and I couldn't parse the driver element
                            // for some reason.  We may not have updated, but at least we
                            // won't crash
                            continue;
                        }
                    }

                    // Parse the agent elements
                    foreach (XElement a in from a in driversElement.Element("agents").Elements("driver") select a)
                    {
                        try
                        {
                            // Parse the actual element into an autoupdatable driver.
                            autoUpdateDrivers.Add(new AutoUpdateDriver(a));
                        }
                        catch
                        {
                            // Someone got fancy and I couldn't parse the driver element
                            // for some reason.  We may not have updated, but at least we
                            // won't crash
                            continue;
                        }
                    }
                }
                catch (XmlException)
                {
                    return;
                }

                // Got the list of drivers, actually send it on to the representor for display
                if (OnDatachanged != null)
                {
                    // The event fires even when both sections are present but empty, so
                    // subscribers see an empty list rather than no call.
                    OnDatachanged.Invoke(autoUpdateDrivers);
                }
            }
        }

        /// <summary>
        /// Only the custom configurator is offered. CreateControl supplies it as a
        /// ManageDriversControl.
        /// </summary>
        public override bool HasControl(DriverControlType controlType)
        {
            bool bret = false;
            switch (controlType)
            {
                case DriverControlType.Properties:
                    {
                        bret = false;
                        break;
                    }
                case DriverControlType.Configuration:
                    {
                        bret = true;
                        break;
                    }
                case DriverControlType.Control:
                    {
                        bret = false;
                        break;
                    }
                case DriverControlType.Identify:
                    {
                        bret = false;
                        break;
                    }
                default:
                    bret = false;
                    break;
            }
            return bret;
        }

        public override System.Windows.Forms.Control CreateControl(DriverControlType controlType)
        {
            System.Windows.Forms.Control ctl = null;

            switch (controlType)
            {
                case DriverControlType.Properties:
                    {
                        ctl = null;
                        break;
                    }
                case DriverControlType.Configuration:
                    {
                        ctl = new ManageDriversControl(this);
                        break;
                    }
                case DriverControlType.Control:
                    {
                        ctl = null;
                        break;
                    }
                default:
                    ctl = null;
                    break;
            }
            return ctl;
        }

        /// <summary>
        /// Sends the flag as the lowercase text "true" or "false". GetState reads it back with
        /// Convert.ToBoolean.
        /// </summary>
        internal void SetState(bool enabled)
        {
            DriverCommand cmd = new DriverCommand("SET_STATE");

            cmd.AddStaticParameter("auto_update_enabled", enabled ? "true" : "false");

            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Treats an empty reply, malformed XML, a missing element or text that is not a boolean as
        /// disabled. For example, a reply of
        /// &lt;r&gt;&lt;auto_update_enabled&gt;True&lt;/auto_update_enabled&gt;&lt;/r&gt; gives
        /// true.
        /// </summary>
        internal bool GetState()
        {
            DriverCommand cmd = new DriverCommand("GET_STATE");
            string xml = DataToDriverEx(cmd.Data);

            if (string.IsNullOrEmpty(xml))
            {
                return false;
            }
            try
            {
                return Convert.ToBoolean(XElement.Parse(xml).Element("auto_update_enabled").Value);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Always sends Force=true, so the driver is asked to run the update now rather than wait
        /// for its own schedule.
        /// </summary>
        internal void Execute()
        {
            DriverCommand cmd = new DriverCommand("EXECUTE_AUTO_UPDATE");
            cmd.AddStaticParameter("Force", "true");

            DataToDriver(cmd.Data);
        }

        /// <summary>
        /// Unlike OnDataFromDriver, a missing "drivers" or "agents" section is skipped here, and an
        /// empty list is returned on any parse failure.
        /// </summary>
        internal List<AutoUpdateDriver> GetSetup()
        {
            DriverCommand cmd = new DriverCommand("GET_SETUP");

            List<AutoUpdateDriver> autoUpdateDrivers = new List<AutoUpdateDriver>();
            string xml = DataToDriverEx(cmd.Data);

            if (!string.IsNullOrEmpty(xml))
            {
                XElement driversElement = null;

                try
                {
                    driversElement = XElement.Parse(xml);
                }
                catch (XmlException)
                {
                    return autoUpdateDrivers;
                }
                if (driversElement == null)
                {
                    return autoUpdateDrivers;
                }
                if (driversElement.Element("drivers") != null)
                {
                    foreach (XElement d in from d in driversElement.Element("drivers").Elements("driver") select d)
                    {
                        // The constructor never returns null, so the null test and the try around
                        // Add never change the result. An exception from parsing a bad entry
                        // escapes this method.
                        AutoUpdateDriver driver = new AutoUpdateDriver(d);

                        if (driver != null)
                        {
                            try
                            {
                                autoUpdateDrivers.Add(driver);
                            }
                            catch
                            {
                                continue;

                            }
                        }
                    }
                }

                if (driversElement.Element("agents") != null)
                {
                    foreach (XElement d in from d in driversElement.Element("agents").Elements("driver") select d)
                    {
                        AutoUpdateDriver driver = new AutoUpdateDriver(d);

                        if (driver != null)
                        {
                            try
                            {
                                autoUpdateDrivers.Add(driver);
                            }
                            catch
                            {
                                continue;

                            }
                        }
                    }
                }
            }

            return autoUpdateDrivers;
        }

        /// <summary>
        /// The exclude string is passed through unchanged. Its format is set by the driver that
        /// reads it.
        /// </summary>
        internal void SetExclude(string excludeStr)
        {
            DriverCommand cmd = new DriverCommand("SET_EXCLUDE");
            cmd.AddStaticParameter("exclude", excludeStr);

            DataToDriver(cmd.Data);
        }

        //  Gets the driver.xml from a .c4i, .c4t, or .c4z
        // as a string
        private string GetConfigInfo(string fileName)
        {
            string result = string.Empty;
            // Open the file as a c4i or zip file and extract driver.xml data
            try
            {
                // .c4i and .c4t files are read whole as the driver XML. A .c4z is a zip that must
                // contain an entry named "driver.xml".
                if ((Path.GetExtension(fileName).ToLower() == ".c4i") ||
                    (Path.GetExtension(fileName).ToLower() == ".c4t"))
                {
                    result = File.ReadAllText(fileName);
                }
                else if ((Path.GetExtension(fileName).ToLower() == ".c4z"))
                {
                    using (ZipFile zip = new ZipFile(fileName))
                    {
                        // A .c4z with no "driver.xml" entry makes the indexer return null. The
                        // resulting exception is caught below, and an empty string is returned.
                        using (Stream zipStream = zip["driver.xml"].OpenReader())
                        {
                            result = new StreamReader(zipStream).ReadToEnd();
                        }
                    }
                }
                else  // bad file type
                {
                    return result;
                }
            }
            catch(Exception)
            {
                // Any I/O or zip failure gives an empty string, so the caller queues the driver
                // with empty XML instead of failing.
                return result;
            }

            return result;
        }

        // Add a driver to verify
        // currentDriverFile - the C:/path/driver.c4z that will be replaced
        // newDriverFile - the C:/path/newdriver.c4z that is being updated to
        // newDriverXml - the driver.xml data of the new driver
        public void AddDriverToVerify(string currentDriverFile, string newDriverFile, string newDriverXml)
        {
            VerifyUpdate verifyUpdate = new VerifyUpdate(currentDriverFile, newDriverFile, newDriverXml);
            verifyUpdateList_.Add(verifyUpdate);
        }

        // Add a driver to verify
        // currentDriverFile - the driver that will be replaced
        // newDriverPath - the path of the new driver file, ex: C:/path/newdriver.c4z
        public void AddDriverToVerify(string currentDriverFile, string newDriverPath)
        {
            FileInfo fileDetails = new FileInfo(newDriverPath);
            string newDriverFile = fileDetails.Name;
            string configInfo = GetConfigInfo(newDriverPath);
            AddDriverToVerify(currentDriverFile, newDriverFile, configInfo);
        }

        // Add a driver to verify when not installed
        // newDriverPath - the path of the new driver file, ex: C:/path/newdriver.c4z
        public void AddDriverToVerify(string newDriverPath)
        {
            // the driver is verified using just its file name (drivername.c4z)
            FileInfo fileDetails = new FileInfo(newDriverPath);
            string newDriverFile = fileDetails.Name;
            string configInfo = GetConfigInfo(newDriverPath);
            // With nothing installed, the new file name is used as the current file name too.
            AddDriverToVerify(newDriverFile, newDriverFile, configInfo);
        }

        // Checks for pending update to driver.  Contains
        // information regarding name and version of driver
        // from xml data.
        //
        // verifies for single driver - takes input path of driver and
        // checks for existing one on director
        public UpdateEvaluation VerifyDriver(string newDriverPath, string currentDriverFile)
        {
        	AddDriverToVerify(currentDriverFile, newDriverPath);
            List<UpdateEvaluation> evals = VerifyDrivers();
            if (evals != null && evals.Count > 0)
            {
                return evals.ElementAtOrDefault(0);
            }

            // verify driver failed - could be bad driver or other
            return new UpdateEvaluation();
        }

        // Checks for pending update to driver.  Contains
        // information regarding name and version of driver
        // from xml data.
        //
        // verifies only queued drivers - set up with AddDriverToVerify
        public List<UpdateEvaluation> VerifyDrivers()
        {
            List<UpdateEvaluation> list = new List<UpdateEvaluation>();

            // if drivers were added to the list, verify them
            if (verifyUpdateList_.Count > 0)
            {
                // create a driver list to send to the driver
                XElement xmlVerifyUpdateList = new XElement("drivers");
                foreach (VerifyUpdate verifyUpdate in verifyUpdateList_)
                {
                    // pack up the xml to send to the driver for checking
                    XElement driverComponents = new XElement("driver",
                        new XElement("cur_driver_file", verifyUpdate.CurrentDriverFile),
                        new XElement("new_driver_file", verifyUpdate.NewDriverFile),
                        new XElement("new_driver_xml", verifyUpdate.NewDriverXml));

                    xmlVerifyUpdateList.Add(driverComponents);
                }

                // clear the drivers to verify so we dont, by mistake, verify an older driver
                verifyUpdateList_.Clear();

                DriverCommand cmd = new DriverCommand("EVALUATE_DRIVER");
                cmd.AddStaticParameter("cur_driver_files", xmlVerifyUpdateList.ToString());

                string xml = DataToDriverEx(cmd.Data);

                if (string.IsNullOrEmpty(xml))
                {
                    return null;
                }
                XElement updateXML = null;

                try
                {
                    updateXML = XElement.Parse(xml);
                }
                catch (XmlException)
                {
                    return null;
                }

                if (updateXML == null)
                {
                    return null;
                }

                // parse the resulting list of updates back into a list of UpdateEvaluations
                foreach (XElement e in from e in updateXML.Descendants("driver") select e)
                {
                    UpdateEvaluation update = new UpdateEvaluation(e);
                    list.Add(update);
                }
            }

            return list;
        }

        // Checks for pending update to driver.  Contains
        // information regarding name and version of driver
        // from xml data.
        //
        // requires newDriverFile xml passed in as data
        public UpdateEvaluation EvaluateUpdateDriver(string existingDriverFile, string newDriverFile, string configInfoXml)
        {
            DriverCommand cmd = new DriverCommand("EVALUATE_DRIVER");
            cmd.AddStaticParameter("cur_driver_file", existingDriverFile);
            cmd.AddStaticParameter("new_driver_file", newDriverFile);
            cmd.AddStaticParameter("data", configInfoXml);

            string xml = DataToDriverEx(cmd.Data);

            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }
            XElement updateXML = null;

            try
            {
                updateXML = XElement.Parse(xml);
            }
            catch (XmlException)
            {
                return null;
            }

            if (updateXML == null)
            {
                return null;
            }

            UpdateEvaluation UE = new UpdateEvaluation(updateXML);
            return UE;
        }

        // Update the driver specified (c4z file name) to the director.
        public void UpdateDriver(string driverName, bool restartDirector)
        {
            // wrap up drivers into an xml file to update individually
            XElement xmlDriverUpdate= new XElement("driver_files");

            // pack up the driver data for the driver to execute the update
            XElement driverComponents = new XElement("driver",
                new XElement("driver_name", driverName),
                new XElement("director_restart", restartDirector));

            // add the driver into the xml command
            xmlDriverUpdate.Add(driverComponents);
            // The result of this call is discarded. The XML is built again for the parameter
            // below.
            xmlDriverUpdate.ToString();

            // pack up the fields to send to the driver for updating
            DriverCommand updateCmd = new DriverCommand("UPDATE_DRIVERS");
            updateCmd.AddStaticParameter("driver_files", xmlDriverUpdate.ToString());
            updateCmd.AddStaticParameter("restart_director", restartDirector.ToString());

            // send the driver data to the driver
            DataToDriver(updateCmd.Data);
        }

        // Add a driver to update
        public void AddDriverToUpdate(string driverName)
        {
            // by default dont restart the director
            AddDriverToUpdate(driverName, false);
        }

        // Add a driver to update and specify whether or not to restart the director
        public void AddDriverToUpdate(string driverName, bool restartDirector)
        {
            DriverUpdate driverUpdate = new DriverUpdate(driverName, restartDirector);

            driverUpdateList_.Add(driverUpdate);
        }

        // Update the drivers that have been queued up with
        // AddDriverToUpdate previously
        public void UpdateDrivers(bool restartDirector)
        {
            // if drivers were added to the list, update them
            if (driverUpdateList_.Count > 0)
            {
                // wrap up drivers into an xml file update
                XElement xmlDriverUpdate = new XElement("driver_files");

                foreach(DriverUpdate driverAdded in driverUpdateList_)
                {
                    // see if we were told to restart the director
                    restartDirector |= driverAdded.RestartDirector;

                    // pack up the driver data for the driver to execute the update
                    XElement driverComponents = new XElement("driver",
                        new XElement("driver_name", driverAdded.DriverFile),
                        new XElement("director_restart", driverAdded.RestartDirector));

                    // add the driver into the xml command
                    xmlDriverUpdate.Add(driverComponents);
                }

                // clear the drivers to update so we dont, by mistake, update an older driver
                driverUpdateList_.Clear();

                // pack up the fields to send to the driver for updating
                DriverCommand updateCmd = new DriverCommand("UPDATE_DRIVERS");
                updateCmd.AddStaticParameter("driver_files", xmlDriverUpdate.ToString());
                // bool.ToString gives "True" or "False" with a capital letter, unlike the
                // lowercase values SetState sends.
                updateCmd.AddStaticParameter("restart_director", restartDirector.ToString());
           
                // send the driver data to the driver
                DataToDriver(updateCmd.Data);
            }
        }

        // For evaluating drivers all at once
        private struct VerifyUpdate
        {
            public string CurrentDriverFile;
            public string NewDriverFile;
            public string NewDriverXml;

            public VerifyUpdate(string currentDriverFile, string newDriverFile, string newDriverXml)
            {
                CurrentDriverFile = currentDriverFile;
                NewDriverFile = newDriverFile;
                NewDriverXml = newDriverXml;
            }
        }

        // for storing a list of drivers to be updated
        private struct DriverUpdate
        {
            public string DriverFile;
            public bool RestartDirector;

            public DriverUpdate(string driverFile, bool restartDirector)
            {
                DriverFile = driverFile;
                RestartDirector = restartDirector;
            }
        }
    }
}
