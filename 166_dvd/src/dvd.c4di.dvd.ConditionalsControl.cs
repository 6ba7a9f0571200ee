/*
 * An On/Off power choice for a code item. Clicking a radio button looks up the matching
 * conditional in the driver by the enum member's name. It builds a label from that conditional and
 * raises CodeItemChanged with the item type, the label and the conditional's data. Nothing is
 * raised when the lookup yields null or no handler is attached.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace dvd
{
    public class ConditionalsControl : UserControl, ICodeItemControl
    {
        private System.ComponentModel.Container components = null;

        public event CodeItemChangedEventHandler CodeItemChanged;

        private readonly Driver m_driver;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureOff;
        private System.Windows.Forms.PictureBox pictureOn;
        private Quasario.Common.Driver.C4Button radioOff;
        private Quasario.Common.Driver.C4Button radioOn;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Set once at construction. It picks the label prefix and is passed back as the first
        /// event argument.
        /// </summary>
        private readonly CodeItemType m_type;

        public ConditionalsControl(Driver driver, CodeItemType type)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            m_driver = driver;
            m_type = type;
        }

        private void Send(DriverConditional conditional, string text)
        {
            // A missing conditional or no subscribers means the click is dropped without effect.
            if (conditional != null && CodeItemChanged != null)
            {
                CodeItemChanged(m_type, text, conditional.Data);
            }
        }

        private string Prepend(DriverConditional conditional)
        {
            // Only reached from Send's callers before the null check, so the empty label is never
            // sent.
            if (conditional == null)
                return "";
            // Every type other than Conditional_While gets "If ". A description "D" becomes "While
            // D" or "If D".
            return m_type == CodeItemType.Conditional_While ? "While " + conditional.RawDescription : "If " + conditional.RawDescription;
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConditionalsControl));
            this.label1 = new System.Windows.Forms.Label();
            this.pictureOff = new System.Windows.Forms.PictureBox();
            this.pictureOn = new System.Windows.Forms.PictureBox();
            this.radioOff = new Quasario.Common.Driver.C4Button();
            this.radioOn = new Quasario.Common.Driver.C4Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label1.Location = new System.Drawing.Point(0, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 32);
            this.label1.TabIndex = 17;
            this.label1.Text = "Power:";
            this.pictureOff.Image = ((System.Drawing.Image)(resources.GetObject("pictureOff.Image")));
            this.pictureOff.Location = new System.Drawing.Point(196, 8);
            this.pictureOff.Name = "pictureOff";
            this.pictureOff.Size = new System.Drawing.Size(32, 32);
            this.pictureOff.TabIndex = 16;
            this.pictureOff.TabStop = false;
            this.pictureOn.Image = ((System.Drawing.Image)(resources.GetObject("pictureOn.Image")));
            this.pictureOn.Location = new System.Drawing.Point(106, 8);
            this.pictureOn.Name = "pictureOn";
            this.pictureOn.Size = new System.Drawing.Size(32, 32);
            this.pictureOn.TabIndex = 15;
            this.pictureOn.TabStop = false;
            this.radioOff.BackColor = System.Drawing.Color.Transparent;
            this.radioOff.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioOff.Depress = ((System.Drawing.Image)(resources.GetObject("radioOff.Depress")));
            this.radioOff.Disabled = ((System.Drawing.Image)(resources.GetObject("radioOff.Disabled")));
            this.radioOff.Hover = ((System.Drawing.Image)(resources.GetObject("radioOff.Hover")));
            this.radioOff.Location = new System.Drawing.Point(167, 12);
            this.radioOff.Name = "radioOff";
            this.radioOff.Normal = ((System.Drawing.Image)(resources.GetObject("radioOff.Normal")));
            this.radioOff.Selected = ((System.Drawing.Image)(resources.GetObject("radioOff.Selected")));
            this.radioOff.Size = new System.Drawing.Size(24, 24);
            this.radioOff.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioOff.Style = Quasario.Common.Driver.C4Style.Radio;
            this.radioOff.TabIndex = 87;
            this.radioOff.Click += new System.EventHandler(this.radioOff_Click);
            this.radioOn.BackColor = System.Drawing.Color.Transparent;
            this.radioOn.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioOn.Depress = ((System.Drawing.Image)(resources.GetObject("radioOn.Depress")));
            this.radioOn.Disabled = ((System.Drawing.Image)(resources.GetObject("radioOn.Disabled")));
            this.radioOn.Hover = ((System.Drawing.Image)(resources.GetObject("radioOn.Hover")));
            this.radioOn.Location = new System.Drawing.Point(77, 12);
            this.radioOn.Name = "radioOn";
            this.radioOn.Normal = ((System.Drawing.Image)(resources.GetObject("radioOn.Normal")));
            this.radioOn.Selected = ((System.Drawing.Image)(resources.GetObject("radioOn.Selected")));
            this.radioOn.Size = new System.Drawing.Size(24, 24);
            this.radioOn.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.radioOn.Style = Quasario.Common.Driver.C4Style.Radio;
            this.radioOn.TabIndex = 88;
            this.radioOn.Click += new System.EventHandler(this.radioOn_Click);
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(143, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(19, 16);
            this.label3.TabIndex = 90;
            this.label3.Text = "Off";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(53, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 16);
            this.label2.TabIndex = 91;
            this.label2.Text = "On";
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.radioOff);
            this.Controls.Add(this.radioOn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureOff);
            this.Controls.Add(this.pictureOn);
            this.Name = "ConditionalsControl";
            this.Size = new System.Drawing.Size(256, 56);
            this.ResumeLayout(false);
        }
        #endregion

        private void radioOn_Click(object sender, System.EventArgs e)
        {
            // The key is the enum member's name, "IS_ON"; radioOff_Click uses "IS_OFF" the same
            // way.
            var conditional = m_driver.Conditionals[Conditional.IS_ON.ToString()];
            var text = Prepend(conditional);
            Send(conditional, text);
        }

        private void radioOff_Click(object sender, System.EventArgs e)
        {
            var conditional = m_driver.Conditionals[Conditional.IS_OFF.ToString()];
            var text = Prepend(conditional);
            Send(conditional, text);
        }
    }
}
