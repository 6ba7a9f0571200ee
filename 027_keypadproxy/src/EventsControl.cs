/*
 * Implements a WinForms panel where a keypad button and an event kind (pressed, released, single,
 * double or triple tap) are chosen, and reports the resulting event id and description through
 * EventItemChanged. The driver supplies button data and feature flags. Its button and track-mode
 * events trigger a rebuild of the button list, which is marshalled onto the UI thread. Clicking a
 * radio button or changing the selected button builds the id and description. In TRACK_PREV mode
 * the list also gets Up and Down tracking entries for each button. Dispose detaches the driver
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common;

namespace keypad_proxy
{
    public class EventsControl : UserControl, IEventControl
    {
        // This is the base number used for event id's that this control generates
        public readonly int BASE_EVENT_NUM = 5000;

        // This is the driver we will use to retreive button information
        readonly Driver m_driver;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Raised as (eventId, description) by radioButton_Click; with no subscriber nothing is
        /// reported.
        /// </summary>
        public event EventItemChangedEventHandler EventItemChanged;

        // Default ctor must also call Initialize Compoenet
        public EventsControl()
        {
            InitializeComponent();
        }

        // Main ctor
        public EventsControl( Driver driver ) : this()
        {
            // The chained parameterless constructor has already built the child controls, so
            // handlers attached below can safely rebuild the combo box.
            m_driver = driver;

            m_driver.GetProperties();
            // These driver events may arrive off the UI thread, which is why ButtonChangedEvent
            // checks InvokeRequired.
            m_driver.PropertyButtonEvent += ButtonChangedEvent;
            m_driver.TrackModeEvent += UpDownBehaiorChanged;
        }

        private void UpDownBehaiorChanged()
        {
            // The argument is ignored by ButtonChangedEvent; any call simply rebuilds the whole
            // list.
            ButtonChangedEvent( 0 );
        }

        // Control has loaded, see what buttons we can actully show events for
        // Support for Click/Multi-Click events depend on driver.xml
        // configuration defined by the driver developer
        private void EventsControl_Load( object sender, EventArgs e )
        {
            if( !m_driver.ClickSupport() )
            {
                singleTapRB.Enabled = false;
            }
            if( !m_driver.MultiClickSupport() )
            {
                doubleTapRB.Enabled = false;
                tripleTapRB.Enabled = false;
            }

            // Fill List of buttons from driver properties
            ButtonChangedEvent( m_driver.NumButtons );
        }

        // New driver properties have been loaded, reload control state
        private void ButtonChangedEvent( int btnID )
        {
            if( InvokeRequired )
            {
                // Re-posts this same call asynchronously to the UI thread and returns, so the
                // rebuild below only ever runs on the UI thread.
                this.BeginInvoke( new PropertyButtonsChangedEvent( ButtonChangedEvent ), new object[] { btnID } );
                return;
            }

            // The position is saved before Clear and restored by index, not by item, so a rebuild
            // that reorders entries can leave a different button selected.
            int index = cbButtonSelect.SelectedIndex;

            cbButtonSelect.Items.Clear();

            int btn = 0;
            // Ids are probed until NumButtons non-null entries are collected, so gaps push probing
            // past NumButtons; with NumButtons 3 and id 1 null, ids 0, 2 and 3 are listed.
            while( cbButtonSelect.Items.Count < m_driver.NumButtons )
            {
                ButtonInfo info = m_driver.GetButtonInfo( btn ); // this may return null

                if( info != null )
                {
                    cbButtonSelect.Items.Add( new ComboItem( info.ToString(), info ) );
                }

                btn++;
            }

            // Show updown tracking behavior
            if( m_driver.UpDownBehave == UpDownBehavior.TRACK_PREV )
            {
                // Tracking mode drops the last two entries, then appends an Up copy and then a
                // Down copy of each remaining one; 6 buttons become 4 plain, 4 Up and 4 Down, 12
                // in all.
                cbButtonSelect.Items.RemoveAt( cbButtonSelect.Items.Count - 1 );
                cbButtonSelect.Items.RemoveAt( cbButtonSelect.Items.Count - 1 );

                int count = cbButtonSelect.Items.Count;

                // The loops stop at the saved count, so the copies appended here are never scanned
                // again.
                for( int i = 0; i < count; i++ )
                {
                    if( cbButtonSelect.Items[i] is ComboItem c )
                    {
                        string description = "Up (Tracking " + c.info.Name + ")";
                        cbButtonSelect.Items.Add( new ComboItem( description, c.info ) );
                    }
                }
                for( int i = 0; i < count; i++ )
                {
                    if( cbButtonSelect.Items[i] is ComboItem c )
                    {
                        string description = "Down (Tracking " + c.info.Name + ")";
                        cbButtonSelect.Items.Add( new ComboItem( description, c.info ) );
                    }
                }
            }

            // If the saved position no longer exists, nothing is selected and no event is
            // reported.
            if( index >= 0 && index < cbButtonSelect.Items.Count )
            {
                // After Clear the index is -1, so this assignment fires SelectedIndexChanged and
                // re-reports the checked event for the restored entry.
                cbButtonSelect.SelectedIndex = index;
            }
        }

        // Based on the current Event selection construction an Event and call the
        // EventItemChanged event handler so that C4 designer can add and subscribe
        // to the event
        private void radioButton_Click( object sender, EventArgs e )
        {
            // The sender is either the clicked radio button or the one passed in by
            // cbButtonSelect_SelectedIndexChanged, which passes null for e.
            if( !( sender is RadioButton rb ) )
            {
                return;
            }

            // Check that we have a selected button incase they decided to click a 
            // radio button that was still active
            if( cbButtonSelect.SelectedIndex == -1 )
            {
                if( cbButtonSelect.Items.Count > 0 )
                {
                    // Selecting entry 0 fires SelectedIndexChanged, which calls back into this
                    // method with the checked radio button, so the event is still reported.
                    cbButtonSelect.SelectedIndex = 0;
                }
                return;
            }

            // Determine the selected combo box item
            ComboItem c = cbButtonSelect.SelectedItem as ComboItem;

            // Determine the event to add
            Quasario.Common.Driver.DriverEvent newEvent = null;
            // The driver's event list is read by fixed position: released 0, pressed 1, single tap
            // 2, double tap 3, triple tap 4.
            Quasario.Common.Driver.DriverBase driverBase = m_driver;

            if( rb == pushRB )
            {
                newEvent = driverBase.Events[1];
            }
            else if( rb == releaseRB )
            {
                newEvent = driverBase.Events[0];
            }
            else if( rb == singleTapRB )
            {
                newEvent = driverBase.Events[2];
            }
            else if( rb == doubleTapRB )
            {
                newEvent = driverBase.Events[3];
            }
            else if( rb == tripleTapRB )
            {
                newEvent = driverBase.Events[4];
            }

            if( EventItemChanged != null && newEvent != null && c != null )
            {
                // Each button index takes a block of 100 ids; an event with ID 3 on button 2 gives
                // 5000 + 3 + 200 = 5203.
                int eventId = BASE_EVENT_NUM + newEvent.ID + ( c.info.Index * 100 );

                // A tracking entry is recognised because its display text differs from its
                // ButtonInfo text, while plain entries use info.ToString() as their tag.
                if( m_driver.UpDownBehave == UpDownBehavior.TRACK_PREV &&
                    c.info.ToString() != c.ToString() )
                {
                    bool isUp = c.tag.StartsWith( "Up" );
                    // Up entries add 20 and Down entries add 10, so the 5203 example becomes 5223
                    // or 5213.
                    eventId += isUp ? 20 : 10;

                    string description =
                        newEvent.RawDescription.Replace( "BTN_ID", "BTN_ID=" + ( isUp ? 5 : 6 ) + " (when tracking BTN_ID=" + c.info.Index + ")" );

                    EventItemChanged( eventId, description );
                }
                else
                {
                    // A plain entry for button 2 turns BTN_ID into "BTN_ID=2".
                    string description = newEvent.RawDescription.Replace( "BTN_ID", "BTN_ID=" + c.info.Index );
                    EventItemChanged( eventId, description );
                }
            }
        }

        // Changed the button that we are viewing events for, reselect 
        // the current selected event -- adding the correct event data
        // for the newly selected button.  User is updating an existing
        // event
        private void cbButtonSelect_SelectedIndexChanged( object sender, EventArgs e )
        {
            // The index is -1 while the list is cleared during a rebuild, and nothing is reported
            // then.
            if( cbButtonSelect.SelectedIndex == -1 )
            {
                return;
            }

            if( pushRB.Checked )
            {
                radioButton_Click( pushRB, null );
            }
            else if( releaseRB.Checked )
            {
                radioButton_Click( releaseRB, null );
            }
            else if( singleTapRB.Checked )
            {
                radioButton_Click( singleTapRB, null );
            }
            else if( doubleTapRB.Checked )
            {
                radioButton_Click( doubleTapRB, null );
            }
            else if( tripleTapRB.Checked )
            {
                radioButton_Click( tripleTapRB, null );
            }
            else
            {
                // With no radio button checked yet, Pressed is chosen by default so that a
                // selected button always produces an event.
                pushRB.Checked = true;
                radioButton_Click( pushRB, null );
            }
        }

        // Overridden dispose, unsubscribe from property change event
        protected override void Dispose( bool disposing )
        {
            // Detaching keeps the driver from invoking handlers on a disposed control; it runs
            // whether or not disposing is true.
            m_driver.PropertyButtonEvent -= ButtonChangedEvent;
            m_driver.TrackModeEvent -= UpDownBehaiorChanged;

            if( disposing && components is object )
            {
                components.Dispose();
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
            this.tripleTapRB = new System.Windows.Forms.RadioButton();
            this.singleTapRB = new System.Windows.Forms.RadioButton();
            this.doubleTapRB = new System.Windows.Forms.RadioButton();
            this.cbButtonSelect = new System.Windows.Forms.ComboBox();
            this.releaseRB = new System.Windows.Forms.RadioButton();
            this.pushRB = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.btnGroupBox = new System.Windows.Forms.GroupBox();
            this.btnGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // tripleTapRB
            // 
            this.tripleTapRB.AutoSize = true;
            this.tripleTapRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.tripleTapRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tripleTapRB.Location = new System.Drawing.Point(73, 151);
            this.tripleTapRB.Name = "tripleTapRB";
            this.tripleTapRB.Size = new System.Drawing.Size(79, 18);
            this.tripleTapRB.TabIndex = 14;
            this.tripleTapRB.Text = "Triple Tap";
            this.tripleTapRB.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // singleTapRB
            // 
            this.singleTapRB.AutoSize = true;
            this.singleTapRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.singleTapRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.singleTapRB.Location = new System.Drawing.Point(73, 103);
            this.singleTapRB.Name = "singleTapRB";
            this.singleTapRB.Size = new System.Drawing.Size(82, 18);
            this.singleTapRB.TabIndex = 12;
            this.singleTapRB.Text = "Single Tap";
            this.singleTapRB.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // doubleTapRB
            // 
            this.doubleTapRB.AutoSize = true;
            this.doubleTapRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.doubleTapRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.doubleTapRB.Location = new System.Drawing.Point(73, 127);
            this.doubleTapRB.Name = "doubleTapRB";
            this.doubleTapRB.Size = new System.Drawing.Size(87, 18);
            this.doubleTapRB.TabIndex = 13;
            this.doubleTapRB.Text = "Double Tap";
            this.doubleTapRB.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // cbButtonSelect
            // 
            this.cbButtonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbButtonSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbButtonSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbButtonSelect.FormattingEnabled = true;
            this.cbButtonSelect.Location = new System.Drawing.Point(73, 28);
            this.cbButtonSelect.Name = "cbButtonSelect";
            this.cbButtonSelect.Size = new System.Drawing.Size(192, 21);
            this.cbButtonSelect.TabIndex = 9;
            this.cbButtonSelect.SelectedIndexChanged += new System.EventHandler(this.cbButtonSelect_SelectedIndexChanged);
            // 
            // releaseRB
            // 
            this.releaseRB.AutoSize = true;
            this.releaseRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.releaseRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.releaseRB.Location = new System.Drawing.Point(73, 79);
            this.releaseRB.Name = "releaseRB";
            this.releaseRB.Size = new System.Drawing.Size(76, 18);
            this.releaseRB.TabIndex = 11;
            this.releaseRB.Text = "Released";
            this.releaseRB.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // pushRB
            // 
            this.pushRB.AutoSize = true;
            this.pushRB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.pushRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pushRB.Location = new System.Drawing.Point(73, 55);
            this.pushRB.Name = "pushRB";
            this.pushRB.Size = new System.Drawing.Size(69, 18);
            this.pushRB.TabIndex = 10;
            this.pushRB.Text = "Pressed";
            this.pushRB.Click += new System.EventHandler(this.radioButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Events For:";
            // 
            // btnGroupBox
            // 
            this.btnGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGroupBox.Controls.Add(this.label3);
            this.btnGroupBox.Controls.Add(this.pushRB);
            this.btnGroupBox.Controls.Add(this.releaseRB);
            this.btnGroupBox.Controls.Add(this.cbButtonSelect);
            this.btnGroupBox.Controls.Add(this.doubleTapRB);
            this.btnGroupBox.Controls.Add(this.singleTapRB);
            this.btnGroupBox.Controls.Add(this.tripleTapRB);
            this.btnGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGroupBox.Location = new System.Drawing.Point(3, 3);
            this.btnGroupBox.Name = "btnGroupBox";
            this.btnGroupBox.Size = new System.Drawing.Size(277, 180);
            this.btnGroupBox.TabIndex = 16;
            this.btnGroupBox.TabStop = false;
            this.btnGroupBox.Text = "Keypad Events";
            // 
            // EventsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnGroupBox);
            this.Name = "EventsControl";
            this.Size = new System.Drawing.Size(283, 188);
            this.Load += new System.EventHandler(this.EventsControl_Load);
            this.btnGroupBox.ResumeLayout(false);
            this.btnGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private RadioButton tripleTapRB;
        private RadioButton singleTapRB;
        private RadioButton doubleTapRB;
        private ComboBox cbButtonSelect;
        private RadioButton releaseRB;
        private RadioButton pushRB;
        private Label label3;
        private GroupBox btnGroupBox;
    }

    // A ComboBoxItem that notes both the displayed tag and the ButtonInfo object
    public class ComboItem
    {
        /// <summary>
        /// The display text; Up and Down tracking entries share the same info object as their plain
        /// entry.
        /// </summary>
        public string tag;
        public ButtonInfo info;
        public ComboItem( string t, ButtonInfo i )
        {
            tag = t;
            info = i;
        }
        /// <summary>
        /// The combo box shows this text, and radioButton_Click compares it with info.ToString() to
        /// detect tracking entries.
        /// </summary>
        public override string ToString()
        {
            return tag;
        }
    }
}
