/*
 * Lets the user edit a weekly thermostat schedule of 42 entries: seven days of six events each,
 * where the entry index is day * 6 + event. The constructor clones the driver's SchedItems into
 * m_newItems and gathers the six rows of controls into parallel ArrayLists indexed 0–5. DisplayDay
 * and StoreDay use those lists to move one day at a time between the working copy and the rows.
 * Switching the day combo stores the old day before showing the new one. Ok stores the shown day
 * and sends to the driver, through EditSchedule, only the entries whose values differ. While the
 * dialog is open, driver schedule changes are copied into the working copy, and paired heat/cool
 * handlers try to keep cool at least m_DegreeOffset above heat.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace thermostat
{
	/// <summary>
	/// Summary description for NewScheduleDialog.
	/// </summary>
	public class NewScheduleDialog : Form
	{
		/// <summary>
		/// Six rows of controls; the digit in each name is the row, and row 1 is event index 0 in
		/// the ArrayLists the constructor builds.
		/// </summary>
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox cb1Enabled;
		private System.Windows.Forms.CheckBox cb2Enabled;
		private System.Windows.Forms.CheckBox cb3Enabled;
		private System.Windows.Forms.CheckBox cb4Enabled;
		private System.Windows.Forms.CheckBox cb5Enabled;
		private System.Windows.Forms.CheckBox cb6Enabled;
		private System.Windows.Forms.Label lb1Name;
		private System.Windows.Forms.Label lb2Name;
		private System.Windows.Forms.Label lb3Name;
		private System.Windows.Forms.Label lb4Name;
		private System.Windows.Forms.Label lb5Name;
		private System.Windows.Forms.Label lb6Name;
		private System.Windows.Forms.NumericUpDown nup1Heat;
		private System.Windows.Forms.NumericUpDown nup2Heat;
		private System.Windows.Forms.NumericUpDown nup3Heat;
		private System.Windows.Forms.NumericUpDown nup4Heat;
		private System.Windows.Forms.NumericUpDown nup5Heat;
		private System.Windows.Forms.NumericUpDown nup6Heat;
		private System.Windows.Forms.NumericUpDown nup6Cool;
		private System.Windows.Forms.NumericUpDown nup5Cool;
		private System.Windows.Forms.NumericUpDown nup4Cool;
		private System.Windows.Forms.NumericUpDown nup3Cool;
		private System.Windows.Forms.NumericUpDown nup2Cool;
		private System.Windows.Forms.NumericUpDown nup1Cool;

		/// <summary>
		/// Source of the live schedule, capabilities and temperature unit; its OnPropertyChanged is
		/// subscribed in Load and unsubscribed in Dispose.
		/// </summary>
		private Driver m_driver;
		/// <summary>
		/// Parallel lists of row controls, each holding row 1 to row 6 at index 0 to 5, so one loop
		/// index addresses a whole row.
		/// </summary>
		private ArrayList m_nupHeats;
		private ArrayList m_nupCools;
		private ArrayList m_cbHours;
		private ArrayList m_cbMinutes;
		private ArrayList m_cbAMPMs;
		private ArrayList m_lblNames;
		private ArrayList m_cbEnableds;
		private ArrayList m_rbCurrDays;
		private ArrayList m_rbWeeks;
		private ArrayList m_rbDailies;
		/// <summary>
		/// Working copy of the schedule that the dialog edits; the driver's items change only when
		/// Ok is pressed.
		/// </summary>
		private ScheduleItemCollection m_newItems;
		/// <summary>
		/// Day shown in the rows, 0 to 6 in the day combo's order of Monday to Sunday; it is -1
		/// until the first selection, so the first change stores nothing.
		/// </summary>
		private int m_currDay;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonRestore;
		private System.Windows.Forms.Timer UserInputTimer;
		/// <summary>
		/// Minute step: minute combo index times 15 gives 0, 15, 30 or 45, and stored minutes
		/// divided by 15 give the index back.
		/// </summary>
		private const byte SCHED_MIN_INTERVAL = 15;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox cb1Hour;
		private System.Windows.Forms.ComboBox cb1Minute;
		private System.Windows.Forms.ComboBox cb1AMPM;
		private System.Windows.Forms.ComboBox cb6Minute;
		private System.Windows.Forms.ComboBox cb6Hour;
		private System.Windows.Forms.ComboBox cb5AMPM;
		private System.Windows.Forms.ComboBox cb5Minute;
		private System.Windows.Forms.ComboBox cb5Hour;
		private System.Windows.Forms.ComboBox cb4AMPM;
		private System.Windows.Forms.ComboBox cb4Minute;
		private System.Windows.Forms.ComboBox cb4Hour;
		private System.Windows.Forms.ComboBox cb3AMPM;
		private System.Windows.Forms.ComboBox cb3Minute;
		private System.Windows.Forms.ComboBox cb3Hour;
		private System.Windows.Forms.ComboBox cb2AMPM;
		private System.Windows.Forms.ComboBox cb2Minute;
		private System.Windows.Forms.ComboBox cb2Hour;
		private System.Windows.Forms.ComboBox cb6AMPM;
		/// <summary>
		/// NumericUpDown last typed into; it is kept until the user types in another box, leaves,
		/// or the input timer ticks, and is then range-checked.
		/// </summary>
		private NumericUpDown m_PrevKeyPressObj = null;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label10;
		private Panel panel1;
		private Panel panel2;
		private Panel panel3;
		private Panel panel4;
		private Panel panel5;
		private Panel panel6;
		private RadioButton radioDaily6;
		private RadioButton radioWeek6;
		private RadioButton radioDay6;
		private RadioButton radioDaily1;
		private RadioButton radioWeek1;
		private RadioButton radioDay1;
		private RadioButton radioDaily2;
		private RadioButton radioWeek2;
		private RadioButton radioDay2;
		private RadioButton radioDaily3;
		private RadioButton radioWeek3;
		private RadioButton radioDay3;
		private RadioButton radioDaily4;
		private RadioButton radioWeek4;
		private RadioButton radioDay4;
		private RadioButton radioDaily5;
		private RadioButton radioWeek5;
		private RadioButton radioDay5;
		/// <summary>
		/// Smallest gap the paired heat/cool handlers keep between heat and cool; the constructor
		/// recomputes it.
		/// </summary>
		private int m_DegreeOffset = 2;

		public NewScheduleDialog(Driver driver)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_driver = driver;

			// The floor is 2 degrees in Fahrenheit or 1 in Celsius, and a larger undershoot plus
			// overshoot replaces it. For example, undershoot 1 and overshoot 2 in Fahrenheit give
			// an offset of 3.
			int minDegrees = (m_driver.IsFahrenheit ? 2 : 1);
			int currDegrees = m_driver.Undershoot + m_driver.Overshoot;

			m_DegreeOffset = minDegrees;
			if (currDegrees > minDegrees)
				m_DegreeOffset = currDegrees;

			// Each driver item is cloned field by field so edits here stay out of the driver's
			// collection until Ok; Name is set separately because the constructor call takes no
			// name.
			m_newItems = new ScheduleItemCollection();
			for (int i = 0; i < m_driver.SchedItems.Count; i++)
			{
				ScheduleItem item = (ScheduleItem)(m_driver.SchedItems[i]);
				ScheduleItem nItem = new ScheduleItem(item.Day, item.DayIndex, item.Enabled, item.Hour, item.Min, item.HeatSetpoint, item.CoolSetpoint);
				nItem.Name = item.Name;
				m_newItems.Insert(i, nItem);
			}

			// Row order in every list must match the designer rows, since DisplayDay and StoreDay
			// pair index i across all lists.
			m_nupHeats = new ArrayList();
			m_nupHeats.Add(nup1Heat);
			m_nupHeats.Add(nup2Heat);
			m_nupHeats.Add(nup3Heat);
			m_nupHeats.Add(nup4Heat);
			m_nupHeats.Add(nup5Heat);
			m_nupHeats.Add(nup6Heat);

			m_nupCools = new ArrayList();
			m_nupCools.Add(nup1Cool);
			m_nupCools.Add(nup2Cool);
			m_nupCools.Add(nup3Cool);
			m_nupCools.Add(nup4Cool);
			m_nupCools.Add(nup5Cool);
			m_nupCools.Add(nup6Cool);

			m_cbHours = new ArrayList();
			m_cbHours.Add(cb1Hour);
			m_cbHours.Add(cb2Hour);
			m_cbHours.Add(cb3Hour);
			m_cbHours.Add(cb4Hour);
			m_cbHours.Add(cb5Hour);
			m_cbHours.Add(cb6Hour);

			m_cbMinutes = new ArrayList();
			m_cbMinutes.Add(cb1Minute);
			m_cbMinutes.Add(cb2Minute);
			m_cbMinutes.Add(cb3Minute);
			m_cbMinutes.Add(cb4Minute);
			m_cbMinutes.Add(cb5Minute);
			m_cbMinutes.Add(cb6Minute);

			m_cbAMPMs = new ArrayList();
			m_cbAMPMs.Add(cb1AMPM);
			m_cbAMPMs.Add(cb2AMPM);
			m_cbAMPMs.Add(cb3AMPM);
			m_cbAMPMs.Add(cb4AMPM);
			m_cbAMPMs.Add(cb5AMPM);
			m_cbAMPMs.Add(cb6AMPM);

			m_lblNames = new ArrayList();
			m_lblNames.Add(lb1Name);
			m_lblNames.Add(lb2Name);
			m_lblNames.Add(lb3Name);
			m_lblNames.Add(lb4Name);
			m_lblNames.Add(lb5Name);
			m_lblNames.Add(lb6Name);

			m_cbEnableds = new ArrayList();
			m_cbEnableds.Add(cb1Enabled);
			m_cbEnableds.Add(cb2Enabled);
			m_cbEnableds.Add(cb3Enabled);
			m_cbEnableds.Add(cb4Enabled);
			m_cbEnableds.Add(cb5Enabled);
			m_cbEnableds.Add(cb6Enabled);

			m_rbCurrDays = new ArrayList();
			m_rbCurrDays.Add(radioDay1);
			m_rbCurrDays.Add(radioDay2);
			m_rbCurrDays.Add(radioDay3);
			m_rbCurrDays.Add(radioDay4);
			m_rbCurrDays.Add(radioDay5);
			m_rbCurrDays.Add(radioDay6);

			m_rbWeeks = new ArrayList();
			m_rbWeeks.Add(radioWeek1);
			m_rbWeeks.Add(radioWeek2);
			m_rbWeeks.Add(radioWeek3);
			m_rbWeeks.Add(radioWeek4);
			m_rbWeeks.Add(radioWeek5);
			m_rbWeeks.Add(radioWeek6);

			m_rbDailies = new ArrayList();
			m_rbDailies.Add(radioDaily1);
			m_rbDailies.Add(radioDaily2);
			m_rbDailies.Add(radioDaily3);
			m_rbDailies.Add(radioDaily4);
			m_rbDailies.Add(radioDaily5);
			m_rbDailies.Add(radioDaily6);

			m_PrevKeyPressObj = null;

			// Capability values are parsed as whole Fahrenheit numbers and, on a Celsius driver,
			// converted with (F - 32) * 5/9 and rounded; 90 gives 32.2, which becomes 32.
			// int.Parse throws on text that is not an integer.
			if (m_driver.HasCapability("temp_heat_min"))
			{
				string sCapability = m_driver.GetCapability("temp_heat_min");
				if ((sCapability!= null ) && (sCapability!=""))
				{
					decimal nMin = (decimal) int.Parse(sCapability);

					if (!m_driver.IsFahrenheit)
					{
						float tempF = ((float) nMin - 32.0f) * (5f / 9f);
						nMin = (decimal) Math.Round((double)tempF);
					}

					// The same limit goes to all six heat boxes.
					foreach (NumericUpDown nup in m_nupHeats)
						nup.Minimum = nMin;
				}
			}

			if (m_driver.HasCapability("temp_heat_max"))
			{
				string sCapability = m_driver.GetCapability("temp_heat_max");
				if ((sCapability!= null ) && (sCapability!=""))
				{
					decimal nMax = (decimal) int.Parse(sCapability);

					if (!m_driver.IsFahrenheit)
					{
						float tempF = ((float) nMax - 32.0f) * (5f / 9f);
						nMax = (decimal) Math.Round((double)tempF);
					}

					foreach (NumericUpDown nup in m_nupHeats)
						nup.Maximum = nMax;
				}
			}

			// Cool limits use the same parsing and conversion as the heat limits but are applied
			// to the six cool boxes.
			if (m_driver.HasCapability("temp_cool_min"))
			{
				string sCapability = m_driver.GetCapability("temp_cool_min");
				if ((sCapability!= null ) && (sCapability!=""))
				{
					decimal nMin = (decimal) int.Parse(sCapability);

					if (!m_driver.IsFahrenheit)
					{
						float tempF = ((float) nMin - 32.0f) * (5f / 9f);
						nMin = (decimal) Math.Round((double)tempF);
					}

					foreach (NumericUpDown nup in m_nupCools)
						nup.Minimum = nMin;
				}
			}

			if (m_driver.HasCapability("temp_cool_max"))
			{
				string sCapability = m_driver.GetCapability("temp_cool_max");
				if ((sCapability!= null ) && (sCapability!=""))
				{
					decimal nMax = (decimal) int.Parse(sCapability);

					if (!m_driver.IsFahrenheit)
					{
						float tempF = ((float) nMax - 32.0f) * (5f / 9f);
						nMax = (decimal) Math.Round((double)tempF);
					}

					foreach (NumericUpDown nup in m_nupCools)
						nup.Maximum = nMax;
				}
			}

			// Resetting m_currDay before selecting Monday makes the SelectedIndexChanged this
			// triggers skip StoreDay, because the rows do not yet hold a day.
			m_currDay = -1;
			comboBox1.SelectedIndex = 0;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Removes the handler added in Load so the driver stops calling into this disposed
				// form.
				m_driver.OnPropertyChanged -= new EventHandlerProperty(OnPropertyChanged);

				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cb1Enabled = new System.Windows.Forms.CheckBox();
            this.cb2Enabled = new System.Windows.Forms.CheckBox();
            this.cb3Enabled = new System.Windows.Forms.CheckBox();
            this.cb4Enabled = new System.Windows.Forms.CheckBox();
            this.cb5Enabled = new System.Windows.Forms.CheckBox();
            this.cb6Enabled = new System.Windows.Forms.CheckBox();
            this.lb1Name = new System.Windows.Forms.Label();
            this.lb2Name = new System.Windows.Forms.Label();
            this.lb3Name = new System.Windows.Forms.Label();
            this.lb4Name = new System.Windows.Forms.Label();
            this.lb5Name = new System.Windows.Forms.Label();
            this.lb6Name = new System.Windows.Forms.Label();
            this.nup1Heat = new System.Windows.Forms.NumericUpDown();
            this.nup2Heat = new System.Windows.Forms.NumericUpDown();
            this.nup3Heat = new System.Windows.Forms.NumericUpDown();
            this.nup4Heat = new System.Windows.Forms.NumericUpDown();
            this.nup5Heat = new System.Windows.Forms.NumericUpDown();
            this.nup6Heat = new System.Windows.Forms.NumericUpDown();
            this.nup6Cool = new System.Windows.Forms.NumericUpDown();
            this.nup5Cool = new System.Windows.Forms.NumericUpDown();
            this.nup4Cool = new System.Windows.Forms.NumericUpDown();
            this.nup3Cool = new System.Windows.Forms.NumericUpDown();
            this.nup2Cool = new System.Windows.Forms.NumericUpDown();
            this.nup1Cool = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.radioDaily6 = new System.Windows.Forms.RadioButton();
            this.radioWeek6 = new System.Windows.Forms.RadioButton();
            this.radioDay6 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioDaily1 = new System.Windows.Forms.RadioButton();
            this.radioWeek1 = new System.Windows.Forms.RadioButton();
            this.radioDay1 = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cb6AMPM = new System.Windows.Forms.ComboBox();
            this.cb6Minute = new System.Windows.Forms.ComboBox();
            this.cb6Hour = new System.Windows.Forms.ComboBox();
            this.cb5AMPM = new System.Windows.Forms.ComboBox();
            this.cb5Minute = new System.Windows.Forms.ComboBox();
            this.cb5Hour = new System.Windows.Forms.ComboBox();
            this.cb4AMPM = new System.Windows.Forms.ComboBox();
            this.cb4Minute = new System.Windows.Forms.ComboBox();
            this.cb4Hour = new System.Windows.Forms.ComboBox();
            this.cb3AMPM = new System.Windows.Forms.ComboBox();
            this.cb3Minute = new System.Windows.Forms.ComboBox();
            this.cb3Hour = new System.Windows.Forms.ComboBox();
            this.cb2AMPM = new System.Windows.Forms.ComboBox();
            this.cb2Minute = new System.Windows.Forms.ComboBox();
            this.cb2Hour = new System.Windows.Forms.ComboBox();
            this.cb1AMPM = new System.Windows.Forms.ComboBox();
            this.cb1Minute = new System.Windows.Forms.ComboBox();
            this.cb1Hour = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioDaily2 = new System.Windows.Forms.RadioButton();
            this.radioWeek2 = new System.Windows.Forms.RadioButton();
            this.radioDay2 = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioDaily3 = new System.Windows.Forms.RadioButton();
            this.radioWeek3 = new System.Windows.Forms.RadioButton();
            this.radioDay3 = new System.Windows.Forms.RadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.radioDaily4 = new System.Windows.Forms.RadioButton();
            this.radioWeek4 = new System.Windows.Forms.RadioButton();
            this.radioDay4 = new System.Windows.Forms.RadioButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.radioDaily5 = new System.Windows.Forms.RadioButton();
            this.radioWeek5 = new System.Windows.Forms.RadioButton();
            this.radioDay5 = new System.Windows.Forms.RadioButton();
            this.buttonRestore = new System.Windows.Forms.Button();
            this.UserInputTimer = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nup1Heat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup2Heat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup3Heat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup4Heat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup5Heat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup6Heat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup6Cool)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup5Cool)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup4Cool)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup3Cool)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup2Cool)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup1Cool)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonOK.Location = new System.Drawing.Point(608, 344);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 11;
            this.buttonOK.Text = "Ok";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCancel.Location = new System.Drawing.Point(528, 344);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 12;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.Items.AddRange(new object[] {
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday",
            "Sunday"});
            this.comboBox1.Location = new System.Drawing.Point(336, 21);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 21);
            this.comboBox1.TabIndex = 17;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(23, 32);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 23);
            this.label5.TabIndex = 18;
            this.label5.Text = "Event Name";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(103, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 23);
            this.label6.TabIndex = 19;
            this.label6.Text = "Enabled";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(192, 32);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 23);
            this.label7.TabIndex = 20;
            this.label7.Text = "Start Time";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(310, 32);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 23);
            this.label8.TabIndex = 21;
            this.label8.Text = "Heat Point";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(393, 32);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 23);
            this.label9.TabIndex = 22;
            this.label9.Text = "Cool Point";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb1Enabled
            // 
            this.cb1Enabled.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cb1Enabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cb1Enabled.Location = new System.Drawing.Point(119, 64);
            this.cb1Enabled.Name = "cb1Enabled";
            this.cb1Enabled.Size = new System.Drawing.Size(24, 24);
            this.cb1Enabled.TabIndex = 23;
            // 
            // cb2Enabled
            // 
            this.cb2Enabled.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cb2Enabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cb2Enabled.Location = new System.Drawing.Point(119, 96);
            this.cb2Enabled.Name = "cb2Enabled";
            this.cb2Enabled.Size = new System.Drawing.Size(24, 24);
            this.cb2Enabled.TabIndex = 24;
            // 
            // cb3Enabled
            // 
            this.cb3Enabled.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cb3Enabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cb3Enabled.Location = new System.Drawing.Point(119, 128);
            this.cb3Enabled.Name = "cb3Enabled";
            this.cb3Enabled.Size = new System.Drawing.Size(24, 24);
            this.cb3Enabled.TabIndex = 25;
            // 
            // cb4Enabled
            // 
            this.cb4Enabled.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cb4Enabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cb4Enabled.Location = new System.Drawing.Point(119, 160);
            this.cb4Enabled.Name = "cb4Enabled";
            this.cb4Enabled.Size = new System.Drawing.Size(24, 24);
            this.cb4Enabled.TabIndex = 26;
            // 
            // cb5Enabled
            // 
            this.cb5Enabled.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cb5Enabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cb5Enabled.Location = new System.Drawing.Point(119, 192);
            this.cb5Enabled.Name = "cb5Enabled";
            this.cb5Enabled.Size = new System.Drawing.Size(24, 24);
            this.cb5Enabled.TabIndex = 27;
            // 
            // cb6Enabled
            // 
            this.cb6Enabled.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cb6Enabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cb6Enabled.Location = new System.Drawing.Point(119, 222);
            this.cb6Enabled.Name = "cb6Enabled";
            this.cb6Enabled.Size = new System.Drawing.Size(24, 24);
            this.cb6Enabled.TabIndex = 28;
            // 
            // lb1Name
            // 
            this.lb1Name.Location = new System.Drawing.Point(21, 64);
            this.lb1Name.Name = "lb1Name";
            this.lb1Name.Size = new System.Drawing.Size(61, 23);
            this.lb1Name.TabIndex = 29;
            this.lb1Name.Text = "Setpoint 1";
            this.lb1Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb2Name
            // 
            this.lb2Name.Location = new System.Drawing.Point(21, 96);
            this.lb2Name.Name = "lb2Name";
            this.lb2Name.Size = new System.Drawing.Size(61, 23);
            this.lb2Name.TabIndex = 30;
            this.lb2Name.Text = "Setpoint 2";
            this.lb2Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb3Name
            // 
            this.lb3Name.Location = new System.Drawing.Point(21, 128);
            this.lb3Name.Name = "lb3Name";
            this.lb3Name.Size = new System.Drawing.Size(61, 23);
            this.lb3Name.TabIndex = 31;
            this.lb3Name.Text = "Setpoint 3";
            this.lb3Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb4Name
            // 
            this.lb4Name.Location = new System.Drawing.Point(21, 160);
            this.lb4Name.Name = "lb4Name";
            this.lb4Name.Size = new System.Drawing.Size(61, 23);
            this.lb4Name.TabIndex = 32;
            this.lb4Name.Text = "Setpoint 4";
            this.lb4Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb5Name
            // 
            this.lb5Name.Location = new System.Drawing.Point(21, 192);
            this.lb5Name.Name = "lb5Name";
            this.lb5Name.Size = new System.Drawing.Size(61, 23);
            this.lb5Name.TabIndex = 33;
            this.lb5Name.Text = "Setpoint 5";
            this.lb5Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb6Name
            // 
            this.lb6Name.Location = new System.Drawing.Point(21, 224);
            this.lb6Name.Name = "lb6Name";
            this.lb6Name.Size = new System.Drawing.Size(61, 23);
            this.lb6Name.TabIndex = 34;
            this.lb6Name.Text = "Setpoint 6";
            this.lb6Name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nup1Heat
            // 
            this.nup1Heat.Location = new System.Drawing.Point(322, 64);
            this.nup1Heat.Name = "nup1Heat";
            this.nup1Heat.Size = new System.Drawing.Size(56, 20);
            this.nup1Heat.TabIndex = 41;
            this.nup1Heat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nup1Heat.ValueChanged += new System.EventHandler(this.nup1Heat_ValueChanged);
            this.nup1Heat.Leave += new System.EventHandler(this.textBox_Leave);
            this.nup1Heat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nup1Heat_KeyPress);
            // 
            // nup2Heat
            // 
            this.nup2Heat.Location = new System.Drawing.Point(322, 96);
            this.nup2Heat.Name = "nup2Heat";
            this.nup2Heat.Size = new System.Drawing.Size(56, 20);
            this.nup2Heat.TabIndex = 42;
            this.nup2Heat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nup2Heat.ValueChanged += new System.EventHandler(this.nup2Heat_ValueChanged);
            this.nup2Heat.Leave += new System.EventHandler(this.textBox_Leave);
            this.nup2Heat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nup2Heat_KeyPress);
            // 
            // nup3Heat
            // 
            this.nup3Heat.Location = new System.Drawing.Point(322, 128);
            this.nup3Heat.Name = "nup3Heat";
            this.nup3Heat.Size = new System.Drawing.Size(56, 20);
            this.nup3Heat.TabIndex = 43;
            this.nup3Heat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nup3Heat.ValueChanged += new System.EventHandler(this.nup3Heat_ValueChanged);
            this.nup3Heat.Leave += new System.EventHandler(this.textBox_Leave);
            this.nup3Heat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nup3Heat_KeyPress);
            // 
            // nup4Heat
            // 
            this.nup4Heat.Location = new System.Drawing.Point(322, 160);
            this.nup4Heat.Name = "nup4Heat";
            this.nup4Heat.Size = new System.Drawing.Size(56, 20);
            this.nup4Heat.TabIndex = 44;
            this.nup4Heat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nup4Heat.ValueChanged += new System.EventHandler(this.nup4Heat_ValueChanged);
            this.nup4Heat.Leave += new System.EventHandler(this.textBox_Leave);
            this.nup4Heat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nup4Heat_KeyPress);
            // 
            // nup5Heat
            // 
            this.nup5Heat.Location = new System.Drawing.Point(322, 192);
            this.nup5Heat.Name = "nup5Heat";
            this.nup5Heat.Size = new System.Drawing.Size(56, 20);
            this.nup5Heat.TabIndex = 45;
            this.nup5Heat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nup5Heat.ValueChanged += new System.EventHandler(this.nup5Heat_ValueChanged);
            this.nup5Heat.Leave += new System.EventHandler(this.textBox_Leave);
            this.nup5Heat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nup5Heat_KeyPress);
            // 
            // nup6Heat
            // 
            this.nup6Heat.Location = new System.Drawing.Point(322, 224);
            this.nup6Heat.Name = "nup6Heat";
            this.nup6Heat.Size = new System.Drawing.Size(56, 20);
            this.nup6Heat.TabIndex = 46;
            this.nup6Heat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nup6Heat.ValueChanged += new System.EventHandler(this.nup6Heat_ValueChanged);
            this.nup6Heat.Leave += new System.EventHandler(this.textBox_Leave);
            this.nup6Heat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nup6Heat_KeyPress);
            // 
            // nup6Cool
            // 
            this.nup6Cool.Location = new System.Drawing.Point(405, 224);
            this.nup6Cool.Name = "nup6Cool";
            this.nup6Cool.Size = new System.Drawing.Size(56, 20);
            this.nup6Cool.TabIndex = 52;
            this.nup6Cool.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nup6Cool.ValueChanged += new System.EventHandler(this.nup6Cool_ValueChanged);
            this.nup6Cool.Leave += new System.EventHandler(this.textBox_Leave);
            this.nup6Cool.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nup6Cool_KeyPress);
            // 
            // nup5Cool
            // 
            this.nup5Cool.Location = new System.Drawing.Point(405, 192);
            this.nup5Cool.Name = "nup5Cool";
            this.nup5Cool.Size = new System.Drawing.Size(56, 20);
            this.nup5Cool.TabIndex = 51;
            this.nup5Cool.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nup5Cool.ValueChanged += new System.EventHandler(this.nup5Cool_ValueChanged);
            this.nup5Cool.Leave += new System.EventHandler(this.textBox_Leave);
            this.nup5Cool.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nup5Cool_KeyPress);
            // 
            // nup4Cool
            // 
            this.nup4Cool.Location = new System.Drawing.Point(405, 160);
            this.nup4Cool.Name = "nup4Cool";
            this.nup4Cool.Size = new System.Drawing.Size(56, 20);
            this.nup4Cool.TabIndex = 50;
            this.nup4Cool.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nup4Cool.ValueChanged += new System.EventHandler(this.nup4Cool_ValueChanged);
            this.nup4Cool.Leave += new System.EventHandler(this.textBox_Leave);
            this.nup4Cool.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nup4Cool_KeyPress);
            // 
            // nup3Cool
            // 
            this.nup3Cool.Location = new System.Drawing.Point(405, 128);
            this.nup3Cool.Name = "nup3Cool";
            this.nup3Cool.Size = new System.Drawing.Size(56, 20);
            this.nup3Cool.TabIndex = 49;
            this.nup3Cool.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nup3Cool.ValueChanged += new System.EventHandler(this.nup3Cool_ValueChanged);
            this.nup3Cool.Leave += new System.EventHandler(this.textBox_Leave);
            this.nup3Cool.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nup3Cool_KeyPress);
            // 
            // nup2Cool
            // 
            this.nup2Cool.Location = new System.Drawing.Point(405, 96);
            this.nup2Cool.Name = "nup2Cool";
            this.nup2Cool.Size = new System.Drawing.Size(56, 20);
            this.nup2Cool.TabIndex = 48;
            this.nup2Cool.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nup2Cool.ValueChanged += new System.EventHandler(this.nup2Cool_ValueChanged);
            this.nup2Cool.Leave += new System.EventHandler(this.textBox_Leave);
            this.nup2Cool.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nup2Cool_KeyPress);
            // 
            // nup1Cool
            // 
            this.nup1Cool.Location = new System.Drawing.Point(405, 64);
            this.nup1Cool.Name = "nup1Cool";
            this.nup1Cool.Size = new System.Drawing.Size(56, 20);
            this.nup1Cool.TabIndex = 47;
            this.nup1Cool.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nup1Cool.ValueChanged += new System.EventHandler(this.nup1Cool_ValueChanged);
            this.nup1Cool.Leave += new System.EventHandler(this.textBox_Leave);
            this.nup1Cool.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nup1Cool_KeyPress);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel6);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cb6AMPM);
            this.groupBox1.Controls.Add(this.cb6Minute);
            this.groupBox1.Controls.Add(this.cb6Hour);
            this.groupBox1.Controls.Add(this.cb5AMPM);
            this.groupBox1.Controls.Add(this.cb5Minute);
            this.groupBox1.Controls.Add(this.cb5Hour);
            this.groupBox1.Controls.Add(this.cb4AMPM);
            this.groupBox1.Controls.Add(this.cb4Minute);
            this.groupBox1.Controls.Add(this.cb4Hour);
            this.groupBox1.Controls.Add(this.cb3AMPM);
            this.groupBox1.Controls.Add(this.cb3Minute);
            this.groupBox1.Controls.Add(this.cb3Hour);
            this.groupBox1.Controls.Add(this.cb2AMPM);
            this.groupBox1.Controls.Add(this.cb2Minute);
            this.groupBox1.Controls.Add(this.cb2Hour);
            this.groupBox1.Controls.Add(this.cb1AMPM);
            this.groupBox1.Controls.Add(this.cb1Minute);
            this.groupBox1.Controls.Add(this.cb1Hour);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.cb1Enabled);
            this.groupBox1.Controls.Add(this.cb2Enabled);
            this.groupBox1.Controls.Add(this.cb3Enabled);
            this.groupBox1.Controls.Add(this.cb4Enabled);
            this.groupBox1.Controls.Add(this.cb5Enabled);
            this.groupBox1.Controls.Add(this.cb6Enabled);
            this.groupBox1.Controls.Add(this.lb1Name);
            this.groupBox1.Controls.Add(this.lb2Name);
            this.groupBox1.Controls.Add(this.lb3Name);
            this.groupBox1.Controls.Add(this.lb4Name);
            this.groupBox1.Controls.Add(this.lb5Name);
            this.groupBox1.Controls.Add(this.lb6Name);
            this.groupBox1.Controls.Add(this.nup1Heat);
            this.groupBox1.Controls.Add(this.nup2Heat);
            this.groupBox1.Controls.Add(this.nup3Heat);
            this.groupBox1.Controls.Add(this.nup4Heat);
            this.groupBox1.Controls.Add(this.nup5Heat);
            this.groupBox1.Controls.Add(this.nup6Heat);
            this.groupBox1.Controls.Add(this.nup6Cool);
            this.groupBox1.Controls.Add(this.nup5Cool);
            this.groupBox1.Controls.Add(this.nup4Cool);
            this.groupBox1.Controls.Add(this.nup3Cool);
            this.groupBox1.Controls.Add(this.nup2Cool);
            this.groupBox1.Controls.Add(this.nup1Cool);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Controls.Add(this.panel3);
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Controls.Add(this.panel5);
            this.groupBox1.Location = new System.Drawing.Point(13, 55);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(688, 272);
            this.groupBox1.TabIndex = 65;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Settings";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Transparent;
            this.panel6.Controls.Add(this.radioDaily6);
            this.panel6.Controls.Add(this.radioWeek6);
            this.panel6.Controls.Add(this.radioDay6);
            this.panel6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel6.Location = new System.Drawing.Point(485, 224);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(191, 20);
            this.panel6.TabIndex = 90;
            // 
            // radioDaily6
            // 
            this.radioDaily6.BackColor = System.Drawing.Color.Transparent;
            this.radioDaily6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioDaily6.Location = new System.Drawing.Point(162, -2);
            this.radioDaily6.Name = "radioDaily6";
            this.radioDaily6.Size = new System.Drawing.Size(19, 24);
            this.radioDaily6.TabIndex = 2;
            this.radioDaily6.UseVisualStyleBackColor = false;
            // 
            // radioWeek6
            // 
            this.radioWeek6.BackColor = System.Drawing.Color.Transparent;
            this.radioWeek6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioWeek6.Location = new System.Drawing.Point(89, -2);
            this.radioWeek6.Name = "radioWeek6";
            this.radioWeek6.Size = new System.Drawing.Size(19, 24);
            this.radioWeek6.TabIndex = 1;
            this.radioWeek6.UseVisualStyleBackColor = false;
            // 
            // radioDay6
            // 
            this.radioDay6.BackColor = System.Drawing.Color.Transparent;
            this.radioDay6.Checked = true;
            this.radioDay6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioDay6.Location = new System.Drawing.Point(16, -2);
            this.radioDay6.Name = "radioDay6";
            this.radioDay6.Size = new System.Drawing.Size(19, 24);
            this.radioDay6.TabIndex = 0;
            this.radioDay6.TabStop = true;
            this.radioDay6.UseVisualStyleBackColor = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.radioDaily1);
            this.panel1.Controls.Add(this.radioWeek1);
            this.panel1.Controls.Add(this.radioDay1);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new System.Drawing.Point(485, 64);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(191, 20);
            this.panel1.TabIndex = 87;
            // 
            // radioDaily1
            // 
            this.radioDaily1.BackColor = System.Drawing.Color.Transparent;
            this.radioDaily1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioDaily1.Location = new System.Drawing.Point(162, -2);
            this.radioDaily1.Name = "radioDaily1";
            this.radioDaily1.Size = new System.Drawing.Size(19, 24);
            this.radioDaily1.TabIndex = 2;
            this.radioDaily1.UseVisualStyleBackColor = false;
            // 
            // radioWeek1
            // 
            this.radioWeek1.BackColor = System.Drawing.Color.Transparent;
            this.radioWeek1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioWeek1.Location = new System.Drawing.Point(89, -2);
            this.radioWeek1.Name = "radioWeek1";
            this.radioWeek1.Size = new System.Drawing.Size(19, 24);
            this.radioWeek1.TabIndex = 1;
            this.radioWeek1.UseVisualStyleBackColor = false;
            // 
            // radioDay1
            // 
            this.radioDay1.BackColor = System.Drawing.Color.Transparent;
            this.radioDay1.Checked = true;
            this.radioDay1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioDay1.Location = new System.Drawing.Point(16, -2);
            this.radioDay1.Name = "radioDay1";
            this.radioDay1.Size = new System.Drawing.Size(19, 24);
            this.radioDay1.TabIndex = 0;
            this.radioDay1.TabStop = true;
            this.radioDay1.UseVisualStyleBackColor = false;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(623, 32);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 23);
            this.label10.TabIndex = 86;
            this.label10.Text = "All Days";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(550, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 23);
            this.label4.TabIndex = 85;
            this.label4.Text = "Weekdays";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(477, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 23);
            this.label3.TabIndex = 84;
            this.label3.Text = "Curr Day";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(489, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(183, 23);
            this.label1.TabIndex = 83;
            this.label1.Text = "Apply Event Settings To";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cb6AMPM
            // 
            this.cb6AMPM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb6AMPM.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cb6AMPM.Location = new System.Drawing.Point(248, 224);
            this.cb6AMPM.Name = "cb6AMPM";
            this.cb6AMPM.Size = new System.Drawing.Size(48, 21);
            this.cb6AMPM.TabIndex = 82;
            // 
            // cb6Minute
            // 
            this.cb6Minute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb6Minute.Items.AddRange(new object[] {
            "00",
            "15",
            "30",
            "45"});
            this.cb6Minute.Location = new System.Drawing.Point(208, 224);
            this.cb6Minute.Name = "cb6Minute";
            this.cb6Minute.Size = new System.Drawing.Size(40, 21);
            this.cb6Minute.TabIndex = 81;
            // 
            // cb6Hour
            // 
            this.cb6Hour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb6Hour.Items.AddRange(new object[] {
            "12",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11"});
            this.cb6Hour.Location = new System.Drawing.Point(168, 224);
            this.cb6Hour.Name = "cb6Hour";
            this.cb6Hour.Size = new System.Drawing.Size(40, 21);
            this.cb6Hour.TabIndex = 80;
            // 
            // cb5AMPM
            // 
            this.cb5AMPM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb5AMPM.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cb5AMPM.Location = new System.Drawing.Point(248, 194);
            this.cb5AMPM.Name = "cb5AMPM";
            this.cb5AMPM.Size = new System.Drawing.Size(48, 21);
            this.cb5AMPM.TabIndex = 79;
            // 
            // cb5Minute
            // 
            this.cb5Minute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb5Minute.Items.AddRange(new object[] {
            "00",
            "15",
            "30",
            "45"});
            this.cb5Minute.Location = new System.Drawing.Point(208, 194);
            this.cb5Minute.Name = "cb5Minute";
            this.cb5Minute.Size = new System.Drawing.Size(40, 21);
            this.cb5Minute.TabIndex = 78;
            // 
            // cb5Hour
            // 
            this.cb5Hour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb5Hour.Items.AddRange(new object[] {
            "12",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11"});
            this.cb5Hour.Location = new System.Drawing.Point(168, 194);
            this.cb5Hour.Name = "cb5Hour";
            this.cb5Hour.Size = new System.Drawing.Size(40, 21);
            this.cb5Hour.TabIndex = 77;
            // 
            // cb4AMPM
            // 
            this.cb4AMPM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb4AMPM.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cb4AMPM.Location = new System.Drawing.Point(248, 162);
            this.cb4AMPM.Name = "cb4AMPM";
            this.cb4AMPM.Size = new System.Drawing.Size(48, 21);
            this.cb4AMPM.TabIndex = 76;
            // 
            // cb4Minute
            // 
            this.cb4Minute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb4Minute.Items.AddRange(new object[] {
            "00",
            "15",
            "30",
            "45"});
            this.cb4Minute.Location = new System.Drawing.Point(208, 162);
            this.cb4Minute.Name = "cb4Minute";
            this.cb4Minute.Size = new System.Drawing.Size(40, 21);
            this.cb4Minute.TabIndex = 75;
            // 
            // cb4Hour
            // 
            this.cb4Hour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb4Hour.Items.AddRange(new object[] {
            "12",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11"});
            this.cb4Hour.Location = new System.Drawing.Point(168, 162);
            this.cb4Hour.Name = "cb4Hour";
            this.cb4Hour.Size = new System.Drawing.Size(40, 21);
            this.cb4Hour.TabIndex = 74;
            // 
            // cb3AMPM
            // 
            this.cb3AMPM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb3AMPM.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cb3AMPM.Location = new System.Drawing.Point(248, 130);
            this.cb3AMPM.Name = "cb3AMPM";
            this.cb3AMPM.Size = new System.Drawing.Size(48, 21);
            this.cb3AMPM.TabIndex = 73;
            // 
            // cb3Minute
            // 
            this.cb3Minute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb3Minute.Items.AddRange(new object[] {
            "00",
            "15",
            "30",
            "45"});
            this.cb3Minute.Location = new System.Drawing.Point(208, 130);
            this.cb3Minute.Name = "cb3Minute";
            this.cb3Minute.Size = new System.Drawing.Size(40, 21);
            this.cb3Minute.TabIndex = 72;
            // 
            // cb3Hour
            // 
            this.cb3Hour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb3Hour.Items.AddRange(new object[] {
            "12",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11"});
            this.cb3Hour.Location = new System.Drawing.Point(168, 130);
            this.cb3Hour.Name = "cb3Hour";
            this.cb3Hour.Size = new System.Drawing.Size(40, 21);
            this.cb3Hour.TabIndex = 71;
            // 
            // cb2AMPM
            // 
            this.cb2AMPM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb2AMPM.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cb2AMPM.Location = new System.Drawing.Point(248, 98);
            this.cb2AMPM.Name = "cb2AMPM";
            this.cb2AMPM.Size = new System.Drawing.Size(48, 21);
            this.cb2AMPM.TabIndex = 70;
            // 
            // cb2Minute
            // 
            this.cb2Minute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb2Minute.Items.AddRange(new object[] {
            "00",
            "15",
            "30",
            "45"});
            this.cb2Minute.Location = new System.Drawing.Point(208, 98);
            this.cb2Minute.Name = "cb2Minute";
            this.cb2Minute.Size = new System.Drawing.Size(40, 21);
            this.cb2Minute.TabIndex = 69;
            // 
            // cb2Hour
            // 
            this.cb2Hour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb2Hour.Items.AddRange(new object[] {
            "12",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11"});
            this.cb2Hour.Location = new System.Drawing.Point(168, 98);
            this.cb2Hour.Name = "cb2Hour";
            this.cb2Hour.Size = new System.Drawing.Size(40, 21);
            this.cb2Hour.TabIndex = 68;
            // 
            // cb1AMPM
            // 
            this.cb1AMPM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb1AMPM.Items.AddRange(new object[] {
            "AM",
            "PM"});
            this.cb1AMPM.Location = new System.Drawing.Point(248, 66);
            this.cb1AMPM.Name = "cb1AMPM";
            this.cb1AMPM.Size = new System.Drawing.Size(48, 21);
            this.cb1AMPM.TabIndex = 67;
            // 
            // cb1Minute
            // 
            this.cb1Minute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb1Minute.Items.AddRange(new object[] {
            "00",
            "15",
            "30",
            "45"});
            this.cb1Minute.Location = new System.Drawing.Point(208, 66);
            this.cb1Minute.Name = "cb1Minute";
            this.cb1Minute.Size = new System.Drawing.Size(40, 21);
            this.cb1Minute.TabIndex = 66;
            // 
            // cb1Hour
            // 
            this.cb1Hour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb1Hour.Items.AddRange(new object[] {
            "12",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11"});
            this.cb1Hour.Location = new System.Drawing.Point(168, 66);
            this.cb1Hour.Name = "cb1Hour";
            this.cb1Hour.Size = new System.Drawing.Size(40, 21);
            this.cb1Hour.TabIndex = 65;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.radioDaily2);
            this.panel2.Controls.Add(this.radioWeek2);
            this.panel2.Controls.Add(this.radioDay2);
            this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel2.Location = new System.Drawing.Point(485, 96);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(191, 20);
            this.panel2.TabIndex = 88;
            // 
            // radioDaily2
            // 
            this.radioDaily2.BackColor = System.Drawing.Color.Transparent;
            this.radioDaily2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioDaily2.Location = new System.Drawing.Point(162, -2);
            this.radioDaily2.Name = "radioDaily2";
            this.radioDaily2.Size = new System.Drawing.Size(19, 24);
            this.radioDaily2.TabIndex = 2;
            this.radioDaily2.UseVisualStyleBackColor = false;
            // 
            // radioWeek2
            // 
            this.radioWeek2.BackColor = System.Drawing.Color.Transparent;
            this.radioWeek2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioWeek2.Location = new System.Drawing.Point(89, -2);
            this.radioWeek2.Name = "radioWeek2";
            this.radioWeek2.Size = new System.Drawing.Size(19, 24);
            this.radioWeek2.TabIndex = 1;
            this.radioWeek2.UseVisualStyleBackColor = false;
            // 
            // radioDay2
            // 
            this.radioDay2.BackColor = System.Drawing.Color.Transparent;
            this.radioDay2.Checked = true;
            this.radioDay2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioDay2.Location = new System.Drawing.Point(16, -2);
            this.radioDay2.Name = "radioDay2";
            this.radioDay2.Size = new System.Drawing.Size(19, 24);
            this.radioDay2.TabIndex = 0;
            this.radioDay2.TabStop = true;
            this.radioDay2.UseVisualStyleBackColor = false;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.radioDaily3);
            this.panel3.Controls.Add(this.radioWeek3);
            this.panel3.Controls.Add(this.radioDay3);
            this.panel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel3.Location = new System.Drawing.Point(485, 128);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(191, 20);
            this.panel3.TabIndex = 88;
            // 
            // radioDaily3
            // 
            this.radioDaily3.BackColor = System.Drawing.Color.Transparent;
            this.radioDaily3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioDaily3.Location = new System.Drawing.Point(162, -2);
            this.radioDaily3.Name = "radioDaily3";
            this.radioDaily3.Size = new System.Drawing.Size(19, 24);
            this.radioDaily3.TabIndex = 2;
            this.radioDaily3.UseVisualStyleBackColor = false;
            // 
            // radioWeek3
            // 
            this.radioWeek3.BackColor = System.Drawing.Color.Transparent;
            this.radioWeek3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioWeek3.Location = new System.Drawing.Point(89, -2);
            this.radioWeek3.Name = "radioWeek3";
            this.radioWeek3.Size = new System.Drawing.Size(19, 24);
            this.radioWeek3.TabIndex = 1;
            this.radioWeek3.UseVisualStyleBackColor = false;
            // 
            // radioDay3
            // 
            this.radioDay3.BackColor = System.Drawing.Color.Transparent;
            this.radioDay3.Checked = true;
            this.radioDay3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioDay3.Location = new System.Drawing.Point(16, -2);
            this.radioDay3.Name = "radioDay3";
            this.radioDay3.Size = new System.Drawing.Size(19, 24);
            this.radioDay3.TabIndex = 0;
            this.radioDay3.TabStop = true;
            this.radioDay3.UseVisualStyleBackColor = false;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.radioDaily4);
            this.panel4.Controls.Add(this.radioWeek4);
            this.panel4.Controls.Add(this.radioDay4);
            this.panel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel4.Location = new System.Drawing.Point(485, 160);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(191, 20);
            this.panel4.TabIndex = 88;
            // 
            // radioDaily4
            // 
            this.radioDaily4.BackColor = System.Drawing.Color.Transparent;
            this.radioDaily4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioDaily4.Location = new System.Drawing.Point(162, -2);
            this.radioDaily4.Name = "radioDaily4";
            this.radioDaily4.Size = new System.Drawing.Size(19, 24);
            this.radioDaily4.TabIndex = 2;
            this.radioDaily4.UseVisualStyleBackColor = false;
            // 
            // radioWeek4
            // 
            this.radioWeek4.BackColor = System.Drawing.Color.Transparent;
            this.radioWeek4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioWeek4.Location = new System.Drawing.Point(89, -2);
            this.radioWeek4.Name = "radioWeek4";
            this.radioWeek4.Size = new System.Drawing.Size(19, 24);
            this.radioWeek4.TabIndex = 1;
            this.radioWeek4.UseVisualStyleBackColor = false;
            // 
            // radioDay4
            // 
            this.radioDay4.BackColor = System.Drawing.Color.Transparent;
            this.radioDay4.Checked = true;
            this.radioDay4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioDay4.Location = new System.Drawing.Point(16, -2);
            this.radioDay4.Name = "radioDay4";
            this.radioDay4.Size = new System.Drawing.Size(19, 24);
            this.radioDay4.TabIndex = 0;
            this.radioDay4.TabStop = true;
            this.radioDay4.UseVisualStyleBackColor = false;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Controls.Add(this.radioDaily5);
            this.panel5.Controls.Add(this.radioWeek5);
            this.panel5.Controls.Add(this.radioDay5);
            this.panel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel5.Location = new System.Drawing.Point(485, 192);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(191, 20);
            this.panel5.TabIndex = 89;
            // 
            // radioDaily5
            // 
            this.radioDaily5.BackColor = System.Drawing.Color.Transparent;
            this.radioDaily5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioDaily5.Location = new System.Drawing.Point(162, -2);
            this.radioDaily5.Name = "radioDaily5";
            this.radioDaily5.Size = new System.Drawing.Size(19, 24);
            this.radioDaily5.TabIndex = 2;
            this.radioDaily5.UseVisualStyleBackColor = false;
            // 
            // radioWeek5
            // 
            this.radioWeek5.BackColor = System.Drawing.Color.Transparent;
            this.radioWeek5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioWeek5.Location = new System.Drawing.Point(89, -2);
            this.radioWeek5.Name = "radioWeek5";
            this.radioWeek5.Size = new System.Drawing.Size(19, 24);
            this.radioWeek5.TabIndex = 1;
            this.radioWeek5.UseVisualStyleBackColor = false;
            // 
            // radioDay5
            // 
            this.radioDay5.BackColor = System.Drawing.Color.Transparent;
            this.radioDay5.Checked = true;
            this.radioDay5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioDay5.Location = new System.Drawing.Point(16, -2);
            this.radioDay5.Name = "radioDay5";
            this.radioDay5.Size = new System.Drawing.Size(19, 24);
            this.radioDay5.TabIndex = 0;
            this.radioDay5.TabStop = true;
            this.radioDay5.UseVisualStyleBackColor = false;
            // 
            // buttonRestore
            // 
            this.buttonRestore.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonRestore.Location = new System.Drawing.Point(32, 344);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(104, 23);
            this.buttonRestore.TabIndex = 66;
            this.buttonRestore.Text = "Restore Default";
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // UserInputTimer
            // 
            this.UserInputTimer.Interval = 1000;
            this.UserInputTimer.Tick += new System.EventHandler(this.UserInputTimer_Tick);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(258, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 23);
            this.label2.TabIndex = 84;
            this.label2.Text = "Schedule for:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NewScheduleDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 13);
            this.ClientSize = new System.Drawing.Size(714, 384);
            this.Controls.Add(this.buttonRestore);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewScheduleDialog";
            this.Text = "Edit Schedule";
            this.Load += new System.EventHandler(this.NewScheduleDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nup1Heat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup2Heat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup3Heat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup4Heat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup5Heat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup6Heat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup6Cool)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup5Cool)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup4Cool)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup3Cool)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup2Cool)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup1Cool)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void NewScheduleDialog_Load(object sender, System.EventArgs e)
		{
			// The subscription comes before the refresh below, so a schedule change raised after
			// it is still applied to the working copy.
			m_driver.OnPropertyChanged += new EventHandlerProperty(OnPropertyChanged);
			// Re-copies every entry's values from the driver into the items the constructor
			// cloned, then draws the day the constructor selected.
			for (int i = 0; i < m_driver.SchedItems.Count; i++)
			{
				CopyScheduleEntry(i);
			}
			DisplayDay(m_currDay);
		}

		private void OnPropertyChanged(Property prop, object val)
		{
			// When the driver raises this from another thread, Invoke reruns the handler on the
			// form's thread with the same two arguments and waits for it to finish.
			if (InvokeRequired)
			{
				EventHandlerProperty mydel = new EventHandlerProperty(OnPropertyChanged);
				object[] plist = new object[2] {prop, val};
				this.Invoke(mydel, plist);
				return;
			}
			if (prop == Property.schedule)
			{
				// For schedule changes, val carries the entry index and index / 6 is its day;
				// entry 13 is day 2, event 1.
				int EntryIndex = (int) val;
				CopyScheduleEntry(EntryIndex);
				if (((int) val/6) == m_currDay)
				{
					// Redrawing replaces what the rows currently show for that day with the
					// working copy's values.
					DisplayDay(m_currDay);
				}
			}
		}

		/// <summary>
		/// Copies only the enabled flag, time and setpoints; the working item's Name and day fields
		/// keep their values.
		/// </summary>
		private void CopyScheduleEntry(int EntryIndex)
		{
			ScheduleItem mine = (ScheduleItem) m_newItems[EntryIndex];
			ScheduleItem driver = (ScheduleItem) m_driver.SchedItems[EntryIndex];

			mine.Enabled = driver.Enabled;
			mine.Hour = driver.Hour;
			mine.Min = driver.Min;
			mine.HeatSetpoint = driver.HeatSetpoint;
			mine.CoolSetpoint = driver.CoolSetpoint;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The visible day is stored first so edits that exist only in the controls reach
			// m_newItems before the comparison.
			StoreDay(m_currDay);
			// Walks all 42 entries, where i / 6 is the day and i % 6 the event; i = 20 goes out as
			// day 3, event 2. Only entries that isSame reports as different are sent.
			for (int i = 0; i < 42; i++)
			{
				ScheduleItem Mine = (ScheduleItem) m_newItems[i];
				ScheduleItem Driver = (ScheduleItem) m_driver.SchedItems[i];
				if (!Mine.isSame(Driver))
				{
					((ScheduleItem) m_driver.SchedItems[i]).Name = Mine.Name;
					// EditSchedule takes no name, so the name is written onto the driver's item
					// directly just above.
					m_driver.EditSchedule( (byte) (i / 6),
						(byte) (i % 6),
						Mine.Enabled,
						Mine.Hour,
						Mine.Min,
						Mine.HeatSetpoint,
						Mine.CoolSetpoint );
				}
			}
			Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// When heat rises to within m_DegreeOffset of cool, cool is pushed to heat + offset, but
		/// only if that value lies strictly inside cool's range. With offset 2, heat 72 and cool 73
		/// give cool 74. Cool's own handler then finds 74 is not below 72 + 2 and does nothing, so
		/// the pair does not loop. Rows 2 to 6 repeat this on their own boxes.
		/// </summary>
		private void nup1Heat_ValueChanged(object sender, System.EventArgs e)
		{
			if ( ((nup1Heat.Value > nup1Cool.Value - m_DegreeOffset)) &&
				 ((nup1Heat.Value + m_DegreeOffset < nup1Cool.Maximum)) &&
				 ((nup1Heat.Value + m_DegreeOffset > nup1Cool.Minimum)) )
			{
				nup1Cool.Value = nup1Heat.Value + m_DegreeOffset;
			}
		}

		private void nup2Heat_ValueChanged(object sender, System.EventArgs e)
		{
			if ( ((nup2Heat.Value > nup2Cool.Value - m_DegreeOffset)) &&
				 ((nup2Heat.Value + m_DegreeOffset < nup2Cool.Maximum)) &&
				 ((nup2Heat.Value + m_DegreeOffset > nup2Cool.Minimum)) )
			{
				nup2Cool.Value = nup2Heat.Value + m_DegreeOffset;
			}
		}

		private void nup3Heat_ValueChanged(object sender, System.EventArgs e)
		{
			if ( ((nup3Heat.Value > nup3Cool.Value - m_DegreeOffset)) &&
				 ((nup3Heat.Value + m_DegreeOffset < nup3Cool.Maximum)) &&
				 ((nup3Heat.Value + m_DegreeOffset > nup3Cool.Minimum)) )
			{
				nup3Cool.Value = nup3Heat.Value + m_DegreeOffset;
			}
		}

		private void nup4Heat_ValueChanged(object sender, System.EventArgs e)
		{
			if ( ((nup4Heat.Value > nup4Cool.Value - m_DegreeOffset)) &&
				 ((nup4Heat.Value + m_DegreeOffset < nup4Cool.Maximum)) &&
				 ((nup4Heat.Value + m_DegreeOffset > nup4Cool.Minimum)) )
			{
				nup4Cool.Value = nup4Heat.Value + m_DegreeOffset;
			}
		}

		private void nup5Heat_ValueChanged(object sender, System.EventArgs e)
		{
			if ( ((nup5Heat.Value > nup5Cool.Value - m_DegreeOffset)) &&
				 ((nup5Heat.Value + m_DegreeOffset < nup5Cool.Maximum)) &&
				 ((nup5Heat.Value + m_DegreeOffset > nup5Cool.Minimum)) )
			{
				nup5Cool.Value = nup5Heat.Value + m_DegreeOffset;
			}
		}

		private void nup6Heat_ValueChanged(object sender, System.EventArgs e)
		{
			if ( ((nup6Heat.Value > nup6Cool.Value - m_DegreeOffset)) &&
				 ((nup6Heat.Value + m_DegreeOffset < nup6Cool.Maximum)) &&
				 ((nup6Heat.Value + m_DegreeOffset > nup6Cool.Minimum)) )
			{
				nup6Cool.Value = nup6Heat.Value + m_DegreeOffset;
			}
		}

		/// <summary>
		/// Mirror of the heat handlers: when cool drops to within m_DegreeOffset of heat, heat is
		/// pulled down to cool - offset if that is strictly inside heat's range. With offset 2,
		/// cool 70 and heat 69 give heat 68. If the result would equal a bound, nothing moves and
		/// the gap stays short.
		/// </summary>
		private void nup1Cool_ValueChanged(object sender, System.EventArgs e)
		{
			if ( ((nup1Cool.Value < nup1Heat.Value + m_DegreeOffset)) &&
				 ((nup1Cool.Value - m_DegreeOffset < nup1Heat.Maximum)) &&
				 ((nup1Cool.Value - m_DegreeOffset > nup1Heat.Minimum)) )
			{
				nup1Heat.Value = nup1Cool.Value - m_DegreeOffset;
			}
		}

		private void nup2Cool_ValueChanged(object sender, System.EventArgs e)
		{
			if ( ((nup2Cool.Value < nup2Heat.Value + m_DegreeOffset)) &&
				 ((nup2Cool.Value - m_DegreeOffset < nup2Heat.Maximum)) &&
				 ((nup2Cool.Value - m_DegreeOffset > nup2Heat.Minimum)) )
			{
				nup2Heat.Value = nup2Cool.Value - m_DegreeOffset;
			}
		}

		private void nup3Cool_ValueChanged(object sender, System.EventArgs e)
		{
			if ( ((nup3Cool.Value < nup3Heat.Value + m_DegreeOffset)) &&
				 ((nup3Cool.Value - m_DegreeOffset < nup3Heat.Maximum)) &&
				 ((nup3Cool.Value - m_DegreeOffset > nup3Heat.Minimum)) )
			{
				nup3Heat.Value = nup3Cool.Value - m_DegreeOffset;
			}
		}

		private void nup4Cool_ValueChanged(object sender, System.EventArgs e)
		{
			if ( ((nup4Cool.Value < nup4Heat.Value + m_DegreeOffset)) &&
				 ((nup4Cool.Value - m_DegreeOffset < nup4Heat.Maximum)) &&
				 ((nup4Cool.Value - m_DegreeOffset > nup4Heat.Minimum)) )
			{
				nup4Heat.Value = nup4Cool.Value - m_DegreeOffset;
			}
		}

		private void nup5Cool_ValueChanged(object sender, System.EventArgs e)
		{
			if ( ((nup5Cool.Value < nup5Heat.Value + m_DegreeOffset)) &&
				 ((nup5Cool.Value - m_DegreeOffset < nup5Heat.Maximum)) &&
				 ((nup5Cool.Value - m_DegreeOffset > nup5Heat.Minimum)) )
			{
				nup5Heat.Value = nup5Cool.Value - m_DegreeOffset;
			}
		}

		private void nup6Cool_ValueChanged(object sender, System.EventArgs e)
		{
			if ( ((nup6Cool.Value < nup6Heat.Value + m_DegreeOffset)) &&
				 ((nup6Cool.Value - m_DegreeOffset < nup6Heat.Maximum)) &&
				 ((nup6Cool.Value - m_DegreeOffset > nup6Heat.Minimum)) )
			{
				nup6Heat.Value = nup6Cool.Value - m_DegreeOffset;
			}
		}

		/// <summary>
		/// Order matters here: StoreDay and the weekday spread inside it read m_currDay, so it must
		/// still name the old day while storing. It is updated only after the new day is shown.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_currDay != -1)
			{
				StoreDay(m_currDay);
			}
			DisplayDay(comboBox1.SelectedIndex);
			m_currDay = comboBox1.SelectedIndex;
		}

		/// <summary>
		/// Copies one row's values onto the same event in all seven days, at index day * 6 + event.
		/// The hour combo lists 12, 1, ..., 11, so its index is the hour mod 12 and PM adds 12: 12
		/// AM gives 0, 12 PM gives 12, and 3 PM gives 15.
		/// </summary>
		private void ApplyEventDaily(int event_index)
		{
			byte Hour = (byte) ((ComboBox) m_cbHours[event_index]).SelectedIndex;
			if (((ComboBox) m_cbAMPMs[event_index]).SelectedIndex == 1)
				Hour += 12;
			byte Min = (byte) (((ComboBox) m_cbMinutes[event_index]).SelectedIndex * SCHED_MIN_INTERVAL);
			bool Enabled = ((CheckBox) m_cbEnableds[event_index]).Checked;
			byte CoolSetpoint = (byte) ((NumericUpDown)(m_nupCools[event_index])).Value;
			byte HeatSetpoint = (byte) ((NumericUpDown)(m_nupHeats[event_index])).Value;

			for (int i = 0; i < 7; i++)
			{
				ScheduleItem si = (ScheduleItem) m_newItems[i * 6 + event_index];
				si.Enabled = Enabled;
				si.Hour = Hour;
				si.Min = Min;
				si.CoolSetpoint = CoolSetpoint;
				si.HeatSetpoint = HeatSetpoint;
			}
		}

		/// <summary>
		/// Works like ApplyEventDaily, but reaches only days 0–4 when the shown day is 0–4 and only
		/// days 5–6 otherwise. This matches the Weekdays or Weekends header that DisplayDay sets.
		/// </summary>
		private void ApplyEventWeek(int event_index)
		{
			byte Hour = (byte) ((ComboBox) m_cbHours[event_index]).SelectedIndex;
			if (((ComboBox) m_cbAMPMs[event_index]).SelectedIndex == 1)
				Hour += 12;
			byte Min = (byte) (((ComboBox) m_cbMinutes[event_index]).SelectedIndex * SCHED_MIN_INTERVAL);
			bool Enabled = ((CheckBox) m_cbEnableds[event_index]).Checked;
			byte CoolSetpoint = (byte) ((NumericUpDown)(m_nupCools[event_index])).Value;
			byte HeatSetpoint = (byte) ((NumericUpDown)(m_nupHeats[event_index])).Value;


			int day_min = 0;
			int day_max = 4;

			if (m_currDay > 4)
			{
				day_min = 5;
				day_max = 6;
			}

			for (int i = day_min; i <= day_max; i++)
			{
				ScheduleItem si = (ScheduleItem) m_newItems[i * 6 + event_index];
				si.Enabled = Enabled;
				si.Hour = Hour;
				si.Min = Min;
				si.CoolSetpoint = CoolSetpoint;
				si.HeatSetpoint = HeatSetpoint;
			}
		}

		/// <summary>
		/// Fills the six rows from working entries day * 6 through day * 6 + 5, so day must be 0–6.
		/// </summary>
		private void DisplayDay(int day)
		{
			int start_event_index = day * 6;

			for (int i = 0; i < 6; i++)
			{
				// Each row's scope radio is reset to Curr Day, so a Weekdays or All Days choice
				// applies only through the next StoreDay.
				ScheduleItem s = (ScheduleItem) m_newItems[start_event_index + i];
				((Label) m_lblNames[i]).Text = s.Name;
				((CheckBox) m_cbEnableds[i]).Checked = s.Enabled;
				((ComboBox) m_cbHours[i]).SelectedIndex = s.Hour % 12;
				// Hours 0–11 are AM and 12–23 are PM; the hour combo index is Hour % 12, so 0 and
				// 12 both show as 12.
				if (s.Hour >= 12)
				{
					((ComboBox) m_cbAMPMs[i]).SelectedIndex = 1;
				}
				else
				{
					((ComboBox) m_cbAMPMs[i]).SelectedIndex = 0;
				}
				((ComboBox) m_cbMinutes[i]).SelectedIndex = s.Min / SCHED_MIN_INTERVAL;

				// Stored setpoints outside the box limits are clamped and written back into the
				// working item. Cool is set before heat, and each assignment fires the pair
				// handlers. When a stored pair is closer than m_DegreeOffset, setting heat last
				// can still move the cool box up.
				if (s.CoolSetpoint < ((NumericUpDown) m_nupCools[i]).Minimum)
					s.CoolSetpoint = (byte) ((NumericUpDown) m_nupCools[i]).Minimum;
				else if (s.CoolSetpoint > ((NumericUpDown) m_nupCools[i]).Maximum)
					s.CoolSetpoint = (byte) ((NumericUpDown) m_nupCools[i]).Maximum;

				((NumericUpDown) m_nupCools[i]).Value = s.CoolSetpoint;

				if (s.HeatSetpoint < ((NumericUpDown) m_nupHeats[i]).Minimum)
					s.HeatSetpoint = (byte) ((NumericUpDown) m_nupHeats[i]).Minimum;
				else if (s.HeatSetpoint > ((NumericUpDown) m_nupHeats[i]).Maximum)
					s.HeatSetpoint = (byte) ((NumericUpDown) m_nupHeats[i]).Maximum;

				((NumericUpDown) m_nupHeats[i]).Value = s.HeatSetpoint;

				((RadioButton) m_rbCurrDays[i]).Checked = true;
			}

			// Days 5 and 6 are Saturday and Sunday in the combo's order, so the middle scope
			// header names the group ApplyEventWeek will use.
			if (day > 4)
				label4.Text = "Weekends";
			else
				label4.Text = "Weekdays";
		}

		/// <summary>
		/// Reverse of DisplayDay: reads the six rows into entries day * 6 through day * 6 + 5,
		/// rebuilding the 24-hour value and minutes with the same index rules. A row is then spread
		/// to other days when its Weekdays or All Days radio is checked.
		/// </summary>
		private void StoreDay(int day)
		{
			int start_event_index = day * 6;

			for (int i = 0; i < 6; i++)
			{
				ScheduleItem s = (ScheduleItem) m_newItems[start_event_index + i];
				s.Name = ((Label) m_lblNames[i]).Text;
				s.Enabled = ((CheckBox) m_cbEnableds[i]).Checked;
				s.Hour = (byte) (((ComboBox) m_cbHours[i]).SelectedIndex);
				if (((ComboBox) m_cbAMPMs[i]).SelectedIndex == 1)
				{
					s.Hour += 12;
				}
				s.Min = (byte) (((ComboBox) m_cbMinutes[i]).SelectedIndex * SCHED_MIN_INTERVAL);

				// Only the cool box is range-checked before its value is cast to byte; the heat
				// value is read as it stands.
				if (((NumericUpDown) m_nupCools[i]).Value < ((NumericUpDown) m_nupCools[i]).Minimum)
					((NumericUpDown) m_nupCools[i]).Value = ((NumericUpDown) m_nupCools[i]).Minimum;
				else if (((NumericUpDown) m_nupCools[i]).Value > ((NumericUpDown) m_nupCools[i]).Maximum)
					((NumericUpDown) m_nupCools[i]).Value = ((NumericUpDown) m_nupCools[i]).Maximum;

				s.CoolSetpoint = (byte) ((NumericUpDown) m_nupCools[i]).Value;
				s.HeatSetpoint = (byte) ((NumericUpDown) m_nupHeats[i]).Value;

				// The spread runs after the current day's entry is written and copies the same
				// control values, so the current day is part of its own range.
				if (((RadioButton) m_rbWeeks[i]).Checked)
				{
					ApplyEventWeek(i);
				}
				else if (((RadioButton) m_rbDailies[i]).Checked)
				{
					ApplyEventDaily(i);
				}
			}
		}

		//This function prevents the senseless event generated by keeping the backspace key pressed
		//on the numeric up/down boxes.
		private void HandleKeyPress(NumericUpDown obj)
		{
			// Typing again in the same box only keeps the one-second timer running, which delays
			// the range check.
			if (obj != null && obj == m_PrevKeyPressObj)
			{
				//user still editing the same NumericUpDown box
				UserInputTimer.Start();
				return;
			}

			//enter this section if editing an new NumericUpDown box
			if (m_PrevKeyPressObj != null)
			{
				// A switch to another box, or a null from Leave or Tick, forces the previously
				// edited box back inside its Minimum and Maximum.
				if (m_PrevKeyPressObj.Value > m_PrevKeyPressObj.Maximum)
					m_PrevKeyPressObj.Value = m_PrevKeyPressObj.Maximum;
				else if (m_PrevKeyPressObj.Value < m_PrevKeyPressObj.Minimum)
					m_PrevKeyPressObj.Value = m_PrevKeyPressObj.Minimum;
			}

			m_PrevKeyPressObj = obj;

			// Null clears the tracking and stops the timer, so the next key press starts a fresh
			// edit.
			if (m_PrevKeyPressObj != null)
			UserInputTimer.Start();
			else
				UserInputTimer.Stop();
		}

		/// <summary>
		/// Replaces the working copy with a fresh ScheduleItemCollection scaled to the driver's
		/// unit, dropping edits for every day, then redraws the selected day. The driver changes
		/// only if Ok follows.
		/// </summary>
		private void RestoreDefaultSchedule()
		{
			m_newItems.Clear();
			m_newItems = new ScheduleItemCollection();
			m_newItems.ChangeScale(m_driver.IsFahrenheit ? "F" : "C");

			DisplayDay(comboBox1.SelectedIndex);
		}

		private void buttonRestore_Click(object sender, System.EventArgs e)
		{
			RestoreDefaultSchedule();
		}

		/// <summary>
		/// Leaving any of the twelve heat or cool boxes ends tracking for the box that was being
		/// typed into.
		/// </summary>
		private void textBox_Leave(object sender, System.EventArgs e)
		{
			HandleKeyPress(null);
		}

		/// <summary>
		/// Each box's KeyPress passes its own control, so HandleKeyPress can tell a continued edit
		/// from a switch to another box.
		/// </summary>
		private void nup1Heat_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			HandleKeyPress(nup1Heat);
		}

		private void nup2Heat_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			HandleKeyPress(nup2Heat);
		}

		private void nup3Heat_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			HandleKeyPress(nup3Heat);
		}

		private void nup4Heat_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			HandleKeyPress(nup4Heat);
		}

		private void nup5Heat_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			HandleKeyPress(nup5Heat);
		}

		private void nup6Heat_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			HandleKeyPress(nup6Heat);
		}

		private void nup1Cool_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			HandleKeyPress(nup1Cool);
		}

		private void nup2Cool_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			HandleKeyPress(nup2Cool);
		}

		private void nup3Cool_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			HandleKeyPress(nup3Cool);
		}

		private void nup4Cool_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			HandleKeyPress(nup4Cool);
		}

		private void nup5Cool_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			HandleKeyPress(nup5Cool);
		}

		private void nup6Cool_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			HandleKeyPress(nup6Cool);
		}

		/// <summary>
		/// Fires after the 1000 ms interval once the timer is started, and range-checks the last
		/// typed box as if it had been left.
		/// </summary>
		private void UserInputTimer_Tick(object sender, System.EventArgs e)
		{
			HandleKeyPress(null);
		}
	}
}
