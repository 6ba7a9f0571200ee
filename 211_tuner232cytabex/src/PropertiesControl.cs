/*
 * Provides a settings page for the tuner driver. It mirrors the driver's tuning mode in a
 * checkbox, shows the serial connection status and the latest feedback, and sends preset and raw
 * serial commands. On load it subscribes to the driver's four events, reads the mode through
 * GET_MODE_EX and asks for the serial status. Dispose removes the same handlers. Feedback text is
 * split into tokens, which are translated into a readable description.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace tuner_232_cytabex
{
	public class PropertiesControl : UserControl
	{
		private IContainer components;
		private CheckBox checkBox_TuneMethod;
		private readonly Driver m_driver;
		private Label label1;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private TextBox tb_Status;
		private Label label3;
		private TextBox tb_DataReceived;
		private Label label4;
		private Label lb_description;
		private Button buttonDigit;
		private ImageList imageList1;
		private GroupBox groupBox3;
		private TextBox textBoxSend;
		private Button SendButton;
		private Button b_Set;
		private NumericUpDown nud_maxpresets;
		private Button b_SavePreset;
		private NumericUpDown nud_preset;
		private Label label7;
		private Label PresetLabel;
		private Label MaxPresetsLabel;
		private Label StatusDescriptionLabel;
		/// <summary>
		/// True only while code sets the checkbox from driver data, so that
		/// checkBox_TuneMethod_CheckedChanged does not send SET_MODE back to the driver.
		/// </summary>
		bool m_bChangeFromEvent;

		public PropertiesControl()
			: base()				
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_driver = null;
			m_bChangeFromEvent = false;
		}

		public PropertiesControl(Driver driver)
			: base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Save off the driver
			this.m_driver = driver;			
		}

		private void PropertiesControl_Load(object sender, EventArgs e)
		{
			m_driver.OnTuningModeChange += new EventTuningModeChange(OnModeChanged);
			m_driver.OnFeedbackReceived += new EventFeedbackReceived(OnFeedbackReceived);
			m_driver.OnStatusChanged += new EventStatusChanged(OnStatusChanged);
			m_driver.OnRecvError += new EventRecvError(OnRecvError);
						
			// The reply is XML. A //mode node with inner text "1" checks the box, any other text
			// unchecks it, and an empty reply leaves the box unchanged.
			DriverCommand c = new DriverCommand("GET_MODE_EX");
			String sReturn = m_driver.DataToDriverEx(c.Data);

			if (sReturn.Length > 0)
			{
				System.Xml.XmlDocument objXmlDoc = new System.Xml.XmlDocument();
				objXmlDoc.LoadXml(sReturn);
				System.Xml.XmlNode modeNode = objXmlDoc.SelectSingleNode("//mode");

				if (modeNode != null)
				{
					this.m_bChangeFromEvent = true;
					if (modeNode.InnerXml == "1")
					{
						checkBox_TuneMethod.Checked = true;
					}
					else
						checkBox_TuneMethod.Checked = false;
					this.m_bChangeFromEvent = false;
				}
			}
			//check status of serial connection 
			OnStatusChanged("unknown");
			DriverCommand GetData = new DriverCommand("GET_SERIAL_STATUS");
			m_driver.DataToDriver(GetData.Data);
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// Handlers are removed with new delegate instances, which works because delegate
				// removal matches on target and method.
				this.m_driver.OnTuningModeChange -= new EventTuningModeChange(OnModeChanged);
				this.m_driver.OnRecvError -= new EventRecvError(OnRecvError);
				this.m_driver.OnFeedbackReceived -= new EventFeedbackReceived(OnFeedbackReceived);
				this.m_driver.OnStatusChanged -= new EventStatusChanged(OnStatusChanged);

				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PropertiesControl));
			this.checkBox_TuneMethod = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.PresetLabel = new System.Windows.Forms.Label();
			this.MaxPresetsLabel = new System.Windows.Forms.Label();
			this.nud_preset = new System.Windows.Forms.NumericUpDown();
			this.b_SavePreset = new System.Windows.Forms.Button();
			this.nud_maxpresets = new System.Windows.Forms.NumericUpDown();
			this.b_Set = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lb_description = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tb_DataReceived = new System.Windows.Forms.TextBox();
			this.tb_Status = new System.Windows.Forms.TextBox();
			this.StatusDescriptionLabel = new System.Windows.Forms.Label();
			this.buttonDigit = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.textBoxSend = new System.Windows.Forms.TextBox();
			this.SendButton = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nud_preset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_maxpresets)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkBox_TuneMethod
			// 
			this.checkBox_TuneMethod.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox_TuneMethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBox_TuneMethod.Location = new System.Drawing.Point(24, 32);
			this.checkBox_TuneMethod.Name = "checkBox_TuneMethod";
			this.checkBox_TuneMethod.Size = new System.Drawing.Size(352, 24);
			this.checkBox_TuneMethod.TabIndex = 0;
			this.checkBox_TuneMethod.Text = "AM/FM Tune to Even and Odd Frequencies";
			this.checkBox_TuneMethod.CheckedChanged += new System.EventHandler(this.checkBox_TuneMethod_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 57);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(472, 15);
			this.label1.TabIndex = 1;
			this.label1.Text = "Note: Should match the \'Region (US / EU)\' switch setting on the rear of the tuner" +
			".";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.PresetLabel);
			this.groupBox1.Controls.Add(this.MaxPresetsLabel);
			this.groupBox1.Controls.Add(this.nud_preset);
			this.groupBox1.Controls.Add(this.b_SavePreset);
			this.groupBox1.Controls.Add(this.nud_maxpresets);
			this.groupBox1.Controls.Add(this.b_Set);
			this.groupBox1.Controls.Add(this.checkBox_TuneMethod);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(504, 208);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " Settings";
			// 
			// label7
			// 
			this.label7.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label7.Location = new System.Drawing.Point(24, 168);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(456, 32);
			this.label7.TabIndex = 13;
			this.label7.Text = "Note: You can use this device\'s Control page to change the tuner\'s frequency to t" +
				"he channel you wish to set as a preset.";
			// 
			// PresetLabel
			// 
			this.PresetLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PresetLabel.Location = new System.Drawing.Point(24, 125);
			this.PresetLabel.Name = "PresetLabel";
			this.PresetLabel.Size = new System.Drawing.Size(208, 23);
			this.PresetLabel.TabIndex = 12;
			this.PresetLabel.Text = "Save Current Channel as Preset";
			this.PresetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// MaxPresetsLabel
			// 
			this.MaxPresetsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaxPresetsLabel.Location = new System.Drawing.Point(24, 90);
			this.MaxPresetsLabel.Name = "MaxPresetsLabel";
			this.MaxPresetsLabel.Size = new System.Drawing.Size(208, 23);
			this.MaxPresetsLabel.TabIndex = 11;
			this.MaxPresetsLabel.Text = "Maximum Number of Presets";
			this.MaxPresetsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nud_preset
			// 
			this.nud_preset.Location = new System.Drawing.Point(272, 126);
			this.nud_preset.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.nud_preset.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nud_preset.Name = "nud_preset";
			this.nud_preset.Size = new System.Drawing.Size(64, 20);
			this.nud_preset.TabIndex = 10;
			this.nud_preset.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// b_SavePreset
			// 
			this.b_SavePreset.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.b_SavePreset.Location = new System.Drawing.Point(352, 125);
			this.b_SavePreset.Name = "b_SavePreset";
			this.b_SavePreset.Size = new System.Drawing.Size(128, 23);
			this.b_SavePreset.TabIndex = 9;
			this.b_SavePreset.Text = "Set Preset";
			this.b_SavePreset.Click += new System.EventHandler(this.b_SavePreset_Click);
			// 
			// nud_maxpresets
			// 
			this.nud_maxpresets.Location = new System.Drawing.Point(272, 91);
			this.nud_maxpresets.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.nud_maxpresets.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nud_maxpresets.Name = "nud_maxpresets";
			this.nud_maxpresets.Size = new System.Drawing.Size(64, 20);
			this.nud_maxpresets.TabIndex = 8;
			this.nud_maxpresets.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			// 
			// b_Set
			// 
			this.b_Set.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.b_Set.Location = new System.Drawing.Point(352, 90);
			this.b_Set.Name = "b_Set";
			this.b_Set.Size = new System.Drawing.Size(128, 23);
			this.b_Set.TabIndex = 2;
			this.b_Set.Text = "Set Max Presets";
			this.b_Set.Click += new System.EventHandler(this.b_Set_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.lb_description);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.tb_DataReceived);
			this.groupBox2.Controls.Add(this.tb_Status);
			this.groupBox2.Controls.Add(this.StatusDescriptionLabel);
			this.groupBox2.Controls.Add(this.buttonDigit);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Location = new System.Drawing.Point(8, 328);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(504, 176);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = " Serial Connection Status";
			// 
			// lb_description
			// 
			this.lb_description.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lb_description.Location = new System.Drawing.Point(24, 144);
			this.lb_description.Name = "lb_description";
			this.lb_description.Size = new System.Drawing.Size(456, 20);
			this.lb_description.TabIndex = 7;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(24, 112);
			this.label4.Name = "label4";
			this.label4.TabIndex = 6;
			this.label4.Text = "Data: ";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tb_DataReceived
			// 
			this.tb_DataReceived.Location = new System.Drawing.Point(136, 112);
			this.tb_DataReceived.Multiline = true;
			this.tb_DataReceived.Name = "tb_DataReceived";
			this.tb_DataReceived.Size = new System.Drawing.Size(344, 20);
			this.tb_DataReceived.TabIndex = 5;
			this.tb_DataReceived.Text = "";
			// 
			// tb_Status
			// 
			this.tb_Status.Location = new System.Drawing.Point(136, 32);
			this.tb_Status.Multiline = true;
			this.tb_Status.Name = "tb_Status";
			this.tb_Status.Size = new System.Drawing.Size(344, 20);
			this.tb_Status.TabIndex = 3;
			this.tb_Status.Text = "";
			// 
			// StatusDescriptionLabel
			// 
			this.StatusDescriptionLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.StatusDescriptionLabel.Location = new System.Drawing.Point(24, 64);
			this.StatusDescriptionLabel.Name = "StatusDescriptionLabel";
			this.StatusDescriptionLabel.Size = new System.Drawing.Size(456, 32);
			this.StatusDescriptionLabel.TabIndex = 2;
			// 
			// buttonDigit
			// 
			this.buttonDigit.BackColor = System.Drawing.Color.Transparent;
			this.buttonDigit.CausesValidation = false;
			this.buttonDigit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonDigit.ForeColor = System.Drawing.SystemColors.Window;
			this.buttonDigit.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.buttonDigit.ImageIndex = 4;
			this.buttonDigit.ImageList = this.imageList1;
			this.buttonDigit.Location = new System.Drawing.Point(104, 30);
			this.buttonDigit.Name = "buttonDigit";
			this.buttonDigit.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonDigit.Size = new System.Drawing.Size(24, 24);
			this.buttonDigit.TabIndex = 11;
			this.buttonDigit.TabStop = false;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(24, 31);
			this.label3.Name = "label3";
			this.label3.TabIndex = 4;
			this.label3.Text = "Status: ";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.textBoxSend);
			this.groupBox3.Controls.Add(this.SendButton);
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox3.Location = new System.Drawing.Point(8, 240);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(504, 64);
			this.groupBox3.TabIndex = 33;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = " Send Serial Command";
			// 
			// textBoxSend
			// 
			this.textBoxSend.Location = new System.Drawing.Point(24, 26);
			this.textBoxSend.Name = "textBoxSend";
			this.textBoxSend.Size = new System.Drawing.Size(312, 20);
			this.textBoxSend.TabIndex = 0;
			this.textBoxSend.Text = "";
			// 
			// SendButton
			// 
			this.SendButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.SendButton.Location = new System.Drawing.Point(352, 25);
			this.SendButton.Name = "SendButton";
			this.SendButton.Size = new System.Drawing.Size(128, 23);
			this.SendButton.TabIndex = 1;
			this.SendButton.Text = "Send";
			this.SendButton.Click += new System.EventHandler(this.SendButton_Click);
			// 
			// PropertiesControl
			// 
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(463, 360);
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(544, 536);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nud_preset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nud_maxpresets)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/////////////////////////////////////////////////////////////////////
		// Event Notifications

		private void OnModeChanged(bool bMode)
		{
            m_bChangeFromEvent = true;
            checkBox_TuneMethod.Checked = bMode;	
            m_bChangeFromEvent = false;
		}
		private void OnRecvError(string sError)
		{
			tb_DataReceived.Text = "Incomplete Message from tuner";
			buttonDigit.ImageIndex = 3;
		}
		private void OnStatusChanged(string sStatus)
		{
			// Image index 3 marks the states where no data has arrived yet. The "receiving" case
			// leaves the index set by OnFeedbackReceived.
			switch (sStatus)
			{
				case "unknown":
					this.tb_Status.Text = "Unknown";
					this.StatusDescriptionLabel.Text = "Checking Serial Connection Status...";
					this.buttonDigit.ImageIndex = 3;
					break;
				case "notbound":
					this.tb_Status.Text= "Serial Binding not connected";
					this.StatusDescriptionLabel.Text = 
						"Use the 'Connections' section of Composer to connect the RS-232 Binding from a controller to this device.";
					this.buttonDigit.ImageIndex = 3;
					break;
				case "bound":
					this.tb_Status.Text = "Serial Binding connected, no data received";
					this.StatusDescriptionLabel.Text = 
						"Verify your physical connection from the controller to the tuner, and check that the controller is identified in the project.  Disconnect and re-connect your serial binding.";
					//connection seems ok, so try to get frequency info 
					DriverCommand ForceStatus = new DriverCommand("REQUEST_FULL_STATUS");
					m_driver.DataToDriver(ForceStatus.Data);
					this.buttonDigit.ImageIndex = 3;
					break;
				case "receiving":
					this.tb_Status.Text = "Receiving Data";
					this.StatusDescriptionLabel.Text = "Serial connection appears to be working.";
					break;
				default:
					break;
			}
		}

		private void OnFeedbackReceived(string sFeedback)
		{
			// When called off the control's thread, the same handler is posted back with
			// BeginInvoke, because controls may only be touched on their own thread.
			if (this.InvokeRequired)
			{
				EventFeedbackReceived OnThreadFeedback = new EventFeedbackReceived(OnFeedbackReceived);
				this.BeginInvoke(OnThreadFeedback, new object[] { sFeedback });
				return;
			}		

			this.tb_DataReceived.Text = sFeedback.Trim('\r');
			OnStatusChanged("receiving");
			// Alternates the indicator between images 0 and 1 on each message, so any other index,
			// such as 3, moves to 0.
			if (this.buttonDigit.ImageIndex == 0)
				this.buttonDigit.ImageIndex = 1;
			else
				this.buttonDigit.ImageIndex = 0;

			//parse data
			String[] temp = sFeedback.Split(' ', '\r', '*');
			this.lb_description.Text = "";
			String status = "";
			foreach (String txt in temp)
			{
				if (txt != "")
				{
					if (txt == "PW0")
					{
						this.lb_description.Text += "[Off]     ";
					}
					if (txt == "PW1")
					{
						this.lb_description.Text += "[On]      ";
					}
					if (txt == "BD1")
					{
						this.lb_description.Text += "FM ";
						status = "FM";
						this.MaxPresetsLabel.Text = "Maximum Number of FM Presets";
						this.PresetLabel.Text = "Save Current Channel as FM Preset";
					}
					if (txt == "BD2")
					{
						this.lb_description.Text += "AM ";
						status = "AM";
						this.MaxPresetsLabel.Text = "Maximum Number of AM Presets";
						this.PresetLabel.Text = "Save Current Channel as AM Preset";
					}
					// "PR00" is skipped. Any other PR token shows its number without leading
					// zeros.
					if (txt.Length > 1 && txt[0] == 'P' && txt[1] == 'R' && txt != "PR00")
						this.lb_description.Text += "(Preset " + txt.Substring(2).TrimStart('0') + ") ";
					if (txt.Length > 1 && txt[0] == 'F' && txt[1] == 'R')
					{
						// FM strips zeros at both ends ("01015" gives "1015"), while AM strips
						// only leading zeros ("01530" gives "1530"). A frequency token seen before
						// any BD token takes the AM branch.
						if (status == "FM")
							this.lb_description.Text += "Frequency: " + txt.Substring(2).Trim('0', '\r') + " ";
						else
							this.lb_description.Text += "Frequency: " + txt.Substring(2).TrimStart('0').Trim('\r') + " ";
					}
				}
			}
		}

		private void checkBox_TuneMethod_CheckedChanged(object sender, EventArgs e)
		{
            if (!this.m_bChangeFromEvent)
            {
				// The new checkbox state is sent as MODE 1 or 0 through DataToDriverEx, and its
				// reply is not read.
				DriverCommand c = new DriverCommand("SET_MODE");
				c.AddStaticParameter("MODE", "NUMBER", this.checkBox_TuneMethod.Checked ? "1" : "0");
				m_driver.DataToDriverEx(c.Data);
            }
		}

		private void b_Set_Click(object sender, EventArgs e)
		{
			DriverCommand c = new DriverCommand(0, "SENDSTRING", "", false);
			// Values under 10 get a leading zero, so the count is always two digits: 7 sends W 1 4
			// 07, and 12 sends W 1 4 12.
			if (this.nud_maxpresets.Value < 10)
				c.AddStaticParameter("Command", "STRING", "\"W 1 4 0" + this.nud_maxpresets.Value + "\" $0D");
			else
				c.AddStaticParameter("Command", "STRING", "\"W 1 4 " + this.nud_maxpresets.Value + "\" $0D");
			m_driver.DataToDriver(c.Data);
			// The preset selector's upper bound follows the new maximum, so presets above it can't
			// be picked.
			this.nud_preset.Maximum = this.nud_maxpresets.Value;
		}

		private void b_SavePreset_Click(object sender, EventArgs e)
		{
			DriverCommand c = new DriverCommand(0, "SENDSTRING", "", false);
			// Uses the same two-digit padding as b_Set_Click, so preset 3 sends W 1 3 2 03.
			if (this.nud_preset.Value < 10)
				c.AddStaticParameter("Command", "STRING", "\"W 1 3 2 0" + this.nud_preset.Value + "\" $0D");
			else
				c.AddStaticParameter("Command", "STRING", "\"W 1 3 2 " + this.nud_preset.Value + "\" $0D");
			m_driver.DataToDriver(c.Data);
		}

		private void SendButton_Click(object sender, EventArgs e)
		{
			DriverCommand SendCommand = new DriverCommand(0, "SENDSTRING", "", false);
			// The box text is passed through unchanged as the command string, with no quoting or
			// terminator added here.
			SendCommand.AddStaticParameter("Command", "STRING", this.textBoxSend.Text);
			m_driver.DataToDriver(SendCommand.Data);
		}
	}
}
