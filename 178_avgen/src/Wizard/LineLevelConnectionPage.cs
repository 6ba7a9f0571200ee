/*
 * A wizard page where the user picks the audio and video connection classes that one driver
 * connection carries. Each kind has its own checkbox list of built-in classes plus custom classes
 * the user adds. OnBeforePageDisplayed rebuilds both lists and checks the classes the connection
 * already holds, with m_initializing holding back OnCheckChanged while it does so. After that,
 * each check or uncheck edits the connection at once: checking may create the audio or video
 * DriverConnection and add it to the driver, and removing the last class drops it again.
 * OnValidateArguments then creates or refreshes a companion end-point connection whose ID is 7000
 * plus the last three digits of the source ID, unless the driver has a tv, projector or plasma
 * proxy.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Controls;

namespace av_gen.Wizard
{
	/// <summary>
	/// Line Level Connection Page
	/// </summary>
	public class LineLevelConnectionPage : DriverWizardPage
	{
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ListView m_videoList;
		private Quasario.Designer.Controls.DeleteButton m_deleteVideo;
		private Quasario.Designer.Controls.EditButton m_editVideo;
		private Quasario.Designer.Controls.AddButton m_addVideo;
		private System.Windows.Forms.ListView m_audioList;
		private Quasario.Designer.Controls.DeleteButton m_deleteAudio;
		private Quasario.Designer.Controls.EditButton m_editAudio;
		private Quasario.Designer.Controls.AddButton m_addAudio;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Tags of the built-in audio rows. A class found here gets no extra custom row at load,
		/// and its row cannot be edited or deleted. LoadFixedConnectionTypes refills it.
		/// </summary>
		private System.Collections.ArrayList	m_fixedAudioClasses;
		/// <summary>
		/// Same role as m_fixedAudioClasses, for the video list.
		/// </summary>
		private System.Collections.ArrayList	m_fixedVideoClasses;
		
		/// <summary>
		/// The connection being edited. Its AudioConnection and VideoConnection may each be null,
		/// and the handlers below create or drop them as classes are checked or unchecked.
		/// </summary>
		private AudioVideoConnection			m_connection;
		private Driver							m_driver;

		/// <summary>
		/// Supplies the image list shared by both lists and the icon index for each class tag.
		/// </summary>
		private ConnectionImages				m_connectionImages = new ConnectionImages();

		/// <summary>
		/// True while OnBeforePageDisplayed sets check marks, so OnCheckChanged ignores those
		/// changes instead of writing them back into the connection.
		/// </summary>
		private bool							m_initializing = false;

		/// <summary>
		/// Chains to the main constructor with no driver and no connection.
		/// </summary>
		public LineLevelConnectionPage() : this( null, null )
		{
		}

		/// <summary>
		/// InitializeComponent runs first so the lists exist before their image lists are assigned
		/// below.
		/// </summary>
		public LineLevelConnectionPage( Driver driver, AudioVideoConnection connection ) : base( driver )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            m_driver = driver;
			m_fixedAudioClasses = new ArrayList();
			m_fixedVideoClasses = new ArrayList();

            m_connection = connection;

			// Example: an output connection named Zone 1 gives the heading: Define connection
			// types for output "Zone 1".
			Heading = string.Format( "Define connection types for {0} \"{1}\"", connection.IsOutput() ? "output" : "input", connection.Name );

			// Both lists share one image list, so an icon index from GetIndexByType is valid in
			// either list.
			m_audioList.SmallImageList = m_connectionImages.ImageList;
			m_videoList.SmallImageList = m_connectionImages.ImageList;
		}

		/// <summary>
		/// Loads the list of fixed connection types.
		/// </summary>
		/// <remarks>
		/// Fixed connection types are the ones that are displayed with a checkmark and cannot be deleted.
		/// </remarks>
		private void LoadFixedConnectionTypes()
		{
			// Clearing the rows also drops any custom rows added earlier. OnBeforePageDisplayed
			// re-adds only the custom classes the connection actually holds.
			m_fixedAudioClasses.Clear();
			m_audioList.Items.Clear();
			AddConnectionType( "Stereo (RCA)", "STEREO", true );
			AddConnectionType( "Speaker", "SPEAKER", true );
			AddConnectionType( "Multi-Channel RCA", "MULTI_STEREO", true );
			AddConnectionType( "Digital Coax", "DIGITAL_COAX", true );
			AddConnectionType( "Digital Optical", "DIGITAL_OPTICAL", true );
			// These tags must match the tags passed to AddConnectionType above, since later
			// lookups compare them as strings.
			m_fixedAudioClasses.Add( "STEREO" );
			m_fixedAudioClasses.Add( "SPEAKER" );
			m_fixedAudioClasses.Add( "MULTI_STEREO" );
			m_fixedAudioClasses.Add( "DIGITAL_COAX" );
			m_fixedAudioClasses.Add( "DIGITAL_OPTICAL" );

			// Built-in video rows, rebuilt the same way as the audio rows.
			m_fixedVideoClasses.Clear();
			m_videoList.Items.Clear();
			AddConnectionType( "Composite", "COMPOSITE", false );
			AddConnectionType( "S-Video", "SVIDEO", false );
			AddConnectionType( "Component", "COMPONENT", false );
			AddConnectionType( "VGA", "VGA", false );
			AddConnectionType( "DVI", "DVI", false );
			AddConnectionType( "HDMI", "HDMI", false );
			m_fixedVideoClasses.Add( "COMPOSITE" );
			m_fixedVideoClasses.Add( "SVIDEO" );
			m_fixedVideoClasses.Add( "COMPONENT" );
			m_fixedVideoClasses.Add( "VGA" );
			m_fixedVideoClasses.Add( "DVI" );
			m_fixedVideoClasses.Add( "HDMI" );
		}

		/// <summary>
		/// Simple method to add a new connection type to either the audio or video type list.
		/// </summary>
		/// <param name="name">Name to display in the list.</param>
		/// <param name="type">Type of the connection.</param>
		/// <param name="audio">Audio or video list?</param>
		private void AddConnectionType( string name, string type, bool audio )
		{
			// The row shows name, while its Tag keeps the class string stored in the connection.
			// Custom rows use the same string for both.
			ListViewItem item = new ListViewItem( new string[] { name } );
			item.Tag = type;
            // The icon is chosen from the class tag, not from the display name.
            item.ImageIndex = m_connectionImages.GetIndexByType(type);
			if ( audio )
			{
				m_audioList.Items.Add( item );
			}
			else
			{
				m_videoList.Items.Add( item );
			}
		}



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Base disposal runs whether or not components was set.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LineLevelConnectionPage));
			this.label2 = new System.Windows.Forms.Label();
			this.m_videoList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.m_deleteVideo = new Quasario.Designer.Controls.DeleteButton();
			this.m_editVideo = new Quasario.Designer.Controls.EditButton();
			this.m_addVideo = new Quasario.Designer.Controls.AddButton();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_audioList = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.m_deleteAudio = new Quasario.Designer.Controls.DeleteButton();
			this.m_editAudio = new Quasario.Designer.Controls.EditButton();
			this.m_addAudio = new Quasario.Designer.Controls.AddButton();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(88)), ((System.Byte)(120)), ((System.Byte)(152)));
			this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(296, 110);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(210, 16);
			this.label2.TabIndex = 9;
			this.label2.Text = "Video Connections:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_videoList
			// 
			this.m_videoList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_videoList.CheckBoxes = true;
			this.m_videoList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.columnHeader1});
			this.m_videoList.FullRowSelect = true;
			this.m_videoList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.m_videoList.Location = new System.Drawing.Point(296, 136);
			this.m_videoList.Name = "m_videoList";
			this.m_videoList.Size = new System.Drawing.Size(208, 216);
			this.m_videoList.TabIndex = 10;
			this.m_videoList.View = System.Windows.Forms.View.Details;
			this.m_videoList.SelectedIndexChanged += new System.EventHandler(this.m_videoList_SelectedIndexChanged);
			this.m_videoList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnCheckChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 208;
			// 
			// m_deleteVideo
			// 
			this.m_deleteVideo.BackColor = System.Drawing.Color.Transparent;
			this.m_deleteVideo.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_deleteVideo.DisabledImage")));
			this.m_deleteVideo.Enabled = false;
			this.m_deleteVideo.HotImage = ((System.Drawing.Image)(resources.GetObject("m_deleteVideo.HotImage")));
			this.m_deleteVideo.Location = new System.Drawing.Point(452, 384);
			this.m_deleteVideo.Name = "m_deleteVideo";
			this.m_deleteVideo.NormalImage = ((System.Drawing.Image)(resources.GetObject("m_deleteVideo.NormalImage")));
			this.m_deleteVideo.PressedImage = ((System.Drawing.Image)(resources.GetObject("m_deleteVideo.PressedImage")));
			this.m_deleteVideo.Size = new System.Drawing.Size(68, 33);
			this.m_deleteVideo.TabIndex = 13;
			this.m_deleteVideo.Text = "Delete";
			this.m_deleteVideo.Click += new System.EventHandler(this.m_deleteVideo_Click);
			// 
			// m_editVideo
			// 
			this.m_editVideo.BackColor = System.Drawing.Color.Transparent;
			this.m_editVideo.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_editVideo.DisabledImage")));
			this.m_editVideo.Enabled = false;
			this.m_editVideo.HotImage = ((System.Drawing.Image)(resources.GetObject("m_editVideo.HotImage")));
			this.m_editVideo.Location = new System.Drawing.Point(370, 384);
			this.m_editVideo.Name = "m_editVideo";
			this.m_editVideo.NormalImage = ((System.Drawing.Image)(resources.GetObject("m_editVideo.NormalImage")));
			this.m_editVideo.PressedImage = ((System.Drawing.Image)(resources.GetObject("m_editVideo.PressedImage")));
			this.m_editVideo.Size = new System.Drawing.Size(68, 33);
			this.m_editVideo.TabIndex = 12;
			this.m_editVideo.Text = "Edit";
			this.m_editVideo.Click += new System.EventHandler(this.m_editVideo_Click);
			// 
			// m_addVideo
			// 
			this.m_addVideo.BackColor = System.Drawing.Color.Transparent;
			this.m_addVideo.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_addVideo.DisabledImage")));
			this.m_addVideo.HotImage = ((System.Drawing.Image)(resources.GetObject("m_addVideo.HotImage")));
			this.m_addVideo.Location = new System.Drawing.Point(288, 384);
			this.m_addVideo.Name = "m_addVideo";
			this.m_addVideo.NormalImage = ((System.Drawing.Image)(resources.GetObject("m_addVideo.NormalImage")));
			this.m_addVideo.PressedImage = ((System.Drawing.Image)(resources.GetObject("m_addVideo.PressedImage")));
			this.m_addVideo.Size = new System.Drawing.Size(68, 33);
			this.m_addVideo.TabIndex = 11;
			this.m_addVideo.Text = "Add";
			this.m_addVideo.Click += new System.EventHandler(this.m_addVideo_Click);
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(288, 96);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(225, 260);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox2.TabIndex = 8;
			this.pictureBox2.TabStop = false;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(88)), ((System.Byte)(120)), ((System.Byte)(152)));
			this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(24, 110);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(210, 16);
			this.label1.TabIndex = 15;
			this.label1.Text = "Audio Connections:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_audioList
			// 
			this.m_audioList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_audioList.CheckBoxes = true;
			this.m_audioList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.columnHeader2});
			this.m_audioList.FullRowSelect = true;
			this.m_audioList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.m_audioList.Location = new System.Drawing.Point(24, 136);
			this.m_audioList.Name = "m_audioList";
			this.m_audioList.Size = new System.Drawing.Size(208, 216);
			this.m_audioList.TabIndex = 16;
			this.m_audioList.View = System.Windows.Forms.View.Details;
			this.m_audioList.SelectedIndexChanged += new System.EventHandler(this.m_audioList_SelectedIndexChanged);
			this.m_audioList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnCheckChanged);
			// 
			// columnHeader2
			// 
			this.columnHeader2.Width = 208;
			// 
			// m_deleteAudio
			// 
			this.m_deleteAudio.BackColor = System.Drawing.Color.Transparent;
			this.m_deleteAudio.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_deleteAudio.DisabledImage")));
			this.m_deleteAudio.Enabled = false;
			this.m_deleteAudio.HotImage = ((System.Drawing.Image)(resources.GetObject("m_deleteAudio.HotImage")));
			this.m_deleteAudio.Location = new System.Drawing.Point(180, 384);
			this.m_deleteAudio.Name = "m_deleteAudio";
			this.m_deleteAudio.NormalImage = ((System.Drawing.Image)(resources.GetObject("m_deleteAudio.NormalImage")));
			this.m_deleteAudio.PressedImage = ((System.Drawing.Image)(resources.GetObject("m_deleteAudio.PressedImage")));
			this.m_deleteAudio.Size = new System.Drawing.Size(68, 33);
			this.m_deleteAudio.TabIndex = 19;
			this.m_deleteAudio.Text = "Delete";
			this.m_deleteAudio.Click += new System.EventHandler(this.m_deleteAudio_Click);
			// 
			// m_editAudio
			// 
			this.m_editAudio.BackColor = System.Drawing.Color.Transparent;
			this.m_editAudio.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_editAudio.DisabledImage")));
			this.m_editAudio.Enabled = false;
			this.m_editAudio.HotImage = ((System.Drawing.Image)(resources.GetObject("m_editAudio.HotImage")));
			this.m_editAudio.Location = new System.Drawing.Point(98, 384);
			this.m_editAudio.Name = "m_editAudio";
			this.m_editAudio.NormalImage = ((System.Drawing.Image)(resources.GetObject("m_editAudio.NormalImage")));
			this.m_editAudio.PressedImage = ((System.Drawing.Image)(resources.GetObject("m_editAudio.PressedImage")));
			this.m_editAudio.Size = new System.Drawing.Size(68, 33);
			this.m_editAudio.TabIndex = 18;
			this.m_editAudio.Text = "Edit";
			this.m_editAudio.Click += new System.EventHandler(this.m_editAudio_Click);
			// 
			// m_addAudio
			// 
			this.m_addAudio.BackColor = System.Drawing.Color.Transparent;
			this.m_addAudio.DisabledImage = ((System.Drawing.Image)(resources.GetObject("m_addAudio.DisabledImage")));
			this.m_addAudio.HotImage = ((System.Drawing.Image)(resources.GetObject("m_addAudio.HotImage")));
			this.m_addAudio.Location = new System.Drawing.Point(16, 384);
			this.m_addAudio.Name = "m_addAudio";
			this.m_addAudio.NormalImage = ((System.Drawing.Image)(resources.GetObject("m_addAudio.NormalImage")));
			this.m_addAudio.PressedImage = ((System.Drawing.Image)(resources.GetObject("m_addAudio.PressedImage")));
			this.m_addAudio.Size = new System.Drawing.Size(68, 33);
			this.m_addAudio.TabIndex = 17;
			this.m_addAudio.Text = "Add";
			this.m_addAudio.Click += new System.EventHandler(this.m_addAudio_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 96);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(225, 260);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 14;
			this.pictureBox1.TabStop = false;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(16, 360);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(192, 23);
			this.label3.TabIndex = 20;
			this.label3.Text = "Custom Connections:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(288, 360);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(192, 23);
			this.label4.TabIndex = 21;
			this.label4.Text = "Custom Connections:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LineLevelConnectionPage
			// 
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_audioList);
			this.Controls.Add(this.m_deleteAudio);
			this.Controls.Add(this.m_editAudio);
			this.Controls.Add(this.m_addAudio);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_videoList);
			this.Controls.Add(this.m_deleteVideo);
			this.Controls.Add(this.m_editVideo);
			this.Controls.Add(this.m_addVideo);
			this.Controls.Add(this.pictureBox2);
			this.Name = "LineLevelConnectionPage";
			this.Controls.SetChildIndex(this.pictureBox2, 0);
			this.Controls.SetChildIndex(this.m_addVideo, 0);
			this.Controls.SetChildIndex(this.m_editVideo, 0);
			this.Controls.SetChildIndex(this.m_deleteVideo, 0);
			this.Controls.SetChildIndex(this.m_videoList, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.pictureBox1, 0);
			this.Controls.SetChildIndex(this.m_addAudio, 0);
			this.Controls.SetChildIndex(this.m_editAudio, 0);
			this.Controls.SetChildIndex(this.m_deleteAudio, 0);
			this.Controls.SetChildIndex(this.m_audioList, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.label4, 0);
			this.ResumeLayout(false);

		}
        #endregion

        /// <summary>
        /// Load the settings from the driver and set up the UI.
        /// Called just before this wizard page displayed.
        /// </summary>	
        public override void OnBeforePageDisplayed()
        {
			// Set before any row is touched, because clearing and checking rows below would
			// otherwise raise ItemCheck and change the connection.
			m_initializing = true;
			// Rebuilds both lists from scratch on each display.
			LoadFixedConnectionTypes();	

			foreach ( ListViewItem item in m_audioList.Items )
			{
				item.Checked = false;
			}

			foreach ( ListViewItem item in m_videoList.Items )
			{
				item.Checked = false;
			}

            // For each class the connection holds, a row is added if the class is not built-in,
            // then the first row whose Tag equals the class is checked. Example: classes STEREO
            // and ZONE_A check the built-in Stereo row and a new ZONE_A row appended after the
            // five built-ins.
            if ( m_connection.IsAudio() )
            {
				foreach ( string c in m_connection.AudioConnection.Classes )
				{
					if ( !m_fixedAudioClasses.Contains( c ) )
					{
						AddConnectionType( c, c, true );
					}
					foreach ( ListViewItem item in m_audioList.Items )
					{
						if ( c == (string)item.Tag )
						{
							item.Checked = true;
							break;
						}
					}
				}
            }

			// Video classes are matched against the video list in the same way.
			if ( m_connection.IsVideo() )
			{
				foreach ( string c in m_connection.VideoConnection.Classes )
				{
					if ( !m_fixedVideoClasses.Contains( c ) )
					{
						AddConnectionType( c, c, false );
					}
					foreach ( ListViewItem item in m_videoList.Items )
					{
						if ( c == (string)item.Tag )
						{
							item.Checked = true;
							break;
						}
					}
				}
			}

			// Cleared only after every row is set, so later user clicks reach OnCheckChanged.
			m_initializing = false;
			base.OnBeforePageDisplayed();
        }
		#region Validation
        /// <summary>
        /// Validates the arguments entered.  Do not allow the user to change
        /// pages if they entered incorrectly.
        /// </summary>
        /// <param name="exiting">Whether or not the user clicked the Forward button.</param>
        /// <returns>True if arguments are correct and the wizard should continue, False otherwise.</returns>
        public override bool OnValidateArguments(bool exiting)
        {
			//none of these connections can happen if it's a TV, Projector, or Plasma
			DriverConnection hiddenEndpoint = null;
			// Builds at most one end-point, shared by audio and video. The audio side creates it
			// first when it qualifies, and the video side then adds to it.
			if ( m_connection.IsAudio() )
			{
				// No end-point is made when the driver has a tv, projector or plasma proxy.
				if ( !Driver.Proxies.Contains("tv") && 
					!Driver.Proxies.Contains("projector") && 
					!Driver.Proxies.Contains("plasma") )
				{
					// now create the hidden connection for the A/V End Point
					if ( !m_connection.AudioConnection.Hidden && 
						!m_connection.AudioConnection.Consumer && 
						m_connection.AudioConnection.Classes.Count > 0 )
					{
						// The end-point ID keeps only the last three digits of the source ID.
						// Example: audio ID 2015 gives 15 and end-point ID 7015.
						int id = m_connection.AudioConnection.ID % 1000;
						// An existing connection with that ID is reused and refreshed; otherwise a
						// new one is built.
						if ( !Driver.Connections.Contains( (7000 + id ) ) )
						{
							// A new end-point gets the audio connection's name with a suffix and
							// both audio control classes.
							hiddenEndpoint = new DriverConnection( ( 7000 + id ),
								m_connection.AudioConnection.Name + " Audio/Video End-Point",
								ConnectionType.Audio_Video, false,
								m_connection.AudioConnection.Name + " Audio/Video End-Point" );
							hiddenEndpoint.ProxyBindingID = m_connection.AudioConnection.ProxyBindingID;
							hiddenEndpoint.AddClass( "AUDIO_SELECTION" );
							hiddenEndpoint.AddClass( "AUDIO_VOLUME" );
						}
						else
						{
							// A reused end-point gets the current name and binding. The two audio
							// classes are added only if missing, so repeated validation does not
							// add them twice.
							hiddenEndpoint = Driver.Connections[ ( 7000 + id )];
							hiddenEndpoint.Name = m_connection.AudioConnection.Name + " Audio/Video End-Point";
							hiddenEndpoint.ProxyBindingID = m_connection.AudioConnection.ProxyBindingID;
							if ( !hiddenEndpoint.HasClass( "AUDIO_SELECTION" ) )
							{
								hiddenEndpoint.AddClass( "AUDIO_SELECTION" );
							}
							if ( !hiddenEndpoint.HasClass( "AUDIO_VOLUME" ) )
							{
								hiddenEndpoint.AddClass( "AUDIO_VOLUME" );
							}
						}
					}
				}
			}

			// Same proxy and connection checks as the audio side, applied to the video connection.
			if ( m_connection.IsVideo() )
			{
				if ( !Driver.Proxies.Contains("tv") && 
					!Driver.Proxies.Contains("projector") && 
					!Driver.Proxies.Contains("plasma") )
				{
					// now create the hidden connection for the A/V End Point
					if ( !m_connection.VideoConnection.Hidden && 
						!m_connection.VideoConnection.Consumer && 
						m_connection.VideoConnection.Classes.Count > 0 )
					{
						// now see if there are any audio connections.
						if ( hiddenEndpoint != null )
						{
							// When the audio side already produced the end-point, its name keeps
							// the audio suffix. The binding switches to the video connection's
							// only when VIDEO_SELECTION is newly added.
							if ( !hiddenEndpoint.HasClass( "VIDEO_SELECTION" ) )
							{
								hiddenEndpoint.ProxyBindingID = 
									m_connection.VideoConnection.ProxyBindingID;
								hiddenEndpoint.AddClass( "VIDEO_SELECTION" );
							}
						}
						else
						{
							// Without an audio end-point, the ID comes from the video connection
							// ID by the same rule: 7000 plus the last three digits.
							int id = m_connection.VideoConnection.ID % 1000;
							if ( !Driver.Connections.Contains( (7000 + id ) ) )
							{
								hiddenEndpoint = new DriverConnection( (7000 + id ),
									m_connection.VideoConnection.Name + " Video End-Point",
									ConnectionType.Audio_Video, false,
									m_connection.VideoConnection.Name + " Video End-Point" );
								hiddenEndpoint.ProxyBindingID = 
									m_connection.VideoConnection.ProxyBindingID;
								hiddenEndpoint.AddClass( "VIDEO_SELECTION" );
							}
							else
							{
								// A reused video end-point is renamed and rebound, and
								// VIDEO_SELECTION is added only if missing.
								hiddenEndpoint = Driver.Connections[ (7000 + id )];
								hiddenEndpoint.Name = m_connection.VideoConnection.Name + " Video End-Point";
								hiddenEndpoint.ProxyBindingID = m_connection.VideoConnection.ProxyBindingID;
								if ( !hiddenEndpoint.HasClass( "VIDEO_SELECTION" ) )
								{
									hiddenEndpoint.AddClass( "VIDEO_SELECTION" );
								}
							}
						}
					}
				}
			}

			// Whether built here or found in Driver.Connections, the end-point is handed to
			// Driver.AddConnection.
			if ( hiddenEndpoint != null )
			{
				Driver.AddConnection( hiddenEndpoint );
			}

            // Validation never blocks leaving the page.
            return true;
        }
		#endregion
		#region Manipulation
        /// <summary>
        /// Gets called when the checkbox state of an item changes.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void OnCheckChanged( object sender, ItemCheckEventArgs e )
        {
			// Skips the check changes made while the page loads its rows.
			if ( m_initializing )
			{
				return;
			}

			if ( sender == m_audioList )
			{
				// ItemCheck is raised before the row's state changes, so the new state is read
				// from e.NewValue rather than from the item.
				string classType = m_audioList.Items[ e.Index ].Tag as string;
				if ( e.NewValue == CheckState.Checked )
				{
					// An existing audio connection just gains the class, and only once.
					if ( m_connection.AudioConnection != null )
					{
						if ( !m_connection.AudioConnection.HasClass( classType ) )
						{
							m_connection.AudioConnection.Classes.Add( classType );
						}
					}
					else
					{
						// With no audio connection yet, one is created. When a video connection
						// exists, the new ID is its last three digits plus 3000 for a consumer or
						// plus 4000 otherwise. Example: consumer video ID 1012 gives audio ID
						// 3012.
						int id;

						if ( m_connection.VideoConnection != null )
						{
							id = m_connection.VideoConnection.ID;
							id = id % 1000;
							if ( m_connection.VideoConnection.Consumer )
							{
								id += 3000;
							}
							else
							{
								id += 4000;
							}
						}
						else
						{
							// With neither connection present, the driver supplies the next audio
							// ID for the connection's direction.
							id = Driver.GetNextId( ConnectionType.Audio, m_connection.Input );
						}
						DriverConnection connection = new DriverConnection( id,
							m_connection.Name,
							ConnectionType.Audio,
							m_connection.Input );
						// The new connection is added through m_driver, the driver passed to the
						// constructor.
						m_driver.AddConnection( connection );

						// The new connection then receives the checked class as its first class.
						m_connection.AudioConnection = connection;
						m_connection.AudioConnection.Classes.Add( classType );
					}
				}
				else
				{
					// Unchecking changes the connection only when it has an audio part.
					// RemoveAudioClass may drop that part entirely.
					if ( m_connection.AudioConnection != null )
					{
						RemoveAudioClass( classType );
					}
				}
			}
			else if ( sender == m_videoList )
			{
				// Video rows follow the same rules, with the audio connection's ID offsets.
				string classType = m_videoList.Items[ e.Index ].Tag as string;
				if ( e.NewValue == CheckState.Checked )
				{
					if ( m_connection.VideoConnection != null )
					{
						if ( !m_connection.VideoConnection.HasClass( classType ) )
						{
							m_connection.VideoConnection.Classes.Add( classType );
						}
					}
					else
					{
						int id;

						// Example: audio ID 4021 gives video ID 1021 when the audio side is a
						// consumer, and 2021 otherwise.
						if ( m_connection.AudioConnection != null )
						{
							id = m_connection.AudioConnection.ID;
							id = id % 1000;
							if ( m_connection.AudioConnection.Consumer )
							{
								id += 1000;
							}
							else
							{
								id += 2000;
							}
						}
						else
						{
							id = Driver.GetNextId( ConnectionType.Video, m_connection.Input );
						}
						DriverConnection connection = new DriverConnection( id,
							m_connection.Name,
							ConnectionType.Video,
							m_connection.Input );
						m_driver.AddConnection( connection );
						m_connection.VideoConnection = connection;
						m_connection.VideoConnection.Classes.Add( classType );
					}
				}
				else
				{
					if ( m_connection.VideoConnection != null )
					{
						RemoveVideoClass( classType );
					}
				}
			}
        }
        
        /// <summary>
        /// Display the EditClassForm and add the class the user enters.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void m_addAudio_Click(object sender, System.EventArgs e)
        {
			// The name entered in the dialog becomes a new unchecked row. The connection gains the
			// class only when that row is checked.
			EditClassForm form = new EditClassForm();
			form.Heading = "Add Audio Connection Class";
			if ( form.ShowDialog( this ) == DialogResult.OK )
			{
				string classType = form.ClassName;
				AddConnectionType( classType, classType, true );
			}
			// The dialog is disposed whichever button closed it.
			form.Dispose();
        }

        /// <summary>
        /// Display the EditClassForm and add the class the user enters.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void m_addVideo_Click(object sender, System.EventArgs e)
        {
			// Same flow as m_addAudio_Click, adding the row to the video list.
			EditClassForm form = new EditClassForm();
			form.Heading = "Add Video Connection Class";
			if ( form.ShowDialog( this ) == DialogResult.OK )
			{
				string classType = form.ClassName;
				AddConnectionType( classType, classType, false );
			}
			form.Dispose();
        }

        /// <summary>
        /// set the enabled/disabled state of the buttons here
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_audioList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
			// Edit and Delete follow the first selected row. They are enabled only for a custom
			// row, and disabled for a built-in row or when nothing is selected.
			if ( m_audioList.SelectedItems.Count > 0 )
			{
				string type = (string)m_audioList.SelectedItems[ 0 ].Tag;
				if ( m_fixedAudioClasses.Contains( type ) )
				{
					m_editAudio.Enabled = false;
					m_deleteAudio.Enabled = false;
				}
				else
				{
					m_editAudio.Enabled = true;
					m_deleteAudio.Enabled = true;
				}
			}
			else
			{
				m_editAudio.Enabled = false;
				m_deleteAudio.Enabled = false;
			}
        }

        /// <summary>
        /// set the enabled/disabled state of the buttons here
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_videoList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
			// Same rule as the audio list, checked against m_fixedVideoClasses.
			if ( m_videoList.SelectedItems.Count > 0 )
			{
				string type = (string)m_videoList.SelectedItems[ 0 ].Tag;
				if ( m_fixedVideoClasses.Contains( type ) )
				{
					m_editVideo.Enabled = false;
					m_deleteVideo.Enabled = false;
				}
				else
				{
					m_editVideo.Enabled = true;
					m_deleteVideo.Enabled = true;
				}
			}
			else
			{
				m_editVideo.Enabled = false;
				m_deleteVideo.Enabled = false;
			}
        }
        
        /// <summary>
        /// Delete the selected audio class from the list.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void m_deleteAudio_Click(object sender, System.EventArgs e)
        {
			// Nothing happens without a selection.
			if ( m_audioList.SelectedItems.Count > 0 )
			{
				ListViewItem item = m_audioList.SelectedItems[ 0 ];
				string oldClass = (string)item.Tag;
				// Only a checked row's class is in the connection, so only then is it taken out
				// before the row is dropped.
				if ( item.Checked )
				{
					RemoveAudioClass( oldClass );
				}
				m_audioList.Items.Remove( item );
			}
        }

        /// <summary>
        /// Removes a video class from the current connections
        /// </summary>
        /// <param name="oldClass"></param>
        private void RemoveVideoClass( string oldClass )
        {
			// OnCheckChanged calls this only when VideoConnection is set.
			m_connection.VideoConnection.Classes.Remove( oldClass );
			// Once the last video class is gone, VIDEO_SELECTION is taken off the matching
			// end-point. The end-point is removed if no classes remain, and the video connection
			// itself is removed from the driver and cleared.
			if ( m_connection.VideoConnection.Classes.Count == 0 )
			{
				if ( !Driver.Proxies.Contains("tv") &&
					!Driver.Proxies.Contains("projector") &&
					!Driver.Proxies.Contains("plasma") )
				{
					// Example: video ID 2015 maps to end-point 7015, the same ID
					// OnValidateArguments uses.
					int hiddenId = m_connection.VideoConnection.ID % 1000 + 7000;
					if ( Driver.Connections.Contains( hiddenId ) )
					{
						DriverConnection hidden = Driver.Connections[ hiddenId ];
						if ( hidden.HasClass( "VIDEO_SELECTION" ) )
						{
							hidden.RemoveClass( "VIDEO_SELECTION" );
						}
						// An end-point still holding audio classes stays in the driver.
						if ( hidden.Classes.Count == 0 )
						{
							Driver.Connections.Remove( hiddenId );
						}
					}
				}
				// Removed by ID before the reference is cleared, since the ID is read from it.
				Driver.Connections.Remove( m_connection.VideoConnection.ID );
				m_connection.VideoConnection = null;
			}
        }

        /// <summary>
        /// Removes a class from the current connections for the driver
        /// </summary>
        /// <param name="oldClass"></param>
        private void RemoveAudioClass( string oldClass )
        {
			// Mirrors RemoveVideoClass for audio, but strips both AUDIO_SELECTION and AUDIO_VOLUME
			// from the end-point.
			m_connection.AudioConnection.Classes.Remove( oldClass );
			if ( m_connection.AudioConnection.Classes.Count == 0 )
			{
				if ( !Driver.Proxies.Contains("tv") &&
					!Driver.Proxies.Contains("projector") &&
					!Driver.Proxies.Contains("plasma") )
				{
					int hiddenId = m_connection.AudioConnection.ID % 1000 + 7000;
					// The end-point is touched only for a non-consumer audio connection, matching
					// the Consumer check in OnValidateArguments.
					if ( !m_connection.AudioConnection.Consumer &&
						Driver.Connections.Contains( hiddenId ) )
					{
						DriverConnection hidden = Driver.Connections[ hiddenId ];
						if ( hidden.HasClass( "AUDIO_SELECTION" ) )
						{
							hidden.RemoveClass( "AUDIO_SELECTION" );
						}
						if ( hidden.HasClass( "AUDIO_VOLUME" ) )
						{
							hidden.RemoveClass( "AUDIO_VOLUME" );
						}
						// An end-point still holding VIDEO_SELECTION stays in the driver.
						if ( hidden.Classes.Count == 0 )
						{
							Driver.Connections.Remove( hiddenId );
						}
					}
				}
				// The audio connection is removed from the driver by ID, then the reference is
				// cleared so a later check creates a fresh one.
				Driver.Connections.Remove( m_connection.AudioConnection.ID );
				m_connection.AudioConnection = null;
			}
        }
        
        /// <summary>
        /// Delete the selected video class from the list.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void m_deleteVideo_Click(object sender, System.EventArgs e)
        {
			// Same steps as m_deleteAudio_Click, on the video list.
			if ( m_videoList.SelectedItems.Count > 0 )
			{
				ListViewItem item = m_videoList.SelectedItems[ 0 ];
				string oldClass = ( string )item.Tag;
				if ( item.Checked )
				{
					RemoveVideoClass( oldClass );
				}
				m_videoList.Items.Remove( item );
			}
        }

        /// <summary>
        /// Edit the selected audio class in the list
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void m_editAudio_Click(object sender, System.EventArgs e)
        {
			// Edit is reachable only for custom rows, since the button stays disabled for built-in
			// ones.
			if ( m_audioList.SelectedItems.Count > 0 )
			{
				ListViewItem item = m_audioList.SelectedItems[ 0 ];
				string oldClass = (string)item.Tag;
				EditClassForm form = new EditClassForm();
				form.ClassName = oldClass;
				form.Heading = "Edit Audio Connection Class";
				if ( form.ShowDialog( this ) == DialogResult.OK )
				{
					string newClass = form.ClassName;
					// Both the shown text and the tag change, so later lookups use the new class
					// name.
					item.Text = newClass;
					item.Tag = newClass;
					// For a checked row, the connection swaps the old class for the new one. An
					// unchecked row changes only in the list.
					if ( item.Checked )
					{
						m_connection.AudioConnection.Classes.Remove( oldClass );
						m_connection.AudioConnection.Classes.Add( newClass );
					}
				}
				form.Dispose();
			}
        }

        /// <summary>
        /// Edit the selected video class in the list
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void m_editVideo_Click(object sender, System.EventArgs e)
        {
			if ( m_videoList.SelectedItems.Count > 0 )
			{
				ListViewItem item = m_videoList.SelectedItems[ 0 ];
				string oldClass = ( string )item.Tag;
				EditClassForm form = new EditClassForm();
				form.ClassName = oldClass;
				form.Heading = "Edit Video Connection Class";
				if ( form.ShowDialog( this ) == DialogResult.OK )
				{
					string newClass = form.ClassName;
					item.Text = newClass;
					item.Tag = newClass;
					// Same swap for video classes when the row is checked.
					if ( item.Checked )
					{
						m_connection.VideoConnection.Classes.Remove( oldClass );
						m_connection.VideoConnection.Classes.Add( newClass );
					}
				}
				form.Dispose();
			}
        }
		#endregion
	}
}
