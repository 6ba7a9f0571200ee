namespace securitypanel {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Quasario.Common.Driver;
    using Quasario.Designer.Interfaces;

    public class ControlControl : UserControl
    {
        private System.ComponentModel.IContainer components;

        private readonly Driver m_driver;

        private bool m_DoingInitialLoad;

        private System.Windows.Forms.TextBox tb_CurrentTroubleType;

        private System.Windows.Forms.Label lb_CurrentTrouble;

        public ControlControl(Driver driver)
        {
            InitializeComponent();

            m_driver = driver;
            m_DoingInitialLoad = false;

            m_driver.UpdateDisplay += new UpdateDisplayHandler(this.UpdateControlControlDisplay);
        }

        #region Interfaces
        #endregion

        #region Local Methods
        #endregion

        #region Event Handlers
        #endregion

        #region Standard Stuff

        protected override void Dispose(bool disposing)
        {
            m_driver.UpdateDisplay -= new UpdateDisplayHandler(this.UpdateControlControlDisplay);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void UpdateControlControlDisplay()
        {
            if (InvokeRequired)
            // We're not in the UI thread, so we need to call Invoke
            //  but, if we're doing the initial load, we go ahead without it
            {
                if (!m_DoingInitialLoad)
                {
                    this.Invoke(new UpdateDisplayHandler(this.UpdateControlControlDisplay));
                    return;
                }
            }

            this.lb_CurrentTrouble.ForeColor = (m_driver.HasTroubleText) ? Color.Black : Color.Gray;                
            this.tb_CurrentTroubleType.Text = m_driver.CurrentTroubleType;
        }

        private void ControlControl_Load(object sender, EventArgs e)
        {
            m_DoingInitialLoad = true;
            UpdateControlControlDisplay();
            m_DoingInitialLoad = false;
        }

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tb_CurrentTroubleType = new System.Windows.Forms.TextBox();
            this.lb_CurrentTrouble = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tb_CurrentTroubleType
            // 
            this.tb_CurrentTroubleType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.tb_CurrentTroubleType.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_CurrentTroubleType.ForeColor = System.Drawing.Color.DarkRed;
            this.tb_CurrentTroubleType.Location = new System.Drawing.Point(15, 56);
            this.tb_CurrentTroubleType.Name = "tb_CurrentTroubleType";
            this.tb_CurrentTroubleType.ReadOnly = true;
            this.tb_CurrentTroubleType.Size = new System.Drawing.Size(396, 31);
            this.tb_CurrentTroubleType.TabIndex = 0;
            this.tb_CurrentTroubleType.TabStop = false;
            this.tb_CurrentTroubleType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lb_CurrentTrouble
            // 
            this.lb_CurrentTrouble.AutoSize = true;
            this.lb_CurrentTrouble.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_CurrentTrouble.ForeColor = System.Drawing.Color.LightGray;
            this.lb_CurrentTrouble.Location = new System.Drawing.Point(15, 32);
            this.lb_CurrentTrouble.Name = "lb_CurrentTrouble";
            this.lb_CurrentTrouble.Size = new System.Drawing.Size(119, 20);
            this.lb_CurrentTrouble.TabIndex = 1;
            this.lb_CurrentTrouble.Text = "Current Trouble";
            // 
            // ControlControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lb_CurrentTrouble);
            this.Controls.Add(this.tb_CurrentTroubleType);
            this.Name = "ControlControl";
            this.Size = new System.Drawing.Size(427, 119);
            this.Load += new System.EventHandler(this.ControlControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
