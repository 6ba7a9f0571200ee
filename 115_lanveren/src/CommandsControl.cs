/*
 * An editor panel that turns the chosen radio button and scene into one driver action and reports
 * it through CodeItemChanged as a description plus command XML. The scene combo is bound to the
 * agent's cached scene list. It is rebuilt whenever the agent reports a scene added or deleted,
 * with those callbacks moved onto the UI thread. Every radio button and combo change leads into
 * CommandChanged, which rebuilds the action from the current state each time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;

namespace lanveren
{
	public class CommandsControl : UserControl, ICodeItemControl
	{
		private readonly Agent m_agent;
		private IContainer components;
		private RadioButton m_wakeupButton;
		private RadioButton m_goodnightButton;
		private ComboBox m_sceneCombo;
		private RadioButton m_resetButton;
		private RadioButton m_disableAllWakeupsBtn;
		private RadioButton m_enableAllWakeupsBtn;
		private RadioButton m_disableWakeupBtn;
		private RadioButton m_enableWakeupBtn;
		private Label label1;
		public event CodeItemChangedEventHandler CodeItemChanged;

		/// <summary>
		/// Subscribing here means the agent keeps a reference to this control until Dispose removes
		/// the handlers.
		/// </summary>
		public CommandsControl(Agent agent)
		{
			InitializeComponent();
			m_agent = agent;
			m_agent.SceneAdded += OnSceneAdded;
			m_agent.SceneDeleted += OnSceneDeleted;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
			m_agent.SceneAdded -= OnSceneAdded;
			m_agent.SceneDeleted -= OnSceneDeleted;
		}

		private void OnLoad(object sender, EventArgs e)
		{
			PopulateComboBox();
			// Reset All is offered only when the driver reports hospitality mode as active.
			m_resetButton.Visible = m_agent.CheckForHospitalityAgent();
		}

		private void PopulateComboBox()
		{
			// Reset the datasource always
			m_sceneCombo.DataSource = null;
			// GetScenes returns the same list instance every time, and assigning an unchanged
			// DataSource does not refresh the combo. Clearing it first forces the rebind, so added
			// or removed scenes appear.
			m_sceneCombo.DataSource = m_agent.GetScenes();
			
			// Set default to first scene
			if (m_sceneCombo.Items.Count > 0)
			{
				// Selecting index 0 fires SelectedIndexChanged, so an action is reported for the
				// first scene straight away.
				m_sceneCombo.SelectedIndex = 0;
			}
		}

		private void OnSceneAdded(Scene scene)
		{
			// Must invoke, because this is running on different thread
			if (InvokeRequired)
			{
				BeginInvoke(new SceneAddedEventHandler(OnSceneAdded), new object[] { scene });
				return;
			}
			PopulateComboBox();
		}

		private void OnSceneDeleted(Scene scene)
		{
			// Must invoke, because this is running on different thread
			if (InvokeRequired)
			{
				BeginInvoke(new SceneDeletedEventHandler(OnSceneDeleted), new object[] { scene });
				return;
			}
			PopulateComboBox();
		}

		/// <summary>
		/// Nothing is built unless something is listening. With wakeup checked and scene Id 7 in
		/// room Kitchen, the action is EXECUTE_WAKEUP with OwnerId 7, sceneid 7 and the text
		/// "Execute wakeup in Kitchen".
		/// </summary>
		private void CommandChanged()
		{
			if (CodeItemChanged != null)
			{
				var scene = m_sceneCombo.SelectedItem as Scene;
				
				if (m_wakeupButton.Checked || m_goodnightButton.Checked)
				{
					if (scene != null)
					{
						var commandName = m_wakeupButton.Checked ? "EXECUTE_WAKEUP" : "EXECUTE_GOODNIGHT";
						DriverCommand command = new DriverCommand(0, commandName, "");
						command.OwnerType = "agent";
						command.OwnerId = scene.Id;
						command.AddStaticParameter("sceneid", "INTEGER", scene.Id.ToString());
						string description = string.Format("Execute {0} in {1}", (m_wakeupButton.Checked ? "wakeup" : "goodnight"), scene.RoomName);
						CodeItemChanged(CodeItemType.Action, description, command.Data);
					}
					else
					{
						// With no scene selected, a wakeup or goodnight choice reports a null
						// description and null data, which clears the action.
						CodeItemChanged(CodeItemType.Action, null, null);
					}
				}
				else if (m_resetButton.Checked)
				{
					var command = new DriverCommand(0, "RESET_ALL", "");
					string description = "Reset all Wakeup and Goodnight settings";
					CodeItemChanged(CodeItemType.Action, description, command.Data);
				}
				else if (m_enableWakeupBtn.Checked || m_disableWakeupBtn.Checked)
				{
					// Enabling or disabling one wakeup sends ROOMID rather than sceneid. With no
					// scene selected, nothing is reported at all.
					if (scene != null)
					{
						string commandName = m_enableWakeupBtn.Checked ? "ENABLE_WAKEUP" : "DISABLE_WAKEUP";
						string enableOrDisable = m_enableWakeupBtn.Checked ? "Enable" : "Disable";
						string description = string.Format("{0} Wakeup in {1}", enableOrDisable, scene.RoomName);
						var command = new DriverCommand(commandName, description);
						command.OwnerType = "agent";
						command.OwnerId = scene.Id;
						command.AddStaticParameter("ROOMID", scene.RoomId);
						CodeItemChanged(CodeItemType.Action, description, command.Data);
					}
				}
				else if (m_enableAllWakeupsBtn.Checked || m_disableAllWakeupsBtn.Checked)
				{
					string commandName = m_enableAllWakeupsBtn.Checked ? "ENABLE_ALL_WAKEUPS" : "DISABLE_ALL_WAKEUPS";
					string description = m_enableAllWakeupsBtn.Checked ? "Enable all Wakeups" : "Disable all Wakeups";
					// Enable all and disable all carry no owner and no parameters.
					var command = new DriverCommand(0, commandName, description);
					CodeItemChanged(CodeItemType.Action, description, command.Data);
				}
			}
		}

		/// <summary>
		/// CheckedChanged fires both for the button being checked and for the one being unchecked,
		/// so one click can run CommandChanged twice. Because it reads the current state each time,
		/// the last call wins.
		/// </summary>
		private void OnRadioButtonCheckChanged(object sender, EventArgs e)
		{
			CommandChanged();
		}

		private void OnComboSelectionChanged(object sender, EventArgs e)
		{
			CommandChanged();
		}

		private void m_enableWakeup_CheckedChanged(object sender, EventArgs e)
		{
			CommandChanged();
		}

		private void m_disableWakeup_CheckedChanged(object sender, EventArgs e)
		{
			CommandChanged();
		}

		private void m_enableAllWakeupsBtn_CheckedChanged(object sender, EventArgs e)
		{
			CommandChanged();
		}

		private void m_disableAllWakeupsBtn_CheckedChanged(object sender, EventArgs e)
		{
			CommandChanged();
		}

		/// <summary>
		/// Designer layout. Each radio button's CheckedChanged and the combo's SelectedIndexChanged
		/// lead to CommandChanged, and Load runs OnLoad.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_wakeupButton = new RadioButton();
			this.m_goodnightButton = new RadioButton();
			this.m_sceneCombo = new ComboBox();
			this.m_resetButton = new RadioButton();
			this.m_disableAllWakeupsBtn = new RadioButton();
			this.m_enableAllWakeupsBtn = new RadioButton();
			this.m_disableWakeupBtn = new RadioButton();
			this.m_enableWakeupBtn = new RadioButton();
			this.label1 = new Label();
			this.SuspendLayout();
			// 
			// m_wakeupButton
			// 
			this.m_wakeupButton.FlatStyle = FlatStyle.System;
			this.m_wakeupButton.Location = new Point(13, 14);
			this.m_wakeupButton.Name = "m_wakeupButton";
			this.m_wakeupButton.Size = new Size(117, 24);
			this.m_wakeupButton.TabIndex = 0;
			this.m_wakeupButton.TabStop = true;
			this.m_wakeupButton.Text = "Execute Wakeup in ";
			this.m_wakeupButton.UseVisualStyleBackColor = true;
			this.m_wakeupButton.CheckedChanged += new EventHandler(this.OnRadioButtonCheckChanged);
			// 
			// m_goodnightButton
			// 
			this.m_goodnightButton.FlatStyle = FlatStyle.System;
			this.m_goodnightButton.Location = new Point(13, 45);
			this.m_goodnightButton.Name = "m_goodnightButton";
			this.m_goodnightButton.Size = new Size(127, 18);
			this.m_goodnightButton.TabIndex = 1;
			this.m_goodnightButton.TabStop = true;
			this.m_goodnightButton.Text = "Execute Goodnight in ";
			this.m_goodnightButton.UseVisualStyleBackColor = true;
			this.m_goodnightButton.CheckedChanged += new EventHandler(this.OnRadioButtonCheckChanged);
			// 
			// m_sceneCombo
			// 
			this.m_sceneCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.m_sceneCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_sceneCombo.FormattingEnabled = true;
			this.m_sceneCombo.Location = new Point(146, 60);
			this.m_sceneCombo.Name = "m_sceneCombo";
			this.m_sceneCombo.Size = new Size(180, 21);
			this.m_sceneCombo.TabIndex = 3;
			this.m_sceneCombo.SelectedIndexChanged += new EventHandler(this.OnComboSelectionChanged);
			// 
			// m_resetButton
			// 
			this.m_resetButton.FlatStyle = FlatStyle.System;
			this.m_resetButton.Location = new Point(13, 210);
			this.m_resetButton.Name = "m_resetButton";
			this.m_resetButton.Size = new Size(80, 18);
			this.m_resetButton.TabIndex = 4;
			this.m_resetButton.TabStop = true;
			this.m_resetButton.Text = "Reset All";
			this.m_resetButton.UseVisualStyleBackColor = true;
			this.m_resetButton.CheckedChanged += new EventHandler(this.OnRadioButtonCheckChanged);
			// 
			// m_disableAllWakeupsBtn
			// 
			this.m_disableAllWakeupsBtn.FlatStyle = FlatStyle.System;
			this.m_disableAllWakeupsBtn.Location = new Point(13, 180);
			this.m_disableAllWakeupsBtn.Name = "m_disableAllWakeupsBtn";
			this.m_disableAllWakeupsBtn.Size = new Size(200, 18);
			this.m_disableAllWakeupsBtn.TabIndex = 6;
			this.m_disableAllWakeupsBtn.TabStop = true;
			this.m_disableAllWakeupsBtn.Text = "Disable All Wakeups";
			this.m_disableAllWakeupsBtn.UseVisualStyleBackColor = true;
			this.m_disableAllWakeupsBtn.CheckedChanged += new EventHandler(this.m_disableAllWakeupsBtn_CheckedChanged);
			// 
			// m_enableAllWakeupsBtn
			// 
			this.m_enableAllWakeupsBtn.FlatStyle = FlatStyle.System;
			this.m_enableAllWakeupsBtn.Location = new Point(13, 150);
			this.m_enableAllWakeupsBtn.Name = "m_enableAllWakeupsBtn";
			this.m_enableAllWakeupsBtn.Size = new Size(200, 18);
			this.m_enableAllWakeupsBtn.TabIndex = 5;
			this.m_enableAllWakeupsBtn.TabStop = true;
			this.m_enableAllWakeupsBtn.Text = "Enable All Wakeups";
			this.m_enableAllWakeupsBtn.UseVisualStyleBackColor = true;
			this.m_enableAllWakeupsBtn.CheckedChanged += new EventHandler(this.m_enableAllWakeupsBtn_CheckedChanged);
			// 
			// m_disableWakeupBtn
			// 
			this.m_disableWakeupBtn.FlatStyle = FlatStyle.System;
			this.m_disableWakeupBtn.Location = new Point(13, 101);
			this.m_disableWakeupBtn.Name = "m_disableWakeupBtn";
			this.m_disableWakeupBtn.Size = new Size(127, 18);
			this.m_disableWakeupBtn.TabIndex = 8;
			this.m_disableWakeupBtn.TabStop = true;
			this.m_disableWakeupBtn.Text = "Disable Wakeup in ";
			this.m_disableWakeupBtn.UseVisualStyleBackColor = true;
			this.m_disableWakeupBtn.CheckedChanged += new EventHandler(this.m_disableWakeup_CheckedChanged);
			// 
			// m_enableWakeupBtn
			// 
			this.m_enableWakeupBtn.FlatStyle = FlatStyle.System;
			this.m_enableWakeupBtn.Location = new Point(13, 70);
			this.m_enableWakeupBtn.Name = "m_enableWakeupBtn";
			this.m_enableWakeupBtn.Size = new Size(117, 24);
			this.m_enableWakeupBtn.TabIndex = 7;
			this.m_enableWakeupBtn.TabStop = true;
			this.m_enableWakeupBtn.Text = "Enable Wakeup in ";
			this.m_enableWakeupBtn.UseVisualStyleBackColor = true;
			this.m_enableWakeupBtn.CheckedChanged += new EventHandler(this.m_enableWakeup_CheckedChanged);
			// 
			// label1
			// 
			this.label1.BorderStyle = BorderStyle.Fixed3D;
			this.label1.Location = new Point(12, 134);
			this.label1.Name = "label1";
			this.label1.Size = new Size(314, 2);
			this.label1.TabIndex = 9;
			// 
			// CommandsControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_disableWakeupBtn);
			this.Controls.Add(this.m_enableWakeupBtn);
			this.Controls.Add(this.m_disableAllWakeupsBtn);
			this.Controls.Add(this.m_enableAllWakeupsBtn);
			this.Controls.Add(this.m_resetButton);
			this.Controls.Add(this.m_sceneCombo);
			this.Controls.Add(this.m_goodnightButton);
			this.Controls.Add(this.m_wakeupButton);
			this.Name = "CommandsControl";
			this.Size = new Size(338, 239);
			this.Load += new EventHandler(this.OnLoad);
			this.ResumeLayout(false);
		}
	}
}
