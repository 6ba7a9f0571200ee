/*
 * Builds a tabbed panel for a pool and spa driver, with a pool tab and a spa tab that each host a
 * DeviceControl, and an auxiliary tab that is filled at load time with toggle, list and range
 * controls built from the driver's auxiliary button and type XML. User changes on those auxiliary
 * controls become SET_AUX_MODE commands passed to DataToDriver. The driver's AuxModesChanged event
 * pushes the current modes back onto the matching controls by id. Loading the control and
 * switching tabs both call GetState.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;
using System.Threading;
using System.Xml.Linq;
using System.Xml.XPath;

namespace pool
{
    public class ControlControl : UserControl
    {
        Driver m_driver = null;
        TabControl tabControl1;
        TabPage poolTabPage;
        TabPage spaTabPage;
        TabPage auxTabPage;
        DeviceControl pool;
        Panel panel1;
        DeviceControl spa;

        public ControlControl(Driver driver)
        {
            InitializeComponent();
            m_driver = driver;

            // Both device controls are created and placed in their tabs unconditionally;
            // ControlControl_Load later removes the tab of any device the driver lacks.
            pool = new DeviceControl(driver, Pool_Types.POOL);
            pool.Dock = DockStyle.Fill;
            poolTabPage.Controls.Add(pool);

            spa = new DeviceControl(driver, Pool_Types.SPA);
            spa.Dock = DockStyle.Fill;
            spaTabPage.Controls.Add(spa);
        }

        /// <summary>
        /// Runs after the constructor, so the driver flags are read here rather than when the
        /// controls are built. The AuxModesChanged handler is attached only when auxiliary buttons
        /// exist, so with zero buttons the auxiliary panel stays empty and mode updates are not
        /// received. GetState is called last, after the handler is attached.
        /// </summary>
        private void ControlControl_Load(object sender, EventArgs e) 
        {
            if (!m_driver.HasPool) 
            {
                tabControl1.TabPages.Remove(poolTabPage);
            }

            if (!m_driver.HasSpa) {
                tabControl1.TabPages.Remove(spaTabPage);
            }

            if(m_driver.AuxiliaryButtons.Count > 0)
            {
                PopulateAuxiliaryControls();
                m_driver.AuxModesChanged += new AuxModesChangedHandler(m_driver_AuxModesChanged);
            }

            m_driver.GetState();
        }

        private void PopulateAuxiliaryControls()
        {
            int count;

            // Walks the buttons from last to first because each control is docked Top, and a
            // later-added Top-docked control sits above the earlier ones; for buttons A, B, C the
            // order of adding is C, B, A, so A ends up at the top.
            for(count = m_driver.AuxiliaryButtons.Count; count > 0; count--)
            {
                XElement element = null;
                XElement toolTip = null;

                element = m_driver.AuxiliaryButtons[count - 1];

                // Matches the button's type text against each type definition's name; a button
                // with no matching definition yields null and gets no control.
                toolTip = m_driver.AuxillaryTypes.Find(y => y.Element("name").Value.Equals(element.Element("type").Value));

                if(toolTip != null)
                {
                    // The kind is upper-cased, so "toggle" and "Toggle" both match; any kind other
                    // than the three cases is skipped.
                    switch(toolTip.Element("type").Value.ToUpper().ToString())
                    {
                        case "TOGGLE":
                            AuxToggleControl tc = new AuxToggleControl();
                            tc.ButtonID = element.Element("id").Value;
                            tc.ButtonName = element.Element("item_text").Value;
                            tc.ButtonType = element.Element("type").Value;
                            tc.ButtonClicked += new EventHandler(tc_ButtonClicked);
                            tc.Dock = DockStyle.Top;
                            this.panel1.Controls.Add(tc);
                            break;
                        case "LIST":
                            AuxListControl lc = new AuxListControl();
                            lc.ListID = element.Element("id").Value;
                            lc.ListName = element.Element("item_text").Value;
                            // Splits the comma list as is, without trimming, so "Low,High" gives
                            // two items and "Low, High" keeps the leading space on the second.
                            lc.ListItems = toolTip.Element("items").Value.Split(',');
                            lc.ListSelectedItemChanged += new EventHandler(lc_ListSelectedItemChanged);
                            lc.Dock =  DockStyle.Top;
                            this.panel1.Controls.Add(lc);
                            break;
                        case "RANGE":
                            AuxRangeControl rc = new AuxRangeControl();
                            rc.RangeID = element.Element("id").Value;
                            rc.RangeName = element.Element("item_text").Value;
                            rc.RangeValueChanged += new EventHandler(rc_RangeValueChanged);
                            rc.Dock = DockStyle.Top;
                            this.panel1.Controls.Add(rc);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Expects sender to be the TrackBar inside an AuxRangeControl and uses its parent to get
        /// the id and the current value.
        /// </summary>
        private void rc_RangeValueChanged(object sender, EventArgs e)
        {
            AuxRangeControl sndr = ((TrackBar)sender).Parent as AuxRangeControl;

            DriverCommand cmd = new DriverCommand((uint)0, "SET_AUX_MODE", string.Empty, false);
            cmd.AddStaticParameter("ID", "STRING", sndr.RangeID);
            // The numeric value is sent as a string, so 3 becomes "3".
            cmd.AddStaticParameter("MODE", "STRING", sndr.RangeValue.ToString());

            m_driver.DataToDriver(cmd.Data);
        }

        private void lc_ListSelectedItemChanged(object sender, EventArgs e)
        {
            // Expects sender to be the ComboBox inside an AuxListControl; the selected item text
            // is sent as the mode.
            AuxListControl sndr = ((ComboBox)sender).Parent as AuxListControl;

            DriverCommand cmd = new DriverCommand((uint)0, "SET_AUX_MODE", string.Empty, false);
            cmd.AddStaticParameter("ID", "STRING", sndr.ListID);
            cmd.AddStaticParameter("MODE", "STRING", sndr.ListSelectedItem);

            m_driver.DataToDriver(cmd.Data);
        }

        private void tc_ButtonClicked(object sender, EventArgs e)
        {
            AuxToggleControl sndr = ((Button)sender).Parent as AuxToggleControl;

            DriverCommand cmd = new DriverCommand((uint)0, "SET_AUX_MODE", string.Empty, false);
            cmd.AddStaticParameter("ID", "STRING", sndr.ButtonID);
            // Sends the opposite of the current status: true sends "OFF", false sends "ON". The
            // status is not changed here; it changes only when AuxModesChanged reports it back.
            cmd.AddStaticParameter("MODE", "STRING", sndr.ButtonStatus ? "OFF" : "ON");

            m_driver.DataToDriver(cmd.Data);
        }

        /// <summary>
        /// The driver may raise this event off the UI thread, so the call is reposted through
        /// BeginInvoke and the current call returns at once.
        /// </summary>
        private void m_driver_AuxModesChanged(List<XElement> auxModes)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(delegate { m_driver_AuxModesChanged(auxModes); }));
                return;
            }

            // Locks the list for at most 50 ms; if the lock is not obtained, this whole update is
            // dropped without a retry.
            if(Monitor.TryEnter(auxModes, 50))
            {
                try
                {
                    foreach (XElement elm in auxModes)
                    {
                        foreach (Control c in panel1.Controls)
                        {
                            // Controls are matched by exact runtime type and then by id, and the
                            // inner loop stops at the first match, so each element updates at most
                            // one control.
                            if (c.GetType() == typeof(AuxListControl))
                            {
                                if (((AuxListControl)c).ListID.Equals(elm.Element("id").Value.ToString()))
                                {
                                    ((AuxListControl)c).ListStatus = elm.Element("mode").Value.ToString().ToUpper().Equals("ON") ? true : false;

                                    // Applies the selection only when a non-empty "selected"
                                    // element exists, so a missing one keeps the current choice.
                                    if (elm.Element("selected") != null && !string.IsNullOrEmpty(elm.Element("selected").Value.ToString()))
                                        ((AuxListControl)c).ListSelectedItem = elm.Element("selected").Value.ToString();

                                    break;
                                }
                            }
                            else if (c.GetType() == typeof(AuxToggleControl))
                            {
                                if (((AuxToggleControl)c).ButtonID.Equals(elm.Element("id").Value.ToString()))
                                {
                                    ((AuxToggleControl)c).ButtonStatus = elm.Element("mode").Value.ToString().ToUpper().Equals("ON") ? true : false;
                                    break;
                                }
                            }
                            else if (c.GetType() == typeof(AuxRangeControl))
                            {
                                if (((AuxRangeControl)c).RangeID.Equals(elm.Element("id").Value.ToString()))
                                {
                                    ((AuxRangeControl)c).RangeValue = Convert.ToInt32(elm.Element("mode").Value);
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(auxModes);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// All three tab pages are added here; the pool and spa pages may be removed at load.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.poolTabPage = new System.Windows.Forms.TabPage();
            this.spaTabPage = new System.Windows.Forms.TabPage();
            this.auxTabPage = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1.SuspendLayout();
            this.auxTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.poolTabPage);
            this.tabControl1.Controls.Add(this.spaTabPage);
            this.tabControl1.Controls.Add(this.auxTabPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(504, 392);
            this.tabControl1.TabIndex = 21;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // poolTabPage
            // 
            this.poolTabPage.Location = new System.Drawing.Point(4, 22);
            this.poolTabPage.Name = "poolTabPage";
            this.poolTabPage.Size = new System.Drawing.Size(496, 366);
            this.poolTabPage.TabIndex = 0;
            this.poolTabPage.Text = "Pool Control";
            // 
            // spaTabPage
            // 
            this.spaTabPage.Location = new System.Drawing.Point(4, 22);
            this.spaTabPage.Name = "spaTabPage";
            this.spaTabPage.Size = new System.Drawing.Size(496, 366);
            this.spaTabPage.TabIndex = 1;
            this.spaTabPage.Text = "Spa Control";
            // 
            // auxTabPage
            // 
            this.auxTabPage.Controls.Add(this.panel1);
            this.auxTabPage.Location = new System.Drawing.Point(4, 22);
            this.auxTabPage.Name = "auxTabPage";
            this.auxTabPage.Size = new System.Drawing.Size(496, 366);
            this.auxTabPage.TabIndex = 2;
            this.auxTabPage.Text = "Auxiliary Controls";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(496, 366);
            this.panel1.TabIndex = 0;
            // 
            // ControlControl
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tabControl1);
            this.Name = "ControlControl";
            this.Size = new System.Drawing.Size(504, 392);
            this.Load += new System.EventHandler(this.ControlControl_Load);
            this.tabControl1.ResumeLayout(false);
            this.auxTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Every tab switch asks the driver for fresh state.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_driver.GetState();
        }
    }
}
