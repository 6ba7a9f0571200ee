/*
 * Builds the script editor that links a chosen event's code tree to the actions a selected device,
 * agent, room or variable offers. Selecting an event fills the script tree and the row of
 * programming controls. Selecting a device or variable rebuilds the Commands, Conditionals and
 * Loops tabs, and control changes in those tabs become a CodeItemData shown in the data control.
 * Dropping an operator or editing an expression swaps the script tree for the expression builder
 * until Finish is clicked or the event changes. Splitter sizes and the intro checkbox are saved in
 * the ProgrammingView settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.XPath;

using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Programming.VariableControls;

namespace Quasario.Designer.Programming
{
	public partial class ProgrammingPanel : UserControl
	{
		/// <summary>
		/// One logger per class, keyed by the declaring type found through reflection, so it needs
		/// no hard-coded type name.
		/// </summary>
		private static readonly IConfiguredLogger log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Event source item whose script is being shown; null when no event is selected, in which
		/// case Execute does nothing.
		/// </summary>
		private SystemItem m_currentItem = null;
		/// <summary>
		/// Device that newly built code items belong to; it stays 0 until a selection arrives and
		/// is set to -1 when the tree selection is cleared.
		/// </summary>
		private int m_currentDeviceID;
		private int m_currentEventID = 0;
		/// <summary>
		/// The last code item each tab produced, kept even while another tab is showing, so that
		/// switching tabs can put it back in the data control.
		/// </summary>
		private CodeItemData m_lastCommandsCodeItem = null;
		private CodeItemData m_lastConditionsCodeItem = null;
		private CodeItemData m_lastLoopsCodeItem = null;
		private Button m_ExecuteButton;
		private ToolTip m_tooltip;
		private Quasario.Designer.Controls.DeviceTreeSearch m_deviceTreeSearch;
		private Quasario.Designer.Controls.GradientPanel gradientPanel1;
		private Panel m_programmingControlPanel;
		private GradientPanel gradientPanel2;
		private CodeItemProgrammingControl m_elseCodeItemProgrammingControl;
		private CodeItemProgrammingControl m_orCodeItemProgrammingControl;
		private CodeItemProgrammingControl m_andCodeItemProgrammingControl;
		private CodeItemProgrammingControl m_breakCodeItemProgrammingControl;
		private CodeItemProgrammingControl m_stopCodeItemProgrammingControl;
		private CodeItemProgrammingControl m_delayCodeItemProgrammingControl;
		private CodeItemProgrammingControl m_commentCodeItemProgrammingControl;
		private Button m_finishButton;
		private CheckBox m_doNotShowCheckBox;
		/// <summary>
		/// True while the expression builder has replaced the script tree; it makes device and
		/// variable selection open the Conditionals tab.
		/// </summary>
		private bool expressionBuilderActive;

		/// <summary>
		/// Controller versions that gate the programming controls: else needs at least the first,
		/// and/or/comment need at least the second.
		/// </summary>
		private const string CONTROLLERVERSION_2_10_0 = "2.10.0";
		private const string CONTROLLERVERSION_3_0_0 = "3.0.0";
		ControllerVersion m_controllerVersion2_10_0;
		ControllerVersion m_controllerVersion3_0_0;

		public ProgrammingPanel()
		{
			// InitializeComponent must run first, because every step below uses the controls it
			// creates.
			this.InitializeComponent();

			// turn on double buffering
			SetStyle(ControlStyles.ResizeRedraw, true);
			// Combined with ResizeRedraw, the whole control is repainted into one buffer on every
			// resize, which avoids flicker from the custom border painting.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint, true);

			// Set up tab controls.
			Panel panel = new Panel();
			// Each tab gets its own scrolling host panel; SetTabControls later fills and empties
			// these hosts and never replaces them.
			panel.AutoScroll = true;
			this.m_commandsTab.Control = panel;

			panel = new Panel();
			panel.AutoScroll = true;
			this.m_conditionalsTab.Control = panel;

			panel = new Panel();
			panel.AutoScroll = true;
			this.m_loopsTab.Control = panel;

			// The tab handler is attached here, not in the designer, and Dispose detaches it
			// again, together with the code item events below.
			m_tabControl.SelectedTabChanged += new SelectedTabChangedEventHandler(this.OnSelectedTabChanged);

			// CodeItemControl events.
			this.m_codeItemsControl.CodeItemModified += new CodeItemModifiedEventHandler(this.OnCodeItemModified);
			this.m_codeItemsControl.CodeItemDropped += new CodeItemDroppedEventHandler(this.OnCodeItemDropped);
			this.m_codeItemsControl.CodeItemOperatorDropped += new CodeItemOperatorDroppedHandler(this.OnCodeItemOperatorDropped);
			this.m_codeItemsControl.EditCodeItemExpression += new EditCodeItemExpressionHandler(this.OnEditCodeItemExpression);
			this.m_expressionBuilderControl.ExpressionBuilderOperatorTypeChanged += new ExpressionBuilderOperatorTypeChangedHandler(this.OnExpressionBuilderTypeChanged);

			// Restores the saved right panel width. Setting Width raises m_rightPanel_Resize,
			// which writes the value straight back to the settings.
			if (ProgrammingView.Instance.Settings.TryGetValue("RightPanelWidth", out string width))
			{
				int panelWidth = Convert.ToInt32(width);
				// Rejects widths that would fill the whole panel or leave it too narrow. With the
				// designer sizes 770 + 352 = 1122, a saved 150 becomes (int)(1122 * 0.4) = 448.
				if (panelWidth >= m_rightPanel.Width + m_leftPanel.Width || panelWidth <= 200)
				{
					m_rightPanel.Width = (int)((m_rightPanel.Width + m_leftPanel.Width) * 0.4);
				}
				else
				{
					m_rightPanel.Width = panelWidth;
				}
			}

			// Restores the tab control height in the same way; a saved 50 with a 576 high right
			// panel becomes (int)(576 * 0.4) = 230.
			if (ProgrammingView.Instance.Settings.TryGetValue("TabControlHeight", out string height))
			{
				int tabControlHeight = Convert.ToInt32(height);
				if (tabControlHeight >= m_rightPanel.Height || tabControlHeight <= 100)
				{
					m_tabControl.Height = (int)(m_rightPanel.Height * 0.4);
				}
				else
				{
					m_tabControl.Height = tabControlHeight;
				}
			}

			// Parsed once and reused for every version comparison made by
			// EnableProgrammingControls.
			m_controllerVersion2_10_0 = new ControllerVersion(CONTROLLERVERSION_2_10_0);
			m_controllerVersion3_0_0 = new ControllerVersion(CONTROLLERVERSION_3_0_0);
		}

		/// <summary>
		/// Saves the height on every resize, so the last size is restored the next time the panel
		/// is built.
		/// </summary>
		private void m_tabControl_Resize(object sender, EventArgs e)
		{
			ProgrammingView.Instance.Settings["TabControlHeight"] = m_tabControl.Height.ToString();
		}

		private void m_rightPanel_Resize(object sender, EventArgs e)
		{
			ProgrammingView.Instance.Settings["RightPanelWidth"] = m_rightPanel.Width.ToString();
		}

		#region IDisposable Members

		/// <summary>
		/// Detaches every handler this class attached, including the ones on the current tab
		/// controls. Removing by a new delegate works because delegates compare by target and
		/// method.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.m_tabControl.SelectedTabChanged -= new SelectedTabChangedEventHandler(this.OnSelectedTabChanged);

				this.m_codeItemsControl.CodeItemModified -= new CodeItemModifiedEventHandler(this.OnCodeItemModified);
				this.m_codeItemsControl.CodeItemDropped -= new CodeItemDroppedEventHandler(this.OnCodeItemDropped);
				this.m_codeItemsControl.CodeItemOperatorDropped -= new CodeItemOperatorDroppedHandler(this.OnCodeItemOperatorDropped);
				this.m_codeItemsControl.EditCodeItemExpression -= new EditCodeItemExpressionHandler(this.OnEditCodeItemExpression);

				this.m_expressionBuilderControl.ExpressionBuilderOperatorTypeChanged -= new ExpressionBuilderOperatorTypeChangedHandler(this.OnExpressionBuilderTypeChanged);

				// A control in a tab may have been wired to either the plain or the advanced
				// handler, so both are removed; removing a handler that was never added has no
				// effect.
				foreach (Control control in this.m_commandsTab.Control.Controls)
				{
					if (control is ICodeItemControl)
					{
						((ICodeItemControl)control).CodeItemChanged -= new CodeItemChangedEventHandler(this.OnCodeItemChanged);
						((ICodeItemControl)control).CodeItemChanged -= new CodeItemChangedEventHandler(this.OnAdvancedCodeItemChanged);
					}
				}
				foreach (Control control in this.m_conditionalsTab.Control.Controls)
				{
					if (control is ICodeItemControl)
					{
						((ICodeItemControl)control).CodeItemChanged -= new CodeItemChangedEventHandler(this.OnCodeItemChanged);
						((ICodeItemControl)control).CodeItemChanged -= new CodeItemChangedEventHandler(this.OnAdvancedCodeItemChanged);
					}
				}
				foreach (Control control in this.m_loopsTab.Control.Controls)
				{
					if (control is ICodeItemControl)
					{
						((ICodeItemControl)control).CodeItemChanged -= new CodeItemChangedEventHandler(this.OnCodeItemChanged);
						((ICodeItemControl)control).CodeItemChanged -= new CodeItemChangedEventHandler(this.OnAdvancedCodeItemChanged);
					}
				}

				if (components != null)
				{
					components.Dispose();
				}

				// The version fields are cleared only after all handlers are gone, because
				// EnableProgrammingControls reads them.
				m_controllerVersion2_10_0 = null;
				m_controllerVersion3_0_0 = null;
			}
			base.Dispose(disposing);
		}

		#endregion

		/// <summary>
		/// Startup is queued with BeginInvoke so that it runs after Load returns and the laid-out
		/// panel is already on screen behind the wait cursor.
		/// </summary>
		private void OnLoad(object sender, EventArgs e)
		{
			PerformLayout();
			BeginInvoke(new MethodInvoker(Startup));
		}

		/// <summary>
		/// Builds the device tree under a wait cursor. Refresh paints the panel first, because
		/// Initialize can take a while.
		/// </summary>
		private void Startup()
		{
			Cursor.Current = Cursors.WaitCursor;
			Refresh();

			// Create the device tree.
			ItemFilter filter = ItemFilter.Items | ItemFilter.NoHidden | ItemFilter.NoExternal;
			// Variables are added to the filter unless the view was started with HideVariables.
			if((ProgrammingView.Instance.InitFlags & ProgrammingView.InitializeFlags.HideVariables) != ProgrammingView.InitializeFlags.HideVariables)
			{
				filter |= ItemFilter.Variables;
			}

			// Do not show intro message by default.
			m_doNotShowCheckBox.Checked = false;
			// A saved value replaces the default false; Convert.ToBoolean accepts the
			// "True"/"False" text that UpdateSettings writes.
			if (ProgrammingView.Instance.Settings.TryGetValue("DoNotShowBeginExpBuilderIntro", out string showIntroSetting))
			{
				m_doNotShowCheckBox.Checked = Convert.ToBoolean(showIntroSetting);
			}

			m_deviceTreeSearch.Initialize(filter);
			// UsePersistView is set after Initialize, so the tree is built first and the view
			// setting applies only from then on.
			m_deviceTreeSearch.UsePersistView = false;
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Draws only the top and bottom edges of the splitter, 1 pixel each, because the left and
		/// right widths passed to DrawBorder are 0.
		/// </summary>
		private void OnPaintSplitter(object sender, PaintEventArgs e)
		{
			Color color = Scheme.BorderColor;
			ControlPaint.DrawBorder(e.Graphics, this.m_splitter.ClientRectangle, color, 0, ButtonBorderStyle.Solid,
				color, 1, ButtonBorderStyle.Solid, color, 0, ButtonBorderStyle.Solid, color, 1, ButtonBorderStyle.Solid);
		}

		/// <summary>
		/// Loads the script of a new event. An open expression builder is closed first, so the
		/// script tree is back in the panel before its code item is replaced.
		/// </summary>
		internal void OnEventSourceChanged(SystemItem item, int eventID, string description)
		{
			if (m_finishButton.Visible)
			{
				FinishExpressionBuilder();
			}

			m_currentItem = item;
			m_currentEventID = eventID;

			if (item != null)
			{
				m_ExecuteButton.Enabled = true;
				EnableProgrammingControls(ProgrammingControlButtonState.ALL_ITEMS);
				m_eventItemImage.Image = item.LargeImage;
				// ReplaceText is given the item ID and the description to build the label text.
				m_eventItemLabel.Text = C4System.Instance.ItemManager.ReplaceText(item.ID, description);
				m_codeItemsControl.CodeItem = C4System.Instance.CodeItemManager.GetCodeItems(item, eventID);
			}
			else
			{
				m_ExecuteButton.Enabled = false;
				EnableProgrammingControls(ProgrammingControlButtonState.NONE);
				m_eventItemImage.Image = null;
				m_eventItemLabel.Text = "";
				m_codeItemsControl.CodeItem = null;
			}

			// Every control that adds a code item is pointed at the event's root code item. And/or
			// are cleared, because they get an item only from EditExpression.
			m_codeItemDataControl.CodeItem = m_codeItemsControl.CodeItem;
			m_andCodeItemProgrammingControl.CodeItem = null;
			m_orCodeItemProgrammingControl.CodeItem = null;
			m_elseCodeItemProgrammingControl.CodeItem = m_codeItemsControl.CodeItem;
			m_breakCodeItemProgrammingControl.CodeItem = m_codeItemsControl.CodeItem;
			m_stopCodeItemProgrammingControl.CodeItem = m_codeItemsControl.CodeItem;
			m_delayCodeItemProgrammingControl.CodeItem = m_codeItemsControl.CodeItem;
			m_commentCodeItemProgrammingControl.CodeItem = m_codeItemsControl.CodeItem;

			// Can't do else code item programming if item is not enabled.
			if (m_codeItemDataControl.CodeItem == null)
			{
				m_ExecuteButton.Enabled = true;
				return;
			}

			// A disabled root code item turns off Execute and every programming control; the bool
			// overload still applies the controller version checks.
			m_ExecuteButton.Enabled = m_codeItemDataControl.CodeItem.Enabled;
			EnableProgrammingControls(m_codeItemDataControl.CodeItem.Enabled);
		}

		/// <summary>
		/// Remembers the code item for its tab and shows it only if that tab is selected;
		/// OnSelectedTabChanged shows the remembered one later. Command and DefaultResponse share
		/// the Commands slot, and any other type is not stored or shown.
		/// </summary>
		private void CodeItemChanged(CodeItemType type, CodeItemData codeItem)
		{
			bool showCodeItemDescription = false;

			// Always assign to the last code item, but only
			// update when in the correct tab.
			switch(type)
			{
				case CodeItemType.Command :
					m_lastCommandsCodeItem = codeItem;
					showCodeItemDescription = (m_tabControl.SelectedTab == m_commandsTab);
					break;

				case CodeItemType.DefaultResponse :
					m_lastCommandsCodeItem = codeItem;
					showCodeItemDescription = (m_tabControl.SelectedTab == m_commandsTab);
					break;

				case CodeItemType.Conditional :
					m_lastConditionsCodeItem = codeItem;
					showCodeItemDescription = (m_tabControl.SelectedTab == m_conditionalsTab);
					break;

				case CodeItemType.Loop :
					m_lastLoopsCodeItem = codeItem;
					showCodeItemDescription = (m_tabControl.SelectedTab == m_loopsTab);
					break;
			}

			if (showCodeItemDescription)
			{
				m_codeItemDataControl.CodeItemData = codeItem;
			}
		}

		/// <summary>
		/// Handler for standard tab controls. A null description or XML means the control has
		/// nothing valid, so null is passed on and the data control is cleared if that tab is
		/// showing.
		/// </summary>
		private void OnCodeItemChanged(CodeItemType type, string description, string xmlData)
		{
			CodeItemData codeItem = null;
			if (description != null && xmlData != null)
			{
				codeItem = new CodeItemData(m_currentDeviceID, type, description, xmlData);
			}

			CodeItemChanged(type, codeItem);
		}

		/// <summary>
		/// Handler for advanced controls. The code item is built for the proxy's protocol device,
		/// not the selected device.
		/// </summary>
		private void OnAdvancedCodeItemChanged(CodeItemType type, string description, string xmlData)
		{
			CodeItemData codeItem = null;
			if (description != null && xmlData != null)
			{
				// For advanced code controls, code will need to be executed
				// on the proxies protocol device.
				SystemItem item = C4System.Instance.ItemManager.DeviceFromID(m_currentDeviceID);
				int protocolDeviceId = -1;
				if (item is ProxyDevice proxy)
				{
					if (proxy.ProtocolDevice != null)
					{
						protocolDeviceId = proxy.ProtocolDevice.ID;
					}
				}

				// If the selected device is not a proxy, or has no protocol device, the id stays
				// -1 and a null code item is passed on.
				if (protocolDeviceId != -1)
				{
					codeItem = new CodeItemData(protocolDeviceId, type, description, xmlData);
				}
			}

			CodeItemChanged(type, codeItem);
		}
	
		/// <summary>
		/// Enables the whole set when enabled is true, within controller limits. Below the first
		/// version, else, and, or and comment stay off; from the first version else comes on; from
		/// the second, everything comes on. The upgrade text is shown unless both checks pass.
		/// </summary>
		private void EnableProgrammingControls(bool enabled)
		{
			bool atLeast2_10 = C4System.Instance.ControllerVersion.CompareMajorMinorRevisionBuildTo(m_controllerVersion2_10_0) >= 0;
			bool newController = C4System.Instance.ControllerVersion.CompareMajorMinorRevisionBuildTo(m_controllerVersion3_0_0) >= 0;

			SetCaption(enabled && !(newController & atLeast2_10));
			m_orCodeItemProgrammingControl.Enabled = enabled & newController;
			m_andCodeItemProgrammingControl.Enabled = enabled & newController;
			m_elseCodeItemProgrammingControl.Enabled = enabled & atLeast2_10;
			m_breakCodeItemProgrammingControl.Enabled = enabled;
			m_stopCodeItemProgrammingControl.Enabled = enabled;
			m_delayCodeItemProgrammingControl.Enabled = enabled;
			m_commentCodeItemProgrammingControl.Enabled = enabled & newController;
		}

		/// <summary>
		/// Flag-based version of the method above: each control is on only if its bit is set in
		/// controlButtonState, with the same version checks. Break, stop and delay have no version
		/// check. The upgrade text is left out when the state is NONE.
		/// </summary>
		private void EnableProgrammingControls(ProgrammingControlButtonState controlButtonState)
		{
			bool atLeast2_10 = C4System.Instance.ControllerVersion.CompareMajorMinorRevisionBuildTo(m_controllerVersion2_10_0) >= 0;
			bool newController = C4System.Instance.ControllerVersion.CompareMajorMinorRevisionBuildTo(m_controllerVersion3_0_0) >= 0;

			SetCaption(controlButtonState != ProgrammingControlButtonState.NONE && !(newController & atLeast2_10));
			m_orCodeItemProgrammingControl.Enabled = ((controlButtonState & ProgrammingControlButtonState.OR) == ProgrammingControlButtonState.OR) & newController;
			m_andCodeItemProgrammingControl.Enabled = ((controlButtonState & ProgrammingControlButtonState.AND) == ProgrammingControlButtonState.AND) & newController;
			m_elseCodeItemProgrammingControl.Enabled = ((controlButtonState & ProgrammingControlButtonState.ELSE) == ProgrammingControlButtonState.ELSE) & atLeast2_10;
			m_breakCodeItemProgrammingControl.Enabled = ((controlButtonState & ProgrammingControlButtonState.BREAK) == ProgrammingControlButtonState.BREAK);
			m_stopCodeItemProgrammingControl.Enabled = ((controlButtonState & ProgrammingControlButtonState.STOP) == ProgrammingControlButtonState.STOP);
			m_delayCodeItemProgrammingControl.Enabled = ((controlButtonState & ProgrammingControlButtonState.DELAY) == ProgrammingControlButtonState.DELAY);
			m_commentCodeItemProgrammingControl.Enabled = ((controlButtonState & ProgrammingControlButtonState.COMMENT) == ProgrammingControlButtonState.COMMENT) && newController;
		}

		/// <summary>
		/// Shows the upgrade prompt in the Programming Controls header instead of disabling the
		/// header.
		/// </summary>
		private void SetCaption(bool showUpgradePrompt)
		{
			string caption = "Programming Controls";
			if (showUpgradePrompt)
				caption += " (to enable all programming features, please upgrade to the latest OS version).";

			gradientPanel1.Text = caption;
		}

		/// <summary>
		/// Only a change to the code item with ID 0 updates Execute and the programming controls;
		/// changes to any other item are ignored here.
		/// </summary>
		private void OnCodeItemModified(Client.CodeItem codeItem)
		{
			if (codeItem.ID == 0)
			{
				m_ExecuteButton.Enabled = codeItem.Enabled;
				EnableProgrammingControls(codeItem.Enabled);
			}
		}

		/// <summary>
		/// Only Comment drops are passed to a programming control; every other code item type is
		/// ignored.
		/// </summary>
		private void OnCodeItemDropped(CodeItemType codeItemType)
		{
			if (codeItemType == CodeItemType.Comment)
			{
				m_commentCodeItemProgrammingControl.ItemDropped();
			}
		}

		/// <summary>
		/// Puts the expression builder in the script tree's place. The builder takes the tree's
		/// current size, is added to the panel, and is anchored on all four sides so it resizes the
		/// same way.
		/// </summary>
		private void EditExpression(CodeItem codeItem)
		{
			m_finishButton.Visible = true;
			m_doNotShowCheckBox.Visible = true;
			expressionBuilderActive = true;
			m_codeItemDataControl.ExpressionBuilderActive = expressionBuilderActive;

			// Hide command and loops tabs.
			m_commandsTab.Visible = false;
			m_loopsTab.Visible = false;

			m_expressionBuilderControl.Size = m_codeItemsControl.Size;
			m_scriptPanel.Controls.Remove(m_codeItemsControl);
			m_scriptPanel.Controls.Add(m_expressionBuilderControl);
			m_expressionBuilderControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			                                                                            | System.Windows.Forms.AnchorStyles.Left)
			                                                                           | System.Windows.Forms.AnchorStyles.Right)));
			gradientPanel2.Text = "Expression Builder";

			// Enable the and/or programming controls if previously hidden. And/or changed events
			// trigger setting of the code itm in OnExpressionBuilderTypeChanged.
			m_andCodeItemProgrammingControl.CodeItem = codeItem;
			m_orCodeItemProgrammingControl.CodeItem = codeItem;
			// Update repaints the swapped controls right away instead of waiting for the next idle
			// paint.
			Update();
		}

		/// <summary>
		/// Opens the builder for an operator dropped on the tree. The intro dialog appears unless
		/// the checkbox is set, and its "do not show" answer is kept only when the dialog returns
		/// OK.
		/// </summary>
		private void OnCodeItemOperatorDropped(CodeItem codeItem, CodeItemData codeItemData)
		{
			if (!m_doNotShowCheckBox.Checked)
			{
				ExpressionBuilderIntroForm form = new ExpressionBuilderIntroForm();
				if (form.ShowDialog() == DialogResult.OK)
				{
					m_doNotShowCheckBox.Checked = form.DoNotShowAgain;
				}
			}

			m_expressionBuilderControl.Iniitialize(codeItem, codeItemData);

			// Only the operator matching the dropped one is enabled, so new terms are joined with
			// the same kind; OnExpressionBuilderTypeChanged may change this later.
			if (codeItemData.IsOrOperator)
			{
				m_orCodeItemProgrammingControl.Enabled = true;
				m_andCodeItemProgrammingControl.Enabled = false;
			}
			else
			{
				m_orCodeItemProgrammingControl.Enabled = false;
				m_andCodeItemProgrammingControl.Enabled = true;
			}

			m_elseCodeItemProgrammingControl.Enabled = false;
			m_breakCodeItemProgrammingControl.Enabled = false;
			m_stopCodeItemProgrammingControl.Enabled = false;
			m_delayCodeItemProgrammingControl.Enabled = false;
			m_commentCodeItemProgrammingControl.Enabled = false;

			// EditExpression runs last because it needs the builder already initialized with this
			// code item.
			EditExpression(codeItem);
		}

		/// <summary>
		/// Same as an operator drop, except both and/or start enabled and the builder is
		/// initialized from the code item alone.
		/// </summary>
		private void OnEditCodeItemExpression(CodeItem codeItem)
		{
			if (!m_doNotShowCheckBox.Checked)
			{
				ExpressionBuilderIntroForm form = new ExpressionBuilderIntroForm();
				if (form.ShowDialog() == DialogResult.OK)
				{
					m_doNotShowCheckBox.Checked = form.DoNotShowAgain;
				}
			}

			m_orCodeItemProgrammingControl.Enabled = true;
			m_andCodeItemProgrammingControl.Enabled = true;
			m_elseCodeItemProgrammingControl.Enabled = false;
			m_breakCodeItemProgrammingControl.Enabled = false;
			m_stopCodeItemProgrammingControl.Enabled = false;
			m_delayCodeItemProgrammingControl.Enabled = false;
			m_commentCodeItemProgrammingControl.Enabled = false;

			m_expressionBuilderControl.Iniitialize(codeItem);
			EditExpression(codeItem);
		}

		/// <summary>
		/// Undoes EditExpression. Builder events are turned off before it is removed, then the tree
		/// is put back and all controls are enabled again within the version limits.
		/// </summary>
		private void FinishExpressionBuilder()
		{
			m_finishButton.Visible = false;
			m_doNotShowCheckBox.Visible = false;
			expressionBuilderActive = false;
			m_codeItemDataControl.ExpressionBuilderActive = expressionBuilderActive;

			// Show commands and loops tabs.
			m_commandsTab.Visible = true;
			m_loopsTab.Visible = true;

			m_expressionBuilderControl.DisableEvents();

			m_scriptPanel.Controls.Remove(m_expressionBuilderControl);
			m_scriptPanel.Controls.Add(m_codeItemsControl);
			gradientPanel2.Text = "Script Actions";
			EnableProgrammingControls(ProgrammingControlButtonState.ALL_ITEMS);
			m_andCodeItemProgrammingControl.CodeItem = null;
			m_orCodeItemProgrammingControl.CodeItem = null;

			// The intro checkbox is saved only here, when the builder closes, and not each time it
			// changes.
			UpdateSettings();
			Update();
		}

		private void UpdateSettings()
		{
			ProgrammingView.Instance.Settings["DoNotShowBeginExpBuilderIntro"] = m_doNotShowCheckBox.Checked.ToString();
		}

		private void m_finishButton_Click(object sender, EventArgs e)
		{
			FinishExpressionBuilder();
		}

		/// <summary>
		/// May be raised off the UI thread; in that case the call is sent back to the UI thread
		/// with BeginInvoke before any control is touched.
		/// </summary>
		private void OnExpressionBuilderTypeChanged(ProgrammingControlButtonState controlButtonState)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ExpressionBuilderOperatorTypeChangedHandler(OnExpressionBuilderTypeChanged), new Object[] { controlButtonState });
				return;
			}

			m_orCodeItemProgrammingControl.Enabled = ((controlButtonState & ProgrammingControlButtonState.OR) == ProgrammingControlButtonState.OR);
			m_andCodeItemProgrammingControl.Enabled = ((controlButtonState & ProgrammingControlButtonState.AND) == ProgrammingControlButtonState.AND);
		}

		/// <summary>
		/// Searches the control tree depth first and moves focus to focusTo at the first focused
		/// control found, so the control being disposed does not keep the focus.
		/// </summary>
		private void RemoveFocus(Control control, Control focusTo)
		{
			if (control.Focused)
			{
				focusTo.Focus();
				return;
			}
			foreach (Control child in control.Controls)
			{
				RemoveFocus(child, focusTo);
			}
		}

		/// <summary>
		/// Replaces a tab's contents with up to two controls: advancedControl first, then control.
		/// Each is wired to its handler, and a failed Add is logged and replaced by an
		/// ErrorControl. The layout then depends on how many controls ended up in the tab.
		/// </summary>
		private void SetTabControls(Quasario.Designer.Controls.TabPage tab, string type, Control control, Control advancedControl)
		{
			// Clear out old ones like the "programming not available" message.
			Control existingControl;
			// Always removes index 0, because removing shrinks the collection; each old control
			// loses focus, is unhooked from both handlers and is disposed.
			while (tab.Control.Controls.Count > 0)
			{
				existingControl = tab.Control.Controls[0];
				RemoveFocus(existingControl, tab.Control);
				tab.Control.Controls.Remove(existingControl);
				if (existingControl is ICodeItemControl)
				{
					((ICodeItemControl)existingControl).CodeItemChanged -= new CodeItemChangedEventHandler(this.OnCodeItemChanged);
					((ICodeItemControl)existingControl).CodeItemChanged -= new CodeItemChangedEventHandler(this.OnAdvancedCodeItemChanged);
				}
				existingControl.Dispose();
			}

			// Put the advanced control into the screen first.
			if (advancedControl != null)
			{
				ICodeItemControl icodeControl = (advancedControl as ICodeItemControl);
				if (icodeControl != null)
				{
					icodeControl.CodeItemChanged += new CodeItemChangedEventHandler(this.OnAdvancedCodeItemChanged);
				}
				try
				{
					tab.Control.Controls.Add(advancedControl);
				}
				catch(Exception ex)
				{
					log.Error(ex);
					Client.Utilities.DumpControls(tab.Control);
					ErrorControl errorControl = new ErrorControl(type + " advanced programming control");
					errorControl.Dock = System.Windows.Forms.DockStyle.Fill;
					tab.Control.Controls.Add(errorControl);
				}
			}

			// If there is a control, put it into the screen.
			if (control != null)
			{
				ICodeItemControl icodeControl = (control as ICodeItemControl);
				if (icodeControl != null)
				{
					icodeControl.CodeItemChanged += new CodeItemChangedEventHandler(this.OnCodeItemChanged);
				}
				try
				{
					tab.Control.Controls.Add(control);
				}
				catch(Exception ex)
				{
					log.Error(ex);
					Client.Utilities.DumpControls(tab.Control);
					ErrorControl errorControl = new ErrorControl(type + " programming control");
					errorControl.Dock = System.Windows.Forms.DockStyle.Fill;
					tab.Control.Controls.Add(errorControl);
				}
			}

			// One child fills the tab and scrolls by itself; two children are stacked at the top
			// and the host panel scrolls; none gets a message label. For example, type "loops"
			// gives "There are no loops for the selected item."
			switch(tab.Control.Controls.Count)
			{
				case 1 :
					if (advancedControl != null)
						control = advancedControl;
					control.Dock = System.Windows.Forms.DockStyle.Fill;
					System.Windows.Forms.ScrollableControl scrollableControl = control as System.Windows.Forms.ScrollableControl;
					if (scrollableControl != null) scrollableControl.AutoScroll = true;
					break;

				case 2 :
					control.Dock = System.Windows.Forms.DockStyle.Top;
					advancedControl.Dock = System.Windows.Forms.DockStyle.Top;
					System.Windows.Forms.ScrollableControl tabScrollableControl = tab.Control as System.Windows.Forms.ScrollableControl;
					if (tabScrollableControl != null) tabScrollableControl.AutoScroll = true;
					break;

				default:
					// No controls -- show a message.
					Label label = new Label();
					label.Text = string.Format("\nThere are no {0} for the selected item.", type);
					label.Dock = DockStyle.Fill;
					label.TextAlign = ContentAlignment.TopCenter;
					tab.Control.Controls.Add(label);
					break;
			}

			// The header is made taller and the tree and right panel are enabled each time a tab
			// is filled.
			gradientPanel1.Height = 30;
			m_codeItemsControl.Enabled = m_rightPanel.Enabled = true;
		}

		/// <summary>
		/// Rebuilds the tabs for a variable. All remembered code items are cleared first, because
		/// they belonged to the previous selection.
		/// </summary>
		private void m_deviceTreeSearch_SelectedVariableChanged(Variable variable)
		{
			Cursor.Current = Cursors.WaitCursor;
			m_codeItemDataControl.CodeItemData = null;
			m_lastCommandsCodeItem = null;
			m_lastConditionsCodeItem = null;
			m_lastLoopsCodeItem = null;

			m_actionSubHeader.Text = string.Format("{0} Actions", variable.Name);
			m_currentDeviceID = variable.DeviceID;

			// Up Commands
			Control commandsControl = null;

			// Up Conditionals
			Control conditionalsControl = null;

			// Up Loops
			Control loopsControl = null;

			// Each variable type gets its own set of controls; Loops reuses the conditionals
			// control with CodeItemType.Loop. A read-only variable gets no commands control, so
			// that tab shows the "no commands" label. A type not listed here gets labels in all
			// three tabs.
			switch(variable.VariableType)
			{
				case VariableType.Number :
					if(!variable.ReadOnly)
					{
						commandsControl = new NumberCommandsControl(variable);
					}
					conditionalsControl = new NumberConditionalsControl(variable, CodeItemType.Conditional);
					loopsControl = new NumberConditionalsControl(variable, CodeItemType.Loop);
					break;

				case VariableType.Float :
					if(!variable.ReadOnly)
					{
						commandsControl = new FloatCommandsControl(variable);
					}
					conditionalsControl = new FloatConditionalsControl(variable, CodeItemType.Conditional);
					loopsControl = new FloatConditionalsControl(variable, CodeItemType.Loop);
					break;

				case VariableType.BooleanNumber :
					if (!variable.ReadOnly)
					{
						commandsControl = new BooleanCommandsControl(variable);
					}
					conditionalsControl = new BooleanConditionalsControl(variable, CodeItemType.Conditional);
					loopsControl = new BooleanConditionalsControl(variable, CodeItemType.Loop);
					break;

				case VariableType.String :
					if(!variable.ReadOnly)
					{
						commandsControl = new StringCommandsControl(variable);
					}
					conditionalsControl = new StringConditionalsControl(variable, CodeItemType.Conditional);
					loopsControl = new StringConditionalsControl(variable, CodeItemType.Loop);
					break;

				case VariableType.Device :
					if(!variable.ReadOnly)
					{
						commandsControl = new DeviceCommandsControl(variable);
					}
					conditionalsControl = new DeviceConditionalsControl(variable, CodeItemType.Conditional);
					loopsControl = new DeviceConditionalsControl(variable, CodeItemType.Loop);
					break;

				case VariableType.Browser :
					if(!variable.ReadOnly)
					{
						commandsControl = new MediaCommandsControl(variable);
					}
					conditionalsControl = new MediaConditionalsControl(variable, CodeItemType.Conditional);
					loopsControl = new MediaConditionalsControl(variable, CodeItemType.Loop);
					break;

				case VariableType.Room :
					if(!variable.ReadOnly)
					{
						commandsControl = new RoomCommandsControl(variable);
					}
					conditionalsControl = new RoomConditionalsControl(variable, CodeItemType.Conditional);
					loopsControl = new RoomConditionalsControl(variable, CodeItemType.Loop);
					break;
				case VariableType.Color:
					if (!variable.ReadOnly)
					{
						commandsControl = new ColorCommandsControl(variable);
					}
					conditionalsControl = new ColorConditionalsControl(variable, CodeItemType.Conditional);
					loopsControl =  new ColorConditionalsControl(variable, CodeItemType.Loop);
					break;
			}

			// Variables have no protocol device, so the advanced control is always null here.
			SetTabControls(m_commandsTab, "commands", commandsControl, null);
			SetTabControls(m_conditionalsTab, "conditionals", conditionalsControl, null);
			SetTabControls(m_loopsTab, "loops", loopsControl, null);

			// Commands is hidden while the expression builder is open, so Conditionals is selected
			// instead.
			if (expressionBuilderActive)
			{
				m_tabControl.SelectedTab = m_conditionalsTab;
			}
			else
			{
				m_tabControl.SelectedTab = m_commandsTab;
			}

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Rebuilds the tabs for a device, agent or room. A null item, as sent by
		/// m_deviceTreeSearch_TreeChanged, clears the header, sets the device id to -1 and leaves
		/// every tab with its label.
		/// </summary>
		private void m_deviceTreeSearch_SelectedItemChanged(SystemItem item)
		{
			Cursor.Current = Cursors.WaitCursor;
			m_codeItemDataControl.CodeItemData = null;
			m_lastCommandsCodeItem = null;
			m_lastConditionsCodeItem = null;
			m_lastLoopsCodeItem = null;

			ProxyDevice proxyDevice = item as ProxyDevice;
			SystemAgent agent = item as SystemAgent;
			Room room = item as Room;
			if(item != null)
			{
				m_actionSubHeader.Text = string.Format("{0} Actions", item.Name);
				m_currentDeviceID = item.ID;
			}
			else
			{
				m_actionSubHeader.Text = "Actions";
				m_currentDeviceID = -1;
			}

			// Up Commands
			Control commandsControl = null;
			Control advancedCommandsControl = null;
			if (proxyDevice != null)
			{
				// A proxy shows its own controls; its protocol device's controls are added above
				// them as advanced controls, whose code runs on that protocol device.
				commandsControl = ((Device)proxyDevice).CommandsControl;
				if(proxyDevice.ProtocolDevice != null)
				{
					advancedCommandsControl = ((Device)proxyDevice.ProtocolDevice).CommandsControl;
				}
			}
			else if(agent != null)
			{
				// Agents build a new control for each tab through CreateControl.
				commandsControl = agent.CreateControl(DriverControlType.Commands);
			}
			else if(room != null)
			{
				commandsControl = room.CommandsControl;
			}
			SetTabControls(m_commandsTab, "commands", commandsControl, advancedCommandsControl);

			// Up Conditionals
			Control conditionalsControl = null;
			Control advancedConditionalsControl = null;
			if (proxyDevice != null)
			{
				conditionalsControl = ((Device)proxyDevice).ConditionalsControl;
				if(proxyDevice.ProtocolDevice != null)
				{
					advancedConditionalsControl = ((Device)proxyDevice.ProtocolDevice).ConditionalsControl;
				}
			}
			else if(agent != null)
			{
				conditionalsControl = agent.CreateControl(DriverControlType.Conditionals);
			}
			else if (room != null)
			{
				conditionalsControl = room.ConditionalsControl;
			}
			SetTabControls(m_conditionalsTab, "conditionals", conditionalsControl, advancedConditionalsControl);

			// Up Loops
			if ((ProgrammingView.Instance.InitFlags & ProgrammingView.InitializeFlags.HideLoops) != ProgrammingView.InitializeFlags.HideLoops)
			{
				Control loopsControl = null;
				Control advancedLoopsControl = null;
				if (proxyDevice != null)
				{
					loopsControl = ((Device)proxyDevice).LoopsControl;
					if (proxyDevice.ProtocolDevice != null)
					{
						advancedLoopsControl = ((Device)proxyDevice.ProtocolDevice).LoopsControl;
					}
				}
				else if (agent != null)
				{
					loopsControl = agent.CreateControl(DriverControlType.Loops);
				}
				else if (room != null)
				{
					loopsControl = room.LoopsControl;
				}
				SetTabControls(m_loopsTab, "loops", loopsControl, advancedLoopsControl);
			}
			else
			{
				m_loopsTab.Visible = false;
			}

			// If there are conditionals but no commands, Conditionals opens so the user does not
			// land on an empty Commands tab.
			if ((commandsControl == null) && (advancedCommandsControl == null) &&
				((conditionalsControl != null) || (advancedConditionalsControl != null)))
			{
				m_tabControl.SelectedTab = m_conditionalsTab;
			}
			else
			{
				if (expressionBuilderActive)
				{
					m_tabControl.SelectedTab = m_conditionalsTab;
				}
				else
				{
					m_tabControl.SelectedTab = m_commandsTab;
				}
			}

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Shared Paint handler for both side panels: a 1 pixel border on every side, in the scheme
		/// border color.
		/// </summary>
		private void OnPaintPanelBorder(object sender, PaintEventArgs e)
		{
			Color color = Scheme.BorderColor;
			Control control = sender as Control;
			ControlPaint.DrawBorder(e.Graphics, control.ClientRectangle, color, 1, ButtonBorderStyle.Solid,
				color, 1, ButtonBorderStyle.Solid, color, 1, ButtonBorderStyle.Solid, color, 1, ButtonBorderStyle.Solid);
		}

		/// <summary>
		/// Runs the shown event on the controller; nothing happens until an event source is
		/// selected.
		/// </summary>
		private void OnClickExecute(object sender, System.EventArgs e)
		{
			if (m_currentItem != null)
				C4System.Instance.CodeItemManager.ExecuteEvent(m_currentItem.ID, m_currentEventID);
		}

		/// <summary>
		/// Shows the code item last remembered for the newly selected tab, which may be null.
		/// </summary>
		private void OnSelectedTabChanged(Quasario.Designer.Controls.TabPage tab)
		{
			if (tab == m_commandsTab)
			{
				m_codeItemDataControl.CodeItemData = m_lastCommandsCodeItem;
			}
			else if (tab == m_conditionalsTab)
			{
				m_codeItemDataControl.CodeItemData = m_lastConditionsCodeItem;
			}
			else if (tab == m_loopsTab)
			{
				m_codeItemDataControl.CodeItemData = m_lastLoopsCodeItem;
			}
		}
		/// <summary>
		/// A TextBox whose window is created with the Win32 ES_NUMBER edit style, so typed input is
		/// limited to digits.
		/// </summary>
		private class NumericTextBox : TextBox
		{
			private const int ES_NUMBER = 0x2000;
			public NumericTextBox()
			{
			}
			/// <summary>
			/// The style must be added to CreateParams because it is applied only when the native
			/// window is created.
			/// </summary>
			protected override CreateParams CreateParams
			{
				get
				{
					CreateParams cp = base.CreateParams;
					cp.Style |= ES_NUMBER;
					return cp;
				}
			}
		}

		/// <summary>
		/// After the tree changes, the tabs are reset as if nothing were selected, so no controls
		/// remain for an item that may be gone.
		/// </summary>
		private void m_deviceTreeSearch_TreeChanged()
		{
			m_deviceTreeSearch_SelectedItemChanged(null);
		}
	}
}
