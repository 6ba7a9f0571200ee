/*
 * Edits the media part of a settings panel: the chosen media item, shuffle, repeat and volume. The
 * MediaSettings getter builds a new snapshot from the controls. The setter loads a snapshot back
 * while Initializing is raised. SetMediaInfo is the one place that shows the media and decides
 * which controls are usable. The volume bar and number box mirror each other through paired
 * handlers. User edits, including picking media from BrowseMediaForm, end in FireSettingsChanged.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Designer.Controls;
using Quasario.Client;

namespace fenmelia
{
	/// <summary>
	/// Summary description for MediaControl.
	/// </summary>
	public class MediaControl : fenmelia.ControlBase
	{
        private System.Windows.Forms.CheckBox m_shuffleCheck;
        private System.Windows.Forms.GroupBox m_volumeGroup;
        private System.Windows.Forms.PictureBox m_pictureBox;
        private System.Windows.Forms.Label m_typeLabel;
        private System.Windows.Forms.CheckBox m_repeatCheck;
        private System.Windows.Forms.Button m_browseMediaButton;
        private System.Windows.Forms.Label m_nameLabel;
        private System.Windows.Forms.NumericUpDown m_volumeBox;
        private System.Windows.Forms.TrackBar m_volumeBar;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// A new dialog is created on every browse click, and this field keeps the latest one.
        /// </summary>
        private BrowseMediaForm m_browseMediaDlg = null;
        private roomdevice.Driver m_room;
        /// <summary>
        /// The currently chosen media, or null when none is chosen. The getter returns it as is.
        /// </summary>
        private Quasario.Designer.Controls.MediaInfo m_mediaInfo;

		public MediaControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
            this.m_shuffleCheck = new System.Windows.Forms.CheckBox();
            this.m_volumeGroup = new System.Windows.Forms.GroupBox();
            this.m_volumeBox = new System.Windows.Forms.NumericUpDown();
            this.m_volumeBar = new System.Windows.Forms.TrackBar();
            this.m_pictureBox = new System.Windows.Forms.PictureBox();
            this.m_typeLabel = new System.Windows.Forms.Label();
            this.m_repeatCheck = new System.Windows.Forms.CheckBox();
            this.m_browseMediaButton = new System.Windows.Forms.Button();
            this.m_nameLabel = new System.Windows.Forms.Label();
            this.m_clientPanel.SuspendLayout();
            this.m_volumeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_volumeBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_volumeBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_clientPanel
            // 
            this.m_clientPanel.Controls.Add(this.m_repeatCheck);
            this.m_clientPanel.Controls.Add(this.m_shuffleCheck);
            this.m_clientPanel.Controls.Add(this.m_volumeGroup);
            this.m_clientPanel.Controls.Add(this.m_browseMediaButton);
            this.m_clientPanel.Controls.Add(this.m_nameLabel);
            this.m_clientPanel.Controls.Add(this.m_pictureBox);
            this.m_clientPanel.Controls.Add(this.m_typeLabel);
            // 
            // m_shuffleCheck
            // 
            this.m_shuffleCheck.BackColor = System.Drawing.Color.White;
            this.m_shuffleCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_shuffleCheck.Location = new System.Drawing.Point(32, 172);
            this.m_shuffleCheck.Name = "m_shuffleCheck";
            this.m_shuffleCheck.Size = new System.Drawing.Size(64, 24);
            this.m_shuffleCheck.TabIndex = 24;
            this.m_shuffleCheck.Text = "Shuffle";
            this.m_shuffleCheck.UseVisualStyleBackColor = false;
            this.m_shuffleCheck.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // m_volumeGroup
            // 
            this.m_volumeGroup.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_volumeGroup.BackColor = System.Drawing.Color.White;
            this.m_volumeGroup.Controls.Add(this.m_volumeBox);
            this.m_volumeGroup.Controls.Add(this.m_volumeBar);
            this.m_volumeGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_volumeGroup.Location = new System.Drawing.Point(5, 203);
            this.m_volumeGroup.Name = "m_volumeGroup";
            this.m_volumeGroup.Size = new System.Drawing.Size(180, 61);
            this.m_volumeGroup.TabIndex = 23;
            this.m_volumeGroup.TabStop = false;
            this.m_volumeGroup.Text = "Volume";
            // 
            // m_volumeBox
            // 
            this.m_volumeBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_volumeBox.BackColor = System.Drawing.Color.White;
            this.m_volumeBox.Location = new System.Drawing.Point(128, 24);
            this.m_volumeBox.Name = "m_volumeBox";
            this.m_volumeBox.Size = new System.Drawing.Size(40, 20);
            this.m_volumeBox.TabIndex = 22;
            this.m_volumeBox.ValueChanged += new System.EventHandler(this.OnVolumeBoxValueChanged);
            this.m_volumeBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnVolumeBoxKeyUp);
            // 
            // m_volumeBar
            // 
            this.m_volumeBar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_volumeBar.AutoSize = false;
            this.m_volumeBar.LargeChange = 10;
            this.m_volumeBar.Location = new System.Drawing.Point(8, 16);
            this.m_volumeBar.Maximum = 100;
            this.m_volumeBar.Name = "m_volumeBar";
            this.m_volumeBar.Size = new System.Drawing.Size(120, 32);
            this.m_volumeBar.TabIndex = 21;
            this.m_volumeBar.TickFrequency = 10;
            this.m_volumeBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.m_volumeBar.ValueChanged += new System.EventHandler(this.OnVolumeBarChanged);
            // 
            // m_pictureBox
            // 
            this.m_pictureBox.BackColor = System.Drawing.Color.White;
            this.m_pictureBox.Location = new System.Drawing.Point(64, 36);
            this.m_pictureBox.Name = "m_pictureBox";
            this.m_pictureBox.Size = new System.Drawing.Size(64, 64);
            this.m_pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_pictureBox.TabIndex = 20;
            this.m_pictureBox.TabStop = false;
            // 
            // m_typeLabel
            // 
            this.m_typeLabel.BackColor = System.Drawing.Color.White;
            this.m_typeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_typeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_typeLabel.Location = new System.Drawing.Point(21, 16);
            this.m_typeLabel.Name = "m_typeLabel";
            this.m_typeLabel.Size = new System.Drawing.Size(148, 17);
            this.m_typeLabel.TabIndex = 19;
            this.m_typeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_repeatCheck
            // 
            this.m_repeatCheck.BackColor = System.Drawing.Color.White;
            this.m_repeatCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_repeatCheck.Location = new System.Drawing.Point(104, 172);
            this.m_repeatCheck.Name = "m_repeatCheck";
            this.m_repeatCheck.Size = new System.Drawing.Size(64, 24);
            this.m_repeatCheck.TabIndex = 25;
            this.m_repeatCheck.Text = "Repeat";
            this.m_repeatCheck.UseVisualStyleBackColor = false;
            this.m_repeatCheck.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // m_browseMediaButton
            // 
            this.m_browseMediaButton.BackColor = System.Drawing.SystemColors.Control;
            this.m_browseMediaButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_browseMediaButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_browseMediaButton.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_browseMediaButton.Location = new System.Drawing.Point(47, 137);
            this.m_browseMediaButton.Name = "m_browseMediaButton";
            this.m_browseMediaButton.Size = new System.Drawing.Size(96, 24);
            this.m_browseMediaButton.TabIndex = 22;
            this.m_browseMediaButton.Text = "Choose Media...";
            this.m_browseMediaButton.UseVisualStyleBackColor = false;
            this.m_browseMediaButton.Click += new System.EventHandler(this.OnClickBrowseMedia);
            // 
            // m_nameLabel
            // 
            this.m_nameLabel.BackColor = System.Drawing.Color.White;
            this.m_nameLabel.Location = new System.Drawing.Point(8, 100);
            this.m_nameLabel.Name = "m_nameLabel";
            this.m_nameLabel.Size = new System.Drawing.Size(176, 28);
            this.m_nameLabel.TabIndex = 21;
            this.m_nameLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // MediaControl
            // 
            this.Heading = "Media";
            this.Name = "MediaControl";
            this.m_clientPanel.ResumeLayout(false);
            this.m_volumeGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_volumeBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_volumeBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        public MediaSettings MediaSettings
        {
            get
            {
                // Volume is read from the number box. The box has no decimal places, so converting
                // it gives a whole number.
                return new MediaSettings
                {
                    Enabled = this.Checked,
                    MediaInfo = m_mediaInfo,
                    Shuffle = m_shuffleCheck.Checked,
                    Repeat = m_repeatCheck.Checked,
                    VolumeLevel = Convert.ToInt32(m_volumeBox.Value)
                };
            }
            set
            {
                // Raised while the setter's own assignments trigger change handlers that call
                // FireSettingsChanged.
                this.Initializing = true;
                try
                {
                    this.Checked = value.Enabled;
                    // This must come before the check boxes are set, because SetMediaInfo unchecks
                    // them.
                    this.SetMediaInfo(value.MediaInfo);
                    m_shuffleCheck.Checked = value.Shuffle;
                    m_repeatCheck.Checked = value.Repeat;
                    // The box keeps its default 0–100 range, so a level outside that range throws
                    // here. Any throw in this block skips the remaining assignments.
                    m_volumeBox.Value = (decimal)value.VolumeLevel;
                }
                catch ( Exception )
                {
                    //ignore
                }
                // This line is reached on both paths because the catch swallows every exception.
                this.Initializing = false;
            }
        }

        /// <summary>
        /// Everything is first reset to the no-media state, and controls are then re-enabled only
        /// for a non-null info. For example, a MediaType of "MOVIE" gets the label "Movie", an
        /// enabled volume group, and hidden, unchecked shuffle and repeat boxes.
        /// </summary>
        private void SetMediaInfo(Quasario.Designer.Controls.MediaInfo info)
        {
            m_mediaInfo = info;
            m_volumeGroup.Enabled = false;
            m_shuffleCheck.Enabled = m_shuffleCheck.Checked = false;
            m_repeatCheck.Enabled = m_repeatCheck.Checked = false;

            m_pictureBox.Image = null;
            m_typeLabel.Text = "";
            m_nameLabel.Text = "";
            if (m_mediaInfo != null)
			{
				m_volumeGroup.Enabled = true;
				m_nameLabel.Text = m_mediaInfo.Name;
				m_pictureBox.Image = m_mediaInfo.Image;
				m_typeLabel.Text = GetMediaTypeString( m_mediaInfo.MediaType );


                // Only ALBUM, PLAYLIST and SONG enable and show shuffle and repeat.
                if (m_mediaInfo.MediaType == "ALBUM" ||
                    m_mediaInfo.MediaType == "PLAYLIST" ||
                    m_mediaInfo.MediaType == "SONG")
                {
                    m_shuffleCheck.Enabled = true;
                    m_repeatCheck.Enabled = true;
                    m_shuffleCheck.Visible = true;
                    m_repeatCheck.Visible = true;
                }
                else
                {
                    m_shuffleCheck.Enabled = m_shuffleCheck.Checked = false;
                    m_repeatCheck.Enabled = m_repeatCheck.Checked = false;
                    m_shuffleCheck.Visible = m_shuffleCheck.Checked = false;
                    m_repeatCheck.Visible = m_repeatCheck.Checked = false;
                }
			}
        }

		/// <summary>
		/// Turns known media type codes into display text. Any other code is returned unchanged, so
		/// "PLAYLIST" is shown as "PLAYLIST". A null type gets null back.
		/// </summary>
		private string GetMediaTypeString( string type )
		{
			string typeStr = "";
			switch( type )
			{
				case ( "ALBUM" ) :
					typeStr = "Album";
					break;
				case ( "MOVIE" ) :
					typeStr = "Movie";
					break;
				case ( "SONG" ) :
					typeStr = "Song";
					break;
				case ( "BROADCAST_VIDEO" ) :
					typeStr = "Broadcast Video";
					break;
				case ( "BROADCAST_AUDIO" ) :
					typeStr = "Broadcast Audio";
					break;
				default :
					typeStr = type;
					break;
			}
			return typeStr;
		}

        /// <summary>
        /// The bar's 0–100 range matches the box's. Setting the box runs OnVolumeBoxValueChanged,
        /// which finds the bar already equal, so the two handlers stop after one round.
        /// </summary>
        private void OnVolumeBarChanged(object sender, System.EventArgs e)
        {
            int newValue = m_volumeBar.Value;
            if (m_volumeBox.Value != newValue)
            {
                m_volumeBox.Value = newValue;
            }
        }

        private void OnVolumeBoxValueChanged(object sender, System.EventArgs e)
        {
            // Only the box handler fires settings, so a drag on the bar reports once, through the
            // box.
            int newValue = Convert.ToInt32(m_volumeBox.Value);
            if (m_volumeBar.Value != newValue)
            {
                m_volumeBar.Value = newValue;
            }
            FireSettingsChanged();
        }

        private void OnVolumeBoxKeyUp(object sender, KeyEventArgs e)
        {
            // Runs the shared validation on the typed text, then re-runs the value handler so the
            // bar and listeners get the typed value.
            fenmelia.ControlBase.ValidateNumericUpDown(sender as NumericUpDown);
            OnVolumeBoxValueChanged(sender, e);
        }


        private void OnClickBrowseMedia(object sender, System.EventArgs e)
        {
            m_browseMediaDlg = new BrowseMediaForm();

            ArrayList rooms = C4System.Instance.ItemManager.GetRoomsInItem(C4System.Instance.SystemRoot);
            m_room=null;
            // Only the first room's driver is taken. m_room stays null when there are no rooms.
            foreach (Quasario.Client.Room room in rooms)
            {
                m_room = room.Driver as roomdevice.Driver;
                break;
            }

            // Only OK applies the choice. Cancel keeps the current media.
            if( m_browseMediaDlg.ShowDialog() == DialogResult.OK )
            {
                SetMediaInfo(m_browseMediaDlg.MediaInfo);
                FireSettingsChanged();
            }
        }

        private void OnCheckChanged(object sender, System.EventArgs e)
        {
            FireSettingsChanged();
        }
	}
}
