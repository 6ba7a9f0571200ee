using System;
using System.Windows.Forms;
using Quasario.Client;
using System.Collections;

namespace lua_gen
{
    public partial class ParameterStringControl : ParameterBaseControl
    {
        /// <summary>
        /// Editor for a ParameterString, showing either a text box or a combo box filled with the
        /// controller's string variables.
        /// </summary>
        private ParameterString m_MyParameterStringInfo = null;
        private CommandsControl m_ParentControl = null;
        private bool m_Initializing = false;

        public ParameterStringControl()
        {
            InitializeComponent();
        }

        public ParameterStringControl(ParameterString MyParameterStringInfo, CommandsControl ParentControl) : base(MyParameterStringInfo)
        {
            this.InitializeComponent();

            this.m_MyParameterStringInfo = MyParameterStringInfo;
            this.m_ParentControl = ParentControl;
            this.ShowPasswordBox();
            this.Initialize();
        }

        public ParameterStringControl(ParameterString MyParameterStringInfo) : base(MyParameterStringInfo)
        {
            this.InitializeComponent();

            this.m_MyParameterStringInfo = MyParameterStringInfo;
            this.ShowPasswordBox();
            this.Initialize();
        }

        /// <summary>
        /// The password mask is applied only to the text box, never to the combo box, so a password
        /// is typed in the text box and the combo box is hidden.
        /// </summary>
        private void ShowPasswordBox()
        {
            if (this.m_MyParameterStringInfo.IsPasswordString == true)
            {
                this.ParamStringValue_textBox.PasswordChar = '*';
                this.ParamStringValue_textBox.Visible = true;
                this.ParamStringValue_comboBox.Visible = false;
            }
        }

        public ParameterStringControl(ParameterString MyParameterStringInfo, bool useCombo) : base(MyParameterStringInfo)
        {
            InitializeComponent();

            m_MyParameterStringInfo = MyParameterStringInfo;
            if (m_MyParameterStringInfo.IsPasswordString == true)
                this.ParamStringValue_textBox.PasswordChar = '*';
            if (useCombo == true)
            {
                // The designer hides the text box by default, so the one- and two-argument
                // constructors show only the combo box unless the string is a password.
                ParamStringValue_textBox.Visible = false;
                ParamStringValue_comboBox.Visible = true;
            }
            else
            {
                ParamStringValue_textBox.Visible = true;
                ParamStringValue_comboBox.Visible = false;
            }
            this.Initialize();
        }


        private void Initialize()
        {
            // Setting Text here raises TextChanged, which writes the same value back; the stored
            // DevID and VarID are kept while initializing.
            this.m_Initializing = true;
            this.ParamStringValue_textBox.Text = this.m_MyParameterStringInfo.CurValue;
            this.ParamStringValue_comboBox.Text = this.m_MyParameterStringInfo.CurValue;
            this.m_Initializing = false;

            // Only string variables are offered, whatever the parameter declares.
            ArrayList VarListRaw = C4System.Instance.VariableManager.GetVariablesOfType(VariableType.String, true);

            if (VarListRaw.Count > 0)
            {
                foreach (Variable item in VarListRaw)
                    this.ParamStringValue_comboBox.Items.Add(item);
            }

        }

        private void ParamStringValue_textBox_TextChanged(object sender, EventArgs e)
        {
            this.m_MyParameterStringInfo.CurValue = this.ParamStringValue_textBox.Text;

            if (this.m_ParentControl != null)
              this.m_ParentControl.SendSelectedCommand();
        }

        /// <summary>
        /// Typed text is not tied to a variable, so earlier device and variable IDs are zeroed.
        /// </summary>
        private void ParamStringValue_comboBox_TextChanged(object sender, EventArgs e)
        {
            this.m_MyParameterStringInfo.CurValue = this.ParamStringValue_comboBox.Text;

            // Clear IDs in case they were previously set
            Variable selected = this.ParamStringValue_comboBox.SelectedItem as Variable;
            if (!this.m_Initializing && (selected == null || this.ParamStringValue_comboBox.GetItemText(selected) != this.ParamStringValue_comboBox.Text))
            {
                this.m_MyParameterStringInfo.DevID = 0;
                this.m_MyParameterStringInfo.VarID = 0;
            }

            if (this.m_ParentControl != null)
                this.m_ParentControl.SendSelectedCommand();
        }

        /// <summary>
        /// Selecting an item also changes Text, which raises TextChanged; the IDs are stored here
        /// and the command is sent with them.
        /// </summary>
        private void ParamStringValue_comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Variable var = this.ParamStringValue_comboBox.SelectedItem as Variable;
            this.m_MyParameterStringInfo.DevID = var.DeviceID;
            this.m_MyParameterStringInfo.VarID = var.VariableID;

            if (this.m_ParentControl != null)
                this.m_ParentControl.SendSelectedCommand();
        }
    }
}
