/*
 * Lets the user build a driver condition that compares an output's volume with a number or checks
 * its mute state, and reports each rebuilt condition through the CodeItemChanged event. Loading
 * fills the output list with two entries, picks default selections and ends by building the volume
 * condition. Radio clicks and changes to any combo box or the number box rebuild a
 * DriverConditional from the current selections and hand it, with a "While " or "If " prefixed
 * text, to subscribers. The code item type is fixed at construction and shared by every build.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

// This control is the collection of conditionals available for this driver.

namespace dranetec
{
	public class ConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		/// <summary>
		/// Set to null by the parameterless constructor.
		/// </summary>
		private readonly Driver m_driver;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox listOutputs;
		private System.Windows.Forms.Label CurVolumeLabel;
		private Quasario.Common.Driver.C4Button radioVolume;
		private System.Windows.Forms.ComboBox comboVolume;
		private System.Windows.Forms.NumericUpDown numericVolume;
		private System.Windows.Forms.ComboBox MuteStateCombo;
		private System.Windows.Forms.Label CurMuteLabel;
		private Quasario.Common.Driver.C4Button radioMute;

		/// <summary>
		/// Decides the text prefix in Prepend and is passed as the first argument to every
		/// subscriber.
		/// </summary>
		private readonly CodeItemType m_type;
		/// <summary>
		/// Explicit backing field so Send can check for subscribers and invoke them directly.
		/// </summary>
		private CodeItemChangedEventHandler m_handlerCodeItemChanged;
		public event CodeItemChangedEventHandler CodeItemChanged { 
			add { m_handlerCodeItemChanged = (CodeItemChangedEventHandler)Delegate.Combine(m_handlerCodeItemChanged, value); }
			remove { m_handlerCodeItemChanged = (CodeItemChangedEventHandler)Delegate.Remove(m_handlerCodeItemChanged, value); }
		}

		// supported driver conditionals
		string[] CompareTypeStrings = {
										"EQUAL to ", 
										"NOT EQUAL to ", 
										"LESS than ", 
										"LESS than or EQUAL to ", 
										"GREATER than ", 
										"GREATER than or EQUAL to " 
								   };

		/// <summary>
		/// Driver-side constructor
		/// </summary>
		public ConditionalsControl()
		{
			// Required for Windows.Forms Class Composition Designer support
			this.m_driver = null;
			// The designer-side constructor always produces Conditional items.
			this.m_type = CodeItemType.Conditional;
			InitializeComponent();
		}

		/// <summary>
		/// Parent-side constructor
		/// </summary>
		/// <param name="driver">Target driver</param>
		/// <param name="type">CodeItemType</param>
		public ConditionalsControl(Driver driver, CodeItemType type)
		{
			this.m_driver = driver;
			this.m_type = type;
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not from finalization.
			if( disposing )
			{
				if (components != null) 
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConditionalsControl));
            this.label1 = new System.Windows.Forms.Label();
            this.listOutputs = new System.Windows.Forms.ComboBox();
            this.CurVolumeLabel = new System.Windows.Forms.Label();
            this.radioVolume = new Quasario.Common.Driver.C4Button();
            this.comboVolume = new System.Windows.Forms.ComboBox();
            this.numericVolume = new System.Windows.Forms.NumericUpDown();
            this.MuteStateCombo = new System.Windows.Forms.ComboBox();
            this.CurMuteLabel = new System.Windows.Forms.Label();
            this.radioMute = new Quasario.Common.Driver.C4Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericVolume)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(44, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 16);
            this.label1.TabIndex = 129;
            this.label1.Text = "Outputs";
            // 
            // listOutputs
            // 
            this.listOutputs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listOutputs.Location = new System.Drawing.Point(124, 16);
            this.listOutputs.MaxDropDownItems = 16;
            this.listOutputs.Name = "listOutputs";
            this.listOutputs.Size = new System.Drawing.Size(112, 21);
            this.listOutputs.TabIndex = 128;
            this.listOutputs.SelectedIndexChanged += new System.EventHandler(this.listOutputs_SelectedIndexChanged);
            // 
            // CurVolumeLabel
            // 
            this.CurVolumeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurVolumeLabel.Location = new System.Drawing.Point(76, 56);
            this.CurVolumeLabel.Name = "CurVolumeLabel";
            this.CurVolumeLabel.Size = new System.Drawing.Size(104, 23);
            this.CurVolumeLabel.TabIndex = 133;
            this.CurVolumeLabel.Text = "Current Volume is";
            this.CurVolumeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioVolume
            // 
            this.radioVolume.BackColor = System.Drawing.Color.Transparent;
            this.radioVolume.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioVolume.Depress = ((System.Drawing.Image)(resources.GetObject("radioVolume.Depress")));
            this.radioVolume.Disabled = ((System.Drawing.Image)(resources.GetObject("radioVolume.Disabled")));
            this.radioVolume.Hover = ((System.Drawing.Image)(resources.GetObject("radioVolume.Hover")));
            this.radioVolume.Image = ((System.Drawing.Image)(resources.GetObject("radioVolume.Image")));
            this.radioVolume.Location = new System.Drawing.Point(44, 56);
            this.radioVolume.Name = "radioVolume";
            this.radioVolume.Normal = ((System.Drawing.Image)(resources.GetObject("radioVolume.Normal")));
            this.radioVolume.Selected = ((System.Drawing.Image)(resources.GetObject("radioVolume.Selected")));
            this.radioVolume.Size = new System.Drawing.Size(24, 24);
            this.radioVolume.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioVolume.Style = Quasario.Common.Driver.C4Style.Radio;
            this.radioVolume.TabIndex = 132;
            this.radioVolume.Tag = "CurrentVolume_radio";
            this.radioVolume.Click += new System.EventHandler(this.radioVolume_Click);
            // 
            // comboVolume
            // 
            this.comboVolume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboVolume.Items.AddRange(new object[] {
            "=",
            "!=",
            "<",
            "<=",
            ">",
            ">="});
            this.comboVolume.Location = new System.Drawing.Point(188, 56);
            this.comboVolume.Name = "comboVolume";
            this.comboVolume.Size = new System.Drawing.Size(56, 21);
            this.comboVolume.TabIndex = 130;
            this.comboVolume.SelectedIndexChanged += new System.EventHandler(this.comboVolume_SelectedIndexChanged);
            // 
            // numericVolume
            // 
            this.numericVolume.Location = new System.Drawing.Point(268, 56);
            this.numericVolume.Name = "numericVolume";
            this.numericVolume.Size = new System.Drawing.Size(56, 20);
            this.numericVolume.TabIndex = 131;
            this.numericVolume.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericVolume.ValueChanged += new System.EventHandler(this.numericVolume_ValueChanged);
            // 
            // MuteStateCombo
            // 
            this.MuteStateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MuteStateCombo.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.MuteStateCombo.Location = new System.Drawing.Point(252, 96);
            this.MuteStateCombo.Name = "MuteStateCombo";
            this.MuteStateCombo.Size = new System.Drawing.Size(72, 21);
            this.MuteStateCombo.TabIndex = 136;
            this.MuteStateCombo.SelectedIndexChanged += new System.EventHandler(this.MuteStateCombo_SelectedIndexChanged);
            // 
            // CurMuteLabel
            // 
            this.CurMuteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CurMuteLabel.Location = new System.Drawing.Point(76, 96);
            this.CurMuteLabel.Name = "CurMuteLabel";
            this.CurMuteLabel.Size = new System.Drawing.Size(136, 23);
            this.CurMuteLabel.TabIndex = 135;
            this.CurMuteLabel.Text = "Current Mute State is";
            this.CurMuteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioMute
            // 
            this.radioMute.BackColor = System.Drawing.Color.Transparent;
            this.radioMute.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioMute.Depress = ((System.Drawing.Image)(resources.GetObject("radioMute.Depress")));
            this.radioMute.Disabled = ((System.Drawing.Image)(resources.GetObject("radioMute.Disabled")));
            this.radioMute.Hover = ((System.Drawing.Image)(resources.GetObject("radioMute.Hover")));
            this.radioMute.Image = ((System.Drawing.Image)(resources.GetObject("radioMute.Image")));
            this.radioMute.Location = new System.Drawing.Point(44, 96);
            this.radioMute.Name = "radioMute";
            this.radioMute.Normal = ((System.Drawing.Image)(resources.GetObject("radioMute.Normal")));
            this.radioMute.Selected = ((System.Drawing.Image)(resources.GetObject("radioMute.Selected")));
            this.radioMute.Size = new System.Drawing.Size(24, 24);
            this.radioMute.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioMute.Style = Quasario.Common.Driver.C4Style.Radio;
            this.radioMute.TabIndex = 134;
            this.radioMute.Tag = "CurrentMute_radio";
            this.radioMute.Click += new System.EventHandler(this.radioMute_Click);
            // 
            // ConditionalsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.MuteStateCombo);
            this.Controls.Add(this.CurMuteLabel);
            this.Controls.Add(this.radioMute);
            this.Controls.Add(this.CurVolumeLabel);
            this.Controls.Add(this.radioVolume);
            this.Controls.Add(this.comboVolume);
            this.Controls.Add(this.numericVolume);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listOutputs);
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size(368, 200);
            this.Load += new System.EventHandler(this.ConditionalsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericVolume)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion

		/// <summary>
		/// While gives "While " plus RawDescription; any other type gives "If " plus
		/// RawDescription.
		/// </summary>
		private string Prepend(DriverConditional conditional)
		{
			return (m_type == CodeItemType.While ? "While " : "If ") + conditional.RawDescription;
		}

		// send data as string and object
		private void Send(DriverConditional conditional, string text)
		{
			// A null conditional, or no subscribers, means nothing is sent.
			if (conditional == null)
				return;
			// Subscribers get the type, the display text and the conditional's Data.
			if (m_handlerCodeItemChanged != null)
				m_handlerCodeItemChanged( m_type, text, conditional.Data );
		}

		// control loaded, set parameters
		private void ConditionalsControl_Load(object sender, System.EventArgs e)
		{
			listOutputs.ResetText();
            // The ids 4000 and 4001 become the OUTPUT parameter of every built condition.
            OutputSelection mOutSelect = new OutputSelection(4000, "Speaker", null);
            listOutputs.Items.Add(mOutSelect);
            listOutputs.SelectedItem = mOutSelect;
            mOutSelect = new OutputSelection(4001, "Stereo", null);
            listOutputs.Items.Add(mOutSelect);
			listOutputs.SelectedIndex = 0;
			// Setting these defaults raises their change handlers, so volume and then mute
			// conditions may be sent here; the explicit radioVolume_Click below runs last so the
			// volume row ends up active and its condition is the last one sent.
			comboVolume.SelectedItem = this.comboVolume.Items[0];
			MuteStateCombo.SelectedItem = this.MuteStateCombo.Items[0];
            radioVolume.Checked = true;
            radioVolume_Click(null, null);
		}

		// current volume UI
		private void radioVolume_Click(object sender, System.EventArgs e)
		{
            // Only the volume row stays editable while this condition is active.
            MuteStateCombo.Enabled = false;
            comboVolume.Enabled = true;
            numericVolume.Enabled = true;

            OutputSelection selectedOutput = (OutputSelection)this.listOutputs.SelectedItem;
            Conditional condition = Conditional.CONDITION_UNKNOWN;
            string desc = "";
            string val = null;

            // Combo index follows the item order "=", "!=", "<", "<=", ">", ">=", so index 4 (">")
            // gives CURRENT_VOLUME_GT.
            switch (this.comboVolume.SelectedIndex)
            {
                case 0:
                    condition = Conditional.CURRENT_VOLUME_EQ;
                    break;
                case 1:
                    condition = Conditional.CURRENT_VOLUME_NEQ;
                    break;
                case 2:
                    condition = Conditional.CURRENT_VOLUME_LT;
                    break;
                case 3:
                    condition = Conditional.CURRENT_VOLUME_LTE;
                    break;
                case 4:
                    condition = Conditional.CURRENT_VOLUME_GT;
                    break;
                case 5:
                    condition = Conditional.CURRENT_VOLUME_GTE;
                    break;
                default:
                    condition = Conditional.CONDITION_UNKNOWN;
                    break;
            }
            // With index 1 and value 1 the text ends "is NOT EQUAL to 1", since CompareTypeStrings
            // uses the same order as the combo items.
            desc = String.Format("Volume on Speaker Point->{0} is ", this.listOutputs.Text);
            desc += this.CompareTypeStrings[this.comboVolume.SelectedIndex];
            desc += this.numericVolume.Value.ToString();
            val = this.numericVolume.Value.ToString();
            // The condition name is used as both the first and third argument.
            DriverConditional conditional = new DriverConditional(condition.ToString(), desc, condition.ToString());
            // LEVEL carries the number box value as text and OUTPUT the selected output id, for
            // example "4001".
            conditional.AddStaticParameter("LEVEL", "INTEGER", val);
            conditional.AddStaticParameter("OUTPUT", "INTEGER", selectedOutput.id.ToString());
            Send(conditional, Prepend(conditional));
		}

		// mute state UI
		private void radioMute_Click(object sender, System.EventArgs e)
		{
            MuteStateCombo.Enabled = true;
            comboVolume.Enabled = false;
            numericVolume.Enabled = false;
            OutputSelection selectedOutput = (OutputSelection)this.listOutputs.SelectedItem;
            Conditional condition = Conditional.CONDITION_UNKNOWN;
            string desc = "";
            
            // Index 0 ("Off") gives MUTE_IS_OFF; any other index gives MUTE_IS_ON.
            if (this.MuteStateCombo.SelectedIndex == 0)
            {
                condition = Conditional.MUTE_IS_OFF;
                desc = String.Format("Mute on Speaker Point->{0} is Off", this.listOutputs.Text);
            }
            else
            {
                condition = Conditional.MUTE_IS_ON;
                desc = String.Format("Mute on Speaker Point->{0} is On", this.listOutputs.Text);
            }
            
            DriverConditional conditional = new DriverConditional(condition.ToString(), desc, condition.ToString());
            // A mute condition carries only the output, no level.
            conditional.AddStaticParameter("OUTPUT", "INTEGER", selectedOutput.id.ToString());
            Send(conditional, Prepend(conditional));
		}

		// value or comparison changed
		private void comboVolume_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Rebuilding through the click handler also makes the volume row the active one again.
			radioVolume_Click( sender, e );
		}
		private void numericVolume_ValueChanged(object sender, System.EventArgs e)
		{
			radioVolume_Click( sender, e );
		}
		private void MuteStateCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Rebuilding through the click handler also makes the mute row the active one again.
			radioMute_Click( sender, e );
		}
		/// <summary>
		/// If neither radio is checked, changing the output sends nothing.
		/// </summary>
		private void listOutputs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Rebuild the condition of whichever row is active for the newly chosen output.
			if (radioMute.Checked)
				radioMute_Click( sender, e );
			else if (radioVolume.Checked)
				radioVolume_Click( sender, e );
		}

	}
}
