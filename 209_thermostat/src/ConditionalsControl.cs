/*
 * Builds a panel where the user picks one thermostat condition for an If or While code item:
 * system mode, fan mode, setpoint, temperature, heat or cool setpoint, or hold. The constructor
 * queries the driver, sizes the numeric editors from its capability strings (converting them to
 * Celsius when the driver is not Fahrenheit), fills the mode lists, and shows either the single
 * setpoint row or the split heat/cool rows. Each editor's change handler looks up the matching
 * DriverConditional by name and fills the placeholders in its raw description. It then attaches
 * the chosen value as a static parameter (plus comparison logic for numeric rows), raises
 * CodeItemChanged and checks that row's radio button. Radio clicks and operator changes route back
 * through the same handlers, so the emitted text carries the current value and operator.
 */
namespace thermostat
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Quasario.Common;
	using Quasario.Common.Driver;
	using System.ComponentModel;
	using Quasario.Designer.Interfaces;

	public class ConditionalsControl : System.Windows.Forms.UserControl , ICodeItemControl
	{
		private System.Windows.Forms.NumericUpDown spointchanges;
		private System.Windows.Forms.NumericUpDown tchanges;
		
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Fixed at construction; Prepend uses it to start the generated text with "While " for
		/// loops and "If " otherwise.
		/// </summary>
		private readonly CodeItemType m_type;
		private readonly Driver m_driver;
		/// <summary>
		/// Written only by SetMode, FanMode, setpoint and settemp; the change handlers read the
		/// controls directly.
		/// </summary>
		private object m_mode;
		private object m_fanmode;
		private object m_setpoint;
		private ComboBox modechanges;
		private ComboBox fmodechanges;
		private NumericUpDown heatspointchanges;
		private NumericUpDown coolspointchanges;
		private RadioButton rb_mode;
		private RadioButton rb_fanmode;
		private RadioButton rb_setpoint;
		private RadioButton rb_temperature;
		private RadioButton rb_heatsetpoint;
		private RadioButton rb_coolsetpoint;
		private ComboBox cbSetPointCondition;
		private ComboBox cbTemperatureCondition;
		private ComboBox cbHeatSetPointCondition;
		private ComboBox cbCoolSetPointCondition;
		private RadioButton rb_Hold;
		private ComboBox holdchanges;
		private object m_temperature;
		
		public ConditionalsControl(Driver driver, CodeItemType type)
		{
			InitializeComponent();
			m_driver = driver;
			m_type = type;
			// Query the device to get the current values
			m_driver.QueryThermostatInfo();
			Int32 nMin;
			Int32 nMax;

			// The general minimum and maximum go to all three bounded numeric editors first, and
			// the heat- and cool-specific capabilities below then override their own editor.
			// Convert.ToInt32 throws FormatException on text that is not an integer. Moving a
			// bound past the current Value clamps it and can raise ValueChanged, but nothing can
			// have subscribed to CodeItemChanged yet, so Send emits nothing.
			if( m_driver.HasCapability("temp_min") )
			{
				string sMinimum = m_driver.GetCapability("temp_min");
				if( sMinimum != null && sMinimum != "" )
				{
					nMin = (int)Convert.ToInt32( sMinimum );

					this.heatspointchanges.Minimum = (decimal)nMin;
					this.coolspointchanges.Minimum = (decimal)nMin;
					this.tchanges.Minimum = (decimal)nMin;
				}
			}

			// Get the maximum temperature from the driver
			string sMaxValue = m_driver.GetCapability( "temp_max" );
			if( sMaxValue != null && sMaxValue != "" )
			{
				nMax = (Int32)Convert.ToInt32( sMaxValue );
				this.heatspointchanges.Maximum = (decimal)nMax;
				this.coolspointchanges.Maximum = (decimal)nMax;
				this.tchanges.Maximum = (decimal)nMax;
			}

			// Fetch the capabilities for the temperature range in heating/cooling
			string sXMLParam = m_driver.GetCapability( "temp_heat_min" );
			// Only null is checked here, so any non-null value replaces the general bound for the
			// heat editor.
			if( sXMLParam != null  )
			{
				this.heatspointchanges.Minimum = (decimal)Convert.ToInt32( sXMLParam );
			}

			sXMLParam = m_driver.GetCapability( "temp_heat_max" );
			if( sXMLParam != null )
			{
				this.heatspointchanges.Maximum = (decimal)Convert.ToInt32( sXMLParam );
			}

			sXMLParam = m_driver.GetCapability( "temp_cool_min" );
			if( sXMLParam != null  )
			{
				this.coolspointchanges.Minimum = (decimal)Convert.ToInt32( sXMLParam );
			}

			sXMLParam = m_driver.GetCapability( "temp_cool_max" );
			if( sXMLParam != null )
			{
				this.coolspointchanges.Maximum = (decimal)Convert.ToInt32( sXMLParam );
			}
			float fValue;
			// All bounds so far are treated as Fahrenheit. For a Celsius driver each is converted
			// with (F - 32) * 5/9 and rounded, e.g. a 40 minimum becomes 4.44 and then 4, and a 90
			// maximum becomes 32.2 and then 32.
			if( m_driver.IsFahrenheit == false )
			{
				fValue = ((float)this.heatspointchanges.Minimum - 32)*(5.0f/9.0f);
				this.heatspointchanges.Minimum = (decimal)System.Math.Round(fValue);
				fValue = ((float)this.heatspointchanges.Maximum - 32)*(5.0f/9.0f);
				this.heatspointchanges.Maximum = (decimal)System.Math.Round(fValue);
				fValue = ((float)this.coolspointchanges.Minimum - 32)*(5.0f/9.0f);
				this.coolspointchanges.Minimum = (decimal)System.Math.Round(fValue);
				fValue = ((float)this.coolspointchanges.Maximum - 32)*(5.0f/9.0f);
				this.coolspointchanges.Maximum = (decimal)System.Math.Round(fValue);
				
				fValue = ((float)this.tchanges.Minimum - 32)*(5.0f/9.0f);
				this.tchanges.Minimum = (decimal)System.Math.Round(fValue);
				fValue = ((float)this.tchanges.Maximum - 32)*(5.0f/9.0f);
				this.tchanges.Maximum = (decimal)System.Math.Round(fValue);
			}



	 
			string sHeatPump = m_driver.GetCapability("heat_pump");                        
   
			if (sHeatPump  != null)   
			{
				modechanges.Items.Add("EMERGENCY_HEAT");
			}
			
			
			// The list is rebuilt from the driver's comma-separated SystemModeList, one item per
			// entry in order, replacing every item added before. "OFF,HEAT,COOL" gives three
			// items, and an empty string gives one empty item.
			modechanges.Items.Clear();
			string SystemModeList = m_driver.SystemModeList;
			string [] SystemModes = SystemModeList.Split(new Char [] {','});
			foreach( string modename in SystemModes)
			{
 
				modechanges.Items.Add( modename );
			}
			
			// Same rebuild for fan modes from FanModeList.
			fmodechanges.Items.Clear();
			string FanModeList = m_driver.FanModeList;
			string [] FanModes = FanModeList.Split(new Char [] {','});
			foreach( string fmodename in FanModes)
			{
			
				fmodechanges.Items.Add( fmodename );
			
			}
			
			// Split returns at least one element, so index 0 exists. Setting it raises the
			// SelectedIndexChanged handlers, which register static parameters and check radios,
			// but Send emits nothing because no subscriber can exist during construction.
			fmodechanges.SelectedIndex = 0;
			modechanges.SelectedIndex = 0;
			cbTemperatureCondition.SelectedIndex = 0;
			
			// Compared case-insensitively with "True". A null or any other value shows the single
			// setpoint row and hides the heat and cool rows.
			string strSplitSetPoints = m_driver.GetCapability( "split_setpoints" );
			if(string.Compare( strSplitSetPoints, "True", true ) != 0)
			{
				rb_heatsetpoint.Visible = false;
				cbHeatSetPointCondition.Visible = false;
				heatspointchanges.Visible = false;
				rb_coolsetpoint.Visible = false;
				cbCoolSetPointCondition.Visible = false;
				coolspointchanges.Visible = false;
				
				rb_setpoint.Visible = true;
				cbSetPointCondition.Visible = true;
				spointchanges.Visible = true;
				
			}
			else
			{
				rb_heatsetpoint.Visible = true;
				cbHeatSetPointCondition.Visible = true;
				heatspointchanges.Visible = true;
				rb_coolsetpoint.Visible = true;
				cbCoolSetPointCondition.Visible = true;
				coolspointchanges.Visible = true;
				
				rb_setpoint.Visible = false;
				cbSetPointCondition.Visible = false;
				spointchanges.Visible = false;
			}




			// OFF always comes first, followed by each supported hold duration in fixed order. No
			// selection is made here, so nothing is sent for hold until the user picks an item or
			// clicks the radio.
			if( m_driver.HasHold == true )
			{
				rb_Hold.Visible = true;
				holdchanges.Visible = true;
				holdchanges.Items.Add("OFF");
				
				if( m_driver.HasHold2Hour == true )
				{
				    holdchanges.Items.Add("2_HOURS");
				}
				if( m_driver.HasHoldNext == true )
				{
    				holdchanges.Items.Add("TO_NEXT");
				}
				if( m_driver.HasHoldPerm == true )
				{
    				holdchanges.Items.Add("PERMANENT");
    			}
				
			}
			else
			{
				rb_Hold.Visible = false;
				holdchanges.Visible = false;
			}


		}
		
		/// <summary>
		/// RawDescription holds the placeholder words STRING, INTEGER or LOGIC, which callers
		/// replace after the prefix is added.
		/// </summary>
		private string Prepend(DriverConditional conditional)
		{
			return (m_type == CodeItemType.Loop ? "While " : "If ") + conditional.RawDescription;
		}
		
		/// <summary>
		/// Raises CodeItemChanged with the code item type, the finished text and the conditional's
		/// Data, and does nothing when there is no subscriber.
		/// </summary>
		private void Send(DriverConditional Conditional, string text)
		{
			if (Conditional != null && this.CodeItemChanged != null)
				this.CodeItemChanged(m_type, text, Conditional.Data);
		}
		/// <summary>
		/// Stores the selected mode only when SelectedText is non-empty.
		/// </summary>
		private void SetMode()
		{
			 if(modechanges.SelectedText != "")
         {

			 m_mode = modechanges.SelectedItem ;
         }
			
		}
		
		private void FanMode()
		{
			 if(fmodechanges.SelectedText != "")
         {

			 m_fanmode = fmodechanges.SelectedItem ;
         }
			
		}
		
		
		private void setpoint()
		{
			m_setpoint = spointchanges.Value;
		}
		
		private void settemp()
		{
			m_temperature = tchanges.Value;
		}

		/// <summary>
		/// Looks up IF_HVACMODE by its enum name, replaces STRING with the chosen mode (e.g.
		/// "HEAT"), and records it as the HVACMODE static parameter before sending. Checking the
		/// radio marks this row as the active condition, since radio buttons in one container
		/// uncheck each other.
		/// </summary>
		private void modechanges_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DriverConditional conditional = m_driver.Conditionals[Conditional.IF_HVACMODE.ToString()];
			string mstring =(string) modechanges.SelectedItem;
			string literaltext = Prepend(conditional);
			literaltext = literaltext.Replace( "STRING", mstring );
			conditional.AddStaticParameter("HVACMODE", "STRING", mstring);
			Send(conditional,literaltext);
			rb_mode.Checked = true;
		}

		/// <summary>
		/// Ensures a selection exists before re-sending the current mode. Moving the index from -1
		/// to 0 already runs the change handler once before the explicit call.
		/// </summary>
		private void rb_mode_Click(object sender, System.EventArgs e)
		{
			if( modechanges.SelectedIndex < 0 )
			{
				modechanges.SelectedIndex = 0;
			}

			modechanges_SelectedIndexChanged(sender, e);

		}

		/// <summary>
		/// Same flow as the mode handler, using IF_FANMODE and a FANMODE parameter.
		/// </summary>
		private void fmodechanges_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DriverConditional conditional = m_driver.Conditionals[Conditional.IF_FANMODE.ToString()];
			string mstring =(string) fmodechanges.SelectedItem;
			string literaltext = Prepend(conditional);
			literaltext = literaltext.Replace( "STRING", mstring );
			conditional.AddStaticParameter("FANMODE", "STRING", mstring);
			Send(conditional,literaltext);
			rb_fanmode.Checked = true;
		}

		private void rb_fanmode_Click(object sender, System.EventArgs e)
		{
			if( fmodechanges.SelectedIndex < 0 )
			{
				fmodechanges.SelectedIndex = 0;
			}

			fmodechanges_SelectedIndexChanged(sender, e);

		}

		/// <summary>
		/// Numeric rows also set Condition. The operator symbol replaces LOGIC in the text, and
		/// GetCompareText turns it into the ConditionLogic name. For example, "&gt;=" with 72 puts
		/// "72" for INTEGER and "&gt;=" for LOGIC and builds a GREATER_THAN_OR_EQUAL condition.
		/// </summary>
		private void spointchanges_ValueChanged(object sender, System.EventArgs e)
		{
			DriverConditional conditional = m_driver.Conditionals[Conditional.IF_SETPOINT.ToString()];
			// A default operator is forced first because SelectedItem is dereferenced below.
			if( cbSetPointCondition.SelectedIndex < 0 )
			{
				cbSetPointCondition.SelectedIndex = 0;
			}

			string Compare = this.GetCompareText( (string)cbSetPointCondition.SelectedItem );
			string mstring = spointchanges.Value.ToString();
			string literaltext = Prepend(conditional);
			literaltext = literaltext.Replace( "INTEGER", mstring );
			literaltext = literaltext.Replace( "LOGIC", cbSetPointCondition.SelectedItem.ToString() );
			conditional.Condition = new ConditionLogic(Compare);
			conditional.AddStaticParameter("SETPOINT", "INTEGER", mstring);
			Send(conditional,literaltext);
			rb_setpoint.Checked = true;
		}

		private void rb_setpoint_Click(object sender, System.EventArgs e)
		{
			if( cbSetPointCondition.SelectedIndex < 0 )
			{
				cbSetPointCondition.SelectedIndex = 0;
			}
			spointchanges_ValueChanged(sender, e);
		}

		/// <summary>
		/// Same as the setpoint handler, but on IF_TEMPERATURE with a TEMPERATURE parameter, within
		/// the bounds set in the constructor.
		/// </summary>
		private void tchanges_ValueChanged(object sender, System.EventArgs e)
		{
			DriverConditional conditional = m_driver.Conditionals[Conditional.IF_TEMPERATURE.ToString()];
			if( cbTemperatureCondition.SelectedIndex < 0 )
			{
				cbTemperatureCondition.SelectedIndex = 0;
			}

			string Compare = this.GetCompareText( (string)cbTemperatureCondition.SelectedItem );
			string mstring = tchanges.Value.ToString();
			string literaltext = Prepend(conditional);
			literaltext = literaltext.Replace( "INTEGER", mstring );
			literaltext = literaltext.Replace( "LOGIC", cbTemperatureCondition.SelectedItem.ToString() );
			conditional.Condition = new ConditionLogic(Compare);
			conditional.AddStaticParameter("TEMPERATURE", "INTEGER", mstring);
			Send(conditional,literaltext);
			rb_temperature.Checked = true;

		}

		private void rb_temperature_Click(object sender, System.EventArgs e)
		{
			if( cbTemperatureCondition.SelectedIndex < 0 )
			{
				cbTemperatureCondition.SelectedIndex = 0;
			}
			tchanges_ValueChanged(sender, e);

		}

		/// <summary>
		/// Uses the IF_HEAT_SETPOINT conditional with the parameter name SETPOINT, the same name
		/// the single and cool rows use; only the looked-up conditional differs.
		/// </summary>
		private void heatspointchanges_ValueChanged(object sender, System.EventArgs e)
		{
			DriverConditional conditional = m_driver.Conditionals[Conditional.IF_HEAT_SETPOINT.ToString()];
			if( cbHeatSetPointCondition.SelectedIndex < 0 )
			{
				cbHeatSetPointCondition.SelectedIndex = 0;
			}

			string Compare = this.GetCompareText( (string)cbHeatSetPointCondition.SelectedItem );
			string mstring = heatspointchanges.Value.ToString();
			string literaltext = Prepend(conditional);
			literaltext = literaltext.Replace( "INTEGER", mstring );
			literaltext = literaltext.Replace( "LOGIC", cbHeatSetPointCondition.SelectedItem.ToString() );
			conditional.Condition = new ConditionLogic(Compare);
			conditional.AddStaticParameter("SETPOINT", "INTEGER", mstring);
			Send(conditional,literaltext);
			rb_heatsetpoint.Checked = true;
		}

		private void rb_heatsetpoint_Click(object sender, System.EventArgs e)
		{
			if( cbHeatSetPointCondition.SelectedIndex < 0 )
			{
				cbHeatSetPointCondition.SelectedIndex = 0;
			}
			heatspointchanges_ValueChanged(sender, e);
		}

		/// <summary>
		/// Mirrors the heat setpoint handler on IF_COOL_SETPOINT.
		/// </summary>
		private void coolspointchanges_ValueChanged(object sender, System.EventArgs e)
		{
			DriverConditional conditional = m_driver.Conditionals[Conditional.IF_COOL_SETPOINT.ToString()];
			if( cbCoolSetPointCondition.SelectedIndex < 0 )
			{
				cbCoolSetPointCondition.SelectedIndex = 0;
			}

			string Compare = this.GetCompareText( (string)cbCoolSetPointCondition.SelectedItem );
			string mstring = coolspointchanges.Value.ToString();
			string literaltext = Prepend(conditional);
			literaltext = literaltext.Replace( "INTEGER", mstring );
			literaltext = literaltext.Replace( "LOGIC", cbCoolSetPointCondition.SelectedItem.ToString() );
			conditional.Condition = new ConditionLogic(Compare);
			conditional.AddStaticParameter("SETPOINT", "INTEGER", mstring);
			Send(conditional,literaltext);
			rb_coolsetpoint.Checked = true;
		}

		private void rb_coolsetpoint_Click(object sender, System.EventArgs e)
		{
			if( cbCoolSetPointCondition.SelectedIndex < 0 )
			{
				cbCoolSetPointCondition.SelectedIndex = 0;
			}
			coolspointchanges_ValueChanged(sender, e);
		}

		/// <summary>
		/// Changing the operator re-runs the value handler, so text and condition pick up the new
		/// operator with the current value.
		/// </summary>
		private void cbSetPointCondition_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.spointchanges_ValueChanged( sender, e );
		}

		private void cbTemperatureCondition_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.tchanges_ValueChanged( sender, e );
		}

		private void cbHeatSetPointCondition_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.heatspointchanges_ValueChanged( sender, e );
		}

		private void cbCoolSetPointCondition_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.coolspointchanges_ValueChanged( sender, e );
		}

		/// <summary>
		/// "=" falls to the default and yields EQUAL, as does any unrecognised or null symbol.
		/// </summary>
		private string GetCompareText( string compare )
		{
			string strReturn = "EQUAL";
			switch( compare )
			{
				case "!=":
					strReturn = "NOT_EQUAL";
					break;
				case "<":
					strReturn = "LESS_THAN";
					break;
				case ">":
					strReturn = "GREATER_THAN";
					break;
				case "<=":
					strReturn = "LESS_THAN_OR_EQUAL";
					break;
				case ">=":
					strReturn = "GREATER_THAN_OR_EQUAL";
					break;
				default:
					break;
			}
			return strReturn;
		}

		/// <summary>
		/// Same flow as the mode handler, using IF_HOLD_MODE and a HOLDMODE parameter. The values
		/// are whichever of OFF, 2_HOURS, TO_NEXT or PERMANENT the constructor offered.
		/// </summary>
		private void holdchanges_SelectedIndexChanged(object sender, EventArgs e)
		{
			DriverConditional conditional = m_driver.Conditionals[Conditional.IF_HOLD_MODE.ToString()];
			string mstring = (string)holdchanges.SelectedItem;
			string literaltext = Prepend(conditional);
			literaltext = literaltext.Replace( "STRING", mstring );
			conditional.AddStaticParameter("HOLDMODE", "STRING", mstring);
			Send(conditional,literaltext);
			rb_Hold.Checked = true;
		}

		/// <summary>
		/// Selects OFF, the first item, when nothing is chosen yet, then re-sends the current hold
		/// choice.
		/// </summary>
		private void rb_Hold_Click(object sender, EventArgs e)
		{
			if( holdchanges.SelectedIndex < 0 )
			{
				holdchanges.SelectedIndex = 0;
			}
			
			this.holdchanges_SelectedIndexChanged( sender, e );
		}
		
		/// <summary>
		/// Disposes the designer-held components only on an explicit Dispose, then lets the base
		/// class dispose the child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.spointchanges = new System.Windows.Forms.NumericUpDown();
			this.tchanges = new System.Windows.Forms.NumericUpDown();
			this.modechanges = new System.Windows.Forms.ComboBox();
			this.fmodechanges = new System.Windows.Forms.ComboBox();
			this.heatspointchanges = new System.Windows.Forms.NumericUpDown();
			this.coolspointchanges = new System.Windows.Forms.NumericUpDown();
			this.rb_mode = new System.Windows.Forms.RadioButton();
			this.rb_fanmode = new System.Windows.Forms.RadioButton();
			this.rb_setpoint = new System.Windows.Forms.RadioButton();
			this.rb_temperature = new System.Windows.Forms.RadioButton();
			this.rb_heatsetpoint = new System.Windows.Forms.RadioButton();
			this.rb_coolsetpoint = new System.Windows.Forms.RadioButton();
			this.cbSetPointCondition = new System.Windows.Forms.ComboBox();
			this.cbTemperatureCondition = new System.Windows.Forms.ComboBox();
			this.cbHeatSetPointCondition = new System.Windows.Forms.ComboBox();
			this.cbCoolSetPointCondition = new System.Windows.Forms.ComboBox();
			this.rb_Hold = new System.Windows.Forms.RadioButton();
			this.holdchanges = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.spointchanges)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tchanges)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.heatspointchanges)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.coolspointchanges)).BeginInit();
			this.SuspendLayout();
			// 
			// spointchanges
			// 
			this.spointchanges.Location = new System.Drawing.Point(224, 96);
			this.spointchanges.Name = "spointchanges";
			this.spointchanges.Size = new System.Drawing.Size(48, 20);
			this.spointchanges.TabIndex = 6;
			this.spointchanges.Visible = false;
			this.spointchanges.ValueChanged += new System.EventHandler(this.spointchanges_ValueChanged);
			// 
			// tchanges
			// 
			this.tchanges.Location = new System.Drawing.Point(224, 128);
			this.tchanges.Name = "tchanges";
			this.tchanges.Size = new System.Drawing.Size(48, 20);
			this.tchanges.TabIndex = 7;
			this.tchanges.ValueChanged += new System.EventHandler(this.tchanges_ValueChanged);
			// 
			// modechanges
			// 
			this.modechanges.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.modechanges.Items.AddRange(new object[] {
            "OFF",
            "HEAT",
            "COOL",
            "AUTO"});
			this.modechanges.Location = new System.Drawing.Point(168, 24);
			this.modechanges.Name = "modechanges";
			this.modechanges.Size = new System.Drawing.Size(144, 21);
			this.modechanges.TabIndex = 8;
			this.modechanges.SelectedIndexChanged += new System.EventHandler(this.modechanges_SelectedIndexChanged);
			// 
			// fmodechanges
			// 
			this.fmodechanges.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fmodechanges.Items.AddRange(new object[] {
            "OFF",
            "ON",
            "AUTO"});
			this.fmodechanges.Location = new System.Drawing.Point(168, 64);
			this.fmodechanges.Name = "fmodechanges";
			this.fmodechanges.Size = new System.Drawing.Size(104, 21);
			this.fmodechanges.TabIndex = 9;
			this.fmodechanges.SelectedIndexChanged += new System.EventHandler(this.fmodechanges_SelectedIndexChanged);
			// 
			// heatspointchanges
			// 
			this.heatspointchanges.Location = new System.Drawing.Point(224, 168);
			this.heatspointchanges.Name = "heatspointchanges";
			this.heatspointchanges.Size = new System.Drawing.Size(48, 20);
			this.heatspointchanges.TabIndex = 11;
			this.heatspointchanges.ValueChanged += new System.EventHandler(this.heatspointchanges_ValueChanged);
			// 
			// coolspointchanges
			// 
			this.coolspointchanges.Location = new System.Drawing.Point(224, 208);
			this.coolspointchanges.Name = "coolspointchanges";
			this.coolspointchanges.Size = new System.Drawing.Size(48, 20);
			this.coolspointchanges.TabIndex = 13;
			this.coolspointchanges.ValueChanged += new System.EventHandler(this.coolspointchanges_ValueChanged);
			// 
			// rb_mode
			// 
			this.rb_mode.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rb_mode.Location = new System.Drawing.Point(24, 22);
			this.rb_mode.Name = "rb_mode";
			this.rb_mode.Size = new System.Drawing.Size(136, 24);
			this.rb_mode.TabIndex = 14;
			this.rb_mode.Text = "Mode is ";
			this.rb_mode.Click += new System.EventHandler(this.rb_mode_Click);
			// 
			// rb_fanmode
			// 
			this.rb_fanmode.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rb_fanmode.Location = new System.Drawing.Point(24, 62);
			this.rb_fanmode.Name = "rb_fanmode";
			this.rb_fanmode.Size = new System.Drawing.Size(136, 24);
			this.rb_fanmode.TabIndex = 15;
			this.rb_fanmode.Text = "Fan Mode is";
			this.rb_fanmode.Click += new System.EventHandler(this.rb_fanmode_Click);
			// 
			// rb_setpoint
			// 
			this.rb_setpoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rb_setpoint.Location = new System.Drawing.Point(24, 94);
			this.rb_setpoint.Name = "rb_setpoint";
			this.rb_setpoint.Size = new System.Drawing.Size(136, 24);
			this.rb_setpoint.TabIndex = 16;
			this.rb_setpoint.Text = "Set Point is ";
			this.rb_setpoint.Visible = false;
			this.rb_setpoint.Click += new System.EventHandler(this.rb_setpoint_Click);
			// 
			// rb_temperature
			// 
			this.rb_temperature.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rb_temperature.Location = new System.Drawing.Point(24, 128);
			this.rb_temperature.Name = "rb_temperature";
			this.rb_temperature.Size = new System.Drawing.Size(136, 24);
			this.rb_temperature.TabIndex = 17;
			this.rb_temperature.Text = "Temperature is ";
			this.rb_temperature.Click += new System.EventHandler(this.rb_temperature_Click);
			// 
			// rb_heatsetpoint
			// 
			this.rb_heatsetpoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rb_heatsetpoint.Location = new System.Drawing.Point(24, 168);
			this.rb_heatsetpoint.Name = "rb_heatsetpoint";
			this.rb_heatsetpoint.Size = new System.Drawing.Size(136, 24);
			this.rb_heatsetpoint.TabIndex = 18;
			this.rb_heatsetpoint.Text = "Heat Set Point is ";
			this.rb_heatsetpoint.Click += new System.EventHandler(this.rb_heatsetpoint_Click);
			// 
			// rb_coolsetpoint
			// 
			this.rb_coolsetpoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rb_coolsetpoint.Location = new System.Drawing.Point(24, 208);
			this.rb_coolsetpoint.Name = "rb_coolsetpoint";
			this.rb_coolsetpoint.Size = new System.Drawing.Size(136, 24);
			this.rb_coolsetpoint.TabIndex = 19;
			this.rb_coolsetpoint.Text = "Cool Set Point is ";
			this.rb_coolsetpoint.Click += new System.EventHandler(this.rb_coolsetpoint_Click);
			// 
			// cbSetPointCondition
			// 
			this.cbSetPointCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSetPointCondition.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "!="});
			this.cbSetPointCondition.Location = new System.Drawing.Point(168, 96);
			this.cbSetPointCondition.Name = "cbSetPointCondition";
			this.cbSetPointCondition.Size = new System.Drawing.Size(48, 21);
			this.cbSetPointCondition.TabIndex = 21;
			this.cbSetPointCondition.Visible = false;
			this.cbSetPointCondition.SelectedIndexChanged += new System.EventHandler(this.cbSetPointCondition_SelectedIndexChanged);
			// 
			// cbTemperatureCondition
			// 
			this.cbTemperatureCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTemperatureCondition.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "!="});
			this.cbTemperatureCondition.Location = new System.Drawing.Point(168, 128);
			this.cbTemperatureCondition.Name = "cbTemperatureCondition";
			this.cbTemperatureCondition.Size = new System.Drawing.Size(48, 21);
			this.cbTemperatureCondition.TabIndex = 22;
			this.cbTemperatureCondition.SelectedIndexChanged += new System.EventHandler(this.cbTemperatureCondition_SelectedIndexChanged);
			// 
			// cbHeatSetPointCondition
			// 
			this.cbHeatSetPointCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbHeatSetPointCondition.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "!="});
			this.cbHeatSetPointCondition.Location = new System.Drawing.Point(168, 168);
			this.cbHeatSetPointCondition.Name = "cbHeatSetPointCondition";
			this.cbHeatSetPointCondition.Size = new System.Drawing.Size(48, 21);
			this.cbHeatSetPointCondition.TabIndex = 23;
			this.cbHeatSetPointCondition.SelectedIndexChanged += new System.EventHandler(this.cbHeatSetPointCondition_SelectedIndexChanged);
			// 
			// cbCoolSetPointCondition
			// 
			this.cbCoolSetPointCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCoolSetPointCondition.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "!="});
			this.cbCoolSetPointCondition.Location = new System.Drawing.Point(168, 208);
			this.cbCoolSetPointCondition.Name = "cbCoolSetPointCondition";
			this.cbCoolSetPointCondition.Size = new System.Drawing.Size(48, 21);
			this.cbCoolSetPointCondition.TabIndex = 24;
			this.cbCoolSetPointCondition.SelectedIndexChanged += new System.EventHandler(this.cbCoolSetPointCondition_SelectedIndexChanged);
			// 
			// rb_Hold
			// 
			this.rb_Hold.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rb_Hold.Location = new System.Drawing.Point(24, 240);
			this.rb_Hold.Name = "rb_Hold";
			this.rb_Hold.Size = new System.Drawing.Size(136, 24);
			this.rb_Hold.TabIndex = 26;
			this.rb_Hold.Text = "Hold is ";
			this.rb_Hold.Click += new System.EventHandler(this.rb_Hold_Click);
			// 
			// holdchanges
			// 
			this.holdchanges.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.holdchanges.Location = new System.Drawing.Point(168, 240);
			this.holdchanges.Name = "holdchanges";
			this.holdchanges.Size = new System.Drawing.Size(104, 21);
			this.holdchanges.TabIndex = 25;
			this.holdchanges.SelectedIndexChanged += new System.EventHandler(this.holdchanges_SelectedIndexChanged);
			// 
			// ConditionalsControl
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.rb_Hold);
			this.Controls.Add(this.holdchanges);
			this.Controls.Add(this.cbCoolSetPointCondition);
			this.Controls.Add(this.cbHeatSetPointCondition);
			this.Controls.Add(this.cbTemperatureCondition);
			this.Controls.Add(this.cbSetPointCondition);
			this.Controls.Add(this.rb_coolsetpoint);
			this.Controls.Add(this.rb_heatsetpoint);
			this.Controls.Add(this.rb_temperature);
			this.Controls.Add(this.rb_setpoint);
			this.Controls.Add(this.rb_fanmode);
			this.Controls.Add(this.rb_mode);
			this.Controls.Add(this.coolspointchanges);
			this.Controls.Add(this.heatspointchanges);
			this.Controls.Add(this.fmodechanges);
			this.Controls.Add(this.modechanges);
			this.Controls.Add(this.tchanges);
			this.Controls.Add(this.spointchanges);
			this.Name = "ConditionalsControl";
			this.Size = new System.Drawing.Size(360, 272);
			((System.ComponentModel.ISupportInitialize)(this.spointchanges)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tchanges)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.heatspointchanges)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.coolspointchanges)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		#region ICodeItemControl Members

		/// <summary>
		/// Raised through Send; subscribers receive the code item type, the generated "If ..." or
		/// "While ..." text and the conditional's Data.
		/// </summary>
		public event CodeItemChangedEventHandler CodeItemChanged;

		#endregion
	}
}
