/*
 * Builds an If or While conditional for a driver from one of three choices: power on or off, the
 * current input compared with a listed input, or the channel compared with a typed number. Each
 * choice yields a DriverConditional, and Prepend puts "If " or "While " before its description.
 * Send then raises CodeItemChanged with the type, that text and the conditional's data. The Load
 * handler fills the inputs, creates both ConditionLogic objects and picks the first operators
 * before it sets m_AllInitialized. The input and channel builders do nothing until that flag is
 * set.
 */
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace tuner
{
    public class ConditionalsControl : UserControl, ICodeItemControl
    {
        /// <summary>
        /// Source of the power conditionals, the input list and the DiscreteInputSelect switch.
        /// </summary>
        readonly Driver m_driver;
        private System.ComponentModel.Container components;
        private C4Button radioOn;
        private C4Button radioOff;
        private ComboBox condInput;
        private Label lblInput;
        private C4Button radioInput;
        private ComboBox comboInputs;
        private C4Button radioChannel;
        private Label lbCHannel;
        private System.Windows.Forms.ComboBox comboChannel;
        private System.Windows.Forms.Label PowerLabel;
        private System.Windows.Forms.PictureBox pictureOn;
        private System.Windows.Forms.PictureBox PictureOff;
        private System.Windows.Forms.Label OnLabel;
        private System.Windows.Forms.Label OffLabel;
        /// <summary>
        /// Chooses the "While " or "If " prefix in Prepend and is passed back with every
        /// CodeItemChanged event.
        /// </summary>
        private readonly CodeItemType m_type;
        /// <summary>
        /// False until ConditionalsControl_Load finishes, so the selection events raised while the
        /// combos are filled send nothing.
        /// </summary>
        private bool m_AllInitialized;
        /// <summary>
        /// Created in Load and changed by InputCondition_changed; it is assigned as the Condition
        /// of each input conditional.
        /// </summary>
        private ConditionLogic m_InputCondition;
        private TextBox numericChannel;
        /// <summary>
        /// Created in Load and changed by ChannnelCondition_changed; it is assigned as the
        /// Condition of each channel conditional.
        /// </summary>
        private ConditionLogic m_ChannelCondition;

        public ConditionalsControl(Driver driver, CodeItemType type)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            m_driver = driver;
            // the conditionals type (if or while)
            m_type = type;

            m_AllInitialized = false;
        }

        #region ICodeItemControl Members
        // this handler is called when something is changed on this UI
        public event CodeItemChangedEventHandler CodeItemChanged;

        // this method sends the results to Composer
        void Send(DriverConditional conditional, string text)
        {
            // A failed conditional lookup or an event with no subscribers sends nothing.
            if (conditional != null && CodeItemChanged != null)
                this.CodeItemChanged(m_type, text, conditional.Data);
        }

        // this method prepends "If NAME " or "While NAME " in front of a conditional
        // for that object
        string Prepend(DriverConditional conditional)
        {
            // For a While item whose RawDescription is "Input for NAME is …", this yields "While
            // Input for NAME is …"; a null conditional yields just "While " or "If ".
            return ((m_type == CodeItemType.While) ? "While " : "If ") + ((conditional != null) ? conditional.RawDescription : "");
        }

        private void radioOn_Click(object sender, System.EventArgs e)
        {
            // Looks up the driver conditional by the enum member's name.
            DriverConditional isOn = m_driver.Conditionals[Conditional.IS_ON.ToString()];
            string text = Prepend(isOn);
            Send(isOn, text);
        }

        private void radioOff_Click(object sender, System.EventArgs e)
        {
            DriverConditional isOff = m_driver.Conditionals[Conditional.IS_OFF.ToString()];
            string text = Prepend(isOff);
            Send(isOff, text);
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConditionalsControl));
            this.PowerLabel = new System.Windows.Forms.Label();
            this.pictureOn = new System.Windows.Forms.PictureBox();
            this.PictureOff = new System.Windows.Forms.PictureBox();
            this.radioOn = new Quasario.Common.Driver.C4Button();
            this.OnLabel = new System.Windows.Forms.Label();
            this.radioOff = new Quasario.Common.Driver.C4Button();
            this.OffLabel = new System.Windows.Forms.Label();
            this.condInput = new System.Windows.Forms.ComboBox();
            this.lblInput = new System.Windows.Forms.Label();
            this.radioInput = new Quasario.Common.Driver.C4Button();
            this.comboInputs = new System.Windows.Forms.ComboBox();
            this.radioChannel = new Quasario.Common.Driver.C4Button();
            this.lbCHannel = new System.Windows.Forms.Label();
            this.comboChannel = new System.Windows.Forms.ComboBox();
            this.numericChannel = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // PowerLabel
            // 
            this.PowerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PowerLabel.Location = new System.Drawing.Point(8, 13);
            this.PowerLabel.Name = "PowerLabel";
            this.PowerLabel.Size = new System.Drawing.Size(48, 16);
            this.PowerLabel.TabIndex = 22;
            this.PowerLabel.Text = "Power:";
            // 
            // pictureOn
            // 
            this.pictureOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureOn.Image")));
            this.pictureOn.Location = new System.Drawing.Point(123, 4);
            this.pictureOn.Name = "pictureOn";
            this.pictureOn.Size = new System.Drawing.Size(32, 32);
            this.pictureOn.TabIndex = 23;
            this.pictureOn.TabStop = false;
            // 
            // PictureOff
            // 
            this.PictureOff.Image = ((System.Drawing.Image)(resources.GetObject("PictureOff.Image")));
            this.PictureOff.Location = new System.Drawing.Point(237, 5);
            this.PictureOff.Name = "PictureOff";
            this.PictureOff.Size = new System.Drawing.Size(32, 32);
            this.PictureOff.TabIndex = 24;
            this.PictureOff.TabStop = false;
            // 
            // radioOn
            // 
            this.radioOn.BackColor = System.Drawing.Color.Transparent;
            this.radioOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioOn.Depress = ((System.Drawing.Image)(resources.GetObject("radioOn.Depress")));
            this.radioOn.Disabled = ((System.Drawing.Image)(resources.GetObject("radioOn.Disabled")));
            this.radioOn.Hover = ((System.Drawing.Image)(resources.GetObject("radioOn.Hover")));
            this.radioOn.Location = new System.Drawing.Point(91, 8);
            this.radioOn.Name = "radioOn";
            this.radioOn.Normal = ((System.Drawing.Image)(resources.GetObject("radioOn.Normal")));
            this.radioOn.Selected = ((System.Drawing.Image)(resources.GetObject("radioOn.Selected")));
            this.radioOn.Size = new System.Drawing.Size(24, 24);
            this.radioOn.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioOn.Style = Quasario.Common.Driver.C4Style.Radio;
            this.radioOn.TabIndex = 90;
            this.radioOn.Click += new System.EventHandler(this.radioOn_Click);
            // 
            // OnLabel
            // 
            this.OnLabel.AutoSize = true;
            this.OnLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OnLabel.Location = new System.Drawing.Point(64, 12);
            this.OnLabel.Name = "OnLabel";
            this.OnLabel.Size = new System.Drawing.Size(23, 18);
            this.OnLabel.TabIndex = 91;
            this.OnLabel.Text = "On";
            // 
            // radioOff
            // 
            this.radioOff.BackColor = System.Drawing.Color.Transparent;
            this.radioOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioOff.Depress = ((System.Drawing.Image)(resources.GetObject("radioOff.Depress")));
            this.radioOff.Disabled = ((System.Drawing.Image)(resources.GetObject("radioOff.Disabled")));
            this.radioOff.Hover = ((System.Drawing.Image)(resources.GetObject("radioOff.Hover")));
            this.radioOff.Location = new System.Drawing.Point(201, 8);
            this.radioOff.Name = "radioOff";
            this.radioOff.Normal = ((System.Drawing.Image)(resources.GetObject("radioOff.Normal")));
            this.radioOff.Selected = ((System.Drawing.Image)(resources.GetObject("radioOff.Selected")));
            this.radioOff.Size = new System.Drawing.Size(24, 24);
            this.radioOff.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioOff.Style = Quasario.Common.Driver.C4Style.Radio;
            this.radioOff.TabIndex = 92;
            this.radioOff.Click += new System.EventHandler(this.radioOff_Click);
            // 
            // OffLabel
            // 
            this.OffLabel.AutoSize = true;
            this.OffLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OffLabel.Location = new System.Drawing.Point(177, 12);
            this.OffLabel.Name = "OffLabel";
            this.OffLabel.Size = new System.Drawing.Size(23, 18);
            this.OffLabel.TabIndex = 93;
            this.OffLabel.Text = "Off";
            // 
            // condInput
            // 
            this.condInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.condInput.Items.AddRange(new object[] {
            "=",
            "!="});
            this.condInput.Location = new System.Drawing.Point(152, 58);
            this.condInput.Name = "condInput";
            this.condInput.Size = new System.Drawing.Size(40, 21);
            this.condInput.TabIndex = 85;
            this.condInput.SelectedIndexChanged += new System.EventHandler(this.InputCondition_changed);
            // 
            // lblInput
            // 
            this.lblInput.AutoSize = true;
            this.lblInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblInput.Location = new System.Drawing.Point(40, 60);
            this.lblInput.Name = "lblInput";
            this.lblInput.Size = new System.Drawing.Size(85, 16);
            this.lblInput.TabIndex = 84;
            this.lblInput.Text = "Current Input is";
            // 
            // radioInput
            // 
            this.radioInput.BackColor = System.Drawing.Color.Transparent;
            this.radioInput.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioInput.Depress = ((System.Drawing.Image)(resources.GetObject("radioInput.Depress")));
            this.radioInput.Disabled = ((System.Drawing.Image)(resources.GetObject("radioInput.Disabled")));
            this.radioInput.Hover = ((System.Drawing.Image)(resources.GetObject("radioInput.Hover")));
            this.radioInput.Image = ((System.Drawing.Image)(resources.GetObject("radioInput.Image")));
            this.radioInput.Location = new System.Drawing.Point(8, 56);
            this.radioInput.Name = "radioInput";
            this.radioInput.Normal = ((System.Drawing.Image)(resources.GetObject("radioInput.Normal")));
            this.radioInput.Selected = ((System.Drawing.Image)(resources.GetObject("radioInput.Selected")));
            this.radioInput.Size = new System.Drawing.Size(24, 24);
            this.radioInput.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioInput.Style = Quasario.Common.Driver.C4Style.Radio;
            this.radioInput.TabIndex = 83;
            this.radioInput.Click += new System.EventHandler(this.InputButton_click);
            // 
            // comboInputs
            // 
            this.comboInputs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboInputs.Location = new System.Drawing.Point(192, 58);
            this.comboInputs.Name = "comboInputs";
            this.comboInputs.Size = new System.Drawing.Size(128, 21);
            this.comboInputs.TabIndex = 82;
            this.comboInputs.SelectedIndexChanged += new System.EventHandler(this.InputSelection_changed);
            // 
            // radioChannel
            // 
            this.radioChannel.BackColor = System.Drawing.Color.Transparent;
            this.radioChannel.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioChannel.Depress = ((System.Drawing.Image)(resources.GetObject("radioChannel.Depress")));
            this.radioChannel.Disabled = ((System.Drawing.Image)(resources.GetObject("radioChannel.Disabled")));
            this.radioChannel.Hover = ((System.Drawing.Image)(resources.GetObject("radioChannel.Hover")));
            this.radioChannel.Image = ((System.Drawing.Image)(resources.GetObject("radioChannel.Image")));
            this.radioChannel.Location = new System.Drawing.Point(8, 96);
            this.radioChannel.Name = "radioChannel";
            this.radioChannel.Normal = ((System.Drawing.Image)(resources.GetObject("radioChannel.Normal")));
            this.radioChannel.Selected = ((System.Drawing.Image)(resources.GetObject("radioChannel.Selected")));
            this.radioChannel.Size = new System.Drawing.Size(24, 24);
            this.radioChannel.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioChannel.Style = Quasario.Common.Driver.C4Style.Radio;
            this.radioChannel.TabIndex = 103;
            this.radioChannel.Click += new System.EventHandler(this.ChannelButton_click);
            // 
            // lbCHannel
            // 
            this.lbCHannel.AutoSize = true;
            this.lbCHannel.BackColor = System.Drawing.Color.White;
            this.lbCHannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCHannel.Location = new System.Drawing.Point(40, 100);
            this.lbCHannel.Name = "lbCHannel";
            this.lbCHannel.Size = new System.Drawing.Size(102, 16);
            this.lbCHannel.TabIndex = 104;
            this.lbCHannel.Text = "Current Channel is";
            // 
            // comboChannel
            // 
            this.comboChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboChannel.ItemHeight = 13;
            this.comboChannel.Items.AddRange(new object[] {
            "=",
            "!=",
            "<",
            "<=",
            ">",
            ">="});
            this.comboChannel.Location = new System.Drawing.Point(152, 98);
            this.comboChannel.Name = "comboChannel";
            this.comboChannel.Size = new System.Drawing.Size(40, 21);
            this.comboChannel.TabIndex = 101;
            this.comboChannel.SelectedIndexChanged += new System.EventHandler(this.ChannnelCondition_changed);
            // 
            // numericChannel
            // 
            this.numericChannel.Location = new System.Drawing.Point(192, 98);
            this.numericChannel.Name = "numericChannel";
            this.numericChannel.Size = new System.Drawing.Size(112, 20);
            this.numericChannel.TabIndex = 105;
            this.numericChannel.Text = "";
            this.numericChannel.TextChanged += new System.EventHandler(this.ChannelValue_changed);
            // 
            // ConditionalsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.numericChannel);
            this.Controls.Add(this.OffLabel);
            this.Controls.Add(this.radioOff);
            this.Controls.Add(this.OnLabel);
            this.Controls.Add(this.radioOn);
            this.Controls.Add(this.PictureOff);
            this.Controls.Add(this.pictureOn);
            this.Controls.Add(this.PowerLabel);
            this.Controls.Add(this.radioChannel);
            this.Controls.Add(this.lbCHannel);
            this.Controls.Add(this.comboChannel);
            this.Controls.Add(this.radioInput);
            this.Controls.Add(this.lblInput);
            this.Controls.Add(this.condInput);
            this.Controls.Add(this.comboInputs);
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size(336, 160);
            this.Load += new System.EventHandler(this.ConditionalsControl_Load);
            this.ResumeLayout(false);

        }

        /// This method fills the combo box with the available inputs
        /// Loads the inputs into the Combobox
        private void ConditionalsControl_Load(object sender, System.EventArgs e)
        {
            // Runs before LoadInputs reads m_driver.m_Inputs.
            m_driver.CheckInitialization();

            this.LoadInputs();

            m_InputCondition = new ConditionLogic(Logic.EQUAL);
            // This raises InputCondition_changed, but the flag is still false, so nothing is sent
            // yet.
            condInput.SelectedIndex = 0;

            m_ChannelCondition = new ConditionLogic(Logic.EQUAL);
            comboChannel.SelectedIndex = 0;
            // all of the Items are initialized now, you can built
            // conditionals until now
            m_AllInitialized = true;
        }

        private void LoadInputs()
        {
            comboInputs.Items.Clear();

            // With discrete input select the combo is filled from the driver's inputs. Otherwise
            // the whole input row is disabled and the channel box starts at 1.
            if (m_driver.DiscreteInputSelect)
            {
                foreach (DriverConnectionInfo dci in m_driver.m_Inputs.Values)
                {
                    comboInputs.Items.Add(dci);
                }

                // Sorting is turned on after the items are added, so the list is ordered by each
                // item's ToString text.
                comboInputs.Sorted = true;

                if (comboInputs.Items.Count > 0)
                {
                    // The resulting InputSelection_changed is ignored, because Load has not set
                    // the flag yet.
                    comboInputs.SelectedIndex = 0;
                }
            }
            else
            {
                radioInput.Enabled = false;
                condInput.Enabled = false;
                comboInputs.Enabled = false;
                numericChannel.Text = decimal.One.ToString();
            }
        }

        /// <summary>
        /// This routine creates a conditional for checking the input
        /// </summary>
        private void ShowInputCondition()
        {
            if (m_AllInitialized)
            {
                DriverConnectionInfo connection = comboInputs.SelectedItem as DriverConnectionInfo;
                // With no input selected, nothing is sent.
                if (connection == null)
                    return;

                // create a new conditional and specify the condition
                DriverConditional conditional = new DriverConditional(Conditional.CURRENT_INPUT.ToString(),
                    "Input for NAME is " + m_InputCondition.LogicString + " to " + comboInputs.SelectedItem.ToString());

                // add the parameters it needs
                conditional.Condition = m_InputCondition;

                // Identifies the selected input to the conditional by the connection's ID.
                conditional.AddStaticParameter("INPUT",
                    "INT",
                    connection.ID.ToString());

                // create the text that goes in the code window
                string text = Prepend(conditional);

                // send the conditional (see ICodeItemControl)
                Send(conditional, text);

                // Marks the input option as the chosen one once its conditional has been sent.
                radioInput.Checked = true;

                this.Invalidate();
            }
        }

        private void InputButton_click(object sender, EventArgs e)
        {
            ShowInputCondition();
        }

        private void InputCondition_changed(object sender, EventArgs e)
        {
            if (m_AllInitialized)
            {
                // Index 0 is "=" and index 1 is "!=", matching the condInput items.
                m_InputCondition.LogicValue = (condInput.SelectedIndex == 0) ? Logic.EQUAL : Logic.NOT_EQUAL;
                ShowInputCondition();
            }
        }

        private void InputSelection_changed(object sender, EventArgs e)
        {
            if (m_AllInitialized)
            {
                // Sends the input conditional first. If the input is RF, writing its current
                // channel into the text box raises ChannelValue_changed, which may send a channel
                // conditional. The second ShowInputCondition call sends the input conditional
                // again, so it is the last one sent.
                ShowInputCondition();
                DriverConnectionInfo connection = comboInputs.SelectedItem as DriverConnectionInfo;
                if (connection.IsRF)
                {
                    numericChannel.Text = connection.CurrentChannel.ToString();
                }
                ShowInputCondition();
            }
        }

        private void ShowChannelCondition()
        {
            if (m_AllInitialized)
            {
                try
                {
                    DriverConnectionInfo connection = comboInputs.SelectedItem as DriverConnectionInfo;

                    // create a new conditional and specify the condition
                    DriverConditional conditional = new DriverConditional(Conditional.LAST_CHANNEL.ToString(),
                        "Channel on NAME is " + m_ChannelCondition.LogicString + " to " + numericChannel.Text.ToString());

                    // add the parameters it needs
                    conditional.Condition = m_ChannelCondition;

                    // Only the trimmed text is checked for a decimal point; the conversion below
                    // uses the untrimmed text.
                    string ChannelString = numericChannel.Text.ToString().Trim();

                    int decloc = ChannelString.IndexOf(".");

                    bool hasdecimal = false;

                    // A point counts only when a digit could follow it. "5.1" has the point at 1
                    // with length 3, so it counts; "5." has it at 1 with length 2, so it does not.
                    if (decloc != -1 && decloc < (ChannelString.Length - 1))
                    {
                        hasdecimal = true;
                    }

                    // Empty or non-numeric text throws FormatException here, which the catch below
                    // swallows, so nothing is sent.
                    decimal ChannelNum = Convert.ToDecimal(numericChannel.Text);

                    // Fractional channels are scaled to the connection's decimal places. "5.1"
                    // becomes 51 with one place and 510 with two. Whole numbers such as "5" are
                    // not scaled.
                    if (hasdecimal && connection != null)
                    {
                        if (connection.DecimalPlaces == 1)
                        {
                            ChannelNum = ChannelNum * 10;
                        }
                        else if (connection.DecimalPlaces == 2)
                        {
                            ChannelNum = ChannelNum * 100;
                        }
                    }

                    // Convert.ToInt32 rounds half to even, so "5.15" with one decimal place gives
                    // 51.5 and then 52.
                    int ChannelInt = Convert.ToInt32(ChannelNum);

                    // The scaled whole number is what the conditional receives as CHANNEL.
                    conditional.AddStaticParameter("CHANNEL",
                        "INT",
                        ChannelInt.ToString());

                    // create the text that goes in the code window
                    string text = Prepend(conditional);

                    // send the conditional (see ICodeItemControl)
                    Send(conditional, text);

                    radioChannel.Checked = true;
                }
                catch (FormatException)
                {
                }
            }
        }

        private void ChannelButton_click(object sender, EventArgs e)
        {
            ShowChannelCondition();
        }

        private void ChannnelCondition_changed(object sender, EventArgs e)
        {
            // Case numbers follow the order of the comboChannel items: =, !=, <, <=, >, >=.
            switch (comboChannel.SelectedIndex)
            {
                case 0:
                    m_ChannelCondition.LogicValue = Logic.EQUAL;
                    break;
                case 1:
                    m_ChannelCondition.LogicValue = Logic.NOT_EQUAL;
                    break;
                case 2:
                    m_ChannelCondition.LogicValue = Logic.LESS_THAN;
                    break;
                case 3:
                    m_ChannelCondition.LogicValue = Logic.LESS_EQUAL_THAN;
                    break;
                case 4:
                    m_ChannelCondition.LogicValue = Logic.GREATER_THAN;
                    break;
                case 5:
                    m_ChannelCondition.LogicValue = Logic.GREATER_EQUAL_THAN;
                    break;
            }
            // Rebuilds the channel conditional with the new operator; ShowChannelCondition itself
            // waits for initialization.
            ShowChannelCondition();
        }

        private void ChannelValue_changed(object sender, EventArgs e)
        {
            // Despite its name, this becomes true only when the text fails to convert, so it marks
            // invalid input. Empty text skips the check.
            bool isNumber = false;

            try
            {
                if (numericChannel.Text != "")
                {
                    Convert.ToDouble(numericChannel.Text);
                }
            }
            catch (Exception)
            {
                isNumber = true;
            }

            if (isNumber)
            {
                // Invalid text only shows the error, and no conditional is sent.
                MessageBox.Show(this, "Only numbers are allowed", "Invalid", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Valid or empty text rebuilds the channel conditional; empty text then fails the
                // decimal conversion silently.
                ShowChannelCondition();
            }
        }
    }
}
