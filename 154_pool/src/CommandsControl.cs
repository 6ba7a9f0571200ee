/*
 * A WinForms control that lets a user pick one driver command (pool or spa pump mode, pool or spa
 * setpoint, pool or spa heater, or auxiliary button) and reports it to its host through
 * CodeItemChanged. Load reads lists and temperature bounds from the driver and fills the inputs.
 * Each "Set" radio button enables its own input and then runs that input's handler. Every handler
 * looks up a named DriverCommand, adds static parameters and fills placeholders in RawDescription,
 * then passes both to OnCodeItemChanged. All radio buttons sit directly on this control, so
 * checking one unchecks the others and disables their inputs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace pool
{
    public partial class CommandsControl : UserControl, ICodeItemControl
    {
        /// <summary>
        /// Logger obtained for the declaring type through reflection, shared by all instances.
        /// </summary>
        static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Raised only through OnCodeItemChanged, with CodeItemType.Command, the readable text and
        /// the command's Data.
        /// </summary>
        public event CodeItemChangedEventHandler CodeItemChanged;

        /// <summary>
        /// Supplies the option lists, temperature bounds and command objects; set once in the
        /// constructor and not replaced.
        /// </summary>
        private readonly Driver m_driver;
        /// <summary>
        /// Stays true from construction until the end of Load, so the Value and Items changes Load
        /// makes cannot raise commands; the pump, setpoint, heater-type and aux-type handlers
        /// return early while it is set.
        /// </summary>
        bool Initializing = true;

        public CommandsControl(Driver driver)
        {
            // The driver is only stored here; nothing is read from it until Load.
            InitializeComponent();
            m_driver = driver;
        }

        private void CommandsControl_Load(object sender, EventArgs e)
        {
            // Runs before any driver list or temperature bound below is read.
            m_driver.GetProperties();

            // Mode entries are added as they are; the selected entry's ToString later becomes the
            // PUMPMODE parameter and the description text.
            poolpumpmodeComboBox.Items.AddRange(m_driver.PoolPumpModes.ToArray());
            spapumpmodeComboBox.Items.AddRange(m_driver.SpaPumpModes.ToArray());

            poolsetpointNumericUpDown.Minimum = Convert.ToDecimal(m_driver.MinTemp);
            poolsetpointNumericUpDown.Maximum = Convert.ToDecimal(m_driver.MaxTemp);
            // Starts each setpoint at the midpoint of the range, e.g. MinTemp 40 and MaxTemp 104
            // give 72; ValueChanged fires here but is ignored because Initializing is still true.
            poolsetpointNumericUpDown.Value = (Convert.ToDecimal(m_driver.MaxTemp) + Convert.ToDecimal(m_driver.MinTemp)) / 2;
            spasetpointNumericUpDown.Minimum = Convert.ToDecimal(m_driver.MinTemp);
            spasetpointNumericUpDown.Maximum = Convert.ToDecimal(m_driver.MaxTemp);
            spasetpointNumericUpDown.Value = (Convert.ToDecimal(m_driver.MaxTemp) + Convert.ToDecimal(m_driver.MinTemp)) / 2;

            // Each heat-mode entry is cast to XElement; its "text" child becomes the displayed
            // Name and its "id" child becomes the ID sent as a parameter.
            for (int i = 0; i < m_driver.PoolHeatModes.Count; i++)
            {
                XElement xitem = (XElement)m_driver.PoolHeatModes[i];
                HeaterInfo hinfo = new HeaterInfo(xitem.Element("text").Value, xitem.Element("id").Value);
                poolHeaterComboBox.Items.Add(hinfo);
            }

            // With no heat modes the radio button cannot be checked, so the heater group and its
            // handlers stay idle.
            if (m_driver.PoolHeatModes.Count == 0)
            {
                setPoolHeaterRadioButton.Enabled = false;
            }

            for (int i = 0; i < m_driver.SpaHeatModes.Count; i++)
            {
                XElement xitem = (XElement)m_driver.SpaHeatModes[i];
                HeaterInfo hinfo = new HeaterInfo(xitem.Element("text").Value, xitem.Element("id").Value);
                spaHeaterComboBox.Items.Add(hinfo);
            }

            if (m_driver.SpaHeatModes.Count == 0)
            {
                setSpaHeaterRadioButton.Enabled = false;
            }

            // Aux entries also keep a "type" value, which auxbuttonComboBox_SelectedIndexChanged
            // matches against the "name" of an AuxillaryTypes entry.
            for (int i = 0; i < m_driver.AuxiliaryButtons.Count; i++)
            {
                XElement xitem = (XElement)m_driver.AuxiliaryButtons[i];
                AuxButtonInfo ainfo = new AuxButtonInfo(xitem.Element("item_text").Value, xitem.Element("id").Value, xitem.Element("type").Value);
                auxbuttonComboBox.Items.Add(ainfo);
            }

            if (m_driver.AuxiliaryButtons.Count == 0)
            {
                setauxbuttonRadioBox.Enabled = false;
            }


            messagesTextBox.Clear();
            // From here on, every selection or value change can raise CodeItemChanged.
            Initializing = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nothing happens when no handler is attached.
        /// </summary>
        private void OnCodeItemChanged(DriverCommand command, string text)
        {
            if (CodeItemChanged != null)
                CodeItemChanged(CodeItemType.Command, text, command.Data);
        }

        #region Buttons

        /// <summary>
        /// Runs on both check and uncheck, so the combo follows the radio state. The explicit
        /// handler call covers the case where the index was already 0 and setting it raised no
        /// change event.
        /// </summary>
        private void setpoolpumpmode_CheckedChanged(object sender, EventArgs e)
        {
            poolpumpmodeComboBox.Enabled = setpoolpumpmodeRadioBox.Checked;
            if (poolpumpmodeComboBox.Items.Count > 0)
            {
                poolpumpmodeComboBox.SelectedIndex = 0;
            }

            if (poolpumpmodeComboBox.Enabled)
            {
                poolpumpmodeComboBox_SelectedIndexChanged(sender, e);
            }
        }

        private void setspapumpmode_CheckedChanged(object sender, EventArgs e)
        {
            spapumpmodeComboBox.Enabled = setspapumpmodeRadioBox.Checked;
            if (spapumpmodeComboBox.Items.Count > 0)
            {
                spapumpmodeComboBox.SelectedIndex = 0;
            }

            if (spapumpmodeComboBox.Enabled)
            {
                spapumpmodeComboBox_SelectedIndexChanged(sender, e);
            }
        }

        /// <summary>
        /// Checking the box emits the value already shown, so the user does not have to change it
        /// first.
        /// </summary>
        private void setpoolsetpoint_CheckedChanged(object sender, EventArgs e)
        {
            poolsetpointNumericUpDown.Enabled = setpoolsetpointRadioBox.Checked;
            if (poolsetpointNumericUpDown.Enabled)
            {
                poolsetpointNumericUpDown_ValueChanged(sender, e);
            }
        }

        private void setspasetpoint_CheckedChanged(object sender, EventArgs e)
        {
            spasetpointNumericUpDown.Enabled = setspasetpointRadioBox.Checked;
            if (spasetpointNumericUpDown.Enabled)
            {
                spasetpointNumericUpDown_ValueChanged(sender, e);
            }
        }

        /// <summary>
        /// The heater handler is called whether the button was checked or unchecked; it returns by
        /// itself when no HeaterInfo is selected.
        /// </summary>
        private void setPoolHeaterRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            poolHeaterGroupBox.Enabled = setPoolHeaterRadioButton.Checked;
            if (poolHeaterComboBox.Items.Count > 0)
            {
                poolHeaterComboBox.SelectedIndex = 0;
            }

            poolHeaterComboBox_SelectedIndexChanged(sender, e);
        }

        private void setSpaHeaterRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            spaHeaterGroupBox.Enabled = setSpaHeaterRadioButton.Checked;
            if (spaHeaterComboBox.Items.Count > 0)
            {
                spaHeaterComboBox.SelectedIndex = 0;
            }

            spaHeaterComboBox_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Selecting index 0 shows the first aux button, and the direct call makes sure its value
        /// list is built even when the index did not change.
        /// </summary>
        private void setauxbutton_CheckedChanged(object sender, EventArgs e)
        {
            auxGroupBox.Enabled = setauxbuttonRadioBox.Checked;
            if (auxbuttonComboBox.Items.Count > 0)
            {
                auxbuttonComboBox.SelectedIndex = 0;
            }

            auxbuttonComboBox_SelectedIndexChanged(sender, e);
        }


        /// <summary>
        /// Returns without a command while loading or when nothing is selected.
        /// </summary>
        private void poolpumpmodeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Initializing == true)
                return;

            if (poolpumpmodeComboBox.SelectedItem == null)
                return;

            DriverCommand command = m_driver.Commands["SET_POOL_PUMPMODE"];

            // A null lookup result is reported in messagesTextBox and no event is raised; the same
            // pattern is used by every command builder below.
            if (command == null)
            {
                messagesTextBox.Clear();
                messagesTextBox.Text = "Command: SET_POOL_PUMPMODE is not in the Proxy.";
                return;
            }

            // The mode goes in as a STRING parameter named PUMPMODE, and the "STRING" placeholder
            // in RawDescription is replaced with the same text; a description "Set pool pump mode
            // to STRING" with mode "Auto" becomes "Set pool pump mode to Auto".
            command.AddStaticParameter("PUMPMODE", "STRING", poolpumpmodeComboBox.SelectedItem.ToString());

            string text = command.RawDescription.Replace("STRING", poolpumpmodeComboBox.SelectedItem.ToString());

            OnCodeItemChanged(command, text);
        }

        private void spapumpmodeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Initializing == true)
                return;

            if (spapumpmodeComboBox.SelectedItem == null)
                return;

            DriverCommand command = m_driver.Commands["SET_SPA_PUMPMODE"];

            if (command == null)
            {
                messagesTextBox.Clear();
                messagesTextBox.Text = "Command: SET_SPA_PUMPMODE is not in the Proxy.";
                return;
            }

            command.AddStaticParameter("PUMPMODE", "STRING", spapumpmodeComboBox.SelectedItem.ToString());

            string text = command.RawDescription.Replace("STRING", spapumpmodeComboBox.SelectedItem.ToString());

            OnCodeItemChanged(command, text);
        }

        private void poolsetpointNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (Initializing == true)
                return;

            DriverCommand command = m_driver.Commands["SET_POOL_SETPOINT"];

            if (command == null)
            {
                messagesTextBox.Clear();
                messagesTextBox.Text = "Command: SET_POOL_SETPOINT is not in the Proxy.";
                return;
            }

            // The setpoint is passed as a STRING parameter, but the description placeholder
            // replaced here is "INTEGER"; a Value of 72 gives "72" in both.
            command.AddStaticParameter("SETPOINT", "STRING", poolsetpointNumericUpDown.Value.ToString());

            string text = command.RawDescription.Replace("INTEGER", poolsetpointNumericUpDown.Value.ToString());

            OnCodeItemChanged(command, text);
        }

        private void spasetpointNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (Initializing == true)
                return;

            DriverCommand command = m_driver.Commands["SET_SPA_SETPOINT"];

            if (command == null)
            {
                messagesTextBox.Clear();
                messagesTextBox.Text = "Command: SET_SPA_SETPOINT is not in the Proxy.";
                return;
            }

            command.AddStaticParameter("SETPOINT", "STRING", spasetpointNumericUpDown.Value.ToString());

            string text = command.RawDescription.Replace("INTEGER", spasetpointNumericUpDown.Value.ToString());

            OnCodeItemChanged(command, text);
        }

        /// <summary>
        /// Picking a heater rebuilds its On/Off value list. Moving the value combo from -1 to index
        /// 0 raises its handler, which builds the command once, and PoolHeaterCommand then runs
        /// again below.
        /// </summary>
        private void poolHeaterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Initializing == true)
                return;

            if (poolHeaterComboBox.SelectedItem is HeaterInfo == false)
                return;

            poolHeaterValueComboBox.Items.Clear();
            poolHeaterValueComboBox.Items.AddRange(new[] { "On", "Off" });

            if (poolHeaterValueComboBox.Items.Count > 0)
            {
                poolHeaterValueComboBox.SelectedIndex = 0;
            }

            PoolHeaterCommand();
        }

        /// <summary>
        /// Has no Initializing or null guard, so it relies on both heater combos holding a
        /// selection when it fires.
        /// </summary>
        private void poolHeaterValueComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            PoolHeaterCommand();
        }

        /// <summary>
        /// Mirrors the pool heater path, using the spa combos and SpaHeaterCommand.
        /// </summary>
        private void spaHeaterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Initializing == true)
                return;

            if (spaHeaterComboBox.SelectedItem is HeaterInfo == false)
                return;

            spaHeaterValueComboBox.Items.Clear();
            spaHeaterValueComboBox.Items.AddRange(new[] { "On", "Off" });

            if (spaHeaterValueComboBox.Items.Count > 0)
            {
                spaHeaterValueComboBox.SelectedIndex = 0;
            }

            SpaHeaterCommand();
        }

        private void spaHeaterValueComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SpaHeaterCommand();
        }

        /// <summary>
        /// Finds the first AuxillaryTypes entry whose "name" equals the button's Type (ordinal,
        /// case-sensitive). When there is no match, the handler returns and the previous value list
        /// is left in place.
        /// </summary>
        private void auxbuttonComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Initializing == true)
                return;

            if (auxbuttonComboBox.SelectedItem is AuxButtonInfo == false)
                return;

            AuxButtonInfo ainfo = (AuxButtonInfo)auxbuttonComboBox.SelectedItem;

            XElement xtype = null;
            for (int i = 0; i < m_driver.AuxillaryTypes.Count; i++)
            {
                XElement xitem = (XElement)m_driver.AuxillaryTypes[i];
                string name = xitem.Element("name").Value;
                if (name.Equals(ainfo.Type))
                {
                    xtype = xitem;
                    break;
                }
            }

            if (xtype == null)
                return;

            auxbuttonvalueComboBox.Items.Clear();

            // "Toggle" offers On/Off; "LIST" splits the "items" text on commas without trimming,
            // so "Low,High" gives two entries and "Low, High" gives "Low" and " High". Any other
            // type leaves the list empty and raises nothing.
            if (xtype.Element("type").Value.Equals("Toggle", StringComparison.InvariantCultureIgnoreCase))
            {
                auxbuttonvalueComboBox.Items.AddRange(new[] { "On", "Off" });
            }
            else if (xtype.Element("type").Value.Equals("LIST", StringComparison.InvariantCultureIgnoreCase))
            {
                if (xtype.Element("items") != null)
                {
                    string[] vals = xtype.Element("items").Value.Split(',');
                    auxbuttonvalueComboBox.Items.AddRange(vals);
                }
            }
            else
            {
                return;
            }

            // A LIST with no "items" child leaves no values, so no command is raised.
            if (auxbuttonvalueComboBox.Items.Count > 0)
            {
                auxbuttonvalueComboBox.SelectedIndex = 0;
            }
            else
            {
                return;
            }

            AuxCommand();
        }

        private void auxbuttonvalueComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            AuxCommand();
        }

        /// <summary>
        /// The heater's ID and the chosen mode are sent as ID and MODE parameters. ANAME is
        /// replaced before STRING, so a heater name that contains "STRING" would also be replaced
        /// by the mode.
        /// </summary>
        private void PoolHeaterCommand()
        {
            DriverCommand command = m_driver.Commands["SET_POOL_HEATMODE"];

            if (command == null)
            {
                messagesTextBox.Clear();
                messagesTextBox.Text = "Command: SET_POOL_HEATMODE is not in the Proxy.";
                return;
            }

            command.AddStaticParameter("ID", "STRING", ((HeaterInfo)poolHeaterComboBox.SelectedItem).ID);
            command.AddStaticParameter("MODE", "STRING", poolHeaterValueComboBox.SelectedItem.ToString());

            string text = command.RawDescription.Replace("ANAME", ((HeaterInfo)poolHeaterComboBox.SelectedItem).Name);
            text = text.Replace("STRING", poolHeaterValueComboBox.SelectedItem.ToString());

            OnCodeItemChanged(command, text);
        }

        /// <summary>
        /// Same construction as PoolHeaterCommand, using SET_SPA_HEATMODE and the spa combos.
        /// </summary>
        private void SpaHeaterCommand()
        {
            DriverCommand command = m_driver.Commands["SET_SPA_HEATMODE"];

            if (command == null)
            {
                messagesTextBox.Clear();
                messagesTextBox.Text = "Command: SET_SPA_HEATMODE is not in the Proxy.";
                return;
            }

            command.AddStaticParameter("ID", "STRING", ((HeaterInfo)spaHeaterComboBox.SelectedItem).ID);
            command.AddStaticParameter("MODE", "STRING", spaHeaterValueComboBox.SelectedItem.ToString());

            string text = command.RawDescription.Replace("ANAME", ((HeaterInfo)spaHeaterComboBox.SelectedItem).Name);
            text = text.Replace("STRING", spaHeaterValueComboBox.SelectedItem.ToString());

            OnCodeItemChanged(command, text);
        }

        /// <summary>
        /// Unlike the heater builders, the placeholder replaced after ANAME is "MODE", not
        /// "STRING".
        /// </summary>
        private void AuxCommand()
        {
            DriverCommand command = m_driver.Commands["SET_AUX_MODE"];

            if (command == null)
            {
                messagesTextBox.Clear();
                messagesTextBox.Text = "Command: SET_AUX_MODE is not in the Proxy.";
                return;
            }

            command.AddStaticParameter("ID", "STRING", ((AuxButtonInfo)auxbuttonComboBox.SelectedItem).ID);
            command.AddStaticParameter("MODE", "STRING", auxbuttonvalueComboBox.SelectedItem.ToString());

            string text = command.RawDescription.Replace("ANAME", ((AuxButtonInfo)auxbuttonComboBox.SelectedItem).Name);
            text = text.Replace("MODE", auxbuttonvalueComboBox.SelectedItem.ToString());

            OnCodeItemChanged(command, text);
        }
        #endregion

        #region HelperClass
        /// <summary>
        /// ToString returns Name, so the combo box shows the heater text while ID is kept for the
        /// command parameter.
        /// </summary>
        private class HeaterInfo
        {
            public string Name;
            public string ID;

            public HeaterInfo(string name, string id)
            {
                Name = name;
                ID = id;
            }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// ToString returns Name for display; ID becomes the command's ID parameter, and Type
        /// selects the AuxillaryTypes entry that decides the value list.
        /// </summary>
        private class AuxButtonInfo
        {
            public string Name;
            public string ID;
            public string Type;

            public AuxButtonInfo(string name, string id, string type)
            {
                Name = name;
                ID = id;
                Type = type;
            }

            public override string ToString()
            {
                return Name;
            }
        }
        #endregion
    }
}
