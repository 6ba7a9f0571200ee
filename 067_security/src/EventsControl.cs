/*
 * A panel of radio buttons, each tagged with the name of an Event member. Selecting one parses the
 * tag into that enum, looks up the driver's event at that index, and raises EventItemChanged with
 * the event's id and raw description. On load it queries partition info, optionally relabels and
 * retags some buttons, then checks the default button and fires its handler so a selection is
 * reported at once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;

using Quasario.Designer.Interfaces;

namespace security
{
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		private System.Windows.Forms.RadioButton radioAlarm;
		private System.Windows.Forms.RadioButton radioDisarmed;
		private System.Windows.Forms.RadioButton radioAlarmClear;
		private System.Windows.Forms.RadioButton radioArmed;
		private System.Windows.Forms.RadioButton radioPartitionState;
		private System.Windows.Forms.RadioButton radioArmFailed;
		private System.Windows.Forms.RadioButton radioDisarmFailed;
		private System.ComponentModel.Container components = null;
		
		readonly Driver m_driver = null;
		private System.Windows.Forms.RadioButton rb_EmergencyTriggered;
		private System.Windows.Forms.RadioButton rb_ArmStatusChanged;

		public event EventItemChangedEventHandler EventItemChanged;

		RadioButton m_DefaultButton = null;

		public EventsControl(Driver driver)
		{
			InitializeComponent();
			m_driver = driver;

			// If the relabelling on load runs, this button's tag becomes HOME before it is
			// reported.
			m_DefaultButton = radioArmed;
		}

		/// <summary>
		/// Protected Dispose function.  Called whenever the control is being
		/// destroyed.
		/// </summary>
		/// <param name="disposing">Whether we are being disposed explicitly.</param>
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
			this.radioAlarm = new System.Windows.Forms.RadioButton();
			this.radioDisarmed = new System.Windows.Forms.RadioButton();
			this.radioAlarmClear = new System.Windows.Forms.RadioButton();
			this.radioArmed = new System.Windows.Forms.RadioButton();
			this.radioPartitionState = new System.Windows.Forms.RadioButton();
			this.radioArmFailed = new System.Windows.Forms.RadioButton();
			this.radioDisarmFailed = new System.Windows.Forms.RadioButton();
			this.rb_EmergencyTriggered = new System.Windows.Forms.RadioButton();
			this.rb_ArmStatusChanged = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// radioAlarm
			// 
			this.radioAlarm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.radioAlarm.BackColor = System.Drawing.Color.White;
			this.radioAlarm.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioAlarm.Location = new System.Drawing.Point(16, 15);
			this.radioAlarm.Name = "radioAlarm";
			this.radioAlarm.Size = new System.Drawing.Size(272, 24);
			this.radioAlarm.TabIndex = 19;
			this.radioAlarm.Tag = "ALARM";
			this.radioAlarm.Text = "Alarm";
			this.radioAlarm.UseVisualStyleBackColor = false;
			this.radioAlarm.Click += new System.EventHandler(this.EventRadio_click);
			// 
			// radioDisarmed
			// 
			this.radioDisarmed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.radioDisarmed.BackColor = System.Drawing.Color.White;
			this.radioDisarmed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioDisarmed.Location = new System.Drawing.Point(16, 79);
			this.radioDisarmed.Name = "radioDisarmed";
			this.radioDisarmed.Size = new System.Drawing.Size(272, 24);
			this.radioDisarmed.TabIndex = 21;
			this.radioDisarmed.Tag = "DISARMED";
			this.radioDisarmed.Text = "Disarmed";
			this.radioDisarmed.UseVisualStyleBackColor = false;
			this.radioDisarmed.Click += new System.EventHandler(this.EventRadio_click);
			// 
			// radioAlarmClear
			// 
			this.radioAlarmClear.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.radioAlarmClear.BackColor = System.Drawing.Color.White;
			this.radioAlarmClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioAlarmClear.Location = new System.Drawing.Point(16, 47);
			this.radioAlarmClear.Name = "radioAlarmClear";
			this.radioAlarmClear.Size = new System.Drawing.Size(272, 24);
			this.radioAlarmClear.TabIndex = 22;
			this.radioAlarmClear.Tag = "ALARM_CLEAR";
			this.radioAlarmClear.Text = "Alarm Clear";
			this.radioAlarmClear.UseVisualStyleBackColor = false;
			this.radioAlarmClear.Click += new System.EventHandler(this.EventRadio_click);
			// 
			// radioArmed
			// 
			this.radioArmed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.radioArmed.BackColor = System.Drawing.Color.White;
			this.radioArmed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioArmed.Location = new System.Drawing.Point(16, 111);
			this.radioArmed.Name = "radioArmed";
			this.radioArmed.Size = new System.Drawing.Size(272, 24);
			this.radioArmed.TabIndex = 23;
			this.radioArmed.Tag = "ARMED";
			this.radioArmed.Text = "Armed";
			this.radioArmed.UseVisualStyleBackColor = false;
			this.radioArmed.Click += new System.EventHandler(this.EventRadio_click);
			// 
			// radioPartitionState
			// 
			this.radioPartitionState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.radioPartitionState.BackColor = System.Drawing.Color.White;
			this.radioPartitionState.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioPartitionState.Location = new System.Drawing.Point(16, 143);
			this.radioPartitionState.Name = "radioPartitionState";
			this.radioPartitionState.Size = new System.Drawing.Size(272, 24);
			this.radioPartitionState.TabIndex = 24;
			this.radioPartitionState.Tag = "PARTITION_STATE_CHANGED";
			this.radioPartitionState.Text = "Partition State Changed";
			this.radioPartitionState.UseVisualStyleBackColor = false;
			this.radioPartitionState.Click += new System.EventHandler(this.EventRadio_click);
			// 
			// radioArmFailed
			// 
			this.radioArmFailed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.radioArmFailed.BackColor = System.Drawing.Color.White;
			this.radioArmFailed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioArmFailed.Location = new System.Drawing.Point(16, 175);
			this.radioArmFailed.Name = "radioArmFailed";
			this.radioArmFailed.Size = new System.Drawing.Size(272, 24);
			this.radioArmFailed.TabIndex = 25;
			this.radioArmFailed.Tag = "ARM_FAILED";
			this.radioArmFailed.Text = "Arm Failed";
			this.radioArmFailed.UseVisualStyleBackColor = false;
			this.radioArmFailed.Click += new System.EventHandler(this.EventRadio_click);
			// 
			// radioDisarmFailed
			// 
			this.radioDisarmFailed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.radioDisarmFailed.BackColor = System.Drawing.Color.White;
			this.radioDisarmFailed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioDisarmFailed.Location = new System.Drawing.Point(16, 207);
			this.radioDisarmFailed.Name = "radioDisarmFailed";
			this.radioDisarmFailed.Size = new System.Drawing.Size(272, 24);
			this.radioDisarmFailed.TabIndex = 26;
			this.radioDisarmFailed.Tag = "DISARM_FAILED";
			this.radioDisarmFailed.Text = "Disarm Failed";
			this.radioDisarmFailed.UseVisualStyleBackColor = false;
			this.radioDisarmFailed.Click += new System.EventHandler(this.EventRadio_click);
			// 
			// rb_EmergencyTriggered
			// 
			this.rb_EmergencyTriggered.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.rb_EmergencyTriggered.BackColor = System.Drawing.Color.White;
			this.rb_EmergencyTriggered.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rb_EmergencyTriggered.Location = new System.Drawing.Point(16, 239);
			this.rb_EmergencyTriggered.Name = "rb_EmergencyTriggered";
			this.rb_EmergencyTriggered.Size = new System.Drawing.Size(272, 24);
			this.rb_EmergencyTriggered.TabIndex = 27;
			this.rb_EmergencyTriggered.Tag = "EMERGENCY_TRIGGERED";
			this.rb_EmergencyTriggered.Text = "Emergency Triggered";
			this.rb_EmergencyTriggered.UseVisualStyleBackColor = false;
			this.rb_EmergencyTriggered.Click += new System.EventHandler(this.EventRadio_click);
			// 
			// rb_ArmStatusChanged
			// 
			this.rb_ArmStatusChanged.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.rb_ArmStatusChanged.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rb_ArmStatusChanged.Location = new System.Drawing.Point(16, 271);
			this.rb_ArmStatusChanged.Name = "rb_ArmStatusChanged";
			this.rb_ArmStatusChanged.Size = new System.Drawing.Size(272, 24);
			this.rb_ArmStatusChanged.TabIndex = 28;
			this.rb_ArmStatusChanged.Tag = "ARM_STATUS_CHANGED";
			this.rb_ArmStatusChanged.Text = "Arm Status Changed";
			this.rb_ArmStatusChanged.UseVisualStyleBackColor = false;
			this.rb_ArmStatusChanged.Click += new System.EventHandler(this.EventRadio_click);
			// 
			// EventsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.rb_ArmStatusChanged);
			this.Controls.Add(this.rb_EmergencyTriggered);
			this.Controls.Add(this.radioDisarmFailed);
			this.Controls.Add(this.radioArmFailed);
			this.Controls.Add(this.radioPartitionState);
			this.Controls.Add(this.radioArmed);
			this.Controls.Add(this.radioAlarmClear);
			this.Controls.Add(this.radioDisarmed);
			this.Controls.Add(this.radioAlarm);
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size(328, 314);
			this.Load += new System.EventHandler(this.EventsControl_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void Send(DriverEvent Event)
		{
			// With no subscriber, a selection is silently dropped.
			if (EventItemChanged != null)
				EventItemChanged((int)Event.ID, Event.RawDescription);
		}

		private void EventsControl_Load(object sender, EventArgs e)
		{
			m_driver.QueryPartitionInfo(false);

			if (!m_driver.UseCoolUI)
				EmulateOldlyMoldyUI();

			m_DefaultButton.Checked = true;
			// The handler only reads the sender, so a null EventArgs is acceptable.
			EventRadio_click(m_DefaultButton, null);
		}

		private void EventRadio_click(object sender, EventArgs e)
		{
			RadioButton SenderRB = sender as RadioButton;

			if (SenderRB != null)
			{
				// Enum.Parse throws if a tag does not name an Event member, so every tag must
				// match the enum exactly.
				Event WhichEvent = (Event)Enum.Parse(typeof(Event), SenderRB.Tag.ToString());
				Send(m_driver.Events[(int)WhichEvent]);
			}
		}

		private void EmulateOldlyMoldyUI()
		{
			// Changing a Tag changes which driver event the click handler looks up.
			radioArmed.Text = "Home";
			radioArmed.Tag = "HOME";
			this.radioPartitionState.Text = "Away";
			this.radioPartitionState.Tag = "AWAY";
			this.radioArmFailed.Text = "Trouble";
			this.radioArmFailed.Tag = "TROUBLE";
			this.radioDisarmFailed.Visible = false;
			this.rb_EmergencyTriggered.Visible = false;
		}

	}
}
