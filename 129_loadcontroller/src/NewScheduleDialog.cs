/*
 * Modal editor for the driver's weekly schedule, laid out as a grid with one row per entry index
 * and one column per day. The Load handler builds the entry controls and row labels from
 * MasterSchedule and recomputes the form height from the row count. Double-clicking an entry opens
 * an edit dialog whose result can be copied to other entries. OK commits pending schedule changes
 * and Cancel discards them. A full schedule pushed by the driver arrives through
 * UpdateScheduleEntry and refreshes every entry control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Client.Settings;

namespace load_controller
{
	public class NewScheduleDialog : SizeManagedForm
	{
		private Button		buttonOK;
		private Button		buttonCancel;
		private Driver		m_driver;
		private Button buttonRestore;

		private Label lb_Sunday;
		private Label lb_Monday;
		private Label lb_Tuesday;
		private Label lb_Wednesday;
		private Label lb_Thursday;
		private Label lb_Friday;
		private Label lb_Saturday;

		/// <summary>
		/// Grid geometry: the entry for day d and row r sits at x = 124 + 80*d, y = 50 + 70*r.
		/// </summary>
		private const int c_EntryGridStartX = 124;
		private const int c_EntryGridStartY = 50;
		private const int c_EntryGridIntervalHorz = 80;
		private const int c_EntryGridIntervalVert = 70;

		private const int c_NameLabelStartX = 12;
		private const int c_NameLabelStartY = 74;

		private const int c_ButtonOK_XLoc = 612;
		private const int c_ButtonCancel_XLoc = 532;
		private const int c_ButtonRestor_XLoc = 36;

		private const int c_DialogHorzSize = 714;

        private Panel panel_TimeDisplay;
		private RadioButton rb_24HourDisplay;
		private RadioButton rb_12HourDisplay;

		private const int c_TimeDisplayPanel_XLoc = 272;

		WeeklySchedule m_Schedule;

		public NewScheduleDialog( Driver driver )
		{
			InitializeComponent();
			m_driver = driver;
			m_driver.UpdateScheduleEntry += new UpdateDisplayHandler(UpdateScheduleControlDisplay);
		}

		protected override void Dispose( bool disposing )
		{
			// Unsubscribing matters because the driver outlives the dialog and would otherwise
			// keep calling into a disposed form.
			m_driver.UpdateScheduleEntry -= new UpdateDisplayHandler( UpdateScheduleControlDisplay );
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonRestore = new System.Windows.Forms.Button();
			this.lb_Sunday = new System.Windows.Forms.Label();
			this.lb_Monday = new System.Windows.Forms.Label();
			this.lb_Tuesday = new System.Windows.Forms.Label();
			this.lb_Wednesday = new System.Windows.Forms.Label();
			this.lb_Thursday = new System.Windows.Forms.Label();
			this.lb_Friday = new System.Windows.Forms.Label();
			this.lb_Saturday = new System.Windows.Forms.Label();
			this.panel_TimeDisplay = new System.Windows.Forms.Panel();
			this.rb_24HourDisplay = new System.Windows.Forms.RadioButton();
			this.rb_12HourDisplay = new System.Windows.Forms.RadioButton();
			this.panel_TimeDisplay.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.Location = new System.Drawing.Point(c_ButtonOK_XLoc, 662);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 11;
			this.buttonOK.Text = "Ok";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(c_ButtonCancel_XLoc, 662);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 12;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonRestore
			// 
			this.buttonRestore.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonRestore.Location = new System.Drawing.Point(c_ButtonRestor_XLoc, 662);
			this.buttonRestore.Name = "buttonRestore";
			this.buttonRestore.Size = new System.Drawing.Size(104, 23);
			this.buttonRestore.TabIndex = 66;
			this.buttonRestore.Text = "Restore Default";
			this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
			// 
			// lb_Sunday
			// 
			this.lb_Sunday.AutoSize = true;
			this.lb_Sunday.Location = new System.Drawing.Point(139, 32);
			this.lb_Sunday.Name = "lb_Sunday";
			this.lb_Sunday.Size = new System.Drawing.Size(49, 13);
			this.lb_Sunday.TabIndex = 67;
			this.lb_Sunday.Text = "Sunday";
			// 
			// lb_Monday
			// 
			this.lb_Monday.AutoSize = true;
			this.lb_Monday.Location = new System.Drawing.Point(218, 32);
			this.lb_Monday.Name = "lb_Monday";
			this.lb_Monday.Size = new System.Drawing.Size(51, 13);
			this.lb_Monday.TabIndex = 68;
			this.lb_Monday.Text = "Monday";
			// 
			// lb_Tuesday
			// 
			this.lb_Tuesday.AutoSize = true;
			this.lb_Tuesday.Location = new System.Drawing.Point(295, 32);
			this.lb_Tuesday.Name = "lb_Tuesday";
			this.lb_Tuesday.Size = new System.Drawing.Size(55, 13);
			this.lb_Tuesday.TabIndex = 69;
			this.lb_Tuesday.Text = "Tuesday";
			// 
			// lb_Wednesday
			// 
			this.lb_Wednesday.AutoSize = true;
			this.lb_Wednesday.Location = new System.Drawing.Point(365, 32);
			this.lb_Wednesday.Name = "lb_Wednesday";
			this.lb_Wednesday.Size = new System.Drawing.Size(73, 13);
			this.lb_Wednesday.TabIndex = 70;
			this.lb_Wednesday.Text = "Wednesday";
			// 
			// lb_Thursday
			// 
			this.lb_Thursday.AutoSize = true;
			this.lb_Thursday.Location = new System.Drawing.Point(454, 32);
			this.lb_Thursday.Name = "lb_Thursday";
			this.lb_Thursday.Size = new System.Drawing.Size(59, 13);
			this.lb_Thursday.TabIndex = 71;
			this.lb_Thursday.Text = "Thursday";
			// 
			// lb_Friday
			// 
			this.lb_Friday.AutoSize = true;
			this.lb_Friday.Location = new System.Drawing.Point(542, 32);
			this.lb_Friday.Name = "lb_Friday";
			this.lb_Friday.Size = new System.Drawing.Size(41, 13);
			this.lb_Friday.TabIndex = 72;
			this.lb_Friday.Text = "Friday";
			// 
			// lb_Saturday
			// 
			this.lb_Saturday.AutoSize = true;
			this.lb_Saturday.Location = new System.Drawing.Point(616, 32);
			this.lb_Saturday.Name = "lb_Saturday";
			this.lb_Saturday.Size = new System.Drawing.Size(57, 13);
			this.lb_Saturday.TabIndex = 73;
			this.lb_Saturday.Text = "Saturday";
			// 
			// panel_TimeDisplay
			// 
			this.panel_TimeDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_TimeDisplay.Controls.Add(this.rb_24HourDisplay);
			this.panel_TimeDisplay.Controls.Add(this.rb_12HourDisplay);
			this.panel_TimeDisplay.Location = new System.Drawing.Point(c_TimeDisplayPanel_XLoc, 640);
			this.panel_TimeDisplay.Name = "panel_TimeDisplay";
			this.panel_TimeDisplay.Size = new System.Drawing.Size(136, 45);
			this.panel_TimeDisplay.TabIndex = 74;
			// 
			// rb_24HourDisplay
			// 
			this.rb_24HourDisplay.AutoSize = true;
			this.rb_24HourDisplay.Location = new System.Drawing.Point(4, 23);
			this.rb_24HourDisplay.Name = "rb_24HourDisplay";
			this.rb_24HourDisplay.Size = new System.Drawing.Size(115, 17);
			this.rb_24HourDisplay.TabIndex = 1;
			this.rb_24HourDisplay.TabStop = true;
			this.rb_24HourDisplay.Text = "24 Hour Display";
			this.rb_24HourDisplay.UseVisualStyleBackColor = true;
			this.rb_24HourDisplay.Click += new System.EventHandler(this.rb_24HourDisplay_Click);
			// 
			// rb_12HourDisplay
			// 
			this.rb_12HourDisplay.AutoSize = true;
			this.rb_12HourDisplay.Location = new System.Drawing.Point(4, 4);
			this.rb_12HourDisplay.Name = "rb_12HourDisplay";
			this.rb_12HourDisplay.Size = new System.Drawing.Size(115, 17);
			this.rb_12HourDisplay.TabIndex = 0;
			this.rb_12HourDisplay.TabStop = true;
			this.rb_12HourDisplay.Text = "12 Hour Display";
			this.rb_12HourDisplay.UseVisualStyleBackColor = true;
			this.rb_12HourDisplay.Click += new System.EventHandler(this.rb_12HourDisplay_Click);
			// 
			// NewScheduleDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(c_DialogHorzSize, 724);
			this.Controls.Add(this.panel_TimeDisplay);
			this.Controls.Add(this.lb_Saturday);
			this.Controls.Add(this.lb_Friday);
			this.Controls.Add(this.lb_Thursday);
			this.Controls.Add(this.lb_Wednesday);
			this.Controls.Add(this.lb_Tuesday);
			this.Controls.Add(this.lb_Monday);
			this.Controls.Add(this.lb_Sunday);
			this.Controls.Add(this.buttonRestore);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewScheduleDialog";
			this.Text = "Schedule";
			this.Load += new System.EventHandler(this.NewScheduleDialog_Load);
			this.panel_TimeDisplay.ResumeLayout(false);
			this.panel_TimeDisplay.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void NewScheduleDialog_Load(object sender, EventArgs e)
		{
			// Read at load time rather than in the constructor, so the dialog uses whatever
			// schedule the driver holds when it opens.
			m_Schedule = m_driver.MasterSchedule;
			int EntriesPerDay = m_Schedule.EntriesPerDay;

			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewScheduleDialog));
			this.SuspendLayout();

			// Create schedule entries controls

			int EntryY = c_EntryGridStartY;
			int EntryLabelY = c_NameLabelStartY;
			for (int EntryIndex = 0; EntryIndex < EntriesPerDay; EntryIndex++)
			{
				int EntryX = c_EntryGridStartX;
				for (int WeekDay = 0; WeekDay < 7; WeekDay++)
				{
					// Day indexes 0 to 6 are cast to System.DayOfWeek, where 0 is Sunday, which
					// matches the left-to-right order of the day labels.
					cyvetro.ScheduleEntryControl EntryControl = new cyvetro.ScheduleEntryControl( m_Schedule.GetEntry((System.DayOfWeek)WeekDay, EntryIndex));
					EntryControl.Location = new System.Drawing.Point( EntryX, EntryY );
					EntryControl.Name = "EntryControl" + WeekDay.ToString() + "_" + EntryIndex.ToString();
					EntryControl.DoubleClick += new EventHandler( ScheduleEntry_DoubleClick );
					EntryControl.DoubleBubbleEvent += new cyvetro.ScheduleEntryControl.DoubleBubbleDelegate( DoubleClickHandle );
					this.Controls.Add( EntryControl );


					EntryX += c_EntryGridIntervalHorz;
				}

				TextBox LabelText = new TextBox();
				LabelText.BackColor = SystemColors.Control;
				LabelText.BorderStyle = BorderStyle.None;
				LabelText.Location = new System.Drawing.Point( c_NameLabelStartX, EntryLabelY);
				LabelText.Name = "EntryLabel_" + EntryIndex.ToString();
				LabelText.Size = new System.Drawing.Size( 100, 20);
				LabelText.Text = m_Schedule.GetEntryLabel( EntryIndex );
				LabelText.TextAlign = HorizontalAlignment.Right;
				// Row names come from the driver and are only displayed here.
				LabelText.ReadOnly = true;
				this.Controls.Add( LabelText );

				EntryY += c_EntryGridIntervalVert;
				EntryLabelY += c_EntryGridIntervalVert;
			}

			// The buttons and the time panel move to the first free row, replacing the designer
			// positions; with 6 rows that is y = 74 + 6*70 = 494.
			this.buttonOK.Location = new System.Drawing.Point(c_ButtonOK_XLoc, EntryLabelY );
			this.buttonCancel.Location = new System.Drawing.Point(c_ButtonCancel_XLoc, EntryLabelY );
			this.buttonRestore.Location = new System.Drawing.Point(c_ButtonRestor_XLoc, EntryLabelY );
			this.panel_TimeDisplay.Location = new System.Drawing.Point( c_TimeDisplayPanel_XLoc, EntryLabelY );
			EntryLabelY += c_EntryGridIntervalVert;

			// Adds one more row step below the buttons, so 6 rows give a client height of 564.
			this.ClientSize = new System.Drawing.Size( c_DialogHorzSize, EntryLabelY);

			this.ResumeLayout(false);
			this.PerformLayout();

			// Set after layout from the schedule's stored mode; setting Checked does not raise the
			// Click handlers, so the mode is not rewritten.
			this.rb_12HourDisplay.Checked = m_Schedule.TimeMode == TimeDisplay.ModeType.DISP_12;
			this.rb_24HourDisplay.Checked = m_Schedule.TimeMode == TimeDisplay.ModeType.DISP_24;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			m_Schedule.CommitPendingChanges();
			Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			m_Schedule.CancelPendingChanges();
			Close();
		}

		private void buttonRestore_Click(object sender, System.EventArgs e)
		{
			// Passes false, unlike the driver-push path, so entry controls refresh without a
			// forced resync.
			m_Schedule.SetToDefault();
			UpdateAllEntryControls(false);
		}

		/// <summary>
		/// Entry controls can raise this event with their entry, so both this and the DoubleClick
		/// route end in the same edit path.
		/// </summary>
		public void DoubleClickHandle( ScheduleEntry TargetEntry )
		{
			EditEntry( TargetEntry );
			UpdateAllEntryControls(false);
		}

		private void ScheduleEntry_DoubleClick(object sender, EventArgs e)
		{
			cyvetro.ScheduleEntryControl ScheduleEntry = sender as cyvetro.ScheduleEntryControl;
			EditEntry( ScheduleEntry.Entry );
			UpdateAllEntryControls(false);
		}

		private void EditEntry( ScheduleEntry TargetEntry )
		{
			// A fresh ApplyTo is filled in by the edit dialog and tells ApplyCopies which other
			// entries receive the edited values.
			ApplyTo ApplyToSettings = new ApplyTo();
			cyvetro.ScheduleEditDialog EditDialog = new cyvetro.ScheduleEditDialog( TargetEntry, ApplyToSettings );
			DialogResult EditDialogResult = EditDialog.ShowDialog(this);

			// A cancelled edit leaves the schedule untouched and skips copying.
			if (EditDialogResult != DialogResult.OK) return;

			m_Schedule.ApplyCopies( TargetEntry, ApplyToSettings );
		}

		private void UpdateAllEntryControls(  )
		{
			// The parameterless form forces a resync and is used for time-mode changes and driver
			// pushes.
			UpdateAllEntryControls( true );
		}

		private void UpdateAllEntryControls( bool ForceControlSync )
		{
			// Find the ScheduleEntryControls and inform them of the update
			foreach (object obj in this.Controls)
			{
				// Only the dynamically added entry controls are updated; labels, buttons and the
				// row text boxes are skipped by the type test.
				cyvetro.ScheduleEntryControl EntryControl = obj as cyvetro.ScheduleEntryControl;
				if (EntryControl != null)
					EntryControl.UpdateControl( ForceControlSync );
			}

			Invalidate();
		}

		private void rb_12HourDisplay_Click(object sender, EventArgs e)
		{
			m_Schedule.TimeMode = TimeDisplay.ModeType.DISP_12;
			UpdateAllEntryControls();
		}

		private void rb_24HourDisplay_Click(object sender, EventArgs e)
		{
			m_Schedule.TimeMode = TimeDisplay.ModeType.DISP_24;
			UpdateAllEntryControls();
		}

		private void UpdateScheduleControlDisplay()
		{
			// Raised from the driver's data handler, which may run off the UI thread, so the
			// refresh is queued onto it.
			if (this.InvokeRequired == true)
			{
				BeginInvoke( new UpdateDisplayHandler( this.UpdateScheduleControlDisplay));
				return;
			}
			UpdateAllEntryControls();
		}

	}
}
