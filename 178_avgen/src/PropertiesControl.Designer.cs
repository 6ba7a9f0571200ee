using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace av_gen
{
	public class PropertiesControl : System.Windows.Forms.UserControl
	{
		// Initialize this property page
		public PropertiesControl() : base()
		{
      InitializeComponent();

      m_driver = null;
		}

		// Pass a driver instance to this control, so it can access the properties
		public PropertiesControl(Driver driver)
		{
			InitializeComponent();

			this.m_driver = driver;
			this.m_driver.CheckInitialization();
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
    #region Control Specific Code
    private System.Windows.Forms.CheckBox UpDownSwap_checkBox;
    private System.ComponentModel.Container components;
  
    private void PropertiesControl_Load(object sender, System.EventArgs e)
    {
      //Register the update function for OnPropertyChanged
      m_driver.OnPropertyChanged+= new EventHandlerProperty(OnPropertyChanged);

      //Load the init states into the form
      UpDownSwap_checkBox.Checked = m_driver.SwapUpDown;

      //Create the button groups
      AButtonGroup = new ProgramButtonGroup(A_None_radio, A_Code_radio,A_Macro_radio,AButton_combobox,
        AButtonHelp_textBox,A_HasChanged_label,m_driver.A_Button,m_driver.CommandCodes,m_driver.CommandCodeMacros);

      BButtonGroup = new ProgramButtonGroup(B_None_radio, B_Code_radio,B_Macro_radio,BButton_combobox,
        BButtonHelp_textBox,B_HasChanged_label,m_driver.B_Button,m_driver.CommandCodes,m_driver.CommandCodeMacros);

      CButtonGroup = new ProgramButtonGroup(C_None_radio, C_Code_radio,C_Macro_radio,CButton_combobox,
        CButtonHelp_textBox,C_HasChanged_label,m_driver.C_Button,m_driver.CommandCodes,m_driver.CommandCodeMacros);

      DButtonGroup = new ProgramButtonGroup(D_None_radio, D_Code_radio,D_Macro_radio,DButton_combobox,
        DButtonHelp_textBox,D_HasChanged_label,m_driver.D_Button,m_driver.CommandCodes,m_driver.CommandCodeMacros);

      StarButtonGroup = new ProgramButtonGroup(Star_None_radio, Star_Code_radio,Star_Macro_radio,
        StarButton_combobox,StarButtonHelp_textBox,Star_HasChanged_label,
        m_driver.Star_Button,m_driver.CommandCodes,m_driver.CommandCodeMacros);

      PoundButtonGroup = new ProgramButtonGroup(Pound_None_radio, Pound_Code_radio,Pound_Macro_radio,
        PoundButton_combobox,PoundButtonHelp_textBox,Pound_HasChanged_label,
        m_driver.Pound_Button,m_driver.CommandCodes,m_driver.CommandCodeMacros);

      Custom1ButtonGroup = new ProgramButtonGroup(this.radioButtonNoneCustom1, this.radioButtonCodeCustom1, this.radioButtonMacroCustom1,
        this.comboBoxCustom1, this.textBoxHelpCustom1, this.labelHasChangedCustom1,
        m_driver.Custom1_Button,m_driver.CommandCodes,m_driver.CommandCodeMacros);

      Custom2ButtonGroup = new ProgramButtonGroup(this.radioButtonNoneCustom2, this.radioButtonCodeCustom2, this.radioButtonMacroCustom2,
        this.comboBoxCustom2, this.textBoxHelpCustom2, this.labelHasChangedCustom2,
	m_driver.Custom2_Button,m_driver.CommandCodes,m_driver.CommandCodeMacros);

      Custom3ButtonGroup = new ProgramButtonGroup(this.radioButtonNoneCustom3, this.radioButtonCodeCustom3, this.radioButtonMacroCustom3,
        this.comboBoxCustom3, this.textBoxHelpCustom3, this.labelHasChangedCustom3,
	m_driver.Custom3_Button,m_driver.CommandCodes,m_driver.CommandCodeMacros);

      GroupList = new Hashtable();

      GroupList.Add("A",AButtonGroup);
      GroupList.Add("B",BButtonGroup);
      GroupList.Add("C",CButtonGroup);
      GroupList.Add("D",DButtonGroup);
      GroupList.Add("STAR",StarButtonGroup);
      GroupList.Add("POUND",PoundButtonGroup);
      GroupList.Add("Custom1",Custom1ButtonGroup);
      GroupList.Add("Custom2",Custom2ButtonGroup);
      GroupList.Add("Custom3",Custom3ButtonGroup);

      //Go init the button groups
      InitializeAllGroups();
    }

    private void InitializeComponent()
    {
      this.UpDownSwap_checkBox = new System.Windows.Forms.CheckBox();
      this.ProgrammableButtons_groupbox = new System.Windows.Forms.GroupBox();
      this.groupBoxCustom3 = new System.Windows.Forms.GroupBox();
      this.textBoxHelpCustom3 = new System.Windows.Forms.TextBox();
      this.label11 = new System.Windows.Forms.Label();
      this.labelHasChangedCustom3 = new System.Windows.Forms.Label();
      this.comboBoxCustom3 = new System.Windows.Forms.ComboBox();
      this.radioButtonMacroCustom3 = new System.Windows.Forms.RadioButton();
      this.radioButtonCodeCustom3 = new System.Windows.Forms.RadioButton();
      this.radioButtonNoneCustom3 = new System.Windows.Forms.RadioButton();
      this.groupBoxCustom2 = new System.Windows.Forms.GroupBox();
      this.textBoxHelpCustom2 = new System.Windows.Forms.TextBox();
      this.label9 = new System.Windows.Forms.Label();
      this.labelHasChangedCustom2 = new System.Windows.Forms.Label();
      this.comboBoxCustom2 = new System.Windows.Forms.ComboBox();
      this.radioButtonMacroCustom2 = new System.Windows.Forms.RadioButton();
      this.radioButtonCodeCustom2 = new System.Windows.Forms.RadioButton();
      this.radioButtonNoneCustom2 = new System.Windows.Forms.RadioButton();
      this.groupBoxCustom1 = new System.Windows.Forms.GroupBox();
      this.textBoxHelpCustom1 = new System.Windows.Forms.TextBox();
      this.label7 = new System.Windows.Forms.Label();
      this.labelHasChangedCustom1 = new System.Windows.Forms.Label();
      this.comboBoxCustom1 = new System.Windows.Forms.ComboBox();
      this.radioButtonMacroCustom1 = new System.Windows.Forms.RadioButton();
      this.radioButtonCodeCustom1 = new System.Windows.Forms.RadioButton();
      this.radioButtonNoneCustom1 = new System.Windows.Forms.RadioButton();
      this.Revert_button = new System.Windows.Forms.Button();
      this.Set_button = new System.Windows.Forms.Button();
      this.CButton_groupbox = new System.Windows.Forms.GroupBox();
      this.CButtonHelp_textBox = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.C_HasChanged_label = new System.Windows.Forms.Label();
      this.CButton_combobox = new System.Windows.Forms.ComboBox();
      this.C_Macro_radio = new System.Windows.Forms.RadioButton();
      this.C_Code_radio = new System.Windows.Forms.RadioButton();
      this.C_None_radio = new System.Windows.Forms.RadioButton();
      this.PoundButton_groupbox = new System.Windows.Forms.GroupBox();
      this.PoundButtonHelp_textBox = new System.Windows.Forms.TextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.Pound_HasChanged_label = new System.Windows.Forms.Label();
      this.PoundButton_combobox = new System.Windows.Forms.ComboBox();
      this.Pound_Macro_radio = new System.Windows.Forms.RadioButton();
      this.Pound_Code_radio = new System.Windows.Forms.RadioButton();
      this.Pound_None_radio = new System.Windows.Forms.RadioButton();
      this.DButton_groupbox = new System.Windows.Forms.GroupBox();
      this.DButtonHelp_textBox = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.D_HasChanged_label = new System.Windows.Forms.Label();
      this.DButton_combobox = new System.Windows.Forms.ComboBox();
      this.D_Macro_radio = new System.Windows.Forms.RadioButton();
      this.D_Code_radio = new System.Windows.Forms.RadioButton();
      this.D_None_radio = new System.Windows.Forms.RadioButton();
      this.BButton_groupbox = new System.Windows.Forms.GroupBox();
      this.BButtonHelp_textBox = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.B_HasChanged_label = new System.Windows.Forms.Label();
      this.BButton_combobox = new System.Windows.Forms.ComboBox();
      this.B_Macro_radio = new System.Windows.Forms.RadioButton();
      this.B_Code_radio = new System.Windows.Forms.RadioButton();
      this.B_None_radio = new System.Windows.Forms.RadioButton();
      this.AButton_groupbox = new System.Windows.Forms.GroupBox();
      this.AButtonHelp_textBox = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.AButton_combobox = new System.Windows.Forms.ComboBox();
      this.A_Macro_radio = new System.Windows.Forms.RadioButton();
      this.A_Code_radio = new System.Windows.Forms.RadioButton();
      this.A_None_radio = new System.Windows.Forms.RadioButton();
      this.A_HasChanged_label = new System.Windows.Forms.Label();
      this.StarButton_groupbox = new System.Windows.Forms.GroupBox();
      this.StarButtonHelp_textBox = new System.Windows.Forms.TextBox();
      this.label5 = new System.Windows.Forms.Label();
      this.Star_HasChanged_label = new System.Windows.Forms.Label();
      this.StarButton_combobox = new System.Windows.Forms.ComboBox();
      this.Star_Macro_radio = new System.Windows.Forms.RadioButton();
      this.Star_Code_radio = new System.Windows.Forms.RadioButton();
      this.Star_None_radio = new System.Windows.Forms.RadioButton();
      this.ProgrammableButtons_groupbox.SuspendLayout();
      this.groupBoxCustom3.SuspendLayout();
      this.groupBoxCustom2.SuspendLayout();
      this.groupBoxCustom1.SuspendLayout();
      this.CButton_groupbox.SuspendLayout();
      this.PoundButton_groupbox.SuspendLayout();
      this.DButton_groupbox.SuspendLayout();
      this.BButton_groupbox.SuspendLayout();
      this.AButton_groupbox.SuspendLayout();
      this.StarButton_groupbox.SuspendLayout();
      this.SuspendLayout();
      // 
      // UpDownSwap_checkBox
      // 
      this.UpDownSwap_checkBox.Location = new System.Drawing.Point(24, 32);
      this.UpDownSwap_checkBox.Name = "UpDownSwap_checkBox";
      this.UpDownSwap_checkBox.Size = new System.Drawing.Size(400, 24);
      this.UpDownSwap_checkBox.TabIndex = 0;
      this.UpDownSwap_checkBox.Text = "Swap Up/Down commands with Page Up/Page Down Commands";
      this.UpDownSwap_checkBox.Click += new System.EventHandler(this.UpDownSwap_click);
      // 
      // ProgrammableButtons_groupbox
      // 
      this.ProgrammableButtons_groupbox.Controls.Add(this.groupBoxCustom3);
      this.ProgrammableButtons_groupbox.Controls.Add(this.groupBoxCustom2);
      this.ProgrammableButtons_groupbox.Controls.Add(this.groupBoxCustom1);
      this.ProgrammableButtons_groupbox.Controls.Add(this.Revert_button);
      this.ProgrammableButtons_groupbox.Controls.Add(this.Set_button);
      this.ProgrammableButtons_groupbox.Controls.Add(this.CButton_groupbox);
      this.ProgrammableButtons_groupbox.Controls.Add(this.PoundButton_groupbox);
      this.ProgrammableButtons_groupbox.Controls.Add(this.DButton_groupbox);
      this.ProgrammableButtons_groupbox.Controls.Add(this.BButton_groupbox);
      this.ProgrammableButtons_groupbox.Controls.Add(this.AButton_groupbox);
      this.ProgrammableButtons_groupbox.Controls.Add(this.StarButton_groupbox);
      this.ProgrammableButtons_groupbox.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ProgrammableButtons_groupbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.ProgrammableButtons_groupbox.Location = new System.Drawing.Point(24, 80);
      this.ProgrammableButtons_groupbox.Name = "ProgrammableButtons_groupbox";
      this.ProgrammableButtons_groupbox.Size = new System.Drawing.Size(640, 589);
      this.ProgrammableButtons_groupbox.TabIndex = 1;
      this.ProgrammableButtons_groupbox.TabStop = false;
      this.ProgrammableButtons_groupbox.Text = "Programmable Remote Buttons";
      // 
      // groupBoxCustom3
      // 
      this.groupBoxCustom3.Controls.Add(this.textBoxHelpCustom3);
      this.groupBoxCustom3.Controls.Add(this.label11);
      this.groupBoxCustom3.Controls.Add(this.labelHasChangedCustom3);
      this.groupBoxCustom3.Controls.Add(this.comboBoxCustom3);
      this.groupBoxCustom3.Controls.Add(this.radioButtonMacroCustom3);
      this.groupBoxCustom3.Controls.Add(this.radioButtonCodeCustom3);
      this.groupBoxCustom3.Controls.Add(this.radioButtonNoneCustom3);
      this.groupBoxCustom3.Location = new System.Drawing.Point(8, 486);
      this.groupBoxCustom3.Name = "groupBoxCustom3";
      this.groupBoxCustom3.Size = new System.Drawing.Size(625, 55);
      this.groupBoxCustom3.TabIndex = 9;
      this.groupBoxCustom3.TabStop = false;
      this.groupBoxCustom3.Text = "Custom 3";
      // 
      // textBoxHelpCustom3
      // 
      this.textBoxHelpCustom3.Location = new System.Drawing.Point(449, 15);
      this.textBoxHelpCustom3.Name = "textBoxHelpCustom3";
      this.textBoxHelpCustom3.Size = new System.Drawing.Size(143, 20);
      this.textBoxHelpCustom3.TabIndex = 4;
      this.textBoxHelpCustom3.Tag = "Custom3";
      this.textBoxHelpCustom3.TextChanged += new System.EventHandler(this.HelpTextBox_TextChanged);
      // 
      // label11
      // 
      this.label11.Location = new System.Drawing.Point(384, 15);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(59, 21);
      this.label11.TabIndex = 22;
      this.label11.Tag = "Custom3";
      this.label11.Text = "Help Text:";
      this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelHasChangedCustom3
      // 
      this.labelHasChangedCustom3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.labelHasChangedCustom3.Location = new System.Drawing.Point(600, 15);
      this.labelHasChangedCustom3.Name = "labelHasChangedCustom3";
      this.labelHasChangedCustom3.Size = new System.Drawing.Size(16, 16);
      this.labelHasChangedCustom3.TabIndex = 21;
      this.labelHasChangedCustom3.Tag = "Custom3";
      this.labelHasChangedCustom3.Text = "*";
      // 
      // comboBoxCustom3
      // 
      this.comboBoxCustom3.Location = new System.Drawing.Point(208, 15);
      this.comboBoxCustom3.Name = "comboBoxCustom3";
      this.comboBoxCustom3.Size = new System.Drawing.Size(168, 21);
      this.comboBoxCustom3.TabIndex = 3;
      this.comboBoxCustom3.Tag = "Custom3";
      this.comboBoxCustom3.SelectionChangeCommitted += new System.EventHandler(this.ComboBox_indexChange);
      // 
      // radioButtonMacroCustom3
      // 
      this.radioButtonMacroCustom3.Location = new System.Drawing.Point(136, 15);
      this.radioButtonMacroCustom3.Name = "radioButtonMacroCustom3";
      this.radioButtonMacroCustom3.Size = new System.Drawing.Size(64, 24);
      this.radioButtonMacroCustom3.TabIndex = 2;
      this.radioButtonMacroCustom3.Tag = "Custom3";
      this.radioButtonMacroCustom3.Text = "Macro";
      this.radioButtonMacroCustom3.Click += new System.EventHandler(this.MacroButton_click);
      // 
      // radioButtonCodeCustom3
      // 
      this.radioButtonCodeCustom3.Location = new System.Drawing.Point(72, 15);
      this.radioButtonCodeCustom3.Name = "radioButtonCodeCustom3";
      this.radioButtonCodeCustom3.Size = new System.Drawing.Size(64, 24);
      this.radioButtonCodeCustom3.TabIndex = 1;
      this.radioButtonCodeCustom3.Tag = "Custom3";
      this.radioButtonCodeCustom3.Text = "Code";
      this.radioButtonCodeCustom3.Click += new System.EventHandler(this.CodeButton_click);
      // 
      // radioButtonNoneCustom3
      // 
      this.radioButtonNoneCustom3.Location = new System.Drawing.Point(8, 15);
      this.radioButtonNoneCustom3.Name = "radioButtonNoneCustom3";
      this.radioButtonNoneCustom3.Size = new System.Drawing.Size(64, 24);
      this.radioButtonNoneCustom3.TabIndex = 0;
      this.radioButtonNoneCustom3.Tag = "Custom3";
      this.radioButtonNoneCustom3.Text = "None";
      this.radioButtonNoneCustom3.Click += new System.EventHandler(this.NoneButton_click);
      // 
      // groupBoxCustom2
      // 
      this.groupBoxCustom2.Controls.Add(this.textBoxHelpCustom2);
      this.groupBoxCustom2.Controls.Add(this.label9);
      this.groupBoxCustom2.Controls.Add(this.labelHasChangedCustom2);
      this.groupBoxCustom2.Controls.Add(this.comboBoxCustom2);
      this.groupBoxCustom2.Controls.Add(this.radioButtonMacroCustom2);
      this.groupBoxCustom2.Controls.Add(this.radioButtonCodeCustom2);
      this.groupBoxCustom2.Controls.Add(this.radioButtonNoneCustom2);
      this.groupBoxCustom2.Location = new System.Drawing.Point(8, 422);
      this.groupBoxCustom2.Name = "groupBoxCustom2";
      this.groupBoxCustom2.Size = new System.Drawing.Size(625, 55);
      this.groupBoxCustom2.TabIndex = 8;
      this.groupBoxCustom2.TabStop = false;
      this.groupBoxCustom2.Text = "Custom 2";
      // 
      // textBoxHelpCustom2
      // 
      this.textBoxHelpCustom2.Location = new System.Drawing.Point(449, 15);
      this.textBoxHelpCustom2.Name = "textBoxHelpCustom2";
      this.textBoxHelpCustom2.Size = new System.Drawing.Size(143, 20);
      this.textBoxHelpCustom2.TabIndex = 4;
      this.textBoxHelpCustom2.Tag = "Custom2";
      this.textBoxHelpCustom2.TextChanged += new System.EventHandler(this.HelpTextBox_TextChanged);
      // 
      // label9
      // 
      this.label9.Location = new System.Drawing.Point(384, 15);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(59, 21);
      this.label9.TabIndex = 22;
      this.label9.Tag = "Custom2";
      this.label9.Text = "Help Text:";
      this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelHasChangedCustom2
      // 
      this.labelHasChangedCustom2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.labelHasChangedCustom2.Location = new System.Drawing.Point(600, 15);
      this.labelHasChangedCustom2.Name = "labelHasChangedCustom2";
      this.labelHasChangedCustom2.Size = new System.Drawing.Size(16, 16);
      this.labelHasChangedCustom2.TabIndex = 21;
      this.labelHasChangedCustom2.Tag = "Custom2";
      this.labelHasChangedCustom2.Text = "*";
      // 
      // comboBoxCustom2
      // 
      this.comboBoxCustom2.Location = new System.Drawing.Point(208, 15);
      this.comboBoxCustom2.Name = "comboBoxCustom2";
      this.comboBoxCustom2.Size = new System.Drawing.Size(168, 21);
      this.comboBoxCustom2.TabIndex = 3;
      this.comboBoxCustom2.Tag = "Custom2";
      this.comboBoxCustom2.SelectionChangeCommitted += new System.EventHandler(this.ComboBox_indexChange);
      // 
      // radioButtonMacroCustom2
      // 
      this.radioButtonMacroCustom2.Location = new System.Drawing.Point(136, 15);
      this.radioButtonMacroCustom2.Name = "radioButtonMacroCustom2";
      this.radioButtonMacroCustom2.Size = new System.Drawing.Size(64, 24);
      this.radioButtonMacroCustom2.TabIndex = 2;
      this.radioButtonMacroCustom2.Tag = "Custom2";
      this.radioButtonMacroCustom2.Text = "Macro";
      this.radioButtonMacroCustom2.Click += new System.EventHandler(this.MacroButton_click);
      // 
      // radioButtonCodeCustom2
      // 
      this.radioButtonCodeCustom2.Location = new System.Drawing.Point(72, 15);
      this.radioButtonCodeCustom2.Name = "radioButtonCodeCustom2";
      this.radioButtonCodeCustom2.Size = new System.Drawing.Size(64, 24);
      this.radioButtonCodeCustom2.TabIndex = 1;
      this.radioButtonCodeCustom2.Tag = "Custom2";
      this.radioButtonCodeCustom2.Text = "Code";
      this.radioButtonCodeCustom2.Click += new System.EventHandler(this.CodeButton_click);
      // 
      // radioButtonNoneCustom2
      // 
      this.radioButtonNoneCustom2.Location = new System.Drawing.Point(8, 15);
      this.radioButtonNoneCustom2.Name = "radioButtonNoneCustom2";
      this.radioButtonNoneCustom2.Size = new System.Drawing.Size(64, 24);
      this.radioButtonNoneCustom2.TabIndex = 0;
      this.radioButtonNoneCustom2.Tag = "Custom2";
      this.radioButtonNoneCustom2.Text = "None";
      this.radioButtonNoneCustom2.Click += new System.EventHandler(this.NoneButton_click);
      // 
      // groupBoxCustom1
      // 
      this.groupBoxCustom1.Controls.Add(this.textBoxHelpCustom1);
      this.groupBoxCustom1.Controls.Add(this.label7);
      this.groupBoxCustom1.Controls.Add(this.labelHasChangedCustom1);
      this.groupBoxCustom1.Controls.Add(this.comboBoxCustom1);
      this.groupBoxCustom1.Controls.Add(this.radioButtonMacroCustom1);
      this.groupBoxCustom1.Controls.Add(this.radioButtonCodeCustom1);
      this.groupBoxCustom1.Controls.Add(this.radioButtonNoneCustom1);
      this.groupBoxCustom1.Location = new System.Drawing.Point(8, 358);
      this.groupBoxCustom1.Name = "groupBoxCustom1";
      this.groupBoxCustom1.Size = new System.Drawing.Size(625, 55);
      this.groupBoxCustom1.TabIndex = 7;
      this.groupBoxCustom1.TabStop = false;
      this.groupBoxCustom1.Text = "Custom 1";
      // 
      // textBoxHelpCustom1
      // 
      this.textBoxHelpCustom1.Location = new System.Drawing.Point(449, 15);
      this.textBoxHelpCustom1.Name = "textBoxHelpCustom1";
      this.textBoxHelpCustom1.Size = new System.Drawing.Size(143, 20);
      this.textBoxHelpCustom1.TabIndex = 4;
      this.textBoxHelpCustom1.Tag = "Custom1";
      this.textBoxHelpCustom1.TextChanged += new System.EventHandler(this.HelpTextBox_TextChanged);
      // 
      // label7
      // 
      this.label7.Location = new System.Drawing.Point(384, 15);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(59, 21);
      this.label7.TabIndex = 22;
      this.label7.Tag = "Custom1";
      this.label7.Text = "Help Text:";
      this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelHasChangedCustom1
      // 
      this.labelHasChangedCustom1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.labelHasChangedCustom1.Location = new System.Drawing.Point(600, 15);
      this.labelHasChangedCustom1.Name = "labelHasChangedCustom1";
      this.labelHasChangedCustom1.Size = new System.Drawing.Size(16, 16);
      this.labelHasChangedCustom1.TabIndex = 21;
      this.labelHasChangedCustom1.Tag = "Custom1";
      this.labelHasChangedCustom1.Text = "*";
      // 
      // comboBoxCustom1
      // 
      this.comboBoxCustom1.Location = new System.Drawing.Point(208, 15);
      this.comboBoxCustom1.Name = "comboBoxCustom1";
      this.comboBoxCustom1.Size = new System.Drawing.Size(168, 21);
      this.comboBoxCustom1.TabIndex = 3;
      this.comboBoxCustom1.Tag = "Custom1";
      this.comboBoxCustom1.SelectedIndexChanged += new System.EventHandler(this.ComboBox_indexChange);
      // 
      // radioButtonMacroCustom1
      // 
      this.radioButtonMacroCustom1.Location = new System.Drawing.Point(136, 15);
      this.radioButtonMacroCustom1.Name = "radioButtonMacroCustom1";
      this.radioButtonMacroCustom1.Size = new System.Drawing.Size(64, 24);
      this.radioButtonMacroCustom1.TabIndex = 2;
      this.radioButtonMacroCustom1.Tag = "Custom1";
      this.radioButtonMacroCustom1.Text = "Macro";
      this.radioButtonMacroCustom1.Click += new System.EventHandler(this.MacroButton_click);
      // 
      // radioButtonCodeCustom1
      // 
      this.radioButtonCodeCustom1.Location = new System.Drawing.Point(72, 15);
      this.radioButtonCodeCustom1.Name = "radioButtonCodeCustom1";
      this.radioButtonCodeCustom1.Size = new System.Drawing.Size(64, 24);
      this.radioButtonCodeCustom1.TabIndex = 1;
      this.radioButtonCodeCustom1.Tag = "Custom1";
      this.radioButtonCodeCustom1.Text = "Code";
      this.radioButtonCodeCustom1.Click += new System.EventHandler(this.CodeButton_click);
      // 
      // radioButtonNoneCustom1
      // 
      this.radioButtonNoneCustom1.Location = new System.Drawing.Point(8, 15);
      this.radioButtonNoneCustom1.Name = "radioButtonNoneCustom1";
      this.radioButtonNoneCustom1.Size = new System.Drawing.Size(64, 24);
      this.radioButtonNoneCustom1.TabIndex = 0;
      this.radioButtonNoneCustom1.Tag = "Custom1";
      this.radioButtonNoneCustom1.Text = "None";
      this.radioButtonNoneCustom1.Click += new System.EventHandler(this.NoneButton_click);
      // 
      // Revert_button
      // 
      this.Revert_button.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.Revert_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Revert_button.Location = new System.Drawing.Point(472, 553);
      this.Revert_button.Name = "Revert_button";
      this.Revert_button.Size = new System.Drawing.Size(75, 23);
      this.Revert_button.TabIndex = 10;
      this.Revert_button.Text = "Revert";
      this.Revert_button.Click += new System.EventHandler(this.RevertButton_click);
      // 
      // Set_button
      // 
      this.Set_button.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.Set_button.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Set_button.Location = new System.Drawing.Point(552, 553);
      this.Set_button.Name = "Set_button";
      this.Set_button.Size = new System.Drawing.Size(75, 23);
      this.Set_button.TabIndex = 11;
      this.Set_button.Text = "Set";
      this.Set_button.Click += new System.EventHandler(this.SetButton_click);
      // 
      // CButton_groupbox
      // 
      this.CButton_groupbox.Controls.Add(this.CButtonHelp_textBox);
      this.CButton_groupbox.Controls.Add(this.label3);
      this.CButton_groupbox.Controls.Add(this.C_HasChanged_label);
      this.CButton_groupbox.Controls.Add(this.CButton_combobox);
      this.CButton_groupbox.Controls.Add(this.C_Macro_radio);
      this.CButton_groupbox.Controls.Add(this.C_Code_radio);
      this.CButton_groupbox.Controls.Add(this.C_None_radio);
      this.CButton_groupbox.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.CButton_groupbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.CButton_groupbox.Location = new System.Drawing.Point(8, 130);
      this.CButton_groupbox.Name = "CButton_groupbox";
      this.CButton_groupbox.Size = new System.Drawing.Size(624, 48);
      this.CButton_groupbox.TabIndex = 3;
      this.CButton_groupbox.TabStop = false;
      this.CButton_groupbox.Text = "Yellow Button";
      // 
      // CButtonHelp_textBox
      // 
      this.CButtonHelp_textBox.Location = new System.Drawing.Point(449, 16);
      this.CButtonHelp_textBox.Name = "CButtonHelp_textBox";
      this.CButtonHelp_textBox.Size = new System.Drawing.Size(143, 20);
      this.CButtonHelp_textBox.TabIndex = 4;
      this.CButtonHelp_textBox.Tag = "C";
      this.CButtonHelp_textBox.TextChanged += new System.EventHandler(this.HelpTextBox_TextChanged);
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(384, 16);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(59, 21);
      this.label3.TabIndex = 9;
      this.label3.Text = "Help Text:";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // C_HasChanged_label
      // 
      this.C_HasChanged_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.C_HasChanged_label.Location = new System.Drawing.Point(600, 16);
      this.C_HasChanged_label.Name = "C_HasChanged_label";
      this.C_HasChanged_label.Size = new System.Drawing.Size(16, 16);
      this.C_HasChanged_label.TabIndex = 5;
      this.C_HasChanged_label.Tag = "C";
      this.C_HasChanged_label.Text = "*";
      // 
      // CButton_combobox
      // 
      this.CButton_combobox.Location = new System.Drawing.Point(208, 16);
      this.CButton_combobox.Name = "CButton_combobox";
      this.CButton_combobox.Size = new System.Drawing.Size(168, 21);
      this.CButton_combobox.TabIndex = 3;
      this.CButton_combobox.Tag = "C";
      this.CButton_combobox.SelectedIndexChanged += new System.EventHandler(this.ComboBox_indexChange);
      // 
      // C_Macro_radio
      // 
      this.C_Macro_radio.Location = new System.Drawing.Point(136, 16);
      this.C_Macro_radio.Name = "C_Macro_radio";
      this.C_Macro_radio.Size = new System.Drawing.Size(64, 24);
      this.C_Macro_radio.TabIndex = 2;
      this.C_Macro_radio.Tag = "C";
      this.C_Macro_radio.Text = "Macro";
      this.C_Macro_radio.Click += new System.EventHandler(this.MacroButton_click);
      // 
      // C_Code_radio
      // 
      this.C_Code_radio.Location = new System.Drawing.Point(72, 16);
      this.C_Code_radio.Name = "C_Code_radio";
      this.C_Code_radio.Size = new System.Drawing.Size(64, 24);
      this.C_Code_radio.TabIndex = 1;
      this.C_Code_radio.Tag = "C";
      this.C_Code_radio.Text = "Code";
      this.C_Code_radio.Click += new System.EventHandler(this.CodeButton_click);
      // 
      // C_None_radio
      // 
      this.C_None_radio.Location = new System.Drawing.Point(8, 16);
      this.C_None_radio.Name = "C_None_radio";
      this.C_None_radio.Size = new System.Drawing.Size(64, 24);
      this.C_None_radio.TabIndex = 0;
      this.C_None_radio.Tag = "C";
      this.C_None_radio.Text = "None";
      this.C_None_radio.Click += new System.EventHandler(this.NoneButton_click);
      // 
      // PoundButton_groupbox
      // 
      this.PoundButton_groupbox.Controls.Add(this.PoundButtonHelp_textBox);
      this.PoundButton_groupbox.Controls.Add(this.label6);
      this.PoundButton_groupbox.Controls.Add(this.Pound_HasChanged_label);
      this.PoundButton_groupbox.Controls.Add(this.PoundButton_combobox);
      this.PoundButton_groupbox.Controls.Add(this.Pound_Macro_radio);
      this.PoundButton_groupbox.Controls.Add(this.Pound_Code_radio);
      this.PoundButton_groupbox.Controls.Add(this.Pound_None_radio);
      this.PoundButton_groupbox.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.PoundButton_groupbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.PoundButton_groupbox.Location = new System.Drawing.Point(8, 301);
      this.PoundButton_groupbox.Name = "PoundButton_groupbox";
      this.PoundButton_groupbox.Size = new System.Drawing.Size(624, 48);
      this.PoundButton_groupbox.TabIndex = 6;
      this.PoundButton_groupbox.TabStop = false;
      this.PoundButton_groupbox.Text = "# Button ";
      // 
      // PoundButtonHelp_textBox
      // 
      this.PoundButtonHelp_textBox.Location = new System.Drawing.Point(449, 16);
      this.PoundButtonHelp_textBox.Name = "PoundButtonHelp_textBox";
      this.PoundButtonHelp_textBox.Size = new System.Drawing.Size(143, 20);
      this.PoundButtonHelp_textBox.TabIndex = 4;
      this.PoundButtonHelp_textBox.Tag = "POUND";
      this.PoundButtonHelp_textBox.TextChanged += new System.EventHandler(this.HelpTextBox_TextChanged);
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point(384, 16);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(59, 21);
      this.label6.TabIndex = 15;
      this.label6.Text = "Help Text:";
      this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // Pound_HasChanged_label
      // 
      this.Pound_HasChanged_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Pound_HasChanged_label.Location = new System.Drawing.Point(600, 16);
      this.Pound_HasChanged_label.Name = "Pound_HasChanged_label";
      this.Pound_HasChanged_label.Size = new System.Drawing.Size(16, 16);
      this.Pound_HasChanged_label.TabIndex = 5;
      this.Pound_HasChanged_label.Tag = "Pound";
      this.Pound_HasChanged_label.Text = "*";
      // 
      // PoundButton_combobox
      // 
      this.PoundButton_combobox.Location = new System.Drawing.Point(208, 16);
      this.PoundButton_combobox.Name = "PoundButton_combobox";
      this.PoundButton_combobox.Size = new System.Drawing.Size(168, 21);
      this.PoundButton_combobox.TabIndex = 3;
      this.PoundButton_combobox.Tag = "POUND";
      this.PoundButton_combobox.SelectedIndexChanged += new System.EventHandler(this.ComboBox_indexChange);
      // 
      // Pound_Macro_radio
      // 
      this.Pound_Macro_radio.Location = new System.Drawing.Point(136, 16);
      this.Pound_Macro_radio.Name = "Pound_Macro_radio";
      this.Pound_Macro_radio.Size = new System.Drawing.Size(64, 24);
      this.Pound_Macro_radio.TabIndex = 2;
      this.Pound_Macro_radio.Tag = "POUND";
      this.Pound_Macro_radio.Text = "Macro";
      this.Pound_Macro_radio.Click += new System.EventHandler(this.MacroButton_click);
      // 
      // Pound_Code_radio
      // 
      this.Pound_Code_radio.Location = new System.Drawing.Point(72, 16);
      this.Pound_Code_radio.Name = "Pound_Code_radio";
      this.Pound_Code_radio.Size = new System.Drawing.Size(64, 24);
      this.Pound_Code_radio.TabIndex = 1;
      this.Pound_Code_radio.Tag = "POUND";
      this.Pound_Code_radio.Text = "Code";
      this.Pound_Code_radio.Click += new System.EventHandler(this.CodeButton_click);
      // 
      // Pound_None_radio
      // 
      this.Pound_None_radio.Location = new System.Drawing.Point(8, 16);
      this.Pound_None_radio.Name = "Pound_None_radio";
      this.Pound_None_radio.Size = new System.Drawing.Size(64, 24);
      this.Pound_None_radio.TabIndex = 0;
      this.Pound_None_radio.Tag = "POUND";
      this.Pound_None_radio.Text = "None";
      this.Pound_None_radio.Click += new System.EventHandler(this.NoneButton_click);
      // 
      // DButton_groupbox
      // 
      this.DButton_groupbox.Controls.Add(this.DButtonHelp_textBox);
      this.DButton_groupbox.Controls.Add(this.label4);
      this.DButton_groupbox.Controls.Add(this.D_HasChanged_label);
      this.DButton_groupbox.Controls.Add(this.DButton_combobox);
      this.DButton_groupbox.Controls.Add(this.D_Macro_radio);
      this.DButton_groupbox.Controls.Add(this.D_Code_radio);
      this.DButton_groupbox.Controls.Add(this.D_None_radio);
      this.DButton_groupbox.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.DButton_groupbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.DButton_groupbox.Location = new System.Drawing.Point(8, 187);
      this.DButton_groupbox.Name = "DButton_groupbox";
      this.DButton_groupbox.Size = new System.Drawing.Size(624, 48);
      this.DButton_groupbox.TabIndex = 4;
      this.DButton_groupbox.TabStop = false;
      this.DButton_groupbox.Text = "Blue Button";
      // 
      // DButtonHelp_textBox
      // 
      this.DButtonHelp_textBox.Location = new System.Drawing.Point(449, 16);
      this.DButtonHelp_textBox.Name = "DButtonHelp_textBox";
      this.DButtonHelp_textBox.Size = new System.Drawing.Size(143, 20);
      this.DButtonHelp_textBox.TabIndex = 4;
      this.DButtonHelp_textBox.Tag = "D";
      this.DButtonHelp_textBox.TextChanged += new System.EventHandler(this.HelpTextBox_TextChanged);
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(384, 16);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(59, 21);
      this.label4.TabIndex = 11;
      this.label4.Text = "Help Text:";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // D_HasChanged_label
      // 
      this.D_HasChanged_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.D_HasChanged_label.Location = new System.Drawing.Point(600, 16);
      this.D_HasChanged_label.Name = "D_HasChanged_label";
      this.D_HasChanged_label.Size = new System.Drawing.Size(16, 16);
      this.D_HasChanged_label.TabIndex = 5;
      this.D_HasChanged_label.Tag = "D";
      this.D_HasChanged_label.Text = "*";
      // 
      // DButton_combobox
      // 
      this.DButton_combobox.Location = new System.Drawing.Point(208, 16);
      this.DButton_combobox.Name = "DButton_combobox";
      this.DButton_combobox.Size = new System.Drawing.Size(168, 21);
      this.DButton_combobox.TabIndex = 3;
      this.DButton_combobox.Tag = "D";
      this.DButton_combobox.SelectedIndexChanged += new System.EventHandler(this.ComboBox_indexChange);
      // 
      // D_Macro_radio
      // 
      this.D_Macro_radio.Location = new System.Drawing.Point(136, 16);
      this.D_Macro_radio.Name = "D_Macro_radio";
      this.D_Macro_radio.Size = new System.Drawing.Size(64, 24);
      this.D_Macro_radio.TabIndex = 2;
      this.D_Macro_radio.Tag = "D";
      this.D_Macro_radio.Text = "Macro";
      this.D_Macro_radio.Click += new System.EventHandler(this.MacroButton_click);
      // 
      // D_Code_radio
      // 
      this.D_Code_radio.Location = new System.Drawing.Point(72, 16);
      this.D_Code_radio.Name = "D_Code_radio";
      this.D_Code_radio.Size = new System.Drawing.Size(64, 24);
      this.D_Code_radio.TabIndex = 1;
      this.D_Code_radio.Tag = "D";
      this.D_Code_radio.Text = "Code";
      this.D_Code_radio.Click += new System.EventHandler(this.CodeButton_click);
      // 
      // D_None_radio
      // 
      this.D_None_radio.Location = new System.Drawing.Point(8, 16);
      this.D_None_radio.Name = "D_None_radio";
      this.D_None_radio.Size = new System.Drawing.Size(64, 24);
      this.D_None_radio.TabIndex = 0;
      this.D_None_radio.Tag = "D";
      this.D_None_radio.Text = "None";
      this.D_None_radio.Click += new System.EventHandler(this.NoneButton_click);
      // 
      // BButton_groupbox
      // 
      this.BButton_groupbox.Controls.Add(this.BButtonHelp_textBox);
      this.BButton_groupbox.Controls.Add(this.label2);
      this.BButton_groupbox.Controls.Add(this.B_HasChanged_label);
      this.BButton_groupbox.Controls.Add(this.BButton_combobox);
      this.BButton_groupbox.Controls.Add(this.B_Macro_radio);
      this.BButton_groupbox.Controls.Add(this.B_Code_radio);
      this.BButton_groupbox.Controls.Add(this.B_None_radio);
      this.BButton_groupbox.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.BButton_groupbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.BButton_groupbox.Location = new System.Drawing.Point(8, 73);
      this.BButton_groupbox.Name = "BButton_groupbox";
      this.BButton_groupbox.Size = new System.Drawing.Size(624, 48);
      this.BButton_groupbox.TabIndex = 2;
      this.BButton_groupbox.TabStop = false;
      this.BButton_groupbox.Text = "Green Button";
      // 
      // BButtonHelp_textBox
      // 
      this.BButtonHelp_textBox.Location = new System.Drawing.Point(449, 16);
      this.BButtonHelp_textBox.Name = "BButtonHelp_textBox";
      this.BButtonHelp_textBox.Size = new System.Drawing.Size(143, 20);
      this.BButtonHelp_textBox.TabIndex = 4;
      this.BButtonHelp_textBox.Tag = "B";
      this.BButtonHelp_textBox.TextChanged += new System.EventHandler(this.HelpTextBox_TextChanged);
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(384, 16);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(59, 21);
      this.label2.TabIndex = 7;
      this.label2.Text = "Help Text:";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // B_HasChanged_label
      // 
      this.B_HasChanged_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.B_HasChanged_label.Location = new System.Drawing.Point(600, 16);
      this.B_HasChanged_label.Name = "B_HasChanged_label";
      this.B_HasChanged_label.Size = new System.Drawing.Size(16, 16);
      this.B_HasChanged_label.TabIndex = 5;
      this.B_HasChanged_label.Tag = "B";
      this.B_HasChanged_label.Text = "*";
      // 
      // BButton_combobox
      // 
      this.BButton_combobox.Location = new System.Drawing.Point(208, 16);
      this.BButton_combobox.Name = "BButton_combobox";
      this.BButton_combobox.Size = new System.Drawing.Size(168, 21);
      this.BButton_combobox.TabIndex = 3;
      this.BButton_combobox.Tag = "B";
      this.BButton_combobox.SelectedIndexChanged += new System.EventHandler(this.ComboBox_indexChange);
      // 
      // B_Macro_radio
      // 
      this.B_Macro_radio.Location = new System.Drawing.Point(136, 16);
      this.B_Macro_radio.Name = "B_Macro_radio";
      this.B_Macro_radio.Size = new System.Drawing.Size(64, 24);
      this.B_Macro_radio.TabIndex = 2;
      this.B_Macro_radio.Tag = "B";
      this.B_Macro_radio.Text = "Macro";
      this.B_Macro_radio.Click += new System.EventHandler(this.MacroButton_click);
      // 
      // B_Code_radio
      // 
      this.B_Code_radio.Location = new System.Drawing.Point(72, 16);
      this.B_Code_radio.Name = "B_Code_radio";
      this.B_Code_radio.Size = new System.Drawing.Size(64, 24);
      this.B_Code_radio.TabIndex = 1;
      this.B_Code_radio.Tag = "B";
      this.B_Code_radio.Text = "Code";
      this.B_Code_radio.Click += new System.EventHandler(this.CodeButton_click);
      // 
      // B_None_radio
      // 
      this.B_None_radio.Location = new System.Drawing.Point(8, 16);
      this.B_None_radio.Name = "B_None_radio";
      this.B_None_radio.Size = new System.Drawing.Size(64, 24);
      this.B_None_radio.TabIndex = 0;
      this.B_None_radio.Tag = "B";
      this.B_None_radio.Text = "None";
      this.B_None_radio.Click += new System.EventHandler(this.NoneButton_click);
      // 
      // AButton_groupbox
      // 
      this.AButton_groupbox.Controls.Add(this.AButtonHelp_textBox);
      this.AButton_groupbox.Controls.Add(this.label1);
      this.AButton_groupbox.Controls.Add(this.AButton_combobox);
      this.AButton_groupbox.Controls.Add(this.A_Macro_radio);
      this.AButton_groupbox.Controls.Add(this.A_Code_radio);
      this.AButton_groupbox.Controls.Add(this.A_None_radio);
      this.AButton_groupbox.Controls.Add(this.A_HasChanged_label);
      this.AButton_groupbox.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.AButton_groupbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.AButton_groupbox.Location = new System.Drawing.Point(8, 16);
      this.AButton_groupbox.Name = "AButton_groupbox";
      this.AButton_groupbox.Size = new System.Drawing.Size(624, 48);
      this.AButton_groupbox.TabIndex = 1;
      this.AButton_groupbox.TabStop = false;
      this.AButton_groupbox.Text = "Red Button";
      // 
      // AButtonHelp_textBox
      // 
      this.AButtonHelp_textBox.Location = new System.Drawing.Point(449, 16);
      this.AButtonHelp_textBox.Name = "AButtonHelp_textBox";
      this.AButtonHelp_textBox.Size = new System.Drawing.Size(143, 20);
      this.AButtonHelp_textBox.TabIndex = 4;
      this.AButtonHelp_textBox.Tag = "A";
      this.AButtonHelp_textBox.TextChanged += new System.EventHandler(this.HelpTextBox_TextChanged);
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(384, 16);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(59, 21);
      this.label1.TabIndex = 5;
      this.label1.Text = "Help Text:";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // AButton_combobox
      // 
      this.AButton_combobox.Location = new System.Drawing.Point(208, 16);
      this.AButton_combobox.Name = "AButton_combobox";
      this.AButton_combobox.Size = new System.Drawing.Size(168, 21);
      this.AButton_combobox.TabIndex = 3;
      this.AButton_combobox.Tag = "A";
      this.AButton_combobox.SelectedIndexChanged += new System.EventHandler(this.ComboBox_indexChange);
      // 
      // A_Macro_radio
      // 
      this.A_Macro_radio.Location = new System.Drawing.Point(136, 16);
      this.A_Macro_radio.Name = "A_Macro_radio";
      this.A_Macro_radio.Size = new System.Drawing.Size(64, 24);
      this.A_Macro_radio.TabIndex = 2;
      this.A_Macro_radio.Tag = "A";
      this.A_Macro_radio.Text = "Macro";
      this.A_Macro_radio.Click += new System.EventHandler(this.MacroButton_click);
      // 
      // A_Code_radio
      // 
      this.A_Code_radio.Location = new System.Drawing.Point(72, 16);
      this.A_Code_radio.Name = "A_Code_radio";
      this.A_Code_radio.Size = new System.Drawing.Size(64, 24);
      this.A_Code_radio.TabIndex = 1;
      this.A_Code_radio.Tag = "A";
      this.A_Code_radio.Text = "Code";
      this.A_Code_radio.Click += new System.EventHandler(this.CodeButton_click);
      // 
      // A_None_radio
      // 
      this.A_None_radio.Location = new System.Drawing.Point(8, 16);
      this.A_None_radio.Name = "A_None_radio";
      this.A_None_radio.Size = new System.Drawing.Size(64, 24);
      this.A_None_radio.TabIndex = 0;
      this.A_None_radio.Tag = "A";
      this.A_None_radio.Text = "None";
      this.A_None_radio.Click += new System.EventHandler(this.NoneButton_click);
      // 
      // A_HasChanged_label
      // 
      this.A_HasChanged_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.A_HasChanged_label.Location = new System.Drawing.Point(600, 16);
      this.A_HasChanged_label.Name = "A_HasChanged_label";
      this.A_HasChanged_label.Size = new System.Drawing.Size(16, 16);
      this.A_HasChanged_label.TabIndex = 4;
      this.A_HasChanged_label.Tag = "A";
      this.A_HasChanged_label.Text = "*";
      // 
      // StarButton_groupbox
      // 
      this.StarButton_groupbox.Controls.Add(this.StarButtonHelp_textBox);
      this.StarButton_groupbox.Controls.Add(this.label5);
      this.StarButton_groupbox.Controls.Add(this.Star_HasChanged_label);
      this.StarButton_groupbox.Controls.Add(this.StarButton_combobox);
      this.StarButton_groupbox.Controls.Add(this.Star_Macro_radio);
      this.StarButton_groupbox.Controls.Add(this.Star_Code_radio);
      this.StarButton_groupbox.Controls.Add(this.Star_None_radio);
      this.StarButton_groupbox.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.StarButton_groupbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.StarButton_groupbox.Location = new System.Drawing.Point(8, 244);
      this.StarButton_groupbox.Name = "StarButton_groupbox";
      this.StarButton_groupbox.Size = new System.Drawing.Size(624, 48);
      this.StarButton_groupbox.TabIndex = 5;
      this.StarButton_groupbox.TabStop = false;
      this.StarButton_groupbox.Text = "* Button ";
      // 
      // StarButtonHelp_textBox
      // 
      this.StarButtonHelp_textBox.Location = new System.Drawing.Point(449, 16);
      this.StarButtonHelp_textBox.Name = "StarButtonHelp_textBox";
      this.StarButtonHelp_textBox.Size = new System.Drawing.Size(143, 20);
      this.StarButtonHelp_textBox.TabIndex = 4;
      this.StarButtonHelp_textBox.Tag = "STAR";
      this.StarButtonHelp_textBox.TextChanged += new System.EventHandler(this.HelpTextBox_TextChanged);
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(384, 16);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(59, 21);
      this.label5.TabIndex = 13;
      this.label5.Text = "Help Text:";
      this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // Star_HasChanged_label
      // 
      this.Star_HasChanged_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Star_HasChanged_label.Location = new System.Drawing.Point(600, 16);
      this.Star_HasChanged_label.Name = "Star_HasChanged_label";
      this.Star_HasChanged_label.Size = new System.Drawing.Size(16, 16);
      this.Star_HasChanged_label.TabIndex = 5;
      this.Star_HasChanged_label.Tag = "Star";
      this.Star_HasChanged_label.Text = "*";
      // 
      // StarButton_combobox
      // 
      this.StarButton_combobox.Location = new System.Drawing.Point(208, 16);
      this.StarButton_combobox.Name = "StarButton_combobox";
      this.StarButton_combobox.Size = new System.Drawing.Size(168, 21);
      this.StarButton_combobox.TabIndex = 3;
      this.StarButton_combobox.Tag = "STAR";
      this.StarButton_combobox.SelectedIndexChanged += new System.EventHandler(this.ComboBox_indexChange);
      // 
      // Star_Macro_radio
      // 
      this.Star_Macro_radio.Location = new System.Drawing.Point(136, 16);
      this.Star_Macro_radio.Name = "Star_Macro_radio";
      this.Star_Macro_radio.Size = new System.Drawing.Size(64, 24);
      this.Star_Macro_radio.TabIndex = 2;
      this.Star_Macro_radio.Tag = "STAR";
      this.Star_Macro_radio.Text = "Macro";
      this.Star_Macro_radio.Click += new System.EventHandler(this.MacroButton_click);
      // 
      // Star_Code_radio
      // 
      this.Star_Code_radio.Location = new System.Drawing.Point(72, 16);
      this.Star_Code_radio.Name = "Star_Code_radio";
      this.Star_Code_radio.Size = new System.Drawing.Size(64, 24);
      this.Star_Code_radio.TabIndex = 1;
      this.Star_Code_radio.Tag = "STAR";
      this.Star_Code_radio.Text = "Code";
      this.Star_Code_radio.Click += new System.EventHandler(this.CodeButton_click);
      // 
      // Star_None_radio
      // 
      this.Star_None_radio.Location = new System.Drawing.Point(8, 16);
      this.Star_None_radio.Name = "Star_None_radio";
      this.Star_None_radio.Size = new System.Drawing.Size(64, 24);
      this.Star_None_radio.TabIndex = 0;
      this.Star_None_radio.Tag = "STAR";
      this.Star_None_radio.Text = "None";
      this.Star_None_radio.Click += new System.EventHandler(this.NoneButton_click);
      // 
      // PropertiesControl
      // 
      this.AutoScroll = true;
      this.Controls.Add(this.ProgrammableButtons_groupbox);
      this.Controls.Add(this.UpDownSwap_checkBox);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.Name = "PropertiesControl";
      this.Size = new System.Drawing.Size(782, 777);
      this.Load += new System.EventHandler(this.PropertiesControl_Load);
      this.ProgrammableButtons_groupbox.ResumeLayout(false);
      this.groupBoxCustom3.ResumeLayout(false);
      this.groupBoxCustom3.PerformLayout();
      this.groupBoxCustom2.ResumeLayout(false);
      this.groupBoxCustom2.PerformLayout();
      this.groupBoxCustom1.ResumeLayout(false);
      this.groupBoxCustom1.PerformLayout();
      this.CButton_groupbox.ResumeLayout(false);
      this.CButton_groupbox.PerformLayout();
      this.PoundButton_groupbox.ResumeLayout(false);
      this.PoundButton_groupbox.PerformLayout();
      this.DButton_groupbox.ResumeLayout(false);
      this.DButton_groupbox.PerformLayout();
      this.BButton_groupbox.ResumeLayout(false);
      this.BButton_groupbox.PerformLayout();
      this.AButton_groupbox.ResumeLayout(false);
      this.AButton_groupbox.PerformLayout();
      this.StarButton_groupbox.ResumeLayout(false);
      this.StarButton_groupbox.PerformLayout();
      this.ResumeLayout(false);

    }

    //The button groups, keyed by the tag of their controls
    private Hashtable GroupList;

    private void InitializeAllGroups()
    {
      foreach(ProgramButtonGroup group in GroupList.Values)
      {
	group.InitializeGroup();
      }
    }

    private void OnPropertyChanged(Property prop)
    {
      if (InvokeRequired)
      {
	Invoke(new EventHandlerProperty(OnPropertyChanged), new object[]{prop});
	return;
      }

      switch (prop)
      {
	case Property.up_down_swap:
	  UpDownSwap_checkBox.Checked = m_driver.SwapUpDown;
	  UpDownSwap_checkBox.Invalidate();
	  break;
	case Property.custom_programming:
	  InitializeAllGroups();
	  break;
      }
    }

    //Send a command to the driver to update the up/down swapping
    private void UpDownSwap_click(object sender, System.EventArgs e)
    {
      Quasario.Common.Driver.DriverCommand tempCommand = new Quasario.Common.Driver.DriverCommand("SET_UPDOWN_SWAP");
      tempCommand.AddStaticParameter("SWAPFLAG","BOOL",UpDownSwap_checkBox.Checked.ToString());

      m_driver.DataToDriver(tempCommand.Data);
    }

    private void NoneButton_click(object sender, System.EventArgs e)
    {
      RadioButton buttonClick = sender as RadioButton;

      TagToButtonGroup(buttonClick.Tag.ToString()).HandleNONEButton();
    }

    private void CodeButton_click(object sender, System.EventArgs e)
    {
      RadioButton buttonClick = sender as RadioButton;

      TagToButtonGroup(buttonClick.Tag.ToString()).HandleCODEButton();
    }

    private void MacroButton_click(object sender, System.EventArgs e)
    {
      RadioButton buttonClick = sender as RadioButton;

      TagToButtonGroup(buttonClick.Tag.ToString()).HandleMACROButton();
    }

    private void HelpTextBox_TextChanged(object sender, System.EventArgs e)
    {
      TextBox textbox = sender as TextBox;

      TagToButtonGroup(textbox.Tag.ToString()).HandleHelpTextChange();
    }

    private void ComboBox_indexChange(object sender, System.EventArgs e)
    {
      ComboBox box = sender as ComboBox;

      TagToButtonGroup(box.Tag.ToString()).HandleSelectionChange();
    }

    //Look up the button group for a control's tag
    private ProgramButtonGroup TagToButtonGroup(string CheckTag)
    {
      return (GroupList[CheckTag] as ProgramButtonGroup);
    }

    private void RevertButton_click(object sender, System.EventArgs e)
    {
      //Revert all the button groups
      InitializeAllGroups();
    }


    private void SetButton_click(object sender, System.EventArgs e)
    {
      //Push off all changes
      foreach (ProgramButtonGroup TestButton in GroupList.Values)
      {
	if (TestButton.HasChanged)
	{
	  TestButton.UpdateButtonStatus();
	}
      }
      
      //A simple call will push off a list of programmable buttons
      m_driver.SendProgrammableButtons();
    }

    #endregion
    private System.Windows.Forms.GroupBox ProgrammableButtons_groupbox;
    private System.Windows.Forms.GroupBox AButton_groupbox;
    private System.Windows.Forms.RadioButton A_Code_radio;
    private System.Windows.Forms.RadioButton A_Macro_radio;
    private System.Windows.Forms.RadioButton A_None_radio;
    private System.Windows.Forms.ComboBox AButton_combobox;
    private System.Windows.Forms.GroupBox BButton_groupbox;
    private System.Windows.Forms.RadioButton B_Macro_radio;
    private System.Windows.Forms.RadioButton B_Code_radio;
    private System.Windows.Forms.RadioButton B_None_radio;
    private System.Windows.Forms.ComboBox BButton_combobox;
    private System.Windows.Forms.GroupBox DButton_groupbox;
    private System.Windows.Forms.ComboBox DButton_combobox;
    private System.Windows.Forms.RadioButton D_Macro_radio;
    private System.Windows.Forms.RadioButton D_Code_radio;
    private System.Windows.Forms.RadioButton D_None_radio;
    private System.Windows.Forms.GroupBox StarButton_groupbox;
    private System.Windows.Forms.ComboBox StarButton_combobox;
    private System.Windows.Forms.RadioButton Star_Macro_radio;
    private System.Windows.Forms.RadioButton Star_Code_radio;
    private System.Windows.Forms.RadioButton Star_None_radio;
    private System.Windows.Forms.GroupBox PoundButton_groupbox;
    private System.Windows.Forms.ComboBox PoundButton_combobox;
    private System.Windows.Forms.RadioButton Pound_Macro_radio;
    private System.Windows.Forms.RadioButton Pound_Code_radio;
    private System.Windows.Forms.RadioButton Pound_None_radio;
    private System.Windows.Forms.GroupBox CButton_groupbox;
    private System.Windows.Forms.ComboBox CButton_combobox;
    private System.Windows.Forms.RadioButton C_Macro_radio;
    private System.Windows.Forms.RadioButton C_Code_radio;
    private System.Windows.Forms.RadioButton C_None_radio;
    private readonly Driver m_driver;

    //The group objects
    private ProgramButtonGroup AButtonGroup;
    private ProgramButtonGroup BButtonGroup;
    private ProgramButtonGroup CButtonGroup;
    private ProgramButtonGroup DButtonGroup;
    private ProgramButtonGroup StarButtonGroup;
    private System.Windows.Forms.Button Set_button;
    private System.Windows.Forms.Button Revert_button;
    private ProgramButtonGroup PoundButtonGroup;
    private ProgramButtonGroup Custom1ButtonGroup;
    private ProgramButtonGroup Custom2ButtonGroup;
    private ProgramButtonGroup Custom3ButtonGroup;
    private System.Windows.Forms.Label A_HasChanged_label;
    private System.Windows.Forms.Label B_HasChanged_label;
    private System.Windows.Forms.Label C_HasChanged_label;
    private System.Windows.Forms.Label D_HasChanged_label;
    private System.Windows.Forms.Label Star_HasChanged_label;
    private System.Windows.Forms.Label Pound_HasChanged_label;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.TextBox AButtonHelp_textBox;
    private System.Windows.Forms.TextBox BButtonHelp_textBox;
    private System.Windows.Forms.TextBox CButtonHelp_textBox;
    private System.Windows.Forms.TextBox DButtonHelp_textBox;
    private System.Windows.Forms.TextBox StarButtonHelp_textBox;
    private System.Windows.Forms.TextBox PoundButtonHelp_textBox;
    private System.Windows.Forms.GroupBox groupBoxCustom2;
    private System.Windows.Forms.TextBox textBoxHelpCustom2;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label labelHasChangedCustom2;
    private System.Windows.Forms.ComboBox comboBoxCustom2;
    private System.Windows.Forms.RadioButton radioButtonMacroCustom2;
    private System.Windows.Forms.RadioButton radioButtonCodeCustom2;
    private System.Windows.Forms.RadioButton radioButtonNoneCustom2;
    private System.Windows.Forms.GroupBox groupBoxCustom1;
    private System.Windows.Forms.TextBox textBoxHelpCustom1;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label labelHasChangedCustom1;
    private System.Windows.Forms.ComboBox comboBoxCustom1;
    private System.Windows.Forms.RadioButton radioButtonMacroCustom1;
    private System.Windows.Forms.RadioButton radioButtonCodeCustom1;
    private System.Windows.Forms.RadioButton radioButtonNoneCustom1;
    private System.Windows.Forms.GroupBox groupBoxCustom3;
    private System.Windows.Forms.TextBox textBoxHelpCustom3;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label labelHasChangedCustom3;
    private System.Windows.Forms.ComboBox comboBoxCustom3;
    private System.Windows.Forms.RadioButton radioButtonMacroCustom3;
    private System.Windows.Forms.RadioButton radioButtonCodeCustom3;
    private System.Windows.Forms.RadioButton radioButtonNoneCustom3;
  }
}
