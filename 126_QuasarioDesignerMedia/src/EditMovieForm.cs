/*
 * Shows a dialog for adding or editing one movie's metadata on a device, using the supplied
 * MovieInfo as both the source and the destination. The constructor fills the controls through
 * RefreshMovie and shows or hides the location fields depending on whether the movie is file based
 * and whether the device has a share path. It also joins the Windows clipboard viewer chain, so
 * WndProc can keep the paste button's state current, and it starts an asynchronous request whose
 * callback sets the logo image. On OK, the title and location are checked, the fields are written
 * back to the MovieInfo, and the media manager adds or updates the movie. Setting DialogResult to
 * None keeps the dialog open when a check fails. Dispose leaves the clipboard chain and aborts the
 * pending request.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

using Quasario.Client;

using Quasario.Client.Settings;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Client.Logger;
using System.Text.RegularExpressions;
using System.Reflection;

namespace Quasario.Designer.Media
{
	/// <summary>
	/// The parameterless constructor only builds the controls and leaves m_info null, so
	/// RefreshMovie and OnClickOK depend on the five-argument constructor having supplied the
	/// MovieInfo and device ID.
	/// </summary>
	public class EditMovieForm : SizeManagedForm
	{
		/// <summary>
		/// Adds the Win32 ES_NUMBER edit style when the window is created, so the edit control
		/// takes only digit keystrokes. It is used for the run time box.
		/// </summary>
		private class NumericTextBox : TextBox
		{
			private const int ES_NUMBER = 0x2000;

			public NumericTextBox()
			{
			}

			protected override CreateParams CreateParams
			{
				get
				{
					CreateParams cp;

					cp = base.CreateParams;
					// The flag is OR-ed in so that every style the base TextBox already set is
					// kept.
					cp.Style = cp.Style | ES_NUMBER;
					return cp;
				}
			}
		}
		
		/// <summary>
		/// Holds the device's absolute audio path, set in the constructor for file-based movies. It
		/// is joined with the location box text when browsing and validating, and it is the prefix
		/// that picked files must start with. It stays empty for other movies.
		/// </summary>
		private string m_locationPrefix = "";
		private bool m_fileBased;

		#region Clipboard Code

		[DllImport("User32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public static extern bool ChangeClipboardChain
			(
			IntPtr hWndRemove,  // handle to window to remove
			IntPtr hWndNewNext  // handle to next window
			);

		[DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public static extern int SendMessage
			(
			IntPtr hwnd,
			int wMsg,
			IntPtr wParam,
			IntPtr lParam
			);

		[DllImport("User32.dll")]
		protected static extern int SetClipboardViewer(int hWndNewViewer);

		/// <summary>
		/// Holds the handle that SetClipboardViewer returned, which is the next window in the
		/// chain; clipboard messages must be forwarded to it.
		/// </summary>
		IntPtr nextClipboardViewer;
		/// <summary>
		/// Becomes true only when SetClipboardViewer succeeded, so Dispose calls
		/// ChangeClipboardChain only when the form actually joined the chain.
		/// </summary>
		bool inClipboardChain;

		#endregion

		// Defines
		private System.Windows.Forms.TabControl m_tabControl;
		private System.Windows.Forms.Button m_okButton;
		private System.Windows.Forms.Button m_cancelButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox m_nameBox;
		private System.Windows.Forms.Button m_searchNameButton;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox m_yearBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox m_genreBox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PictureBox m_artBox;
		private System.Windows.Forms.Button m_browseArtButton;
		private System.Windows.Forms.Button m_pasteArtButton;
		private System.Windows.Forms.Button m_removeArtButton;
		private System.Windows.Forms.Label label6;
		private System.ComponentModel.Container components = null;
		private MovieInfo m_info;
		private int m_deviceID;
		private bool m_new;
		private System.Windows.Forms.TabPage m_movieTab;
		private System.Windows.Forms.TextBox m_studioBox;
		private System.Windows.Forms.TextBox m_directorBox;
		private System.Windows.Forms.TabPage m_castTab;
		private EditMovieForm.NumericTextBox m_timeBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox m_castBox;
		private System.Windows.Forms.TextBox m_descriptionBox;
		private System.Windows.Forms.TextBox m_ratingBox;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button m_browseLocationButton;
		private System.Windows.Forms.TextBox m_locationPrefixBox;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox m_locationBox;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.PictureBox m_logoBox;
        private WebService m_webService;
        /// <summary>
        /// Holds the handle of the attribution URL request started in the constructor; Dispose
        /// passes it to Abort.
        /// </summary>
        private IAsyncResult m_asyncResultAttribLogo;
        private static readonly IConfiguredLogger log = LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );
        private string m_initialDirectory;
        private PictureBox pictureBoxRecommenedPictureSize;
        private TextBox textBoxRecommendedPictureSize;

		/// <summary>
		/// Gives the starting folder for the art file dialog. OnClickBrowseArt moves it to the
		/// folder of the last file picked.
		/// </summary>
		public string InitialDirectory
		{
            get { return m_initialDirectory; }
            set { m_initialDirectory = value; }
		}
		
		
		public EditMovieForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// InitializeComponent has to run first, because every later step sets properties on the
		/// controls it creates.
		/// </summary>
		public EditMovieForm( int deviceID, MovieInfo info, bool newMovie, bool fileBased, string initialDirectory )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            #region build recommendation graphic
            // Draws the system information icon scaled into a 20 by 20 bitmap, the same size as
            // the hint picture box.
            Bitmap infoBitmap = new Bitmap(20, 20);
            Graphics graphicFromImage = Graphics.FromImage(infoBitmap);
            graphicFromImage.DrawImage(SystemIcons.Information.ToBitmap(), 0, 0, 20, 20);
            this.pictureBoxRecommenedPictureSize.Image = infoBitmap;
            #endregion

            InitialDirectory = initialDirectory;

            // Set up the service for pluging up the logo
            m_webService = new WebService();
            // The URL comes back later through urlCallback, which sets it as the logo's
            // ImageLocation.
            m_asyncResultAttribLogo = m_webService.GetMovieAttributionUrl(urlCallback);

			if( fileBased )
			{
				// For new media items, we allow the user to edit the media location
				if( newMovie )
					m_locationBox.ReadOnly = false;
				
				// Turns stored forward slashes into Windows separators, so "films/a.avi" is shown
				// as "films\a.avi".
				m_locationBox.Text = info.Location.Replace( '/', '\\' );
                    m_locationPrefixBox.Text = "";
                    Quasario.Client.Device device = C4System.Instance.ItemManager.DeviceFromID(deviceID); //deviceID is the ID of the device that contains the movie
                    m_locationPrefix = C4System.Instance.MediaManager.GetAbsoluteAudioPath(device, "");

                    string sharePath = device.MediaSharePath;
                    // With no share path, the prefix box shows the location itself and the
                    // editable box is hidden. Because the box is invisible,
                    // validateFileExistsWithAlert then skips its empty and path-character checks.
                    if( sharePath == null )
                    {
                        m_locationPrefixBox.Text = m_locationBox.Text;
                        m_locationBox.Visible=false;
                        m_browseLocationButton.Visible = false;
                    }
                    else
                    {
                        m_locationPrefixBox.Text = sharePath.Replace( '/', '\\' );
                    }
			}
			else
			{
				// User can't change the location on non-file based movies
				m_locationPrefixBox.Text = info.Location;
				m_locationBox.Visible = false;
				m_browseLocationButton.Visible = false;
			}
			
			// We don't give them a browse button for existing items
            m_new = newMovie;
            m_fileBased = fileBased;

            // Existing items always lose the browse button, even when the file-based branch above
            // left it visible.
            if( false == m_new )
            {
                m_browseLocationButton.Visible = false;
            }

			m_info = info;
			m_deviceID = deviceID;		

			// Let Windows know we want to be in the clipboard viewer chain
			// Where the system has no clipboard viewer chain, the clipboard is not watched.
			try { nextClipboardViewer = (IntPtr)SetClipboardViewer((int)this.Handle); inClipboardChain = true; }
			catch (EntryPointNotFoundException) { }
			// Sets the paste button's initial state, because the chain reports only later changes.
			UpdateClipboardButton();

			// Initialize the UI
			RefreshMovie();

			if( false == newMovie )
			{
				this.Text = m_info.Title;
			}
			else
			{
				this.Text = "New Movie";
			}
		}
        /// <summary>
        /// Called when the attribution request completes, and loads the logo from the returned URL.
        /// </summary>
        public void urlCallback(string url)
        {
            m_logoBox.ImageLocation = url;
        }

		/// <summary>
		/// Only the two clipboard chain messages bypass base.WndProc. Every other message goes to
		/// the form as usual.
		/// </summary>
		protected override void WndProc( ref Message m )
		{
			// Define the C# version of Win32 constants
			const int WM_DRAWCLIPBOARD = 0x308;
			const int WM_CHANGECBCHAIN = 0x030D;


			// What type of Win32 message was sent?
			switch( m.Msg )
			{
				// Windows sends this when the clipboard contents change. BeginInvoke delays the
				// button update until message handling is done, and forwarding keeps the rest of
				// the chain informed.
				case WM_DRAWCLIPBOARD:
					// Clipboard contents modified - update controls
					this.BeginInvoke( new MethodInvoker( UpdateClipboardButton ) );

					// Pass the message along
					SendMessage( nextClipboardViewer, m.Msg, m.WParam, m.LParam );
					break;

				// WParam is the window leaving the chain and LParam is the window after it. If the
				// leaving window is our successor, we link to its successor instead of forwarding
				// the message.
				case WM_CHANGECBCHAIN:
					// If the next window in the chain is being removed,
					// get it's handle
					if ( m.WParam == nextClipboardViewer )
					{
						nextClipboardViewer = m.LParam;
					}
					else
						// Pass the message along
						SendMessage( nextClipboardViewer, m.Msg, m.WParam, m.LParam );
					break;

				default:
					// Let base form process the less important messages
					base.WndProc( ref m );   // Always call base
					break;
			}
		}


		/// <summary>
		/// Enables paste only when the clipboard holds Bitmap data. Any exception, for example when
		/// the clipboard cannot be opened, disables it.
		/// </summary>
		private void UpdateClipboardButton()
		{
			try
			{
				IDataObject iData = Clipboard.GetDataObject();

				if( iData.GetDataPresent( DataFormats.Bitmap ) )
				{
					m_pasteArtButton.Enabled = true;
				}
				else
				{
					m_pasteArtButton.Enabled = false;
				}
			}
			catch( Exception )
			{
				m_pasteArtButton.Enabled = false;
			}
		}


		/// <summary>
		/// ChangeClipboardChain passes our successor so the chain stays linked after this window
		/// leaves. Abort cancels the attribution request if it is still pending.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				//
				// Remove us from the clipboard chain
				//
				if (inClipboardChain)
					ChangeClipboardChain( this.Handle, nextClipboardViewer );
                if (m_asyncResultAttribLogo != null)
                {
                    m_webService.Abort(m_asyncResultAttribLogo, true);
                }
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


        #region Windows Form Designer generated code

        /// <summary>
        /// Label6, which reads "No Artwork Available", sits under m_artBox with the same bounds, so
        /// hiding the art box shows the label. The OK button's DialogResult is OK, so the dialog
        /// closes after OnClickOK unless that handler resets it to None.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.m_movieTab = new System.Windows.Forms.TabPage();
            this.m_locationBox = new System.Windows.Forms.TextBox();
            this.m_browseLocationButton = new System.Windows.Forms.Button();
            this.m_locationPrefixBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.m_ratingBox = new System.Windows.Forms.TextBox();
            this.m_timeBox = new Quasario.Designer.Media.EditMovieForm.NumericTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxRecommendedPictureSize = new System.Windows.Forms.TextBox();
            this.pictureBoxRecommenedPictureSize = new System.Windows.Forms.PictureBox();
            this.m_removeArtButton = new System.Windows.Forms.Button();
            this.m_pasteArtButton = new System.Windows.Forms.Button();
            this.m_browseArtButton = new System.Windows.Forms.Button();
            this.m_artBox = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.m_genreBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.m_yearBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_studioBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_directorBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_searchNameButton = new System.Windows.Forms.Button();
            this.m_nameBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_castTab = new System.Windows.Forms.TabPage();
            this.m_descriptionBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.m_castBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_logoBox = new System.Windows.Forms.PictureBox();
            this.m_tabControl.SuspendLayout();
            this.m_movieTab.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommenedPictureSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_artBox)).BeginInit();
            this.m_castTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_logoBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.m_movieTab);
            this.m_tabControl.Controls.Add(this.m_castTab);
            this.m_tabControl.Location = new System.Drawing.Point(8, 8);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new System.Drawing.Size(456, 498);
            this.m_tabControl.TabIndex = 0;
            // 
            // m_movieTab
            // 
            this.m_movieTab.Controls.Add(this.m_locationBox);
            this.m_movieTab.Controls.Add(this.m_browseLocationButton);
            this.m_movieTab.Controls.Add(this.m_locationPrefixBox);
            this.m_movieTab.Controls.Add(this.label10);
            this.m_movieTab.Controls.Add(this.label11);
            this.m_movieTab.Controls.Add(this.m_ratingBox);
            this.m_movieTab.Controls.Add(this.m_timeBox);
            this.m_movieTab.Controls.Add(this.label7);
            this.m_movieTab.Controls.Add(this.groupBox1);
            this.m_movieTab.Controls.Add(this.m_genreBox);
            this.m_movieTab.Controls.Add(this.label5);
            this.m_movieTab.Controls.Add(this.m_yearBox);
            this.m_movieTab.Controls.Add(this.label4);
            this.m_movieTab.Controls.Add(this.m_studioBox);
            this.m_movieTab.Controls.Add(this.label3);
            this.m_movieTab.Controls.Add(this.m_directorBox);
            this.m_movieTab.Controls.Add(this.label2);
            this.m_movieTab.Controls.Add(this.m_searchNameButton);
            this.m_movieTab.Controls.Add(this.m_nameBox);
            this.m_movieTab.Controls.Add(this.label1);
            this.m_movieTab.Location = new System.Drawing.Point(4, 22);
            this.m_movieTab.Name = "m_movieTab";
            this.m_movieTab.Size = new System.Drawing.Size(448, 472);
            this.m_movieTab.TabIndex = 0;
            this.m_movieTab.Text = "Movie";
            this.m_movieTab.UseVisualStyleBackColor = true;
            // 
            // m_locationBox
            // 
            this.m_locationBox.Location = new System.Drawing.Point(16, 251);
            this.m_locationBox.MaxLength = 250;
            this.m_locationBox.Name = "m_locationBox";
            this.m_locationBox.ReadOnly = true;
            this.m_locationBox.Size = new System.Drawing.Size(312, 20);
            this.m_locationBox.TabIndex = 20;
            // 
            // m_browseLocationButton
            // 
            this.m_browseLocationButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_browseLocationButton.Location = new System.Drawing.Point(352, 251);
            this.m_browseLocationButton.Name = "m_browseLocationButton";
            this.m_browseLocationButton.Size = new System.Drawing.Size(30, 20);
            this.m_browseLocationButton.TabIndex = 19;
            this.m_browseLocationButton.Text = "...";
            this.m_browseLocationButton.UseMnemonic = false;
            this.m_browseLocationButton.UseVisualStyleBackColor = true;
            this.m_browseLocationButton.Click += new System.EventHandler(this.OnBrowseLocationButton_Click);
            // 
            // m_locationPrefixBox
            // 
            this.m_locationPrefixBox.Location = new System.Drawing.Point(16, 225);
            this.m_locationPrefixBox.MaxLength = 250;
            this.m_locationPrefixBox.Name = "m_locationPrefixBox";
            this.m_locationPrefixBox.ReadOnly = true;
            this.m_locationPrefixBox.Size = new System.Drawing.Size(312, 20);
            this.m_locationPrefixBox.TabIndex = 18;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(16, 201);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 23);
            this.label10.TabIndex = 17;
            this.label10.Text = "Location:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(352, 152);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(64, 23);
            this.label11.TabIndex = 16;
            this.label11.Text = "Rating:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_ratingBox
            // 
            this.m_ratingBox.Location = new System.Drawing.Point(352, 176);
            this.m_ratingBox.MaxLength = 50;
            this.m_ratingBox.Name = "m_ratingBox";
            this.m_ratingBox.Size = new System.Drawing.Size(72, 20);
            this.m_ratingBox.TabIndex = 14;
            // 
            // m_timeBox
            // 
            this.m_timeBox.Location = new System.Drawing.Point(352, 80);
            this.m_timeBox.MaxLength = 50;
            this.m_timeBox.Name = "m_timeBox";
            this.m_timeBox.Size = new System.Drawing.Size(72, 20);
            this.m_timeBox.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(352, 56);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 23);
            this.label7.TabIndex = 5;
            this.label7.Text = "Run Time:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxRecommendedPictureSize);
            this.groupBox1.Controls.Add(this.pictureBoxRecommenedPictureSize);
            this.groupBox1.Controls.Add(this.m_removeArtButton);
            this.groupBox1.Controls.Add(this.m_pasteArtButton);
            this.groupBox1.Controls.Add(this.m_browseArtButton);
            this.groupBox1.Controls.Add(this.m_artBox);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(16, 277);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(416, 184);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Art";
            // 
            // textBoxRecommendedPictureSize
            // 
            this.textBoxRecommendedPictureSize.Location = new System.Drawing.Point(180, 24);
            this.textBoxRecommendedPictureSize.Multiline = true;
            this.textBoxRecommendedPictureSize.Name = "textBoxRecommendedPictureSize";
            this.textBoxRecommendedPictureSize.Size = new System.Drawing.Size(177, 84);
            this.textBoxRecommendedPictureSize.TabIndex = 6;
            this.textBoxRecommendedPictureSize.Text = "For the best user experience, Quasario recommends movie cover art with a 2:3 aspe" +
                "ct ratio and an image size of at least 400 pixels wide by 600 pixels high.";
            this.textBoxRecommendedPictureSize.Visible = false;
            // 
            // pictureBoxRecommenedPictureSize
            // 
            this.pictureBoxRecommenedPictureSize.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxRecommenedPictureSize.Location = new System.Drawing.Point(371, 25);
            this.pictureBoxRecommenedPictureSize.Name = "pictureBoxRecommenedPictureSize";
            this.pictureBoxRecommenedPictureSize.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxRecommenedPictureSize.TabIndex = 5;
            this.pictureBoxRecommenedPictureSize.TabStop = false;
            this.pictureBoxRecommenedPictureSize.MouseEnter += new System.EventHandler(this.pictureBoxRecommenedPictureSize_MouseEnter);
            this.pictureBoxRecommenedPictureSize.MouseLeave += new System.EventHandler(this.pictureBoxRecommenedPictureSize_MouseLeave);
            // 
            // m_removeArtButton
            // 
            this.m_removeArtButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_removeArtButton.Location = new System.Drawing.Point(221, 145);
            this.m_removeArtButton.Name = "m_removeArtButton";
            this.m_removeArtButton.Size = new System.Drawing.Size(136, 23);
            this.m_removeArtButton.TabIndex = 2;
            this.m_removeArtButton.Text = "Remove Art";
            this.m_removeArtButton.Click += new System.EventHandler(this.OnClickRemoveArt);
            // 
            // m_pasteArtButton
            // 
            this.m_pasteArtButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_pasteArtButton.Location = new System.Drawing.Point(221, 85);
            this.m_pasteArtButton.Name = "m_pasteArtButton";
            this.m_pasteArtButton.Size = new System.Drawing.Size(136, 23);
            this.m_pasteArtButton.TabIndex = 1;
            this.m_pasteArtButton.Text = "Paste From Clipboard";
            this.m_pasteArtButton.Click += new System.EventHandler(this.OnClickPasteArt);
            // 
            // m_browseArtButton
            // 
            this.m_browseArtButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_browseArtButton.Location = new System.Drawing.Point(221, 24);
            this.m_browseArtButton.Name = "m_browseArtButton";
            this.m_browseArtButton.Size = new System.Drawing.Size(136, 23);
            this.m_browseArtButton.TabIndex = 0;
            this.m_browseArtButton.Text = "Find Art File...";
            this.m_browseArtButton.Click += new System.EventHandler(this.OnClickBrowseArt);
            // 
            // m_artBox
            // 
            this.m_artBox.BackColor = System.Drawing.Color.White;
            this.m_artBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_artBox.Location = new System.Drawing.Point(56, 24);
            this.m_artBox.Name = "m_artBox";
            this.m_artBox.Size = new System.Drawing.Size(106, 144);
            this.m_artBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_artBox.TabIndex = 0;
            this.m_artBox.TabStop = false;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label6.Location = new System.Drawing.Point(56, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(106, 144);
            this.label6.TabIndex = 3;
            this.label6.Text = "No Artwork Available";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_genreBox
            // 
            this.m_genreBox.Location = new System.Drawing.Point(16, 176);
            this.m_genreBox.MaxLength = 50;
            this.m_genreBox.Name = "m_genreBox";
            this.m_genreBox.Size = new System.Drawing.Size(312, 20);
            this.m_genreBox.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(16, 152);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 23);
            this.label5.TabIndex = 11;
            this.label5.Text = "Genre:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_yearBox
            // 
            this.m_yearBox.Location = new System.Drawing.Point(352, 128);
            this.m_yearBox.MaxLength = 50;
            this.m_yearBox.Name = "m_yearBox";
            this.m_yearBox.Size = new System.Drawing.Size(72, 20);
            this.m_yearBox.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(352, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 23);
            this.label4.TabIndex = 9;
            this.label4.Text = "Released:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_studioBox
            // 
            this.m_studioBox.Location = new System.Drawing.Point(16, 128);
            this.m_studioBox.MaxLength = 255;
            this.m_studioBox.Name = "m_studioBox";
            this.m_studioBox.Size = new System.Drawing.Size(312, 20);
            this.m_studioBox.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(16, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 23);
            this.label3.TabIndex = 7;
            this.label3.Text = "Studio:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_directorBox
            // 
            this.m_directorBox.Location = new System.Drawing.Point(16, 80);
            this.m_directorBox.MaxLength = 255;
            this.m_directorBox.Name = "m_directorBox";
            this.m_directorBox.Size = new System.Drawing.Size(312, 20);
            this.m_directorBox.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(16, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "Director:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_searchNameButton
            // 
            this.m_searchNameButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_searchNameButton.Location = new System.Drawing.Point(352, 31);
            this.m_searchNameButton.Name = "m_searchNameButton";
            this.m_searchNameButton.Size = new System.Drawing.Size(75, 23);
            this.m_searchNameButton.TabIndex = 2;
            this.m_searchNameButton.Text = "Search...";
            this.m_searchNameButton.Click += new System.EventHandler(this.OnClickSearchName);
            // 
            // m_nameBox
            // 
            this.m_nameBox.Location = new System.Drawing.Point(16, 32);
            this.m_nameBox.MaxLength = 100;
            this.m_nameBox.Name = "m_nameBox";
            this.m_nameBox.Size = new System.Drawing.Size(312, 20);
            this.m_nameBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(16, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Title:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_castTab
            // 
            this.m_castTab.Controls.Add(this.m_descriptionBox);
            this.m_castTab.Controls.Add(this.label9);
            this.m_castTab.Controls.Add(this.m_castBox);
            this.m_castTab.Controls.Add(this.label8);
            this.m_castTab.Location = new System.Drawing.Point(4, 22);
            this.m_castTab.Name = "m_castTab";
            this.m_castTab.Size = new System.Drawing.Size(448, 472);
            this.m_castTab.TabIndex = 1;
            this.m_castTab.Text = "Cast and Synopsis";
            this.m_castTab.UseVisualStyleBackColor = true;
            // 
            // m_descriptionBox
            // 
            this.m_descriptionBox.AcceptsReturn = true;
            this.m_descriptionBox.Location = new System.Drawing.Point(16, 152);
            this.m_descriptionBox.Multiline = true;
            this.m_descriptionBox.Name = "m_descriptionBox";
            this.m_descriptionBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_descriptionBox.Size = new System.Drawing.Size(424, 240);
            this.m_descriptionBox.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(16, 128);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(208, 23);
            this.label9.TabIndex = 5;
            this.label9.Text = "Synopsis:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_castBox
            // 
            this.m_castBox.AcceptsReturn = true;
            this.m_castBox.Location = new System.Drawing.Point(16, 40);
            this.m_castBox.Multiline = true;
            this.m_castBox.Name = "m_castBox";
            this.m_castBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_castBox.Size = new System.Drawing.Size(424, 72);
            this.m_castBox.TabIndex = 4;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(16, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(208, 23);
            this.label8.TabIndex = 2;
            this.label8.Text = "Cast:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_okButton
            // 
            this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_okButton.Location = new System.Drawing.Point(309, 528);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(75, 23);
            this.m_okButton.TabIndex = 1;
            this.m_okButton.Text = "OK";
            this.m_okButton.Click += new System.EventHandler(this.OnClickOK);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cancelButton.Location = new System.Drawing.Point(389, 528);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_cancelButton.TabIndex = 2;
            this.m_cancelButton.Text = "Cancel";
            // 
            // m_logoBox
            // 
            this.m_logoBox.InitialImage = null;
            this.m_logoBox.Location = new System.Drawing.Point(8, 510);
            this.m_logoBox.Name = "m_logoBox";
            this.m_logoBox.Size = new System.Drawing.Size(161, 50);
            this.m_logoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_logoBox.TabIndex = 5;
            this.m_logoBox.TabStop = false;
            // 
            // EditMovieForm
            // 
            this.AcceptButton = this.m_okButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(474, 564);
            this.Controls.Add(this.m_logoBox);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_tabControl);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditMovieForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Movie Name";
            this.m_tabControl.ResumeLayout(false);
            this.m_movieTab.ResumeLayout(false);
            this.m_movieTab.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRecommenedPictureSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_artBox)).EndInit();
            this.m_castTab.ResumeLayout(false);
            this.m_castTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_logoBox)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		
		/// <summary>
		/// Copies m_info into the controls and is called by the constructor and again after a
		/// search. Lone line feeds in the description become CRLF, so "a\nb" becomes "a\r\nb" while
		/// an existing "\r\n" is left alone. If the text contains "{http", everything from that
		/// brace on is cut from the description and the text inside the braces becomes the logo
		/// URL. For example, "Plot{httpX}tail" leaves "Plot" and loads "httpX".
		/// </summary>
		private void RefreshMovie()
		{
			// Set the name
			m_nameBox.Text = m_info.Title;
			
			// Set the directors
			m_directorBox.Text = m_info.Directors;

			// Set the studio
			m_studioBox.Text = m_info.ReleaseCompany;
			
			// Set the date
			m_yearBox.Text = m_info.ReleaseDate;
			
			// Set the genre
			m_genreBox.Text = m_info.Genre;
			
			// Set the rating
			m_ratingBox.Text = m_info.Rating;
			
			// Convert the description into the proper format
			string description = Regex.Replace( m_info.Description, "(?<ch>[^\r])\n", "${ch}\r\n" );
			
			// Set the description
			m_descriptionBox.Text = description;
			
			// Set the cast
			m_castBox.Text = m_info.Cast;
			
			// Set the time
			m_timeBox.Text = String.Format( "{0}", m_info.Length );

            // If the description has a http URL in it and that is where the logo is
            // We need to remove it from the description
            if (m_descriptionBox.Text.Contains("{http"))
            {
                // Find the first open curly bracket
                int lastIndex = m_descriptionBox.Text.IndexOf("{http");

                // Get the string after that
                string tempURL = m_descriptionBox.Text.Substring(lastIndex + 1);
                // The closing brace is searched in the text after "{", so the URL runs up to the
                // first "}" that follows. If no "}" is present, the URL runs to the end of the text.
                int closeIndex = tempURL.IndexOf("}");
                if (closeIndex >= 0)
                    tempURL = tempURL.Substring(0, closeIndex);

                // Remove the url from the string
                m_descriptionBox.Text = m_descriptionBox.Text.Substring(0, lastIndex);

                // Set the pic from the url
                m_logoBox.Image = null;
                // Setting ImageLocation makes the PictureBox load the image from that URL,
                // replacing the Image cleared just above.
                m_logoBox.ImageLocation = tempURL;
                m_logoBox.Visible = true;
            }
            else
            {
                // Without an embedded URL, the logo is shown only when the description contains a
                // fixed marker word.
                m_logoBox.Visible = m_descriptionBox.Text.Contains("Gracenote");
            }

			// Set the image - shortcuts don't currently provide it
			m_artBox.Image = m_info.Image;
			// Hiding an empty art box shows the label placed under it.
			m_artBox.Visible = ( m_artBox.Image != null );
		}


		/// <summary>
		/// Loads the chosen file, then copies it into a new Bitmap so the stream can be closed and
		/// the decoded image disposed. Image.FromStream throws ArgumentException for data it cannot
		/// decode, which is reported as an invalid file type.
		/// </summary>
		private void OnClickBrowseArt(object sender, System.EventArgs e)
		{
			// Get the file
			OpenFileDialog openDlg = new OpenFileDialog();
			openDlg.Filter = "All Image files(*.bmp;*.gif;*.jpg,*.ico)|*.bmp;*.gif;*.jpg;*.ico|All Files(*.*)|*.*";
			openDlg.Title = "Select Image file";
			openDlg.InitialDirectory = InitialDirectory;
			
			if( DialogResult.OK == openDlg.ShowDialog( this ) )
			{
				try
				{
					// Keeps the text before the last backslash, so "C:\art\x.jpg" makes "C:\art"
					// the next starting folder.
					InitialDirectory = openDlg.FileName.Substring(0, openDlg.FileName.LastIndexOf("\\"));
					using( Stream stream = openDlg.OpenFile() )
					{
						// Create the image
						Image image = Image.FromStream( stream );
						stream.Close();
						m_artBox.Image = new Bitmap( image );
						image.Dispose();						
					}
				}
				catch( ArgumentException )
				{
					MessageBox.Show( this, "Invalid file type.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
				m_artBox.Visible = ( m_artBox.Image != null );
			}
		}


		/// <summary>
		/// Checks the clipboard again when clicked, because its contents may have changed since the
		/// button was enabled.
		/// </summary>
		private void OnClickPasteArt( object sender, System.EventArgs e )
		{
			IDataObject iData = Clipboard.GetDataObject();
			
			if( iData.GetDataPresent( DataFormats.Bitmap ) )
			{
				m_artBox.Image =  ( Bitmap ) iData.GetData( DataFormats.Bitmap );
			}
			else
			{
				MessageBox.Show( this, "The Clipboard does not contain an image.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
			}
			// An empty art box stays hidden, so the placeholder label shows.
			m_artBox.Visible = ( m_artBox.Image != null );

		}


		private void OnClickRemoveArt(object sender, System.EventArgs e)
		{
			// Clear the image
			m_artBox.Image = null;
			m_artBox.Visible = ( m_artBox.Image != null );
		}
		

		/// <summary>
		/// Runs the checks in this order: non-blank title, then location validation, then the
		/// location mapping. Only after all three pass are the fields copied into m_info and saved.
		/// Each failure sets DialogResult to None, which stops the OK button from closing the
		/// dialog.
		/// </summary>
		private void OnClickOK(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			// Make sure they entered something
			if( m_nameBox.Text.Trim().Length == 0 )
			{
				// Invalid name - stay open
				DialogResult = DialogResult.None;
				MessageBox.Show( this, "Enter a valid title.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}		

            if (!validateFileExistsWithAlert())
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            // We need to check if we're trying to add an existing location. We need to split where the media share is from the where the files could be located
            // m_locationPrefixBox.Text is the media share path, m_locationPrefix is the share path + any potential special directories. m_locationBox is hidden. It contained the location of the 
            // file that was being edited, or the location of the file that could be added.
            string audioPath = C4System.Instance.MediaManager.GetAbsoluteAudioPath(C4System.Instance.ItemManager.DeviceFromID(m_deviceID), "");
            // For file-based movies on a device with an audio path, the location is saved relative
            // to the share with forward slashes, so "\sub\a.avi" becomes "sub/a.avi".
            if (m_fileBased && audioPath != null)
            {
                // m_locationPrefix came from the same GetAbsoluteAudioPath call in the
                // constructor. This test fails only if the device's path has changed since then.
                if (m_locationPrefix.StartsWith(audioPath))
                {
                    string local = m_locationBox.Text;
                    local = local.TrimStart('\\');
                    local = local.Replace('\\','/');
                    m_info.Location = local;
                }
                else
                {
                    MessageBox.Show("The file selected must exist in the network share", "Invalid Path To File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.None;
                    return;
                }
            }

			// Save the data
			m_info.Title = m_nameBox.Text.Trim();
			m_info.Directors = m_directorBox.Text.Trim();
			m_info.ReleaseCompany = m_studioBox.Text.Trim();
			m_info.ReleaseDate = m_yearBox.Text.Trim();
			m_info.Genre = m_genreBox.Text.Trim();
			m_info.Rating = m_ratingBox.Text.Trim();
			m_info.Description = m_descriptionBox.Text.Trim();
            if( false == m_info.Description.Contains("{htpp") )
                m_info.Description += m_info.attribUrl;
			m_info.Cast = m_castBox.Text.Trim();
            // The run time is stored as the trimmed text of the numeric box.
            m_info.Length = m_timeBox.Text.Trim();
			m_info.Image = m_artBox.Image;
			
			// A new movie is added; otherwise the existing entry is updated with the same
			// MovieInfo.
			if( m_new )
			{
				C4System.Instance.MediaManager.AddMovieMedia( m_deviceID, m_info );
			}
			else
			{
				C4System.Instance.MediaManager.EditMovieMedia( m_deviceID, m_info );
			}

			Cursor.Current = Cursors.Default;
			
		}


		/// <summary>
		/// Requires the media account service first. The search form gets m_info and the current
		/// title text, and RefreshMovie reloads the controls from m_info whatever the search dialog
		/// returns.
		/// </summary>
		private void OnClickSearchName(object sender, System.EventArgs e)
		{
			// Check to see if our media service is valid
			if( false == C4System.Instance.AccountServicesManager.IsAllowed( AccountServiceTypes.Media ) )
			{
				AccountServicesManager.ShowAccountServicesDeniedDialog( this );
				return;
			}

			// Make the search window
			if( m_info != null ) 
			{
				MovieSearchForm searchForm = new MovieSearchForm( m_info, MovieSearchForm.SearchType.Title, m_nameBox.Text );
				searchForm.ShowDialog( this );
				
				// This should have been updated
                RefreshMovie();

				searchForm.Dispose();
			}
		}

        /// <summary>
        /// Starts at the current file when it exists on disk, and otherwise at the combined path
        /// itself. The picked file must lie under m_locationPrefix.
        /// </summary>
        private void OnBrowseLocationButton_Click( object sender, EventArgs e )
        {
            string filePath = Path.Combine( m_locationPrefix, m_locationBox.Text );
            OpenFileDialog dlg = new OpenFileDialog();

            if( ( new FileInfo( filePath ) ).Exists )
            {
                dlg.FileName = filePath.Replace( '/', '\\' );
                string directory = Path.GetDirectoryName( filePath );
                dlg.InitialDirectory = directory.Replace( '/', '\\' );
            }
            else
            {
                dlg.InitialDirectory = filePath.Replace( '/', '\\' );
            }
            dlg.Multiselect = false;

            dlg.Filter  = "Movie files (*.ifo; *.avi; *.mov; *.mpg; *.mkv; *.mp4; *.wmv; *.xvid)|*.ifo;*.avi;*.mov;*.mpg;*.mkv;*.mp4;*.wmv;*.xvid|All files (*.*)|*.*";
            dlg.Title = "Select Movie file";

            string audioPath = C4System.Instance.MediaManager.GetAbsoluteAudioPath(C4System.Instance.ItemManager.DeviceFromID(m_deviceID), "");

            if( dlg.ShowDialog( this ) == DialogResult.OK )
            {
                // remove the prefix, and use trimStart
                string prefix = dlg.FileName;

                // The prefix is compared with backslashes because the dialog returns Windows
                // paths.
                string localPathPrefix = m_locationPrefix.Replace('/', '\\');
                if( prefix.StartsWith( localPathPrefix ) )
                {
                    // Strips the prefix and any leading separators. With prefix "P:\media",
                    // picking "P:\media\films\a.avi" stores "films\a.avi".
                    string local = prefix.Remove(0, localPathPrefix.Length);
                    local = local.TrimStart('\\');
                    m_locationBox.Text = local;
                }
                else
                {
                    MessageBox.Show("The file selected must exist in the network share", "Invalid Path To File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Returns false after showing a message box for the first problem it finds, and true
        /// otherwise. The empty and path-character checks run only when the location box is
        /// visible. The file-name and existence checks run even when it is hidden.
        /// </summary>
        private bool validateFileExistsWithAlert()
        {
            string audioPath = C4System.Instance.MediaManager.GetAbsoluteAudioPath(C4System.Instance.ItemManager.DeviceFromID(m_deviceID), "");

            char[] invalidPathChars = Path.GetInvalidPathChars();
            int index = 0;
            if (this.m_locationBox.Visible)
            {
                if (this.m_locationBox.Text.Length != 0)
                {
                    try
                    {
                        // Any exception thrown while combining or splitting the path is reported
                        // with the same message as an empty field.
                        string text = Path.Combine(this.m_locationPrefix, this.m_locationBox.Text);
                        if (text.Length > 0)
                        {
                            string directoryName = Path.GetDirectoryName(text);
                            index = directoryName.IndexOfAny(invalidPathChars, 0);
                            if (index > 0)
                            {
                                MessageBox.Show("The file path contains invalid characters that are not allowed." + Environment.NewLine + "Invalid character is: " + new string(directoryName[index], 1), "Invalid Path", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                    }
                    catch
                    {
                        MessageBox.Show("The Location field cannot be empty.", "Invalid Path", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("The Location field cannot be empty.", "Invalid Path", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

            // Checks only the last path segment, this time against the characters that are invalid
            // in file names.
            invalidPathChars = Path.GetInvalidFileNameChars();
            string fileName = Path.GetFileName(this.m_locationBox.Text);
            index = fileName.IndexOfAny(invalidPathChars, 0);
            if (index > 0)
            {
                MessageBox.Show("The Filename contains invalid characters that are not allowed." + Environment.NewLine + "Invalid character is: " + new string(fileName[index], 1), "Invalid Filename", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // The file must exist only when the device has an audio path other than "/". If the
            // check itself throws, the error is logged and validation still passes.
            if (audioPath != null && audioPath != "/")
            {
                // check if FILE exists.  if not, throw alert
                string file = String.Empty;

                try
                {
                    file = Path.Combine(this.m_locationPrefix, this.m_locationBox.Text);
                    if (!new FileInfo(file).Exists)
                    {
                        MessageBox.Show("The file selected must exist in the network share", "Invalid Path To File", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
                catch
                {
                    log.Error("The media filename \"" + file + "\" cannot be validated.");
                }
            }

            return true;
        }

        /// <summary>
        /// Shows the cover art size hint while the pointer is over the information icon. MouseLeave
        /// hides it again.
        /// </summary>
        private void pictureBoxRecommenedPictureSize_MouseEnter( object sender, EventArgs e )
        {
            this.textBoxRecommendedPictureSize.Visible = true;
        }

        private void pictureBoxRecommenedPictureSize_MouseLeave( object sender, EventArgs e )
        {
            this.textBoxRecommendedPictureSize.Visible = false;
        }
	}
}
