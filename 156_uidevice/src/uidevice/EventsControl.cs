/*
 * Lets the user pick a physical button, virtual button or sensor from lists supplied by the
 * driver, together with a press/release or start/end state, and reports the matching driver event
 * through EventItemChanged. On Load it has the driver query the device setup, fills the three
 * combo boxes, selects their first entries and hides panels with nothing to offer. In each group,
 * the combo box, its Enter handler and its radio buttons all lead to one selection method. That
 * method unchecks every other group's radio buttons and sends the event found in the driver's
 * Events table at the current item's ID.
 */
using Quasario;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace uidevice
{
public class EventsControl : UserControl, IEventControl
{
    /// <summary>
    /// Raised with the chosen event's ID and raw description; with no subscriber a selection only
    /// changes the UI.
    /// </summary>
    public event EventItemChangedEventHandler EventItemChanged;

    /// <summary>
    /// The driver is read on Load and again on every selection, so it must outlive this control.
    /// </summary>
    public EventsControl(Driver driver)
	{
		InitializeComponent();
		m_driver = driver;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

    private void InitializeComponent()
    {
        pictureOff = new PictureBox();
        pictureOn = new PictureBox();
        rb_PhysicalButtonPressed = new RadioButton();
        cb_PhysicalButtons = new ComboBox();
        rb_PhysicalButtonReleased = new RadioButton();
        rb_VirtualButtonPressed = new RadioButton();
        cb_VirtualButton = new ComboBox();
        rb_VirtualButtonReleased = new RadioButton();
        this.lb_VirtualButtons = new System.Windows.Forms.Label();
        this.lb_PhysicalButtons = new System.Windows.Forms.Label();
        this.lb_Sensors = new System.Windows.Forms.Label();
        this.rb_SensorEnd = new System.Windows.Forms.RadioButton();
        this.cb_Sensors = new System.Windows.Forms.ComboBox();
        this.rb_SensorStart = new System.Windows.Forms.RadioButton();
        this.panel_PhysicalButtons = new System.Windows.Forms.Panel();
        this.panel_VirtualButtons = new System.Windows.Forms.Panel();
        this.panel_Brightness = new System.Windows.Forms.Panel();
        this.panel_Sensors = new System.Windows.Forms.Panel();
        ((System.ComponentModel.ISupportInitialize)(this.pictureOff)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureOn)).BeginInit();
        this.panel_PhysicalButtons.SuspendLayout();
        this.panel_VirtualButtons.SuspendLayout();
        this.panel_Sensors.SuspendLayout();
        this.SuspendLayout();
        // 
        // pictureOff
        // 
        this.pictureOff.Location = new System.Drawing.Point(0, 0);
        this.pictureOff.Name = "pictureOff";
        this.pictureOff.Size = new System.Drawing.Size(100, 50);
        this.pictureOff.TabIndex = 0;
        this.pictureOff.TabStop = false;
        // 
        // pictureOn
        // 
        this.pictureOn.Location = new System.Drawing.Point(0, 0);
        this.pictureOn.Name = "pictureOn";
        this.pictureOn.Size = new System.Drawing.Size(100, 50);
        this.pictureOn.TabIndex = 0;
        this.pictureOn.TabStop = false;
        // 
        // rb_PhysicalButtonPressed
        // 
        this.rb_PhysicalButtonPressed.AutoSize = true;
        this.rb_PhysicalButtonPressed.Location = new System.Drawing.Point(16, 57);
        this.rb_PhysicalButtonPressed.Name = "rb_PhysicalButtonPressed";
        this.rb_PhysicalButtonPressed.Size = new System.Drawing.Size(63, 17);
        this.rb_PhysicalButtonPressed.TabIndex = 3;
        this.rb_PhysicalButtonPressed.TabStop = true;
        this.rb_PhysicalButtonPressed.Text = "Pressed";
        this.rb_PhysicalButtonPressed.UseVisualStyleBackColor = true;
        this.rb_PhysicalButtonPressed.Click += new System.EventHandler(this.rb_PhysicalButtonPressed_Click);
        // 
        // cb_PhysicalButtons
        // 
        this.cb_PhysicalButtons.FormattingEnabled = true;
        this.cb_PhysicalButtons.Location = new System.Drawing.Point(12, 32);
        this.cb_PhysicalButtons.Name = "cb_PhysicalButtons";
        this.cb_PhysicalButtons.Size = new System.Drawing.Size(164, 21);
        this.cb_PhysicalButtons.TabIndex = 4;
        this.cb_PhysicalButtons.SelectedIndexChanged += new System.EventHandler(this.cb_PhysicalButtons_SelectedIndexChanged);
        this.cb_PhysicalButtons.Enter += new System.EventHandler(this.cb_PhysicalButtons_Enter);
        // 
        // rb_PhysicalButtonReleased
        // 
        this.rb_PhysicalButtonReleased.AutoSize = true;
        this.rb_PhysicalButtonReleased.Location = new System.Drawing.Point(95, 57);
        this.rb_PhysicalButtonReleased.Name = "rb_PhysicalButtonReleased";
        this.rb_PhysicalButtonReleased.Size = new System.Drawing.Size(70, 17);
        this.rb_PhysicalButtonReleased.TabIndex = 5;
        this.rb_PhysicalButtonReleased.TabStop = true;
        this.rb_PhysicalButtonReleased.Text = "Released";
        this.rb_PhysicalButtonReleased.UseVisualStyleBackColor = true;
        this.rb_PhysicalButtonReleased.Click +=  new System.EventHandler(this.rb_PhysicalButtonReleased_Click);
        // 
        // rb_VirtualButtonPressed
        // 
        this.rb_VirtualButtonPressed.AutoSize = true;
        this.rb_VirtualButtonPressed.Location = new System.Drawing.Point(16, 46);
        this.rb_VirtualButtonPressed.Name = "rb_VirtualButtonPressed";
        this.rb_VirtualButtonPressed.Size = new System.Drawing.Size(63, 17);
        this.rb_VirtualButtonPressed.TabIndex = 7;
        this.rb_VirtualButtonPressed.TabStop = true;
        this.rb_VirtualButtonPressed.Text = "Pressed";
        this.rb_VirtualButtonPressed.UseVisualStyleBackColor = true;
        this.rb_VirtualButtonPressed.Click += new System.EventHandler(this.rb_VirtualButtonPressed_Click);
        // 
        // cb_VirtualButton
        // 
        this.cb_VirtualButton.FormattingEnabled = true;
        this.cb_VirtualButton.Location = new System.Drawing.Point(12, 21);
        this.cb_VirtualButton.Name = "cb_VirtualButton";
        this.cb_VirtualButton.Size = new System.Drawing.Size(164, 21);
        this.cb_VirtualButton.TabIndex = 8;
        this.cb_VirtualButton.SelectedIndexChanged += new System.EventHandler(this.cb_VirtualButton_SelectedIndexChanged);
        this.cb_VirtualButton.Enter += new System.EventHandler(this.cb_VirtualButton_Enter);
        // 
        // rb_VirtualButtonReleased
        // 
        this.rb_VirtualButtonReleased.AutoSize = true;
        this.rb_VirtualButtonReleased.Location = new System.Drawing.Point(95, 46);
        this.rb_VirtualButtonReleased.Name = "rb_VirtualButtonReleased";
        this.rb_VirtualButtonReleased.Size = new System.Drawing.Size(70, 17);
        this.rb_VirtualButtonReleased.TabIndex = 9;
        this.rb_VirtualButtonReleased.TabStop = true;
        this.rb_VirtualButtonReleased.Text = "Released";
        this.rb_VirtualButtonReleased.UseVisualStyleBackColor = true;
        this.rb_VirtualButtonReleased.CheckedChanged += new System.EventHandler(this.rb_VirtualButtonReleased_CheckedChanged);
        // 
        // lb_VirtualButtons
        // 
        this.lb_VirtualButtons.AutoSize = true;
        this.lb_VirtualButtons.Location = new System.Drawing.Point(9, 3);
        this.lb_VirtualButtons.Name = "lb_VirtualButtons";
        this.lb_VirtualButtons.Size = new System.Drawing.Size(75, 13);
        this.lb_VirtualButtons.TabIndex = 10;
        this.lb_VirtualButtons.Text = "Virtual Buttons";
        this.lb_VirtualButtons.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // lb_PhysicalButtons
        // 
        this.lb_PhysicalButtons.AutoSize = true;
        this.lb_PhysicalButtons.Location = new System.Drawing.Point(9, 14);
        this.lb_PhysicalButtons.Name = "lb_PhysicalButtons";
        this.lb_PhysicalButtons.Size = new System.Drawing.Size(85, 13);
        this.lb_PhysicalButtons.TabIndex = 11;
        this.lb_PhysicalButtons.Text = "Physical Buttons";
        this.lb_PhysicalButtons.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // lb_Sensors
        // 
        this.lb_Sensors.AutoSize = true;
        this.lb_Sensors.Location = new System.Drawing.Point(9, 3);
        this.lb_Sensors.Name = "lb_Sensors";
        this.lb_Sensors.Size = new System.Drawing.Size(45, 13);
        this.lb_Sensors.TabIndex = 16;
        this.lb_Sensors.Text = "Sensors";
        this.lb_Sensors.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
        // 
        // rb_SensorEnd
        // 
        this.rb_SensorEnd.AutoSize = true;
        this.rb_SensorEnd.Location = new System.Drawing.Point(95, 46);
        this.rb_SensorEnd.Name = "rb_SensorEnd";
        this.rb_SensorEnd.Size = new System.Drawing.Size(49, 17);
        this.rb_SensorEnd.TabIndex = 14;
        this.rb_SensorEnd.TabStop = true;
        this.rb_SensorEnd.Text = "Ends";
        this.rb_SensorEnd.UseVisualStyleBackColor = true;
        this.rb_SensorEnd.Click += new System.EventHandler(this.rb_Sensor_Click);
        // 
        // cb_Sensors
        // 
        this.cb_Sensors.FormattingEnabled = true;
        this.cb_Sensors.Location = new System.Drawing.Point(12, 21);
        this.cb_Sensors.Name = "cb_Sensors";
        this.cb_Sensors.Size = new System.Drawing.Size(164, 21);
        this.cb_Sensors.TabIndex = 13;
        this.cb_Sensors.SelectedIndexChanged += new System.EventHandler(this.cb_Sensors_SelectedIndexChanged);
        this.cb_Sensors.Enter += new System.EventHandler(this.cb_Sensors_Enter);
        // 
        // rb_SensorStart
        // 
        this.rb_SensorStart.AutoSize = true;
        this.rb_SensorStart.Location = new System.Drawing.Point(16, 46);
        this.rb_SensorStart.Name = "rb_SensorStart";
        this.rb_SensorStart.Size = new System.Drawing.Size(52, 17);
        this.rb_SensorStart.TabIndex = 12;
        this.rb_SensorStart.TabStop = true;
        this.rb_SensorStart.Text = "Starts";
        this.rb_SensorStart.UseVisualStyleBackColor = true;
        this.rb_SensorStart.Click += new System.EventHandler(this.rb_Sensor_Click);
        // 
        // panel_PhysicalButtons
        // 
        this.panel_PhysicalButtons.Controls.Add(this.lb_PhysicalButtons);
        this.panel_PhysicalButtons.Controls.Add(this.rb_PhysicalButtonReleased);
        this.panel_PhysicalButtons.Controls.Add(this.cb_PhysicalButtons);
        this.panel_PhysicalButtons.Controls.Add(this.rb_PhysicalButtonPressed);
        this.panel_PhysicalButtons.Dock = System.Windows.Forms.DockStyle.Top;
        this.panel_PhysicalButtons.Location = new System.Drawing.Point(0, 0);
        this.panel_PhysicalButtons.Name = "panel_PhysicalButtons";
        this.panel_PhysicalButtons.Size = new System.Drawing.Size(223, 79);
        this.panel_PhysicalButtons.TabIndex = 17;
        // 
        // panel_VirtualButtons
        // 
        this.panel_VirtualButtons.Controls.Add(this.lb_VirtualButtons);
        this.panel_VirtualButtons.Controls.Add(this.rb_VirtualButtonReleased);
        this.panel_VirtualButtons.Controls.Add(this.cb_VirtualButton);
        this.panel_VirtualButtons.Controls.Add(this.rb_VirtualButtonPressed);
        this.panel_VirtualButtons.Dock = System.Windows.Forms.DockStyle.Top;
        this.panel_VirtualButtons.Location = new System.Drawing.Point(0, 79);
        this.panel_VirtualButtons.Name = "panel_VirtualButtons";
        this.panel_VirtualButtons.Size = new System.Drawing.Size(223, 71);
        this.panel_VirtualButtons.TabIndex = 18;
        // 
        // panel_Brightness
        // 
        this.panel_Brightness.Dock = System.Windows.Forms.DockStyle.Top;
        this.panel_Brightness.Location = new System.Drawing.Point(0, 150);
        this.panel_Brightness.Name = "panel_Brightness";
        this.panel_Brightness.Size = new System.Drawing.Size(223, 25);
        this.panel_Brightness.TabIndex = 19;
        // 
        // panel_Sensors
        // 
        this.panel_Sensors.Controls.Add(this.lb_Sensors);
        this.panel_Sensors.Controls.Add(this.rb_SensorEnd);
        this.panel_Sensors.Controls.Add(this.cb_Sensors);
        this.panel_Sensors.Controls.Add(this.rb_SensorStart);
        this.panel_Sensors.Dock = System.Windows.Forms.DockStyle.Top;
        this.panel_Sensors.Location = new System.Drawing.Point(0, 175);
        this.panel_Sensors.Name = "panel_Sensors";
        this.panel_Sensors.Size = new System.Drawing.Size(223, 75);
        this.panel_Sensors.TabIndex = 21;
        // 
        // EventsControl
        // 
        this.Controls.Add(this.panel_Sensors);
        this.Controls.Add(this.panel_Brightness);
        this.Controls.Add(this.panel_VirtualButtons);
        this.Controls.Add(this.panel_PhysicalButtons);
        this.Name = "EventsControl";
        this.Size = new System.Drawing.Size(223, 351);
        this.Load += new System.EventHandler(this.EventsControl_Load);
        ((System.ComponentModel.ISupportInitialize)(this.pictureOff)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureOn)).EndInit();
        this.panel_PhysicalButtons.ResumeLayout(false);
        this.panel_PhysicalButtons.PerformLayout();
        this.panel_VirtualButtons.ResumeLayout(false);
        this.panel_VirtualButtons.PerformLayout();
        this.panel_Sensors.ResumeLayout(false);
        this.panel_Sensors.PerformLayout();
        this.ResumeLayout(false);

    }

    private void EventsControl_Load(object sender, EventArgs e)
	{

		// Update the driver setup parameters for the current selection.
		// This will update the setup parameter list as well as querying
		// for a list of button and sensor names from the hardware.
		m_driver.QueryUIDeviceSetup(false);

		// The brightness panel has no child controls here; it is only shown or hidden by this
		// capability flag.
		panel_Brightness.Visible = m_driver.HasAdaptiveBrightness;

		//
		// Populate list of physical buttons
		//
		cb_PhysicalButtons.Items.Clear();
		foreach (PhysicalButton pb in m_driver.PhysicalButtonsList.Values)
		{
			cb_PhysicalButtons.Items.Add(pb);
		}

		// Select the first item in the list if available.
		if (cb_PhysicalButtons.Items.Count>0)
		{
			// Setting SelectedIndex raises SelectedIndexChanged, which already stores the item and
			// runs PhysicalButtonSelection; at load that sends nothing unless a radio button in
			// this group is already checked.
			cb_PhysicalButtons.SelectedIndex = 0;
			m_CurrentPhysicalButton = cb_PhysicalButtons.SelectedItem as PhysicalButton;
		}
		else
		{
			// With no physical buttons the whole group is hidden, and m_CurrentPhysicalButton
			// stays unset.
			panel_PhysicalButtons.Visible = false;
		}

		//
		// Populate list of virtual buttons
		//
		cb_VirtualButton.Items.Clear();
		foreach (VirtualButton vb in m_driver.VirtualButtonList.Values)
		{
			cb_VirtualButton.Items.Add(vb);
		}

		// Select the first item in the list if available.
		if (m_driver.HasVirtualButtons)
		{
			// The list is filled regardless of the flag, but the panel is shown only when the flag
			// is set and at least one item exists.
			if (cb_VirtualButton.Items.Count > 0)
			{
				cb_VirtualButton.SelectedIndex = 0;
				m_CurrentVirtualButton = cb_VirtualButton.SelectedItem as VirtualButton;
			}
			else
			{
				panel_VirtualButtons.Visible = false;
			}
		}
		else
		{
			panel_VirtualButtons.Visible = false;
		}


		//
		// Populate list of sensors
		//
		if (m_driver.HasSensors)
		{
			cb_Sensors.Items.Clear();
			foreach (UIDeviceSensor sensor in m_driver.UIDeviceSensorList.Values)
			{
				cb_Sensors.Items.Add(sensor);
			}

			// Select the first item in the list if available.
			cb_Sensors.SelectedIndex = 0;
			m_CurrentSensor = cb_Sensors.SelectedItem as UIDeviceSensor;
		}
		else
		{
			panel_Sensors.Visible = false;
		}


		// PerformClick raises the radio button's Click handler, so the default choice sends its
		// event at startup just as a user click would.
		if (m_DefaultButton != null)
		{
			m_DefaultButton.Checked = true;
			m_DefaultButton.PerformClick();
		}
	}
	
	private void Send(DriverEvent Event)
	{
		// The null check covers the case where nothing has subscribed to the event.
		if (EventItemChanged != null)
		{
			EventItemChanged(Event.ID, Event.RawDescription);
		}
	}

	/// <summary>
	/// Each group sits in its own panel, and WinForms only auto-unchecks radio buttons that share a
	/// parent, so this clears the checked ones in the other panels, leaving one event selected
	/// across the whole control. A button in a hidden panel reports Visible as false and is left
	/// untouched.
	/// </summary>
	private void UpdateRadioButtons(RadioButton selectedRadioButton)
	{
		// Don't clear the buttons you just clicked.

		if ((selectedRadioButton != rb_PhysicalButtonPressed) && (rb_PhysicalButtonPressed.Visible == true) && (rb_PhysicalButtonPressed.Checked))
		{
			rb_PhysicalButtonPressed.Checked = false;
		}

		if ((selectedRadioButton != rb_PhysicalButtonReleased) && (rb_PhysicalButtonReleased.Visible == true) && (rb_PhysicalButtonReleased.Checked))
		{
			rb_PhysicalButtonReleased.Checked = false;
		}

		if ((selectedRadioButton != rb_VirtualButtonPressed) && (rb_VirtualButtonPressed.Visible == true) && (rb_VirtualButtonPressed.Checked))
		{
			rb_VirtualButtonPressed.Checked = false;
		}

		if ((selectedRadioButton != rb_VirtualButtonReleased) && (rb_VirtualButtonReleased.Visible == true) && (rb_VirtualButtonReleased.Checked))
		{
			rb_VirtualButtonReleased.Checked = false;
		}

		if ((selectedRadioButton != rb_SensorStart) && (rb_SensorStart.Visible == true) && (rb_SensorStart.Checked))
		{
			rb_SensorStart.Checked = false;
		}

		if ((selectedRadioButton != rb_SensorEnd) && (rb_SensorEnd.Visible == true) && (rb_SensorEnd.Checked))
		{
			rb_SensorEnd.Checked = false;
		}
	}

	private void EventRadio_click(object sender, EventArgs e)
	{
		// Cast the object to the correct type and get the event number
		RadioButton rb = sender as RadioButton;
		if (rb != null)
		{
			UpdateRadioButtons(rb);

			// The Tag must hold the name or numeric value of an Event member; Enum.Parse throws on
			// anything else. The parsed value is then used as an index into the driver's Events
			// table.
			Event eventType = (Event)Enum.Parse(typeof(Event), rb.Tag.ToString());
			Send(m_driver.Events[(int)eventType]);
		}
	}


	#region Physical Buttons
	private void cb_PhysicalButtons_SelectedIndexChanged(object sender, EventArgs e)
	{
		m_CurrentPhysicalButton = cb_PhysicalButtons.SelectedItem as PhysicalButton;
		PhysicalButtonSelection();
	}

	/// <summary>
	/// Focusing a combo box with neither state checked defaults to Pressed. Setting Checked in code
	/// raises no Click, so the selection is run explicitly here.
	/// </summary>
	private void cb_PhysicalButtons_Enter(object sender, EventArgs e)
	{
		// Ignore Enter if an event is already selected.
		if (rb_PhysicalButtonPressed.Checked == false && rb_PhysicalButtonReleased.Checked == false)
		{
			rb_PhysicalButtonPressed.Checked = true;
			PhysicalButtonSelection();
		}
	}
	
	private void rb_PhysicalButtonPressed_Click(object sender, EventArgs e)
	{
		PhysicalButtonSelection();
	}

	private void rb_PhysicalButtonReleased_Click(object sender, EventArgs e)
	{
		PhysicalButtonSelection();
	}

	private void PhysicalButtonSelection()
	{
		// Pressed wins if both are somehow checked; if neither is checked nothing is sent. Both
		// branches index Events through the current button, so a button must have been selected
		// first.
		if (rb_PhysicalButtonPressed.Checked == true)
		{
			UpdateRadioButtons(rb_PhysicalButtonPressed);
			Send(m_driver.Events[m_CurrentPhysicalButton.PressEventID]);
		}
		else if (rb_PhysicalButtonReleased.Checked == true)
		{
			UpdateRadioButtons(rb_PhysicalButtonReleased);
			Send(m_driver.Events[m_CurrentPhysicalButton.ReleaseEventID]);
		}
	}
	#endregion Physical Buttons


	#region Virtual Buttons
	private void cb_VirtualButton_SelectedIndexChanged(object sender, EventArgs e)
	{
		m_CurrentVirtualButton = cb_VirtualButton.SelectedItem as VirtualButton;
		VirtualButtonSelection();
	}

	private void cb_VirtualButton_Enter(object sender, EventArgs e)
	{
		// Ignore Enter if an event is already selected.
		if (rb_VirtualButtonPressed.Checked == false && rb_VirtualButtonReleased.Checked == false)
		{
			rb_VirtualButtonPressed.Checked = true;
			VirtualButtonSelection();
		}
	}

	private void rb_VirtualButtonPressed_Click(object sender, EventArgs e)
	{
		VirtualButtonSelection();
	}

	/// <summary>
	/// Unlike the other radio buttons this one reacts to CheckedChanged, which fires on both
	/// checking and unchecking, so VirtualButtonSelection may run more than once per user action,
	/// each time sending the event of whichever state is checked then.
	/// </summary>
	private void rb_VirtualButtonReleased_CheckedChanged(object sender, EventArgs e)
	{
		VirtualButtonSelection();
	}

	private void VirtualButtonSelection()
	{
		if (rb_VirtualButtonPressed.Checked == true)
		{
			UpdateRadioButtons(rb_VirtualButtonPressed);
			Send(m_driver.Events[m_CurrentVirtualButton.PressEventID]);
		}
		else if (rb_VirtualButtonReleased.Checked == true)
		{
			UpdateRadioButtons(rb_VirtualButtonReleased);
			Send(m_driver.Events[m_CurrentVirtualButton.ReleaseEventID]);
		}
	}
	#endregion Virtual Buttons

	
	#region Sensors
	private void cb_Sensors_SelectedIndexChanged(object sender, EventArgs e)
	{
		m_CurrentSensor = cb_Sensors.SelectedItem as UIDeviceSensor;
		UISensorsSelection();
	}

	private void cb_Sensors_Enter(object sender, EventArgs e)
	{
		// Ignore Enter if an event is already selected.
		if (rb_SensorStart.Checked == false && rb_SensorEnd.Checked == false)
		{
			rb_SensorStart.Checked = true;
			UISensorsSelection();
		}
	}

	private void rb_Sensor_Click(object sender, EventArgs e)
	{
		UISensorsSelection();
	}

	private void UISensorsSelection()
	{
		// Same pattern as the button groups: Start takes precedence, and the sensor's start or end
		// ID selects the entry in the driver's Events table.
		if (rb_SensorStart.Checked == true)
		{
			UpdateRadioButtons(rb_SensorStart);
			Send(m_driver.Events[m_CurrentSensor.StartSenseID]);
		}
		else if (rb_SensorEnd.Checked == true)
		{
			UpdateRadioButtons(rb_SensorEnd);
			Send(m_driver.Events[m_CurrentSensor.EndSenseID]);
		}
	}
	#endregion Sensors


	#region member variables
	private IContainer components;
    private PictureBox pictureOff;
    private PictureBox pictureOn;

	/// <summary>
	/// Set once in the constructor and shared by all handlers.
	/// </summary>
	private readonly Driver m_driver;

	private RadioButton rb_PhysicalButtonPressed;
    private ComboBox cb_PhysicalButtons;
	private RadioButton rb_PhysicalButtonReleased;
	private RadioButton rb_VirtualButtonPressed;
    private ComboBox cb_VirtualButton;
    private RadioButton rb_VirtualButtonReleased;
	/// <summary>
	/// When set, Load checks and clicks this button to choose an initial event.
	/// </summary>
	private RadioButton m_DefaultButton;

	/// <summary>
	/// Tracks the item shown in the matching combo box; updated on every SelectedIndexChanged and
	/// read by the selection methods.
	/// </summary>
	private PhysicalButton m_CurrentPhysicalButton;
	private System.Windows.Forms.Label lb_VirtualButtons;
	private System.Windows.Forms.Label lb_PhysicalButtons;
	private System.Windows.Forms.Label lb_Sensors;
	private System.Windows.Forms.RadioButton rb_SensorEnd;
	private System.Windows.Forms.ComboBox cb_Sensors;
	private System.Windows.Forms.RadioButton rb_SensorStart;
	private VirtualButton m_CurrentVirtualButton;

	private UIDeviceSensor m_CurrentSensor;
    private Panel panel_PhysicalButtons;
    private Panel panel_VirtualButtons;
    private Panel panel_Brightness;
    private Panel panel_Sensors;
	#endregion member variables
}
}
