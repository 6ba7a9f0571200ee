/*
 * Shows a grid of every device whose driver implements ILightProperties and lets the user edit
 * each one's load number and wattage. The constructor finds the drivers and stores each one in a
 * hidden driver column. refreshData then copies the driver values into the visible cells, and
 * CellEndEdit writes edits back to the driver. While any driver's properties are not yet valid,
 * refreshTimer re-runs refreshData every 500 ms until they are. The Reload Data button clears the
 * grid and forces every driver to load again.
 */
using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;
using System;
using System.Windows.Forms;

namespace cyravia
{
    public class AgentViewControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private GradientPanel headingPanel;
        private System.Windows.Forms.DataGridView gridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn loadName;
        private System.Windows.Forms.DataGridViewTextBoxColumn loadNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn watts;
        private System.Windows.Forms.DataGridViewButtonColumn fault;
        private System.Windows.Forms.DataGridViewTextBoxColumn driver;
        private System.Windows.Forms.Timer refreshTimer;
        private GradientPanel m_subHeader;
        private Button reloadBtn;

        public AgentViewControl()
        {
            // Must run before findAllLights, which adds rows and addresses the driver column by
            // name.
            InitializeComponent();
            findAllLights(false);
        }

        private void AgentViewControl_Load(object sender, EventArgs e)
        {
            refreshData();
        }

        // find all available light drivers
        private void findAllLights(bool forceReload)
        {
            // Only rows are added here; their visible cells stay empty until refreshData fills
            // them from the stored driver.
            foreach (Device d in C4System.Instance.ItemManager.GetAllDevices())
            {
                ILightProperties drver = d.Driver as ILightProperties;
                if (drver != null)
                {
                    // With forceReload false, drivers whose properties are already valid are left
                    // as they are; with true, every driver found is reloaded.
                    if (!drver.ValidProperties || forceReload)
                    {
                        drver.LoadProperties();
                    }

                    gridView.Rows.Add(new DataGridViewRow());
                    // The driver object itself is kept in the hidden driver cell, and every later
                    // handler finds the row's driver through it.
                    gridView.Rows[gridView.RowCount - 1].Cells["driver"].Value = drver;
                }
            }
        }

        // allow editing of properties: load number, watts
        private void gridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = gridView.Rows[e.RowIndex];
            ILightProperties driver = row.Cells["driver"].Value as ILightProperties;

