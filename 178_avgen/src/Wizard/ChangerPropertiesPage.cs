/*
 * Lets the user view and edit a disc changer's capabilities on a wizard page.
 * OnBeforePageDisplayed loads the driver's capability strings into the controls.
 * OnValidateArguments writes them back to the driver as capabilities, media count, media type
 * flags and command macros, and registers a fixed set of command codes. The two CheckedChanged
 * handlers keep Direct Disc Access and Discrete Disc Buttons from both being checked. Values are
 * stored as "True"/"False" strings and read back with bool.Parse, so both sides must keep the same
 * capability keys.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace av_gen.Wizard
{
	/// <summary>
	/// Summary description for ChangerPropertiesPage.
	/// </summary>
	public class ChangerPropertiesPage : PropertiesPage
	{
		#region Designer stuff

		private System.Windows.Forms.CheckBox m_playCDsCheckBox;
		private System.Windows.Forms.CheckBox m_playDVDsCheckBox;
		private System.Windows.Forms.CheckBox m_directTrackAccessCheckBox;
		private System.Windows.Forms.CheckBox m_directDiscAccessCheckBox;
		/// <summary>
		/// Allows 1 to 1000 discs, as set in InitializeComponent; its Maximum is also the upper
		/// bound of the SET_DISC_ removal loop in OnValidateArguments.
		/// </summary>
		private System.Windows.Forms.NumericUpDown m_mediaCountUpDown;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// When checked, OnValidateArguments adds one SET_DISC_n macro per disc; it cannot stay
		/// checked together with Direct Disc Access.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox_DiscreteDiscButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region Constructors

		/// <summary>
		/// Chains to the driver constructor with a null driver; the page methods read this.Driver,
		/// so they need a driver to run.
		/// </summary>
		public ChangerPropertiesPage() : this( null )
		{
		}

		public ChangerPropertiesPage( Driver driver ) : base( driver )
		{
			InitializeComponent();
		}

		#endregion

		#region Cleanup



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.m_playCDsCheckBox = new System.Windows.Forms.CheckBox();
			this.m_playDVDsCheckBox = new System.Windows.Forms.CheckBox();
			this.m_directTrackAccessCheckBox = new System.Windows.Forms.CheckBox();
			this.m_directDiscAccessCheckBox = new System.Windows.Forms.CheckBox();
			this.m_mediaCountUpDown = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.checkBox_DiscreteDiscButton = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.m_mediaCountUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// m_playCDsCheckBox
			// 
			this.m_playCDsCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.m_playCDsCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.m_playCDsCheckBox.Location = new System.Drawing.Point(32, 368);
			this.m_playCDsCheckBox.Name = "m_playCDsCheckBox";
			this.m_playCDsCheckBox.Size = new System.Drawing.Size(168, 24);
			this.m_playCDsCheckBox.TabIndex = 11;
			this.m_playCDsCheckBox.Text = "Can Play CDs";
			// 
			// m_playDVDsCheckBox
			// 
			this.m_playDVDsCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.m_playDVDsCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.m_playDVDsCheckBox.Location = new System.Drawing.Point(32, 328);
			this.m_playDVDsCheckBox.Name = "m_playDVDsCheckBox";
			this.m_playDVDsCheckBox.Size = new System.Drawing.Size(144, 24);
			this.m_playDVDsCheckBox.TabIndex = 10;
			this.m_playDVDsCheckBox.Text = "Can Play DVDs";
			// 
			// m_directTrackAccessCheckBox
			// 
			this.m_directTrackAccessCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.m_directTrackAccessCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.m_directTrackAccessCheckBox.Location = new System.Drawing.Point(32, 264);
			this.m_directTrackAccessCheckBox.Name = "m_directTrackAccessCheckBox";
			this.m_directTrackAccessCheckBox.Size = new System.Drawing.Size(184, 24);
			this.m_directTrackAccessCheckBox.TabIndex = 9;
			this.m_directTrackAccessCheckBox.Text = "Direct Track Access";
			// 
			// m_directDiscAccessCheckBox
			// 
			this.m_directDiscAccessCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.m_directDiscAccessCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.m_directDiscAccessCheckBox.Location = new System.Drawing.Point(32, 152);
			this.m_directDiscAccessCheckBox.Name = "m_directDiscAccessCheckBox";
			this.m_directDiscAccessCheckBox.Size = new System.Drawing.Size(184, 24);
			this.m_directDiscAccessCheckBox.TabIndex = 8;
			this.m_directDiscAccessCheckBox.Text = "Direct Disc Access";
			this.m_directDiscAccessCheckBox.CheckedChanged += new System.EventHandler(this.m_directDiscAccessCheckBox_CheckedChanged);
			// 
			// m_mediaCountUpDown
			// 
			this.m_mediaCountUpDown.Location = new System.Drawing.Point(184, 105);
			this.m_mediaCountUpDown.Maximum = new System.Decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.m_mediaCountUpDown.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_mediaCountUpDown.Name = "m_mediaCountUpDown";
			this.m_mediaCountUpDown.TabIndex = 7;
			this.m_mediaCountUpDown.Value = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(32, 107);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(142, 22);
			this.label1.TabIndex = 12;
			this.label1.Text = "Number of Discs:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(64, 176);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(360, 23);
			this.label2.TabIndex = 13;
			this.label2.Text = "Discs can be individually selected";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(64, 288);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(360, 23);
			this.label3.TabIndex = 14;
			this.label3.Text = "Tracks can be individually selected";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(64, 232);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(360, 23);
			this.label4.TabIndex = 16;
			this.label4.Text = "Discs can be selected with a single button";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBox_DiscreteDiscButton
			// 
			this.checkBox_DiscreteDiscButton.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_DiscreteDiscButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.checkBox_DiscreteDiscButton.Location = new System.Drawing.Point(32, 208);
			this.checkBox_DiscreteDiscButton.Name = "checkBox_DiscreteDiscButton";
			this.checkBox_DiscreteDiscButton.Size = new System.Drawing.Size(208, 24);
			this.checkBox_DiscreteDiscButton.TabIndex = 15;
			this.checkBox_DiscreteDiscButton.Text = "Discrete Disc Buttons";
			this.checkBox_DiscreteDiscButton.CheckedChanged += new System.EventHandler(this.checkBox_DiscreteDiscButton_CheckedChanged);
			// 
			// ChangerPropertiesPage
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.label4);
			this.Controls.Add(this.checkBox_DiscreteDiscButton);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_playCDsCheckBox);
			this.Controls.Add(this.m_playDVDsCheckBox);
			this.Controls.Add(this.m_directTrackAccessCheckBox);
			this.Controls.Add(this.m_directDiscAccessCheckBox);
			this.Controls.Add(this.m_mediaCountUpDown);
			this.Name = "ChangerPropertiesPage";
			this.Controls.SetChildIndex(this.m_mediaCountUpDown, 0);
			this.Controls.SetChildIndex(this.m_directDiscAccessCheckBox, 0);
			this.Controls.SetChildIndex(this.m_directTrackAccessCheckBox, 0);
			this.Controls.SetChildIndex(this.m_playDVDsCheckBox, 0);
			this.Controls.SetChildIndex(this.m_playCDsCheckBox, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.checkBox_DiscreteDiscButton, 0);
			this.Controls.SetChildIndex(this.label4, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_mediaCountUpDown)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region Property Page Methods

		/// <summary>
		/// The page is being displayed.  We should initialize our controls.
		/// </summary>
		public override void OnBeforePageDisplayed()
		{
			// Update the UI
			if ( this.Driver.HasCapability( "media_count" ) )
			{
				// int.Parse throws on non-numeric text, and NumericUpDown throws when the value
				// falls outside 1..1000.
				m_mediaCountUpDown.Value = int.Parse( this.Driver.GetCapability( "media_count" ) );
			}
			if ( this.Driver.HasCapability( "has_direct_disk_access" ) )
			{
				// bool.Parse accepts the "True"/"False" text that OnValidateArguments stores
				// (case-insensitive) and throws FormatException on anything else.
				m_directDiscAccessCheckBox.Checked = bool.Parse( this.Driver.GetCapability( "has_direct_disk_access" ) );
			}
			if ( this.Driver.HasCapability( "has_direct_track_access" ) )
			{
				m_directTrackAccessCheckBox.Checked = bool.Parse( this.Driver.GetCapability( "has_direct_track_access" ) );
			}
			if ( this.Driver.HasCapability( "has_discrete_disc_button" ) )
			{
				// Setting Checked fires the CheckedChanged handlers, so load order matters: if
				// both disc settings are stored as True, disc access is checked first, then this
				// line makes the discrete handler show the warning and uncheck the discrete
				// button.
				checkBox_DiscreteDiscButton.Checked = bool.Parse( this.Driver.GetCapability( "has_discrete_disc_button" ) );
			}
			if ( this.Driver.HasCapability( "can_play_dvd" ) )
			{
				m_playDVDsCheckBox.Checked = bool.Parse( this.Driver.GetCapability( "can_play_dvd" ) );
			}
			if ( this.Driver.HasCapability( "can_play_cd" ) )
			{
				m_playCDsCheckBox.Checked = bool.Parse( this.Driver.GetCapability( "can_play_cd" ) );
			}

			// The base call runs only after every control has been filled.
			base.OnBeforePageDisplayed ();
		}

		/// <summary>
		/// Copies the page's state into the driver. It first adds the fixed navigation, transport,
		/// keypad and symbol codes whatever is checked, and always returns true, so this page never
		/// holds the wizard back.
		/// </summary>
		public override bool OnValidateArguments(bool exiting)
		{
			// Set the codes for our device type.
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.UpArrow, "Up" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.DownArrow, "Down" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.LeftArrow, "Left" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.RightArrow, "Right" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Enter, "Enter" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Menu, "Menu" ), false );

			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Play, "Play" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Stop, "Stop" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Pause, "Pause" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.SkipForward, "Skip Forward" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.SkipReverse, "Skip Reverse" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.ScanForward, "Scan Forward" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.ScanReverse, "Scan Reverse" ), false );

			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.TVVideo, "TV/Video" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Recall, "Recall" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Info, "Info" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Cancel, "Cancel" ), false );

			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Number0, "Number 0" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Number1, "Number 1" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Number2, "Number 2" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Number3, "Number 3" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Number4, "Number 4" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Number5, "Number 5" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Number6, "Number 6" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Number7, "Number 7" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Number8, "Number 8" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Number9, "Number 9" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Dash, "-" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Asterisk, "*" ), false );
			this.Driver.AddCommandCode( new CommandCode( CommandCodeId.Pound, "#" ), false );


			// The cast is exact because the control allows no decimal places.
			this.Driver.MediaCount = (int)m_mediaCountUpDown.Value;

			// Clears the flags before OR-ing so that flags from an earlier pass don't linger; with
			// both boxes checked the result is Movie | Music.
			this.Driver.MediaTypes = Quasario.Designer.Interfaces.MediaTypes.None;
			if ( m_playDVDsCheckBox.Checked == true )
			{
				this.Driver.MediaTypes |= Quasario.Designer.Interfaces.MediaTypes.Movie;
			}
			if ( m_playCDsCheckBox.Checked == true )
			{
				this.Driver.MediaTypes |= Quasario.Designer.Interfaces.MediaTypes.Music;
			}

			// bool.ToString writes "True" or "False", which is the form OnBeforePageDisplayed
			// parses.
			this.Driver.AddCapability( "has_direct_disk_access", m_directDiscAccessCheckBox.Checked.ToString() );
			this.Driver.AddCapability( "has_direct_track_access", m_directTrackAccessCheckBox.Checked.ToString() );
			this.Driver.AddCapability( "can_play_dvd", m_playDVDsCheckBox.Checked.ToString() );
			this.Driver.AddCapability( "can_play_cd", m_playCDsCheckBox.Checked.ToString() );
			this.Driver.AddCapability( "has_discrete_disc_button", checkBox_DiscreteDiscButton.Checked.ToString() );

			// Each macro is either added or removed, so validating again after a change leaves
			// only the macros that match the current checkboxes.
			if ( m_directDiscAccessCheckBox.Checked == true )
			{
				CommandCodeMacro macro = new CommandCodeMacro("GO_TO_DISC");
				macro.DisplayName = MacroNames.GetDisplayName( macro.Name );
				this.Driver.AddCommandMacro( macro, false );
			}
			else
			{
				this.Driver.RemoveCommandMacro("GO_TO_DISC");
			}

			if ( checkBox_DiscreteDiscButton.Checked == true )
			{
				// Runs i from 1 to MediaCount inclusive; with 3 discs it adds SET_DISC_1,
				// SET_DISC_2 and SET_DISC_3.
				for (int i=1; i<this.Driver.MediaCount+1; i++)
				{
					CommandCodeMacro macro = new CommandCodeMacro("SET_DISC_"+i);
					macro.DisplayName = @"Select disc "+i;
					this.Driver.AddCommandMacro( macro, false );
				}
			}
			// Disc macros above the current count, or all of them when the box is unchecked, are dropped.
			for (int i = checkBox_DiscreteDiscButton.Checked ? this.Driver.MediaCount+1 : 1; i <= (int)m_mediaCountUpDown.Maximum; i++)
			{
				// With 3 discs and the box checked, this removes SET_DISC_4 through SET_DISC_1000;
				// with the box unchecked, it removes SET_DISC_1 through SET_DISC_1000.
				this.Driver.RemoveCommandMacro("SET_DISC_"+i);
			}

			if ( m_directTrackAccessCheckBox.Checked == true )
			{
				CommandCodeMacro macro = new CommandCodeMacro("GO_TO_TRACK");
				macro.DisplayName = MacroNames.GetDisplayName( macro.Name );
				this.Driver.AddCommandMacro( macro, false );
			}
			else
			{
				this.Driver.RemoveCommandMacro("GO_TO_TRACK");
			}

			// The combined disc-and-track macro exists only while both access checkboxes are
			// checked, and is removed when either is cleared.
			if ( m_directDiscAccessCheckBox.Checked && m_directTrackAccessCheckBox.Checked )
			{
				CommandCodeMacro macro = new CommandCodeMacro("GO_TO_DISC_TRACK");
				macro.DisplayName = MacroNames.GetDisplayName( macro.Name );
				this.Driver.AddCommandMacro( macro, false );
			}
			else
			{
				this.Driver.RemoveCommandMacro("GO_TO_DISC_TRACK");
			}

			
			
			

			return true;
		}

		#endregion

		private void m_directDiscAccessCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking the box inside its own handler fires CheckedChanged again. On that second
			// call the condition is false, so the handler stops without a second message.
			if (checkBox_DiscreteDiscButton.Checked == true && m_directDiscAccessCheckBox.Checked == true)
			{
				System.Windows.Forms.MessageBox.Show("Can not have both 'Direct Disc Access' and 'Discrete Disc Button' checked.","Driver Wizard",MessageBoxButtons.OK,MessageBoxIcon.Hand);
				m_directDiscAccessCheckBox.Checked = false;
			}
		}

		private void checkBox_DiscreteDiscButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBox_DiscreteDiscButton.Checked == true && m_directDiscAccessCheckBox.Checked == true)
			{
				System.Windows.Forms.MessageBox.Show("Can not have both 'Direct Disc Access' and 'Discrete Disc Button' checked.","Driver Wizard",MessageBoxButtons.OK,MessageBoxIcon.Hand);
				// Undoes the click that caused the conflict and leaves Direct Disc Access as it
				// was. The same re-entry happens as in the disc access handler and ends after one
				// pass.
				checkBox_DiscreteDiscButton.Checked = false;
			}
		}
	}
}
