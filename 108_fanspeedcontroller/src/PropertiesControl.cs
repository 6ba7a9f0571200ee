/*
 * A properties panel that shows a driver's state and sends user edits back to it. The constructor
 * subscribes to four driver events. Each handler re-posts itself to the UI thread when needed,
 * then updates its part of the panel. Load reads the driver's current values into the controls.
 * Clicks and checkbox changes then write driver properties or call driver methods. Dispose
 * detaches the handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Designer.Controls;
using Quasario.Common.Driver.Lighting;

namespace fan_speed_controller
{
	/// <summary>
	/// These are the handler signatures for the driver's events. Each handler also uses its own
	/// delegate type to re-post itself to the UI thread.
	/// </summary>
	public delegate void FaultDelegate(FaultConditions value);
	public delegate void NetworkDelegate(NetworkData data, string value);
	public delegate void EnergyDelegate(EnergyData data, int value);
	public delegate void MiscDelegate();

	public class PropertiesControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The driver this panel displays and edits. It is set once in the constructor and used by
		/// every handler.
		/// </summary>
		private Driver m_driver;

		public PropertiesControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;
			// The subscriptions made here are removed in Dispose.
			m_driver.faultChanged += new FaultDelegate(faultChanged);
			m_driver.energyDataChanged += new EnergyDelegate(energyDataChanged);
			m_driver.networkDataChanged += new NetworkDelegate(networkDataChanged);
      m_driver.miscChanged += new MiscDelegate(miscChanged);
		}

		private void PropertiesControl_Load(object sender, System.EventArgs e)
		{
			m_driver.GetProperties();
			ambientProfileSelector.setOwner(m_driver);
      
      // If this changes the box, ignoreCB_CheckedChanged writes the same value back to
      // IgnoreOnline.
      this.ignoreCB.Checked = this.m_driver.IgnoreOnline;

      // NumericUpDown.Value throws outside Minimum..Maximum, which is 30 to 65535 here. An
      // out-of-range time such as 0 therefore leaves the default of 30 shown.
      if (m_driver.AutoOffTime >= autoOffNumeric.Minimum && m_driver.AutoOffTime <= autoOffNumeric.Maximum)
      {
        autoOffNumeric.Value = m_driver.AutoOffTime;
      }

	  // Selecting index 0 (Off) raises SelectedIndexChanged, which loads that entry's on and off
	  // colors from the driver.
	  if (virtualBtnCB.SelectedIndex == -1)
	  {
		  virtualBtnCB.SelectedIndex = 0;
	  }

      // The enabled states are also set directly because CheckedChanged does not fire when the box
      // already matches the driver, for example when both are false.
      this.autoOffEnableCheckbox.Checked = m_driver.AutoOffEnabled;
      autoOffNumeric.Enabled = m_driver.AutoOffEnabled;
      this.autoOffSecondsLabel.Enabled = m_driver.AutoOffEnabled;
      this.autoOffSetBtn.Enabled = m_driver.AutoOffEnabled;
      this.autoOffRestartBtn.Enabled = m_driver.AutoOffEnabled;

	}


    private void resetBtn_Click(object sender, System.EventArgs e)
		{
		  this.m_driver.SendResetToDriver();
		}


    private void networkDataChanged(NetworkData data, string value)
		{
			// Driver events may arrive off the UI thread. BeginInvoke re-posts the same call with
			// the same arguments to the UI thread without blocking the caller, and the else branch
			// then runs there.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new NetworkDelegate(networkDataChanged), new object[] { data, value });
			}
			else
			{
				// AUX_FIRMWARE_VERSION has no case, so it changes nothing on the panel.
				switch (data)
				{
					case NetworkData.FIRMWARE_VERSION:
						this.VersionTextBox.Text = value;
						break;
					case NetworkData.MAX_ADDRESS:
						this.MACTextBox.Text = value;
						break;
				}
			}

		}

    private void miscChanged()
    {
      if (this.InvokeRequired)
      {
        // The argument array is empty because MiscDelegate takes no parameters.
        this.BeginInvoke(new MiscDelegate(miscChanged), new object[] {  });
      }
      else
      {
        // Setting Checked here can raise autoOffEnableCheckbox_CheckedChanged, which assigns
        // AutoOffTime on the driver.
        this.autoOffEnableCheckbox.Checked = m_driver.AutoOffEnabled;
        if (m_driver.AutoOffTime >= autoOffNumeric.Minimum && m_driver.AutoOffTime <= autoOffNumeric.Maximum)
        {
          autoOffNumeric.Value = m_driver.AutoOffTime;
        }
        // A null or empty AmbientSensing keeps the text already shown, which starts as the
        // designer's placeholder.
        if (m_driver.AmbientSensing != null && m_driver.AmbientSensing != "")
        {
          sensing.Text = m_driver.AmbientSensing;
        }
      }
   }
 
    private void energyDataChanged(EnergyData data, int value)
    {
        if (this.InvokeRequired)
        {
            this.BeginInvoke(new EnergyDelegate(energyDataChanged), new object[] { data, value });
        }
        else
        {
            this.energyInfo.setEnergyValue(data, value);
        }
    }   


    public void faultChanged(FaultConditions faults)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new FaultDelegate(faultChanged), new object[] { faults });
			}
			else
			{
				// Only the value with no bits set counts as OK. Any set bit enables Reset and
				// turns the box red.
				if (faults == FaultConditions.OK)
				{
					resetBtn.Enabled = false;
					faultStatusTxt.Text = "- - - OK - - -";
					faultStatusTxt.BackColor = Color.Lime;
				}
				else
				{
					resetBtn.Enabled = true;
					faultStatusTxt.BackColor = Color.Red;

					// When several flags are set, only one is named, checked in the order
					// OverTemperature, OverWattage, ShortCircuit. For example, faults = 6 shows
					// "Over Temperature". A value with no known bit turns the box red but keeps
					// the previous text.
					if ((faults & FaultConditions.OverTemperature) == FaultConditions.OverTemperature)
					{
						faultStatusTxt.Text = "Over Temperature";
					}
					else if ((faults & FaultConditions.OverWattage) == FaultConditions.OverWattage)
					{
						faultStatusTxt.Text = "Over Wattage";
					}
					else if ((faults & FaultConditions.ShortCircuit) == FaultConditions.ShortCircuit)
					{
						faultStatusTxt.Text = "Short Circuit";
					}
				}
			}
		}

    private void onColorBtn_Click(object sender, System.EventArgs e)
    {
      // The color returned for the current swatch becomes both the swatch and the driver's on
      // color (true) for the selected speed entry.
      Color color = Utility.getNewColor(this.onColorBtn.BackColor);
      this.onColorBtn.BackColor = color;
      m_driver.SetVirtualButtonColor(this.virtualBtnCB.SelectedIndex, true, color);
    }

    private void offColorBtn_Click(object sender, System.EventArgs e)
    {
      Color color = Utility.getNewColor(this.offColorBtn.BackColor);
      this.offColorBtn.BackColor = color;
      // false selects the off color for the same speed entry.
      m_driver.SetVirtualButtonColor(this.virtualBtnCB.SelectedIndex, false, color);
    }

    private void virtualBtnCB_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Both swatches are refreshed from the driver whenever a different speed entry is chosen.
      this.onColorBtn.BackColor = m_driver.GetVirtualButtonColor(virtualBtnCB.SelectedIndex, true);
      this.offColorBtn.BackColor = m_driver.GetVirtualButtonColor(virtualBtnCB.SelectedIndex, false);
    }
    
    private void ignoreCB_CheckedChanged(object sender, System.EventArgs e)
    {
        this.m_driver.IgnoreOnline = this.ignoreCB.Checked;
    }

    private void autoOffSetBtn_Click(object sender, System.EventArgs e)
    {
      // Value is a decimal limited to 30..65535, so the cast to Int32 keeps it exact.
      this.m_driver.AutoOffTime = (Int32)autoOffNumeric.Value;
    }

    private void restartAutoOffBtn_Click(object sender, System.EventArgs e)
    {
      this.m_driver.RestartAutoOffTimer();
    }

    private void autoOffEnableCheckbox_CheckedChanged(object sender, System.EventArgs e)
    {
      if (autoOffEnableCheckbox.Checked)
      {
        autoOffNumeric.Enabled = true;
        this.autoOffSecondsLabel.Enabled = true;
        this.autoOffSetBtn.Enabled = true;
        this.autoOffRestartBtn.Enabled = true;
        // Re-assigning the time pushes it back to the driver; a time of 0 (none set yet) takes the numeric value.
        m_driver.AutoOffTime = m_driver.AutoOffTime > 0 ? m_driver.AutoOffTime : (Int32)autoOffNumeric.Value;
      }
      else
      {
        autoOffNumeric.Enabled = false;
        this.autoOffSecondsLabel.Enabled = false;
        this.autoOffSetBtn.Enabled = false;
        this.autoOffRestartBtn.Enabled = false;
        // Unchecking stores 0 on the driver. A later re-check then falls back to the numeric value
        // as the time.
        m_driver.AutoOffTime = 0;
      }
    }


    protected override void Dispose(bool disposing)
    {
      // Handlers are detached before base disposal so the driver stops calling into this panel.
      // Removing a newly created delegate works because delegate equality compares target and
      // method.
      m_driver.faultChanged -= new FaultDelegate(faultChanged);
      m_driver.energyDataChanged -= new EnergyDelegate(energyDataChanged);
      m_driver.networkDataChanged -= new NetworkDelegate(networkDataChanged);
      m_driver.miscChanged -= new MiscDelegate(miscChanged);
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.GroupBox groupBoxNetwork;
		/// <summary>
		/// VersionTextBox and MACTextBox are filled by networkDataChanged.
		/// </summary>
		private System.Windows.Forms.TextBox VersionTextBox;
		private System.Windows.Forms.TextBox MACTextBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox faultDetectGrp;
		/// <summary>
		/// resetBtn and faultStatusTxt are set by faultChanged.
		/// </summary>
		private System.Windows.Forms.Button resetBtn;
		private System.Windows.Forms.TextBox faultStatusTxt;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.GroupBox virutalBtnsGB;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label offColorLbl;
		private System.Windows.Forms.PictureBox offColorBtn;
		private System.Windows.Forms.Label onColorLbl;
		private System.Windows.Forms.PictureBox onColorBtn;
		/// <summary>
		/// The item index, 0 (Off) to 4 (High), is the index passed to the driver's virtual button
		/// color methods.
		/// </summary>
		private System.Windows.Forms.ComboBox virtualBtnCB;
		private System.Windows.Forms.CheckBox ignoreCB;
		private Quasario.Common.Driver.Lighting.AmbientProfileSelector ambientProfileSelector;
		private Quasario.Common.Driver.Lighting.EnergyInfo energyInfo;
		private System.Windows.Forms.GroupBox miscLoadGB;
		private System.Windows.Forms.Button autoOffRestartBtn;
		private System.Windows.Forms.Label autoOffSecondsLabel;
		private System.Windows.Forms.Button autoOffSetBtn;
		/// <summary>
		/// Its range of 30 to 65535 bounds the values that Load and miscChanged accept from the
		/// driver.
		/// </summary>
		private System.Windows.Forms.NumericUpDown autoOffNumeric;
		private System.Windows.Forms.CheckBox autoOffEnableCheckbox;
		/// <summary>
		/// The text is replaced by miscChanged when the driver reports a non-empty AmbientSensing.
		/// </summary>
		private System.Windows.Forms.TextBox sensing;
		private System.Windows.Forms.Label label18;

		#region Windows Form Designer generated code
		/// <summary>
		/// The group boxes dock to the top, and the last one added to Controls docks topmost. For
		/// example, faultDetectGrp is added last and sits at y = 0, while groupBoxNetwork, added
		/// first of them, sits at the bottom at y = 609.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBoxNetwork = new System.Windows.Forms.GroupBox();
            this.VersionTextBox = new System.Windows.Forms.TextBox();
            this.MACTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.faultDetectGrp = new System.Windows.Forms.GroupBox();
            this.resetBtn = new System.Windows.Forms.Button();
            this.faultStatusTxt = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.virutalBtnsGB = new System.Windows.Forms.GroupBox();
            this.virtualBtnCB = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.offColorLbl = new System.Windows.Forms.Label();
            this.offColorBtn = new System.Windows.Forms.PictureBox();
            this.onColorLbl = new System.Windows.Forms.Label();
            this.onColorBtn = new System.Windows.Forms.PictureBox();
            this.ignoreCB = new System.Windows.Forms.CheckBox();
            this.ambientProfileSelector = new Quasario.Common.Driver.Lighting.AmbientProfileSelector();
            this.energyInfo = new Quasario.Common.Driver.Lighting.EnergyInfo();
            this.miscLoadGB = new System.Windows.Forms.GroupBox();
            this.autoOffEnableCheckbox = new System.Windows.Forms.CheckBox();
            this.autoOffRestartBtn = new System.Windows.Forms.Button();
            this.autoOffSecondsLabel = new System.Windows.Forms.Label();
            this.autoOffSetBtn = new System.Windows.Forms.Button();
            this.autoOffNumeric = new System.Windows.Forms.NumericUpDown();
            this.sensing = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBoxNetwork.SuspendLayout();
            this.faultDetectGrp.SuspendLayout();
            this.virutalBtnsGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.offColorBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.onColorBtn)).BeginInit();
            this.miscLoadGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoOffNumeric)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxNetwork
            // 
            this.groupBoxNetwork.Controls.Add(this.VersionTextBox);
            this.groupBoxNetwork.Controls.Add(this.MACTextBox);
            this.groupBoxNetwork.Controls.Add(this.label4);
            this.groupBoxNetwork.Controls.Add(this.label5);
            this.groupBoxNetwork.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxNetwork.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxNetwork.Location = new System.Drawing.Point(0, 609);
            this.groupBoxNetwork.Name = "groupBoxNetwork";
            this.groupBoxNetwork.Size = new System.Drawing.Size(557, 55);
            this.groupBoxNetwork.TabIndex = 7;
            this.groupBoxNetwork.TabStop = false;
            this.groupBoxNetwork.Text = "Network";
            // 
            // VersionTextBox
            // 
            this.VersionTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VersionTextBox.Location = new System.Drawing.Point(276, 24);
            this.VersionTextBox.MaxLength = 32;
            this.VersionTextBox.Name = "VersionTextBox";
            this.VersionTextBox.ReadOnly = true;
            this.VersionTextBox.Size = new System.Drawing.Size(112, 20);
            this.VersionTextBox.TabIndex = 3;
            // 
            // MACTextBox
            // 
            this.MACTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MACTextBox.Location = new System.Drawing.Point(47, 24);
            this.MACTextBox.MaxLength = 32;
            this.MACTextBox.Name = "MACTextBox";
            this.MACTextBox.ReadOnly = true;
            this.MACTextBox.Size = new System.Drawing.Size(112, 20);
            this.MACTextBox.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "MAC";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(217, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Version:";
            // 
            // faultDetectGrp
            // 
            this.faultDetectGrp.Controls.Add(this.resetBtn);
            this.faultDetectGrp.Controls.Add(this.faultStatusTxt);
            this.faultDetectGrp.Controls.Add(this.label21);
            this.faultDetectGrp.Dock = System.Windows.Forms.DockStyle.Top;
            this.faultDetectGrp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.faultDetectGrp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.faultDetectGrp.Location = new System.Drawing.Point(0, 0);
            this.faultDetectGrp.Name = "faultDetectGrp";
            this.faultDetectGrp.Size = new System.Drawing.Size(557, 88);
            this.faultDetectGrp.TabIndex = 3;
            this.faultDetectGrp.TabStop = false;
            this.faultDetectGrp.Text = "Fault Detection";
            // 
            // resetBtn
            // 
            this.resetBtn.Enabled = false;
            this.resetBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.resetBtn.Location = new System.Drawing.Point(107, 54);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new System.Drawing.Size(58, 23);
            this.resetBtn.TabIndex = 2;
            this.resetBtn.Text = "Reset";
            this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
            // 
            // faultStatusTxt
            // 
            this.faultStatusTxt.BackColor = System.Drawing.Color.Lime;
            this.faultStatusTxt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.faultStatusTxt.Location = new System.Drawing.Point(68, 26);
            this.faultStatusTxt.Name = "faultStatusTxt";
            this.faultStatusTxt.ReadOnly = true;
            this.faultStatusTxt.Size = new System.Drawing.Size(136, 20);
            this.faultStatusTxt.TabIndex = 1;
            this.faultStatusTxt.Text = "- - - OK - - -";
            this.faultStatusTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(15, 30);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(47, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = "Status:";
            // 
            // virutalBtnsGB
            // 
            this.virutalBtnsGB.Controls.Add(this.virtualBtnCB);
            this.virutalBtnsGB.Controls.Add(this.label3);
            this.virutalBtnsGB.Controls.Add(this.offColorLbl);
            this.virutalBtnsGB.Controls.Add(this.offColorBtn);
            this.virutalBtnsGB.Controls.Add(this.onColorLbl);
            this.virutalBtnsGB.Controls.Add(this.onColorBtn);
            this.virutalBtnsGB.Dock = System.Windows.Forms.DockStyle.Top;
            this.virutalBtnsGB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.virutalBtnsGB.Location = new System.Drawing.Point(0, 88);
            this.virutalBtnsGB.Name = "virutalBtnsGB";
            this.virutalBtnsGB.Size = new System.Drawing.Size(557, 54);
            this.virutalBtnsGB.TabIndex = 59;
            this.virutalBtnsGB.TabStop = false;
            this.virutalBtnsGB.Text = "Fan Speed Colors";
            // 
            // virtualBtnCB
            // 
            this.virtualBtnCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.virtualBtnCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.virtualBtnCB.FormattingEnabled = true;
            this.virtualBtnCB.Items.AddRange(new object[] {
            "Off",
            "Low",
            "Medium",
            "Medium-High",
            "High"});
            this.virtualBtnCB.Location = new System.Drawing.Point(65, 19);
            this.virtualBtnCB.Name = "virtualBtnCB";
            this.virtualBtnCB.Size = new System.Drawing.Size(135, 21);
            this.virtualBtnCB.TabIndex = 58;
            this.virtualBtnCB.SelectedIndexChanged += new System.EventHandler(this.virtualBtnCB_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 15);
            this.label3.TabIndex = 43;
            this.label3.Text = "Name";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // offColorLbl
            // 
            this.offColorLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.offColorLbl.Location = new System.Drawing.Point(364, 25);
            this.offColorLbl.Name = "offColorLbl";
            this.offColorLbl.Size = new System.Drawing.Size(60, 16);
            this.offColorLbl.TabIndex = 41;
            this.offColorLbl.Text = "False";
            this.offColorLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // offColorBtn
            // 
            this.offColorBtn.BackColor = System.Drawing.Color.White;
            this.offColorBtn.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.offColorBtn.ErrorImage = null;
            this.offColorBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.offColorBtn.Location = new System.Drawing.Point(428, 25);
            this.offColorBtn.Name = "offColorBtn";
            this.offColorBtn.Size = new System.Drawing.Size(66, 16);
            this.offColorBtn.TabIndex = 42;
            this.offColorBtn.TabStop = false;
            this.offColorBtn.Click += new System.EventHandler(this.offColorBtn_Click);
            // 
            // onColorLbl
            // 
            this.onColorLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.onColorLbl.Location = new System.Drawing.Point(211, 25);
            this.onColorLbl.Name = "onColorLbl";
            this.onColorLbl.Size = new System.Drawing.Size(63, 15);
            this.onColorLbl.TabIndex = 39;
            this.onColorLbl.Text = "True";
            this.onColorLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // onColorBtn
            // 
            this.onColorBtn.BackColor = System.Drawing.Color.White;
            this.onColorBtn.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.onColorBtn.ErrorImage = null;
            this.onColorBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.onColorBtn.Location = new System.Drawing.Point(278, 24);
            this.onColorBtn.Name = "onColorBtn";
            this.onColorBtn.Size = new System.Drawing.Size(66, 16);
            this.onColorBtn.TabIndex = 40;
            this.onColorBtn.TabStop = false;
            this.onColorBtn.Click += new System.EventHandler(this.onColorBtn_Click);
            // 
            // ignoreCB
            // 
            this.ignoreCB.AutoSize = true;
            this.ignoreCB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ignoreCB.Location = new System.Drawing.Point(36, 668);
            this.ignoreCB.Name = "ignoreCB";
            this.ignoreCB.Size = new System.Drawing.Size(216, 17);
            this.ignoreCB.TabIndex = 60;
            this.ignoreCB.Text = "Ignore device when comes online";
            this.ignoreCB.UseVisualStyleBackColor = true;
            this.ignoreCB.CheckedChanged += new System.EventHandler(this.ignoreCB_CheckedChanged);
            // 
            // ambientProfileSelector
            // 
            this.ambientProfileSelector.BacklightColor = System.Drawing.Color.White;
            this.ambientProfileSelector.Dock = System.Windows.Forms.DockStyle.Top;
            this.ambientProfileSelector.Location = new System.Drawing.Point(0, 142);
            this.ambientProfileSelector.Name = "ambientProfileSelector";
            this.ambientProfileSelector.Size = new System.Drawing.Size(557, 304);
            this.ambientProfileSelector.TabIndex = 62;
            // 
            // energyInfo
            // 
            this.energyInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.energyInfo.Location = new System.Drawing.Point(0, 501);
            this.energyInfo.Name = "energyInfo";
            this.energyInfo.Size = new System.Drawing.Size(557, 108);
            this.energyInfo.TabIndex = 63;
            // 
            // miscLoadGB
            // 
            this.miscLoadGB.Controls.Add(this.autoOffEnableCheckbox);
            this.miscLoadGB.Controls.Add(this.autoOffRestartBtn);
            this.miscLoadGB.Controls.Add(this.autoOffSecondsLabel);
            this.miscLoadGB.Controls.Add(this.autoOffSetBtn);
            this.miscLoadGB.Controls.Add(this.autoOffNumeric);
            this.miscLoadGB.Dock = System.Windows.Forms.DockStyle.Top;
            this.miscLoadGB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.miscLoadGB.Location = new System.Drawing.Point(0, 446);
            this.miscLoadGB.Name = "miscLoadGB";
            this.miscLoadGB.Size = new System.Drawing.Size(557, 55);
            this.miscLoadGB.TabIndex = 64;
            this.miscLoadGB.TabStop = false;
            this.miscLoadGB.Text = "Misc. Settings";
            // 
            // autoOffEnableCheckbox
            // 
            this.autoOffEnableCheckbox.AutoSize = true;
            this.autoOffEnableCheckbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.autoOffEnableCheckbox.Location = new System.Drawing.Point(11, 24);
            this.autoOffEnableCheckbox.Name = "autoOffEnableCheckbox";
            this.autoOffEnableCheckbox.Size = new System.Drawing.Size(116, 17);
            this.autoOffEnableCheckbox.TabIndex = 14;
            this.autoOffEnableCheckbox.Text = "Enable Auto Off";
            this.autoOffEnableCheckbox.UseVisualStyleBackColor = true;
            this.autoOffEnableCheckbox.CheckedChanged += new System.EventHandler(this.autoOffEnableCheckbox_CheckedChanged);
            // 
            // autoOffRestartBtn
            // 
            this.autoOffRestartBtn.Location = new System.Drawing.Point(367, 19);
            this.autoOffRestartBtn.Name = "autoOffRestartBtn";
            this.autoOffRestartBtn.Size = new System.Drawing.Size(92, 23);
            this.autoOffRestartBtn.TabIndex = 12;
            this.autoOffRestartBtn.Text = "Restart Timer";
            this.autoOffRestartBtn.UseVisualStyleBackColor = true;
            this.autoOffRestartBtn.Click += new System.EventHandler(this.restartAutoOffBtn_Click);
            // 
            // autoOffSecondsLabel
            // 
            this.autoOffSecondsLabel.AutoSize = true;
            this.autoOffSecondsLabel.Location = new System.Drawing.Point(218, 24);
            this.autoOffSecondsLabel.Name = "autoOffSecondsLabel";
            this.autoOffSecondsLabel.Size = new System.Drawing.Size(56, 13);
            this.autoOffSecondsLabel.TabIndex = 10;
            this.autoOffSecondsLabel.Text = "Seconds";
            // 
            // autoOffSetBtn
            // 
            this.autoOffSetBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.autoOffSetBtn.Location = new System.Drawing.Point(289, 19);
            this.autoOffSetBtn.Name = "autoOffSetBtn";
            this.autoOffSetBtn.Size = new System.Drawing.Size(48, 23);
            this.autoOffSetBtn.TabIndex = 11;
            this.autoOffSetBtn.Text = "Set";
            this.autoOffSetBtn.Click += new System.EventHandler(this.autoOffSetBtn_Click);
            // 
            // autoOffNumeric
            // 
            this.autoOffNumeric.Location = new System.Drawing.Point(142, 22);
            this.autoOffNumeric.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.autoOffNumeric.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.autoOffNumeric.Name = "autoOffNumeric";
            this.autoOffNumeric.Size = new System.Drawing.Size(70, 20);
            this.autoOffNumeric.TabIndex = 9;
            this.autoOffNumeric.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // sensing
            // 
            this.sensing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sensing.Location = new System.Drawing.Point(73, 408);
            this.sensing.Name = "sensing";
            this.sensing.ReadOnly = true;
            this.sensing.Size = new System.Drawing.Size(475, 20);
            this.sensing.TabIndex = 100;
            this.sensing.Text = "Not supported in current OS version";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(15, 411);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(52, 13);
            this.label18.TabIndex = 99;
            this.label18.Text = "Sensing";
            // 
            // PropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(555, 0);
            this.Controls.Add(this.sensing);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.groupBoxNetwork);
            this.Controls.Add(this.energyInfo);
            this.Controls.Add(this.miscLoadGB);
            this.Controls.Add(this.ignoreCB);
            this.Controls.Add(this.ambientProfileSelector);
            this.Controls.Add(this.virutalBtnsGB);
            this.Controls.Add(this.faultDetectGrp);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(557, 737);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.groupBoxNetwork.ResumeLayout(false);
            this.groupBoxNetwork.PerformLayout();
            this.faultDetectGrp.ResumeLayout(false);
            this.faultDetectGrp.PerformLayout();
            this.virutalBtnsGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.offColorBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.onColorBtn)).EndInit();
            this.miscLoadGB.ResumeLayout(false);
            this.miscLoadGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoOffNumeric)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#endregion

	}
}
