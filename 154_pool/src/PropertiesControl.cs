/*
 * A Windows Forms control that edits a driver's pool, spa and air flags and its list of auxiliary
 * control items, each an XElement with id, item_text and type children. A checkbox change writes
 * the flag to the driver and sends a DriverCommand. Driver change events come back, are moved onto
 * the UI thread, and set the checkboxes or reload the list. The list is shown in an ObjectListView
 * whose row objects are those XElements. After an add, a remove or a cell edit, UpdateProxy sends
 * the whole list to the driver as AUX_LIST. The driver subscriptions made in the constructor and
 * in Load are removed when the handle is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Quasario.Common.Driver;
using BrightIdeasSoftware;

namespace pool
{
	public class PropertiesControl : UserControl
	{
		Driver m_driver;
		private System.Windows.Forms.CheckBox HasAirCheckBox;
		private System.Windows.Forms.CheckBox HasPoolCheckBox;
		private System.Windows.Forms.CheckBox HasSpaCheckBox;
		private BrightIdeasSoftware.ObjectListView auxbuttonsObjectListView;
		private BrightIdeasSoftware.OLVColumn olvColumn1;
		private BrightIdeasSoftware.OLVColumn olvColumn2;
		private BrightIdeasSoftware.OLVColumn olvColumn3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton addToolStripButton;
		private System.Windows.Forms.ToolStripButton removeToolStripButton;
		private System.Windows.Forms.GroupBox groupBox2;

		#region Event Handlers

		/// <summary>
		/// Driver events may arrive off the UI thread; in that case the method re-queues itself
		/// with BeginInvoke and returns, so Checked is only set on the UI thread. If the value
		/// differs, setting Checked raises CheckedChanged, which writes the flag back and sends
		/// HASAIR.
		/// </summary>
		private void OnHasAirChanged(bool hasAir)
		{
			if (this.InvokeRequired)
			{
				BeginInvoke(new HasAirChangedHandler(OnHasAirChanged), new object[] { hasAir });
				return;
			}

			HasAirCheckBox.Checked = hasAir;
		}

		/// <summary>
		/// Same marshaling as OnHasAirChanged; a changed value also causes HASSPA to be sent back
		/// through CheckedChanged.
		/// </summary>
		private void OnHasSpaChanged(bool hasSpa)
		{
			if (this.InvokeRequired)
			{
				BeginInvoke(new HasSpaChangedHandler(OnHasSpaChanged), new object[] { hasSpa });
				return;
			}

			HasSpaCheckBox.Checked = hasSpa;
		}

		/// <summary>
		/// Same marshaling as OnHasAirChanged; a changed value also causes HASPOOL to be sent back
		/// through CheckedChanged.
		/// </summary>
		private void OnHasPoolChanged(bool hasPool)
		{
			if (this.InvokeRequired)
			{
				BeginInvoke(new HasPoolChangedHandler(OnHasPoolChanged), new object[] { hasPool });
				return;
			}

			HasPoolCheckBox.Checked = hasPool;
		}

		/// <summary>
		/// Unhooks all four driver events, including AuxiliariesChanged, which is hooked in Load
		/// rather than in the constructor, so the driver stops calling into this control once its
		/// handle is gone.
		/// </summary>
		private void PropertiesControl_HandleDestroyed(object sender, EventArgs e)
		{
			m_driver.HasAirChanged -= new HasAirChangedHandler(OnHasAirChanged);
			m_driver.HasPoolChanged -= new HasPoolChangedHandler(OnHasPoolChanged);
			m_driver.HasSpaChanged -= new HasSpaChangedHandler(OnHasSpaChanged);
			m_driver.AuxiliariesChanged -= new AuxiliariesChangedHandler(m_driver_AuxiliariesChanged);
		}
		#endregion
		public PropertiesControl(Driver driver)
		{
			InitializeComponent();

			m_driver = driver;

			//Make sure we have the latest state
			m_driver.GetProperties();

			m_driver.HasAirChanged += new HasAirChangedHandler(OnHasAirChanged);
			m_driver.HasPoolChanged += new HasPoolChangedHandler(OnHasPoolChanged);
			m_driver.HasSpaChanged += new HasSpaChangedHandler(OnHasSpaChanged);

			this.HandleDestroyed += new EventHandler(PropertiesControl_HandleDestroyed);

			auxbuttonsObjectListView.DragSource = new SimpleDragSource();
			auxbuttonsObjectListView.DropSink = new RearrangingDropSink(false);
			// Columns are looked up by header text, so "Aux", "Name" and "Type" must match the
			// Text values set in InitializeComponent. Each getter reads one child of the row's
			// XElement and shows an empty string for a null row; a row missing that child would
			// throw from .Value.
			auxbuttonsObjectListView.GetColumn("Aux").AspectGetter = delegate(Object x) { return x == null ? string.Empty : ((XElement)x).Element("id").Value; };
			auxbuttonsObjectListView.GetColumn("Name").AspectGetter = delegate(Object x) { return x == null ? string.Empty : ((XElement)x).Element("item_text").Value; };
			auxbuttonsObjectListView.GetColumn("Type").AspectGetter = delegate(Object x) { return x == null ? string.Empty : ((XElement)x).Element("type").Value; };
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesControl));
			this.HasSpaCheckBox = new System.Windows.Forms.CheckBox();
			this.HasAirCheckBox = new System.Windows.Forms.CheckBox();
			this.HasPoolCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.auxbuttonsObjectListView = new BrightIdeasSoftware.ObjectListView();
			this.olvColumn1 = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
			this.olvColumn2 = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
			this.olvColumn3 = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.addToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.removeToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.auxbuttonsObjectListView)).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// HasSpaCheckBox
			// 
			this.HasSpaCheckBox.BackColor = System.Drawing.SystemColors.Window;
			this.HasSpaCheckBox.Location = new System.Drawing.Point(21, 46);
			this.HasSpaCheckBox.Name = "HasSpaCheckBox";
			this.HasSpaCheckBox.Size = new System.Drawing.Size(163, 16);
			this.HasSpaCheckBox.TabIndex = 1;
			this.HasSpaCheckBox.Text = "Has Spa Controls";
			this.HasSpaCheckBox.UseVisualStyleBackColor = false;
			this.HasSpaCheckBox.CheckedChanged += new System.EventHandler(this.HasSpaCheckBox_CheckedChanged);
			// 
			// HasAirCheckBox
			// 
			this.HasAirCheckBox.BackColor = System.Drawing.SystemColors.Window;
			this.HasAirCheckBox.Location = new System.Drawing.Point(21, 68);
			this.HasAirCheckBox.Name = "HasAirCheckBox";
			this.HasAirCheckBox.Size = new System.Drawing.Size(163, 16);
			this.HasAirCheckBox.TabIndex = 2;
			this.HasAirCheckBox.Text = "Has Air Temperature";
			this.HasAirCheckBox.UseVisualStyleBackColor = false;
			this.HasAirCheckBox.CheckedChanged += new System.EventHandler(this.HasAirCheckBox_CheckedChanged);
			// 
			// HasPoolCheckBox
			// 
			this.HasPoolCheckBox.BackColor = System.Drawing.SystemColors.Window;
			this.HasPoolCheckBox.Location = new System.Drawing.Point(21, 24);
			this.HasPoolCheckBox.Name = "HasPoolCheckBox";
			this.HasPoolCheckBox.Size = new System.Drawing.Size(163, 16);
			this.HasPoolCheckBox.TabIndex = 3;
			this.HasPoolCheckBox.Text = "Has Pool Controls";
			this.HasPoolCheckBox.UseVisualStyleBackColor = false;
			this.HasPoolCheckBox.CheckedChanged += new System.EventHandler(this.HasPoolCheckBox_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.HasPoolCheckBox);
			this.groupBox1.Controls.Add(this.HasSpaCheckBox);
			this.groupBox1.Controls.Add(this.HasAirCheckBox);
			this.groupBox1.Location = new System.Drawing.Point(3, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(491, 107);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Features";
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.toolStripContainer1);
			this.groupBox2.Location = new System.Drawing.Point(3, 109);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(491, 185);
			this.groupBox2.TabIndex = 13;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Auxiliary Controls";
			// 
			// toolStripContainer1
			// 
			// 
			// toolStripContainer1.BottomToolStripPanel
			// 
			this.toolStripContainer1.BottomToolStripPanelVisible = false;
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.Controls.Add(this.auxbuttonsObjectListView);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(485, 141);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.LeftToolStripPanelVisible = false;
			this.toolStripContainer1.Location = new System.Drawing.Point(3, 16);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.RightToolStripPanelVisible = false;
			this.toolStripContainer1.Size = new System.Drawing.Size(485, 166);
			this.toolStripContainer1.TabIndex = 11;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
			// 
			// auxbuttonsObjectListView
			// 
			this.auxbuttonsObjectListView.AllColumns.Add(this.olvColumn1);
			this.auxbuttonsObjectListView.AllColumns.Add(this.olvColumn2);
			this.auxbuttonsObjectListView.AllColumns.Add(this.olvColumn3);
			this.auxbuttonsObjectListView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.DoubleClick;
			this.auxbuttonsObjectListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumn1,
            this.olvColumn2,
            this.olvColumn3});
			this.auxbuttonsObjectListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.auxbuttonsObjectListView.EmptyListMsg = "No Auxiliary Controls Defined.";
			this.auxbuttonsObjectListView.EmptyListMsgFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.auxbuttonsObjectListView.FullRowSelect = true;
			this.auxbuttonsObjectListView.HasCollapsibleGroups = false;
			this.auxbuttonsObjectListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.auxbuttonsObjectListView.HeaderUsesThemes = false;
			this.auxbuttonsObjectListView.HideSelection = false;
			this.auxbuttonsObjectListView.IsSearchOnSortColumn = false;
			this.auxbuttonsObjectListView.Location = new System.Drawing.Point(0, 0);
			this.auxbuttonsObjectListView.Name = "auxbuttonsObjectListView";
			this.auxbuttonsObjectListView.SelectColumnsMenuStaysOpen = false;
			this.auxbuttonsObjectListView.SelectColumnsOnRightClick = false;
			this.auxbuttonsObjectListView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
			this.auxbuttonsObjectListView.ShowFilterMenuOnRightClick = false;
			this.auxbuttonsObjectListView.ShowGroups = false;
			this.auxbuttonsObjectListView.Size = new System.Drawing.Size(485, 141);
			this.auxbuttonsObjectListView.TabIndex = 10;
			this.auxbuttonsObjectListView.UseCompatibleStateImageBehavior = false;
			this.auxbuttonsObjectListView.View = System.Windows.Forms.View.Details;
			this.auxbuttonsObjectListView.CellEditFinishing += new BrightIdeasSoftware.CellEditEventHandler(this.auxbuttonsObjectListView_CellEditFinishing);
			this.auxbuttonsObjectListView.CellEditStarting += new BrightIdeasSoftware.CellEditEventHandler(this.auxbuttonsObjectListView_CellEditStarting);
			this.auxbuttonsObjectListView.SelectedIndexChanged += new System.EventHandler(this.objectListView1_SelectedIndexChanged);
			// 
			// olvColumn1
			// 
			this.olvColumn1.CellPadding = null;
			this.olvColumn1.Text = "Aux";
			this.olvColumn1.Width = 75;
			// 
			// olvColumn2
			// 
			this.olvColumn2.CellPadding = null;
			this.olvColumn2.Text = "Name";
			this.olvColumn2.Width = 223;
			// 
			// olvColumn3
			// 
			this.olvColumn3.CellPadding = null;
			this.olvColumn3.Text = "Type";
			this.olvColumn3.Width = 320;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripButton,
            this.removeToolStripButton});
			this.toolStrip1.Location = new System.Drawing.Point(3, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(58, 25);
			this.toolStrip1.TabIndex = 0;
			// 
			// addToolStripButton
			// 
			this.addToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.addToolStripButton.Enabled = false;
			this.addToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("addToolStripButton.Image")));
			this.addToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.addToolStripButton.Name = "addToolStripButton";
			this.addToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.addToolStripButton.Text = "Add";
			this.addToolStripButton.ToolTipText = "Add Auxillary Control";
			this.addToolStripButton.Click += new System.EventHandler(this.addToolStripButton_Click);
			// 
			// removeToolStripButton
			// 
			this.removeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.removeToolStripButton.Enabled = false;
			this.removeToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("removeToolStripButton.Image")));
			this.removeToolStripButton.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.removeToolStripButton.Name = "removeToolStripButton";
			this.removeToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.removeToolStripButton.Text = "Remove";
			this.removeToolStripButton.ToolTipText = "Remove Auxillary Control";
			this.removeToolStripButton.Click += new System.EventHandler(this.removeToolStripButton_Click);
			// 
			// PropertiesControl
			// 
			this.AutoScroll = true;
			this.AutoScrollMargin = new System.Drawing.Size(0, 10);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Name = "PropertiesControl";
			this.Size = new System.Drawing.Size(497, 307);
			this.Load += new System.EventHandler(this.PropertiesControl_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.auxbuttonsObjectListView)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Copies the driver flags into the checkboxes; any that differ fire CheckedChanged and
		/// send their command. Add is enabled only when MaxAuxillaryButtons is above 0. When the
		/// driver provides the aux list, Name and Type become read-only, leaving only Aux editable.
		/// </summary>
		private void PropertiesControl_Load(object sender, EventArgs e)
		{
			HasSpaCheckBox.Checked = m_driver.HasSpa;
			HasPoolCheckBox.Checked = m_driver.HasPool;
			HasAirCheckBox.Checked = m_driver.HasAir;

			LoadAuxillaryButtons();
			if (m_driver.MaxAuxillaryButtons > 0)
				addToolStripButton.Enabled = true;

			if (m_driver.ProvidesAuxList)
			{
				olvColumn2.IsEditable = false;
				olvColumn3.IsEditable = false;
			}

			m_driver.AuxiliariesChanged += new AuxiliariesChangedHandler(m_driver_AuxiliariesChanged);

		}
		/// <summary>
		/// Set while LoadAuxillaryButtons repopulates the view; a call that finds it set waits in
		/// 50 ms steps until it clears.
		/// </summary>
		private bool updating = false;

		/// <summary>
		/// Re-queues itself onto the UI thread before reloading the list.
		/// </summary>
		void m_driver_AuxiliariesChanged()
		{
			if (this.InvokeRequired)
			{
				BeginInvoke(new AuxiliariesChangedHandler(m_driver_AuxiliariesChanged));
				return;
			}

			LoadAuxillaryButtons();
		}
		/// <summary>
		/// An empty driver list returns early without clearing the view, so the rows already shown
		/// stay. Otherwise the view is cleared and refilled with the driver's elements in their
		/// enumeration order.
		/// </summary>
		private void LoadAuxillaryButtons()
		{
			if (m_driver.AuxiliaryButtons.Count == 0)
				return;

			while (updating)
				System.Threading.Thread.Sleep(50);

			updating = true;
			auxbuttonsObjectListView.ClearObjects();

			foreach (XElement xe in m_driver.AuxiliaryButtons)
			{
				auxbuttonsObjectListView.AddObject(xe);
			}

			updating = false;

		}

		/// <summary>
		/// Stores the flag on the driver, then sends HASSPA with a BOOL parameter whose text comes
		/// from bool.ToString, "True" or "False".
		/// </summary>
		private void HasSpaCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			m_driver.HasSpa = HasSpaCheckBox.Checked;
			DriverCommand c = new DriverCommand(0, "HASSPA", "", false);
			c.AddStaticParameter("HASSPA", "BOOL", m_driver.HasSpa.ToString());
			m_driver.DataToDriver(c.Data);
		}

		private void HasPoolCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			m_driver.HasPool = HasPoolCheckBox.Checked;
			DriverCommand c = new DriverCommand(0, "HASPOOL", "", false);
			c.AddStaticParameter("HASPOOL", "BOOL", m_driver.HasPool.ToString());
			m_driver.DataToDriver(c.Data);
		}

		private void HasAirCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			m_driver.HasAir = HasAirCheckBox.Checked;
			DriverCommand c = new DriverCommand(0, "HASAIR", "", false);
			c.AddStaticParameter("HASAIR", "BOOL", m_driver.HasAir.ToString());
			m_driver.DataToDriver(c.Data);
		}

		#region Auxillary Buttons

		/// <summary>
		/// Remove is enabled only while at least one row is selected.
		/// </summary>
		private void objectListView1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (auxbuttonsObjectListView.SelectedObjects.Count > 0)
			{
				removeToolStripButton.Enabled = true;
			}
			else
			{
				removeToolStripButton.Enabled = false;
			}
		}

		/// <summary>
		/// The id is the lowest free one and is taken before anything is added. When the driver
		/// provides the list, each item chosen in the dialog becomes a new item with that id, its
		/// source id as aux_id, and its text and type, and is announced with AUX_ITEM_ADDED.
		/// Example: ids 1 and 3 are in use and the maximum is 4. The first pick gets 2, the second
		/// gets 4, and the count then reaches 4 and stops the loop.
		/// </summary>
		private void addToolStripButton_Click(object sender, EventArgs e)
		{
			int firstAvailableIDNumber = GetFirstAvailableIDNumber();

			if (m_driver.ProvidesAuxList)
			{
				m_driver.GetAuxList();
				AvailableAuxiliariesForm aaf = new AvailableAuxiliariesForm(m_driver.AvailableAuxiliaryButtons);
				if (aaf.ShowDialog() == DialogResult.OK)
				{
					if (aaf.SelectedItems != null)
					{
						foreach (XElement xe in aaf.SelectedItems)
						{
							XElement xn = new XElement("item",
					new XElement("id", firstAvailableIDNumber), new XElement("aux_id", xe.Element("id").Value),
					new XElement("item_text", xe.Element("item_text").Value), new XElement("type", xe.Element("type").Value));
							auxbuttonsObjectListView.AddObject(xn);
							auxbuttonsObjectListView.EnsureModelVisible(xn);

							DriverCommand c = new DriverCommand(0, "AUX_ITEM_ADDED", String.Empty, false);
							c.AddStaticParameter("ID", "STRING", firstAvailableIDNumber.ToString());
							c.AddStaticParameter("AUX_ID", "STRING", xe.Element("id").Value);
							c.AddStaticParameter("ITEM_TEXT", "STRING", xe.Element("item_text").Value);
							c.AddStaticParameter("TYPE", "STRING", xe.Element("type").Value);
							m_driver.DataToDriver(c.Data);

							// Stops adding picks once the view is full; any remaining selections
							// are dropped.
							if(auxbuttonsObjectListView.Items.Count == m_driver.MaxAuxillaryButtons)
								break;

							firstAvailableIDNumber = GetFirstAvailableIDNumber();
						}
						UpdateProxy();
						if (auxbuttonsObjectListView.Items.Count == m_driver.MaxAuxillaryButtons)
							addToolStripButton.Enabled = false;
					}
				}
			}
			else
			{
				// Without a provided list, a Toggle item is built locally with no AUX_ITEM_ADDED
				// command; the driver learns of it only through AUX_LIST. For id 2 the text is
				// "Auxiliary Control 2".
				XElement xn = XElement.Parse(String.Format("<item><id>{0}</id><item_text>Auxiliary Control {0}</item_text><type>Toggle</type></item>", firstAvailableIDNumber));
				auxbuttonsObjectListView.AddObject(xn);
				auxbuttonsObjectListView.EnsureModelVisible(xn);
				UpdateProxy();
				if (auxbuttonsObjectListView.Items.Count == m_driver.MaxAuxillaryButtons)
					addToolStripButton.Enabled = false;
			}



		}


		/// <summary>
		/// AUX_ITEM_REMOVED is sent per row only when the driver provides the list; rows are
		/// removed from the view either way. Add is re-enabled once the count drops below the
		/// maximum.
		/// </summary>
		private void removeToolStripButton_Click(object sender, EventArgs e)
		{
			foreach (object xe in auxbuttonsObjectListView.SelectedObjects)
			{
				if (m_driver.ProvidesAuxList)
				{
					XElement xn = xe as XElement;
					DriverCommand c = new DriverCommand(0, "AUX_ITEM_REMOVED", String.Empty, false);
					c.AddStaticParameter("ID", "STRING", xn.Element("id").Value);
					m_driver.DataToDriver(c.Data);
				}

				auxbuttonsObjectListView.RemoveObject(xe);
			}
			UpdateProxy();
			if (auxbuttonsObjectListView.Items.Count < m_driver.MaxAuxillaryButtons)
				addToolStripButton.Enabled = true;
		}

		/// <summary>
		/// Builds the list from the view's Objects in their current order, so a drag rearrangement
		/// reaches the driver. GetProperties is then called to refresh the driver's state.
		/// </summary>
		private void UpdateProxy()
		{
			//Update list in driver
			XElement xems = new XElement("items");

			foreach (XElement xe in auxbuttonsObjectListView.Objects)
			{
				xems.Add(xe);
			}

			DriverCommand d = new DriverCommand(0, "AUX_LIST", String.Empty, false);
			d.AddStaticParameter("LIST", "XML", xems.ToString());
			m_driver.DataToDriver(d.Data);

			m_driver.GetProperties();
		}

		/// <summary>
		/// Returns the smallest id in 1..MaxAuxillaryButtons that no row uses. With ids {1,2,4} and
		/// a maximum of 5 it returns 3. It returns 1 when the view has no objects, and also when
		/// every id is taken.
		/// </summary>
		private int GetFirstAvailableIDNumber()
		{
			int firstFree = 1;

			if (auxbuttonsObjectListView.Objects == null)
				return firstFree;

			List<int> lstIDulation = new List<int>();
			foreach (XElement xe in auxbuttonsObjectListView.Objects)
			{
				lstIDulation.Add(Convert.ToInt32(xe.Element("id").Value));
			}


			lstIDulation.Sort();
			for (int i = 1; i <= m_driver.MaxAuxillaryButtons; i++)
			{
				if (!lstIDulation.Contains(i))
				{
					firstFree = i;
					break;
				}
			}


			return firstFree;
		}


		/// <summary>
		/// Lists every unused id from 1 to MaxAuxillaryButtons in ascending order; with ids {2} and
		/// a maximum of 4 it gives [1,3,4]. A parse failure is swallowed, so only the ids read
		/// before it count as used.
		/// </summary>
		private int[] GetAvailableIDNumbers()
		{
			List<int> lstFree = new List<int>();
			List<int> lstIDulation = new List<int>();

			try
			{
				foreach (XElement xe in auxbuttonsObjectListView.Objects)
				{
					lstIDulation.Add(Convert.ToInt32(xe.Element("id").Value));
				}
			}
			catch { }
			for (int i = 1; i <= m_driver.MaxAuxillaryButtons; i++)
			{
				if (!lstIDulation.Contains(i))
				{
					lstFree.Add(i);
				}
			}

			return lstFree.ToArray();
		}



		/// <summary>
		/// Creates a drop-down list editor over the cell for Aux and Type. Name sets no control, so
		/// ObjectListView's own editor is used for it.
		/// </summary>
		private void auxbuttonsObjectListView_CellEditStarting(object sender, BrightIdeasSoftware.CellEditEventArgs e)
		{
			ComboBox cb = new ComboBox();
			cb.DropDownStyle = ComboBoxStyle.DropDownList;
			cb.Bounds = e.CellBounds;

			switch (e.Column.Text)
			{
				case "Aux":

					// ID can only change to a free ID. 
					ArrayList lalFree = new ArrayList(GetAvailableIDNumbers());
					// The row's current id is added back so it can stay selected; the items are
					// ints, so SelectedItem is set with an int to match.
					lalFree.Add(Convert.ToInt32(e.Value as String));
					lalFree.Sort();

					cb.Items.AddRange(lalFree.ToArray());
					cb.SelectedItem = Convert.ToInt32(e.Value);
					e.Control = cb;
					break;

				case "Type":

					List<string> lstTypes = new List<string>();
					foreach (XElement or in m_driver.AuxillaryTypes)
						lstTypes.Add(or.Element("name").Value);

					cb.Items.AddRange(lstTypes.ToArray());
					cb.SelectedItem = e.Value;
					e.Control = cb;
					break;

				case "Name":
					break;
			}
		}

		/// <summary>
		/// Writes the edit straight into the row's XElement, then cancels so ObjectListView does
		/// not apply its own value, refreshes the row and sends the list. For Aux, the old id is
		/// read first so AUX_ITEM_UPDATED carries both ids; with no selection both ids are equal. A
		/// blank Name keeps the previous text.
		/// </summary>
		private void auxbuttonsObjectListView_CellEditFinishing(object sender, BrightIdeasSoftware.CellEditEventArgs e)
		{
			XElement item = e.RowObject as XElement;

			ComboBox cb;

			//Only Name is editable through textbox
			switch (e.Column.Text)
			{
				case "Aux":

					cb = ((ComboBox)e.Control);
					string oldID = item.Element("id").Value;

					if (cb.SelectedItem != null)
						item.Element("id").SetValue(cb.SelectedItem);

					//Tell driver to fix stuff
					if (m_driver.ProvidesAuxList)
					{
						DriverCommand c = new DriverCommand(0, "AUX_ITEM_UPDATED", String.Empty, false);
						c.AddStaticParameter("ID", "STRING", oldID);
						c.AddStaticParameter("NEW_ID", "STRING", item.Element("id").Value);
						m_driver.DataToDriver(c.Data);
					}

					break;

				case "Type":
					cb = ((ComboBox)e.Control);
					if (cb.SelectedItem != null)
						item.Element("type").SetValue(cb.SelectedItem);

					break;

				case "Name":
					if (String.IsNullOrWhiteSpace(Convert.ToString(e.NewValue)))
						item.Element("item_text").SetValue(e.Value);
					else
						item.Element("item_text").SetValue(e.NewValue);
					break;

				default:
					item.Element("item_text").SetValue(e.NewValue);
					break;
			}
			e.Cancel = true; // Don't let ObjectListView have any of my data ....
			auxbuttonsObjectListView.RefreshObject(item);

			UpdateProxy();
		}

		#endregion
	}
}
