/*
 * A user control that lets a designer pick a driver condition and report it as a code item.
 * Clicking the Online radio button looks up the driver's ONLINE conditional, gives it an "If" or
 * "While" label and raises CodeItemChanged with that label and the conditional's data. On load,
 * the Online button's caption is taken from the same conditional's description, with NAME replaced
 * by the driver name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace media
{
    /// <summary>
    /// A sample control demonstrating ICodeItemControl
    /// </summary>
    public class ConditionalsControl : System.Windows.Forms.UserControl, ICodeItemControl
    {
        private System.ComponentModel.Container components;

        /// <summary>
        /// Chooses the label prefix in Prepend: WHILE gives "While", and any other type gives "If".
        /// The value is also passed as the first argument of CodeItemChanged.
        /// </summary>
        private readonly CodeItemType m_type;
        private readonly Driver m_driver;
        private System.Windows.Forms.RadioButton radioStatus;
        private System.Windows.Forms.RadioButton radioOnline;

        //ICodeItemControl Members
        public event CodeItemChangedEventHandler CodeItemChanged;

        public ConditionalsControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // With no driver given, the type falls back to CONDITION, so Prepend would build an
            // "If" label.
            m_driver = null;
            m_type = CodeItemType.CONDITION;
        }

        public ConditionalsControl(Driver driver, CodeItemType type)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            m_driver = driver;
            m_type = type;
        }

        #region Provided functions
        private void Send(DriverConditional conditional, string text)
        {
            // Nothing is raised when the lookup gave no conditional or when nobody has subscribed
            // to CodeItemChanged.
            if (conditional != null && CodeItemChanged != null)
                CodeItemChanged(m_type, text, conditional.Data);
        }

        private string Prepend(DriverConditional conditional)
        {
            // For example, a RawDescription of "NAME is online" under WHILE becomes "While NAME is
            // online". Under CONDITION it becomes "If NAME is online".
            if (m_type == CodeItemType.WHILE)
                return "While " + conditional.RawDescription;
            return "If " + conditional.RawDescription;
        }
        #endregion

        #region Component Designer generated code
        protected override void Dispose( bool disposing )
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose (disposing);
        }

        private void InitializeComponent()
        {
            this.radioStatus = new System.Windows.Forms.RadioButton();
            this.radioOnline = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            //
            // radioStatus
            //
            this.radioStatus.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioStatus.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radioStatus.Location = new System.Drawing.Point(24, 56);
            this.radioStatus.Name = "radioStatus";
            this.radioStatus.Size = new System.Drawing.Size(272, 24);
            this.radioStatus.TabIndex = 14;
            this.radioStatus.Text = "Status";
            this.radioStatus.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioStatus.Click += new System.EventHandler(this.radioStatus_Click);
            //
            // radioOnline
            //
            this.radioOnline.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioOnline.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioOnline.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radioOnline.Location = new System.Drawing.Point(24, 16);
            this.radioOnline.Name = "radioOnline";
            this.radioOnline.Size = new System.Drawing.Size(272, 24);
            this.radioOnline.TabIndex = 13;
            this.radioOnline.Text = "Online";
            this.radioOnline.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.radioOnline.Click += new System.EventHandler(this.radioOnline_Click);
            //
            // ConditionalsControl
            //
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.radioStatus);
            this.Controls.Add(this.radioOnline);
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size(288, 232);
            this.Load += new System.EventHandler(this.ConditionalsControl_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region Button Events
        private void radioOnline_Click(object sender, System.EventArgs e)
        {
            // The conditionals are keyed by the enum member's name, so the lookup key here is
            // "ONLINE".
            DriverConditional conditional = m_driver.Conditionals[Conditional.ONLINE.ToString()];
            Send(conditional, Prepend(conditional));
        }

        private void radioStatus_Click(object sender, System.EventArgs e)
        {
        }
        #endregion

        private void ConditionalsControl_Load(object sender, System.EventArgs e)
        {
            string desc = m_driver.Conditionals[Conditional.ONLINE.ToString()].RawDescription;
            // Only the Online caption is rewritten; Status keeps its designer text. The leading
            // space separates the caption from the radio circle. NAME in the raw description is
            // swapped for the driver's name.
            radioOnline.Text = " " + desc.Replace("NAME", m_driver.Name);
        }
    }
}