            // Indexes follow the column order set in InitializeComponent: 0 is name, 1 is load
            // number, 2 is watts.
            switch (e.ColumnIndex)
            {
                case 1: // load number
                    // A cleared cell holds null, which is stored as an empty load number.
                    if (row.Cells["loadNumber"].Value != null)
                    {
                        driver.LoadNumber = row.Cells["loadNumber"].Value.ToString();
                    }
                    else
                    {
                        driver.LoadNumber = "";
                    }

                    break;
                
                case 2: // watts
                    try
                    {
                        // An empty cell leaves Value null so ToString throws, and text such as 12a
                        // fails to parse; both land in the catch the same way a negative number
                        // does. MaxInputLength 4 keeps input to four characters, so at most 9999.
                        int watts = int.Parse(row.Cells["watts"].Value.ToString());
                        if (watts < 0)
                        {
                            throw new Exception();
                        }

                        driver.Watts = watts;
                        // Schedules a refresh after 500 ms so the grid shows the value the driver
                        // now reports.
                        refreshTimer.Start();
                    }
                    catch (Exception)
                    {
                        // Puts back the driver's current wattage, so typing -5 over 60 shows 60
                        // again.
                        row.Cells["watts"].Value = driver.Watts;
                        MessageBox.Show(this, "Wattage must be a positive integer.", "Invalid Wattage", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    break;
            }
        }

        // update the grid view with the most current information available
        private void refreshData()
        {
            // The wait cursor stays on while any driver is still loading and is reset only on a
            // pass where all are valid.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            bool waitForRefresh = false;
            
            foreach(DataGridViewRow row in gridView.Rows)
            {
                // A row whose driver cell holds nothing that implements ILightProperties gives a
                // null drver, and the resulting NullReferenceException removes that row.
                try
                {
                    ILightProperties drver = row.Cells["driver"].Value as ILightProperties;

                    row.Cells["loadName"].Value = drver.LoadName;
                    row.Cells["watts"].Value = drver.Watts;
                    row.Cells["loadNumber"].Value = drver.LoadNumber;

                    if (!drver.ValidProperties)
                    {
                        // One driver that is still invalid is enough to schedule another pass.
                        waitForRefresh = true;
                    }
                }
                catch (NullReferenceException)
                {
                    gridView.Rows.Remove(row);
                }
                catch (ArgumentOutOfRangeException)
                {
                    gridView.Rows.Remove(row);
                }
            }

            gridView.Refresh();

            if (waitForRefresh)
            {
                refreshTimer.Start();
            }
            else
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /* refresh the info being displayed */
        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so the timer fires once per refresh; refreshData starts it again only
            // if a driver is still loading.
            refreshTimer.Stop();
            refreshData();
        }

        /* make sure all info is up to date when the panel is shown */
        private void AgentViewControl_VisibleChanged(object sender, EventArgs e)
        {
            // Runs when the control is hidden as well as when it is shown.
            refreshData();
        }

        /* reload data from drivers */
        private void reloadBtn_Click(object sender, EventArgs e)
        {
            // Cleared first because findAllLights appends rows and would otherwise list every
            // light twice.
            gridView.Rows.Clear();
            findAllLights(true);
            refreshData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components owns refreshTimer, so this disposes the timer.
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
            this.components = new System.ComponentModel.Container();
            this.gridView = new System.Windows.Forms.DataGridView();
            this.loadName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.loadNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.watts = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fault = new System.Windows.Forms.DataGridViewButtonColumn();
            this.driver = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.headingPanel = new Quasario.Designer.Controls.GradientPanel();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.m_subHeader = new Quasario.Designer.Controls.GradientPanel();
            this.reloadBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.m_subHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridView
            // 
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToResizeRows = false;
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.loadName,
            this.loadNumber,
            this.watts,
            this.fault,
            this.driver});
            this.gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView.Location = new System.Drawing.Point(1, 47);
            this.gridView.MultiSelect = false;
            this.gridView.Name = "gridView";
            this.gridView.RowHeadersVisible = false;
            this.gridView.Size = new System.Drawing.Size(798, 236);
            this.gridView.TabIndex = 2;
            this.gridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_CellEndEdit);
            // 
            // loadName
            // 
            this.loadName.HeaderText = "Name";
            this.loadName.Name = "loadName";
            this.loadName.ReadOnly = true;
            this.loadName.Width = 250;
            // 
            // loadNumber
            // 
            this.loadNumber.HeaderText = "Load Number";
            this.loadNumber.Name = "loadNumber";
            this.loadNumber.Width = 200;
            // 
            // watts
            // 
            this.watts.HeaderText = "Watts";
            this.watts.MaxInputLength = 4;
            this.watts.Name = "watts";
            // 
            // fault
            // 
            this.fault.HeaderText = "Fault Status";
            this.fault.Name = "fault";
            this.fault.ReadOnly = true;
            this.fault.Text = "- - - -  OK - - - - ";
            this.fault.Visible = false;
            // 
            // driver
            // 
            this.driver.HeaderText = "Driver";
            this.driver.Name = "driver";
            this.driver.Visible = false;
            // 
            // headingPanel
            // 
            this.headingPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headingPanel.HasBottomBorder = true;
            this.headingPanel.HasTopBorder = false;
            this.headingPanel.Location = new System.Drawing.Point(1, 1);
            this.headingPanel.Name = "headingPanel";
            this.headingPanel.PanelType = Quasario.Designer.Controls.GradientPanelType.Control_Tab_ActiveBackground;
            this.headingPanel.Size = new System.Drawing.Size(798, 23);
            this.headingPanel.TabIndex = 0;
            this.headingPanel.Text = "Light Properties";
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 500;
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // m_subHeader
            // 
            this.m_subHeader.Controls.Add(this.reloadBtn);
            this.m_subHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_subHeader.HasBottomBorder = true;
            this.m_subHeader.HasTopBorder = false;
            this.m_subHeader.Location = new System.Drawing.Point(1, 24);
            this.m_subHeader.Name = "m_subHeader";
            this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.Control_Tab_UnactiveBackground;
            this.m_subHeader.Size = new System.Drawing.Size(798, 23);
            this.m_subHeader.TabIndex = 3;
            // 
            // reloadBtn
            // 
            this.reloadBtn.BackColor = System.Drawing.Color.White;
            this.reloadBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.reloadBtn.Location = new System.Drawing.Point(3, 1);
            this.reloadBtn.Name = "reloadBtn";
            this.reloadBtn.Size = new System.Drawing.Size(79, 21);
            this.reloadBtn.TabIndex = 2;
            this.reloadBtn.Text = "Reload Data";
            this.reloadBtn.UseVisualStyleBackColor = false;
            this.reloadBtn.Click += new System.EventHandler(this.reloadBtn_Click);
            // 
            // AgentViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gridView);
            this.Controls.Add(this.m_subHeader);
            this.Controls.Add(this.headingPanel);
            this.Name = "AgentViewControl";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(800, 284);
            this.Load += new System.EventHandler(this.AgentViewControl_Load);
            this.VisibleChanged += new System.EventHandler(this.AgentViewControl_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.m_subHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
