/*
 * Builds a tabbed editor for one driver when the control loads: custom HTML tabs, generated Lua
 * property rows, legacy action buttons, documentation and a Lua tab, each added only when the
 * driver supplies what that tab needs. All property rows live in one shared panel. Driver events
 * for value, attribute and list changes are moved onto the UI thread and sent to every row whose
 * name matches. Action buttons send their command at once, or after a modal parameter dialog. A
 * splitter drag on one row is copied to the other rows, and Dispose detaches the driver events and
 * disposes the rows.
 */
namespace lua_gen
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using Quasario.Designer.Interfaces;

    /// <summary>
    /// The same signature serves the driver's property-value event and the BeginInvoke call that
    /// re-posts that handler onto the UI thread.
    /// </summary>
    public delegate void LuaPropertyChangedHandler(string propName, string propText);

    /// <summary>
    /// attribs goes unchanged to the SetAttribs of each matching row, and each row type interprets
    /// it itself.
    /// </summary>
    public delegate void LuaPropertyAttribsChangedHandler(string propName, int attribs);

    /// <summary>
    /// Carries the full replacement list of entries for a list property, which goes to
    /// UpdatePropertyList.
    /// </summary>
    public delegate void LuaPropertyListChangedHandler(string propName, List<string> propList);

    public delegate void LuaStatusChangedHandler();

    /// <summary>
    /// offset is the splitter distance the dragged row now has; sender lets the receiver skip that
    /// row when copying the distance to the others.
    /// </summary>
    public delegate void PropertySplitterMovedHandler(int offset, LuaPropertyControl sender);

    /// <summary>
    /// Raised by the documentation tab control; handled here by renaming the Documentation tab
    /// page.
    /// </summary>
    public delegate void TabNameChangedHandler();

    public class PropertiesControl : UserControl
    {
        /// <summary>
        /// One logger for every instance, keyed on this class's type; here it records only failures
        /// to build custom HTML tabs.
        /// </summary>
        private static readonly IConfiguredLogger log = Quasario.Common.C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Null when the parameterless constructor is used, and then Load builds no tabs at all.
        /// </summary>
        private readonly Driver m_driver;
        /// <summary>
        /// Running tab index for generated property rows; it starts at the property count and drops
        /// by one for each row created.
        /// </summary>
        private int mPropTabIndex;
        private System.ComponentModel.IContainer components;
        private TabControl PropertiesPage_tabControl;
        /// <summary>
        /// Shared host for the Properties tab: it holds either the generated rows or one custom
        /// properties control, and it is the collection searched by the driver-event handlers and
        /// by splitter syncing.
        /// </summary>
        private Panel PropertiesDisplay_panel = new Panel();

        public PropertiesControl()
        {
            this.InitializeComponent();
            this.CommonInit();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so InitializeComponent has already
        /// created the tab control before the driver is stored.
        /// </summary>
        public PropertiesControl(Driver driver)
            : this()
        {
            this.m_driver = driver;
            this.mPropTabIndex = 0;
            this.CommonInit();
        }

        private void CommonInit()
        {
            // Fill docking plus AutoScroll lets a long stack of top-docked rows scroll inside the
            // tab instead of being clipped; the explicit size matters only until docking takes
            // over.
            this.PropertiesDisplay_panel.AutoScroll = true;
            this.PropertiesDisplay_panel.BorderStyle = BorderStyle.FixedSingle;
            this.PropertiesDisplay_panel.Dock = DockStyle.Fill;
            this.PropertiesDisplay_panel.BackColor = System.Drawing.Color.White;
            this.PropertiesDisplay_panel.Size = new System.Drawing.Size(490, 470);
        }

        /// <summary>
        /// Applies a value reported by the driver to every row whose name matches. Driver events
        /// may arrive off the UI thread, so the call is re-posted through BeginInvoke and the
        /// method runs again on the UI thread; BeginInvoke does not wait, so the driver's thread is
        /// not blocked. Types are compared with GetType() ==, so only these exact types match and a
        /// subclass is skipped. If no row matches, the update is dropped without notice.
        /// </summary>
        private void m_driver_OnLuaPropertyChanged(string name, string value)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new LuaPropertyChangedHandler(this.m_driver_OnLuaPropertyChanged), new object[] { name, value });
                return;
            }

            // Every matching row is updated, not just the first, so two rows with the same name
            // both receive the value.
            foreach (Control control in this.PropertiesDisplay_panel.Controls)
            {
                if (control.GetType() == typeof(LuaPropertyRIntegerControl))
                {
                    var rInt = control as LuaPropertyRIntegerControl;
                    if (rInt.GetName() == name)
                    {
                        rInt.SetValue(value);
                    }
                }
                else if (control.GetType() == typeof(LuaPropertyRFloatControl))
                {
                    var rFloat = control as LuaPropertyRFloatControl;
                    if (rFloat.GetName() == name)
                    {
                        rFloat.SetValue(value);
                    }
                }
                else if (control.GetType() == typeof(LuaPropertyStringControl))
                {
                    var luaString = control as LuaPropertyStringControl;
                    if (luaString.GetName() == name)
                    {
                        luaString.SetValue(value);
                    }
                }
                else if (control.GetType() == typeof(LuaPropertyLinkControl))
                {
                    var luaString = control as LuaPropertyLinkControl;
                    if (luaString.GetName() == name)
                    {
                        luaString.SetValue(value);
                    }
                }
                else if (control.GetType() == typeof(LuaPropertyColorSelectorControl))
                {
                    var csPropControl = control as LuaPropertyColorSelectorControl;
                    if (csPropControl.GetName() == name)
                    {
                        csPropControl.SetValue(value);
                    }
                }
                else if (control.GetType() == typeof(LuaPropertyListControl))
                {
                    var luaList = control as LuaPropertyListControl;
                    if (luaList.GetName() == name)
                    {
                        luaList.SetValue(value);
                    }
                }
                else if (control.GetType() == typeof(LuaPropertyDeviceSelectorControl))
                {
                    var luaDeviceSelector = control as LuaPropertyDeviceSelectorControl;
                    if (luaDeviceSelector.GetName() == name)
                    {
                        luaDeviceSelector.SetValue(value);
                    }
                }
                else if (control.GetType() == typeof(LuaPropertyLabelControl))
                {
                    var label = control as LuaPropertyLabelControl;
                    if (label.GetName() == name)
                    {
                        label.SetValue(value);
                    }
                }
                else if (control.GetType() == typeof(LuaPropertyScrollControl))
                {
                    var scroll = control as LuaPropertyScrollControl;
                    if (scroll.GetName() == name)
                    {
                        scroll.SetValue(value);
                    }
                }
                else if (control.GetType() == typeof(LuaPropertyTrackControl))
                {
                    var track = control as LuaPropertyTrackControl;
                    if (track.GetName() == name)
                    {
                        track.SetValue(value);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the value handler, this replaces the selectable entries of list rows through
        /// UpdatePropertyList and ignores every other row type.
        /// </summary>
        private void m_driver_OnLuaPropertyListChanged(string name, List<string> value)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new LuaPropertyListChangedHandler(this.m_driver_OnLuaPropertyListChanged), new object[] { name, value });
                return;
            }
            
            foreach (Control control in this.PropertiesDisplay_panel.Controls)
            {
                if (control.GetType() == typeof(LuaPropertyListControl))
                {
                    var luaList = control as LuaPropertyListControl;
                    if (luaList.GetName() == name)
                    {
                        luaList.UpdatePropertyList(value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same thread marshalling and exact-type dispatch as the value handler, but it forwards
        /// attribute values through SetAttribs.
        /// </summary>
        private void m_driver_OnLuaPropertyAttribsChanged(string name, int attribs)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new LuaPropertyAttribsChangedHandler(this.m_driver_OnLuaPropertyAttribsChanged), new object[] { name, attribs });
                return;
            }

            foreach (Control control in this.PropertiesDisplay_panel.Controls)
            {
                if (control.GetType() == typeof(LuaPropertyRIntegerControl))
                {
                    var rInt = control as LuaPropertyRIntegerControl;
                    if (rInt.GetName() == name)
                    {
                        rInt.SetAttribs(attribs);
                    }
                }
                else if (control.GetType() == typeof(LuaPropertyRFloatControl))
                {
                    var rFloat = control as LuaPropertyRFloatControl;
                    if (rFloat.GetName() == name)
                    {
                        rFloat.SetAttribs(attribs);
                    }
                }
                else if (control.GetType() == typeof(LuaPropertyStringControl))
                {
                    var luaString = control as LuaPropertyStringControl;
                    if (luaString.GetName() == name)
                    {
                        luaString.SetAttribs(attribs);
                    }
                }
                else if (control.GetType() == typeof(LuaPropertyLinkControl))
                {
                    var luaString = control as LuaPropertyLinkControl;
                    if (luaString.GetName() == name)
                    {
                        luaString.SetAttribs(attribs);
                    }
                }
                else if (control.GetType() == typeof(LuaPropertyColorSelectorControl))
                {
                    var csPropControl = control as LuaPropertyColorSelectorControl;
                    if (csPropControl.GetName() == name)
                    {
                        csPropControl.SetAttribs(attribs);
                    }
                }
                else if (control.GetType() == typeof(LuaPropertyListControl))
                {
                    var luaList = control as LuaPropertyListControl;
                    if (luaList.GetName() == name)
                    {
                        luaList.SetAttribs(attribs);
                    }
                }
                else if (control.GetType() == typeof(LuaPropertyDeviceSelectorControl))
                {
                    var luaDeviceSelector = control as LuaPropertyDeviceSelectorControl;
                    if (luaDeviceSelector.GetName() == name)
                    {
                        luaDeviceSelector.SetAttribs(attribs);
                    }
                }
                else if (control.GetType() == typeof(LuaPropertyLabelControl))
                {
                    var label = control as LuaPropertyLabelControl;
                    if (label.GetName() == name)
                    {
                        label.SetAttribs(attribs);
                    }
                }
                else if (control.GetType() == typeof(LuaPropertyTrackControl))
                {
                    var track = control as LuaPropertyTrackControl;
                    if (track.GetName() == name)
                    {
                        track.SetAttribs(attribs);
                    }
                }
                else if (control.GetType() == typeof(LuaPropertyScrollControl))
                {
                    var track = control as LuaPropertyScrollControl;
                    if (track.GetName() == name)
                    {
                        track.SetAttribs(attribs);
                    }
                }
            }

            // Invalidating once after the loop repaints the panel after all matching rows have
            // applied their new attributes.
            this.PropertiesDisplay_panel.Invalidate();
        }

        /// <summary>
        /// Detaches the splitter-sync handler from every generated row when focus leaves this
        /// control. Nothing in this class attaches it again, so after the first Leave a drag on one
        /// row no longer moves the others. The as-cast skips children that are not
        /// LuaPropertyControl, such as a custom properties control.
        /// </summary>
        private void PropertiesControl_Leave(object sender, EventArgs e)
        {
            foreach (Control control in this.PropertiesDisplay_panel.Controls)
            {
                var luaPropController = control as LuaPropertyControl;
                if (luaPropController != null)
                {
                    luaPropController.PropertySplitterMoved -= this.PropertyControl_PropertySplitterMoved;
                }
            }
        }

        /// <summary>
        /// Tab order follows the call order: custom tabs, Properties, Actions, Documentation, then
        /// Lua last. Without a driver (designer use) nothing is added.
        /// </summary>
        private void PropertiesControl_Load(object sender, EventArgs e)
        {
            if (this.m_driver != null)
            {
                this.ProcessCustomTabs();
                this.ProcessProperties();
                this.ProcessActions();
                this.ProcessDocumentation();
                this.ProcessLuaTab();
            }
        }

        /// <summary>
        /// Whenever a driver is present the Lua tab is added, whatever the driver declares.
        /// </summary>
        private void ProcessLuaTab()
        {
            var luaControl = new LuaTabControl(this.m_driver);
            luaControl.Dock = DockStyle.Fill;

            var luaPage = new TabPage("Lua");
            luaPage.Controls.Add(luaControl);
            this.PropertiesPage_tabControl.TabPages.Add(luaPage);
        }

        /// <summary>
        /// Under an emulated controller, HTML pages are not hosted: a single placeholder tab with
        /// an explanation stands in for all custom tabs, however many there are. Otherwise each
        /// custom tab gets its own page hosting the driver's HTML control for that tab's file.
        /// </summary>
        private void ProcessCustomTabs()
        {
            if (Quasario.Common.C4SystemHelper.Instance.IsControllerEmulated)
            {
                if (this.m_driver.CustomTabs.Count > 0)
                {
                    TabPage htmlControlPage = new TabPage("[Virtual Director]");

                    Label directorMessage = new Label();
                    directorMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    directorMessage.Location = new System.Drawing.Point(15, 50);
                    // The page width is read before the page has been laid out; Anchor Right then
                    // stretches the label along with the page.
                    directorMessage.Size = new System.Drawing.Size(htmlControlPage.Right - 15, 100);
                    directorMessage.Name = "l";
                    directorMessage.Font = new System.Drawing.Font(directorMessage.Font, System.Drawing.FontStyle.Regular);

                    directorMessage.Text = "This driver has provided an advanced property page which uses HTML to provide an interface for configuration.\n\nAdvanced property pages are not available in Virtual Director.\n\nPlease connect to a controller running this project to configure this driver using the advanced property page.";
                    htmlControlPage.Controls.Add(directorMessage);

                    PropertiesPage_tabControl.TabPages.Add(htmlControlPage);
                }
            }
            else
            {
                if (this.m_driver.CustomTabs.Count > 0)
                {
                    foreach (var customTab in this.m_driver.CustomTabs)
                    {
                        var htmlControlPage = new TabPage(customTab.Name);
                        // The page is added only after GetHTMLControl succeeds. A failing file is
                        // logged and its tab left out, and the remaining custom tabs are still
                        // built.
                        try
                        {
                            var htmlControl = this.m_driver.GetHTMLControl(customTab.File);
                            htmlControlPage.Controls.Add(htmlControl);
                            htmlControl.Dock = DockStyle.Fill;
                            PropertiesPage_tabControl.TabPages.Add(htmlControlPage);
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one top-docked button for an action and widens panelSize, passed by ref, to the
        /// widest text measured so far. The height argument is reset to 23 inside, the same value
        /// ProcessActions multiplies by the button count to size the panel.
        /// </summary>
        private Button CreateActionButton(ActionLua CurAction, ref System.Drawing.Size panelSize, int actionButtonHeight, int tabIndex)
        {
            actionButtonHeight = 23;

            Button newButton = new Button
            {
                Text = CurAction.ActionName
            };

            var buttonFont = new System.Drawing.Font(newButton.Font, System.Drawing.FontStyle.Bold);
            // Text is measured in a bold font; for example, a name that measures 120 px in bold
            // makes panelSize at least 120 px wide.
            var textSize = TextRenderer.MeasureText(newButton.Text, buttonFont);

            if (textSize.Width > panelSize.Width)
            {
                panelSize.Width = textSize.Width;
            }

            // The Tag carries the action, so the one shared click handler can tell which action
            // was pressed.
            newButton.Tag = CurAction;
            newButton.Size = new System.Drawing.Size(textSize.Width, actionButtonHeight);
            newButton.UseVisualStyleBackColor = true;
            newButton.Click += this.Action_button_Click;
            newButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            newButton.Dock = DockStyle.Top;
            newButton.TabIndex = tabIndex;
            return newButton;
        }

        /// <summary>
        /// Builds the Actions tab only when the driver asks for legacy actions and at least one
        /// button results. The inner panel sits at a fixed offset inside an auto-scrolling panel,
        /// so a long or wide list of actions can be scrolled.
        /// </summary>
        private void ProcessActions()
        {
            if (this.m_driver.ShowLegacyActions)
            {
                var actionsTab = new TabPage("Actions");
                var actionsScrollPanel = new Panel();
                actionsScrollPanel.AutoScroll = true;
                actionsScrollPanel.Dock = DockStyle.Fill;
                var actionsPanel = new Panel();
                actionsPanel.AutoSize = true;
                actionsPanel.BorderStyle = BorderStyle.FixedSingle;
                actionsPanel.Location = new System.Drawing.Point(21, 20);
                actionsScrollPanel.Controls.Add(actionsPanel);

                actionsTab.Controls.Add(actionsScrollPanel);

                if (this.m_driver.LuaActionsList.Count > 0)
                {
                    var panelSize = actionsPanel.Size;
                    int actionButtonHeight = 23;

                    // Tab indices count down from the action count; for example, three actions get
                    // 3, 2, 1 in the order they are added.
                    int curTabIndex = this.m_driver.LuaActionsList.Count;
                    if (this.m_driver.SortActions)
                    {
                        // Actions that share a sort order all get a button. Adding in descending
                        // order makes the lowest sort order appear at the top once the buttons are
                        // docked.
                        foreach (var curAction in this.m_driver.LuaActionsList.OrderByDescending(action => action.ActionSortOrder))
                        {
                            // OrderByDescending is a stable sort, so actions with equal sort order
                            // keep their original list order among themselves.
                            actionsPanel.Controls.Add(this.CreateActionButton(curAction, ref panelSize, actionButtonHeight, curTabIndex--));
                        }
                    }
                    else
                    {
                        foreach (var curAction in this.m_driver.LuaActionsList)
                        {
                            actionsPanel.Controls.Add(this.CreateActionButton(curAction, ref panelSize, actionButtonHeight, curTabIndex--));
                        }
                    }

                    // Width comes from the widest measured text, and height is set from the button
                    // count; for example, 4 buttons × 23 = 92 px.
                    actionsPanel.Size = panelSize;

                    actionsPanel.Height = actionsPanel.Controls.Count * actionButtonHeight;
                }

                // With no actions the tab is discarded rather than shown empty.
                if (actionsPanel.Controls.Count > 0)
                {
                    this.PropertiesPage_tabControl.Controls.Add(actionsTab);
                }
            }
        }

        /// <summary>
        /// Sends the clicked action. With no parameters the command goes out at once. Otherwise one
        /// editor control is built per parameter and shown in a modal dialog, and the command is
        /// sent with the whole ActionParameters list only if the dialog returns OK; Cancel sends
        /// nothing.
        /// </summary>
        private void Action_button_Click(object sender, System.EventArgs e)
        {
            ActionLua thisAction = (ActionLua)(sender as Button).Tag;

            if (thisAction.ActionParameters.Count == 0)
            {
                this.m_driver.SendLuaAction(thisAction.ActionCommand);
                return;
            }

            List<ParameterBaseControl> parameterList = new List<ParameterBaseControl>();
            foreach (var param in thisAction.ActionParameters)
            {
                ParameterBaseControl newControl = null;
                // Dispatch is on the runtime type's full name, so only these exact types get an
                // editor. A parameter of any other type gets no control in the dialog but is still
                // in the list sent to the driver.
                switch (param.GetType().ToString())
                {
                    case "lua_gen.ParameterList":
                        newControl = new ParameterListControl(param as ParameterList);
                        break;
                    case "lua_gen.ParameterRangedFloat":
                        newControl = new ParameterRFloatControl(param as ParameterRangedFloat);
                        break;
                    case "lua_gen.ParameterRangedInteger":
                        newControl = new ParameterRIntegerControl(param as ParameterRangedInteger);
                        break;
                    case "lua_gen.ParameterString":
                        newControl = new ParameterStringControl(param as ParameterString, false);
                        break;
                    case "lua_gen.ParameterColorSelector":
                        newControl = new ParameterColorSelectorControl(param as ParameterColorSelector);
                        break;
                    case "lua_gen.ParameterCustomSelect":
                        // Of these editors, only the custom-select one is given the driver.
                        newControl = new ParameterCustomSelectControl(param as ParameterCustomSelect, this.m_driver);
                        break;
                    case "lua_gen.ParameterDeviceSelector":
                        newControl = new ParameterDeviceSelectorControl(param as ParameterDeviceSelector);
                        break;
                    default:
                        break;
                }

                if (newControl != null)
                {
                    newControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    newControl.Dock = DockStyle.Top;
                    parameterList.Add(newControl);
                }
            }

            // The controls go to the dialog in reverse of their ActionParameters order.
            parameterList.Reverse();

            ActionParameterListForm actionParams = new ActionParameterListForm();
            actionParams.ActionParameterList = parameterList;
            // ShowDialog(this) makes this control's form the owner and blocks until the dialog
            // closes.
            if (DialogResult.OK == actionParams.ShowDialog(this))
            {
                this.m_driver.SendLuaAction(thisAction.ActionCommand, thisAction.ActionParameters);
            }
        }

        /// <summary>
        /// Fills the Properties tab in one of two ways. If the driver declares a
        /// "properties_control" capability, a custom control is loaded from a driver assembly
        /// instead of generated rows; this path is taken only for the two creators listed and does
        /// not subscribe to the driver's property events. Otherwise one row is generated per
        /// property, and the tab appears only when at least one property exists.
        /// </summary>
        private void ProcessProperties()
        {
            if (this.m_driver.ShowLegacyProperties)
            {
                var propertiesPage = new TabPage("Properties");
                propertiesPage.Controls.Add(this.PropertiesDisplay_panel);

                string customPropertyPageText = this.m_driver.GetCapability("properties_control");
                if (!string.IsNullOrEmpty(customPropertyPageText))
                {
                    // A driver from any other creator that declares this capability gets no
                    // Properties tab, because neither branch adds the page.
                    if (this.m_driver.CreatedBy.Equals("Quasario") || this.m_driver.CreatedBy.Equals("Triad"))
                    {
                        // Property Provider
                        string customPropertyDLLPath = System.IO.Path.Combine(Quasario.Client.FileManager.DriversLocation, customPropertyPageText + ".cyvetro.dll");
                        // The capability text serves as both the file name and the namespace of
                        // the loaded type. The combined path must resolve inside the drivers
                        // folder before LoadFrom runs; a capability of "..\x", for example,
                        // resolves outside it, so assy stays null and no Properties tab is added.
                        var assy = IsInsideFolder(Quasario.Client.FileManager.DriversLocation, customPropertyDLLPath) ? System.Reflection.Assembly.LoadFrom(customPropertyDLLPath) : null;
                        if (null != assy)
                        {
                            // Creates "<capability>.PropertiesControl" through a constructor that
                            // takes the driver. The result fills the shared panel, and the panel's
                            // border is dropped.
                            var testControl = assy.CreateInstance(customPropertyPageText + ".PropertiesControl", false, System.Reflection.BindingFlags.CreateInstance, null, new object[] { this.m_driver }, null, null) as Control;
                            testControl.Dock = DockStyle.Fill;
                            this.PropertiesDisplay_panel.Controls.Add(testControl);
                            this.PropertiesDisplay_panel.BorderStyle = BorderStyle.None;
                            this.PropertiesPage_tabControl.TabPages.Add(propertiesPage);
                        }
                    }
                }
                else
                {
                    if (this.m_driver.LuaPropertiesList.Count > 0)
                    {
                        // The driver events are subscribed only on this path and before any row is
                        // built; Dispose detaches them again.
                        this.m_driver.OnLuaPropertyChanged += this.m_driver_OnLuaPropertyChanged;
                        this.m_driver.OnLuaPropertyAttribsChanged += this.m_driver_OnLuaPropertyAttribsChanged;
                        this.m_driver.OnLuaPropertyListChanged += this.m_driver_OnLuaPropertyListChanged;

                        // For example, five properties give rows tab indices 5, 4, 3, … in list
                        // order.
                        int curTabIndex = this.m_driver.LuaPropertiesList.Count;
                        this.mPropTabIndex = curTabIndex;
                        foreach (var property in this.m_driver.LuaPropertiesList)
                        {
                            LuaPropertyControl newControl = null;
                            try
                            {
                                // Same exact-type-name dispatch as for action parameters: a
                                // property of any other type yields no row and uses no tab index.
                                switch (property.GetType().ToString())
                                {
                                    case "lua_gen.PropertyRangedInteger":
                                        newControl = new LuaPropertyRIntegerControl(property as PropertyRangedInteger);
                                        break;
                                    case "lua_gen.PropertyRangedFloat":
                                        newControl = new LuaPropertyRFloatControl(property as PropertyRangedFloat);
                                        break;
                                    case "lua_gen.PropertyLuaString":
                                        newControl = new LuaPropertyStringControl(property as PropertyLuaString);
                                        break;
                                    case "lua_gen.PropertyLuaLink":
                                        newControl = new LuaPropertyLinkControl(property as PropertyLuaLink);
                                        break;
                                    case "lua_gen.PropertyLuaColorSelector":
                                        newControl = new LuaPropertyColorSelectorControl(property as PropertyLuaColorSelector);
                                        break;
                                    case "lua_gen.PropertyList":
                                        newControl = new LuaPropertyListControl(property as PropertyList);
                                        break;
                                    case "lua_gen.LuaPropertyDeviceSelector":
                                        newControl = new LuaPropertyDeviceSelectorControl(property as LuaPropertyDeviceSelector);
                                        break;
                                    case "lua_gen.PropertyLuaLabel":
                                        newControl = new LuaPropertyLabelControl(property as PropertyLuaLabel);
                                        break;
                                    case "lua_gen.PropertyLuaScroll":
                                        newControl = new LuaPropertyScrollControl(property as PropertyLuaScroll);
                                        break;
                                    case "lua_gen.PropertyLuaTrack":
                                        newControl = new LuaPropertyTrackControl(property as PropertyLuaTrack);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            catch(Exception ex)
                            {
                                // A row constructor that throws shows a message naming the
                                // property, and that property is skipped; the rest of the list is
                                // still built.
                                MessageBox.Show(string.Format("Error creating property: '{0}' " + "The exception thrown was: ", property.PropertyName) + ex.Message, "Property Invalid", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                continue;
                            }
                            if (newControl != null)
                            {
                                newControl.DriverHook = this.m_driver;
                                newControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                                newControl.Dock = DockStyle.Top;
                                // Post-decrement: the first row gets the full count, and each
                                // later row gets one less.
                                newControl.TabIndex = this.mPropTabIndex--;
                                // Every generated row reports its splitter drags here, so the
                                // other rows can follow.
                                newControl.PropertySplitterMoved += this.PropertyControl_PropertySplitterMoved;
                                this.PropertiesDisplay_panel.Controls.Add(newControl);
                            }
                        }
                        this.PropertiesPage_tabControl.TabPages.Add(propertiesPage);
                    }
                }
            }
        }

        /// <summary>
        /// Reports whether path resolves to a location under baseFolder. GetFullPath makes both
        /// sides absolute and collapses ".." segments, and an empty or null base means the current
        /// directory. A separator is appended to the root so that a sibling such as "Drivers2" does
        /// not count as inside "Drivers"; the comparison ignores case.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string root = System.IO.Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                root += System.IO.Path.DirectorySeparatorChar;
            }

            string fullPath = System.IO.Path.GetFullPath(path);
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private void ProcessDocumentation()
        {
            // The tab is added when the driver has either a documentation file or inline
            // documentation text; the control loads its content before it is placed on the page.
            if (!string.IsNullOrEmpty(this.m_driver.LuaDocumentationFile) || !string.IsNullOrEmpty(this.m_driver.LuaDocumentation))
            {
                var docPage = new TabPage("Documentation");
                var docControl = new DocumentationTabControl(this.m_driver);
                docControl.LoadDocumentation();
                docControl.Dock = DockStyle.Fill;
                docControl.TabNameChanged += this.documentationTabNameChanged;
                docPage.Controls.Add(docControl);
                this.PropertiesPage_tabControl.TabPages.Add(docPage);
            }
        }

        /// <summary>
        /// Marks the Documentation tab by appending " (L)" to its title. Only a title exactly equal
        /// to "Documentation" matches, so once the tab is renamed a repeated event adds no second
        /// suffix.
        /// </summary>
        private void documentationTabNameChanged()
        {
            foreach (TabPage tp in this.PropertiesPage_tabControl.TabPages)
            {
                if (tp.Text.Equals("Documentation"))
                {
                    tp.Text = tp.Text + " (L)";
                    break;
                }
            }
        }

        /// <summary>
        /// Copies one row's new splitter distance to every other row so the columns stay aligned
        /// down the panel. The sender is skipped by reference, so its own drag is not applied
        /// twice. If a row cannot take the distance, for example one wider than that row, the
        /// setter throws and that row keeps its old layout.
        /// </summary>
        private void PropertyControl_PropertySplitterMoved(int offset, LuaPropertyControl sender)
        {
            foreach (LuaPropertyControl control in this.PropertiesDisplay_panel.Controls)
            {
                if (!Object.ReferenceEquals(sender, control))
                {
                    try
                    {
                        control.splitContainer1.SplitterDistance = offset;
                    }

                    // We'll Swallow GUI thread exceptions
                    catch (InvalidOperationException)
                    {
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                }
            }

            // Refresh repaints at once rather than queuing a paint, so all rows show the new
            // position together.
            this.PropertiesDisplay_panel.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            // The three driver property events are detached whether or not disposing is true, so
            // the driver stops calling into this control once it is disposed.
            if (this.m_driver != null)
            {
                this.m_driver.OnLuaPropertyChanged -= this.m_driver_OnLuaPropertyChanged;
                this.m_driver.OnLuaPropertyAttribsChanged -= this.m_driver_OnLuaPropertyAttribsChanged;

                this.m_driver.OnLuaPropertyListChanged -= this.m_driver_OnLuaPropertyListChanged;
            }

            if (disposing)
            {
                // The children are copied to a list first, because disposing a child removes it
                // from Controls and would otherwise change the collection in the middle of the
                // loop.
                foreach (var control in PropertiesDisplay_panel.Controls.Cast<Control>().ToList())
                {
                    ((Control)control).Dispose();
                }

                this.PropertiesDisplay_panel.Controls.Clear();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PropertiesPage_tabControl = new System.Windows.Forms.TabControl();
            this.SuspendLayout();

            // PropertiesPage_tabControl
            this.PropertiesPage_tabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right;
            this.PropertiesPage_tabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PropertiesPage_tabControl.ItemSize = new System.Drawing.Size(65, 18);
            this.PropertiesPage_tabControl.Location = new System.Drawing.Point(3, 3);
            this.PropertiesPage_tabControl.Name = "PropertiesPage_tabControl";
            this.PropertiesPage_tabControl.SelectedIndex = 0;
            this.PropertiesPage_tabControl.Size = new System.Drawing.Size(498, 496);
            this.PropertiesPage_tabControl.TabIndex = 0;

            // PropertiesControl
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.PropertiesPage_tabControl);
            this.Name = "PropertiesControl";
            this.Size = new System.Drawing.Size(504, 502);
            this.Load += this.PropertiesControl_Load;
            this.Leave += this.PropertiesControl_Leave;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
