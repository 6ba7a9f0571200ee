/*
 * Shows a thermostat's presets and weekly schedule events, read-only, by parsing two XML strings
 * that the driver exposes and filling two TableLayoutPanels with read-only text boxes. When the
 * form loads, both redraw methods are subscribed to the driver's UpdateDisplay event and run once.
 * Dispose removes both handlers. Each redraw moves itself onto the UI thread if needed, clears and
 * disposes its table's old cells, then rebuilds them from the XML. The 12/24-hour radio buttons
 * change a shared TimeDisplay mode and redraw only the events, since presets carry no times.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Quasario;
using Quasario.Common;
using Quasario.Client;
using System.Xml.Linq;

namespace thermostatV2
{
    public class PresetScheduleDialog : Quasario.Client.Settings.SizeManagedForm
    {
        private Button buttonOK;
        private Button buttonCancel;
        /// <summary>
        /// Supplies the preset and event XML, the temperature scale and the UpdateDisplay event. It
        /// is set in the constructor and dereferenced without a null check in Load and Dispose.
        /// </summary>
        private Driver m_driver;
        private Button buttonRestore;

        /// <summary>
        /// Holds the 12/24-hour choice. The radio-button handlers write it and RedrawEvents reads
        /// it. Its starting mode is whatever a new TimeDisplay defaults to.
        /// </summary>
        private TimeDisplay m_DisplayTimeMode;

        private Label lb_Sunday;
        private Label lb_Monday;
        private Label lb_Tuesday;
        private Label lb_Wednesday;
        private Label lb_Thursday;
        private Label lb_Friday;
        private Label lb_Saturday;

        private const int c_EntryGridStartX = 124;
        private const int c_EntryGridStartY = 48;
        private const int c_EntryGridIntervalHorz = 80;
        private const int c_EntryGridIntervalVert = 70;

        private const int c_NameLabelStartX = 12;
        private const int c_NameLabelStartY = 74;

        private const int c_ButtonOK_XLoc = 612;
        private const int c_ButtonCancel_XLoc = 532;

        private const int c_ButtonRestor_XLoc = 36;

        private const int c_DialogHorzSize = 714;
        private const int c_TimeDisplayPanel_XLoc = 272;
        private Panel panel_TimeDisplay;
        private RadioButton rb_24HourDisplay;
        private RadioButton rb_12HourDisplay;
        private TableLayoutPanel presetsTable;
        private Label coolSetpointLabel;
        private Label dehumidifySetpointLabel;
        private Label humidifySetpointLabel;
        private Label hvacModeLabel;
        private Label heatSetpointLabel;
        private Label fanModeLabel;
        private Label humidifyModeLabel;
        private Label presetLabel;
        private TableLayoutPanel eventsTable;

        /// <summary>
        /// Only stores the driver. Subscribing to UpdateDisplay waits until Load, so driver updates
        /// raised before the form is shown trigger no redraw.
        /// </summary>
        public PresetScheduleDialog(Driver driver)
        {
            InitializeComponent();

            m_driver = driver;

            m_DisplayTimeMode = new TimeDisplay();
        }


        /// <summary>
        /// Delegates built from the same instance and method compare equal, so these removals undo
        /// the additions made in Load. If Load never ran, they remove nothing. Without them, the
        /// driver's event would keep a reference to this form and keep calling its redraw methods
        /// after it closes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            m_driver.UpdateDisplay -= new Quasario.Common.Driver.UpdateDisplayHandler(RedrawPresets);
            m_driver.UpdateDisplay -= new Quasario.Common.Driver.UpdateDisplayHandler(RedrawEvents);
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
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
            this.eventsTable = new System.Windows.Forms.TableLayoutPanel();
            this.presetsTable = new System.Windows.Forms.TableLayoutPanel();
            this.fanModeLabel = new System.Windows.Forms.Label();
            this.humidifyModeLabel = new System.Windows.Forms.Label();
            this.presetLabel = new System.Windows.Forms.Label();
            this.coolSetpointLabel = new System.Windows.Forms.Label();
            this.dehumidifySetpointLabel = new System.Windows.Forms.Label();
            this.humidifySetpointLabel = new System.Windows.Forms.Label();
            this.hvacModeLabel = new System.Windows.Forms.Label();
            this.heatSetpointLabel = new System.Windows.Forms.Label();
            this.panel_TimeDisplay.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonOK.Location = new System.Drawing.Point(867, 553);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(81, 23);
            this.buttonOK.TabIndex = 11;
            this.buttonOK.Text = "Ok";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCancel.Location = new System.Drawing.Point(770, 553);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 23);
            this.buttonCancel.TabIndex = 12;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Visible = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonRestore
            // 
            this.buttonRestore.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRestore.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonRestore.Location = new System.Drawing.Point(37, 553);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(114, 23);
            this.buttonRestore.TabIndex = 66;
            this.buttonRestore.Text = "Restore Default";
            this.buttonRestore.Visible = false;
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // lb_Sunday
            // 
            this.lb_Sunday.AutoSize = true;
            this.lb_Sunday.Location = new System.Drawing.Point(12, 192);
            this.lb_Sunday.Name = "lb_Sunday";
            this.lb_Sunday.Size = new System.Drawing.Size(49, 13);
            this.lb_Sunday.TabIndex = 67;
            this.lb_Sunday.Text = "Sunday";
            // 
            // lb_Monday
            // 
            this.lb_Monday.AutoSize = true;
            this.lb_Monday.Location = new System.Drawing.Point(154, 192);
            this.lb_Monday.Name = "lb_Monday";
            this.lb_Monday.Size = new System.Drawing.Size(51, 13);
            this.lb_Monday.TabIndex = 68;
            this.lb_Monday.Text = "Monday";
            // 
            // lb_Tuesday
            // 
            this.lb_Tuesday.AutoSize = true;
            this.lb_Tuesday.Location = new System.Drawing.Point(289, 192);
            this.lb_Tuesday.Name = "lb_Tuesday";
            this.lb_Tuesday.Size = new System.Drawing.Size(55, 13);
            this.lb_Tuesday.TabIndex = 69;
            this.lb_Tuesday.Text = "Tuesday";
            // 
            // lb_Wednesday
            // 
            this.lb_Wednesday.AutoSize = true;
            this.lb_Wednesday.Location = new System.Drawing.Point(427, 192);
            this.lb_Wednesday.Name = "lb_Wednesday";
            this.lb_Wednesday.Size = new System.Drawing.Size(73, 13);
            this.lb_Wednesday.TabIndex = 70;
            this.lb_Wednesday.Text = "Wednesday";
            // 
            // lb_Thursday
            // 
            this.lb_Thursday.AutoSize = true;
            this.lb_Thursday.Location = new System.Drawing.Point(563, 192);
            this.lb_Thursday.Name = "lb_Thursday";
            this.lb_Thursday.Size = new System.Drawing.Size(59, 13);
            this.lb_Thursday.TabIndex = 71;
            this.lb_Thursday.Text = "Thursday";
            // 
            // lb_Friday
            // 
            this.lb_Friday.AutoSize = true;
            this.lb_Friday.Location = new System.Drawing.Point(699, 192);
            this.lb_Friday.Name = "lb_Friday";
            this.lb_Friday.Size = new System.Drawing.Size(41, 13);
            this.lb_Friday.TabIndex = 72;
            this.lb_Friday.Text = "Friday";
            // 
            // lb_Saturday
            // 
            this.lb_Saturday.AutoSize = true;
            this.lb_Saturday.Location = new System.Drawing.Point(838, 192);
            this.lb_Saturday.Name = "lb_Saturday";
            this.lb_Saturday.Size = new System.Drawing.Size(57, 13);
            this.lb_Saturday.TabIndex = 73;
            this.lb_Saturday.Text = "Saturday";
            // 
            // panel_TimeDisplay
            // 
            this.panel_TimeDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_TimeDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_TimeDisplay.Controls.Add(this.rb_24HourDisplay);
            this.panel_TimeDisplay.Controls.Add(this.rb_12HourDisplay);
            this.panel_TimeDisplay.Location = new System.Drawing.Point(430, 547);
            this.panel_TimeDisplay.Name = "panel_TimeDisplay";
            this.panel_TimeDisplay.Size = new System.Drawing.Size(126, 45);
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
            // eventsTable
            // 
            this.eventsTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eventsTable.AutoScroll = true;
            this.eventsTable.AutoSize = true;
            this.eventsTable.BackColor = System.Drawing.SystemColors.ControlLight;
            this.eventsTable.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.eventsTable.ColumnCount = 7;
            this.eventsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.eventsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.eventsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.eventsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.eventsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.eventsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.eventsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.eventsTable.Location = new System.Drawing.Point(12, 208);
            this.eventsTable.MaximumSize = new System.Drawing.Size(966, 317);
            this.eventsTable.Name = "eventsTable";
            this.eventsTable.Padding = new System.Windows.Forms.Padding(2);
            this.eventsTable.RowCount = 1;
            this.eventsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.eventsTable.Size = new System.Drawing.Size(966, 6);
            this.eventsTable.TabIndex = 75;
            // 
            // presetsTable
            // 
            this.presetsTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.presetsTable.AutoScroll = true;
            this.presetsTable.AutoSize = true;
            this.presetsTable.BackColor = System.Drawing.SystemColors.ControlLight;
            this.presetsTable.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.presetsTable.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.presetsTable.ColumnCount = 8;
            this.presetsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.presetsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.presetsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.presetsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.presetsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.presetsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.presetsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.presetsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.presetsTable.Location = new System.Drawing.Point(12, 34);
            this.presetsTable.MaximumSize = new System.Drawing.Size(966, 142);
            this.presetsTable.Name = "presetsTable";
            this.presetsTable.Padding = new System.Windows.Forms.Padding(2);
            this.presetsTable.RowCount = 1;
            this.presetsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.presetsTable.Size = new System.Drawing.Size(966, 6);
            this.presetsTable.TabIndex = 76;
            // 
            // fanModeLabel
            // 
            this.fanModeLabel.AutoSize = true;
            this.fanModeLabel.Location = new System.Drawing.Point(318, 18);
            this.fanModeLabel.Name = "fanModeLabel";
            this.fanModeLabel.Size = new System.Drawing.Size(63, 13);
            this.fanModeLabel.TabIndex = 76;
            this.fanModeLabel.Text = "Fan Mode";
            // 
            // humidifyModeLabel
            // 
            this.humidifyModeLabel.AutoSize = true;
            this.humidifyModeLabel.Location = new System.Drawing.Point(401, 18);
            this.humidifyModeLabel.Name = "humidifyModeLabel";
            this.humidifyModeLabel.Size = new System.Drawing.Size(90, 13);
            this.humidifyModeLabel.TabIndex = 75;
            this.humidifyModeLabel.Text = "Humidity Mode";
            // 
            // presetLabel
            // 
            this.presetLabel.AutoSize = true;
            this.presetLabel.Location = new System.Drawing.Point(15, 18);
            this.presetLabel.Name = "presetLabel";
            this.presetLabel.Size = new System.Drawing.Size(43, 13);
            this.presetLabel.TabIndex = 74;
            this.presetLabel.Text = "Preset";
            // 
            // coolSetpointLabel
            // 
            this.coolSetpointLabel.AutoSize = true;
            this.coolSetpointLabel.Location = new System.Drawing.Point(596, 18);
            this.coolSetpointLabel.Name = "coolSetpointLabel";
            this.coolSetpointLabel.Size = new System.Drawing.Size(83, 13);
            this.coolSetpointLabel.TabIndex = 69;
            this.coolSetpointLabel.Text = "Cool Setpoint";
            // 
            // dehumidifySetpointLabel
            // 
            this.dehumidifySetpointLabel.AutoSize = true;
            this.dehumidifySetpointLabel.Location = new System.Drawing.Point(843, 18);
            this.dehumidifySetpointLabel.Name = "dehumidifySetpointLabel";
            this.dehumidifySetpointLabel.Size = new System.Drawing.Size(120, 13);
            this.dehumidifySetpointLabel.TabIndex = 71;
            this.dehumidifySetpointLabel.Text = "Dehumidify Setpoint";
            // 
            // humidifySetpointLabel
            // 
            this.humidifySetpointLabel.AutoSize = true;
            this.humidifySetpointLabel.Location = new System.Drawing.Point(706, 18);
            this.humidifySetpointLabel.Name = "humidifySetpointLabel";
            this.humidifySetpointLabel.Size = new System.Drawing.Size(106, 13);
            this.humidifySetpointLabel.TabIndex = 70;
            this.humidifySetpointLabel.Text = "Humidify Setpoint";
            // 
            // hvacModeLabel
            // 
            this.hvacModeLabel.AutoSize = true;
            this.hvacModeLabel.Location = new System.Drawing.Point(215, 18);
            this.hvacModeLabel.Name = "hvacModeLabel";
            this.hvacModeLabel.Size = new System.Drawing.Size(75, 13);
            this.hvacModeLabel.TabIndex = 67;
            this.hvacModeLabel.Text = "HVAC Mode";
            // 
            // heatSetpointLabel
            // 
            this.heatSetpointLabel.AutoSize = true;
            this.heatSetpointLabel.Location = new System.Drawing.Point(498, 18);
            this.heatSetpointLabel.Name = "heatSetpointLabel";
            this.heatSetpointLabel.Size = new System.Drawing.Size(85, 13);
            this.heatSetpointLabel.TabIndex = 68;
            this.heatSetpointLabel.Text = "Heat Setpoint";
            // 
            // PresetScheduleDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 13);
            this.ClientSize = new System.Drawing.Size(990, 597);
            this.Controls.Add(this.lb_Saturday);
            this.Controls.Add(this.lb_Tuesday);
            this.Controls.Add(this.lb_Friday);
            this.Controls.Add(this.coolSetpointLabel);
            this.Controls.Add(this.lb_Thursday);
            this.Controls.Add(this.humidifyModeLabel);
            this.Controls.Add(this.lb_Wednesday);
            this.Controls.Add(this.dehumidifySetpointLabel);
            this.Controls.Add(this.fanModeLabel);
            this.Controls.Add(this.humidifySetpointLabel);
            this.Controls.Add(this.lb_Monday);
            this.Controls.Add(this.presetsTable);
            this.Controls.Add(this.lb_Sunday);
            this.Controls.Add(this.eventsTable);
            this.Controls.Add(this.presetLabel);
            this.Controls.Add(this.heatSetpointLabel);
            this.Controls.Add(this.panel_TimeDisplay);
            this.Controls.Add(this.buttonRestore);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.hvacModeLabel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 600);
            this.Name = "PresetScheduleDialog";
            this.ShowIcon = false;
            this.Text = "Schedule";
            this.Load += new System.EventHandler(this.PresetScheduleDialog_Load);
            this.panel_TimeDisplay.ResumeLayout(false);
            this.panel_TimeDisplay.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Subscribes first and then draws once, so the tables are filled at once instead of
        /// waiting for the driver's next update.
        /// </summary>
        private void PresetScheduleDialog_Load(object sender, EventArgs e)
        {
            m_driver.UpdateDisplay += new Quasario.Common.Driver.UpdateDisplayHandler(RedrawPresets);
            m_driver.UpdateDisplay += new Quasario.Common.Driver.UpdateDisplayHandler(RedrawEvents);
            RedrawPresets();
            RedrawEvents();

           
        }

        /// <summary>
        /// Builds one row per child element of the presets root. Column 0 holds the preset name and
        /// columns 1 to 7 hold the fields, matching the header labels from HVAC Mode to Dehumidify
        /// Setpoint.
        /// </summary>
        private void RedrawPresets()
        {
            // UpdateDisplay may be raised off the UI thread. BeginInvoke queues this same method
            // on the UI thread and returns at once without waiting, and the direct call then
            // exits.
            if (this.InvokeRequired)
            {
                BeginInvoke(new Quasario.Common.Driver.UpdateDisplayHandler(RedrawPresets));
                return;
            }
            // A null or empty string leaves the table exactly as it was.
            if (!String.IsNullOrEmpty(m_driver.PresetSchedulePresets))
            {

                // Parsing happens before the try below, so malformed XML throws an XmlException
                // out to whoever called the redraw: Load, the driver's event, or BeginInvoke.
                var presetXML = XElement.Parse(m_driver.PresetSchedulePresets);
                // Any other root name is ignored, and the existing rows stay on screen.
                if (presetXML.Name.ToString().Equals("presets"))
                {
                    try
                    {
                        // Clear Add Existing Controls and Labels
                        var oldPresetControls = this.presetsTable.Controls.Cast<Control>().ToArray();
                        // The controls are copied to an array before clearing. Disposing a control
                        // also removes it from its parent, which would change the collection while
                        // it is being enumerated. Clear itself disposes nothing.
                        this.presetsTable.Controls.Clear();
                        foreach (Control oldControl in oldPresetControls)
                            oldControl.Dispose();
                        // Layout is suspended on the form, not on the table, and is resumed after
                        // the loop.
                        this.SuspendLayout();

                        var mySelection = from b in presetXML.Elements() select b;

                        // i counts every child element, not only preset elements. It is
                        // incremented before use, so row 0 stays empty. For children preset,
                        // other, preset, the rows used are 1 and 3.
                        int i = 0;
                        foreach (XElement e in mySelection)
                        {
                            i++;
                            

                            try
                            {
                                if (e.Name == "preset")
                                {

                                    try
                                    {
                                        TextBox entryPresetLabel = new TextBox();
                                        entryPresetLabel.BackColor = SystemColors.Control;
                                        entryPresetLabel.BorderStyle = BorderStyle.None;
                                        entryPresetLabel.Size = new System.Drawing.Size(190, 20);
                                        // A missing name attribute throws here. The catch below
                                        // skips only the name cell, and the preset's fields are
                                        // still drawn in row i.
                                        entryPresetLabel.Name = "EntryPresetLabel_" + e.Attribute("name").Value;
                                        entryPresetLabel.Text = e.Attribute("name").Value;
                                        entryPresetLabel.TextAlign = HorizontalAlignment.Left;
                                        entryPresetLabel.ReadOnly = true;
                                        presetsTable.Controls.Add(entryPresetLabel, 0, i);
                                    }
                                    catch
                                    {

                                    }



                                    try
                                    {
                                        // The preset_fields attribute holds a second XML document
                                        // as text. It is parsed separately and must have a root
                                        // named preset_fields.
                                        var presetFields = XElement.Parse(e.Attribute("preset_fields").Value);

                                        if (presetFields.Name.ToString().Equals("preset_fields"))
                                        {
                                            var mySelection2 = from b in presetFields.Elements() select b;

                                            foreach (XElement e2 in mySelection2)
                                            {

                                                try
                                                {
                                                    if (e2.Name == "field")
                                                    {

                                                        try
                                                        {

                                                            // k is the target column: hvac_mode 1, fan_mode 2,
                                                            // humidity_mode 3, heat setpoint 4, cool setpoint 5,
                                                            // humidify 6, dehumidify 7. Any other id leaves k at
                                                            // -1 and adds no cell.
                                                            int k = -1;
                                                            string FieldValue = "";

                                                            if (e2.Attribute("id").Value == "hvac_mode")
                                                            {
                                                                FieldValue = e2.Attribute("value").Value;
                                                                k = 1;
                                                            }
                                                            else if (e2.Attribute("id").Value == "fan_mode")
                                                            {
                                                                FieldValue = e2.Attribute("value").Value;
                                                                k = 2;
                                                            }
                                                            else if (e2.Attribute("id").Value == "humidity_mode")
                                                            {
                                                                FieldValue = e2.Attribute("value").Value;
                                                                k = 3;
                                                            }
                                                            else if ((e2.Attribute("id").Value == "heat_setpoint_f") && (m_driver.MasterScale.IsFahrenheit == true))
                                                            {
                                                                FieldValue = e2.Attribute("value").Value;
                                                                k = 4;
                                                            }
                                                            else if ((e2.Attribute("id").Value == "cool_setpoint_f") && (m_driver.MasterScale.IsFahrenheit == true))
                                                            {
                                                                FieldValue = e2.Attribute("value").Value;
                                                                k = 5;
                                                            }
                                                            else if ((e2.Attribute("id").Value == "heat_setpoint_c") && (m_driver.MasterScale.IsFahrenheit == false))
                                                            {
                                                                FieldValue = e2.Attribute("value").Value;
                                                                k = 4;
                                                            }
                                                            else if ((e2.Attribute("id").Value == "cool_setpoint_c") && (m_driver.MasterScale.IsFahrenheit == false))
                                                            {
                                                                FieldValue = e2.Attribute("value").Value;
                                                                k = 5;
                                                            }
                                                            else if (e2.Attribute("id").Value == "humidify_setpoint")
                                                            {
                                                                FieldValue = e2.Attribute("value").Value;
                                                                k = 6;
                                                            }
                                                            else if (e2.Attribute("id").Value == "dehumidify_setpoint")
                                                            {
                                                                FieldValue = e2.Attribute("value").Value;
                                                                k = 7;
                                                            }

                                                            if (k != -1)
                                                            {
                                                                TextBox entryHVACModeLabel = new TextBox();

                                                                entryHVACModeLabel.BackColor = SystemColors.Control;
                                                                entryHVACModeLabel.BorderStyle = BorderStyle.None;
                                                                entryHVACModeLabel.Size = new System.Drawing.Size(95, 20);
                                                                // The name is built from the field id alone, so
                                                                // cells for the same field in different preset rows
                                                                // share one Name.
                                                                entryHVACModeLabel.Name = "EntryHVACModeLabel_" + e2.Attribute("id").Value;
                                                                entryHVACModeLabel.Text = FieldValue;
                                                                entryHVACModeLabel.TextAlign = HorizontalAlignment.Center;
                                                                entryHVACModeLabel.ReadOnly = true;
                                                                // A field with no value attribute throws before this
                                                                // point and is skipped by the enclosing catch.
                                                                presetsTable.Controls.Add(entryHVACModeLabel, k, i);
                                                            }
                                                        }
                                                        catch
                                                        {

                                                        }

                                                    }

                                                }
                                                catch
                                                {



                                                }






                                            }


                                        }


                                    }
                                    catch
                                    {

                                    }

                                }

                            }
                            catch
                            {

                            }

                        }
                        // ResumeLayout(true) applies the pending layout, and PerformLayout then
                        // forces another pass over the rebuilt table.
                        this.ResumeLayout(true);
                        this.PerformLayout();
                    }
                    catch
                    {
                    }



                }
            }

        }

        /// <summary>
        /// Fills the seven-column events table. The column is the event's weekday and the row is
        /// the event's position within that weekday, so weekday 0 lands in the first column, under
        /// the Sunday label.
        /// </summary>
        private void RedrawEvents()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new Quasario.Common.Driver.UpdateDisplayHandler(RedrawEvents));
                return;
            }




            // A null or empty string leaves the table and its cells unchanged. The radio buttons
            // below are still synced.
            if (!String.IsNullOrEmpty(m_driver.PresetScheduleEvents))
            {

                // As with presets, parsing is outside the try, so malformed XML throws to the
                // caller.
                var eventXML = XElement.Parse(m_driver.PresetScheduleEvents);
                if (eventXML.Name.ToString().Equals("events"))
                {
                    try
                    {
                        // Clear Add Existing Controls and Labels
                        var oldEventControls = this.eventsTable.Controls.Cast<Control>().ToArray();
                        this.eventsTable.Controls.Clear();
                        foreach (Control oldControl in oldEventControls)
                            oldControl.Dispose();
                        this.SuspendLayout();

                        var mySelection = from b in eventXML.Elements() select b;


                        // i is the next row in the current column, starting at 1, and d is the
                        // current column. The counter restarts only when the weekday changes, so
                        // events must arrive grouped by day. For weekdays 0, 0, 1 the cells go to
                        // (column 0, row 1), (0, 2) and (1, 1).
                        int i = 1;

                        int d = 0;
                        foreach (XElement e in mySelection)
                        {
                            try
                            {

                                if (e.Name == "event")
                                {


                                    try
                                    {

                                        int weekday = 0;
                                        int hour = 0;
                                        int minute = 0;

                                        // Convert Day Int
                                        try
                                        {
                                            // If the weekday is missing or not a number, d keeps
                                            // the previous event's value, and the event is placed
                                            // in that column under the next row.
                                            weekday = Convert.ToInt32(e.Attribute("weekday").Value);

                                            if (weekday != d)
                                            {
                                                d = weekday;
                                                i = 1;

                                            }

                                        }
                                        catch
                                        {
                                        }

                                        // Convert Hour Int
                                        try
                                        {
                                            // A missing or unparsable hour or minute silently
                                            // becomes 0, so the event still appears, shown at hour
                                            // or minute zero.
                                            hour = Convert.ToInt32(e.Attribute("hour").Value);
                                            
                                        }
                                        catch
                                        {
                                        }
                                        // Convert Minute Int
                                        try
                                        {
                                            minute = Convert.ToInt32(e.Attribute("minute").Value);
                                            
                                        }
                                        catch
                                        {
                                        }


                                        TextBox entryPresetLabel = new TextBox();
                                        entryPresetLabel.BackColor = SystemColors.Control;
                                        entryPresetLabel.BorderStyle = BorderStyle.None;
                                        entryPresetLabel.Size = new System.Drawing.Size(130, 20);
                                        // A missing preset attribute throws here. The per-event
                                        // catch skips the event without incrementing i, so no row
                                        // gap appears.
                                        entryPresetLabel.Name = "EntryPresetLabel_" + e.Attribute("preset").Value;
                                        if (m_DisplayTimeMode.Mode == TimeDisplay.ModeType.DISP_12)
                                        {
                                            // Converts a 0 to 23 hour to 12-hour form: hour 0
                                            // becomes 12AM, 12 becomes 12PM, 13 becomes 1PM and 23
                                            // becomes 11PM.
                                            bool IsAM = true;

                                            if(hour >= 12)
                                            {
                                                IsAM = false;
                                            }
                                            if (hour > 12)
                                            {
                                                hour = hour - 12;
                                            }
                                            if (hour == 0)
                                            {
                                                hour = 12;
                                            }

                                            // Hours below 10 get two leading spaces so the times
                                            // line up. For example, hour 7 and minute 5 give "
                                            // 7:05AM -  " followed by the preset name.
                                            entryPresetLabel.Text = (hour < 10 ? "  " : "") + hour.ToString() + ":" + minute.ToString("D2") + (IsAM ? "AM" : "PM") + " -  " + e.Attribute("preset").Value;
                                        }
                                        else
                                        {
                                            // Both parts are zero-padded to two digits. For
                                            // example, hour 7 and minute 5 give "07:05 - "
                                            // followed by the preset name.
                                            entryPresetLabel.Text = hour.ToString("D2") + ":" + minute.ToString("D2") + " - " + e.Attribute("preset").Value;
                                        }
                                        entryPresetLabel.ReadOnly = true;

                                        // Adds the cell in column d and row i. i then advances so
                                        // the next event of the same weekday goes directly below.
                                        eventsTable.Controls.Add(entryPresetLabel, d, i);
                                        i++;

                                    }
                                    catch
                                    {

                                    }

                                }

                            }
                            catch
                            {

                            }

                        }
                        this.ResumeLayout();
                        this.PerformLayout();
                    }
                    catch
                    {
                    }



                }
            }


            // Re-syncs the radio buttons on every redraw, including redraws triggered by the
            // driver, so they always reflect the stored mode.
            rb_12HourDisplay.Checked = (m_DisplayTimeMode.Mode == TimeDisplay.ModeType.DISP_12);
            rb_24HourDisplay.Checked = (m_DisplayTimeMode.Mode == TimeDisplay.ModeType.DISP_24);

        }

        /// <summary>
        /// Closes the dialog with an OK result. The dialog changes nothing in the driver, so OK
        /// only dismisses it.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The designer hides this button, but the handler still closes the dialog with a Cancel
        /// result if the button is shown.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }


        private void buttonRestore_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Uses Click rather than CheckedChanged, so the redraw runs only on user clicks. Setting
        /// Checked inside RedrawEvents does not re-enter this handler.
        /// </summary>
        private void rb_12HourDisplay_Click(object sender, EventArgs e)
        {
           
            m_DisplayTimeMode.Mode = TimeDisplay.ModeType.DISP_12;
            RedrawEvents();
        }

        private void rb_24HourDisplay_Click(object sender, EventArgs e)
        {
            
            // Only the events table is rebuilt, because the preset rows contain no times to
            // reformat.
            m_DisplayTimeMode.Mode = TimeDisplay.ModeType.DISP_24;
            RedrawEvents();
        }

    }

}
