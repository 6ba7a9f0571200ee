// The editor of a list parameter (ParameterList), a drop-down of its possible values.
using System;
using System.Windows.Forms;

namespace lua_gen
{
    public class ParameterListControl : ParameterBaseControl
    {
        private readonly ParameterList m_MyParameterListInfo;
        private readonly CommandsControl m_ParentControl;
        private ComboBox ParamListValue_comboBox;

        public ParameterListControl(ParameterList MyParameterListInfo, CommandsControl ParentControl)
            : this(MyParameterListInfo)
        {
            m_ParentControl = ParentControl;
        }

        public ParameterListControl(ParameterList MyParameterListInfo)
            : base(MyParameterListInfo)
        {
            InitializeComponent();
            m_MyParameterListInfo = MyParameterListInfo;
            foreach (ListItem item in m_MyParameterListInfo.PossibleValues)
                ParamListValue_comboBox.Items.Add(item);
            // Selected before the handler is attached, so setting up sends nothing.
            ParamListValue_comboBox.SelectedItem = m_MyParameterListInfo.CurValue;
            ParamListValue_comboBox.SelectedIndexChanged += ParamListValue_comboBox_SelectedIndexChanged;
        }

        private void ParamListValue_comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListItem item = ParamListValue_comboBox.SelectedItem as ListItem;
            if (item == null)
                return;
            m_MyParameterListInfo.CurValue = item;
            // A VARIABLE_SELECTOR_VALUE parameter is sent as a reference to the variable.
            if (m_MyParameterListInfo.ListType == "VARIABLE_SELECTOR_VALUE")
            {
                m_MyParameterListInfo.DevID = item.DeviceId;
                m_MyParameterListInfo.VarID = item.VariableId;
            }
            if (m_ParentControl != null)
                m_ParentControl.SendSelectedCommand();
        }

        private void InitializeComponent()
        {
            this.ParamListValue_comboBox = new System.Windows.Forms.ComboBox();
            this.splitContainer.Panel2.SuspendLayout();
            this.SuspendLayout();
            this.splitContainer.Panel2.Controls.Add(this.ParamListValue_comboBox);
            this.ParamListValue_comboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ParamListValue_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ParamListValue_comboBox.Location = new System.Drawing.Point(3, 3);
            this.ParamListValue_comboBox.Name = "ParamListValue_comboBox";
            this.ParamListValue_comboBox.Size = new System.Drawing.Size(205, 21);
            this.ParamListValue_comboBox.TabIndex = 1;
            this.Name = "ParameterListControl";
            this.splitContainer.Panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
