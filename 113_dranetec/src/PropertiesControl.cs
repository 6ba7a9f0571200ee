/*
 * Shows and edits the device mode and the advanced audio override. On load it subscribes to the
 * driver's OnModeChanged and then requests properties, so status in the reply reaches the
 * checkboxes; Dispose removes the subscription. While device state is being applied, a flag stops
 * the local amp checkbox from sending SET_MODE back. The advanced audio checkbox is enabled only
 * in local amp mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace dranetec
{
   public class PropertiesControl : UserControl
   {
      private System.ComponentModel.IContainer components;
      private CheckBox checkBox_localAmp;
      private readonly Driver m_driver;
      private ImageList imageList1;
      private SysmanSettings SysmanSettingsControl;
      private CheckBox checkBoxAAOverride;
      private TextBox textBox1;
      private SysmanData m_CurrentSysmanSettings;
      private TextBox textBox2;
      private bool m_updatingSettingsFromDevice;

      public PropertiesControl()
      {
         InitializeComponent();
      }

      /// <summary>
      /// The network settings seeded here are only handed to the settings panel at load, and that
      /// panel is disabled and hidden.
      /// </summary>
      public PropertiesControl(Driver driver)
      {
         InitializeComponent();
         m_driver = driver;

         m_CurrentSysmanSettings = new SysmanData();
         m_CurrentSysmanSettings.HostName = "0.0.0.0";
         m_CurrentSysmanSettings.IPAddress = "10.11.12.13";
         m_CurrentSysmanSettings.Netmask = "255.255.192.0";
         m_CurrentSysmanSettings.Gateway = "14.15.16.17";
         m_CurrentSysmanSettings.DNSIP = "18.19.20.21";
         m_CurrentSysmanSettings.DHCPOn = true;
         m_CurrentSysmanSettings.WirelessNetworkEnabled = true;

         this.SysmanSettingsControl.Enabled = false;
         this.SysmanSettingsControl.Visible = false;
      }

      private void PropertiesControl_Load(object sender, EventArgs e)
      {
         // Subscribing before GetProperties means a reply that is handled right away still reaches
         // this control.
         m_driver.OnModeChanged += new EventModeChanged(OnModeChanged);
         m_driver.GetProperties();

         SysmanSettingsControl.InitializeSettings(m_CurrentSysmanSettings);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            // A new delegate for the same instance method compares equal to the one added at load,
            // so this removes that handler.
            if (m_driver != null) { m_driver.OnModeChanged -= new EventModeChanged(OnModeChanged); }
            if (components != null) { components.Dispose(); }
         }

         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesControl));
         this.checkBox_localAmp = new System.Windows.Forms.CheckBox();
         this.checkBoxAAOverride = new System.Windows.Forms.CheckBox();
         this.imageList1 = new System.Windows.Forms.ImageList(this.components);
         this.SysmanSettingsControl = new Quasario.Common.Driver.SysmanSettings();
         this.textBox1 = new System.Windows.Forms.TextBox();
         this.textBox2 = new System.Windows.Forms.TextBox();
         this.SuspendLayout();
         // 
         // checkBox_localAmp
         // 
         this.checkBox_localAmp.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.checkBox_localAmp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.checkBox_localAmp.Location = new System.Drawing.Point(32, 10);
         this.checkBox_localAmp.Name = "checkBox_localAmp";
         this.checkBox_localAmp.Size = new System.Drawing.Size(120, 24);
         this.checkBox_localAmp.TabIndex = 1;
         this.checkBox_localAmp.Text = "Local Amp Mode";
         this.checkBox_localAmp.CheckedChanged += new System.EventHandler(this.checkBox_localAmp_CheckedChanged);
         // 
         // checkBoxAAOverride
         // 
         this.checkBoxAAOverride.Enabled = false;
         this.checkBoxAAOverride.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.checkBoxAAOverride.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.checkBoxAAOverride.Location = new System.Drawing.Point(32, 123);
         this.checkBoxAAOverride.Name = "checkBoxAAOverride";
         this.checkBoxAAOverride.Size = new System.Drawing.Size(173, 24);
         this.checkBoxAAOverride.TabIndex = 3;
         this.checkBoxAAOverride.Text = "Advanced Audio Mode";
         this.checkBoxAAOverride.CheckedChanged += new System.EventHandler(this.checkBoxAAOverride_CheckedChanged);
         // 
         // imageList1
         // 
         this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
         this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
         this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
         // 
         // SysmanSettingsControl
         // 
         this.SysmanSettingsControl.BackColor = System.Drawing.SystemColors.Window;
         this.SysmanSettingsControl.Location = new System.Drawing.Point(32, 235);
         this.SysmanSettingsControl.Name = "SysmanSettingsControl";
         this.SysmanSettingsControl.Size = new System.Drawing.Size(352, 509);
         this.SysmanSettingsControl.TabIndex = 2;
         // 
         // textBox1
         // 
         this.textBox1.Location = new System.Drawing.Point(43, 150);
         this.textBox1.Multiline = true;
         this.textBox1.Name = "textBox1";
         this.textBox1.ReadOnly = true;
         this.textBox1.Size = new System.Drawing.Size(341, 82);
         this.textBox1.TabIndex = 4;
         this.textBox1.Text = resources.GetString("textBox1.Text");
         // 
         // textBox2
         // 
         this.textBox2.Location = new System.Drawing.Point(43, 35);
         this.textBox2.Multiline = true;
         this.textBox2.Name = "textBox2";
         this.textBox2.ReadOnly = true;
         this.textBox2.Size = new System.Drawing.Size(341, 87);
         this.textBox2.TabIndex = 5;
         this.textBox2.Text = resources.GetString("textBox2.Text");
         // 
         // PropertiesControl
         // 
         this.AutoScroll = true;
         this.AutoScrollMinSize = new System.Drawing.Size(340, 480);
         this.BackColor = System.Drawing.Color.White;
         this.Controls.Add(this.textBox2);
         this.Controls.Add(this.textBox1);
         this.Controls.Add(this.checkBoxAAOverride);
         this.Controls.Add(this.SysmanSettingsControl);
         this.Controls.Add(this.checkBox_localAmp);
         this.Name = "PropertiesControl";
         this.Size = new System.Drawing.Size(415, 771);
         this.Load += new System.EventHandler(this.PropertiesControl_Load);
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      private void OnModeChanged(Mode mode)
      {
         // Driver events may arrive on another thread. Invoke reruns this method on the UI thread
         // and waits until it finishes.
         if (this.InvokeRequired)
         {
            EventModeChanged handler = new EventModeChanged(OnModeChanged);
            this.Invoke(handler, mode);
         }
         else
         {
            // While this flag is set, checkBox_localAmp_CheckedChanged skips SET_MODE, so showing
            // the device's mode does not send it back.
            m_updatingSettingsFromDevice = true;

            bool isLocalAmp = (mode == Mode.LocalAmp);
            this.checkBox_localAmp.Checked = isLocalAmp;
            if (!checkBox_localAmp.Checked)
            {
               // Leaving local amp mode forces the override off, which sends
               // ADVANCED_AUDIO_OVERRIDE with "0" if the override was on.
               m_driver.aaOverride = false;
            }
            this.checkBoxAAOverride.Checked = m_driver.aaOverride;
            this.Invalidate();

            m_updatingSettingsFromDevice = false;
         }
      }

      private void checkBox_localAmp_CheckedChanged(object sender, EventArgs e)
      {
         if (!m_updatingSettingsFromDevice)
         {
            DriverCommand dc = new DriverCommand("SET_MODE");
            dc.AddStaticParameter("MODE", "STRING", checkBox_localAmp.Checked ? "LOCAL" : "NORMAL");
            m_driver.DataToDriver(dc.Data);
         }

         // This part runs even during device updates. Unchecking the override box fires
         // checkBoxAAOverride_CheckedChanged, which turns the driver's override off.
         if (!checkBox_localAmp.Checked)
         {
            checkBoxAAOverride.Checked = false;
         }
         checkBoxAAOverride.Enabled = checkBox_localAmp.Checked;
      }

      private void checkBoxAAOverride_CheckedChanged(object sender, EventArgs e)
      {
         // The aaOverride setter ignores an equal value, so copying driver state into Checked does
         // not resend the command.
         m_driver.aaOverride = checkBoxAAOverride.Checked;
      }
   }

}
