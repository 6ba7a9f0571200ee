// The editor of a CUSTOM_SELECT parameter, the chosen value's text and a button that opens
// ParameterCustomSelectControlDlg, which asks the driver for the choices.
using System;
using System.Windows.Forms;

namespace lua_gen
{
    public class ParameterCustomSelectControl : ParameterBaseControl
    {
        private readonly ParameterCustomSelect m_MyParameterInfo;
        private readonly CommandsControl m_ParentControl;
        private readonly Driver m_driver;
        private TextBox txtValue;
        private Button btnSelect;

        public ParameterCustomSelectControl(ParameterCustomSelect info, CommandsControl ParentControl, Driver driver)
            : this(info, driver)
        {
            m_ParentControl = ParentControl;
        }

        public ParameterCustomSelectControl(ParameterCustomSelect info, Driver driver)
            : base(info)
        {
            InitializeComponent();
            m_MyParameterInfo = info;
            m_driver = driver;
            txtValue.Text = info.ParamDisplay;
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            string val = m_MyParameterInfo.ParamValue;
            string text = m_MyParameterInfo.ParamDisplay;
            if (ParameterCustomSelectControlDlg.Show(m_driver, m_MyParameterInfo, ref val, ref text))
            {
                m_MyParameterInfo.ParamValue = val;
                m_MyParameterInfo.ParamDisplay = text;
                txtValue.Text = text;
                if (m_ParentControl != null)
                    m_ParentControl.SendSelectedCommand();
            }
        }

        private void InitializeComponent()
        {
            this.txtValue = new System.Windows.Forms.TextBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.splitContainer.Panel2.SuspendLayout();
            this.SuspendLayout();
            this.splitContainer.Panel2.Controls.Add(this.txtValue);
            this.splitContainer.Panel2.Controls.Add(this.btnSelect);
            this.txtValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValue.Location = new System.Drawing.Point(3, 3);
            this.txtValue.Name = "txtValue";
            this.txtValue.ReadOnly = true;
            this.txtValue.Size = new System.Drawing.Size(170, 20);
            this.txtValue.TabIndex = 1;
            this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelect.Location = new System.Drawing.Point(178, 2);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(30, 22);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.Text = "...";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            this.Name = "ParameterCustomSelectControl";
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
