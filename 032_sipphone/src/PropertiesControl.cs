/*
 * Provides a form for editing the SIP driver's user name, password and video flags. When it loads,
 * it asks the driver for the current properties. Every driver reply, through dataChanged,
 * overwrites the four inputs. Apply checks the user name, then sends all four values back in one
 * SET_PROPERTIES command. A rejected name is shown as red error text inside the name field itself,
 * and entering the field clears that text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;

namespace sip_phone
{
    public class PropertiesControl : UserControl
    {
        private Driver sipDriver;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label userNameLbl;
        private System.Windows.Forms.Label passwordLbl;
        private System.Windows.Forms.CheckBox displayCbx;
        private System.Windows.Forms.CheckBox cameraCbx;
        private System.Windows.Forms.TextBox userFld;
        private System.Windows.Forms.TextBox passwordFld;
        private System.Windows.Forms.Button applyBtn;   

        
        public PropertiesControl()
        {
            InitializeComponent();
        }

        public PropertiesControl(Driver driver) : this()
        {
            this.sipDriver = driver;
            // Subscribing here means every dataChanged from the driver reaches this control until
            // Dispose removes the handler.
            sipDriver.dataChanged += dataChanged;
        }

        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            // The reply is not read here. It arrives later through dataChanged, which fills the
            // fields.
            sipDriver.SendCommandToDriver(new DriverCommand("GET_PROPERTIES"));
        }

        void dataChanged(string user, string password, bool display, bool camera)
        {
            // InvokeRequired is true when the event is raised on a thread other than the one that
            // created the control. BeginInvoke queues this same method on the UI thread without
            // waiting for it.
            if (this.InvokeRequired)
            {
                Driver.DataDelegate dataDel = new Driver.DataDelegate(dataChanged);
                this.BeginInvoke(dataDel, new object[] { user, password, display, camera });
            }
            else
            {
                userFld.Text = user;
                passwordFld.Text = password;
                displayCbx.Checked = display;
                cameraCbx.Checked = camera;
            }
        }

        private void applyBtnClick(object sender, EventArgs e)
        {
            // The name is trimmed before the checks, so "  bob " is sent as "bob". Checks run in
            // order and only the first failure is reported. For example, "john doe" (8 chars)
            // passes the length checks and fails on the space.
            string user = userFld.Text.Trim();
            string err = "";
            if (user.Length == 0)
            {
                err = "Enter a user name";               
            }
            else if (user.Length > 30)
            {
                err = "Name too long";
            }
            else if (user.Contains(" "))
            {
                err = "No spaces allowed";
            }

            if (err.Length > 0)
            {
                // The error text replaces the typed name, and the red background marks that the
                // field now holds a message rather than a name.
                userFld.Text = err;
                userFld.BackColor = Color.Red;
                return;
            }

            DriverCommand cmd = new DriverCommand("SET_PROPERTIES");
            cmd.AddStaticParameter("user", user);
            cmd.AddStaticParameter("password", passwordFld.Text);
            // bool.ToString yields "True" or "False", which Boolean.Parse in Driver also accepts.
            cmd.AddStaticParameter("display", "BOOL", displayCbx.Checked.ToString());
            cmd.AddStaticParameter("camera", "BOOL", cameraCbx.Checked.ToString());

            sipDriver.SendCommandToDriver(cmd);
        }

        private void userFocus(object sender, EventArgs e)
        {
            // Only an error message is cleared, so a valid name is kept when the user re-enters
            // the field.
            if (userFld.BackColor == Color.Red)
            {
                userFld.BackColor = Color.White;
                userFld.Text = "";
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {   
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Removing the handler keeps the driver from calling into a disposed control.
            if (sipDriver != null)
                sipDriver.dataChanged -= dataChanged;

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.userNameLbl = new System.Windows.Forms.Label();
            this.passwordLbl = new System.Windows.Forms.Label();
            this.displayCbx = new System.Windows.Forms.CheckBox();
            this.cameraCbx = new System.Windows.Forms.CheckBox();
            this.userFld = new System.Windows.Forms.TextBox();
            this.passwordFld = new System.Windows.Forms.TextBox();
            this.applyBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // userNameLbl
            // 
            this.userNameLbl.AutoSize = true;
            this.userNameLbl.Location = new System.Drawing.Point(12, 19);
            this.userNameLbl.Name = "userNameLbl";
            this.userNameLbl.Size = new System.Drawing.Size(76, 13);
            this.userNameLbl.TabIndex = 0;
            this.userNameLbl.Text = "SIP user name";
            // 
            // passwordLbl
            // 
            this.passwordLbl.AutoSize = true;
            this.passwordLbl.Location = new System.Drawing.Point(12, 45);
            this.passwordLbl.Name = "passwordLbl";
            this.passwordLbl.Size = new System.Drawing.Size(72, 13);
            this.passwordLbl.TabIndex = 1;
            this.passwordLbl.Text = "SIP password";
            // 
            // displayCbx
            // 
            this.displayCbx.AutoSize = true;
            this.displayCbx.Location = new System.Drawing.Point(165, 68);
            this.displayCbx.Name = "displayCbx";
            this.displayCbx.Size = new System.Drawing.Size(109, 17);
            this.displayCbx.TabIndex = 4;
            this.displayCbx.Text = "Can display video";
            this.displayCbx.UseVisualStyleBackColor = true;
            // 
            // cameraCbx
            // 
            this.cameraCbx.AutoSize = true;
            this.cameraCbx.Location = new System.Drawing.Point(40, 68);
            this.cameraCbx.Name = "cameraCbx";
            this.cameraCbx.Size = new System.Drawing.Size(100, 17);
            this.cameraCbx.TabIndex = 5;
            this.cameraCbx.Text = "Can send video";
            this.cameraCbx.UseVisualStyleBackColor = true;
            // 
            // userFld
            // 
            this.userFld.Location = new System.Drawing.Point(91, 16);
            this.userFld.Name = "userFld";
            this.userFld.Size = new System.Drawing.Size(183, 20);
            this.userFld.TabIndex = 6;
            this.userFld.Enter += new System.EventHandler(this.userFocus);
            // 
            // passwordFld
            // 
            this.passwordFld.Location = new System.Drawing.Point(91, 42);
            this.passwordFld.Name = "passwordFld";
            this.passwordFld.PasswordChar = '*';
            this.passwordFld.Size = new System.Drawing.Size(183, 20);
            this.passwordFld.TabIndex = 7;
            // 
            // applyBtn
            // 
            this.applyBtn.Location = new System.Drawing.Point(111, 91);
            this.applyBtn.Name = "applyBtn";
            this.applyBtn.Size = new System.Drawing.Size(75, 23);
            this.applyBtn.TabIndex = 8;
            this.applyBtn.Text = "Apply";
            this.applyBtn.UseVisualStyleBackColor = true;
            this.applyBtn.Click += new System.EventHandler(this.applyBtnClick);
            // 
            // PropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.applyBtn);
            this.Controls.Add(this.passwordFld);
            this.Controls.Add(this.userFld);
            this.Controls.Add(this.cameraCbx);
            this.Controls.Add(this.displayCbx);
            this.Controls.Add(this.passwordLbl);
            this.Controls.Add(this.userNameLbl);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(296, 126);
            this.Load += new System.EventHandler(this.PropertiesControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
