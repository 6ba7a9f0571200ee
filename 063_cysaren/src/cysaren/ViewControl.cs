/*
 * Provides the History agent's three-tab user interface on top of an Agent object: a Configuration
 * tab that reads and writes storage and query limits, a History Data tab that runs a query and
 * pages through its results, and a Notifications tab that lists devices or notification filters. A
 * query starts in queryHistoryButton_Click with BeginQuery. The agent's ResultSetReady event then
 * drives getNextButton_Click, which fetches pages into eventList_ and renders them through
 * updateEventListView. Severity and date controls re-filter that cached list locally. When a
 * filter is widened past what the last query fetched, the Query button turns Wheat to ask for a
 * new query. ViewControl_Load must run before any query: it subscribes to the agent events and
 * loads the settings while isLoad_ keeps the change handlers from writing values back to the
 * agent.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Designer.Controls;
using Quasario.Client;
using Quasario.Common;
using Quasario.Features;
using System.Xml.Serialization;
#endregion

namespace cysaren
{
	/// <summary>
	/// Manages all the UI aspects of the History agent.
	/// </summary>
	public class ViewControl : UserControl
	{
        #region Properties
        
		/// <summary>
		/// Asks the feature service on every read whether the notify feature keyed by
		/// haEventNotify_ is on for the current dealer account username; nothing is cached.
		/// </summary>
		public bool EventNotifyEnabled
		{
			get
			{
				return Quasario.Features.Feature.Instance.IsFeatureEnabled(DealerAccountService.DealerAccountInfo.Username, haEventNotify_);
			}
		}
		#endregion

		#region Constructor

		/// <summary>
		/// Constructor of this object.
		/// </summary>
		public ViewControl(Agent agent)
		{
			// Establish Double Buffering on Windows Forms to 
			// reduce/eliminate the flicker on redraws..
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			// Together with ResizeRedraw, these styles make all painting happen in a
			// double-buffered WM_PAINT, so a resize redraws the whole control without flicker.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

			// Required by the Windows Form Designer
			InitializeComponent();

            // When the feature is off, the Notifications tab is only detached from the tab
            // control; its controls are still created and still referenced by the fields.
            if(!EventNotifyEnabled)
            {
                tabControl.Controls.Remove(historyNotifyTabPage);
            }

			// Create an instance of a ListView column sorter and assign it 
			// to the ListView control.
			this.lvwColumnSorter = new ListViewColumnSorter();
			// The sorter takes over item ordering for the notifications list, and
			// historyFiltersListView_ColumnClick changes its column and direction.
			this.historyFiltersListView.ListViewItemSorter = lvwColumnSorter;

            // Save the Agent instance.
            agent_ = agent;
		}

		#endregion
        
		#region IDisposable


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on an explicit Dispose, not from the finalizer path,
			// which follows the standard disposing pattern.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			// The base call releases the control's window handle and child controls in every case.
			base.Dispose( disposing );
		}

		#endregion

		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelContainer = new System.Windows.Forms.Panel();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.configurationTabPage = new System.Windows.Forms.TabPage();
			this.systemEventsGroupBox = new System.Windows.Forms.GroupBox();
			this.recordSystemEventsCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.setMaxQueriesButton = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.querySizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.setMaxResultsButton = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.resultSetSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.setMaxEntriesButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.storageSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.storage1monthRadioButton = new System.Windows.Forms.RadioButton();
			this.storage2weeksRadioButton = new System.Windows.Forms.RadioButton();
			this.storage1weekRadioButton = new System.Windows.Forms.RadioButton();
			this.historyDataTabPage = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.queryGroupBox = new System.Windows.Forms.GroupBox();
			this.itemCountLabel = new System.Windows.Forms.Label();
			this.getNextSizeLabel = new System.Windows.Forms.Label();
			this.getNextCountUpDown = new System.Windows.Forms.NumericUpDown();
			this.getNextButton = new System.Windows.Forms.Button();
			this.queryHistoryButton = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.severityInfoCheckBox = new System.Windows.Forms.CheckBox();
			this.severityWarningCheckBox = new System.Windows.Forms.CheckBox();
			this.severityCriticalCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.fromDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.toDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.devGroupBox = new System.Windows.Forms.GroupBox();
			this.devComboBox = new System.Windows.Forms.ComboBox();
			this.subcatGroupBox = new System.Windows.Forms.GroupBox();
			this.subcatComboBox = new System.Windows.Forms.ComboBox();
			this.typeGroupBox = new System.Windows.Forms.GroupBox();
			this.typeComboBox = new System.Windows.Forms.ComboBox();
			this.catGroupBox = new System.Windows.Forms.GroupBox();
			this.catComboBox = new System.Windows.Forms.ComboBox();
			this.historyQueryListView = new System.Windows.Forms.ListView();
			this.indexColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.timeColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.severityColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.categoryColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.subcategoryColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.typeColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.descriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.historyNotifyTabPage = new System.Windows.Forms.TabPage();
			this.groupBox14 = new System.Windows.Forms.GroupBox();
			this.gboxResetAll = new System.Windows.Forms.GroupBox();
			this.btnClearFilters = new System.Windows.Forms.Button();
			this.listFiltersButton = new System.Windows.Forms.Button();
			this.groupBox16 = new System.Windows.Forms.GroupBox();
			this.listEventsButton = new System.Windows.Forms.Button();
			this.fqnGroupBox = new System.Windows.Forms.GroupBox();
			this.fqnComboBox = new System.Windows.Forms.ComboBox();
			this.dtypeGroupBox = new System.Windows.Forms.GroupBox();
			this.dtypeComboBox = new System.Windows.Forms.ComboBox();
			this.eventGroupBox = new System.Windows.Forms.GroupBox();
			this.eventComboBox = new System.Windows.Forms.ComboBox();
			this.expGroupBox = new System.Windows.Forms.GroupBox();
			this.expComboBox = new System.Windows.Forms.ComboBox();
			this.historyFiltersListView = new System.Windows.Forms.ListView();
			this.devIdColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.fqnColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.evtColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.dtypColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.fevtColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.notifyColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.snoozeColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.historyConfigurationGradientPanel = new Quasario.Designer.Controls.GradientPanel();
			this.panelContainer.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.configurationTabPage.SuspendLayout();
			this.systemEventsGroupBox.SuspendLayout();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.querySizeNumericUpDown)).BeginInit();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.resultSetSizeNumericUpDown)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.storageSizeNumericUpDown)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.historyDataTabPage.SuspendLayout();
			this.panel1.SuspendLayout();
			this.queryGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.getNextCountUpDown)).BeginInit();
			this.groupBox3.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.devGroupBox.SuspendLayout();
			this.subcatGroupBox.SuspendLayout();
			this.typeGroupBox.SuspendLayout();
			this.catGroupBox.SuspendLayout();
			this.historyNotifyTabPage.SuspendLayout();
			this.groupBox14.SuspendLayout();
			this.gboxResetAll.SuspendLayout();
			this.fqnGroupBox.SuspendLayout();
			this.dtypeGroupBox.SuspendLayout();
			this.eventGroupBox.SuspendLayout();
			this.expGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelContainer
			// 
			this.panelContainer.AutoScroll = true;
			this.panelContainer.Controls.Add(this.tabControl);
			this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelContainer.Location = new System.Drawing.Point(0, 23);
			this.panelContainer.MinimumSize = new System.Drawing.Size(600, 600);
			this.panelContainer.Name = "panelContainer";
			this.panelContainer.Size = new System.Drawing.Size(800, 625);
			this.panelContainer.TabIndex = 3;
			// 
			// tabControl
			// 
            this.tabControl.Controls.Add(this.configurationTabPage);
            this.tabControl.Controls.Add(this.historyDataTabPage);
            this.tabControl.Controls.Add(this.historyNotifyTabPage);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Multiline = true;
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(800, 625);
			this.tabControl.TabIndex = 0;
			// 
			// configurationTabPage
			// 
			this.configurationTabPage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.configurationTabPage.Controls.Add(this.systemEventsGroupBox);
			this.configurationTabPage.Controls.Add(this.groupBox6);
			this.configurationTabPage.Controls.Add(this.groupBox5);
			this.configurationTabPage.Controls.Add(this.groupBox2);
			this.configurationTabPage.Controls.Add(this.groupBox1);
			this.configurationTabPage.Location = new System.Drawing.Point(4, 22);
			this.configurationTabPage.Name = "configurationTabPage";
			this.configurationTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.configurationTabPage.Size = new System.Drawing.Size(792, 599);
			this.configurationTabPage.TabIndex = 0;
			this.configurationTabPage.Text = "Configuration";
			this.configurationTabPage.UseVisualStyleBackColor = true;
			// 
			// systemEventsGroupBox
			// 
			this.systemEventsGroupBox.Controls.Add(this.recordSystemEventsCheckBox);
			this.systemEventsGroupBox.Enabled = false;
			this.systemEventsGroupBox.Location = new System.Drawing.Point(7, 412);
			this.systemEventsGroupBox.Name = "systemEventsGroupBox";
			this.systemEventsGroupBox.Size = new System.Drawing.Size(176, 50);
			this.systemEventsGroupBox.TabIndex = 4;
			this.systemEventsGroupBox.TabStop = false;
			this.systemEventsGroupBox.Text = "System Events";
			this.systemEventsGroupBox.Visible = false;
			// 
			// recordSystemEventsCheckBox
			// 
			this.recordSystemEventsCheckBox.AutoSize = true;
			this.recordSystemEventsCheckBox.Enabled = false;
			this.recordSystemEventsCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.recordSystemEventsCheckBox.Location = new System.Drawing.Point(9, 20);
			this.recordSystemEventsCheckBox.Name = "recordSystemEventsCheckBox";
			this.recordSystemEventsCheckBox.Size = new System.Drawing.Size(154, 17);
			this.recordSystemEventsCheckBox.TabIndex = 0;
			this.recordSystemEventsCheckBox.Text = "Record System Events";
			this.recordSystemEventsCheckBox.UseVisualStyleBackColor = true;
			this.recordSystemEventsCheckBox.Visible = false;
			this.recordSystemEventsCheckBox.CheckedChanged += new System.EventHandler(this.recordSystemEventsCeckBox_CheckedChanged);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.setMaxQueriesButton);
			this.groupBox6.Controls.Add(this.label5);
			this.groupBox6.Controls.Add(this.querySizeNumericUpDown);
			this.groupBox6.Location = new System.Drawing.Point(7, 312);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(176, 93);
			this.groupBox6.TabIndex = 3;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Max Concurrent Queries";
			// 
			// setMaxQueriesButton
			// 
			this.setMaxQueriesButton.Enabled = false;
			this.setMaxQueriesButton.Location = new System.Drawing.Point(9, 57);
			this.setMaxQueriesButton.Name = "setMaxQueriesButton";
			this.setMaxQueriesButton.Size = new System.Drawing.Size(158, 23);
			this.setMaxQueriesButton.TabIndex = 2;
			this.setMaxQueriesButton.Text = "Set Max Queries";
			this.setMaxQueriesButton.UseVisualStyleBackColor = true;
			this.setMaxQueriesButton.Click += new System.EventHandler(this.setMaxQueriesButton_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(6, 33);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(81, 13);
			this.label5.TabIndex = 1;
			this.label5.Text = "Max Queries:";
			// 
			// querySizeNumericUpDown
			// 
			this.querySizeNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.querySizeNumericUpDown.Location = new System.Drawing.Point(97, 31);
			this.querySizeNumericUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.querySizeNumericUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.querySizeNumericUpDown.Name = "querySizeNumericUpDown";
			this.querySizeNumericUpDown.Size = new System.Drawing.Size(70, 20);
			this.querySizeNumericUpDown.TabIndex = 0;
			this.querySizeNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.querySizeNumericUpDown.ValueChanged += new System.EventHandler(this.querySizeNumericUpDown_ValueChanged);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.setMaxResultsButton);
			this.groupBox5.Controls.Add(this.label4);
			this.groupBox5.Controls.Add(this.resultSetSizeNumericUpDown);
			this.groupBox5.Location = new System.Drawing.Point(7, 213);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(176, 93);
			this.groupBox5.TabIndex = 2;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Max Result Set Size";
			// 
			// setMaxResultsButton
			// 
			this.setMaxResultsButton.Enabled = false;
			this.setMaxResultsButton.Location = new System.Drawing.Point(9, 57);
			this.setMaxResultsButton.Name = "setMaxResultsButton";
			this.setMaxResultsButton.Size = new System.Drawing.Size(158, 23);
			this.setMaxResultsButton.TabIndex = 2;
			this.setMaxResultsButton.Text = "Set Max Records";
			this.setMaxResultsButton.UseVisualStyleBackColor = true;
			this.setMaxResultsButton.Click += new System.EventHandler(this.setMaxResultsButton_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(6, 33);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(85, 13);
			this.label4.TabIndex = 1;
			this.label4.Text = "Max Records:";
			// 
			// resultSetSizeNumericUpDown
			// 
			this.resultSetSizeNumericUpDown.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.resultSetSizeNumericUpDown.Location = new System.Drawing.Point(97, 31);
			this.resultSetSizeNumericUpDown.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
			this.resultSetSizeNumericUpDown.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.resultSetSizeNumericUpDown.Name = "resultSetSizeNumericUpDown";
			this.resultSetSizeNumericUpDown.Size = new System.Drawing.Size(70, 20);
			this.resultSetSizeNumericUpDown.TabIndex = 0;
			this.resultSetSizeNumericUpDown.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
			this.resultSetSizeNumericUpDown.ValueChanged += new System.EventHandler(this.resultSetSizeNumericUpDown_ValueChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.setMaxEntriesButton);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.storageSizeNumericUpDown);
			this.groupBox2.Location = new System.Drawing.Point(7, 114);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(176, 93);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "History Storage Size";
			// 
			// setMaxEntriesButton
			// 
			this.setMaxEntriesButton.Enabled = false;
			this.setMaxEntriesButton.Location = new System.Drawing.Point(9, 57);
			this.setMaxEntriesButton.Name = "setMaxEntriesButton";
			this.setMaxEntriesButton.Size = new System.Drawing.Size(158, 23);
			this.setMaxEntriesButton.TabIndex = 2;
			this.setMaxEntriesButton.Text = "Set Max Records";
			this.setMaxEntriesButton.UseVisualStyleBackColor = true;
			this.setMaxEntriesButton.Click += new System.EventHandler(this.setMaxEntriesButton_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(6, 33);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(85, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Max Records:";
			// 
			// storageSizeNumericUpDown
			// 
			this.storageSizeNumericUpDown.Increment = new decimal(new int[] {
            25000,
            0,
            0,
            0});
			this.storageSizeNumericUpDown.Location = new System.Drawing.Point(97, 31);
			this.storageSizeNumericUpDown.Maximum = new decimal(new int[] {
            200000,
            0,
            0,
            0});
			this.storageSizeNumericUpDown.Name = "storageSizeNumericUpDown";
			this.storageSizeNumericUpDown.Size = new System.Drawing.Size(70, 20);
			this.storageSizeNumericUpDown.TabIndex = 0;
			this.storageSizeNumericUpDown.Value = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.storageSizeNumericUpDown.ValueChanged += new System.EventHandler(this.storageSizeNumericUpDown_ValueChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.storage1monthRadioButton);
			this.groupBox1.Controls.Add(this.storage2weeksRadioButton);
			this.groupBox1.Controls.Add(this.storage1weekRadioButton);
			this.groupBox1.Location = new System.Drawing.Point(7, 7);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(176, 100);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "History Storage Window";
			// 
			// storage1monthRadioButton
			// 
			this.storage1monthRadioButton.AutoSize = true;
			this.storage1monthRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.storage1monthRadioButton.Location = new System.Drawing.Point(6, 70);
			this.storage1monthRadioButton.Name = "storage1monthRadioButton";
			this.storage1monthRadioButton.Size = new System.Drawing.Size(70, 17);
			this.storage1monthRadioButton.TabIndex = 2;
			this.storage1monthRadioButton.TabStop = true;
			this.storage1monthRadioButton.Text = "1 month";
			this.storage1monthRadioButton.UseVisualStyleBackColor = true;
			this.storage1monthRadioButton.CheckedChanged += new System.EventHandler(this.storage1monthRadioButton_CheckedChanged);
			// 
			// storage2weeksRadioButton
			// 
			this.storage2weeksRadioButton.AutoSize = true;
			this.storage2weeksRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.storage2weeksRadioButton.Location = new System.Drawing.Point(6, 47);
			this.storage2weeksRadioButton.Name = "storage2weeksRadioButton";
			this.storage2weeksRadioButton.Size = new System.Drawing.Size(72, 17);
			this.storage2weeksRadioButton.TabIndex = 1;
			this.storage2weeksRadioButton.TabStop = true;
			this.storage2weeksRadioButton.Text = "2 weeks";
			this.storage2weeksRadioButton.UseVisualStyleBackColor = true;
			this.storage2weeksRadioButton.CheckedChanged += new System.EventHandler(this.storage2weeksRadioButton_CheckedChanged);
			// 
			// storage1weekRadioButton
			// 
			this.storage1weekRadioButton.AutoSize = true;
			this.storage1weekRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.storage1weekRadioButton.Location = new System.Drawing.Point(7, 25);
			this.storage1weekRadioButton.Name = "storage1weekRadioButton";
			this.storage1weekRadioButton.Size = new System.Drawing.Size(66, 17);
			this.storage1weekRadioButton.TabIndex = 0;
			this.storage1weekRadioButton.TabStop = true;
			this.storage1weekRadioButton.Text = "1 week";
			this.storage1weekRadioButton.UseVisualStyleBackColor = true;
			this.storage1weekRadioButton.CheckedChanged += new System.EventHandler(this.storage1weekRadioButton_CheckedChanged);
			// 
			// historyDataTabPage
			// 
			this.historyDataTabPage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.historyDataTabPage.Controls.Add(this.panel1);
			this.historyDataTabPage.Location = new System.Drawing.Point(4, 22);
			this.historyDataTabPage.Name = "historyDataTabPage";
			this.historyDataTabPage.Size = new System.Drawing.Size(792, 599);
			this.historyDataTabPage.TabIndex = 1;
			this.historyDataTabPage.Text = "History Data";
			this.historyDataTabPage.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.queryGroupBox);
			this.panel1.Controls.Add(this.historyQueryListView);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(788, 595);
			this.panel1.TabIndex = 4;
			// 
			// queryGroupBox
			// 
			this.queryGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.queryGroupBox.Controls.Add(this.itemCountLabel);
			this.queryGroupBox.Controls.Add(this.getNextSizeLabel);
			this.queryGroupBox.Controls.Add(this.getNextCountUpDown);
			this.queryGroupBox.Controls.Add(this.getNextButton);
			this.queryGroupBox.Controls.Add(this.queryHistoryButton);
			this.queryGroupBox.Controls.Add(this.groupBox3);
			this.queryGroupBox.Controls.Add(this.groupBox8);
			this.queryGroupBox.Controls.Add(this.devGroupBox);
			this.queryGroupBox.Controls.Add(this.subcatGroupBox);
			this.queryGroupBox.Controls.Add(this.typeGroupBox);
			this.queryGroupBox.Controls.Add(this.catGroupBox);
			this.queryGroupBox.Location = new System.Drawing.Point(3, 3);
			this.queryGroupBox.Name = "queryGroupBox";
			this.queryGroupBox.Size = new System.Drawing.Size(782, 132);
			this.queryGroupBox.TabIndex = 3;
			this.queryGroupBox.TabStop = false;
			// 
			// itemCountLabel
			// 
			this.itemCountLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.itemCountLabel.Location = new System.Drawing.Point(698, 12);
			this.itemCountLabel.Name = "itemCountLabel";
			this.itemCountLabel.Size = new System.Drawing.Size(62, 23);
			this.itemCountLabel.TabIndex = 11;
			this.itemCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// getNextSizeLabel
			// 
			this.getNextSizeLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.getNextSizeLabel.Location = new System.Drawing.Point(698, 37);
			this.getNextSizeLabel.Name = "getNextSizeLabel";
			this.getNextSizeLabel.Size = new System.Drawing.Size(63, 23);
			this.getNextSizeLabel.TabIndex = 5;
			this.getNextSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// getNextCountUpDown
			// 
			this.getNextCountUpDown.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.getNextCountUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.getNextCountUpDown.Location = new System.Drawing.Point(642, 40);
			this.getNextCountUpDown.Name = "getNextCountUpDown";
			this.getNextCountUpDown.Size = new System.Drawing.Size(49, 20);
			this.getNextCountUpDown.TabIndex = 11;
			this.getNextCountUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			// 
			// getNextButton
			// 
			this.getNextButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.getNextButton.AutoSize = true;
			this.getNextButton.Enabled = false;
			this.getNextButton.Location = new System.Drawing.Point(562, 38);
			this.getNextButton.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
			this.getNextButton.Name = "getNextButton";
			this.getNextButton.Size = new System.Drawing.Size(75, 23);
			this.getNextButton.TabIndex = 10;
			this.getNextButton.Text = "Get Next";
			this.getNextButton.UseVisualStyleBackColor = true;
			this.getNextButton.Click += new System.EventHandler(this.getNextButton_Click);
			// 
			// queryHistoryButton
			// 
			this.queryHistoryButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.queryHistoryButton.AutoSize = true;
			this.queryHistoryButton.Location = new System.Drawing.Point(562, 12);
			this.queryHistoryButton.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
			this.queryHistoryButton.Name = "queryHistoryButton";
			this.queryHistoryButton.Size = new System.Drawing.Size(130, 23);
			this.queryHistoryButton.TabIndex = 9;
			this.queryHistoryButton.Text = "Query History";
			this.queryHistoryButton.UseVisualStyleBackColor = true;
			this.queryHistoryButton.Click += new System.EventHandler(this.queryHistoryButton_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.groupBox3.Controls.Add(this.severityInfoCheckBox);
			this.groupBox3.Controls.Add(this.severityWarningCheckBox);
			this.groupBox3.Controls.Add(this.severityCriticalCheckBox);
			this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox3.Location = new System.Drawing.Point(331, 12);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(199, 49);
			this.groupBox3.TabIndex = 6;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Severity";
			// 
			// severityInfoCheckBox
			// 
			this.severityInfoCheckBox.AutoSize = true;
			this.severityInfoCheckBox.Checked = true;
			this.severityInfoCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.severityInfoCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.severityInfoCheckBox.Location = new System.Drawing.Point(145, 20);
			this.severityInfoCheckBox.Name = "severityInfoCheckBox";
			this.severityInfoCheckBox.Size = new System.Drawing.Size(44, 17);
			this.severityInfoCheckBox.TabIndex = 5;
			this.severityInfoCheckBox.Text = "Info";
			this.severityInfoCheckBox.UseVisualStyleBackColor = true;
			this.severityInfoCheckBox.CheckedChanged += new System.EventHandler(this.severityRoutineCheckBox_CheckedChanged);
			// 
			// severityWarningCheckBox
			// 
			this.severityWarningCheckBox.AutoSize = true;
			this.severityWarningCheckBox.Checked = true;
			this.severityWarningCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.severityWarningCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.severityWarningCheckBox.Location = new System.Drawing.Point(73, 20);
			this.severityWarningCheckBox.Name = "severityWarningCheckBox";
			this.severityWarningCheckBox.Size = new System.Drawing.Size(66, 17);
			this.severityWarningCheckBox.TabIndex = 4;
			this.severityWarningCheckBox.Text = "Warning";
			this.severityWarningCheckBox.UseVisualStyleBackColor = true;
			this.severityWarningCheckBox.CheckedChanged += new System.EventHandler(this.severityNoticeCheckBox_CheckedChanged);
			// 
			// severityCriticalCheckBox
			// 
			this.severityCriticalCheckBox.AutoSize = true;
			this.severityCriticalCheckBox.Checked = true;
			this.severityCriticalCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.severityCriticalCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.severityCriticalCheckBox.Location = new System.Drawing.Point(10, 20);
			this.severityCriticalCheckBox.Name = "severityCriticalCheckBox";
			this.severityCriticalCheckBox.Size = new System.Drawing.Size(57, 17);
			this.severityCriticalCheckBox.TabIndex = 3;
			this.severityCriticalCheckBox.Text = "Critical";
			this.severityCriticalCheckBox.UseVisualStyleBackColor = true;
			this.severityCriticalCheckBox.CheckedChanged += new System.EventHandler(this.severityCriticalCheckBox_CheckedChanged);
			// 
			// groupBox8
			// 
			this.groupBox8.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.groupBox8.Controls.Add(this.label2);
			this.groupBox8.Controls.Add(this.fromDateTimePicker);
			this.groupBox8.Controls.Add(this.label3);
			this.groupBox8.Controls.Add(this.toDateTimePicker);
			this.groupBox8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox8.Location = new System.Drawing.Point(6, 12);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(319, 49);
			this.groupBox8.TabIndex = 13;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Date/Time";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(5, 20);
			this.label2.Margin = new System.Windows.Forms.Padding(0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(33, 13);
			this.label2.TabIndex = 7;
			this.label2.Text = "From:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// fromDateTimePicker
			// 
			this.fromDateTimePicker.Checked = false;
			this.fromDateTimePicker.CustomFormat = "";
			this.fromDateTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.fromDateTimePicker.Location = new System.Drawing.Point(192, 19);
			this.fromDateTimePicker.Name = "fromDateTimePicker";
			this.fromDateTimePicker.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.fromDateTimePicker.ShowCheckBox = true;
			this.fromDateTimePicker.Size = new System.Drawing.Size(115, 20);
			this.fromDateTimePicker.TabIndex = 1;
			this.fromDateTimePicker.Value = new System.DateTime(2014, 5, 15, 8, 20, 14, 0);
			this.fromDateTimePicker.ValueChanged += new System.EventHandler(this.fromDateTimePicker_ValueChanged);
			this.fromDateTimePicker.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fromDateTimePicker_KeyDown);
			this.fromDateTimePicker.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fromDateTimePicker_MouseDown);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(166, 20);
			this.label3.Margin = new System.Windows.Forms.Padding(0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(23, 13);
			this.label3.TabIndex = 9;
			this.label3.Text = "To:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// toDateTimePicker
			// 
			this.toDateTimePicker.CustomFormat = "";
			this.toDateTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.toDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.toDateTimePicker.Location = new System.Drawing.Point(41, 19);
			this.toDateTimePicker.Name = "toDateTimePicker";
			this.toDateTimePicker.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.toDateTimePicker.ShowCheckBox = true;
			this.toDateTimePicker.Size = new System.Drawing.Size(115, 20);
			this.toDateTimePicker.TabIndex = 2;
			this.toDateTimePicker.Value = new System.DateTime(2014, 5, 16, 0, 0, 0, 0);
			this.toDateTimePicker.ValueChanged += new System.EventHandler(this.toDateTimePicker_ValueChanged);
			this.toDateTimePicker.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toDateTimePicker_KeyDown);
			this.toDateTimePicker.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toDateTimePicker_MouseDown);
			// 
			// devGroupBox
			// 
			this.devGroupBox.Controls.Add(this.devComboBox);
			this.devGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.devGroupBox.Location = new System.Drawing.Point(6, 67);
			this.devGroupBox.Name = "devGroupBox";
			this.devGroupBox.Size = new System.Drawing.Size(200, 53);
			this.devGroupBox.TabIndex = 9;
			this.devGroupBox.TabStop = false;
			this.devGroupBox.Text = "Name";
			// 
			// devComboBox
			// 
			this.devComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.devComboBox.FormattingEnabled = true;
			this.devComboBox.Items.AddRange(new object[] {
            "(All)"});
			this.devComboBox.Location = new System.Drawing.Point(8, 19);
			this.devComboBox.Margin = new System.Windows.Forms.Padding(5);
			this.devComboBox.MaxDropDownItems = 10;
			this.devComboBox.Name = "devComboBox";
			this.devComboBox.Size = new System.Drawing.Size(181, 21);
			this.devComboBox.TabIndex = 8;
			this.devComboBox.Text = "(All)";
			this.devComboBox.TextChanged += new System.EventHandler(this.nameComboBox_TextChanged);
			// 
			// subcatGroupBox
			// 
			this.subcatGroupBox.Controls.Add(this.subcatComboBox);
			this.subcatGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.subcatGroupBox.Location = new System.Drawing.Point(374, 67);
			this.subcatGroupBox.Name = "subcatGroupBox";
			this.subcatGroupBox.Size = new System.Drawing.Size(156, 53);
			this.subcatGroupBox.TabIndex = 12;
			this.subcatGroupBox.TabStop = false;
			this.subcatGroupBox.Text = "Device Type";
			// 
			// subcatComboBox
			// 
			this.subcatComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.subcatComboBox.FormattingEnabled = true;
			this.subcatComboBox.Items.AddRange(new object[] {
            "(All)"});
			this.subcatComboBox.Location = new System.Drawing.Point(8, 19);
			this.subcatComboBox.Margin = new System.Windows.Forms.Padding(5);
			this.subcatComboBox.MaxDropDownItems = 10;
			this.subcatComboBox.Name = "subcatComboBox";
			this.subcatComboBox.Size = new System.Drawing.Size(140, 21);
			this.subcatComboBox.TabIndex = 8;
			this.subcatComboBox.Text = "(All)";
			this.subcatComboBox.TextChanged += new System.EventHandler(this.subCategoryComboBox_TextChanged);
			// 
			// typeGroupBox
			// 
			this.typeGroupBox.Controls.Add(this.typeComboBox);
			this.typeGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.typeGroupBox.Location = new System.Drawing.Point(536, 67);
			this.typeGroupBox.Name = "typeGroupBox";
			this.typeGroupBox.Size = new System.Drawing.Size(156, 53);
			this.typeGroupBox.TabIndex = 9;
			this.typeGroupBox.TabStop = false;
			this.typeGroupBox.Text = "Event";
			// 
			// typeComboBox
			// 
			this.typeComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.typeComboBox.FormattingEnabled = true;
			this.typeComboBox.Items.AddRange(new object[] {
            "(All)"});
			this.typeComboBox.Location = new System.Drawing.Point(8, 19);
			this.typeComboBox.Margin = new System.Windows.Forms.Padding(5);
			this.typeComboBox.MaxDropDownItems = 10;
			this.typeComboBox.Name = "typeComboBox";
			this.typeComboBox.Size = new System.Drawing.Size(140, 21);
			this.typeComboBox.TabIndex = 8;
			this.typeComboBox.Text = "(All)";
			this.typeComboBox.TextChanged += new System.EventHandler(this.typeComboBox_TextChanged);
			// 
			// catGroupBox
			// 
			this.catGroupBox.Controls.Add(this.catComboBox);
			this.catGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.catGroupBox.Location = new System.Drawing.Point(212, 67);
			this.catGroupBox.Name = "catGroupBox";
			this.catGroupBox.Size = new System.Drawing.Size(156, 53);
			this.catGroupBox.TabIndex = 7;
			this.catGroupBox.TabStop = false;
			this.catGroupBox.Text = "Experience";
			// 
			// catComboBox
			// 
			this.catComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.catComboBox.FormattingEnabled = true;
			this.catComboBox.Items.AddRange(new object[] {
            "(All)"});
			this.catComboBox.Location = new System.Drawing.Point(8, 19);
			this.catComboBox.Margin = new System.Windows.Forms.Padding(5);
			this.catComboBox.MaxDropDownItems = 10;
			this.catComboBox.Name = "catComboBox";
			this.catComboBox.Size = new System.Drawing.Size(140, 21);
			this.catComboBox.TabIndex = 8;
			this.catComboBox.Text = "(All)";
			this.catComboBox.TextChanged += new System.EventHandler(this.categoryComboBox_TextChanged);
			// 
			// historyQueryListView
			// 
			this.historyQueryListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.historyQueryListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.indexColumnHeader,
            this.timeColumnHeader,
            this.severityColumnHeader,
            this.nameColumnHeader,
            this.categoryColumnHeader,
            this.subcategoryColumnHeader,
            this.typeColumnHeader,
            this.descriptionColumnHeader});
			this.historyQueryListView.FullRowSelect = true;
			this.historyQueryListView.HideSelection = false;
			this.historyQueryListView.Location = new System.Drawing.Point(3, 141);
			this.historyQueryListView.Name = "historyQueryListView";
			this.historyQueryListView.Size = new System.Drawing.Size(782, 451);
			this.historyQueryListView.TabIndex = 0;
			this.historyQueryListView.UseCompatibleStateImageBehavior = false;
			this.historyQueryListView.View = System.Windows.Forms.View.Details;
			// 
			// indexColumnHeader
			// 
			this.indexColumnHeader.Text = "#";
			this.indexColumnHeader.Width = 40;
			// 
			// timeColumnHeader
			// 
			this.timeColumnHeader.Text = "Date/Time";
			this.timeColumnHeader.Width = 130;
			// 
			// severityColumnHeader
			// 
			this.severityColumnHeader.Text = "Severity";
			// 
			// nameColumnHeader
			// 
			this.nameColumnHeader.Text = "Name";
			this.nameColumnHeader.Width = 160;
			// 
			// categoryColumnHeader
			// 
			this.categoryColumnHeader.Text = "Experience";
			this.categoryColumnHeader.Width = 100;
			// 
			// subcategoryColumnHeader
			// 
			this.subcategoryColumnHeader.Text = "Device Type";
			this.subcategoryColumnHeader.Width = 100;
			// 
			// typeColumnHeader
			// 
			this.typeColumnHeader.Text = "Event";
			this.typeColumnHeader.Width = 120;
			// 
			// descriptionColumnHeader
			// 
			this.descriptionColumnHeader.Text = "Description";
			this.descriptionColumnHeader.Width = 300;
			// 
			// historyNotifyTabPage
			// 
			this.historyNotifyTabPage.Controls.Add(this.groupBox14);
			this.historyNotifyTabPage.Controls.Add(this.historyFiltersListView);
			this.historyNotifyTabPage.Location = new System.Drawing.Point(4, 22);
			this.historyNotifyTabPage.Name = "historyNotifyTabPage";
			this.historyNotifyTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.historyNotifyTabPage.Size = new System.Drawing.Size(792, 599);
			this.historyNotifyTabPage.TabIndex = 2;
			this.historyNotifyTabPage.Text = "Notifications";
			this.historyNotifyTabPage.UseVisualStyleBackColor = true;
			// 
			// groupBox14
			// 
			this.groupBox14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox14.Controls.Add(this.gboxResetAll);
			this.groupBox14.Controls.Add(this.listFiltersButton);
			this.groupBox14.Controls.Add(this.groupBox16);
			this.groupBox14.Controls.Add(this.listEventsButton);
			this.groupBox14.Controls.Add(this.fqnGroupBox);
			this.groupBox14.Controls.Add(this.dtypeGroupBox);
			this.groupBox14.Controls.Add(this.eventGroupBox);
			this.groupBox14.Controls.Add(this.expGroupBox);
			this.groupBox14.Location = new System.Drawing.Point(4, 6);
			this.groupBox14.Name = "groupBox14";
			this.groupBox14.Size = new System.Drawing.Size(782, 132);
			this.groupBox14.TabIndex = 12;
			this.groupBox14.TabStop = false;
			// 
			// gboxResetAll
			// 
			this.gboxResetAll.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.gboxResetAll.Controls.Add(this.btnClearFilters);
			this.gboxResetAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gboxResetAll.Location = new System.Drawing.Point(331, 12);
			this.gboxResetAll.Name = "gboxResetAll";
			this.gboxResetAll.Size = new System.Drawing.Size(199, 49);
			this.gboxResetAll.TabIndex = 6;
			this.gboxResetAll.TabStop = false;
			this.gboxResetAll.Text = "Reset All";
			// 
			// btnClearFilters
			// 
			this.btnClearFilters.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btnClearFilters.AutoSize = true;
			this.btnClearFilters.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClearFilters.Location = new System.Drawing.Point(23, 19);
			this.btnClearFilters.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
			this.btnClearFilters.Name = "btnClearFilters";
			this.btnClearFilters.Size = new System.Drawing.Size(154, 23);
			this.btnClearFilters.TabIndex = 13;
			this.btnClearFilters.Text = "Clear Notification Tree";
			this.btnClearFilters.UseVisualStyleBackColor = true;
			this.btnClearFilters.Click += new System.EventHandler(this.btnClearFilters_Click);
			// 
			// listFiltersButton
			// 
			this.listFiltersButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.listFiltersButton.AutoSize = true;
			this.listFiltersButton.Location = new System.Drawing.Point(536, 41);
			this.listFiltersButton.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
			this.listFiltersButton.Name = "listFiltersButton";
			this.listFiltersButton.Size = new System.Drawing.Size(156, 23);
			this.listFiltersButton.TabIndex = 11;
			this.listFiltersButton.Text = "Event Notification Tree";
			this.listFiltersButton.UseVisualStyleBackColor = true;
			this.listFiltersButton.Click += new System.EventHandler(this.fetchFiltersButton_Click);
			// 
			// groupBox16
			// 
			this.groupBox16.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.groupBox16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox16.Location = new System.Drawing.Point(6, 12);
			this.groupBox16.Name = "groupBox16";
			this.groupBox16.Size = new System.Drawing.Size(319, 49);
			this.groupBox16.TabIndex = 13;
			this.groupBox16.TabStop = false;
			this.groupBox16.Text = "TBD";
			// 
			// listEventsButton
			// 
			this.listEventsButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.listEventsButton.AutoSize = true;
			this.listEventsButton.Location = new System.Drawing.Point(536, 12);
			this.listEventsButton.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
			this.listEventsButton.Name = "listEventsButton";
			this.listEventsButton.Size = new System.Drawing.Size(156, 23);
			this.listEventsButton.TabIndex = 10;
			this.listEventsButton.Text = "Registered Events";
			this.listEventsButton.UseVisualStyleBackColor = true;
			this.listEventsButton.Click += new System.EventHandler(this.fetchDevicesButton_Click);
			// 
			// fqnGroupBox
			// 
			this.fqnGroupBox.Controls.Add(this.fqnComboBox);
			this.fqnGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fqnGroupBox.Location = new System.Drawing.Point(6, 67);
			this.fqnGroupBox.Name = "fqnGroupBox";
			this.fqnGroupBox.Size = new System.Drawing.Size(200, 53);
			this.fqnGroupBox.TabIndex = 9;
			this.fqnGroupBox.TabStop = false;
			this.fqnGroupBox.Text = "Name";
			// 
			// fqnComboBox
			// 
			this.fqnComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fqnComboBox.FormattingEnabled = true;
			this.fqnComboBox.Items.AddRange(new object[] {
            "(All)"});
			this.fqnComboBox.Location = new System.Drawing.Point(8, 19);
			this.fqnComboBox.Margin = new System.Windows.Forms.Padding(5);
			this.fqnComboBox.MaxDropDownItems = 10;
			this.fqnComboBox.Name = "fqnComboBox";
			this.fqnComboBox.Size = new System.Drawing.Size(181, 21);
			this.fqnComboBox.TabIndex = 8;
			this.fqnComboBox.Text = "(All)";
			this.fqnComboBox.SelectedIndexChanged += new System.EventHandler(this.filtersComboBox_SelectedIndexChanged);
			// 
			// dtypeGroupBox
			// 
			this.dtypeGroupBox.Controls.Add(this.dtypeComboBox);
			this.dtypeGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dtypeGroupBox.Location = new System.Drawing.Point(374, 67);
			this.dtypeGroupBox.Name = "dtypeGroupBox";
			this.dtypeGroupBox.Size = new System.Drawing.Size(156, 53);
			this.dtypeGroupBox.TabIndex = 12;
			this.dtypeGroupBox.TabStop = false;
			this.dtypeGroupBox.Text = "Device Type";
			// 
			// dtypeComboBox
			// 
			this.dtypeComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dtypeComboBox.FormattingEnabled = true;
			this.dtypeComboBox.Items.AddRange(new object[] {
            "(All)"});
			this.dtypeComboBox.Location = new System.Drawing.Point(8, 19);
			this.dtypeComboBox.Margin = new System.Windows.Forms.Padding(5);
			this.dtypeComboBox.MaxDropDownItems = 10;
			this.dtypeComboBox.Name = "dtypeComboBox";
			this.dtypeComboBox.Size = new System.Drawing.Size(140, 21);
			this.dtypeComboBox.TabIndex = 8;
			this.dtypeComboBox.Text = "(All)";
			this.dtypeComboBox.SelectedIndexChanged += new System.EventHandler(this.filtersComboBox_SelectedIndexChanged);
			// 
			// eventGroupBox
			// 
			this.eventGroupBox.Controls.Add(this.eventComboBox);
			this.eventGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.eventGroupBox.Location = new System.Drawing.Point(536, 67);
			this.eventGroupBox.Name = "eventGroupBox";
			this.eventGroupBox.Size = new System.Drawing.Size(156, 53);
			this.eventGroupBox.TabIndex = 9;
			this.eventGroupBox.TabStop = false;
			this.eventGroupBox.Text = "Event";
			// 
			// eventComboBox
			// 
			this.eventComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.eventComboBox.FormattingEnabled = true;
			this.eventComboBox.Items.AddRange(new object[] {
            "(All)"});
			this.eventComboBox.Location = new System.Drawing.Point(8, 19);
			this.eventComboBox.Margin = new System.Windows.Forms.Padding(5);
			this.eventComboBox.MaxDropDownItems = 10;
			this.eventComboBox.Name = "eventComboBox";
			this.eventComboBox.Size = new System.Drawing.Size(140, 21);
			this.eventComboBox.TabIndex = 8;
			this.eventComboBox.Text = "(All)";
			this.eventComboBox.SelectedIndexChanged += new System.EventHandler(this.filtersComboBox_SelectedIndexChanged);
			// 
			// expGroupBox
			// 
			this.expGroupBox.Controls.Add(this.expComboBox);
			this.expGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.expGroupBox.Location = new System.Drawing.Point(212, 67);
			this.expGroupBox.Name = "expGroupBox";
			this.expGroupBox.Size = new System.Drawing.Size(156, 53);
			this.expGroupBox.TabIndex = 7;
			this.expGroupBox.TabStop = false;
			this.expGroupBox.Text = "Experience";
			// 
			// expComboBox
			// 
			this.expComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.expComboBox.FormattingEnabled = true;
			this.expComboBox.Items.AddRange(new object[] {
            "(All)"});
			this.expComboBox.Location = new System.Drawing.Point(8, 19);
			this.expComboBox.Margin = new System.Windows.Forms.Padding(5);
			this.expComboBox.MaxDropDownItems = 10;
			this.expComboBox.Name = "expComboBox";
			this.expComboBox.Size = new System.Drawing.Size(140, 21);
			this.expComboBox.TabIndex = 8;
			this.expComboBox.Text = "(All)";
			this.expComboBox.SelectedIndexChanged += new System.EventHandler(this.filtersComboBox_SelectedIndexChanged);
			// 
			// historyFiltersListView
			// 
			this.historyFiltersListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.historyFiltersListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.devIdColumnHeader,
            this.fqnColumnHeader,
            this.evtColumnHeader,
            this.dtypColumnHeader,
            this.fevtColumnHeader,
            this.notifyColumnHeader,
            this.snoozeColumnHeader});
			this.historyFiltersListView.FullRowSelect = true;
			this.historyFiltersListView.HideSelection = false;
			this.historyFiltersListView.Location = new System.Drawing.Point(4, 142);
			this.historyFiltersListView.Name = "historyFiltersListView";
			this.historyFiltersListView.Size = new System.Drawing.Size(782, 451);
			this.historyFiltersListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.historyFiltersListView.TabIndex = 1;
			this.historyFiltersListView.UseCompatibleStateImageBehavior = false;
			this.historyFiltersListView.View = System.Windows.Forms.View.Details;
			this.historyFiltersListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.historyFiltersListView_ColumnClick);
			this.historyFiltersListView.SelectedIndexChanged += new System.EventHandler(this.historyFiltersListView_SelectedIndexChanged);
			this.historyFiltersListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.historyFiltersListView_MouseDoubleClick);
			// 
			// devIdColumnHeader
			// 
			this.devIdColumnHeader.Text = "DevId";
			this.devIdColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.devIdColumnHeader.Width = 50;
			// 
			// fqnColumnHeader
			// 
			this.fqnColumnHeader.Text = "Name";
			this.fqnColumnHeader.Width = 220;
			// 
			// evtColumnHeader
			// 
			this.evtColumnHeader.Text = "Experience";
			this.evtColumnHeader.Width = 100;
			// 
			// dtypColumnHeader
			// 
			this.dtypColumnHeader.Text = "Device Type";
			this.dtypColumnHeader.Width = 100;
			// 
			// fevtColumnHeader
			// 
			this.fevtColumnHeader.Text = "Event";
			this.fevtColumnHeader.Width = 150;
			// 
			// notifyColumnHeader
			// 
			this.notifyColumnHeader.Text = "Notify";
			this.notifyColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.notifyColumnHeader.Width = 50;
			// 
			// snoozeColumnHeader
			// 
			this.snoozeColumnHeader.Text = "Snooze";
			this.snoozeColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.snoozeColumnHeader.Width = 150;
			// 
			// historyConfigurationGradientPanel
			// 
			this.historyConfigurationGradientPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.historyConfigurationGradientPanel.HasBottomBorder = true;
			this.historyConfigurationGradientPanel.HasTopBorder = false;
			this.historyConfigurationGradientPanel.Location = new System.Drawing.Point(0, 0);
			this.historyConfigurationGradientPanel.Name = "historyConfigurationGradientPanel";
			this.historyConfigurationGradientPanel.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
			this.historyConfigurationGradientPanel.Size = new System.Drawing.Size(800, 23);
			this.historyConfigurationGradientPanel.TabIndex = 1;
			this.historyConfigurationGradientPanel.Text = "History Agent";
			// 
			// ViewControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panelContainer);
			this.Controls.Add(this.historyConfigurationGradientPanel);
			this.Name = "ViewControl";
			this.Size = new System.Drawing.Size(800, 648);
			this.Load += new System.EventHandler(this.ViewControl_Load);
			this.panelContainer.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.configurationTabPage.ResumeLayout(false);
			this.systemEventsGroupBox.ResumeLayout(false);
			this.systemEventsGroupBox.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.querySizeNumericUpDown)).EndInit();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.resultSetSizeNumericUpDown)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.storageSizeNumericUpDown)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.historyDataTabPage.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.queryGroupBox.ResumeLayout(false);
			this.queryGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.getNextCountUpDown)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.devGroupBox.ResumeLayout(false);
			this.subcatGroupBox.ResumeLayout(false);
			this.typeGroupBox.ResumeLayout(false);
			this.catGroupBox.ResumeLayout(false);
			this.historyNotifyTabPage.ResumeLayout(false);
			this.groupBox14.ResumeLayout(false);
			this.groupBox14.PerformLayout();
			this.gboxResetAll.ResumeLayout(false);
			this.gboxResetAll.PerformLayout();
			this.fqnGroupBox.ResumeLayout(false);
			this.dtypeGroupBox.ResumeLayout(false);
			this.eventGroupBox.ResumeLayout(false);
			this.expGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

        #region Methods

        /// <summary>
        /// Has the agent fetch its stored properties, then copies each value into the Configuration
        /// tab. Each update method runs through Invoke, so the controls are touched on the UI
        /// thread.
        /// </summary>
        private void loadtHistoryProperties()
        {
            agent_.GetHistoryProperties();
            this.updateStorageDays(agent_.StorageDays);
            this.updateStorageMaxRecords(agent_.StorageMaxRecords);
            this.updateMaxResultSetSize(agent_.MaxResultSetSize);
            this.updateMaxConcurrentQuery(agent_.MaxConcurrentQueries);
            // Record System Events is forced off on every load and the agent is told so. During
            // load isLoad_ suppresses the checkbox handler, so this explicit call is the only
            // write that reaches the agent. The agent's value is then read back into the box.
            recordSystemEventsCheckBox.Checked = false;
            agent_.SetRecordSystemEvents(recordSystemEventsCheckBox.Checked);
            this.updateRecordSystemEvents(agent_.RecordSystemEvents);
        }

        /// <summary>
        /// Rebuilds the four query-tab combo boxes and the four notification-tab combo boxes from
        /// the same agent lists. Clear also drops the designer's "(All)" entry, so it is re-added
        /// first to stay at index 0.
        /// </summary>
        private void loadSelectionComboBoxes()
        {
            devComboBox.Items.Clear();
            catComboBox.Items.Clear();
            subcatComboBox.Items.Clear();
            typeComboBox.Items.Clear();
            devComboBox.Items.Add("(All)");
            catComboBox.Items.Add("(All)");
            subcatComboBox.Items.Add("(All)");
            typeComboBox.Items.Add("(All)");

            fqnComboBox.Items.Clear();
            expComboBox.Items.Clear();
            dtypeComboBox.Items.Clear();
            eventComboBox.Items.Clear();
            fqnComboBox.Items.Add("(All)");
            expComboBox.Items.Add("(All)");
            dtypeComboBox.Items.Add("(All)");
            eventComboBox.Items.Add("(All)");

            // The lists below are read only after the agent refreshes them here; each getter is
            // called twice, for its count and for its contents.
            agent_.GetHistoryDevices();
            string[] devNames = new string[agent_.getHistoryDevNames().Count];
            string[] categories = new string[agent_.getHistoryCategories().Count];
            string[] subCategories = new string[agent_.getHistorySubcategories().Count];
            string[] types = new string[agent_.getHistoryTypes().Count];
            agent_.getHistoryDevNames().CopyTo(devNames);
            agent_.getHistoryCategories().CopyTo(categories);
            agent_.getHistorySubcategories().CopyTo(subCategories);
            agent_.getHistoryTypes().CopyTo(types);

            devComboBox.Items.AddRange(devNames);
            catComboBox.Items.AddRange(categories);
            subcatComboBox.Items.AddRange(subCategories);
            typeComboBox.Items.AddRange(types);

            // The notification combos take the same arrays as their query-tab counterparts: names,
            // categories, subcategories and types map to Name, Experience, Device Type and Event.
            fqnComboBox.Items.AddRange(devNames);
            expComboBox.Items.AddRange(categories);
            dtypeComboBox.Items.AddRange(subCategories);
            eventComboBox.Items.AddRange(types);
        }

		/// <summary>
		/// The agent events are hooked only here, so no query result reaches the control before it
		/// has loaded.
		/// </summary>
		private void ViewControl_Load(object sender, System.EventArgs e)
		{
			agent_.ResultSetReady += new Agent.ResultSetReadyHandler(onResultSetReady);
			agent_.QueryFailed += new Agent.QueryFailedHandler(onQueryFailed);

            // isLoad_ stays true while the settings and picker values are set in code, so the
            // radio, checkbox and date ValueChanged handlers return early instead of writing back
            // to the agent or redrawing.
            isLoad_ = true;
            this.loadtHistoryProperties();
            this.loadSelectionComboBoxes();

            // fromDateTimePicker holds the newer end of the range and toDateTimePicker holds the
            // older end. The default range is now back to seven days ago; updateEventListView uses
            // the "from" day as the upper bound and the "to" day as the lower bound.
            fromDateTimePicker.Value = System.DateTime.Now;
            System.TimeSpan oneweek = new System.TimeSpan(-7, 0, 0, 0);
            toDateTimePicker.Value = fromDateTimePicker.Value.Add(oneweek);
            // These snapshots are what the date ValueChanged handlers compare against when they
            // decide whether the range was widened.
            fromDateTimeFilter_ = fromDateTimePicker.Value;
            toDateTimeFilter_ = toDateTimePicker.Value;
            // Keeps the button's normal color so a new query can undo the Wheat highlight.
            queryButtonColor_ = queryHistoryButton.BackColor;
            isLoad_ = false;
        }

        /// <summary>
        /// Resets all per-query state before starting a new query. resultSetSize_ is set to -1
        /// until ResultSetReady reports the real size, and the cached events and displayed rows are
        /// dropped.
        /// </summary>
        private void queryHistoryButton_Click(object sender, System.EventArgs e)
        {
            queryHistoryButton.BackColor = queryButtonColor_;
            getNextButton.Enabled = false;
            resultSetSize_ = -1;
            resultSetCount_ = 0;
            eventList_.Clear();
            historyQueryListView.Items.Clear();
            getNextSizeLabel.Text = "";
            itemCountLabel.Text = "";

            // Records the filter state this query ran with. The severity and date handlers compare
            // against these values to tell whether a later change needs fresh data from the agent.
            severityCriticalFilter_ = severityCriticalCheckBox.Checked;
            severityNoticeFilter_ = severityWarningCheckBox.Checked;
            severityRoutineFilter_ = severityInfoCheckBox.Checked;
            fromFilter_ = fromDateTimePicker.Checked;
            toFilter_ = toDateTimePicker.Checked;
            fromDateTimeFilter_ = fromDateTimePicker.Value;
            toDateTimeFilter_ = toDateTimePicker.Value;
            
            try
            {
                // An empty severity string sends no severity filter, which is the case when all
                // three boxes are checked. Otherwise the checked names are joined with colons in
                // the order Critical, Warning, Info; for example, Critical and Info give
                // "Critical:Info".
                string severityFilter = "";
                if (severityCriticalCheckBox.Checked && severityWarningCheckBox.Checked && severityInfoCheckBox.Checked)
                {
                }
                else
                {
                    if (severityCriticalCheckBox.Checked)
                    {
                        severityFilter = "Critical";
                    }
                    if (severityWarningCheckBox.Checked)
                    {
                        if (severityFilter.Length == 0)
                        {
                            severityFilter = "Warning";
                        }
                        else
                        {
                            severityFilter = severityFilter + ":" + "Warning";
                        }
                    }
                    if (severityInfoCheckBox.Checked)
                    {
                        if (severityFilter.Length == 0)
                        {
                            severityFilter = "Info";
                        }
                        else
                        {
                            severityFilter = severityFilter + ":" + "Info";
                        }
                    }
                }
                // Both bounds are milliseconds since the Unix epoch, and 0 means the bound is
                // unchecked and not applied. The picker's calendar day is taken as if it were UTC.
                // Ticks are 100 ns, so dividing by 10000 gives ms; for example, one day of
                // 864,000,000,000 ticks becomes 86,400,000.
                System.DateTime epoch = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
                long fromDateFilter = 0;
                long toDateFilter = 0;
                if (fromDateTimePicker.Checked)
                {
                    // The upper bound is the end of the chosen day, 23:59:59, so events on that
                    // day are included.
                    System.DateTime fromDate = new System.DateTime(fromDateTimePicker.Value.Year, fromDateTimePicker.Value.Month, fromDateTimePicker.Value.Day, 23, 59, 59, System.DateTimeKind.Utc);
                    System.TimeSpan ts = fromDate.Subtract(epoch);
                    fromDateFilter = (ts.Ticks / 10000);
                }
                if (toDateTimePicker.Checked)
                {
                    // The lower bound is midnight at the start of the chosen day.
                    System.DateTime toDate = new System.DateTime(toDateTimePicker.Value.Year, toDateTimePicker.Value.Month, toDateTimePicker.Value.Day, 0, 0, 0, System.DateTimeKind.Utc);
                    toDateFilter = toDate.Subtract(epoch).Ticks / 10000;
                }
                // "(All)" in any combo box means no filter, so it is sent as an empty string.
                // Typed text is trimmed before the comparison.
                string deviceFilter = devComboBox.Text.Trim();
                if (deviceFilter.Equals("(All)")) deviceFilter = "";
                string categoryFilter = catComboBox.Text.Trim();
                if (categoryFilter.Equals("(All)")) categoryFilter = "";
                string subCategoryFilter = subcatComboBox.Text.Trim();
                if (subCategoryFilter.Equals("(All)")) subCategoryFilter = "";
                string typeFilter = typeComboBox.Text.Trim();
                if (typeFilter.Equals("(All)")) typeFilter = "";
                // The previous query is ended before a new one begins; queryId_ is empty only
                // before the first query.
                if(queryId_.Length != 0)
                {
                    agent_.EndQuery(queryId_);
                }
                // BeginQuery only returns an id. Rows come later, once the agent raises
                // ResultSetReady with a matching id.
                queryId_ = agent_.BeginQuery(fromDateFilter, toDateFilter, severityFilter, deviceFilter, categoryFilter, subCategoryFilter, typeFilter);
            }
            catch (Exception ex)
            {
                // Any exception while building or starting the query is shown to the user rather
                // than propagated.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Query Failed", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Fetches the next page of the current query, starting at offset resultSetCount_, with the
        /// page size from the up-down box. This runs both from the button and from
        /// onResultSetReady, which may be off the UI thread, so UI changes go through Invoke.
        /// </summary>
        private void getNextButton_Click(object sender, System.EventArgs e)
        {
            // The count before this page is kept so the appended rows keep numbering from where
            // the previous page stopped.
            uint last_count = resultSetCount_;
            try
            {
                List<EventData> event_list = agent_.GetNext(queryId_, resultSetCount_, (uint)getNextCountUpDown.Value);
                foreach (EventData data in event_list)
                {
                    resultSetCount_++;
                    eventList_.Add(data);
                    // Each event value not yet in a query-tab combo box is added to it and to the
                    // matching notification combo box. Only the query-tab box is checked for
                    // duplicates, so the pair stays in step only while both are filled through
                    // this path and loadSelectionComboBoxes.
                    if (!devComboBox.Items.Contains(data.FQN))
                    {
                        this.Invoke(new MethodInvoker(delegate { devComboBox.Items.Add(data.FQN); fqnComboBox.Items.Add(data.FQN); }));
                    }
                    if (!catComboBox.Items.Contains(data.Category))
                    {
                        this.Invoke(new MethodInvoker(delegate { catComboBox.Items.Add(data.Category); expComboBox.Items.Add(data.Category); }));
                    }
                    if (!subcatComboBox.Items.Contains(data.Subcategory))
                    {
                        this.Invoke(new MethodInvoker(delegate { subcatComboBox.Items.Add(data.Subcategory);  dtypeComboBox.Items.Add(data.Subcategory);}));
                    }
                    if (!typeComboBox.Items.Contains(data.Type))
                    {
                        this.Invoke(new MethodInvoker(delegate { typeComboBox.Items.Add(data.Type); eventComboBox.Items.Add(data.Type); }));
                    }
                }
                // Appends the page without clearing the list, numbering rows last_count + 1
                // onward.
                this.Invoke(new MethodInvoker(delegate { this.updateEventListView(event_list, false, last_count); }));
                // resultSetSize_ is an int and resultSetCount_ a uint, so both are compared as
                // long. While the size is still -1 the test is always true and Get Next stays off.
                // Example: with a size of 50 and 20 fetched, the button stays on and the label
                // reads "of 30".
                if (resultSetCount_ >= resultSetSize_)
                {
                    this.Invoke(new MethodInvoker(delegate { getNextButton.Enabled = false; getNextSizeLabel.Text = "of 0"; }));
                }
                else
                {
                    this.Invoke(new MethodInvoker(delegate { getNextButton.Enabled = true; uint remaining = (uint)(resultSetSize_ - resultSetCount_); getNextSizeLabel.Text = "of " + remaining.ToString(); }));
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Get Next Failed", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Results for any query other than the current queryId_ are ignored, such as a query that
        /// was replaced before its results were ready.
        /// </summary>
        private void onResultSetReady(string queryId, int size)
        {
            if (queryId.Equals(queryId_))
            {
                resultSetSize_ = size;
                this.Invoke(new MethodInvoker(delegate { itemCountLabel.Text = resultSetSize_.ToString() + " Items"; }));
                // The first page is fetched at once, with no button press; the null EventArgs is
                // not read by getNextButton_Click.
                getNextButton_Click(this, null);
            }
        }

        /// <summary>
        /// Reports every failure, whatever its query id.
        /// </summary>
        private void onQueryFailed(string queryId, int errorCode, string errorMessage)
        {
            System.Windows.Forms.MessageBox.Show("Error: " + errorCode + " - " + errorMessage, "Query Failed", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Keeps the storage size at either 0 or at least 100000. Stepping down from 100000 or
        /// above to a value under it, such as 75000, snaps to 0. Stepping up from 0 to a value
        /// under 100000, such as 25000, snaps to 100000. Each assignment raises this handler again;
        /// that second pass takes neither branch because the old value already matches.
        /// </summary>
        private void storageSizeNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (storageSizeOldValue_ >= 100000 && storageSizeNumericUpDown.Value < 100000)
            {
                storageSizeOldValue_ = 0;
                storageSizeNumericUpDown.Value = 0;
            }
            else if (storageSizeOldValue_ == 0 && storageSizeNumericUpDown.Value != 0 && storageSizeNumericUpDown.Value < 100000)
            {
                storageSizeOldValue_ = 100000;
                storageSizeNumericUpDown.Value = 100000;
            }
            // Any change, including a programmatic one, enables the Set button;
            // updateStorageMaxRecords turns it back off after it loads a value.
            setMaxEntriesButton.Enabled = true;
        }

        /// <summary>
        /// The button disables itself until the value changes again, and the agent receives the
        /// current box value.
        /// </summary>
        private void setMaxEntriesButton_Click(object sender, System.EventArgs e)
        {
            setMaxEntriesButton.Enabled = false;
            agent_.SetStorageMaxRecords((uint) storageSizeNumericUpDown.Value);
        }

        /// <summary>
        /// CheckedChanged fires on both the radio button that loses the check and the one that
        /// gains it. Only the one now checked writes, so each click sends exactly one
        /// SetStorageDays call.
        /// </summary>
        private void storage1weekRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (isLoad_) return;
            if (storage1weekRadioButton.Checked)
            {
                agent_.SetStorageDays(7);
            }
        }

        private void storage2weeksRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (isLoad_) return;
            if (storage2weeksRadioButton.Checked)
            {
                agent_.SetStorageDays(14);
            }
        }

        private void storage1monthRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (isLoad_) return;
            if (storage1monthRadioButton.Checked)
            {
                agent_.SetStorageDays(30);
            }
        }

        /// <summary>
        /// Turning recording on needs confirmation. If the user cancels, the box is unchecked in
        /// code, which re-enters this handler through the else branch and sends false to the agent.
        /// </summary>
        private void recordSystemEventsCeckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (isLoad_) return;
            if (recordSystemEventsCheckBox.Checked)
            {
                if (System.Windows.Forms.MessageBox.Show("Recording system events may saturate the history database and reduce the history storage window.", "Record System Events", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                {
                    agent_.SetRecordSystemEvents(recordSystemEventsCheckBox.Checked);
                }
                else
                {
                    recordSystemEventsCheckBox.Checked = false;
                }
            }
            else
            {
                agent_.SetRecordSystemEvents(recordSystemEventsCheckBox.Checked);
            }
        }

        /// <summary>
        /// Maps a day count to the nearest radio button choice: 7 or fewer selects 1 week, 8 to 14
        /// selects 2 weeks, and anything larger selects 1 month. For example, 10 selects 2 weeks.
        /// The radio handlers send nothing back only while isLoad_ is true.
        /// </summary>
        private void updateStorageDays(uint count)
        {
            this.Invoke(new MethodInvoker(delegate
            {
                if (count <= 7)
                {
                    storage1weekRadioButton.Checked = true;
                }
                else if (count <= 14)
                {
                    storage2weeksRadioButton.Checked = true;
                }
                else
                {
                    storage1monthRadioButton.Checked = true;
                }
            }
            ));
        }

        /// <summary>
        /// The box accepts 0 to 200000, so a count outside that range makes the Value setter throw.
        /// The Set button is disabled after the assignment because the ValueChanged handler has
        /// just enabled it. storageSizeOldValue_ then records the loaded value as the base for the
        /// snapping rule.
        /// </summary>
        private void updateStorageMaxRecords(uint count)
        {
            this.Invoke(new MethodInvoker(delegate
            {
                storageSizeNumericUpDown.Value = (decimal) count;
                setMaxEntriesButton.Enabled = false;
                storageSizeOldValue_ = (int) count;
            }
            ));
        }

        /// <summary>
        /// The box range is 1000 to 5000, so a size outside it throws in the Value setter.
        /// </summary>
        private void updateMaxResultSetSize(uint size)
        {
            this.Invoke(new MethodInvoker(delegate
            {
                resultSetSizeNumericUpDown.Value = (decimal) size;
                setMaxResultsButton.Enabled = false;
            }
            ));
            
        }

        /// <summary>
        /// The box range is 5 to 20, so a count outside it throws in the Value setter.
        /// </summary>
        private void updateMaxConcurrentQuery(uint count)
        {
            this.Invoke(new MethodInvoker(delegate
            {
                querySizeNumericUpDown.Value = (decimal) count;
                setMaxQueriesButton.Enabled = false;
            }
            ));
        }

        private void updateRecordSystemEvents(bool recordEvents)
        {
            this.Invoke(new MethodInvoker(delegate
            {
                recordSystemEventsCheckBox.Checked = recordEvents;
            }
            ));
        }

        /// <summary>
        /// Checking a severity that the last query excluded needs data that was never fetched, so
        /// the Query button is highlighted. Unchecking only hides cached rows. Either way the
        /// cached events are redrawn from row number 1.
        /// </summary>
        private void severityCriticalCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (severityCriticalCheckBox.Checked && !severityCriticalFilter_)
            {
                queryHistoryButton.BackColor = System.Drawing.Color.Wheat;
            }
            updateEventListView(eventList_, true, 0);
        } 

        private void severityNoticeCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (severityWarningCheckBox.Checked && !severityNoticeFilter_)
            {
                queryHistoryButton.BackColor = System.Drawing.Color.Wheat;
            }
            updateEventListView(eventList_, true, 0);
        }

        private void severityRoutineCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (severityInfoCheckBox.Checked && !severityRoutineFilter_)
            {
                queryHistoryButton.BackColor = System.Drawing.Color.Wheat;
            }
            updateEventListView(eventList_, true, 0);
        }

        /// <summary>
        /// Renders events into the results list, filtering them locally by the current date range
        /// and severity boxes. clear chooses between redrawing and appending, and count is the row
        /// number before the first event in eventList.
        /// </summary>
        private void updateEventListView(List<EventData> eventList, bool clear, uint count)
        {
            if (clear)
            {
                historyQueryListView.Items.Clear();
            }

            System.DateTime epoch   = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
            System.DateTime fromTime = new System.DateTime(fromDateTimePicker.Value.Year, fromDateTimePicker.Value.Month, fromDateTimePicker.Value.Day, 23, 59, 59, System.DateTimeKind.Utc);
            System.DateTime toTime   = new System.DateTime(toDateTimePicker.Value.Year,   toDateTimePicker.Value.Month,   toDateTimePicker.Value.Day, 0, 0, 0,  System.DateTimeKind.Utc);

            // If the lower bound falls after the upper bound, the "to" picker is pulled back to
            // the "from" value and nothing is drawn. That assignment raises
            // toDateTimePicker_ValueChanged, which redraws with the corrected range unless isLoad_
            // is set.
            if (toTime.CompareTo(fromTime) > 0)
            {
                toDateTimePicker.Value = fromDateTimePicker.Value;
                return;
            }

            foreach (EventData data in eventList)
            {
                // The row number advances before any filtering, so the # column keeps each event's
                // position in the full result even when rows are hidden. For example, starting at
                // 20, the third event shows "23".
                count++;
                // Event times are ms since the Unix epoch; multiplying by 10000 gives ticks. The
                // filter compares in UTC, and the row shows local time.
                System.DateTime myTime = epoch.AddTicks((long)data.DateTime * 10000);
                System.DateTime localTime = myTime.ToLocalTime();
                if ((fromDateTimePicker.Checked) && (myTime.CompareTo(fromTime) > 0))
                {
                    continue;
                }
                if ((toDateTimePicker.Checked) && (myTime.CompareTo(toTime) < 0))
                {
                    continue;
                }
                ListViewItem item = new ListViewItem(count.ToString());
                item.SubItems.Add(localTime.ToShortDateString() + " " + localTime.ToLongTimeString());
                // Without this, the per-subitem colors for severity would be ignored and the
                // item's own style used.
                item.UseItemStyleForSubItems = false;
                if (data.Severity == "Critical")
                {
                    if (!severityCriticalCheckBox.Checked)
                    {
                        continue;
                    }
                    item.SubItems.Add(data.Severity, System.Drawing.Color.DarkRed, item.BackColor, item.Font);
                }
                else if (data.Severity == "Warning")
                {
                    if (!severityWarningCheckBox.Checked)
                    {
                        continue;
                    }
                    item.SubItems.Add(data.Severity, System.Drawing.Color.DarkGoldenrod, item.BackColor, item.Font);
                }
                else
                {
                    if (!severityInfoCheckBox.Checked)
                    {
                        continue;
                    }
                    item.SubItems.Add(data.Severity, System.Drawing.Color.DarkSlateGray, item.BackColor, item.Font);
                }
                item.SubItems.Add(data.FQN);
                item.SubItems.Add(data.Category);
                item.SubItems.Add(data.Subcategory);
                item.SubItems.Add(data.Type);
                item.SubItems.Add(data.Description);
                historyQueryListView.Items.Add(item);
            }
        }

        /// <summary>
        /// Unchecking a bound that the last query used widens the range beyond the fetched data, so
        /// the Query button is highlighted. The cached list is then redrawn with the current picker
        /// state.
        /// </summary>
        private void toDateTimePicker_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!toDateTimePicker.Checked && toFilter_)
            {
                queryHistoryButton.BackColor = System.Drawing.Color.Wheat;
            }
            updateEventListView(eventList_, true, 0);
        }

        private void toDateTimePicker_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (!toDateTimePicker.Checked && toFilter_)
            {
                queryHistoryButton.BackColor = System.Drawing.Color.Wheat;
            }
            updateEventListView(eventList_, true, 0);
        }

        private void fromDateTimePicker_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!fromDateTimePicker.Checked && fromFilter_)
            {
                queryHistoryButton.BackColor = System.Drawing.Color.Wheat;
            }
            updateEventListView(eventList_, true, 0);
        }

        private void fromDateTimePicker_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (!fromDateTimePicker.Checked && fromFilter_)
            {
                queryHistoryButton.BackColor = System.Drawing.Color.Wheat;
            }
            updateEventListView(eventList_, true, 0);
        }

        /// <summary>
        /// Moving the upper bound to a later day than the last query used asks for events that were
        /// not fetched; moving it earlier only hides rows locally.
        /// </summary>
        private void fromDateTimePicker_ValueChanged(object sender, System.EventArgs e)
        {
            if (isLoad_) return;
            System.DateTime fromTime = new System.DateTime(fromDateTimePicker.Value.Year, fromDateTimePicker.Value.Month, fromDateTimePicker.Value.Day, 23, 59, 59, System.DateTimeKind.Utc);
            System.DateTime oldfromTime = new System.DateTime(fromDateTimeFilter_.Year, fromDateTimeFilter_.Month, fromDateTimeFilter_.Day, 23, 59, 59, System.DateTimeKind.Utc);
            if (fromTime.CompareTo(oldfromTime) > 0)
            {
                queryHistoryButton.BackColor = System.Drawing.Color.Wheat;
            }
            updateEventListView(eventList_, true, 0);
        }

        /// <summary>
        /// Moving the lower bound to an earlier day than the last query used asks for events that
        /// were not fetched; moving it later only hides rows locally.
        /// </summary>
        private void toDateTimePicker_ValueChanged(object sender, System.EventArgs e)
        {
            if (isLoad_) return;
            System.DateTime toTime = new System.DateTime(toDateTimePicker.Value.Year, toDateTimePicker.Value.Month, toDateTimePicker.Value.Day, 0, 0, 0, System.DateTimeKind.Utc);
            System.DateTime oldToTime = new System.DateTime(toDateTimeFilter_.Year, toDateTimeFilter_.Month, toDateTimeFilter_.Day, 0, 0, 0, System.DateTimeKind.Utc);
            if (toTime.CompareTo(oldToTime) < 0)
            {
                queryHistoryButton.BackColor = System.Drawing.Color.Wheat;
            }
            updateEventListView(eventList_, true, 0);
        }

        /// <summary>
        /// The Set button stays off until the value differs from what was loaded or last sent.
        /// </summary>
        private void resultSetSizeNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            setMaxResultsButton.Enabled = true;
        }

        private void querySizeNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            setMaxQueriesButton.Enabled = true;
        }

        private void setMaxResultsButton_Click(object sender, System.EventArgs e)
        {
            setMaxResultsButton.Enabled = false;
            agent_.SetMaxResultSize((uint) resultSetSizeNumericUpDown.Value);
        }

        private void setMaxQueriesButton_Click(object sender, System.EventArgs e)
        {
            setMaxQueriesButton.Enabled = false;
            agent_.SetMaxConcurrentQueries((uint) querySizeNumericUpDown.Value);
        }

        /// <summary>
        /// Name, Experience, Device Type and Event filters are applied only by the agent, not by
        /// updateEventListView, so any text change marks the current results as stale.
        /// </summary>
        private void categoryComboBox_TextChanged(object sender, System.EventArgs e)
        {
            queryHistoryButton.BackColor = System.Drawing.Color.Wheat;
        }

        private void typeComboBox_TextChanged(object sender, System.EventArgs e)
        {
            queryHistoryButton.BackColor = System.Drawing.Color.Wheat;
        }

        private void nameComboBox_TextChanged(object sender, System.EventArgs e)
        {
            queryHistoryButton.BackColor = System.Drawing.Color.Wheat;
        }

        private void subCategoryComboBox_TextChanged(object sender, System.EventArgs e)
        {
            queryHistoryButton.BackColor = System.Drawing.Color.Wheat;
        }

        /// <summary>
        /// Converts Unix seconds to DateTime ticks by scaling by 10^7 and adding the 1970 epoch's
        /// ticks. For example, 60 s becomes 600,000,000 plus the epoch ticks. A 0 stays 0 so it
        /// still means "not set".
        /// </summary>
        public long Epoch2Ticks(long secs)
        {
            if (secs == 0)
                return 0;
            return (secs * 10000000) + tsEpoch_.Ticks;
        }

        /// <summary>
        /// DateTime(ticks) has Unspecified kind, which ToLocalTime treats as UTC; the result is
        /// formatted with the current culture. A value of 0 shows "Not Set".
        /// </summary>
        public string Ticks2DateTime(long ticks)
        {
            if (ticks == 0)
                return "Not Set";
            System.DateTime myTime = new System.DateTime(ticks);
            System.DateTime storedTime = myTime.ToLocalTime();
            return storedTime.ToString();
        }

        /// <summary>
        /// Redraws whichever view was last shown, as recorded by deviceView_. The empty lists are
        /// placeholders because both update methods fetch their own data from the agent.
        /// </summary>
        private void UpdateFiltersListView()
        {
            if (deviceView_)
            {
                updateDevicesListView(new List<DeviceData>(), true, 0);
            }
            else
            {
                updateFiltersListView(new List<FilterData>(), true, 0);
            }
        }

        private void historyFiltersListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Opens the filter editor for the double-clicked row, passing the text of columns 1 to 4
        /// (Name, Experience, Device Type, Event) together with the agent's current filter list.
        /// </summary>
        private void historyFiltersListView_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ListViewItem item = historyFiltersListView.SelectedItems[0];

            agent_.GetHistoryFilters();
            List<FilterData> filterList = agent_.getHistoryFilters();
            string devId = item.SubItems[1].Text;
            string fqname = item.SubItems[2].Text;
            string category = item.SubItems[3].Text;
            string subcategory = item.SubItems[4].Text;
            formDeviceFilter filterForm = new formDeviceFilter(devId, fqname, category, subcategory, filterList);
            switch (filterForm.ShowDialog())
            {
                // OK with changes sends the editor's filter XML to be set. A result equal to
                // emptyFiltersXml_ carries nothing and is not sent.
                case System.Windows.Forms.DialogResult.OK:
                    if (filterForm.hasChanged)
                    {
                        string outputFilter = filterForm.getResultFilters;
                        if (showMessages_)
                        {
                            System.Windows.Forms.MessageBox.Show(this, outputFilter, "Filters Returned", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        if (outputFilter.CompareTo(emptyFiltersXml_) != 0)
                        {
                            agent_.SetHistoryFilters(outputFilter);
                        }
                    }
                    break;
                // Ignore with no changes is treated as a delete request for the filters the editor
                // returns, again skipping an empty filter set.
                case System.Windows.Forms.DialogResult.Ignore:
                    if (filterForm.hasChanged == false)
                    {
                        string deleteFilter = filterForm.getResultFilters;
                        if (showMessages_)
                        {
                            System.Windows.Forms.MessageBox.Show(this, deleteFilter, "Filters Returned", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        if (deleteFilter.CompareTo(emptyFiltersXml_) != 0)
                        {
                            agent_.DeleteHistoryFilters(deleteFilter);
                        }
                    }
                    break;
            }
            filterForm.Dispose();
            // The list is refetched after any dialog outcome so it matches the agent's current
            // filters.
            this.UpdateFiltersListView();
        }

        private void historyFiltersListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            this.historyFiltersListView.Sort();
        }

        /// <summary>
        /// All four notification combo boxes share this handler, and any selection change redraws
        /// the current view with the new criteria.
        /// </summary>
        private void filtersComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.UpdateFiltersListView();
        }

        /// <summary>
        /// Clears every notification filter only after a Yes answer, then refreshes the list.
        /// </summary>
        private void btnClearFilters_Click(object sender, System.EventArgs e)
        {
            string message = "This will clear all of the History Event Notifications for this project.\n\nAre you sure you want to continue?";
            if (System.Windows.Forms.MessageBox.Show(this, message, "Clear All Notifications", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                agent_.ClearHistoryFilters();
                this.UpdateFiltersListView();
            }
        }

        private void fetchDevicesButton_Click(object sender, System.EventArgs e)
        {
            updateDevicesListView(new List<DeviceData>(), true, 0);
        }

        private void fetchFiltersButton_Click(object sender, System.EventArgs e)
        {
            updateFiltersListView(new List<FilterData>(), true, 0);
        }

         /// <summary>
         /// Shows one row per device that the agent reports, with the notify and snooze state taken
         /// from the first filter that matches it. The deviceList argument is not read; devices and
         /// filters are refetched from the agent on every call.
         /// </summary>
         private void updateDevicesListView(List<DeviceData> deviceList, bool clear, uint count)
        {
            deviceView_ = true;
            if (clear)
            {
                historyFiltersListView.Items.Clear();
            }
            // The first column is renamed per view because both views share one list; here it
            // holds the device id.
            historyFiltersListView.Columns[0].Text = "DevId";

            agent_.GetHistoryDevices();
            List<DeviceData> deviceL = agent_.getHistoryDevices();

            agent_.GetHistoryFilters();
            List<FilterData> filterList = agent_.getHistoryFilters();

            string fqnSelect = fqnComboBox.Text.Trim();
            if (fqnSelect.Equals("(All)")) fqnSelect = "";
            string evtSelect = expComboBox.Text.Trim();
            if (evtSelect.Equals("(All)")) evtSelect = "";
            string dtypeSelect = dtypeComboBox.Text.Trim();
            if (dtypeSelect.Equals("(All)")) dtypeSelect = "";
            string typeSelect = eventComboBox.Text.Trim();
            if (typeSelect.Equals("(All)")) typeSelect = "";

            foreach (DeviceData data in deviceL)
            {
                count++;
                bool filtered = false;
                bool notify = false;
                long snoozed = 0;

                // Filters are checked in agent order and the first match wins. A category filter
                // matches on category name alone. Subcategory and item filters must also have an
                // FEvent of "All" or equal to the device's Type. FILTER_ALL entries are never
                // matched here.
                foreach (FilterData filterData in filterList)
                {
                    switch (filterData.FType)
                    {
                        case FILTER_CATEGORY:
                            if (filterData.FName == data.Category)
                            {
                                filtered = true;
                                // Notify is the inverse of the filter's Filtered flag, and the
                                // snooze time is converted from Unix seconds to ticks, with 0
                                // meaning not snoozed.
                                notify = !filterData.Filtered;
                                snoozed = this.Epoch2Ticks(filterData.Snoozed);
                            }
                            break;
                        case FILTER_SUBCATEGORY:
                            if (filterData.FName == data.Subcategory)
                            {
                                if (((filterData.FEvent == "All")) ||
                                    ((filterData.FEvent == data.Type)))
                                {
                                    filtered = true;
                                    notify = !filterData.Filtered;
                                    snoozed = this.Epoch2Ticks(filterData.Snoozed);
                                }
                            }
                            break;
                        case FILTER_ITEM:
                            if (filterData.FName == data.FQName)
                            {
                                if (((filterData.FEvent == "All")) ||
                                    ((filterData.FEvent == data.Type)))
                                {
                                    filtered = true;
                                    notify = !filterData.Filtered;
                                    snoozed = this.Epoch2Ticks(filterData.Snoozed);
                                }
                            }
                            break;
                    }
                    if (filtered)
                    {
                        break;
                    }
                }

                // A row is shown only if each notification combo box is "(All)" or equals the
                // device's FQName, Experience, DevType and Event respectively.
                if (System.String.IsNullOrEmpty(fqnSelect) || fqnSelect.Equals(data.FQName))
                {
                    if (System.String.IsNullOrEmpty(evtSelect) || evtSelect.Equals(data.Experience))
                    {
                        if (System.String.IsNullOrEmpty(dtypeSelect) || dtypeSelect.Equals(data.DevType))
                        {
                            if (System.String.IsNullOrEmpty(typeSelect) || typeSelect.Equals(data.Event))
                            {

                                System.DateTime snoozeTime = new System.DateTime(snoozed);

                                ListViewItem item = new ListViewItem(data.DeviceId.ToString());
                                item.SubItems.Add(data.FQName);
                                item.SubItems.Add(data.Category);
                                item.SubItems.Add(data.Subcategory);
                                item.SubItems.Add(data.Type);
                                item.SubItems.Add(notify.ToString());
                                item.SubItems.Add(Ticks2DateTime(snoozed));
                                // A snoozed row is red even when it notifies, because the snooze
                                // color is applied last.
                                if (notify) item.ForeColor = Color.DarkGreen;
                                if (snoozed != 0) item.ForeColor = Color.DarkRed;
                                historyFiltersListView.Items.Add(item);
                            }
                        }
                    }
                }
                // Sorting goes through lvwColumnSorter, since it is the list's ListViewItemSorter,
                // so the user's chosen column and direction are kept.
                historyFiltersListView.Sorting = SortOrder.Ascending;
                historyFiltersListView.Sort();
            }
        }

        /// <summary>
        /// Lists the agent's notification filters, one numbered row each starting at 1. The
        /// filterList argument is not read; the filters are refetched from the agent.
        /// </summary>
        private void updateFiltersListView(List<FilterData> filterList, bool clear, uint count)
        {
            deviceView_ = false;
            if (clear)
            {
                historyFiltersListView.Items.Clear();
            }
            // In this view the first column holds the row index, not a device id.
            historyFiltersListView.Columns[0].Text = "Index";

            agent_.GetHistoryFilters();
            List<FilterData> filterL = agent_.getHistoryFilters();
            foreach (FilterData data in filterL)
            {
                count++;
                // A zero snooze stays zero through Epoch2Ticks, so the snooze column reads "Not
                // Set".
                System.DateTime snoozeTime = new System.DateTime(this.Epoch2Ticks(data.Snoozed));
                ListViewItem item = new ListViewItem(count.ToString());
                // The filter name goes into the column for its kind: FILTER_ALL and FILTER_ITEM
                // use Name, FILTER_CATEGORY uses Experience, and FILTER_SUBCATEGORY uses Device
                // Type. The unused columns get empty text.
                switch (data.FType)
                {
                    case FILTER_ALL:
                        item.SubItems.Add(data.FName);
                        item.SubItems.Add(empty_);
                        item.SubItems.Add(empty_);
                        break;
                    case FILTER_CATEGORY:
                        item.SubItems.Add(empty_);
                        item.SubItems.Add(data.FName);
                        item.SubItems.Add(empty_);
                        break;
                    case FILTER_SUBCATEGORY:
                        item.SubItems.Add(empty_);
                        item.SubItems.Add(empty_);
                        item.SubItems.Add(data.FName);
                        break;
                    case FILTER_ITEM:
                        item.SubItems.Add(data.FName);
                        item.SubItems.Add(empty_);
                        item.SubItems.Add(empty_);
                        break;
                }
                item.SubItems.Add(data.FEvent);
                item.SubItems.Add((!data.Filtered).ToString());
                item.SubItems.Add(Ticks2DateTime(snoozeTime.Ticks));
                // Green marks filters that still notify, and red for a snooze overrides it.
                if (data.Filtered == false) item.ForeColor = Color.DarkGreen;
                if (data.Snoozed != 0) item.ForeColor = Color.DarkRed;
                historyFiltersListView.Items.Add(item);
                historyFiltersListView.Sorting = SortOrder.Ascending;
                historyFiltersListView.Sort();
            }
        }


        #endregion


        #region Member variables
        private System.ComponentModel.IContainer components;
        private Quasario.Designer.Controls.GradientPanel historyConfigurationGradientPanel;
        private System.Windows.Forms.Panel panelContainer;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage configurationTabPage;
        private System.Windows.Forms.TabPage historyDataTabPage;
        private System.Windows.Forms.GroupBox queryGroupBox;
        private System.Windows.Forms.Button queryHistoryButton;
        private System.Windows.Forms.ListView historyQueryListView;
        private System.Windows.Forms.ColumnHeader timeColumnHeader;
        private System.Windows.Forms.ColumnHeader nameColumnHeader;
        private System.Windows.Forms.ColumnHeader categoryColumnHeader;
        private System.Windows.Forms.ColumnHeader severityColumnHeader;
        private System.Windows.Forms.ColumnHeader typeColumnHeader;
        private System.Windows.Forms.ColumnHeader descriptionColumnHeader;
        private System.Windows.Forms.Label getNextSizeLabel;
        private System.Windows.Forms.NumericUpDown getNextCountUpDown;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton storage1monthRadioButton;
        private System.Windows.Forms.RadioButton storage2weeksRadioButton;
        private System.Windows.Forms.RadioButton storage1weekRadioButton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown storageSizeNumericUpDown;
        private System.Windows.Forms.Button setMaxEntriesButton;
        private System.Windows.Forms.DateTimePicker fromDateTimePicker;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox severityInfoCheckBox;
        private System.Windows.Forms.CheckBox severityWarningCheckBox;
        private System.Windows.Forms.CheckBox severityCriticalCheckBox;
        private System.Windows.Forms.Label itemCountLabel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker toDateTimePicker;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox catComboBox;
        private System.Windows.Forms.GroupBox catGroupBox;
        private System.Windows.Forms.ColumnHeader indexColumnHeader;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button setMaxQueriesButton;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown querySizeNumericUpDown;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button setMaxResultsButton;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown resultSetSizeNumericUpDown;
        private System.Windows.Forms.GroupBox subcatGroupBox;
        private System.Windows.Forms.ComboBox subcatComboBox;
        private System.Windows.Forms.GroupBox typeGroupBox;
        private System.Windows.Forms.ComboBox typeComboBox;
        private System.Windows.Forms.GroupBox devGroupBox;
        private System.Windows.Forms.ComboBox devComboBox;
        /// <summary>
        /// The Query button's normal color, captured at load and restored when a query starts.
        /// </summary>
        private System.Drawing.Color queryButtonColor_;
        /// <summary>
        /// Picker value used by the last query, or at load; the "from" handler compares its day
        /// against this snapshot.
        /// </summary>
        private System.DateTime fromDateTimeFilter_;
        /// <summary>
        /// Picker value used by the last query, or at load; the "to" handler compares its day
        /// against this snapshot.
        /// </summary>
        private System.DateTime toDateTimeFilter_;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.ColumnHeader subcategoryColumnHeader;
        private System.Windows.Forms.GroupBox systemEventsGroupBox;
        private System.Windows.Forms.CheckBox recordSystemEventsCheckBox;
        private System.Windows.Forms.TabPage historyNotifyTabPage;
        private System.Windows.Forms.ListView historyFiltersListView;
        private System.Windows.Forms.ColumnHeader devIdColumnHeader;
        private System.Windows.Forms.ColumnHeader fqnColumnHeader;
        private System.Windows.Forms.ColumnHeader evtColumnHeader;
        private System.Windows.Forms.ColumnHeader dtypColumnHeader;
        private System.Windows.Forms.ColumnHeader fevtColumnHeader;
        private System.Windows.Forms.ColumnHeader notifyColumnHeader;
        private System.Windows.Forms.ColumnHeader snoozeColumnHeader;
        private System.Windows.Forms.Button listEventsButton;
        private System.Windows.Forms.Button listFiltersButton;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.GroupBox gboxResetAll;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.GroupBox fqnGroupBox;
        private System.Windows.Forms.ComboBox fqnComboBox;
        private System.Windows.Forms.GroupBox dtypeGroupBox;
        private System.Windows.Forms.ComboBox dtypeComboBox;
        private System.Windows.Forms.GroupBox eventGroupBox;
        private System.Windows.Forms.ComboBox eventComboBox;
        private System.Windows.Forms.GroupBox expGroupBox;
        private System.Windows.Forms.ComboBox expComboBox;
        private System.Windows.Forms.Button getNextButton;
        private System.Windows.Forms.Button btnClearFilters;

		/// <summary>
		/// This member is used by the ListView control to use a different sorting
        /// mechanism when sorting the items in it.
		/// </summary>
        private ListViewColumnSorter lvwColumnSorter;
		#endregion

        #region Private Member Variables
        /// <summary>
        /// Every event fetched for the current query, in fetch order. It is cleared when a new
        /// query starts and redrawn whenever the local severity or date filters change.
        /// </summary>
        private List<EventData> eventList_ = new List<EventData>();
        /// <summary>
        /// Id of the running query, or empty before the first one. onResultSetReady uses it to
        /// ignore results from replaced queries.
        /// </summary>
        private string queryId_ = "";
        private readonly Agent agent_;

        /// <summary>
        /// Records which view the notification list shows, so refreshes redraw the same one.
        /// </summary>
        private bool deviceView_ = true;
        /// <summary>
        /// True only inside ViewControl_Load, while values are set in code.
        /// </summary>
        private bool isLoad_ = false;

        /// <summary>
        /// These flags hold the date-checkbox and severity state of the last query. The severity
        /// flags start true to match the boxes' checked defaults.
        /// </summary>
        private bool toFilter_ = false;
        private bool fromFilter_ = false;
        private bool severityCriticalFilter_ = true;
        private bool severityNoticeFilter_ = true;
        private bool severityRoutineFilter_ = true;
        /// <summary>
        /// Last accepted storage size, used to decide the snap direction between 0 and 100000.
        /// </summary>
        private int storageSizeOldValue_ = 0;
        /// <summary>
        /// Events fetched so far, which is also the offset of the next GetNext call.
        /// </summary>
        private uint resultSetCount_ = 0;
        /// <summary>
        /// Total size reported by ResultSetReady, -1 while a query is pending, and 0 before any
        /// query.
        /// </summary>
        private int resultSetSize_ = 0;
        private System.DateTime tsEpoch_ = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
        private static String empty_ = "";
        /// <summary>
        /// While false, the double-click handler does not show the returned filter XML.
        /// </summary>
        private static readonly bool showMessages_ = false;
        private static readonly String haEventNotify_ = "composer-ha-event-notify";
        #endregion

        #region Constants
        /// <summary>
        /// Values of FilterData.FType: FILTER_ALL is 0, FILTER_CATEGORY 1, FILTER_SUBCATEGORY 2 and
        /// FILTER_ITEM 3.
        /// </summary>
        private const int FILTER_ALL = 0;
        private const int FILTER_CATEGORY = 1;
        private const int FILTER_SUBCATEGORY = 2;
        private const int FILTER_ITEM = 3;
        /// <summary>
        /// Filter XML with every section empty; a dialog result equal to this is never sent to the
        /// agent.
        /// </summary>
        private static readonly string emptyFiltersXml_ = "<filters><users /><categories /><subcategories /><devices /></filters>";
        #endregion
    }
}
