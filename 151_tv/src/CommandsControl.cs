/*
 * Presents a panel of remote-control style buttons for a TV driver and turns each selection into a
 * CodeItemChanged event that carries a command's description and data. Each selecting click goes
 * through HandleCommandChoice or one of the mode handlers. These update the remembered selection,
 * refresh the dependent mute/loudness and channel/sound sub-controls, and then call
 * SendCurrentCommand and HighlightChosenButton in that order. Per-group state lives in fields, so
 * returning to a group restores its last mode and value; a single up/down flag is shared by all
 * five channel/sound groups. On load the control reads the driver's capability flags and asks the
 * driver for the current input through a GET_PROPERTIES request. The m_AllLoaded flag keeps the
 * two combo boxes from sending commands until that setup has finished.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace tv
{
    /// <summary>
    /// User control that implements ICodeItemControl. Its only outward signal is the
    /// CodeItemChanged event; it never sends data to a device itself, and apart from the
    /// GET_PROPERTIES query made on load it only builds commands for a listener to consume.
    /// </summary>
    public class CommandsControl : UserControl, ICodeItemControl
    {        
        /// <summary>
        /// Parameterless constructor leaves m_driver null and does not create m_inputs. The Load
        /// handler, LoadInputs and every command path read both, so only the Driver constructor
        /// prepares the control for real use.
        /// </summary>
        public CommandsControl()
        {
            m_driver = null;
            InitializeComponent();
        }

        /// <summary>
        /// Working constructor: stores the driver whose capability flags, input list and command
        /// table drive every later step. The controls must exist before the Load event runs, which
        /// InitializeComponent guarantees here.
        /// </summary>
        public CommandsControl(Driver driver)
        {
            m_driver = driver;

            // Required for Windows Form Designer support
            InitializeComponent();

            // Input names map to their DriverConnection objects, kept sorted by name. The SET
            // command looks up the chosen name here to obtain the connection ID, and Load searches
            // it by ID to restore the current input.
            m_inputs = new SortedList();
        }       

        /// <summary>
        /// Standard dispose pattern: the designer component container is disposed only on an
        /// explicit Dispose call, and the base class always gets the call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Events...
        public event CodeItemChangedEventHandler CodeItemChanged;

        // Implementation
        private void Send(DriverCommand command)
        {            
            // With no subscriber nothing is raised and no error occurs, so a selection made with
            // no listener is silently dropped. The command's own RawDescription is used as the
            // item text.
            if (this.CodeItemChanged != null)
                this.CodeItemChanged(CodeItemType.Command, command.RawDescription, command.Data);
        }

        /// <summary>
        /// Overload used by the parameterised commands: the caller passes a description with the
        /// parameter value already substituted, while the data still comes from the command object.
        /// </summary>
        private void Send(DriverCommand command, string text)
        {
            if (this.CodeItemChanged != null)
                this.CodeItemChanged(CodeItemType.Command, text, command.Data);
        }

        /// <summary>
        /// Rebuilds the input combo and the name-to-connection map from the driver. It runs once
        /// from Load, before anything reads m_inputs.
        /// </summary>
        private void LoadInputs()
        {
            // Both containers are cleared together so that combo items and map keys stay in step;
            // the designer's sample items are discarded here.
            comboSetInput.Items.Clear();
            m_inputs.Clear();
            // Without discrete input selection the combo gets the single entry "Toggle" and
            // m_inputs stays empty, so a SET lookup would find nothing.
            if (m_driver.DiscreteInputSelect == true)
            {
                // Audio-video inputs come first, then audio-only inputs appended to the same list,
                // so on a name clash the audio-video connection is the one kept.
                ArrayList inputs = m_driver.GetInputs(ConnectionType.AudioVideo);
                inputs.AddRange(m_driver.GetInputs(ConnectionType.Audio));
                foreach (DriverConnection connection in inputs)
                {
                    // The first connection with a given name wins and later duplicates are
                    // skipped. For example, an audio-video "Aux" followed by an audio "Aux" yields
                    // one combo entry that maps to the audio-video connection. Combo items keep
                    // driver order even though the map is sorted by name.
                    if (!m_inputs.ContainsKey(connection.Name))
                    {
                        m_inputs[connection.Name] = connection;
                        comboSetInput.Items.Add(connection.Name);
                    }
                }
            }
            else
                comboSetInput.Items.Add("Toggle");
        }

        /// <summary>
        /// Enables the Mute and Loudness selectors when the driver supports either a discrete or a
        /// toggle form. It also picks the starting On/Off/Toggle choice so that the remembered
        /// choice matches a button the driver supports.
        /// </summary>
        private void SetupMuteAndLoudness()
        {
            // A selector is enabled if either form is available. For example, DiscreteMute false
            // with ToggleMute true still enables Mute.
            radioMute.Enabled = m_driver.DiscreteMute || m_driver.ToggleMute;                
            radioLoudness.Enabled = m_driver.DiscreteLoudness || m_driver.ToggleLoudness;                

            // The On/Off/Toggle buttons stay disabled until Mute or Loudness is selected;
            // ResetVolumeGroup enables them then.
            volumeOn.Enabled = false;
            volumeOff.Enabled = false;
            volumeToggle.Enabled = false;

            // Discrete support starts the choice at ON, otherwise at TOGGLE. With only ToggleMute,
            // the first Mute selection therefore sends MUTE_TOGGLE and checks an enabled button.
            m_CurrentMuteChoice = (m_driver.DiscreteMute)?VolumeChoices.VOL_CHOICE_ON:VolumeChoices.VOL_CHOICE_TOGGLE;
            m_CurrentLoudnessChoice = (m_driver.DiscreteLoudness) ? VolumeChoices.VOL_CHOICE_ON : VolumeChoices.VOL_CHOICE_TOGGLE;
        }

        /// <summary>
        /// Enables each of the five channel/sound group selectors when the driver offers either
        /// discrete setting or up/down stepping for it. It disables the mode and direction controls
        /// until a group is chosen.
        /// </summary>
        private void SetupChannelControls()
        {
            // Example: a driver with ChannelUpDown true and DiscreteChannelSelect false still
            // enables Channel, but ResetChannelSoundGroup will then leave Set disabled for it.
            radioChannel.Enabled = m_driver.DiscreteChannelSelect || m_driver.ChannelUpDown;
            radioVolume.Enabled = m_driver.DiscreteVolume    || m_driver.UpDownVolume;
            radioTreble.Enabled = m_driver.DiscreteTreble    || m_driver.TrebleUpDown;
            radioBass.Enabled = m_driver.DiscreteBass      || m_driver.BassUpDown;
            radioBalance.Enabled = m_driver.DiscreteBalance   || m_driver.BalanceUpDown;

            // These controls are enabled only by ResetChannelSoundGroup, once a group is selected
            // and according to that group's capabilities.
            radioStart.Enabled = false;
            radioStop.Enabled = false;
            radioPulse.Enabled = false;
            radioSet.Enabled = false;
            numericSet.Enabled = false;
            radioUp.Enabled = false;
            radioDown.Enabled = false;
        }

        /// <summary>
        /// Load sequence: fill inputs, apply capability flags, restore the device's current input
        /// if reported, pick default combo entries, and only then set m_AllLoaded. The selections
        /// made along the way therefore raise no commands.
        /// </summary>
        private void CommandsControl_Load(object sender, EventArgs e)
        {
            // Must run first: the input-state lookup below searches m_inputs, and the
            // default-index step needs the combo items.
            LoadInputs();

            SetupMuteAndLoudness();
            SetupChannelControls();

            // Without discrete input selection the entire input row is disabled, so neither PULSE
            // nor SET can be chosen from it.
            if (m_driver.DiscreteInputSelect == false)
            {
                comboSetInput.Enabled = false;
                radioPulseInput.Enabled = false;
                radioSetInput.Enabled = false;
                label11.Enabled = false;
                label10.Enabled = false;
            }

            // Sends a GET_PROPERTIES request with an empty parameter string straight to the driver
            // and reads the string reply synchronously.
            DriverCommand cmdInput = new DriverCommand(0, "GET_PROPERTIES", "");
            string szResponse = m_driver.DataToDriverEx(cmdInput.Data);
            // An empty reply skips restoring; the combo then falls back to its first entry below.
            // A non-empty reply must be well-formed XML, or XmlDocument.LoadXml throws
            // XmlException.
            if (!szResponse.Equals(""))
            {
                System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
                xDoc.LoadXml(szResponse);
                System.Xml.XmlNode node = xDoc.SelectSingleNode("//inputstate");
                // The //inputstate path finds the first inputstate element anywhere in the reply.
                // A missing element and the text "-1" are both treated as no current input.
                if (node != null && !node.InnerText.Equals("-1"))
                {
                    // Convert.ToInt16 accepts only integers in -32768..32767. Non-numeric text
                    // throws FormatException and a larger number throws OverflowException.
                    int iID = Convert.ToInt16(node.InnerText);
                    // Walks the map in name order and selects the first entry whose ID matches.
                    // For example, inputstate "3" selects whichever name maps to ID 3; if no ID
                    // matches, nothing is selected here.
                    foreach (DictionaryEntry connection in m_inputs)
                    {
                        if ((connection.Value as DriverConnection).ID == iID)
                        {
                            comboSetInput.SelectedItem = connection.Key.ToString();
                            break;
                        }
                    }
                }
            }

            // Keypad items come from the designer, so the keypad normally starts at "0".
            // SendCurrentCommand's keypad branch relies on an item being selected.
            if (cmbKeypad.Items.Count > 0)
                cmbKeypad.SelectedIndex = 0;
            // Only applies when restoring did not already pick an input, so a reported input is
            // not overwritten.
            if (comboSetInput.Items.Count > 0 && comboSetInput.SelectedIndex < 0)
                comboSetInput.SelectedIndex = 0;

            // From here on, combo selection changes send commands; everything set above raised no
            // command.
            m_AllLoaded = true;
        }

        /// <summary>
        /// Builds and raises the one command that matches the current selection and its remembered
        /// sub-choice. Commands are fetched by the integer value of the Command enum from the
        /// driver's table, and nothing is sent when a sub-choice matches no case.
        /// </summary>
        private void SendCurrentCommand()
        {
            ButtonSelections   eButton = m_CurrentButtonSelection;          

            switch(eButton)
            {
                
                case ButtonSelections.POWER_ON:
                    // Simple selections map one-to-one to a fixed command with no parameters.
                    Send(m_driver.Commands[(int)Command.ON]);
                    break;
                case ButtonSelections.POWER_OFF:
                    Send(m_driver.Commands[(int)Command.OFF]);
                    break;
                case ButtonSelections.MENU:
                    Send(m_driver.Commands[(int)Command.MENU]);
                    break;
                case ButtonSelections.CANCEL:
                    Send(m_driver.Commands[(int)Command.CANCEL]);
                    break;
                case ButtonSelections.INFO:
                    Send(m_driver.Commands[(int)Command.INFO]);
                    break;
                case ButtonSelections.TVVIDEO:
                    Send(m_driver.Commands[(int)Command.TV_VIDEO]);
                    break;
                case ButtonSelections.RECALL:
                    Send(m_driver.Commands[(int)Command.RECALL]);
                    break;
                case ButtonSelections.ENTER:
                    Send(m_driver.Commands[(int)Command.ENTER]);
                    break;
                case ButtonSelections.UP:
                    Send(m_driver.Commands[(int)Command.UP]);
                    break;
                case ButtonSelections.DOWN:
                    Send(m_driver.Commands[(int)Command.DOWN]);
                    break;
                case ButtonSelections.LEFT:
                    Send(m_driver.Commands[(int)Command.LEFT]);
                    break;
                case ButtonSelections.RIGHT:
                    Send(m_driver.Commands[(int)Command.RIGHT]);
                    break;
                // Keypad: the selected item text picks the digit or symbol command; each of the 13
                // designer items ("0"-"9", "*", "#", "-") has a case.
                case ButtonSelections.KEYPAD:
                    // Throws if no item is selected; Load's selection of index 0 keeps that from
                    // happening once items exist.
                    String szKeypadItem = cmbKeypad.SelectedItem.ToString();
                    switch (szKeypadItem)
                    {
                        case "0":
                            Send(m_driver.Commands[(int)Command.NUMBER_0]);
                            break;
                        case "1":
                            Send(m_driver.Commands[(int)Command.NUMBER_1]);
                            break;
                        case "2":
                            Send(m_driver.Commands[(int)Command.NUMBER_2]);
                            break;
                        case "3":
                            Send(m_driver.Commands[(int)Command.NUMBER_3]);
                            break;
                        case "4":
                            Send(m_driver.Commands[(int)Command.NUMBER_4]);
                            break;
                        case "5":
                            Send(m_driver.Commands[(int)Command.NUMBER_5]);
                            break;
                        case "6":
                            Send(m_driver.Commands[(int)Command.NUMBER_6]);
                            break;
                        case "7":
                            Send(m_driver.Commands[(int)Command.NUMBER_7]);
                            break;
                        case "8":
                            Send(m_driver.Commands[(int)Command.NUMBER_8]);
                            break;
                        case "9":
                            Send(m_driver.Commands[(int)Command.NUMBER_9]);
                            break;
                        case "#":
                            Send(m_driver.Commands[(int)Command.POUND]);
                            break;
                        case "*":
                            Send(m_driver.Commands[(int)Command.STAR]);
                            break;
                        case "-":
                            Send(m_driver.Commands[(int)Command.HYPHEN]);
                            break;
                    }
                    break;                                                
                
                // The five channel/sound groups share one pattern: Start, Stop and Pulse choose
                // between an UP and a DOWN command by m_UpDownFlag, and Set sends a level command
                // with the remembered value.
                case ButtonSelections.CHANNEL:
                    ChannelChoices   eChannelChoice = m_CurrentChannelChoice;
                    
                    switch(eChannelChoice)
                    {
                        case ChannelChoices.CHAN_START:
                            // Example: after Up was clicked, m_UpDownFlag is true and this sends
                            // START_CH_UP; after Down it sends START_CH_DOWN. The same flag serves
                            // every group, so switching groups keeps the last direction.
                            Send(m_driver.Commands[(m_UpDownFlag)?(int)Command.START_CH_UP:(int)Command.START_CH_DOWN]);
                            break;

                        case ChannelChoices.CHAN_STOP:
                            Send(m_driver.Commands[(m_UpDownFlag)?(int)Command.STOP_CH_UP:(int)Command.STOP_CH_DOWN]);
                            break;

                        case ChannelChoices.CHAN_PULSE:
                            Send(m_driver.Commands[(m_UpDownFlag)?(int)Command.PULSE_CH_UP:(int)Command.PULSE_CH_DOWN]);
                            break;

                        // Set sends a parameterised command: the remembered value is substituted
                        // into the description and also attached as a static parameter.
                        case ChannelChoices.CHAN_SET:
                            DriverCommand cmdSetChannel = m_driver.Commands[(int)Command.SET_CHANNEL];

                            string szChannelVal   = m_CurrentChannelVal.ToString();  
                            // Every occurrence of the token INTEGER in the raw description is
                            // replaced by the value text. For example, a channel value of 12 turns
                            // INTEGER into 12; a description without the token stays as it is.
                            string szDescription  = cmdSetChannel.RawDescription.Replace("INTEGER", szChannelVal);

                            // The parameter is named CHANNEL here, while the four level groups use
                            // LEVEL; the value goes as its decimal text, "12" in the example
                            // above.
                            cmdSetChannel.AddStaticParameter("CHANNEL", "INTEGER", szChannelVal);
                            Send(cmdSetChannel, szDescription);
                            break;

                        default:
                            break;
                    }
                    break;

                // Volume mirrors the channel branch with the volume commands. Its Set value comes
                // from m_CurrentVolumeVal, which starts at the default level 50.
                case ButtonSelections.VOLUME:
                    ChannelChoices   eVolumeChoice = m_CurrentVolumeChoice;

                    switch(eVolumeChoice)
                    {
                        case ChannelChoices.CHAN_START:
                            Send(m_driver.Commands[(m_UpDownFlag)?(int)Command.START_VOL_UP:(int)Command.START_VOL_DOWN]);
                            break;

                        case ChannelChoices.CHAN_STOP:
                            Send(m_driver.Commands[(m_UpDownFlag)?(int)Command.STOP_VOL_UP:(int)Command.STOP_VOL_DOWN]);
                            break;

                        case ChannelChoices.CHAN_PULSE:
                            Send(m_driver.Commands[(m_UpDownFlag)?(int)Command.PULSE_VOL_UP:(int)Command.PULSE_VOL_DOWN]);
                            break;

                        case ChannelChoices.CHAN_SET:
                            DriverCommand cmdSetVolume = m_driver.Commands[(int)Command.SET_VOLUME_LEVEL];

                            string szVolumeVal    = m_CurrentVolumeVal.ToString();   
                            string szDescription = cmdSetVolume.RawDescription.Replace("INTEGER", szVolumeVal);

                            cmdSetVolume.AddStaticParameter("LEVEL", "INTEGER", szVolumeVal);
                            Send(cmdSetVolume, szDescription);
                            break;

                        default:
                            break;
                    }
                    break;

                // Treble follows the same Start/Stop/Pulse/Set pattern, using its own remembered
                // mode and value.
                case ButtonSelections.TREBLE:
                    ChannelChoices   eTrebleChoice = m_CurrentTrebleChoice;

                    switch(eTrebleChoice)
                    {
                        case ChannelChoices.CHAN_START:
                            Send(m_driver.Commands[(m_UpDownFlag)?(int)Command.START_TREBLE_UP:(int)Command.START_TREBLE_DOWN]);
                            break;

                        case ChannelChoices.CHAN_STOP:
                            Send(m_driver.Commands[(m_UpDownFlag)?(int)Command.STOP_TREBLE_UP:(int)Command.STOP_TREBLE_DOWN]);
                            break;

                        case ChannelChoices.CHAN_PULSE:
                            Send(m_driver.Commands[(m_UpDownFlag)?(int)Command.PULSE_TREBLE_UP:(int)Command.PULSE_TREBLE_DOWN]);
                            break;

                        case ChannelChoices.CHAN_SET:
                            DriverCommand cmdSetTreble = m_driver.Commands[(int)Command.SET_TREBLE_LEVEL];

                            string szTrebleVal    = m_CurrentTrebleVal.ToString();   
                            string szDescription = cmdSetTreble.RawDescription.Replace("INTEGER", szTrebleVal);

                            cmdSetTreble.AddStaticParameter("LEVEL", "INTEGER", szTrebleVal);
                            Send(cmdSetTreble, szDescription);
                            break;

                        default:
                            break;
                    }
                    break;

                // Bass follows the same pattern, with its own remembered mode and value.
                case ButtonSelections.BASS:
                    ChannelChoices   eBassChoice = m_CurrentBassChoice;

                    switch(eBassChoice)
                    {
                        case ChannelChoices.CHAN_START:
                            Send(m_driver.Commands[(m_UpDownFlag)?(int)Command.START_BASS_UP:(int)Command.START_BASS_DOWN]);
                            break;

                        case ChannelChoices.CHAN_STOP:
                            Send(m_driver.Commands[(m_UpDownFlag)?(int)Command.STOP_BASS_UP:(int)Command.STOP_BASS_DOWN]);
                            break;

                        case ChannelChoices.CHAN_PULSE:
                            Send(m_driver.Commands[(m_UpDownFlag)?(int)Command.PULSE_BASS_UP:(int)Command.PULSE_BASS_DOWN]);
                            break;

                        case ChannelChoices.CHAN_SET:
                            DriverCommand cmdSetBass = m_driver.Commands[(int)Command.SET_BASS_LEVEL];

                            string szBassVal = m_CurrentBassVal.ToString();
                            string szDescription = cmdSetBass.RawDescription.Replace("INTEGER", szBassVal);

                            cmdSetBass.AddStaticParameter("LEVEL", "INTEGER", szBassVal);
                            Send(cmdSetBass, szDescription);
                            break;

                        default:
                            break;
                    }
                    break;

                // Balance follows the same pattern. Its Set command is SET_BALANCE with a LEVEL
                // parameter in the 0..100 range enforced by the numeric box.
                case ButtonSelections.BALANCE:
                    ChannelChoices   eBalanceChoice = m_CurrentBalanceChoice;

                    switch(eBalanceChoice)
                    {
                        case ChannelChoices.CHAN_START:
                            Send(m_driver.Commands[(m_UpDownFlag)?(int)Command.START_BALANCE_UP:(int)Command.START_BALANCE_DOWN]);
                            break;

                        case ChannelChoices.CHAN_STOP:
                            Send(m_driver.Commands[(m_UpDownFlag)?(int)Command.STOP_BALANCE_UP:(int)Command.STOP_BALANCE_DOWN]);
                            break;

                        case ChannelChoices.CHAN_PULSE:
                            Send(m_driver.Commands[(m_UpDownFlag)?(int)Command.PULSE_BALANCE_UP:(int)Command.PULSE_BALANCE_DOWN]);
                            break;

                        case ChannelChoices.CHAN_SET:
                            DriverCommand cmdSetBalance = m_driver.Commands[(int)Command.SET_BALANCE];

                            string szBalanceVal   = m_CurrentBalanceVal.ToString();   
                            string szDescription  = cmdSetBalance.RawDescription.Replace("INTEGER", szBalanceVal);

                            cmdSetBalance.AddStaticParameter("LEVEL", "INTEGER", szBalanceVal);
                            Send(cmdSetBalance, szDescription);
                            break;

                        default:
                            break;
                    }
                    break;

                // Mute sends the On, Off or Toggle command according to the remembered mute
                // choice, set at load from the driver's flags and changed by the volume buttons.
                case ButtonSelections.MUTE:
                    switch (m_CurrentMuteChoice)
                    {
                        case VolumeChoices.VOL_CHOICE_ON:
                            Send(m_driver.Commands[(int)Command.MUTE_ON]);
                            break;
                        case VolumeChoices.VOL_CHOICE_OFF:
                            Send(m_driver.Commands[(int)Command.MUTE_OFF]);
                            break;
                        case VolumeChoices.VOL_CHOICE_TOGGLE:
                            Send(m_driver.Commands[(int)Command.MUTE_TOGGLE]);
                            break;
                    }

                    break;
                // Loudness reads its own remembered choice, so the mute and loudness selections
                // never overwrite each other.
                case ButtonSelections.LOUDNESS:
                    switch (m_CurrentLoudnessChoice)
                    {
                        case VolumeChoices.VOL_CHOICE_ON:
                            Send(m_driver.Commands[(int)Command.LOUDNESS_ON]);
                            break;
                        case VolumeChoices.VOL_CHOICE_OFF:
                            Send(m_driver.Commands[(int)Command.LOUDNESS_OFF]);
                            break;
                        case VolumeChoices.VOL_CHOICE_TOGGLE:
                            Send(m_driver.Commands[(int)Command.LOUDNESS_TOGGLE]);
                            break;
                    }

                    break;
                // Pulse on the input row cycles inputs with INPUT_TOGGLE and needs no input from
                // the combo.
                case ButtonSelections.PULSE:
                    Send(m_driver.Commands[(int)Command.INPUT_TOGGLE]);
                    break;
                // Set on the input row sends SET_INPUT for the input chosen in the combo.
                case ButtonSelections.SET:
                    DriverCommand cmdSetInput = m_driver.Commands[(int)Command.SET_INPUT];                        
                    
                    // With nothing selected, the as-cast yields null and no command is sent.
                    string szInputName = comboSetInput.SelectedItem as string;
                    if (szInputName != null)
                    {
                        // The description shows the input name, while the parameter carries the
                        // connection's numeric ID. For example, a name mapped to ID 3 gives a
                        // description with the name in place of INTEGER and INPUT = "3".
                        string szDescription = cmdSetInput.RawDescription.Replace("INTEGER", szInputName);
                        // The lookup uses the same name that LoadInputs stored as both combo item
                        // and map key.
                        DriverConnection connection = (DriverConnection)m_inputs[szInputName];
                        cmdSetInput.AddStaticParameter("INPUT", "INTEGER", connection.ID.ToString());                            
                        Send(cmdSetInput, szDescription);
                    }                        
                    
                    break;
            }
        }     
   
        /// <summary>
        /// Each of the 22 ButtonSelections members has exactly one button here, so exactly one of
        /// these buttons ends up checked. Every selecting path calls this after sending.
        /// </summary>
        private void HighlightChosenButton()
        {
            OnButton.Checked       = (m_CurrentButtonSelection == ButtonSelections.POWER_ON);
            OffButton.Checked      = (m_CurrentButtonSelection == ButtonSelections.POWER_OFF);
            Menu.Checked           = (m_CurrentButtonSelection == ButtonSelections.MENU);
            info.Checked           = (m_CurrentButtonSelection == ButtonSelections.INFO);
            Recall.Checked         = (m_CurrentButtonSelection == ButtonSelections.RECALL);
            Cancel.Checked         = (m_CurrentButtonSelection == ButtonSelections.CANCEL);
            TVvideo.Checked        = (m_CurrentButtonSelection == ButtonSelections.TVVIDEO);
            cmdEnter.Checked       = (m_CurrentButtonSelection == ButtonSelections.ENTER);
            up.Checked             = (m_CurrentButtonSelection == ButtonSelections.UP);
            down.Checked           = (m_CurrentButtonSelection == ButtonSelections.DOWN);
            left.Checked           = (m_CurrentButtonSelection == ButtonSelections.LEFT);
            right.Checked          = (m_CurrentButtonSelection == ButtonSelections.RIGHT);
            radioKeypad.Checked    = (m_CurrentButtonSelection == ButtonSelections.KEYPAD);
            radioChannel.Checked   = (m_CurrentButtonSelection == ButtonSelections.CHANNEL);
            radioVolume.Checked    = (m_CurrentButtonSelection == ButtonSelections.VOLUME);
            radioTreble.Checked    = (m_CurrentButtonSelection == ButtonSelections.TREBLE);
            radioBass.Checked      = (m_CurrentButtonSelection == ButtonSelections.BASS);
            radioBalance.Checked   = (m_CurrentButtonSelection == ButtonSelections.BALANCE);
            radioMute.Checked      = (m_CurrentButtonSelection == ButtonSelections.MUTE);
            radioLoudness.Checked  = (m_CurrentButtonSelection == ButtonSelections.LOUDNESS);
            radioPulseInput.Checked= (m_CurrentButtonSelection == ButtonSelections.PULSE);
            radioSetInput.Checked  = (m_CurrentButtonSelection == ButtonSelections.SET);
        }
        
        /// <summary>
        /// Each plain button handler only forwards its own selection to HandleCommandChoice, which
        /// performs the refresh, send and highlight.
        /// </summary>
        private void OnButton_click(object sender, System.EventArgs e) 
        {
            HandleCommandChoice(ButtonSelections.POWER_ON);
        }

        private void OffButton_click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.POWER_OFF);
        }

        private void radioPulseInput_Click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.PULSE);
        }

        private void radioSetInput_Click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.SET);
        }   
 
        /// <summary>
        /// The combo is enabled only while SET is selected, so choosing another input re-sends
        /// SET_INPUT for it.
        /// </summary>
        private void comboSetInput_SelectedIndexChanged(object sender, System.EventArgs e)
        {            
            // Guards against the selection changes made during Load, which must not emit a
            // command.
            if (m_AllLoaded)
            {
                HandleCommandChoice(ButtonSelections.SET);
            }
        }        

        /// <summary>
        /// Refreshes the On/Off/Toggle buttons for the current selection: clears them, and for Mute
        /// or Loudness enables them by driver support and checks the remembered choice.
        /// </summary>
        private void ResetVolumeGroup()
        {
            volumeOn.Checked = false;
            volumeOff.Checked = false;
            volumeToggle.Checked = false;

            // For any selection other than Mute or Loudness the three buttons stay unchecked and
            // disabled.
            if ((m_CurrentButtonSelection != ButtonSelections.MUTE) && (m_CurrentButtonSelection != ButtonSelections.LOUDNESS))
            {
                volumeOn.Enabled = false;
                volumeOff.Enabled = false;
                volumeToggle.Enabled = false;
                return;
            }

            if (m_CurrentButtonSelection == ButtonSelections.MUTE)
            {
                // On and Off share the discrete flag and Toggle has its own. For example, a driver
                // with only DiscreteMute enables On and Off and leaves Toggle disabled.
                volumeOn.Enabled = volumeOff.Enabled = m_driver.DiscreteMute;
                volumeToggle.Enabled = m_driver.ToggleMute;

                switch (m_CurrentMuteChoice)
                {
                    case VolumeChoices.VOL_CHOICE_ON:
                        volumeOn.Checked = true;
                        break;
                    case VolumeChoices.VOL_CHOICE_OFF:
                        volumeOff.Checked = true;
                        break;
                    case VolumeChoices.VOL_CHOICE_TOGGLE:
                        volumeToggle.Checked = true;
                        break;
                }

                return;
            }

            // Reached only for Loudness, because Mute returned above; the same rules apply with
            // the loudness flags and the remembered loudness choice.
            volumeOn.Enabled = volumeOff.Enabled = m_driver.DiscreteLoudness;
            volumeToggle.Enabled = m_driver.ToggleLoudness;

            switch (m_CurrentLoudnessChoice)
            {
                case VolumeChoices.VOL_CHOICE_ON:
                    volumeOn.Checked = true;
                    break;
                case VolumeChoices.VOL_CHOICE_OFF:
                    volumeOff.Checked = true;
                    break;
                case VolumeChoices.VOL_CHOICE_TOGGLE:
                    volumeToggle.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Refreshes the Start/Stop/Pulse/Set buttons, the Up/Down buttons and the numeric box for
        /// the selected channel/sound group. It checks the group's remembered mode, and Set mode
        /// also loads the group's range and value into the numeric box.
        /// </summary>
        private void ResetChannelSoundGroup()
        {
            radioStart.Checked    = false;
            radioStop.Checked     = false;
            radioPulse.Checked    = false;
            radioSet.Checked      = false;

            radioUp.Enabled       = false;
            radioDown.Enabled     = false;
            numericSet.Enabled    = false;

            // All five group cases return, so the final line runs only when no channel/sound group
            // is selected.
            if (InChannelSoundGroup)
            {
                switch(m_CurrentButtonSelection)
                {
                    case ButtonSelections.CHANNEL:                
                        // Stepping modes need up/down support and Set needs discrete support. The
                        // remembered mode can still be checked when its button is disabled, for
                        // example CHAN_START on a discrete-only driver.
                        radioStart.Enabled = radioStop.Enabled = radioPulse.Enabled = m_driver.ChannelUpDown;
                        radioSet.Enabled    = m_driver.DiscreteChannelSelect;

                        // Start, Stop and Pulse enable the direction buttons; Set enables the
                        // numeric box instead, because direction does not apply to it.
                        switch(m_CurrentChannelChoice)
                        {
                            case ChannelChoices.CHAN_START:
                                radioStart.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;

                            case ChannelChoices.CHAN_STOP:             
                                radioStop.Checked = true;   
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;

                            case ChannelChoices.CHAN_PULSE:
                                radioPulse.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;

                            case ChannelChoices.CHAN_SET:
                                radioSet.Checked = true;
                                numericSet.Enabled = true;

                                // Maximum is set before Minimum, and Value after both, so the
                                // remembered value is checked against the group's own range.
                                // NumericUpDown clamps an out-of-range Value. These assignments
                                // replace the designer maximum of 1000.
                                numericSet.Maximum = c_ChannelMaxVal;
                                numericSet.Minimum = c_ChannelMinVal;
                                numericSet.Value = m_CurrentChannelVal;
                                break;
                        }                
                        return;

                    case ButtonSelections.VOLUME:
                        radioStart.Enabled = radioStop.Enabled = radioPulse.Enabled = m_driver.UpDownVolume;
                        radioSet.Enabled    = m_driver.DiscreteVolume;

                        switch(m_CurrentVolumeChoice)
                        {
                            case ChannelChoices.CHAN_START:
                                radioStart.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;

                            case ChannelChoices.CHAN_STOP:
                                radioStop.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;

                            case ChannelChoices.CHAN_PULSE:
                                radioPulse.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;

                            case ChannelChoices.CHAN_SET:
                                radioSet.Checked = true;
                                numericSet.Enabled = true;

                                // Value is assigned while the previous group's range is still
                                // active, and the 0..100 level range follows. When Maximum or
                                // Minimum changes, NumericUpDown moves Value into range if it lies
                                // outside. The assignment can raise ValueChanged, which stores the
                                // value for this group and re-enters this method.
                                numericSet.Value = m_CurrentVolumeVal;
                                numericSet.Maximum = c_LevelMaxVal;
                                numericSet.Minimum = c_LevelMinVal;
                                break;
                        }
                        return;


                    case ButtonSelections.TREBLE:
                        radioStart.Enabled = radioStop.Enabled = radioPulse.Enabled = m_driver.TrebleUpDown;
                        radioSet.Enabled    = m_driver.DiscreteTreble;

                        switch(m_CurrentTrebleChoice)
                        {
                            case ChannelChoices.CHAN_START:
                                radioStart.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;

                            case ChannelChoices.CHAN_STOP:
                                radioStop.Checked = true;                     
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;

                            case ChannelChoices.CHAN_PULSE:
                                radioPulse.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;

                            case ChannelChoices.CHAN_SET:
                                radioSet.Checked = true;
                                numericSet.Enabled = true;

                                // Same order as the volume case, with the treble value and the
                                // shared level range.
                                numericSet.Value = m_CurrentTrebleVal;
                                numericSet.Maximum = c_LevelMaxVal;
                                numericSet.Minimum = c_LevelMinVal;
                                break;
                        }                
                        return;


                    case ButtonSelections.BASS:
                        radioStart.Enabled = radioStop.Enabled = radioPulse.Enabled = m_driver.BassUpDown;
                        radioSet.Enabled    = m_driver.DiscreteBass;

                        switch(m_CurrentBassChoice)
                        {
                            case ChannelChoices.CHAN_START:
                                radioStart.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;

                            case ChannelChoices.CHAN_STOP:
                                radioStop.Checked = true;                     
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;

                            case ChannelChoices.CHAN_PULSE:
                                radioPulse.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;

                            case ChannelChoices.CHAN_SET:
                                radioSet.Checked = true;
                                numericSet.Enabled = true;

                                // Same order as the volume case, with the bass value and the
                                // shared level range.
                                numericSet.Value = m_CurrentBassVal;
                                numericSet.Maximum = c_LevelMaxVal;
                                numericSet.Minimum = c_LevelMinVal;
                                break;
                        }                
                        return;


                    case ButtonSelections.BALANCE:
                        radioStart.Enabled = radioStop.Enabled = radioPulse.Enabled = m_driver.BalanceUpDown;
                        radioSet.Enabled    = m_driver.DiscreteBalance;

                        switch(m_CurrentBalanceChoice)
                        {
                            case ChannelChoices.CHAN_START:
                                radioStart.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;

                            case ChannelChoices.CHAN_STOP:
                                radioStop.Checked = true;  
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;

                            case ChannelChoices.CHAN_PULSE:
                                radioPulse.Checked = true;
                                radioUp.Enabled = true;
                                radioDown.Enabled = true;
                                break;

                            case ChannelChoices.CHAN_SET:
                                radioSet.Checked = true;
                                numericSet.Enabled = true;

                                // Same order as the volume case, with the balance value and the
                                // shared level range.
                                numericSet.Value = m_CurrentBalanceVal;
                                numericSet.Maximum = c_LevelMaxVal;
                                numericSet.Minimum = c_LevelMinVal;
                                break;
                        }
                        return;

                    default:
                        return;
                }
            }

            // With no group selected, every mode and direction button is disabled as well as
            // unchecked.
            radioStart.Enabled = radioStop.Enabled = radioPulse.Enabled = radioSet.Enabled = radioUp.Enabled = radioDown.Enabled = false;
        }

        /// <summary>
        /// True for the five selections that use the Start/Stop/Pulse/Set modes and the numeric
        /// box.
        /// </summary>
        private bool InChannelSoundGroup
        {
            get
            {
                return ((m_CurrentButtonSelection == ButtonSelections.CHANNEL) || 
                        (m_CurrentButtonSelection == ButtonSelections.VOLUME ) ||
                        (m_CurrentButtonSelection == ButtonSelections.TREBLE ) ||
                        (m_CurrentButtonSelection == ButtonSelections.BASS   ) ||
                        (m_CurrentButtonSelection == ButtonSelections.BALANCE));
            }
        }

        private void Menu_Click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.MENU);
        }

        private void Cancel_Click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.CANCEL);
        }

        private void info_Click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.INFO);
        }

        private void TVvideo_Click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.TVVIDEO);
        }

        private void cmdEnter_Click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.ENTER);
        }

        private void left_Click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.LEFT);
        }

        private void right_Click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.RIGHT);
        }

        private void up_Click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.UP);
        }

        private void down_Click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.DOWN);
        }

        private void Recall_Click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.RECALL);
        }

        private void radioKeypad_Click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.KEYPAD);
        }

        /// <summary>
        /// Re-sends the current command when the keypad item changes. The keypad combo is enabled
        /// only while KEYPAD is selected, so the command sent is the new digit or symbol.
        /// </summary>
        private void cmbKeypad_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_AllLoaded)
            {
                SendCurrentCommand();
            }
        }
        
        private void radioChannel_Click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.CHANNEL);
        }

        private void radioVolume_Click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.VOLUME);
        }

        private void radioTreble_Click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.TREBLE);
        }

        private void radioBass_Click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.BASS);
        }

        private void radioBalance_Click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.BALANCE);
        }

        /// <summary>
        /// The mode buttons are enabled only while a channel/sound group is selected, so one of
        /// these cases always matches. The mode is stored for that group alone; Volume keeps its
        /// own mode when Channel changes.
        /// </summary>
        private void radioStart_Click(object sender, System.EventArgs e)
        {
            switch(m_CurrentButtonSelection)
            {
                case ButtonSelections.CHANNEL:
                    m_CurrentChannelChoice = ChannelChoices.CHAN_START;
                    break;
                case ButtonSelections.VOLUME:
                    m_CurrentVolumeChoice = ChannelChoices.CHAN_START;
                    break;
                case ButtonSelections.TREBLE:
                    m_CurrentTrebleChoice = ChannelChoices.CHAN_START;
                    break;
                case ButtonSelections.BASS:
                    m_CurrentBassChoice = ChannelChoices.CHAN_START;
                    break;
                case ButtonSelections.BALANCE:
                    m_CurrentBalanceChoice = ChannelChoices.CHAN_START;
                    break;
            }

            // Order matters: the stored mode is what ResetChannelSoundGroup checks and what
            // SendCurrentCommand dispatches on, and the highlight comes last.
            ResetChannelSoundGroup();
            SendCurrentCommand();            
            HighlightChosenButton();
        }

        /// <summary>
        /// Same as the Start handler, storing CHAN_STOP for the current group.
        /// </summary>
        private void radioStop_Click(object sender, System.EventArgs e)
        {
            switch(m_CurrentButtonSelection)
            {
                case ButtonSelections.CHANNEL:
                    m_CurrentChannelChoice = ChannelChoices.CHAN_STOP;
                    break;
                case ButtonSelections.VOLUME:
                    m_CurrentVolumeChoice = ChannelChoices.CHAN_STOP;
                    break;
                case ButtonSelections.TREBLE:
                    m_CurrentTrebleChoice = ChannelChoices.CHAN_STOP;
                    break;
                case ButtonSelections.BASS:
                    m_CurrentBassChoice = ChannelChoices.CHAN_STOP;
                    break;
                case ButtonSelections.BALANCE:
                    m_CurrentBalanceChoice = ChannelChoices.CHAN_STOP;
                    break;
            }  

            ResetChannelSoundGroup();
            SendCurrentCommand();            
            HighlightChosenButton();
        }

        /// <summary>
        /// Same as the Start handler, storing CHAN_PULSE for the current group.
        /// </summary>
        private void radioPulse_Click(object sender, System.EventArgs e)
        {
            switch(m_CurrentButtonSelection)
            {
                case ButtonSelections.CHANNEL:
                    m_CurrentChannelChoice = ChannelChoices.CHAN_PULSE;
                    break;
                case ButtonSelections.VOLUME:
                    m_CurrentVolumeChoice = ChannelChoices.CHAN_PULSE;
                    break;
                case ButtonSelections.TREBLE:
                    m_CurrentTrebleChoice = ChannelChoices.CHAN_PULSE;
                    break;
                case ButtonSelections.BASS:
                    m_CurrentBassChoice = ChannelChoices.CHAN_PULSE;
                    break;
                case ButtonSelections.BALANCE:
                    m_CurrentBalanceChoice = ChannelChoices.CHAN_PULSE;
                    break;
            }   

            ResetChannelSoundGroup();
            SendCurrentCommand();            
            HighlightChosenButton();
        }
        
        /// <summary>
        /// Stores CHAN_SET for the current group. The refresh that follows enables the numeric box
        /// and loads the group's range and value before the SET command is sent.
        /// </summary>
        private void radioSet_Click(object sender, System.EventArgs e)
        {
            switch(m_CurrentButtonSelection)
            {
                case ButtonSelections.CHANNEL:
                    m_CurrentChannelChoice = ChannelChoices.CHAN_SET;
                    break;
                case ButtonSelections.VOLUME:
                    m_CurrentVolumeChoice = ChannelChoices.CHAN_SET;
                    break;
                case ButtonSelections.TREBLE:
                    m_CurrentTrebleChoice = ChannelChoices.CHAN_SET;
                    break;
                case ButtonSelections.BASS:
                    m_CurrentBassChoice = ChannelChoices.CHAN_SET;
                    break;
                case ButtonSelections.BALANCE:
                    m_CurrentBalanceChoice = ChannelChoices.CHAN_SET;
                    break;
            }   

            ResetChannelSoundGroup();
            SendCurrentCommand();
            HighlightChosenButton();
        }
        
        /// <summary>
        /// Direction is a single flag for all groups rather than a per-group value. Clicking Up
        /// while Volume is in Pulse mode sends PULSE_VOL_UP, and a later switch to Bass in Start
        /// mode sends START_BASS_UP.
        /// </summary>
        private void radioUp_Click(object sender, System.EventArgs e)
        {
            m_UpDownFlag = true;

            ResetChannelSoundGroup();
            SendCurrentCommand();
            HighlightChosenButton();
        }
        
        /// <summary>
        /// NumericUpDown raises ValueChanged for programmatic changes too. That includes the
        /// assignments ResetChannelSoundGroup makes, so this handler can
        /// also run from inside that method. The value is stored under whichever group is currently
        /// selected.
        /// </summary>
        private void numericSet_ValueChanged(object sender, System.EventArgs e)
        {
            // Example: in Volume's Set mode, changing the box to 70 stores m_CurrentVolumeVal = 70
            // and then sends SET_VOLUME_LEVEL with LEVEL "70".
            switch(m_CurrentButtonSelection)
            {
                case ButtonSelections.CHANNEL:
                    m_CurrentChannelVal = numericSet.Value;
                    break;
                case ButtonSelections.VOLUME:
                    m_CurrentVolumeVal = numericSet.Value;
                    break;
                case ButtonSelections.TREBLE:
                    m_CurrentTrebleVal = numericSet.Value;
                    break;
                case ButtonSelections.BASS:
                    m_CurrentBassVal = numericSet.Value;
                    break;
                case ButtonSelections.BALANCE:
                    m_CurrentBalanceVal = numericSet.Value;
                    break;
            }   

            // The refresh re-assigns the stored value; NumericUpDown raises ValueChanged only when
            // the value actually changes, so this does not recurse a second time.
            ResetChannelSoundGroup();
            SendCurrentCommand();
            HighlightChosenButton();
        }

        /// <summary>
        /// Mirror of the Up handler: clears the shared flag so that stepping modes pick their DOWN
        /// commands.
        /// </summary>
        private void radioDown_Click(object sender, System.EventArgs e)
        {
            m_UpDownFlag = false;

            ResetChannelSoundGroup();
            SendCurrentCommand();
            HighlightChosenButton();
        }

        /// <summary>
        /// These buttons are enabled only while Mute or Loudness is selected, so any selection
        /// other than MUTE here means Loudness.
        /// </summary>
        private void volumeOn_Click(object sender, System.EventArgs e)
        {
            if (m_CurrentButtonSelection == ButtonSelections.MUTE)
                m_CurrentMuteChoice = VolumeChoices.VOL_CHOICE_ON;
            else
            m_CurrentLoudnessChoice = VolumeChoices.VOL_CHOICE_ON;

            // The choice takes effect at once: the matching ON/OFF/TOGGLE command is raised
            // immediately.
            SendCurrentCommand();          
            HighlightChosenButton();
        }

        /// <summary>
        /// Same as the On handler, storing VOL_CHOICE_OFF for Mute or Loudness.
        /// </summary>
        private void volumeOff_Click(object sender, System.EventArgs e)
        {
            if (m_CurrentButtonSelection == ButtonSelections.MUTE)
                m_CurrentMuteChoice = VolumeChoices.VOL_CHOICE_OFF;
            else
            m_CurrentLoudnessChoice = VolumeChoices.VOL_CHOICE_OFF;

            SendCurrentCommand();            
            HighlightChosenButton();
        }

        /// <summary>
        /// Same as the On handler, storing VOL_CHOICE_TOGGLE for Mute or Loudness.
        /// </summary>
        private void volumeToggle_Click(object sender, System.EventArgs e)
        {
            if (m_CurrentButtonSelection == ButtonSelections.MUTE)
                m_CurrentMuteChoice = VolumeChoices.VOL_CHOICE_TOGGLE;
            else
            m_CurrentLoudnessChoice = VolumeChoices.VOL_CHOICE_TOGGLE;

            SendCurrentCommand();            
            HighlightChosenButton();
        }

        /// <summary>
        /// Selecting Mute makes ResetVolumeGroup enable and check the On/Off/Toggle buttons for
        /// mute, then sends the remembered mute choice.
        /// </summary>
        private void radioMute_click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.MUTE);
        }

        private void radioLoudness_click(object sender, System.EventArgs e)
        {
            HandleCommandChoice(ButtonSelections.LOUDNESS);
        }

        /// <summary>
        /// Central path for choosing a top-level selection. Selecting always sends a command
        /// immediately, even when the same button is clicked again.
        /// </summary>
        private void HandleCommandChoice(ButtonSelections CommandChoice)
        {
            // Stored first, because both refresh methods and the combo enabling below read
            // m_CurrentButtonSelection.
            m_CurrentButtonSelection = CommandChoice;
            ResetVolumeGroup();
            ResetChannelSoundGroup();

            // Each combo is usable only while its own selection is active, which limits when the
            // two SelectedIndexChanged handlers can send.
            cmbKeypad.Enabled       = (m_CurrentButtonSelection == ButtonSelections.KEYPAD);
            comboSetInput.Enabled   = (m_CurrentButtonSelection == ButtonSelections.SET);

            // Sent after the sub-controls are refreshed, so the command uses the remembered
            // sub-choice that is now shown.
            SendCurrentCommand();           
            HighlightChosenButton();
        }

        /// <summary>
        /// Set once by the constructor and supplies capability flags, inputs, the command table and
        /// the GET_PROPERTIES channel.
        /// </summary>
        private readonly Driver    m_driver;        

        /// <summary>
        /// Starting values for each group's Set value: 1 for the channel and 50 for the four
        /// levels, both inside the ranges defined below.
        /// </summary>
        private const decimal c_DefaultChannel = 1;   
        private const decimal c_DefaultLevel   = 50;

        /// <summary>
        /// Remembered Set values, one per group. They are written by numericSet_ValueChanged and
        /// read by ResetChannelSoundGroup and by SendCurrentCommand.
        /// </summary>
        private decimal   m_CurrentChannelVal = c_DefaultChannel;   
        private decimal   m_CurrentVolumeVal  = c_DefaultLevel;   
        private decimal   m_CurrentTrebleVal  = c_DefaultLevel;   
        private decimal   m_CurrentBassVal    = c_DefaultLevel;   
        private decimal   m_CurrentBalanceVal = c_DefaultLevel;   

        /// <summary>
        /// True selects the UP commands and false the DOWN commands for every group's Start, Stop
        /// and Pulse.
        /// </summary>
        private bool      m_UpDownFlag        = true;
        /// <summary>
        /// False throughout Load; once true, combo selection changes start sending commands.
        /// </summary>
        private bool      m_AllLoaded         = false;

        /// <summary>
        /// Starts at POWER_ON, but Load neither sends it nor highlights it; the first click sets
        /// the real selection.
        /// </summary>
        private ButtonSelections              m_CurrentButtonSelection = ButtonSelections.POWER_ON;

        /// <summary>
        /// Load overwrites both choices from the driver's flags before any use.
        /// </summary>
        private VolumeChoices                 m_CurrentMuteChoice = VolumeChoices.VOL_CHOICE_ON;
        private VolumeChoices                 m_CurrentLoudnessChoice = VolumeChoices.VOL_CHOICE_ON;

        /// <summary>
        /// Remembered mode per channel/sound group, all starting at Start until a mode button is
        /// clicked.
        /// </summary>
        private ChannelChoices                m_CurrentChannelChoice = ChannelChoices.CHAN_START;
        private ChannelChoices                m_CurrentVolumeChoice  = ChannelChoices.CHAN_START;
        private ChannelChoices                m_CurrentTrebleChoice  = ChannelChoices.CHAN_START;
        private ChannelChoices                m_CurrentBassChoice    = ChannelChoices.CHAN_START;
        private ChannelChoices                m_CurrentBalanceChoice = ChannelChoices.CHAN_START;

        // Constants...    
        private enum ButtonSelections 
        {            
            POWER_ON,
            POWER_OFF,
            MENU,
            CANCEL,
            INFO,
            TVVIDEO,
            RECALL,
            ENTER,
            UP,
            DOWN,
            LEFT,
            RIGHT,
            KEYPAD,
            CHANNEL,
            VOLUME,
            TREBLE,
            BASS,
            BALANCE,
            MUTE,
            LOUDNESS, 
            PULSE,
            SET,
            
        };

        /// <summary>
        /// Mode of a channel/sound group: three stepping modes that use the direction flag, and
        /// Set, which uses the numeric value.
        /// </summary>
        private enum ChannelChoices 
        {
            CHAN_START,
            CHAN_STOP,
            CHAN_PULSE,
            CHAN_SET
        };

        /// <summary>
        /// Mute or loudness choice; each value maps to one ON, OFF or TOGGLE command.
        /// </summary>
        private enum VolumeChoices
        {
            VOL_CHOICE_ON,
            VOL_CHOICE_OFF,
            VOL_CHOICE_TOGGLE,            
        };

        /// <summary>
        /// Ranges that ResetChannelSoundGroup applies to the numeric box: 0..9999 for the channel
        /// and 0..100 for the volume, treble, bass and balance levels.
        /// </summary>
        private const decimal c_ChannelMaxVal = 9999;
        private const decimal c_ChannelMinVal = 0;
        private const decimal c_LevelMaxVal   = 100;
        private const decimal c_LevelMinVal   = 0;

        private System.Windows.Forms.PictureBox pictureOn;
        private System.Windows.Forms.PictureBox pictureOff;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox comboSetInput;
        private C4Button radioSetInput;
        private C4Button radioPulseInput;
        /// <summary>
        /// Filled by LoadInputs; keys are input names, values are DriverConnection objects.
        /// </summary>
        private SortedList m_inputs;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private IContainer components;
        private GroupBox grpNavigation;
        private Label label15;
        private C4Button down;
        private Label label13;
        private C4Button right;
        private Label label14;
        private C4Button up;
        private Label label16;
        private C4Button left;
        private C4Button cmdEnter;
        private C4Button info;
        private C4Button TVvideo;
        private C4Button Menu;
        private C4Button Cancel;
        private C4Button Recall;
        private GroupBox grbLoudness;
        private Label lbLoudnessToggle;
        private Label lbLoudnessOff;
        private Label lbLoudnessOn;
        private PictureBox pictureBox1;
        private C4Button radioKeypad;
        private Label label19;
        private ComboBox cmbKeypad;
        private Label label20;
        private Label label21;
        private Panel panel1;
        private Label label22;
        private Label label23;
        private Label label24;
        private Label label25;
        private Label label26;
        private C4Button radioDown;
        private C4Button radioUp;
        private C4Button radioStart;
        private C4Button radioPulse;
        private C4Button radioStop;
        private C4Button radioSet;
        private C4Button volumeOff;
        private C4Button volumeOn;
        private C4Button volumeToggle;
        private C4Button radioChannel;
        private C4Button radioVolume;
        private C4Button radioTreble;
        private C4Button radioBass;
        private C4Button radioBalance;
        private PictureBox pictureBox6;
        private C4Button radioMute;
        private C4Button radioLoudness;
        private Label label27;
        private Label label28;
        private PictureBox pictureBox7;
        /// <summary>
        /// Shared by all five groups: its range and value are reloaded on each refresh in Set mode,
        /// so it only shows the selected group's value.
        /// </summary>
        private NumericUpDown numericSet;
        private GroupBox ChannelGroupBox;
        private Panel panel2;
        private C4Button OnButton;
        private C4Button OffButton;
        private Label labelOn;
        private Label labelOff;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CommandsControl));
            this.pictureOn = new System.Windows.Forms.PictureBox();
            this.pictureOff = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ChannelGroupBox = new System.Windows.Forms.GroupBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioStart = new Quasario.Common.Driver.C4Button();
            this.radioStop = new Quasario.Common.Driver.C4Button();
            this.radioPulse = new Quasario.Common.Driver.C4Button();
            this.radioSet = new Quasario.Common.Driver.C4Button();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numericSet = new System.Windows.Forms.NumericUpDown();
            this.radioUp = new Quasario.Common.Driver.C4Button();
            this.radioDown = new Quasario.Common.Driver.C4Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.radioChannel = new Quasario.Common.Driver.C4Button();
            this.radioVolume = new Quasario.Common.Driver.C4Button();
            this.radioTreble = new Quasario.Common.Driver.C4Button();
            this.radioBass = new Quasario.Common.Driver.C4Button();
            this.radioBalance = new Quasario.Common.Driver.C4Button();
            this.Recall = new Quasario.Common.Driver.C4Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.radioPulseInput = new Quasario.Common.Driver.C4Button();
            this.radioSetInput = new Quasario.Common.Driver.C4Button();
            this.comboSetInput = new System.Windows.Forms.ComboBox();
            this.grpNavigation = new System.Windows.Forms.GroupBox();
            this.cmbKeypad = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.radioKeypad = new Quasario.Common.Driver.C4Button();
            this.Cancel = new Quasario.Common.Driver.C4Button();
            this.info = new Quasario.Common.Driver.C4Button();
            this.TVvideo = new Quasario.Common.Driver.C4Button();
            this.Menu = new Quasario.Common.Driver.C4Button();
            this.label15 = new System.Windows.Forms.Label();
            this.down = new Quasario.Common.Driver.C4Button();
            this.label13 = new System.Windows.Forms.Label();
            this.right = new Quasario.Common.Driver.C4Button();
            this.label14 = new System.Windows.Forms.Label();
            this.up = new Quasario.Common.Driver.C4Button();
            this.label16 = new System.Windows.Forms.Label();
            this.left = new Quasario.Common.Driver.C4Button();
            this.cmdEnter = new Quasario.Common.Driver.C4Button();
            this.grbLoudness = new System.Windows.Forms.GroupBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.lbLoudnessOff = new System.Windows.Forms.Label();
            this.lbLoudnessOn = new System.Windows.Forms.Label();
            this.lbLoudnessToggle = new System.Windows.Forms.Label();
            this.radioMute = new Quasario.Common.Driver.C4Button();
            this.radioLoudness = new Quasario.Common.Driver.C4Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.volumeOn = new Quasario.Common.Driver.C4Button();
            this.volumeOff = new Quasario.Common.Driver.C4Button();
            this.volumeToggle = new Quasario.Common.Driver.C4Button();
            this.OnButton = new Quasario.Common.Driver.C4Button();
            this.OffButton = new Quasario.Common.Driver.C4Button();
            this.labelOn = new System.Windows.Forms.Label();
            this.labelOff = new System.Windows.Forms.Label();
            this.ChannelGroupBox.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSet)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.grpNavigation.SuspendLayout();
            this.grbLoudness.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureOn
            // 
            this.pictureOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureOn.Image")));
            this.pictureOn.Location = new System.Drawing.Point(136, 11);
            this.pictureOn.Name = "pictureOn";
            this.pictureOn.Size = new System.Drawing.Size(32, 32);
            this.pictureOn.TabIndex = 2;
            this.pictureOn.TabStop = false;
            // 
            // pictureOff
            // 
            this.pictureOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureOff.Image")));
            this.pictureOff.Location = new System.Drawing.Point(248, 11);
            this.pictureOff.Name = "pictureOff";
            this.pictureOff.Size = new System.Drawing.Size(32, 32);
            this.pictureOff.TabIndex = 3;
            this.pictureOff.TabStop = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 32);
            this.label1.TabIndex = 4;
            this.label1.Text = "Power:";
            // 
            // ChannelGroupBox
            // 
            this.ChannelGroupBox.Controls.Add(this.pictureBox6);
            this.ChannelGroupBox.Controls.Add(this.label26);
            this.ChannelGroupBox.Controls.Add(this.label25);
            this.ChannelGroupBox.Controls.Add(this.label24);
            this.ChannelGroupBox.Controls.Add(this.label23);
            this.ChannelGroupBox.Controls.Add(this.label22);
            this.ChannelGroupBox.Controls.Add(this.panel1);
            this.ChannelGroupBox.Controls.Add(this.label21);
            this.ChannelGroupBox.Controls.Add(this.label20);
            this.ChannelGroupBox.Controls.Add(this.label4);
            this.ChannelGroupBox.Controls.Add(this.label3);
            this.ChannelGroupBox.Controls.Add(this.label2);
            this.ChannelGroupBox.Controls.Add(this.label5);
            this.ChannelGroupBox.Controls.Add(this.numericSet);
            this.ChannelGroupBox.Controls.Add(this.radioUp);
            this.ChannelGroupBox.Controls.Add(this.radioDown);
            this.ChannelGroupBox.Controls.Add(this.pictureBox1);
            this.ChannelGroupBox.Controls.Add(this.radioChannel);
            this.ChannelGroupBox.Controls.Add(this.radioVolume);
            this.ChannelGroupBox.Controls.Add(this.radioTreble);
            this.ChannelGroupBox.Controls.Add(this.radioBass);
            this.ChannelGroupBox.Controls.Add(this.radioBalance);
            this.ChannelGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ChannelGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChannelGroupBox.Location = new System.Drawing.Point(5, 204);
            this.ChannelGroupBox.Name = "ChannelGroupBox";
            this.ChannelGroupBox.Size = new System.Drawing.Size(330, 148);
            this.ChannelGroupBox.TabIndex = 5;
            this.ChannelGroupBox.TabStop = false;
            this.ChannelGroupBox.Text = "Channel && Sound";
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(88, 13);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(48, 128);
            this.pictureBox6.TabIndex = 106;
            this.pictureBox6.TabStop = false;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(42, 122);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(51, 16);
            this.label26.TabIndex = 105;
            this.label26.Text = "Balance";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(42, 96);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(40, 16);
            this.label25.TabIndex = 104;
            this.label25.Text = "Bass";
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(42, 70);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(40, 16);
            this.label24.TabIndex = 103;
            this.label24.Text = "Treble";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(42, 44);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(48, 16);
            this.label23.TabIndex = 102;
            this.label23.Text = "Volume";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(41, 18);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(54, 16);
            this.label22.TabIndex = 101;
            this.label22.Text = "Channel";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioStart);
            this.panel1.Controls.Add(this.radioStop);
            this.panel1.Controls.Add(this.radioPulse);
            this.panel1.Controls.Add(this.radioSet);
            this.panel1.Location = new System.Drawing.Point(134, 21);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(26, 104);
            this.panel1.TabIndex = 99;
            // 
            // radioStart
            // 
            this.radioStart.BackColor = System.Drawing.Color.Transparent;
            this.radioStart.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioStart.Depress = ((System.Drawing.Image)(resources.GetObject("radioStart.Depress")));
            this.radioStart.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStart.Disabled")));
            this.radioStart.Hover = ((System.Drawing.Image)(resources.GetObject("radioStart.Hover")));
            this.radioStart.Location = new System.Drawing.Point(0, 4);
            this.radioStart.Name = "radioStart";
            this.radioStart.Normal = ((System.Drawing.Image)(resources.GetObject("radioStart.Normal")));
            this.radioStart.Selected = ((System.Drawing.Image)(resources.GetObject("radioStart.Selected")));
            this.radioStart.Size = new System.Drawing.Size(24, 24);
            this.radioStart.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioStart.Style = Quasario.Common.Driver.C4Style.Radio;
            this.radioStart.TabIndex = 86;
            this.radioStart.Click += new System.EventHandler(this.radioStart_Click);
            // 
            // radioStop
            // 
            this.radioStop.BackColor = System.Drawing.Color.Transparent;
            this.radioStop.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioStop.Depress = ((System.Drawing.Image)(resources.GetObject("radioStop.Depress")));
            this.radioStop.Disabled = ((System.Drawing.Image)(resources.GetObject("radioStop.Disabled")));
            this.radioStop.Hover = ((System.Drawing.Image)(resources.GetObject("radioStop.Hover")));
            this.radioStop.Location = new System.Drawing.Point(0, 29);
            this.radioStop.Name = "radioStop";
            this.radioStop.Normal = ((System.Drawing.Image)(resources.GetObject("radioStop.Normal")));
            this.radioStop.Selected = ((System.Drawing.Image)(resources.GetObject("radioStop.Selected")));
            this.radioStop.Size = new System.Drawing.Size(24, 24);
            this.radioStop.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioStop.Style = Quasario.Common.Driver.C4Style.Radio;
            this.radioStop.TabIndex = 90;
            this.radioStop.Click += new System.EventHandler(this.radioStop_Click);
            // 
            // radioPulse
            // 
            this.radioPulse.BackColor = System.Drawing.Color.Transparent;
            this.radioPulse.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioPulse.Depress = ((System.Drawing.Image)(resources.GetObject("radioPulse.Depress")));
            this.radioPulse.Disabled = ((System.Drawing.Image)(resources.GetObject("radioPulse.Disabled")));
            this.radioPulse.Hover = ((System.Drawing.Image)(resources.GetObject("radioPulse.Hover")));
            this.radioPulse.Location = new System.Drawing.Point(0, 53);
            this.radioPulse.Name = "radioPulse";
            this.radioPulse.Normal = ((System.Drawing.Image)(resources.GetObject("radioPulse.Normal")));
            this.radioPulse.Selected = ((System.Drawing.Image)(resources.GetObject("radioPulse.Selected")));
            this.radioPulse.Size = new System.Drawing.Size(24, 24);
            this.radioPulse.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioPulse.Style = Quasario.Common.Driver.C4Style.Radio;
            this.radioPulse.TabIndex = 91;
            this.radioPulse.Click += new System.EventHandler(this.radioPulse_Click);
            // 
            // radioSet
            // 
            this.radioSet.BackColor = System.Drawing.Color.Transparent;
            this.radioSet.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioSet.Depress = ((System.Drawing.Image)(resources.GetObject("radioSet.Depress")));
            this.radioSet.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSet.Disabled")));
            this.radioSet.Hover = ((System.Drawing.Image)(resources.GetObject("radioSet.Hover")));
            this.radioSet.Location = new System.Drawing.Point(0, 78);
            this.radioSet.Name = "radioSet";
            this.radioSet.Normal = ((System.Drawing.Image)(resources.GetObject("radioSet.Normal")));
            this.radioSet.Selected = ((System.Drawing.Image)(resources.GetObject("radioSet.Selected")));
            this.radioSet.Size = new System.Drawing.Size(24, 24);
            this.radioSet.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioSet.Style = Quasario.Common.Driver.C4Style.Radio;
            this.radioSet.TabIndex = 85;
            this.radioSet.Click += new System.EventHandler(this.radioSet_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(288, 81);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(34, 16);
            this.label21.TabIndex = 98;
            this.label21.Text = "Down";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(288, 33);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(19, 16);
            this.label20.TabIndex = 97;
            this.label20.Text = "Up";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(167, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 16);
            this.label4.TabIndex = 89;
            this.label4.Text = "Pulse";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(167, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 88;
            this.label3.Text = "Stop";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(169, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 87;
            this.label2.Text = "Start";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(164, 103);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(22, 16);
            this.label5.TabIndex = 92;
            this.label5.Text = "Set";
            // 
            // numericSet
            // 
            this.numericSet.Location = new System.Drawing.Point(192, 101);
            this.numericSet.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericSet.Name = "numericSet";
            this.numericSet.Size = new System.Drawing.Size(48, 20);
            this.numericSet.TabIndex = 4;
            this.numericSet.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericSet.ValueChanged += new System.EventHandler(this.numericSet_ValueChanged);
            // 
            // radioUp
            // 
            this.radioUp.BackColor = System.Drawing.Color.Transparent;
            this.radioUp.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioUp.Depress = ((System.Drawing.Image)(resources.GetObject("radioUp.Depress")));
            this.radioUp.Disabled = ((System.Drawing.Image)(resources.GetObject("radioUp.Disabled")));
            this.radioUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioUp.Hover = ((System.Drawing.Image)(resources.GetObject("radioUp.Hover")));
            this.radioUp.Image = ((System.Drawing.Image)(resources.GetObject("radioUp.Image")));
            this.radioUp.Location = new System.Drawing.Point(256, 20);
            this.radioUp.Name = "radioUp";
            this.radioUp.Normal = ((System.Drawing.Image)(resources.GetObject("radioUp.Normal")));
            this.radioUp.Selected = ((System.Drawing.Image)(resources.GetObject("radioUp.Selected")));
            this.radioUp.Size = new System.Drawing.Size(24, 24);
            this.radioUp.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioUp.Style = Quasario.Common.Driver.C4Style.Button;
            this.radioUp.TabIndex = 8;
            this.radioUp.Click += new System.EventHandler(this.radioUp_Click);
            // 
            // radioDown
            // 
            this.radioDown.BackColor = System.Drawing.Color.Transparent;
            this.radioDown.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioDown.Depress = ((System.Drawing.Image)(resources.GetObject("radioDown.Depress")));
            this.radioDown.Disabled = ((System.Drawing.Image)(resources.GetObject("radioDown.Disabled")));
            this.radioDown.Hover = ((System.Drawing.Image)(resources.GetObject("radioDown.Hover")));
            this.radioDown.Image = ((System.Drawing.Image)(resources.GetObject("radioDown.Image")));
            this.radioDown.Location = new System.Drawing.Point(256, 76);
            this.radioDown.Name = "radioDown";
            this.radioDown.Normal = ((System.Drawing.Image)(resources.GetObject("radioDown.Normal")));
            this.radioDown.Selected = ((System.Drawing.Image)(resources.GetObject("radioDown.Selected")));
            this.radioDown.Size = new System.Drawing.Size(24, 24);
            this.radioDown.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioDown.Style = Quasario.Common.Driver.C4Style.Button;
            this.radioDown.TabIndex = 9;
            this.radioDown.Click += new System.EventHandler(this.radioDown_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(208, 29);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(80, 72);
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // radioChannel
            // 
            this.radioChannel.BackColor = System.Drawing.Color.Transparent;
            this.radioChannel.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioChannel.Depress = ((System.Drawing.Image)(resources.GetObject("radioChannel.Depress")));
            this.radioChannel.Disabled = ((System.Drawing.Image)(resources.GetObject("radioChannel.Disabled")));
            this.radioChannel.Hover = ((System.Drawing.Image)(resources.GetObject("radioChannel.Hover")));
            this.radioChannel.Location = new System.Drawing.Point(16, 12);
            this.radioChannel.Name = "radioChannel";
            this.radioChannel.Normal = ((System.Drawing.Image)(resources.GetObject("radioChannel.Normal")));
            this.radioChannel.Selected = ((System.Drawing.Image)(resources.GetObject("radioChannel.Selected")));
            this.radioChannel.Size = new System.Drawing.Size(24, 24);
            this.radioChannel.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioChannel.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.radioChannel.TabIndex = 87;
            this.radioChannel.Click += new System.EventHandler(this.radioChannel_Click);
            // 
            // radioVolume
            // 
            this.radioVolume.BackColor = System.Drawing.Color.Transparent;
            this.radioVolume.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioVolume.Depress = ((System.Drawing.Image)(resources.GetObject("radioVolume.Depress")));
            this.radioVolume.Disabled = ((System.Drawing.Image)(resources.GetObject("radioVolume.Disabled")));
            this.radioVolume.Hover = ((System.Drawing.Image)(resources.GetObject("radioVolume.Hover")));
            this.radioVolume.Location = new System.Drawing.Point(16, 38);
            this.radioVolume.Name = "radioVolume";
            this.radioVolume.Normal = ((System.Drawing.Image)(resources.GetObject("radioVolume.Normal")));
            this.radioVolume.Selected = ((System.Drawing.Image)(resources.GetObject("radioVolume.Selected")));
            this.radioVolume.Size = new System.Drawing.Size(24, 24);
            this.radioVolume.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioVolume.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.radioVolume.TabIndex = 88;
            this.radioVolume.Click += new System.EventHandler(this.radioVolume_Click);
            // 
            // radioTreble
            // 
            this.radioTreble.BackColor = System.Drawing.Color.Transparent;
            this.radioTreble.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioTreble.Depress = ((System.Drawing.Image)(resources.GetObject("radioTreble.Depress")));
            this.radioTreble.Disabled = ((System.Drawing.Image)(resources.GetObject("radioTreble.Disabled")));
            this.radioTreble.Hover = ((System.Drawing.Image)(resources.GetObject("radioTreble.Hover")));
            this.radioTreble.Location = new System.Drawing.Point(16, 64);
            this.radioTreble.Name = "radioTreble";
            this.radioTreble.Normal = ((System.Drawing.Image)(resources.GetObject("radioTreble.Normal")));
            this.radioTreble.Selected = ((System.Drawing.Image)(resources.GetObject("radioTreble.Selected")));
            this.radioTreble.Size = new System.Drawing.Size(24, 24);
            this.radioTreble.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioTreble.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.radioTreble.TabIndex = 101;
            this.radioTreble.Click += new System.EventHandler(this.radioTreble_Click);
            // 
            // radioBass
            // 
            this.radioBass.BackColor = System.Drawing.Color.Transparent;
            this.radioBass.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioBass.Depress = ((System.Drawing.Image)(resources.GetObject("radioBass.Depress")));
            this.radioBass.Disabled = ((System.Drawing.Image)(resources.GetObject("radioBass.Disabled")));
            this.radioBass.Hover = ((System.Drawing.Image)(resources.GetObject("radioBass.Hover")));
            this.radioBass.Location = new System.Drawing.Point(16, 90);
            this.radioBass.Name = "radioBass";
            this.radioBass.Normal = ((System.Drawing.Image)(resources.GetObject("radioBass.Normal")));
            this.radioBass.Selected = ((System.Drawing.Image)(resources.GetObject("radioBass.Selected")));
            this.radioBass.Size = new System.Drawing.Size(24, 24);
            this.radioBass.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioBass.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.radioBass.TabIndex = 102;
            this.radioBass.Click += new System.EventHandler(this.radioBass_Click);
            // 
            // radioBalance
            // 
            this.radioBalance.BackColor = System.Drawing.Color.Transparent;
            this.radioBalance.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioBalance.Depress = ((System.Drawing.Image)(resources.GetObject("radioBalance.Depress")));
            this.radioBalance.Disabled = ((System.Drawing.Image)(resources.GetObject("radioBalance.Disabled")));
            this.radioBalance.Hover = ((System.Drawing.Image)(resources.GetObject("radioBalance.Hover")));
            this.radioBalance.Location = new System.Drawing.Point(16, 116);
            this.radioBalance.Name = "radioBalance";
            this.radioBalance.Normal = ((System.Drawing.Image)(resources.GetObject("radioBalance.Normal")));
            this.radioBalance.Selected = ((System.Drawing.Image)(resources.GetObject("radioBalance.Selected")));
            this.radioBalance.Size = new System.Drawing.Size(24, 24);
            this.radioBalance.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioBalance.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.radioBalance.TabIndex = 103;
            this.radioBalance.Click += new System.EventHandler(this.radioBalance_Click);
            // 
            // Recall
            // 
            this.Recall.BackColor = System.Drawing.Color.Transparent;
            this.Recall.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Recall.Depress = ((System.Drawing.Image)(resources.GetObject("Recall.Depress")));
            this.Recall.Disabled = ((System.Drawing.Image)(resources.GetObject("Recall.Disabled")));
            this.Recall.Hover = ((System.Drawing.Image)(resources.GetObject("Recall.Hover")));
            this.Recall.Location = new System.Drawing.Point(8, 106);
            this.Recall.Name = "Recall";
            this.Recall.Normal = ((System.Drawing.Image)(resources.GetObject("Recall.Normal")));
            this.Recall.Selected = ((System.Drawing.Image)(resources.GetObject("Recall.Selected")));
            this.Recall.Size = new System.Drawing.Size(56, 27);
            this.Recall.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.Recall.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.Recall.TabIndex = 162;
            this.Recall.Click += new System.EventHandler(this.Recall_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.radioPulseInput);
            this.groupBox3.Controls.Add(this.radioSetInput);
            this.groupBox3.Controls.Add(this.comboSetInput);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(8, 472);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(331, 44);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Input";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(141, 19);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(22, 16);
            this.label11.TabIndex = 98;
            this.label11.Text = "Set";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(46, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(34, 16);
            this.label10.TabIndex = 97;
            this.label10.Text = "Pulse";
            // 
            // radioPulseInput
            // 
            this.radioPulseInput.BackColor = System.Drawing.Color.Transparent;
            this.radioPulseInput.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioPulseInput.Depress = ((System.Drawing.Image)(resources.GetObject("radioPulseInput.Depress")));
            this.radioPulseInput.Disabled = ((System.Drawing.Image)(resources.GetObject("radioPulseInput.Disabled")));
            this.radioPulseInput.Hover = ((System.Drawing.Image)(resources.GetObject("radioPulseInput.Hover")));
            this.radioPulseInput.Location = new System.Drawing.Point(11, 16);
            this.radioPulseInput.Name = "radioPulseInput";
            this.radioPulseInput.Normal = ((System.Drawing.Image)(resources.GetObject("radioPulseInput.Normal")));
            this.radioPulseInput.Selected = ((System.Drawing.Image)(resources.GetObject("radioPulseInput.Selected")));
            this.radioPulseInput.Size = new System.Drawing.Size(24, 24);
            this.radioPulseInput.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioPulseInput.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.radioPulseInput.TabIndex = 88;
            this.radioPulseInput.Click += new System.EventHandler(this.radioPulseInput_Click);
            // 
            // radioSetInput
            // 
            this.radioSetInput.BackColor = System.Drawing.Color.Transparent;
            this.radioSetInput.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioSetInput.Depress = ((System.Drawing.Image)(resources.GetObject("radioSetInput.Depress")));
            this.radioSetInput.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSetInput.Disabled")));
            this.radioSetInput.Hover = ((System.Drawing.Image)(resources.GetObject("radioSetInput.Hover")));
            this.radioSetInput.Location = new System.Drawing.Point(114, 15);
            this.radioSetInput.Name = "radioSetInput";
            this.radioSetInput.Normal = ((System.Drawing.Image)(resources.GetObject("radioSetInput.Normal")));
            this.radioSetInput.Selected = ((System.Drawing.Image)(resources.GetObject("radioSetInput.Selected")));
            this.radioSetInput.Size = new System.Drawing.Size(24, 24);
            this.radioSetInput.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioSetInput.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.radioSetInput.TabIndex = 87;
            this.radioSetInput.Click += new System.EventHandler(this.radioSetInput_Click);
            // 
            // comboSetInput
            // 
            this.comboSetInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSetInput.Enabled = false;
            this.comboSetInput.Items.AddRange(new object[] {
            "Video Input 1",
            "Video Input 2",
            "Audio Input 1"});
            this.comboSetInput.Location = new System.Drawing.Point(176, 16);
            this.comboSetInput.Name = "comboSetInput";
            this.comboSetInput.Size = new System.Drawing.Size(144, 21);
            this.comboSetInput.TabIndex = 8;
            this.comboSetInput.SelectedIndexChanged += new System.EventHandler(this.comboSetInput_SelectedIndexChanged);
            // 
            // grpNavigation
            // 
            this.grpNavigation.Controls.Add(this.cmbKeypad);
            this.grpNavigation.Controls.Add(this.label19);
            this.grpNavigation.Controls.Add(this.radioKeypad);
            this.grpNavigation.Controls.Add(this.Cancel);
            this.grpNavigation.Controls.Add(this.info);
            this.grpNavigation.Controls.Add(this.TVvideo);
            this.grpNavigation.Controls.Add(this.Menu);
            this.grpNavigation.Controls.Add(this.label15);
            this.grpNavigation.Controls.Add(this.down);
            this.grpNavigation.Controls.Add(this.label13);
            this.grpNavigation.Controls.Add(this.right);
            this.grpNavigation.Controls.Add(this.label14);
            this.grpNavigation.Controls.Add(this.up);
            this.grpNavigation.Controls.Add(this.label16);
            this.grpNavigation.Controls.Add(this.left);
            this.grpNavigation.Controls.Add(this.cmdEnter);
            this.grpNavigation.Controls.Add(this.Recall);
            this.grpNavigation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpNavigation.Location = new System.Drawing.Point(4, 51);
            this.grpNavigation.Name = "grpNavigation";
            this.grpNavigation.Size = new System.Drawing.Size(332, 144);
            this.grpNavigation.TabIndex = 155;
            this.grpNavigation.TabStop = false;
            this.grpNavigation.Text = "Navigation";
            // 
            // cmbKeypad
            // 
            this.cmbKeypad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKeypad.Enabled = false;
            this.cmbKeypad.ImeMode = System.Windows.Forms.ImeMode.On;
            this.cmbKeypad.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "*",
            "#",
            "-"});
            this.cmbKeypad.Location = new System.Drawing.Point(259, 111);
            this.cmbKeypad.Name = "cmbKeypad";
            this.cmbKeypad.Size = new System.Drawing.Size(56, 21);
            this.cmbKeypad.TabIndex = 180;
            this.cmbKeypad.SelectedIndexChanged += new System.EventHandler(this.cmbKeypad_SelectedIndexChanged);
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.White;
            this.label19.Location = new System.Drawing.Point(206, 113);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(56, 16);
            this.label19.TabIndex = 179;
            this.label19.Text = "Keypad";
            // 
            // radioKeypad
            // 
            this.radioKeypad.BackColor = System.Drawing.Color.Transparent;
            this.radioKeypad.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioKeypad.Depress = ((System.Drawing.Image)(resources.GetObject("radioKeypad.Depress")));
            this.radioKeypad.Disabled = ((System.Drawing.Image)(resources.GetObject("radioKeypad.Disabled")));
            this.radioKeypad.Hover = ((System.Drawing.Image)(resources.GetObject("radioKeypad.Hover")));
            this.radioKeypad.Location = new System.Drawing.Point(179, 109);
            this.radioKeypad.Name = "radioKeypad";
            this.radioKeypad.Normal = ((System.Drawing.Image)(resources.GetObject("radioKeypad.Normal")));
            this.radioKeypad.Selected = ((System.Drawing.Image)(resources.GetObject("radioKeypad.Selected")));
            this.radioKeypad.Size = new System.Drawing.Size(24, 24);
            this.radioKeypad.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioKeypad.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.radioKeypad.TabIndex = 178;
            this.radioKeypad.Click += new System.EventHandler(this.radioKeypad_Click);
            // 
            // Cancel
            // 
            this.Cancel.BackColor = System.Drawing.Color.Transparent;
            this.Cancel.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Cancel.Depress = ((System.Drawing.Image)(resources.GetObject("Cancel.Depress")));
            this.Cancel.Disabled = ((System.Drawing.Image)(resources.GetObject("Cancel.Disabled")));
            this.Cancel.Hover = ((System.Drawing.Image)(resources.GetObject("Cancel.Hover")));
            this.Cancel.Location = new System.Drawing.Point(80, 27);
            this.Cancel.Name = "Cancel";
            this.Cancel.Normal = ((System.Drawing.Image)(resources.GetObject("Cancel.Normal")));
            this.Cancel.Selected = ((System.Drawing.Image)(resources.GetObject("Cancel.Selected")));
            this.Cancel.Size = new System.Drawing.Size(56, 27);
            this.Cancel.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.Cancel.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.Cancel.TabIndex = 164;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // info
            // 
            this.info.BackColor = System.Drawing.Color.Transparent;
            this.info.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.info.Depress = ((System.Drawing.Image)(resources.GetObject("info.Depress")));
            this.info.Disabled = ((System.Drawing.Image)(resources.GetObject("info.Disabled")));
            this.info.Hover = ((System.Drawing.Image)(resources.GetObject("info.Hover")));
            this.info.Location = new System.Drawing.Point(8, 67);
            this.info.Name = "info";
            this.info.Normal = ((System.Drawing.Image)(resources.GetObject("info.Normal")));
            this.info.Selected = ((System.Drawing.Image)(resources.GetObject("info.Selected")));
            this.info.Size = new System.Drawing.Size(56, 27);
            this.info.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.info.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.info.TabIndex = 163;
            this.info.Click += new System.EventHandler(this.info_Click);
            // 
            // TVvideo
            // 
            this.TVvideo.BackColor = System.Drawing.Color.Transparent;
            this.TVvideo.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TVvideo.Depress = ((System.Drawing.Image)(resources.GetObject("TVvideo.Depress")));
            this.TVvideo.Disabled = ((System.Drawing.Image)(resources.GetObject("TVvideo.Disabled")));
            this.TVvideo.Hover = ((System.Drawing.Image)(resources.GetObject("TVvideo.Hover")));
            this.TVvideo.Location = new System.Drawing.Point(80, 67);
            this.TVvideo.Name = "TVvideo";
            this.TVvideo.Normal = ((System.Drawing.Image)(resources.GetObject("TVvideo.Normal")));
            this.TVvideo.Selected = ((System.Drawing.Image)(resources.GetObject("TVvideo.Selected")));
            this.TVvideo.Size = new System.Drawing.Size(64, 27);
            this.TVvideo.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.TVvideo.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.TVvideo.TabIndex = 162;
            this.TVvideo.Click += new System.EventHandler(this.TVvideo_Click);
            // 
            // Menu
            // 
            this.Menu.BackColor = System.Drawing.Color.Transparent;
            this.Menu.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Menu.Depress = ((System.Drawing.Image)(resources.GetObject("Menu.Depress")));
            this.Menu.Disabled = ((System.Drawing.Image)(resources.GetObject("Menu.Disabled")));
            this.Menu.Hover = ((System.Drawing.Image)(resources.GetObject("Menu.Hover")));
            this.Menu.Location = new System.Drawing.Point(7, 27);
            this.Menu.Name = "Menu";
            this.Menu.Normal = ((System.Drawing.Image)(resources.GetObject("Menu.Normal")));
            this.Menu.Selected = ((System.Drawing.Image)(resources.GetObject("Menu.Selected")));
            this.Menu.Size = new System.Drawing.Size(56, 27);
            this.Menu.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.Menu.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.Menu.TabIndex = 161;
            this.Menu.Click += new System.EventHandler(this.Menu_Click);
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.White;
            this.label15.Location = new System.Drawing.Point(246, 80);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(40, 16);
            this.label15.TabIndex = 160;
            this.label15.Text = "Down";
            // 
            // down
            // 
            this.down.BackColor = System.Drawing.Color.Transparent;
            this.down.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.down.Depress = ((System.Drawing.Image)(resources.GetObject("down.Depress")));
            this.down.Disabled = ((System.Drawing.Image)(resources.GetObject("down.Disabled")));
            this.down.Hover = ((System.Drawing.Image)(resources.GetObject("down.Hover")));
            this.down.Image = ((System.Drawing.Image)(resources.GetObject("down.Image")));
            this.down.Location = new System.Drawing.Point(220, 76);
            this.down.Name = "down";
            this.down.Normal = ((System.Drawing.Image)(resources.GetObject("down.Normal")));
            this.down.Selected = ((System.Drawing.Image)(resources.GetObject("down.Selected")));
            this.down.Size = new System.Drawing.Size(24, 24);
            this.down.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.down.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.down.TabIndex = 159;
            this.down.Click += new System.EventHandler(this.down_Click);
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(284, 53);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(32, 16);
            this.label13.TabIndex = 158;
            this.label13.Text = "Right";
            // 
            // right
            // 
            this.right.BackColor = System.Drawing.Color.Transparent;
            this.right.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.right.Depress = ((System.Drawing.Image)(resources.GetObject("right.Depress")));
            this.right.Disabled = ((System.Drawing.Image)(resources.GetObject("right.Disabled")));
            this.right.Hover = ((System.Drawing.Image)(resources.GetObject("right.Hover")));
            this.right.Image = ((System.Drawing.Image)(resources.GetObject("right.Image")));
            this.right.Location = new System.Drawing.Point(260, 49);
            this.right.Name = "right";
            this.right.Normal = ((System.Drawing.Image)(resources.GetObject("right.Normal")));
            this.right.Selected = ((System.Drawing.Image)(resources.GetObject("right.Selected")));
            this.right.Size = new System.Drawing.Size(24, 24);
            this.right.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.right.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.right.TabIndex = 157;
            this.right.Click += new System.EventHandler(this.right_Click);
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.White;
            this.label14.Location = new System.Drawing.Point(248, 24);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(24, 16);
            this.label14.TabIndex = 156;
            this.label14.Text = "Up";
            // 
            // up
            // 
            this.up.BackColor = System.Drawing.Color.Transparent;
            this.up.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.up.Depress = ((System.Drawing.Image)(resources.GetObject("up.Depress")));
            this.up.Disabled = ((System.Drawing.Image)(resources.GetObject("up.Disabled")));
            this.up.Hover = ((System.Drawing.Image)(resources.GetObject("up.Hover")));
            this.up.Image = ((System.Drawing.Image)(resources.GetObject("up.Image")));
            this.up.Location = new System.Drawing.Point(220, 20);
            this.up.Name = "up";
            this.up.Normal = ((System.Drawing.Image)(resources.GetObject("up.Normal")));
            this.up.Selected = ((System.Drawing.Image)(resources.GetObject("up.Selected")));
            this.up.Size = new System.Drawing.Size(24, 24);
            this.up.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.up.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.up.TabIndex = 155;
            this.up.Click += new System.EventHandler(this.up_Click);
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.White;
            this.label16.Location = new System.Drawing.Point(158, 53);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(24, 16);
            this.label16.TabIndex = 154;
            this.label16.Text = "Left";
            // 
            // left
            // 
            this.left.BackColor = System.Drawing.Color.Transparent;
            this.left.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.left.Depress = ((System.Drawing.Image)(resources.GetObject("left.Depress")));
            this.left.Disabled = ((System.Drawing.Image)(resources.GetObject("left.Disabled")));
            this.left.Hover = ((System.Drawing.Image)(resources.GetObject("left.Hover")));
            this.left.Image = ((System.Drawing.Image)(resources.GetObject("left.Image")));
            this.left.Location = new System.Drawing.Point(182, 49);
            this.left.Name = "left";
            this.left.Normal = ((System.Drawing.Image)(resources.GetObject("left.Normal")));
            this.left.Selected = ((System.Drawing.Image)(resources.GetObject("left.Selected")));
            this.left.Size = new System.Drawing.Size(24, 24);
            this.left.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.left.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.left.TabIndex = 153;
            this.left.Click += new System.EventHandler(this.left_Click);
            // 
            // cmdEnter
            // 
            this.cmdEnter.BackColor = System.Drawing.Color.Transparent;
            this.cmdEnter.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmdEnter.Depress = ((System.Drawing.Image)(resources.GetObject("cmdEnter.Depress")));
            this.cmdEnter.Disabled = ((System.Drawing.Image)(resources.GetObject("cmdEnter.Disabled")));
            this.cmdEnter.Hover = ((System.Drawing.Image)(resources.GetObject("cmdEnter.Hover")));
            this.cmdEnter.Location = new System.Drawing.Point(208, 48);
            this.cmdEnter.Name = "cmdEnter";
            this.cmdEnter.Normal = ((System.Drawing.Image)(resources.GetObject("cmdEnter.Normal")));
            this.cmdEnter.Selected = ((System.Drawing.Image)(resources.GetObject("cmdEnter.Selected")));
            this.cmdEnter.Size = new System.Drawing.Size(52, 27);
            this.cmdEnter.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.cmdEnter.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.cmdEnter.TabIndex = 151;
            this.cmdEnter.Click += new System.EventHandler(this.cmdEnter_Click);
            // 
            // grbLoudness
            // 
            this.grbLoudness.Controls.Add(this.pictureBox7);
            this.grbLoudness.Controls.Add(this.label28);
            this.grbLoudness.Controls.Add(this.label27);
            this.grbLoudness.Controls.Add(this.lbLoudnessOff);
            this.grbLoudness.Controls.Add(this.lbLoudnessOn);
            this.grbLoudness.Controls.Add(this.lbLoudnessToggle);
            this.grbLoudness.Controls.Add(this.radioMute);
            this.grbLoudness.Controls.Add(this.radioLoudness);
            this.grbLoudness.Controls.Add(this.panel2);
            this.grbLoudness.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grbLoudness.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grbLoudness.Location = new System.Drawing.Point(6, 361);
            this.grbLoudness.Name = "grbLoudness";
            this.grbLoudness.Size = new System.Drawing.Size(330, 99);
            this.grbLoudness.TabIndex = 159;
            this.grbLoudness.TabStop = false;
            this.grbLoudness.Text = "Volume";
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
            this.pictureBox7.Location = new System.Drawing.Point(112, 18);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(104, 78);
            this.pictureBox7.TabIndex = 105;
            this.pictureBox7.TabStop = false;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(48, 60);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(64, 16);
            this.label28.TabIndex = 104;
            this.label28.Text = "Loudness";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(48, 34);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(56, 16);
            this.label27.TabIndex = 103;
            this.label27.Text = "Mute";
            // 
            // lbLoudnessOff
            // 
            this.lbLoudnessOff.Location = new System.Drawing.Point(248, 46);
            this.lbLoudnessOff.Name = "lbLoudnessOff";
            this.lbLoudnessOff.Size = new System.Drawing.Size(27, 16);
            this.lbLoudnessOff.TabIndex = 101;
            this.lbLoudnessOff.Text = "Off";
            // 
            // lbLoudnessOn
            // 
            this.lbLoudnessOn.Location = new System.Drawing.Point(248, 24);
            this.lbLoudnessOn.Name = "lbLoudnessOn";
            this.lbLoudnessOn.Size = new System.Drawing.Size(20, 16);
            this.lbLoudnessOn.TabIndex = 99;
            this.lbLoudnessOn.Text = "On";
            // 
            // lbLoudnessToggle
            // 
            this.lbLoudnessToggle.Location = new System.Drawing.Point(248, 72);
            this.lbLoudnessToggle.Name = "lbLoudnessToggle";
            this.lbLoudnessToggle.Size = new System.Drawing.Size(47, 16);
            this.lbLoudnessToggle.TabIndex = 97;
            this.lbLoudnessToggle.Text = "Toggle";
            // 
            // radioMute
            // 
            this.radioMute.BackColor = System.Drawing.Color.Transparent;
            this.radioMute.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioMute.Depress = ((System.Drawing.Image)(resources.GetObject("radioMute.Depress")));
            this.radioMute.Disabled = ((System.Drawing.Image)(resources.GetObject("radioMute.Disabled")));
            this.radioMute.Hover = ((System.Drawing.Image)(resources.GetObject("radioMute.Hover")));
            this.radioMute.Location = new System.Drawing.Point(16, 28);
            this.radioMute.Name = "radioMute";
            this.radioMute.Normal = ((System.Drawing.Image)(resources.GetObject("radioMute.Normal")));
            this.radioMute.Selected = ((System.Drawing.Image)(resources.GetObject("radioMute.Selected")));
            this.radioMute.Size = new System.Drawing.Size(24, 24);
            this.radioMute.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioMute.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.radioMute.TabIndex = 99;
            this.radioMute.Click += new System.EventHandler(this.radioMute_click);
            // 
            // radioLoudness
            // 
            this.radioLoudness.BackColor = System.Drawing.Color.Transparent;
            this.radioLoudness.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioLoudness.Depress = ((System.Drawing.Image)(resources.GetObject("radioLoudness.Depress")));
            this.radioLoudness.Disabled = ((System.Drawing.Image)(resources.GetObject("radioLoudness.Disabled")));
            this.radioLoudness.Hover = ((System.Drawing.Image)(resources.GetObject("radioLoudness.Hover")));
            this.radioLoudness.Location = new System.Drawing.Point(16, 54);
            this.radioLoudness.Name = "radioLoudness";
            this.radioLoudness.Normal = ((System.Drawing.Image)(resources.GetObject("radioLoudness.Normal")));
            this.radioLoudness.Selected = ((System.Drawing.Image)(resources.GetObject("radioLoudness.Selected")));
            this.radioLoudness.Size = new System.Drawing.Size(24, 24);
            this.radioLoudness.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioLoudness.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.radioLoudness.TabIndex = 100;
            this.radioLoudness.Click += new System.EventHandler(this.radioLoudness_click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.volumeOn);
            this.panel2.Controls.Add(this.volumeOff);
            this.panel2.Controls.Add(this.volumeToggle);
            this.panel2.Location = new System.Drawing.Point(208, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(32, 88);
            this.panel2.TabIndex = 160;
            // 
            // volumeOn
            // 
            this.volumeOn.BackColor = System.Drawing.Color.Transparent;
            this.volumeOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.volumeOn.Depress = ((System.Drawing.Image)(resources.GetObject("volumeOn.Depress")));
            this.volumeOn.Disabled = ((System.Drawing.Image)(resources.GetObject("volumeOn.Disabled")));
            this.volumeOn.Hover = ((System.Drawing.Image)(resources.GetObject("volumeOn.Hover")));
            this.volumeOn.Location = new System.Drawing.Point(8, 8);
            this.volumeOn.Name = "volumeOn";
            this.volumeOn.Normal = ((System.Drawing.Image)(resources.GetObject("volumeOn.Normal")));
            this.volumeOn.Selected = ((System.Drawing.Image)(resources.GetObject("volumeOn.Selected")));
            this.volumeOn.Size = new System.Drawing.Size(24, 24);
            this.volumeOn.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.volumeOn.Style = Quasario.Common.Driver.C4Style.Radio;
            this.volumeOn.TabIndex = 98;
            this.volumeOn.Click += new System.EventHandler(this.volumeOn_Click);
            // 
            // volumeOff
            // 
            this.volumeOff.BackColor = System.Drawing.Color.Transparent;
            this.volumeOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.volumeOff.Depress = ((System.Drawing.Image)(resources.GetObject("volumeOff.Depress")));
            this.volumeOff.Disabled = ((System.Drawing.Image)(resources.GetObject("volumeOff.Disabled")));
            this.volumeOff.Hover = ((System.Drawing.Image)(resources.GetObject("volumeOff.Hover")));
            this.volumeOff.Location = new System.Drawing.Point(8, 32);
            this.volumeOff.Name = "volumeOff";
            this.volumeOff.Normal = ((System.Drawing.Image)(resources.GetObject("volumeOff.Normal")));
            this.volumeOff.Selected = ((System.Drawing.Image)(resources.GetObject("volumeOff.Selected")));
            this.volumeOff.Size = new System.Drawing.Size(24, 24);
            this.volumeOff.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.volumeOff.Style = Quasario.Common.Driver.C4Style.Radio;
            this.volumeOff.TabIndex = 100;
            this.volumeOff.Click += new System.EventHandler(this.volumeOff_Click);
            // 
            // volumeToggle
            // 
            this.volumeToggle.BackColor = System.Drawing.Color.Transparent;
            this.volumeToggle.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.volumeToggle.Depress = ((System.Drawing.Image)(resources.GetObject("volumeToggle.Depress")));
            this.volumeToggle.Disabled = ((System.Drawing.Image)(resources.GetObject("volumeToggle.Disabled")));
            this.volumeToggle.Hover = ((System.Drawing.Image)(resources.GetObject("volumeToggle.Hover")));
            this.volumeToggle.Location = new System.Drawing.Point(8, 56);
            this.volumeToggle.Name = "volumeToggle";
            this.volumeToggle.Normal = ((System.Drawing.Image)(resources.GetObject("volumeToggle.Normal")));
            this.volumeToggle.Selected = ((System.Drawing.Image)(resources.GetObject("volumeToggle.Selected")));
            this.volumeToggle.Size = new System.Drawing.Size(24, 24);
            this.volumeToggle.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.volumeToggle.Style = Quasario.Common.Driver.C4Style.Radio;
            this.volumeToggle.TabIndex = 88;
            this.volumeToggle.Click += new System.EventHandler(this.volumeToggle_Click);
            // 
            // OnButton
            // 
            this.OnButton.BackColor = System.Drawing.Color.Transparent;
            this.OnButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.OnButton.Depress = ((System.Drawing.Image)(resources.GetObject("OnButton.Depress")));
            this.OnButton.Disabled = ((System.Drawing.Image)(resources.GetObject("OnButton.Disabled")));
            this.OnButton.Hover = ((System.Drawing.Image)(resources.GetObject("OnButton.Hover")));
            this.OnButton.Location = new System.Drawing.Point(112, 16);
            this.OnButton.Name = "OnButton";
            this.OnButton.Normal = ((System.Drawing.Image)(resources.GetObject("OnButton.Normal")));
            this.OnButton.Selected = ((System.Drawing.Image)(resources.GetObject("OnButton.Selected")));
            this.OnButton.Size = new System.Drawing.Size(24, 24);
            this.OnButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.OnButton.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.OnButton.TabIndex = 181;
            this.OnButton.Click += new System.EventHandler(this.OnButton_click);
            // 
            // OffButton
            // 
            this.OffButton.BackColor = System.Drawing.Color.Transparent;
            this.OffButton.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.OffButton.Depress = ((System.Drawing.Image)(resources.GetObject("OffButton.Depress")));
            this.OffButton.Disabled = ((System.Drawing.Image)(resources.GetObject("OffButton.Disabled")));
            this.OffButton.Hover = ((System.Drawing.Image)(resources.GetObject("OffButton.Hover")));
            this.OffButton.Location = new System.Drawing.Point(216, 16);
            this.OffButton.Name = "OffButton";
            this.OffButton.Normal = ((System.Drawing.Image)(resources.GetObject("OffButton.Normal")));
            this.OffButton.Selected = ((System.Drawing.Image)(resources.GetObject("OffButton.Selected")));
            this.OffButton.Size = new System.Drawing.Size(24, 24);
            this.OffButton.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.OffButton.Style = Quasario.Common.Driver.C4Style.ToggleCheckbox;
            this.OffButton.TabIndex = 179;
            this.OffButton.Click += new System.EventHandler(this.OffButton_click);
            // 
            // labelOn
            // 
            this.labelOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOn.Location = new System.Drawing.Point(64, 16);
            this.labelOn.Name = "labelOn";
            this.labelOn.Size = new System.Drawing.Size(40, 24);
            this.labelOn.TabIndex = 182;
            this.labelOn.Text = "On";
            this.labelOn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelOff
            // 
            this.labelOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOff.Location = new System.Drawing.Point(176, 16);
            this.labelOff.Name = "labelOff";
            this.labelOff.Size = new System.Drawing.Size(40, 23);
            this.labelOff.TabIndex = 183;
            this.labelOff.Text = "Off";
            this.labelOff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CommandsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelOff);
            this.Controls.Add(this.labelOn);
            this.Controls.Add(this.grbLoudness);
            this.Controls.Add(this.grpNavigation);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.ChannelGroupBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureOff);
            this.Controls.Add(this.pictureOn);
            this.Controls.Add(this.OnButton);
            this.Controls.Add(this.OffButton);
            this.Name = "CommandsControl";
            this.Size = new System.Drawing.Size(368, 536);
            this.Load += new System.EventHandler(this.CommandsControl_Load);
            this.ChannelGroupBox.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericSet)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.grpNavigation.ResumeLayout(false);
            this.grbLoudness.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
