/*
 * Lets the user pick one trigger condition: a chosen announcement executes, a chosen announcement
 * completes, any announcement executes, or any announcement completes. Each condition has a radio
 * button, and the two named conditions each have a combo box filled from the agent. Every radio or
 * combo change calls UpdateEventItem. It encodes the current choice as an integer id plus a "When
 * ..." sentence and raises EventItemChanged. Entering a combo box checks its radio button, and
 * Load checks the first radio button when none is checked.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Quasario;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using Quasario.Common;
using Microsoft.Win32;

namespace prirador
{
	/// <summary>
	/// UserControl for the Event Logic Items
	/// </summary>
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		// properties
		private readonly Agent m_agent;

		// Fields
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton m_rbAnnouncementExecutes;
		private System.Windows.Forms.ComboBox m_cbAnnouncementExecutes;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton m_rbAnnouncementCompletes;
		private System.Windows.Forms.ComboBox m_cbAnnouncementCompletes;
		private System.Windows.Forms.Label label3;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton m_rbAnyCompletes;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.RadioButton m_rbAnyExecutes;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;

		// delegates
		public event Quasario.Designer.Interfaces.EventItemChangedEventHandler EventItemChanged;
		public delegate void formclose();

		/// <summary>
		/// Constructor for the Events UserControl
		/// </summary>
		/// <param name="agent"></param>
		public EventsControl(Agent agent)
		{
			// ResizeRedraw repaints the whole control on resize, and the double-buffering flags
			// draw off-screen to avoid flicker.
			SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw,true);
			SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.DoubleBuffer, true);

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_agent = agent;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.m_rbAnnouncementExecutes = new System.Windows.Forms.RadioButton();
            this.m_cbAnnouncementExecutes = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_rbAnnouncementCompletes = new System.Windows.Forms.RadioButton();
            this.m_cbAnnouncementCompletes = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_rbAnyCompletes = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.m_rbAnyExecutes = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(104, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 20);
            this.label1.TabIndex = 13;
            this.label1.Text = "Announcement";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // m_rbAnnouncementExecutes
            // 
            this.m_rbAnnouncementExecutes.AutoSize = true;
            this.m_rbAnnouncementExecutes.Location = new System.Drawing.Point(15, 38);
            this.m_rbAnnouncementExecutes.Name = "m_rbAnnouncementExecutes";
            this.m_rbAnnouncementExecutes.Size = new System.Drawing.Size(76, 24);
            this.m_rbAnnouncementExecutes.TabIndex = 1;
            this.m_rbAnnouncementExecutes.TabStop = true;
            this.m_rbAnnouncementExecutes.Text = "When";
            this.m_rbAnnouncementExecutes.UseVisualStyleBackColor = true;
            this.m_rbAnnouncementExecutes.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // m_cbAnnouncementExecutes
            // 
            this.m_cbAnnouncementExecutes.DisplayMember = "Text";
            this.m_cbAnnouncementExecutes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbAnnouncementExecutes.FormattingEnabled = true;
            this.m_cbAnnouncementExecutes.Location = new System.Drawing.Point(95, 37);
            this.m_cbAnnouncementExecutes.Name = "m_cbAnnouncementExecutes";
            this.m_cbAnnouncementExecutes.Size = new System.Drawing.Size(140, 28);
            this.m_cbAnnouncementExecutes.Sorted = true;
            this.m_cbAnnouncementExecutes.TabIndex = 2;
            this.m_cbAnnouncementExecutes.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            this.m_cbAnnouncementExecutes.Enter += new System.EventHandler(this.m_cbAnnouncementExecutes_Enter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(246, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 20);
            this.label2.TabIndex = 7;
            this.label2.Text = "Executes.";
            // 
            // m_rbAnnouncementCompletes
            // 
            this.m_rbAnnouncementCompletes.AutoSize = true;
            this.m_rbAnnouncementCompletes.Location = new System.Drawing.Point(15, 81);
            this.m_rbAnnouncementCompletes.Name = "m_rbAnnouncementCompletes";
            this.m_rbAnnouncementCompletes.Size = new System.Drawing.Size(76, 24);
            this.m_rbAnnouncementCompletes.TabIndex = 3;
            this.m_rbAnnouncementCompletes.TabStop = true;
            this.m_rbAnnouncementCompletes.Text = "When";
            this.m_rbAnnouncementCompletes.UseVisualStyleBackColor = true;
            this.m_rbAnnouncementCompletes.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // m_cbAnnouncementCompletes
            // 
            this.m_cbAnnouncementCompletes.DisplayMember = "Text";
            this.m_cbAnnouncementCompletes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbAnnouncementCompletes.FormattingEnabled = true;
            this.m_cbAnnouncementCompletes.Location = new System.Drawing.Point(95, 81);
            this.m_cbAnnouncementCompletes.Name = "m_cbAnnouncementCompletes";
            this.m_cbAnnouncementCompletes.Size = new System.Drawing.Size(140, 28);
            this.m_cbAnnouncementCompletes.Sorted = true;
            this.m_cbAnnouncementCompletes.TabIndex = 4;
            this.m_cbAnnouncementCompletes.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            this.m_cbAnnouncementCompletes.Enter += new System.EventHandler(this.m_cbAnnouncementCompletes_Enter);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(246, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 20);
            this.label3.TabIndex = 8;
            this.label3.Text = "Completes.";
            // 
            // m_rbAnyCompletes
            // 
            this.m_rbAnyCompletes.AutoSize = true;
            this.m_rbAnyCompletes.Location = new System.Drawing.Point(15, 187);
            this.m_rbAnyCompletes.Name = "m_rbAnyCompletes";
            this.m_rbAnyCompletes.Size = new System.Drawing.Size(76, 24);
            this.m_rbAnyCompletes.TabIndex = 6;
            this.m_rbAnyCompletes.TabStop = true;
            this.m_rbAnyCompletes.Text = "When";
            this.m_rbAnyCompletes.UseVisualStyleBackColor = true;
            this.m_rbAnyCompletes.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(95, 189);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(149, 20);
            this.label4.TabIndex = 12;
            this.label4.Text = "Any Announcement";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(246, 189);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 20);
            this.label5.TabIndex = 10;
            this.label5.Text = "Completes.";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(246, 150);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(79, 20);
            this.label6.TabIndex = 9;
            this.label6.Text = "Executes.";
            // 
            // m_rbAnyExecutes
            // 
            this.m_rbAnyExecutes.AutoSize = true;
            this.m_rbAnyExecutes.Location = new System.Drawing.Point(15, 148);
            this.m_rbAnyExecutes.Name = "m_rbAnyExecutes";
            this.m_rbAnyExecutes.Size = new System.Drawing.Size(76, 24);
            this.m_rbAnyExecutes.TabIndex = 5;
            this.m_rbAnyExecutes.TabStop = true;
            this.m_rbAnyExecutes.Text = "When";
            this.m_rbAnyExecutes.UseVisualStyleBackColor = true;
            this.m_rbAnyExecutes.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(95, 150);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(149, 20);
            this.label7.TabIndex = 11;
            this.label7.Text = "Any Announcement";
            // 
            // label8
            // 
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label8.Location = new System.Drawing.Point(104, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 1);
            this.label8.TabIndex = 14;
            // 
            // EventsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.m_rbAnyExecutes);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.m_rbAnyCompletes);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_cbAnnouncementCompletes);
            this.Controls.Add(this.m_rbAnnouncementCompletes);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_cbAnnouncementExecutes);
            this.Controls.Add(this.m_rbAnnouncementExecutes);
            this.Controls.Add(this.label1);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(384, 429);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            this.DockChanged += new System.EventHandler(this.EventsControl_DockChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#region Event Handlers

		public void EventsControl_Load(object sender, System.EventArgs e)
		{
			// get announcements
			System.Collections.Generic.List<Announcement> announcements = m_agent.GetAnnouncements();
			// Filling the combos sets their SelectedIndex, which calls UpdateEventItem. With no
			// radio checked yet, that emits nothing. The initial event comes from checking the
			// radio button below.
			FillAnnouncementExecutes(ref announcements);
			FillAnnouncementCompletes(ref announcements);

			// if no option is selected, select first one
			if (!m_rbAnnouncementCompletes.Checked && !m_rbAnnouncementExecutes.Checked && !m_rbAnyCompletes.Checked && !m_rbAnyExecutes.Checked)
			{
				// Checking this radio button raises CheckedChanged, which emits the event for the
				// first announcement in the executes combo.
				m_rbAnnouncementExecutes.Checked = true;
			}
		}

		/// <summary>
		/// Keeps the previous selection by position, not by announcement. The combo is Sorted, so
		/// positions follow the sorted display order rather than the agent's list order.
		/// </summary>
		private void FillAnnouncementExecutes(ref System.Collections.Generic.List<Announcement> announcements)
		{
			// store selected item
			int selectedIndex = m_cbAnnouncementExecutes.SelectedIndex;

			// clear list
			m_cbAnnouncementExecutes.Items.Clear();

			// add items from list
			foreach (Announcement announcement in announcements)
			{
				// new list item with announcement data
				ListViewItem item = new ListViewItem();
				// The ListViewItem only pairs display text (shown through DisplayMember "Text")
				// with the Announcement in Tag.
				item.Text = announcement.Name;
				item.Tag = announcement;

				// add to combobox
				m_cbAnnouncementExecutes.Items.Add(item);
			}

			// if nothing was selected yet, select the first one
			if (m_cbAnnouncementExecutes.Items.Count > 0)
			{
				// A value of -1 means nothing was selected, so the first item is chosen whenever
				// any items exist.
				if (selectedIndex < 0)
					selectedIndex = 0;
				m_cbAnnouncementExecutes.SelectedIndex = selectedIndex;
			}
		}

		/// <summary>
		/// Same refill-and-keep-position logic as the executes combo, applied to the completes
		/// combo.
		/// </summary>
		private void FillAnnouncementCompletes(ref System.Collections.Generic.List<Announcement> announcements)
		{
			// store selected item
			int selectedIndex = m_cbAnnouncementCompletes.SelectedIndex;

			// clear list
			m_cbAnnouncementCompletes.Items.Clear();

			// add items from list
			foreach (Announcement announcement in announcements)
			{
				// new list item with announcement data
				ListViewItem item = new ListViewItem();
				item.Text = announcement.Name;
				item.Tag = announcement;

				// add to combobox
				m_cbAnnouncementCompletes.Items.Add(item);
			}

			// if nothing was selected yet, select the first one
			if (m_cbAnnouncementCompletes.Items.Count > 0)
			{
				if (selectedIndex < 0)
					selectedIndex = 0;
				m_cbAnnouncementCompletes.SelectedIndex = selectedIndex;
			}
		}

		private void EventsControl_DockChanged(object sender, System.EventArgs e)
		{
			if (Dock != DockStyle.Fill)
				Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Checks the radio buttons in a fixed order and uses the first one that is checked. For
		/// example, an announcement with ID 7 named 'Intro' gives id 7 and "When announcement
		/// 'Intro' executes" for executes, and id 50007 for completes. The "any" options give 0 and
		/// 50000.
		/// </summary>
		private void UpdateEventItem()
		{
			string eventText = "";
			string eventLine = "";
			int eventId = 0;
			bool fireEvent = false;

			// With no subscriber nothing is computed, so changes made before a listener attaches
			// are not replayed.
			if (this.EventItemChanged != null)
			{

				if (this.m_rbAnnouncementExecutes.Checked)
				{
					if (m_cbAnnouncementExecutes.SelectedItem != null)
					{
						Announcement announcement = (m_cbAnnouncementExecutes.SelectedItem as ListViewItem).Tag as Announcement;

						eventText = "announcement '" + announcement.Name + "'";
						eventLine = "executes";
						eventId = announcement.ID;
						fireEvent = true;
					}

				}
				else if (this.m_rbAnnouncementCompletes.Checked)
				{
					if (m_cbAnnouncementCompletes.SelectedItem != null)
					{
						Announcement announcement = (m_cbAnnouncementCompletes.SelectedItem as ListViewItem).Tag as Announcement;

						eventText = "announcement '" + announcement.Name + "'";
						eventLine = "completes";
						eventId = 50000 + announcement.ID;
						fireEvent = true;
					}
				}
				else if (this.m_rbAnyExecutes.Checked)
				{
					eventText = "any announcement";
					eventLine = "executes";
					eventId = 0;
					fireEvent = true;
				}
				else if (this.m_rbAnyCompletes.Checked)
				{
					eventText = "any announcement";
					eventLine = "completes";
					eventId = 50000;
					fireEvent = true;
				}

                // This stays false when no radio is checked, or when a named condition's combo has
                // no selection, for example with an empty announcement list.
                if (fireEvent)
				{
					this.EventItemChanged(eventId, "When " + eventText + " " + eventLine);
				}
			}

		}

		/// <summary>
		/// Shared by all four radio buttons. UpdateEventItem reads the current state from scratch,
		/// so the order in which the handlers fire does not change what it computes.
		/// </summary>
		private void CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateEventItem();
		}

		private void SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateEventItem();
		}

		/// <summary>
		/// Clicking or tabbing into a combo selects its condition, so choosing from it takes effect
		/// without a separate radio click.
		/// </summary>
		private void m_cbAnnouncementExecutes_Enter(object sender, System.EventArgs e)
		{
			m_rbAnnouncementExecutes.Checked = true;
		}

		private void m_cbAnnouncementCompletes_Enter(object sender, System.EventArgs e)
		{
			m_rbAnnouncementCompletes.Checked = true;
		}

		#endregion
	}
}
