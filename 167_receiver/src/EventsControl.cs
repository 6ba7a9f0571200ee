/*
 * Lets the user pick one of six receiver event kinds (power on, power off, input change, volume,
 * mute, surround) and, where relevant, an audio output and an input, then reports the matching
 * driver event through EventItemChanged. On load it fills the output combo with outputs that have
 * an audio connection and the input combo from the driver's inputs, then sets m_AllInitialized and
 * selects volume. Each button click or combo change updates m_CurrentButtonChoice or
 * m_CurrentOutputChoice. UpdateEventScreen then turns these into an event number, looks it up in
 * m_driver.Events and raises the event. m_AllInitialized keeps handlers that fire while the combos
 * are being filled from doing any of this.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace receiver
{
	/// <summary>
	/// Summary description for EventsControl.
	/// </summary>
	public class EventsControl : System.Windows.Forms.UserControl, IEventControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureOff;
		private System.Windows.Forms.PictureBox pictureOn;
		private Quasario.Common.Driver.C4Button radioOn;
		private Quasario.Common.Driver.C4Button radioOff;
		private Quasario.Common.Driver.C4Button radioVolume;
		private Quasario.Common.Driver.C4Button radioSurround;
		private System.Windows.Forms.Label lblPwrOn;
		private System.Windows.Forms.Label lblPwrOff;
		private System.Windows.Forms.Label lblVolume;
		private System.Windows.Forms.Label lblSurround;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private Quasario.Common.Driver.C4Button radioMute;
		private System.Windows.Forms.Label lblMute;
		private System.Windows.Forms.Label lblInputChangesTo;
		private Quasario.Common.Driver.C4Button radioInputChangesTo;
		private readonly Driver m_driver;
		private System.Windows.Forms.ComboBox listInputs;
		/// <summary>
		/// Stays false until LoadEventsControl has filled both combos; while false,
		/// SetCurrentOutputChoice, UpdateEventScreen and the output combo handler do nothing.
		/// </summary>
		private bool m_AllInitialized;
		/// <summary>
		/// The selected output's audio connection ID modulo 1000, added to each per-output event
		/// base; it stays 0 until an output with an audio connection is selected after loading.
		/// </summary>
		private int m_CurrentOutputChoice;
		private System.Windows.Forms.ComboBox Outputs_comboBox;


		public EventsControl(Driver driver)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_driver = driver;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventsControl));
			this.label1 = new System.Windows.Forms.Label();
			this.pictureOff = new System.Windows.Forms.PictureBox();
			this.pictureOn = new System.Windows.Forms.PictureBox();
			this.radioOn = new Quasario.Common.Driver.C4Button();
			this.radioOff = new Quasario.Common.Driver.C4Button();
			this.radioVolume = new Quasario.Common.Driver.C4Button();
			this.radioSurround = new Quasario.Common.Driver.C4Button();
			this.lblPwrOn = new System.Windows.Forms.Label();
			this.lblPwrOff = new System.Windows.Forms.Label();
			this.lblVolume = new System.Windows.Forms.Label();
			this.lblSurround = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.radioMute = new Quasario.Common.Driver.C4Button();
			this.lblMute = new System.Windows.Forms.Label();
			this.lblInputChangesTo = new System.Windows.Forms.Label();
			this.radioInputChangesTo = new Quasario.Common.Driver.C4Button();
			this.listInputs = new System.Windows.Forms.ComboBox();
			this.Outputs_comboBox = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureOff)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureOn)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 55);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 16);
			this.label1.TabIndex = 27;
			this.label1.Text = "--------------------------------------";
			// 
			// pictureOff
			// 
			this.pictureOff.BackColor = System.Drawing.Color.White;
			this.pictureOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureOff.Image")));
			this.pictureOff.Location = new System.Drawing.Point(88, 37);
			this.pictureOff.Name = "pictureOff";
			this.pictureOff.Size = new System.Drawing.Size(16, 16);
			this.pictureOff.TabIndex = 26;
			this.pictureOff.TabStop = false;
			// 
			// pictureOn
			// 
			this.pictureOn.BackColor = System.Drawing.Color.White;
			this.pictureOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureOn.Image")));
			this.pictureOn.Location = new System.Drawing.Point(89, 6);
			this.pictureOn.Name = "pictureOn";
			this.pictureOn.Size = new System.Drawing.Size(16, 16);
			this.pictureOn.TabIndex = 25;
			this.pictureOn.TabStop = false;
			// 
			// radioOn
			// 
			this.radioOn.BackColor = System.Drawing.Color.Transparent;
			this.radioOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioOn.Depress = ((System.Drawing.Image)(resources.GetObject("radioOn.Depress")));
			this.radioOn.Disabled = ((System.Drawing.Image)(resources.GetObject("radioOn.Disabled")));
			this.radioOn.Hover = ((System.Drawing.Image)(resources.GetObject("radioOn.Hover")));
			this.radioOn.Image = ((System.Drawing.Image)(resources.GetObject("radioOn.Image")));
			this.radioOn.Location = new System.Drawing.Point(3, 2);
			this.radioOn.Name = "radioOn";
			this.radioOn.Normal = ((System.Drawing.Image)(resources.GetObject("radioOn.Normal")));
			this.radioOn.Selected = ((System.Drawing.Image)(resources.GetObject("radioOn.Selected")));
			this.radioOn.Size = new System.Drawing.Size(24, 24);
			this.radioOn.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioOn.Style = Quasario.Common.Driver.C4Style.Default;
			this.radioOn.TabIndex = 69;
			this.radioOn.Tag = "PowerOn";
			this.radioOn.UseVisualStyleBackColor = false;
			this.radioOn.Click += new System.EventHandler(this.RadioButton_clicked);
			// 
			// radioOff
			// 
			this.radioOff.BackColor = System.Drawing.Color.Transparent;
			this.radioOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioOff.Depress = ((System.Drawing.Image)(resources.GetObject("radioOff.Depress")));
			this.radioOff.Disabled = ((System.Drawing.Image)(resources.GetObject("radioOff.Disabled")));
			this.radioOff.Hover = ((System.Drawing.Image)(resources.GetObject("radioOff.Hover")));
			this.radioOff.Image = ((System.Drawing.Image)(resources.GetObject("radioOff.Image")));
			this.radioOff.Location = new System.Drawing.Point(3, 30);
			this.radioOff.Name = "radioOff";
			this.radioOff.Normal = ((System.Drawing.Image)(resources.GetObject("radioOff.Normal")));
			this.radioOff.Selected = ((System.Drawing.Image)(resources.GetObject("radioOff.Selected")));
			this.radioOff.Size = new System.Drawing.Size(24, 24);
			this.radioOff.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioOff.Style = Quasario.Common.Driver.C4Style.Default;
			this.radioOff.TabIndex = 70;
			this.radioOff.Tag = "PowerOff";
			this.radioOff.UseVisualStyleBackColor = false;
			this.radioOff.Click += new System.EventHandler(this.RadioButton_clicked);
			// 
			// radioVolume
			// 
			this.radioVolume.BackColor = System.Drawing.Color.Transparent;
			this.radioVolume.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioVolume.Depress = ((System.Drawing.Image)(resources.GetObject("radioVolume.Depress")));
			this.radioVolume.Disabled = ((System.Drawing.Image)(resources.GetObject("radioVolume.Disabled")));
			this.radioVolume.Hover = ((System.Drawing.Image)(resources.GetObject("radioVolume.Hover")));
			this.radioVolume.Image = ((System.Drawing.Image)(resources.GetObject("radioVolume.Image")));
			this.radioVolume.Location = new System.Drawing.Point(3, 181);
			this.radioVolume.Name = "radioVolume";
			this.radioVolume.Normal = ((System.Drawing.Image)(resources.GetObject("radioVolume.Normal")));
			this.radioVolume.Selected = ((System.Drawing.Image)(resources.GetObject("radioVolume.Selected")));
			this.radioVolume.Size = new System.Drawing.Size(24, 24);
			this.radioVolume.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioVolume.Style = Quasario.Common.Driver.C4Style.Default;
			this.radioVolume.TabIndex = 72;
			this.radioVolume.Tag = "VolumeChanges";
			this.radioVolume.UseVisualStyleBackColor = false;
			this.radioVolume.Click += new System.EventHandler(this.RadioButton_clicked);
			// 
			// radioSurround
			// 
			this.radioSurround.BackColor = System.Drawing.Color.Transparent;
			this.radioSurround.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioSurround.Depress = ((System.Drawing.Image)(resources.GetObject("radioSurround.Depress")));
			this.radioSurround.Disabled = ((System.Drawing.Image)(resources.GetObject("radioSurround.Disabled")));
			this.radioSurround.Hover = ((System.Drawing.Image)(resources.GetObject("radioSurround.Hover")));
			this.radioSurround.Image = ((System.Drawing.Image)(resources.GetObject("radioSurround.Image")));
			this.radioSurround.Location = new System.Drawing.Point(3, 271);
			this.radioSurround.Name = "radioSurround";
			this.radioSurround.Normal = ((System.Drawing.Image)(resources.GetObject("radioSurround.Normal")));
			this.radioSurround.Selected = ((System.Drawing.Image)(resources.GetObject("radioSurround.Selected")));
			this.radioSurround.Size = new System.Drawing.Size(24, 24);
			this.radioSurround.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioSurround.Style = Quasario.Common.Driver.C4Style.Default;
			this.radioSurround.TabIndex = 73;
			this.radioSurround.Tag = "SurroundSound";
			this.radioSurround.UseVisualStyleBackColor = false;
			this.radioSurround.Click += new System.EventHandler(this.RadioButton_clicked);
			// 
			// lblPwrOn
			// 
			this.lblPwrOn.AutoSize = true;
			this.lblPwrOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPwrOn.Location = new System.Drawing.Point(31, 7);
			this.lblPwrOn.Name = "lblPwrOn";
			this.lblPwrOn.Size = new System.Drawing.Size(62, 13);
			this.lblPwrOn.TabIndex = 74;
			this.lblPwrOn.Text = "Power On";
			// 
			// lblPwrOff
			// 
			this.lblPwrOff.AutoSize = true;
			this.lblPwrOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPwrOff.Location = new System.Drawing.Point(31, 35);
			this.lblPwrOff.Name = "lblPwrOff";
			this.lblPwrOff.Size = new System.Drawing.Size(63, 13);
			this.lblPwrOff.TabIndex = 75;
			this.lblPwrOff.Text = "Power Off";
			// 
			// lblVolume
			// 
			this.lblVolume.AutoSize = true;
			this.lblVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblVolume.Location = new System.Drawing.Point(32, 189);
			this.lblVolume.Name = "lblVolume";
			this.lblVolume.Size = new System.Drawing.Size(101, 13);
			this.lblVolume.TabIndex = 2;
			this.lblVolume.Text = "Volume Changes";
			// 
			// lblSurround
			// 
			this.lblSurround.AutoSize = true;
			this.lblSurround.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSurround.Location = new System.Drawing.Point(31, 279);
			this.lblSurround.Name = "lblSurround";
			this.lblSurround.Size = new System.Drawing.Size(151, 13);
			this.lblSurround.TabIndex = 1;
			this.lblSurround.Text = "Surround Sound Changes";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 165);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(144, 16);
			this.label2.TabIndex = 76;
			this.label2.Text = "-----------------------------------------------------------";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 247);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(144, 16);
			this.label3.TabIndex = 77;
			this.label3.Text = "-----------------------------------------------------------";
			// 
			// radioMute
			// 
			this.radioMute.BackColor = System.Drawing.Color.Transparent;
			this.radioMute.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioMute.Depress = ((System.Drawing.Image)(resources.GetObject("radioMute.Depress")));
			this.radioMute.Disabled = ((System.Drawing.Image)(resources.GetObject("radioMute.Disabled")));
			this.radioMute.Hover = ((System.Drawing.Image)(resources.GetObject("radioMute.Hover")));
			this.radioMute.Image = ((System.Drawing.Image)(resources.GetObject("radioMute.Image")));
			this.radioMute.Location = new System.Drawing.Point(3, 211);
			this.radioMute.Name = "radioMute";
			this.radioMute.Normal = ((System.Drawing.Image)(resources.GetObject("radioMute.Normal")));
			this.radioMute.Selected = ((System.Drawing.Image)(resources.GetObject("radioMute.Selected")));
			this.radioMute.Size = new System.Drawing.Size(24, 24);
			this.radioMute.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioMute.Style = Quasario.Common.Driver.C4Style.Default;
			this.radioMute.TabIndex = 82;
			this.radioMute.Tag = "MuteChanged";
			this.radioMute.UseVisualStyleBackColor = false;
			this.radioMute.Click += new System.EventHandler(this.RadioButton_clicked);
			// 
			// lblMute
			// 
			this.lblMute.AutoSize = true;
			this.lblMute.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMute.Location = new System.Drawing.Point(32, 217);
			this.lblMute.Name = "lblMute";
			this.lblMute.Size = new System.Drawing.Size(88, 13);
			this.lblMute.TabIndex = 88;
			this.lblMute.Text = "Mute Changes";
			// 
			// lblInputChangesTo
			// 
			this.lblInputChangesTo.AutoSize = true;
			this.lblInputChangesTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInputChangesTo.Location = new System.Drawing.Point(32, 117);
			this.lblInputChangesTo.Name = "lblInputChangesTo";
			this.lblInputChangesTo.Size = new System.Drawing.Size(108, 13);
			this.lblInputChangesTo.TabIndex = 90;
			this.lblInputChangesTo.Text = "Input Changes To";
			// 
			// radioInputChangesTo
			// 
			this.radioInputChangesTo.BackColor = System.Drawing.Color.Transparent;
			this.radioInputChangesTo.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.radioInputChangesTo.Depress = ((System.Drawing.Image)(resources.GetObject("radioInputChangesTo.Depress")));
			this.radioInputChangesTo.Disabled = ((System.Drawing.Image)(resources.GetObject("radioInputChangesTo.Disabled")));
			this.radioInputChangesTo.Hover = ((System.Drawing.Image)(resources.GetObject("radioInputChangesTo.Hover")));
			this.radioInputChangesTo.Image = ((System.Drawing.Image)(resources.GetObject("radioInputChangesTo.Image")));
			this.radioInputChangesTo.Location = new System.Drawing.Point(3, 111);
			this.radioInputChangesTo.Name = "radioInputChangesTo";
			this.radioInputChangesTo.Normal = ((System.Drawing.Image)(resources.GetObject("radioInputChangesTo.Normal")));
			this.radioInputChangesTo.Selected = ((System.Drawing.Image)(resources.GetObject("radioInputChangesTo.Selected")));
			this.radioInputChangesTo.Size = new System.Drawing.Size(24, 24);
			this.radioInputChangesTo.State = Quasario.Common.Driver.C4ButtonState.Normal;
			this.radioInputChangesTo.Style = Quasario.Common.Driver.C4Style.Default;
			this.radioInputChangesTo.TabIndex = 91;
			this.radioInputChangesTo.Tag = "InputChangesTo";
			this.radioInputChangesTo.UseVisualStyleBackColor = false;
			this.radioInputChangesTo.Click += new System.EventHandler(this.RadioButton_clicked);
			// 
			// listInputs
			// 
			this.listInputs.Location = new System.Drawing.Point(40, 141);
			this.listInputs.Name = "listInputs";
			this.listInputs.Size = new System.Drawing.Size(121, 21);
			this.listInputs.TabIndex = 92;
			this.listInputs.Text = "comboBox1";
			this.listInputs.SelectedIndexChanged += new System.EventHandler(this.listInputs_selectionChange);
			// 
			// Outputs_comboBox
			// 
			this.Outputs_comboBox.Location = new System.Drawing.Point(8, 80);
			this.Outputs_comboBox.Name = "Outputs_comboBox";
			this.Outputs_comboBox.Size = new System.Drawing.Size(160, 21);
			this.Outputs_comboBox.TabIndex = 93;
			this.Outputs_comboBox.SelectedIndexChanged += new System.EventHandler(this.OutputCombo_selectedIndexChanged);
			// 
			// EventsControl
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.Outputs_comboBox);
			this.Controls.Add(this.listInputs);
			this.Controls.Add(this.lblInputChangesTo);
			this.Controls.Add(this.radioInputChangesTo);
			this.Controls.Add(this.lblMute);
			this.Controls.Add(this.radioMute);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblSurround);
			this.Controls.Add(this.lblVolume);
			this.Controls.Add(this.lblPwrOff);
			this.Controls.Add(this.lblPwrOn);
			this.Controls.Add(this.radioSurround);
			this.Controls.Add(this.radioVolume);
			this.Controls.Add(this.radioOff);
			this.Controls.Add(this.radioOn);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureOff);
			this.Controls.Add(this.pictureOn);
			this.Name = "EventsControl";
			this.Size = new System.Drawing.Size(240, 325);
			this.Load += new System.EventHandler(this.LoadEventsControl);
			((System.ComponentModel.ISupportInitialize)(this.pictureOff)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureOn)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Starts on volume, matching radioVolume.Checked set at the end of loading.
        /// </summary>
        private CURRENT_BUTTON_CHOICE m_CurrentButtonChoice = CURRENT_BUTTON_CHOICE.VolumeChanges;

        private void LoadEventsControl(object sender, System.EventArgs e)
		{
            // Inputs must be loaded before LoadInputs reads m_driver.Inputs.
            m_driver.EnsureInputsLoaded();
            LoadInputs();

            foreach( OutputConnectionInfo child in m_driver.OutputInfoArray )
            {
                if( child.AudioConnection != null )
                {
                    Outputs_comboBox.Items.Add( child );
                }
            }

            if( Outputs_comboBox.Items.Count > 0 )
            {
                // Setting the index raises OutputCombo_selectedIndexChanged, but m_AllInitialized
                // is still false, so only the explicit SetCurrentOutputChoice call below records
                // the output.
                Outputs_comboBox.SelectedIndex = 0;
            }

            // With one audio output the combo is hidden, yet its first item stays selected and
            // still sets the output choice.
            Outputs_comboBox.Visible = (m_driver.AudioOutputCount > 1);

            m_AllInitialized = true;
            SetCurrentOutputChoice();
            radioVolume.Checked = true;
            UpdateEventScreen();
        }

        private void LoadInputs()
        {
            if( m_driver.HasMultipleInputs )
            {
                foreach( DictionaryEntry item in m_driver.Inputs )
                {
                    DriverConnection drivercon = item.Value as DriverConnection;
                    listInputs.Items.Add( drivercon.Name );
                }
                // This raises listInputs_selectionChange, which UpdateEventScreen ignores until
                // loading has finished.
                listInputs.SelectedIndex = 0;
            }
            else
            {
                // With a single input the input-change option cannot be chosen, so the
                // InputChangesTo case is never reached.
                listInputs.Enabled = false;
                radioInputChangesTo.Enabled = false;
                lblInputChangesTo.Enabled = false;
            }
        }

        private void listInputs_selectionChange(object sender, EventArgs e)
        {
            UpdateEventScreen();
        }

        private void UpdateEventScreen() 
		{
            if( m_AllInitialized )
            {
                Event Event = Event.VOLUME_LEVEL_CHANGED;
                // The input combo is usable only while the input-change option is chosen.
                listInputs.Enabled = (m_CurrentButtonChoice == CURRENT_BUTTON_CHOICE.InputChangesTo);
                switch( m_CurrentButtonChoice )
                {
                    case CURRENT_BUTTON_CHOICE.PowerOn:
                        Event = Event.ON;
                        break;

                    case CURRENT_BUTTON_CHOICE.PowerOff:
                        Event = Event.OFF;
                        break;

                    case CURRENT_BUTTON_CHOICE.InputChangesTo:
                        string inputsTitle = listInputs.SelectedItem.ToString();
                        DriverConnection drivercon = m_driver.Inputs[inputsTitle] as DriverConnection;
                        // Output ID 2003 and input ID 1005 give 1500 + 3 * 100 + 5 = 1805.
                        Event = (Event) (1500 + m_CurrentOutputChoice * 100 + (drivercon.ID % 1000));
                        break;

                    case CURRENT_BUTTON_CHOICE.VolumeChanges:
                        // Output ID 2003 gives 600 + 3 = 603; mute and surround use the same
                        // scheme with bases 1100 and 500.
                        Event = (Event)(600 + m_CurrentOutputChoice );
                        break;

                    case CURRENT_BUTTON_CHOICE.MuteChanges:
                        Event = (Event)(1100 + m_CurrentOutputChoice );
                        break;

                    case CURRENT_BUTTON_CHOICE.SurroundSoundChanges:
                        Event = (Event)(500 + m_CurrentOutputChoice );
                        break;
                }

                if( EventItemChanged != null )
                {
                    // Listeners are told only when the computed number maps to a driver event;
                    // otherwise nothing is raised.
                    DriverEvent driverEvent = m_driver.Events[ (int) Event ];
                    if( driverEvent != null )
                    {
                        EventItemChanged( driverEvent.ID, driverEvent.RawDescription );
                    }
                }
            }
		}

		#region IEventControl Interface implementation

		public event EventItemChangedEventHandler EventItemChanged;

		#endregion

        private void RadioButton_clicked( object sender, EventArgs e )
        {
            // The tags "MuteChanged" and "SurroundSound" differ from the enum member names; an
            // unmatched tag leaves the choice as it was but still refreshes the screen.
            string strTag = ( sender as C4Button ).Tag.ToString();
            switch( strTag )
            {
                case "PowerOn":
                    m_CurrentButtonChoice = CURRENT_BUTTON_CHOICE.PowerOn;
                    break;

                case "PowerOff":
                    m_CurrentButtonChoice = CURRENT_BUTTON_CHOICE.PowerOff;
                    break;

                case "InputChangesTo":
                    m_CurrentButtonChoice = CURRENT_BUTTON_CHOICE.InputChangesTo;
                    break;

                case "VolumeChanges":
                    m_CurrentButtonChoice = CURRENT_BUTTON_CHOICE.VolumeChanges;
                    break;

                case "MuteChanged":
                    m_CurrentButtonChoice = CURRENT_BUTTON_CHOICE.MuteChanges;
                    break;

                case "SurroundSound":
                    m_CurrentButtonChoice = CURRENT_BUTTON_CHOICE.SurroundSoundChanges;
                    break;
            }

            UpdateEventScreen();
        }

        private void OutputCombo_selectedIndexChanged( object sender, EventArgs e )
        {
            // Selection changes made while the combo is filled during loading are ignored.
            if( m_AllInitialized )
            {
                SetCurrentOutputChoice();
                UpdateEventScreen();
            }
        }

        private void SetCurrentOutputChoice()
        {
            if( m_AllInitialized )
            {
                OutputConnectionInfo conInfo = Outputs_comboBox.SelectedItem as OutputConnectionInfo;
                if( conInfo != null )
                {
                    // Only the last three digits of the ID are kept, e.g. 2003 becomes 3; if
                    // nothing is selected the previous choice stays.
                    m_CurrentOutputChoice = conInfo.AudioConnection.ID % 1000;
                }
            }
        }

        private enum CURRENT_BUTTON_CHOICE
        {
            PowerOn,
            PowerOff,
            InputChangesTo,
            VolumeChanges,
            MuteChanges,
            SurroundSoundChanges,
            /// <summary>
            /// An alias with the same value as VolumeChanges.
            /// </summary>
            Default = VolumeChanges
        }
    }
}
