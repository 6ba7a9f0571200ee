/*
 * Declares the contract for an agent that queues drivers for verification and update and evaluates
 * whether a new driver file may replace an existing one. Each evaluation comes back as an
 * UpdateEvaluation. An UpdateEvaluation can be filled from an XML element whose children give the
 * driver name, update code, message, and the update, overwrite-prompt and restart flags with their
 * messages. IDriverUpdateAgentV2 adds a queueing overload that carries a restart choice per
 * driver.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Quasario.Designer.Interfaces
{
    public interface IDriverUpdateAgent
    {
        void AddDriverToVerify(string currentDriverFile, string newDriverFile, string newDriverXml);

        void AddDriverToVerify(string currentDriverFile, string newDriverPath);

        void AddDriverToVerify(string newDriverPath);

        UpdateEvaluation VerifyDriver(string newDriverPath, string currentDriverFile);

        List<UpdateEvaluation> VerifyDrivers();

        UpdateEvaluation EvaluateUpdateDriver(string existingDriverFile, string newDriverFile, string configInfoXml);

        void UpdateDriver(string driverName, bool restartAfterUpdate);

        void AddDriverToUpdate(string driverName);

        void UpdateDrivers(bool restartDirector);
    }

    /// <summary>
    /// IDriverUpdateAgentV2 does not extend IDriverUpdateAgent, so a class that offers both must
    /// declare both.
    /// </summary>
    public interface IDriverUpdateAgentV2
    {
        void AddDriverToUpdate(string driverName, bool restartDirector);
    }

    public class UpdateEvaluation
    {
        public string FileName { get; set; }
        public string UpdateCode { get; set; }

        public string UpdateMessage { get; set; }

        public bool CanUpdateDriver { get; set; }

        public bool PromptOverwrite { get; set; }

        public string PromptOverwriteMessage { get; set; }

        public bool RequiresRestart { get; set; }

        public string RequiresRestartMessage { get; set; }

        public UpdateEvaluation() { }

        /// <summary>
        /// A null element leaves every property at its default: null strings and false flags.
        /// </summary>
        public UpdateEvaluation(XElement updateEvalxml)
        {
            if (updateEvalxml != null)
            {
                FromXml(updateEvalxml);
            }
        }

        /// <summary>
        /// Each child element is read only when it is present and non-empty, so a missing or empty
        /// element keeps the property's current value rather than clearing it.
        /// </summary>
        private void FromXml(XElement updateEvalxml)
        {
            if (updateEvalxml == null)
            {
                return;
            }
            if (updateEvalxml.Element("driver_name") != null)
            {
                if (!string.IsNullOrEmpty(updateEvalxml.Element("driver_name").Value))
                {
                    FileName = updateEvalxml.Element("driver_name").Value;
                }
            }
            if (updateEvalxml.Element("update_code") != null)
            {
                if (!string.IsNullOrEmpty(updateEvalxml.Element("update_code").Value))
                {
                    UpdateCode = updateEvalxml.Element("update_code").Value;
                }
            }
            if (updateEvalxml.Element("update_message") != null)
            {
                if (!string.IsNullOrEmpty(updateEvalxml.Element("update_message").Value))
                {
                    UpdateMessage = updateEvalxml.Element("update_message").Value;
                }
            }
            if (updateEvalxml.Element("can_update_driver") != null)
            {
                if (!string.IsNullOrEmpty(updateEvalxml.Element("can_update_driver").Value))
                {
                    // Convert.ToBoolean accepts "true" or "false" in any letter case and trims
                    // surrounding whitespace; other text such as "1" throws a FormatException,
                    // which propagates out of the constructor.
                    CanUpdateDriver = System.Convert.ToBoolean(updateEvalxml.Element("can_update_driver").Value);
                }
            }
            // The overwrite and restart elements are read only when can_update_driver parsed to
            // true; otherwise those properties stay false and null even if the XML has them.
            if (CanUpdateDriver)
            {
                if (updateEvalxml.Element("prompt_overwrite") != null)
                {
                    if (!string.IsNullOrEmpty(updateEvalxml.Element("prompt_overwrite").Value))
                    {
                        PromptOverwrite = System.Convert.ToBoolean(updateEvalxml.Element("prompt_overwrite").Value);
                    }
                }
                // The message is read only when its flag is true: prompt_overwrite "false" with a
                // message present leaves PromptOverwriteMessage null.
                if (PromptOverwrite)
                {
                    if (updateEvalxml.Element("prompt_overwrite_message") != null)
                    {
                        if (!string.IsNullOrEmpty(updateEvalxml.Element("prompt_overwrite_message").Value))
                        {
                            PromptOverwriteMessage = updateEvalxml.Element("prompt_overwrite_message").Value;
                        }
                    }
                }
                if (updateEvalxml.Element("requires_restart") != null)
                {
                    if (!string.IsNullOrEmpty(updateEvalxml.Element("requires_restart").Value))
                    {
                        RequiresRestart = System.Convert.ToBoolean(updateEvalxml.Element("requires_restart").Value);
                    }
                }
                // requires_restart_message follows the same gating as the overwrite prompt and is
                // ignored unless requires_restart is true.
                if (RequiresRestart)
                {
                    if (updateEvalxml.Element("requires_restart_message") != null)
                    {
                        if (!string.IsNullOrEmpty(updateEvalxml.Element("requires_restart_message").Value))
                        {
                            RequiresRestartMessage = updateEvalxml.Element("requires_restart_message").Value;
                        }
                    }
                }
            }
        }
    }
}
