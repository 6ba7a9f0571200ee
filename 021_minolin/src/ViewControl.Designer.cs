namespace minolin
{
    partial class ViewControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Quasario.Designer.Controls.GradientPanel m_header;
        private System.Windows.Forms.Panel pn_Keypad;
        private System.Windows.Forms.Button bt_0;
        private System.Windows.Forms.Button bt_9;
        private System.Windows.Forms.Button bt_8;
        private System.Windows.Forms.Button bt_7;
        private System.Windows.Forms.Button bt_6;
        private System.Windows.Forms.Button bt_5;
        private System.Windows.Forms.Button bt_4;
        private System.Windows.Forms.Button bt_3;
        private System.Windows.Forms.Button bt_2;
        private System.Windows.Forms.Button bt_1;
        private System.Windows.Forms.Button bt_set;
        private System.Windows.Forms.TextBox tb_NewCode;
        private System.Windows.Forms.TextBox tb_CurrentCode;
        private System.Windows.Forms.Label lb_CurrentCode;
        private System.Windows.Forms.Label lb_NavigatorBarSettings;
        private System.Windows.Forms.ComboBox cb_ExperienceMenu;
        private System.Windows.Forms.Label lb_ExperienceMenu;
        private System.Windows.Forms.ComboBox cb_QuasarioHome;
        private System.Windows.Forms.Label lb_QuasarioHome;
        private System.Windows.Forms.ComboBox cb_BackButton;
        private System.Windows.Forms.ComboBox cb_Favorites;
        private System.Windows.Forms.ComboBox cb_RoomSelector;
        private System.Windows.Forms.ComboBox cb_RoomAllOption;
        private System.Windows.Forms.ComboBox cb_MediaSessions;
        private System.Windows.Forms.ComboBox cb_MediaSharing;
        private System.Windows.Forms.ComboBox cb_Intercom;
        private System.Windows.Forms.Label lb_BackButton;
        private System.Windows.Forms.Label lb_Favorites;
        private System.Windows.Forms.Label lb_RoomSelector;
        private System.Windows.Forms.Label lb_RoomAllOption;
        private System.Windows.Forms.Label lb_MediaSessions;
        private System.Windows.Forms.Label lb_MediaSharing;
        private System.Windows.Forms.Label lb_Intercom;
        private System.Windows.Forms.Label lb_MediaSettings;
        private System.Windows.Forms.ComboBox cb_Settings;
        private System.Windows.Forms.Label lb_Settings;
        private System.Windows.Forms.Label lb_OtherSettings;
        private System.Windows.Forms.ComboBox cb_EditLightingScenes;
        private System.Windows.Forms.Label lb_EditLightingScenes;
        private System.Windows.Forms.ComboBox cb_LockScreen;
        private System.Windows.Forms.Label lb_LockScreen;
        private System.Windows.Forms.NumericUpDown nb_LockTimeout;
        private System.Windows.Forms.Label lb_LockTimeout;
        private System.Windows.Forms.Label lb_LockTimeoutMinutes;
        private System.Windows.Forms.Label lb_AccessAgent;
        private System.Windows.Forms.Label lb_HideDigits;
        private System.Windows.Forms.ComboBox cb_AccessAgent;
        private System.Windows.Forms.ComboBox cb_HideDigits;
        private System.Windows.Forms.Label userLabel;
        private System.Windows.Forms.ComboBox userComboBox;
        private System.Windows.Forms.Label lb_ThermostatSchedule;
        private System.Windows.Forms.ComboBox cb_ThermostatSchedule;
        private System.Windows.Forms.Label lb_ThermostatPresets;
        private System.Windows.Forms.ComboBox cb_ThermostatPresets;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pn_Keypad = new System.Windows.Forms.Panel();
            this.bt_0 = new System.Windows.Forms.Button();
            this.bt_9 = new System.Windows.Forms.Button();
            this.bt_8 = new System.Windows.Forms.Button();
            this.bt_7 = new System.Windows.Forms.Button();
            this.bt_6 = new System.Windows.Forms.Button();
            this.bt_5 = new System.Windows.Forms.Button();
            this.bt_4 = new System.Windows.Forms.Button();
            this.bt_3 = new System.Windows.Forms.Button();
            this.bt_2 = new System.Windows.Forms.Button();
            this.bt_1 = new System.Windows.Forms.Button();
            this.bt_set = new System.Windows.Forms.Button();
            this.tb_NewCode = new System.Windows.Forms.TextBox();
            this.tb_CurrentCode = new System.Windows.Forms.TextBox();
            this.lb_CurrentCode = new System.Windows.Forms.Label();
            this.lb_NavigatorBarSettings = new System.Windows.Forms.Label();
            this.cb_ExperienceMenu = new System.Windows.Forms.ComboBox();
            this.lb_ExperienceMenu = new System.Windows.Forms.Label();
            this.cb_QuasarioHome = new System.Windows.Forms.ComboBox();
            this.lb_QuasarioHome = new System.Windows.Forms.Label();
            this.m_header = new Quasario.Designer.Controls.GradientPanel();
            this.cb_BackButton = new System.Windows.Forms.ComboBox();
            this.cb_Favorites = new System.Windows.Forms.ComboBox();
            this.cb_RoomSelector = new System.Windows.Forms.ComboBox();
            this.cb_RoomAllOption = new System.Windows.Forms.ComboBox();
            this.cb_MediaSessions = new System.Windows.Forms.ComboBox();
            this.cb_MediaSharing = new System.Windows.Forms.ComboBox();
            this.cb_Intercom = new System.Windows.Forms.ComboBox();
            this.lb_BackButton = new System.Windows.Forms.Label();
            this.lb_Favorites = new System.Windows.Forms.Label();
            this.lb_RoomSelector = new System.Windows.Forms.Label();
            this.lb_RoomAllOption = new System.Windows.Forms.Label();
            this.lb_MediaSessions = new System.Windows.Forms.Label();
            this.lb_MediaSharing = new System.Windows.Forms.Label();
            this.lb_Intercom = new System.Windows.Forms.Label();
            this.lb_MediaSettings = new System.Windows.Forms.Label();
            this.cb_Settings = new System.Windows.Forms.ComboBox();
            this.lb_Settings = new System.Windows.Forms.Label();
            this.lb_OtherSettings = new System.Windows.Forms.Label();
            this.cb_EditLightingScenes = new System.Windows.Forms.ComboBox();
            this.lb_EditLightingScenes = new System.Windows.Forms.Label();
            this.cb_LockScreen = new System.Windows.Forms.ComboBox();
            this.lb_LockScreen = new System.Windows.Forms.Label();
            this.nb_LockTimeout = new System.Windows.Forms.NumericUpDown();
            this.lb_LockTimeout = new System.Windows.Forms.Label();
            this.lb_LockTimeoutMinutes = new System.Windows.Forms.Label();
            this.lb_AccessAgent = new System.Windows.Forms.Label();
            this.lb_HideDigits = new System.Windows.Forms.Label();
            this.cb_AccessAgent = new System.Windows.Forms.ComboBox();
            this.cb_HideDigits = new System.Windows.Forms.ComboBox();
            this.userLabel = new System.Windows.Forms.Label();
            this.userComboBox = new System.Windows.Forms.ComboBox();
            this.lb_ThermostatSchedule = new System.Windows.Forms.Label();
            this.cb_ThermostatSchedule = new System.Windows.Forms.ComboBox();
            this.lb_ThermostatPresets = new System.Windows.Forms.Label();
            this.cb_ThermostatPresets = new System.Windows.Forms.ComboBox();
            this.pn_Keypad.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nb_LockTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // pn_Keypad
            // 
            this.pn_Keypad.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pn_Keypad.Controls.Add(this.bt_0);
            this.pn_Keypad.Controls.Add(this.bt_9);
            this.pn_Keypad.Controls.Add(this.bt_8);
            this.pn_Keypad.Controls.Add(this.bt_7);
            this.pn_Keypad.Controls.Add(this.bt_6);
            this.pn_Keypad.Controls.Add(this.bt_5);
            this.pn_Keypad.Controls.Add(this.bt_4);
            this.pn_Keypad.Controls.Add(this.bt_3);
            this.pn_Keypad.Controls.Add(this.bt_2);
            this.pn_Keypad.Controls.Add(this.bt_1);
            this.pn_Keypad.Location = new System.Drawing.Point(241, 147);
            this.pn_Keypad.Name = "pn_Keypad";
            this.pn_Keypad.Size = new System.Drawing.Size(154, 180);
            this.pn_Keypad.TabIndex = 1;
            // 
            // bt_0
            // 
            this.bt_0.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_0.Location = new System.Drawing.Point(57, 135);
            this.bt_0.Name = "bt_0";
            this.bt_0.Size = new System.Drawing.Size(33, 37);
            this.bt_0.TabIndex = 9;
            this.bt_0.Tag = "0";
            this.bt_0.Text = "0";
            this.bt_0.UseVisualStyleBackColor = true;
            this.bt_0.Click += new System.EventHandler(this.Digit_Click);
            // 
            // bt_9
            // 
            this.bt_9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_9.Location = new System.Drawing.Point(96, 92);
            this.bt_9.Name = "bt_9";
            this.bt_9.Size = new System.Drawing.Size(33, 37);
            this.bt_9.TabIndex = 8;
            this.bt_9.Tag = "9";
            this.bt_9.Text = "9";
            this.bt_9.UseVisualStyleBackColor = true;
            this.bt_9.Click += new System.EventHandler(this.Digit_Click);
            // 
            // bt_8
            // 
            this.bt_8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_8.Location = new System.Drawing.Point(57, 92);
            this.bt_8.Name = "bt_8";
            this.bt_8.Size = new System.Drawing.Size(33, 37);
            this.bt_8.TabIndex = 7;
            this.bt_8.Tag = "8";
            this.bt_8.Text = "8";
            this.bt_8.UseVisualStyleBackColor = true;
            this.bt_8.Click += new System.EventHandler(this.Digit_Click);
            // 
            // bt_7
            // 
            this.bt_7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_7.Location = new System.Drawing.Point(18, 92);
            this.bt_7.Name = "bt_7";
            this.bt_7.Size = new System.Drawing.Size(33, 37);
            this.bt_7.TabIndex = 6;
            this.bt_7.Tag = "7";
            this.bt_7.Text = "7";
            this.bt_7.UseVisualStyleBackColor = true;
            this.bt_7.Click += new System.EventHandler(this.Digit_Click);
            // 
            // bt_6
            // 
            this.bt_6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_6.Location = new System.Drawing.Point(96, 49);
            this.bt_6.Name = "bt_6";
            this.bt_6.Size = new System.Drawing.Size(33, 37);
            this.bt_6.TabIndex = 5;
            this.bt_6.Tag = "6";
            this.bt_6.Text = "6";
            this.bt_6.UseVisualStyleBackColor = true;
            this.bt_6.Click += new System.EventHandler(this.Digit_Click);
            // 
            // bt_5
            // 
            this.bt_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_5.Location = new System.Drawing.Point(57, 49);
            this.bt_5.Name = "bt_5";
            this.bt_5.Size = new System.Drawing.Size(33, 37);
            this.bt_5.TabIndex = 4;
            this.bt_5.Tag = "5";
            this.bt_5.Text = "5";
            this.bt_5.UseVisualStyleBackColor = true;
            this.bt_5.Click += new System.EventHandler(this.Digit_Click);
            // 
            // bt_4
            // 
            this.bt_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_4.Location = new System.Drawing.Point(18, 49);
            this.bt_4.Name = "bt_4";
            this.bt_4.Size = new System.Drawing.Size(33, 37);
            this.bt_4.TabIndex = 3;
            this.bt_4.Tag = "4";
            this.bt_4.Text = "4";
            this.bt_4.UseVisualStyleBackColor = true;
            this.bt_4.Click += new System.EventHandler(this.Digit_Click);
            // 
            // bt_3
            // 
            this.bt_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_3.Location = new System.Drawing.Point(96, 6);
            this.bt_3.Name = "bt_3";
            this.bt_3.Size = new System.Drawing.Size(33, 37);
            this.bt_3.TabIndex = 2;
            this.bt_3.Tag = "3";
            this.bt_3.Text = "3";
            this.bt_3.UseVisualStyleBackColor = true;
            this.bt_3.Click += new System.EventHandler(this.Digit_Click);
            // 
            // bt_2
            // 
            this.bt_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_2.Location = new System.Drawing.Point(57, 6);
            this.bt_2.Name = "bt_2";
            this.bt_2.Size = new System.Drawing.Size(33, 37);
            this.bt_2.TabIndex = 1;
            this.bt_2.Tag = "2";
            this.bt_2.Text = "2";
            this.bt_2.UseVisualStyleBackColor = true;
            this.bt_2.Click += new System.EventHandler(this.Digit_Click);
            // 
            // bt_1
            // 
            this.bt_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bt_1.Location = new System.Drawing.Point(18, 6);
            this.bt_1.Name = "bt_1";
            this.bt_1.Size = new System.Drawing.Size(33, 37);
            this.bt_1.TabIndex = 0;
            this.bt_1.Tag = "1";
            this.bt_1.Text = "1";
            this.bt_1.UseVisualStyleBackColor = true;
            this.bt_1.Click += new System.EventHandler(this.Digit_Click);
            // 
            // bt_set
            // 
            this.bt_set.Location = new System.Drawing.Point(241, 344);
            this.bt_set.Name = "bt_set";
            this.bt_set.Size = new System.Drawing.Size(154, 23);
            this.bt_set.TabIndex = 2;
            this.bt_set.Text = "Set Access Code";
            this.bt_set.UseVisualStyleBackColor = true;
            this.bt_set.Click += new System.EventHandler(this.bt_set_Click);
            // 
            // tb_NewCode
            // 
            this.tb_NewCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_NewCode.Location = new System.Drawing.Point(241, 92);
            this.tb_NewCode.Name = "tb_NewCode";
            this.tb_NewCode.ReadOnly = true;
            this.tb_NewCode.Size = new System.Drawing.Size(154, 49);
            this.tb_NewCode.TabIndex = 3;
            this.tb_NewCode.Text = "00000";
            this.tb_NewCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tb_CurrentCode
            // 
            this.tb_CurrentCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_CurrentCode.Location = new System.Drawing.Point(241, 54);
            this.tb_CurrentCode.Name = "tb_CurrentCode";
            this.tb_CurrentCode.ReadOnly = true;
            this.tb_CurrentCode.Size = new System.Drawing.Size(154, 26);
            this.tb_CurrentCode.TabIndex = 4;
            this.tb_CurrentCode.Text = "00000";
            this.tb_CurrentCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lb_CurrentCode
            // 
            this.lb_CurrentCode.AutoSize = true;
            this.lb_CurrentCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_CurrentCode.Location = new System.Drawing.Point(239, 37);
            this.lb_CurrentCode.Name = "lb_CurrentCode";
            this.lb_CurrentCode.Size = new System.Drawing.Size(126, 13);
            this.lb_CurrentCode.TabIndex = 5;
            this.lb_CurrentCode.Text = "Current Access Code";
            // 
            // lb_NavigatorBarSettings
            // 
            this.lb_NavigatorBarSettings.AutoSize = true;
            this.lb_NavigatorBarSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_NavigatorBarSettings.Location = new System.Drawing.Point(2, 147);
            this.lb_NavigatorBarSettings.Name = "lb_NavigatorBarSettings";
            this.lb_NavigatorBarSettings.Size = new System.Drawing.Size(68, 13);
            this.lb_NavigatorBarSettings.TabIndex = 10;
            this.lb_NavigatorBarSettings.Text = "Navigation";
            // 
            // cb_ExperienceMenu
            // 
            this.cb_ExperienceMenu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ExperienceMenu.FormattingEnabled = true;
            this.cb_ExperienceMenu.Location = new System.Drawing.Point(135, 163);
            this.cb_ExperienceMenu.Name = "cb_ExperienceMenu";
            this.cb_ExperienceMenu.Size = new System.Drawing.Size(83, 21);
            this.cb_ExperienceMenu.TabIndex = 11;
            // 
            // lb_ExperienceMenu
            // 
            this.lb_ExperienceMenu.AutoSize = true;
            this.lb_ExperienceMenu.Location = new System.Drawing.Point(2, 166);
            this.lb_ExperienceMenu.Name = "lb_ExperienceMenu";
            this.lb_ExperienceMenu.Size = new System.Drawing.Size(90, 13);
            this.lb_ExperienceMenu.TabIndex = 12;
            this.lb_ExperienceMenu.Text = "Experience Menu";
            // 
            // cb_QuasarioHome
            // 
            this.cb_QuasarioHome.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_QuasarioHome.FormattingEnabled = true;
            this.cb_QuasarioHome.Location = new System.Drawing.Point(135, 189);
            this.cb_QuasarioHome.Name = "cb_QuasarioHome";
            this.cb_QuasarioHome.Size = new System.Drawing.Size(83, 21);
            this.cb_QuasarioHome.TabIndex = 13;
            // 
            // lb_QuasarioHome
            // 
            this.lb_QuasarioHome.AutoSize = true;
            this.lb_QuasarioHome.Location = new System.Drawing.Point(2, 192);
            this.lb_QuasarioHome.Name = "lb_QuasarioHome";
            this.lb_QuasarioHome.Size = new System.Drawing.Size(86, 13);
            this.lb_QuasarioHome.TabIndex = 14;
            this.lb_QuasarioHome.Text = "Return To Room";
            // 
            // m_header
            // 
            this.m_header.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_header.HasBottomBorder = true;
            this.m_header.HasTopBorder = false;
            this.m_header.Location = new System.Drawing.Point(0, 0);
            this.m_header.Name = "m_header";
            this.m_header.PanelType = Quasario.Designer.Controls.GradientPanelType.Light;
            this.m_header.Size = new System.Drawing.Size(418, 23);
            this.m_header.TabIndex = 0;
            this.m_header.Text = "Access Code";
            // 
            // cb_BackButton
            // 
            this.cb_BackButton.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_BackButton.FormattingEnabled = true;
            this.cb_BackButton.Location = new System.Drawing.Point(135, 215);
            this.cb_BackButton.Name = "cb_BackButton";
            this.cb_BackButton.Size = new System.Drawing.Size(83, 21);
            this.cb_BackButton.TabIndex = 15;
            // 
            // cb_Favorites
            // 
            this.cb_Favorites.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Favorites.FormattingEnabled = true;
            this.cb_Favorites.Location = new System.Drawing.Point(135, 455);
            this.cb_Favorites.Name = "cb_Favorites";
            this.cb_Favorites.Size = new System.Drawing.Size(83, 21);
            this.cb_Favorites.TabIndex = 31;
            // 
            // cb_RoomSelector
            // 
            this.cb_RoomSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_RoomSelector.FormattingEnabled = true;
            this.cb_RoomSelector.Location = new System.Drawing.Point(135, 241);
            this.cb_RoomSelector.Name = "cb_RoomSelector";
            this.cb_RoomSelector.Size = new System.Drawing.Size(83, 21);
            this.cb_RoomSelector.TabIndex = 17;
            // 
            // cb_RoomAllOption
            // 
            this.cb_RoomAllOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_RoomAllOption.FormattingEnabled = true;
            this.cb_RoomAllOption.Location = new System.Drawing.Point(135, 267);
            this.cb_RoomAllOption.Name = "cb_RoomAllOption";
            this.cb_RoomAllOption.Size = new System.Drawing.Size(83, 21);
            this.cb_RoomAllOption.TabIndex = 19;
            // 
            // cb_MediaSessions
            // 
            this.cb_MediaSessions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_MediaSessions.FormattingEnabled = true;
            this.cb_MediaSessions.Location = new System.Drawing.Point(135, 319);
            this.cb_MediaSessions.Name = "cb_MediaSessions";
            this.cb_MediaSessions.Size = new System.Drawing.Size(83, 21);
            this.cb_MediaSessions.TabIndex = 22;
            // 
            // cb_MediaSharing
            // 
            this.cb_MediaSharing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_MediaSharing.FormattingEnabled = true;
            this.cb_MediaSharing.Location = new System.Drawing.Point(135, 345);
            this.cb_MediaSharing.Name = "cb_MediaSharing";
            this.cb_MediaSharing.Size = new System.Drawing.Size(83, 21);
            this.cb_MediaSharing.TabIndex = 24;
            // 
            // cb_Intercom
            // 
            this.cb_Intercom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Intercom.FormattingEnabled = true;
            this.cb_Intercom.Location = new System.Drawing.Point(135, 481);
            this.cb_Intercom.Name = "cb_Intercom";
            this.cb_Intercom.Size = new System.Drawing.Size(83, 21);
            this.cb_Intercom.TabIndex = 33;
            // 
            // lb_BackButton
            // 
            this.lb_BackButton.AutoSize = true;
            this.lb_BackButton.Location = new System.Drawing.Point(2, 218);
            this.lb_BackButton.Name = "lb_BackButton";
            this.lb_BackButton.Size = new System.Drawing.Size(66, 13);
            this.lb_BackButton.TabIndex = 16;
            this.lb_BackButton.Text = "Back Button";
            // 
            // lb_Favorites
            // 
            this.lb_Favorites.AutoSize = true;
            this.lb_Favorites.Location = new System.Drawing.Point(2, 458);
            this.lb_Favorites.Name = "lb_Favorites";
            this.lb_Favorites.Size = new System.Drawing.Size(50, 13);
            this.lb_Favorites.TabIndex = 32;
            this.lb_Favorites.Text = "Favorites";
            // 
            // lb_RoomSelector
            // 
            this.lb_RoomSelector.AutoSize = true;
            this.lb_RoomSelector.Location = new System.Drawing.Point(2, 244);
            this.lb_RoomSelector.Name = "lb_RoomSelector";
            this.lb_RoomSelector.Size = new System.Drawing.Size(77, 13);
            this.lb_RoomSelector.TabIndex = 18;
            this.lb_RoomSelector.Text = "Room Selector";
            // 
            // lb_RoomAllOption
            // 
            this.lb_RoomAllOption.AutoSize = true;
            this.lb_RoomAllOption.Location = new System.Drawing.Point(2, 270);
            this.lb_RoomAllOption.Name = "lb_RoomAllOption";
            this.lb_RoomAllOption.Size = new System.Drawing.Size(76, 13);
            this.lb_RoomAllOption.TabIndex = 20;
            this.lb_RoomAllOption.Text = "Room/All Filter";
            // 
            // lb_MediaSessions
            // 
            this.lb_MediaSessions.AutoSize = true;
            this.lb_MediaSessions.Location = new System.Drawing.Point(2, 322);
            this.lb_MediaSessions.Name = "lb_MediaSessions";
            this.lb_MediaSessions.Size = new System.Drawing.Size(49, 13);
            this.lb_MediaSessions.TabIndex = 23;
            this.lb_MediaSessions.Text = "Sessions";
            // 
            // lb_MediaSharing
            // 
            this.lb_MediaSharing.AutoSize = true;
            this.lb_MediaSharing.Location = new System.Drawing.Point(2, 348);
            this.lb_MediaSharing.Name = "lb_MediaSharing";
            this.lb_MediaSharing.Size = new System.Drawing.Size(75, 13);
            this.lb_MediaSharing.TabIndex = 25;
            this.lb_MediaSharing.Text = "Media Sharing";
            // 
            // lb_Intercom
            // 
            this.lb_Intercom.AutoSize = true;
            this.lb_Intercom.Location = new System.Drawing.Point(2, 484);
            this.lb_Intercom.Name = "lb_Intercom";
            this.lb_Intercom.Size = new System.Drawing.Size(48, 13);
            this.lb_Intercom.TabIndex = 34;
            this.lb_Intercom.Text = "Intercom";
            // 
            // lb_MediaSettings
            // 
            this.lb_MediaSettings.AutoSize = true;
            this.lb_MediaSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_MediaSettings.Location = new System.Drawing.Point(2, 303);
            this.lb_MediaSettings.Name = "lb_MediaSettings";
            this.lb_MediaSettings.Size = new System.Drawing.Size(41, 13);
            this.lb_MediaSettings.TabIndex = 21;
            this.lb_MediaSettings.Text = "Media";
            // 
            // cb_Settings
            // 
            this.cb_Settings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Settings.FormattingEnabled = true;
            this.cb_Settings.Location = new System.Drawing.Point(135, 403);
            this.cb_Settings.Name = "cb_Settings";
            this.cb_Settings.Size = new System.Drawing.Size(83, 21);
            this.cb_Settings.TabIndex = 27;
            // 
            // lb_Settings
            // 
            this.lb_Settings.AutoSize = true;
            this.lb_Settings.Location = new System.Drawing.Point(2, 406);
            this.lb_Settings.Name = "lb_Settings";
            this.lb_Settings.Size = new System.Drawing.Size(45, 13);
            this.lb_Settings.TabIndex = 28;
            this.lb_Settings.Text = "Settings";
            // 
            // lb_OtherSettings
            // 
            this.lb_OtherSettings.AutoSize = true;
            this.lb_OtherSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_OtherSettings.Location = new System.Drawing.Point(2, 387);
            this.lb_OtherSettings.Name = "lb_OtherSettings";
            this.lb_OtherSettings.Size = new System.Drawing.Size(38, 13);
            this.lb_OtherSettings.TabIndex = 26;
            this.lb_OtherSettings.Text = "Other";
            // 
            // cb_EditLightingScenes
            // 
            this.cb_EditLightingScenes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_EditLightingScenes.FormattingEnabled = true;
            this.cb_EditLightingScenes.Location = new System.Drawing.Point(135, 429);
            this.cb_EditLightingScenes.Name = "cb_EditLightingScenes";
            this.cb_EditLightingScenes.Size = new System.Drawing.Size(83, 21);
            this.cb_EditLightingScenes.TabIndex = 29;
            // 
            // lb_EditLightingScenes
            // 
            this.lb_EditLightingScenes.AutoSize = true;
            this.lb_EditLightingScenes.Location = new System.Drawing.Point(2, 432);
            this.lb_EditLightingScenes.Name = "lb_EditLightingScenes";
            this.lb_EditLightingScenes.Size = new System.Drawing.Size(104, 13);
            this.lb_EditLightingScenes.TabIndex = 30;
            this.lb_EditLightingScenes.Text = "Edit Lighting Scenes";
            // 
            // cb_LockScreen
            // 
            this.cb_LockScreen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_LockScreen.FormattingEnabled = true;
            this.cb_LockScreen.Location = new System.Drawing.Point(134, 562);
            this.cb_LockScreen.Name = "cb_LockScreen";
            this.cb_LockScreen.Size = new System.Drawing.Size(95, 21);
            this.cb_LockScreen.TabIndex = 35;
            // 
            // lb_LockScreen
            // 
            this.lb_LockScreen.AutoSize = true;
            this.lb_LockScreen.Location = new System.Drawing.Point(1, 565);
            this.lb_LockScreen.Name = "lb_LockScreen";
            this.lb_LockScreen.Size = new System.Drawing.Size(68, 13);
            this.lb_LockScreen.TabIndex = 36;
            this.lb_LockScreen.Text = "Lock Screen";
            // 
            // nb_LockTimeout
            // 
            this.nb_LockTimeout.Location = new System.Drawing.Point(135, 593);
            this.nb_LockTimeout.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nb_LockTimeout.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nb_LockTimeout.Name = "nb_LockTimeout";
            this.nb_LockTimeout.Size = new System.Drawing.Size(58, 20);
            this.nb_LockTimeout.TabIndex = 37;
            this.nb_LockTimeout.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nb_LockTimeout.ValueChanged += new System.EventHandler(this.nb_LockTimeout_ValueChanged);
            this.nb_LockTimeout.KeyUp += OnNumericUpDownKeyUp;
            // 
            // lb_LockTimeout
            // 
            this.lb_LockTimeout.AutoSize = true;
            this.lb_LockTimeout.Location = new System.Drawing.Point(2, 596);
            this.lb_LockTimeout.Name = "lb_LockTimeout";
            this.lb_LockTimeout.Size = new System.Drawing.Size(109, 13);
            this.lb_LockTimeout.TabIndex = 38;
            this.lb_LockTimeout.Text = "Screen Lock Timeout";
            // 
            // lb_LockTimeoutMinutes
            // 
            this.lb_LockTimeoutMinutes.AutoSize = true;
            this.lb_LockTimeoutMinutes.Location = new System.Drawing.Point(199, 596);
            this.lb_LockTimeoutMinutes.Name = "lb_LockTimeoutMinutes";
            this.lb_LockTimeoutMinutes.Size = new System.Drawing.Size(43, 13);
            this.lb_LockTimeoutMinutes.TabIndex = 39;
            this.lb_LockTimeoutMinutes.Text = "minutes";
            // 
            // lb_AccessAgent
            // 
            this.lb_AccessAgent.AutoSize = true;
            this.lb_AccessAgent.Location = new System.Drawing.Point(5, 97);
            this.lb_AccessAgent.Name = "lb_AccessAgent";
            this.lb_AccessAgent.Size = new System.Drawing.Size(73, 13);
            this.lb_AccessAgent.TabIndex = 41;
            this.lb_AccessAgent.Text = "Access Agent";
            // 
            // lb_HideDigits
            // 
            this.lb_HideDigits.AutoSize = true;
            this.lb_HideDigits.Location = new System.Drawing.Point(5, 123);
            this.lb_HideDigits.Name = "lb_HideDigits";
            this.lb_HideDigits.Size = new System.Drawing.Size(58, 13);
            this.lb_HideDigits.TabIndex = 8;
            this.lb_HideDigits.Text = "Hide Digits";
            // 
            // cb_AccessAgent
            // 
            this.cb_AccessAgent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_AccessAgent.FormattingEnabled = true;
            this.cb_AccessAgent.Location = new System.Drawing.Point(135, 94);
            this.cb_AccessAgent.Name = "cb_AccessAgent";
            this.cb_AccessAgent.Size = new System.Drawing.Size(83, 21);
            this.cb_AccessAgent.TabIndex = 7;
            // 
            // cb_HideDigits
            // 
            this.cb_HideDigits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_HideDigits.FormattingEnabled = true;
            this.cb_HideDigits.Location = new System.Drawing.Point(135, 120);
            this.cb_HideDigits.Name = "cb_HideDigits";
            this.cb_HideDigits.Size = new System.Drawing.Size(83, 21);
            this.cb_HideDigits.TabIndex = 9;
            // 
            // userLabel
            // 
            this.userLabel.AutoSize = true;
            this.userLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.userLabel.Location = new System.Drawing.Point(2, 37);
            this.userLabel.Name = "userLabel";
            this.userLabel.Size = new System.Drawing.Size(33, 13);
            this.userLabel.TabIndex = 40;
            this.userLabel.Text = "User";
            // 
            // userComboBox
            // 
            this.userComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.userComboBox.FormattingEnabled = true;
            this.userComboBox.Location = new System.Drawing.Point(5, 53);
            this.userComboBox.Name = "userComboBox";
            this.userComboBox.Size = new System.Drawing.Size(213, 21);
            this.userComboBox.TabIndex = 6;
            this.userComboBox.SelectedIndexChanged += new System.EventHandler(this.userComboBox_SelectedIndexChanged);
            // 
            // lb_ThermostatSchedule
            // 
            this.lb_ThermostatSchedule.AutoSize = true;
            this.lb_ThermostatSchedule.Location = new System.Drawing.Point(2, 511);
            this.lb_ThermostatSchedule.Name = "lb_ThermostatSchedule";
            this.lb_ThermostatSchedule.Size = new System.Drawing.Size(108, 13);
            this.lb_ThermostatSchedule.TabIndex = 43;
            this.lb_ThermostatSchedule.Text = "Thermostat Schedule";
            // 
            // cb_ThermostatSchedule
            // 
            this.cb_ThermostatSchedule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ThermostatSchedule.FormattingEnabled = true;
            this.cb_ThermostatSchedule.Location = new System.Drawing.Point(135, 508);
            this.cb_ThermostatSchedule.Name = "cb_ThermostatSchedule";
            this.cb_ThermostatSchedule.Size = new System.Drawing.Size(83, 21);
            this.cb_ThermostatSchedule.TabIndex = 42;
            // 
            // lb_ThermostatPresets
            // 
            this.lb_ThermostatPresets.AutoSize = true;
            this.lb_ThermostatPresets.Location = new System.Drawing.Point(2, 538);
            this.lb_ThermostatPresets.Name = "lb_ThermostatPresets";
            this.lb_ThermostatPresets.Size = new System.Drawing.Size(98, 13);
            this.lb_ThermostatPresets.TabIndex = 45;
            this.lb_ThermostatPresets.Text = "Thermostat Presets";
            // 
            // cb_ThermostatPresets
            // 
            this.cb_ThermostatPresets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ThermostatPresets.FormattingEnabled = true;
            this.cb_ThermostatPresets.Location = new System.Drawing.Point(135, 535);
            this.cb_ThermostatPresets.Name = "cb_ThermostatPresets";
            this.cb_ThermostatPresets.Size = new System.Drawing.Size(83, 21);
            this.cb_ThermostatPresets.TabIndex = 44;
            // 
            // ViewControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lb_ThermostatPresets);
            this.Controls.Add(this.cb_ThermostatPresets);
            this.Controls.Add(this.lb_ThermostatSchedule);
            this.Controls.Add(this.cb_ThermostatSchedule);
            this.Controls.Add(this.userComboBox);
            this.Controls.Add(this.userLabel);
            this.Controls.Add(this.cb_HideDigits);
            this.Controls.Add(this.cb_AccessAgent);
            this.Controls.Add(this.lb_HideDigits);
            this.Controls.Add(this.lb_AccessAgent);
            this.Controls.Add(this.lb_LockTimeoutMinutes);
            this.Controls.Add(this.lb_LockTimeout);
            this.Controls.Add(this.nb_LockTimeout);
            this.Controls.Add(this.lb_LockScreen);
            this.Controls.Add(this.cb_LockScreen);
            this.Controls.Add(this.lb_EditLightingScenes);
            this.Controls.Add(this.cb_EditLightingScenes);
            this.Controls.Add(this.lb_OtherSettings);
            this.Controls.Add(this.lb_Settings);
            this.Controls.Add(this.cb_Settings);
            this.Controls.Add(this.lb_MediaSettings);
            this.Controls.Add(this.lb_Intercom);
            this.Controls.Add(this.lb_MediaSharing);
            this.Controls.Add(this.lb_MediaSessions);
            this.Controls.Add(this.lb_RoomAllOption);
            this.Controls.Add(this.lb_RoomSelector);
            this.Controls.Add(this.lb_Favorites);
            this.Controls.Add(this.lb_BackButton);
            this.Controls.Add(this.cb_Intercom);
            this.Controls.Add(this.cb_MediaSharing);
            this.Controls.Add(this.cb_MediaSessions);
            this.Controls.Add(this.cb_RoomAllOption);
            this.Controls.Add(this.cb_RoomSelector);
            this.Controls.Add(this.cb_Favorites);
            this.Controls.Add(this.cb_BackButton);
            this.Controls.Add(this.lb_QuasarioHome);
            this.Controls.Add(this.cb_QuasarioHome);
            this.Controls.Add(this.lb_ExperienceMenu);
            this.Controls.Add(this.cb_ExperienceMenu);
            this.Controls.Add(this.lb_NavigatorBarSettings);
            this.Controls.Add(this.lb_CurrentCode);
            this.Controls.Add(this.tb_CurrentCode);
            this.Controls.Add(this.tb_NewCode);
            this.Controls.Add(this.bt_set);
            this.Controls.Add(this.pn_Keypad);
            this.Controls.Add(this.m_header);
            this.Name = "ViewControl";
            this.Size = new System.Drawing.Size(418, 644);
            this.Load += new System.EventHandler(this.OnLoad);
            this.pn_Keypad.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nb_LockTimeout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
