namespace jalsalia
{
	partial class SceneViewControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
            try
            {
                m_agent.SelectedSceneChanged -= new SelectedSceneChangedHandler(OnSelectedSceneChanged);
                m_agent.SceneStateChanged -= new SceneStateChangedHandler(OnSceneStateChanged);
                m_agent.CurrentSceneChanged -= new CurrentSceneChangedHandler(m_agent_CurrentSceneChanged);
                m_agent.SceneChanged -= new SceneChangedHandler(m_agent_SceneChanged);
                m_agent.MemberChanged -= new MemberChangedHandler(m_agent_MemberChanged);
                m_agent.ElementsChanged -= new ElementsChangedHandler(m_agent_ElementsChanged);

            }
            catch
            {
                //if it couldn't have been removed, doesn't matter.
            }

			if( disposing && ( components != null ) )
			{
				components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            this.syncAllBtn = new System.Windows.Forms.Button();
            this.syncSceneBtn = new System.Windows.Forms.Button();
            this.activateBtn = new System.Windows.Forms.Button();
            this.m_subHeader = new Quasario.Designer.Controls.GradientPanel();
            this.sceneNameLbl = new System.Windows.Forms.Label();
            this.deactivateBtn = new System.Windows.Forms.Button();
            this.headingPanel = new Quasario.Designer.Controls.GradientPanel();
            this.sceneSettingsPanel = new System.Windows.Forms.Panel();
            this.addRmvRoomBtn = new System.Windows.Forms.Button();
            this.holdRatesGroupBox = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.holdRateDown = new System.Windows.Forms.NumericUpDown();
            this.holdRateUp = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.rampDownBtn = new System.Windows.Forms.Button();
            this.pulseDownBtn = new System.Windows.Forms.Button();
            this.stateGB = new System.Windows.Forms.GroupBox();
            this.stateLbl = new System.Windows.Forms.Label();
            this.rampUpBtn = new System.Windows.Forms.Button();
            this.toggleGB = new System.Windows.Forms.GroupBox();
            this.toggleScenesCB = new System.Windows.Forms.ComboBox();
            this.createToggleBtn = new System.Windows.Forms.Button();
            this.pulseUpBtn = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.applyColorsLabel = new System.Windows.Forms.Label();
            this.buttonColorsApply = new System.Windows.Forms.Button();
            this.buttonToggleLabel = new System.Windows.Forms.Label();
            this.buttonBottomLabel = new System.Windows.Forms.Label();
            this.buttonTopLabel = new System.Windows.Forms.Label();
            this.buttonToggleInactiveColorBox = new System.Windows.Forms.PictureBox();
            this.buttonBottomInactiveColorBox = new System.Windows.Forms.PictureBox();
            this.buttonTopInactiveColorBox = new System.Windows.Forms.PictureBox();
            this.buttonToggleActiveColorBox = new System.Windows.Forms.PictureBox();
            this.buttonBottomActiveColorBox = new System.Windows.Forms.PictureBox();
            this.buttonTopActiveColorBox = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.allMemRB = new System.Windows.Forms.RadioButton();
            this.anyMemRB = new System.Windows.Forms.RadioButton();
            this.changeTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.applyColorScenes = new System.Windows.Forms.ListBox();
            this.sceneEditorControl1 = new jalsalia.SceneEditorControl();
            this.m_subHeader.SuspendLayout();
            this.sceneSettingsPanel.SuspendLayout();
            this.holdRatesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.holdRateDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.holdRateUp)).BeginInit();
            this.stateGB.SuspendLayout();
            this.toggleGB.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonToggleInactiveColorBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonBottomInactiveColorBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonTopInactiveColorBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonToggleActiveColorBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonBottomActiveColorBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonTopActiveColorBox)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // syncAllBtn
            // 
            this.syncAllBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.syncAllBtn.BackColor = System.Drawing.Color.White;
            this.syncAllBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.syncAllBtn.Location = new System.Drawing.Point(1248, 1);
            this.syncAllBtn.Name = "syncAllBtn";
            this.syncAllBtn.Size = new System.Drawing.Size(118, 21);
            this.syncAllBtn.TabIndex = 3;
            this.syncAllBtn.Text = "Sync All Scenes";
            this.syncAllBtn.UseVisualStyleBackColor = false;
            this.syncAllBtn.Click += new System.EventHandler(this.syncAllBtn_Click);
            // 
            // syncSceneBtn
            // 
            this.syncSceneBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.syncSceneBtn.BackColor = System.Drawing.Color.White;
            this.syncSceneBtn.Enabled = false;
            this.syncSceneBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.syncSceneBtn.Location = new System.Drawing.Point(1124, 1);
            this.syncSceneBtn.Name = "syncSceneBtn";
            this.syncSceneBtn.Size = new System.Drawing.Size(118, 21);
            this.syncSceneBtn.TabIndex = 2;
            this.syncSceneBtn.Text = "Sync This Scene";
            this.syncSceneBtn.UseVisualStyleBackColor = false;
            this.syncSceneBtn.Click += new System.EventHandler(this.syncSceneBtn_Click);
            // 
            // activateBtn
            // 
            this.activateBtn.BackColor = System.Drawing.Color.White;
            this.activateBtn.Enabled = false;
            this.activateBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.activateBtn.Location = new System.Drawing.Point(13, 56);
            this.activateBtn.Name = "activateBtn";
            this.activateBtn.Size = new System.Drawing.Size(122, 21);
            this.activateBtn.TabIndex = 0;
            this.activateBtn.Text = "Activate Scene";
            this.activateBtn.UseVisualStyleBackColor = false;
            this.activateBtn.Click += new System.EventHandler(this.activateBtn_Click);
            // 
            // m_subHeader
            // 
            this.m_subHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_subHeader.Controls.Add(this.sceneNameLbl);
            this.m_subHeader.Controls.Add(this.syncAllBtn);
            this.m_subHeader.Controls.Add(this.syncSceneBtn);
            this.m_subHeader.HasBottomBorder = true;
            this.m_subHeader.HasTopBorder = false;
            this.m_subHeader.Location = new System.Drawing.Point(1, 23);
            this.m_subHeader.Margin = new System.Windows.Forms.Padding(0);
            this.m_subHeader.Name = "m_subHeader";
            this.m_subHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.BlackToBlueDiagonalTop;
            this.m_subHeader.Size = new System.Drawing.Size(1386, 23);
            this.m_subHeader.TabIndex = 1;
            // 
            // sceneNameLbl
            // 
            this.sceneNameLbl.AutoSize = true;
            this.sceneNameLbl.BackColor = System.Drawing.Color.Transparent;
            this.sceneNameLbl.Location = new System.Drawing.Point(10, 5);
            this.sceneNameLbl.Name = "sceneNameLbl";
            this.sceneNameLbl.Size = new System.Drawing.Size(69, 13);
            this.sceneNameLbl.TabIndex = 5;
            this.sceneNameLbl.Text = "Scene Name";
            this.sceneNameLbl.UseMnemonic = false;
            // 
            // deactivateBtn
            // 
            this.deactivateBtn.BackColor = System.Drawing.Color.White;
            this.deactivateBtn.Enabled = false;
            this.deactivateBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.deactivateBtn.Location = new System.Drawing.Point(13, 80);
            this.deactivateBtn.Name = "deactivateBtn";
            this.deactivateBtn.Size = new System.Drawing.Size(122, 21);
            this.deactivateBtn.TabIndex = 1;
            this.deactivateBtn.Text = "Deactivate Scene";
            this.deactivateBtn.UseVisualStyleBackColor = false;
            this.deactivateBtn.Click += new System.EventHandler(this.deactivateBtn_Click);
            // 
            // headingPanel
            // 
            this.headingPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headingPanel.HasBottomBorder = true;
            this.headingPanel.HasTopBorder = false;
            this.headingPanel.Location = new System.Drawing.Point(0, 0);
            this.headingPanel.Margin = new System.Windows.Forms.Padding(2);
            this.headingPanel.Name = "headingPanel";
            this.headingPanel.PanelType = Quasario.Designer.Controls.GradientPanelType.BlackDiagonalTop;
            this.headingPanel.Size = new System.Drawing.Size(1423, 23);
            this.headingPanel.TabIndex = 0;
            this.headingPanel.Text = "Advanced Lighting Scenes";
            // 
            // sceneSettingsPanel
            // 
            this.sceneSettingsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sceneSettingsPanel.Controls.Add(this.deactivateBtn);
            this.sceneSettingsPanel.Controls.Add(this.addRmvRoomBtn);
            this.sceneSettingsPanel.Controls.Add(this.holdRatesGroupBox);
            this.sceneSettingsPanel.Controls.Add(this.rampDownBtn);
            this.sceneSettingsPanel.Controls.Add(this.pulseDownBtn);
            this.sceneSettingsPanel.Controls.Add(this.stateGB);
            this.sceneSettingsPanel.Controls.Add(this.rampUpBtn);
            this.sceneSettingsPanel.Controls.Add(this.activateBtn);
            this.sceneSettingsPanel.Controls.Add(this.toggleGB);
            this.sceneSettingsPanel.Controls.Add(this.pulseUpBtn);
            this.sceneSettingsPanel.Controls.Add(this.groupBox2);
            this.sceneSettingsPanel.Controls.Add(this.groupBox1);
            this.sceneSettingsPanel.Location = new System.Drawing.Point(1, 47);
            this.sceneSettingsPanel.Name = "sceneSettingsPanel";
            this.sceneSettingsPanel.Size = new System.Drawing.Size(1386, 105);
            this.sceneSettingsPanel.TabIndex = 2;
            // 
            // addRmvRoomBtn
            // 
            this.addRmvRoomBtn.BackColor = System.Drawing.Color.White;
            this.addRmvRoomBtn.Enabled = false;
            this.addRmvRoomBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.addRmvRoomBtn.Location = new System.Drawing.Point(246, 80);
            this.addRmvRoomBtn.Name = "addRmvRoomBtn";
            this.addRmvRoomBtn.Size = new System.Drawing.Size(235, 21);
            this.addRmvRoomBtn.TabIndex = 6;
            this.addRmvRoomBtn.Text = "Room Visibility";
            this.toolTip1.SetToolTip(this.addRmvRoomBtn, "Select the rooms that should show this scene in their Navigator UI’s.");
            this.addRmvRoomBtn.UseVisualStyleBackColor = false;
            this.addRmvRoomBtn.Click += new System.EventHandler(this.addRmvRoomBtn_Click);
            // 
            // holdRatesGroupBox
            // 
            this.holdRatesGroupBox.Controls.Add(this.label15);
            this.holdRatesGroupBox.Controls.Add(this.holdRateDown);
            this.holdRatesGroupBox.Controls.Add(this.holdRateUp);
            this.holdRatesGroupBox.Controls.Add(this.label14);
            this.holdRatesGroupBox.Location = new System.Drawing.Point(246, 7);
            this.holdRatesGroupBox.Name = "holdRatesGroupBox";
            this.holdRatesGroupBox.Size = new System.Drawing.Size(125, 73);
            this.holdRatesGroupBox.TabIndex = 3;
            this.holdRatesGroupBox.TabStop = false;
            this.holdRatesGroupBox.Text = "Hold Rates (sec)";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(22, 21);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(21, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Up";
            // 
            // holdRateDown
            // 
            this.holdRateDown.Location = new System.Drawing.Point(52, 48);
            this.holdRateDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.holdRateDown.Name = "holdRateDown";
            this.holdRateDown.Size = new System.Drawing.Size(70, 20);
            this.holdRateDown.TabIndex = 3;
            this.toolTip1.SetToolTip(this.holdRateDown, "For ramping scene down");
            this.holdRateDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.holdRateDown.ValueChanged += new System.EventHandler(this.upDown_ValueChanged);
            // 
            // holdRateUp
            // 
            this.holdRateUp.Location = new System.Drawing.Point(52, 19);
            this.holdRateUp.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.holdRateUp.Name = "holdRateUp";
            this.holdRateUp.Size = new System.Drawing.Size(70, 20);
            this.holdRateUp.TabIndex = 1;
            this.toolTip1.SetToolTip(this.holdRateUp, "For ramping scene up");
            this.holdRateUp.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.holdRateUp.ValueChanged += new System.EventHandler(this.upDown_ValueChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 50);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(35, 13);
            this.label14.TabIndex = 2;
            this.label14.Text = "Down";
            // 
            // rampDownBtn
            // 
            this.rampDownBtn.BackColor = System.Drawing.Color.White;
            this.rampDownBtn.Enabled = false;
            this.rampDownBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rampDownBtn.Location = new System.Drawing.Point(141, 80);
            this.rampDownBtn.Name = "rampDownBtn";
            this.rampDownBtn.Size = new System.Drawing.Size(99, 21);
            this.rampDownBtn.TabIndex = 0;
            this.rampDownBtn.Text = "Ramp Down";
            this.rampDownBtn.UseVisualStyleBackColor = false;
            this.rampDownBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rampDownBtn_MouseDown);
            this.rampDownBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ramp_MouseUp);
            // 
            // pulseDownBtn
            // 
            this.pulseDownBtn.BackColor = System.Drawing.Color.White;
            this.pulseDownBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.pulseDownBtn.Location = new System.Drawing.Point(141, 9);
            this.pulseDownBtn.Name = "pulseDownBtn";
            this.pulseDownBtn.Size = new System.Drawing.Size(99, 21);
            this.pulseDownBtn.TabIndex = 8;
            this.pulseDownBtn.Text = "Pulse Down";
            this.pulseDownBtn.UseVisualStyleBackColor = false;
            this.pulseDownBtn.Visible = false;
            this.pulseDownBtn.Click += new System.EventHandler(this.pulseDownBtn_Click);
            // 
            // stateGB
            // 
            this.stateGB.Controls.Add(this.stateLbl);
            this.stateGB.Location = new System.Drawing.Point(13, 6);
            this.stateGB.Name = "stateGB";
            this.stateGB.Size = new System.Drawing.Size(122, 46);
            this.stateGB.TabIndex = 5;
            this.stateGB.TabStop = false;
            this.stateGB.Text = "CurrentState";
            // 
            // stateLbl
            // 
            this.stateLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stateLbl.Location = new System.Drawing.Point(20, 17);
            this.stateLbl.Name = "stateLbl";
            this.stateLbl.Size = new System.Drawing.Size(82, 23);
            this.stateLbl.TabIndex = 0;
            this.stateLbl.Text = "Inactive";
            this.stateLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rampUpBtn
            // 
            this.rampUpBtn.BackColor = System.Drawing.Color.White;
            this.rampUpBtn.Enabled = false;
            this.rampUpBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rampUpBtn.Location = new System.Drawing.Point(141, 56);
            this.rampUpBtn.Name = "rampUpBtn";
            this.rampUpBtn.Size = new System.Drawing.Size(99, 21);
            this.rampUpBtn.TabIndex = 9;
            this.rampUpBtn.Text = "Ramp Up";
            this.rampUpBtn.UseVisualStyleBackColor = false;
            this.rampUpBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rampUpBtn_MouseDown);
            this.rampUpBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ramp_MouseUp);
            // 
            // toggleGB
            // 
            this.toggleGB.Controls.Add(this.toggleScenesCB);
            this.toggleGB.Controls.Add(this.createToggleBtn);
            this.toggleGB.Location = new System.Drawing.Point(487, 7);
            this.toggleGB.Name = "toggleGB";
            this.toggleGB.Size = new System.Drawing.Size(191, 73);
            this.toggleGB.TabIndex = 4;
            this.toggleGB.TabStop = false;
            this.toggleGB.Text = "Toggle Scene";
            // 
            // toggleScenesCB
            // 
            this.toggleScenesCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toggleScenesCB.DropDownWidth = 518;
            this.toggleScenesCB.FormattingEnabled = true;
            this.toggleScenesCB.Location = new System.Drawing.Point(6, 20);
            this.toggleScenesCB.MaxDropDownItems = 20;
            this.toggleScenesCB.Name = "toggleScenesCB";
            this.toggleScenesCB.Size = new System.Drawing.Size(179, 21);
            this.toggleScenesCB.Sorted = true;
            this.toggleScenesCB.TabIndex = 0;
            this.toolTip1.SetToolTip(this.toggleScenesCB, "Scene to active when current scene is deactivated");
            this.toggleScenesCB.SelectedIndexChanged += new System.EventHandler(this.toggleScenesCB_SelectedIndexChanged);
            // 
            // createToggleBtn
            // 
            this.createToggleBtn.BackColor = System.Drawing.Color.White;
            this.createToggleBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.createToggleBtn.Location = new System.Drawing.Point(6, 47);
            this.createToggleBtn.Name = "createToggleBtn";
            this.createToggleBtn.Size = new System.Drawing.Size(179, 21);
            this.createToggleBtn.TabIndex = 1;
            this.createToggleBtn.Text = "Create Default";
            this.createToggleBtn.UseVisualStyleBackColor = false;
            this.createToggleBtn.Click += new System.EventHandler(this.createToggleBtn_Click);
            // 
            // pulseUpBtn
            // 
            this.pulseUpBtn.BackColor = System.Drawing.Color.White;
            this.pulseUpBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.pulseUpBtn.Location = new System.Drawing.Point(141, 33);
            this.pulseUpBtn.Name = "pulseUpBtn";
            this.pulseUpBtn.Size = new System.Drawing.Size(99, 21);
            this.pulseUpBtn.TabIndex = 7;
            this.pulseUpBtn.Text = "Pulse Up";
            this.pulseUpBtn.UseVisualStyleBackColor = false;
            this.pulseUpBtn.Visible = false;
            this.pulseUpBtn.Click += new System.EventHandler(this.pulseUpBtn_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.applyColorScenes);
            this.groupBox2.Controls.Add(this.applyColorsLabel);
            this.groupBox2.Controls.Add(this.buttonColorsApply);
            this.groupBox2.Controls.Add(this.buttonToggleLabel);
            this.groupBox2.Controls.Add(this.buttonBottomLabel);
            this.groupBox2.Controls.Add(this.buttonTopLabel);
            this.groupBox2.Controls.Add(this.buttonToggleInactiveColorBox);
            this.groupBox2.Controls.Add(this.buttonBottomInactiveColorBox);
            this.groupBox2.Controls.Add(this.buttonTopInactiveColorBox);
            this.groupBox2.Controls.Add(this.buttonToggleActiveColorBox);
            this.groupBox2.Controls.Add(this.buttonBottomActiveColorBox);
            this.groupBox2.Controls.Add(this.buttonTopActiveColorBox);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(684, 7);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(522, 94);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Keypad Button Colors";
            // 
            // applyColorsLabel
            // 
            this.applyColorsLabel.AutoSize = true;
            this.applyColorsLabel.Location = new System.Drawing.Point(184, 36);
            this.applyColorsLabel.Name = "applyColorsLabel";
            this.applyColorsLabel.Size = new System.Drawing.Size(141, 13);
            this.applyColorsLabel.TabIndex = 45;
            this.applyColorsLabel.Text = "Apply Colors to other scenes";
            // 
            // buttonColorsApply
            // 
            this.buttonColorsApply.BackColor = System.Drawing.Color.White;
            this.buttonColorsApply.Enabled = false;
            this.buttonColorsApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonColorsApply.Location = new System.Drawing.Point(206, 52);
            this.buttonColorsApply.Name = "buttonColorsApply";
            this.buttonColorsApply.Size = new System.Drawing.Size(99, 21);
            this.buttonColorsApply.TabIndex = 10;
            this.buttonColorsApply.Text = "Apply To";
            this.buttonColorsApply.UseVisualStyleBackColor = false;
            this.buttonColorsApply.Click += new System.EventHandler(this.buttonColorsApply_Click);
            // 
            // buttonToggleLabel
            // 
            this.buttonToggleLabel.AutoSize = true;
            this.buttonToggleLabel.Location = new System.Drawing.Point(10, 75);
            this.buttonToggleLabel.Name = "buttonToggleLabel";
            this.buttonToggleLabel.Size = new System.Drawing.Size(40, 13);
            this.buttonToggleLabel.TabIndex = 44;
            this.buttonToggleLabel.Text = "Toggle";
            // 
            // buttonBottomLabel
            // 
            this.buttonBottomLabel.AutoSize = true;
            this.buttonBottomLabel.Location = new System.Drawing.Point(10, 52);
            this.buttonBottomLabel.Name = "buttonBottomLabel";
            this.buttonBottomLabel.Size = new System.Drawing.Size(40, 13);
            this.buttonBottomLabel.TabIndex = 43;
            this.buttonBottomLabel.Text = "Bottom";
            // 
            // buttonTopLabel
            // 
            this.buttonTopLabel.AutoSize = true;
            this.buttonTopLabel.Location = new System.Drawing.Point(23, 30);
            this.buttonTopLabel.Name = "buttonTopLabel";
            this.buttonTopLabel.Size = new System.Drawing.Size(26, 13);
            this.buttonTopLabel.TabIndex = 42;
            this.buttonTopLabel.Text = "Top";
            // 
            // buttonToggleInactiveColorBox
            // 
            this.buttonToggleInactiveColorBox.BackColor = System.Drawing.Color.White;
            this.buttonToggleInactiveColorBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.buttonToggleInactiveColorBox.ErrorImage = null;
            this.buttonToggleInactiveColorBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonToggleInactiveColorBox.InitialImage = null;
            this.buttonToggleInactiveColorBox.Location = new System.Drawing.Point(109, 72);
            this.buttonToggleInactiveColorBox.Name = "buttonToggleInactiveColorBox";
            this.buttonToggleInactiveColorBox.Size = new System.Drawing.Size(50, 16);
            this.buttonToggleInactiveColorBox.TabIndex = 41;
            this.buttonToggleInactiveColorBox.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonToggleInactiveColorBox, "Keypad color when scene is active");
            this.buttonToggleInactiveColorBox.Click += new System.EventHandler(this.buttonToggleInactiveColorBox_Click);
            // 
            // buttonBottomInactiveColorBox
            // 
            this.buttonBottomInactiveColorBox.BackColor = System.Drawing.Color.White;
            this.buttonBottomInactiveColorBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.buttonBottomInactiveColorBox.ErrorImage = null;
            this.buttonBottomInactiveColorBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBottomInactiveColorBox.InitialImage = null;
            this.buttonBottomInactiveColorBox.Location = new System.Drawing.Point(109, 50);
            this.buttonBottomInactiveColorBox.Name = "buttonBottomInactiveColorBox";
            this.buttonBottomInactiveColorBox.Size = new System.Drawing.Size(50, 16);
            this.buttonBottomInactiveColorBox.TabIndex = 40;
            this.buttonBottomInactiveColorBox.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonBottomInactiveColorBox, "Keypad color when scene is active");
            this.buttonBottomInactiveColorBox.Click += new System.EventHandler(this.buttonBottomInactiveColorBox_Click);
            // 
            // buttonTopInactiveColorBox
            // 
            this.buttonTopInactiveColorBox.BackColor = System.Drawing.Color.White;
            this.buttonTopInactiveColorBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.buttonTopInactiveColorBox.ErrorImage = null;
            this.buttonTopInactiveColorBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTopInactiveColorBox.InitialImage = null;
            this.buttonTopInactiveColorBox.Location = new System.Drawing.Point(109, 28);
            this.buttonTopInactiveColorBox.Name = "buttonTopInactiveColorBox";
            this.buttonTopInactiveColorBox.Size = new System.Drawing.Size(50, 16);
            this.buttonTopInactiveColorBox.TabIndex = 39;
            this.buttonTopInactiveColorBox.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonTopInactiveColorBox, "Keypad color when scene is active");
            this.buttonTopInactiveColorBox.Click += new System.EventHandler(this.buttonTopInactiveColorBox_Click);
            // 
            // buttonToggleActiveColorBox
            // 
            this.buttonToggleActiveColorBox.BackColor = System.Drawing.Color.White;
            this.buttonToggleActiveColorBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.buttonToggleActiveColorBox.ErrorImage = null;
            this.buttonToggleActiveColorBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonToggleActiveColorBox.InitialImage = null;
            this.buttonToggleActiveColorBox.Location = new System.Drawing.Point(53, 72);
            this.buttonToggleActiveColorBox.Name = "buttonToggleActiveColorBox";
            this.buttonToggleActiveColorBox.Size = new System.Drawing.Size(50, 16);
            this.buttonToggleActiveColorBox.TabIndex = 38;
            this.buttonToggleActiveColorBox.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonToggleActiveColorBox, "Keypad color when scene is active");
            this.buttonToggleActiveColorBox.Click += new System.EventHandler(this.buttonToggleActiveColorBox_Click);
            // 
            // buttonBottomActiveColorBox
            // 
            this.buttonBottomActiveColorBox.BackColor = System.Drawing.Color.White;
            this.buttonBottomActiveColorBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.buttonBottomActiveColorBox.ErrorImage = null;
            this.buttonBottomActiveColorBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBottomActiveColorBox.InitialImage = null;
            this.buttonBottomActiveColorBox.Location = new System.Drawing.Point(53, 50);
            this.buttonBottomActiveColorBox.Name = "buttonBottomActiveColorBox";
            this.buttonBottomActiveColorBox.Size = new System.Drawing.Size(50, 16);
            this.buttonBottomActiveColorBox.TabIndex = 37;
            this.buttonBottomActiveColorBox.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonBottomActiveColorBox, "Keypad color when scene is active");
            this.buttonBottomActiveColorBox.Click += new System.EventHandler(this.buttonBottomActiveColorBox_Click);
            // 
            // buttonTopActiveColorBox
            // 
            this.buttonTopActiveColorBox.BackColor = System.Drawing.Color.White;
            this.buttonTopActiveColorBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.buttonTopActiveColorBox.ErrorImage = null;
            this.buttonTopActiveColorBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTopActiveColorBox.InitialImage = null;
            this.buttonTopActiveColorBox.Location = new System.Drawing.Point(53, 28);
            this.buttonTopActiveColorBox.Name = "buttonTopActiveColorBox";
            this.buttonTopActiveColorBox.Size = new System.Drawing.Size(50, 16);
            this.buttonTopActiveColorBox.TabIndex = 36;
            this.buttonTopActiveColorBox.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonTopActiveColorBox, "Keypad color when scene is active");
            this.buttonTopActiveColorBox.Click += new System.EventHandler(this.buttonTopActiveColorBox_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(59, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Active";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(111, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Inactive";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.allMemRB);
            this.groupBox1.Controls.Add(this.anyMemRB);
            this.groupBox1.Location = new System.Drawing.Point(377, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(104, 73);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tracking";
            // 
            // allMemRB
            // 
            this.allMemRB.AutoSize = true;
            this.allMemRB.Location = new System.Drawing.Point(6, 20);
            this.allMemRB.Name = "allMemRB";
            this.allMemRB.Size = new System.Drawing.Size(68, 17);
            this.allMemRB.TabIndex = 0;
            this.allMemRB.TabStop = true;
            this.allMemRB.Text = "All Loads";
            this.toolTip1.SetToolTip(this.allMemRB, "All loads must match tracking for scene to be active");
            this.allMemRB.UseVisualStyleBackColor = true;
            this.allMemRB.CheckedChanged += new System.EventHandler(this.track_CheckedChanged);
            // 
            // anyMemRB
            // 
            this.anyMemRB.AutoSize = true;
            this.anyMemRB.Location = new System.Drawing.Point(6, 43);
            this.anyMemRB.Name = "anyMemRB";
            this.anyMemRB.Size = new System.Drawing.Size(70, 17);
            this.anyMemRB.TabIndex = 1;
            this.anyMemRB.TabStop = true;
            this.anyMemRB.Text = "Any Load";
            this.toolTip1.SetToolTip(this.anyMemRB, "One Load matches tracking for scene to be active");
            this.anyMemRB.UseVisualStyleBackColor = true;
            this.anyMemRB.CheckedChanged += new System.EventHandler(this.track_CheckedChanged);
            // 
            // changeTimer
            // 
            this.changeTimer.Interval = 500;
            this.changeTimer.Tick += new System.EventHandler(this.timerExpired);
            // 
            // applyColorScenes
            // 
            this.applyColorScenes.FormattingEnabled = true;
            this.applyColorScenes.Location = new System.Drawing.Point(330, 9);
            this.applyColorScenes.Name = "applyColorScenes";
            this.applyColorScenes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.applyColorScenes.Size = new System.Drawing.Size(186, 82);
            this.applyColorScenes.TabIndex = 46;
            // 
            // sceneEditorControl1
            // 
            this.sceneEditorControl1.Agent = null;
            this.sceneEditorControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sceneEditorControl1.AutoScroll = true;
            this.sceneEditorControl1.Chart = null;
            this.sceneEditorControl1.CurrentScene = null;
            this.sceneEditorControl1.Location = new System.Drawing.Point(1, 152);
            this.sceneEditorControl1.MinimumSize = new System.Drawing.Size(740, 300);
            this.sceneEditorControl1.Name = "sceneEditorControl1";
            this.sceneEditorControl1.Size = new System.Drawing.Size(1386, 365);
            this.sceneEditorControl1.TabIndex = 4;
            // 
            // SceneViewControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(800, 400);
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.sceneEditorControl1);
            this.Controls.Add(this.sceneSettingsPanel);
            this.Controls.Add(this.m_subHeader);
            this.Controls.Add(this.headingPanel);
            this.Name = "SceneViewControl";
            this.Size = new System.Drawing.Size(1423, 500);
            this.Leave += new System.EventHandler(this.SceneViewControl_Leave);
            this.m_subHeader.ResumeLayout(false);
            this.m_subHeader.PerformLayout();
            this.sceneSettingsPanel.ResumeLayout(false);
            this.holdRatesGroupBox.ResumeLayout(false);
            this.holdRatesGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.holdRateDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.holdRateUp)).EndInit();
            this.stateGB.ResumeLayout(false);
            this.toggleGB.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonToggleInactiveColorBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonBottomInactiveColorBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonTopInactiveColorBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonToggleActiveColorBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonBottomActiveColorBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonTopActiveColorBox)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
