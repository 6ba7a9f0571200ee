/*
 * Shows a DLNA server driver's status, GUID and audio/video root containers, and lets the user
 * edit the roots. The driver constructor shows the driver's status at once if it is known. If the
 * status is still Unknown, it instead sends a mount-info request, and the status arrives later
 * through the driver's status event. On Load the control subscribes to that event, reads the
 * properties from the driver, fills the boxes, and sets the driver's status from the online flag.
 * Edits to either root box go straight to the driver, except while Load is filling them.
 */
namespace quasario_dlna_media_server
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using Quasario.Client;
  using Quasario.Common;
  using Quasario.Common.Driver;

  public class PropertiesControl : System.Windows.Forms.UserControl
  {
    // Required designer variable.
    private System.ComponentModel.IContainer components = null;
    private Label label5;
    private TextBox textBox_State;
    private TextBox m_txtGuid;
    private Label label2;
    private TextBox textBox_audioRoot;
    private Label label1;
    private Label label3;
    private TextBox textBox_videoRoot;
    private Label label4;
    private readonly Driver m_driver;

    public PropertiesControl()
    {
      InitializeComponent();
    }

    private Button buttonLiveBrowseAudio;
    private Button buttonLiveBrowseVideo;

    public PropertiesControl(Driver driver)
    {
      InitializeComponent();

      m_driver = driver;

      if (m_driver.Status == StatusType.Unknown)
      {
        // Dummy up a command that will force the driver to send the mount info back to us.
        // See DriverInterface.cs OnDataFromDriver for handling.
        DriverCommand command = new DriverCommand("GET_MOUNT_INFO");
        m_driver.DataToDriver(command.Data);
      }
      else
      {
        SetStatusText(m_driver.Status);
      }
    }

    /// <summary>
    /// Set while Load fills the text boxes, so the TextChanged handlers don't send the loaded
    /// values back to the driver as new roots.
    /// </summary>
    private bool m_loading = false;
    private void PropertiesControl_Load(object sender, EventArgs e)
    {
      m_loading = true;
      try
      {
          // Subscribed before Status is set below, so that assignment already reaches
          // OnStatusChanged.
          m_driver.OnEventStatus += this.OnStatusChanged;
          // This getter sends a request to the driver, waits for the XML reply and parses it. A
          // failed request or unparsable XML ends up in the catch below.
          PropertiesType properties = m_driver.Properties;
          m_txtGuid.Text = properties.guid;
          textBox_audioRoot.Text = properties.audioRoot;
          textBox_videoRoot.Text = properties.videoRoot;
          if (properties.online)
          {
              // Setting Status raises OnEventStatus, which runs SetStatusText through
              // OnStatusChanged. The explicit call after the if/else then writes the same text
              // again.
              m_driver.Status = StatusType.Online;
          }
          else
          {
              m_driver.Status = StatusType.Offline;
          }
          SetStatusText(m_driver.Status);
      }
      catch (Exception)
      {
          // This exception is only thrown if we got an exeception while trying to get the UI properties
          // This shouldn't happen unless the RunTime process is not alive, or if the UI tries to access
          // the properties with a driver that was updated but does not have the necessary GET_UI_PROPERTIES Lua to return it
          // To alert the user, throw a mesage box informing so.
          C4System.Instance.ShowMessageBox("Error obtaining information for DLNA device (possible old driver version).  Try removing the driver and restarting director.", "DLNA Device Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
      }
      // Cleared only after the try/catch, so an error still leaves the flag false and later edits
      // are sent.
      m_loading = false;
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        // Removes the handler added in Load, so later status changes no longer call Invoke on this
        // disposed control.
        m_driver.OnEventStatus -= this.OnStatusChanged;
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    private void InitializeComponent()
    {
      this.textBox_State = new System.Windows.Forms.TextBox();
      this.label5 = new System.Windows.Forms.Label();
      this.m_txtGuid = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.textBox_audioRoot = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.textBox_videoRoot = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.buttonLiveBrowseAudio = new System.Windows.Forms.Button();
      this.buttonLiveBrowseVideo = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // textBox_State
      // 
      this.textBox_State.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBox_State.Location = new System.Drawing.Point(122, 6);
      this.textBox_State.Name = "textBox_State";
      this.textBox_State.ReadOnly = true;
      this.textBox_State.Size = new System.Drawing.Size(274, 20);
      this.textBox_State.TabIndex = 1;
      this.textBox_State.Text = "Unknown";
      // 
      // label5
      // 
      this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label5.Location = new System.Drawing.Point(8, 8);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(56, 16);
      this.label5.TabIndex = 0;
      this.label5.Text = "Status:";
      // 
      // m_txtGuid
      // 
      this.m_txtGuid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_txtGuid.Location = new System.Drawing.Point(122, 32);
      this.m_txtGuid.Name = "m_txtGuid";
      this.m_txtGuid.ReadOnly = true;
      this.m_txtGuid.Size = new System.Drawing.Size(274, 20);
      this.m_txtGuid.TabIndex = 3;
      this.m_txtGuid.Text = "Unknown";
      // 
      // label2
      // 
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label2.Location = new System.Drawing.Point(8, 34);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(56, 16);
      this.label2.TabIndex = 2;
      this.label2.Text = "Guid:";
      // 
      // textBox_audioRoot
      // 
      this.textBox_audioRoot.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBox_audioRoot.Location = new System.Drawing.Point(122, 58);
      this.textBox_audioRoot.Name = "textBox_audioRoot";
      this.textBox_audioRoot.Size = new System.Drawing.Size(274, 20);
      this.textBox_audioRoot.TabIndex = 5;
      this.textBox_audioRoot.TextChanged += new System.EventHandler(this.textBox_audioRoot_TextChanged);
      // 
      // label1
      // 
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.Location = new System.Drawing.Point(8, 60);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(108, 18);
      this.label1.TabIndex = 4;
      this.label1.Text = "Audio Root*:";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(8, 116);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(436, 13);
      this.label3.TabIndex = 10;
      this.label3.Text = "* Optionally set to the container name for the root of the audio/video search star" +
          "ting points. ";
      // 
      // textBox_videoRoot
      // 
      this.textBox_videoRoot.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBox_videoRoot.Location = new System.Drawing.Point(122, 83);
      this.textBox_videoRoot.Name = "textBox_videoRoot";
      this.textBox_videoRoot.Size = new System.Drawing.Size(274, 20);
      this.textBox_videoRoot.TabIndex = 8;
      this.textBox_videoRoot.TextChanged += new System.EventHandler(this.textBox_videoRoot_TextChanged);
      // 
      // label4
      // 
      this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label4.Location = new System.Drawing.Point(8, 85);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(108, 18);
      this.label4.TabIndex = 7;
      this.label4.Text = "Video Root*:";
      // 
      // buttonLiveBrowseAudio
      // 
      this.buttonLiveBrowseAudio.Enabled = false;
      this.buttonLiveBrowseAudio.Location = new System.Drawing.Point(404, 58);
      this.buttonLiveBrowseAudio.Name = "buttonLiveBrowseAudio";
      this.buttonLiveBrowseAudio.Size = new System.Drawing.Size(75, 23);
      this.buttonLiveBrowseAudio.TabIndex = 6;
      this.buttonLiveBrowseAudio.Text = "Browse";
      this.buttonLiveBrowseAudio.UseVisualStyleBackColor = true;
      this.buttonLiveBrowseAudio.Click += new System.EventHandler(this.buttonLiveBrowseAudio_Click);
      // 
      // buttonLiveBrowseVideo
      // 
      this.buttonLiveBrowseVideo.Enabled = false;
      this.buttonLiveBrowseVideo.Location = new System.Drawing.Point(404, 83);
      this.buttonLiveBrowseVideo.Name = "buttonLiveBrowseVideo";
      this.buttonLiveBrowseVideo.Size = new System.Drawing.Size(75, 23);
      this.buttonLiveBrowseVideo.TabIndex = 9;
      this.buttonLiveBrowseVideo.Text = "Browse";
      this.buttonLiveBrowseVideo.UseVisualStyleBackColor = true;
      this.buttonLiveBrowseVideo.Click += new System.EventHandler(this.buttonLiveBrowseVideo_Click);
      // 
      // PropertiesControl
      // 
      this.AutoScroll = true;
      this.AutoScrollMinSize = new System.Drawing.Size(340, 480);
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.buttonLiveBrowseVideo);
      this.Controls.Add(this.buttonLiveBrowseAudio);
      this.Controls.Add(this.textBox_videoRoot);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.textBox_audioRoot);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.m_txtGuid);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.textBox_State);
      this.Controls.Add(this.label5);
      this.Name = "PropertiesControl";
      this.Size = new System.Drawing.Size(493, 494);
      this.Load += new System.EventHandler(this.PropertiesControl_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    /// <summary>
    /// Maps a status to text in the read-only state box. Unknown, or any unmatched value, leaves
    /// the current text as it is; the designer sets it to "Unknown" at first.
    /// </summary>
    private void SetStatusText(StatusType status)
    {
      switch (status)
      {
      case StatusType.Offline:
        this.textBox_State.Text = "Offline";
        break;
      case StatusType.Online:
        this.textBox_State.Text = "Online";
        break;
      case StatusType.Connecting:
        this.textBox_State.Text = "Connecting";
        break;
      }
    }

    private void OnStatusChanged(StatusType status)
    {
      // Invoke runs SetStatusText on the thread that owns the control, whichever thread raised the
      // event, and blocks until it has finished.
      this.Invoke(new EventStatus(SetStatusText), new object[] { status }); 
    }

    private void textBox_audioRoot_TextChanged(object sender, EventArgs e)
    {
      if (m_loading)
      {
        return;
      }

      // Every change, down to a single keystroke, sends the whole current text as the new root,
      // including an empty box.
      m_driver.SetAudioRoot(this.textBox_audioRoot.Text);
    }

    private void textBox_videoRoot_TextChanged(object sender, EventArgs e)
    {
      if (m_loading)
      {
        return;
      }

      m_driver.SetVideoRoot(this.textBox_videoRoot.Text);
    }

    private void buttonLiveBrowseAudio_Click(object sender, EventArgs e)
    {

    }

    private void buttonLiveBrowseVideo_Click(object sender, EventArgs e)
    {

    }
  }
}
