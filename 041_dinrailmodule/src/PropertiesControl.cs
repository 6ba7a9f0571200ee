/*
 * Displays and edits one module's settings through a Driver, and keeps the screen in step with the
 * values the driver reports. The constructor sets the layout for the module type and subscribes to
 * the driver's change events. Load then builds one placeholder row per channel, asks the driver
 * for its properties and fills the network boxes. Driver events can arrive on any thread, so each
 * handler re-posts itself to the UI thread with BeginInvoke before it touches a control. User
 * edits go back through the driver's Send and Set calls, and the loadingUI flag stops values that
 * the driver pushed in from being sent straight back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Diagnostics;
using System.Windows.Forms;

namespace din_rail_module
{
    /// <summary>
    /// UserControl that lays out module, channel and network groups; it needs a Driver at
    /// construction and stays subscribed to it until Dispose.
    /// </summary>
    public class PropertiesControl : UserControl
    {
        /// <summary>
        /// Rows shown in the channel grid, one per light; the list index is the channel number
        /// minus one, because Load adds channels 1..NumberLights in order.
        /// </summary>
        private BindingList<Channel> chanList;
        /// <summary>
        /// Source of every displayed value and target of every user change; it is also the
        /// publisher of the events that Dispose must detach from.
        /// </summary>
        private Driver driver_;
        /// <summary>
        /// True while the control itself is writing values into the combo boxes, so their change
        /// handlers skip sending to the driver. It is set during Load and while integerChanged
        /// runs.
        /// </summary>
        private bool loadingUI;

        /// <summary>
        /// Container that owns the binding source and tooltip created in InitializeComponent;
        /// Dispose frees it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox NetworkGroupBox;
        private System.Windows.Forms.TextBox VersionTextBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBoxModuleInfo;
        private System.Windows.Forms.TextBox overtempTxt;
        private System.Windows.Forms.TextBox temperatureTxt;
        private System.Windows.Forms.TextBox frequencyTxt;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.BindingSource channelBindingSource;
        private System.Windows.Forms.TextBox voltageTxt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox circuitsCB;
        private System.Windows.Forms.ComboBox voltageCB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox circuit1GroupBox;
        private System.Windows.Forms.CheckBox circ1ArcFault;
        private System.Windows.Forms.NumericUpDown circ1Amp;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox circuit2GroupBox;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.CheckBox circ2ArcFault;
        private System.Windows.Forms.NumericUpDown circ2Amp;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox circuit4GroupBox;
        private System.Windows.Forms.Button Circuit4SetButton;
        private System.Windows.Forms.NumericUpDown circ4Amp;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox circuit3GroupBox;
        private System.Windows.Forms.Button Circuit3SetButton;
        private System.Windows.Forms.NumericUpDown circ3Amp;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel voltagePanel;
        private System.Windows.Forms.CheckBox quasarioPanelCB;
        private System.Windows.Forms.TextBox auxSwitchLocTB;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.LinkLabel webpageLink;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox circ4ArcFault;
        private System.Windows.Forms.CheckBox circ3ArcFault;
        private System.Windows.Forms.TextBox netmaskAddrBox;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox routerIPAddrBox;
        private System.Windows.Forms.Button applyBtn;
        private System.Windows.Forms.TextBox bridgeIPAddrBox;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.RadioButton staticRB;
        private System.Windows.Forms.TextBox clientNameBox;
        private System.Windows.Forms.Label clientNameLabel;
        private System.Windows.Forms.RadioButton dhcpRB;
        private System.Windows.Forms.TextBox dhcpIPAddress;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.DataGridViewTextBoxColumn Channel;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Voltage;
        private System.Windows.Forms.DataGridViewTextBoxColumn Frequency;
        private System.Windows.Forms.DataGridViewTextBoxColumn Temperature;
        private System.Windows.Forms.DataGridViewTextBoxColumn FaultCell;

        /// <summary>
        /// Layout is fixed here from the driver's flags, before Load runs. When the control
        /// shrinks, Load measures panel heights, so hiding panels here changes what Load subtracts.
        /// </summary>
        public PropertiesControl(Driver driver)
        {
            InitializeComponent();

            this.driver_ = driver;
            this.chanList = new BindingList<Channel>();

            // Two-circuit layout: circuits 3 and 4 are hidden and the circuit-count panel is
            // shown. The scroll minimum becomes 575 wide and 450 + 50 + 17 = 517 high.
            if (driver_.DimmingModule)
            {
                circuit3GroupBox.Hide();
                circuit4GroupBox.Hide();
                panel2.Show();
                this.AutoScrollMinSize = new Size(575, 450 + 50 + 17);
            }
            else // Obverio
            {
                // Four-circuit layout: all circuit boxes are usable, so circuit 2 is enabled here
                // and no circuit count is offered. The module group shrinks by panel2's height, 39
                // with the designer sizes, when that panel is hidden.
                circuit3GroupBox.Show();
                circuit4GroupBox.Show();
                circuit2GroupBox.Enabled = true;
                groupBoxModuleInfo.Height -= panel2.Height;
                panel2.Hide();
                quasarioPanelCB.Hide();
            }

            // The panel-type checkbox is hidden for 0-10 V modules whatever the module type is.
            if (driver_.Is0To10Volt)
            {
                quasarioPanelCB.Hide();
            }

            // Each handler below can run on a driver thread; every one of them checks
            // InvokeRequired first.
            driver_.stringChanged += new Driver.StringDelegate(this.stringChanged);
            driver_.channelChanged += new Driver.ChannelDelegate(this.channelChanged);
            driver_.booleanChanged += new Driver.BooleanDelegate(this.booleanChanged);
            driver_.integerChanged += new Driver.IntegerDelegate(this.integerChanged);
            driver_.circuitChanged += new Driver.CircuitDelegate(this.circuitChanged);
            driver_.networkChanged += new NetworkSettingsChanged(this.networkChanged);
            driver_.nominalVoltagesChanged += new NominalVoltagesChanged(this.nominalVoltagesChanged);
        }

        /// <summary>
        /// The order of steps matters here. The grid is bound before the rows are added, the driver
        /// is queried only once the rows exist so channelChanged can index them, and loadingUI is
        /// cleared only after the initial values have arrived.
        /// </summary>
        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            // Raised so that setting circuitsCB.SelectedIndex below does not send NUM_CIRCUITS
            // back to the driver.
            loadingUI = true;

            dataGridView1.DataSource = chanList;

            // Columns 2, 3 and 4 follow the designer order: Voltage, Frequency and Temperature.
            // DataBindingComplete may still change their visibility later based on the row values.
            if (driver_.DimmingModule)
            {
                circuitsCB.SelectedIndex = 0;
                dataGridView1.Columns[2].Visible = true; // volts
                dataGridView1.Columns[3].Visible = true; // frequency
                dataGridView1.Columns[4].Visible = true; // temp
            }
            else // Obverio only
            {
                dataGridView1.Columns[2].Visible = false; // volts
                dataGridView1.Columns[3].Visible = false; // frequency
                dataGridView1.Columns[4].Visible = false; // temp
            }

            // For 0-10 V modules the voltage, circuit-count and circuit panels are removed, and
            // both the group and the whole control shrink by their combined height. With the
            // designer heights, 36 + 39 + 118 = 193, so the group goes from 271 to 78 and the
            // control from 760 to 567.
            if (driver_.Is0To10Volt)
            {
                int delta = voltagePanel.Height + panel2.Height + panel1.Height;
                Size s = groupBoxModuleInfo.Size;
                s.Height -= delta;
                groupBoxModuleInfo.Size = s;

                s = this.Size;
                s.Height -= delta;
                this.Size = s;

                voltagePanel.Visible = false;
                panel2.Visible = false;
                panel1.Visible = false;

                // Column 5 is FaultCell; hiding it also means the fault-reset clicks in
                // dataGridView1_CellClick can no longer be made.
                dataGridView1.Columns[5].Visible = false; // Fault column
            }

            // Add channel entries for display
            for (int i = 1; i <= driver_.NumberLights; i++)
            {
                // Placeholder row: every fault starts as NOT_AVAILABLE and the measurements start
                // at 0, so the grid shows a row before the driver reports real values. Channel 3,
                // for example, sits at chanList[2].
                Channel channel = new Channel(i,
                                                "Channel " + i,
                                                Fault.NOT_AVAILABLE,
                                                Fault.NOT_AVAILABLE,
                                                Fault.NOT_AVAILABLE,
                                                Fault.NOT_AVAILABLE,
                                                Fault.NOT_AVAILABLE,
                                                Fault.NOT_AVAILABLE,
                                                false,
                                                false,
                                                0,
                                                0,
                                                0);
                chanList.Add(channel);
            }

            // Replies to this request come back through the subscribed events, either during this
            // call or later on another thread.
            driver_.GetProperties();

            loadingUI = false;

            // Called directly once, so the network boxes show the driver's current values even if
            // no networkChanged event fires.
            networkChanged();
        }

        // all the signal handlers from driver class come here
        private void channelChanged(int index,
                                    string name,
                                    Fault newFaultShortCircuit,
                                    Fault newFaultOverWattage,
                                    Fault newFaultOverTemperature,
                                    Fault newFaultGeneral,
                                    Fault newFaultMosfet,
                                    Fault newFaultRelayMosfet,
                                    Fault newFaultOverVoltage,
                                    bool bound,
                                    bool arcFault,
                                    float newVoltage,
                                    float newFrequency,
                                    float newTemperature) // 0 based
        {
            // From a non-UI thread, the same call with the same arguments is queued on the UI
            // thread and this call returns at once.
            if (InvokeRequired)
            {
                BeginInvoke(new Driver.ChannelDelegate(channelChanged),
                                                       index,
                                                       name,
                                                       newFaultShortCircuit,
                                                       newFaultOverWattage,
                                                       newFaultOverTemperature,
                                                       newFaultGeneral,
                                                       newFaultMosfet,
                                                       newFaultRelayMosfet,
                                                       newFaultOverVoltage,
                                                       bound,
                                                       arcFault,
                                                       newVoltage,
                                                       newFrequency,
                                                       newTemperature);
                return;
            }
            lock (this)
            {
                // The index is 0-based and must be below NumberLights. For example, index 0
                // updates the row for channel 1.
                chanList[index].update(name,
                                        newFaultShortCircuit,
                                        newFaultOverWattage,
                                        newFaultOverTemperature,
                                        newFaultGeneral,
                                        newFaultMosfet,
                                        newFaultRelayMosfet,
                                        newFaultOverVoltage,
                                        bound,
                                        arcFault,
                                        newVoltage,
                                        newFrequency,
                                        newTemperature);

                // Rebinding raises DataBindingComplete, which recomputes column visibility and the
                // fault text and colour of every row.
                dataGridView1.DataSource = null; // required to force binding list to update
                dataGridView1.DataSource = chanList;
                dataGridView1.Refresh();
            }
        }

        /// <summary>
        /// Copies a circuit's breaker size and arc-fault flag into the matching box. Index 0..3
        /// maps to circuits 1..4, and any larger index is ignored.
        /// </summary>
        private void circuitChanged(int index, int amps, bool arcFault)
        {
            // A negative index is dropped before any thread check.
            if (index < 0)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new Driver.CircuitDelegate(circuitChanged), index, amps, arcFault);
                return;
            }
            lock (this)
            {
                if (index == 0)
                {
                    // NumericUpDown.Value throws ArgumentOutOfRangeException outside its range.
                    // The designer sets that range to 5..20 for all four circuits.
                    circ1Amp.Value = amps;
                    circ1ArcFault.Checked = arcFault;
                }
                else if (index == 1)
                {
                    circ2Amp.Value = amps;
                    circ2ArcFault.Checked = arcFault;
                }
                else if (index == 2)
                {
                    circ3Amp.Value = amps;
                    circ3ArcFault.Checked = arcFault;
                }
                else if (index == 3)
                {
                    circ4Amp.Value = amps;
                    circ4ArcFault.Checked = arcFault;
                }
            }
        }

        /// <summary>
        /// Handles the three string properties: firmware version, auxiliary switch location and IP
        /// address. Any other name is ignored.
        /// </summary>
        private void stringChanged(DinRailProperties name, string value)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Driver.StringDelegate(this.stringChanged), name, value);
                return;
            }
            if (name == DinRailProperties.firmware_version)
            {
                VersionTextBox.Text = value;
                // An empty version string leaves the webpage link disabled; any text enables it.
                if (value.Length == 0)
                    webpageLink.Enabled = false;
                else
                    webpageLink.Enabled = true;
            }
            else if( name == DinRailProperties.AUX_LOCATION)
            {
                auxSwitchLocTB.Text = value;
            }
            else if(name == DinRailProperties.IP_ADDRESS)
            {
                // The address is kept in the link's Tag; webpageLink_LinkClicked builds the page
                // address from it.
                webpageLink.Tag = value;
                dhcpIPAddress.Text = value;
                if (value.Length > 0)
                    toolTip1.SetToolTip(this.webpageLink, value);
                else
                    toolTip1.SetToolTip(this.webpageLink, null);
            }
        }

        /// <summary>
        /// Handles boolean properties. ONLINE triggers a full refresh of the module readings from
        /// the driver's current values.
        /// </summary>
        private void booleanChanged(DinRailProperties name, bool value)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Driver.BooleanDelegate(this.booleanChanged), name, value);
                return;
            }
            if (name == DinRailProperties.OVER_FAULT_TEMP)
            {
                overtempTxt.Text = value.ToString();
            }
            else if (name == DinRailProperties.PANEL_TYPE)
            {
                quasarioPanelCB.Checked = value;
            }
            else if (name == DinRailProperties.ONLINE)
            {
                // Going offline blanks the four reading boxes rather than leaving stale numbers.
                if (value == false)
                {
                    temperatureTxt.Text = "";
                    voltageTxt.Text = "";
                    frequencyTxt.Text = "";
                    overtempTxt.Text = "";
                }
                else
                {
                    // Readings arrive in tenths, and 0 is shown as "N/A". For example,
                    // MeasureVolts 1205 displays as 120.5 and Frequency 600 as 60.
                    if (driver_.MeasureVolts == 0)
                        voltageTxt.Text = ("N/A");
                    else
                        voltageTxt.Text = ((double)driver_.MeasureVolts / 10.0).ToString();

                    if (driver_.Frequency == 0)
                        frequencyTxt.Text = "N/A";
                    else
                        frequencyTxt.Text = ((double)driver_.Frequency / 10.0).ToString();

                    // A temperature of 0 also makes the over-temperature state "N/A", because that
                    // state is only read when a temperature exists.
                    if (driver_.Temperature == 0)
                    {
                        temperatureTxt.Text = "N/A";
                        overtempTxt.Text = "N/A";
                    }
                    else
                    {
                        temperatureTxt.Text = ((double)driver_.Temperature / 10.0).ToString();
                        // FAULT, NO_FAULT and NOT_AVAILABLE map to Fault, No and N/A; any other
                        // Fault value shows Unknown.
                        if (driver_.OverTempFault == Fault.FAULT)
                            overtempTxt.Text = "Fault";
                        else if (driver_.OverTempFault == Fault.NO_FAULT)
                            overtempTxt.Text = "No";
                        else if (driver_.OverTempFault == Fault.NOT_AVAILABLE)
                            overtempTxt.Text = "N/A";
                        else
                            overtempTxt.Text = "Unknown";
                    }
                }
            }
        }

        /// <summary>
        /// Handles integer properties. loadingUI stays raised for the whole update so that
        /// combo-box changes made here are not sent back to the driver.
        /// </summary>
        private void integerChanged(DinRailProperties name, int value)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Driver.IntegerDelegate(this.integerChanged), name, value);
                return;
            }

            loadingUI = true;

            lock (this)
            {
                if (name == DinRailProperties.NOMINAL_VOLTAGE)
                {
                    // The value is matched by its text against the list from
                    // nominalVoltagesChanged. If there is no match, IndexOf returns -1 and the
                    // selection is cleared, and nominalVoltsCB_SelectedIndexChanged then returns
                    // early.
                    int i = voltageCB.Items.IndexOf(value.ToString());
                    voltageCB.SelectedIndex = i;
                }
                else if (name == DinRailProperties.NUM_CIRCUITS)
                {
                    // Circuit count only applies to the two-circuit layout. A value of 2 selects
                    // index 1 and enables circuit 2, while 1 selects index 0 and disables it;
                    // values outside 1..2 give an index the two-item list does not have.
                    if (driver_.DimmingModule)
                    {
                        circuitsCB.SelectedIndex = value - 1;
                        if (value == 2)
                            circuit2GroupBox.Enabled = true;
                        else
                            circuit2GroupBox.Enabled = false;
                    }
                }
                else if ((name == DinRailProperties.VOLTAGE) && driver_.Online)
                {
                    if (driver_.MeasureVolts == 0)
                        voltageTxt.Text = ("N/A");
                    else
                        voltageTxt.Text = ((double)driver_.MeasureVolts / 10.0).ToString();
                }
                else if (name == DinRailProperties.FREQUENCY)
                {
                    if (driver_.Frequency == 0)
                        frequencyTxt.Text = "N/A";
                    else
                        frequencyTxt.Text = ((double)driver_.Frequency / 10.0).ToString();
                }
                else if (name == DinRailProperties.TEMPERATURE && driver_.Online)
                {
                    // TEMPERATURE uses the value passed in, in tenths, while the other readings
                    // are read back from the driver. For example, 254 shows as 25.4.
                    if (value == 0)
                        temperatureTxt.Text = "N/A";
                    else
                        temperatureTxt.Text = ((double)value / 10.0).ToString();
                }
            }
            loadingUI = false;
        }

        /// <summary>
        /// The combo lists "1" and "2", so SelectedIndex 0 or 1 becomes a circuit count of 1 or 2.
        /// Circuit 2 is enabled only for 2, even while loading, so the box state always matches the
        /// selection.
        /// </summary>
        private void circuitsCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = circuitsCB.SelectedIndex + 1;

            if (index == 1)
            {
                circuit2GroupBox.Enabled = false;
            }
            else
            {
                circuit2GroupBox.Enabled = true;
            }

            // Sent only for a user change; changes made in Load and integerChanged have loadingUI
            // raised.
            if (!loadingUI)
                driver_.SendNumberToDriver(DinRailProperties.NUM_CIRCUITS, "LEVEL", index);
        }

        /// <summary>
        /// The selected item's text is parsed as an integer, so every entry from NominalVoltages
        /// must be a plain number for int.Parse to succeed.
        /// </summary>
        private void nominalVoltsCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (voltageCB.SelectedIndex < 0)
                return;
            object selectedItem = voltageCB.Items[voltageCB.SelectedIndex];
            if (!loadingUI)
                driver_.SendNumberToDriver(DinRailProperties.NOMINAL_VOLTAGE, "LEVEL", int.Parse(selectedItem.ToString()));
        }

        /// <summary>
        /// Sends circuit 1 as index 0. The value box limits amps to 5..20, so the conversion to int
        /// cannot fall outside that range.
        /// </summary>
        private void circ1SetBtnClick(object sender, EventArgs e)
        {
            bool arcFault = circ1ArcFault.Checked;
            int amps = Convert.ToInt32(circ1Amp.Value);
            driver_.SendCircuitToDriver(0, amps, arcFault);
        }

        /// <summary>
        /// Sends circuit 2 as index 1; the same pattern is repeated below for circuits 3 and 4 as
        /// indices 2 and 3.
        /// </summary>
        private void circ2SetBtnClick(object sender, EventArgs e)
        {
            bool arcFault = circ2ArcFault.Checked;
            int amps = Convert.ToInt32(circ2Amp.Value);
            driver_.SendCircuitToDriver(1, amps, arcFault);
        }

        private void Circuit3SetButton_Click(object sender, EventArgs e)
        {
            bool arcFault = circ3ArcFault.Checked;
            int amps = Convert.ToInt32(circ3Amp.Value);
            driver_.SendCircuitToDriver(2, amps, arcFault);
        }

        private void Circuit4SetButton_Click(object sender, EventArgs e)
        {
            bool arcFault = circ4ArcFault.Checked;
            int amps = Convert.ToInt32(circ4Amp.Value);
            driver_.SendCircuitToDriver(3, amps, arcFault);
        }

        /// <summary>
        /// Runs after each rebind. The rows are walked in order and each one resets the visibility
        /// of columns 2 to 4, so the last bound row decides whether those columns show.
        /// </summary>
        private void dataGridView1_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                Channel c = row.DataBoundItem as Channel;
                if (c != null)
                {
                    DataGridViewCell tempCell = row.Cells["Temperature"];
                    if (c.Voltage != 0)
                        dataGridView1.Columns[2].Visible = true;
                    else
                        dataGridView1.Columns[2].Visible = false;
                    if (c.Frequency != 0)
                        dataGridView1.Columns[3].Visible = true;
                    else
                        dataGridView1.Columns[3].Visible = false;
                    if (c.Temperature != 0)
                        dataGridView1.Columns[4].Visible = true;
                    else
                        dataGridView1.Columns[4].Visible = false;

                    DataGridViewCell faultCell = row.Cells["FaultCell"];
                    // Only the first fault found, in this order, is displayed. For example, a
                    // channel with both a short circuit and over-wattage shows the short-circuit
                    // text. The text says whether clicking the cell resets the fault.
                    if (c.FaultMosfet == Fault.FAULT)
                    {
                        faultCell.Value = "Mosfet Fault - Click to Reset";
                        faultCell.Style.BackColor = Color.Red;
                    }
                    else if (c.FaultRelayMosfet == Fault.FAULT)
                    {
                        faultCell.Value = "Disabled - Caused by another channel fault";
                        faultCell.Style.BackColor = Color.Red;
                    }
                    else if (c.FaultShortCircuit == Fault.FAULT)
                    {
                        faultCell.Value = "Short Circuit Fault - Click to Reset";
                        faultCell.Style.BackColor = Color.Red;
                    }
                    else if (c.FaultOverWattage == Fault.FAULT)
                    {
                        faultCell.Value = "Over Wattage Fault - Click to Reset";
                        faultCell.Style.BackColor = Color.Red;
                    }
                    else if (c.FaultOverTemperature == Fault.FAULT)
                    {
                        faultCell.Value = "Over Temperature Fault";
                        faultCell.Style.BackColor = Color.Red;
                    }
                    else if (c.FaultGeneral == Fault.FAULT)
                    {
                        faultCell.Value = "General Fault - Click to Reset";
                        faultCell.Style.BackColor = Color.Red;
                    }
                    else if (c.FaultOverVoltage == Fault.FAULT)
                    {
                        faultCell.Value = "Over Voltage Fault - Click to Reset";
                        faultCell.Style.BackColor = Color.Red;
                    }
                    else
                    {
                        // No flagged fault, including channels whose faults are all NOT_AVAILABLE,
                        // shows OK on green.
                        faultCell.Value = "- - - OK - - -";
                        faultCell.Style.BackColor = Color.Lime;
                    }
                }
            }
        }

        /// <summary>
        /// A click on the fault cell asks the driver to reset that channel when any of its seven
        /// fault flags is FAULT. Clicks on header cells give negative indices and are ignored.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex < 0) || (e.ColumnIndex < 0)) // strange but this is how the event get's called
                return;

            DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
            DataGridViewCell cell = row.Cells[e.ColumnIndex];

            if (row.Cells["FaultCell"].ColumnIndex == cell.ColumnIndex)
            {
                Channel c = row.DataBoundItem as Channel;
                if (c != null)
                    if (c.FaultShortCircuit == Fault.FAULT ||
                        c.FaultOverWattage == Fault.FAULT ||
                        c.FaultOverTemperature == Fault.FAULT ||
                        c.FaultOverVoltage == Fault.FAULT ||
                        c.FaultMosfet == Fault.FAULT ||
                        c.FaultRelayMosfet == Fault.FAULT ||
                        c.FaultGeneral == Fault.FAULT)
                        driver_.ResetChannelFault(c.ChannelNum - 1);
            }
        }

        /// <summary>
        /// Every change of the checkbox is sent to the driver, including changes made by
        /// booleanChanged when PANEL_TYPE arrives, because this handler does not check loadingUI.
        /// </summary>
        private void quasarioPanelCB_CheckedChanged(object sender, EventArgs e)
        {
            driver_.SetPanelType(quasarioPanelCB.Checked);
        }

        /// <summary>
        /// Sends the location with surrounding spaces trimmed once focus leaves the box and
        /// validation succeeds.
        /// </summary>
        private void auxSwitchLocTB_Validated(object sender, EventArgs e)
        {
            driver_.SetAuxLocation(auxSwitchLocTB.Text.Trim());
        }

        /// <summary>
        /// Character 13 is Enter, so pressing it commits the location without leaving the box.
        /// </summary>
        private void auxSwitchLocTB_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                auxSwitchLocTB_Validated(sender, new System.ComponentModel.CancelEventArgs());
            }
        }

        private void webpageLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            webpageLink.LinkVisited = true;
            Process.Start("http://" + webpageLink.Tag.ToString() + "/");
        }

        /// <summary>
        /// In DHCP mode only the client name is sent. In static mode all three addresses are
        /// parsed, each one that fails is painted red, and nothing is sent unless all three parse.
        /// </summary>
        private void applyBtn_Click(object sender, EventArgs e)
        {
            if (dhcpRB.Checked)
            {
                driver_.useDHCP(clientNameBox.Text);
            }
            else if (staticRB.Checked)
            {
                IPAddress addr;
                bool bValid = true;

                if (!(IPAddress.TryParse(bridgeIPAddrBox.Text, out addr)))
                {
                    bridgeIPAddrBox.BackColor = Color.Red;
                    bValid = false;
                }
                if (!(IPAddress.TryParse(routerIPAddrBox.Text, out addr)))
                {
                    routerIPAddrBox.BackColor = Color.Red;
                    bValid = false;
                }
                if (!(IPAddress.TryParse(netmaskAddrBox.Text, out addr)))
                {
                    netmaskAddrBox.BackColor = Color.Red;
                    bValid = false;
                }
                if (bValid)
                    driver_.useStaticIP(bridgeIPAddrBox.Text, routerIPAddrBox.Text, netmaskAddrBox.Text);
            }
        }

        /// <summary>
        /// Appends each voltage string from the driver to the nominal-voltage list; integerChanged
        /// later selects an entry from that list by text.
        /// </summary>
        private void nominalVoltagesChanged()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new NominalVoltagesChanged(this.nominalVoltagesChanged));
                return;
            }
            foreach (string s in this.driver_.NominalVoltages)
            {
                voltageCB.Items.Add(s);
            }
        }

        /// <summary>
        /// Copies the driver's network settings into the boxes, skipping any value that is null,
        /// then sets the radio buttons and address boxes for DHCP or static mode.
        /// </summary>
        private void networkChanged()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new NetworkSettingsChanged(this.networkChanged));
                return;
            }

            if (driver_.ClientName != null)
                clientNameBox.Text = driver_.ClientName;
            if (driver_.ModuleIP != null)
                bridgeIPAddrBox.Text = driver_.ModuleIP;
            if (driver_.RouterIP != null)
                routerIPAddrBox.Text = driver_.RouterIP;
            if (driver_.Netmask != null)
                netmaskAddrBox.Text = driver_.Netmask;

            // The address boxes are editable only in static mode; staticRB_CheckedChanged applies
            // the same rule when the user switches modes.
            if (driver_.UseDHCP)
            {
                dhcpRB.Checked = true;
                staticRB.Checked = false;
                bridgeIPAddrBox.Enabled = false;
                routerIPAddrBox.Enabled = false;
                netmaskAddrBox.Enabled = false;
            }
            else
            {
                staticRB.Checked = true;
                dhcpRB.Checked = false;
                bridgeIPAddrBox.Enabled = true;
                routerIPAddrBox.Enabled = true;
                netmaskAddrBox.Enabled = true;
            }
        }

        /// <summary>
        /// Called for both checking and unchecking, so switching to DHCP also disables the boxes.
        /// </summary>
        private void staticRB_CheckedChanged(object sender, EventArgs e)
        {
            bridgeIPAddrBox.Enabled = staticRB.Checked;
            routerIPAddrBox.Enabled = staticRB.Checked;
            netmaskAddrBox.Enabled = staticRB.Checked;
        }

        /// <summary>
        /// Detaches every driver event first, so the driver no longer calls into this control once
        /// it is disposed. Delegate removal matches on target and method, so the newly created
        /// delegates remove the ones added in the constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            driver_.stringChanged -= new Driver.StringDelegate(this.stringChanged);
            driver_.booleanChanged -= new Driver.BooleanDelegate(this.booleanChanged);
            driver_.integerChanged -= new Driver.IntegerDelegate(this.integerChanged);
            driver_.channelChanged -= new Driver.ChannelDelegate(this.channelChanged);
            driver_.circuitChanged -= new Driver.CircuitDelegate(this.circuitChanged);
            driver_.networkChanged -= new NetworkSettingsChanged(this.networkChanged);
            driver_.nominalVoltagesChanged -= new NominalVoltagesChanged(this.nominalVoltagesChanged);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every child control, sets the numeric ranges to 5..20 amps with a
        /// default of 20, binds the grid columns to Channel properties by name and wires the event
        /// handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.NetworkGroupBox = new System.Windows.Forms.GroupBox();
            this.dhcpIPAddress = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.netmaskAddrBox = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.routerIPAddrBox = new System.Windows.Forms.TextBox();
            this.applyBtn = new System.Windows.Forms.Button();
            this.bridgeIPAddrBox = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.staticRB = new System.Windows.Forms.RadioButton();
            this.clientNameBox = new System.Windows.Forms.TextBox();
            this.clientNameLabel = new System.Windows.Forms.Label();
            this.dhcpRB = new System.Windows.Forms.RadioButton();
            this.webpageLink = new System.Windows.Forms.LinkLabel();
            this.VersionTextBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBoxModuleInfo = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.circuit4GroupBox = new System.Windows.Forms.GroupBox();
            this.circ4ArcFault = new System.Windows.Forms.CheckBox();
            this.Circuit4SetButton = new System.Windows.Forms.Button();
            this.circ4Amp = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.circuit3GroupBox = new System.Windows.Forms.GroupBox();
            this.circ3ArcFault = new System.Windows.Forms.CheckBox();
            this.Circuit3SetButton = new System.Windows.Forms.Button();
            this.circ3Amp = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.circuit2GroupBox = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.circ2ArcFault = new System.Windows.Forms.CheckBox();
            this.circ2Amp = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.circuit1GroupBox = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.circ1ArcFault = new System.Windows.Forms.CheckBox();
            this.circ1Amp = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.circuitsCB = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.auxSwitchLocTB = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.quasarioPanelCB = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.temperatureTxt = new System.Windows.Forms.TextBox();
            this.overtempTxt = new System.Windows.Forms.TextBox();
            this.voltagePanel = new System.Windows.Forms.Panel();
            this.voltageCB = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.voltageTxt = new System.Windows.Forms.TextBox();
            this.frequencyTxt = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.channelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Channel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Voltage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Frequency = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Temperature = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FaultCell = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NetworkGroupBox.SuspendLayout();
            this.groupBoxModuleInfo.SuspendLayout();
            this.panel1.SuspendLayout();
            this.circuit4GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.circ4Amp)).BeginInit();
            this.circuit3GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.circ3Amp)).BeginInit();
            this.circuit2GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.circ2Amp)).BeginInit();
            this.circuit1GroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.circ1Amp)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.voltagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelBindingSource)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // NetworkGroupBox
            // 
            this.NetworkGroupBox.Controls.Add(this.dhcpIPAddress);
            this.NetworkGroupBox.Controls.Add(this.label16);
            this.NetworkGroupBox.Controls.Add(this.netmaskAddrBox);
            this.NetworkGroupBox.Controls.Add(this.label13);
            this.NetworkGroupBox.Controls.Add(this.routerIPAddrBox);
            this.NetworkGroupBox.Controls.Add(this.applyBtn);
            this.NetworkGroupBox.Controls.Add(this.bridgeIPAddrBox);
            this.NetworkGroupBox.Controls.Add(this.label14);
            this.NetworkGroupBox.Controls.Add(this.label15);
            this.NetworkGroupBox.Controls.Add(this.staticRB);
            this.NetworkGroupBox.Controls.Add(this.clientNameBox);
            this.NetworkGroupBox.Controls.Add(this.clientNameLabel);
            this.NetworkGroupBox.Controls.Add(this.dhcpRB);
            this.NetworkGroupBox.Controls.Add(this.webpageLink);
            this.NetworkGroupBox.Controls.Add(this.VersionTextBox);
            this.NetworkGroupBox.Controls.Add(this.label12);
            this.NetworkGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.NetworkGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NetworkGroupBox.Location = new System.Drawing.Point(0, 496);
            this.NetworkGroupBox.Name = "NetworkGroupBox";
            this.NetworkGroupBox.Size = new System.Drawing.Size(822, 259);
            this.NetworkGroupBox.TabIndex = 0;
            this.NetworkGroupBox.TabStop = false;
            this.NetworkGroupBox.Text = "Network";
            // 
            // dhcpIPAddress
            // 
            this.dhcpIPAddress.Enabled = false;
            this.dhcpIPAddress.Location = new System.Drawing.Point(189, 101);
            this.dhcpIPAddress.MaxLength = 20;
            this.dhcpIPAddress.Name = "dhcpIPAddress";
            this.dhcpIPAddress.ReadOnly = true;
            this.dhcpIPAddress.Size = new System.Drawing.Size(140, 20);
            this.dhcpIPAddress.TabIndex = 40;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(83, 104);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(72, 13);
            this.label16.TabIndex = 39;
            this.label16.Text = "IP Address:";
            // 
            // netmaskAddrBox
            // 
            this.netmaskAddrBox.Enabled = false;
            this.netmaskAddrBox.Location = new System.Drawing.Point(189, 197);
            this.netmaskAddrBox.MaxLength = 20;
            this.netmaskAddrBox.Name = "netmaskAddrBox";
            this.netmaskAddrBox.Size = new System.Drawing.Size(140, 20);
            this.netmaskAddrBox.TabIndex = 36;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(83, 200);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(56, 13);
            this.label13.TabIndex = 38;
            this.label13.Text = "Netmask";
            // 
            // routerIPAddrBox
            // 
            this.routerIPAddrBox.Enabled = false;
            this.routerIPAddrBox.Location = new System.Drawing.Point(189, 171);
            this.routerIPAddrBox.MaxLength = 20;
            this.routerIPAddrBox.Name = "routerIPAddrBox";
            this.routerIPAddrBox.Size = new System.Drawing.Size(140, 20);
            this.routerIPAddrBox.TabIndex = 35;
            // 
            // applyBtn
            // 
            this.applyBtn.Location = new System.Drawing.Point(32, 230);
            this.applyBtn.Name = "applyBtn";
            this.applyBtn.Size = new System.Drawing.Size(86, 23);
            this.applyBtn.TabIndex = 37;
            this.applyBtn.Text = "Apply Settings";
            this.applyBtn.UseVisualStyleBackColor = true;
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click);
            // 
            // bridgeIPAddrBox
            // 
            this.bridgeIPAddrBox.Enabled = false;
            this.bridgeIPAddrBox.Location = new System.Drawing.Point(189, 145);
            this.bridgeIPAddrBox.MaxLength = 20;
            this.bridgeIPAddrBox.Name = "bridgeIPAddrBox";
            this.bridgeIPAddrBox.Size = new System.Drawing.Size(140, 20);
            this.bridgeIPAddrBox.TabIndex = 33;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(83, 174);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(98, 13);
            this.label14.TabIndex = 34;
            this.label14.Text = "Default Gateway:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(83, 148);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(72, 13);
            this.label15.TabIndex = 32;
            this.label15.Text = "IP Address:";
            // 
            // staticRB
            // 
            this.staticRB.AutoSize = true;
            this.staticRB.Location = new System.Drawing.Point(32, 124);
            this.staticRB.Name = "staticRB";
            this.staticRB.Size = new System.Drawing.Size(100, 17);
            this.staticRB.TabIndex = 31;
            this.staticRB.TabStop = true;
            this.staticRB.Text = "Use Static IP";
            this.staticRB.UseVisualStyleBackColor = true;
            this.staticRB.CheckedChanged += new System.EventHandler(this.staticRB_CheckedChanged);
            // 
            // clientNameBox
            // 
            this.clientNameBox.Enabled = false;
            this.clientNameBox.Location = new System.Drawing.Point(189, 75);
            this.clientNameBox.MaxLength = 20;
            this.clientNameBox.Name = "clientNameBox";
            this.clientNameBox.ReadOnly = true;
            this.clientNameBox.Size = new System.Drawing.Size(260, 20);
            this.clientNameBox.TabIndex = 30;
            // 
            // clientNameLabel
            // 
            this.clientNameLabel.AutoSize = true;
            this.clientNameLabel.Location = new System.Drawing.Point(83, 78);
            this.clientNameLabel.Name = "clientNameLabel";
            this.clientNameLabel.Size = new System.Drawing.Size(98, 13);
            this.clientNameLabel.TabIndex = 29;
            this.clientNameLabel.Text = "Client ID/Name:";
            // 
            // dhcpRB
            // 
            this.dhcpRB.AutoSize = true;
            this.dhcpRB.Location = new System.Drawing.Point(32, 58);
            this.dhcpRB.Name = "dhcpRB";
            this.dhcpRB.Size = new System.Drawing.Size(85, 17);
            this.dhcpRB.TabIndex = 28;
            this.dhcpRB.TabStop = true;
            this.dhcpRB.Text = "Use DHCP";
            // 
            // webpageLink
            // 
            this.webpageLink.AutoSize = true;
            this.webpageLink.Enabled = false;
            this.webpageLink.Location = new System.Drawing.Point(294, 29);
            this.webpageLink.Name = "webpageLink";
            this.webpageLink.Size = new System.Drawing.Size(155, 13);
            this.webpageLink.TabIndex = 4;
            this.webpageLink.TabStop = true;
            this.webpageLink.Text = "Configuration Webpage";
            this.toolTip1.SetToolTip(this.webpageLink, "moduleIP");
            this.webpageLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.webpageLink_LinkClicked);
            // 
            // VersionTextBox
            // 
            this.VersionTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VersionTextBox.Location = new System.Drawing.Point(142, 23);
            this.VersionTextBox.MaxLength = 32;
            this.VersionTextBox.Name = "VersionTextBox";
            this.VersionTextBox.ReadOnly = true;
            this.VersionTextBox.Size = new System.Drawing.Size(112, 20);
            this.VersionTextBox.TabIndex = 3;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(29, 26);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(107, 13);
            this.label12.TabIndex = 2;
            this.label12.Text = "Firmware Version:";
            // 
            // groupBoxModuleInfo
            // 
            this.groupBoxModuleInfo.Controls.Add(this.panel1);
            this.groupBoxModuleInfo.Controls.Add(this.panel2);
            this.groupBoxModuleInfo.Controls.Add(this.panel3);
            this.groupBoxModuleInfo.Controls.Add(this.voltagePanel);
            this.groupBoxModuleInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxModuleInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxModuleInfo.Location = new System.Drawing.Point(0, 0);
            this.groupBoxModuleInfo.Name = "groupBoxModuleInfo";
            this.groupBoxModuleInfo.Size = new System.Drawing.Size(822, 271);
            this.groupBoxModuleInfo.TabIndex = 1;
            this.groupBoxModuleInfo.TabStop = false;
            this.groupBoxModuleInfo.Text = "Module Information";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.circuit4GroupBox);
            this.panel1.Controls.Add(this.circuit3GroupBox);
            this.panel1.Controls.Add(this.circuit2GroupBox);
            this.panel1.Controls.Add(this.circuit1GroupBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 153);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10);
            this.panel1.Size = new System.Drawing.Size(816, 118);
            this.panel1.TabIndex = 14;
            // 
            // circuit4GroupBox
            // 
            this.circuit4GroupBox.Controls.Add(this.circ4ArcFault);
            this.circuit4GroupBox.Controls.Add(this.Circuit4SetButton);
            this.circuit4GroupBox.Controls.Add(this.circ4Amp);
            this.circuit4GroupBox.Controls.Add(this.label9);
            this.circuit4GroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.circuit4GroupBox.Location = new System.Drawing.Point(610, 4);
            this.circuit4GroupBox.Margin = new System.Windows.Forms.Padding(10);
            this.circuit4GroupBox.Name = "circuit4GroupBox";
            this.circuit4GroupBox.Size = new System.Drawing.Size(191, 107);
            this.circuit4GroupBox.TabIndex = 15;
            this.circuit4GroupBox.TabStop = false;
            this.circuit4GroupBox.Text = "Circuit 4";
            // 
            // circ4ArcFault
            // 
            this.circ4ArcFault.AutoSize = true;
            this.circ4ArcFault.Location = new System.Drawing.Point(44, 53);
            this.circ4ArcFault.Name = "circ4ArcFault";
            this.circ4ArcFault.Size = new System.Drawing.Size(77, 17);
            this.circ4ArcFault.TabIndex = 5;
            this.circ4ArcFault.Text = "Arc Fault";
            this.circ4ArcFault.UseVisualStyleBackColor = true;
            // 
            // Circuit4SetButton
            // 
            this.Circuit4SetButton.Location = new System.Drawing.Point(81, 76);
            this.Circuit4SetButton.Name = "Circuit4SetButton";
            this.Circuit4SetButton.Size = new System.Drawing.Size(40, 23);
            this.Circuit4SetButton.TabIndex = 3;
            this.Circuit4SetButton.Text = "Set";
            this.Circuit4SetButton.UseVisualStyleBackColor = true;
            this.Circuit4SetButton.Click += new System.EventHandler(this.Circuit4SetButton_Click);
            // 
            // circ4Amp
            // 
            this.circ4Amp.Location = new System.Drawing.Point(16, 27);
            this.circ4Amp.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.circ4Amp.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.circ4Amp.Name = "circ4Amp";
            this.circ4Amp.Size = new System.Drawing.Size(38, 20);
            this.circ4Amp.TabIndex = 0;
            this.circ4Amp.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(60, 31);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(121, 13);
            this.label9.TabIndex = 1;
            this.label9.Text = "Breaker Size (Amps)";
            // 
            // circuit3GroupBox
            // 
            this.circuit3GroupBox.Controls.Add(this.circ3ArcFault);
            this.circuit3GroupBox.Controls.Add(this.Circuit3SetButton);
            this.circuit3GroupBox.Controls.Add(this.circ3Amp);
            this.circuit3GroupBox.Controls.Add(this.label10);
            this.circuit3GroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.circuit3GroupBox.Location = new System.Drawing.Point(410, 4);
            this.circuit3GroupBox.Margin = new System.Windows.Forms.Padding(10);
            this.circuit3GroupBox.Name = "circuit3GroupBox";
            this.circuit3GroupBox.Size = new System.Drawing.Size(191, 107);
            this.circuit3GroupBox.TabIndex = 14;
            this.circuit3GroupBox.TabStop = false;
            this.circuit3GroupBox.Text = "Circuit 3";
            // 
            // circ3ArcFault
            // 
            this.circ3ArcFault.AutoSize = true;
            this.circ3ArcFault.Location = new System.Drawing.Point(44, 53);
            this.circ3ArcFault.Name = "circ3ArcFault";
            this.circ3ArcFault.Size = new System.Drawing.Size(77, 17);
            this.circ3ArcFault.TabIndex = 4;
            this.circ3ArcFault.Text = "Arc Fault";
            this.circ3ArcFault.UseVisualStyleBackColor = true;
            // 
            // Circuit3SetButton
            // 
            this.Circuit3SetButton.Location = new System.Drawing.Point(81, 76);
            this.Circuit3SetButton.Name = "Circuit3SetButton";
            this.Circuit3SetButton.Size = new System.Drawing.Size(40, 23);
            this.Circuit3SetButton.TabIndex = 3;
            this.Circuit3SetButton.Text = "Set";
            this.Circuit3SetButton.UseVisualStyleBackColor = true;
            this.Circuit3SetButton.Click += new System.EventHandler(this.Circuit3SetButton_Click);
            // 
            // circ3Amp
            // 
            this.circ3Amp.Location = new System.Drawing.Point(16, 27);
            this.circ3Amp.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.circ3Amp.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.circ3Amp.Name = "circ3Amp";
            this.circ3Amp.Size = new System.Drawing.Size(38, 20);
            this.circ3Amp.TabIndex = 0;
            this.circ3Amp.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(60, 31);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(121, 13);
            this.label10.TabIndex = 1;
            this.label10.Text = "Breaker Size (Amps)";
            // 
            // circuit2GroupBox
            // 
            this.circuit2GroupBox.Controls.Add(this.button2);
            this.circuit2GroupBox.Controls.Add(this.circ2ArcFault);
            this.circuit2GroupBox.Controls.Add(this.circ2Amp);
            this.circuit2GroupBox.Controls.Add(this.label8);
            this.circuit2GroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.circuit2GroupBox.Location = new System.Drawing.Point(210, 4);
            this.circuit2GroupBox.Margin = new System.Windows.Forms.Padding(10);
            this.circuit2GroupBox.Name = "circuit2GroupBox";
            this.circuit2GroupBox.Size = new System.Drawing.Size(191, 107);
            this.circuit2GroupBox.TabIndex = 13;
            this.circuit2GroupBox.TabStop = false;
            this.circuit2GroupBox.Text = "Circuit 2";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(81, 76);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(40, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "Set";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.circ2SetBtnClick);
            // 
            // circ2ArcFault
            // 
            this.circ2ArcFault.AutoSize = true;
            this.circ2ArcFault.Location = new System.Drawing.Point(44, 53);
            this.circ2ArcFault.Name = "circ2ArcFault";
            this.circ2ArcFault.Size = new System.Drawing.Size(77, 17);
            this.circ2ArcFault.TabIndex = 2;
            this.circ2ArcFault.Text = "Arc Fault";
            this.circ2ArcFault.UseVisualStyleBackColor = true;
            // 
            // circ2Amp
            // 
            this.circ2Amp.Location = new System.Drawing.Point(16, 27);
            this.circ2Amp.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.circ2Amp.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.circ2Amp.Name = "circ2Amp";
            this.circ2Amp.Size = new System.Drawing.Size(38, 20);
            this.circ2Amp.TabIndex = 0;
            this.circ2Amp.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(60, 31);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(121, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Breaker Size (Amps)";
            // 
            // circuit1GroupBox
            // 
            this.circuit1GroupBox.Controls.Add(this.button1);
            this.circuit1GroupBox.Controls.Add(this.circ1ArcFault);
            this.circuit1GroupBox.Controls.Add(this.circ1Amp);
            this.circuit1GroupBox.Controls.Add(this.label7);
            this.circuit1GroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.circuit1GroupBox.Location = new System.Drawing.Point(10, 4);
            this.circuit1GroupBox.Margin = new System.Windows.Forms.Padding(10);
            this.circuit1GroupBox.Name = "circuit1GroupBox";
            this.circuit1GroupBox.Size = new System.Drawing.Size(191, 107);
            this.circuit1GroupBox.TabIndex = 12;
            this.circuit1GroupBox.TabStop = false;
            this.circuit1GroupBox.Text = "Circuit 1";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(81, 76);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(40, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "Set";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.circ1SetBtnClick);
            // 
            // circ1ArcFault
            // 
            this.circ1ArcFault.AutoSize = true;
            this.circ1ArcFault.Location = new System.Drawing.Point(44, 53);
            this.circ1ArcFault.Name = "circ1ArcFault";
            this.circ1ArcFault.Size = new System.Drawing.Size(77, 17);
            this.circ1ArcFault.TabIndex = 2;
            this.circ1ArcFault.Text = "Arc Fault";
            this.circ1ArcFault.UseVisualStyleBackColor = true;
            // 
            // circ1Amp
            // 
            this.circ1Amp.Location = new System.Drawing.Point(16, 27);
            this.circ1Amp.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.circ1Amp.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.circ1Amp.Name = "circ1Amp";
            this.circ1Amp.Size = new System.Drawing.Size(38, 20);
            this.circ1Amp.TabIndex = 0;
            this.circ1Amp.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(60, 31);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(121, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Breaker Size (Amps)";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.circuitsCB);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 114);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(816, 39);
            this.panel2.TabIndex = 15;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Circuits:";
            // 
            // circuitsCB
            // 
            this.circuitsCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.circuitsCB.FormattingEnabled = true;
            this.circuitsCB.Items.AddRange(new object[] {
            "1",
            "2"});
            this.circuitsCB.Location = new System.Drawing.Point(66, 8);
            this.circuitsCB.Name = "circuitsCB";
            this.circuitsCB.Size = new System.Drawing.Size(60, 21);
            this.circuitsCB.TabIndex = 9;
            this.circuitsCB.SelectedIndexChanged += new System.EventHandler(this.circuitsCB_SelectedIndexChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.auxSwitchLocTB);
            this.panel3.Controls.Add(this.label11);
            this.panel3.Controls.Add(this.quasarioPanelCB);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.temperatureTxt);
            this.panel3.Controls.Add(this.overtempTxt);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(3, 52);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(816, 62);
            this.panel3.TabIndex = 16;
            // 
            // auxSwitchLocTB
            // 
            this.auxSwitchLocTB.Location = new System.Drawing.Point(219, 33);
            this.auxSwitchLocTB.Name = "auxSwitchLocTB";
            this.auxSwitchLocTB.Size = new System.Drawing.Size(172, 20);
            this.auxSwitchLocTB.TabIndex = 15;
            this.auxSwitchLocTB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.auxSwitchLocTB_KeyPress);
            this.auxSwitchLocTB.Validated += new System.EventHandler(this.auxSwitchLocTB_Validated);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 38);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(205, 13);
            this.label11.TabIndex = 14;
            this.label11.Text = "Auxiliary Override Switch Location:";
            // 
            // quasarioPanelCB
            // 
            this.quasarioPanelCB.AutoSize = true;
            this.quasarioPanelCB.Location = new System.Drawing.Point(426, 11);
            this.quasarioPanelCB.Name = "quasarioPanelCB";
            this.quasarioPanelCB.Size = new System.Drawing.Size(124, 17);
            this.quasarioPanelCB.TabIndex = 4;
            this.quasarioPanelCB.Text = "In Quasario Panel";
            this.quasarioPanelCB.UseVisualStyleBackColor = true;
            this.quasarioPanelCB.CheckedChanged += new System.EventHandler(this.quasarioPanelCB_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Temperature (°C):";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(230, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(97, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Overtemp Fault:";
            // 
            // temperatureTxt
            // 
            this.temperatureTxt.Location = new System.Drawing.Point(120, 7);
            this.temperatureTxt.Name = "temperatureTxt";
            this.temperatureTxt.ReadOnly = true;
            this.temperatureTxt.Size = new System.Drawing.Size(58, 20);
            this.temperatureTxt.TabIndex = 1;
            // 
            // overtempTxt
            // 
            this.overtempTxt.Location = new System.Drawing.Point(333, 6);
            this.overtempTxt.Name = "overtempTxt";
            this.overtempTxt.ReadOnly = true;
            this.overtempTxt.Size = new System.Drawing.Size(58, 20);
            this.overtempTxt.TabIndex = 3;
            // 
            // voltagePanel
            // 
            this.voltagePanel.Controls.Add(this.voltageCB);
            this.voltagePanel.Controls.Add(this.label3);
            this.voltagePanel.Controls.Add(this.label2);
            this.voltagePanel.Controls.Add(this.voltageTxt);
            this.voltagePanel.Controls.Add(this.frequencyTxt);
            this.voltagePanel.Controls.Add(this.label1);
            this.voltagePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.voltagePanel.Location = new System.Drawing.Point(3, 16);
            this.voltagePanel.Name = "voltagePanel";
            this.voltagePanel.Size = new System.Drawing.Size(816, 36);
            this.voltagePanel.TabIndex = 17;
            // 
            // voltageCB
            // 
            this.voltageCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.voltageCB.FormattingEnabled = true;
            this.voltageCB.Location = new System.Drawing.Point(120, 7);
            this.voltageCB.Name = "voltageCB";
            this.voltageCB.Size = new System.Drawing.Size(60, 21);
            this.voltageCB.TabIndex = 11;
            this.voltageCB.SelectedIndexChanged += new System.EventHandler(this.nominalVoltsCB_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(423, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Frequency:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Nominal Voltage:";
            // 
            // voltageTxt
            // 
            this.voltageTxt.Location = new System.Drawing.Point(333, 7);
            this.voltageTxt.Name = "voltageTxt";
            this.voltageTxt.ReadOnly = true;
            this.voltageTxt.Size = new System.Drawing.Size(58, 20);
            this.voltageTxt.TabIndex = 7;
            // 
            // frequencyTxt
            // 
            this.frequencyTxt.Location = new System.Drawing.Point(499, 7);
            this.frequencyTxt.Name = "frequencyTxt";
            this.frequencyTxt.ReadOnly = true;
            this.frequencyTxt.Size = new System.Drawing.Size(58, 20);
            this.frequencyTxt.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(214, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Measured Voltage:";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Channel,
            this.nameDataGridViewTextBoxColumn,
            this.Voltage,
            this.Frequency,
            this.Temperature,
            this.FaultCell});
            this.dataGridView1.DataSource = this.channelBindingSource;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(3, 16);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(816, 206);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView1_DataBindingComplete);
            // 
            // channelBindingSource
            // 
            this.channelBindingSource.DataSource = typeof(Channel);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(0, 271);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(822, 225);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Channel Information";
            // 
            // Channel
            // 
            this.Channel.DataPropertyName = "ChannelNum";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Channel.DefaultCellStyle = dataGridViewCellStyle1;
            this.Channel.HeaderText = "Channel #";
            this.Channel.Name = "Channel";
            this.Channel.ReadOnly = true;
            this.Channel.Width = 90;
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            this.nameDataGridViewTextBoxColumn.FillWeight = 50F;
            this.nameDataGridViewTextBoxColumn.HeaderText = "Load Name";
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            this.nameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // Voltage
            // 
            this.Voltage.DataPropertyName = "Voltage";
            this.Voltage.HeaderText = "Voltage";
            this.Voltage.Name = "Voltage";
            this.Voltage.ReadOnly = true;
            this.Voltage.Width = 130;
            // 
            // Frequency
            // 
            this.Frequency.DataPropertyName = "Frequency";
            this.Frequency.HeaderText = "Frequency";
            this.Frequency.Name = "Frequency";
            this.Frequency.ReadOnly = true;
            this.Frequency.Width = 130;
            // 
            // Temperature
            // 
            this.Temperature.DataPropertyName = "Temperature";
            this.Temperature.FillWeight = 25F;
            this.Temperature.HeaderText = "Temperature (°C)";
            this.Temperature.Name = "Temperature";
            this.Temperature.ReadOnly = true;
            this.Temperature.Width = 130;
            // 
            // FaultCell
            // 
            this.FaultCell.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.FaultCell.DefaultCellStyle = dataGridViewCellStyle2;
            this.FaultCell.FillWeight = 25F;
            this.FaultCell.HeaderText = "Fault Detection";
            this.FaultCell.Name = "FaultCell";
            this.FaultCell.ReadOnly = true;
            // 
            // PropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(822, 534);
            this.Controls.Add(this.NetworkGroupBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxModuleInfo);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(822, 760);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.NetworkGroupBox.ResumeLayout(false);
            this.NetworkGroupBox.PerformLayout();
            this.groupBoxModuleInfo.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.circuit4GroupBox.ResumeLayout(false);
            this.circuit4GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.circ4Amp)).EndInit();
            this.circuit3GroupBox.ResumeLayout(false);
            this.circuit3GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.circ3Amp)).EndInit();
            this.circuit2GroupBox.ResumeLayout(false);
            this.circuit2GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.circ2Amp)).EndInit();
            this.circuit1GroupBox.ResumeLayout(false);
            this.circuit1GroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.circ1Amp)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.voltagePanel.ResumeLayout(false);
            this.voltagePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelBindingSource)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
