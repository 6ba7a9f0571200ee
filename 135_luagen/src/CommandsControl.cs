/*
 * Lets the user choose one of a driver's generic commands, edit its parameters and report the
 * choice through CodeItemChanged. On load the combo box is filled from the driver, ordered by
 * SortOrder when the driver asks for it, and all command controls start disabled. The check-style
 * button turns those controls on or off. Each new selection rebuilds the parameter panel with one
 * editor per parameter, then sends the command only while the controls are enabled.
 * SendSelectedCommand is public, and every parameter editor is given this control.
 */
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System;
using lua_gen;
using System.Collections.Generic;
using Quasario.Common.Driver;
using System.Diagnostics;
using Quasario.Designer.Interfaces;

namespace lua_gen
{
	/// <summary>
	/// Summary description for CommandsControl.
	/// </summary>
	public class CommandsControl : System.Windows.Forms.UserControl, ICodeItemControl
	{
		
		/// <summary>
		/// Raised only from Send; with no subscriber Send does nothing.
		/// </summary>
		public event CodeItemChangedEventHandler CodeItemChanged = null;

        private readonly Driver m_driver;

        /// <summary>
        /// Needed to allow buildTime auto-generation of driver lua or class files.
        /// </summary>
        public CommandsControl() 
        {
            // m_driver stays null here, yet CommandsControl_load and ShowCurrentCommandParameters
            // both read it.
            m_driver = null;
            InitializeComponent();
        }

	    #region Constructor & Deconstructor

