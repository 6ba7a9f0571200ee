/*
 * Hosts a settings user control with three tabs: intercom device properties with group membership,
 * SIP proxy configuration (domains, routes, ACLs, users, registrations) and optional services. All
 * data comes from and goes back through the Agent passed to the constructor. The constructor
 * subscribes to the agent's change events, and Dispose removes those subscriptions. Each handler
 * marshals to the UI thread and then rebuilds the affected list. Two separate dirty flags are
 * kept: PageNeedsSave for device properties and the popup timeout, and m_isDirty for group
 * membership edits. Each list remembers its selected row by index so that a rebuild can reselect
 * it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Quasario.Designer.Controls;
using TabControl = System.Windows.Forms.TabControl;
using TabPage = System.Windows.Forms.TabPage;

namespace calvilio
{
	public class ViewControl : UserControl
	{
		/// <summary>
		/// Holds designer-created components, if any; Dispose releases it only when it is non-null.
		/// </summary>
		private Container components;
		private readonly Agent m_agent;
		/// <summary>
		/// One IntercomSettings control per device shown in panel_devices, in the same order as the
		/// controls were added.
		/// </summary>
		private ArrayList m_intercomSettingList;
		/// <summary>
		/// Device ids in display order; AddControls appends to it and buttonChangeOrder_Click
		/// refills it before sending the order to the agent.
		/// </summary>
		private ArrayList m_intercomDeviceOrder;
		private Panel panelContainer;
		private ArrayList m_listDevs;
		/// <summary>
		/// Backing field for PageNeedsSave, which also drives the Apply and Cancel device buttons.
		/// </summary>
		private bool m_pageNeedsSave;
		/// <summary>
		/// The group currently shown in the in-group and not-in-group lists; UpdateGroupFormData
		/// sets it only when a non-null group is passed.
		/// </summary>
		private IntercomGroup m_group;
		private TabControl tabCtrlCategorySettings;
		private TabPage tabIntercomDevices;
		private TabPage tabSIPProxy;
		private GradientPanel m_subHeader;
		private Button buttonCancelDeviceProperties;
		private FlowLayoutPanel panel_devices;
		private GradientPanel gradientPanel1;
		private NumericUpDown numericUpDown_popupTimeout;
		private Label label1;
		private Button buttonApplyChanges;
		private Button buttonChangeOrder;
		private Button m_okButton;
		private Button m_cancelButton;
		private Button button_remove;
		private Button button_add;
		private ListView m_inGroupList;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private ListView m_notInGroupList;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private GradientPanel gradientPanel2;
		private GradientPanel gradientPanel4;
		private Button btnEditRoute;
		private ListView lstVwRoutes;
		private ColumnHeader colURI;
		private ColumnHeader colMethod;
		private ColumnHeader colEvent;
		private ColumnHeader colDestination;
		private ColumnHeader colOrder;
		private Button btnAddRoute;
		private Button btnDeleteRoute;
		/// <summary>
		/// Set when group membership is edited by Add or Remove, and cleared by SaveState,
		/// UpdateGroupFormData or the group Cancel button.
		/// </summary>
		private bool m_isDirty;
		private ListView lstVwDomains;
		private ColumnHeader colDomain;
		private ColumnHeader colTLS;
		private ListView lstVwUsers;
		private ColumnHeader colUserName;
		private ColumnHeader colName;
		private GradientPanel gradientPanel3;
		private ColumnHeader colEMail;
		private ListView lstVwRegistrations;
		private ColumnHeader colAor;
		private ColumnHeader colContact;
		private ColumnHeader colInstId;
		private GradientPanel gradientPanel5;
		private ColumnHeader colRegId;
		private ColumnHeader colExpires;
		private Button btnRefreshRegistrations;
		private StatusBar m_statusBar;
		private StatusBarPanel ipStatusBarPanel;
		private StatusBarPanel leftStatusBarPanel;
		private TabPage tabServices;
		private Button btnDeleteService;
		private Button btnAddService;
		private ListView lstVwServices;
		private ColumnHeader columnHeader5;
		private ColumnHeader columnHeader6;
		private ColumnHeader columnHeader7;
		private ColumnHeader columnHeader8;
		private Button btnEditService;
		private GradientPanel gradientPanel6;
		private Button btnDeleteDomain;
		private Button btnAddDomain;
		private Button btnEditDomain;
		private Button btnDeleteAcl;
		private Button btnAddAcl;
		private ListView lstVwAcls;
		private ColumnHeader columnHeader9;
		private ColumnHeader columnHeader10;
		private GradientPanel gradientPanel7;
		private ColumnHeader columnHeader11;
		private StatusBarPanel httpStatusBarPanel;
		/// <summary>
		/// Remembered selected row index for the routes list, or -1 when nothing is selected; the
		/// next rebuild reselects it.
		/// </summary>
		private int m_selectedRouteIndex;
		private int m_selectedDomainIndex;
		private int m_selectedAclIndex;
		private int m_selectedServiceIndex;

		/// <summary>
		/// Unsubscribes from the same seven agent events that the constructor subscribed to, so the
		/// agent holds no delegates to a disposed control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_agent.OnDeviceChanged -= new DeviceChanged(OnDeviceChanged);
				m_agent.OnDeviceRemoved -= new DeviceRemoved(OnDeviceRemoved);
				m_agent.OnRouteChanged -= new RouteChanged(OnRouteChanged);
				m_agent.OnDomainChanged -= new DomainChanged(OnDomainChanged);
				m_agent.OnAclChanged -= new AclChanged(OnAclChanged);
				m_agent.OnSipProxyUpdate -= new SipProxyUpdate(OnSipProxyUpdate);
				m_agent.OnServiceChanged -= new ServiceChanged(OnServiceChanged);
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the three tabs and their controls. The popup timeout spinner accepts 10 to 120
		/// and starts at 20, and changing its text or clicking it marks the page as needing a save.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelContainer = new Panel();
			this.tabCtrlCategorySettings = new TabControl();
			this.tabIntercomDevices = new TabPage();
			this.buttonChangeOrder = new Button();
			this.buttonCancelDeviceProperties = new Button();
			this.panel_devices = new FlowLayoutPanel();
			this.gradientPanel1 = new GradientPanel();
			this.numericUpDown_popupTimeout = new NumericUpDown();
			this.label1 = new Label();
			this.buttonApplyChanges = new Button();
			this.m_okButton = new Button();
			this.m_cancelButton = new Button();
			this.button_remove = new Button();
			this.button_add = new Button();
			this.m_inGroupList = new ListView();
			this.columnHeader3 = new ColumnHeader();
			this.columnHeader4 = new ColumnHeader();
			this.m_notInGroupList = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.columnHeader2 = new ColumnHeader();
			this.m_subHeader = new GradientPanel();
			this.tabSIPProxy = new TabPage();
			this.btnDeleteAcl = new Button();
			this.btnAddAcl = new Button();
			this.lstVwAcls = new ListView();
			this.columnHeader9 = new ColumnHeader();
			this.columnHeader10 = new ColumnHeader();
			this.columnHeader11 = new ColumnHeader();
			this.gradientPanel7 = new GradientPanel();
			this.btnDeleteDomain = new Button();
			this.btnAddDomain = new Button();
			this.btnEditDomain = new Button();
			this.m_statusBar = new StatusBar();
			this.leftStatusBarPanel = new StatusBarPanel();
			this.ipStatusBarPanel = new StatusBarPanel();
			this.httpStatusBarPanel = new StatusBarPanel();
			this.lstVwRegistrations = new ListView();
			this.colAor = new ColumnHeader();
			this.colContact = new ColumnHeader();
			this.colInstId = new ColumnHeader();
			this.colRegId = new ColumnHeader();
			this.colExpires = new ColumnHeader();
			this.gradientPanel5 = new GradientPanel();
			this.btnRefreshRegistrations = new Button();
			this.lstVwUsers = new ListView();
			this.colUserName = new ColumnHeader();
			this.colName = new ColumnHeader();
			this.colEMail = new ColumnHeader();
			this.gradientPanel3 = new GradientPanel();
			this.lstVwDomains = new ListView();
			this.colDomain = new ColumnHeader();
			this.colTLS = new ColumnHeader();
			this.btnDeleteRoute = new Button();
			this.btnAddRoute = new Button();
			this.lstVwRoutes = new ListView();
			this.colURI = new ColumnHeader();
			this.colMethod = new ColumnHeader();
			this.colEvent = new ColumnHeader();
			this.colDestination = new ColumnHeader();
			this.colOrder = new ColumnHeader();
			this.btnEditRoute = new Button();
			this.gradientPanel4 = new GradientPanel();
			this.gradientPanel2 = new GradientPanel();
			this.tabServices = new TabPage();
			this.btnDeleteService = new Button();
			this.btnAddService = new Button();
			this.lstVwServices = new ListView();
			this.columnHeader5 = new ColumnHeader();
			this.columnHeader6 = new ColumnHeader();
			this.columnHeader7 = new ColumnHeader();
			this.columnHeader8 = new ColumnHeader();
			this.btnEditService = new Button();
			this.gradientPanel6 = new GradientPanel();
			this.panelContainer.SuspendLayout();
			this.tabCtrlCategorySettings.SuspendLayout();
			this.tabIntercomDevices.SuspendLayout();
			((ISupportInitialize)(this.numericUpDown_popupTimeout)).BeginInit();
			this.tabSIPProxy.SuspendLayout();
			((ISupportInitialize)(this.leftStatusBarPanel)).BeginInit();
			((ISupportInitialize)(this.ipStatusBarPanel)).BeginInit();
			((ISupportInitialize)(this.httpStatusBarPanel)).BeginInit();
			this.gradientPanel5.SuspendLayout();
			this.tabServices.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelContainer
			// 
			this.panelContainer.AutoScroll = true;
			this.panelContainer.Controls.Add(this.tabCtrlCategorySettings);
			this.panelContainer.Dock = DockStyle.Fill;
			this.panelContainer.Location = new Point(0, 0);
			this.panelContainer.MinimumSize = new Size(600, 600);
			this.panelContainer.Name = "panelContainer";
			this.panelContainer.Size = new Size(800, 701);
			this.panelContainer.TabIndex = 20;
			this.panelContainer.Click += new EventHandler(this.panelContainer_Click);
			// 
			// tabCtrlCategorySettings
			// 
			this.tabCtrlCategorySettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tabCtrlCategorySettings.Controls.Add(this.tabIntercomDevices);
			this.tabCtrlCategorySettings.Controls.Add(this.tabSIPProxy);
			this.tabCtrlCategorySettings.Controls.Add(this.tabServices);
			this.tabCtrlCategorySettings.Location = new Point(0, 3);
			this.tabCtrlCategorySettings.Name = "tabCtrlCategorySettings";
			this.tabCtrlCategorySettings.SelectedIndex = 0;
			this.tabCtrlCategorySettings.Size = new Size(800, 698);
			this.tabCtrlCategorySettings.TabIndex = 32;
			this.tabCtrlCategorySettings.SelectedIndexChanged += new EventHandler(this.lstVwDomains_SelectedIndexChanged);
			// 
			// tabIntercomDevices
			// 
			this.tabIntercomDevices.Controls.Add(this.buttonChangeOrder);
			this.tabIntercomDevices.Controls.Add(this.buttonCancelDeviceProperties);
			this.tabIntercomDevices.Controls.Add(this.panel_devices);
			this.tabIntercomDevices.Controls.Add(this.gradientPanel1);
			this.tabIntercomDevices.Controls.Add(this.numericUpDown_popupTimeout);
			this.tabIntercomDevices.Controls.Add(this.label1);
			this.tabIntercomDevices.Controls.Add(this.buttonApplyChanges);
			this.tabIntercomDevices.Controls.Add(this.m_okButton);
			this.tabIntercomDevices.Controls.Add(this.m_cancelButton);
			this.tabIntercomDevices.Controls.Add(this.button_remove);
			this.tabIntercomDevices.Controls.Add(this.button_add);
			this.tabIntercomDevices.Controls.Add(this.m_inGroupList);
			this.tabIntercomDevices.Controls.Add(this.m_notInGroupList);
			this.tabIntercomDevices.Controls.Add(this.m_subHeader);
			this.tabIntercomDevices.Location = new Point(4, 22);
			this.tabIntercomDevices.Name = "tabIntercomDevices";
			this.tabIntercomDevices.Padding = new Padding(3);
			this.tabIntercomDevices.Size = new Size(792, 672);
			this.tabIntercomDevices.TabIndex = 0;
			this.tabIntercomDevices.Text = "Intercom Devices";
			this.tabIntercomDevices.UseVisualStyleBackColor = true;
			// 
			// buttonChangeOrder
			// 
			this.buttonChangeOrder.FlatStyle = FlatStyle.System;
			this.buttonChangeOrder.Location = new Point(279, 288);
			this.buttonChangeOrder.Name = "buttonChangeOrder";
			this.buttonChangeOrder.Size = new Size(118, 27);
			this.buttonChangeOrder.TabIndex = 38;
			this.buttonChangeOrder.Text = "Change Order";
			this.buttonChangeOrder.Click += new EventHandler(this.buttonChangeOrder_Click);
			// 
			// buttonCancelDeviceProperties
			// 
			this.buttonCancelDeviceProperties.DialogResult = DialogResult.Cancel;
			this.buttonCancelDeviceProperties.FlatStyle = FlatStyle.System;
			this.buttonCancelDeviceProperties.Location = new Point(141, 288);
			this.buttonCancelDeviceProperties.Name = "buttonCancelDeviceProperties";
			this.buttonCancelDeviceProperties.Size = new Size(118, 27);
			this.buttonCancelDeviceProperties.TabIndex = 37;
			this.buttonCancelDeviceProperties.Text = "Cancel";
			this.buttonCancelDeviceProperties.Click += new EventHandler(this.buttonCancelDeviceProperties_Click);
			// 
			// panel_devices
			// 
			this.panel_devices.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panel_devices.AutoScroll = true;
			this.panel_devices.Location = new Point(1, 318);
			this.panel_devices.Name = "panel_devices";
			this.panel_devices.Size = new Size(788, 348);
			this.panel_devices.TabIndex = 36;
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.gradientPanel1.HasBottomBorder = true;
			this.gradientPanel1.HasTopBorder = false;
			this.gradientPanel1.Location = new Point(2, 257);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.PanelType = default(GradientPanelType);
			this.gradientPanel1.Size = new Size(789, 23);
			this.gradientPanel1.TabIndex = 33;
			this.gradientPanel1.Text = "Intercom Device Properties";
			// 
			// numericUpDown_popupTimeout
			// 
			this.numericUpDown_popupTimeout.Location = new Point(555, 293);
			this.numericUpDown_popupTimeout.Maximum = new decimal(new int[] { 120, 0, 0, 0 });
			this.numericUpDown_popupTimeout.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
			this.numericUpDown_popupTimeout.Name = "numericUpDown_popupTimeout";
			this.numericUpDown_popupTimeout.Size = new Size(80, 20);
			this.numericUpDown_popupTimeout.TabIndex = 35;
			this.numericUpDown_popupTimeout.TextAlign = HorizontalAlignment.Center;
			this.numericUpDown_popupTimeout.Value = new decimal(new int[] { 20, 0, 0, 0 });
			this.numericUpDown_popupTimeout.TextChanged += new EventHandler(this.numericUpDown_popupTimeout_ValueChanged);
			this.numericUpDown_popupTimeout.Click += new EventHandler(this.numericUpDown_popupTimeout_ValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = Color.Transparent;
			this.label1.Location = new Point(418, 289);
			this.label1.Name = "label1";
			this.label1.Size = new Size(121, 26);
			this.label1.TabIndex = 34;
			this.label1.Text = "Manual Answer Timeout\r\n         (10 seconds min)";
			// 
			// buttonApplyChanges
			// 
			this.buttonApplyChanges.BackColor = Color.White;
			this.buttonApplyChanges.Enabled = false;
			this.buttonApplyChanges.FlatStyle = FlatStyle.System;
			this.buttonApplyChanges.Location = new Point(16, 288);
			this.buttonApplyChanges.Name = "buttonApplyChanges";
			this.buttonApplyChanges.Size = new Size(118, 27);
			this.buttonApplyChanges.TabIndex = 32;
			this.buttonApplyChanges.Text = "Apply Changes";
			this.buttonApplyChanges.UseVisualStyleBackColor = false;
			this.buttonApplyChanges.Click += new EventHandler(this.buttonSave_Click);
			// 
			// m_okButton
			// 
			this.m_okButton.DialogResult = DialogResult.OK;
			this.m_okButton.Enabled = false;
			this.m_okButton.FlatStyle = FlatStyle.System;
			this.m_okButton.Location = new Point(291, 182);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new Size(75, 23);
			this.m_okButton.TabIndex = 30;
			this.m_okButton.Text = "OK";
			this.m_okButton.Click += new EventHandler(this.m_okButton_Click);
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.DialogResult = DialogResult.Cancel;
			this.m_cancelButton.Enabled = false;
			this.m_cancelButton.FlatStyle = FlatStyle.System;
			this.m_cancelButton.Location = new Point(291, 214);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new Size(75, 23);
			this.m_cancelButton.TabIndex = 31;
			this.m_cancelButton.Text = "Cancel";
			this.m_cancelButton.Click += new EventHandler(this.m_cancelButton_Click);
			// 
			// button_remove
			// 
			this.button_remove.FlatStyle = FlatStyle.System;
			this.button_remove.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.button_remove.Location = new Point(291, 99);
			this.button_remove.Name = "button_remove";
			this.button_remove.Size = new Size(75, 23);
			this.button_remove.TabIndex = 29;
			this.button_remove.Text = "<< Remove";
			this.button_remove.Click += new EventHandler(this.RemoveButton_Click);
			// 
			// button_add
			// 
			this.button_add.FlatStyle = FlatStyle.System;
			this.button_add.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.button_add.Location = new Point(291, 65);
			this.button_add.Name = "button_add";
			this.button_add.Size = new Size(75, 23);
			this.button_add.TabIndex = 28;
			this.button_add.Text = "Add >>";
			this.button_add.Click += new EventHandler(this.AddButton_Click);
			// 
			// m_inGroupList
			// 
			this.m_inGroupList.Alignment = ListViewAlignment.Left;
			this.m_inGroupList.Columns.AddRange(new ColumnHeader[] {
				this.columnHeader3,
				this.columnHeader4});
			this.m_inGroupList.FullRowSelect = true;
			this.m_inGroupList.HideSelection = false;
			this.m_inGroupList.Location = new Point(395, 43);
			this.m_inGroupList.Name = "m_inGroupList";
			this.m_inGroupList.Size = new Size(240, 196);
			this.m_inGroupList.TabIndex = 26;
			this.m_inGroupList.UseCompatibleStateImageBehavior = false;
			this.m_inGroupList.View = View.Details;
			this.m_inGroupList.SelectedIndexChanged += new EventHandler(this.m_inGroupList_SelectedIndexChanged);
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Devices in Group";
			this.columnHeader3.Width = 125;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Location";
			this.columnHeader4.Width = 100;
			// 
			// m_notInGroupList
			// 
			this.m_notInGroupList.Columns.AddRange(new ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2});
			this.m_notInGroupList.FullRowSelect = true;
			this.m_notInGroupList.HideSelection = false;
			this.m_notInGroupList.Location = new Point(19, 43);
			this.m_notInGroupList.Name = "m_notInGroupList";
			this.m_notInGroupList.Size = new Size(240, 196);
			this.m_notInGroupList.TabIndex = 22;
			this.m_notInGroupList.UseCompatibleStateImageBehavior = false;
			this.m_notInGroupList.View = View.Details;
			this.m_notInGroupList.SelectedIndexChanged += new EventHandler(this.m_notInGroupList_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Available Devices";
			this.columnHeader1.Width = 125;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Location";
			this.columnHeader2.Width = 100;
			// 
			// m_subHeader
			// 
			this.m_subHeader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.m_subHeader.HasBottomBorder = true;
			this.m_subHeader.HasTopBorder = false;
			this.m_subHeader.Location = new Point(2, 2);
			this.m_subHeader.Name = "m_subHeader";
			this.m_subHeader.PanelType = default(GradientPanelType);
			this.m_subHeader.Size = new Size(789, 23);
			this.m_subHeader.TabIndex = 20;
			this.m_subHeader.Text = "Group Properties";
			// 
			// tabSIPProxy
			// 
			this.tabSIPProxy.Controls.Add(this.btnDeleteAcl);
			this.tabSIPProxy.Controls.Add(this.btnAddAcl);
			this.tabSIPProxy.Controls.Add(this.lstVwAcls);
			this.tabSIPProxy.Controls.Add(this.gradientPanel7);
			this.tabSIPProxy.Controls.Add(this.btnDeleteDomain);
			this.tabSIPProxy.Controls.Add(this.btnAddDomain);
			this.tabSIPProxy.Controls.Add(this.btnEditDomain);
			this.tabSIPProxy.Controls.Add(this.m_statusBar);
			this.tabSIPProxy.Controls.Add(this.lstVwRegistrations);
			this.tabSIPProxy.Controls.Add(this.gradientPanel5);
			this.tabSIPProxy.Controls.Add(this.lstVwUsers);
			this.tabSIPProxy.Controls.Add(this.gradientPanel3);
			this.tabSIPProxy.Controls.Add(this.lstVwDomains);
			this.tabSIPProxy.Controls.Add(this.btnDeleteRoute);
			this.tabSIPProxy.Controls.Add(this.btnAddRoute);
			this.tabSIPProxy.Controls.Add(this.lstVwRoutes);
			this.tabSIPProxy.Controls.Add(this.btnEditRoute);
			this.tabSIPProxy.Controls.Add(this.gradientPanel4);
			this.tabSIPProxy.Controls.Add(this.gradientPanel2);
			this.tabSIPProxy.Location = new Point(4, 22);
			this.tabSIPProxy.Name = "tabSIPProxy";
			this.tabSIPProxy.Padding = new Padding(3);
			this.tabSIPProxy.Size = new Size(792, 672);
			this.tabSIPProxy.TabIndex = 1;
			this.tabSIPProxy.Text = "SIP Proxy";
			this.tabSIPProxy.UseVisualStyleBackColor = true;
			// 
			// btnDeleteAcl
			// 
			this.btnDeleteAcl.Location = new Point(96, 290);
			this.btnDeleteAcl.Name = "btnDeleteAcl";
			this.btnDeleteAcl.Size = new Size(69, 23);
			this.btnDeleteAcl.TabIndex = 45;
			this.btnDeleteAcl.Text = "Delete";
			this.btnDeleteAcl.UseVisualStyleBackColor = true;
			this.btnDeleteAcl.Click += new EventHandler(this.btnDeleteAcl_Click);
			// 
			// btnAddAcl
			// 
			this.btnAddAcl.Location = new Point(7, 290);
			this.btnAddAcl.Name = "btnAddAcl";
			this.btnAddAcl.Size = new Size(69, 23);
			this.btnAddAcl.TabIndex = 44;
			this.btnAddAcl.Text = "Add";
			this.btnAddAcl.UseVisualStyleBackColor = true;
			this.btnAddAcl.Click += new EventHandler(this.btnAddAcl_Click);
			// 
			// lstVwAcls
			// 
			this.lstVwAcls.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lstVwAcls.Columns.AddRange(new ColumnHeader[] {
				this.columnHeader9,
				this.columnHeader10,
				this.columnHeader11});
			this.lstVwAcls.FullRowSelect = true;
			this.lstVwAcls.GridLines = true;
			this.lstVwAcls.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.lstVwAcls.Location = new Point(7, 319);
			this.lstVwAcls.MultiSelect = false;
			this.lstVwAcls.Name = "lstVwAcls";
			this.lstVwAcls.Size = new Size(779, 65);
			this.lstVwAcls.TabIndex = 42;
			this.lstVwAcls.UseCompatibleStateImageBehavior = false;
			this.lstVwAcls.View = View.Details;
			this.lstVwAcls.SelectedIndexChanged += new EventHandler(this.lstVwAcls_SelectedIndexChanged);
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Host Address or Peer Name";
			this.columnHeader9.Width = 250;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "Port";
			this.columnHeader10.Width = 100;
			// 
			// columnHeader11
			// 
			this.columnHeader11.Text = "Transport";
			this.columnHeader11.Width = 150;
			// 
			// gradientPanel7
			// 
			this.gradientPanel7.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.gradientPanel7.HasBottomBorder = true;
			this.gradientPanel7.HasTopBorder = false;
			this.gradientPanel7.Location = new Point(2, 261);
			this.gradientPanel7.Name = "gradientPanel7";
			this.gradientPanel7.PanelType = default(GradientPanelType);
			this.gradientPanel7.Size = new Size(789, 23);
			this.gradientPanel7.TabIndex = 41;
			this.gradientPanel7.Text = "ACL";
			// 
			// btnDeleteDomain
			// 
			this.btnDeleteDomain.Location = new Point(187, 31);
			this.btnDeleteDomain.Name = "btnDeleteDomain";
			this.btnDeleteDomain.Size = new Size(69, 23);
			this.btnDeleteDomain.TabIndex = 40;
			this.btnDeleteDomain.Text = "Delete";
			this.btnDeleteDomain.UseVisualStyleBackColor = true;
			this.btnDeleteDomain.Click += new EventHandler(this.btnDeleteDomain_Click);
			// 
			// btnAddDomain
			// 
			this.btnAddDomain.Location = new Point(7, 31);
			this.btnAddDomain.Name = "btnAddDomain";
			this.btnAddDomain.Size = new Size(69, 23);
			this.btnAddDomain.TabIndex = 39;
			this.btnAddDomain.Text = "Add";
			this.btnAddDomain.UseVisualStyleBackColor = true;
			this.btnAddDomain.Click += new EventHandler(this.btnEditDomain_Click);
			// 
			// btnEditDomain
			// 
			this.btnEditDomain.Location = new Point(96, 31);
			this.btnEditDomain.Name = "btnEditDomain";
			this.btnEditDomain.Size = new Size(69, 23);
			this.btnEditDomain.TabIndex = 38;
			this.btnEditDomain.Text = "Edit";
			this.btnEditDomain.UseVisualStyleBackColor = true;
			this.btnEditDomain.Click += new EventHandler(this.btnEditDomain_Click);
			// 
			// m_statusBar
			// 
			this.m_statusBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.m_statusBar.Dock = DockStyle.None;
			this.m_statusBar.Location = new Point(0, 647);
			this.m_statusBar.Margin = new Padding(0);
			this.m_statusBar.Name = "m_statusBar";
			this.m_statusBar.Panels.AddRange(new StatusBarPanel[] {
				this.leftStatusBarPanel,
				this.ipStatusBarPanel,
				this.httpStatusBarPanel});
			this.m_statusBar.ShowPanels = true;
			this.m_statusBar.Size = new Size(792, 22);
			this.m_statusBar.SizingGrip = false;
			this.m_statusBar.TabIndex = 37;
			// 
			// leftStatusBarPanel
			// 
			this.leftStatusBarPanel.BorderStyle = StatusBarPanelBorderStyle.None;
			this.leftStatusBarPanel.MinWidth = 6;
			this.leftStatusBarPanel.Name = "leftStatusBarPanel";
			this.leftStatusBarPanel.Width = 6;
			// 
			// ipStatusBarPanel
			// 
			this.ipStatusBarPanel.Name = "ipStatusBarPanel";
			this.ipStatusBarPanel.Text = "Unknown";
			this.ipStatusBarPanel.Width = 350;
			// 
			// httpStatusBarPanel
			// 
			this.httpStatusBarPanel.MinWidth = 100;
			this.httpStatusBarPanel.Name = "httpStatusBarPanel";
			this.httpStatusBarPanel.Text = "Success";
			this.httpStatusBarPanel.Width = 400;
			// 
			// lstVwRegistrations
			// 
			this.lstVwRegistrations.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lstVwRegistrations.Columns.AddRange(new ColumnHeader[] {
				this.colAor,
				this.colContact,
				this.colInstId,
				this.colRegId,
				this.colExpires});
			this.lstVwRegistrations.FullRowSelect = true;
			this.lstVwRegistrations.GridLines = true;
			this.lstVwRegistrations.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.lstVwRegistrations.Location = new Point(7, 550);
			this.lstVwRegistrations.MultiSelect = false;
			this.lstVwRegistrations.Name = "lstVwRegistrations";
			this.lstVwRegistrations.Size = new Size(779, 95);
			this.lstVwRegistrations.TabIndex = 36;
			this.lstVwRegistrations.UseCompatibleStateImageBehavior = false;
			this.lstVwRegistrations.View = View.Details;
			// 
			// colAor
			// 
			this.colAor.Text = "AOR";
			this.colAor.Width = 200;
			// 
			// colContact
			// 
			this.colContact.Text = "Contact";
			this.colContact.Width = 250;
			// 
			// colInstId
			// 
			this.colInstId.Text = "Instance ID";
			this.colInstId.Width = 100;
			// 
			// colRegId
			// 
			this.colRegId.Text = "Reg ID";
			this.colRegId.Width = 100;
			// 
			// colExpires
			// 
			this.colExpires.Text = "Expires In (sec)";
			this.colExpires.Width = 120;
			// 
			// gradientPanel5
			// 
			this.gradientPanel5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.gradientPanel5.Controls.Add(this.btnRefreshRegistrations);
			this.gradientPanel5.HasBottomBorder = true;
			this.gradientPanel5.HasTopBorder = false;
			this.gradientPanel5.Location = new Point(2, 521);
			this.gradientPanel5.Name = "gradientPanel5";
			this.gradientPanel5.PanelType = default(GradientPanelType);
			this.gradientPanel5.Size = new Size(789, 23);
			this.gradientPanel5.TabIndex = 35;
			this.gradientPanel5.Text = "Registrations";
			// 
			// btnRefreshRegistrations
			// 
			this.btnRefreshRegistrations.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnRefreshRegistrations.Location = new Point(700, 1);
			this.btnRefreshRegistrations.Name = "btnRefreshRegistrations";
			this.btnRefreshRegistrations.Size = new Size(75, 20);
			this.btnRefreshRegistrations.TabIndex = 0;
			this.btnRefreshRegistrations.Text = "Refresh";
			this.btnRefreshRegistrations.UseVisualStyleBackColor = true;
			this.btnRefreshRegistrations.Click += new EventHandler(this.btnRefreshRegistrations_Click);
			// 
			// lstVwUsers
			// 
			this.lstVwUsers.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lstVwUsers.Columns.AddRange(new ColumnHeader[] {
				this.colUserName,
				this.colName,
				this.colEMail});
			this.lstVwUsers.FullRowSelect = true;
			this.lstVwUsers.GridLines = true;
			this.lstVwUsers.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.lstVwUsers.Location = new Point(7, 420);
			this.lstVwUsers.MultiSelect = false;
			this.lstVwUsers.Name = "lstVwUsers";
			this.lstVwUsers.Size = new Size(779, 95);
			this.lstVwUsers.TabIndex = 34;
			this.lstVwUsers.UseCompatibleStateImageBehavior = false;
			this.lstVwUsers.View = View.Details;
			// 
			// colUserName
			// 
			this.colUserName.Text = "user@domain";
			this.colUserName.Width = 200;
			// 
			// colName
			// 
			this.colName.Text = "Name";
			this.colName.Width = 200;
			// 
			// colEMail
			// 
			this.colEMail.Text = "E-Mail";
			this.colEMail.Width = 200;
			// 
			// gradientPanel3
			// 
			this.gradientPanel3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.gradientPanel3.HasBottomBorder = true;
			this.gradientPanel3.HasTopBorder = false;
			this.gradientPanel3.Location = new Point(2, 390);
			this.gradientPanel3.Name = "gradientPanel3";
			this.gradientPanel3.PanelType = default(GradientPanelType);
			this.gradientPanel3.Size = new Size(789, 23);
			this.gradientPanel3.TabIndex = 33;
			this.gradientPanel3.Text = "Users";
			// 
			// lstVwDomains
			// 
			this.lstVwDomains.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lstVwDomains.Columns.AddRange(new ColumnHeader[] {
				this.colDomain,
				this.colTLS});
			this.lstVwDomains.FullRowSelect = true;
			this.lstVwDomains.GridLines = true;
			this.lstVwDomains.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.lstVwDomains.Location = new Point(7, 60);
			this.lstVwDomains.MultiSelect = false;
			this.lstVwDomains.Name = "lstVwDomains";
			this.lstVwDomains.Size = new Size(779, 65);
			this.lstVwDomains.TabIndex = 30;
			this.lstVwDomains.UseCompatibleStateImageBehavior = false;
			this.lstVwDomains.View = View.Details;
			this.lstVwDomains.SelectedIndexChanged += new EventHandler(this.lstVwDomains_SelectedIndexChanged);
			// 
			// colDomain
			// 
			this.colDomain.Text = "Domain";
			this.colDomain.Width = 200;
			// 
			// colTLS
			// 
			this.colTLS.Text = "TLS Port";
			this.colTLS.Width = 100;
			// 
			// btnDeleteRoute
			// 
			this.btnDeleteRoute.Location = new Point(187, 161);
			this.btnDeleteRoute.Name = "btnDeleteRoute";
			this.btnDeleteRoute.Size = new Size(69, 23);
			this.btnDeleteRoute.TabIndex = 28;
			this.btnDeleteRoute.Text = "Delete";
			this.btnDeleteRoute.UseVisualStyleBackColor = true;
			this.btnDeleteRoute.Click += new EventHandler(this.btnDeleteRoute_Click);
			// 
			// btnAddRoute
			// 
			this.btnAddRoute.Location = new Point(7, 161);
			this.btnAddRoute.Name = "btnAddRoute";
			this.btnAddRoute.Size = new Size(69, 23);
			this.btnAddRoute.TabIndex = 27;
			this.btnAddRoute.Text = "Add";
			this.btnAddRoute.UseVisualStyleBackColor = true;
			this.btnAddRoute.Click += new EventHandler(this.btnEditRoute_Click);
			// 
			// lstVwRoutes
			// 
			this.lstVwRoutes.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lstVwRoutes.Columns.AddRange(new ColumnHeader[] {
				this.colURI,
				this.colMethod,
				this.colEvent,
				this.colDestination,
				this.colOrder});
			this.lstVwRoutes.FullRowSelect = true;
			this.lstVwRoutes.GridLines = true;
			this.lstVwRoutes.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.lstVwRoutes.Location = new Point(7, 190);
			this.lstVwRoutes.MultiSelect = false;
			this.lstVwRoutes.Name = "lstVwRoutes";
			this.lstVwRoutes.Size = new Size(779, 65);
			this.lstVwRoutes.TabIndex = 26;
			this.lstVwRoutes.UseCompatibleStateImageBehavior = false;
			this.lstVwRoutes.View = View.Details;
			this.lstVwRoutes.SelectedIndexChanged += new EventHandler(this.lstVwRoutes_SelectedIndexChanged);
			// 
			// colURI
			// 
			this.colURI.Text = "URI";
			this.colURI.Width = 200;
			// 
			// colMethod
			// 
			this.colMethod.Text = "Method";
			this.colMethod.Width = 100;
			// 
			// colEvent
			// 
			this.colEvent.Text = "Event";
			this.colEvent.Width = 100;
			// 
			// colDestination
			// 
			this.colDestination.Text = "Destination";
			this.colDestination.Width = 200;
			// 
			// colOrder
			// 
			this.colOrder.Text = "Order";
			// 
			// btnEditRoute
			// 
			this.btnEditRoute.Location = new Point(96, 161);
			this.btnEditRoute.Name = "btnEditRoute";
			this.btnEditRoute.Size = new Size(69, 23);
			this.btnEditRoute.TabIndex = 25;
			this.btnEditRoute.Text = "Edit";
			this.btnEditRoute.UseVisualStyleBackColor = true;
			this.btnEditRoute.Click += new EventHandler(this.btnEditRoute_Click);
			// 
			// gradientPanel4
			// 
			this.gradientPanel4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.gradientPanel4.HasBottomBorder = true;
			this.gradientPanel4.HasTopBorder = false;
			this.gradientPanel4.Location = new Point(2, 131);
			this.gradientPanel4.Name = "gradientPanel4";
			this.gradientPanel4.PanelType = default(GradientPanelType);
			this.gradientPanel4.Size = new Size(789, 23);
			this.gradientPanel4.TabIndex = 23;
			this.gradientPanel4.Text = "Routes";
			// 
			// gradientPanel2
			// 
			this.gradientPanel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.gradientPanel2.HasBottomBorder = true;
			this.gradientPanel2.HasTopBorder = false;
			this.gradientPanel2.Location = new Point(2, 2);
			this.gradientPanel2.Name = "gradientPanel2";
			this.gradientPanel2.PanelType = default(GradientPanelType);
			this.gradientPanel2.Size = new Size(789, 23);
			this.gradientPanel2.TabIndex = 21;
			this.gradientPanel2.Text = "Configure";
			// 
			// tabServices
			// 
			this.tabServices.Controls.Add(this.btnDeleteService);
			this.tabServices.Controls.Add(this.btnAddService);
			this.tabServices.Controls.Add(this.lstVwServices);
			this.tabServices.Controls.Add(this.btnEditService);
			this.tabServices.Controls.Add(this.gradientPanel6);
			this.tabServices.Location = new Point(4, 22);
			this.tabServices.Name = "tabServices";
			this.tabServices.Padding = new Padding(3);
			this.tabServices.Size = new Size(792, 672);
			this.tabServices.TabIndex = 2;
			this.tabServices.Text = "Services";
			this.tabServices.UseVisualStyleBackColor = true;
			// 
			// btnDeleteService
			// 
			this.btnDeleteService.Location = new Point(187, 31);
			this.btnDeleteService.Name = "btnDeleteService";
			this.btnDeleteService.Size = new Size(69, 23);
			this.btnDeleteService.TabIndex = 33;
			this.btnDeleteService.Text = "Delete";
			this.btnDeleteService.UseVisualStyleBackColor = true;
			this.btnDeleteService.Click += new EventHandler(this.btnDeleteService_Click);
			// 
			// btnAddService
			// 
			this.btnAddService.Location = new Point(7, 31);
			this.btnAddService.Name = "btnAddService";
			this.btnAddService.Size = new Size(69, 23);
			this.btnAddService.TabIndex = 32;
			this.btnAddService.Text = "Add";
			this.btnAddService.UseVisualStyleBackColor = true;
			this.btnAddService.Click += new EventHandler(this.btnEditService_Click);
			// 
			// lstVwServices
			// 
			this.lstVwServices.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lstVwServices.Columns.AddRange(new ColumnHeader[] {
				this.columnHeader5,
				this.columnHeader6,
				this.columnHeader7,
				this.columnHeader8});
			this.lstVwServices.FullRowSelect = true;
			this.lstVwServices.GridLines = true;
			this.lstVwServices.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.lstVwServices.Location = new Point(7, 60);
			this.lstVwServices.MultiSelect = false;
			this.lstVwServices.Name = "lstVwServices";
			this.lstVwServices.Size = new Size(779, 600);
			this.lstVwServices.TabIndex = 31;
			this.lstVwServices.UseCompatibleStateImageBehavior = false;
			this.lstVwServices.View = View.Details;
			this.lstVwServices.SelectedIndexChanged += new EventHandler(this.lstVwServices_SelectedIndexChanged);
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Name";
			this.columnHeader5.Width = 200;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Host";
			this.columnHeader6.Width = 200;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Username";
			this.columnHeader7.Width = 150;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "Password";
			this.columnHeader8.Width = 150;
			// 
			// btnEditService
			// 
			this.btnEditService.Location = new Point(96, 31);
			this.btnEditService.Name = "btnEditService";
			this.btnEditService.Size = new Size(69, 23);
			this.btnEditService.TabIndex = 30;
			this.btnEditService.Text = "Edit";
			this.btnEditService.UseVisualStyleBackColor = true;
			this.btnEditService.Click += new EventHandler(this.btnEditService_Click);
			// 
			// gradientPanel6
			// 
			this.gradientPanel6.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.gradientPanel6.HasBottomBorder = true;
			this.gradientPanel6.HasTopBorder = false;
			this.gradientPanel6.Location = new Point(2, 2);
			this.gradientPanel6.Name = "gradientPanel6";
			this.gradientPanel6.PanelType = default(GradientPanelType);
			this.gradientPanel6.Size = new Size(789, 23);
			this.gradientPanel6.TabIndex = 29;
			this.gradientPanel6.Text = "Services";
			// 
			// ViewControl
			// 
			this.BackColor = Color.White;
			this.Controls.Add(this.panelContainer);
			this.Name = "ViewControl";
			this.Size = new Size(800, 701);
			this.Load += new EventHandler(this.ViewControl_Load);
			this.panelContainer.ResumeLayout(false);
			this.tabCtrlCategorySettings.ResumeLayout(false);
			this.tabIntercomDevices.ResumeLayout(false);
			this.tabIntercomDevices.PerformLayout();
			((ISupportInitialize)(this.numericUpDown_popupTimeout)).EndInit();
			this.tabSIPProxy.ResumeLayout(false);
			((ISupportInitialize)(this.leftStatusBarPanel)).EndInit();
			((ISupportInitialize)(this.ipStatusBarPanel)).EndInit();
			((ISupportInitialize)(this.httpStatusBarPanel)).EndInit();
			this.gradientPanel5.ResumeLayout(false);
			this.tabServices.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Double buffering with AllPaintingInWmPaint reduces flicker when the control is resized
		/// and redrawn.
		/// </summary>
		public ViewControl(Agent agent)
		{
			m_agent = agent;
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			// The controls must exist before the Services tab can be removed and before any agent
			// event can reach a handler that touches them.
			InitializeComponent();
			// The relative path is resolved against the process's current directory, so the
			// Services tab is hidden unless that marker file is found there.
			if (!File.Exists("ShowServicesTab.txt"))
			{
				tabCtrlCategorySettings.Controls.Remove(tabServices);
			}
			m_intercomSettingList = new ArrayList();
			m_intercomDeviceOrder = new ArrayList();
			// Agent events may arrive on other threads; each handler checks InvokeRequired and
			// re-enters itself on the UI thread.
			m_agent.OnDeviceChanged += new DeviceChanged(OnDeviceChanged);
			m_agent.OnDeviceRemoved += new DeviceRemoved(OnDeviceRemoved);
			m_agent.OnRouteChanged += new RouteChanged(OnRouteChanged);
			m_agent.OnDomainChanged += new DomainChanged(OnDomainChanged);
			m_agent.OnAclChanged += new AclChanged(OnAclChanged);
			m_agent.OnSipProxyUpdate += new SipProxyUpdate(OnSipProxyUpdate);
			m_agent.OnServiceChanged += new ServiceChanged(OnServiceChanged);
		}

		/// <summary>
		/// Rebuilds every view from the agent's current data when the control loads. The device
		/// controls are rebuilt, and each list's remembered selection is reset to -1 before its
		/// list is built. The Update*Buttons calls come after the builds because they depend on the
		/// rebuilt item counts.
		/// </summary>
		private void ViewControl_Load(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			m_listDevs = m_agent.Devices;
			m_intercomSettingList.Clear();
			m_intercomDeviceOrder.Clear();
			// Iterates over a copy of the collection, because disposing a child control removes it
			// from its parent's Controls and would change the collection being enumerated.
			foreach (Control control in new ArrayList(panel_devices.Controls))
			{
				control.Dispose();
			}
			panel_devices.Controls.Clear();
			if (m_agent.GetPopupTimeout() < 5)
			{
				numericUpDown_popupTimeout.Value = numericUpDown_popupTimeout.Minimum;
			}
			AddControls(m_listDevs);
			UpdateSipProxyIP();
			m_selectedRouteIndex = -1;
			BuildRouteList();
			UpdateRouteButtons();
			m_selectedDomainIndex = -1;
			BuildDomainList();
			UpdateDomainButtons();
			m_selectedAclIndex = -1;
			BuildAclList();
			UpdateAclButtons();
			BuildUserList();
			BuildRegistrationList();
			m_selectedServiceIndex = -1;
			BuildServiceList();
			UpdateServiceButtons();
			// Setting Value raises TextChanged, which marks the page dirty. PageNeedsSave must
			// therefore be reset after this line, not before it.
			// Kept within the control's range: 0 means the driver gave no timeout.
			numericUpDown_popupTimeout.Value = Math.Max(numericUpDown_popupTimeout.Minimum, Math.Min(numericUpDown_popupTimeout.Maximum, (decimal)m_agent.GetPopupTimeout()));
			PageNeedsSave = false;
			Cursor.Current = Cursors.Default;
		}

		private void panelContainer_Click(object sender, EventArgs e)
		{
			panelContainer.Focus();
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			// The spinner's decimal value is converted to int; the spinner's range keeps it
			// between 10 and 120.
			m_agent.SendPopupTimeout(Convert.ToInt32(numericUpDown_popupTimeout.Value));
			foreach (IntercomSettings settings in m_intercomSettingList)
			{
				// Only device controls flagged as changed are sent. A control whose send fails
				// keeps its ControlNeedsSave flag, and a message box names that device.
				if (settings.ControlNeedsSave)
				{
					if (m_agent.SendDeviceSettings(settings.GetState()))
					{
						settings.ControlNeedsSave = false;
					}
					else
					{
						MessageBox.Show(this, "Device '" + settings.deviceName + "' failed to save settings!", "Save Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}
			// The page flag is cleared after the loop, whatever the individual results were.
			PageNeedsSave = false;
		}

		/// <summary>
		/// Setting this also enables or disables the Apply Changes and device Cancel buttons, so
		/// the buttons always match the flag.
		/// </summary>
		public bool PageNeedsSave
		{
			get
			{
				return m_pageNeedsSave;
			}
			set
			{
				m_pageNeedsSave = value;
				buttonApplyChanges.Enabled = value;
				buttonCancelDeviceProperties.Enabled = value;
			}
		}

		/// <summary>
		/// Invoke blocks the agent's thread until the UI thread has run the update.
		/// </summary>
		public void OnDeviceChanged()
		{
			if (InvokeRequired)
			{
				Invoke(new DeviceChanged(OnDeviceChanged));
				return;
			}
			UpdateIntercomControls();
		}

		/// <summary>
		/// Compares every settings control with the agent's current device list by id and drops the
		/// first one that has no matching device.
		/// </summary>
		public void OnDeviceRemoved()
		{
			if (InvokeRequired)
			{
				Invoke(new DeviceRemoved(OnDeviceRemoved));
				return;
			}
			panel_devices.SuspendLayout();
			m_listDevs = m_agent.Devices;
			// The break after a removal ends the enumeration straight after the list is modified.
			// At most one settings control is removed per call.
			foreach (IntercomSettings settings in m_intercomSettingList)
			{
				bool found = false;
				foreach (IntercomDevice device in m_listDevs)
				{
					if (settings.deviceId == device.m_idDevice)
					{
						found = true;
						break;
					}
				}
				if (!found)
				{
					m_intercomSettingList.Remove(settings);
					panel_devices.Controls.Remove(settings);
					settings.Dispose();
					break;
				}
			}
			panel_devices.ResumeLayout();
			// The user and registration lists are rebuilt as well, since they are fetched fresh
			// from the agent.
			BuildUserList();
			BuildRegistrationList();
			PageNeedsSave = false;
		}

		/// <summary>
		/// Updates existing device controls in place, adds a control for any device not yet shown,
		/// and leaves controls for missing devices alone. It is also used by the device Cancel
		/// button to discard unsaved edits.
		/// </summary>
		private void UpdateIntercomControls()
		{
			Cursor.Current = Cursors.WaitCursor;
			m_listDevs = m_agent.Devices;
			// Kept within the control's range: 0 means the driver gave no timeout.
			numericUpDown_popupTimeout.Value = Math.Max(numericUpDown_popupTimeout.Minimum, Math.Min(numericUpDown_popupTimeout.Maximum, (decimal)m_agent.GetPopupTimeout()));
			panel_devices.SuspendLayout();
			foreach (IntercomDevice device in m_listDevs)
			{
				bool found = false;
				// Matching is by device id; a matched control refreshes its values from the
				// device.
				foreach (IntercomSettings settings in m_intercomSettingList)
				{
					if (settings.deviceId == device.m_idDevice)
					{
						settings.UpdateValues(device);
						found = true;
					}
				}
				if (!found)
				{
					IntercomSettings newSettings = new IntercomSettings(this, device);
					m_intercomSettingList.Add(newSettings);
					panel_devices.Controls.Add(newSettings);
				}
			}
			panel_devices.ResumeLayout();
			// Must follow the spinner assignment above, because that assignment raises TextChanged
			// and sets PageNeedsSave to true.
			PageNeedsSave = false;
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Creates a settings control for each device in list order, so the panel's flow order
		/// follows the list order; each id is also appended to m_intercomDeviceOrder.
		/// </summary>
		private void AddControls(ArrayList devsArray)
		{
			panel_devices.SuspendLayout();
			foreach (IntercomDevice device in devsArray)
			{
				IntercomSettings settings = new IntercomSettings(this, device);
				m_intercomSettingList.Add(settings);
				panel_devices.Controls.Add(settings);
				m_intercomDeviceOrder.Add(settings.deviceId);
			}
			panel_devices.ResumeLayout();
		}

		private void numericUpDown_popupTimeout_ValueChanged(object sender, EventArgs e)
		{
			PageNeedsSave = true;
		}

		/// <summary>
		/// Replaces every device control with new ones built in the given order; the old controls
		/// are disposed through a copy of the collection, as in ViewControl_Load.
		/// </summary>
		private void ReorderIntercomControls(ArrayList deviceList)
		{
			Cursor.Current = Cursors.WaitCursor;
			m_listDevs = deviceList;
			m_intercomSettingList.Clear();
			foreach (Control control in new ArrayList(panel_devices.Controls))
			{
				control.Dispose();
			}
			panel_devices.Controls.Clear();
			AddControls(m_listDevs);
			panel_devices.Refresh();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Lets the user reorder devices in a dialog. The new order is sent to the agent, and the
		/// panel is rebuilt only if the agent reports success.
		/// </summary>
		private void buttonChangeOrder_Click(object sender, EventArgs e)
		{
			if (m_agent.Devices != null)
			{
				DeviceOrderForm orderForm = new DeviceOrderForm(m_agent.Devices);
				if (orderForm.ShowDialog() == DialogResult.OK)
				{
					m_intercomDeviceOrder.Clear();
					// Items that are not IntercomDevice are skipped when collecting ids, but the
					// panel rebuild below uses OrderedDevices as returned.
					foreach (object item in orderForm.OrderedDevices)
					{
						if (item is IntercomDevice)
						{
							IntercomDevice device = (IntercomDevice)item;
							m_intercomDeviceOrder.Add(device.m_idDevice);
						}
					}
					if (m_agent.SendDeviceOrder(m_intercomDeviceOrder))
					{
						ReorderIntercomControls(orderForm.OrderedDevices);
					}
					else
					{
						MessageBox.Show(this, "Failed to save device order!", "Save Failed", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
				orderForm.Dispose();
			}
		}

		/// <summary>
		/// Enables or disables the group editing buttons together; UpdateGroupFormData disables
		/// them when there is no group to edit.
		/// </summary>
		private void GroupControlsEnabled(bool state)
		{
			button_add.Enabled = state;
			button_remove.Enabled = state;
			m_okButton.Enabled = state;
			m_cancelButton.Enabled = state;
		}

		public bool IsDirty()
		{
			return m_isDirty;
		}

		/// <summary>
		/// Writes the edited membership back only when the group is dirty. Members whose driver is
		/// SipPhone are kept; every other id, including one that no longer resolves to a device, is
		/// removed. The in-group list items are then appended. For example, members {A phone, B
		/// intercom} with list [B, C] become {A, B, C}.
		/// </summary>
		public void SaveState()
		{
			if (m_isDirty)
			{
				m_isDirty = false;
				if (m_group.devices != null)
				{
					// SipPhone members are not listed (UpdateGroupFormData), so they are kept.
					for (int i = m_group.devices.Count - 1; i >= 0; i--)
					{
						Quasario.Client.Device device = Quasario.Client.C4System.Instance.ItemManager.DeviceFromID((int)m_group.devices[i]);
						if (device == null || device.Driver.DriverID != "SipPhone")
						{
							m_group.devices.RemoveAt(i);
						}
					}
				}
				else
				{
					m_group.devices = new ArrayList();
				}
				// The saved group is the kept SipPhone members and the items in the in-group list.
				// Each Tag holds the device id.
				foreach (ListViewItem item in m_inGroupList.Items)
				{
					m_group.devices.Add(item.Tag);
				}
				m_agent.SendGroupState(m_group);
			}
		}

		/// <summary>
		/// Offers to save unsaved membership edits before another group replaces the lists, since
		/// UpdateGroupFormData clears the dirty flag.
		/// </summary>
		public void UpdateGroupData(ArrayList allDevicesIn, IntercomGroup group)
		{
			if (m_isDirty && DialogResult.Yes == MessageBox.Show(this, "Group has been modified.  Do you wish to save the current changes?", "Save Group State", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
			{
				SaveState();
			}
			UpdateGroupFormData(allDevicesIn, group);
		}

		/// <summary>
		/// Fills the two membership lists for a group. Group members that resolve to a device are
		/// taken out of the remaining list, but only non-SipPhone members are shown as in-group.
		/// Remaining devices are listed as available unless they are doorstations or third-party.
		/// Ids that do not resolve to a device are skipped in both lists.
		/// </summary>
		private void UpdateGroupFormData(ArrayList allDevicesIn, IntercomGroup iGroup)
		{
			m_inGroupList.Items.Clear();
			m_notInGroupList.Items.Clear();
			m_isDirty = false;
			if (iGroup == null)
			{
				GroupControlsEnabled(false);
				return;
			}
			GroupControlsEnabled(true);
			// A copy is made, so removing group members does not change the caller's device list.
			ArrayList remainingDevices = new ArrayList(allDevicesIn);
			m_group = iGroup;
			if (iGroup.devices != null)
			{
				foreach (int deviceId in iGroup.devices)
				{
					Quasario.Client.Device device = Quasario.Client.C4System.Instance.ItemManager.DeviceFromID(deviceId);
					if (device != null)
					{
						ListViewItem item = new ListViewItem(new string[] { device.Name, device.Room.Name });
						item.Tag = deviceId;
						if (device.Driver.DriverID != "SipPhone")
						{
							m_inGroupList.Items.Add(item);
						}
						foreach (IntercomDevice intercomDevice in remainingDevices)
						{
							if (intercomDevice.m_idDevice == deviceId)
							{
								remainingDevices.Remove(intercomDevice);
								break;
							}
						}
					}
				}
			}
			foreach (IntercomDevice intercomDevice in remainingDevices)
			{
				Quasario.Client.Device device = Quasario.Client.C4System.Instance.ItemManager.DeviceFromID(intercomDevice.m_idDevice);
				if (device != null)
				{
					ListViewItem item = new ListViewItem(new string[] { device.Name, device.Room.Name });
					item.Tag = intercomDevice.m_idDevice;
					if (!intercomDevice.m_isDoorstation && !intercomDevice.m_3rdParty)
					{
						m_notInGroupList.Items.Add(item);
					}
				}
			}
			UpdateButtons();
		}

		private void UpdateButtons()
		{
			// A group whose Text is "All" cannot have members added or removed, whatever is
			// selected.
			button_add.Enabled = m_notInGroupList.SelectedItems.Count > 0 && m_group.Text != "All";
			button_remove.Enabled = m_inGroupList.SelectedItems.Count > 0 && m_group.Text != "All";
		}

		/// <summary>
		/// Moves every selected available device to the in-group list and keeps it selected there.
		/// The dirty flag is set only if at least one item moved.
		/// </summary>
		private void AddButton_Click(object sender, EventArgs e)
		{
			bool moved = false;
			foreach (ListViewItem item in m_notInGroupList.SelectedItems)
			{
				moved = true;
				item.Remove();
				m_inGroupList.Items.Add(item);
				item.Selected = true;
			}
			if (moved)
			{
				UpdateButtons();
				m_isDirty = true;
			}
		}

		private void RemoveButton_Click(object sender, EventArgs e)
		{
			bool moved = false;
			foreach (ListViewItem item in m_inGroupList.SelectedItems)
			{
				moved = true;
				item.Remove();
				m_notInGroupList.Items.Add(item);
				item.Selected = true;
			}
			if (moved)
			{
				UpdateButtons();
				m_isDirty = true;
			}
		}

		private void m_notInGroupList_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		private void m_inGroupList_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		/// <summary>
		/// Saves first so that the agent receives the group's current membership.
		/// </summary>
		private void m_okButton_Click(object sender, EventArgs e)
		{
			SaveState();
			m_agent.UpdateGroupData(m_group);
		}

		/// <summary>
		/// Discards the membership edits by clearing the flag and hands the unchanged group back to
		/// the agent.
		/// </summary>
		private void m_cancelButton_Click(object sender, EventArgs e)
		{
			m_isDirty = false;
			m_agent.UpdateGroupData(m_group);
		}

		private void buttonCancelDeviceProperties_Click(object sender, EventArgs e)
		{
			UpdateIntercomControls();
		}

		public void OnSipProxyUpdate(string updateMsg)
		{
			if (InvokeRequired)
			{
				Invoke(new SipProxyUpdate(OnSipProxyUpdate), updateMsg);
				return;
			}
			httpStatusBarPanel.Text = updateMsg;
		}

		private void UpdateSipProxyIP()
		{
			if (m_agent != null)
			{
				string address = m_agent.SipProxyIP;
				// The loopback address is shown as an error text instead of an address.
				if (address == "127.0.0.1")
				{
					address = "Error - Unknown";
				}
				ipStatusBarPanel.Text = "SIP Proxy Address: " + address;
			}
		}

		public void OnRouteChanged()
		{
			if (InvokeRequired)
			{
				Invoke(new RouteChanged(OnRouteChanged));
				return;
			}
			BuildRouteList();
			UpdateRouteButtons();
		}

		/// <summary>
		/// Add is disabled once the list reaches ReproRoute.MaxRoutes; Edit and Delete need a
		/// selected row.
		/// </summary>
		private void UpdateRouteButtons()
		{
			btnAddRoute.Enabled = lstVwRoutes.Items.Count < ReproRoute.MaxRoutes;
			btnEditRoute.Enabled = btnDeleteRoute.Enabled = lstVwRoutes.SelectedItems.Count > 0;
		}

		private void SelectRoute()
		{
			if (m_selectedRouteIndex >= 0 && lstVwRoutes.Items.Count > 0)
			{
				// The remembered index is clamped to the last row after a shrinking rebuild. For
				// example, index 3 with 3 rows becomes 2. An empty list selects nothing.
				if (m_selectedRouteIndex >= lstVwRoutes.Items.Count)
				{
					m_selectedRouteIndex = lstVwRoutes.Items.Count - 1;
				}
				lstVwRoutes.Items[m_selectedRouteIndex].Selected = true;
			}
		}

		private void BuildRouteList()
		{
			if (m_agent != null)
			{
				ArrayList routes = m_agent.HttpGetRouteList();
				Cursor.Current = Cursors.WaitCursor;
				lstVwRoutes.Items.Clear();
				foreach (ReproRoute route in routes)
				{
					ListViewItem item = new ListViewItem(route.URI);
					item.SubItems.Add(route.Method);
					item.SubItems.Add(route.Event);
					item.SubItems.Add(route.Destination);
					item.SubItems.Add(route.Order.ToString());
					item.Tag = route;
					lstVwRoutes.Items.Add(item);
				}
				Cursor.Current = Cursors.Default;
				SelectRoute();
			}
		}

		/// <summary>
		/// Shared by the Add and Edit buttons: the sender decides. Add opens an empty form and
		/// POSTs the result. Edit opens the selected route and PUTs it. If the edited route's
		/// string form differs from the original, the original is deleted first.
		/// </summary>
		private void btnEditRoute_Click(object sender, EventArgs e)
		{
			ReproRoute route = null;
			string method = "POST";
			if (sender == btnEditRoute)
			{
				if (lstVwRoutes.SelectedItems.Count > 0)
				{
					ListViewItem item = lstVwRoutes.SelectedItems[0];
					if (item == null)
					{
						return;
					}
					route = (ReproRoute)item.Tag;
				}
				else
				{
					return;
				}
				method = "PUT";
			}
			using (EditRouteForm form = new EditRouteForm(route))
			{
				DialogResult result = form.ShowDialog(this);
				if (DialogResult.OK == result && form.RouteChanged)
				{
					if (route != null && form.Route.ToString() != route.ToString())
					{
						m_agent.EditRoute(route, "DELETE");
					}
					m_agent.EditRoute(form.Route, method);
				}
			}
		}

		private void lstVwRoutes_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_selectedRouteIndex = lstVwRoutes.SelectedItems.Count > 0 ? lstVwRoutes.SelectedItems[0].Index : -1;
			UpdateRouteButtons();
		}

		/// <summary>
		/// After confirmation, the row above is selected before the delete, so the remembered index
		/// moves up one. For example, deleting row 2 of 4 leaves index 1 for the next rebuild.
		/// Deleting row 0 leaves -1. If the agent reports failure, the deleted row is reselected.
		/// </summary>
		private void btnDeleteRoute_Click(object sender, EventArgs e)
		{
			if (lstVwRoutes.SelectedItems.Count > 0)
			{
				ListViewItem item = lstVwRoutes.SelectedItems[0];
				if (item == null)
				{
					return;
				}
				ReproRoute route = (ReproRoute)item.Tag;
				if (route != null)
				{
					string message = string.Format("Are you sure you want to delete the {0} route?", route.ToString());
					DialogResult result = MessageBox.Show(message, "Delete Route", MessageBoxButtons.YesNo);
					if (DialogResult.Yes == result)
					{
						item.Selected = false;
						int index = item.Index;
						if (index > 0)
						{
							lstVwRoutes.Items[index - 1].Selected = true;
						}
						if (!m_agent.EditRoute(route, "DELETE"))
						{
							item.Selected = true;
						}
					}
				}
			}
		}

		public void OnDomainChanged()
		{
			if (InvokeRequired)
			{
				Invoke(new DomainChanged(OnDomainChanged));
				return;
			}
			BuildDomainList();
		}

		/// <summary>
		/// Same rules as the route buttons, with the limit ReproConfig.MaxDomains.
		/// </summary>
		private void UpdateDomainButtons()
		{
			btnAddDomain.Enabled = lstVwDomains.Items.Count < ReproConfig.MaxDomains;
			btnEditDomain.Enabled = btnDeleteDomain.Enabled = lstVwDomains.SelectedItems.Count > 0;
		}

		/// <summary>
		/// Clamps and restores the remembered domain row the same way SelectRoute does for routes.
		/// </summary>
		private void SelectDomain()
		{
			if (m_selectedDomainIndex >= 0 && lstVwDomains.Items.Count > 0)
			{
				if (m_selectedDomainIndex >= lstVwDomains.Items.Count)
				{
					m_selectedDomainIndex = lstVwDomains.Items.Count - 1;
				}
				lstVwDomains.Items[m_selectedDomainIndex].Selected = true;
			}
		}

		private void BuildDomainList()
		{
			if (m_agent != null)
			{
				ArrayList domains = m_agent.HttpGetDomainList();
				Cursor.Current = Cursors.WaitCursor;
				lstVwDomains.Items.Clear();
				foreach (ReproConfig domain in domains)
				{
					ListViewItem item = new ListViewItem(domain.Domain);
					item.SubItems.Add(domain.TLSPort.ToString());
					item.Tag = domain;
					lstVwDomains.Items.Add(item);
				}
				Cursor.Current = Cursors.Default;
				SelectDomain();
			}
		}

		private void lstVwDomains_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_selectedDomainIndex = lstVwDomains.SelectedItems.Count > 0 ? lstVwDomains.SelectedItems[0].Index : -1;
			UpdateDomainButtons();
		}

		/// <summary>
		/// Shared by the domain Add and Edit buttons. An edit always deletes the original domain
		/// and then POSTs the form's domain, and an add only POSTs. Nothing is sent unless the
		/// dialog returns OK and reports a change.
		/// </summary>
		private void btnEditDomain_Click(object sender, EventArgs e)
		{
			ReproConfig domain = null;
			if (sender == btnEditDomain)
			{
				if (lstVwDomains.SelectedItems.Count > 0)
				{
					ListViewItem item = lstVwDomains.SelectedItems[0];
					if (item == null)
					{
						return;
					}
					domain = (ReproConfig)item.Tag;
				}
				else
				{
					return;
				}
			}
			using (EditDomainForm form = new EditDomainForm(domain))
			{
				DialogResult result = form.ShowDialog(this);
				if (DialogResult.OK == result && form.DomainChanged)
				{
					if (domain != null)
					{
						m_agent.EditConfig(domain, "DELETE");
					}
					m_agent.EditConfig(form.Domain, "POST");
				}
			}
		}

		/// <summary>
		/// Uses the same selection handling as route deletion: select the row above first, and
		/// reselect the row if the agent's delete fails.
		/// </summary>
		private void btnDeleteDomain_Click(object sender, EventArgs e)
		{
			if (lstVwDomains.SelectedItems.Count > 0)
			{
				ListViewItem item = lstVwDomains.SelectedItems[0];
				if (item == null)
				{
					return;
				}
				ReproConfig domain = (ReproConfig)item.Tag;
				if (domain != null)
				{
					string message = string.Format("Are you sure you want to delete the {0} domain?", domain.ToString());
					DialogResult result = MessageBox.Show(message, "Delete Domain", MessageBoxButtons.YesNo);
					if (DialogResult.Yes == result)
					{
						item.Selected = false;
						int index = item.Index;
						if (index > 0)
						{
							lstVwDomains.Items[index - 1].Selected = true;
						}
						if (!m_agent.EditConfig(domain, "DELETE"))
						{
							item.Selected = true;
						}
					}
				}
			}
		}

		public void OnAclChanged()
		{
			if (InvokeRequired)
			{
				Invoke(new AclChanged(OnAclChanged));
				return;
			}
			BuildAclList();
		}

		/// <summary>
		/// ACLs have no Edit button; Add stops at ReproAcl.MaxAcls.
		/// </summary>
		private void UpdateAclButtons()
		{
			btnAddAcl.Enabled = lstVwAcls.Items.Count < ReproAcl.MaxAcls;
			btnDeleteAcl.Enabled = lstVwAcls.SelectedItems.Count > 0;
		}

		private void SelectAcl()
		{
			if (m_selectedAclIndex >= 0 && lstVwAcls.Items.Count > 0)
			{
				if (m_selectedAclIndex >= lstVwAcls.Items.Count)
				{
					m_selectedAclIndex = lstVwAcls.Items.Count - 1;
				}
				lstVwAcls.Items[m_selectedAclIndex].Selected = true;
			}
		}

		private void BuildAclList()
		{
			if (m_agent != null)
			{
				ArrayList acls = m_agent.HttpGetAclList();
				Cursor.Current = Cursors.WaitCursor;
				lstVwAcls.Items.Clear();
				foreach (ReproAcl acl in acls)
				{
					ListViewItem item = new ListViewItem(acl.Host);
					item.SubItems.Add(acl.PortString);
					item.SubItems.Add(acl.TransportTypeString);
					item.Tag = acl;
					lstVwAcls.Items.Add(item);
				}
				Cursor.Current = Cursors.Default;
				SelectAcl();
			}
		}

		private void lstVwAcls_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_selectedAclIndex = lstVwAcls.SelectedItems.Count > 0 ? lstVwAcls.SelectedItems[0].Index : -1;
			UpdateAclButtons();
		}

		/// <summary>
		/// Posts the new ACL only when the dialog returns OK and produced a non-null ACL.
		/// </summary>
		private void btnAddAcl_Click(object sender, EventArgs e)
		{
			using (EditAclForm form = new EditAclForm())
			{
				DialogResult result = form.ShowDialog(this);
				if (DialogResult.OK == result)
				{
					ReproAcl acl = form.ACL;
					if (acl != null)
					{
						m_agent.EditAcl(acl, "POST");
					}
				}
			}
		}

		/// <summary>
		/// Uses the same confirm, select-above and reselect-on-failure steps as route deletion.
		/// </summary>
		private void btnDeleteAcl_Click(object sender, EventArgs e)
		{
			if (lstVwAcls.SelectedItems.Count > 0)
			{
				ListViewItem item = lstVwAcls.SelectedItems[0];
				if (item == null)
				{
					return;
				}
				ReproAcl acl = (ReproAcl)item.Tag;
				if (acl != null)
				{
					string message = string.Format("Are you sure you want to delete the {0} ACL?", acl.ToString());
					DialogResult result = MessageBox.Show(message, "Delete ACL", MessageBoxButtons.YesNo);
					if (DialogResult.Yes == result)
					{
						item.Selected = false;
						int index = item.Index;
						if (index > 0)
						{
							lstVwAcls.Items[index - 1].Selected = true;
						}
						if (!m_agent.EditAcl(acl, "DELETE"))
						{
							item.Selected = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills the read-only users list; backquotes in names are shown as hyphens. No selection
		/// is kept for this list.
		/// </summary>
		private void BuildUserList()
		{
			if (m_agent != null)
			{
				ArrayList users = m_agent.HttpGetUserList();
				Cursor.Current = Cursors.WaitCursor;
				lstVwUsers.Items.Clear();
				foreach (ReproUser user in users)
				{
					ListViewItem item = new ListViewItem(user.UserName);
					item.SubItems.Add(user.Name.Replace('`', '-'));
					item.SubItems.Add(user.EMail);
					item.Tag = user;
					lstVwUsers.Items.Add(item);
				}
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Fills the read-only registrations list from each registration's contact fields, in the
		/// same column order as the headers.
		/// </summary>
		private void BuildRegistrationList()
		{
			if (m_agent != null)
			{
				ArrayList registrations = m_agent.HttpGetRegistrationList();
				Cursor.Current = Cursors.WaitCursor;
				lstVwRegistrations.Items.Clear();
				foreach (ReproRegistration registration in registrations)
				{
					ListViewItem item = new ListViewItem(registration.Aor);
					item.SubItems.Add(registration.Contact.Uri);
					item.SubItems.Add(registration.Contact.InstanceId);
					item.SubItems.Add(registration.Contact.RegistrationId);
					item.SubItems.Add(registration.Contact.Expires);
					item.Tag = registration;
					lstVwRegistrations.Items.Add(item);
				}
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Re-initializes the agent and then rebuilds every SIP and services list, resetting each
		/// remembered selection to -1. This mirrors ViewControl_Load but leaves the intercom
		/// devices untouched.
		/// </summary>
		private void btnRefreshRegistrations_Click(object sender, EventArgs e)
		{
			m_agent.Initialize();
			UpdateSipProxyIP();
			m_selectedRouteIndex = -1;
			BuildRouteList();
			UpdateRouteButtons();
			m_selectedDomainIndex = -1;
			BuildDomainList();
			UpdateDomainButtons();
			m_selectedAclIndex = -1;
			BuildAclList();
			UpdateAclButtons();
			BuildUserList();
			BuildRegistrationList();
			m_selectedServiceIndex = -1;
			BuildServiceList();
			UpdateServiceButtons();
		}

		public void OnServiceChanged()
		{
			if (InvokeRequired)
			{
				Invoke(new ServiceChanged(OnServiceChanged));
				return;
			}
			BuildServiceList();
		}

		/// <summary>
		/// Services have no count limit, so Add is always enabled.
		/// </summary>
		private void UpdateServiceButtons()
		{
			btnAddService.Enabled = true;
			btnEditService.Enabled = btnDeleteService.Enabled = lstVwServices.SelectedItems.Count > 0;
		}

		private void SelectService()
		{
			if (m_selectedServiceIndex >= 0 && lstVwServices.Items.Count > 0)
			{
				if (m_selectedServiceIndex >= lstVwServices.Items.Count)
				{
					m_selectedServiceIndex = lstVwServices.Items.Count - 1;
				}
				lstVwServices.Items[m_selectedServiceIndex].Selected = true;
			}
		}

		/// <summary>
		/// Unlike the SIP lists, this one reads the agent's Services property and shows each
		/// password as plain text in its column.
		/// </summary>
		private void BuildServiceList()
		{
			if (m_agent != null)
			{
				ArrayList services = m_agent.Services;
				Cursor.Current = Cursors.WaitCursor;
				lstVwServices.Items.Clear();
				foreach (ServiceInfo service in services)
				{
					ListViewItem item = new ListViewItem(service.Name);
					item.SubItems.Add(service.Host);
					item.SubItems.Add(service.Username);
					item.SubItems.Add(service.Password);
					item.Tag = service;
					lstVwServices.Items.Add(item);
				}
				Cursor.Current = Cursors.Default;
				SelectService();
			}
		}

		private void lstVwServices_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_selectedServiceIndex = lstVwServices.SelectedItems.Count > 0 ? lstVwServices.SelectedItems[0].Index : -1;
			UpdateServiceButtons();
		}

		/// <summary>
		/// Shared by the service Add and Edit buttons; Add passes a null service to the form. A
		/// single EditService call carries the form's result in both cases.
		/// </summary>
		private void btnEditService_Click(object sender, EventArgs e)
		{
			ServiceInfo service = null;
			if (sender == btnEditService)
			{
				if (lstVwServices.SelectedItems.Count > 0)
				{
					ListViewItem item = lstVwServices.SelectedItems[0];
					if (item == null)
					{
						return;
					}
					service = (ServiceInfo)item.Tag;
				}
				else
				{
					return;
				}
			}
			using (EditServiceForm form = new EditServiceForm(service))
			{
				DialogResult result = form.ShowDialog(this);
				if (DialogResult.OK == result && form.ServiceChanged && form.Service != null)
				{
					m_agent.EditService(form.Service);
				}
			}
		}

		/// <summary>
		/// Removes the selected service without a confirmation prompt, unlike the SIP list
		/// deletions.
		/// </summary>
		private void btnDeleteService_Click(object sender, EventArgs e)
		{
			if (sender == btnDeleteService && lstVwServices.SelectedItems.Count > 0)
			{
				ListViewItem item = lstVwServices.SelectedItems[0];
				if (item == null)
				{
					return;
				}
				ServiceInfo service = (ServiceInfo)item.Tag;
				if (service != null)
				{
					m_agent.RemoveService(service);
				}
			}
		}
	}
}
