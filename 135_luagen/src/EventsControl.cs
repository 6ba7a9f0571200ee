/*
 * Lists a driver's events, with its dynamic events appended when there are any, in a drop-down
 * beside a radio button, and reports the chosen event's ID and raw description through
 * EventItemChanged. OnLoad fills the list once. After that, checking the radio button or changing
 * the selection both pass through SendSelectedItem and Send. The m_loaded flag stops the selection
 * change made during loading from firing a report of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Quasario.Client;
using C4DriverEvent = Quasario.Common.Driver.DriverEvent;
using Quasario.Designer.Interfaces;

namespace lua_gen
{
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton rbCustomEvent;

		public event EventItemChangedEventHandler EventItemChanged;
		private ComboBox cboEvents;

		private readonly Driver m_driver;
		/// <summary>
		/// Stays false until OnLoad finishes, so cboEvents_SelectedIndexChanged ignores the
		/// SelectedIndex = 0 set while loading.
		/// </summary>
		private bool m_loaded;
	
		public EventsControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_driver = driver;
		}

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.rbCustomEvent = new System.Windows.Forms.RadioButton();
            this.cboEvents = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // rbCustomEvent
            // 
            this.rbCustomEvent.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbCustomEvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCustomEvent.Location = new System.Drawing.Point(8, 8);
            this.rbCustomEvent.Name = "rbCustomEvent";
            this.rbCustomEvent.Size = new System.Drawing.Size(19, 16);
            this.rbCustomEvent.TabIndex = 4;
            this.rbCustomEvent.CheckedChanged += new System.EventHandler(this.rbCustomEvent_CheckedChanged);
            // 
            // cboEvents
            // 
            this.cboEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboEvents.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEvents.Enabled = false;
            this.cboEvents.FormattingEnabled = true;
            this.cboEvents.Location = new System.Drawing.Point(33, 6);
            this.cboEvents.Name = "cboEvents";
            this.cboEvents.Size = new System.Drawing.Size(235, 21);
            this.cboEvents.TabIndex = 9;
            this.cboEvents.SelectedIndexChanged += new System.EventHandler(this.cboEvents_SelectedIndexChanged);
            // 
            // EventsControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.cboEvents);
            this.Controls.Add(this.rbCustomEvent);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(279, 56);
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);

		}
		#endregion

		private void Send(C4DriverEvent Event)
		{
			if( EventItemChanged != null )
				EventItemChanged(Event.ID, Event.RawDescription);
		}

		private void SendSelectedItem()
		{
			if( cboEvents.SelectedItem != null )
				Send((C4DriverEvent)cboEvents.SelectedItem);
		}

		#region Event Handlers

		private void rbCustomEvent_CheckedChanged(object sender, System.EventArgs e)
		{
			// The list is disabled whenever the button is unchecked or the list is empty, and only
			// the enabling path sends the current item.
			if(rbCustomEvent.Checked && cboEvents.Items.Count > 0)
			{
				cboEvents.Enabled = true;
				SendSelectedItem();
			}
			else
				cboEvents.Enabled = false;
	
		}

		private void OnLoad(object sender, EventArgs e)
		{
			List<C4DriverEvent> toLoad = new List<C4DriverEvent>();
			bool sortable = false;

			if (m_driver.DynamicEvents.Count > 0)
			{
				//Get our static sortable flag, whether wer're dynamic or static
				sortable = m_driver.Events.SortList() && m_driver.DynamicEvents.SortList();
				toLoad.AddRange(m_driver.Events.Values.Cast<C4DriverEvent>().ToList());
				toLoad.AddRange(m_driver.DynamicEvents.Values.Cast<C4DriverEvent>().ToList());
			}
			else
			{
				sortable = m_driver.Events.SortList();
				toLoad.AddRange(m_driver.Events.Values.Cast<C4DriverEvent>().ToList());
			}

			if (sortable)
			{
				// if "sortable", then sort by sortOrder; the stable sort keeps events sharing a
				// @sortOrder in their original order.
				foreach (C4DriverEvent evt in toLoad.OrderBy(evt => evt.SortOrder))
					cboEvents.Items.Add(evt);
			}
			else
			{
				// Alphabetical
				cboEvents.Items.AddRange(toLoad.ToArray());
			}

			if( cboEvents.Items.Count > 0 )
			{
				cboEvents.Show();
				// Sorted is set after the items are added, so turning it on sorts them in place
				// before index 0 is picked; in SortOrder mode it stays off to keep that order.
				cboEvents.Sorted = !sortable;
				rbCustomEvent.Show();
				cboEvents.DropDownStyle = ComboBoxStyle.DropDownList;
				// This raises SelectedIndexChanged, but m_loaded is still false so nothing is
				// sent; checking the radio button next runs rbCustomEvent_CheckedChanged, which
				// enables the list and sends the first item once.
				cboEvents.SelectedIndex = 0;
				rbCustomEvent.Checked = true;
			}
			else
			{
				// With no events, both controls are hidden and nothing is ever sent.
				cboEvents.Hide();
				rbCustomEvent.Hide();
			}

			m_loaded = true;
		}

		private void cboEvents_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( m_loaded )
				SendSelectedItem();
		}

		#endregion
	}
}
