namespace Quasario.Designer.Programming
{
	partial class ProgrammingPanel
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_verticalSplitter = new System.Windows.Forms.Splitter();
			this.m_tooltip = new System.Windows.Forms.ToolTip(this.components);
			this.m_ExecuteButton = new System.Windows.Forms.Button();
			this.m_leftPanel = new Quasario.Designer.Controls.DoubleBufferedPanel();
			this.m_scriptPanel = new System.Windows.Forms.Panel();
			this.gradientPanel2 = new Quasario.Designer.Controls.GradientPanel();
			this.m_finishButton = new System.Windows.Forms.Button();
			this.m_doNotShowCheckBox = new System.Windows.Forms.CheckBox();
			this.m_programmingControlPanel = new System.Windows.Forms.Panel();
			this.m_commentCodeItemProgrammingControl = new Quasario.Designer.Programming.CodeItemProgrammingControl();
			this.m_delayCodeItemProgrammingControl = new Quasario.Designer.Programming.CodeItemProgrammingControl();
			this.m_stopCodeItemProgrammingControl = new Quasario.Designer.Programming.CodeItemProgrammingControl();
			this.m_breakCodeItemProgrammingControl = new Quasario.Designer.Programming.CodeItemProgrammingControl();
			this.m_orCodeItemProgrammingControl = new Quasario.Designer.Programming.CodeItemProgrammingControl();
			this.m_andCodeItemProgrammingControl = new Quasario.Designer.Programming.CodeItemProgrammingControl();
			this.m_elseCodeItemProgrammingControl = new Quasario.Designer.Programming.CodeItemProgrammingControl();
			this.gradientPanel1 = new Quasario.Designer.Controls.GradientPanel();
			this.m_codeItemsControl = new Quasario.Designer.Programming.CodeItemsControl();
			this.m_eventItemLabel = new System.Windows.Forms.Label();
			this.m_eventItemImage = new System.Windows.Forms.PictureBox();
			this.m_scriptSubHeader = new Quasario.Designer.Controls.GradientPanel();
			this.m_scriptHeader = new Quasario.Designer.Controls.GradientPanel();
			this.m_rightPanel = new Quasario.Designer.Controls.DoubleBufferedPanel();
			this.m_tabControl = new Quasario.Designer.Controls.TabControl();
			this.m_commandsTab = new Quasario.Designer.Controls.TabPage();
			this.m_conditionalsTab = new Quasario.Designer.Controls.TabPage();
			this.m_loopsTab = new Quasario.Designer.Controls.TabPage();
			this.m_codeItemDataControl = new Quasario.Designer.Programming.CodeItemDataControl();
			this.m_actionSubHeader = new Quasario.Designer.Controls.GradientPanel();
			this.m_splitter = new System.Windows.Forms.Splitter();
			this.m_deviceTreeSearch = new Quasario.Designer.Controls.DeviceTreeSearch();
			this.m_devicesSubHeader = new Quasario.Designer.Controls.GradientPanel();
			this.m_actionsHeader = new Quasario.Designer.Controls.GradientPanel();
			this.m_expressionBuilderControl = new Quasario.Designer.Programming.ExpressionBuilderControl();
			this.m_leftPanel.SuspendLayout();
			this.m_scriptPanel.SuspendLayout();
			this.gradientPanel2.SuspendLayout();
			this.m_programmingControlPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_eventItemImage)).BeginInit();
			this.m_scriptSubHeader.SuspendLayout();
			this.m_rightPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_verticalSplitter
			// 
			this.m_verticalSplitter.Dock = System.Windows.Forms.DockStyle.Right;
			this.m_verticalSplitter.Location = new System.Drawing.Point(770, 0);
			this.m_verticalSplitter.Name = "m_verticalSplitter";
			this.m_verticalSplitter.Size = new System.Drawing.Size(4, 576);
			this.m_verticalSplitter.TabIndex = 1;
			this.m_verticalSplitter.TabStop = false;
			// 
			// m_ExecuteButton
			// 
			this.m_ExecuteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_ExecuteButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ExecuteButton.Location = new System.Drawing.Point(702, 1);
			this.m_ExecuteButton.Name = "m_ExecuteButton";
			this.m_ExecuteButton.Size = new System.Drawing.Size(64, 21);
			this.m_ExecuteButton.TabIndex = 0;
			this.m_ExecuteButton.Text = "Execute";
			this.m_tooltip.SetToolTip(this.m_ExecuteButton, "Execute the current programming script");
			this.m_ExecuteButton.Click += new System.EventHandler(this.OnClickExecute);
			// 
			// m_leftPanel
			// 
			this.m_leftPanel.Controls.Add(this.m_scriptPanel);
			this.m_leftPanel.Controls.Add(this.m_scriptSubHeader);
			this.m_leftPanel.Controls.Add(this.m_scriptHeader);
			this.m_leftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_leftPanel.Location = new System.Drawing.Point(0, 0);
			this.m_leftPanel.Name = "m_leftPanel";
			this.m_leftPanel.Padding = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.m_leftPanel.Size = new System.Drawing.Size(770, 576);
			this.m_leftPanel.TabIndex = 2;
			this.m_leftPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintPanelBorder);
			// 
			// m_scriptPanel
			// 
			this.m_scriptPanel.BackColor = System.Drawing.SystemColors.Window;
			this.m_scriptPanel.Controls.Add(this.gradientPanel2);
			this.m_scriptPanel.Controls.Add(this.m_programmingControlPanel);
			this.m_scriptPanel.Controls.Add(this.gradientPanel1);
			this.m_scriptPanel.Controls.Add(this.m_codeItemsControl);
			this.m_scriptPanel.Controls.Add(this.m_eventItemLabel);
			this.m_scriptPanel.Controls.Add(this.m_eventItemImage);
			this.m_scriptPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_scriptPanel.Location = new System.Drawing.Point(1, 47);
			this.m_scriptPanel.Name = "m_scriptPanel";
			this.m_scriptPanel.Size = new System.Drawing.Size(768, 528);
			this.m_scriptPanel.TabIndex = 4;
			// 
			// gradientPanel2
			// 
			this.gradientPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.gradientPanel2.Controls.Add(this.m_finishButton);
			this.gradientPanel2.Controls.Add(this.m_doNotShowCheckBox);
			this.gradientPanel2.HasBottomBorder = true;
			this.gradientPanel2.HasTopBorder = true;
			this.gradientPanel2.Location = new System.Drawing.Point(1, 150);
			this.gradientPanel2.Name = "gradientPanel2";
			this.gradientPanel2.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
			this.gradientPanel2.Size = new System.Drawing.Size(768, 23);
			this.gradientPanel2.TabIndex = 5;
			this.gradientPanel2.Text = "Script Actions";
			// 
			// m_finishButton
			// 
			this.m_finishButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_finishButton.Location = new System.Drawing.Point(701, 1);
			this.m_finishButton.Name = "m_finishButton";
			this.m_finishButton.Size = new System.Drawing.Size(64, 21);
			this.m_finishButton.TabIndex = 1;
			this.m_finishButton.Text = "Finish";
			this.m_finishButton.UseVisualStyleBackColor = true;
			this.m_finishButton.Visible = false;
			this.m_finishButton.Click += new System.EventHandler(this.m_finishButton_Click);
			// 
			// m_doNotShowCheckBox
			// 
			this.m_doNotShowCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_doNotShowCheckBox.AutoSize = true;
			this.m_doNotShowCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.m_doNotShowCheckBox.Location = new System.Drawing.Point(529, 3);
			this.m_doNotShowCheckBox.Name = "m_doNotShowCheckBox";
			this.m_doNotShowCheckBox.Size = new System.Drawing.Size(157, 17);
			this.m_doNotShowCheckBox.TabIndex = 1;
			this.m_doNotShowCheckBox.Text = "Do not show intro message.";
			this.m_doNotShowCheckBox.UseVisualStyleBackColor = false;
			this.m_doNotShowCheckBox.Visible = false;
			// 
			// m_programmingControlPanel
			// 
			this.m_programmingControlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_programmingControlPanel.BackColor = System.Drawing.SystemColors.Window;
			this.m_programmingControlPanel.Controls.Add(this.m_commentCodeItemProgrammingControl);
			this.m_programmingControlPanel.Controls.Add(this.m_delayCodeItemProgrammingControl);
			this.m_programmingControlPanel.Controls.Add(this.m_stopCodeItemProgrammingControl);
			this.m_programmingControlPanel.Controls.Add(this.m_breakCodeItemProgrammingControl);
			this.m_programmingControlPanel.Controls.Add(this.m_orCodeItemProgrammingControl);
			this.m_programmingControlPanel.Controls.Add(this.m_andCodeItemProgrammingControl);
			this.m_programmingControlPanel.Controls.Add(this.m_elseCodeItemProgrammingControl);
			this.m_programmingControlPanel.Location = new System.Drawing.Point(2, 72);
			this.m_programmingControlPanel.Name = "m_programmingControlPanel";
			this.m_programmingControlPanel.Size = new System.Drawing.Size(763, 75);
			this.m_programmingControlPanel.TabIndex = 5;
			// 
			// m_commentCodeItemProgrammingControl
			// 
			this.m_commentCodeItemProgrammingControl.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.m_commentCodeItemProgrammingControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_commentCodeItemProgrammingControl.Location = new System.Drawing.Point(4, 41);
			this.m_commentCodeItemProgrammingControl.Name = "m_commentCodeItemProgrammingControl";
			this.m_commentCodeItemProgrammingControl.ProgrammingControlType = Quasario.Designer.Interfaces.ProgrammingControlType.Comment;
			this.m_commentCodeItemProgrammingControl.Size = new System.Drawing.Size(626, 30);
			this.m_commentCodeItemProgrammingControl.TabIndex = 13;
			// 
			// m_delayCodeItemProgrammingControl
			// 
			this.m_delayCodeItemProgrammingControl.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.m_delayCodeItemProgrammingControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_delayCodeItemProgrammingControl.Location = new System.Drawing.Point(371, 5);
			this.m_delayCodeItemProgrammingControl.Name = "m_delayCodeItemProgrammingControl";
			this.m_delayCodeItemProgrammingControl.ProgrammingControlType = Quasario.Designer.Interfaces.ProgrammingControlType.Delay;
			this.m_delayCodeItemProgrammingControl.Size = new System.Drawing.Size(259, 30);
			this.m_delayCodeItemProgrammingControl.TabIndex = 12;
			// 
			// m_stopCodeItemProgrammingControl
			// 
			this.m_stopCodeItemProgrammingControl.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.m_stopCodeItemProgrammingControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_stopCodeItemProgrammingControl.Location = new System.Drawing.Point(291, 5);
			this.m_stopCodeItemProgrammingControl.Name = "m_stopCodeItemProgrammingControl";
			this.m_stopCodeItemProgrammingControl.ProgrammingControlType = Quasario.Designer.Interfaces.ProgrammingControlType.Stop;
			this.m_stopCodeItemProgrammingControl.Size = new System.Drawing.Size(74, 30);
			this.m_stopCodeItemProgrammingControl.TabIndex = 11;
			// 
			// m_breakCodeItemProgrammingControl
			// 
			this.m_breakCodeItemProgrammingControl.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.m_breakCodeItemProgrammingControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_breakCodeItemProgrammingControl.Location = new System.Drawing.Point(209, 5);
			this.m_breakCodeItemProgrammingControl.Name = "m_breakCodeItemProgrammingControl";
			this.m_breakCodeItemProgrammingControl.ProgrammingControlType = Quasario.Designer.Interfaces.ProgrammingControlType.Break;
			this.m_breakCodeItemProgrammingControl.Size = new System.Drawing.Size(76, 30);
			this.m_breakCodeItemProgrammingControl.TabIndex = 10;
			// 
			// m_orCodeItemProgrammingControl
			// 
			this.m_orCodeItemProgrammingControl.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.m_orCodeItemProgrammingControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_orCodeItemProgrammingControl.Location = new System.Drawing.Point(145, 5);
			this.m_orCodeItemProgrammingControl.Name = "m_orCodeItemProgrammingControl";
			this.m_orCodeItemProgrammingControl.ProgrammingControlType = Quasario.Designer.Interfaces.ProgrammingControlType.Or;
			this.m_orCodeItemProgrammingControl.Size = new System.Drawing.Size(58, 30);
			this.m_orCodeItemProgrammingControl.TabIndex = 9;
			// 
			// m_andCodeItemProgrammingControl
			// 
			this.m_andCodeItemProgrammingControl.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.m_andCodeItemProgrammingControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_andCodeItemProgrammingControl.Location = new System.Drawing.Point(75, 5);
			this.m_andCodeItemProgrammingControl.Name = "m_andCodeItemProgrammingControl";
			this.m_andCodeItemProgrammingControl.ProgrammingControlType = Quasario.Designer.Interfaces.ProgrammingControlType.And;
			this.m_andCodeItemProgrammingControl.Size = new System.Drawing.Size(64, 30);
			this.m_andCodeItemProgrammingControl.TabIndex = 8;
			// 
			// m_elseCodeItemProgrammingControl
			// 
			this.m_elseCodeItemProgrammingControl.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.m_elseCodeItemProgrammingControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_elseCodeItemProgrammingControl.Location = new System.Drawing.Point(4, 5);
			this.m_elseCodeItemProgrammingControl.Name = "m_elseCodeItemProgrammingControl";
			this.m_elseCodeItemProgrammingControl.ProgrammingControlType = Quasario.Designer.Interfaces.ProgrammingControlType.Else;
			this.m_elseCodeItemProgrammingControl.Size = new System.Drawing.Size(65, 30);
			this.m_elseCodeItemProgrammingControl.TabIndex = 7;
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.gradientPanel1.HasBottomBorder = true;
			this.gradientPanel1.HasTopBorder = true;
			this.gradientPanel1.Location = new System.Drawing.Point(0, 49);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
			this.gradientPanel1.Size = new System.Drawing.Size(768, 23);
			this.gradientPanel1.TabIndex = 4;
			this.gradientPanel1.Text = "Programming Controls";
			// 
			// m_codeItemsControl
			// 
			this.m_codeItemsControl.AllowDrop = true;
			this.m_codeItemsControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			            | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_codeItemsControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_codeItemsControl.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.m_codeItemsControl.DropTarget = null;
			this.m_codeItemsControl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_codeItemsControl.HideSelection = false;
			this.m_codeItemsControl.ImageIndex = 0;
			this.m_codeItemsControl.Indent = 25;
			this.m_codeItemsControl.Location = new System.Drawing.Point(4, 179);
			this.m_codeItemsControl.Name = "m_codeItemsControl";
			this.m_codeItemsControl.SelectedImageIndex = 0;
			this.m_codeItemsControl.ShowLines = false;
			this.m_codeItemsControl.ShowNodeToolTips = true;
			this.m_codeItemsControl.ShowPlusMinus = false;
			this.m_codeItemsControl.ShowRootLines = false;
			this.m_codeItemsControl.Size = new System.Drawing.Size(760, 346);
			this.m_codeItemsControl.TabIndex = 2;
			// 
			// m_eventItemLabel
			// 
			this.m_eventItemLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_eventItemLabel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_eventItemLabel.Location = new System.Drawing.Point(56, 10);
			this.m_eventItemLabel.Name = "m_eventItemLabel";
			this.m_eventItemLabel.Size = new System.Drawing.Size(704, 32);
			this.m_eventItemLabel.TabIndex = 1;
			this.m_eventItemLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_eventItemImage
			// 
			this.m_eventItemImage.Location = new System.Drawing.Point(16, 10);
			this.m_eventItemImage.Name = "m_eventItemImage";
			this.m_eventItemImage.Size = new System.Drawing.Size(32, 32);
			this.m_eventItemImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.m_eventItemImage.TabIndex = 0;
			this.m_eventItemImage.TabStop = false;
			// 
			// m_scriptSubHeader
			// 
			this.m_scriptSubHeader.Controls.Add(this.m_ExecuteButton);
			this.m_scriptSubHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_scriptSubHeader.HasBottomBorder = true;
			this.m_scriptSubHeader.HasTopBorder = false;
			this.m_scriptSubHeader.Location = new System.Drawing.Point(1, 24);
			this.m_scriptSubHeader.Name = "m_scriptSubHeader";
			this.m_scriptSubHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
			this.m_scriptSubHeader.Size = new System.Drawing.Size(768, 23);
			this.m_scriptSubHeader.TabIndex = 3;
			this.m_scriptSubHeader.Text = "Script";
			// 
			// m_scriptHeader
			// 
			this.m_scriptHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_scriptHeader.HasBottomBorder = true;
			this.m_scriptHeader.HasTopBorder = false;
			this.m_scriptHeader.Location = new System.Drawing.Point(1, 1);
			this.m_scriptHeader.Name = "m_scriptHeader";
			this.m_scriptHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.SubHeader;
			this.m_scriptHeader.Size = new System.Drawing.Size(768, 23);
			this.m_scriptHeader.TabIndex = 0;
			this.m_scriptHeader.Text = "Script";
			// 
			// m_rightPanel
			// 
			this.m_rightPanel.Controls.Add(this.m_tabControl);
			this.m_rightPanel.Controls.Add(this.m_codeItemDataControl);
			this.m_rightPanel.Controls.Add(this.m_actionSubHeader);
			this.m_rightPanel.Controls.Add(this.m_splitter);
			this.m_rightPanel.Controls.Add(this.m_deviceTreeSearch);
			this.m_rightPanel.Controls.Add(this.m_devicesSubHeader);
			this.m_rightPanel.Controls.Add(this.m_actionsHeader);
			this.m_rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.m_rightPanel.Location = new System.Drawing.Point(774, 0);
			this.m_rightPanel.Name = "m_rightPanel";
			this.m_rightPanel.Padding = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.m_rightPanel.Size = new System.Drawing.Size(352, 576);
			this.m_rightPanel.TabIndex = 0;
			this.m_rightPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintPanelBorder);
			this.m_rightPanel.Resize += new System.EventHandler(this.m_rightPanel_Resize);
			// 
			// m_tabControl
			// 
			this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tabControl.HasTopBorder = true;
			this.m_tabControl.Location = new System.Drawing.Point(1, 354);
			this.m_tabControl.Name = "m_tabControl";
			this.m_tabControl.SelectedTab = this.m_commandsTab;
			this.m_tabControl.Size = new System.Drawing.Size(350, 221);
			this.m_tabControl.TabIndex = 3;
			this.m_tabControl.Tabs.AddRange(new Quasario.Designer.Controls.TabPage[] {
			                                	this.m_commandsTab,
			                                	this.m_conditionalsTab,
			                                	this.m_loopsTab});
			this.m_tabControl.TabType = Quasario.Designer.Controls.TabControlType.SplitButton;
			this.m_tabControl.Resize += new System.EventHandler(this.m_tabControl_Resize);
			// 
			// m_commandsTab
			// 
			this.m_commandsTab.Control = null;
			this.m_commandsTab.Text = "Commands";
			this.m_commandsTab.Visible = true;
			// 
			// m_conditionalsTab
			// 
			this.m_conditionalsTab.Control = null;
			this.m_conditionalsTab.Text = "Conditionals";
			this.m_conditionalsTab.Visible = true;
			// 
			// m_loopsTab
			// 
			this.m_loopsTab.Control = null;
			this.m_loopsTab.Text = "Loops";
			this.m_loopsTab.Visible = true;
			// 
			// m_codeItemDataControl
			// 
			this.m_codeItemDataControl.BackColor = System.Drawing.SystemColors.Window;
			this.m_codeItemDataControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_codeItemDataControl.CodeItemData = null;
			this.m_codeItemDataControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_codeItemDataControl.Location = new System.Drawing.Point(1, 316);
			this.m_codeItemDataControl.Name = "m_codeItemDataControl";
			this.m_codeItemDataControl.Size = new System.Drawing.Size(350, 38);
			this.m_codeItemDataControl.TabIndex = 2;
			// 
			// m_actionSubHeader
			// 
			this.m_actionSubHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_actionSubHeader.HasBottomBorder = true;
			this.m_actionSubHeader.HasTopBorder = false;
			this.m_actionSubHeader.Location = new System.Drawing.Point(1, 293);
			this.m_actionSubHeader.Name = "m_actionSubHeader";
			this.m_actionSubHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
			this.m_actionSubHeader.Size = new System.Drawing.Size(350, 23);
			this.m_actionSubHeader.TabIndex = 1;
			this.m_actionSubHeader.Text = "Device";
			// 
			// m_splitter
			// 
			this.m_splitter.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_splitter.Location = new System.Drawing.Point(1, 287);
			this.m_splitter.Name = "m_splitter";
			this.m_splitter.Size = new System.Drawing.Size(350, 6);
			this.m_splitter.TabIndex = 2;
			this.m_splitter.TabStop = false;
			this.m_splitter.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintSplitter);
			// 
			// m_deviceTreeSearch
			// 
			this.m_deviceTreeSearch.AutoEdit = false;
			this.m_deviceTreeSearch.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_deviceTreeSearch.FullRowSelect = true;
			this.m_deviceTreeSearch.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.m_deviceTreeSearch.HideSelection = false;
			this.m_deviceTreeSearch.Location = new System.Drawing.Point(1, 47);
			this.m_deviceTreeSearch.MultiSelect = false;
			this.m_deviceTreeSearch.Name = "m_deviceTreeSearch";
			this.m_deviceTreeSearch.OwnerDraw = true;
			this.m_deviceTreeSearch.ReadOnly = true;
			this.m_deviceTreeSearch.ShowGroups = false;
			this.m_deviceTreeSearch.Size = new System.Drawing.Size(350, 240);
			this.m_deviceTreeSearch.TabIndex = 1;
			this.m_deviceTreeSearch.UseCellFormatEvents = true;
			this.m_deviceTreeSearch.UseHotItem = true;
			this.m_deviceTreeSearch.View = System.Windows.Forms.View.Details;
			this.m_deviceTreeSearch.ViewName = "ProgrammingActions";
			this.m_deviceTreeSearch.DeviceTreeChanged += new Quasario.Designer.Controls.DeviceTreeChangedEventHandler(this.m_deviceTreeSearch_TreeChanged);
			this.m_deviceTreeSearch.SelectedItemChanged += new Quasario.Designer.Controls.SelectedItemChangedEventHandler(this.m_deviceTreeSearch_SelectedItemChanged);
			this.m_deviceTreeSearch.SelectedVariableChanged += new Quasario.Designer.Controls.SelectedVariableChangedEventHandler(this.m_deviceTreeSearch_SelectedVariableChanged);
			// 
			// m_devicesSubHeader
			// 
			this.m_devicesSubHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_devicesSubHeader.HasBottomBorder = true;
			this.m_devicesSubHeader.HasTopBorder = false;
			this.m_devicesSubHeader.Location = new System.Drawing.Point(1, 24);
			this.m_devicesSubHeader.Name = "m_devicesSubHeader";
			this.m_devicesSubHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.Header;
			this.m_devicesSubHeader.Size = new System.Drawing.Size(350, 23);
			this.m_devicesSubHeader.TabIndex = 2;
			this.m_devicesSubHeader.Text = "Device Actions";
			// 
			// m_actionsHeader
			// 
			this.m_actionsHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_actionsHeader.HasBottomBorder = true;
			this.m_actionsHeader.HasTopBorder = false;
			this.m_actionsHeader.Location = new System.Drawing.Point(1, 1);
			this.m_actionsHeader.Name = "m_actionsHeader";
			this.m_actionsHeader.PanelType = Quasario.Designer.Controls.GradientPanelType.SubHeader;
			this.m_actionsHeader.Size = new System.Drawing.Size(350, 23);
			this.m_actionsHeader.TabIndex = 1;
			this.m_actionsHeader.Text = "Actions";
			// 
			// m_expressionBuilderControl
			// 
			this.m_expressionBuilderControl.AllowDrop = true;
			this.m_expressionBuilderControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			            | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_expressionBuilderControl.CodeItem = null;
			this.m_expressionBuilderControl.DropTarget = null;
			this.m_expressionBuilderControl.Location = new System.Drawing.Point(4, 179);
			this.m_expressionBuilderControl.Name = "m_expressionBuilderControl";
			this.m_expressionBuilderControl.Size = new System.Drawing.Size(760, 346);
			this.m_expressionBuilderControl.TabIndex = 2;
			// 
			// ProgrammingPanel
			// 
			this.Controls.Add(this.m_leftPanel);
			this.Controls.Add(this.m_verticalSplitter);
			this.Controls.Add(this.m_rightPanel);
			this.Name = "ProgrammingPanel";
			this.Size = new System.Drawing.Size(1126, 576);
			this.Load += new System.EventHandler(this.OnLoad);
			this.m_leftPanel.ResumeLayout(false);
			this.m_scriptPanel.ResumeLayout(false);
			this.gradientPanel2.ResumeLayout(false);
			this.gradientPanel2.PerformLayout();
			this.m_programmingControlPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_eventItemImage)).EndInit();
			this.m_scriptSubHeader.ResumeLayout(false);
			this.m_rightPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private Quasario.Designer.Controls.GradientPanel m_scriptHeader;
		private Quasario.Designer.Controls.GradientPanel m_actionsHeader;
		private Quasario.Designer.Controls.DoubleBufferedPanel m_rightPanel;
		private Quasario.Designer.Controls.DoubleBufferedPanel m_leftPanel;
		private Quasario.Designer.Controls.GradientPanel m_actionSubHeader;
		private CodeItemDataControl m_codeItemDataControl;
		private Quasario.Designer.Controls.GradientPanel m_scriptSubHeader;
		private System.Windows.Forms.Panel m_scriptPanel;
		private System.Windows.Forms.Splitter m_verticalSplitter;
		private Quasario.Designer.Controls.GradientPanel m_devicesSubHeader;
		private System.Windows.Forms.Splitter m_splitter;
		private System.Windows.Forms.PictureBox m_eventItemImage;
		private System.Windows.Forms.Label m_eventItemLabel;
		private Quasario.Designer.Controls.TabPage m_commandsTab;
		private Quasario.Designer.Controls.TabPage m_conditionalsTab;
		private Quasario.Designer.Controls.TabPage m_loopsTab;
		private Quasario.Designer.Controls.TabControl m_tabControl;
		private CodeItemsControl m_codeItemsControl;
		private ExpressionBuilderControl m_expressionBuilderControl;
	}
}
