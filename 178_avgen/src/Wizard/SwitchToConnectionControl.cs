/*
 * Panel that lets the user choose how the driver switches one input to one output: either a single
 * command code picked from a combo box, or a macro. The constructor fills the combo with every
 * command code the driver has and derives the macro name from the connection ids. If that macro
 * already exists, the constructor preselects the matching mode and code. The owning page reads
 * MacroName, MacroFlag and SwitchCode when it validates.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Client;

namespace av_gen.Wizard
{
	public class SwitchToConnectionControl : System.Windows.Forms.Panel
	{
		private System.Windows.Forms.Label m_description;
		private System.Windows.Forms.RadioButton m_codeButton;
		private System.Windows.Forms.ComboBox m_irCombo;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private Driver m_driver;
		public AudioVideoConnection Input;
		public AudioVideoConnection	Output;
		private System.Windows.Forms.RadioButton m_macroButton;
		/// <summary>
		/// Set in the constructor and never changed afterwards; the page uses it as the key into
		/// Driver.CommandCodeMacros.
		/// </summary>
		private string macroName;
		
		public SwitchToConnectionControl(Driver driver, AudioVideoConnection input, AudioVideoConnection output)
		{
			// This call is required by the Win Form Designer.
			InitializeComponent();
			this.m_driver = driver;
			this.Input = input;
            this.Output = output;

			int outputID = 0;
			int inputID = 0;
			ArrayList codes = new ArrayList();
			foreach (CommandCode code in driver.CommandCodes.Values)
			{
				m_irCombo.Items.Add(code);
				codes.Add(code.ID);
			}
			// Only the last two decimal digits of a connection id are used, so id 203 gives 3;
			// audio is preferred when a connection has both halves.
			if (input.IsAudio())
				inputID = input.AudioConnection.ID % 100;
			else if (input.IsVideo())
				inputID = input.VideoConnection.ID % 100;


            if (this.Output != null)
            {
                if (output.IsAudio())
                    outputID = output.AudioConnection.ID % 100;
                else if (output.IsVideo())
                    outputID = output.VideoConnection.ID % 100;

                // Example: output id 105 and input id 203 give "SET_OUTPUT_INPUT_5_3"; the label
                // names only the output.
                macroName = string.Format("SET_OUTPUT_INPUT_{0}_{1}", outputID, inputID);
                this.m_description.Text = string.Format("to output {1}", Input.Name, Output.Name);
                }
            else if (this.Output == null && m_driver.Proxies.Contains("receiver") || m_driver.Proxies.Contains("avswitch") || m_driver.Proxies.Contains("aswitch") || m_driver.Proxies.Contains("amplifier"))
                {
                outputID = 0;
                macroName = string.Format("SET_OUTPUT_INPUT_{0}_{1}", outputID, inputID);
                this.m_description.Text = string.Format("to output {1}", Input.Name, "Undefined");
                }
            else  //input only
                {
                    macroName = string.Format("SET_INPUT_{0}", inputID);
                }

                if (driver.CommandCodeMacros.Contains(macroName))
                {
                    CommandCodeMacro macro = driver.CommandCodeMacros[macroName];
                    int macroCount = 0;
                    CommandCode savedCode = null;
                    // Counts only CommandCode entries in the macro; other entry types are ignored,
                    // and savedCode ends as the last code found.
                    foreach (object o in macro.Codes)
                    {
                        if (o is CommandCode)
                        {
                            savedCode = o as CommandCode;
                            macroCount++;
                        }
                    }
                    // More than one code can't be shown in the single combo, so macro mode is
                    // selected and the combo keeps no selection.
                    if (macroCount > 1)
                    {
                        this.m_macroButton.Checked = true;
                        return;
                    }
                    else if (macroCount <= 1)
                    {
                        this.m_codeButton.Checked = true;
                        if (savedCode != null)
                        {
                            // Matched by ID, not by reference; if no item has that ID, the combo
                            // keeps no selection.
                            foreach (CommandCode code in this.m_irCombo.Items)
                            {
                                if (code.ID == savedCode.ID)
                                {
                                    this.m_irCombo.SelectedItem = code;
                                    break;
                                }
                            }
                        }
                    }
                }
        }
		/// <summary> 
		/// Clean up any resources being used.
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
            this.m_description = new System.Windows.Forms.Label();
            this.m_codeButton = new System.Windows.Forms.RadioButton();
            this.m_irCombo = new System.Windows.Forms.ComboBox();
            this.m_macroButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // m_description
            // 
            this.m_description.BackColor = System.Drawing.Color.Transparent;
            this.m_description.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_description.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_description.Location = new System.Drawing.Point(0, 0);
            this.m_description.Name = "m_description";
            this.m_description.Size = new System.Drawing.Size(480, 23);
            this.m_description.TabIndex = 0;
            this.m_description.Text = "Description";
            this.m_description.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_codeButton
            // 
            this.m_codeButton.Checked = true;
            this.m_codeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_codeButton.Location = new System.Drawing.Point(32, 25);
            this.m_codeButton.Name = "m_codeButton";
            this.m_codeButton.Size = new System.Drawing.Size(88, 24);
            this.m_codeButton.TabIndex = 1;
            this.m_codeButton.TabStop = true;
            this.m_codeButton.Text = "Code";
            this.m_codeButton.Click += new System.EventHandler(this.OnClickCode);
            // 
            // m_irCombo
            // 
            this.m_irCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_irCombo.Location = new System.Drawing.Point(156, 25);
            this.m_irCombo.Name = "m_irCombo";
            this.m_irCombo.Size = new System.Drawing.Size(144, 26);
            this.m_irCombo.Sorted = true;
            this.m_irCombo.TabIndex = 2;
            this.m_irCombo.SelectedIndexChanged += new System.EventHandler(this.OnComboSelectedIndexChanged);
            // 
            // m_macroButton
            // 
            this.m_macroButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_macroButton.Location = new System.Drawing.Point(32, 61);
            this.m_macroButton.Name = "m_macroButton";
            this.m_macroButton.TabIndex = 0;
            this.m_macroButton.Text = "Macro";
            this.m_macroButton.Click += new System.EventHandler(this.OnClickMacro);
            // 
            // SwitchToConnectionControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_macroButton);
            this.Controls.Add(this.m_irCombo);
            this.Controls.Add(this.m_codeButton);
            this.Controls.Add(this.m_description);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Size = new System.Drawing.Size(480, 96);
            this.ResumeLayout(false);

		}
		#endregion

		private void OnComboSelectedIndexChanged(object sender, System.EventArgs e)
		{

		}


		public string MacroName
		{
			get
			{
				return this.macroName;
			}
		}

		public bool MacroFlag
		{
			get
			{
				return this.m_macroButton.Checked;
			}
		}

		public CommandCode SwitchCode
		{
			get
			{
				// Null when nothing is selected in the combo, which the page treats as no code to
				// store.
				return m_irCombo.SelectedItem as CommandCode;
			}
		}

		/// <summary>
		/// Code mode enables the combo; macro mode disables it.
		/// </summary>
		private void OnClickCode(object sender, System.EventArgs e)
		{
			m_irCombo.Enabled = true;
		}
		private void OnClickMacro(object sender, System.EventArgs e)
		{
			m_irCombo.Enabled = false;
		}



	}
}
