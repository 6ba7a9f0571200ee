/*
 * Edits SNMP settings for the devices selected in the agent's managed-device list, and the SNMP
 * trap flag of system and user variables, across three tabs of a WinForms control. Any edit sets
 * PageNeedsSave, which turns Apply and Cancel on, and text edits also raise a per-field flag in
 * formDirtyState_; SaveDeviceState writes a text field only when its flag is raised. Apply saves
 * the current tab through SaveState and then reloads it through UpdateControls, while Cancel only
 * reloads. Changing tabs, or moving focus out of the panel, first asks whether to save the tab
 * recorded in lastTabIndex_, and then rebuilds the newly shown tab. A device whose settings were
 * sent is either offered a controller reboot, when it is the director, or has its master agent
 * stopped and, if SNMP is still enabled, started again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quasario;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;

namespace cybetec
{
  /// <summary>
  /// Each device is an SNMPDevice held in a row Tag of the agent's list, and each variable is a
  /// Variable held in a row Tag of this control's own lists; edits go straight into those objects
  /// or into the form until a save sends them.
  /// </summary>
  public class ViewControl : UserControl
  {
    /// <summary>
    /// Indexes into formDirtyState_, one per field that is written only when edited; SIZE must
    /// remain the last member because it sizes the array and bounds the reset loop.
    /// </summary>
    private enum FormDirtyState
    {
      TrapTargets,
      CommunityRead,
      CommunityWrite,
      SysContact,
      SysLocation,
      SysName,
      SIZE
    }

    #region Data Members

    /// <summary>
    /// Supplies the managed-device list, navigation enabling, project contact and address data, and
    /// the send, stop, start and reboot calls; it is assigned once, in the constructor.
    /// </summary>
    private readonly Agent  agent_                    = null;

    /// <summary>
    /// Backing field for PageNeedsSave; it is assigned through the property so that Apply and
    /// Cancel stay in step with it.
    /// </summary>
    private bool            pageNeedsSave_            = false;
    /// <summary>
    /// One sort column is shared by all three list views, so clicking column 1 in one list and then
    /// column 1 in another toggles the order instead of starting again at ascending.
    /// </summary>
    private int             sortColumn_;
    /// <summary>
    /// The tab selected before the current change; when SelectedIndexChanged fires, SelectedIndex
    /// already names the new tab, so DisplayLeavePrompt relies on this value to pick its message
    /// and the state to save.
    /// </summary>
    private int             lastTabIndex_             = 0;

    /// <summary>
    /// One flag for each FormDirtyState value, all false after construction; a raised flag lets
    /// SaveDeviceState copy that field to every selected device.
    /// </summary>
    private bool[]          formDirtyState_;

    #endregion Data Members

    //-----------------------------------------------------------------------
    #region Controls

    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Top header strip that shows the title.
    /// </summary>
    private Quasario.Designer.Controls.GradientPanel snmpConfigurationGradientPanel1_;
    /// <summary>
    /// Holds the warning label and the Help, Cancel and Apply buttons; DisplayLeavePrompt skips its
    /// question while any control in this panel has focus.
    /// </summary>
    private Quasario.Designer.Controls.GradientPanel snmpConfigurationGradientPanel2_;
    private System.Windows.Forms.Panel panelContainer_;
    private System.Windows.Forms.Button applyButton_;
    private System.Windows.Forms.Button cancelButton_;
    private System.Windows.Forms.Button helpButton_;
    /// <summary>
    /// Its text is set by the ConflictWarningLabel property according to the selected tab.
    /// </summary>
    private System.Windows.Forms.Label conflictWarningLabel_;
    /// <summary>
    /// Tab order matters: index 0 is Properties, 1 is System Variables and 2 is User Variables, and
    /// every switch on SelectedIndex or on lastTabIndex_ assumes this order.
    /// </summary>
    private System.Windows.Forms.TabControl tabControl_;
    private System.Windows.Forms.TabPage propertiesTabPage_;
    private System.Windows.Forms.GroupBox snmpEnabledGroupBox_;
    private System.Windows.Forms.CheckBox snmpEnabledCheckBox_;
    private System.Windows.Forms.GroupBox trapTargetsGroupBox_;
    /// <summary>
    /// Rows carry three plain strings (host, community, port) and no Tag; SaveDeviceState rebuilds
    /// each device's target list from these texts.
    /// </summary>
    private System.Windows.Forms.ListView trapTargetsListView_;
    private System.Windows.Forms.ColumnHeader tt_hostColumnHeader_;
    private System.Windows.Forms.ColumnHeader tt_communityColumnHeader_;
    private System.Windows.Forms.ColumnHeader tt_portColumnHeader_;
    private System.Windows.Forms.Button addButton_;
    private System.Windows.Forms.Button modifyButton_;
    private System.Windows.Forms.Button deleteButton_;
    private System.Windows.Forms.GroupBox communityStringsGroupBox_;
    private System.Windows.Forms.TextBox communityWriteTextBox_;
    private System.Windows.Forms.Label communityWriteLabel_;
    private System.Windows.Forms.TextBox communityReadTextBox_;
    private System.Windows.Forms.Label communityReadLabel_;
    private System.Windows.Forms.GroupBox contactInformationGroupBox_;
    private System.Windows.Forms.CheckBox useRoomDeviceCheckBox_;
    private System.Windows.Forms.CheckBox useProjectOwnerAddressCheckBox_;
    private System.Windows.Forms.TextBox sysNameTextBox_;
    private System.Windows.Forms.Label sysNameLabel_;
    private System.Windows.Forms.TextBox sysLocationTextBox_;
    private System.Windows.Forms.Label sysLocationLabel_;
    private System.Windows.Forms.CheckBox useProjectContactCheckBox_;
    private System.Windows.Forms.TextBox sysContactTextBox_;
    private System.Windows.Forms.Label sysContactLabel_;
    private System.Windows.Forms.TabPage systemVariablesTabPage_;
    private System.Windows.Forms.GroupBox sv_groupBox_;
    private System.Windows.Forms.CheckBox sv_trapEnabledCheckBox_;
    /// <summary>
    /// Each row's Tag holds a Variable, and sub-item 4 shows its trap flag as text.
    /// </summary>
    private System.Windows.Forms.ListView systemVariablesListView_;
    private System.Windows.Forms.ColumnHeader sv_variableNameColumnHeader_;
    private System.Windows.Forms.ColumnHeader sv_deviceNameColumnHeader_;
    private System.Windows.Forms.ColumnHeader sv_valueColumnHeader_;
    private System.Windows.Forms.ColumnHeader sv_descriptionColumnHeader_;
    private System.Windows.Forms.ColumnHeader sv_trapEnabledColumnHeader_;
    private System.Windows.Forms.TabPage userVariablesTabPage_;
    private System.Windows.Forms.GroupBox uv_groupBox_;
    private System.Windows.Forms.CheckBox uv_trapEnabledCheckBox_;
    private System.Windows.Forms.ListView userVariablesListView_;
    private System.Windows.Forms.ColumnHeader uv_variableNameColumnHeader_;
    private System.Windows.Forms.ColumnHeader uv_deviceNameColumnHeader_;
    private System.Windows.Forms.ColumnHeader uv_valueColumnHeader_;
    private System.Windows.Forms.ColumnHeader uv_descriptionColumnHeader_;
    private System.Windows.Forms.ColumnHeader uv_trapEnabledColumnHeader_;
    private System.Windows.Forms.ContextMenuStrip tt_contextMenuStrip_;
    private System.Windows.Forms.ToolStripMenuItem tt_addToolStripMenuItem_;
    private System.Windows.Forms.ToolStripMenuItem tt_modifyToolStripMenuItem_;
    private System.Windows.Forms.ToolStripMenuItem tt_deleteToolStripMenuItem_;
    private System.Windows.Forms.ContextMenuStrip sv_contextMenuStrip_;
    private System.Windows.Forms.ToolStripMenuItem sv_enableTrapToolStripMenuItem_;
    private System.Windows.Forms.ToolStripMenuItem sv_disableTrapToolStripMenuItem_;
    private System.Windows.Forms.ContextMenuStrip uv_contextMenuStrip_;
    private System.Windows.Forms.ToolStripMenuItem uv_enableTrapToolStripMenuItem_;
    private System.Windows.Forms.ToolStripMenuItem uv_disableTrapToolStripMenuItem_;

    #endregion Controls

    //-----------------------------------------------------------------------
    #region Constructors

    public ViewControl(Agent agent)
    {
      // Repaints the whole control whenever it is resized.
      SetStyle( ControlStyles.ResizeRedraw, true );
      // Painting goes through an off-screen buffer during WM_PAINT to cut down flicker.
      SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
      
      // Creates and wires every child control; the lines that follow use them, so this call must
      // come first.
      InitializeComponent();

      // Starts the trap-target list sorted by column 0 with the IP comparison, which matches the
      // default sortColumn_ of 0 and the ascending Sorting set by the designer.
      trapTargetsListView_.ListViewItemSorter = new ListViewItemComparer( 0, trapTargetsListView_.Sorting, SortType.IP );

      agent_    = agent;
      // Sized by SIZE, so six flags, all false.
      formDirtyState_ = new bool[(int)FormDirtyState.SIZE];
    }

    #endregion Constructors

    //-----------------------------------------------------------------------
    #region Properties

    public bool PageNeedsSave
    {
      get { return pageNeedsSave_; }
      set 
      { 
        pageNeedsSave_        = value;
        // Apply and Cancel are enabled exactly when unsaved changes exist.
        applyButton_.Enabled  = value;
        cancelButton_.Enabled = value;

        // Only clearing resets the per-field flags, and only while the Properties tab is selected;
        // setting true leaves them as they are. SaveDeviceState writes a text field only if its
        // flag is set, and a check box unless it is Indeterminate.
        if( tabControl_.SelectedIndex == 0 && !value )
        {
          for( int i=0; i < (int)FormDirtyState.SIZE; ++i )
            formDirtyState_[i] = value;
        }
      }
    }

    /// <summary>
    /// Write-only: true shows the label with wording that depends on the selected tab, and false
    /// only hides it, leaving the previous text in place.
    /// </summary>
    public bool ConflictWarningLabel
    {
      set
      {
        conflictWarningLabel_.Visible = value;
        if ( value )
        {
          // The wording is chosen by the tab selected at the moment of setting; an index outside 0
          // to 2 keeps whatever text the label already had.
          switch (tabControl_.SelectedIndex)
          {
            case 0:
              conflictWarningLabel_.Text = "Warning: Device settings are in conflict (see Help)";
              break;
            case 1:
              conflictWarningLabel_.Text = "Warning: System variable settings are in conflict (see Help)";
              break;
            case 2:
              conflictWarningLabel_.Text = "Warning: User variable settings are in conflict (see Help)";
              break;
            default:
              break;
          }
        }          
      }
      
    }

    #endregion Properties

    //-----------------------------------------------------------------------
    #region Methods

    protected override void Dispose(bool disposing)
    {
      // The components container holds the three context menu strips created with it, so disposing
      // it releases them; base.Dispose then handles the child controls.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.snmpConfigurationGradientPanel1_ = new Quasario.Designer.Controls.GradientPanel();
      this.snmpConfigurationGradientPanel2_ = new Quasario.Designer.Controls.GradientPanel();
      this.conflictWarningLabel_ = new System.Windows.Forms.Label();
      this.helpButton_ = new System.Windows.Forms.Button();
      this.cancelButton_ = new System.Windows.Forms.Button();
      this.applyButton_ = new System.Windows.Forms.Button();
      this.panelContainer_ = new System.Windows.Forms.Panel();
      this.tabControl_ = new System.Windows.Forms.TabControl();
      this.propertiesTabPage_ = new System.Windows.Forms.TabPage();
      this.contactInformationGroupBox_ = new System.Windows.Forms.GroupBox();
      this.useRoomDeviceCheckBox_ = new System.Windows.Forms.CheckBox();
      this.useProjectOwnerAddressCheckBox_ = new System.Windows.Forms.CheckBox();
      this.sysNameTextBox_ = new System.Windows.Forms.TextBox();
      this.sysNameLabel_ = new System.Windows.Forms.Label();
      this.sysLocationTextBox_ = new System.Windows.Forms.TextBox();
      this.sysLocationLabel_ = new System.Windows.Forms.Label();
      this.useProjectContactCheckBox_ = new System.Windows.Forms.CheckBox();
      this.sysContactTextBox_ = new System.Windows.Forms.TextBox();
      this.sysContactLabel_ = new System.Windows.Forms.Label();
      this.communityStringsGroupBox_ = new System.Windows.Forms.GroupBox();
      this.communityWriteTextBox_ = new System.Windows.Forms.TextBox();
      this.communityWriteLabel_ = new System.Windows.Forms.Label();
      this.communityReadTextBox_ = new System.Windows.Forms.TextBox();
      this.communityReadLabel_ = new System.Windows.Forms.Label();
      this.trapTargetsGroupBox_ = new System.Windows.Forms.GroupBox();
      this.trapTargetsListView_ = new System.Windows.Forms.ListView();
      this.tt_hostColumnHeader_ = new System.Windows.Forms.ColumnHeader();
      this.tt_communityColumnHeader_ = new System.Windows.Forms.ColumnHeader();
      this.tt_portColumnHeader_ = new System.Windows.Forms.ColumnHeader();
      this.tt_contextMenuStrip_ = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.tt_addToolStripMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
      this.tt_modifyToolStripMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
      this.tt_deleteToolStripMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
      this.addButton_ = new System.Windows.Forms.Button();
      this.modifyButton_ = new System.Windows.Forms.Button();
      this.deleteButton_ = new System.Windows.Forms.Button();
      this.snmpEnabledGroupBox_ = new System.Windows.Forms.GroupBox();
      this.snmpEnabledCheckBox_ = new System.Windows.Forms.CheckBox();
      this.systemVariablesTabPage_ = new System.Windows.Forms.TabPage();
      this.sv_groupBox_ = new System.Windows.Forms.GroupBox();
      this.sv_trapEnabledCheckBox_ = new System.Windows.Forms.CheckBox();
      this.systemVariablesListView_ = new System.Windows.Forms.ListView();
      this.sv_variableNameColumnHeader_ = new System.Windows.Forms.ColumnHeader();
      this.sv_deviceNameColumnHeader_ = new System.Windows.Forms.ColumnHeader();
      this.sv_valueColumnHeader_ = new System.Windows.Forms.ColumnHeader();
      this.sv_descriptionColumnHeader_ = new System.Windows.Forms.ColumnHeader();
      this.sv_trapEnabledColumnHeader_ = new System.Windows.Forms.ColumnHeader();
      this.sv_contextMenuStrip_ = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.sv_enableTrapToolStripMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
      this.sv_disableTrapToolStripMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
      this.userVariablesTabPage_ = new System.Windows.Forms.TabPage();
      this.uv_groupBox_ = new System.Windows.Forms.GroupBox();
      this.uv_trapEnabledCheckBox_ = new System.Windows.Forms.CheckBox();
      this.userVariablesListView_ = new System.Windows.Forms.ListView();
      this.uv_variableNameColumnHeader_ = new System.Windows.Forms.ColumnHeader();
      this.uv_deviceNameColumnHeader_ = new System.Windows.Forms.ColumnHeader();
      this.uv_valueColumnHeader_ = new System.Windows.Forms.ColumnHeader();
      this.uv_descriptionColumnHeader_ = new System.Windows.Forms.ColumnHeader();
      this.uv_trapEnabledColumnHeader_ = new System.Windows.Forms.ColumnHeader();
      this.uv_contextMenuStrip_ = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.uv_enableTrapToolStripMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
      this.uv_disableTrapToolStripMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
      this.snmpConfigurationGradientPanel2_.SuspendLayout();
      this.panelContainer_.SuspendLayout();
      this.tabControl_.SuspendLayout();
      this.propertiesTabPage_.SuspendLayout();
      this.contactInformationGroupBox_.SuspendLayout();
      this.communityStringsGroupBox_.SuspendLayout();
      this.trapTargetsGroupBox_.SuspendLayout();
      this.tt_contextMenuStrip_.SuspendLayout();
      this.snmpEnabledGroupBox_.SuspendLayout();
      this.systemVariablesTabPage_.SuspendLayout();
      this.sv_groupBox_.SuspendLayout();
      this.sv_contextMenuStrip_.SuspendLayout();
      this.userVariablesTabPage_.SuspendLayout();
      this.uv_groupBox_.SuspendLayout();
      this.uv_contextMenuStrip_.SuspendLayout();
      this.SuspendLayout();
      // 
      // snmpConfigurationGradientPanel1_
      // 
      this.snmpConfigurationGradientPanel1_.Dock = System.Windows.Forms.DockStyle.Top;
      this.snmpConfigurationGradientPanel1_.HasBottomBorder = true;
      this.snmpConfigurationGradientPanel1_.HasTopBorder = false;
      this.snmpConfigurationGradientPanel1_.Location = new System.Drawing.Point(0, 0);
      this.snmpConfigurationGradientPanel1_.Name = "snmpConfigurationGradientPanel1_";
      this.snmpConfigurationGradientPanel1_.PanelType = Quasario.Designer.Controls.GradientPanelType.Header1;
      this.snmpConfigurationGradientPanel1_.Size = new System.Drawing.Size(800, 23);
      this.snmpConfigurationGradientPanel1_.TabIndex = 1;
      this.snmpConfigurationGradientPanel1_.Text = "SNMP Configuration";
      // 
      // snmpConfigurationGradientPanel2_
      // 
      this.snmpConfigurationGradientPanel2_.Controls.Add(this.conflictWarningLabel_);
      this.snmpConfigurationGradientPanel2_.Controls.Add(this.helpButton_);
      this.snmpConfigurationGradientPanel2_.Controls.Add(this.cancelButton_);
      this.snmpConfigurationGradientPanel2_.Controls.Add(this.applyButton_);
      this.snmpConfigurationGradientPanel2_.Dock = System.Windows.Forms.DockStyle.Top;
      this.snmpConfigurationGradientPanel2_.HasBottomBorder = true;
      this.snmpConfigurationGradientPanel2_.HasTopBorder = false;
      this.snmpConfigurationGradientPanel2_.Location = new System.Drawing.Point(0, 23);
      this.snmpConfigurationGradientPanel2_.Name = "snmpConfigurationGradientPanel2_";
      this.snmpConfigurationGradientPanel2_.PanelType = Quasario.Designer.Controls.GradientPanelType.Normal;
      this.snmpConfigurationGradientPanel2_.Size = new System.Drawing.Size(800, 23);
      this.snmpConfigurationGradientPanel2_.TabIndex = 2;
      // 
      // conflictWarningLabel_
      // 
      this.conflictWarningLabel_.AutoSize = true;
      this.conflictWarningLabel_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.conflictWarningLabel_.ForeColor = System.Drawing.Color.Red;
      this.conflictWarningLabel_.Location = new System.Drawing.Point(0, 5);
      this.conflictWarningLabel_.Name = "conflictWarningLabel_";
      this.conflictWarningLabel_.Size = new System.Drawing.Size(58, 13);
      this.conflictWarningLabel_.TabIndex = 4;
      this.conflictWarningLabel_.Text = "Warning:";
      this.conflictWarningLabel_.Visible = false;
      // 
      // helpButton_
      // 
      this.helpButton_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.helpButton_.Location = new System.Drawing.Point(749, 0);
      this.helpButton_.Name = "helpButton_";
      this.helpButton_.Size = new System.Drawing.Size(48, 21);
      this.helpButton_.TabIndex = 3;
      this.helpButton_.Text = "Help";
      this.helpButton_.UseVisualStyleBackColor = true;
      this.helpButton_.Click += new System.EventHandler(this.helpButton__Click);
      // 
      // cancelButton_
      // 
      this.cancelButton_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.cancelButton_.Enabled = false;
      this.cancelButton_.Location = new System.Drawing.Point(695, 0);
      this.cancelButton_.Name = "cancelButton_";
      this.cancelButton_.Size = new System.Drawing.Size(48, 21);
      this.cancelButton_.TabIndex = 2;
      this.cancelButton_.Text = "Cancel";
      this.cancelButton_.UseVisualStyleBackColor = true;
      this.cancelButton_.Click += new System.EventHandler(this.cancelButton__Click);
      // 
      // applyButton_
      // 
      this.applyButton_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.applyButton_.Enabled = false;
      this.applyButton_.Location = new System.Drawing.Point(641, 0);
      this.applyButton_.Name = "applyButton_";
      this.applyButton_.Size = new System.Drawing.Size(48, 21);
      this.applyButton_.TabIndex = 1;
      this.applyButton_.Text = "Apply";
      this.applyButton_.UseVisualStyleBackColor = true;
      this.applyButton_.Click += new System.EventHandler(this.applyButton__Click);
      // 
      // panelContainer_
      // 
      this.panelContainer_.AutoScroll = true;
      this.panelContainer_.Controls.Add(this.tabControl_);
      this.panelContainer_.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelContainer_.Location = new System.Drawing.Point(0, 46);
      this.panelContainer_.MinimumSize = new System.Drawing.Size(600, 600);
      this.panelContainer_.Name = "panelContainer_";
      this.panelContainer_.Size = new System.Drawing.Size(800, 602);
      this.panelContainer_.TabIndex = 3;
      this.panelContainer_.Leave += new System.EventHandler(this.panelContainer__Leave);
      // 
      // tabControl_
      // 
      this.tabControl_.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tabControl_.Appearance = System.Windows.Forms.TabAppearance.Buttons;
      this.tabControl_.Controls.Add(this.propertiesTabPage_);
      this.tabControl_.Controls.Add(this.systemVariablesTabPage_);
      this.tabControl_.Controls.Add(this.userVariablesTabPage_);
      this.tabControl_.Location = new System.Drawing.Point(0, -2);
      this.tabControl_.Multiline = true;
      this.tabControl_.Name = "tabControl_";
      this.tabControl_.SelectedIndex = 0;
      this.tabControl_.Size = new System.Drawing.Size(797, 604);
      this.tabControl_.TabIndex = 0;
      this.tabControl_.SelectedIndexChanged += new System.EventHandler(this.tabControl__SelectedIndexChanged);
      // 
      // propertiesTabPage_
      // 
      this.propertiesTabPage_.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.propertiesTabPage_.Controls.Add(this.contactInformationGroupBox_);
      this.propertiesTabPage_.Controls.Add(this.communityStringsGroupBox_);
      this.propertiesTabPage_.Controls.Add(this.trapTargetsGroupBox_);
      this.propertiesTabPage_.Controls.Add(this.snmpEnabledGroupBox_);
      this.propertiesTabPage_.Location = new System.Drawing.Point(4, 25);
      this.propertiesTabPage_.Name = "propertiesTabPage_";
      this.propertiesTabPage_.Padding = new System.Windows.Forms.Padding(3);
      this.propertiesTabPage_.Size = new System.Drawing.Size(789, 575);
      this.propertiesTabPage_.TabIndex = 0;
      this.propertiesTabPage_.Text = "Properties";
      this.propertiesTabPage_.UseVisualStyleBackColor = true;
      // 
      // contactInformationGroupBox_
      // 
      this.contactInformationGroupBox_.Controls.Add(this.useRoomDeviceCheckBox_);
      this.contactInformationGroupBox_.Controls.Add(this.useProjectOwnerAddressCheckBox_);
      this.contactInformationGroupBox_.Controls.Add(this.sysNameTextBox_);
      this.contactInformationGroupBox_.Controls.Add(this.sysNameLabel_);
      this.contactInformationGroupBox_.Controls.Add(this.sysLocationTextBox_);
      this.contactInformationGroupBox_.Controls.Add(this.sysLocationLabel_);
      this.contactInformationGroupBox_.Controls.Add(this.useProjectContactCheckBox_);
      this.contactInformationGroupBox_.Controls.Add(this.sysContactTextBox_);
      this.contactInformationGroupBox_.Controls.Add(this.sysContactLabel_);
      this.contactInformationGroupBox_.Location = new System.Drawing.Point(356, 141);
      this.contactInformationGroupBox_.Name = "contactInformationGroupBox_";
      this.contactInformationGroupBox_.Size = new System.Drawing.Size(344, 170);
      this.contactInformationGroupBox_.TabIndex = 15;
      this.contactInformationGroupBox_.TabStop = false;
      this.contactInformationGroupBox_.Text = "Contact Information";
      // 
      // useRoomDeviceCheckBox_
      // 
      this.useRoomDeviceCheckBox_.AutoSize = true;
      this.useRoomDeviceCheckBox_.Enabled = false;
      this.useRoomDeviceCheckBox_.Location = new System.Drawing.Point(9, 143);
      this.useRoomDeviceCheckBox_.Name = "useRoomDeviceCheckBox_";
      this.useRoomDeviceCheckBox_.Size = new System.Drawing.Size(121, 17);
      this.useRoomDeviceCheckBox_.TabIndex = 9;
      this.useRoomDeviceCheckBox_.Text = "Use Room / Device";
      this.useRoomDeviceCheckBox_.UseVisualStyleBackColor = true;
      this.useRoomDeviceCheckBox_.CheckedChanged += new System.EventHandler(this.useRoomDeviceCheckBox__CheckedChanged);
      // 
      // useProjectOwnerAddressCheckBox_
      // 
      this.useProjectOwnerAddressCheckBox_.AutoSize = true;
      this.useProjectOwnerAddressCheckBox_.Enabled = false;
      this.useProjectOwnerAddressCheckBox_.Location = new System.Drawing.Point(9, 94);
      this.useProjectOwnerAddressCheckBox_.Name = "useProjectOwnerAddressCheckBox_";
      this.useProjectOwnerAddressCheckBox_.Size = new System.Drawing.Size(265, 17);
      this.useProjectOwnerAddressCheckBox_.TabIndex = 6;
      this.useProjectOwnerAddressCheckBox_.Text = "Use Project System Owner Address (see Info Help)";
      this.useProjectOwnerAddressCheckBox_.UseVisualStyleBackColor = true;
      this.useProjectOwnerAddressCheckBox_.CheckedChanged += new System.EventHandler(this.useProjectOwnerAddressCheckBox__CheckedChanged);
      // 
      // sysNameTextBox_
      // 
      this.sysNameTextBox_.Enabled = false;
      this.sysNameTextBox_.Location = new System.Drawing.Point(90, 117);
      this.sysNameTextBox_.Name = "sysNameTextBox_";
      this.sysNameTextBox_.Size = new System.Drawing.Size(248, 20);
      this.sysNameTextBox_.TabIndex = 8;
      this.sysNameTextBox_.TextChanged += new System.EventHandler(this.sysNameTextBox__TextChanged);
      // 
      // sysNameLabel_
      // 
      this.sysNameLabel_.AutoSize = true;
      this.sysNameLabel_.Location = new System.Drawing.Point(6, 120);
      this.sysNameLabel_.Name = "sysNameLabel_";
      this.sysNameLabel_.Size = new System.Drawing.Size(53, 13);
      this.sysNameLabel_.TabIndex = 7;
      this.sysNameLabel_.Text = "sysName:";
      this.sysNameLabel_.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // sysLocationTextBox_
      // 
      this.sysLocationTextBox_.Enabled = false;
      this.sysLocationTextBox_.Location = new System.Drawing.Point(90, 68);
      this.sysLocationTextBox_.Name = "sysLocationTextBox_";
      this.sysLocationTextBox_.Size = new System.Drawing.Size(248, 20);
      this.sysLocationTextBox_.TabIndex = 5;
      this.sysLocationTextBox_.TextChanged += new System.EventHandler(this.sysLocationTextBox__TextChanged);
      // 
      // sysLocationLabel_
      // 
      this.sysLocationLabel_.AutoSize = true;
      this.sysLocationLabel_.Location = new System.Drawing.Point(6, 71);
      this.sysLocationLabel_.Name = "sysLocationLabel_";
      this.sysLocationLabel_.Size = new System.Drawing.Size(66, 13);
      this.sysLocationLabel_.TabIndex = 4;
      this.sysLocationLabel_.Text = "sysLocation:";
      this.sysLocationLabel_.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // useProjectContactCheckBox_
      // 
      this.useProjectContactCheckBox_.AutoSize = true;
      this.useProjectContactCheckBox_.Enabled = false;
      this.useProjectContactCheckBox_.Location = new System.Drawing.Point(9, 45);
      this.useProjectContactCheckBox_.Name = "useProjectContactCheckBox_";
      this.useProjectContactCheckBox_.Size = new System.Drawing.Size(230, 17);
      this.useProjectContactCheckBox_.TabIndex = 3;
      this.useProjectContactCheckBox_.Text = "Use Project Primary Contact (see Info Help)";
      this.useProjectContactCheckBox_.UseVisualStyleBackColor = true;
      this.useProjectContactCheckBox_.CheckedChanged += new System.EventHandler(this.useProjectContactCheckBox__CheckedChanged);
      // 
      // sysContactTextBox_
      // 
      this.sysContactTextBox_.Enabled = false;
      this.sysContactTextBox_.Location = new System.Drawing.Point(90, 19);
      this.sysContactTextBox_.Name = "sysContactTextBox_";
      this.sysContactTextBox_.Size = new System.Drawing.Size(248, 20);
      this.sysContactTextBox_.TabIndex = 2;
      this.sysContactTextBox_.TextChanged += new System.EventHandler(this.sysContactTextBox__TextChanged);
      // 
      // sysContactLabel_
      // 
      this.sysContactLabel_.AutoSize = true;
      this.sysContactLabel_.Location = new System.Drawing.Point(6, 22);
      this.sysContactLabel_.Name = "sysContactLabel_";
      this.sysContactLabel_.Size = new System.Drawing.Size(62, 13);
      this.sysContactLabel_.TabIndex = 1;
      this.sysContactLabel_.Text = "sysContact:";
      this.sysContactLabel_.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // communityStringsGroupBox_
      // 
      this.communityStringsGroupBox_.Controls.Add(this.communityWriteTextBox_);
      this.communityStringsGroupBox_.Controls.Add(this.communityWriteLabel_);
      this.communityStringsGroupBox_.Controls.Add(this.communityReadTextBox_);
      this.communityStringsGroupBox_.Controls.Add(this.communityReadLabel_);
      this.communityStringsGroupBox_.Location = new System.Drawing.Point(356, 57);
      this.communityStringsGroupBox_.Name = "communityStringsGroupBox_";
      this.communityStringsGroupBox_.Size = new System.Drawing.Size(344, 78);
      this.communityStringsGroupBox_.TabIndex = 14;
      this.communityStringsGroupBox_.TabStop = false;
      this.communityStringsGroupBox_.Text = "Community Strings";
      // 
      // communityWriteTextBox_
      // 
      this.communityWriteTextBox_.Enabled = false;
      this.communityWriteTextBox_.Location = new System.Drawing.Point(53, 45);
      this.communityWriteTextBox_.Name = "communityWriteTextBox_";
      this.communityWriteTextBox_.Size = new System.Drawing.Size(115, 20);
      this.communityWriteTextBox_.TabIndex = 3;
      this.communityWriteTextBox_.TextChanged += new System.EventHandler(this.communityWriteTextBox__TextChanged);
      // 
      // communityWriteLabel_
      // 
      this.communityWriteLabel_.AutoSize = true;
      this.communityWriteLabel_.Location = new System.Drawing.Point(6, 48);
      this.communityWriteLabel_.Name = "communityWriteLabel_";
      this.communityWriteLabel_.Size = new System.Drawing.Size(35, 13);
      this.communityWriteLabel_.TabIndex = 2;
      this.communityWriteLabel_.Text = "Write:";
      // 
      // communityReadTextBox_
      // 
      this.communityReadTextBox_.Enabled = false;
      this.communityReadTextBox_.Location = new System.Drawing.Point(53, 19);
      this.communityReadTextBox_.Name = "communityReadTextBox_";
      this.communityReadTextBox_.Size = new System.Drawing.Size(115, 20);
      this.communityReadTextBox_.TabIndex = 1;
      this.communityReadTextBox_.TextChanged += new System.EventHandler(this.communityReadTextBox__TextChanged);
      // 
      // communityReadLabel_
      // 
      this.communityReadLabel_.AutoSize = true;
      this.communityReadLabel_.Location = new System.Drawing.Point(6, 22);
      this.communityReadLabel_.Name = "communityReadLabel_";
      this.communityReadLabel_.Size = new System.Drawing.Size(36, 13);
      this.communityReadLabel_.TabIndex = 0;
      this.communityReadLabel_.Text = "Read:";
      // 
      // trapTargetsGroupBox_
      // 
      this.trapTargetsGroupBox_.Controls.Add(this.trapTargetsListView_);
      this.trapTargetsGroupBox_.Controls.Add(this.addButton_);
      this.trapTargetsGroupBox_.Controls.Add(this.modifyButton_);
      this.trapTargetsGroupBox_.Controls.Add(this.deleteButton_);
      this.trapTargetsGroupBox_.Location = new System.Drawing.Point(6, 57);
      this.trapTargetsGroupBox_.Name = "trapTargetsGroupBox_";
      this.trapTargetsGroupBox_.Size = new System.Drawing.Size(344, 254);
      this.trapTargetsGroupBox_.TabIndex = 13;
      this.trapTargetsGroupBox_.TabStop = false;
      this.trapTargetsGroupBox_.Text = "Trap Targets";
      // 
      // trapTargetsListView_
      // 
      this.trapTargetsListView_.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.tt_hostColumnHeader_,
            this.tt_communityColumnHeader_,
            this.tt_portColumnHeader_});
      this.trapTargetsListView_.ContextMenuStrip = this.tt_contextMenuStrip_;
      this.trapTargetsListView_.Enabled = false;
      this.trapTargetsListView_.FullRowSelect = true;
      this.trapTargetsListView_.HideSelection = false;
      this.trapTargetsListView_.Location = new System.Drawing.Point(9, 19);
      this.trapTargetsListView_.Name = "trapTargetsListView_";
      this.trapTargetsListView_.Size = new System.Drawing.Size(275, 225);
      this.trapTargetsListView_.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this.trapTargetsListView_.TabIndex = 1;
      this.trapTargetsListView_.UseCompatibleStateImageBehavior = false;
      this.trapTargetsListView_.View = System.Windows.Forms.View.Details;
      this.trapTargetsListView_.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.trapTargetsListView__MouseDoubleClick);
      this.trapTargetsListView_.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.trapTargetsListView__ColumnClick);
      this.trapTargetsListView_.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.trapTargetsListView__ItemSelectionChanged);
      // 
      // tt_hostColumnHeader_
      // 
      this.tt_hostColumnHeader_.Text = "Host / IP Address";
      this.tt_hostColumnHeader_.Width = 100;
      // 
      // tt_communityColumnHeader_
      // 
      this.tt_communityColumnHeader_.Text = "Community";
      this.tt_communityColumnHeader_.Width = 80;
      // 
      // tt_portColumnHeader_
      // 
      this.tt_portColumnHeader_.Text = "Port";
      // 
      // tt_contextMenuStrip_
      // 
      this.tt_contextMenuStrip_.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tt_addToolStripMenuItem_,
            this.tt_modifyToolStripMenuItem_,
            this.tt_deleteToolStripMenuItem_});
      this.tt_contextMenuStrip_.Name = "contextMenuStrip_";
      this.tt_contextMenuStrip_.Size = new System.Drawing.Size(113, 70);
      // 
      // tt_addToolStripMenuItem_
      // 
      this.tt_addToolStripMenuItem_.Enabled = false;
      this.tt_addToolStripMenuItem_.Name = "tt_addToolStripMenuItem_";
      this.tt_addToolStripMenuItem_.Size = new System.Drawing.Size(112, 22);
      this.tt_addToolStripMenuItem_.Text = "Add";
      this.tt_addToolStripMenuItem_.Click += new System.EventHandler(this.tt_addToolStripMenuItem__Click);
      // 
      // tt_modifyToolStripMenuItem_
      // 
      this.tt_modifyToolStripMenuItem_.Enabled = false;
      this.tt_modifyToolStripMenuItem_.Name = "tt_modifyToolStripMenuItem_";
      this.tt_modifyToolStripMenuItem_.Size = new System.Drawing.Size(112, 22);
      this.tt_modifyToolStripMenuItem_.Text = "Modify";
      this.tt_modifyToolStripMenuItem_.Click += new System.EventHandler(this.tt_modifyToolStripMenuItem__Click);
      // 
      // tt_deleteToolStripMenuItem_
      // 
      this.tt_deleteToolStripMenuItem_.Enabled = false;
      this.tt_deleteToolStripMenuItem_.Name = "tt_deleteToolStripMenuItem_";
      this.tt_deleteToolStripMenuItem_.Size = new System.Drawing.Size(112, 22);
      this.tt_deleteToolStripMenuItem_.Text = "Delete";
      this.tt_deleteToolStripMenuItem_.Click += new System.EventHandler(this.tt_deleteToolStripMenuItem__Click);
      // 
      // addButton_
      // 
      this.addButton_.Enabled = false;
      this.addButton_.Location = new System.Drawing.Point(290, 18);
      this.addButton_.Name = "addButton_";
      this.addButton_.Size = new System.Drawing.Size(48, 21);
      this.addButton_.TabIndex = 2;
      this.addButton_.Text = "Add";
      this.addButton_.UseVisualStyleBackColor = true;
      this.addButton_.Click += new System.EventHandler(this.addButton__Click);
      // 
      // modifyButton_
      // 
      this.modifyButton_.Enabled = false;
      this.modifyButton_.Location = new System.Drawing.Point(290, 44);
      this.modifyButton_.Name = "modifyButton_";
      this.modifyButton_.Size = new System.Drawing.Size(48, 21);
      this.modifyButton_.TabIndex = 3;
      this.modifyButton_.Text = "Modify";
      this.modifyButton_.UseVisualStyleBackColor = true;
      this.modifyButton_.Click += new System.EventHandler(this.modifyButton__Click);
      // 
      // deleteButton_
      // 
      this.deleteButton_.Enabled = false;
      this.deleteButton_.Location = new System.Drawing.Point(290, 71);
      this.deleteButton_.Name = "deleteButton_";
      this.deleteButton_.Size = new System.Drawing.Size(48, 21);
      this.deleteButton_.TabIndex = 4;
      this.deleteButton_.Text = "Delete";
      this.deleteButton_.UseVisualStyleBackColor = true;
      this.deleteButton_.Click += new System.EventHandler(this.deleteButton__Click);
      // 
      // snmpEnabledGroupBox_
      // 
      this.snmpEnabledGroupBox_.Controls.Add(this.snmpEnabledCheckBox_);
      this.snmpEnabledGroupBox_.Location = new System.Drawing.Point(6, 3);
      this.snmpEnabledGroupBox_.Name = "snmpEnabledGroupBox_";
      this.snmpEnabledGroupBox_.Size = new System.Drawing.Size(694, 45);
      this.snmpEnabledGroupBox_.TabIndex = 12;
      this.snmpEnabledGroupBox_.TabStop = false;
      // 
      // snmpEnabledCheckBox_
      // 
      this.snmpEnabledCheckBox_.AutoSize = true;
      this.snmpEnabledCheckBox_.Enabled = false;
      this.snmpEnabledCheckBox_.Location = new System.Drawing.Point(6, 19);
      this.snmpEnabledCheckBox_.Name = "snmpEnabledCheckBox_";
      this.snmpEnabledCheckBox_.Size = new System.Drawing.Size(99, 17);
      this.snmpEnabledCheckBox_.TabIndex = 1;
      this.snmpEnabledCheckBox_.Text = "SNMP Enabled";
      this.snmpEnabledCheckBox_.UseVisualStyleBackColor = true;
      this.snmpEnabledCheckBox_.CheckedChanged += new System.EventHandler(this.snmpEnabledCheckBox__CheckedChanged);
      // 
      // systemVariablesTabPage_
      // 
      this.systemVariablesTabPage_.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.systemVariablesTabPage_.Controls.Add(this.sv_groupBox_);
      this.systemVariablesTabPage_.Controls.Add(this.systemVariablesListView_);
      this.systemVariablesTabPage_.Location = new System.Drawing.Point(4, 25);
      this.systemVariablesTabPage_.Name = "systemVariablesTabPage_";
      this.systemVariablesTabPage_.Size = new System.Drawing.Size(789, 575);
      this.systemVariablesTabPage_.TabIndex = 1;
      this.systemVariablesTabPage_.Text = "System Variables";
      this.systemVariablesTabPage_.UseVisualStyleBackColor = true;
      // 
      // sv_groupBox_
      // 
      this.sv_groupBox_.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.sv_groupBox_.Controls.Add(this.sv_trapEnabledCheckBox_);
      this.sv_groupBox_.Location = new System.Drawing.Point(3, 3);
      this.sv_groupBox_.Name = "sv_groupBox_";
      this.sv_groupBox_.Size = new System.Drawing.Size(779, 45);
      this.sv_groupBox_.TabIndex = 1;
      this.sv_groupBox_.TabStop = false;
      // 
      // sv_trapEnabledCheckBox_
      // 
      this.sv_trapEnabledCheckBox_.AutoSize = true;
      this.sv_trapEnabledCheckBox_.Enabled = false;
      this.sv_trapEnabledCheckBox_.Location = new System.Drawing.Point(6, 19);
      this.sv_trapEnabledCheckBox_.Name = "sv_trapEnabledCheckBox_";
      this.sv_trapEnabledCheckBox_.Size = new System.Drawing.Size(124, 17);
      this.sv_trapEnabledCheckBox_.TabIndex = 0;
      this.sv_trapEnabledCheckBox_.Text = "SNMP Trap Enabled";
      this.sv_trapEnabledCheckBox_.UseVisualStyleBackColor = true;
      this.sv_trapEnabledCheckBox_.CheckedChanged += new System.EventHandler(this.sv_trapEnabledCheckBox__CheckedChanged);
      // 
      // systemVariablesListView_
      // 
      this.systemVariablesListView_.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.systemVariablesListView_.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.sv_variableNameColumnHeader_,
            this.sv_deviceNameColumnHeader_,
            this.sv_valueColumnHeader_,
            this.sv_descriptionColumnHeader_,
            this.sv_trapEnabledColumnHeader_});
      this.systemVariablesListView_.ContextMenuStrip = this.sv_contextMenuStrip_;
      this.systemVariablesListView_.FullRowSelect = true;
      this.systemVariablesListView_.HideSelection = false;
      this.systemVariablesListView_.Location = new System.Drawing.Point(3, 54);
      this.systemVariablesListView_.Name = "systemVariablesListView_";
      this.systemVariablesListView_.Size = new System.Drawing.Size(779, 514);
      this.systemVariablesListView_.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this.systemVariablesListView_.TabIndex = 0;
      this.systemVariablesListView_.UseCompatibleStateImageBehavior = false;
      this.systemVariablesListView_.View = System.Windows.Forms.View.Details;
      this.systemVariablesListView_.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.systemVariablesListView__ColumnClick);
      this.systemVariablesListView_.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.systemVariablesListView__ItemSelectionChanged);
      // 
      // sv_variableNameColumnHeader_
      // 
      this.sv_variableNameColumnHeader_.Text = "Variable Name";
      this.sv_variableNameColumnHeader_.Width = 200;
      // 
      // sv_deviceNameColumnHeader_
      // 
      this.sv_deviceNameColumnHeader_.Text = "Device Name";
      this.sv_deviceNameColumnHeader_.Width = 150;
      // 
      // sv_valueColumnHeader_
      // 
      this.sv_valueColumnHeader_.Text = "Value";
      this.sv_valueColumnHeader_.Width = 80;
      // 
      // sv_descriptionColumnHeader_
      // 
      this.sv_descriptionColumnHeader_.Text = "Description";
      this.sv_descriptionColumnHeader_.Width = 80;
      // 
      // sv_trapEnabledColumnHeader_
      // 
      this.sv_trapEnabledColumnHeader_.Text = "Trap Enabled";
      this.sv_trapEnabledColumnHeader_.Width = 80;
      // 
      // sv_contextMenuStrip_
      // 
      this.sv_contextMenuStrip_.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sv_enableTrapToolStripMenuItem_,
            this.sv_disableTrapToolStripMenuItem_});
      this.sv_contextMenuStrip_.Name = "sv_contextMenuStrip_";
      this.sv_contextMenuStrip_.Size = new System.Drawing.Size(140, 48);
      // 
      // sv_enableTrapToolStripMenuItem_
      // 
      this.sv_enableTrapToolStripMenuItem_.Enabled = false;
      this.sv_enableTrapToolStripMenuItem_.Name = "sv_enableTrapToolStripMenuItem_";
      this.sv_enableTrapToolStripMenuItem_.Size = new System.Drawing.Size(139, 22);
      this.sv_enableTrapToolStripMenuItem_.Text = "Enable Trap";
      this.sv_enableTrapToolStripMenuItem_.Click += new System.EventHandler(this.sv_enableTrapToolStripMenuItem__Click);
      // 
      // sv_disableTrapToolStripMenuItem_
      // 
      this.sv_disableTrapToolStripMenuItem_.Enabled = false;
      this.sv_disableTrapToolStripMenuItem_.Name = "sv_disableTrapToolStripMenuItem_";
      this.sv_disableTrapToolStripMenuItem_.Size = new System.Drawing.Size(139, 22);
      this.sv_disableTrapToolStripMenuItem_.Text = "Disable Trap";
      this.sv_disableTrapToolStripMenuItem_.Click += new System.EventHandler(this.sv_disableTrapToolStripMenuItem__Click);
      // 
      // userVariablesTabPage_
      // 
      this.userVariablesTabPage_.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.userVariablesTabPage_.Controls.Add(this.uv_groupBox_);
      this.userVariablesTabPage_.Controls.Add(this.userVariablesListView_);
      this.userVariablesTabPage_.Location = new System.Drawing.Point(4, 25);
      this.userVariablesTabPage_.Name = "userVariablesTabPage_";
      this.userVariablesTabPage_.Size = new System.Drawing.Size(789, 575);
      this.userVariablesTabPage_.TabIndex = 2;
      this.userVariablesTabPage_.Text = "User Variables";
      this.userVariablesTabPage_.UseVisualStyleBackColor = true;
      // 
      // uv_groupBox_
      // 
      this.uv_groupBox_.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.uv_groupBox_.Controls.Add(this.uv_trapEnabledCheckBox_);
      this.uv_groupBox_.Location = new System.Drawing.Point(3, 3);
      this.uv_groupBox_.Name = "uv_groupBox_";
      this.uv_groupBox_.Size = new System.Drawing.Size(779, 45);
      this.uv_groupBox_.TabIndex = 3;
      this.uv_groupBox_.TabStop = false;
      // 
      // uv_trapEnabledCheckBox_
      // 
      this.uv_trapEnabledCheckBox_.AutoSize = true;
      this.uv_trapEnabledCheckBox_.Enabled = false;
      this.uv_trapEnabledCheckBox_.Location = new System.Drawing.Point(6, 19);
      this.uv_trapEnabledCheckBox_.Name = "uv_trapEnabledCheckBox_";
      this.uv_trapEnabledCheckBox_.Size = new System.Drawing.Size(124, 17);
      this.uv_trapEnabledCheckBox_.TabIndex = 0;
      this.uv_trapEnabledCheckBox_.Text = "SNMP Trap Enabled";
      this.uv_trapEnabledCheckBox_.UseVisualStyleBackColor = true;
      this.uv_trapEnabledCheckBox_.CheckedChanged += new System.EventHandler(this.uv_trapEnabledCheckBox__CheckedChanged);
      // 
      // userVariablesListView_
      // 
      this.userVariablesListView_.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.userVariablesListView_.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.uv_variableNameColumnHeader_,
            this.uv_deviceNameColumnHeader_,
            this.uv_valueColumnHeader_,
            this.uv_descriptionColumnHeader_,
            this.uv_trapEnabledColumnHeader_});
      this.userVariablesListView_.ContextMenuStrip = this.uv_contextMenuStrip_;
      this.userVariablesListView_.FullRowSelect = true;
      this.userVariablesListView_.HideSelection = false;
      this.userVariablesListView_.Location = new System.Drawing.Point(3, 54);
      this.userVariablesListView_.Name = "userVariablesListView_";
      this.userVariablesListView_.Size = new System.Drawing.Size(779, 514);
      this.userVariablesListView_.Sorting = System.Windows.Forms.SortOrder.Ascending;
      this.userVariablesListView_.TabIndex = 2;
      this.userVariablesListView_.UseCompatibleStateImageBehavior = false;
      this.userVariablesListView_.View = System.Windows.Forms.View.Details;
      this.userVariablesListView_.SelectedIndexChanged += new System.EventHandler(this.userVariablesListView__SelectedIndexChanged);
      this.userVariablesListView_.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.userVariablesListView__ColumnClick);
      // 
      // uv_variableNameColumnHeader_
      // 
      this.uv_variableNameColumnHeader_.Text = "Variable Name";
      this.uv_variableNameColumnHeader_.Width = 200;
      // 
      // uv_deviceNameColumnHeader_
      // 
      this.uv_deviceNameColumnHeader_.Text = "Device Name";
      this.uv_deviceNameColumnHeader_.Width = 150;
      // 
      // uv_valueColumnHeader_
      // 
      this.uv_valueColumnHeader_.Text = "Value";
      this.uv_valueColumnHeader_.Width = 80;
      // 
      // uv_descriptionColumnHeader_
      // 
      this.uv_descriptionColumnHeader_.Text = "Description";
      this.uv_descriptionColumnHeader_.Width = 80;
      // 
      // uv_trapEnabledColumnHeader_
      // 
      this.uv_trapEnabledColumnHeader_.Text = "Trap Enabled";
      this.uv_trapEnabledColumnHeader_.Width = 80;
      // 
      // uv_contextMenuStrip_
      // 
      this.uv_contextMenuStrip_.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uv_enableTrapToolStripMenuItem_,
            this.uv_disableTrapToolStripMenuItem_});
      this.uv_contextMenuStrip_.Name = "uv_contextMenuStrip_";
      this.uv_contextMenuStrip_.Size = new System.Drawing.Size(153, 70);
      // 
      // uv_enableTrapToolStripMenuItem_
      // 
      this.uv_enableTrapToolStripMenuItem_.Enabled = false;
      this.uv_enableTrapToolStripMenuItem_.Name = "uv_enableTrapToolStripMenuItem_";
      this.uv_enableTrapToolStripMenuItem_.Size = new System.Drawing.Size(152, 22);
      this.uv_enableTrapToolStripMenuItem_.Text = "Enable Trap";
      this.uv_enableTrapToolStripMenuItem_.Click += new System.EventHandler(this.uv_enableTrapToolStripMenuItem__Click);
      // 
      // uv_disableTrapToolStripMenuItem_
      // 
      this.uv_disableTrapToolStripMenuItem_.Enabled = false;
      this.uv_disableTrapToolStripMenuItem_.Name = "uv_disableTrapToolStripMenuItem_";
      this.uv_disableTrapToolStripMenuItem_.Size = new System.Drawing.Size(152, 22);
      this.uv_disableTrapToolStripMenuItem_.Text = "Disable Trap";
      this.uv_disableTrapToolStripMenuItem_.Click += new System.EventHandler(this.uv_disableTrapToolStripMenuItem__Click);
      // 
      // ViewControl
      // 
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.panelContainer_);
      this.Controls.Add(this.snmpConfigurationGradientPanel2_);
      this.Controls.Add(this.snmpConfigurationGradientPanel1_);
      this.Name = "ViewControl";
      this.Size = new System.Drawing.Size(800, 648);
      this.Load += new System.EventHandler(this.ViewControl_Load);
      this.snmpConfigurationGradientPanel2_.ResumeLayout(false);
      this.snmpConfigurationGradientPanel2_.PerformLayout();
      this.panelContainer_.ResumeLayout(false);
      this.tabControl_.ResumeLayout(false);
      this.propertiesTabPage_.ResumeLayout(false);
      this.contactInformationGroupBox_.ResumeLayout(false);
      this.contactInformationGroupBox_.PerformLayout();
      this.communityStringsGroupBox_.ResumeLayout(false);
      this.communityStringsGroupBox_.PerformLayout();
      this.trapTargetsGroupBox_.ResumeLayout(false);
      this.tt_contextMenuStrip_.ResumeLayout(false);
      this.snmpEnabledGroupBox_.ResumeLayout(false);
      this.snmpEnabledGroupBox_.PerformLayout();
      this.systemVariablesTabPage_.ResumeLayout(false);
      this.sv_groupBox_.ResumeLayout(false);
      this.sv_groupBox_.PerformLayout();
      this.sv_contextMenuStrip_.ResumeLayout(false);
      this.userVariablesTabPage_.ResumeLayout(false);
      this.uv_groupBox_.ResumeLayout(false);
      this.uv_groupBox_.PerformLayout();
      this.uv_contextMenuStrip_.ResumeLayout(false);
      this.ResumeLayout(false);

        }

    #endregion
    
    #region Event handlers

    private void ViewControl_Load(object sender, System.EventArgs e)
    {
      // Runs once the control loads, leaving Apply and Cancel disabled until something is edited.
      this.PageNeedsSave = false;
    }

    /// <summary>
    /// Reloads the current tab from its data source; for the variable tabs the list is first
    /// rebuilt from the variable manager and then the check box is refreshed from the selection.
    /// </summary>
    private void UpdateControls()
    {
      switch (tabControl_.SelectedIndex)
      {
        case 0:
          // Calls UpdatePropertiesControls directly rather than through BuildVariableList, which
          // itself calls back here for tab 0, so there is no loop.
          this.UpdatePropertiesControls();
          break;
        case 1:
          this.BuildVariableList();
          this.UpdateSystemVariablesControls();
          break;
        case 2:
          this.BuildVariableList();
          this.UpdateUserVariablesControls();
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Fills the Properties tab from the selection in the agent's device list: one device loads
    /// each setting, several devices are compared pair by pair and conflicts are marked, and none
    /// disables and blanks every field.
    /// </summary>
    public void UpdatePropertiesControls()
    {
      // Conflict highlighting from an earlier multi-selection is removed before the new selection
      // is examined.
      this.ResetPropertiesWarningLables();

      // All device selection is read from the list the agent owns, not from a control in this
      // view.
      ListView lv = agent_.GetManagedDeviceListView();
      lv.Enabled = true;
      if (lv.SelectedItems.Count > 0)
      {
        if (lv.SelectedItems.Count == 1)
        {
          // The row's Tag is read as the SNMPDevice whose settings are loaded.
          SNMPDevice channel = lv.SelectedItems[0].Tag as SNMPDevice;

          #region Setting Population

          // While the box is Indeterminate, Checked already reads true, so assigning true alone
          // would leave it Indeterminate; passing through false forces a real state and raises
          // CheckedChanged.
          snmpEnabledCheckBox_.Checked = false;
          snmpEnabledCheckBox_.Checked = channel.EnabledSetting;
          communityReadTextBox_.Text = channel.CommunityReadSetting;
          communityWriteTextBox_.Text = channel.CommunityWriteSetting;
          
          // Going false and then to the stored value also runs
          // useProjectContactCheckBox__CheckedChanged, which fills or enables the contact box
          // before it is read below.
          useProjectContactCheckBox_.Checked = false;
          useProjectContactCheckBox_.Checked = channel.UsePrimaryContactSetting;
          // When the project contact is used, the handler has already put the dealer contact in
          // the box, so the stored sysContact is loaded only otherwise.
          if (!useProjectContactCheckBox_.Checked) sysContactTextBox_.Text = channel.SysContactSetting;
          
          useProjectOwnerAddressCheckBox_.Checked = false;
          useProjectOwnerAddressCheckBox_.Checked = channel.UseProjectOwnerAddressSetting;
          // Same pattern: the stored sysLocation is shown only when the project owner address is
          // not in use.
          if (!useProjectOwnerAddressCheckBox_.Checked) sysLocationTextBox_.Text = channel.SysLocationSetting;

          useRoomDeviceCheckBox_.Checked = false;
          useRoomDeviceCheckBox_.Checked = channel.UseRoomDeviceSetting;
          // When Use Room / Device is checked, the handler has already filled the box with "Room /
          // Name"; otherwise the stored sysName is shown.
          if (!useRoomDeviceCheckBox_.Checked) sysNameTextBox_.Text = channel.SysNameSetting;
          
          trapTargetsListView_.Items.Clear();
          // Each entry is a three-string array in the order host, community, port, matching the
          // three columns.
          foreach (string[] listing in channel.TrapTargetsSetting)
          {
            ListViewItem lvItem = new ListViewItem( new string[] {listing[0], listing[1], listing[2]} );
            trapTargetsListView_.Items.Add( lvItem );
          }

          #endregion Setting Population

          #region Control Enabling

          snmpEnabledCheckBox_.Enabled = true;
          communityReadTextBox_.Enabled = true;
          communityWriteTextBox_.Enabled = true;
          // A text box is read-only while its matching use-project or room/device box is checked,
          // because its value then comes from elsewhere.
          if (useProjectContactCheckBox_.Checked)
            sysContactTextBox_.Enabled = false;
          else
            sysContactTextBox_.Enabled = true;
          useProjectContactCheckBox_.Enabled = true;
          if (useProjectOwnerAddressCheckBox_.Checked)
            sysLocationTextBox_.Enabled = false;
          else
            sysLocationTextBox_.Enabled = true;
          useProjectOwnerAddressCheckBox_.Enabled = true;
          if (useRoomDeviceCheckBox_.Checked)
            sysNameTextBox_.Enabled = false;
          else
            sysNameTextBox_.Enabled = true;
          useRoomDeviceCheckBox_.Enabled = true;
          trapTargetsListView_.Enabled = true;
          // Modify and Delete are left as they are; trapTargetsListView__ItemSelectionChanged
          // enables them according to the selected rows.
          addButton_.Enabled = true;

          tt_addToolStripMenuItem_.Enabled    = true;
          #endregion Control Enabling
        }
        else
        {
          // With several devices, each one is compared only with the one before it; for enabled
          // flags true, true, false, the first pair matches and the second pair differs, so the
          // box becomes Indeterminate.
          SNMPDevice lastChannel = null;
          // The list is rebuilt as the union of every selected device's trap targets.
          trapTargetsListView_.Items.Clear();

          foreach (ListViewItem lvi in lv.SelectedItems)
          {
            SNMPDevice channel = lvi.Tag as SNMPDevice;
            if( lastChannel != null )
            {
              // A conflicting flag becomes Indeterminate, which makes SaveDeviceState leave each
              // device's own value as it is.
              if (lastChannel.EnabledSetting != channel.EnabledSetting)
              {
                ConflictWarningLabel = true;
                snmpEnabledCheckBox_.CheckState = CheckState.Indeterminate;
              }

              if (lastChannel.UsePrimaryContactSetting != channel.UsePrimaryContactSetting)
              {
                ConflictWarningLabel = true;
                useProjectContactCheckBox_.CheckState = CheckState.Indeterminate;
              }

              if (lastChannel.UseProjectOwnerAddressSetting != channel.UseProjectOwnerAddressSetting)
              {
                ConflictWarningLabel = true;
                useProjectOwnerAddressCheckBox_.CheckState = CheckState.Indeterminate;
              }

              if( lastChannel.UseRoomDeviceSetting != channel.UseRoomDeviceSetting)
              {
                ConflictWarningLabel = true;
                useRoomDeviceCheckBox_.CheckState = CheckState.Indeterminate;
              }

              // A conflicting string gets a bold red label and an empty box; since the flags are
              // reset at the end of this method, an empty box is not written on save unless the
              // user types into it.
              if (lastChannel.CommunityReadSetting != channel.CommunityReadSetting)
              {
                communityReadLabel_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                communityReadLabel_.ForeColor = System.Drawing.Color.Red;
                ConflictWarningLabel = true;
                communityReadTextBox_.Clear();
              }

              if (lastChannel.CommunityWriteSetting != channel.CommunityWriteSetting)
              {
                communityWriteLabel_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                communityWriteLabel_.ForeColor = System.Drawing.Color.Red;
                ConflictWarningLabel = true;
                communityWriteTextBox_.Clear();
              }

              if (lastChannel.SysContactSetting != channel.SysContactSetting)
              {
                sysContactLabel_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                sysContactLabel_.ForeColor = System.Drawing.Color.Red;
                ConflictWarningLabel = true;
                sysContactTextBox_.Clear();
              }

              if (lastChannel.SysLocationSetting != channel.SysLocationSetting)
              {
                sysLocationLabel_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                sysLocationLabel_.ForeColor = System.Drawing.Color.Red;
                ConflictWarningLabel = true;
                sysLocationTextBox_.Clear();
              }

              if (lastChannel.SysNameSetting != channel.SysNameSetting)
              {
                // Differing sysNames are not flagged when both devices use the room/device name.
                if (!lastChannel.UseRoomDeviceSetting || !channel.UseRoomDeviceSetting)
                {
                  sysNameLabel_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                  sysNameLabel_.ForeColor = System.Drawing.Color.Red;
                  ConflictWarningLabel = true;
                  sysNameTextBox_.Clear();
                }
              }

              // Adds only targets not already shown; the inner scan makes the cost grow with the
              // product of both list sizes.
              foreach (string[] listing in channel.TrapTargetsSetting)
              {
                bool isDupe = false;
                foreach (ListViewItem lviItem in trapTargetsListView_.Items)
                {
                  // All three columns must match, so the same host with another port, such as 162
                  // and 10162, appears twice.
                  if (listing[0] == lviItem.SubItems[0].Text && listing[1] == lviItem.SubItems[1].Text && listing[2] == lviItem.SubItems[2].Text)
                  {
                    isDupe = true;
                    break;
                  }
                }
                if (!isDupe)
                {
                  ListViewItem lvItem = new ListViewItem(new string[] { listing[0], listing[1], listing[2] });
                  trapTargetsListView_.Items.Add(lvItem);
                }
              }
            }
            else
            {
              //Force an initial save of the trap targets when multiple devices are selected.
              this.formDirtyState_[(int)FormDirtyState.TrapTargets] = true;

              foreach (string[] listing in channel.TrapTargetsSetting)
              {
                ListViewItem lvItem = new ListViewItem(new string[] { listing[0], listing[1], listing[2] });
                trapTargetsListView_.Items.Add(lvItem);
              }
            }

            // The next device is compared with this one.
            lastChannel = channel;
          }
        }
        
        // Filling the fields fired TextChanged and CheckedChanged handlers that set PageNeedsSave
        // and the dirty flags; clearing it here undoes those marks so that loading alone is not
        // treated as an edit.
        this.PageNeedsSave = false;
      }
      else
      {
        // No device is selected: every field is disabled and blanked.
        snmpEnabledCheckBox_.Enabled          = false;
        snmpEnabledCheckBox_.Checked          = false;

        trapTargetsListView_.Enabled          = false;
        addButton_.Enabled                    = false;
        modifyButton_.Enabled                 = false;
        deleteButton_.Enabled                 = false;

        tt_addToolStripMenuItem_.Enabled      = false;
        tt_modifyToolStripMenuItem_.Enabled   = false;
        tt_deleteToolStripMenuItem_.Enabled   = false;

        communityReadTextBox_.Enabled         = false;
        communityReadTextBox_.Text            = "";

        communityWriteTextBox_.Enabled        = false;
        communityWriteTextBox_.Text           = "";

        sysContactTextBox_.Enabled            = false;
        sysContactTextBox_.Text               = "";

        useProjectContactCheckBox_.Enabled    = false;
        // Unchecking here reaches neither branch of the handler, because no device is selected.
        useProjectContactCheckBox_.Checked    = false;

        sysLocationTextBox_.Enabled           = false;
        sysLocationTextBox_.Text              = "";

        useProjectOwnerAddressCheckBox_.Enabled = false;
        useProjectOwnerAddressCheckBox_.Checked = false;

        sysNameTextBox_.Enabled               = false;
        sysNameTextBox_.Text                  = "";

        useRoomDeviceCheckBox_.Enabled        = false;
        useRoomDeviceCheckBox_.Checked        = false;

        // Clearing the rows also removes any selection, so Modify and Delete are refreshed through
        // the selection handler.
        trapTargetsListView_.Items.Clear();

        // The blanking above set PageNeedsSave through the change handlers, so it is cleared
        // again.
        this.PageNeedsSave = false;
      }        
    }

    /// <summary>
    /// Hides the warning and sets each field label back to a regular black font, undoing the marks
    /// made for conflicting strings.
    /// </summary>
    private void ResetPropertiesWarningLables()
    {
      this.ConflictWarningLabel = false;
      communityReadLabel_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      communityReadLabel_.ForeColor = System.Drawing.Color.Black;
      communityWriteLabel_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      communityWriteLabel_.ForeColor = System.Drawing.Color.Black;
      sysContactLabel_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      sysContactLabel_.ForeColor = System.Drawing.Color.Black;
      sysLocationLabel_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      sysLocationLabel_.ForeColor = System.Drawing.Color.Black;
      sysNameLabel_.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      sysNameLabel_.ForeColor = System.Drawing.Color.Black;
    }

    /// <summary>
    /// Sets the trap check box from the selected system variables; a single selection copies its
    /// flag, and several selections become Indeterminate on the first difference between
    /// neighbours.
    /// </summary>
    private void UpdateSystemVariablesControls()
    {
      this.ConflictWarningLabel = false;
      if (systemVariablesListView_.SelectedItems.Count > 0)
      {
        sv_trapEnabledCheckBox_.Enabled = true;
        sv_enableTrapToolStripMenuItem_.Enabled = true;
        sv_disableTrapToolStripMenuItem_.Enabled = true;

        if (systemVariablesListView_.SelectedItems.Count == 1)
        {
          Quasario.Client.Variable channel = systemVariablesListView_.SelectedItems[0].Tag as Quasario.Client.Variable;
          // Assigning Checked runs sv_trapEnabledCheckBox__CheckedChanged, but the value equals
          // the variable's own flag, so that handler changes nothing.
          sv_trapEnabledCheckBox_.Checked  = channel.EnableSNMPTrap;
        }
        else
        {
          Quasario.Client.Variable lastChannel = null;
          foreach (ListViewItem lvi in systemVariablesListView_.SelectedItems)
          {
            Quasario.Client.Variable channel = lvi.Tag as Quasario.Client.Variable;
            if (lvi.Selected && lastChannel != null)
            {
              if (lastChannel.EnableSNMPTrap != channel.EnableSNMPTrap)
              {
                // While Indeterminate, the check box handler writes nothing to any variable.
                sv_trapEnabledCheckBox_.CheckState = CheckState.Indeterminate;
                ConflictWarningLabel = true;
              }
            }
            lastChannel = channel;
          }
        }
      }
      else
      {
        sv_trapEnabledCheckBox_.Enabled = false;
        sv_trapEnabledCheckBox_.Checked = false;

        sv_enableTrapToolStripMenuItem_.Enabled = false;
        sv_disableTrapToolStripMenuItem_.Enabled = false;
      }
    }

    /// <summary>
    /// Does for the User Variables list exactly what UpdateSystemVariablesControls does for the
    /// system list.
    /// </summary>
    private void UpdateUserVariablesControls()
    {
      this.ConflictWarningLabel = false;
      if (userVariablesListView_.SelectedItems.Count > 0)
      {
        uv_trapEnabledCheckBox_.Enabled = true;
        uv_enableTrapToolStripMenuItem_.Enabled = true;
        uv_disableTrapToolStripMenuItem_.Enabled = true;

        if (userVariablesListView_.SelectedItems.Count == 1)
        {
          Quasario.Client.Variable channel = userVariablesListView_.SelectedItems[0].Tag as Quasario.Client.Variable;
          uv_trapEnabledCheckBox_.Checked  = channel.EnableSNMPTrap;
        }
        else
        {
          Quasario.Client.Variable lastChannel = null;
          foreach (ListViewItem lvi in userVariablesListView_.SelectedItems)
          {
            Quasario.Client.Variable channel = lvi.Tag as Quasario.Client.Variable;
            if (lvi.Selected && lastChannel != null)
            {
              if (lastChannel.EnableSNMPTrap != channel.EnableSNMPTrap)
              {
                uv_trapEnabledCheckBox_.CheckState = CheckState.Indeterminate;
                ConflictWarningLabel = true;
              }
            }
            lastChannel = channel;
          }
        }
      }
      else
      {
        uv_trapEnabledCheckBox_.Enabled = false;
        uv_trapEnabledCheckBox_.Checked = false;

        uv_enableTrapToolStripMenuItem_.Enabled = false;
        uv_disableTrapToolStripMenuItem_.Enabled = false;
      }
    }

    /// <summary>
    /// Opens the compiled help file in the application's startup folder at topic id "1".
    /// </summary>
    private void helpButton__Click(object sender, EventArgs e)
    {
      //Get the path to the Help File
      string chtFilename = System.IO.Path.Combine(Application.StartupPath, "ComposerPro.chm");

      // call the help viewer
      Help.ShowHelp(this, chtFilename, HelpNavigator.TopicId, "1");
    }

    /// <summary>
    /// Reloads first, because reloading raises change handlers that set PageNeedsSave; clearing it
    /// afterwards leaves Apply and Cancel disabled.
    /// </summary>
    private void cancelButton__Click(object sender, EventArgs e)
    {
      UpdateControls();
      this.PageNeedsSave = false;
    }

    /// <summary>
    /// Saves the current tab and then reloads it from source.
    /// </summary>
    private void applyButton__Click(object sender, EventArgs e)
    {
      SaveState(tabControl_.SelectedIndex);
      // SaveState leaves PageNeedsSave true when any save failed; it is read before reloading
      // because reloading the Properties tab ends by clearing it.
      bool saveFailed = this.PageNeedsSave;
      UpdateControls();
      // Restoring the flag after a failure keeps Apply enabled so the user can try again.
      if (saveFailed)
        this.PageNeedsSave = true;
    }

    /// <summary>
    /// Works on the tab index passed in, not on the selected tab, so DisplayLeavePrompt can save
    /// the tab being left after the selection has already moved.
    /// </summary>
    private void SaveState(int tabIndex)
    {
      switch (tabIndex)
      {
        case 0:
          SaveDeviceState();
          break;
        case 1:
          SaveSystemVariablesState();
          break;
        case 2:
          SaveUserVariablesState();
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Writes the form to every selected device and sends it, but only when PageNeedsSave is set;
    /// check boxes are written unless Indeterminate, text fields only when their dirty flag is
    /// raised, and the trap-target list only when it was edited.
    /// </summary>
    private void SaveDeviceState()
    {
      bool saveFailed = false;
      if (this.PageNeedsSave)
      {
        Cursor.Current = Cursors.WaitCursor;

        ListView lv = agent_.GetManagedDeviceListView();
        foreach (ListViewItem lvi in lv.Items)
        {
          // The whole device list is walked, and only selected rows are saved.
          if (lvi.Selected)
          {
            SNMPDevice channel = lvi.Tag as SNMPDevice;
            // The client device record supplies the room and name for sysName and the name shown
            // in the failure message.
            Quasario.Client.Device device = Quasario.Client.C4System.Instance.ItemManager.DeviceFromID(channel.DeviceId);

            // Check boxes are written only when not Indeterminate, so a conflicting flag keeps
            // each device's own value.
            if (snmpEnabledCheckBox_.CheckState != CheckState.Indeterminate)
              channel.EnabledSetting = snmpEnabledCheckBox_.Checked;

            if (this.formDirtyState_[(int)FormDirtyState.CommunityRead])
              channel.CommunityReadSetting = communityReadTextBox_.Text;

            if (this.formDirtyState_[(int)FormDirtyState.CommunityWrite])
              channel.CommunityWriteSetting = communityWriteTextBox_.Text;

            if (this.formDirtyState_[(int)FormDirtyState.SysContact])
              channel.SysContactSetting = sysContactTextBox_.Text;
            if (useProjectContactCheckBox_.CheckState != CheckState.Indeterminate)
              channel.UsePrimaryContactSetting = useProjectContactCheckBox_.Checked;

            if (this.formDirtyState_[(int)FormDirtyState.SysLocation])
              channel.SysLocationSetting = sysLocationTextBox_.Text;
            if (useProjectOwnerAddressCheckBox_.CheckState != CheckState.Indeterminate)
              channel.UseProjectOwnerAddressSetting = useProjectOwnerAddressCheckBox_.Checked;

            // With several devices and Use Room / Device checked, each device gets its own name
            // built here, e.g. room "Lobby" and name "Panel" give "Lobby / Panel"; with one device
            // the box already holds that text.
            if (agent_.ManagedDeviceListView.SelectedItems.Count > 1 && useRoomDeviceCheckBox_.CheckState == CheckState.Checked)
              channel.SysNameSetting = device.Room + " / " + device.Name;
            else if (this.formDirtyState_[(int)FormDirtyState.SysName])
              channel.SysNameSetting = sysNameTextBox_.Text;
            if (useRoomDeviceCheckBox_.CheckState != CheckState.Indeterminate)
              channel.UseRoomDeviceSetting = useRoomDeviceCheckBox_.Checked;

            // The device's list is replaced as a whole by the rows shown, so with several devices
            // every one of them receives the union built in UpdatePropertiesControls.
            if (this.formDirtyState_[(int)FormDirtyState.TrapTargets])
            {
              channel.TrapTargetsSetting.Clear();
              foreach (ListViewItem lviTT in trapTargetsListView_.Items)
                channel.TrapTargetsSetting.Add(new string[] { lviTT.SubItems[0].Text, lviTT.SubItems[1].Text, lviTT.SubItems[2].Text });
            }

            // A false return counts as a failed save for this device; the loop still goes on to
            // the remaining devices.
            if (agent_.SendDeviceSettings(channel))
            {
              Quasario.Client.Controller director = Quasario.Client.C4System.Instance.Controller;
              // The director's own device id; a match means this device is the master controller.
              int m_nDev = director.GetDirectorInfo().DevId;

              if (m_nDev == channel.DeviceId)
              {
                // The master controller needs a reboot for the change to take effect; answering No
                // leaves the reboot to the user.
                if (MessageBox.Show(this, "The master controller must be rebooted in order for the changes to take affect.\nReboot now?", "Reboot Controller",
                  MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                  agent_.SendRebootController(channel.DeviceId.ToString());
                }
              }
              else
              {
                // For other devices the master agent is stopped, and after a one-second pause on
                // the UI thread it is started again only if SNMP is still enabled.
                agent_.SendStopMasterAgent(channel.DeviceId.ToString());
                if (channel.EnabledSetting) // Don't start it back up if it was shutdown
                {
                  System.Threading.Thread.Sleep(1000);
                  agent_.SendStartMasterAgent(channel.DeviceId.ToString());
                }
              }
            }
            else
            {
              saveFailed = true;
              MessageBox.Show(this, "Device '" + device.Name + "' failed to save settings!",
                "Save Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
          }
        }

        // Restores the cursor set at the start of the save.
        Cursor.Current = Cursors.Default;
      }
      // False after a full success or when nothing needed saving; true if any device failed, which
      // keeps Apply enabled.
      this.PageNeedsSave = saveFailed;
    }

    /// <summary>
    /// Sends the trap flag of every row in the list, not only the changed or selected ones, so N
    /// variables mean N calls; it does not check PageNeedsSave.
    /// </summary>
    private void SaveSystemVariablesState()
    {
      Cursor.Current = Cursors.WaitCursor;
      bool saveFailed = false;

      foreach (ListViewItem lvi in systemVariablesListView_.Items)
      {
        Quasario.Client.Variable channel = lvi.Tag as Quasario.Client.Variable;
        // The call returns a string, and only the exact value "Fail" counts as a failure.
        string result = Quasario.Client.C4System.Instance.VariableManager.SetSNMPNotification(channel.DeviceID, channel.VariableID, channel.EnableSNMPTrap);
        if (result == "Fail")
        {
          saveFailed = true;
          MessageBox.Show(this, "System variable '" + channel.Name + "' failed to save settings!",
            "Save Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }

      Cursor.Current = Cursors.Default;
      this.PageNeedsSave = saveFailed;
    }

    /// <summary>
    /// Same as SaveSystemVariablesState, applied to the User Variables list.
    /// </summary>
    private void SaveUserVariablesState()
    {
      Cursor.Current = Cursors.WaitCursor;
      bool saveFailed = false;

      foreach (ListViewItem lvi in userVariablesListView_.Items)
      {
        Quasario.Client.Variable channel = lvi.Tag as Quasario.Client.Variable;
        string result = Quasario.Client.C4System.Instance.VariableManager.SetSNMPNotification(channel.DeviceID, channel.VariableID, channel.EnableSNMPTrap);
        if (result == "Fail")
        {
          saveFailed = true;
          MessageBox.Show(this, "User variable '" + channel.Name + "' failed to save settings!",
            "Save Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }

      Cursor.Current = Cursors.Default;
      this.PageNeedsSave = saveFailed;
    }

    private void addButton__Click(object sender, EventArgs e)
    {
      // The Add button and the Add menu item share AddTrapTarget.
      AddTrapTarget();
    }

    private void tt_addToolStripMenuItem__Click(object sender, EventArgs e)
    {
      AddTrapTarget();
    }
    
    /// <summary>
    /// Shows the target dialog modally and shows it again after each duplicate warning, until the
    /// user enters a new host or leaves with anything other than OK.
    /// </summary>
    private void AddTrapTarget()
    {
      TrapTargetForm addTrapTarget = new TrapTargetForm( this.agent_ );
      addTrapTarget.Location = new Point( 250, 150 );
      addTrapTarget.Text = "Add Trap Target";
      addTrapTarget.AcceptButton = addTrapTarget.okButton_;

      bool isDupe;
      do
      {
        isDupe = false;
        DialogResult dr = addTrapTarget.ShowDialog();

        if (dr == DialogResult.OK)
        {
          // Only the host column is compared, through CheckDuplicate.
          if (this.CheckDuplicate(addTrapTarget.Target))
            isDupe = true;

          if (!isDupe)
          {
            ListViewItem lvItem = new ListViewItem( new string[] {addTrapTarget.Target, addTrapTarget.Community, addTrapTarget.Port} );
            trapTargetsListView_.Items.Add( lvItem );
            this.PageNeedsSave = true;
            // The page is marked and the trap-target flag is raised, so a save replaces each
            // device's whole target list.
            this.formDirtyState_[(int)FormDirtyState.TrapTargets] = true;
          }
        }
      } while (isDupe);

      // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
      addTrapTarget.Dispose();
    }

    /// <summary>
    /// Returns true and warns at the first unselected row whose host equals newItem; selected rows
    /// are skipped so that a modify may keep the host of the row being edited.
    /// </summary>
    private bool CheckDuplicate(string newItem)
    {
      foreach (ListViewItem lvi in trapTargetsListView_.Items)
      {
        if (!lvi.Selected && lvi.Text == newItem)
        {
          MessageBox.Show(this, "Target '" + newItem + "' already exists!", "Duplicate Trap Target", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return true;
        }
      }
      return false;
    }

    private void modifyButton__Click(object sender, EventArgs e)
    {
      // The Modify button, a double-click and the Modify menu item all run ModifyTrapTarget.
      ModifyTrapTarget();
    }

    private void trapTargetsListView__MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      ModifyTrapTarget();
    }

    private void tt_modifyToolStripMenuItem__Click(object sender, EventArgs e)
    {
      ModifyTrapTarget();
    }

    /// <summary>
    /// Edits the first selected row: its values are loaded into the dialog, and on OK with no
    /// duplicate the row is removed and a new row is added, which the list's sorter puts in place.
    /// </summary>
    private void ModifyTrapTarget()
    {
      TrapTargetForm modifyTrapTarget = new TrapTargetForm( this.agent_ );
      modifyTrapTarget.Location = new Point( 250, 150 );
      modifyTrapTarget.Text = "Modify Trap Target";
      modifyTrapTarget.AcceptButton = modifyTrapTarget.okButton_;

      bool isDupe;
      do
      {
        isDupe = false;
        // If no row is selected, as with a double-click on empty space, no dialog is shown.
        foreach (ListViewItem lvi in trapTargetsListView_.Items)
        {
          if (lvi.Selected)
          {
            modifyTrapTarget.Target     = lvi.SubItems[0].Text;
            modifyTrapTarget.Community  = lvi.SubItems[1].Text;
            modifyTrapTarget.Port       = lvi.SubItems[2].Text;
            DialogResult dr = modifyTrapTarget.ShowDialog();

            if (dr == DialogResult.OK)
            {
              if (this.CheckDuplicate(modifyTrapTarget.Target))
                isDupe = true;

              if (!isDupe)
              {
                this.trapTargetsListView_.Items.Remove( lvi );
                ListViewItem lvItem = new ListViewItem( new string[] {modifyTrapTarget.Target, modifyTrapTarget.Community, modifyTrapTarget.Port} );
                this.trapTargetsListView_.Items.Add( lvItem );
                this.PageNeedsSave = true;
                this.formDirtyState_[(int)FormDirtyState.TrapTargets] = true;
              }
            }
            // Leaving the foreach right after the row may have been removed avoids stepping
            // through the collection after it changed; the do loop runs again only after a
            // duplicate warning.
            break;
          }
        }
      } while (isDupe);

      modifyTrapTarget.Dispose();
    }

    private void deleteButton__Click(object sender, EventArgs e)
    {
      DeleteTrapTarget();
    }

    private void tt_deleteToolStripMenuItem__Click(object sender, EventArgs e)
    {
      DeleteTrapTarget();
    }

    /// <summary>
    /// Asks once: with one selected row the question names its host, with several it is generic and
    /// its answer is reused for each later selected row.
    /// </summary>
    private void DeleteTrapTarget()
    {
      string msg = "";
      string title = "";
      bool isInPlural = false;
      DialogResult dr = DialogResult.No;
      foreach (ListViewItem lvi in trapTargetsListView_.Items)
      {
        if (lvi.Selected)
        {
          if (trapTargetsListView_.SelectedItems.Count == 1)
          {
            msg = "Delete '" + lvi.Text + "'?";
            title = "Delete Trap Target";
          }
          else if (!isInPlural)
          {
            msg = "Delete Selected Trap Targets?";
            title = "Delete Multiple Trap Targets";
          }

          if (!isInPlural)
          {
            if (trapTargetsListView_.SelectedItems.Count > 1)
            {
              // After the first prompt with several rows selected, isInPlural suppresses further
              // prompts, and the rest of the rows use the same answer in dr.
              isInPlural = true;
            }
            dr = MessageBox.Show(this, msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
          }
          if (dr == DialogResult.Yes)
          {
            this.trapTargetsListView_.Items.Remove(lvi);
            this.PageNeedsSave = true;
            this.formDirtyState_[(int)FormDirtyState.TrapTargets] = true;
          }
        }
      }
    }

    private void trapTargetsListView__ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
      // Modify needs exactly one selected row, while Delete works on any number of them.
      modifyButton_.Enabled = trapTargetsListView_.SelectedItems.Count == 1;
      deleteButton_.Enabled = trapTargetsListView_.SelectedItems.Count > 0;

      this.tt_modifyToolStripMenuItem_.Enabled = trapTargetsListView_.SelectedItems.Count == 1;
      this.tt_deleteToolStripMenuItem_.Enabled = trapTargetsListView_.SelectedItems.Count > 0;
    }

    /// <summary>
    /// The order matters: the prompt about the tab being left runs first, then the new tab is
    /// loaded, and only then is lastTabIndex_ updated.
    /// </summary>
    private void tabControl__SelectedIndexChanged(object sender, EventArgs e)
    {
      DisplayLeavePrompt();
      BuildVariableList();
      lastTabIndex_ = tabControl_.SelectedIndex;
    }

    /// <summary>
    /// For Properties, navigation is turned on and the tab is reloaded; for a variable tab,
    /// navigation is turned off and the list is rebuilt from the variable manager with its check
    /// box cleared.
    /// </summary>
    private void BuildVariableList()
    {
      if (tabControl_.SelectedIndex == 0)
      {
        agent_.EnableNavigationControls();
        UpdateControls();
      }
      else
      {
        Cursor.Current = Cursors.WaitCursor;
        this.ConflictWarningLabel = false;

        agent_.DisbleNavigationControls();

        if (tabControl_.SelectedIndex == 1)
        {
          systemVariablesListView_.Items.Clear();
          sv_trapEnabledCheckBox_.Enabled = false;
          sv_trapEnabledCheckBox_.Checked = false;
        }
        if (tabControl_.SelectedIndex == 2)
        {
          userVariablesListView_.Items.Clear();
          uv_trapEnabledCheckBox_.Enabled = false;
          uv_trapEnabledCheckBox_.Checked = false;
        }

        // The argument is true only on the User Variables tab, choosing user rather than system
        // variables.
        List<Quasario.Client.Variable> uList = Quasario.Client.C4System.Instance.VariableManager.GetVariables(tabControl_.SelectedIndex == 2);
        foreach (Quasario.Client.Variable u in uList)
        {
          // On the System Variables tab, variables whose DeviceID is 100001 are left out.
          if (!(tabControl_.SelectedIndex == 1 && u.DeviceID == 100001))
          {
            // Five columns in header order; the last shows EnableSNMPTrap as "True" or "False",
            // the text that the check box handlers later overwrite.
            ListViewItem lv = new ListViewItem( new string[] {u.Name, u.DeviceName, u.Value, u.Description, u.EnableSNMPTrap.ToString()} );
            lv.Tag = u;
            switch (tabControl_.SelectedIndex)
            {
              case 1:
                this.systemVariablesListView_.Items.Add( lv );
                break;
              case 2:
                this.userVariablesListView_.Items.Add( lv );
                break;
              default:
                break;
            }
          }
        }

        Cursor.Current = Cursors.Default;
      }
    }

    private void snmpEnabledCheckBox__CheckedChanged(object sender, EventArgs e)
    {
      // The enabled flag has no dirty flag; SaveDeviceState writes it whenever the box is not
      // Indeterminate.
      PageNeedsSave = true;
    }

    private void communityReadTextBox__TextChanged(object sender, EventArgs e)
    {
      PageNeedsSave = true;
      // Raises the flag so that the Read community string is written to every selected device on
      // save.
      formDirtyState_[(int)FormDirtyState.CommunityRead] = true;
    }

    private void communityWriteTextBox__TextChanged(object sender, EventArgs e)
    {
      PageNeedsSave = true;
      formDirtyState_[(int)FormDirtyState.CommunityWrite] = true;
    }

    private void sysContactTextBox__TextChanged(object sender, EventArgs e)
    {
      PageNeedsSave = true;
      formDirtyState_[(int)FormDirtyState.SysContact] = true;
    }

    /// <summary>
    /// Checked: the contact box is filled from refreshed project info and locked. Unchecked: one
    /// device reloads its stored contact, several devices get an empty, editable box with the flag
    /// raised, so a save writes that text, blank unless typed, to each of them.
    /// </summary>
    private void useProjectContactCheckBox__CheckedChanged(object sender, EventArgs e)
    {
      if (useProjectContactCheckBox_.Checked)
      {
        sysContactTextBox_.Enabled = false;
        agent_.InitProjectInfo();
        // Setting Text runs sysContactTextBox__TextChanged, which raises the SysContact flag, so
        // the dealer contact is what gets saved.
        sysContactTextBox_.Text = agent_.DealerPrimaryContact;
      }
      else
      {
        if (agent_.ManagedDeviceListView.SelectedItems.Count == 1)
        {
          sysContactTextBox_.Enabled = true;
          SNMPDevice channel = agent_.ManagedDeviceListView.SelectedItems[0].Tag as SNMPDevice;
          sysContactTextBox_.Text = channel.SysContactSetting;
        }
        else if (agent_.ManagedDeviceListView.SelectedItems.Count > 1)
        {
          this.formDirtyState_[(int)FormDirtyState.SysContact] = true;
          sysContactTextBox_.Enabled = true;
          sysContactTextBox_.Clear();
        }
      }
      PageNeedsSave = true;
    }

    private void sysLocationTextBox__TextChanged(object sender, EventArgs e)
    {
      PageNeedsSave = true;
      formDirtyState_[(int)FormDirtyState.SysLocation] = true;
    }

    /// <summary>
    /// Same logic as the contact check box, using the system owner address for sysLocation.
    /// </summary>
    private void useProjectOwnerAddressCheckBox__CheckedChanged(object sender, EventArgs e)
    {
      if (useProjectOwnerAddressCheckBox_.Checked)
      {
        sysLocationTextBox_.Enabled = false;
        agent_.InitProjectInfo();
        sysLocationTextBox_.Text = agent_.SystemOwnerAddress;
      }
      else
      {
        if (agent_.ManagedDeviceListView.SelectedItems.Count == 1)
        {
          sysLocationTextBox_.Enabled = true;
          SNMPDevice channel = agent_.ManagedDeviceListView.SelectedItems[0].Tag as SNMPDevice;
          sysLocationTextBox_.Text = channel.SysLocationSetting;
        }
        else if (agent_.ManagedDeviceListView.SelectedItems.Count > 1)
        {
          this.formDirtyState_[(int)FormDirtyState.SysLocation] = true;
          sysLocationTextBox_.Enabled = true;
          sysLocationTextBox_.Clear();
        }
      }
      PageNeedsSave = true;
    }

    private void sysNameTextBox__TextChanged(object sender, EventArgs e)
    {
      PageNeedsSave = true;
      formDirtyState_[(int)FormDirtyState.SysName] = true;
    }

    /// <summary>
    /// Checked with one device shows "Room / Name" and locks the box; with several devices the box
    /// is cleared, because SaveDeviceState builds each device's own name. Unchecked reloads the
    /// stored name for one device, or clears the box for several.
    /// </summary>
    private void useRoomDeviceCheckBox__CheckedChanged(object sender, EventArgs e)
    {
      if (useRoomDeviceCheckBox_.Checked)
      {
        sysNameTextBox_.Enabled = false;
        SNMPDevice channel = agent_.ManagedDeviceListView.SelectedItems[0].Tag as SNMPDevice;
        Quasario.Client.Device device = Quasario.Client.C4System.Instance.ItemManager.DeviceFromID(channel.DeviceId);
        if (agent_.ManagedDeviceListView.SelectedItems.Count == 1)
          sysNameTextBox_.Text = device.Room + " / " + device.Name;
        else
          sysNameTextBox_.Clear();
      }
      else
      {
        if (agent_.ManagedDeviceListView.SelectedItems.Count == 1)
        {
          sysNameTextBox_.Enabled = true;
          SNMPDevice channel = agent_.ManagedDeviceListView.SelectedItems[0].Tag as SNMPDevice;
          sysNameTextBox_.Text = channel.SysNameSetting;
        }
        else if (agent_.ManagedDeviceListView.SelectedItems.Count > 1)
        {
          sysNameTextBox_.Enabled = true;
          sysNameTextBox_.Clear();
        }
      }
      PageNeedsSave = true;
    }

    /// <summary>
    /// Clicking the current sort column toggles the order, and a new column starts ascending; the
    /// comparison follows the column: IP for host, string for community, integer for port.
    /// </summary>
    private void trapTargetsListView__ColumnClick(object sender, ColumnClickEventArgs e)
    {
      Cursor.Current = Cursors.WaitCursor;
      if (e.Column != sortColumn_)
      {
        sortColumn_ = e.Column;
        trapTargetsListView_.Sorting = SortOrder.Ascending;
      }
      else
      {
        // Determine sort order based on whether the 
        // ListView is already sorted on this column.
        if (trapTargetsListView_.Sorting == SortOrder.Ascending)
          trapTargetsListView_.Sorting = SortOrder.Descending;
        else
          trapTargetsListView_.Sorting = SortOrder.Ascending;
      }

      switch (sortColumn_)
      {
        case 0:
          // Assigning ListViewItemSorter re-sorts the list right away.
          trapTargetsListView_.ListViewItemSorter = new ListViewItemComparer(e.Column, trapTargetsListView_.Sorting, SortType.IP);
          break;
        case 1:
          trapTargetsListView_.ListViewItemSorter = new ListViewItemComparer(e.Column, trapTargetsListView_.Sorting, SortType.String);
          break;
        case 2:
          trapTargetsListView_.ListViewItemSorter = new ListViewItemComparer(e.Column, trapTargetsListView_.Sorting, SortType.Int);
          break;
      }

      Cursor.Current = Cursors.Default;
    }

    private void panelContainer__Leave(object sender, EventArgs e)
    {
      // Focus leaving the panel raises the same save question as a tab change.
      this.DisplayLeavePrompt();
    }

    /// <summary>
    /// When changes are pending, asks whether to save the tab in lastTabIndex_; Yes saves it, and
    /// No drops the pending state without reloading the form.
    /// </summary>
    private void DisplayLeavePrompt()
    {
      if (this.PageNeedsSave)
      {
        // Leave also fires when focus moves to Apply, Cancel or Help; skipping the prompt then
        // lets those buttons handle the pending changes themselves.
        bool isSnmpButton = false;
        foreach (Control ctrl in snmpConfigurationGradientPanel2_.Controls)
        {
          if (ctrl.Focused)
          {
            isSnmpButton = true;
            break;
          }
        }
        if (!isSnmpButton)
        {
          // Defaults to No, so an index outside 0 to 2 simply clears the pending state.
          DialogResult drAns = DialogResult.No;

          switch (lastTabIndex_)
          {
            case 0:
              drAns = MessageBox.Show(this, "SNMP device has been modified.  Do you wish to save the current changes?", "Save Device State", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
              break;
            case 1:
              drAns = MessageBox.Show(this, "System variable has been modified.  Do you wish to save the current changes?", "Save System Variable State", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
              break;
            case 2:
              drAns = MessageBox.Show(this, "User variable has been modified.  Do you wish to save the current changes?", "Save User Variable State", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
              break;
            default:
              break;
          }

          if (drAns == DialogResult.Yes)
          {
            this.SaveState(lastTabIndex_);
          }
          else
          {
            this.PageNeedsSave = false;
          }
        }
      }
    }

    private void systemVariablesListView__ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
      // Every selection change refreshes the trap check box and the menu items.
      this.UpdateSystemVariablesControls();
    }

    private void systemVariablesListView__ColumnClick(object sender, ColumnClickEventArgs e)
    {
      Cursor.Current = Cursors.WaitCursor;
      if (e.Column != sortColumn_)
      {
        sortColumn_ = e.Column;
        systemVariablesListView_.Sorting = SortOrder.Ascending;
      }
      else
      {
        // Determine sort order based on whether the 
        // ListView is already sorted on this column.
        if (systemVariablesListView_.Sorting == SortOrder.Ascending)
          systemVariablesListView_.Sorting = SortOrder.Descending;
        else
          systemVariablesListView_.Sorting = SortOrder.Ascending;
      }

      // No sort type is given here, unlike the trap-target list.
      systemVariablesListView_.ListViewItemSorter = new ListViewItemComparer(e.Column, systemVariablesListView_.Sorting);
      Cursor.Current = Cursors.Default;
    }

    /// <summary>
    /// Writes the box's state into each selected Variable whose flag differs and updates its Trap
    /// Enabled text; nothing is sent until Apply, and an Indeterminate box writes nothing.
    /// </summary>
    private void sv_trapEnabledCheckBox__CheckedChanged(object sender, EventArgs e)
    {
      foreach(ListViewItem lvi in systemVariablesListView_.SelectedItems)
      {
        Quasario.Client.Variable channel = lvi.Tag as Quasario.Client.Variable;
        if (channel.EnableSNMPTrap != sv_trapEnabledCheckBox_.Checked && sv_trapEnabledCheckBox_.CheckState != CheckState.Indeterminate)
        {
          channel.EnableSNMPTrap = sv_trapEnabledCheckBox_.Checked;
          lvi.SubItems[4].Text   = sv_trapEnabledCheckBox_.Checked.ToString();
          PageNeedsSave = true;
        }
      }
    }

    /// <summary>
    /// From Indeterminate, Checked already reads true, so the box is first forced to Unchecked; the
    /// next assignment then changes the state and the handler writes true to each selected
    /// variable.
    /// </summary>
    private void sv_enableTrapToolStripMenuItem__Click(object sender, EventArgs e)
    {
      if (sv_trapEnabledCheckBox_.CheckState == CheckState.Indeterminate)
        sv_trapEnabledCheckBox_.Checked = false;

      sv_trapEnabledCheckBox_.Checked = true;
    }

    private void sv_disableTrapToolStripMenuItem__Click(object sender, EventArgs e)
    {
      if (sv_trapEnabledCheckBox_.CheckState == CheckState.Indeterminate)
        sv_trapEnabledCheckBox_.Checked = true;

      // Moving to Unchecked runs the handler, which writes false to each selected variable that
      // differs.
      sv_trapEnabledCheckBox_.Checked = false;
    }

    private void userVariablesListView__SelectedIndexChanged(object sender, EventArgs e)
    {
      // This list refreshes on SelectedIndexChanged rather than ItemSelectionChanged, with the
      // same effect on the controls.
      this.UpdateUserVariablesControls();
    }

    private void userVariablesListView__ColumnClick(object sender, ColumnClickEventArgs e)
    {
      Cursor.Current = Cursors.WaitCursor;
      if (e.Column != sortColumn_)
      {
        sortColumn_ = e.Column;
        userVariablesListView_.Sorting = SortOrder.Ascending;
      }
      else
      {
        // Determine sort order based on whether the 
        // ListView is already sorted on this column.
        if (userVariablesListView_.Sorting == SortOrder.Ascending)
          userVariablesListView_.Sorting = SortOrder.Descending;
        else
          userVariablesListView_.Sorting = SortOrder.Ascending;
      }

      // Sorts the user list with the same toggling rule as the system list.
      userVariablesListView_.ListViewItemSorter = new ListViewItemComparer(e.Column, userVariablesListView_.Sorting);
      Cursor.Current = Cursors.Default;
    }

    /// <summary>
    /// Same as the system-variable handler, applied to the selected user variables.
    /// </summary>
    private void uv_trapEnabledCheckBox__CheckedChanged(object sender, EventArgs e)
    {
      foreach(ListViewItem lvi in userVariablesListView_.SelectedItems)
      {
        Quasario.Client.Variable channel = lvi.Tag as Quasario.Client.Variable;
        if (channel.EnableSNMPTrap != uv_trapEnabledCheckBox_.Checked && uv_trapEnabledCheckBox_.CheckState != CheckState.Indeterminate)
        {
          channel.EnableSNMPTrap = uv_trapEnabledCheckBox_.Checked;
          lvi.SubItems[4].Text   = uv_trapEnabledCheckBox_.Checked.ToString();
          PageNeedsSave = true;
        }
      }
    }

    private void uv_enableTrapToolStripMenuItem__Click(object sender, EventArgs e)
    {
      // Same Indeterminate handling as the system Enable Trap item.
      if (uv_trapEnabledCheckBox_.CheckState == CheckState.Indeterminate)
        uv_trapEnabledCheckBox_.Checked = false;

      uv_trapEnabledCheckBox_.Checked = true;
    }

    private void uv_disableTrapToolStripMenuItem__Click(object sender, EventArgs e)
    {
      if (uv_trapEnabledCheckBox_.CheckState == CheckState.Indeterminate)
        uv_trapEnabledCheckBox_.Checked = true;

      // Unchecking runs the handler, which writes false to each selected user variable that
      // differs.
      uv_trapEnabledCheckBox_.Checked = false;
    }
    #endregion Event handlers

    #endregion Methods
  }
}
