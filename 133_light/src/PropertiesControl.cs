/*
 * Lets the user view and change a driver's click ramp rates (up and down) and its preset level.
 * The driver holds rates in milliseconds. Each rate is shown in seconds or milliseconds, divided
 * by the chosen unit's factor, and multiplied back when written. Load and OnEvent refill the
 * fields from the driver while m_DontTrigger is set, so that combo changes made by code do not act
 * as user choices. The Set buttons write single values to the driver. OnGetProperties serialises
 * every enabled field into an XML fragment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common.Driver;

namespace light {
 	public class PropertiesControl : System.Windows.Forms.UserControl {
		private System.ComponentModel.Container components;
		private System.Windows.Forms.GroupBox groupBoxRampRateUp;
		private System.Windows.Forms.NumericUpDown numericUpDownRampRateUp;
		private System.Windows.Forms.GroupBox groupBoxRampRateDown;
		private System.Windows.Forms.NumericUpDown numericUpDownRampRateDown;
		private System.Windows.Forms.GroupBox groupBoxPresetLevel;
		private System.Windows.Forms.NumericUpDown numericUpDownPresetLevel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button buttonSetClickRampRateUp;
		private System.Windows.Forms.Button buttonClickRampRateDown;
		private System.Windows.Forms.Button buttonPresetLevel;
		private readonly Driver m_driver;
		/// <summary>
		/// True while code changes a combo's selection, so the SelectedValueChanged handlers ignore
		/// that change.
		/// </summary>
		private bool m_DontTrigger;
		private System.Windows.Forms.ComboBox comboBox_RampRateUp;
		private ClickUnits m_UpClickUnits = c_UnitsSeconds;
		private ClickUnits m_DownClickUnits = c_UnitsSeconds;
		private System.Windows.Forms.ComboBox comboBox_RampRateDown;

		/// <summary>
		/// Designer constructor; m_driver stays null.
		/// </summary>
		public PropertiesControl() {
			InitializeComponent();
		}

		public PropertiesControl(Driver driver) 
		{
			InitializeComponent();

			m_driver = driver;
 			m_driver.OnEvent              += new EventHandlerEvent(OnEvent);
			m_driver.OnGetProperties      += new GetPropertiesEventHandler(OnGetProperties);
			m_driver.GetConnectedState();
		}

		private void PropertiesControl_Load(object sender, System.EventArgs e) {
			// Must be set before the combos' SelectedItem is assigned below, because each
			// assignment raises SelectedValueChanged.
			m_DontTrigger = true;
			m_driver.GetProperties();

			if (m_driver.HasCapability("ramp_level")) {
				// Boolean.Parse accepts "true" or "false" in any case and throws FormatException
				// for other text. A capability that is present but false disables the fields, yet
				// they are still filled.
				if (!Boolean.Parse(m_driver.GetCapability("ramp_level"))) {
					numericUpDownRampRateDown.Enabled = false;
					numericUpDownRampRateUp.Enabled = false;
					comboBox_RampRateDown.Enabled = false;
					comboBox_RampRateUp.Enabled = false;
					buttonSetClickRampRateUp.Enabled = false;
					buttonClickRampRateDown.Enabled = false;
				}

				m_UpClickUnits = ChooseUnits (m_driver.ClickRampRateUp);
				m_DownClickUnits = ChooseUnits (m_driver.ClickRampRateDown);
				
				// The designer filled these lists with plain strings. They are replaced with the
				// ClickUnits instances because SelectedItem must be one of those instances to
				// select it, and the handlers cast the selection as ClickUnits.
				comboBox_RampRateUp.Items.Clear ();
				comboBox_RampRateUp.Items.Add (c_UnitsSeconds);
				comboBox_RampRateUp.Items.Add (c_UnitsMilliseconds);
				
				comboBox_RampRateUp.SelectedItem = m_UpClickUnits;

				comboBox_RampRateDown.Items.Clear ();
				comboBox_RampRateDown.Items.Add (c_UnitsSeconds);
				comboBox_RampRateDown.Items.Add (c_UnitsMilliseconds);
				
				comboBox_RampRateDown.SelectedItem = m_DownClickUnits;

				// Runs after the units are chosen, so Maximum and DecimalPlaces match before Value
				// is set.
				SetUpClickValue ();
				SetDownClickValue ();
			}
			else {
				numericUpDownRampRateDown.Enabled = false;
				numericUpDownRampRateUp.Enabled = false;
				comboBox_RampRateDown.Enabled = false;
				comboBox_RampRateUp.Enabled = false;
				buttonSetClickRampRateUp.Enabled = false;
				buttonClickRampRateDown.Enabled = false;
			}

			if (m_driver.HasCapability("set_level")) {
				if (!Boolean.Parse(m_driver.GetCapability("set_level"))) {
					numericUpDownPresetLevel.Enabled = false;
					buttonPresetLevel.Enabled = false;
				}

				// NumericUpDown keeps its default range of 0 to 100 here, and a value outside that
				// range throws.
				numericUpDownPresetLevel.Value = m_driver.PresetLevel;
			}
			else {
				numericUpDownPresetLevel.Enabled = false;
				buttonPresetLevel.Enabled = false;
			}

			UpdateDisplay();

			m_DontTrigger = false;
		}

		/// <summary>
		/// Chooses milliseconds only for rates of 5000 ms or less that are not whole seconds. For
		/// example, 1500 gives milliseconds, while 2000, 6500 and 0 give seconds (6500 shows as
		/// 6.500).
		/// </summary>
		private ClickUnits ChooseUnits (int RateValueMilliseconds) {
			if ((RateValueMilliseconds <= 5000) && ((RateValueMilliseconds % 1000) != 0)) {
				return c_UnitsMilliseconds;
			}
			else {
				return c_UnitsSeconds;
			}
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
 				m_driver.OnEvent              -= new EventHandlerEvent(OnEvent);
				m_driver.OnGetProperties      -= new GetPropertiesEventHandler(OnGetProperties);
				
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.groupBoxRampRateUp = new System.Windows.Forms.GroupBox();
			this.comboBox_RampRateUp = new System.Windows.Forms.ComboBox();
			this.buttonSetClickRampRateUp = new System.Windows.Forms.Button();
			this.numericUpDownRampRateUp = new System.Windows.Forms.NumericUpDown();
			this.groupBoxRampRateDown = new System.Windows.Forms.GroupBox();
			this.comboBox_RampRateDown = new System.Windows.Forms.ComboBox();
			this.buttonClickRampRateDown = new System.Windows.Forms.Button();
			this.numericUpDownRampRateDown = new System.Windows.Forms.NumericUpDown();
			this.groupBoxPresetLevel = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDownPresetLevel = new System.Windows.Forms.NumericUpDown();
			this.buttonPresetLevel = new System.Windows.Forms.Button();
			this.groupBoxRampRateUp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRampRateUp)).BeginInit();
			this.groupBoxRampRateDown.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRampRateDown)).BeginInit();
			this.groupBoxPresetLevel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPresetLevel)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxRampRateUp
			// 
			this.groupBoxRampRateUp.Controls.Add(this.comboBox_RampRateUp);
			this.groupBoxRampRateUp.Controls.Add(this.buttonSetClickRampRateUp);
			this.groupBoxRampRateUp.Controls.Add(this.numericUpDownRampRateUp);
			this.groupBoxRampRateUp.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxRampRateUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRampRateUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxRampRateUp.Location = new System.Drawing.Point(0, 0);
			this.groupBoxRampRateUp.Name = "groupBoxRampRateUp";
			this.groupBoxRampRateUp.Size = new System.Drawing.Size(432, 64);
			this.groupBoxRampRateUp.TabIndex = 0;
			this.groupBoxRampRateUp.TabStop = false;
			this.groupBoxRampRateUp.Text = "Click Ramp Rate Up";
			// 
			// comboBox_RampRateUp
			// 
			this.comboBox_RampRateUp.Items.AddRange(new object[] {
																	  "Seconds",
																	  "Milliseconds"});
			this.comboBox_RampRateUp.Location = new System.Drawing.Point(164, 25);
			this.comboBox_RampRateUp.Name = "comboBox_RampRateUp";
			this.comboBox_RampRateUp.Size = new System.Drawing.Size(96, 21);
			this.comboBox_RampRateUp.TabIndex = 2;
			this.comboBox_RampRateUp.Text = "Seconds";
			this.comboBox_RampRateUp.SelectedValueChanged += new System.EventHandler(this.comboBox_RampRateUp_SelectedValueChanged);
			// 
			// buttonSetClickRampRateUp
			// 
			this.buttonSetClickRampRateUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSetClickRampRateUp.Location = new System.Drawing.Point(312, 24);
			this.buttonSetClickRampRateUp.Name = "buttonSetClickRampRateUp";
			this.buttonSetClickRampRateUp.Size = new System.Drawing.Size(48, 23);
			this.buttonSetClickRampRateUp.TabIndex = 1;
			this.buttonSetClickRampRateUp.Text = "Set";
			this.buttonSetClickRampRateUp.Click += new System.EventHandler(this.buttonSetClickRampRateUp_Click);
			// 
			// numericUpDownRampRateUp
			// 
			this.numericUpDownRampRateUp.Location = new System.Drawing.Point(16, 25);
			this.numericUpDownRampRateUp.Maximum = new System.Decimal(new int[] {
																					65,
																					0,
																					0,
																					0});
			this.numericUpDownRampRateUp.Name = "numericUpDownRampRateUp";
			this.numericUpDownRampRateUp.Size = new System.Drawing.Size(88, 20);
			this.numericUpDownRampRateUp.TabIndex = 0;
			// 
			// groupBoxRampRateDown
			// 
			this.groupBoxRampRateDown.Controls.Add(this.comboBox_RampRateDown);
			this.groupBoxRampRateDown.Controls.Add(this.buttonClickRampRateDown);
			this.groupBoxRampRateDown.Controls.Add(this.numericUpDownRampRateDown);
			this.groupBoxRampRateDown.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxRampRateDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxRampRateDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxRampRateDown.Location = new System.Drawing.Point(0, 64);
			this.groupBoxRampRateDown.Name = "groupBoxRampRateDown";
			this.groupBoxRampRateDown.Size = new System.Drawing.Size(432, 64);
			this.groupBoxRampRateDown.TabIndex = 1;
			this.groupBoxRampRateDown.TabStop = false;
			this.groupBoxRampRateDown.Text = "Click Ramp Rate Down";
			// 
			// comboBox_RampRateDown
			// 
			this.comboBox_RampRateDown.Items.AddRange(new object[] {
																	   "Seconds",
																	   "Milliseconds"});
			this.comboBox_RampRateDown.Location = new System.Drawing.Point(164, 25);
			this.comboBox_RampRateDown.Name = "comboBox_RampRateDown";
			this.comboBox_RampRateDown.Size = new System.Drawing.Size(96, 21);
			this.comboBox_RampRateDown.TabIndex = 3;
			this.comboBox_RampRateDown.Text = "Seconds";
			this.comboBox_RampRateDown.SelectedValueChanged += new System.EventHandler(this.comboBox_RampRateDown_SelectedValueChanged);
			// 
			// buttonClickRampRateDown
			// 
			this.buttonClickRampRateDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonClickRampRateDown.Location = new System.Drawing.Point(312, 24);
			this.buttonClickRampRateDown.Name = "buttonClickRampRateDown";
			this.buttonClickRampRateDown.Size = new System.Drawing.Size(48, 23);
			this.buttonClickRampRateDown.TabIndex = 1;
			this.buttonClickRampRateDown.Text = "Set";
			this.buttonClickRampRateDown.Click += new System.EventHandler(this.buttonSetClickRampRateDown_Click);
			// 
			// numericUpDownRampRateDown
			// 
			this.numericUpDownRampRateDown.Location = new System.Drawing.Point(16, 25);
			this.numericUpDownRampRateDown.Maximum = new System.Decimal(new int[] {
																					  65,
																					  0,
																					  0,
																					  0});
			this.numericUpDownRampRateDown.Name = "numericUpDownRampRateDown";
			this.numericUpDownRampRateDown.Size = new System.Drawing.Size(88, 20);
			this.numericUpDownRampRateDown.TabIndex = 0;
			// 
			// groupBoxPresetLevel
			// 
			this.groupBoxPresetLevel.Controls.Add(this.label3);
			this.groupBoxPresetLevel.Controls.Add(this.numericUpDownPresetLevel);
			this.groupBoxPresetLevel.Controls.Add(this.buttonPresetLevel);
			this.groupBoxPresetLevel.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxPresetLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxPresetLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBoxPresetLevel.Location = new System.Drawing.Point(0, 128);
			this.groupBoxPresetLevel.Name = "groupBoxPresetLevel";
			this.groupBoxPresetLevel.Size = new System.Drawing.Size(432, 64);
			this.groupBoxPresetLevel.TabIndex = 2;
			this.groupBoxPresetLevel.TabStop = false;
			this.groupBoxPresetLevel.Text = "Preset Level";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(160, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.TabIndex = 1;
			this.label3.Text = "Numeric Value(%)";
			// 
			// numericUpDownPresetLevel
			// 
			this.numericUpDownPresetLevel.Location = new System.Drawing.Point(16, 22);
			this.numericUpDownPresetLevel.Name = "numericUpDownPresetLevel";
			this.numericUpDownPresetLevel.Size = new System.Drawing.Size(88, 20);
			this.numericUpDownPresetLevel.TabIndex = 0;
			// 
			// buttonPresetLevel
			// 
			this.buttonPresetLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonPresetLevel.Location = new System.Drawing.Point(312, 21);
			this.buttonPresetLevel.Name = "buttonPresetLevel";
			this.buttonPresetLevel.Size = new System.Drawing.Size(48, 23);
			this.buttonPresetLevel.TabIndex = 1;
			this.buttonPresetLevel.Text = "Set";
			this.buttonPresetLevel.Click += new System.EventHandler(this.buttonPresetLevel_Click);
			// 
			// PropertiesControl
			// 
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(432, 200);
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.groupBoxPresetLevel);
			this.Controls.Add(this.groupBoxRampRateDown);
			this.Controls.Add(this.groupBoxRampRateUp);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(432, 200);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			this.groupBoxRampRateUp.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRampRateUp)).EndInit();
			this.groupBoxRampRateDown.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRampRateDown)).EndInit();
			this.groupBoxPresetLevel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPresetLevel)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	 	/// <summary>
	 	/// Includes only enabled fields; String.Format writes a null argument as empty text. For
	 	/// example, with only the preset level enabled at 50, the result is
	 	/// "&lt;properties&gt;&lt;preset_level&gt;50&lt;/preset_level&gt;&lt;/properties&gt;". It
	 	/// returns null when no field is enabled.
	 	/// </summary>
	 	private String OnGetProperties() {
			bool dirty = false;
			
			String click_ramp_rate_up = null;
			if (numericUpDownRampRateUp.Enabled) {
				click_ramp_rate_up = String.Format("<click_ramp_rate_up>{0}</click_ramp_rate_up>", GetUpRampRate ());
				dirty = true;
			}

			String click_ramp_rate_down = null;
			if (numericUpDownRampRateDown.Enabled) {
				click_ramp_rate_down = String.Format("<click_ramp_rate_down>{0}</click_ramp_rate_down>", GetDownRampRate ());
				dirty = true;
			}

			String preset_level = null;
			if (numericUpDownPresetLevel.Enabled) {
				decimal pl = numericUpDownPresetLevel.Value;
				preset_level = String.Format("<preset_level>{0}</preset_level>", pl);
				dirty = true;
			}

			String properties = null;
			if (dirty)
				properties = String.Format("<properties>{0}{1}{2}</properties>",
										   click_ramp_rate_up,
				                           click_ramp_rate_down,
				                           preset_level);

			return properties;
		}

		/// <summary>
		/// Any event re-reads both rates, reselects units with the handlers suppressed, and then
		/// overwrites all three fields from the driver, replacing values that were typed but not
		/// yet set.
		/// </summary>
		private void OnEvent( Event e, int val ) {
			if( InvokeRequired ) {
				BeginInvoke(new EventHandlerEvent(OnEvent), new object[] { e, val });
				return;
			}

			m_DontTrigger = true;
			
			m_UpClickUnits = ChooseUnits (m_driver.ClickRampRateUp);
				
			m_DownClickUnits = ChooseUnits (m_driver.ClickRampRateDown);

			comboBox_RampRateUp.SelectedItem = m_UpClickUnits;
			comboBox_RampRateDown.SelectedItem = m_DownClickUnits;

			m_DontTrigger = false;
			
			UpdateDisplay ();
		}

		private void UpdateDisplay()  {
			SetUpClickValue ();
			SetDownClickValue ();
			SetPresetLevel ();
		}
	 	
		/// <summary>
		/// Factor is milliseconds per displayed unit. Max is the largest value the field may hold
		/// in that unit. ToString supplies the text shown in the combo.
		/// </summary>
		public class ClickUnits {
			private decimal m_Factor;
			private decimal m_Max;
			private string m_Name;

			public ClickUnits (decimal FactorVal, decimal MaxVal, string NameStr) {
				m_Factor = FactorVal;
				m_Max = MaxVal;
				m_Name = NameStr;
			}
			
			public decimal Factor {
				get { return m_Factor; }
			}

			public decimal Max {
				get { return m_Max; }
			}

			public override string ToString () {
				return m_Name;
			}
		}

		/// <summary>
		/// For example, 65.535 seconds times 1000 gives 65535 ms. 65535 ms is the largest value in
		/// milliseconds.
		/// </summary>
		private static ClickUnits c_UnitsSeconds = new ClickUnits (1000, 65.535m, "Seconds");
		/// <summary>
		/// Both units cap at the same 65535 ms.
		/// </summary>
		private static ClickUnits c_UnitsMilliseconds = new ClickUnits (1, 65535, "Milliseconds");

		/// <summary>
		/// Changing units re-reads the driver's rate in the new factor instead of converting the
		/// typed number.
		/// </summary>
		private ClickUnits UpClickUnits {
			get { return m_UpClickUnits; }
			set {
				m_UpClickUnits = (ClickUnits)  value;
				SetUpClickValue ();
			}
		}

		/// <summary>
		/// Maximum is set before Value so the value fits. For example, 1500 ms shows as 1.500
		/// seconds (3 decimals) or 1500 milliseconds. A driver rate above 65535 ms exceeds Maximum
		/// and the setter throws.
		/// </summary>
		private void SetUpClickValue () {
			numericUpDownRampRateUp.Maximum = m_UpClickUnits.Max;
			numericUpDownRampRateUp.DecimalPlaces = (m_UpClickUnits.Factor > 1) ? 3 : 0;
			numericUpDownRampRateUp.Value = ((decimal) m_driver.ClickRampRateUp) / m_UpClickUnits.Factor;
			numericUpDownRampRateUp.Invalidate ();
		}

		private void buttonSetClickRampRateUp_Click(object sender, System.EventArgs e) {
			m_driver.ClickRampRateUp = GetUpRampRate ();
		}

		/// <summary>
		/// Reads Text rather than Value, so typed input that is not yet committed counts. The cast
		/// to int truncates: 1.2345 seconds gives 1234 ms.
		/// </summary>
		private int GetUpRampRate () {
			return ((int) (Decimal.Parse (numericUpDownRampRateUp.Text) * m_UpClickUnits.Factor));
		}

		private ClickUnits DownClickUnits {
			get { return m_DownClickUnits; }
			set {
				m_DownClickUnits = (ClickUnits) value;
				SetDownClickValue ();
			}
		}

		private void SetDownClickValue () {
			numericUpDownRampRateDown.Maximum = m_DownClickUnits.Max;
			numericUpDownRampRateDown.DecimalPlaces = (m_DownClickUnits.Factor > 1) ? 3 : 0;
			numericUpDownRampRateDown.Value = ((decimal) m_driver.ClickRampRateDown) / m_DownClickUnits.Factor;
			numericUpDownRampRateDown.Invalidate ();
		}

		private void buttonSetClickRampRateDown_Click(object sender, System.EventArgs e) {
			m_driver.ClickRampRateDown = GetDownRampRate ();
		}

		/// <summary>
		/// Same conversion as GetUpRampRate, using the down unit factor.
		/// </summary>
		private int GetDownRampRate () {
			return ((int) (Decimal.Parse (numericUpDownRampRateDown.Text) * m_DownClickUnits.Factor));
		}

		private void SetPresetLevel() {
			numericUpDownPresetLevel.Value = m_driver.PresetLevel;
			numericUpDownPresetLevel.Invalidate();
		}

		/// <summary>
		/// Runs only for user changes. The selection is cast as ClickUnits, which yields null for
		/// any other item.
		/// </summary>
		private void comboBox_RampRateUp_SelectedValueChanged(object sender, System.EventArgs e) {
			if (!m_DontTrigger) {
				ClickUnits NewUnits = comboBox_RampRateUp.SelectedItem as ClickUnits;
				UpClickUnits = NewUnits;
			}
		}

		private void comboBox_RampRateDown_SelectedValueChanged(object sender, System.EventArgs e) {
			if (!m_DontTrigger) {
				ClickUnits NewUnits = comboBox_RampRateDown.SelectedItem as ClickUnits;
				DownClickUnits = NewUnits;
			}
		}

		/// <summary>
		/// The cast truncates, but with 0 decimal places the field already holds whole numbers.
		/// </summary>
		private void buttonPresetLevel_Click(object sender, System.EventArgs e) {
			m_driver.PresetLevel = (int)numericUpDownPresetLevel.Value;
		}
	}
}
