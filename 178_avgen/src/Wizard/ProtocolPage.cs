/*
 * A wizard page where the user chooses whether a driver is controlled over IR or over serial, and
 * edits the settings for that mode. Before the page is shown, the "serialsettings" and
 * "irsettings" strings are read from the driver's config, moved there from its capabilities if
 * found only there, and parsed into the controls. On validation, the checked mode's settings are
 * written back as a space-separated string. A matching serial connection is then found or added,
 * the control method is set, and a mode suffix is swapped onto the driver name. Checkbox and radio
 * handlers enable only the controls that apply to the chosen mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Controls;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace av_gen.Wizard
{
	public class ProtocolPage : DriverWizardPage
	{
		public ProtocolPage()
			: this(null)
		{
		}

		/// <summary>
		/// InitializeComponent must run first because it creates every control used below. Default
		/// selections: parity "None", stop bits "1", flow "None", data bits index 1 = "8", baud
		/// index 5 = "38400". Checking m_irButton fires OnCheckIRButton, which disables the serial
		/// combos.
		/// </summary>
		public ProtocolPage(Driver driver)
			: base(driver)
		{
			InitializeComponent();
            m_irButton.Checked = true;
            m_parityCombo.SelectedIndex = 0;
            m_stopBitsCombo.SelectedIndex = 0;
            m_flowControlCombo.SelectedIndex = 0;
            m_dataBitsCombo.SelectedIndex = 1;
            m_baudRateCombo.SelectedIndex = 5;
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
        /// The combo item strings are the exact values that LoadSerialString maps into and
        /// GetSerialSetting maps out of. Changing them changes the stored setting strings. The two
        /// sub-checkboxes start disabled until direct connect is checked.
        /// </summary>
        private void InitializeComponent()
        {
			this.m_irButton = new System.Windows.Forms.RadioButton();
			this.m_serialButton = new System.Windows.Forms.RadioButton();
			this.m_directConnectCheckBox = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.m_parityCombo = new System.Windows.Forms.ComboBox();
			this.m_stopBitsCombo = new System.Windows.Forms.ComboBox();
			this.m_flowControlCombo = new System.Windows.Forms.ComboBox();
			this.m_dataBitsCombo = new System.Windows.Forms.ComboBox();
			this.m_baudRateCombo = new System.Windows.Forms.ComboBox();
			this.m_noCarrierCheckBox = new System.Windows.Forms.CheckBox();
			this.m_invertedCheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// m_irButton
			// 
			this.m_irButton.BackColor = System.Drawing.Color.Transparent;
			this.m_irButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_irButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_irButton.Location = new System.Drawing.Point(40, 96);
			this.m_irButton.Name = "m_irButton";
			this.m_irButton.Size = new System.Drawing.Size(56, 24);
			this.m_irButton.TabIndex = 1;
			this.m_irButton.Text = "IR";
			this.m_irButton.UseVisualStyleBackColor = false;
			this.m_irButton.CheckedChanged += new System.EventHandler(this.OnCheckIRButton);
			// 
			// m_serialButton
			// 
			this.m_serialButton.BackColor = System.Drawing.Color.Transparent;
			this.m_serialButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_serialButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_serialButton.Location = new System.Drawing.Point(40, 218);
			this.m_serialButton.Name = "m_serialButton";
			this.m_serialButton.Size = new System.Drawing.Size(80, 24);
			this.m_serialButton.TabIndex = 2;
			this.m_serialButton.Text = "Serial";
			this.m_serialButton.UseVisualStyleBackColor = false;
			this.m_serialButton.CheckedChanged += new System.EventHandler(this.OnCheckSerialButton);
			// 
			// m_directConnectCheckBox
			// 
			this.m_directConnectCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.m_directConnectCheckBox.Location = new System.Drawing.Point(51, 128);
			this.m_directConnectCheckBox.Name = "m_directConnectCheckBox";
			this.m_directConnectCheckBox.Size = new System.Drawing.Size(386, 24);
			this.m_directConnectCheckBox.TabIndex = 3;
			this.m_directConnectCheckBox.Text = "Directly connected with a wire";
			this.m_directConnectCheckBox.UseVisualStyleBackColor = false;
			this.m_directConnectCheckBox.CheckedChanged += new System.EventHandler(this.OnDirectConnectChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(64, 250);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 23);
			this.label1.TabIndex = 5;
			this.label1.Text = "Baud Rate:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(64, 282);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 23);
			this.label2.TabIndex = 6;
			this.label2.Text = "Data Bits:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(64, 314);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 23);
			this.label3.TabIndex = 7;
			this.label3.Text = "Flow Control:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(64, 346);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 23);
			this.label4.TabIndex = 8;
			this.label4.Text = "Stop Bits:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(64, 378);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 23);
			this.label5.TabIndex = 9;
			this.label5.Text = "Parity:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_parityCombo
			// 
			this.m_parityCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_parityCombo.Items.AddRange(new object[] {
            "None",
            "Even",
            "Odd",
            "Mark",
            "Space"});
			this.m_parityCombo.Location = new System.Drawing.Point(176, 378);
			this.m_parityCombo.Name = "m_parityCombo";
			this.m_parityCombo.Size = new System.Drawing.Size(121, 26);
			this.m_parityCombo.TabIndex = 15;
			// 
			// m_stopBitsCombo
			// 
			this.m_stopBitsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_stopBitsCombo.Items.AddRange(new object[] {
            "1",
            "2"});
			this.m_stopBitsCombo.Location = new System.Drawing.Point(176, 346);
			this.m_stopBitsCombo.Name = "m_stopBitsCombo";
			this.m_stopBitsCombo.Size = new System.Drawing.Size(121, 26);
			this.m_stopBitsCombo.TabIndex = 14;
			// 
			// m_flowControlCombo
			// 
			this.m_flowControlCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_flowControlCombo.Items.AddRange(new object[] {
            "None",
            "Xon/Xoff",
            "Hardware"});
			this.m_flowControlCombo.Location = new System.Drawing.Point(176, 314);
			this.m_flowControlCombo.Name = "m_flowControlCombo";
			this.m_flowControlCombo.Size = new System.Drawing.Size(121, 26);
			this.m_flowControlCombo.TabIndex = 13;
			// 
			// m_dataBitsCombo
			// 
			this.m_dataBitsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_dataBitsCombo.Items.AddRange(new object[] {
            "7",
            "8"});
			this.m_dataBitsCombo.Location = new System.Drawing.Point(176, 282);
			this.m_dataBitsCombo.Name = "m_dataBitsCombo";
			this.m_dataBitsCombo.Size = new System.Drawing.Size(121, 26);
			this.m_dataBitsCombo.TabIndex = 12;
			// 
			// m_baudRateCombo
			// 
			this.m_baudRateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_baudRateCombo.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200",
            "230400",
            "460900",
            "921600"});
			this.m_baudRateCombo.Location = new System.Drawing.Point(176, 250);
			this.m_baudRateCombo.Name = "m_baudRateCombo";
			this.m_baudRateCombo.Size = new System.Drawing.Size(121, 26);
			this.m_baudRateCombo.TabIndex = 11;
			// 
			// m_noCarrierCheckBox
			// 
			this.m_noCarrierCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.m_noCarrierCheckBox.Enabled = false;
			this.m_noCarrierCheckBox.Location = new System.Drawing.Point(67, 158);
			this.m_noCarrierCheckBox.Name = "m_noCarrierCheckBox";
			this.m_noCarrierCheckBox.Size = new System.Drawing.Size(370, 24);
			this.m_noCarrierCheckBox.TabIndex = 16;
			this.m_noCarrierCheckBox.Text = "Turn off the IR carrier signal";
			this.m_noCarrierCheckBox.UseVisualStyleBackColor = false;
			// 
			// m_invertedCheckBox
			// 
			this.m_invertedCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.m_invertedCheckBox.Enabled = false;
			this.m_invertedCheckBox.Location = new System.Drawing.Point(67, 188);
			this.m_invertedCheckBox.Name = "m_invertedCheckBox";
			this.m_invertedCheckBox.Size = new System.Drawing.Size(370, 24);
			this.m_invertedCheckBox.TabIndex = 17;
			this.m_invertedCheckBox.Text = "Steady state signal at +5V instead of 0V (rare)";
			this.m_invertedCheckBox.UseVisualStyleBackColor = false;
			// 
			// ProtocolPage
			// 
			this.Controls.Add(this.m_invertedCheckBox);
			this.Controls.Add(this.m_noCarrierCheckBox);
			this.Controls.Add(this.m_parityCombo);
			this.Controls.Add(this.m_stopBitsCombo);
			this.Controls.Add(this.m_flowControlCombo);
			this.Controls.Add(this.m_dataBitsCombo);
			this.Controls.Add(this.m_baudRateCombo);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_directConnectCheckBox);
			this.Controls.Add(this.m_serialButton);
			this.Controls.Add(this.m_irButton);
			this.Heading = "How is this device controlled?";
			this.Name = "ProtocolPage";
			this.Controls.SetChildIndex(this.m_irButton, 0);
			this.Controls.SetChildIndex(this.m_serialButton, 0);
			this.Controls.SetChildIndex(this.m_directConnectCheckBox, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.label4, 0);
			this.Controls.SetChildIndex(this.label5, 0);
			this.Controls.SetChildIndex(this.m_baudRateCombo, 0);
			this.Controls.SetChildIndex(this.m_dataBitsCombo, 0);
			this.Controls.SetChildIndex(this.m_flowControlCombo, 0);
			this.Controls.SetChildIndex(this.m_stopBitsCombo, 0);
			this.Controls.SetChildIndex(this.m_parityCombo, 0);
			this.Controls.SetChildIndex(this.m_noCarrierCheckBox, 0);
			this.Controls.SetChildIndex(this.m_invertedCheckBox, 0);
			this.ResumeLayout(false);

        }

        /// <summary>
        /// Takes "baud databits parity" followed by stop bits and flow in either order. The fourth
        /// token decides the order: if it is a flow word, flow comes first. For example, "9600 8
        /// none 1 hardware" gives stop bits 1 and flow Hardware. "9600 8 even software 2" gives
        /// flow Xon/Xoff and stop bits 2. Missing trailing tokens leave those combos unchanged.
        /// </summary>
        void LoadSerialString ( string serialstring)
        {
            String[] sub;
            sub = serialstring.Split(' ');
            if (sub.Length >= 1)
                m_baudRateCombo.SelectedItem = sub[ 0];
            if (sub.Length >= 2)
                m_dataBitsCombo.SelectedItem = sub[ 1];
            if (sub.Length >= 3)
            {
                // Capitalises the first letter so the lower-case stored parity matches the combo
                // items, e.g. "even" becomes "Even". A one-character token is used as is.
                string s = sub[2].Length > 1 ? sub[2].Substring(0, 1).ToUpper() + sub[2].Substring(1) : sub[2];
                m_parityCombo.SelectedItem = s;
            }

            if (sub.Length >= 4 && (sub[3] == "none" || sub[3] == "software" || sub[3] == "hardware"))
            {
                if (sub.Length >= 4)
                {
                    String tmp = sub[3];
                    tmp = tmp.Replace("none", "None");
                    tmp = tmp.Replace("software", "Xon/Xoff");
                    tmp = tmp.Replace("hardware", "Hardware");
                    m_flowControlCombo.SelectedItem = tmp;
                }
                if (sub.Length >= 5)
                {
                    m_stopBitsCombo.SelectedItem = sub[4];
                }
            }
            else
            {
                if (sub.Length >= 4)
                {
                    m_stopBitsCombo.SelectedItem = sub[3];
                }
                if (sub.Length >= 5)
                {
                    String tmp = sub[4];
                    tmp = tmp.Replace("none", "None");
                    tmp = tmp.Replace("software", "Xon/Xoff");
                    tmp = tmp.Replace("hardware", "Hardware");
                    m_flowControlCombo.SelectedItem = tmp;
                }
            }
        }

        /// <summary>
        /// Always writes the order baud, data bits, parity, stop bits, flow, all lower-cased. This
        /// is the form read by the else branch of LoadSerialString. The constructor defaults
        /// produce "38400 8 none 1 none". It relies on every combo having a selection.
        /// </summary>
        string GetSerialSetting()
        {
            String protocol = m_baudRateCombo.SelectedItem.ToString() + " "
                + m_dataBitsCombo.SelectedItem.ToString() + " " +
                m_parityCombo.SelectedItem.ToString().ToLower() + " " +
                m_stopBitsCombo.SelectedItem.ToString();
            String flow = m_flowControlCombo.SelectedItem.ToString();
            flow = flow.Replace("None", "none");
            flow = flow.Replace("Xon/Xoff", "software");
            flow = flow.Replace("Hardware", "hardware");
            return protocol + " " + flow;
        }
        /// <summary>
        /// Encodes the two sub-checkboxes as one token: both checked gives "direct", one checked
        /// gives its own name, and neither gives an empty string. OnBeforePageDisplayed parses
        /// these same tokens back.
        /// </summary>
        string GetIRSetting()
        {
            if (m_noCarrierCheckBox.Checked && m_invertedCheckBox.Checked)
            {
                return "direct";
            }
            else if (m_noCarrierCheckBox.Checked)
            {
                return "nocarrier";
            }
            else if (m_invertedCheckBox.Checked)
            {
                return "inverted";
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// Config takes priority over capability. A value found only as a capability is moved into
        /// config so later reads find it there.
        /// </summary>
        public override void OnBeforePageDisplayed()
        {
            String serialAtt = this.Driver.GetConfig("serialsettings");
            if (serialAtt == null)
            {
                serialAtt = this.Driver.GetCapability("serialsettings", null);
                if (serialAtt != null)
                {
                    this.Driver.RemoveCapability("serialsettings");
                    this.Driver.AddConfig("serialsettings", serialAtt);
                }
            }

            if ( serialAtt != null)
            {
                // Checking the serial radio fires OnCheckSerialButton, which enables the serial
                // combos before they are loaded.
                m_serialButton.Checked = true;
                LoadSerialString(serialAtt);
            }

            String irAtt = this.Driver.GetConfig("irsettings");
            if (irAtt == null)
            {
                irAtt = this.Driver.GetCapability("irsettings", null);
                if (irAtt != null)
                {
                    this.Driver.RemoveCapability("irsettings");
                    this.Driver.AddConfig("irsettings", irAtt);
                }
            }
            if ( irAtt != null)
            {
                // Each token is applied in turn, so a later recognised token overrides an earlier
                // one. Unknown tokens and an empty string leave the checkboxes as they are.
                // Checking direct connect fires OnDirectConnectChanged, which checks both
                // sub-options. The explicit assignments after it restore the exact combination.
                String[] split = irAtt.Split(' ');
                for (int i = 0; i < split.Length; i++)
                {
                    if (split[i] == "direct" )
                    {
                        m_directConnectCheckBox.Checked = true;
                        m_noCarrierCheckBox.Checked = true;
                        m_invertedCheckBox.Checked = true;
                    }
                    else if (split[i] == "nocarrier" )
                    {
                        m_directConnectCheckBox.Checked = true;
                        m_noCarrierCheckBox.Checked = true;
                        m_invertedCheckBox.Checked = false;
                    }
                    else if (split[i] == "inverted" )
                    {
                        m_directConnectCheckBox.Checked = true;
                        m_noCarrierCheckBox.Checked = false;
                        m_invertedCheckBox.Checked = true;
                    }
                }
            }

            base.OnBeforePageDisplayed();
        }

        /// <summary>
        /// Acts only on the checked mode and always returns true, whatever the value of exiting.
        /// </summary>
        public override bool OnValidateArguments(bool exiting)
        {
            DriverConnection serialCon;

            if (m_serialButton.Checked)
            {
                String temp = GetSerialSetting();
                this.Driver.AddConfig("serialsettings", temp);

                serialCon = null;
                // Reuses the first Serial connection that has class RS_232. Only when none exists
                // is a new one added, with an ID from GetNextId.
                foreach (DriverConnection conn in this.Driver.Connections.Values)
                {
                    if (conn.Type == ConnectionType.Serial && conn.HasClass("RS_232"))
                    {
                        serialCon = conn;
                        break;
                    }
                }
                if (serialCon == null)
                {
                    serialCon = new DriverConnection(this.Driver.GetNextId(ConnectionType.Serial, true),
                         "Serial RS-232", ConnectionType.Serial, true);
                    serialCon.AddClass("RS_232");
                    this.Driver.Connections.Add(serialCon);
                }
                this.Driver.DriverControlMethod = ControlMethod.Serial;
                SetNameSuffix(" 232");
            }
            else if (m_irButton.Checked)
            {
                String temp = GetIRSetting();
                this.Driver.AddConfig("irsettings", temp);

                // maxIndex tracks the highest ID among Serial connections seen before an IR_OUT
                // one is found. For example, Serial IDs 1 and 3 with no IR_OUT give a new
                // connection with ID 4. With no Serial connections, the new ID is 1.
                int maxIndex = 0;
                serialCon = null;
                foreach (DriverConnection conn in this.Driver.Connections.Values)
                {
                    if ( conn.Type == ConnectionType.Serial)
                    {
                        if ( conn.HasClass ("IR_OUT"))
                        {
                            serialCon = conn;
                            break;
                        }
                        if (maxIndex < conn.ID)
                        {
                            maxIndex = conn.ID;
                        }
                    }
                }
                if (serialCon == null)
                {
                    serialCon = new DriverConnection(++maxIndex, "IR Sensor", ConnectionType.Serial, true);
                    serialCon.AddClass("IR_OUT");
                    this.Driver.Connections.Add(serialCon);
                }
                this.Driver.DriverControlMethod = ControlMethod.Local_IR;
                SetNameSuffix(" IR");
            }

            return true;
        }
        /// <summary>
        /// Removes the suffix this page added last time before appending the new one, so repeated
        /// validation does not stack suffixes. For example, "Projector" becomes "Projector 232",
        /// then "Projector IR" after switching to IR. The first call only appends, because
        /// m_nameSuffix starts null.
        /// </summary>
        private void SetNameSuffix(string suffix)
        {
            string name = this.Driver.Name;
            if (m_nameSuffix != null && name != null && name.EndsWith(m_nameSuffix, StringComparison.Ordinal))
                name = name.Substring(0, name.Length - m_nameSuffix.Length);
            this.Driver.Name = name + suffix;
            m_nameSuffix = suffix;
        }
        /// <summary>
        /// The serial combos are enabled only when ir is false. When direct connect is checked, the
        /// no-carrier box is enabled and the inverted box is disabled, whichever mode is chosen.
        /// </summary>
        void UpdateControls(bool ir)
        {
            m_directConnectCheckBox.Enabled = ir;
            if (m_directConnectCheckBox.Checked == true)
            {
                m_noCarrierCheckBox.Enabled = true;
                m_invertedCheckBox.Enabled = false;
            }

            m_parityCombo.Enabled = !ir;
            m_stopBitsCombo.Enabled = !ir;
            m_flowControlCombo.Enabled = !ir;
            m_dataBitsCombo.Enabled = !ir;
            m_baudRateCombo.Enabled = !ir;
        }
        private void OnCheckIRButton(object sender, System.EventArgs e)
        {
            UpdateControls(true);
        }

        private void OnCheckSerialButton(object sender, System.EventArgs e)
        {
            UpdateControls(false);
        }
        /// <summary>
        /// Toggling direct connect enables or disables both sub-options and checks or clears them
        /// together.
        /// </summary>
        private void OnDirectConnectChanged(object sender, System.EventArgs e)
        {
            bool direct = m_directConnectCheckBox.Checked;
            m_noCarrierCheckBox.Enabled = direct;
            m_invertedCheckBox.Enabled = direct;
            m_noCarrierCheckBox.Checked = direct;
            m_invertedCheckBox.Checked = direct;
        }

        private RadioButton m_irButton;
        private RadioButton m_serialButton;
        private CheckBox m_directConnectCheckBox;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private ComboBox m_parityCombo;
        private ComboBox m_stopBitsCombo;
        private ComboBox m_flowControlCombo;
        private ComboBox m_dataBitsCombo;
        private ComboBox m_baudRateCombo;
        private CheckBox m_noCarrierCheckBox;
        private CheckBox m_invertedCheckBox;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The suffix most recently appended by SetNameSuffix, or null before the first validation.
        /// </summary>
        private string m_nameSuffix = null;
    }
}
