/*
 * A WinForms panel that shows the device properties held by a Driver and writes the user's changes
 * back to it. The constructor asks the driver for the device setup and subscribes to its
 * UpdateDisplay event, and Dispose removes that subscription. UpdatePropertiesDisplay copies the
 * driver's state into the controls. The camera checkbox, the hardware-version label and the
 * hardware-version box are shown only when HasCamera is true. The checkbox clicks set driver
 * properties, and the reboot button sends a command to the driver.
 */
using Quasario.Common;
using System;

namespace uidevice_glassedge {

  // UpdateDisplayHandler is declared once, in Driver.cs (this file repeated it).

  public class PropertiesControl : System.Windows.Forms.UserControl {
    private System.ComponentModel.IContainer components;

    private Driver m_driver;

    private System.Windows.Forms.CheckBox ck_CameraEnabled;
    private System.Windows.Forms.Button rebootBtn;
    private System.Windows.Forms.CheckBox ck_ProximityEnabled;
		private System.Windows.Forms.TextBox tb_HardwareVersion;
		private System.Windows.Forms.Label lb_HardwareVersion;

    public PropertiesControl(Driver driver) {
      InitializeComponent();
      m_driver = driver;
      m_driver.QueryUIDeviceSetup(false);
      m_driver.UpdateDisplay += new UpdateDisplayHandler(UpdatePropertiesDisplay);
    }

    protected override void Dispose(bool disposing) {
      if (disposing) {
        // A new delegate still removes the subscription, because delegates compare equal by target
        // and method. Without this, the driver would keep this control alive and could call it
        // after disposal.
        m_driver.UpdateDisplay -= new UpdateDisplayHandler(UpdatePropertiesDisplay);

        if (components != null) {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent() {
      this.ck_CameraEnabled = new System.Windows.Forms.CheckBox();
      this.rebootBtn = new System.Windows.Forms.Button();
      this.ck_ProximityEnabled = new System.Windows.Forms.CheckBox();
			this.tb_HardwareVersion = new System.Windows.Forms.TextBox();
			this.lb_HardwareVersion = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ck_CameraEnabled
			// 
			this.ck_CameraEnabled.AutoSize = true;
      this.ck_CameraEnabled.Location = new System.Drawing.Point(37, 29);
      this.ck_CameraEnabled.Name = "ck_CameraEnabled";
      this.ck_CameraEnabled.Size = new System.Drawing.Size(104, 17);
      this.ck_CameraEnabled.TabIndex = 2;
      this.ck_CameraEnabled.Text = "Camera Enabled";
      this.ck_CameraEnabled.UseVisualStyleBackColor = true;
      this.ck_CameraEnabled.Click += new System.EventHandler(this.ck_CameraEnabled_Click);
      // 
      // rebootBtn
      // 
      this.rebootBtn.Location = new System.Drawing.Point(37, 112);
      this.rebootBtn.Name = "rebootBtn";
      this.rebootBtn.Size = new System.Drawing.Size(75, 22);
      this.rebootBtn.TabIndex = 36;
      this.rebootBtn.Text = "Reboot";
      this.rebootBtn.UseVisualStyleBackColor = true;
      this.rebootBtn.Click += new System.EventHandler(this.rebootBtn_Click);
      // 
      // ck_ProximityEnabled
      // 
      this.ck_ProximityEnabled.AutoSize = true;
      this.ck_ProximityEnabled.Location = new System.Drawing.Point(37, 56);
      this.ck_ProximityEnabled.Name = "ck_ProximityEnabled";
      this.ck_ProximityEnabled.Size = new System.Drawing.Size(145, 17);
      this.ck_ProximityEnabled.TabIndex = 37;
      this.ck_ProximityEnabled.Text = "Proximity Sensor Enabled";
      this.ck_ProximityEnabled.UseVisualStyleBackColor = true;
      this.ck_ProximityEnabled.Click += new System.EventHandler(this.ck_ProximityEnabled_Click);
			// 
			// tb_HardwareVersion
			// 
			this.tb_HardwareVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tb_HardwareVersion.Location = new System.Drawing.Point(300, 27);
			this.tb_HardwareVersion.Name = "tb_HardwareVersion";
			this.tb_HardwareVersion.ReadOnly = true;
			this.tb_HardwareVersion.Size = new System.Drawing.Size(135, 20);
			this.tb_HardwareVersion.TabIndex = 40;
			this.tb_HardwareVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lb_HardwareVersion
			// 
			this.lb_HardwareVersion.AutoSize = true;
			this.lb_HardwareVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_HardwareVersion.Location = new System.Drawing.Point(200, 30);
			this.lb_HardwareVersion.Name = "lb_HardwareVersion";
			this.lb_HardwareVersion.Size = new System.Drawing.Size(94, 13);
			this.lb_HardwareVersion.TabIndex = 41;
			this.lb_HardwareVersion.Text = "Hardware Version:";
			// 
			// PropertiesControl
			// 
			this.AutoScroll = true;
      this.AutoScrollMinSize = new System.Drawing.Size(455, 359);
      this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.lb_HardwareVersion);
			this.Controls.Add(this.tb_HardwareVersion);
			this.Controls.Add(this.ck_ProximityEnabled);
      this.Controls.Add(this.rebootBtn);
      this.Controls.Add(this.ck_CameraEnabled);
      this.Name = "PropertiesControl";
      this.Size = new System.Drawing.Size(456, 391);
      this.Load += new System.EventHandler(this.PropertiesControl_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private void UpdatePropertiesDisplay() {
      // UpdateDisplay may be raised off the UI thread, so the method posts itself to the thread
      // that owns the controls.
      if (InvokeRequired) {
        BeginInvoke(new UpdateDisplayHandler(this.UpdatePropertiesDisplay));
      } else {
        ck_CameraEnabled.Visible = m_driver.HasCamera;
        ck_CameraEnabled.Checked = m_driver.CameraEnabled;
				
				lb_HardwareVersion.Visible = m_driver.HasCamera;
        tb_HardwareVersion.Visible = m_driver.HasCamera;
        tb_HardwareVersion.Text = m_driver.HWRev2String;

        ck_ProximityEnabled.Visible = m_driver.HasProximitySensor;
        ck_ProximityEnabled.Checked = m_driver.ProximitySensorEnabled;
      }
    }

    private void PropertiesControl_Load(object sender, EventArgs e) {
      // Refreshes once at load, so the controls show the driver state before any event arrives.
      UpdatePropertiesDisplay();
    }
    
    private void ck_CameraEnabled_Click(object sender, EventArgs e) {
      // Click is raised after the checkbox has toggled, so Checked already holds the new value.
      m_driver.CameraEnabled = ck_CameraEnabled.Checked;

    }

    private void rebootBtn_Click(object sender, EventArgs e) {
      // Builds a command named REBOOT_DEVICE and sends its Data through DataToDriverEx.
      Quasario.Common.Driver.DriverCommand proxyCommand =new Quasario.Common.Driver.DriverCommand("REBOOT_DEVICE");
      m_driver.DataToDriverEx(proxyCommand.Data);
  
    }

    private void ck_ProximityEnabled_Click(object sender, EventArgs e) {
      m_driver.ProximitySensorEnabled = ck_ProximityEnabled.Checked;
    }
  }
}
