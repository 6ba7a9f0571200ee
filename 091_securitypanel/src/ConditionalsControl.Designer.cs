namespace securitypanel
{
    using System;
    using System.Windows.Forms;

    using Quasario.Common.Driver;
    using Quasario.Designer.Interfaces;

    public class ConditionalsControl : UserControl, ICodeItemControl
    {
        private System.ComponentModel.Container components = null;

        private readonly Driver m_driver;

        private RadioButton rb_InTrouble;

        public event CodeItemChangedEventHandler CodeItemChanged;

        private readonly CodeItemType m_type;

        private RadioButton m_DefaultButton;

        public ConditionalsControl()
        {
            this.InitializeComponent();
        }

        public ConditionalsControl(Driver driver, CodeItemType type)
        {
            this.InitializeComponent();

            m_driver = driver;
            this.m_type = type;
            this.m_DefaultButton = this.rb_InTrouble;
        }

        #region Interfaces

        private void Send(DriverConditional conditional, string text)
        {
            if (conditional != null && this.CodeItemChanged != null)
                CodeItemChanged(m_type, text, conditional.Data);
        }

        #endregion

        #region Local Methods

        private string Prepend(DriverConditional conditional)
        {
            var txt = (this.m_type == CodeItemType.Loop) ? "While " : "If ";
            txt += conditional.RawDescription;

            return txt;
        }

        #endregion

        #region Standard Stuff

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            this.rb_InTrouble = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // rb_InTrouble
            // 
            this.rb_InTrouble.AutoSize = true;
            this.rb_InTrouble.Location = new System.Drawing.Point(14, 14);
            this.rb_InTrouble.Name = "rb_InTrouble";
            this.rb_InTrouble.Size = new System.Drawing.Size(73, 17);
            this.rb_InTrouble.TabIndex = 0;
            this.rb_InTrouble.TabStop = true;
            this.rb_InTrouble.Tag = "IN_TROUBLE";
            this.rb_InTrouble.Text = "In Trouble";
            this.rb_InTrouble.UseVisualStyleBackColor = true;
            // 
            // ConditionalsControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.rb_InTrouble);
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size(288, 64);
            this.Load += new System.EventHandler(this.ConditionalsControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void ConditionalsControl_Load(object sender, EventArgs e)
        {
            this.m_DefaultButton.Checked = true;
            this.ConditionalButton_click(m_DefaultButton, null);
        }

        private void ConditionalButton_click(object sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb != null)
            {
                var cond = m_driver.Conditionals[rb.Tag.ToString()];
                this.Send(cond, this.Prepend(cond));
            }
        }
    }
}
