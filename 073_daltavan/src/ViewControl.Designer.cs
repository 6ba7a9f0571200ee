namespace daltavan
{
    partial class ViewControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private WallpaperControl wallpaperControl;
        private Quasario.Designer.Controls.GradientPanel gradientPanel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage wallpaperTab;
        private System.Windows.Forms.TabPage screenSaverTab;
        private System.Windows.Forms.CheckBox niteModeCheckBox;
        private System.Windows.Forms.ComboBox turnOffComboBox;
        private System.Windows.Forms.Label turnOffLabel;
        private System.Windows.Forms.ComboBox turnOnComboBox;
        private System.Windows.Forms.Label turnOnLabel;
        private System.Windows.Forms.ComboBox beginAfterComboBox;
        private System.Windows.Forms.ComboBox modeComboBox;
        private System.Windows.Forms.Label beginAfterLabel;
        private System.Windows.Forms.Label modeLabel;
        private System.Windows.Forms.Button screenSaverApplyToButton;
        private System.Windows.Forms.CheckBox animateCheckBox;
        private System.Windows.Forms.TabPage homeScreenTab;
        private System.Windows.Forms.ComboBox returnHomeComboBox;
        private System.Windows.Forms.Button returnHomeApplyToButton;
        private System.Windows.Forms.Label returnHomeLabel;
        private readonly System.Collections.Generic.Dictionary<string, string> screensaverConfigDictionary = new System.Collections.Generic.Dictionary<string, string>();
        private System.Windows.Forms.CheckBox brightnessControlCheckBox;
        private System.Windows.Forms.TabPage favoritesTabPage;
        private System.Windows.Forms.Button addFavoritesButton;
        private System.Windows.Forms.CheckBox selectAllCheckBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox customButtonsCheckBox;
        private System.Windows.Forms.CheckBox servicesCheckBox;
        private System.Windows.Forms.CheckBox goodnightCheckBox;
        private System.Windows.Forms.CheckBox wakeupCheckBox;
        private System.Windows.Forms.CheckBox intercomCheckBox;
        private System.Windows.Forms.CheckBox securityCheckBox;
        private System.Windows.Forms.CheckBox comfortCheckBox;
        private System.Windows.Forms.CheckBox shadescheckBox;
        private System.Windows.Forms.CheckBox lightsCheckBox;
        private System.Windows.Forms.CheckBox listenCheckBox;
        private System.Windows.Forms.CheckBox watchCheckBox;
        private System.Windows.Forms.Button resetFavoritesButton;
        private System.Windows.Forms.TabPage userTabPage;
        private System.Windows.Forms.Button userAppyToButton;
        private System.Windows.Forms.ComboBox userComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox deviceListBox;
        private System.Windows.Forms.CheckBox historyCheckBox;
        private System.Windows.Forms.TabPage historyTabPage;
        private System.Windows.Forms.CheckBox showHistoryCheckBox;
        private System.Windows.Forms.GroupBox groupBox3;
        private bool isLoading = true;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.wallpaperTab = new System.Windows.Forms.TabPage();
            this.screenSaverTab = new System.Windows.Forms.TabPage();
            this.modeLabel = new System.Windows.Forms.Label();
            this.modeComboBox = new System.Windows.Forms.ComboBox();
            this.beginAfterLabel = new System.Windows.Forms.Label();
            this.beginAfterComboBox = new System.Windows.Forms.ComboBox();
            this.brightnessControlCheckBox = new System.Windows.Forms.CheckBox();
            this.animateCheckBox = new System.Windows.Forms.CheckBox();
            this.niteModeCheckBox = new System.Windows.Forms.CheckBox();
            this.turnOffLabel = new System.Windows.Forms.Label();
            this.turnOffComboBox = new System.Windows.Forms.ComboBox();
            this.turnOnLabel = new System.Windows.Forms.Label();
            this.turnOnComboBox = new System.Windows.Forms.ComboBox();
            this.screenSaverApplyToButton = new System.Windows.Forms.Button();
            this.homeScreenTab = new System.Windows.Forms.TabPage();
            this.returnHomeApplyToButton = new System.Windows.Forms.Button();
            this.returnHomeComboBox = new System.Windows.Forms.ComboBox();
            this.returnHomeLabel = new System.Windows.Forms.Label();
            this.userTabPage = new System.Windows.Forms.TabPage();
            this.deviceListBox = new System.Windows.Forms.ListBox();
            this.userAppyToButton = new System.Windows.Forms.Button();
            this.userComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.favoritesTabPage = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.resetFavoritesButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.historyCheckBox = new System.Windows.Forms.CheckBox();
            this.customButtonsCheckBox = new System.Windows.Forms.CheckBox();
            this.servicesCheckBox = new System.Windows.Forms.CheckBox();
            this.addFavoritesButton = new System.Windows.Forms.Button();
            this.goodnightCheckBox = new System.Windows.Forms.CheckBox();
            this.selectAllCheckBox = new System.Windows.Forms.CheckBox();
            this.wakeupCheckBox = new System.Windows.Forms.CheckBox();
            this.intercomCheckBox = new System.Windows.Forms.CheckBox();
            this.securityCheckBox = new System.Windows.Forms.CheckBox();
            this.comfortCheckBox = new System.Windows.Forms.CheckBox();
            this.shadescheckBox = new System.Windows.Forms.CheckBox();
            this.lightsCheckBox = new System.Windows.Forms.CheckBox();
            this.listenCheckBox = new System.Windows.Forms.CheckBox();
            this.watchCheckBox = new System.Windows.Forms.CheckBox();
            this.historyTabPage = new System.Windows.Forms.TabPage();
            this.showHistoryCheckBox = new System.Windows.Forms.CheckBox();
            this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
            this.tabControl1.SuspendLayout();
            this.screenSaverTab.SuspendLayout();
            this.homeScreenTab.SuspendLayout();
            this.userTabPage.SuspendLayout();
            this.favoritesTabPage.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.historyTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.wallpaperTab);
            this.tabControl1.Controls.Add(this.screenSaverTab);
            this.tabControl1.Controls.Add(this.homeScreenTab);
            this.tabControl1.Controls.Add(this.userTabPage);
            this.tabControl1.Controls.Add(this.favoritesTabPage);
            this.tabControl1.Controls.Add(this.historyTabPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 23);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(800, 625);
            this.tabControl1.TabIndex = 1;
            // 
            // wallpaperTab
            // 
            this.wallpaperTab.AutoScroll = true;
            this.wallpaperTab.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.wallpaperTab.Location = new System.Drawing.Point(4, 22);
            this.wallpaperTab.Name = "wallpaperTab";
            this.wallpaperTab.Padding = new System.Windows.Forms.Padding(3);
            this.wallpaperTab.Size = new System.Drawing.Size(792, 599);
            this.wallpaperTab.TabIndex = 1;
            this.wallpaperTab.Text = "Wallpaper";
            this.wallpaperTab.UseVisualStyleBackColor = true;
            // 
            // screenSaverTab
            // 
            this.screenSaverTab.AutoScroll = true;
            this.screenSaverTab.Controls.Add(this.modeLabel);
            this.screenSaverTab.Controls.Add(this.modeComboBox);
            this.screenSaverTab.Controls.Add(this.beginAfterLabel);
            this.screenSaverTab.Controls.Add(this.beginAfterComboBox);
            this.screenSaverTab.Controls.Add(this.brightnessControlCheckBox);
            this.screenSaverTab.Controls.Add(this.animateCheckBox);
            this.screenSaverTab.Controls.Add(this.niteModeCheckBox);
            this.screenSaverTab.Controls.Add(this.turnOffLabel);
            this.screenSaverTab.Controls.Add(this.turnOffComboBox);
            this.screenSaverTab.Controls.Add(this.turnOnLabel);
            this.screenSaverTab.Controls.Add(this.turnOnComboBox);
            this.screenSaverTab.Controls.Add(this.screenSaverApplyToButton);
            this.screenSaverTab.Location = new System.Drawing.Point(4, 22);
            this.screenSaverTab.Name = "screenSaverTab";
            this.screenSaverTab.Padding = new System.Windows.Forms.Padding(3);
            this.screenSaverTab.Size = new System.Drawing.Size(792, 599);
            this.screenSaverTab.TabIndex = 2;
            this.screenSaverTab.Text = "Screen Saver";
            this.screenSaverTab.UseVisualStyleBackColor = true;
            // 
            // modeLabel
            // 
            this.modeLabel.Location = new System.Drawing.Point(3, 15);
            this.modeLabel.Name = "modeLabel";
            this.modeLabel.Size = new System.Drawing.Size(120, 21);
            this.modeLabel.TabIndex = 19;
            this.modeLabel.Text = "Mode:";
            this.modeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // modeComboBox
            // 
            this.modeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modeComboBox.FormattingEnabled = true;
            this.modeComboBox.Location = new System.Drawing.Point(129, 15);
            this.modeComboBox.Name = "modeComboBox";
            this.modeComboBox.Size = new System.Drawing.Size(121, 21);
            this.modeComboBox.TabIndex = 6;
            this.modeComboBox.SelectedIndexChanged += new System.EventHandler(this.modeComboBox_SelectedIndexChanged);
            // 
            // beginAfterLabel
            // 
            this.beginAfterLabel.Location = new System.Drawing.Point(3, 42);
            this.beginAfterLabel.Name = "beginAfterLabel";
            this.beginAfterLabel.Size = new System.Drawing.Size(120, 21);
            this.beginAfterLabel.TabIndex = 20;
            this.beginAfterLabel.Text = "Begin After:";
            this.beginAfterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // beginAfterComboBox
            // 
            this.beginAfterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.beginAfterComboBox.FormattingEnabled = true;
            this.beginAfterComboBox.Location = new System.Drawing.Point(129, 42);
            this.beginAfterComboBox.Name = "beginAfterComboBox";
            this.beginAfterComboBox.Size = new System.Drawing.Size(121, 21);
            this.beginAfterComboBox.TabIndex = 7;
            // 
            // brightnessControlCheckBox
            // 
            this.brightnessControlCheckBox.AutoSize = true;
            this.brightnessControlCheckBox.Location = new System.Drawing.Point(129, 69);
            this.brightnessControlCheckBox.Name = "brightnessControlCheckBox";
            this.brightnessControlCheckBox.Size = new System.Drawing.Size(111, 17);
            this.brightnessControlCheckBox.TabIndex = 8;
            this.brightnessControlCheckBox.Text = "Brightness Control";
            this.brightnessControlCheckBox.UseVisualStyleBackColor = true;
            // 
            // animateCheckBox
            // 
            this.animateCheckBox.AutoSize = true;
            this.animateCheckBox.Location = new System.Drawing.Point(129, 92);
            this.animateCheckBox.Name = "animateCheckBox";
            this.animateCheckBox.Size = new System.Drawing.Size(88, 17);
            this.animateCheckBox.TabIndex = 9;
            this.animateCheckBox.Text = "Animate Text";
            this.animateCheckBox.UseVisualStyleBackColor = true;
            // 
            // niteModeCheckBox
            // 
            this.niteModeCheckBox.AutoSize = true;
            this.niteModeCheckBox.Location = new System.Drawing.Point(129, 115);
            this.niteModeCheckBox.Name = "niteModeCheckBox";
            this.niteModeCheckBox.Size = new System.Drawing.Size(81, 17);
            this.niteModeCheckBox.TabIndex = 10;
            this.niteModeCheckBox.Text = "Night Mode";
            this.niteModeCheckBox.UseVisualStyleBackColor = true;
            // 
            // turnOffLabel
            // 
            this.turnOffLabel.Location = new System.Drawing.Point(3, 138);
            this.turnOffLabel.Name = "turnOffLabel";
            this.turnOffLabel.Size = new System.Drawing.Size(120, 21);
            this.turnOffLabel.TabIndex = 20;
            this.turnOffLabel.Text = "Turn Off Screen:";
            this.turnOffLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // turnOffComboBox
            // 
            this.turnOffComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.turnOffComboBox.Enabled = false;
            this.turnOffComboBox.FormattingEnabled = true;
            this.turnOffComboBox.Location = new System.Drawing.Point(129, 138);
            this.turnOffComboBox.Name = "turnOffComboBox";
            this.turnOffComboBox.Size = new System.Drawing.Size(121, 21);
            this.turnOffComboBox.TabIndex = 11;
            // 
            // turnOnLabel
            // 
            this.turnOnLabel.Location = new System.Drawing.Point(3, 165);
            this.turnOnLabel.Name = "turnOnLabel";
            this.turnOnLabel.Size = new System.Drawing.Size(120, 21);
            this.turnOnLabel.TabIndex = 21;
            this.turnOnLabel.Text = "Turn On Screen:";
            this.turnOnLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // turnOnComboBox
            // 
            this.turnOnComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.turnOnComboBox.Enabled = false;
            this.turnOnComboBox.FormattingEnabled = true;
            this.turnOnComboBox.Location = new System.Drawing.Point(129, 165);
            this.turnOnComboBox.Name = "turnOnComboBox";
            this.turnOnComboBox.Size = new System.Drawing.Size(121, 21);
            this.turnOnComboBox.TabIndex = 12;
            // 
            // screenSaverApplyToButton
            // 
            this.screenSaverApplyToButton.Location = new System.Drawing.Point(175, 192);
            this.screenSaverApplyToButton.Name = "screenSaverApplyToButton";
            this.screenSaverApplyToButton.Size = new System.Drawing.Size(75, 23);
            this.screenSaverApplyToButton.TabIndex = 13;
            this.screenSaverApplyToButton.Text = "Apply To ...";
            this.screenSaverApplyToButton.UseVisualStyleBackColor = true;
            this.screenSaverApplyToButton.Click += new System.EventHandler(this.screenSaverApplyToButton_Click);
            // 
            // homeScreenTab
            // 
            this.homeScreenTab.Controls.Add(this.returnHomeApplyToButton);
            this.homeScreenTab.Controls.Add(this.returnHomeComboBox);
            this.homeScreenTab.Controls.Add(this.returnHomeLabel);
            this.homeScreenTab.Location = new System.Drawing.Point(4, 22);
            this.homeScreenTab.Name = "homeScreenTab";
            this.homeScreenTab.Padding = new System.Windows.Forms.Padding(3);
            this.homeScreenTab.Size = new System.Drawing.Size(792, 599);
            this.homeScreenTab.TabIndex = 3;
            this.homeScreenTab.Text = "Device Settings";
            this.homeScreenTab.UseVisualStyleBackColor = true;
            // 
            // returnHomeApplyToButton
            // 
            this.returnHomeApplyToButton.Location = new System.Drawing.Point(185, 42);
            this.returnHomeApplyToButton.Name = "returnHomeApplyToButton";
            this.returnHomeApplyToButton.Size = new System.Drawing.Size(75, 23);
            this.returnHomeApplyToButton.TabIndex = 4;
            this.returnHomeApplyToButton.Text = "Apply To ...";
            this.returnHomeApplyToButton.UseVisualStyleBackColor = true;
            this.returnHomeApplyToButton.Click += new System.EventHandler(this.returnHomeApplyButton_Click);
            // 
            // returnHomeComboBox
            // 
            this.returnHomeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.returnHomeComboBox.FormattingEnabled = true;
            this.returnHomeComboBox.Location = new System.Drawing.Point(139, 15);
            this.returnHomeComboBox.Name = "returnHomeComboBox";
            this.returnHomeComboBox.Size = new System.Drawing.Size(121, 21);
            this.returnHomeComboBox.TabIndex = 3;
            // 
            // returnHomeLabel
            // 
            this.returnHomeLabel.AutoSize = true;
            this.returnHomeLabel.Location = new System.Drawing.Point(23, 18);
            this.returnHomeLabel.Name = "returnHomeLabel";
            this.returnHomeLabel.Size = new System.Drawing.Size(110, 13);
            this.returnHomeLabel.TabIndex = 0;
            this.returnHomeLabel.Text = "Return to Home After:";
            // 
            // userTabPage
            // 
            this.userTabPage.Controls.Add(this.deviceListBox);
            this.userTabPage.Controls.Add(this.userAppyToButton);
            this.userTabPage.Controls.Add(this.userComboBox);
            this.userTabPage.Controls.Add(this.label1);
            this.userTabPage.Location = new System.Drawing.Point(4, 22);
            this.userTabPage.Name = "userTabPage";
            this.userTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.userTabPage.Size = new System.Drawing.Size(792, 599);
            this.userTabPage.TabIndex = 5;
            this.userTabPage.Text = "User";
            this.userTabPage.UseVisualStyleBackColor = true;
            // 
            // deviceListBox
            // 
            this.deviceListBox.FormattingEnabled = true;
            this.deviceListBox.HorizontalScrollbar = true;
            this.deviceListBox.Location = new System.Drawing.Point(26, 85);
            this.deviceListBox.Name = "deviceListBox";
            this.deviceListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.deviceListBox.Size = new System.Drawing.Size(369, 303);
            this.deviceListBox.TabIndex = 8;
            // 
            // userAppyToButton
            // 
            this.userAppyToButton.Location = new System.Drawing.Point(320, 42);
            this.userAppyToButton.Name = "userAppyToButton";
            this.userAppyToButton.Size = new System.Drawing.Size(75, 23);
            this.userAppyToButton.TabIndex = 12;
            this.userAppyToButton.Text = "Apply To ...";
            this.userAppyToButton.UseVisualStyleBackColor = true;
            this.userAppyToButton.Click += new System.EventHandler(this.userAppyToButton_Click);
            // 
            // userComboBox
            // 
            this.userComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.userComboBox.FormattingEnabled = true;
            this.userComboBox.Location = new System.Drawing.Point(176, 15);
            this.userComboBox.Name = "userComboBox";
            this.userComboBox.Size = new System.Drawing.Size(219, 21);
            this.userComboBox.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(23, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Assign user to device:";
            // 
            // favoritesTabPage
            // 
            this.favoritesTabPage.Controls.Add(this.groupBox3);
            this.favoritesTabPage.Controls.Add(this.groupBox2);
            this.favoritesTabPage.Location = new System.Drawing.Point(4, 22);
            this.favoritesTabPage.Name = "favoritesTabPage";
            this.favoritesTabPage.Size = new System.Drawing.Size(792, 599);
            this.favoritesTabPage.TabIndex = 4;
            this.favoritesTabPage.Text = "Favorites";
            this.favoritesTabPage.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.resetFavoritesButton);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(203, 17);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(159, 49);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Clear All User Favorites";
            // 
            // resetFavoritesButton
            // 
            this.resetFavoritesButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.resetFavoritesButton.Location = new System.Drawing.Point(6, 19);
            this.resetFavoritesButton.Name = "resetFavoritesButton";
            this.resetFavoritesButton.Size = new System.Drawing.Size(98, 23);
            this.resetFavoritesButton.TabIndex = 14;
            this.resetFavoritesButton.Text = "Clear";
            this.resetFavoritesButton.UseVisualStyleBackColor = true;
            this.resetFavoritesButton.Click += new System.EventHandler(this.resetFavoritesButton_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.historyCheckBox);
            this.groupBox2.Controls.Add(this.customButtonsCheckBox);
            this.groupBox2.Controls.Add(this.servicesCheckBox);
            this.groupBox2.Controls.Add(this.addFavoritesButton);
            this.groupBox2.Controls.Add(this.goodnightCheckBox);
            this.groupBox2.Controls.Add(this.selectAllCheckBox);
            this.groupBox2.Controls.Add(this.wakeupCheckBox);
            this.groupBox2.Controls.Add(this.intercomCheckBox);
            this.groupBox2.Controls.Add(this.securityCheckBox);
            this.groupBox2.Controls.Add(this.comfortCheckBox);
            this.groupBox2.Controls.Add(this.shadescheckBox);
            this.groupBox2.Controls.Add(this.lightsCheckBox);
            this.groupBox2.Controls.Add(this.listenCheckBox);
            this.groupBox2.Controls.Add(this.watchCheckBox);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(25, 17);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(172, 350);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Add Experience Favorites";
            // 
            // historyCheckBox
            // 
            this.historyCheckBox.AutoSize = true;
            this.historyCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.historyCheckBox.Location = new System.Drawing.Point(6, 249);
            this.historyCheckBox.Name = "historyCheckBox";
            this.historyCheckBox.Size = new System.Drawing.Size(58, 17);
            this.historyCheckBox.TabIndex = 10;
            this.historyCheckBox.Text = "History";
            this.historyCheckBox.UseVisualStyleBackColor = true;
            this.historyCheckBox.CheckedChanged += new System.EventHandler(this.historyCheckBox_CheckedChanged);
            // 
            // customButtonsCheckBox
            // 
            this.customButtonsCheckBox.AutoSize = true;
            this.customButtonsCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customButtonsCheckBox.Location = new System.Drawing.Point(6, 295);
            this.customButtonsCheckBox.Name = "customButtonsCheckBox";
            this.customButtonsCheckBox.Size = new System.Drawing.Size(100, 17);
            this.customButtonsCheckBox.TabIndex = 12;
            this.customButtonsCheckBox.Text = "Custom Buttons";
            this.customButtonsCheckBox.UseVisualStyleBackColor = true;
            this.customButtonsCheckBox.CheckedChanged += new System.EventHandler(this.customButtonsCheckBox_CheckedChanged);
            // 
            // servicesCheckBox
            // 
            this.servicesCheckBox.AutoSize = true;
            this.servicesCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.servicesCheckBox.Location = new System.Drawing.Point(6, 272);
            this.servicesCheckBox.Name = "servicesCheckBox";
            this.servicesCheckBox.Size = new System.Drawing.Size(98, 17);
            this.servicesCheckBox.TabIndex = 11;
            this.servicesCheckBox.Text = "Guest Services";
            this.servicesCheckBox.UseVisualStyleBackColor = true;
            this.servicesCheckBox.CheckedChanged += new System.EventHandler(this.servicesCheckBox_CheckedChanged);
            // 
            // addFavoritesButton
            // 
            this.addFavoritesButton.Enabled = false;
            this.addFavoritesButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.addFavoritesButton.Location = new System.Drawing.Point(6, 318);
            this.addFavoritesButton.Name = "addFavoritesButton";
            this.addFavoritesButton.Size = new System.Drawing.Size(95, 23);
            this.addFavoritesButton.TabIndex = 13;
            this.addFavoritesButton.Text = "Add";
            this.addFavoritesButton.UseVisualStyleBackColor = true;
            this.addFavoritesButton.Click += new System.EventHandler(this.addFavoritesButton_Click);
            // 
            // goodnightCheckBox
            // 
            this.goodnightCheckBox.AutoSize = true;
            this.goodnightCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.goodnightCheckBox.Location = new System.Drawing.Point(6, 226);
            this.goodnightCheckBox.Name = "goodnightCheckBox";
            this.goodnightCheckBox.Size = new System.Drawing.Size(53, 17);
            this.goodnightCheckBox.TabIndex = 9;
            this.goodnightCheckBox.Text = "Sleep";
            this.goodnightCheckBox.UseVisualStyleBackColor = true;
            this.goodnightCheckBox.CheckedChanged += new System.EventHandler(this.goodnightCheckBox_CheckedChanged);
            // 
            // selectAllCheckBox
            // 
            this.selectAllCheckBox.AutoSize = true;
            this.selectAllCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectAllCheckBox.Location = new System.Drawing.Point(6, 19);
            this.selectAllCheckBox.Name = "selectAllCheckBox";
            this.selectAllCheckBox.Size = new System.Drawing.Size(70, 17);
            this.selectAllCheckBox.TabIndex = 0;
            this.selectAllCheckBox.Text = "Select All";
            this.selectAllCheckBox.UseVisualStyleBackColor = true;
            this.selectAllCheckBox.CheckedChanged += new System.EventHandler(this.selectAllCheckBox_CheckedChanged);
            // 
            // wakeupCheckBox
            // 
            this.wakeupCheckBox.AutoSize = true;
            this.wakeupCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wakeupCheckBox.Location = new System.Drawing.Point(6, 203);
            this.wakeupCheckBox.Name = "wakeupCheckBox";
            this.wakeupCheckBox.Size = new System.Drawing.Size(55, 17);
            this.wakeupCheckBox.TabIndex = 8;
            this.wakeupCheckBox.Text = "Wake";
            this.wakeupCheckBox.UseVisualStyleBackColor = true;
            this.wakeupCheckBox.CheckedChanged += new System.EventHandler(this.wakeupCheckBox_CheckedChanged);
            // 
            // intercomCheckBox
            // 
            this.intercomCheckBox.AutoSize = true;
            this.intercomCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.intercomCheckBox.Location = new System.Drawing.Point(6, 180);
            this.intercomCheckBox.Name = "intercomCheckBox";
            this.intercomCheckBox.Size = new System.Drawing.Size(67, 17);
            this.intercomCheckBox.TabIndex = 7;
            this.intercomCheckBox.Text = "Intercom";
            this.intercomCheckBox.UseVisualStyleBackColor = true;
            this.intercomCheckBox.CheckedChanged += new System.EventHandler(this.intercomCheckBox_CheckedChanged);
            // 
            // securityCheckBox
            // 
            this.securityCheckBox.AutoSize = true;
            this.securityCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.securityCheckBox.Location = new System.Drawing.Point(6, 157);
            this.securityCheckBox.Name = "securityCheckBox";
            this.securityCheckBox.Size = new System.Drawing.Size(64, 17);
            this.securityCheckBox.TabIndex = 6;
            this.securityCheckBox.Text = "Security";
            this.securityCheckBox.UseVisualStyleBackColor = true;
            this.securityCheckBox.CheckedChanged += new System.EventHandler(this.securityCheckBox_CheckedChanged);
            // 
            // comfortCheckBox
            // 
            this.comfortCheckBox.AutoSize = true;
            this.comfortCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comfortCheckBox.Location = new System.Drawing.Point(6, 134);
            this.comfortCheckBox.Name = "comfortCheckBox";
            this.comfortCheckBox.Size = new System.Drawing.Size(62, 17);
            this.comfortCheckBox.TabIndex = 5;
            this.comfortCheckBox.Text = "Comfort";
            this.comfortCheckBox.UseVisualStyleBackColor = true;
            this.comfortCheckBox.CheckedChanged += new System.EventHandler(this.comfortCheckBox_CheckedChanged);
            // 
            // shadescheckBox
            // 
            this.shadescheckBox.AutoSize = true;
            this.shadescheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.shadescheckBox.Location = new System.Drawing.Point(6, 111);
            this.shadescheckBox.Name = "shadescheckBox";
            this.shadescheckBox.Size = new System.Drawing.Size(62, 17);
            this.shadescheckBox.TabIndex = 4;
            this.shadescheckBox.Text = "Shades";
            this.shadescheckBox.UseVisualStyleBackColor = true;
            this.shadescheckBox.CheckedChanged += new System.EventHandler(this.blindscheckBox_CheckedChanged);
            // 
            // lightsCheckBox
            // 
            this.lightsCheckBox.AutoSize = true;
            this.lightsCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lightsCheckBox.Location = new System.Drawing.Point(6, 88);
            this.lightsCheckBox.Name = "lightsCheckBox";
            this.lightsCheckBox.Size = new System.Drawing.Size(63, 17);
            this.lightsCheckBox.TabIndex = 3;
            this.lightsCheckBox.Text = "Lighting";
            this.lightsCheckBox.UseVisualStyleBackColor = true;
            this.lightsCheckBox.CheckedChanged += new System.EventHandler(this.lightsCheckBox_CheckedChanged);
            // 
            // listenCheckBox
            // 
            this.listenCheckBox.AutoSize = true;
            this.listenCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listenCheckBox.Location = new System.Drawing.Point(6, 65);
            this.listenCheckBox.Name = "listenCheckBox";
            this.listenCheckBox.Size = new System.Drawing.Size(54, 17);
            this.listenCheckBox.TabIndex = 2;
            this.listenCheckBox.Text = "Listen";
            this.listenCheckBox.UseVisualStyleBackColor = true;
            this.listenCheckBox.CheckedChanged += new System.EventHandler(this.listenCheckBox_CheckedChanged);
            // 
            // watchCheckBox
            // 
            this.watchCheckBox.AutoSize = true;
            this.watchCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.watchCheckBox.Location = new System.Drawing.Point(6, 42);
            this.watchCheckBox.Name = "watchCheckBox";
            this.watchCheckBox.Size = new System.Drawing.Size(58, 17);
            this.watchCheckBox.TabIndex = 1;
            this.watchCheckBox.Text = "Watch";
            this.watchCheckBox.UseVisualStyleBackColor = true;
            this.watchCheckBox.CheckedChanged += new System.EventHandler(this.watchCheckBox_CheckedChanged);
            // 
            // historyTabPage
            // 
            this.historyTabPage.Controls.Add(this.showHistoryCheckBox);
            this.historyTabPage.Location = new System.Drawing.Point(4, 22);
            this.historyTabPage.Name = "historyTabPage";
            this.historyTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.historyTabPage.Size = new System.Drawing.Size(792, 599);
            this.historyTabPage.TabIndex = 6;
            this.historyTabPage.Text = "History";
            this.historyTabPage.UseVisualStyleBackColor = true;
            // 
            // showHistoryCheckBox
            // 
            this.showHistoryCheckBox.AutoSize = true;
            this.showHistoryCheckBox.Location = new System.Drawing.Point(16, 15);
            this.showHistoryCheckBox.Name = "showHistoryCheckBox";
            this.showHistoryCheckBox.Size = new System.Drawing.Size(144, 17);
            this.showHistoryCheckBox.TabIndex = 1;
            this.showHistoryCheckBox.Text = "Show History Experience";
            this.showHistoryCheckBox.UseVisualStyleBackColor = true;
            this.showHistoryCheckBox.CheckedChanged += new System.EventHandler(this.showHistoryCheckBox_CheckedChanged);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.HasBottomBorder = true;
            this.gradientPanel1.HasTopBorder = false;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.PanelType = default(Quasario.Designer.Controls.GradientPanelType);
            this.gradientPanel1.Size = new System.Drawing.Size(800, 23);
            this.gradientPanel1.TabIndex = 0;
            this.gradientPanel1.Text = "UI Configuration";
            // 
            // ViewControl
            //
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.gradientPanel1);
            this.Name = "ViewControl";
            this.Size = new System.Drawing.Size(800, 648);
            this.Load += new System.EventHandler(this.ViewControl_Load);
            this.tabControl1.ResumeLayout(false);
            this.screenSaverTab.ResumeLayout(false);
            this.screenSaverTab.PerformLayout();
            this.homeScreenTab.ResumeLayout(false);
            this.homeScreenTab.PerformLayout();
            this.userTabPage.ResumeLayout(false);
            this.userTabPage.PerformLayout();
            this.favoritesTabPage.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.historyTabPage.ResumeLayout(false);
            this.historyTabPage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
