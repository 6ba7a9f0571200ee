/*
 * Shows a driver's sensor settings and status on a Windows Forms panel and writes the user's edits
 * back to that driver. The constructor subscribes to the driver's UpdateDisplay event and Dispose
 * removes that subscription. On Load the control asks the driver for status, and each driver
 * update refreshes the checkboxes, the debounce value and the read-only state fields. The two
 * checkboxes write to the driver as soon as they are clicked, but the debounce time is sent only
 * when Set is pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bridelio{
	/// <summary>
	/// User Control that appears on the Properties tab.  The Properties tab
	/// is for anything that doesn't fall into the Settings OR Status tabs.
	/// </summary>
	public class PropertiesControl : UserControl{
		private Container components;
		private readonly Driver m_driver;
		private CheckBox InvertSensor;
		private CyclicNumericUpDown numericDeBounce;
		private CheckBox chkbxDebouneTimer;
		private Button buttonSet;
		private Label lb_Debounce;
		private Label lb_currentState;
		private TextBox currentStateField;
		private Label lb_verified;
		private TextBox verifiedField;

		public PropertiesControl(Driver driver){
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_driver = driver;
			// The driver holds a reference to this handler from here until Dispose removes it.
			m_driver.UpdateDisplay += UpdatePropertiesControlDisplay;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing){
			// Unsubscribing first stops later driver updates from reaching a disposed control.
			m_driver.UpdateDisplay -= UpdatePropertiesControlDisplay;
			if (disposing && (components != null)){
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(){
			this.InvertSensor = new System.Windows.Forms.CheckBox();
			this.numericDeBounce = new PropertiesControl.CyclicNumericUpDown();
			this.chkbxDebouneTimer = new System.Windows.Forms.CheckBox();
			this.buttonSet = new System.Windows.Forms.Button();
			this.lb_Debounce = new System.Windows.Forms.Label();
			this.lb_currentState = new System.Windows.Forms.Label();
			this.currentStateField = new System.Windows.Forms.TextBox();
			this.lb_verified = new System.Windows.Forms.Label();
			this.verifiedField = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.numericDeBounce)).BeginInit();
			this.SuspendLayout();
			// 
			// InvertSensor
			// 
			this.InvertSensor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.InvertSensor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.InvertSensor.Location = new System.Drawing.Point(16, 16);
			this.InvertSensor.Name = "InvertSensor";
			this.InvertSensor.Size = new System.Drawing.Size(104, 24);
			this.InvertSensor.TabIndex = 0;
			this.InvertSensor.Text = "Invert Sensor";
			this.InvertSensor.Click += new System.EventHandler(this.InvertSensor_Click);
			// 
			// numericDeBounce
			// 
			this.numericDeBounce.Digits = 10;
			this.numericDeBounce.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numericDeBounce.Location = new System.Drawing.Point(182, 76);
			this.numericDeBounce.Maximum = new decimal(new int[] {10000,
            0,
            0,
            0});
			this.numericDeBounce.Minimum = new decimal(new int[] {1,
            0,
            0,
            0});
			this.numericDeBounce.Name = "numericDeBounce";
			this.numericDeBounce.Size = new System.Drawing.Size(64, 20);
			this.numericDeBounce.TabIndex = 2;
			this.numericDeBounce.Value = new decimal(new int[] {1,
            0,
            0,
            0});
			// 
			// chkbxDebouneTimer
			// 
			this.chkbxDebouneTimer.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkbxDebouneTimer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkbxDebouneTimer.Location = new System.Drawing.Point(16, 48);
			this.chkbxDebouneTimer.Name = "chkbxDebouneTimer";
			this.chkbxDebouneTimer.Size = new System.Drawing.Size(160, 24);
			this.chkbxDebouneTimer.TabIndex = 1;
			this.chkbxDebouneTimer.Text = "Enable Debounce Timer";
			this.chkbxDebouneTimer.Click += new System.EventHandler(this.chkbxDebouneTimer_Click);
			// 
			// buttonSet
			// 
			this.buttonSet.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSet.Location = new System.Drawing.Point(252, 75);
			this.buttonSet.Name = "buttonSet";
			this.buttonSet.Size = new System.Drawing.Size(64, 23);
			this.buttonSet.TabIndex = 37;
			this.buttonSet.Text = "Set";
			this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
			// 
			// lb_Debounce
			// 
			this.lb_Debounce.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_Debounce.Location = new System.Drawing.Point(16, 80);
			this.lb_Debounce.Name = "lb_Debounce";
			this.lb_Debounce.Size = new System.Drawing.Size(160, 16);
			this.lb_Debounce.TabIndex = 38;
			this.lb_Debounce.Text = "Debounce Time(ms):";
			// 
			// lb_currentState
			// 
			this.lb_currentState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_currentState.Location = new System.Drawing.Point(16, 110);
			this.lb_currentState.Name = "lb_currentState";
			this.lb_currentState.Size = new System.Drawing.Size(127, 16);
			this.lb_currentState.TabIndex = 39;
			this.lb_currentState.Text = "State:";
			// 
			// currentStateField
			// 
			this.currentStateField.Location = new System.Drawing.Point(182, 107);
			this.currentStateField.Name = "currentStateField";
			this.currentStateField.ReadOnly = true;
			this.currentStateField.Size = new System.Drawing.Size(126, 20);
			this.currentStateField.TabIndex = 40;
			this.currentStateField.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lb_verified
			// 
			this.lb_verified.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_verified.Location = new System.Drawing.Point(16, 137);
			this.lb_verified.Name = "lb_verified";
			this.lb_verified.Size = new System.Drawing.Size(126, 16);
			this.lb_verified.TabIndex = 41;
			this.lb_verified.Text = "Verified:";
			// 
			// verifiedField
			// 
			this.verifiedField.Location = new System.Drawing.Point(182, 133);
			this.verifiedField.Name = "verifiedField";
			this.verifiedField.ReadOnly = true;
			this.verifiedField.Size = new System.Drawing.Size(126, 20);
			this.verifiedField.TabIndex = 42;
			this.verifiedField.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// PropertiesControl
			// 
			this.Controls.Add(this.verifiedField);
			this.Controls.Add(this.lb_verified);
			this.Controls.Add(this.currentStateField);
			this.Controls.Add(this.lb_currentState);
			this.Controls.Add(this.lb_Debounce);
			this.Controls.Add(this.buttonSet);
			this.Controls.Add(this.chkbxDebouneTimer);
			this.Controls.Add(this.InvertSensor);
			this.Controls.Add(this.numericDeBounce);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(416, 168);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericDeBounce)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		class CyclicNumericUpDown : NumericUpDown {
			public int Digits{
				get =>NumDigits;
				set => NumDigits = value;
			}

			/// <summary>
			/// Maximum number of typed characters accepted before the text is clamped to Maximum;
			/// the designer sets this to 10.
			/// </summary>
			private int NumDigits = 5;

			public CyclicNumericUpDown(){
				this.Validating += OnValidating;
			}

			/// <summary>
			/// Wraps around instead of stopping: with the designer limits, pressing up at 10000
			/// gives 1, and pressing down at 1 gives 10000.
			/// </summary>
			public override void UpButton(){
				if (this.Value == this.Maximum){
					this.Value = this.Minimum;
				}
				else{
					base.UpButton();
				}
			}

			public override void DownButton(){
				if (this.Value == this.Minimum){
					this.Value = this.Maximum;
				}
				else{
					base.DownButton();
				}
			}

			/// <summary>
			/// Runs when focus leaves the box. Empty text or a leading minus becomes Minimum. Text
			/// with one decimal point is rounded and clamped. Any other text is length-checked,
			/// capped at Maximum, and then handed to the base parser.
			/// </summary>
			void OnValidating(object sender, CancelEventArgs e){
				if (!this.Text.Equals("")){
					if (this.Text.Substring(0, 1) == "-"){
						this.Text = this.Minimum.ToString();
						this.Value = this.Minimum;
					}
					else if (this.Text.Trim().IndexOf(".") >= 0){ // found
						var enumerator = this.Text.Trim().ToCharArray().GetEnumerator();
						int x = 0;
						while (enumerator.MoveNext()){
							if (enumerator.Current.ToString().Equals(".")){
								x++;
							}
						}

						// Only a single decimal point parses; two or more, or text that is not a
						// number, fall back to Minimum.
						if (x == 1 && decimal.TryParse(this.Text.Trim(), out var parsed)){
							// decimal.Round rounds halves to even by default, so 2.5 becomes 2 and
							// 3.5 becomes 4.
							var val = decimal.Round(parsed, 0);

							if (val.ToString().Length > this.NumDigits){
								this.Text = this.Maximum.ToString();
								this.Value = this.Maximum;
							}
							else if (val > this.Maximum){
								this.Text = this.Maximum.ToString();
								this.Value = this.Maximum;
							}
							else if (val < this.Minimum){
								this.Text = this.Minimum.ToString();
								this.Value = this.Minimum;
							}
							else{
								this.Text = val.ToString();
								this.Value = val;
							}
						}
						else{
							this.Text = this.Minimum.ToString();
							this.Value = this.Minimum;
						}
					}
					else{
						// Over-long text counts as too large without being parsed, so an
						// 11-character entry with Digits 10 becomes Maximum.
						if (this.Text.Length > this.NumDigits){
							this.Text = this.Maximum.ToString();
							this.Value = this.Maximum;
						}
						else if (decimal.TryParse(this.Text, out var entered) && entered > this.Maximum){
							this.Text = this.Maximum.ToString();
							this.Value = this.Maximum;
						}
						else{
							this.ParseEditText();
						}
					}
				}
				else{
					this.Text = this.Minimum.ToString();
					this.Value = this.Minimum;
				}
			}
		}

		private void UpdatePropertiesControlDisplay(){
			//required since driver does not recognize gui object
			if (InvokeRequired){
				BeginInvoke(new Quasario.Common.Driver.UpdateDisplayHandler(UpdatePropertiesControlDisplay));
				return;
			}
			InvertSensor.Checked = m_driver.InvertSensor;
			DebounceEnabled = m_driver.DebounceType;
			// NumericUpDown throws if the driver's value falls outside 1 to 10000.
			numericDeBounce.Value = m_driver.Debouncetime;
			currentStateField.Text = m_driver.CurrentContactState == ContactState.OPENED ? "Open" : "Closed";
			verifiedField.Text = m_driver.IsVerified ? "Yes" : "No";
		}

		/// <summary>
		/// Write-only property: it checks the box and enables or disables the whole debounce-time
		/// row together.
		/// </summary>
		private bool DebounceEnabled{
			set{
				chkbxDebouneTimer.Checked = value;
				lb_Debounce.Enabled = value;
				numericDeBounce.Enabled = value;
				buttonSet.Enabled = value;
			}
		}

		private void PropertiesControl_Load(object sender, EventArgs e){
			// Requests the current sensor status from the driver.
			m_driver.QuerySensorStatus();
		}

		private void buttonSet_Click(object sender, EventArgs e){
			// Validation has already rounded the value, so this cast loses nothing.
			m_driver.Debouncetime = (int)numericDeBounce.Value;
		}

		private void InvertSensor_Click(object sender, EventArgs e){
			m_driver.InvertSensor = InvertSensor.Checked;
		}

		private void chkbxDebouneTimer_Click(object sender, EventArgs e){
			m_driver.DebounceType = chkbxDebouneTimer.Checked;
		}
	}
}
