/*
 * A WinForms user control lets a designer pick a blind or louver command for a driver, and reports
 * each choice through CodeItemChanged. On load it asks the driver what the hardware supports,
 * hides the options it lacks, fills the preset lists, and checks and reports a default open
 * command. The plain radio buttons hold a Command member name in their Tag, which is parsed on
 * click. Level and preset choices take a command from a fixed index in the driver's list and put
 * the chosen number into its description text. The CurrentCommand setter keeps enabled only the
 * input that belongs to the selected command.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace blindV2
{
	public class CommandsControl : UserControl, ICodeItemControl
	{
		#region Member Fields

		private IContainer components;

		/// <summary>
		/// Supplies the capability flags, current levels and the command list that the handlers
		/// index into.
		/// </summary>
		private readonly Driver m_driver;
		/// <summary>
		/// Backing field; assign through CurrentCommand so the enabled state of the inputs follows
		/// it.
		/// </summary>
		private Command m_CurrentCommand;

		#endregion

		public CommandsControl(Driver driver)
		{
			InitializeComponent();

			m_driver = driver;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblBlind = new System.Windows.Forms.Label();
			this.radioClose = new System.Windows.Forms.RadioButton();
			this.radioOpen = new System.Windows.Forms.RadioButton();
			this.radioStop = new System.Windows.Forms.RadioButton();
			this.radioToggle = new System.Windows.Forms.RadioButton();
			this.radioLevel = new System.Windows.Forms.RadioButton();
			this.radioPreset = new System.Windows.Forms.RadioButton();
			this.numericUpDownLevel = new System.Windows.Forms.NumericUpDown();
			this.comboBoxPreset = new System.Windows.Forms.ComboBox();
			this.comboBoxLouverPreset = new System.Windows.Forms.ComboBox();
			this.numericUpDownLouverLevel = new System.Windows.Forms.NumericUpDown();
			this.radioButtonLouverPreset = new System.Windows.Forms.RadioButton();
			this.radioButtonLouverLevel = new System.Windows.Forms.RadioButton();
			this.radioButtonToggleLouvers = new System.Windows.Forms.RadioButton();
			this.radioButtonStopLouvers = new System.Windows.Forms.RadioButton();
			this.radioButtonLouversClose = new System.Windows.Forms.RadioButton();
			this.radioLouverOpen = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLouverLevel)).BeginInit();
			this.SuspendLayout();
			//
			// lblBlind
			//
			this.lblBlind.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblBlind.Location = new System.Drawing.Point(24, 8);
			this.lblBlind.Name = "lblBlind";
			this.lblBlind.Size = new System.Drawing.Size(40, 16);
			this.lblBlind.TabIndex = 5;
			this.lblBlind.Text = "Blind:";
			//
			// radioClose
			//
			this.radioClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioClose.Location = new System.Drawing.Point(24, 49);
			this.radioClose.Name = "radioClose";
			this.radioClose.Size = new System.Drawing.Size(85, 18);
			this.radioClose.TabIndex = 100;
			this.radioClose.Tag = "BLINDS_CLOSE";
			this.radioClose.Text = "Close Blinds";
			this.radioClose.Click += new System.EventHandler(this.radioCommand_Click);
			//
			// radioOpen
			//
			this.radioOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioOpen.Location = new System.Drawing.Point(24, 25);
			this.radioOpen.Name = "radioOpen";
			this.radioOpen.Size = new System.Drawing.Size(85, 18);
			this.radioOpen.TabIndex = 97;
			this.radioOpen.Tag = "BLINDS_OPEN";
			this.radioOpen.Text = "Open Blinds";
			this.radioOpen.Click += new System.EventHandler(this.radioCommand_Click);
			//
			// radioStop
			//
			this.radioStop.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioStop.Location = new System.Drawing.Point(24, 98);
			this.radioStop.Name = "radioStop";
			this.radioStop.Size = new System.Drawing.Size(75, 15);
			this.radioStop.TabIndex = 103;
			this.radioStop.Tag = "BLINDS_STOP";
			this.radioStop.Text = "Stop Blinds";
			this.radioStop.Click += new System.EventHandler(this.radioCommand_Click);
			//
			// radioToggle
			//
			this.radioToggle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioToggle.Location = new System.Drawing.Point(24, 73);
			this.radioToggle.Name = "radioToggle";
			this.radioToggle.Size = new System.Drawing.Size(85, 19);
			this.radioToggle.TabIndex = 106;
			this.radioToggle.Tag = "BLINDS_TOGGLE";
			this.radioToggle.Text = "Toggle Blinds";
			this.radioToggle.Click += new System.EventHandler(this.radioCommand_Click);
			//
			// radioLevel
			//
			this.radioLevel.AutoSize = true;
			this.radioLevel.Location = new System.Drawing.Point(24, 121);
			this.radioLevel.Name = "radioLevel";
			this.radioLevel.Size = new System.Drawing.Size(108, 17);
			this.radioLevel.TabIndex = 107;
			this.radioLevel.TabStop = true;
			this.radioLevel.Tag = "BLINDS_GOTO_LEVEL";
			this.radioLevel.Text = "Goto Blinds Level";
			this.radioLevel.UseVisualStyleBackColor = true;
			this.radioLevel.Click += new System.EventHandler(this.radioLevel_Click);
			//
			// radioPreset
			//
			this.radioPreset.AutoSize = true;
			this.radioPreset.Location = new System.Drawing.Point(24, 145);
			this.radioPreset.Name = "radioPreset";
			this.radioPreset.Size = new System.Drawing.Size(112, 17);
			this.radioPreset.TabIndex = 108;
			this.radioPreset.TabStop = true;
			this.radioPreset.Tag = "BLINDS_GOTO_PRESET";
			this.radioPreset.Text = "Goto Blinds Preset";
			this.radioPreset.UseVisualStyleBackColor = true;
			this.radioPreset.Click += new System.EventHandler(this.radioPreset_Click);
			//
			// numericUpDownLevel
			//
			this.numericUpDownLevel.Location = new System.Drawing.Point(143, 119);
			this.numericUpDownLevel.Name = "numericUpDownLevel";
			this.numericUpDownLevel.Size = new System.Drawing.Size(111, 20);
			this.numericUpDownLevel.TabIndex = 109;
			this.numericUpDownLevel.ValueChanged += new System.EventHandler(this.numericUpDownLevel_ValueChanged);
			//
			// comboBoxPreset
			//
			this.comboBoxPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPreset.FormattingEnabled = true;
			this.comboBoxPreset.Location = new System.Drawing.Point(143, 146);
			this.comboBoxPreset.Name = "comboBoxPreset";
			this.comboBoxPreset.Size = new System.Drawing.Size(111, 21);
			this.comboBoxPreset.TabIndex = 110;
			this.comboBoxPreset.SelectedIndexChanged += new System.EventHandler(this.comboBoxPreset_SelectedIndexChanged);
			//
			// comboBoxLouverPreset
			//
			this.comboBoxLouverPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLouverPreset.FormattingEnabled = true;
			this.comboBoxLouverPreset.Location = new System.Drawing.Point(143, 313);
			this.comboBoxLouverPreset.Name = "comboBoxLouverPreset";
			this.comboBoxLouverPreset.Size = new System.Drawing.Size(111, 21);
			this.comboBoxLouverPreset.TabIndex = 118;
			this.comboBoxLouverPreset.SelectedIndexChanged += new System.EventHandler(this.comboBoxLouverPreset_SelectedIndexChanged);
			//
			// numericUpDownLouverLevel
			//
			this.numericUpDownLouverLevel.Location = new System.Drawing.Point(143, 286);
			this.numericUpDownLouverLevel.Name = "numericUpDownLouverLevel";
			this.numericUpDownLouverLevel.Size = new System.Drawing.Size(111, 20);
			this.numericUpDownLouverLevel.TabIndex = 117;
			this.numericUpDownLouverLevel.ValueChanged += new System.EventHandler(this.numericUpDownLouverLevel_ValueChanged);
			//
			// radioButtonLouverPreset
			//
			this.radioButtonLouverPreset.AutoSize = true;
			this.radioButtonLouverPreset.Location = new System.Drawing.Point(24, 312);
			this.radioButtonLouverPreset.Name = "radioButtonLouverPreset";
			this.radioButtonLouverPreset.Size = new System.Drawing.Size(117, 17);
			this.radioButtonLouverPreset.TabIndex = 116;
			this.radioButtonLouverPreset.TabStop = true;
			this.radioButtonLouverPreset.Tag = "LOUVERS_GOTO_PRESET";
			this.radioButtonLouverPreset.Text = "Goto Louver Preset";
			this.radioButtonLouverPreset.UseVisualStyleBackColor = true;
			this.radioButtonLouverPreset.Click += new System.EventHandler(this.radioButtonLouverPreset_Click);
			//
			// radioButtonLouverLevel
			//
			this.radioButtonLouverLevel.AutoSize = true;
			this.radioButtonLouverLevel.Location = new System.Drawing.Point(24, 288);
			this.radioButtonLouverLevel.Name = "radioButtonLouverLevel";
			this.radioButtonLouverLevel.Size = new System.Drawing.Size(113, 17);
			this.radioButtonLouverLevel.TabIndex = 115;
			this.radioButtonLouverLevel.TabStop = true;
			this.radioButtonLouverLevel.Tag = "LOUVERS_GOTO_LEVEL";
			this.radioButtonLouverLevel.Text = "Goto Louver Level";
			this.radioButtonLouverLevel.UseVisualStyleBackColor = true;
			this.radioButtonLouverLevel.Click += new System.EventHandler(this.radioButtonLouverLevel_Click);
			//
			// radioButtonToggleLouvers
			//
			this.radioButtonToggleLouvers.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonToggleLouvers.Location = new System.Drawing.Point(24, 240);
			this.radioButtonToggleLouvers.Name = "radioButtonToggleLouvers";
			this.radioButtonToggleLouvers.Size = new System.Drawing.Size(100, 19);
			this.radioButtonToggleLouvers.TabIndex = 114;
			this.radioButtonToggleLouvers.Tag = "LOUVERS_TOGGLE";
			this.radioButtonToggleLouvers.Text = "Toggle Louvers";
			this.radioButtonToggleLouvers.Click += new System.EventHandler(this.radioCommand_Click);
			//
			// radioButtonStopLouvers
			//
			this.radioButtonStopLouvers.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonStopLouvers.Location = new System.Drawing.Point(24, 265);
			this.radioButtonStopLouvers.Name = "radioButtonStopLouvers";
			this.radioButtonStopLouvers.Size = new System.Drawing.Size(100, 15);
			this.radioButtonStopLouvers.TabIndex = 113;
			this.radioButtonStopLouvers.Tag = "LOUVERS_STOP";
			this.radioButtonStopLouvers.Text = "Stop Louvers";
			this.radioButtonStopLouvers.Click += new System.EventHandler(this.radioCommand_Click);
			//
			// radioButtonLouversClose
			//
			this.radioButtonLouversClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonLouversClose.Location = new System.Drawing.Point(24, 216);
			this.radioButtonLouversClose.Name = "radioButtonLouversClose";
			this.radioButtonLouversClose.Size = new System.Drawing.Size(85, 18);
			this.radioButtonLouversClose.TabIndex = 112;
			this.radioButtonLouversClose.Tag = "LOUVERS_CLOSE";
			this.radioButtonLouversClose.Text = "Close Louvers";
			this.radioButtonLouversClose.Click += new System.EventHandler(this.radioCommand_Click);
			//
			// radioLouverOpen
			//
			this.radioLouverOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioLouverOpen.Location = new System.Drawing.Point(24, 192);
			this.radioLouverOpen.Name = "radioLouverOpen";
			this.radioLouverOpen.Size = new System.Drawing.Size(85, 18);
			this.radioLouverOpen.TabIndex = 111;
			this.radioLouverOpen.Tag = "LOUVERS_OPEN";
			this.radioLouverOpen.Text = "Open Louvers";
			this.radioLouverOpen.Click += new System.EventHandler(this.radioCommand_Click);
			//
			// CommandsControl
			//
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.comboBoxLouverPreset);
			this.Controls.Add(this.numericUpDownLouverLevel);
			this.Controls.Add(this.radioButtonLouverPreset);
			this.Controls.Add(this.radioButtonLouverLevel);
			this.Controls.Add(this.radioButtonToggleLouvers);
			this.Controls.Add(this.radioButtonStopLouvers);
			this.Controls.Add(this.radioButtonLouversClose);
			this.Controls.Add(this.radioLouverOpen);
			this.Controls.Add(this.comboBoxPreset);
			this.Controls.Add(this.numericUpDownLevel);
			this.Controls.Add(this.radioPreset);
			this.Controls.Add(this.radioLevel);
			this.Controls.Add(this.radioToggle);
			this.Controls.Add(this.radioStop);
			this.Controls.Add(this.radioClose);
			this.Controls.Add(this.radioOpen);
			this.Controls.Add(this.lblBlind);
			this.Name = "CommandsControl";
			this.Size = new System.Drawing.Size(286, 415);
			this.Load += new System.EventHandler(this.CommandsControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLouverLevel)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Send

		/// <summary>
		/// Raises CodeItemChanged with the command's own description; does nothing when there is no
		/// subscriber.
		/// </summary>
		private void Send(DriverCommand command)
		{
			if (CodeItemChanged != null)
			{
				CodeItemChanged(CodeItemType.Command, command.RawDescription, command.Data);
			}
		}

		/// <summary>
		/// Sends caller-built text instead of the raw description, used once the INTEGER
		/// placeholder has been replaced with a value.
		/// </summary>
		private void Send(DriverCommand command, string text)
		{
			if (CodeItemChanged != null)
			{
				CodeItemChanged(CodeItemType.Command, text, command.Data);
			}
		}

		#endregion

		#region Events

		private void CommandsControl_Load(object sender, EventArgs e)
		{
			// The capability flags below are read only after this call.
			m_driver.EnsureInitialized();

			if (m_driver.HasBlinds)
			{
				this.radioOpen.Visible = true;
				this.radioClose.Visible = true;
				this.radioToggle.Visible = true;
				// Stop stays hidden unless the driver reports it can stop blinds.
				this.radioStop.Visible = m_driver.CanBlindsStop;

				if (m_driver.CanSetBlindsLevels)
				{
					this.radioLevel.Visible = true;
					this.numericUpDownLevel.Visible = true;
					// A changed Value raises ValueChanged, which runs DoBlindsLevel and sends a
					// level command before the default command below is sent.
					this.numericUpDownLevel.Value = m_driver.CurrentBlindLevel;
				}
				else
				{
					this.radioLevel.Visible = false;
					this.numericUpDownLevel.Visible = false;
				}

				if (m_driver.HasBlindsPresets)
				{
					this.radioPreset.Visible = true;
					this.comboBoxPreset.Visible = true;

					// Setting SelectedIndex to 0 inside the populate method raises
					// SelectedIndexChanged, so a preset command is sent here too; the default send
					// at the end comes last.
					PopualateBlindsPresets();
				}
				else
				{
					this.radioPreset.Visible = false;
					this.comboBoxPreset.Visible = false;
				}
			}
			else
			{
				this.radioOpen.Visible = false;
				this.radioClose.Visible = false;
				this.radioToggle.Visible = false;
				this.radioStop.Visible = false;
				this.radioLevel.Visible = false;
				this.numericUpDownLevel.Visible = false;
				this.radioPreset.Visible = false;
				this.comboBoxPreset.Visible = false;
            }

			if (m_driver.HasLouvers)
			{
				this.radioLouverOpen.Visible = true;
				this.radioButtonLouversClose.Visible = true;
				this.radioButtonToggleLouvers.Visible = true;
				this.radioButtonStopLouvers.Visible = m_driver.CanLouversStop;

				if (m_driver.CanSetLouversLevels)
				{
					this.radioButtonLouverLevel.Visible = true;
					this.numericUpDownLouverLevel.Visible = true;
					this.numericUpDownLouverLevel.Value = m_driver.CurrentLouverLevel;
				}
				else
				{
					this.radioButtonLouverLevel.Visible = false;
					this.numericUpDownLouverLevel.Visible = false;
				}

				if (m_driver.HasLouversPresets)
				{
					this.radioButtonLouverPreset.Visible = true;
					this.comboBoxLouverPreset.Visible = true;

					PopualateLouverPresets();
				}
				else
				{
					this.radioButtonLouverPreset.Visible = false;
					this.comboBoxLouverPreset.Visible = false;
				}
			}
			else
			{
				this.radioLouverOpen.Visible = false;
				this.radioButtonLouversClose.Visible = false;
				this.radioButtonToggleLouvers.Visible = false;
				this.radioButtonStopLouvers.Visible = false;
				this.radioButtonLouverLevel.Visible = false;
				this.numericUpDownLouverLevel.Visible = false;
				this.radioButtonLouverPreset.Visible = false;
				this.comboBoxLouverPreset.Visible = false;
			}

			// Blinds take precedence for the default; with neither blinds nor louvers nothing is
			// checked or sent and CurrentCommand keeps its default value.
			if (m_driver.HasBlinds)
			{
				this.radioOpen.Checked = true;
				CurrentCommand = Command.BLINDS_OPEN;
				// The command list is indexed by the enum's integer value, so its order must match
				// the Command enum.
				Send(m_driver.Commands[(int) CurrentCommand]);
			}
			else if (m_driver.HasLouvers)
			{
				this.radioLouverOpen.Checked = true;
				CurrentCommand = Command.LOUVERS_OPEN;
				Send(m_driver.Commands[(int)CurrentCommand]);
			}
		}

		/// <summary>
		/// Entries are numbered from 1, so combo index 0 stands for preset 1, as DoBlindsPreset
		/// adds one to the index.
		/// </summary>
		private void PopualateBlindsPresets()
		{
			comboBoxPreset.Items.Clear();

			if (m_driver.HasBlindsPresets)
			{
				for (int i = 1; i <= m_driver.BlindPresetCount; i++)
				{
					string presetName = "Blinds Preset " + i;
					this.comboBoxPreset.Items.Add(presetName);
				}
				comboBoxPreset.SelectedIndex = 0;
			}
		}
		private void PopualateLouverPresets()
		{
			comboBoxLouverPreset.Items.Clear();

			if (m_driver.HasLouversPresets)
			{
				for (int i = 1; i <= m_driver.LouverPresetCount; i++)
				{
					string presetName = "Louvers Preset " + i;
					this.comboBoxLouverPreset.Items.Add(presetName);
				}
				comboBoxLouverPreset.SelectedIndex = 0;
			}
		}
		/// <summary>
		/// Each assignment re-enables only the level box or preset combo that matches the new
		/// command, and disables the other three.
		/// </summary>
		private Command CurrentCommand
		{
			get
			{
				return m_CurrentCommand;
			}
			set
			{
				m_CurrentCommand = value;

				this.numericUpDownLevel.Enabled = (m_CurrentCommand == Command.BLINDS_GOTO_LEVEL);
				this.comboBoxPreset.Enabled = (m_CurrentCommand == Command.BLINDS_GOTO_PRESET);
				this.numericUpDownLouverLevel.Enabled = (m_CurrentCommand == Command.LOUVERS_GOTO_LEVEL);
				this.comboBoxLouverPreset.Enabled = (m_CurrentCommand == Command.LOUVERS_GOTO_PRESET);
			}
		}

		private void radioCommand_Click(object sender, EventArgs e)
		{
			RadioButton radioButton = sender as RadioButton;

			// The Tag must hold a Command member name spelled exactly; Enum.Parse throws on
			// anything else, and on a null Tag the ToString call fails.
			CurrentCommand = (Command) Enum.Parse(typeof(Command), radioButton.Tag.ToString());
			Send(m_driver.Commands[(int) CurrentCommand]);
		}

		private void radioLevel_Click(object sender, EventArgs e)
		{
			CurrentCommand = Command.BLINDS_GOTO_LEVEL;
			DoBlindsLevel();
		}

		/// <summary>
		/// Fires on programmatic changes as well, for example when the load handler sets the
		/// current level.
		/// </summary>
		private void numericUpDownLevel_ValueChanged(object sender, EventArgs e)
		{
			DoBlindsLevel();
		}

		private void DoBlindsLevel()
		{
			// Index 5 is fixed here rather than taken from CurrentCommand.
			DriverCommand command = m_driver.Commands[5];

			string value = numericUpDownLevel.Value.ToString();
			// Every INTEGER in the description is replaced; for a level of 40 the text shows 40
			// where the placeholder was.
			string text = command.RawDescription.Replace("INTEGER", value);
			command.AddStaticParameter("LEVEL", "INTEGER", value);

			Send(command, text);
		}

		private void radioPreset_Click(object sender, EventArgs e)
		{
			CurrentCommand = Command.BLINDS_GOTO_PRESET;
			DoBlindsPreset();
		}
		private void comboBoxPreset_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DoBlindsPreset();
		}
		private void DoBlindsPreset()
		{
			DriverCommand command = m_driver.Commands[4];

			// Preset numbers are one-based; SelectedIndex 2 gives the value "3".
			string value = (comboBoxPreset.SelectedIndex + 1).ToString();
			string text = command.RawDescription.Replace("INTEGER", value);
			command.AddStaticParameter("PRESET", "INTEGER", value);

			Send(command, text);
		}

		private void radioButtonLouverLevel_Click(object sender, System.EventArgs e)
		{
			CurrentCommand = Command.LOUVERS_GOTO_LEVEL;
			DoLouverLevel();
		}

		private void numericUpDownLouverLevel_ValueChanged(object sender, System.EventArgs e)
		{
			DoLouverLevel();
		}

		private void DoLouverLevel()
		{
			// Works like DoBlindsLevel but uses the louver level box and command index 11.
			DriverCommand command = m_driver.Commands[11];

			string value = numericUpDownLouverLevel.Value.ToString();
			string text = command.RawDescription.Replace("INTEGER", value);
			command.AddStaticParameter("LEVEL", "INTEGER", value);

			Send(command, text);
		}

		private void radioButtonLouverPreset_Click(object sender, System.EventArgs e)
		{
			CurrentCommand = Command.LOUVERS_GOTO_PRESET;
			DoLouverPreset();
		}

		private void comboBoxLouverPreset_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DoLouverPreset();
		}
		private void DoLouverPreset()
		{
			// Works like DoBlindsPreset, using index 10 and the louver preset combo.
			DriverCommand command = m_driver.Commands[10];

			string value = (comboBoxLouverPreset.SelectedIndex + 1).ToString();
			string text = command.RawDescription.Replace("INTEGER", value);
			command.AddStaticParameter("PRESET", "INTEGER", value);

			Send(command, text);
		}

		#endregion

		#region Controls

		private Label lblBlind;
		private RadioButton radioClose;
		private RadioButton radioOpen;
		private RadioButton radioStop;
		private RadioButton radioToggle;
		private RadioButton radioLevel;
		private RadioButton radioPreset;
		private NumericUpDown numericUpDownLevel;
		private ComboBox comboBoxPreset;
		private ComboBox comboBoxLouverPreset;
		private NumericUpDown numericUpDownLouverLevel;
		private RadioButton radioButtonLouverPreset;
		private RadioButton radioButtonLouverLevel;
		private RadioButton radioButtonToggleLouvers;
		private RadioButton radioButtonStopLouvers;
		private RadioButton radioButtonLouversClose;
		private RadioButton radioLouverOpen;

		#endregion

		#region ICodeItemControl Members

		/// <summary>
		/// Subscribers receive the item type, the display text and the command's data each time a
		/// choice is made.
		/// </summary>
		public event CodeItemChangedEventHandler CodeItemChanged; 
		#endregion
	}
}