		public CommandsControl(Driver driver)
		{
			m_driver = driver;
			// Required for Windows Form Designer support
			InitializeComponent();
			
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

		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommandsControl));
			this.DeviceSpecificCommand_c4Button = new Quasario.Common.Driver.C4Button();
			this.DeviceSpecificCommand_label = new System.Windows.Forms.Label();
			this.CommandParameterList_panel = new System.Windows.Forms.Panel();
			this.CommandList_comboBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// DeviceSpecificCommand_c4Button
			// 
			this.DeviceSpecificCommand_c4Button.BackColor = System.Drawing.Color.Transparent;
			this.DeviceSpecificCommand_c4Button.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.DeviceSpecificCommand_c4Button.Depress = ((System.Drawing.Image)(resources.GetObject("DeviceSpecificCommand_c4Button.Depress")));
			this.DeviceSpecificCommand_c4Button.Disabled = ((System.Drawing.Image)(resources.GetObject("DeviceSpecificCommand_c4Button.Disabled")));
			this.DeviceSpecificCommand_c4Button.Hover = ((System.Drawing.Image)(resources.GetObject("DeviceSpecificCommand_c4Button.Hover")));
			this.DeviceSpecificCommand_c4Button.Image = ((System.Drawing.Image)(resources.GetObject("DeviceSpecificCommand_c4Button.Image")));
			this.DeviceSpecificCommand_c4Button.Location = new System.Drawing.Point(19, 0);
			this.DeviceSpecificCommand_c4Button.Name = "DeviceSpecificCommand_c4Button";
			this.DeviceSpecificCommand_c4Button.Normal = ((System.Drawing.Image)(resources.GetObject("DeviceSpecificCommand_c4Button.Normal")));
			this.DeviceSpecificCommand_c4Button.Selected = ((System.Drawing.Image)(resources.GetObject("DeviceSpecificCommand_c4Button.Selected")));
			this.DeviceSpecificCommand_c4Button.Size = new System.Drawing.Size(24, 24);
			this.DeviceSpecificCommand_c4Button.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.DeviceSpecificCommand_c4Button.Style = Quasario.Common.Driver.C4Style.CheckBox;
			this.DeviceSpecificCommand_c4Button.TabIndex = 0;
			this.DeviceSpecificCommand_c4Button.UseVisualStyleBackColor = false;
			this.DeviceSpecificCommand_c4Button.Click += new System.EventHandler(this.DeviceSpecificCommand_Selected);
			// 
			// DeviceSpecificCommand_label
			// 
			this.DeviceSpecificCommand_label.AutoSize = true;
			this.DeviceSpecificCommand_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DeviceSpecificCommand_label.Location = new System.Drawing.Point(47, 6);
			this.DeviceSpecificCommand_label.Name = "DeviceSpecificCommand_label";
			this.DeviceSpecificCommand_label.Size = new System.Drawing.Size(155, 13);
			this.DeviceSpecificCommand_label.TabIndex = 3;
			this.DeviceSpecificCommand_label.Text = "Device Specific Command";
			this.DeviceSpecificCommand_label.Click += new System.EventHandler(this.DeviceSpecificCommand_Selected);
			// 
			// CommandParameterList_panel
			// 
			this.CommandParameterList_panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.CommandParameterList_panel.AutoScroll = true;
			this.CommandParameterList_panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.CommandParameterList_panel.Location = new System.Drawing.Point(12, 63);
			this.CommandParameterList_panel.Name = "CommandParameterList_panel";
			this.CommandParameterList_panel.Size = new System.Drawing.Size(444, 297);
			this.CommandParameterList_panel.TabIndex = 2;
			// 
			// CommandList_comboBox
			// 
			this.CommandList_comboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.CommandList_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CommandList_comboBox.FormattingEnabled = true;
			this.CommandList_comboBox.Location = new System.Drawing.Point(12, 31);
			this.CommandList_comboBox.Name = "CommandList_comboBox";
			this.CommandList_comboBox.Size = new System.Drawing.Size(444, 21);
			this.CommandList_comboBox.TabIndex = 1;
			this.CommandList_comboBox.SelectedValueChanged += new System.EventHandler(this.CommandList_comboBox_SelectedValueChanged);
			// 
			// CommandsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.CommandList_comboBox);
			this.Controls.Add(this.CommandParameterList_panel);
			this.Controls.Add(this.DeviceSpecificCommand_label);
			this.Controls.Add(this.DeviceSpecificCommand_c4Button);
			this.Name = "CommandsControl";
			this.Size = new System.Drawing.Size(497, 375);
			this.Load += new System.EventHandler(this.CommandsControl_load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Local Variables

		private Quasario.Common.Driver.C4Button DeviceSpecificCommand_c4Button;
		private System.Windows.Forms.Label DeviceSpecificCommand_label;
		private System.Windows.Forms.Panel CommandParameterList_panel;
		private System.Windows.Forms.ComboBox CommandList_comboBox;
		private System.ComponentModel.Container components = null;

		#endregion

		#region Control Event Handlers

		private void Send(DriverCommand command)
		{
			if(CodeItemChanged != null)
                CodeItemChanged(CodeItemType.SendOperationOfSelectedCodeItem, command.RawDescription, command.Data);
		}

		private void CommandsControl_load(object sender, EventArgs e)
		{
			// With no commands the combo box stays empty and the button is disabled, so the
			// controls can never be enabled and no empty selection is ever shown or sent.
			if (m_driver.GenericCommands.Count > 0)
			{
			    if (m_driver.SortCommands)
			    {
			        // The stable sort keeps every command, and equal orders keep their driver order.
			        // Orders 2, 1, 2 show three entries, ordered 1, 2, 2.
			        foreach (CommandGeneric cmd in m_driver.GenericCommands.OrderBy(cmd => cmd.SortOrder))
			        {
			            CommandList_comboBox.Items.Add(cmd);
			        }
			    }
			    else
			    {
			        foreach (CommandGeneric cmd in m_driver.GenericCommands)
			        {
			            CommandList_comboBox.Items.Add(cmd);
			        }
			    }
                // Every command is in the combo box in both modes, so the first one is present.
                // Setting it raises SelectedValueChanged, which builds the parameter panel. Nothing
                // is sent yet, because the controls are still disabled.
                CommandList_comboBox.SelectedItem = m_driver.GenericCommands.ToArray()[0];
            }
            else
			{
				DeviceSpecificCommand_c4Button.Enabled = false;
			}
			// The button is not covered by this property, so it remains usable to turn the other
			// controls on.
			CommandsControlsEnable = false;
		}

	    private bool m_CommandsEnabled;
	    /// <summary>
	    /// Combo box, label and panel are enabled or disabled together, and SendSelectedCommand
	    /// checks the stored flag before sending.
	    /// </summary>
	    private bool CommandsControlsEnable
		{
			get { return m_CommandsEnabled; }

			set
			{
				m_CommandsEnabled = value;
				CommandList_comboBox.Enabled = value;
				DeviceSpecificCommand_label.Enabled = value;
				CommandParameterList_panel.Enabled = value;
			}
		}

		private void DeviceSpecificCommand_Selected(object sender, EventArgs e)
		{
			// Down or Pressed counts as on, and any other state turns the controls off. The
			// label's Click also lands here but only reads the button, so clicking the label
			// reapplies the button's current state.
			CommandsControlsEnable = DeviceSpecificCommand_c4Button.State == C4ButtonState.Down
									 || DeviceSpecificCommand_c4Button.State == C4ButtonState.Pressed;
			if (CommandsControlsEnable)
			{
				// The panel is rebuilt before the send, so it matches the command that is
				// reported.
				ShowCurrentCommandParameters();
				SendSelectedCommand();
			}
		}

		private void CommandList_comboBox_SelectedValueChanged(object sender, EventArgs e)
		{
			ShowCurrentCommandParameters();
			SendSelectedCommand();
		}

		public void SendSelectedCommand()
		{
			if (CommandsControlsEnable)
			{
				// Every item was added as a CommandGeneric at load; only its Command is passed on.
				var selectedItem = CommandList_comboBox.SelectedItem as CommandGeneric;
				Send(selectedItem.Command);
			}
		}


		private void ShowCurrentCommandParameters()
		{
			// Controls are collected first so their order can be reversed before they go into the
			// panel.
			ArrayList controls = new ArrayList();
			ClearParameterListPanel();
			//get  the onscreen display for the command parameters
			var command = CommandList_comboBox.SelectedItem as CommandGeneric;
			int count = command.AllParameters.Count;
			foreach (ParameterBase param in command.AllParameters)
			{
				ParameterBaseControl control = null;
                // Matching on the full type name needs the exact class, so a subclass of one of
                // these types falls through to default and gets no editor.
                switch (param.GetType().ToString())
				{
					case "lua_gen.ParameterList":
						ParameterList parameter = (param as ParameterList);

					    // For DYNAMIC_LIST, PossibleValues is replaced on every rebuild by the
					    // driver's list for this command and parameter name.
					    if (parameter.ListType == "DYNAMIC_LIST")
					    {
					        List<string> plist = m_driver.CommandParamDynamicList(command.Name, parameter.Name);
					        parameter.PossibleValues.Clear();
					        foreach (var item in plist)
					        {
					            parameter.PossibleValues.Add(new ListItem(item));
					        }
					    }
					    control = new ParameterListControl(parameter, this);
						break;

					case "lua_gen.ParameterRangedFloat":
						control = new ParameterRFloatControl((param as ParameterRangedFloat), this);
						break;

					case "lua_gen.ParameterRangedInteger":
						control = new ParameterRIntegerControl((param as ParameterRangedInteger), this);
						break;

					case "lua_gen.ParameterString":
						control = new ParameterStringControl((param as ParameterString), this);
						break;

                    case "lua_gen.ParameterColorSelector":
                        control = new ParameterColorSelectorControl((param as ParameterColorSelector), this);
                        break;

                    case "lua_gen.ParameterCustomSelect":
                        control = new ParameterCustomSelectControl((param as ParameterCustomSelect), this, m_driver);
                        break;
                    case "lua_gen.ParameterDeviceSelector":
                        control = new ParameterDeviceSelectorControl((param as ParameterDeviceSelector), this);
                        break;
                    default:
						// Unknown parameter types get no editor; the message is only written in
						// builds where Debug output is compiled in.
						System.Diagnostics.Debug.WriteLine("Bogus Parameter Type: " + param.GetType());
						break;
				}

				if (control != null)
				{
					control.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
					control.Dock = DockStyle.Top;
					controls.Add(control);
				}
			}
			
			// Reverse layout
			controls.Reverse();
			// With Dock Top, a control added later sits above earlier ones, so adding in reverse
			// puts the first parameter at the top. Tab indices count down: for A, B, C the added
			// order C, B, A gets 3, 2, 1, so A is first on screen and in tab order.
			count = controls.Count;
			foreach(ParameterBaseControl ctrl in controls)
			{
				CommandParameterList_panel.Controls.Add(ctrl);
				ctrl.TabIndex = count--;
			}
		}

		private void ClearParameterListPanel()
		{
			CommandParameterList_panel.Controls.Clear();
		}

        #endregion

    }
}
