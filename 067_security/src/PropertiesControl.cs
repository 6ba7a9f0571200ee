/*
 * Shows and edits one partition's settings held on a Driver: remote disarming, the default user
 * code, which emergency types are enabled, and the UI associations. The driver's UpdateDisplay
 * event and the code box's TextChanged both lead into one refresh method, which sets visibility
 * and check states from the driver. Each checkbox Click handler and the Set button write their
 * control's value straight back to the matching driver property. On load the control queries
 * partition info and then fills the code box. The constructor subscribes to the event, and Dispose
 * removes that subscription.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace security
{
    public class PropertiesControl : UserControl
    {
        private Driver m_driver;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lb_NotEnabled;
        private System.Windows.Forms.CheckBox ck_AllowRemoteDisarming;
        private System.Windows.Forms.Label lb_DefaultUserCode;
        private System.Windows.Forms.TextBox tb_DefaultUserCode;
        private System.Windows.Forms.Button bt_SetDefaultUserCode;
        private System.Windows.Forms.TextBox tb_RemoteExplanation;
        private System.Windows.Forms.Button bt_SetUIAssociations;
        private System.Windows.Forms.CheckBox ck_HasFire;
        private System.Windows.Forms.CheckBox ck_HasMedical;
        private System.Windows.Forms.CheckBox ck_HasPolice;
        private System.Windows.Forms.CheckBox ck_HasPanic;

        public PropertiesControl(Driver driver)
        {
            InitializeComponent();
            // The driver can raise this event from a thread other than the UI thread, which is why
            // the handler checks InvokeRequired.
            driver.UpdateDisplay += new Quasario.Common.Driver.UpdateDisplayHandler(this.UpdatePropertiesControlDisplay);
            this.m_driver = driver;
        }

        private void UpdatePropertiesControlDisplay()
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the same method on the UI thread and returns without waiting.
                // The queued call then takes the else branch.
                this.BeginInvoke(new Quasario.Common.Driver.UpdateDisplayHandler(UpdatePropertiesControlDisplay));
            }
            else
            {
                // When UseCoolUI is false, every control is hidden whatever IsEnabled is. When it
                // is true, lb_NotEnabled shows only for a disabled partition, and the editing
                // controls show only for an enabled one.
                if (this.m_driver.UseCoolUI)
                {
                    lb_NotEnabled.Visible = !this.m_driver.IsEnabled;
                    ck_AllowRemoteDisarming.Visible = this.m_driver.IsEnabled;
                    tb_RemoteExplanation.Visible = this.m_driver.IsEnabled;
                    ck_AllowRemoteDisarming.Checked = this.m_driver.CanRemotelyDisarm;
                    lb_DefaultUserCode.Visible = this.m_driver.IsEnabled;
                    tb_DefaultUserCode.Visible = this.m_driver.IsEnabled;
                    bt_SetDefaultUserCode.Visible = this.m_driver.IsEnabled;
                    // Set is enabled only while the typed code differs from the stored one: stored
                    // "1234" with "1234" typed leaves it disabled. TextChanged re-runs this check
                    // on each edit.
                    bt_SetDefaultUserCode.Enabled = tb_DefaultUserCode.Text != this.m_driver.DefaultUserCode;
                    ck_HasFire.Visible = this.m_driver.IsEnabled;
                    ck_HasMedical.Visible = this.m_driver.IsEnabled;
                    ck_HasPolice.Visible = this.m_driver.IsEnabled;
                    ck_HasPanic.Visible = this.m_driver.IsEnabled;
                    ck_HasFire.Checked = m_driver.HasFire;
                    ck_HasMedical.Checked = m_driver.HasMedical;
                    ck_HasPolice.Checked = m_driver.HasPolice;
                    ck_HasPanic.Checked = m_driver.HasPanic;
                }
                else
                {
                    lb_NotEnabled.Visible = false;
                    ck_AllowRemoteDisarming.Visible = false;
                    tb_RemoteExplanation.Visible = false;
                    lb_DefaultUserCode.Visible = false;
                    tb_DefaultUserCode.Visible = false;
                    bt_SetDefaultUserCode.Visible = false;
                    bt_SetUIAssociations.Visible = false;
                    ck_HasFire.Visible = false;
                    ck_HasMedical.Visible = false;
                    ck_HasPolice.Visible = false;
                    ck_HasPanic.Visible = false;
                }
            }
        }

        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            // Setting Text afterwards raises TextChanged, which refreshes the display. The box
            // then matches the driver's code, so Set starts disabled.
            m_driver.QueryPartitionInfo(true);
            tb_DefaultUserCode.Text = m_driver.DefaultUserCode;
        }

        private void ck_AllowRemoteDisarming_Click(object sender, EventArgs e)
        {
            // WinForms toggles a CheckBox before raising Click, so Checked already holds the new
            // value here. The same is true for the four emergency handlers below.
            m_driver.CanRemotelyDisarm = ck_AllowRemoteDisarming.Checked;
        }

        private void tb_DefaultUserCode_TextChanged(object sender, EventArgs e)
        {
            this.UpdatePropertiesControlDisplay();
        }

        private void bt_SetDefaultUserCode_Click(object sender, EventArgs e)
        {
            m_driver.DefaultUserCode = tb_DefaultUserCode.Text;
        }

        private void bt_SetUIAssociations_Click(object sender, EventArgs e)
        {
            // The dialog edits the UIAssociationInfo objects in the driver's DriverUIAssociations
            // in place, so its result decides whether those edits are sent or undone.
            UIAssociationDialog UIAssociations = new UIAssociationDialog(m_driver);
            DialogResult result = UIAssociations.ShowDialog();
            if (result == DialogResult.OK)
            {
                // On OK, only entries flagged IsDirty are sent. Each sent entry is then marked
                // clean, so a later OK does not send it again.
                foreach (UIAssociationInfo Info in m_driver.DriverUIAssociations.AssocDictionary.Values)
                {
                    if (Info.IsDirty)
                    {
                        m_driver.SendUIAssociationCommand(Info);
                        Info.MakeClean();
                    }
                }
            }
            else
            {
                // Any other result, including closing the window, reverts every entry, not only
                // the dirty ones.
                foreach (UIAssociationInfo Info in m_driver.DriverUIAssociations.AssocDictionary.Values)
                {
                    Info.Revert();
                }
            }
            // A form shown with ShowDialog is not disposed when it closes. Disposing it here also
            // removes its UpdateDisplay handler from the driver.
            UIAssociations.Dispose();
        }

        private void ck_HasFire_Click(object sender, EventArgs e)
        {
            m_driver.HasFire=ck_HasFire.Checked;
        }

        private void ck_HasMedical_Click(object sender, EventArgs e)
        {
            m_driver.HasMedical = ck_HasMedical.Checked;
        }

        private void ck_HasPolice_Click(object sender, EventArgs e)
        {
            m_driver.HasPolice = ck_HasPolice.Checked;
        }

        private void ck_HasPanic_Click(object sender, EventArgs e)
        {
            m_driver.HasPanic = ck_HasPanic.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (m_driver != null))
            {
                // A new delegate for the same instance and method compares equal, so this removes
                // the handler added in the constructor. The driver then stops calling into a
                // disposed control.
                m_driver.UpdateDisplay -= new Quasario.Common.Driver.UpdateDisplayHandler(this.UpdatePropertiesControlDisplay);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lb_NotEnabled = new System.Windows.Forms.Label();
            this.ck_AllowRemoteDisarming = new System.Windows.Forms.CheckBox();
            this.lb_DefaultUserCode = new System.Windows.Forms.Label();
            this.tb_DefaultUserCode = new System.Windows.Forms.TextBox();
            this.bt_SetDefaultUserCode = new System.Windows.Forms.Button();
            this.tb_RemoteExplanation = new System.Windows.Forms.TextBox();
            this.bt_SetUIAssociations = new System.Windows.Forms.Button();
            this.ck_HasFire = new System.Windows.Forms.CheckBox();
            this.ck_HasMedical = new System.Windows.Forms.CheckBox();
            this.ck_HasPolice = new System.Windows.Forms.CheckBox();
            this.ck_HasPanic = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lb_NotEnabled
            // 
            this.lb_NotEnabled.AutoSize = true;
            this.lb_NotEnabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_NotEnabled.ForeColor = System.Drawing.Color.Red;
            this.lb_NotEnabled.Location = new System.Drawing.Point(46, 28);
            this.lb_NotEnabled.Name = "lb_NotEnabled";
            this.lb_NotEnabled.Size = new System.Drawing.Size(387, 31);
            this.lb_NotEnabled.TabIndex = 0;
            this.lb_NotEnabled.Text = "This Partition Is Not Enabled";
            // 
            // ck_AllowRemoteDisarming
            // 
            this.ck_AllowRemoteDisarming.AutoSize = true;
            this.ck_AllowRemoteDisarming.Location = new System.Drawing.Point(35, 23);
            this.ck_AllowRemoteDisarming.Name = "ck_AllowRemoteDisarming";
            this.ck_AllowRemoteDisarming.Size = new System.Drawing.Size(140, 17);
            this.ck_AllowRemoteDisarming.TabIndex = 1;
            this.ck_AllowRemoteDisarming.Text = "Allow Remote Disarming";
            this.ck_AllowRemoteDisarming.UseVisualStyleBackColor = true;
            this.ck_AllowRemoteDisarming.Click += new System.EventHandler(this.ck_AllowRemoteDisarming_Click);
            // 
            // lb_DefaultUserCode
            // 
            this.lb_DefaultUserCode.AutoSize = true;
            this.lb_DefaultUserCode.Location = new System.Drawing.Point(35, 99);
            this.lb_DefaultUserCode.Name = "lb_DefaultUserCode";
            this.lb_DefaultUserCode.Size = new System.Drawing.Size(94, 13);
            this.lb_DefaultUserCode.TabIndex = 2;
            this.lb_DefaultUserCode.Text = "Default User Code";
            // 
            // tb_DefaultUserCode
            // 
            this.tb_DefaultUserCode.Location = new System.Drawing.Point(35, 116);
            this.tb_DefaultUserCode.Name = "tb_DefaultUserCode";
            this.tb_DefaultUserCode.PasswordChar = '*';
            this.tb_DefaultUserCode.Size = new System.Drawing.Size(140, 20);
            this.tb_DefaultUserCode.TabIndex = 3;
            this.tb_DefaultUserCode.TextChanged += new System.EventHandler(this.tb_DefaultUserCode_TextChanged);
            // 
            // bt_SetDefaultUserCode
            // 
            this.bt_SetDefaultUserCode.Location = new System.Drawing.Point(182, 112);
            this.bt_SetDefaultUserCode.Name = "bt_SetDefaultUserCode";
            this.bt_SetDefaultUserCode.Size = new System.Drawing.Size(50, 23);
            this.bt_SetDefaultUserCode.TabIndex = 4;
            this.bt_SetDefaultUserCode.Text = "Set";
            this.bt_SetDefaultUserCode.UseVisualStyleBackColor = true;
            this.bt_SetDefaultUserCode.Click += new System.EventHandler(this.bt_SetDefaultUserCode_Click);
            // 
            // tb_RemoteExplanation
            // 
            this.tb_RemoteExplanation.Location = new System.Drawing.Point(193, 23);
            this.tb_RemoteExplanation.Multiline = true;
            this.tb_RemoteExplanation.Name = "tb_RemoteExplanation";
            this.tb_RemoteExplanation.ReadOnly = true;
            this.tb_RemoteExplanation.Size = new System.Drawing.Size(240, 67);
            this.tb_RemoteExplanation.TabIndex = 5;
            this.tb_RemoteExplanation.Text = "If this box is not checked, remote devices such as phones or tablets will not be allowed to issue a 'disarm' command if they are not on the same local network as the Quasario controller.\r\n";
            // 
            // bt_SetUIAssociations
            // 
            this.bt_SetUIAssociations.Location = new System.Drawing.Point(35, 167);
            this.bt_SetUIAssociations.Name = "bt_SetUIAssociations";
            this.bt_SetUIAssociations.Size = new System.Drawing.Size(140, 23);
            this.bt_SetUIAssociations.TabIndex = 6;
            this.bt_SetUIAssociations.Text = "Set UI Associations";
            this.bt_SetUIAssociations.UseVisualStyleBackColor = true;
            this.bt_SetUIAssociations.Click += new System.EventHandler(this.bt_SetUIAssociations_Click);
            // 
            // ck_HasFire
            // 
            this.ck_HasFire.AutoSize = true;
            this.ck_HasFire.Location = new System.Drawing.Point(278, 99);
            this.ck_HasFire.Name = "ck_HasFire";
            this.ck_HasFire.Size = new System.Drawing.Size(141, 17);
            this.ck_HasFire.TabIndex = 7;
            this.ck_HasFire.Tag = "Fire";
            this.ck_HasFire.Text = "Fire Emergency Enabled";
            this.ck_HasFire.UseVisualStyleBackColor = true;
            this.ck_HasFire.Click += new System.EventHandler(this.ck_HasFire_Click);
            // 
            // ck_HasMedical
            // 
            this.ck_HasMedical.AutoSize = true;
            this.ck_HasMedical.Location = new System.Drawing.Point(278, 122);
            this.ck_HasMedical.Name = "ck_HasMedical";
            this.ck_HasMedical.Size = new System.Drawing.Size(161, 17);
            this.ck_HasMedical.TabIndex = 8;
            this.ck_HasMedical.Tag = "Medical";
            this.ck_HasMedical.Text = "Medical Emergency Enabled";
            this.ck_HasMedical.UseVisualStyleBackColor = false;
            this.ck_HasMedical.Click += new System.EventHandler(this.ck_HasMedical_Click);
            // 
            // ck_HasPolice
            // 
            this.ck_HasPolice.AutoSize = true;
            this.ck_HasPolice.Location = new System.Drawing.Point(278, 145);
            this.ck_HasPolice.Name = "ck_HasPolice";
            this.ck_HasPolice.Size = new System.Drawing.Size(153, 17);
            this.ck_HasPolice.TabIndex = 9;
            this.ck_HasPolice.Tag = "Police";
            this.ck_HasPolice.Text = "Police Emergency Enabled";
            this.ck_HasPolice.UseVisualStyleBackColor = true;
            this.ck_HasPolice.Click += new System.EventHandler(this.ck_HasPolice_Click);
            // 
            // ck_HasPanic
            // 
            this.ck_HasPanic.AutoSize = true;
            this.ck_HasPanic.Location = new System.Drawing.Point(278, 168);
            this.ck_HasPanic.Name = "ck_HasPanic";
            this.ck_HasPanic.Size = new System.Drawing.Size(151, 17);
            this.ck_HasPanic.TabIndex = 10;
            this.ck_HasPanic.Tag = "Panic";
            this.ck_HasPanic.Text = "Panic Emergency Enabled";
            this.ck_HasPanic.UseVisualStyleBackColor = true;
            this.ck_HasPanic.Click += new System.EventHandler(this.ck_HasPanic_Click);
            // 
            // PropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ck_HasPanic);
            this.Controls.Add(this.ck_HasPolice);
            this.Controls.Add(this.ck_HasMedical);
            this.Controls.Add(this.ck_HasFire);
            this.Controls.Add(this.bt_SetUIAssociations);
            this.Controls.Add(this.tb_RemoteExplanation);
            this.Controls.Add(this.bt_SetDefaultUserCode);
            this.Controls.Add(this.tb_DefaultUserCode);
            this.Controls.Add(this.lb_DefaultUserCode);
            this.Controls.Add(this.ck_AllowRemoteDisarming);
            this.Controls.Add(this.lb_NotEnabled);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(485, 215);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
