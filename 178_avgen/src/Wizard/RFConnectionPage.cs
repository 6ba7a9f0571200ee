/*
 * Wizard page asking which RF or antenna source feeds one input connection, and storing the answer
 * as the class of that connection's audio or video half. OnBeforePageDisplayed reads the first
 * stored class, turns a stored "RF_AM_FM" into "RF_FM", and checks the radio button whose Tag
 * matches. Clicks on buttons update the rf field and prune the previous type from Driver.Rfs.
 * OnValidateArguments maps rf through GetConnectionType to audio or video and drops the half that
 * doesn't fit. It then creates the missing half with a fresh id, writes rf as that half's only
 * class and records the lower-case name in Driver.Rfs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Client;

namespace av_gen.Wizard
{
	public class RFConnectionPage : DriverWizardPage
	{
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton radioUSDTV;
        private System.Windows.Forms.RadioButton radioVoom;
        private System.Windows.Forms.RadioButton radioStar;
        private System.Windows.Forms.RadioButton radioDirect;
        private System.Windows.Forms.RadioButton radioSky;
        private System.Windows.Forms.RadioButton radioCable;
        private System.Windows.Forms.RadioButton radioCirius;
        private System.Windows.Forms.RadioButton radioDISH;
        private System.Windows.Forms.RadioButton radioXM;
        private System.Windows.Forms.RadioButton radioUHFVHF;
        private System.Windows.Forms.RadioButton radioAMFM;
        private System.Windows.Forms.RadioButton radioButton1;
        /// <summary>
        /// The input being configured; when it is null, display and validation leave all connection
        /// data untouched.
        /// </summary>
        AudioVideoConnection m_connection;
		
		public RFConnectionPage() : this(null, null)
		{
		}


        /// <summary>
        /// Holds the Tag of the selected button. It stays empty until a stored class matches a
        /// button, the user clicks one, or the page validates with the default still checked.
        /// </summary>
        private string rf = "";

		public RFConnectionPage(Driver driver, AudioVideoConnection connection) : base(driver)
		{
			InitializeComponent();
            this.m_connection = connection;
            // A null connection gives a heading with no input name in it.
            this.Heading = string.Format("What is the RF/Antenna type on input {0}?", connection != null ? connection.Name : "");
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.radioUSDTV = new System.Windows.Forms.RadioButton();
            this.radioVoom = new System.Windows.Forms.RadioButton();
            this.radioStar = new System.Windows.Forms.RadioButton();
            this.radioDirect = new System.Windows.Forms.RadioButton();
            this.radioSky = new System.Windows.Forms.RadioButton();
            this.radioCable = new System.Windows.Forms.RadioButton();
            this.radioCirius = new System.Windows.Forms.RadioButton();
            this.radioDISH = new System.Windows.Forms.RadioButton();
            this.radioXM = new System.Windows.Forms.RadioButton();
            this.radioUHFVHF = new System.Windows.Forms.RadioButton();
            this.radioAMFM = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // radioUSDTV
            // 
            this.radioUSDTV.BackColor = System.Drawing.Color.Transparent;
            this.radioUSDTV.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioUSDTV.Location = new System.Drawing.Point(297, 272);
            this.radioUSDTV.Name = "radioUSDTV";
            this.radioUSDTV.Size = new System.Drawing.Size(120, 24);
            this.radioUSDTV.TabIndex = 10;
            this.radioUSDTV.Tag = "RF_USDTV";
            this.radioUSDTV.Text = "USDTV";
            this.radioUSDTV.Click += new System.EventHandler(this.OnClickButton);
            // 
            // radioVoom
            // 
            this.radioVoom.BackColor = System.Drawing.Color.Transparent;
            this.radioVoom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioVoom.Location = new System.Drawing.Point(297, 232);
            this.radioVoom.Name = "radioVoom";
            this.radioVoom.Size = new System.Drawing.Size(120, 24);
            this.radioVoom.TabIndex = 9;
            this.radioVoom.Tag = "RF_VOOM";
            this.radioVoom.Text = "Voom";
            this.radioVoom.Click += new System.EventHandler(this.OnClickButton);
            // 
            // radioStar
            // 
            this.radioStar.BackColor = System.Drawing.Color.Transparent;
            this.radioStar.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioStar.Location = new System.Drawing.Point(296, 312);
            this.radioStar.Name = "radioStar";
            this.radioStar.Size = new System.Drawing.Size(120, 24);
            this.radioStar.TabIndex = 11;
            this.radioStar.Tag = "RF_STAR";
            this.radioStar.Text = "Star Satellite";
            this.radioStar.Click += new System.EventHandler(this.OnClickButton);
            // 
            // radioDirect
            // 
            this.radioDirect.BackColor = System.Drawing.Color.Transparent;
            this.radioDirect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioDirect.Location = new System.Drawing.Point(297, 112);
            this.radioDirect.Name = "radioDirect";
            this.radioDirect.Size = new System.Drawing.Size(144, 24);
            this.radioDirect.TabIndex = 6;
            this.radioDirect.Tag = "RF_DIRECTV";
            this.radioDirect.Text = "DirecTV Satellite";
            this.radioDirect.Click += new System.EventHandler(this.OnClickButton);
            // 
            // radioSky
            // 
            this.radioSky.BackColor = System.Drawing.Color.Transparent;
            this.radioSky.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioSky.Location = new System.Drawing.Point(297, 192);
            this.radioSky.Name = "radioSky";
            this.radioSky.Size = new System.Drawing.Size(120, 24);
            this.radioSky.TabIndex = 8;
            this.radioSky.Tag = "RF_SKY";
            this.radioSky.Text = "Sky Satellite";
            this.radioSky.Click += new System.EventHandler(this.OnClickButton);
            // 
            // radioCable
            // 
            this.radioCable.BackColor = System.Drawing.Color.Transparent;
            this.radioCable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioCable.Location = new System.Drawing.Point(89, 232);
            this.radioCable.Name = "radioCable";
            this.radioCable.Size = new System.Drawing.Size(120, 24);
            this.radioCable.TabIndex = 3;
            this.radioCable.Tag = "RF_CABLE";
            this.radioCable.Text = "Cable TV";
            this.radioCable.Click += new System.EventHandler(this.OnClickButton);
            // 
            // radioCirius
            // 
            this.radioCirius.BackColor = System.Drawing.Color.Transparent;
            this.radioCirius.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioCirius.Location = new System.Drawing.Point(89, 272);
            this.radioCirius.Name = "radioCirius";
            this.radioCirius.Size = new System.Drawing.Size(136, 24);
            this.radioCirius.TabIndex = 4;
            this.radioCirius.Tag = "RF_SIRIUS";
            this.radioCirius.Text = "Sirius Satellite";
            this.radioCirius.Click += new System.EventHandler(this.OnClickButton);
            // 
            // radioDISH
            // 
            this.radioDISH.BackColor = System.Drawing.Color.Transparent;
            this.radioDISH.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioDISH.Location = new System.Drawing.Point(296, 152);
            this.radioDISH.Name = "radioDISH";
            this.radioDISH.Size = new System.Drawing.Size(120, 24);
            this.radioDISH.TabIndex = 7;
            this.radioDISH.Tag = "RF_DISH";
            this.radioDISH.Text = "DISH Satellite";
            this.radioDISH.Click += new System.EventHandler(this.OnClickButton);
            // 
            // radioXM
            // 
            this.radioXM.BackColor = System.Drawing.Color.Transparent;
            this.radioXM.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioXM.Location = new System.Drawing.Point(89, 312);
            this.radioXM.Name = "radioXM";
            this.radioXM.Size = new System.Drawing.Size(120, 24);
            this.radioXM.TabIndex = 5;
            this.radioXM.Tag = "RF_XM";
            this.radioXM.Text = "XM Satellite";
            this.radioXM.Click += new System.EventHandler(this.OnClickButton);
            // 
            // radioUHFVHF
            // 
            this.radioUHFVHF.BackColor = System.Drawing.Color.Transparent;
            this.radioUHFVHF.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioUHFVHF.Location = new System.Drawing.Point(89, 192);
            this.radioUHFVHF.Name = "radioUHFVHF";
            this.radioUHFVHF.Size = new System.Drawing.Size(120, 24);
            this.radioUHFVHF.TabIndex = 2;
            this.radioUHFVHF.Tag = "RF_UHF_VHF";
            this.radioUHFVHF.Text = "UHF / VHF";
            this.radioUHFVHF.Click += new System.EventHandler(this.OnClickButton);
            // 
            // radioAMFM
            // 
            this.radioAMFM.BackColor = System.Drawing.Color.Transparent;
            this.radioAMFM.Checked = true;
            this.radioAMFM.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioAMFM.Location = new System.Drawing.Point(89, 112);
            this.radioAMFM.Name = "radioAMFM";
            this.radioAMFM.Size = new System.Drawing.Size(120, 24);
            this.radioAMFM.TabIndex = 0;
            this.radioAMFM.TabStop = true;
            this.radioAMFM.Tag = "RF_AM";
            this.radioAMFM.Text = "AM";
            this.radioAMFM.Click += new System.EventHandler(this.OnClickButton);
            // 
            // radioButton1
            // 
            this.radioButton1.BackColor = System.Drawing.Color.Transparent;
            this.radioButton1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButton1.Location = new System.Drawing.Point(89, 152);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(120, 24);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.Tag = "RF_FM";
            this.radioButton1.Text = "FM";
            this.radioButton1.Click += new System.EventHandler(this.OnClickButton);
            // 
            // RFConnectionPage
            // 
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.radioUSDTV);
            this.Controls.Add(this.radioVoom);
            this.Controls.Add(this.radioStar);
            this.Controls.Add(this.radioDirect);
            this.Controls.Add(this.radioSky);
            this.Controls.Add(this.radioCable);
            this.Controls.Add(this.radioCirius);
            this.Controls.Add(this.radioDISH);
            this.Controls.Add(this.radioXM);
            this.Controls.Add(this.radioUHFVHF);
            this.Controls.Add(this.radioAMFM);
            this.Heading = "";
            this.Name = "RFConnectionPage";
            this.Controls.SetChildIndex(this.radioAMFM, 0);
            this.Controls.SetChildIndex(this.radioUHFVHF, 0);
            this.Controls.SetChildIndex(this.radioXM, 0);
            this.Controls.SetChildIndex(this.radioDISH, 0);
            this.Controls.SetChildIndex(this.radioCirius, 0);
            this.Controls.SetChildIndex(this.radioCable, 0);
            this.Controls.SetChildIndex(this.radioSky, 0);
            this.Controls.SetChildIndex(this.radioDirect, 0);
            this.Controls.SetChildIndex(this.radioStar, 0);
            this.Controls.SetChildIndex(this.radioVoom, 0);
            this.Controls.SetChildIndex(this.radioUSDTV, 0);
            this.Controls.SetChildIndex(this.radioButton1, 0);
            this.ResumeLayout(false);

		}
		#endregion


        #region Overrides
        public override void OnBeforePageDisplayed()
        {
            if (m_connection != null)
            {
                string rfType = null;
                // Video is checked first, so when both halves exist the video half's first class
                // decides the selection.
                if ( m_connection.IsVideo() )
                {
                    if ( m_connection.VideoConnection.Classes.Count > 0 )
                        rfType = (string)m_connection.VideoConnection.Classes[0];
                }
                else if ( m_connection.IsAudio() )
                {
                    if ( m_connection.AudioConnection.Classes.Count > 0 )
                        rfType = (string)m_connection.AudioConnection.Classes[0];
                }

                // No button carries "RF_AM_FM", so it is mapped to "RF_FM" before matching; only
                // an audio half has its stored classes rewritten, while a video half is left as
                // is.
                if ( rfType == "RF_AM_FM" )
                {
                    if ( m_connection.IsAudio() )
                    {
                        m_connection.AudioConnection.Classes.Clear();
                        m_connection.AudioConnection.AddClass("RF_FM");
                    }
                    rfType = "RF_FM";
                }

                if ( rfType != null )
                {
                    // Scans the page's direct child controls for the first radio button whose Tag
                    // equals the stored type; for example, "RF_DISH" checks radioDISH. A type with
                    // no matching button leaves the designer default (AM) checked and rf
                    // unchanged.
                    foreach (Control c in this.Controls)
                    {
                        if ( c is RadioButton )
                        {
                            RadioButton r = c as RadioButton;
                            if ( (string) r.Tag == rfType )
                            {
                                r.Checked = true;
                                this.rf = rfType;
                                break;
                            }
                        }
                    }
                }
            }
            base.OnBeforePageDisplayed();
        }

        public override bool OnValidateArguments(bool exiting)
        {
            if (this.m_connection != null)
            {
                // A page validated with no click and no stored match still has the designer
                // default AM checked but rf empty, so the AM tag is taken here; otherwise rf
                // already holds the tag of the last click or stored match.
                if (string.IsNullOrEmpty(rf) && radioAMFM.Checked)
                    rf = (string)radioAMFM.Tag;
                ConnectionType type = GetConnectionType(rf);
                // Example: rf "RF_CABLE" maps to RF_Video. Any existing audio half is removed from
                // the driver, and a video half is created if missing. Its classes become just
                // "RF_CABLE", and "rf_cable" is added to Driver.Rfs once. An RF_Any type would
                // keep and update both halves.
                if ((type == ConnectionType.eConnectionType_RF_Video) || (type == ConnectionType.eConnectionType_RF_Any))
                {
                    if ((type == ConnectionType.eConnectionType_RF_Video) && m_connection.IsAudio())
                    {
                        Driver.RemoveConnection(this.m_connection.AudioConnection);
                    }
                    if (!m_connection.IsVideo())
                    {
                        // The new half reuses the connection's name and input, taking its id from
                        // Driver.GetNextId for the RF video type on that input.
                        DriverConnection videoConnection = new DriverConnection(Driver.GetNextId(ConnectionType.eConnectionType_RF_Video, m_connection.Input), m_connection.Name, ConnectionType.eConnectionType_RF_Video, m_connection.Input);
                        this.m_connection.VideoConnection = videoConnection;
                    }
                    if (rf != null)
                    {
                        this.m_connection.VideoConnection.Classes.Clear();
                        this.m_connection.VideoConnection.Classes.Add(rf);

                        if ( !this.Driver.Rfs.Contains(rf.ToLower()) )
                            this.Driver.AddRf(rf.ToLower());
                    }
                }
                // Mirror of the video branch: "RF_XM", for instance, maps to RF_Audio, removes any
                // video half and stores the class on the audio half.
                if ((type == ConnectionType.eConnectionType_RF_Audio) || (type == ConnectionType.eConnectionType_RF_Any))
                {
                    if ((type == ConnectionType.eConnectionType_RF_Audio) && m_connection.IsVideo())
                    {
                        Driver.RemoveConnection(this.m_connection.VideoConnection);
                    }
                    if (!m_connection.IsAudio())
                    {
                        DriverConnection audioConnection = new DriverConnection(Driver.GetNextId(ConnectionType.eConnectionType_RF_Audio, m_connection.Input), m_connection.Name, ConnectionType.eConnectionType_RF_Audio, m_connection.Input);
                        this.m_connection.AudioConnection = audioConnection;
                    }
                    if (rf != null)
                    {
                        this.m_connection.AudioConnection.Classes.Clear();
                        this.m_connection.AudioConnection.Classes.Add(rf);

                        if (!this.Driver.Rfs.Contains(rf.ToLower()))
                            this.Driver.AddRf(rf.ToLower());
                    }
                }
            }
            return true;
        }


        #endregion


        /// <summary>
        /// Resolves a button tag to the connection kind it needs. The AM, FM, AM_FM, Sirius and XM
        /// tags give RF_Audio, and every other string, including an empty, null or unknown one,
        /// falls through to RF_Video.
        /// </summary>
        private ConnectionType GetConnectionType(string rf)
        {
            if ( rf=="RF_AM" )
                return ConnectionType.eConnectionType_RF_Audio;

            if ( rf=="RF_FM")
                return ConnectionType.eConnectionType_RF_Audio;
            
            if ( rf=="RF_AM_FM" )
                return ConnectionType.eConnectionType_RF_Audio;

            if ( rf=="RF_UHF_VHF")
                return ConnectionType.eConnectionType_RF_Video;

            if ( rf=="RF_CABLE" )
                return ConnectionType.eConnectionType_RF_Video;

            if ( rf=="RF_SIRIUS")
                return ConnectionType.eConnectionType_RF_Audio;

            if ( rf=="RF_XM")
                return ConnectionType.eConnectionType_RF_Audio;
            if ( rf=="RF_DIRECTV")
                return ConnectionType.eConnectionType_RF_Video;
            if ( rf=="RF_DISH")
                return ConnectionType.eConnectionType_RF_Video;
           if ( rf=="RF_SKY")
                return ConnectionType.eConnectionType_RF_Video;
            if ( rf=="RF_CABLE")
                return ConnectionType.eConnectionType_RF_Video;
            if ( rf=="RF_VOOM")
                return ConnectionType.eConnectionType_RF_Video;
            if ( rf=="RF_USDTV")
                return ConnectionType.eConnectionType_RF_Video;
            if ( rf=="RF_STAR")
                return ConnectionType.eConnectionType_RF_Video;

            return ConnectionType.eConnectionType_RF_Video;
        }
        /// <summary>
        /// Clicking a button takes the previous selection's lower-case name out of Driver.Rfs
        /// before the new tag replaces it, unless another connection still uses that type. Only
        /// the latest choice is then re-added when the page validates.
        /// </summary>
        private void OnClickButton(object sender, System.EventArgs e)
        {
        RadioButton b = sender as RadioButton;
        if ( b != null )
        {
            // The length test skips the Rfs lookup when nothing has been selected yet, such as on
            // the first click after an unmatched display.
            if ( this.rf != null && this.rf.Length > 0 && this.Driver.Rfs.Contains(this.rf.ToLower()) && !RfInUse(this.rf.ToLower(), m_connection) )
                this.Driver.Rfs.Remove(this.rf.ToLower());
            this.rf = b.Tag as string;
        }
        }
	}

}
