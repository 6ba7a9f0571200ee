/*
 * Wizard page that shows and edits a device driver's tuner capabilities. When the page is shown,
 * OnBeforePageDisplayed reads capability strings from the driver into five check boxes and a
 * preset counter. When the page is validated, OnValidateArguments writes the choices back to the
 * driver as capabilities, command codes and command macros, adding or removing entries to match
 * each box. The preset counter can be edited only while the Presets box is checked, which
 * presetsCheckBox_CheckedChanged keeps in step. Showing and validating can repeat, and each
 * validation rebuilds the driver's tuner entries from the current control states.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace av_gen.Wizard
{
	/// <summary>
	/// Wizard page for the tuner properties of a device.
	/// </summary>
	public class TunerPropertiesPage : PropertiesPage
	{
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The designer sets the range to 0 through 1000. The control starts disabled until Presets
        /// is checked.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericPresets;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox presetsCheckBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox directStationCheckBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox channelSearchingCheckBox;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox m_discreetInputCheckBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox checkBox_TuneUpDown;
		/// <summary>
		/// Driver given to the constructor. OnValidateArguments writes capabilities through this
		/// field and also through the base Driver property.
		/// </summary>
		private Driver m_driver = null;

		public TunerPropertiesPage() : this(null)
		{
		}

		/// <summary>
		/// InitializeComponent must run before any control field is used, since it creates every
		/// control on the page.
		/// </summary>
		public TunerPropertiesPage(Driver driver) : base(driver)
		{
			InitializeComponent();

			m_driver = driver;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not during finalization.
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
			this.label1 = new System.Windows.Forms.Label();
			this.directStationCheckBox = new System.Windows.Forms.CheckBox();
			this.numericPresets = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.presetsCheckBox = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.channelSearchingCheckBox = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.m_discreetInputCheckBox = new System.Windows.Forms.CheckBox();
			this.checkBox_TuneUpDown = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericPresets)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(32, 176);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(256, 23);
			this.label1.TabIndex = 10;
			this.label1.Text = "Channels can be directly tuned.";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// directStationCheckBox
			// 
			this.directStationCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.directStationCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.directStationCheckBox.Location = new System.Drawing.Point(8, 152);
			this.directStationCheckBox.Name = "directStationCheckBox";
			this.directStationCheckBox.Size = new System.Drawing.Size(240, 24);
			this.directStationCheckBox.TabIndex = 1;
			this.directStationCheckBox.Text = "Direct Channel Access";
			// 
			// numericPresets
			// 
			this.numericPresets.Enabled = false;
			this.numericPresets.Location = new System.Drawing.Point(352, 344);
			this.numericPresets.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numericPresets.Name = "numericPresets";
			this.numericPresets.Size = new System.Drawing.Size(48, 26);
			this.numericPresets.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Arial", 12F);
			this.label2.Location = new System.Drawing.Point(192, 344);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(152, 23);
			this.label2.TabIndex = 14;
			this.label2.Text = "Number of presets:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// presetsCheckBox
			// 
			this.presetsCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.presetsCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.presetsCheckBox.Location = new System.Drawing.Point(8, 320);
			this.presetsCheckBox.Name = "presetsCheckBox";
			this.presetsCheckBox.Size = new System.Drawing.Size(128, 24);
			this.presetsCheckBox.TabIndex = 4;
			this.presetsCheckBox.Text = "Presets";
			this.presetsCheckBox.CheckedChanged += new System.EventHandler(this.presetsCheckBox_CheckedChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(32, 344);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(144, 23);
			this.label3.TabIndex = 16;
			this.label3.Text = "Tuner has presets.";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(32, 232);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(256, 23);
			this.label4.TabIndex = 18;
			this.label4.Text = "Tuner can search for channels";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// channelSearchingCheckBox
			// 
			this.channelSearchingCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.channelSearchingCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.channelSearchingCheckBox.Location = new System.Drawing.Point(8, 208);
			this.channelSearchingCheckBox.Name = "channelSearchingCheckBox";
			this.channelSearchingCheckBox.Size = new System.Drawing.Size(240, 24);
			this.channelSearchingCheckBox.TabIndex = 2;
			this.channelSearchingCheckBox.Text = "Channel Searching";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(40, 120);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(360, 23);
			this.label5.TabIndex = 22;
			this.label5.Text = "Device inputs can be individually selected";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_discreetInputCheckBox
			// 
			this.m_discreetInputCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.m_discreetInputCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_discreetInputCheckBox.Location = new System.Drawing.Point(8, 96);
			this.m_discreetInputCheckBox.Name = "m_discreetInputCheckBox";
			this.m_discreetInputCheckBox.Size = new System.Drawing.Size(240, 24);
			this.m_discreetInputCheckBox.TabIndex = 0;
			this.m_discreetInputCheckBox.Text = "Discrete Input Selection";
			// 
			// checkBox_TuneUpDown
			// 
			this.checkBox_TuneUpDown.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_TuneUpDown.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBox_TuneUpDown.Location = new System.Drawing.Point(8, 264);
			this.checkBox_TuneUpDown.Name = "checkBox_TuneUpDown";
			this.checkBox_TuneUpDown.Size = new System.Drawing.Size(240, 24);
			this.checkBox_TuneUpDown.TabIndex = 3;
			this.checkBox_TuneUpDown.Text = "Tune Up/Down";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(32, 288);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(256, 23);
			this.label6.TabIndex = 24;
			this.label6.Text = "Tuner can tune up and down";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label6.Click += new System.EventHandler(this.label6_Click);
			// 
			// TunerPropertiesPage
			// 
			this.Controls.Add(this.label6);
			this.Controls.Add(this.checkBox_TuneUpDown);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.m_discreetInputCheckBox);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.channelSearchingCheckBox);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.presetsCheckBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.numericPresets);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.directStationCheckBox);
			this.Name = "TunerPropertiesPage";
			this.Controls.SetChildIndex(this.directStationCheckBox, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.numericPresets, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.presetsCheckBox, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.channelSearchingCheckBox, 0);
			this.Controls.SetChildIndex(this.label4, 0);
			this.Controls.SetChildIndex(this.m_discreetInputCheckBox, 0);
			this.Controls.SetChildIndex(this.label5, 0);
			this.Controls.SetChildIndex(this.checkBox_TuneUpDown, 0);
			this.Controls.SetChildIndex(this.label6, 0);
			((System.ComponentModel.ISupportInitialize)(this.numericPresets)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fills the controls from the driver each time the page is about to appear.
		/// </summary>
		public override void OnBeforePageDisplayed()
		{
			// Each box is cleared first, so an absent capability shows as unchecked instead of
			// keeping the state from an earlier visit.
			m_discreetInputCheckBox.Checked = false;
			if (Driver.HasCapability("has_discrete_input_select"))
			{
				// Boolean.Parse accepts "True" or "False" in any case and throws FormatException
				// on anything else. OnValidateArguments writes "True".
				m_discreetInputCheckBox.Checked = Boolean.Parse(Driver.GetCapability("has_discrete_input_select"));
			}


			directStationCheckBox.Checked = false;
			if(Driver.HasCapability("has_discrete_channel_select"))
			{
				directStationCheckBox.Checked = Boolean.Parse(Driver.GetCapability("has_discrete_channel_select"));
			}

			channelSearchingCheckBox.Checked = false;
			if(Driver.HasCapability("has_search_up_down"))
			{
				channelSearchingCheckBox.Checked = Boolean.Parse(Driver.GetCapability("has_search_up_down"));
			}
			checkBox_TuneUpDown.Checked = false;
			if (Driver.HasCapability("has_tune_up_down"))
			{
				checkBox_TuneUpDown.Checked = Boolean.Parse(Driver.GetCapability("has_tune_up_down"));
			}



			// The counter resets to 0 before the presets check, so a driver without presets shows
			// 0.
			numericPresets.Value = 0;
			presetsCheckBox.Checked = false;
			// The presence of the capability alone checks the box, whatever its value. Setting
			// Checked raises CheckedChanged, which enables the counter.
			if(Driver.HasCapability("has_discrete_preset"))
			{
				presetsCheckBox.Checked = true;
				if(Driver.HasCapability("preset_count"))
				{
					// A stored "12" becomes 12. A non-number throws in Int32.Parse, and a value
					// outside 0 to 1000 throws when assigned to Value.
					int presetCount = Int32.Parse(Driver.GetCapability("preset_count"));
					numericPresets.Value = (decimal)presetCount;
				}
			}
			base.OnBeforePageDisplayed ();
		}

		public override bool OnValidateArguments(bool exiting)
		{
			// Toggle Input is added whatever the discrete-input choice is.
			Driver.AddCommandCode(new CommandCode(CommandCodeId.TOGGLE_INPUT, "Toggle Input"), false);

			if(m_discreetInputCheckBox.Checked)
			{
				Driver.AddCapability("has_discrete_input_select", "True");
			}
			else
			{
				// Clearing discrete input also drops every macro whose key starts with SET_INPUT.
				Driver.RemoveCapability("has_discrete_input_select");
				// Remove any input commands
				ArrayList removeKeys = new ArrayList();
				
				// Don't perform any removal while we're enumerating the list
				foreach(string key in Driver.CommandCodeMacros.Keys)
				{
					if (key.StartsWith("SET_INPUT"))
					{
						removeKeys.Add(key);
					}
				}

				// Perform the removal
				foreach(string key in removeKeys)
				{
					Driver.RemoveCommandMacro(key);
				}
			}

			// always need this for the bindings to be happy
			Driver.AddCapability("has_channel_up_down", "True");

			if(directStationCheckBox.Checked)
			{
				m_driver.AddCapability("has_discrete_channel_select", "True");
				// The macro's display name comes from MacroNames for the same key.
				CommandCodeMacro channel_macro = new CommandCodeMacro("SET_CHANNEL");
				channel_macro.DisplayName = MacroNames.GetDisplayName("SET_CHANNEL");
				Driver.AddCommandMacro(channel_macro, false);
			}
			else
			{
				m_driver.RemoveCapability("has_discrete_channel_select");
				Driver.RemoveCommandMacro("SET_CHANNEL");
			}

			if(checkBox_TuneUpDown.Checked)
			{
				m_driver.AddCapability("has_tune_up_down", "True");
				Driver.AddCommandCode(new CommandCode(CommandCodeId.TUNE_UP, "Tune Up"), false);
				Driver.AddCommandCode(new CommandCode(CommandCodeId.TUNE_DOWN, "Tune Down"), false);
			}
			else
			{
				m_driver.RemoveCapability("has_tune_up_down");
				Driver.RemoveCommandCode(131);
				Driver.RemoveCommandCode(132);
			}
			
			if(channelSearchingCheckBox.Checked)
			{
				m_driver.AddCapability("has_search_up_down", "True");
				Driver.AddCommandCode(new CommandCode(CommandCodeId.SEARCH_UP, "Search Up"), false);
				Driver.AddCommandCode(new CommandCode(CommandCodeId.SEARCH_DOWN, "Search Down"), false);
			}
			else
			{
				m_driver.RemoveCapability("has_search_up_down");
				Driver.RemoveCommandCode(133);
				Driver.RemoveCommandCode(134);
			}

			// Presets turns on both preset capabilities and the two preset step codes, and records
			// the counter value.
			if(presetsCheckBox.Checked)
			{
				m_driver.AddCapability("has_preset_up_down", "True");
				m_driver.AddCapability("has_discrete_preset", "True");
				Driver.AddCommandCode(new CommandCode(CommandCodeId.PRESET_UP, "Preset Up"), false);
				Driver.AddCommandCode(new CommandCode(CommandCodeId.PRESET_DOWN, "Preset Down"), false);
				// The decimal's text is stored, for example 4 becomes "4", which Int32.Parse reads
				// back on the next display.
				m_driver.AddCapability("preset_count", numericPresets.Value.ToString());

				// Preset macros outside the current count are removed
				ArrayList staleKeys = new ArrayList();
				// With a count of 3, SET_PRESET_0, SET_PRESET_1 and SET_PRESET_2 are kept, and
				// SET_PRESET_3 or SET_PRESET_10 are collected for removal. Any other key starting
				// with SET_PRESET is also removed.
				foreach(string key in Driver.CommandCodeMacros.Keys)
				{
					if (key.StartsWith("SET_PRESET"))
					{
						bool keep = false;
						for(int j = 0; j < numericPresets.Value; j++)
						{
							if (key == string.Format("SET_PRESET_{0}", j))
								keep = true;
						}
						if (!keep)
							staleKeys.Add(key);
					}
				}
				foreach(string key in staleKeys)
				{
					Driver.RemoveCommandMacro(key);
				}

				// Creates macros SET_PRESET_0 through count minus one. With a count of 0 none are
				// created, so the pruning above leaves no preset macros.
				for(int i = 0; i < numericPresets.Value; i++)
				{
					string name = string.Format("SET_PRESET_{0}", i );
					CommandCodeMacro preset_macro = new CommandCodeMacro(name);
					// MacroNames receives the key together with text such as "Preset 2" for index
					// 2.
					preset_macro.DisplayName = MacroNames.GetDisplayName(name, "Preset " + i);
					Driver.AddCommandMacro(preset_macro, false);
				}
			}
			else
			{
				m_driver.RemoveCapability("has_preset_up_down");
				m_driver.RemoveCapability("has_discrete_preset");
				Driver.RemoveCommandCode(135);
				Driver.RemoveCommandCode(136);
				// preset_count is kept with the value "0" instead of being removed.
				m_driver.AddCapability("preset_count", "0");

				ArrayList removeKeys = new ArrayList();
				
				// Don't perform any removal while we're enumerating the list
				foreach(string key in Driver.CommandCodeMacros.Keys)
				{
					if (key.StartsWith("SET_PRESET"))
					{
						removeKeys.Add(key);
					}
				}

				// Perform the removal
				foreach(string key in removeKeys)
				{
					Driver.RemoveCommandMacro(key);
				}
			}
			
			// The keypad, AM/FM toggle and symbol codes are added on every validation, whatever
			// the boxes say.
			Driver.AddCommandCode(new CommandCode(CommandCodeId.NUMBER_0, "Number 0"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.NUMBER_1, "Number 1"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.NUMBER_2, "Number 2"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.NUMBER_3, "Number 3"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.NUMBER_4, "Number 4"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.NUMBER_5, "Number 5"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.NUMBER_6, "Number 6"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.NUMBER_7, "Number 7"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.NUMBER_8, "Number 8"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.NUMBER_9, "Number 9"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.TOGGLE_AM_FM, "Toggle AM/FM"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.DASH, "-"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.ASTERISK, "*"), false);
			Driver.AddCommandCode(new CommandCode(CommandCodeId.POUND, "#"), false);

			// Returns true on every path, so no choice on this page is rejected.
			return true;
		}

		/// <summary>
		/// The counter keeps its value while disabled, but OnValidateArguments reads it only when
		/// Presets is checked.
		/// </summary>
		private void presetsCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (presetsCheckBox.Checked)
				numericPresets.Enabled = true;
			else
				numericPresets.Enabled = false;
		}

		private void label6_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
