/*
 * Wizard page that asks how the driver selects one input. It shows one SwitchToConnectionControl
 * per output connection, or a single control with no output when there are none, in a scrolling
 * panel. On validation each control's answer is written back to Driver.CommandCodeMacros as a
 * macro under the name that control derived.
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
	public class SwitchToConnectionPage : DriverWizardPage
	{
		private System.ComponentModel.IContainer components;
		AudioVideoConnection m_connection;
		private System.Windows.Forms.Panel clientPanel;
		ArrayList m_outputs;
		public SwitchToConnectionPage() : this(null, null, null)
		{
		}


		public SwitchToConnectionPage(Driver driver, AudioVideoConnection connection, ArrayList outputs) : base(driver)
		{
			// This call is required by the Win Form Designer.
			InitializeComponent();
			m_connection = connection;
			m_outputs = outputs;
			this.Heading = string.Format("How do you select the input: {0}", m_connection.Name);

			// Controls are stacked top to bottom by their own Height; at the designer's 96-pixel
			// height the third output's control starts at y 192.
			int topPos = 0;
            if (m_outputs.Count > 0)
            {
                foreach (AudioVideoConnection output in m_outputs)
                {
                    SwitchToConnectionControl switchControl = new SwitchToConnectionControl(this.Driver, m_connection, output);
                    switchControl.Location = new System.Drawing.Point(0, topPos);
                    topPos += switchControl.Height;
                    clientPanel.Controls.Add(switchControl);
                }
            }
            else
            {
                // A null output makes the control use the proxy-based or input-only macro name.
                SwitchToConnectionControl switchControl = new SwitchToConnectionControl(this.Driver, m_connection, null);
                switchControl.Location = new System.Drawing.Point(0, topPos);
                topPos += switchControl.Height;
                clientPanel.Controls.Add(switchControl);
            }

        }		
		
		public override bool OnValidateArguments(bool exiting)
		{
			foreach (Control c in clientPanel.Controls)
			{
				if (c is SwitchToConnectionControl)
				{
					SwitchToConnectionControl control = c as SwitchToConnectionControl;
					string macroName = control.MacroName;
					CommandCode code = null;
					if (!control.MacroFlag)
						code = control.SwitchCode;

					//
					// IF the macro is already defined, remove it and add new macro
					//
					CommandCodeMacro macro;
					// An existing macro is taken out and the same object re-added below, so the
					// collection never holds two macros with this name and the macro keeps its
					// codes unless they are replaced.
					if (Driver.CommandCodeMacros.Contains(macroName))
					{
						macro = Driver.CommandCodeMacros[macroName];
						Driver.CommandCodeMacros.Remove(macroName);
					}
					else
					{
						macro = new CommandCodeMacro(macroName);
					}
                    if (control.Output != null)
                        macro.DisplayName = MacroNames.GetDisplayName(macroName, control.Output.Name, control.Input.Name);
                    else
                        macro.DisplayName = MacroNames.GetDisplayName(macroName, control.Input.Name);

					// Only a chosen code replaces the macro's contents; in macro mode, or with no
					// code selected, existing codes stay and a new macro stays empty.
					if (code != null)
					{
						macro.Clear();
						macro.Add(code);
					}
					Driver.CommandCodeMacros.Add(macro);
				}
			}
			// Always true, so this page never blocks leaving it.
			return true;
		}
		#region Component Designer generated code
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.clientPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // clientPanel
            // 
            this.clientPanel.AutoScroll = true;
            this.clientPanel.BackColor = System.Drawing.Color.Transparent;
            this.clientPanel.Location = new System.Drawing.Point(24, 112);
            this.clientPanel.Name = "m_clientPanel";
            this.clientPanel.Size = new System.Drawing.Size(480, 304);
            this.clientPanel.TabIndex = 1;
            // 
            // SwitchToConnectionPage
            // 
            this.Controls.Add(this.clientPanel);
            this.Name = "SwitchToConnectionPage";
            this.Controls.SetChildIndex(this.clientPanel, 0);
            this.ResumeLayout(false);

		}
		#endregion


	}

}
