/*
 * Holds the programming of one named button: whether it runs nothing, a code or a macro, along
 * with the code number and text, the macro name and a help text. SetFromXmlNode copies these
 * values from child elements of a status node and leaves unchanged any field whose element is
 * absent. DriverStatusCommand turns the current state back into a command whose parameter names
 * are the same element tags. Reading and writing therefore share one set of names.
 */
using System;
using System.Xml;
using Quasario.Common.Driver;

namespace av_gen
{
    public class ProgrammableButton
    {
        /// <summary>
        /// Marks a button with no code; new buttons keep it until a code number is read or set.
        /// </summary>
        public const int c_InvalidCodeNumber = -1;
        public const string c_InvalidName = "";

        /// <summary>
        /// Command name sent by DriverStatusCommand to assign a button's programming.
        /// </summary>
        private const string c_AssignProgrammingStr = "ASSIGN_BUTTON_PROGRAMMING";

        private const string c_ButtonNameTagStr = "ButtonName";
        private const string c_ProgramStatusTagStr = "ProgrammingStatus";
        private const string c_CurrentCodeTagStr = "ExecuteCode";
        private const string c_CurrentCodeStringTagStr = "ExecuteCodeString";
        private const string c_CurrentMacroNameTagStr = "ExecuteMacro";
        private const string c_CurrentHelpStringTagStr = "HelpString";

        /// <summary>
        /// DEFAULT shares the value 0 with NONE, so they are the same value, and the NONE case in a
        /// switch also covers DEFAULT.
        /// </summary>
        public enum ProgrammingStatus
        {
            DEFAULT = NONE,
            NONE = 0,
            CODE = 1,
            MACRO = 2
        };

        private ProgrammingStatus m_CurrentProgrammingStatus = ProgrammingStatus.NONE;
        private string m_ButtonName = c_InvalidName;
        private int m_CurrentCodeNumber = c_InvalidCodeNumber;
        private string m_CurrentCodeString = c_InvalidName;
        private string m_CurrentMacroName = c_InvalidName;
        private string m_CurrentHelpString = c_InvalidName;
 
        /// <summary>
        /// The name is stored as given and sent as the ButtonName parameter; the driver passes its
        /// element tags here.
        /// </summary>
        public ProgrammableButton(string ButtonName)
        {
            m_ButtonName = ButtonName;
        }

        public void SetFromXmlNode(System.Xml.XmlNode StatusNode)
        {
            // A bare name in SelectSingleNode matches only direct child elements of StatusNode.
            XmlNode programmingStatusNode = StatusNode.SelectSingleNode(c_ProgramStatusTagStr);
            if (programmingStatusNode != null)
            {
                string programmingStatus = programmingStatusNode.InnerXml;
                // The match is exact and case-sensitive against the enum names: "CODE" sets CODE,
                // while "code", "NONE" or any other text sets NONE.
                if (programmingStatus == ProgrammingStatus.CODE.ToString())
                {
                    CurrentProgrammingStatus = ProgrammingStatus.CODE;
                }
                else if (programmingStatus == ProgrammingStatus.MACRO.ToString())
                {
                    CurrentProgrammingStatus = ProgrammingStatus.MACRO;
                }
                else
                {
                    CurrentProgrammingStatus = ProgrammingStatus.NONE;
                }
            }

            XmlNode currentCodeNode = StatusNode.SelectSingleNode(c_CurrentCodeTagStr);
            if (currentCodeNode != null)
            {
                string currentCode = currentCodeNode.InnerXml;
                // Int32.Parse throws on text that is not a 32-bit integer, such as "" or "12a";
                // the status set above stays, and the fields below are not read in that call.
                CurrentCodeNumber = Int32.Parse(currentCode);
            }

            XmlNode currentCodeStringNode = StatusNode.SelectSingleNode(c_CurrentCodeStringTagStr);
            if (currentCodeStringNode != null)
            {
                // InnerXml returns markup, so escaped characters stay escaped; text shown as A & B
                // is stored as "A &amp; B".
                CurrentCodeString = currentCodeStringNode.InnerXml;
            }

            XmlNode currentMacroNode = StatusNode.SelectSingleNode(c_CurrentMacroNameTagStr);
            if (currentMacroNode != null)
            {
                CurrentMacroName = currentMacroNode.InnerXml;
            }

            XmlNode currentHelpStringNode = StatusNode.SelectSingleNode(c_CurrentHelpStringTagStr);
            if (currentHelpStringNode != null)
            {
                CurrentHelpString = currentHelpStringNode.InnerXml;
            }
        }


        //Get/Set methods
        public ProgrammingStatus CurrentProgrammingStatus
        {
            get { return m_CurrentProgrammingStatus; }
            set { m_CurrentProgrammingStatus = value; }
        }
        
        public int CurrentCodeNumber
        {
            get { return m_CurrentCodeNumber; }
            set { m_CurrentCodeNumber = value; }
        }

        public string CurrentCodeString
        {
            get { return m_CurrentCodeString; }
            set { m_CurrentCodeString = value; }
        }

        public string CurrentMacroName
        {
            get { return m_CurrentMacroName; }
            set { m_CurrentMacroName = value; }
        }

        public string CurrentHelpString
        {
            get { return m_CurrentHelpString; }
            set { m_CurrentHelpString = value; }
        }
        
        public DriverCommand DriverStatusCommand
        {
            get
            {
                DriverCommand driverStatusCommand = new DriverCommand(c_AssignProgrammingStr);
                driverStatusCommand.AddStaticParameter(c_ButtonNameTagStr, "STRING", m_ButtonName);
                driverStatusCommand.AddStaticParameter(c_ProgramStatusTagStr, "STRING", CurrentProgrammingStatus.ToString());
                // Adds only the fields that matter for the status: CODE adds the number, code text
                // and help; MACRO adds the macro name and help; NONE adds nothing beyond the
                // button name and status.
                switch (CurrentProgrammingStatus)
                {
                    case ProgrammingStatus.CODE:
                        driverStatusCommand.AddStaticParameter(c_CurrentCodeTagStr, "INTEGER", CurrentCodeNumber.ToString());
                        driverStatusCommand.AddStaticParameter(c_CurrentCodeStringTagStr, "STRING", CurrentCodeString);
                        driverStatusCommand.AddStaticParameter(c_CurrentHelpStringTagStr, "STRING", CurrentHelpString);
                        break;
                    case ProgrammingStatus.MACRO:
                        driverStatusCommand.AddStaticParameter(c_CurrentMacroNameTagStr, "STRING", CurrentMacroName);
                        driverStatusCommand.AddStaticParameter(c_CurrentHelpStringTagStr, "STRING", CurrentHelpString);
                        break;
                    case ProgrammingStatus.NONE:
                    default:
                        break;

                }
                // A new command is built on every read, so later edits to the button are not
                // reflected in a command already taken.
                return driverStatusCommand;
            }
        }

    }
}
