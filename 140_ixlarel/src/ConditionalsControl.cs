// The door station's Conditionals and Loops page (Driver.ConditionalsControl / LoopsControl): the
// door bell and identify buttons pressed or released (Driver.Conditional).
using System;
using System.Drawing;
using System.Windows.Forms;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace ixlarel
{
    public class ConditionalsControl : UserControl, ICodeItemControl
    {
        private readonly Driver m_driver;
        private readonly CodeItemType m_type;

        public event CodeItemChangedEventHandler CodeItemChanged;

        public ConditionalsControl(Driver driver, CodeItemType type)
        {
            m_driver = driver;
            m_type = type;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            AddChoice(Driver.Conditional.BUTTON_PRESSED, "the door bell button of NAME is pressed", 8);
            AddChoice(Driver.Conditional.BUTTON_RELEASED, "the door bell button of NAME is released", 32);
            AddChoice(Driver.Conditional.IDENTIFY_PRESSED, "the identify button of NAME is pressed", 56);
            AddChoice(Driver.Conditional.IDENTIFY_RELEASED, "the identify button of NAME is released", 80);
            this.Name = "ConditionalsControl";
            this.Size = new Size(360, 112);
            this.ResumeLayout(false);
        }

        private void AddChoice(Driver.Conditional conditional, string description, int top)
        {
            RadioButton radio = new RadioButton();
            radio.Name = "radio" + conditional;
            radio.Text = "If " + description.Replace("NAME", "the door station");
            radio.Location = new Point(8, top);
            radio.Size = new Size(340, 22);
            radio.Click += delegate { Send(new DriverConditional(conditional.ToString(), description)); };
            this.Controls.Add(radio);
        }

        private void Send(DriverConditional conditional)
        {
            if (CodeItemChanged != null)
                CodeItemChanged(m_type, (m_type == CodeItemType.Loop ? "While " : "If ") + conditional.RawDescription, conditional.Data);
        }
    }
}
