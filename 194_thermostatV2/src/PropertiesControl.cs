/*
 * Mirrors the driver's capabilities and current settings into buttons, check boxes and radio
 * buttons, and writes each user click straight back to a driver property. The constructor asks the
 * driver for setup and state and subscribes to its property request, while Load subscribes to
 * display updates and does a first refresh. Dispose removes both handlers. The Enabled flags set
 * during a refresh also decide which XML fragments OnGetProperties returns, so that output depends
 * on the most recent display update.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Quasario.Common.Driver;
using thermostatV2.cyvetro;

namespace thermostatV2
{
	/// <summary>
	/// Summary description for PropertiesControl.
	/// </summary>
	public class PropertiesControl : System.Windows.Forms.UserControl
	{

		private Driver	m_driver;

		private System.ComponentModel.IContainer components;
		private Button EditButton;
		private ImageList imageList1;
		private RadioButton Fahrenheit_radioButton;
		private Button bu_Vacation;
		private CheckBox cb_RemoteTemperatureSensor;
		private Label ButtonsLock_label;
		private Panel panel_ButtonsLock;
		private RadioButton rbLocked;
		private RadioButton rbUnlocked;
		private RadioButton Celsius_radioButton;

		public PropertiesControl( Driver driver )
		{
			// 
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_driver = driver;

			// Setup and state are requested before any refresh reads capability flags from the
			// driver.
			m_driver.GetThermostatSetup( true );
			m_driver.GetThermostatState();
			m_driver.OnGetProperties +=new GetPropertiesEventHandler( OnGetProperties );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				m_driver.UpdateDisplay -= new UpdateDisplayHandler(UpdatePropertiesControlDisplay);
				m_driver.OnGetProperties -=new GetPropertiesEventHandler( OnGetProperties );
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
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesControl));
			imageList1 = new System.Windows.Forms.ImageList(components);
			EditButton = new System.Windows.Forms.Button();
			Fahrenheit_radioButton = new System.Windows.Forms.RadioButton();
			Celsius_radioButton = new System.Windows.Forms.RadioButton();
			bu_Vacation = new System.Windows.Forms.Button();
			cb_RemoteTemperatureSensor = new System.Windows.Forms.CheckBox();
			ButtonsLock_label = new System.Windows.Forms.Label();
			panel_ButtonsLock = new System.Windows.Forms.Panel();
			rbLocked = new System.Windows.Forms.RadioButton();
			rbUnlocked = new System.Windows.Forms.RadioButton();
			panel_ButtonsLock.SuspendLayout();
			SuspendLayout();
			// 
			// imageList1
			// 
			imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			imageList1.TransparentColor = System.Drawing.Color.Transparent;
			imageList1.Images.SetKeyName(0, "");
			imageList1.Images.SetKeyName(1, "");
			// 
			// EditButton
			// 
			EditButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			EditButton.Location = new System.Drawing.Point(233, 8);
			EditButton.Name = "EditButton";
			EditButton.Size = new System.Drawing.Size(122, 26);
			EditButton.TabIndex = 4;
			EditButton.Text = "View/Edit Schedule";
			EditButton.Click += new System.EventHandler(EditButton_Click);
			// 
			// Fahrenheit_radioButton
			// 
			Fahrenheit_radioButton.AutoSize = true;
			Fahrenheit_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			Fahrenheit_radioButton.Location = new System.Drawing.Point(27, 13);
			Fahrenheit_radioButton.Name = "Fahrenheit_radioButton";
			Fahrenheit_radioButton.Size = new System.Drawing.Size(85, 17);
			Fahrenheit_radioButton.TabIndex = 2;
			Fahrenheit_radioButton.TabStop = true;
			Fahrenheit_radioButton.Text = "Fahrenheit";
			Fahrenheit_radioButton.UseVisualStyleBackColor = true;
			Fahrenheit_radioButton.Click += new System.EventHandler(Fahrenheit_radioButton_Click);
			// 
			// Celsius_radioButton
			// 
			Celsius_radioButton.AutoSize = true;
			Celsius_radioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			Celsius_radioButton.Location = new System.Drawing.Point(137, 13);
			Celsius_radioButton.Name = "Celsius_radioButton";
			Celsius_radioButton.Size = new System.Drawing.Size(65, 17);
			Celsius_radioButton.TabIndex = 3;
			Celsius_radioButton.TabStop = true;
			Celsius_radioButton.Text = "Celsius";
			Celsius_radioButton.UseVisualStyleBackColor = true;
			Celsius_radioButton.Click += new System.EventHandler(Celsius_radioButton_Click);
			// 
			// bu_Vacation
			// 
			bu_Vacation.Location = new System.Drawing.Point(370, 8);
			bu_Vacation.Name = "bu_Vacation";
			bu_Vacation.Size = new System.Drawing.Size(83, 26);
			bu_Vacation.TabIndex = 5;
			bu_Vacation.Text = "Vacation";
			bu_Vacation.UseVisualStyleBackColor = true;
			bu_Vacation.Click += new System.EventHandler(bu_Vacation_Click);
			// 
			// cb_RemoteTemperatureSensor
			// 
			cb_RemoteTemperatureSensor.AutoSize = true;
			cb_RemoteTemperatureSensor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			cb_RemoteTemperatureSensor.Location = new System.Drawing.Point(27, 52);
			cb_RemoteTemperatureSensor.Name = "cb_RemoteTemperatureSensor";
			cb_RemoteTemperatureSensor.Size = new System.Drawing.Size(213, 17);
			cb_RemoteTemperatureSensor.TabIndex = 6;
			cb_RemoteTemperatureSensor.Text = "Use Remote Temperature Sensor";
			cb_RemoteTemperatureSensor.UseVisualStyleBackColor = true;
			cb_RemoteTemperatureSensor.Click += new System.EventHandler(cb_RemoteTemperatureSensor_Click);
			// 
			// ButtonsLock_label
			// 
			ButtonsLock_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			ButtonsLock_label.Location = new System.Drawing.Point(24, 88);
			ButtonsLock_label.Name = "ButtonsLock_label";
			ButtonsLock_label.Size = new System.Drawing.Size(112, 23);
			ButtonsLock_label.TabIndex = 66;
			ButtonsLock_label.Text = "Buttons:";
			ButtonsLock_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel_ButtonsLock
			// 
			panel_ButtonsLock.Controls.Add(rbLocked);
			panel_ButtonsLock.Controls.Add(rbUnlocked);
			panel_ButtonsLock.Location = new System.Drawing.Point(127, 88);
			panel_ButtonsLock.Name = "panel_ButtonsLock";
			panel_ButtonsLock.Size = new System.Drawing.Size(296, 26);
			panel_ButtonsLock.TabIndex = 67;
			// 
			// rbLocked
			// 
			rbLocked.FlatStyle = System.Windows.Forms.FlatStyle.System;
			rbLocked.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			rbLocked.Location = new System.Drawing.Point(10, 1);
			rbLocked.Name = "rbLocked";
			rbLocked.Size = new System.Drawing.Size(85, 24);
			rbLocked.TabIndex = 8;
			rbLocked.Text = "Locked";
			rbLocked.Click += new System.EventHandler(rbLocked_Click);
			// 
			// rbUnlocked
			// 
			rbUnlocked.FlatStyle = System.Windows.Forms.FlatStyle.System;
			rbUnlocked.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			rbUnlocked.Location = new System.Drawing.Point(151, 1);
			rbUnlocked.Name = "rbUnlocked";
			rbUnlocked.Size = new System.Drawing.Size(113, 24);
			rbUnlocked.TabIndex = 9;
			rbUnlocked.Text = "Unlocked";
			rbUnlocked.Click += new System.EventHandler(rbUnlocked_Click);
			// 
			// PropertiesControl
			// 
			AutoScroll = true;
			AutoScrollMinSize = new System.Drawing.Size(480, 32);
			BackColor = System.Drawing.SystemColors.Window;
			Controls.Add(panel_ButtonsLock);
			Controls.Add(ButtonsLock_label);
			Controls.Add(cb_RemoteTemperatureSensor);
			Controls.Add(bu_Vacation);
			Controls.Add(Celsius_radioButton);
			Controls.Add(EditButton);
			Controls.Add(Fahrenheit_radioButton);
			Name = "PropertiesControl";
			Size = new System.Drawing.Size(499, 123);
			Load += new System.EventHandler(this.PropertiesControl_Load);
			panel_ButtonsLock.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion


		private void PropertiesControl_Load(object sender, System.EventArgs e)
		{
			// This subscription is made at Load, when the window handle exists, so the BeginInvoke
			// in the handler has a handle to post to.
			m_driver.UpdateDisplay += new UpdateDisplayHandler(UpdatePropertiesControlDisplay);
			UpdatePropertiesControlDisplay();
		}

		/// <summary>
		/// PropertiesControlDisplay for PropertiesControl
		/// </summary>
		private void UpdatePropertiesControlDisplay()
		{
			// if this method was called by a thread other than the one that created this control, call this method on the correct thread
			if( InvokeRequired)
			{
				// BeginInvoke queues the refresh on the UI thread and returns without waiting for
				// it to run.
				BeginInvoke( new UpdateDisplayHandler( UpdatePropertiesControlDisplay ) );
				return;
			}
			
			// Update Enable state for each radio button
			Fahrenheit_radioButton.Enabled			= m_driver.CanChangeScale;
			// Both scale buttons share the same flag, and OnGetProperties emits the scale only
			// when both are enabled.
			Celsius_radioButton.Enabled				= m_driver.CanChangeScale;
			cb_RemoteTemperatureSensor.Enabled		= m_driver.HasRemoteSensor;
			EditButton.Enabled						= m_driver.HasScheduling;
			bu_Vacation.Enabled						= m_driver.HasVacationMode;

			UpdateScaleRadioButtons();
			UpdateButtonsLockedRadioButtons();

			cb_RemoteTemperatureSensor.Checked	= m_driver.UsingRemoteSensor;

			// When this is true, it overrides the HasScheduling result above, so the button is
			// enabled even if scheduling is reported as absent.
			if( m_driver.CanPresetSchedule)
			{
				EditButton.Text = "View Schedule";
				EditButton.Enabled = true;
			}
		}

		private void EditButton_Click(object sender, System.EventArgs e)
		{
			// There are two paths. The preset dialog's result is ignored. The new-schedule dialog
			// pushes changes to the driver only when it returns OK.
			if( m_driver.CanPresetSchedule )
			{
				PresetScheduleDialog viewForm = new PresetScheduleDialog( m_driver );
       
				viewForm.ShowDialog(this); // Show the dialog.
			}
			else // New Advanced Schedule
			{
				// The schedule is made valid before the dialog is built from the driver's
				// schedule.
				m_driver.EnsureScheduleValid();
				NewScheduleDialog viewForm = new NewScheduleDialog( m_driver );
       
				DialogResult res = viewForm.ShowDialog(this); // Show the dialog.
				if( res == DialogResult.OK )
				{
					m_driver.ScheduleUpdatesToDriver();
				}
			}
		}

		private void UpdateScaleRadioButtons()
		{
			Fahrenheit_radioButton.Checked	= m_driver.IsFahrenheit;
			Celsius_radioButton.Checked		= ! m_driver.IsFahrenheit;
		}

		private void Fahrenheit_radioButton_Click(object sender, System.EventArgs e)
		{
			m_driver.Scale = Quasario.Common.Driver.Temperature.TemperatureScale.Type.FAHRENHEIT;
		}

		private void Celsius_radioButton_Click(object sender, System.EventArgs e)
		{
			m_driver.Scale = Quasario.Common.Driver.Temperature.TemperatureScale.Type.CELSIUS;
		}



		private void UpdateButtonsLockedRadioButtons ()
		{
			ButtonsLock_label.Enabled = m_driver.CanLockButtons;
			rbLocked.Enabled = m_driver.CanLockButtons;
			rbUnlocked.Enabled = m_driver.CanLockButtons;

			rbLocked.Checked  = m_driver.ButtonsLocked;
			rbUnlocked.Checked = !m_driver.ButtonsLocked;
		}

		private void bu_Vacation_Click(object sender, System.EventArgs e)
		{
			VacationParameters vp = new VacationParameters (m_driver);
			vp.ShowDialog (this);
		}

		private void cb_RemoteTemperatureSensor_Click(object sender, System.EventArgs e)
		{
			// For a WinForms CheckBox with AutoCheck, Checked is toggled before Click handlers
			// run, so this line reads the new state.
			m_driver.UsingRemoteSensor = cb_RemoteTemperatureSensor.Checked;
		}

		#region GetProperties

		/// <summary>
		/// Returns null when no fragment applies. Otherwise it returns one properties element with
		/// its fragments in a fixed order. For example, if only the lock buttons are enabled and
		/// the buttons are locked, the result is
		/// &lt;properties&gt;&lt;buttonlock&gt;True&lt;/buttonlock&gt;&lt;/properties&gt;.
		/// </summary>
		private string OnGetProperties()
		{
			bool	hasCurValues		= false;

			string RemoteUpdate			= null;
			if (cb_RemoteTemperatureSensor.Enabled)
			{
				RemoteUpdate			= String.Format("<using_remote_sensor>{0}</using_remote_sensor>", cb_RemoteTemperatureSensor.Checked);
				hasCurValues			= true;
			}

			string scale_update			= null;
			if (Celsius_radioButton.Enabled && Fahrenheit_radioButton.Enabled)
			{
				scale_update			= String.Format("<scale>{0}</scale>", m_driver.Scale);
				hasCurValues			= true;
			}

			string vac_htsp_update		= null;
			// The vacation button being enabled gates three fragments: the heat setpoint, the cool
			// setpoint and the vacation mode.
			if (bu_Vacation.Enabled)
			{
				vac_htsp_update			= String.Format("<vac_heat_setpoint>{0}</vac_heat_setpoint>", m_driver.VacationHeatPoint.CurRawValue);
				hasCurValues			= true;
			}

			string vac_clsp_update		= null;
			if (bu_Vacation.Enabled)
			{
				vac_clsp_update			= String.Format("<vac_cool_setpoint>{0}</vac_cool_setpoint>", m_driver.VacationCoolPoint.CurRawValue);
				hasCurValues			= true;
			}

			string buttonlock_update	= null;
			// The Enabled state of rbLocked stands for the driver's lock capability, which comes
			// from CanLockButtons.
			if (rbLocked.Enabled)
			{
				buttonlock_update	= String.Format("<buttonlock>{0}</buttonlock>", m_driver.ButtonsLocked);
				hasCurValues		= true;
			}

			string vac_mode_update		= null;
			if (bu_Vacation.Enabled)
			{
				vac_mode_update			= String.Format("<vac_mode>{0}</vac_mode>", m_driver.CurrentVacationMode);
				hasCurValues			= true;
			}

			string schedule_update		= null;
			if (EditButton.Enabled)
			{
				StringWriter stringw	= new StringWriter();
				// WriteStartDocument is never called, so no XML declaration is written and the
				// text can be embedded inside the properties element.
				XmlTextWriter  w		= new XmlTextWriter(stringw);

				w.WriteStartElement("schedule_update");
				w.WriteStartElement("ScheduleUpdate");
				// Writing is day-major. Each entry of each day adds one ScheduleEntryUpdate
				// element, so there are DAYS_PER_WEEK times ScheduleEntriesPerDay elements.
				for (int DayNum = 0; DayNum < ThermostatSchedule.DAYS_PER_WEEK; DayNum++)
				{
					for (int EntryNum = 0; EntryNum < m_driver.ScheduleEntriesPerDay; EntryNum++)
					{
						m_driver.MasterSchedule[DayNum, EntryNum].AddUpdateDocumentXml(w);
					}
				}
				w.WriteEndElement();
				// These two calls close ScheduleUpdate first and then schedule_update.
				w.WriteEndElement();

				schedule_update			= stringw.ToString();
				hasCurValues			= true;
			}

			string xmlValues			= null;
			if (hasCurValues)
			{
				// String.Format writes null arguments as empty text, so any skipped fragment just
				// disappears from the output.
				xmlValues			= String.Format("<properties>{0}{1}{2}{3}{4}{5}{6}</properties>",
														RemoteUpdate,
														scale_update,
														vac_htsp_update,
														vac_clsp_update,
														schedule_update,
														buttonlock_update,
														vac_mode_update
													);	
			}
			return xmlValues;
		}
		#endregion

		private void rbLocked_Click(object sender, System.EventArgs e)
		{
			// Only the driver is changed here, and the radio buttons get their checked state back
			// from the driver on the next refresh.
			m_driver.ButtonsLocked = true;
		}

		private void rbUnlocked_Click(object sender, System.EventArgs e)
		{
			m_driver.ButtonsLocked = false;
		}

	}

}
