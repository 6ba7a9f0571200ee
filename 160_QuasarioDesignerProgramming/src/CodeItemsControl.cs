/*
 * Shows the code items of one event as an always-expanded, owner-drawn tree. Drops from an action
 * list, drags of existing items, menu and key commands, clipboard copy and paste, and find and
 * replace become requests to C4System.Instance.CodeItemManager or Controller. The tree itself
 * changes only when the system raises CodeItemAdded, Moved, Removed, Enabled or CommandUpdated for
 * the root item's event source and event ID. m_items and m_expItems map item IDs to nodes for
 * those updates. Each CodeItem's ItemColor records how it is drawn. Set the CodeItem property
 * first; the system-event handlers do nothing while it is null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

using Quasario.Client;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Programming
{
	/// <summary>
	/// Raised with the item a node was built or rebuilt for: after an add, after a move (for the
	/// moved item and again for a moved Else), and after the whole event is enabled or disabled. It
	/// is not raised for single-item enables, removals or command updates.
	/// </summary>
	public delegate void CodeItemModifiedEventHandler(CodeItem modifiedCodeItem);
	/// <summary>
	/// Carries only the type of an item dropped from the action list. It is raised for every
	/// accepted action drop, including shift-drop replacements and operator drops that add nothing
	/// here.
	/// </summary>
	public delegate void CodeItemDroppedEventHandler(CodeItemType modifiedCodeItem);
    /// <summary>
    /// Lets the owner handle an operator dropped on a conditional. This control does not add the
    /// operator itself.
    /// </summary>
    public delegate void CodeItemOperatorDroppedHandler(CodeItem itemDropped, CodeItemData sourceItemData);
     /// <summary>
     /// Raised when the user asks to edit a conditional's expression, either by double-clicking it
     /// or through the Edit Expression menu item.
     /// </summary>
     public delegate void EditCodeItemExpressionHandler(CodeItem itemToEdit);

	/// <summary>
	/// Summary description for CodeItemsControl.
	/// </summary>
	public class CodeItemsControl : System.Windows.Forms.TreeView
	{
		public event CodeItemModifiedEventHandler CodeItemModified;
		public event CodeItemDroppedEventHandler CodeItemDropped;
        public event CodeItemOperatorDroppedHandler CodeItemOperatorDropped;
        public event EditCodeItemExpressionHandler EditCodeItemExpression;

        /// <summary>
        /// Maps each code item ID to the tree node showing it. MakeNode fills it, BuildTree clears
        /// it, and RemoveNode takes entries out. Every system-event handler uses it to find the
        /// node for an incoming ID.
        /// </summary>
        public Hashtable m_items = new Hashtable();
        /// <summary>
        /// Maps the ID of each expression item to the node of the conditional that owns it. A
        /// command update or removal for an expression item can then re-render that conditional's
        /// text.
        /// </summary>
        public Hashtable m_expItems = new Hashtable();
        /// <summary>
        /// IDs gathered by RecurseItem just before SearchReplace opens its dialog, which is given
        /// this control.
        /// </summary>
        public ArrayList m_itemlist = new ArrayList();

        /// <summary>
        /// Root item whose children are the top-level nodes. Its EventSource and EventID decide
        /// which system notifications this control applies, and its Enabled flag gates dragging and
        /// the full context menu.
        /// </summary>
        private CodeItem m_codeItem;
		/// <summary>
		/// Drag cursors loaded from embedded resources in the constructor. The drag-over handlers
		/// pick one to show whether a drop inserts above, below, as a child, or replaces the
		/// target.
		/// </summary>
		private Cursor m_aboveCursor;
		private Cursor m_belowCursor;
		private Cursor m_childCursor;
        private Cursor m_replaceCursor;
		private Cursor m_replaceExpCursor;

		/// <summary>
		/// Set by the paste enumerators when any item cannot be added. Paste clears it before
		/// enumerating and reads it afterwards to decide whether to warn.
		/// </summary>
		private bool m_paste_err;
        /// <summary>
        /// Last enabled state reported for the whole event, with code item ID 0, by
        /// OnCodeItemEnabled. Double-click editing is allowed only while it is true.
        /// </summary>
        private bool m_eventEnabled;
		/// <summary>
		/// Node under the pointer during a drag. Set only through DropTarget so the previous node's
		/// colours are restored.
		/// </summary>
		private TreeNode m_dropTarget;
        /// <summary>
        /// Shown on right-click instead of the full menu while the root item is disabled. It holds
        /// only the Enable Event item.
        /// </summary>
        private ContextMenu m_enableEventContextMenu = new ContextMenu();
        private ContextMenu m_contextMenu = new ContextMenu();
        MenuItem m_enableEventMenu;
        MenuItem m_enableCodeItemMenu;
        MenuItem m_disableEventMenu;
        MenuItem m_editExpressionMenu;
        MenuItem m_editCommentMenu;
        MenuItem m_insertCommentMenu;
        MenuItem m_viewCodeItemDescriptionMenu;
		MenuItem m_deleteMenu;
		MenuItem m_deleteAllMenu;
		MenuItem m_copyAllMenu;
		MenuItem m_copySelectedMenu;
		MenuItem m_pasteMenu;
		MenuItem m_searchReplaceMenu;
		MenuItem m_changeOwner;
        MenuItem m_upMenu;
        MenuItem m_downMenu;
        /// <summary>
        /// Kept up to date by OnKeyDown and OnKeyUp from the ControlKey code. The Ctrl shortcuts in
        /// OnKeyDown are tested against this flag rather than the event's modifier keys.
        /// </summary>
        private bool ctrlPressed;
        /// <summary>
        /// Written by OnDragOver and consumed by scrollTimer_Tick: 1 scrolls down, -1 scrolls up, 0
        /// does nothing.
        /// </summary>
        private int scrollDirection;
        private Timer scrollTimer;
        /// <summary>
        /// Controller versions that gate features. At least 2.10.0 allows enabling and disabling;
        /// at least 3.0.0 allows comments, expression editing and shift-drop replacement.
        /// </summary>
        private const string CONTROLLERVERSION_2_10_0 = "2.10.0";
        private const string CONTROLLERVERSION_3_0_0 = "3.0.0";

        private ControllerVersion m_controllerVersion2_10_0;
        private ControllerVersion m_controllerVersion3_0_0;

		/// <summary>
		/// Character limit passed to the comment editor and shown in its title.
		/// </summary>
		private int MAXCOMMENTLENGTH = 512;

        /// <summary>
        /// OwnerDrawAll routes all painting through OnTreeViewDrawNode. With ShowPlusMinus off and
        /// OnBeforeCollapse cancelling every collapse, the tree can only ever be fully expanded.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // CodeItemsControl
            //
            this.AllowDrop = true;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.HideSelection = false;
            this.ShowLines = false;
            this.ShowNodeToolTips = true;
            this.ShowPlusMinus = false;
            this.ShowRootLines = false;
            this.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnBeforeCollapse);
            this.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.OnTreeViewDrawNode);
            this.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnItemDrag);
            this.AfterSelect += new TreeViewEventHandler(this.CodeItemsControl_AfterSelect);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDragOver);
            this.DragLeave += new System.EventHandler(this.OnDragLeave);
            this.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.OnGiveDragFeedback);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseDoubleClick);            

            this.ResumeLayout(false);

        }

        /// <summary>
        /// Recomputes menu states on every selection change. OnKeyDown checks those menu Enabled
        /// flags, so keyboard shortcuts follow the newly selected node.
        /// </summary>
        private void CodeItemsControl_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SetContextMenu();
        }

		/// <summary>
		/// Sets visibility, enabled state and text of every context-menu item from the selected
		/// node, the controller version and the clipboard. It only runs while a root item is set
		/// and enabled; otherwise the menus keep whatever state they had.
		/// </summary>
		private void SetContextMenu()
		{
			if(m_codeItem != null)
			{
                if (m_codeItem.Enabled)
                { 
				    if(this.SelectedNode != null)
				    {
                        // CompareMajorMinorRevisionTo returns zero or more when the connected
                        // controller is at or above the given version.
                        bool supportsEnableEvent = C4System.Instance.ControllerVersion.CompareMajorMinorRevisionTo(m_controllerVersion2_10_0) >= 0;
                        bool supportsInsertComments = C4System.Instance.ControllerVersion.CompareMajorMinorRevisionTo(m_controllerVersion3_0_0) >= 0;

					    // Every node's Tag is the CodeItem it shows, as set in MakeNode, so this
					    // cast relies on nodes coming only from MakeNode.
					    CodeItem codeItem = (CodeItem)this.SelectedNode.Tag;

					    m_editCommentMenu.Visible = (codeItem.Type == CodeItemType.Comment);
                        m_editExpressionMenu.Visible = (codeItem.IsConditional && codeItem.Enabled);
                        m_enableCodeItemMenu.Visible = (codeItem.Type != CodeItemType.Comment);
                        m_enableCodeItemMenu.Text = codeItem.Enabled == true ? "Disable Item" : "Enable Item";

                        // check if enabled item is being disabled from it's container
                        if (!supportsEnableEvent || (codeItem.Enabled && (codeItem.ItemColor == Brushes.LightGray)))
                        {
                            m_enableCodeItemMenu.Enabled = false;
                        }
                        else if (codeItem.Parent.ItemColor == Brushes.LightGray)
                        {
                            m_enableCodeItemMenu.Enabled = false;
                        }

					    // Do not disable "Else" codeitems
					    else if (codeItem.Type == CodeItemType.Else)
					    {
						    if (this.SelectedNode != null && this.SelectedNode.PrevNode != null)
						    {
							    CodeItem codePrev = (CodeItem)this.SelectedNode.PrevNode.Tag;
							    if (codePrev.Enabled == true)
								    m_enableCodeItemMenu.Enabled = true;
							    else
								    m_enableCodeItemMenu.Enabled = false;
						    }
						    else
							    m_enableCodeItemMenu.Enabled = true;
					    }
					    else
					    {
						    m_enableCodeItemMenu.Enabled = true;
					    }

					    m_editCommentMenu.Enabled			= supportsInsertComments;
					    m_editExpressionMenu.Enabled		= supportsInsertComments;
					    m_deleteMenu.Enabled				= true;
					    // An Else is never moved on its own; the move handlers carry it along with
					    // its conditional.
					    m_upMenu.Enabled                    = codeItem.Type != CodeItemType.Else;
                        m_downMenu.Enabled                  = codeItem.Type != CodeItemType.Else;
					    m_insertCommentMenu.Enabled         = supportsInsertComments;
                        m_enableEventMenu.Enabled = m_disableEventMenu.Enabled = supportsEnableEvent;
                        
                        // if the selected node is the last code item in the tree...
                        if (NextTreeNode(this.SelectedNode) == null)
                        {
                            m_downMenu.Enabled = false;
                        }
                        // if the selected node is the first code item in the tree...
                        if (this.SelectedNode.PrevNode == null)
                        {
                            m_upMenu.Enabled = false;
                        }

					    // Chceck codeitem owner for root items that do not have a parent
					    if (((codeItem.Type == CodeItemType.Command) && (codeItem.Parent.ID == 0))
						    || (codeItem.Type == CodeItemType.Comment))
					    {
						    m_changeOwner.Enabled = true;
					    }
                        else
                            m_changeOwner.Enabled = false;

					    // OnChangeOwner switches Creator between 0 and 3, so the text names the
					    // value the item will take.
					    if (codeItem.Creator == 0)
					    {
						    m_changeOwner.Text = "Change to Customer";
					    }
					    else
						    m_changeOwner.Text = "Change to Dealer";
                }
				    else
				    {
					    // With no node selected, the item-specific commands are hidden or disabled
					    // and only whole-tree commands stay available.
					    m_editExpressionMenu.Visible	= false;
					    m_editCommentMenu.Visible		= false;
					    m_enableCodeItemMenu.Visible	= false;
					    m_deleteMenu.Enabled			= false;
					    m_upMenu.Enabled                = false;
                        m_downMenu.Enabled              = false;
					    m_changeOwner.Enabled			= false;
                    }
				    // Paste is offered only when the clipboard text contains "cutitems", the root
				    // tag written by CopyAll and CopySelectedItem. This is a substring test, so
				    // the XML is not parsed here.
				    m_pasteMenu.Enabled = false;

					IDataObject data = Clipboard.GetDataObject();
					if(data != null)
					{
						if(data.GetDataPresent(DataFormats.Text))
						{
						    object text = data.GetData(DataFormats.Text);
						    if(text != null)
						    {
							    string xml = text.ToString();
							    if(xml != null)
							    {
								    if(xml.IndexOf("cutitems",0, xml.Length) > -1)
								    {
									    m_pasteMenu.Enabled = true;
								    }
							    }
						    }
					    }
					}
					//Enable/Disable code item menu items
					if(Nodes.Count < 1)
					{
						m_copyAllMenu.Enabled = false;
						m_copySelectedMenu.Enabled = false;
						m_viewCodeItemDescriptionMenu.Visible = false;
						m_searchReplaceMenu.Enabled = false;
						m_deleteAllMenu.Enabled = false;
					}
					else
					{
						m_searchReplaceMenu.Enabled = true;
						m_copyAllMenu.Enabled = true;
						if(this.SelectedNode != null)
						{
							CodeItem codeItem = (CodeItem)this.SelectedNode.Tag;
							// An Else is never copied alone; CopySelectedItem copies it together
							// with the conditional before it.
							m_copySelectedMenu.Enabled = (codeItem.Type == CodeItemType.Else)?false:true;
							m_viewCodeItemDescriptionMenu.Visible = (codeItem.Type == CodeItemType.Else)?false:true;
						}
						else
						{
							m_copySelectedMenu.Enabled = false;
							m_viewCodeItemDescriptionMenu.Visible = false;
						}
						m_deleteAllMenu.Enabled = true;
					}
				}
			}
		}


        #region DLL Imports
        /// <summary>
        /// Win32 SendMessage, used only to send WM_VSCROLL while dragging near the top or bottom
        /// edge.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);
        /// <summary>
        /// WM_VSCROLL takes wParam 1 to scroll one line down and 0 to scroll one line up.
        /// </summary>
        const int WM_VSCROLL = 0x115;
        #endregion
		/// <summary>
		/// Loads cursors and images from manifest resources, builds both context menus, and
		/// subscribes to the system's code item events. Dispose removes those subscriptions again.
		/// </summary>
		public CodeItemsControl()
		{

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            m_eventEnabled = true;
            this.ctrlPressed = false;
            scrollTimer = new Timer();
            // The timer runs for the control's whole life and scrolls at most one line per 250 ms
            // tick, about four lines a second, and only while a drag keeps setting
            // scrollDirection.
            scrollTimer.Interval = 250;
            scrollTimer.Tick += new EventHandler(scrollTimer_Tick);
            scrollTimer.Start();

            
			Stream STR;

			// New Cursors
			STR = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.InsertAbove.cur");
			m_aboveCursor = new Cursor(STR);
			STR.Close();
			STR = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.InsertBelow.cur");
			m_belowCursor = new Cursor(STR);
			STR.Close();
			STR = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.InsertChild.cur");
			m_childCursor = new Cursor(STR);
			STR.Close();
            STR = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.ReplaceCurrent.cur");
            m_replaceCursor = new Cursor(STR);
            STR.Close();
            STR = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.ReplaceExp.cur");
			m_replaceExpCursor = new Cursor(STR);
			STR.Close();

			// The image list holds three images per item kind, in kind order Command, Conditional,
			// Loop, Else, Comment. For each kind the images are: normal, greyed, and greyed with
			// the disabled overlay. The index is kind × 3 + state, so a disabled Loop is 6 + 2 =
			// 8. MakeNode and SetNodeImageIndex depend on this order.
			ImageList imageList = new ImageList();
			imageList.ImageSize = new Size(16, 16);

			// Disabled image
			STR = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.Disabled.gif");
			Bitmap bmDisabled = new Bitmap(STR);
			STR.Close();

			// Action
			STR = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.command.gif");
			Bitmap bm = new Bitmap(STR);
			imageList.Images.Add((System.Drawing.Image)bm);
			imageList.Images.Add(ToolStripRenderer.CreateDisabledImage((Image)bm));
			imageList.Images.Add(AddImageOverlay(ToolStripRenderer.CreateDisabledImage((Image)bm), bmDisabled));
			STR.Close();

			// Conditional
			STR = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.conditional.gif");
			bm = new Bitmap(STR);
			imageList.Images.Add((System.Drawing.Image)bm);
			imageList.Images.Add(ToolStripRenderer.CreateDisabledImage((Image)bm));
			imageList.Images.Add(AddImageOverlay(ToolStripRenderer.CreateDisabledImage((Image)bm), bmDisabled));
			STR.Close();

			// Loop
			STR = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.loop.gif");
			bm = new Bitmap(STR);
			imageList.Images.Add((System.Drawing.Image)bm);
			imageList.Images.Add(ToolStripRenderer.CreateDisabledImage((Image)bm));
			imageList.Images.Add(AddImageOverlay(ToolStripRenderer.CreateDisabledImage((Image)bm), bmDisabled));
			STR.Close();

			// else
			STR = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.else.gif");
			bm = new Bitmap(STR);
			imageList.Images.Add((System.Drawing.Image)bm);
			imageList.Images.Add(ToolStripRenderer.CreateDisabledImage((Image)bm));
			imageList.Images.Add(AddImageOverlay(ToolStripRenderer.CreateDisabledImage((Image)bm), bmDisabled));
			STR.Close();

			// Comment
			STR = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.hashtag.gif");
			bm = new Bitmap(STR);
			imageList.Images.Add((System.Drawing.Image)bm);
			imageList.Images.Add(ToolStripRenderer.CreateDisabledImage((Image)bm));
			imageList.Images.Add(AddImageOverlay(ToolStripRenderer.CreateDisabledImage((Image)bm), bmDisabled));
			STR.Close();

			// Context menu
			m_changeOwner = new MenuItem("Change Owner", new EventHandler(OnChangeOwner));
            m_enableCodeItemMenu = new MenuItem("Enable", new EventHandler(this.OnEnableCodeItem), System.Windows.Forms.Shortcut.CtrlE);
            m_disableEventMenu = new MenuItem("Disable Event", new EventHandler(this.OnEnableEvent));
            m_enableEventMenu = new MenuItem("Enable Event", new EventHandler(this.OnEnableEvent));
            m_editExpressionMenu = new MenuItem("Edit Expression", new EventHandler(this.OnEditExpression));
            m_editCommentMenu = new MenuItem("Edit Comment", new EventHandler(this.OnEditComment));
            m_insertCommentMenu = new MenuItem("Insert Comment", new EventHandler(this.OnInsertComment));
            m_viewCodeItemDescriptionMenu = new MenuItem("View Code Item Description", new EventHandler(this.OnViewCodeItemDescription));
			m_deleteMenu = new MenuItem("&Delete", new EventHandler(this.OnClickDelete), Shortcut.Del);
			m_deleteAllMenu = new MenuItem("Delete &All", new EventHandler(this.OnClickDeleteAll));
			m_copyAllMenu = new MenuItem("&Copy All", new EventHandler(this.OnClickCopyAll), Shortcut.CtrlC);
			m_copySelectedMenu = new MenuItem("Copy Selected", new EventHandler(this.OnClickCopySelected));
			m_pasteMenu = new MenuItem("&Paste", new EventHandler(this.OnClickPaste), Shortcut.CtrlV);
			m_searchReplaceMenu = new MenuItem("Find and &Replace", new EventHandler(this.OnClickSearchReplace), Shortcut.CtrlR);
            m_upMenu = new MenuItem("Move &Up", new EventHandler(this.OnClickMoveUp), Shortcut.CtrlU);
            m_downMenu = new MenuItem("Move &Down", new EventHandler(this.OnClickMoveDown), Shortcut.CtrlD);

			// Separators are plain "-" items. m_enableEventMenu is not in this menu; it lives only
			// in m_enableEventContextMenu.
			m_contextMenu.MenuItems.AddRange(new MenuItem[] {
																 m_upMenu,
																 m_downMenu,
																 new MenuItem("-"),
                                                                 m_disableEventMenu,
                                                                 m_enableCodeItemMenu,
																 m_insertCommentMenu,
																 m_editCommentMenu,
																 m_editExpressionMenu,
																 m_viewCodeItemDescriptionMenu,
																 new MenuItem("-"),
																 m_copyAllMenu,
																 m_copySelectedMenu,
																 m_pasteMenu,
																 new MenuItem("-"),
																 m_searchReplaceMenu,
																 new MenuItem("-"),
																 m_deleteMenu,
																 m_deleteAllMenu,
																 new MenuItem("-"),
																 m_changeOwner
                                                             });

            m_enableEventContextMenu.MenuItems.Add(m_enableEventMenu);
			this.ImageList = imageList;
            this.HideSelection = false;

            // Parsed once so SetContextMenu and IsDragDropSupported can compare against the
            // connected controller's version on every call.
            m_controllerVersion2_10_0 = new ControllerVersion(CONTROLLERVERSION_2_10_0);
            m_controllerVersion3_0_0 = new ControllerVersion(CONTROLLERVERSION_3_0_0);

            //Event handlers for changes to codeitem configuration
            C4System.Instance.CodeItemAdded += new CodeItemAddedEventHandler(this.OnCodeItemAdded);
			C4System.Instance.CodeItemAddedToExpression += new CodeItemAddedToExpEventHandler(this.OnCodeItemAddedToExpression);
			C4System.Instance.CodeItemMoved += new CodeItemMovedEventHandler(this.OnCodeItemMoved);
			C4System.Instance.CodeItemRemoved += new CodeItemRemovedEventHandler(this.OnCodeItemRemoved);
			C4System.Instance.CodeItemEnabled += new CodeItemEnabledEventHandler(this.OnCodeItemEnabled);
			C4System.Instance.CodeItemCommandUpdated += new CodeItemCommandUpdatedEventHandler(this.OnCodeItemCommandUpdated);

            }

        //uses gfx to overlay icons images
        public static Image AddImageOverlay(Image original, Bitmap overlay)
        {
            Image retVal = new Bitmap(original.Width, original.Height);
            using (Graphics g = Graphics.FromImage(retVal))
            {
                System.Drawing.Imaging.ImageAttributes Attributes = new System.Drawing.Imaging.ImageAttributes();
                Attributes.SetColorKey(Color.Transparent, Color.Transparent);
                Rectangle rect = new Rectangle(0, 0, original.Width, original.Height);
                g.DrawImage(original, new Point(0, 0));
                g.DrawImage(overlay, rect, 0, 0, original.Width, original.Height, GraphicsUnit.Pixel, Attributes);
            }
            return retVal;
        }


        /// <summary>
        /// Sends one line scroll for the direction left by the last DragOver and then resets it.
        /// Scrolling therefore stops as soon as drag-over events stop arriving near an edge.
        /// </summary>
        void scrollTimer_Tick(object sender, EventArgs e)
        {
            if (scrollDirection == 1)
            {
                SendMessage(this.Handle, WM_VSCROLL, 1, 0);
            }
            else if (scrollDirection == -1)
            {
                SendMessage(this.Handle, WM_VSCROLL, 0, 0);
            }
            scrollDirection = 0;
        }



		/// <summary>
		/// The unsubscribes build new delegates, but removal matches by target and method, so they
		/// remove the handlers added in the constructor.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                scrollTimer.Stop();
                scrollTimer.Dispose();

                m_controllerVersion2_10_0 = null;
                m_controllerVersion3_0_0 = null;

                //Event handlers for changes to codeitem configuration
                C4System.Instance.CodeItemAdded -= new CodeItemAddedEventHandler(this.OnCodeItemAdded);
				C4System.Instance.CodeItemAddedToExpression -= new CodeItemAddedToExpEventHandler(this.OnCodeItemAddedToExpression);
				C4System.Instance.CodeItemMoved -= new CodeItemMovedEventHandler(this.OnCodeItemMoved);
				C4System.Instance.CodeItemRemoved -= new CodeItemRemovedEventHandler(this.OnCodeItemRemoved);
				C4System.Instance.CodeItemEnabled -= new CodeItemEnabledEventHandler(this.OnCodeItemEnabled);
				C4System.Instance.CodeItemCommandUpdated -= new CodeItemCommandUpdatedEventHandler(this.OnCodeItemCommandUpdated);
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Setting this rebuilds the whole tree from the new root's children, even when the same
		/// item is assigned again.
		/// </summary>
		internal CodeItem CodeItem
		{
			get{return(m_codeItem);}
			set
			{
				m_codeItem = value;
				BuildTree(m_codeItem);
			}
		}

		/// <summary>
		/// Restores the previous target to window colours before highlighting the new one in
		/// yellow. Assigning null clears the highlight; assigning the current node does nothing.
		/// </summary>
		public TreeNode DropTarget
		{
			get{return(m_dropTarget);}
			set
			{
				if(m_dropTarget != value)
				{
					if(m_dropTarget != null)
					{
						m_dropTarget.BackColor = SystemColors.Window;
						m_dropTarget.ForeColor = SystemColors.WindowText;
					}
					m_dropTarget = value;
					if(m_dropTarget != null)
					{
						m_dropTarget.BackColor = Color.Yellow;
						m_dropTarget.ForeColor = SystemColors.Highlight;
					}
				}
			}
		}

        /// <summary>
        /// Rebuilds all nodes inside BeginUpdate/EndUpdate. When the root has ID 0, a disabled root
        /// greys every top-level node from the start.
        /// </summary>
        private void BuildTree(CodeItem codeItem)
        {
            BeginUpdate();
            Nodes.Clear();
            m_items.Clear();
            if (codeItem != null)
            {
                bool parentDisabled = false;
                if (codeItem.ID == 0)
                {
                    parentDisabled = codeItem.Enabled ? false : true;
                }

                AddChildNodes(codeItem.CodeItems, Nodes, parentDisabled);
            }

            this.ExpandAll();
            EndUpdate();
        }

        /// <summary>
        /// Adds one node per item and recurses into each item's children with the disabled state
        /// they inherit. A disabled conditional, Else or Loop pushes disabled to its children. A
        /// disabled conditional also forces the Else right after it to be disabled. Example [If
        /// (disabled), Else, Cmd]: the Else and its children are grey, while Cmd keeps the parent's
        /// state.
        /// </summary>
        private void AddChildNodes(ArrayList codeItems, TreeNodeCollection nodes, bool parentDisabled)
        {
            if (codeItems != null)
            {
                bool prevConditionalDisabled = false;

                foreach (CodeItem item in codeItems)
                {
                    // Starts from the parent's state and is raised to disabled only by the rules
                    // below, so an enabled item under a disabled container stays grey.
                    bool disabled = parentDisabled;

                    // if "Else" item & previous item was a conditional & was disabled, then force disable
                    if ((prevConditionalDisabled == true) && (item.Type == CodeItemType.Else))
                    {
                        disabled = true;
                    }

                    // Cleared on every item, so the forced disable reaches only the sibling
                    // immediately after the disabled conditional.
                    prevConditionalDisabled = false;

                    TreeNode node = MakeNode(item, !disabled);

                    if (node != null)
                    {
                        nodes.Add(node);

                        if (item.Enabled == false)
                        {
                            // conditional logic & loops always push down "disable" state to child elements
                            if ((item.IsConditional) || (item.Type == CodeItemType.Else) || (item.Type == CodeItemType.Loop))
                            {
                                disabled = true;

                                if (item.IsConditional == true)
                                {
                                    prevConditionalDisabled = true;
                                }
                            }
                        }
                    }

                    AddChildNodes(item.CodeItems, node.Nodes, disabled);
                }
            }
        }

		/// <summary>
		/// Builds a node's display text. For DeviceID 100001 the stored description is used only
		/// when it begins with "#!"; otherwise the variable description is built, falling back to
		/// the raw text. Other devices have newlines turned into spaces. Expression items are then
		/// appended: operators after three spaces, conditionals after four, and other kinds are
		/// skipped. Example "X" with expression [A, AND, B] gives "X    A   AND    B".
		/// </summary>
		private string BuildDescription(CodeItem expressionCodeItem)
		{
			string description = string.Empty;

			if (expressionCodeItem.DeviceID == 100001)
			{
				description = expressionCodeItem.Description;
				if (!description.StartsWith("#!"))
				{
					description = CodeItemCommon.BuildVariableDescription(expressionCodeItem);
					if (string.IsNullOrEmpty(description))
						description = expressionCodeItem.Description;
				}

				description = C4System.Instance.ItemManager.ReplaceText(expressionCodeItem.DeviceID, CodeItemCommon.processCodeItemDescription(description));
			}
			else
				description = C4System.Instance.ItemManager.ReplaceText(expressionCodeItem.DeviceID, CodeItemCommon.processCodeItemDescription(expressionCodeItem.Description.Replace("\n", " ")));
			foreach (CodeItem codeItem in expressionCodeItem.ExpressionCodeItems)
			{
				if (codeItem.IsOperator)
				{
					// When the main description is empty, an operator becomes the whole text
					// instead of being appended after blank padding.
					if (description.Length == 0)
						description = codeItem.Description;
					else
						description = string.Format("{0}   {1}", description, codeItem.Description);
				}
				else if (codeItem.IsConditional)
				{
					string itemDescription = string.Empty;
					// Expression conditionals with DeviceID 100001 go through the same "#!" check,
					// and their result is processed but not passed to ReplaceText.
					if (codeItem.DeviceID == 100001)
					{
						itemDescription = codeItem.Description;
						if (!itemDescription.StartsWith("#!"))
						{
							itemDescription = CodeItemCommon.BuildVariableDescription(codeItem);
							if (string.IsNullOrEmpty(itemDescription))
								itemDescription = codeItem.Description;
						}

						itemDescription = CodeItemCommon.processCodeItemDescription(itemDescription);
					}
					else
						itemDescription = C4System.Instance.ItemManager.ReplaceText(codeItem.DeviceID, CodeItemCommon.processCodeItemDescription(codeItem.Description.Replace("\n", " ")));

					description = string.Format("{0}    {1}", description, itemDescription);
				}
			}
			return description;
		}

		/// <summary>
		/// Renders a binary operator tree in order. A leaf gives its processed description. A node
		/// with one child gives "left  op". A node with two gives "left  op  right", so AND with
		/// leaves A and B gives "A  AND  B". Children after the second are ignored.
		/// </summary>
		private string BuildDescriptionBinary(CodeItem codeItem)
		{
			string description = string.Empty;

			if (codeItem.CodeItems.Count > 0)
			{
				string leftCondition = string.Empty;
				string rightCondition = string.Empty;

				leftCondition =  BuildDescriptionBinary((CodeItem)codeItem.CodeItems[0]);
				if (codeItem.CodeItems.Count > 1)
				{
					rightCondition = BuildDescriptionBinary((CodeItem)codeItem.CodeItems[1]);
					description = string.Format("{0}  {1}  {2}", leftCondition, codeItem.Description, rightCondition);
				}
				else
				{
					description = string.Format("{0}  {1}", leftCondition, codeItem.Description);
				}
			}
			else
			{
				description = C4System.Instance.ItemManager.ReplaceText(codeItem.DeviceID, CodeItemCommon.processCodeItemDescription(codeItem.Description.Replace("\n", " ")));
			}

			return description;
		}

		/// <summary>
		/// Renders the first one or two items of a list and joins them with two spaces; items from
		/// index 2 on are ignored, and an empty list gives an empty string.
		/// </summary>
		private string BuildDescriptionBinary(ArrayList codeItems)
		{
			string description = string.Empty;

			if (codeItems.Count > 0)
			{
				string leftCondition = string.Empty;
				string rightCondition = string.Empty;

				leftCondition =  BuildDescriptionBinary((CodeItem)codeItems[0]);
				if (codeItems.Count > 1)
				{
					rightCondition = BuildDescriptionBinary((CodeItem)codeItems[1]);
					description = string.Format("{0}  {1}", leftCondition, rightCondition);
				}
				else
					description = string.Format("{0}", leftCondition);;
			}
			return description;
		}

		/// <summary>
		/// Counts an item as a usable drop target only when its own flag is set and it is not drawn
		/// grey, so items disabled through a container are refused too.
		/// </summary>
		private bool CodeItemEnabled(CodeItem codeItem)
		{
			return codeItem.Enabled && (codeItem.ItemColor != Brushes.LightGray);
		}

		/// <summary>
		/// Builds the node for one item: text, image, tooltip and colour. It registers the node in
		/// m_items and every expression item in m_expItems. The colour is written back to the
		/// item's ItemColor, which later code compares with ==; for Brush that is reference
		/// equality, so ItemColor must always be assigned from the Brushes properties.
		/// </summary>
		private TreeNode MakeNode(CodeItem codeItem, bool parentEnabled)
		{
			TreeNode node = null;

			if (codeItem != null)
			{
				node = new TreeNode(BuildDescription(codeItem));
				if (node != null)
				{
                    // Image state: 2 when the item itself is disabled, else 1 when its parent is
                    // disabled, else 0. The switch adds the kind offset, so a disabled conditional
                    // gets 2 + 3 = 5. Types outside the switch keep the default image.
                    int imageIndex = 0;
                    if (codeItem.Enabled == false)
                    {
                        imageIndex = 2;     // disabled
                    }
                    else if (parentEnabled == false)
                    {
                        imageIndex = 1;     // parent disabled
                    }
                    else
                    {
                        imageIndex = 0;     // enabled
                    }

					switch (codeItem.Type)
					{
                        case CodeItemType.Command:
                            {
                                node.ImageIndex = node.SelectedImageIndex = imageIndex;
                            }
                            break;

						case CodeItemType.Conditional:		
							{
                                node.ImageIndex = node.SelectedImageIndex = imageIndex + 3;
							}
							break;

						case CodeItemType.Loop:
							{
                                node.ImageIndex = node.SelectedImageIndex = imageIndex + 6;
							}
							break;

						case CodeItemType.Else:
							{
                                node.ImageIndex = node.SelectedImageIndex = imageIndex + 9;
							}
							break;

						case CodeItemType.Comment:
							{
                                node.ImageIndex = node.SelectedImageIndex = imageIndex + 12;
							}
							break;

						default:
							break;
					}
					node.Tag = codeItem;

					node.ToolTipText = CodeItemCommon.FormatCodeItemTooltip(codeItem);

                    // Grey wins over creator colour. Only an item that is itself enabled under an
                    // enabled parent can show fuchsia (Creator 3) or black.
                    if ((codeItem.Enabled == false) || (parentEnabled == false))
                    {
                        node.ForeColor = Color.LightGray;
						codeItem.ItemColor = Brushes.LightGray;
                    }
					else if (codeItem.Creator == 3)
					{
						node.ForeColor = Color.Fuchsia;
						codeItem.ItemColor = Brushes.Fuchsia;
					}
					else
					{
						node.ForeColor = Color.Black;
						codeItem.ItemColor = Brushes.Black;
					}
					// Indexing rather than Add means a rebuilt node for the same ID replaces the
					// old entry instead of throwing.
					m_items[codeItem.ID] = node;

					foreach(CodeItem expCodeItem in codeItem.ExpressionCodeItems)
					{
						m_expItems[expCodeItem.ID] = node;
					}
				}
			}
			return node;
		}

		/// <summary>
		/// Handles both kinds of drop. CodeItemData from the action list is added through the
		/// manager, or with Shift replaces the target's command. A CodeItem dragged inside the tree
		/// is moved. Position inside the target decides where the item goes: left of the text
		/// bounds, upper half, or lower half. With Top 40 and Height 16, Y 40 to 48 counts as above
		/// and Y 49 to 55 as below.
		/// </summary>
		private void OnDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
            CodeItemData sourceItemData = e.Data.GetData(typeof(CodeItemData)) as CodeItemData; 
            CodeItem sourceItem = e.Data.GetData(typeof(CodeItem)) as CodeItem;
            
            // Shift-drops need controller 3.0.0 or later. An unsupported shift-drop of an action
            // falls through to the CodeItem branch, which it does not satisfy, so it does nothing.
            if ((sourceItemData != null) && IsDragDropSupported(e))    // an action from the action tree-view
			{
				TreeNode node = this.DropTarget;

				if (node != null)
				{
					CodeItem targetItem = node.Tag as CodeItem;
					// Commands always take creator 0; other action types inherit the target item's
					// creator.
					int creator = (sourceItemData.Type == CodeItemType.Command) ? 0 : targetItem.Creator;

					if (targetItem != null)
					{
                        // Shift replaces the target's device, description and XML data in place
                        // instead of inserting a new item.
                        if (IsShiftKeyPressed(e))
                        {
                            C4System.Instance.CodeItemManager.UpdateCodeItemCommand(targetItem, sourceItemData.DeviceID, sourceItemData.Description, sourceItemData.XmlData);
                        }
                        else
                        {
						    Point point = this.PointToClient(new Point(e.X, e.Y));
                            // Operators are never added as tree items. On a conditional they go to
                            // CodeItemOperatorDropped; on anything else they are dropped silently.
                            if (sourceItemData.IsOperator)
                            {
                                if (targetItem.IsConditional)
                                {
                                    if (CodeItemOperatorDropped != null)
                                        CodeItemOperatorDropped(targetItem, sourceItemData);
                                }
                            }
						    else if (targetItem.IsConditional || (targetItem.Type == CodeItemType.Loop) || (targetItem.Type == CodeItemType.Else))
						    {
							    // Left of the text on a container means "inside": the item is
							    // appended as its last child with no before-item. An Else dropped
							    // there on a conditional goes right after the conditional instead.
							    if (point.X < node.Bounds.Left)		// Drop to immediately above
							    {
								    if (targetItem.IsConditional && (sourceItemData.Type == CodeItemType.Else))
									    C4System.Instance.CodeItemManager.AddCodeItem(targetItem.Parent, NextCodeItem(node), sourceItemData.Type, sourceItemData.DeviceID, creator, sourceItemData.Description, sourceItemData.XmlData);
								    else
									    C4System.Instance.CodeItemManager.AddCodeItem(targetItem, null, sourceItemData.Type, sourceItemData.DeviceID, creator, sourceItemData.Description, sourceItemData.XmlData);
							    }
							    else if (point.Y <= (node.Bounds.Top + (node.Bounds.Height/2)))		// Drop to above current
								    C4System.Instance.CodeItemManager.AddCodeItem(targetItem.Parent, targetItem, sourceItemData.Type, sourceItemData.DeviceID, creator, sourceItemData.Description, sourceItemData.XmlData);
							    else if (targetItem.IsConditional)
							    {
								    // Below a conditional that already has an Else, the new item
								    // goes after the Else. Otherwise it would split the pair.
								    // NextCodeItem returns null when the Else is last, which
								    // appends.
								    CodeItem nextItem = NextCodeItem(node);
								    if ((nextItem != null) && (nextItem.Type == CodeItemType.Else))
									    C4System.Instance.CodeItemManager.AddCodeItem(targetItem.Parent, NextCodeItem(node.NextNode), sourceItemData.Type, sourceItemData.DeviceID, creator, sourceItemData.Description, sourceItemData.XmlData);
								    else
									    C4System.Instance.CodeItemManager.AddCodeItem(targetItem.Parent, NextCodeItem(node), sourceItemData.Type, sourceItemData.DeviceID, creator, sourceItemData.Description, sourceItemData.XmlData);
							    }
							    else
							    {	
								    C4System.Instance.CodeItemManager.AddCodeItem(targetItem.Parent, NextCodeItem(node), sourceItemData.Type, sourceItemData.DeviceID, creator, sourceItemData.Description, sourceItemData.XmlData);
							    }
						    }
						    else		// Not a conditional or "Loop"
						    {
							    // Plain items take no children, so only above and below exist:
							    // above inserts before the target, below inserts before the next
							    // sibling or appends.
							    if (point.Y <= (node.Bounds.Top + (node.Bounds.Height/2)))
								    C4System.Instance.CodeItemManager.AddCodeItem(targetItem.Parent, targetItem, sourceItemData.Type, sourceItemData.DeviceID, creator, sourceItemData.Description, sourceItemData.XmlData);
							    else
								    C4System.Instance.CodeItemManager.AddCodeItem(targetItem.Parent, NextCodeItem(node), sourceItemData.Type, sourceItemData.DeviceID, creator, sourceItemData.Description, sourceItemData.XmlData);
						    }
                        }
					}
				}
                else
                    C4System.Instance.CodeItemManager.AddCodeItem(m_codeItem, null, sourceItemData.Type, sourceItemData.DeviceID, 0, sourceItemData.Description, sourceItemData.XmlData);

                if (CodeItemDropped != null)
                    CodeItemDropped(sourceItemData.Type);
            }
            else if (sourceItem != null)                // A code item in the tree-view
			{
				TreeNode node = this.DropTarget;
				if (node != null)
				{
					CodeItem targetItem = node.Tag as CodeItem;
					if (targetItem != null)
					{
						Point point = this.PointToClient(new Point(e.X, e.Y));
						if (targetItem.IsConditional || (targetItem.Type == CodeItemType.Loop) || (targetItem.Type == CodeItemType.Else))
						{
							if (point.X < node.Bounds.Left)		// Drop to immediately above
							{
								if (targetItem.IsConditional && (sourceItem.Type == CodeItemType.Else))
									C4System.Instance.CodeItemManager.MoveCodeItem(sourceItem, targetItem.Parent, NextCodeItem(node));
								else
									C4System.Instance.CodeItemManager.MoveCodeItem(sourceItem, targetItem, null);
							}
							else if (point.Y <= (node.Bounds.Top + (node.Bounds.Height / 2)))		// Drop to above current
								C4System.Instance.CodeItemManager.MoveCodeItem(sourceItem, targetItem.Parent, targetItem);
							else if (targetItem.IsConditional)
							{
								CodeItem nextItem = NextCodeItem(node);
								if (nextItem != null)
								{
									if (nextItem.Type == CodeItemType.Else)
										C4System.Instance.CodeItemManager.MoveCodeItem(sourceItem, targetItem.Parent, NextCodeItem(node.NextNode));
									else
										C4System.Instance.CodeItemManager.MoveCodeItem(sourceItem, targetItem.Parent, NextCodeItem(node));
								}
								else
									C4System.Instance.CodeItemManager.MoveCodeItem(sourceItem, targetItem.Parent, NextCodeItem(node));
							}
							else
							{	
								C4System.Instance.CodeItemManager.MoveCodeItem(sourceItem, targetItem.Parent, NextCodeItem(node));
							}
						}
						else		// Not a conditional or "Loop"
						{
							if (point.Y <= (node.Bounds.Top + (node.Bounds.Height/2)))
								C4System.Instance.CodeItemManager.MoveCodeItem(sourceItem, targetItem.Parent, targetItem);
							else
								C4System.Instance.CodeItemManager.MoveCodeItem(sourceItem, targetItem.Parent, NextCodeItem(node));
						}
					}
				}
				else
					C4System.Instance.CodeItemManager.MoveCodeItem(sourceItem, m_codeItem, null);
			}
			// Clears the highlight whether or not anything was added or moved.
			DropTarget = null;
		}

		/// <summary>
		/// Returns the item of the next sibling, or null when the node is last. Callers pass that
		/// to the manager as the before-item, where null means append.
		/// </summary>
		private CodeItem NextCodeItem(TreeNode node)
		{
			if (node.NextNode != null)
				return node.NextNode.Tag as CodeItem;
			else
				return null;
		}

        /// <summary>
        /// Turning off default cursors keeps the cursor chosen by the drag-over handlers through
        /// Cursor.Current.
        /// </summary>
        private void OnGiveDragFeedback(object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
        {
            e.UseDefaultCursors = false;
        }

		private void OnDragLeave(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.No;
			DropTarget = null;
		}

		/// <summary>
		/// Starts a drag only while the root item is enabled. The node is selected first, and the
		/// CodeItem itself is the drag data that OnDragDrop reads back with
		/// GetData(typeof(CodeItem)).
		/// </summary>
		private void OnItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			TreeNode node = e.Item as TreeNode;
			if(node != null && m_codeItem.Enabled == true)
			{
				this.SelectedNode = node;
				CodeItem codeItem = node.Tag as CodeItem;
				if(codeItem != null)
				{
					this.DoDragDrop(codeItem, DragDropEffects.All);
				}
			}
		}

		/// <summary>
		/// Decides cursor and effect only; OnDragDrop does the work. An Else may land only left of
		/// an enabled conditional that has no Else yet. Other actions follow the left, upper-half
		/// and lower-half geometry on enabled targets, and an empty area means append to the root.
		/// DragDropEffects.None stops the drop from happening.
		/// </summary>
		private void HandleActionDragOver(TreeNode targetNode, CodeItemData sourceItemData, Point point, DragEventArgs e)
		{
			if (sourceItemData.Type == CodeItemType.Else)
			{
				if (targetNode != null)
				{
					if (point.X < targetNode.Bounds.Left)
					{
						CodeItem targetItem = (CodeItem)targetNode.Tag;

						if (CodeItemEnabled(targetItem) && targetItem.IsConditional)
						{
							CodeItem nextItem = NextCodeItem(targetNode);
							if ((nextItem != null) && (nextItem.Type == CodeItemType.Else))
							{
								Cursor.Current = Cursors.No;
								e.Effect = DragDropEffects.None;
							}
							else	// Drop Below
							{
								Cursor.Current = m_belowCursor;
								e.Effect = DragDropEffects.Copy;
							}
						}
						else
						{
							Cursor.Current = Cursors.No;
							e.Effect = DragDropEffects.None;
						}
					}
					else
					{
						Cursor.Current = Cursors.No;
						e.Effect = DragDropEffects.None;
					}
				}
				else        // dropping an "Else"
				{
					Cursor.Current = Cursors.No;
					e.Effect = DragDropEffects.None;
				}
			}
			else if (sourceItemData.IsOperator)     // Dragging an operator... must be a conditional
			{
				if (targetNode != null)
				{
                    CodeItem targetItem = (CodeItem)targetNode.Tag;
					if (CodeItemEnabled(targetItem) && targetItem.IsConditional)
					{
                        if (targetItem.ExpressionCodeItems.Count > 0)
                        {
                            CodeItem lastItem = targetItem.ExpressionCodeItems[targetItem.ExpressionCodeItems.Count - 1] as CodeItem;
                            if (lastItem.IsConditional == true)
                            {                              
                                CodeItem firstItem = targetItem.ExpressionCodeItems[0] as CodeItem;
                                if ((sourceItemData.IsOrOperator && firstItem.IsOrOperator) || (sourceItemData.IsAndOperator && firstItem.IsAndOperator))
                                {
                                    Cursor.Current = m_childCursor;
							        e.Effect = DragDropEffects.Copy;
                                }
                                else
                                {
                                    Cursor.Current = Cursors.No;
                                    e.Effect = DragDropEffects.None;
                                }
                            }
                            else
                            {
                                Cursor.Current = Cursors.No;
                                e.Effect = DragDropEffects.None;
                            }
                        }
                        else
						{
							Cursor.Current = m_childCursor;
							e.Effect = DragDropEffects.Copy;
						}
					}
					else
					{
						Cursor.Current = Cursors.No;
						e.Effect = DragDropEffects.None;
					}
				}
				else
				{
					Cursor.Current = Cursors.No;
					e.Effect = DragDropEffects.None;
				}
			}
			else
			{
				if (targetNode != null)
				{
					CodeItem targetItem = (CodeItem)targetNode.Tag;
					if (CodeItemEnabled(targetItem))
					{
						if (point.X < targetNode.Bounds.Left)
						{
							if (targetItem.IsConditional || (targetItem.Type == CodeItemType.Loop) || (targetItem.Type == CodeItemType.Else))
								Cursor.Current = m_childCursor;
							else
								Cursor.Current = m_aboveCursor;
							e.Effect = DragDropEffects.Copy;
						}
						else if (point.Y <= (targetNode.Bounds.Top + (targetNode.Bounds.Height/2)))
						{
							// Nothing may be placed directly above or below an Else, because it
							// must stay right after its conditional.
							if (targetItem.Type == CodeItemType.Else)
							{
								Cursor.Current = Cursors.No;
								e.Effect = DragDropEffects.None;
							}
							else
							{
								Cursor.Current = m_aboveCursor;
								e.Effect = DragDropEffects.Copy;
							}
						}
						else
						{
							if (targetItem.Type == CodeItemType.Else)
							{
								Cursor.Current = Cursors.No;
								e.Effect = DragDropEffects.None;
							}
							else
							{
								Cursor.Current = m_belowCursor;
								e.Effect = DragDropEffects.Copy;
							}
						}
					}
					else
					{
						Cursor.Current = Cursors.No;
						e.Effect = DragDropEffects.None;
					}
				}
				else        // Dragging to the root
				{	 
					Cursor.Current = m_belowCursor;
					e.Effect = DragDropEffects.Copy;
				}
			}
		}
      
		/// <summary>
		/// Used only while Shift is held. A replacement is offered only when source and target
		/// types match. A conditional that already has an expression shows the replace-expression
		/// cursor but with effect None, so the drop is refused.
		/// </summary>
		private void HandleReplaceActionDragOver(TreeNode targetNode, CodeItemData sourceItemData, Point point, DragEventArgs e)
		{
			if (targetNode != null)
			{
				CodeItem targetItem = (CodeItem)targetNode.Tag;
				if (targetItem.Type == sourceItemData.Type)
				{
					if(targetItem.IsConditional && targetItem.ExpressionCodeItems.Count > 0)
					{
						Cursor.Current = m_replaceExpCursor;
						e.Effect = DragDropEffects.None;
					}
					else
					{
						Cursor.Current = m_replaceCursor;
						e.Effect = DragDropEffects.Copy;
					}
				}
				else
				{
					Cursor.Current = Cursors.No;
					e.Effect = DragDropEffects.None;
				}
			}
		}

		/// <summary>
		/// Decides cursor and effect when an existing item is dragged onto another node. An item
		/// cannot drop onto itself, into its own descendants, or into the Else branch that belongs
		/// to it. An Else can go only beside a conditional without one. Any case not refused falls
		/// through to the same left, upper-half and lower-half rules as action drops.
		/// </summary>
		private void HandleItemDragOver(TreeNode targetNode, CodeItem sourceItem, Point point, DragEventArgs e)
		{
            if (targetNode != null)
			{
				if (sourceItem != targetNode.Tag)
				{
					bool dropImpossible = false;
					CodeItem targetItem = (CodeItem)targetNode.Tag;
                    // A conditional is checked first against its own subtree by walking the
                    // target's parents up to the root.
                    if (sourceItem.IsConditional)   // dragging a conditional...
                    {
                        while (targetItem.Parent != null)
                        {
                            if (targetItem.Parent == sourceItem)
                            {
                                Cursor.Current = Cursors.No;
                                e.Effect = DragDropEffects.None;
                                dropImpossible = true;
                                break;
                            }
                            targetItem = targetItem.Parent;
                        }
                        targetItem = (CodeItem)targetNode.Tag;

                        if (dropImpossible == false)
                        {
                            // Dropping a conditional on its own Else is refused: the node before
                            // that Else is the source.
                            if (targetItem.Type == CodeItemType.Else)   // dragging an "Else"
                            {
                                if (targetNode.PrevNode.Tag == sourceItem)  	//This is the immediately previous node (i.e. the original conditional)
                                {
                                    Cursor.Current = Cursors.No;
                                    e.Effect = DragDropEffects.None;
                                    dropImpossible = true;
                                }
                                else
                                {
                                    // Walks up the ancestors, and at each ancestor that is an Else
                                    // checks whether the node just before it is the dragged
                                    // conditional; if so, the target lies inside the source's Else
                                    // branch.
                                    TreeNode nodeTmp = targetNode;
                                    while (targetItem.Parent != null)
                                    {
                                        if (targetItem.Parent.Type == CodeItemType.Else)
                                        {
                                            targetItem = targetItem.Parent;
                                            nodeTmp = nodeTmp.Parent;
                                            if (nodeTmp.PrevNode.Tag == sourceItem)
                                            {
                                                Cursor.Current = Cursors.No;
                                                e.Effect = DragDropEffects.None;
                                                dropImpossible = true;
                                                break;
                                            }
                                        }
									
                                        targetItem = targetItem.Parent;
                                        nodeTmp = nodeTmp.Parent;
                                    }
                                    targetItem = (CodeItem)targetNode.Tag;
                                }
                            }
                            else
                            {
                                TreeNode nodeTmp = targetNode;
                                while (targetItem.Parent != null)
                                {
                                    if (targetItem.Parent.Type == CodeItemType.Else)
                                    {
                                        targetItem = targetItem.Parent;
                                        nodeTmp = nodeTmp.Parent;
                                        if (nodeTmp.PrevNode.Tag == sourceItem)
                                        {
                                            Cursor.Current = Cursors.No;
                                            e.Effect = DragDropEffects.None;
                                            dropImpossible = true;
                                            break;
                                        }
                                    }
								
                                    targetItem = targetItem.Parent;
                                    nodeTmp = nodeTmp.Parent;
                                }
                                targetItem = (CodeItem)targetNode.Tag;
                            }
                        }
                    }
                    else if (sourceItem.Type == CodeItemType.Else)  // dragging an "Else"...
                    {
                        while (targetItem.Parent != null)       // no into your children 
                        {
                            if (targetItem.Parent == sourceItem)
                            {
                                Cursor.Current = Cursors.No;
                                e.Effect = DragDropEffects.None;
                                dropImpossible = true;
                                break;
                            }
                            targetItem = targetItem.Parent;
                        }
                        targetItem = (CodeItem)targetNode.Tag;
                        if (dropImpossible == false)
                        {
                            // An Else may be dropped only on a conditional, left of its text, and
                            // only when the next sibling is neither this same Else nor another
                            // Else.
                            if (targetItem.IsConditional == true)
                            {
                                if (targetNode.NextNode != null)
                                {
                                    CodeItem nextItem = (CodeItem)targetNode.NextNode.Tag;
                                    if (sourceItem == nextItem)
                                    {
                                        Cursor.Current = Cursors.No;
                                        e.Effect = DragDropEffects.None;
                                        dropImpossible = true;
                                    }
                                    else if (nextItem.Type == CodeItemType.Else)
                                    {
                                        Cursor.Current = Cursors.No;
                                        e.Effect = DragDropEffects.None;
                                        dropImpossible = true;
                                    }
                                }
                                if (dropImpossible == false)
                                {
                                    if (point.X < targetNode.Bounds.Left)	// Drop Below
                                    {
                                        Cursor.Current = m_belowCursor;
                                        e.Effect = DragDropEffects.Copy;
                                    }
                                    else
                                    {
                                        Cursor.Current = Cursors.No;
                                        e.Effect = DragDropEffects.None;
                                    }
                                    // dropImpossible is set even on success so the general
                                    // placement rules below do not overwrite the Else cursor.
                                    dropImpossible = true;
                                }
                            }
                            else
                            {
                                Cursor.Current = Cursors.No;
                                e.Effect = DragDropEffects.None;
                                dropImpossible = true;
                            }
                        }
                    }
                    if (dropImpossible == false)
                    {
                        CodeItem item = (CodeItem)targetNode.Tag;
                        if (point.X < targetNode.Bounds.Left)       // Move LEFT
                        {
                            if (item.IsConditional || (item.Type == CodeItemType.Else) || (item.Type == CodeItemType.Loop))
                            {
                                Cursor.Current = m_childCursor;
                            }
                            else if (point.Y <= (targetNode.Bounds.Top + (targetNode.Bounds.Height / 2)))
                            {
                                Cursor.Current = m_aboveCursor;
                            }
                            else
                            {
                                Cursor.Current = m_belowCursor;
                            }
                            e.Effect = DragDropEffects.Copy;
                        }
                        else if (point.Y <= (targetNode.Bounds.Top + (targetNode.Bounds.Height / 2)))       // move ABOVE
                        {
                            if (item.Type == CodeItemType.Else)
                            {
                                Cursor.Current = Cursors.No;
                                e.Effect = DragDropEffects.None;
                            }
                            else
                            {
                                Cursor.Current = m_aboveCursor;
                                e.Effect = DragDropEffects.Copy;
                            }
                        }
                        else                                                                                // move BELOW
                        {
                            if (item.Type == CodeItemType.Else)
                            {
                                Cursor.Current = Cursors.No;
                                e.Effect = DragDropEffects.None;
                            }
                            else
                            {
                                Cursor.Current = m_belowCursor;
                                e.Effect = DragDropEffects.Copy;
                            }
                        }
                    }
				}
				else
				{
					Cursor.Current = Cursors.No;
					e.Effect = DragDropEffects.None;
				}
			}
			else
			{
				// Dragging an existing item to empty space moves it to the end of the root, which
				// is not allowed for an Else.
				if (targetNode == null)       
				{
					if (sourceItem.Type == CodeItemType.Else)
					{
						Cursor.Current = Cursors.No;
						e.Effect = DragDropEffects.None;
					}
					else
					{
						Cursor.Current = m_belowCursor;
						e.Effect = DragDropEffects.Move;
					}
				}
				else
				{
					Cursor.Current = Cursors.No;
					e.Effect = DragDropEffects.None;
				}
			}
        }


		/// <summary>
		/// Runs only while a root item is set and enabled and the drag is supported. It highlights
		/// the node under the pointer, hands the decision to the handler for the data type, and
		/// sets the auto-scroll direction.
		/// </summary>
		private void OnDragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
            if ((m_codeItem != null) && (m_codeItem.Enabled) && IsDragDropSupported(e))
			{
				Point point = this.PointToClient(new Point(e.X, e.Y));
  				TreeNode node = GetNodeAt(point);
				CodeItemData sourceItemData = e.Data.GetData(typeof(CodeItemData)) as CodeItemData; 
				CodeItem sourceItem = e.Data.GetData(typeof(CodeItem)) as CodeItem;

				DropTarget = node;

                // The Shift path returns early, so auto-scroll does not run while Shift is held.
                if (IsShiftKeyPressed(e))
                {
                    if (node != null && sourceItemData != null && m_codeItem != null)
                        {
                        HandleReplaceActionDragOver(node, sourceItemData, point, e);
                        }
                    else
                    {
                        Cursor.Current = Cursors.No;
                        e.Effect = DragDropEffects.None;
                    }
                    return;
                }
				else if (sourceItemData != null && m_codeItem != null)
				{
					HandleActionDragOver(node, sourceItemData, point, e);
				}
				else if (sourceItem != null)
				{
                    HandleItemDragOver(node, sourceItem, point, e);
				}
				else
				{	
					Cursor.Current = Cursors.No;
					e.Effect = DragDropEffects.None;
				}

                // Within 20 pixels of either edge the timer scrolls. With Height 300, Y above 280
                // scrolls down and Y below 20 scrolls up.
                if ((point.Y + 20) > this.Height)
                {
                    scrollDirection = 1;
                }
                else if ((point.Y - 20) < 0)
                {
                    scrollDirection = -1;
                }
                else
                {
                    scrollDirection = 0;
                }
            }
			else
			{
				Cursor.Current = Cursors.No;
				e.Effect = DragDropEffects.None;
			}
		}

        /// <summary>
        /// Normal drags are always supported; shift-drags, which replace, need controller 3.0.0 or
        /// later.
        /// </summary>
        private bool IsDragDropSupported(DragEventArgs e)
        {
            return (IsShiftKeyPressed(e) == false) || (C4System.Instance.ControllerVersion.CompareMajorMinorRevisionTo(m_controllerVersion3_0_0) >= 0);
        }

        /// <summary>
        /// Bit 4 of DragEventArgs.KeyState is the Shift key.
        /// </summary>
        private static bool IsShiftKeyPressed(DragEventArgs e)
        {
            return ((e.KeyState & 4) == 4);
        }

		/// <summary>
		/// Applies an add notification for this event to the tree and the parent's item list.
		/// parentID 0 means the root and beforeID 0 means append at the end. An Else takes the
		/// colour of the item that will precede it, an operator is only added to its parent's
		/// expression, and any other item takes its parent's colour.
		/// </summary>
		private void OnCodeItemAdded(int eventSourceID, int eventID, int parentID, int beforeID, CodeItem codeItem)
		{							
			if (CodeItem != null)
			{
				if (this.InvokeRequired == true)
				{
					BeginInvoke(new CodeItemAddedEventHandler(OnCodeItemAdded), new object[] { eventSourceID, eventID, parentID, beforeID, codeItem });
				}
				else
				{
					if ((eventSourceID == m_codeItem.EventSource) && (eventID == m_codeItem.EventID))
					{
						TreeNodeCollection nodes = null;
						if (codeItem.Type == CodeItemType.Else)
						{
							// A root-level Else with beforeID 0 follows the current last top-level
							// node, its conditional, so it copies that node's colour.
							if ((parentID == 0) && (beforeID == 0))
							{
								nodes = Nodes;
								codeItem.SetParent(m_codeItem);
								if (Nodes.Count > 0)
								{
									TreeNode node = Nodes[Nodes.Count - 1];
									if (node != null)
									{
										CodeItem parentCodeItem = node.Tag as CodeItem;
										codeItem.ItemColor = parentCodeItem.ItemColor;
									}
								}
							}
							else if ((parentID == 0) && (beforeID > 0))
							{
								nodes = Nodes;
								codeItem.SetParent(m_codeItem);
								TreeNode node = m_items[beforeID] as TreeNode;
								if (node != null && node.PrevNode != null)
								{
									CodeItem parentCodeItem = node.PrevNode.Tag as CodeItem;
									codeItem.ItemColor = parentCodeItem.ItemColor;
								}
							}
							else if ((parentID > 0) && (beforeID == 0))
							{
								// An Else appended inside a parent is added only when the parent
								// already has children, since its colour comes from the last
								// child.
								TreeNode node = m_items[parentID] as TreeNode;
								if (node.Nodes.Count > 0)
								{
									TreeNode childNode = node.Nodes[node.Nodes.Count - 1];
									if (childNode != null)
									{
										CodeItem parentCodeItem = childNode.Tag as CodeItem;
										codeItem.ItemColor = parentCodeItem.ItemColor;
										CodeItem pti = node.Tag as CodeItem;
										codeItem.SetParent(pti);
										nodes = node.Nodes;
									}
								}
							}
							else if ((parentID > 0) && (beforeID > 0))
							{
								TreeNode node = m_items[beforeID] as TreeNode;
								if (node != null && node.PrevNode != null)
								{
									CodeItem parentCodeItem = node.PrevNode.Tag as CodeItem;
									codeItem.ItemColor = parentCodeItem.ItemColor;
								}

								TreeNode pnode = m_items[parentID] as TreeNode;
								if (pnode != null)
								{
									CodeItem pti = pnode.Tag as CodeItem;
									codeItem.SetParent(pti);
									nodes = pnode.Nodes;
								}
							}
						}
						else if (codeItem.IsOperator)
						{
							// Operators get no node. They join the parent conditional's expression
							// list and the parent's text is rebuilt.
							TreeNode node = m_items[parentID] as TreeNode;
							if (node != null)
							{
								CodeItem parent = node.Tag as CodeItem;
								parent.ExpressionCodeItems.Add(codeItem);
								node.Text = BuildDescription(parent);
							}
						}
						else
						{
							if (parentID > 0)
							{
								TreeNode node = m_items[parentID] as TreeNode;
								if (node != null)
								{
									CodeItem pti = node.Tag as CodeItem;
									codeItem.SetParent(pti);
									codeItem.ItemColor = pti.ItemColor;
									nodes = node.Nodes;
								}
							}
							else
							{
								nodes = Nodes;
								codeItem.SetParent(m_codeItem);
								codeItem.ItemColor = Brushes.Black;
                                // A new top-level item under a disabled event is drawn black here.
                                // The manager is then asked to disable the event again.
                                if (!m_codeItem.Enabled)
                                {
                                    if (CodeItem != null)
                                    {
                                        C4System.Instance.CodeItemManager.EnableCodeItem(CodeItem, false);
                                    }
                                }
							}

						}

						if (nodes != null)
						{
							BeginUpdate();
							// The node's parent state comes from the colour just chosen, so an
							// item added under a grey parent is drawn grey.
							TreeNode node = MakeNode(codeItem, (codeItem.ItemColor == Brushes.LightGray) ? false : true);
							if (node != null)
							{
								if (beforeID > 0)
								{
									TreeNode insertNode = m_items[beforeID] as TreeNode;
									if (insertNode != null)
									{
										nodes.Insert(insertNode.Index, node);
										// The model list is kept next to the node list so later
										// moves and removals find the item in its parent's
										// CodeItems.
										codeItem.Parent.CodeItems.Insert(insertNode.Index - 1, codeItem);
									}
								}
								else
								{
									nodes.Add(node);
									codeItem.Parent.CodeItems.Add(codeItem);
								}

								this.ExpandAll();
							}
							EndUpdate();

                            if (CodeItemModified != null)
                                CodeItemModified(codeItem);
						}
					}            
				}
			}
		}

		/// <summary>
		/// Appends an item to the expression of the conditional whose node is found by expressionID
		/// in m_items. The text and tooltip are rebuilt, and the new item is registered so later
		/// updates and removals can find its node.
		/// </summary>
		private void OnCodeItemAddedToExpression(int eventSourceID, int eventID, int parentID, int expressionID, int beforeLocationID, CodeItem codeItemAdded)
		{
			if (CodeItem != null) 
			{
				if (this.InvokeRequired == true)
				{
					BeginInvoke(new CodeItemAddedToExpEventHandler(OnCodeItemAddedToExpression), new object[] { eventSourceID, eventID, parentID, expressionID, beforeLocationID, codeItemAdded });
				}
				else       
				{
					if ((eventSourceID == m_codeItem.EventSource) && (eventID == m_codeItem.EventID))
					{
						TreeNode node = m_items[expressionID] as TreeNode;
						if (node != null)
						{
							CodeItem codeItem = node.Tag as CodeItem;
							codeItem.ExpressionCodeItems.Add(codeItemAdded);
							node.Text = (BuildDescription(codeItem));
							node.ToolTipText = CodeItemCommon.FormatCodeItemTooltip(codeItem);

							m_expItems[codeItemAdded.ID] = node;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Places a conditional in a binary operator tree stored in nested CodeItems lists,
		/// returning true once added. An empty list takes it at once. An operator first item is
		/// searched first, then an operator second item. A list holding only an operator gains the
		/// item as its second entry. For [AND with children [A]], A is not an operator, so nothing
		/// is added inside and the item goes after AND.
		/// </summary>
		private bool AddConditionalItemToTree(ArrayList codeItems, CodeItem conditionalCodeItem)
		{
			bool bAdded = false;

			if (codeItems.Count > 0)
			{
				CodeItem leftCodeItem = codeItems[0] as CodeItem;
				if (leftCodeItem.IsOperator)
				{
					bAdded = AddConditionalItemToTree(leftCodeItem.CodeItems, conditionalCodeItem);
					if (!bAdded)
					{
						if (codeItems.Count > 1)
						{
							CodeItem rightCodeItem = codeItems[1] as CodeItem;
							if (rightCodeItem.IsOperator)
								bAdded = AddConditionalItemToTree(rightCodeItem.CodeItems, conditionalCodeItem);
						}
						else
						{
							codeItems.Add(conditionalCodeItem);
							bAdded = true;
						}
					}
				}
			}
			else
			{
				codeItems.Add(conditionalCodeItem);
				bAdded = true;
			}
			return bAdded;
		}

		/// <summary>
		/// Same search, starting from an item's ExpressionCodeItems. The first entry's children are
		/// searched whenever it has any, whether or not it is an operator.
		/// </summary>
		private bool AddConditionalItemToTree(CodeItem codeItem, CodeItem conditionalCodeItem)
		{
			bool bAdded = false;

			if (codeItem.ExpressionCodeItems.Count > 0)
			{
				CodeItem leftCodeItem = codeItem.ExpressionCodeItems[0] as CodeItem;
				if (leftCodeItem != null)
				{
					if (leftCodeItem.CodeItems.Count > 0)
					{
						bAdded = AddConditionalItemToTree(leftCodeItem.CodeItems, conditionalCodeItem);
					}
				}
				if (!bAdded)
				{
					if (codeItem.ExpressionCodeItems.Count > 1)
					{
						CodeItem rightCodeItem = codeItem.ExpressionCodeItems[1] as CodeItem;
						if (rightCodeItem.IsOperator)
							bAdded = AddConditionalItemToTree(rightCodeItem.CodeItems, conditionalCodeItem);
					}
					else
					{
						codeItem.ExpressionCodeItems.Add(conditionalCodeItem);
						bAdded = true;
					}
				}
			}
			else
			{
				codeItem.ExpressionCodeItems.Add(conditionalCodeItem);
				bAdded = true;
			}
			return bAdded;
		}

        /// <summary>
        /// Same image mapping as MakeNode, for nodes already in the tree whose enabled state
        /// changed: state 2 if the item is disabled, 1 if its parent is, else 0, plus the kind
        /// offset.
        /// </summary>
        private void SetNodeImageIndex(TreeNode node, CodeItem codeItem, bool parentEnabled)
        {
            int imageIndex = 0;
            if (codeItem.Enabled == false)
            {
                imageIndex = 2;     // disabled
            }
            else if (parentEnabled == false)
            {
                imageIndex = 1;     // parent disabled
            }
            else
            {
                imageIndex = 0;     // enabled
            }

            switch (codeItem.Type)
            {
                case CodeItemType.Command:
                    node.ImageIndex = node.SelectedImageIndex = imageIndex;
                    break;

                case CodeItemType.Conditional:
                    node.ImageIndex = node.SelectedImageIndex = imageIndex + 3;
                    break;

                case CodeItemType.Loop:
                    node.ImageIndex = node.SelectedImageIndex = imageIndex + 6;
                    break;

                case CodeItemType.Else:
                    node.ImageIndex = node.SelectedImageIndex = imageIndex + 9;
                    break;

                case CodeItemType.Comment:
                    node.ImageIndex = node.SelectedImageIndex = imageIndex + 12;
                    break;

                default:
                    break;
            }
        }

		/// <summary>
		/// Applies a move for this event: it updates creator fields, detaches the node and its
		/// model entry, and re-inserts both under the new parent before beforeID or at the end. It
		/// recolours the moved subtree and selects the node. When elseItemID is set, the
		/// conditional's Else is moved the same way and lands right after it.
		/// </summary>
		private void OnCodeItemMoved(int eventSourceID, int eventID, int parentID, int beforeID, int codeItemID, int elseItemID, int creatorID, string creatorState)
		{							
			if (CodeItem != null)
			{
				if (this.InvokeRequired == true)
				{
					BeginInvoke(new CodeItemMovedEventHandler(OnCodeItemMoved), new object[] { eventSourceID, eventID, parentID, beforeID, codeItemID, elseItemID, creatorID, creatorState });
				}
				else
				{
                    bool enableCodeItem = true;

					if ((eventSourceID == m_codeItem.EventSource) && (eventID == m_codeItem.EventID))
					{
						// this is the codeitem that has been moved (i.e. the source)
						TreeNode node = m_items[codeItemID] as TreeNode;
						if (node != null)
						{
							CodeItem moveItem = node.Tag as CodeItem;
							moveItem.Creator = creatorID;
							moveItem.CreatorState = creatorState;

                            // A moved Else is enabled only when the item that will precede it is
                            // drawn black. Any other item keeps its own Enabled flag.
                            if (moveItem.Type == CodeItemType.Else)
                            {
                                if ((parentID == 0) && (beforeID == 0))     // ROOT - source is moved to the END
                                {
                                    if (Nodes.Count > 0)
                                    {
                                        TreeNode preNode = Nodes[Nodes.Count - 1];
                                        if (preNode != null)
                                        {
                                            CodeItem preItem = preNode.Tag as CodeItem;
                                            enableCodeItem = (preItem.ItemColor == Brushes.Black) ? true : false;
                                        }
                                    }
                                }
                                else if ((parentID == 0) && (beforeID > 0))      // ROOT - source is moved to THE BEGINNING or MIDDLE
                                {
                                    TreeNode beforeNode = m_items[beforeID] as TreeNode;
                                    if ((beforeNode != null) && (beforeNode.PrevNode != null))
                                    {
                                        CodeItem preItem = beforeNode.PrevNode.Tag as CodeItem;
                                        enableCodeItem = (preItem.ItemColor == Brushes.Black) ? true : false;
                                    }
                                }
								else if ((parentID > 0) && (beforeID == 0)) // source moved to END within a parent
                                {
                                    TreeNode parentNode = m_items[parentID] as TreeNode;
                                    if (parentNode.Nodes.Count > 0)
                                    {
                                        TreeNode preNode = parentNode.Nodes[parentNode.Nodes.Count - 1];
                                        if (preNode != null)
                                        {
                                            CodeItem preItem = preNode.Tag as CodeItem;
                                            enableCodeItem = (preItem.ItemColor == Brushes.Black) ? true : false;
                                        }
                                    }
                                }
								else if ((parentID > 0) && (beforeID > 0))  // source moved within a parent to "immediately before" a "before" location (i.e. insert)
                                {
                                    TreeNode beforeNode = m_items[beforeID] as TreeNode;
                                    if ((beforeNode != null) && (beforeNode.PrevNode != null))
                                    {
                                        CodeItem preItem = beforeNode.PrevNode.Tag as CodeItem;
                                        enableCodeItem = (preItem.ItemColor == Brushes.Black) ? true : false;
                                    }
                                }
                            }
                            else
                            {
                                enableCodeItem = moveItem.Enabled;
                            }

							if (moveItem != null)
							{
								BeginUpdate();
								CodeItem item = node.Tag as CodeItem;
								item.Parent.CodeItems.Remove(item);              
								node.Remove();

								TreeNodeCollection nodes = null;
								if (parentID > 0)
								{
									TreeNode parentNode = m_items[parentID] as TreeNode;
									if (parentNode != null)
									{
										CodeItem parent = parentNode.Tag as CodeItem;
										moveItem.SetParent(parent);

                                        // Painting reads ItemColor rather than ForeColor, so
                                        // setting ItemColor is enough to repaint the node. The
                                        // parent's colour decides the state pushed down to the
                                        // children.
                                        if (enableCodeItem == true)
                                        {
										    moveItem.ItemColor = parent.ItemColor;
                                            bool nodeEnabled = (moveItem.ItemColor == Brushes.Black);
                                            EnableChildNodes(node.Nodes, nodeEnabled);  // tree view is adjusting enabled/disabled states based on child nodes so we must "push-down" the child's node state
                                            SetNodeImageIndex(node, moveItem, nodeEnabled);
                                        }
                                        else
                                        {
										    moveItem.ItemColor = Brushes.LightGray;
                                            SetNodeImageIndex(node, moveItem, enableCodeItem);
                                            EnableChildNodes(node.Nodes, enableCodeItem);  // tree view is adjusting enabled/disabled states based on child nodes so we must "push-down" the child's node state
                                        }

										nodes = parentNode.Nodes;
									}
								}
								else
								{
									nodes = Nodes;
									moveItem.SetParent(m_codeItem);
                                    if (enableCodeItem == true)
                                    {
									    moveItem.ItemColor = Brushes.Black;
                                    }
                                    else
                                    {
                                        moveItem.ItemColor = Brushes.LightGray;
                                    }
                                    EnableChildNodes(node.Nodes, enableCodeItem);  // tree view is adjusting enabled/disabled states based on child nodes so we must "push-down" the child's node state
                                    SetNodeImageIndex(node, moveItem, enableCodeItem);
								}

								if (nodes != null)
								{
									CodeItem itm = node.Tag as CodeItem;
									if (beforeID > 0)
									{
										TreeNode insertNode = m_items[beforeID] as TreeNode;
										if (insertNode != null)
										{
											// Inserting at the before-node's index puts this node
											// directly ahead of it. Because the Else below uses
											// the same index after this insert, it lands between
											// the moved item and the before-node.
											nodes.Insert(insertNode.Index, node);
											itm.Parent.CodeItems.Insert(insertNode.Index-1, itm);
										}
									}
									else
									{
										nodes.Add(node);
										itm.Parent.CodeItems.Add(itm);
									}
									SelectedNode = node;
									this.ExpandAll();
								}
								EndUpdate();
								if (CodeItemModified != null)
									CodeItemModified(moveItem);
							}
						}

						// this is the "Else" codeitem that has been moved
						if (elseItemID > 0)
						{
							TreeNode elseNode = m_items[elseItemID] as TreeNode;
							if (elseNode != null)
							{
								CodeItem elseItem = elseNode.Tag as CodeItem;
								if (elseItem != null)
								{
									BeginUpdate();
									elseItem.Parent.CodeItems.Remove(elseItem);
									elseNode.Remove();
                                    TreeNodeCollection nodes = null;
									if (parentID > 0)
									{
										TreeNode parentNode = m_items[parentID] as TreeNode;
										if (parentNode != null)
										{
											CodeItem parent = parentNode.Tag as CodeItem;
											elseItem.SetParent(parent);
											// The Else stays enabled only if its conditional was
											// placed enabled and the Else itself is enabled;
											// otherwise it is greyed with image state 1 or 2.
											if (enableCodeItem && elseItem.Enabled)
											{
												elseItem.ItemColor = parent.ItemColor;
                                                bool nodeEnabled = (parent.ItemColor != Brushes.LightGray);
                                                EnableChildNodes(elseNode.Nodes, nodeEnabled);
                                                SetNodeImageIndex(elseNode, elseItem, nodeEnabled);
											}
                                            else
											{
												elseItem.ItemColor = Brushes.LightGray;
                                                SetNodeImageIndex(elseNode, elseItem, false);
                                            }
                                            
											nodes = parentNode.Nodes;
										}
									}
									else
									{
										nodes = Nodes;
										elseItem.SetParent(m_codeItem);
										bool enableElseItem = (enableCodeItem && elseItem.Enabled);
										if (enableElseItem)
										{
											elseItem.ItemColor = Brushes.Black;
										}
										else
										{
											elseItem.ItemColor = Brushes.LightGray;
										}
                                        EnableChildNodes(elseNode.Nodes, enableElseItem);
                                        SetNodeImageIndex(elseNode, elseItem, enableElseItem);
									}

									if (nodes != null)
									{
										if (beforeID > 0)
										{
											TreeNode insertNode = m_items[beforeID] as TreeNode;
											if (insertNode != null)
											{
												nodes.Insert(insertNode.Index, elseNode);
												elseItem.Parent.CodeItems.Insert(insertNode.Index - 1, elseItem);
											}
										}
										else
										{
											nodes.Add(elseNode);
											elseItem.Parent.CodeItems.Add(elseItem);
										}
										ExpandAll();
									}
									EndUpdate();
									if (CodeItemModified != null)
										CodeItemModified(elseItem);
								}
							}
						}
					}
				}
			}
		}

        /// <summary>
        /// Recolours a list of sibling nodes and their subtrees for a given parent state. A node is
        /// black only when the parent state is enabled and its own flag is set; otherwise it is
        /// grey. A disabled node pushes disabled to its children and forces a following Else grey.
        /// Example with enableItem true and [If (disabled), Else, Cmd]: If grey with image state 2,
        /// Else and its children grey, Cmd black.
        /// </summary>
        private void EnableChildNodes(TreeNodeCollection nodes, bool enableItem)
        {
            if (nodes != null)
            {
                bool prevConditionalLogicDisabled = false;
                foreach (TreeNode node in nodes)
                {
                    CodeItem codeItem = node.Tag as CodeItem;

                    // if the previous node was conditional logic & the node is "Else" & the previous logic is disabled, then force disable the "Else"
                    if ((prevConditionalLogicDisabled == true) && (codeItem.Type == CodeItemType.Else))
                    {
                        prevConditionalLogicDisabled = false;

                        node.ForeColor = Color.LightGray;
                        codeItem.ItemColor = Brushes.LightGray;
                        SetNodeImageIndex(node, codeItem, false);
                        EnableChildNodes(node.Nodes, false);
                    }
                    else
                    {
                        // Creator colour is not kept here: every enabled node becomes black, not
                        // fuchsia.
                        prevConditionalLogicDisabled = false;

                        // if the parent item is enabled & the code item is enabled
                        if ((enableItem == true) && (codeItem.Enabled == true))
                        {
                            node.ForeColor = Color.Black;
                            codeItem.ItemColor = Brushes.Black;
                            SetNodeImageIndex(node, codeItem, true);
                        }
                        else
                        {
                            node.ForeColor = Color.LightGray;
                            codeItem.ItemColor = Brushes.LightGray;
                            SetNodeImageIndex(node, codeItem, enableItem);
                        }

                        // conditional logic & loops always push down "disable" state to child elements
                        if (codeItem.Enabled == false)
                        {
                            EnableChildNodes(node.Nodes, codeItem.Enabled);
                            if ((codeItem.IsConditional == true) && (node.NextNode != null))
                            {
                                CodeItem nextItem = node.NextNode.Tag as CodeItem;
                                if ((nextItem != null) && (nextItem.Type == CodeItemType.Else))
                                    prevConditionalLogicDisabled = true;
                            }
                        }
                        else
                        {
                            EnableChildNodes(node.Nodes, enableItem);
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Applies an enable or disable for this event. ID 0 means the event itself: the root flag
		/// is set, every top-level subtree is recoloured, and m_eventEnabled follows. Any other ID
		/// recolours that item from the new state and its children from it. A conditional also
		/// carries its Else along.
		/// </summary>
		private void OnCodeItemEnabled(int eventSourceID, int eventID, int codeItemID, bool enabled)
		{							
			if (CodeItem != null)
            {
                if (this.InvokeRequired == true)
                {
                    BeginInvoke(new CodeItemEnabledEventHandler(OnCodeItemEnabled), new object[] { eventSourceID, eventID, codeItemID, enabled });
                }
                else
                {
                    if ((eventSourceID == m_codeItem.EventSource) && (eventID == m_codeItem.EventID))
					{
						if (codeItemID == 0)						// Event
						{
                            m_codeItem.SetEnabled(enabled);

                            if (Nodes != null)
                            {
                                EnableChildNodes(Nodes, enabled);
                                m_eventEnabled = enabled;
                            }

							if (CodeItemModified != null)
								CodeItemModified(m_codeItem);
						}
						else										// Code Item
						{
							TreeNode node = m_items[codeItemID] as TreeNode;
							if (node != null)
							{
								CodeItem codeItem = node.Tag as CodeItem;
								if (codeItem != null)
								{
                                    codeItem.SetEnabled(enabled);

                                    if (enabled)
                                    {
                                        node.ForeColor = Color.Black;
				                        codeItem.ItemColor = Brushes.Black;
                                    }
                                    else
                                    {
                                        node.ForeColor = Color.LightGray;
                                        codeItem.ItemColor = Brushes.LightGray;
                                    }
                                    // Parent state is passed as enabled, so the image shows only
                                    // the item's own state, 0 or 2.
                                    SetNodeImageIndex(node, codeItem, true);
                                    
                                    EnableChildNodes(node.Nodes, enabled);

                                    // conditional logic must disable associated "Else" statement
                                    if ((codeItem.IsConditional == true) && (node.NextNode != null))
                                    {
                                        CodeItem nextItem = node.NextNode.Tag as CodeItem;
                                        if ((nextItem != null) && (nextItem.Type == CodeItemType.Else))
                                        {
                                            // A disabled Else stays grey with its subtree grey
                                            // whatever its conditional does; an enabled Else
                                            // follows the new state.
                                            if (nextItem.Enabled)
                                            {
                                                if (enabled)
                                                {
                                                    node.NextNode.ForeColor = Color.Black;
                                                    nextItem.ItemColor = Brushes.Black;
                                                }
                                                else
                                                {
                                                    node.NextNode.ForeColor = Color.LightGray;
                                                    nextItem.ItemColor = Brushes.LightGray;
                                                }
                                                SetNodeImageIndex(node.NextNode, nextItem, enabled);
                                                EnableChildNodes(node.NextNode.Nodes, enabled);
                                            }
                                            else
                                            {
                                                // push down to child nodes of the "Else" node
                                                node.NextNode.ForeColor = Color.LightGray;
                                                nextItem.ItemColor = Brushes.LightGray;                                 
                                                SetNodeImageIndex(node.NextNode, nextItem, true);
                                                EnableChildNodes(node.NextNode.Nodes, false);
                                            }
                                        }
                                    }
                                }
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Applies a command change for this event to either a tree item or an expression item.
		/// Tree items are looked up in m_items. Otherwise m_expItems gives the owning conditional,
		/// and the expression item is found by ID in its expression list. The fields are updated
		/// and the owning node's text and tooltip rebuilt.
		/// </summary>
		private void OnCodeItemCommandUpdated(int eventSourceID, int eventID, int codeItemID, int codeItemDeviceId, int creatorID, string description, string cmdCond)
		{							
			if (CodeItem != null)
			{
				if (this.InvokeRequired == true)
				{
					BeginInvoke(new CodeItemCommandUpdatedEventHandler(OnCodeItemCommandUpdated), new object[] { eventSourceID, eventID, codeItemID, codeItemDeviceId, creatorID, description, cmdCond });
				}
				else       
				{
					if ((eventSourceID == m_codeItem.EventSource) && (eventID == m_codeItem.EventID))
					{
						TreeNode node = m_items[codeItemID] as TreeNode;
						if (node != null)
						{
							CodeItem treeNodeItem = node.Tag as CodeItem;
                            if (treeNodeItem != null)
                            {
							    treeNodeItem.SetDescription(description);
							    treeNodeItem.SetXmlData(cmdCond);
							    treeNodeItem.SetDeviceID(codeItemDeviceId);
							    treeNodeItem.SetCreatorID(creatorID);
								// The colour comes from Creator alone: fuchsia for 3, black
								// otherwise.
								if (treeNodeItem.Creator == 3)
								{
									node.ForeColor = Color.Fuchsia;
									treeNodeItem.ItemColor = Brushes.Fuchsia;
								}
								else
								{
									node.ForeColor = Color.Black;
									treeNodeItem.ItemColor = Brushes.Black;
								}
 
                                node.Text = (BuildDescription(treeNodeItem));
							    node.ToolTipText = CodeItemCommon.FormatCodeItemTooltip(treeNodeItem);
                            }
						}
						else
						{
							node = m_expItems[codeItemID] as TreeNode;
							if (node != null)
							{
								CodeItem treeNodeItem = node.Tag as CodeItem;
								if (treeNodeItem != null)
								{
									CodeItem expCodeItem = null;
									foreach (CodeItem item in treeNodeItem.ExpressionCodeItems)
									{
										if (item.ID == codeItemID)
										{
											expCodeItem = item;
											break;
										}
									}
									if (expCodeItem != null)
									{
										expCodeItem.SetDescription(description);
										expCodeItem.SetXmlData(cmdCond);
                                        expCodeItem.SetDeviceID(codeItemDeviceId);
										expCodeItem.SetCreatorID(creatorID);
                                    
                                        BeginUpdate();
										node.Text = (BuildDescription(treeNodeItem));
										node.ToolTipText = CodeItemCommon.FormatCodeItemTooltip(treeNodeItem);
										EndUpdate();
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies a removal for this event. ID 0 removes every node. A tree item is taken out of
		/// its parent's list, and its node and descendants are removed. An expression item is
		/// removed from its conditional. If it is an operator that is not last, the item after it
		/// goes too. [A, AND, B] minus AND gives [A]; minus B gives [A, AND].
		/// </summary>
		private void OnCodeItemRemoved(int eventSourceID, int eventID, int codeItemID)
		{							
			if (CodeItem != null)
			{
				if (this.InvokeRequired == true)
				{
					BeginInvoke(new CodeItemRemovedEventHandler(OnCodeItemRemoved), new object[] { eventSourceID, eventID, codeItemID });
				}
				else       
				{
					if ((eventSourceID == m_codeItem.EventSource) && (eventID == m_codeItem.EventID))
					{
						if (codeItemID == 0) // Removing All codeitems...
						{
							BeginUpdate();
							// Each RemoveNode also clears that subtree's m_items entries. The
							// model lists are not changed in this branch.
							while (Nodes.Count > 0)
							{
								RemoveNode(Nodes[0]);
							}
							EndUpdate();
						}
						else
						{
							TreeNode node = (TreeNode)m_items[codeItemID];
							if (node != null)
							{
								CodeItem removeCodeItem = (CodeItem)node.Tag;
								removeCodeItem.Parent.CodeItems.Remove(removeCodeItem);

								BeginUpdate();
								RemoveNode(node);
								EndUpdate();
							}
							else
							{
								node = m_expItems[codeItemID] as TreeNode;
								if (node != null)
								{
									CodeItem codeItem = node.Tag as CodeItem;
									if (codeItem != null)
									{
										CodeItem expCodeItem = null;
										foreach (CodeItem item in codeItem.ExpressionCodeItems)
										{
											if (item.ID == codeItemID)
											{
												expCodeItem = item;
												break;
											}
										}
										if (expCodeItem != null)
										{
											BeginUpdate();
											int index = codeItem.ExpressionCodeItems.IndexOf(expCodeItem);
											if (index < (codeItem.ExpressionCodeItems.Count-1) && expCodeItem.IsOperator)
											{
												codeItem.ExpressionCodeItems.RemoveAt(index + 1);
											}
											codeItem.ExpressionCodeItems.Remove(expCodeItem);
											node.Text = (BuildDescription(codeItem));
											node.ToolTipText = CodeItemCommon.FormatCodeItemTooltip(codeItem);
											EndUpdate();
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Depth-first removal: children go before their parent so every descendant's ID also
		/// leaves m_items.
		/// </summary>
		private void RemoveNode(TreeNode node)
		{
			while (node.FirstNode != null)			// Remove children
			{
				RemoveNode(node.FirstNode);
			}
			CodeItem codeItem = (CodeItem)node.Tag;
			if (codeItem != null)
				m_items.Remove(codeItem.ID);
			node.Remove();									// Remove node from tree
		}

		/// <summary>
		/// Asks for confirmation and hands the removal to the manager. The node goes away when
		/// OnCodeItemRemoved handles the resulting notification.
		/// </summary>
		private void Delete()
		{
			if (this.SelectedNode != null)
			{
				CodeItem codeItem = this.SelectedNode.Tag as CodeItem;
				if (codeItem != null)
				{
					if (DialogResult.Yes == MessageBox.Show(this, string.Format("Are you sure you want to delete the code item:\n{0}", C4System.Instance.ItemManager.ReplaceText(codeItem.DeviceID, CodeItemCommon.processCodeItemDescription(codeItem.Description))), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
					{
						C4System.Instance.CodeItemManager.RemoveCodeItem(codeItem);
					}
				}
			}
		}

		/// <summary>
		/// Passes the root item to the manager's RemoveCodeItem after confirmation.
		/// </summary>
		private void DeleteAll()
		{
			if (DialogResult.Yes == MessageBox.Show(this, string.Format("Are you sure you want to delete all code items?"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
			{
				C4System.Instance.CodeItemManager.RemoveCodeItem(m_codeItem);
			}
		}

		/// <summary>
		/// Not recursive: adds the IDs of the item's non-operator expression items, one level deep.
		/// </summary>
		private void RecurseExpressionItem(CodeItem ci)
		{

			if (ci == null)
				return;

			foreach( CodeItem ce in ci.ExpressionCodeItems )
			{
				if (!ce.IsOperator)
					m_itemlist.Add(ce.ID);
			}
		}

		/// <summary>
		/// Pre-order walk: each child's ID is added before its sub-items, then its expression
		/// conditionals. For If{A, B}, C the order is If, A, B, then If's expression items, then C.
		/// </summary>
		private void RecurseItem(CodeItem ci)
		{

			if (ci == null)
				return;

			foreach( CodeItem c in ci.CodeItems )
			{
				m_itemlist.Add(c.ID);
				if (c.CodeItems.Count > 0)
					RecurseItem(c);
				if (c.ExpressionCodeItems.Count > 0)
					RecurseExpressionItem(c);
			}
		}

		/// <summary>
		/// Wraps a value in an element without escaping, so XmlData keeps its own markup as child
		/// XML. A null tag or value returns an empty string, which leaves the element out entirely.
		/// </summary>
		public string MakeElement(string tag, string valueData)
		{
			if(tag == null || valueData == null)
				return "";

			string retVal = "";

			retVal += "<"+tag+">";
			retVal += valueData;
			retVal += "</"+tag+">";

			return retVal;
		}

		/// <summary>
		/// Escapes the five XML special characters before wrapping. &amp; goes first so the
		/// entities added by the later steps are not escaped again; "a&lt;b" becomes "a&amp;lt;b".
		/// </summary>
		public string MakeEscapedElement(string tag, string valueData)
		{
			if(tag == null || valueData == null)
				return "";

			valueData = Regex.Replace(valueData, @"&", "&amp;");
			valueData = Regex.Replace(valueData, @"<", "&lt;");
			valueData = Regex.Replace(valueData, @">", "&gt;");
			valueData = Regex.Replace(valueData, @"""", "&quot;");
			valueData = Regex.Replace(valueData, @"'", "&apos;");

			return MakeElement(tag, valueData);
		}

		/// <summary>
		/// Undoes MakeEscapedElement on InnerXml read back from pasted items, so "a&amp;lt;b"
		/// becomes "a&lt;b". Null gives an empty string.
		/// </summary>
		public string UnescapeXmlString(string valueData)
		{
			if (valueData == null)
				return "";

			// (sigh) ...the reverse order is very very important due to the minor bug
			// "(?<=&apos';" where an apostrophe character that had no "&apos" before
			// it would be mucked-up by the "&amp" to "&" operation.
			valueData = Regex.Replace(valueData, @"&apos;", "'");
			valueData = Regex.Replace(valueData, @"&quot;", "\"");
			valueData = Regex.Replace(valueData, @"&gt;", ">");
			valueData = Regex.Replace(valueData, @"&lt;", "<");
			// &amp; must be undone last. For example, "&amp;lt;" becomes "&lt;" here rather than
			// "<".
			valueData = Regex.Replace(valueData, @"&amp;", "&");
            
			return valueData;
		}

		/// <summary>
		/// Writes one flat item per expression entry. Unlike EnumerateItems there is no Creator,
		/// expression or subitems element.
		/// </summary>
		private string EnumerateExpItems(CodeItem ci)
		{
			string outxml = string.Empty;

			foreach( CodeItem c in ci.ExpressionCodeItems )
			{
                SystemItem device = C4System.Instance.ItemManager.DeviceFromID(c.DeviceID);
                string ProxyTypeStr = "";

                if (device != null)
                    ProxyTypeStr = ProxyType(device);

				outxml += "<item>";
				outxml += MakeEscapedElement("Proxy", ProxyTypeStr);
				outxml += MakeEscapedElement("Type", c.Type.ToString());
				outxml += MakeElement("DeviceID", c.DeviceID.ToString());
				outxml += MakeEscapedElement("Description", c.Description);
				outxml += MakeElement("XmlData", c.XmlData);
				outxml += "</item>";
			}
			return(outxml);
		}

		/// <summary>
		/// Writes items in a fixed child order: Proxy, Type, DeviceID, Creator, Description,
		/// XmlData, expression, subitems. EnumeratePaste reads Creator and expression as the item's
		/// own children; its other "//" queries return the first match in the document. These find
		/// the item's own elements only because they come before the nested expression and subitems.
		/// </summary>
		private string EnumerateItems(CodeItem ci)
		{
			// Children are written through recursion into subitems, so the nesting of the XML
			// mirrors the tree.
			string outxml = string.Empty;

			foreach( CodeItem c in ci.CodeItems )
			{
                SystemItem device = C4System.Instance.ItemManager.DeviceFromID(c.DeviceID);
                string ProxyTypeStr ="";

                if (device != null)
                    ProxyTypeStr = ProxyType(device);

				outxml += "<item>";
				outxml += MakeEscapedElement("Proxy", ProxyTypeStr);
				outxml += MakeEscapedElement("Type", c.Type.ToString());
				outxml += MakeElement("DeviceID", c.DeviceID.ToString());
				outxml += MakeElement("Creator", c.Creator.ToString());
				outxml += MakeEscapedElement("Description", c.Description);
				outxml += MakeElement("XmlData", c.XmlData);
				// An empty expression is still written as a self-closing element, which
				// EnumeratePaste finds and pastes as nothing.
				if (c.ExpressionCodeItems.Count > 0)
					outxml += MakeElement("expression", EnumerateExpItems(c));
				else
					outxml += "<expression/>";
				if (c.CodeItems.Count > 0)
					outxml += MakeElement("subitems", EnumerateItems(c));
				outxml += "</item>";
			}
			return(outxml);
		}

		/// <summary>
		/// Copies the event's full item set as fetched from the manager, not from the tree's nodes.
		/// ExternalException is what the clipboard throws when another process holds it.
		/// </summary>
		private void CopyAll()
		{
			SystemItem event_item = C4System.Instance.ItemManager.ItemFromID(m_codeItem.EventSource);
			CodeItem ci = C4System.Instance.CodeItemManager.GetCodeItems(event_item, m_codeItem.EventID);
			string outxml = "<cutitems>";
			outxml += EnumerateItems(ci);
			outxml += "</cutitems>";

			try
			{
				Clipboard.SetDataObject(outxml);
			}
			catch ( System.Runtime.InteropServices.ExternalException )
			{
				MessageBox.Show(this, "The Clipboard could not be accessed.\n\n"
					+ "Another application may be using the clipboard.\n\n"
					+ "Please try again.", Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Copies one item with its expression and sub-items, plus the Else after it when it is a
		/// conditional. This item gets no Creator element, so paste gives it creator 0, while its
		/// sub-items keep theirs.
		/// </summary>
		private void CopySelectedItem()
		{
			if (this.SelectedNode != null)
			{
				CodeItem code_item = this.SelectedNode.Tag as CodeItem;
				string outxml = "<cutitems>";

                SystemItem device = C4System.Instance.ItemManager.DeviceFromID(code_item.DeviceID);
                string ProxyTypeStr = "";

                if (device != null)
                    ProxyTypeStr = ProxyType(device);

				outxml += "<item>";
				outxml += MakeEscapedElement("Proxy", ProxyTypeStr);
				outxml += MakeEscapedElement("Type", code_item.Type.ToString());
				outxml += MakeElement("DeviceID", code_item.DeviceID.ToString());
				outxml += MakeEscapedElement("Description", code_item.Description);
				outxml += MakeElement("XmlData", code_item.XmlData);
				if (code_item.ExpressionCodeItems.Count > 0)
					outxml += MakeElement("expression", EnumerateExpItems(code_item));
				else
					outxml += "<expression/>";
				if (code_item.CodeItems.Count > 0)
					outxml += MakeElement("subitems", EnumerateItems(code_item));
				outxml += "</item>";

				// copy "Else" child
				if ((code_item.IsConditional == true) && (this.SelectedNode.NextNode != null))
				{
					CodeItem nextItem = this.SelectedNode.NextNode.Tag as CodeItem;
					if ((nextItem != null) && (nextItem.Type == CodeItemType.Else))
					{
						// The Else is written with an empty Proxy and no expression element.
						outxml += "<item>";
						outxml += MakeEscapedElement("Proxy", "");
						outxml += MakeEscapedElement("Type", nextItem.Type.ToString());
						outxml += MakeElement("DeviceID", nextItem.DeviceID.ToString());
						outxml += MakeEscapedElement("Description", nextItem.Description);
						outxml += MakeElement("XmlData", nextItem.XmlData);
						if (nextItem.CodeItems.Count > 0)
							outxml += MakeElement("subitems", EnumerateItems(nextItem));
						outxml += "</item>";
					}
				}

				outxml += "</cutitems>";

				try
				{
					Clipboard.SetDataObject(outxml);
				}
				catch ( System.Runtime.InteropServices.ExternalException )
				{
					MessageBox.Show(this, "The Clipboard could not be accessed.\n\n"
						+ "Another application may be using the clipboard.\n\n"
						+ "Please try again.", Application.ProductName,
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

			}
		}

		/// <summary>
		/// Adds each item element under the first one found as an expression entry of the new item
		/// ParentID. Each item is reparsed alone so the "//" queries stay inside it. The referenced
		/// device must exist and have the same ProxyType as when copied; otherwise, or when the add
		/// throws, m_paste_err is set and the item is skipped.
		/// </summary>
		private void EnumerateExpPaste(string xml_item, int ParentID)
		{
			XmlDocument doc = Quasario.Client.XmlConvert.CreateDocument(xml_item);

			if (doc != null)
			{
				for ( XmlNode node = doc.SelectSingleNode("//item"); node != null; node = node.NextSibling )
				{
					string type = "";
					string description = "";
					string xmldata = "";
					string proxy = "";
					int	device_id = 0;

					XmlDocument itemDoc = Quasario.Client.XmlConvert.CreateDocument(node.OuterXml);
					if (itemDoc != null)
					{
                        XmlNode itemNode = itemDoc.SelectSingleNode("//item");
						XmlNode childnode = null;

						childnode = itemNode.SelectSingleNode("//Proxy");
						if( childnode != null ) 
							proxy = UnescapeXmlString(childnode.InnerXml);
						
						childnode = itemNode.SelectSingleNode("//Type");
						if( childnode != null )
							type = UnescapeXmlString(childnode.InnerXml);

						childnode = itemNode.SelectSingleNode("//DeviceID");
						if( childnode != null ) 
							device_id = int.Parse(childnode.InnerXml);

						childnode = itemNode.SelectSingleNode("//Description");
						if( childnode != null ) 
							description = UnescapeXmlString(childnode.InnerXml);

						childnode = itemNode.SelectSingleNode("//XmlData");
						if( childnode != null ) 
							xmldata = childnode.InnerXml;
            
						// Only "Conditional" and "Operator" are recognised; any other type text is
						// pasted as a command.
						CodeItemType thetype = CodeItemType.Command;
						if( type == "Conditional" )
							thetype = CodeItemType.Conditional;
					
						if( type == "Operator" )
							thetype = CodeItemType.Operator;

						SystemItem device = C4System.Instance.ItemManager.ItemFromID(device_id);
						if (device != null)
						{
							string ProxyTypeStr = ProxyType(device);

							if (proxy != ProxyTypeStr)
							{
								m_paste_err = true;
							}
							else //...can the code paste this device type(proxy) to this codeitem...
							{
                                if (m_codeItem != null)
                                {
							        try
							        {
								        C4System.Instance.Controller.AddCodeItemExp(m_codeItem.EventSource, m_codeItem.EventID,
										    ParentID, 0, thetype, device_id, description, xmldata);
							        }
							        catch
							        {
								        m_paste_err = true;
							        }
                                }
                            }
						}
						else
						{
							m_paste_err = true;
						}
					}
				}

			}
		}

		/// <summary>
		/// Adds each sibling item under ParentID at the end, then pastes its expression and
		/// sub-items under the ID the controller returns. Comments skip the device and proxy check,
		/// and their sub-elements are not read. Other items need an existing device with a matching
		/// ProxyType, or m_paste_err is set.
		/// </summary>
		private void EnumeratePaste(string xml_item, int ParentID)
		{
			// Holds the ID of the last item added and is not reset per item, so a skipped item's
			// children use whatever value it has at that point.
			int itemId = -1;
			XmlDocument doc = Quasario.Client.XmlConvert.CreateDocument(xml_item);

			if (doc != null)
			{
				for ( XmlNode node = doc.SelectSingleNode("//item"); node != null; node = node.NextSibling )
				{
					string type = "";
					string description = "";
					string xmldata = "";
					string proxy = "";
					int	device_id = 0;
					int creatorId = 0;

					XmlDocument itemDoc = Quasario.Client.XmlConvert.CreateDocument(node.OuterXml);
					if (itemDoc != null)
					{
                        XmlNode itemNode = itemDoc.SelectSingleNode("//item");
						XmlNode childnode = null;

						childnode = itemNode.SelectSingleNode("//Proxy");
						if( childnode != null ) 
							proxy = UnescapeXmlString(childnode.InnerXml);
						
						childnode = itemNode.SelectSingleNode("//Type");
						if( childnode != null )
							type = UnescapeXmlString(childnode.InnerXml);

						childnode = itemNode.SelectSingleNode("//DeviceID");
						if( childnode != null ) 
							device_id = int.Parse(childnode.InnerXml);

						// Creator is read with a relative path, so only the item's own child
						// matches, never one inside subitems. Without it the creator is 0.
						childnode = itemNode.SelectSingleNode("Creator");
						if( childnode != null )
							creatorId = int.Parse(childnode.InnerXml);

						childnode = itemNode.SelectSingleNode("//Description");
						if( childnode != null ) 
							description = UnescapeXmlString(childnode.InnerXml);

						childnode = itemNode.SelectSingleNode("//XmlData");
						if( childnode != null ) 
							xmldata = childnode.InnerXml;
            
						CodeItemType thetype = CodeItemType.Command;
						if( type == "Conditional" )
							thetype = CodeItemType.Conditional;

						if( type == "Loop" )
							thetype = CodeItemType.Loop;

						if (type == "Else")
							thetype = CodeItemType.Else;

                        if (type == "Comment")
                        {
                            thetype = CodeItemType.Comment;
                            itemId = C4System.Instance.Controller.AddCodeItem(m_codeItem.EventSource, m_codeItem.EventID, ParentID, 0, creatorId, thetype, device_id, description, xmldata);
                        }
                        else 
                        {
						    SystemItem device = C4System.Instance.ItemManager.ItemFromID(device_id);
						    if (device != null)
						    {
							    string ProxyTypeStr = ProxyType(device);

							    if (proxy != ProxyTypeStr)
							    {
								    m_paste_err = true;
                                    itemId = 0;
							    }
							    else //...can the code paste this device type(proxy) to this codeitem...
							    {
                                    if (m_codeItem != null)
                                    {
                                        try
							            {
								            itemId = ( C4System.Instance.Controller.AddCodeItem(m_codeItem.EventSource, m_codeItem.EventID,
										    ParentID, 0, creatorId, thetype, device_id, description, xmldata)
										    );
							            }
							            catch
							            {
								            m_paste_err = true;
							            }
                                    }							
                                }
						    }
						    else
						    {
							    m_paste_err = true;
                                itemId = 0;
						    }


						    // Relative path: only this item's own expression element is used.
						    XmlNode expnode = itemNode.SelectSingleNode("expression");
						    if(expnode != null && itemId > -1)
						    {
							    EnumerateExpPaste(expnode.OuterXml, itemId);
						    }

						    XmlNode subnode = itemNode.SelectSingleNode("//subitems");
						    if(subnode != null && itemId > -1)
						    {
							    EnumeratePaste(subnode.OuterXml, itemId);
						    }
                        }
					}
				}
			}
		}

		/// <summary>
		/// Pastes the clipboard's cutitems XML at the end of the root. Any exception during
		/// enumeration is turned into the same warning as a device that could not be matched.
		/// </summary>
		private void Paste()
		{
            if (m_codeItem == null)
            {
                MessageBox.Show(this, "Cannot paste (no event selected)", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

		    //...get the item for which menu was evoked...
		    if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
		    {
		        // Yes it is right format, so paste it!
		        string xml_item = Clipboard.GetDataObject().GetData(DataFormats.Text).ToString();
		        // Reset before enumerating so the warning reflects only this paste.
		        m_paste_err = false;

			    try
			    {
				    if (xml_item.IndexOf("cutitems",0, xml_item.Length) > -1)		//Wrong paste data...abort quietly...
					    EnumeratePaste(xml_item, 0);
					else
						MessageBox.Show(this, "No programming in Clipboard", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			    catch
			    {
				    m_paste_err = true;
			    }
		
			    if (m_paste_err)
			    {
				    MessageBox.Show(this, "Some items from the Clipboard could not be pasted.\n\n" 
					    + "One or more devices referenced in the clipboard code do not exist in the current project.",
					    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			    }
            }
        }

		/// <summary>
		/// Gives "Parent-&gt;Device" from the display names when the item has a parent, otherwise
		/// its display item's text; null gives an empty string.
		/// </summary>
		public string FullDeviceName(SystemItem sitem)
		{
			if (sitem != null)
			{
				if (sitem.Parent != null)
				{
					return (string.Format("{0}->{1}", sitem.Parent.DisplayItem.Name, sitem.DisplayItem.Name));
				}
				return (sitem.DisplayItem.ToString());
			}
			return String.Empty;
		}

		/// <summary>
		/// Returns the device's ConfigDataFile up to its first dot, as long as it has a loops,
		/// commands or conditionals control; "abc.def" gives "abc". Non-devices and devices with
		/// none of these give an empty string. A name with no dot makes Substring throw, which the
		/// catch turns into an empty string. Copy writes this value as Proxy, and paste compares
		/// against it.
		/// </summary>
		public string ProxyType(SystemItem device)
		{
			if (device != null)
			{
				Device d = device as Device;
				if (d != null)
				{
					string ctrlName = string.Empty;
					try
					{
						if (d.HasLoopsControl == true)
						{
							ctrlName = d.ConfigDataFile;
						}
						if (d.HasCommandsControl == true)
						{
							ctrlName = d.ConfigDataFile;
						}
						if (d.HasConditionalsControl == true)
						{
							ctrlName = d.ConfigDataFile;
						}

						if (!string.IsNullOrEmpty(ctrlName))
						{
							ctrlName = ctrlName.Substring(0, ctrlName.IndexOf("."));
						}
					}
					catch
					{
						return String.Empty;
					}
					return ctrlName;
				}
			}
			return String.Empty;
		}

		/// <summary>
		/// Gathers the proxy devices used by tree items and by their expression conditionals,
		/// counting only device IDs below 100000, and the driver names they use. It also gathers
		/// every device whose driver file has one of those names as a possible replacement. It then
		/// fills m_itemlist and opens the find and replace dialog with both tables.
		/// </summary>
		private void SearchReplace()
		{
			if (m_items.Count < 1)
			{
				MessageBox.Show(this, "No code found to Find and Replace", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			Cursor.Current = Cursors.WaitCursor;
			Dictionary<int, object> involvedtable = new Dictionary<int, object>();
			Dictionary<int, object> devicetable = new Dictionary<int, object>();
 
			ArrayList deviceList = C4System.Instance.ItemManager.GetAllDevices();
			List<string> driversContainingCodeItems = new List<string>();

            // build device list of those devices already referenced in the code item set
            foreach (TreeNode node in m_items.Values)
			{
                // A null node is only reported and then skipped.
                if (node != null)
                {
				CodeItem ci = node.Tag as CodeItem;
                    if (ci.DeviceID < 100000)
                    {
					SystemItem device = C4System.Instance.ItemManager.DeviceFromID(ci.DeviceID);
				ProxyDevice pdev = device as ProxyDevice;
				if (pdev != null)
				{
					if (!involvedtable.ContainsKey(pdev.ID))
					{
						involvedtable.Add(pdev.ID, device);
						string proxyType = ProxyType(device);
						if (!driversContainingCodeItems.Contains(proxyType))
						{
							driversContainingCodeItems.Add(proxyType);
						}
					}
				}
				if( ci.IsConditional && (ci.ExpressionCodeItems.Count > 0) )
				{
							foreach (CodeItem expr_ci in ci.ExpressionCodeItems)
							{
								if( !expr_ci.IsOperator && (expr_ci.DeviceID < 100000))
						{
									device = C4System.Instance.ItemManager.DeviceFromID(expr_ci.DeviceID);
									pdev = device as ProxyDevice;
							if (pdev != null)
							{
								if (!involvedtable.ContainsKey(pdev.ID))
								{
									involvedtable.Add(pdev.ID, device);
									string proxyType = ProxyType(device);
									if (!driversContainingCodeItems.Contains(proxyType))
									{
										driversContainingCodeItems.Add(proxyType);
							}
									}
								}
							}
						}
					}
				}
                }
			    else
                {
				MessageBox.Show(this, "Found NULL item in m_items array...", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}

            //  calculate best devices for all the code items - i.e. drivers that have code items sharing the same code item configurations
			foreach( Device d in deviceList )
			{
				try
				{
					IDriver drv = d.Driver;
					// Same driver-name rule as ProxyType, on the name of the driver file. Devices
					// with no driver throw NullReferenceException and are skipped.
					string drvCtrlName = System.IO.Path.GetFileName(drv.ConfigDataFilePath);
					drvCtrlName = drvCtrlName.Substring(0, drvCtrlName.IndexOf("."));
					if (!driversContainingCodeItems.Contains(drvCtrlName))
                        continue;
					
					if (!devicetable.ContainsKey(d.ID))
                        devicetable.Add(d.ID, d);
				}
				catch(System.NullReferenceException)
				{
					continue;
				}
			}

			if (m_codeItem != null)
			{
				SystemItem event_item = C4System.Instance.ItemManager.ItemFromID(m_codeItem.EventSource);
				CodeItem ci = C4System.Instance.CodeItemManager.GetCodeItems(event_item, m_codeItem.EventID);
				m_itemlist.Clear();
				RecurseItem(ci);
				Cursor.Current = Cursors.Default;

				// Must have involved devices to continue...
				if (involvedtable.Count < 1)
				{
					MessageBox.Show(this, "Found no code to Replace", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				CodeSearchReplace form = new CodeSearchReplace(this, involvedtable, devicetable);
				form.ShowDialog(this);
				form.Dispose();
			}
		}

		/// <summary>
		/// Delete works without Ctrl. The other shortcuts need the tracked Ctrl flag, and each also
		/// needs its menu item enabled, as last set by SetContextMenu. Up and U both move up, and
		/// Down and D both move down.
		/// </summary>
		private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete && m_deleteMenu.Enabled)
			{
				Delete();
			}
			if (this.ctrlPressed == true)
			{
				if(e.KeyCode == Keys.C && m_copyAllMenu.Enabled)
				{
					CopyAll();
				}
				if(e.KeyCode == Keys.V && m_pasteMenu.Enabled)
				{
					Paste();
				}
				if(e.KeyCode == Keys.R && m_searchReplaceMenu.Enabled)
				{
					SearchReplace();
				}
                if(e.KeyCode == Keys.E && m_enableCodeItemMenu.Enabled)
                {
                    EnableCodeItem();
                }
                if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.U))
                {
                    if (m_upMenu.Enabled == true)
                    {
                        MoveUp();   
                    }
                }
                if ((e.KeyCode == Keys.Down) || (e.KeyCode == Keys.D))
                {
                    if (m_downMenu.Enabled == true)
                    {
                        MoveDown();
                    }
                }
			}
            // Set after the checks, so the Ctrl key-down itself never triggers a shortcut.
            if (e.KeyCode == Keys.ControlKey)
            {
                this.ctrlPressed = true;
            }
		}

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ControlKey)
            {
                this.ctrlPressed = false;
            }
        }

	    private void OnBeforeCollapse(object sender, TreeViewCancelEventArgs e)
	    {
		    // Cancelling every collapse keeps the tree fully expanded.
		    e.Cancel = true;
	    }

	    /// <summary>
	    /// Selects the node under the pointer, or clears the selection on empty space, and
	    /// recomputes menus. On a right-click it shows the full menu while the event's root item is
	    /// enabled, otherwise the menu holding only Enable Event.
	    /// </summary>
	    private void OnMouseUp(object sender, MouseEventArgs e)
	    {
		    Point point = new System.Drawing.Point(e.X, e.Y);
  		    this.SelectedNode = GetNodeAt(point);
		    SetContextMenu();
            if ((e.Button == MouseButtons.Right) && (m_codeItem != null))
            {
                if (m_codeItem.Enabled)
                {
		            if(m_contextMenu != null)
		            {
			            m_contextMenu.Show(this, point);
		            }
                }
                else
                {
                    if (m_enableEventContextMenu != null)
                    {
                        m_enableEventContextMenu.Show(this, point);
                    }
                }
            }
	    }

	    /// <summary>
	    /// A double-click edits a comment's text or raises EditCodeItemExpression for a
	    /// conditional. This happens only when both the item and the whole event are enabled.
	    /// </summary>
	    private void OnMouseDoubleClick(object sender, MouseEventArgs e)
	    {
		    if( e.Button == MouseButtons.Left && this.SelectedNode != null )
		    {
			    CodeItem c = this.SelectedNode.Tag as CodeItem;
                if (c != null)
                {
                    if (c.Enabled && m_eventEnabled)
                    {
			            if(c.Type == CodeItemType.Comment)
				            EditComment(true);
						else if (c.IsConditional)
							if (EditCodeItemExpression != null)
								EditCodeItemExpression(c);
                    }
                }
		    }
	    }

	    private void OnClickDelete(object sender, EventArgs e)
	    {
		    Delete();
	    }

	    private void OnClickDeleteAll(object sender, EventArgs e)
	    {
		    DeleteAll();
	    }

	    private void OnClickCopyAll(object sender, EventArgs e)
	    {
		    CopyAll();
	    }

	    private void OnClickCopySelected(object sender, EventArgs e)
	    {
		    CopySelectedItem();
	    }

	    private void OnClickPaste(object sender, EventArgs e)
	    {
		    Paste();
	    }

	    private void OnClickSearchReplace(object sender, EventArgs e)
	    {
		    SearchReplace();
	    }

        /// <summary>
        /// Moves the selected item before its previous sibling. If that sibling is an Else, the
        /// item goes before the conditional owning it, so the If and Else stay together. An Else
        /// with nothing before it blocks the move.
        /// </summary>
        private void MoveUp()
        {
            if (this.SelectedNode != null)
            {
                CodeItem item = this.SelectedNode.Tag as CodeItem;
                if (item != null)
			    {
                    if (this.SelectedNode.PrevNode != null)
                    {
                        CodeItem previousItem = SelectedNode.PrevNode.Tag as CodeItem;
                        if (previousItem != null)
                        {
                            if (previousItem.Type == CodeItemType.Else)     // are we moving above an "Else"?
						    {
							    if (SelectedNode.PrevNode.PrevNode != null)      // Cannot move above these
							    {
								    CodeItem beforeItem = SelectedNode.PrevNode.PrevNode.Tag as CodeItem;
								    if (beforeItem != null)
								    {
									    C4System.Instance.CodeItemManager.MoveCodeItem(item, item.Parent, beforeItem);
								    }
							    }
						    }
						    else
						    {
							    C4System.Instance.CodeItemManager.MoveCodeItem(item, item.Parent, previousItem);
						    }
                        }
                    }
			    }
            }
        }

	    private void OnClickMoveUp(object sender, EventArgs e)
	    {
		    if (this.SelectedNode != null)
		    {
                MoveUp();
            }
        }

        /// <summary>
        /// Returns the next sibling, treating a following Else as part of the current node. It then
        /// returns the node after the Else, or null if the Else is last.
        /// </summary>
        private TreeNode NextTreeNode(TreeNode node)
        {
            TreeNode nextNode = null;

            if (node != null)
            {
                if (node.NextNode != null)
                {
                    CodeItem nextItem = node.NextNode.Tag as CodeItem;
                    if (nextItem != null)
                    {
                        if (nextItem.Type == CodeItemType.Else)
                        {
                            if (node.NextNode.NextNode != null)
                                nextNode = node.NextNode.NextNode;
                        }
                        else
                        {
                            nextNode = node.NextNode;
                        }
                    }
                }
            }

            return nextNode;
        }

        /// <summary>
        /// Moving down means inserting before the unit after next. For [A, B, C], A goes before C,
        /// giving [B, A, C]. For [A, If, Else, C], A goes before C, past the whole If/Else pair. If
        /// the next unit is the last one, the item is appended instead.
        /// </summary>
        private void MoveDown()
        {
            if (SelectedNode != null)
            {
                CodeItem item = SelectedNode.Tag as CodeItem;
                if (item != null)
                {
                    if (NextTreeNode(SelectedNode) != null)
                    {
                        TreeNode nodeCheck = NextTreeNode(SelectedNode);
                        if (NextTreeNode(nodeCheck) != null)    // Check the SECOND siblings AFTER the selected code item...
                        {
                            CodeItem nextItem = (CodeItem)NextTreeNode(nodeCheck).Tag;
                            if (nextItem != null)
                            {
                                C4System.Instance.CodeItemManager.MoveCodeItem(item, item.Parent, nextItem);
                            }
                        }
                        else
                        {
                            C4System.Instance.CodeItemManager.MoveCodeItem(item, item.Parent, null);
                        }
                    }
                }
            }
        }

	    private void OnClickMoveDown(object sender, EventArgs e)
	    {
		    if( SelectedNode != null ) 
		    {
		        MoveDown();
		    }
		}

		private void OnInsertComment(object sender, EventArgs e)
		{
			EditComment(false);
		}

		/// <summary>
		/// Shows the selected item's full description read-only. A conditional with an expression
		/// lists operators on new lines and conditions after a space. The dialog is capped at 700 ×
		/// 500 and otherwise sized from the control, so width 600 gives 500. Nothing is shown
		/// without a selection.
		/// </summary>
		private void OnViewCodeItemDescription(object sender, EventArgs e)
		{
			DisplayMessages form = new DisplayMessages();
			form.MaxLength = 0;       // Unlimited
			form.Title = "Code Item Description";
			form.EnableEditing = false;
			form.Left = this.Left;
			if (this.SelectedNode!=null)
			{
				form.Top = this.SelectedNode.Bounds.Top;
			}
			else
			{
				form.Top = this.Top;
			}
			form.Width = (this.Width - 100 > 700) ? 700 : this.Width - 100;
			form.Height = (this.Height > 500) ?500:this.Height - 20;
			form.CloseText = "Ok";
			form.MessageText = "";
			if (this.SelectedNode != null)
			{
				if (this.SelectedNode.Tag != null)
				{
					CodeItem isExpressionItem = (CodeItem)this.SelectedNode.Tag;
					if ((isExpressionItem.IsConditional == true) && (isExpressionItem.ExpressionCodeItems.Count > 0))
					{
						form.MessageText = C4System.Instance.ItemManager.ReplaceText(isExpressionItem.DeviceID, CodeItemCommon.processCodeItemDescription(isExpressionItem.Description.Replace("\n", " ")));
						foreach (CodeItem cexpci in isExpressionItem.ExpressionCodeItems)
						{
							if (cexpci.IsOperator)
							{
								form.MessageText = string.Format("{0}\r    {1}", form.MessageText, cexpci.Description);
							}
							else if (cexpci.IsConditional)
							{
								form.MessageText = string.Format("{0} {1}", form.MessageText, C4System.Instance.ItemManager.ReplaceText(cexpci.DeviceID, CodeItemCommon.processCodeItemDescription(cexpci.Description.Replace("\n", " "))));
							}
						}
					}
					else
					{
						form.MessageText = C4System.Instance.ItemManager.ReplaceText(isExpressionItem.DeviceID, CodeItemCommon.processCodeItemDescription(isExpressionItem.Description.Replace("\n", " ")));
					}
					form.ShowDialog(this);
				}
			}
		}

        /// <summary>
        /// Draws only the node's text, at the node bounds, with default drawing turned off. Focused
        /// nodes draw white unless grey, and grey stays grey. Unfocused Creator 3 items that count
        /// as enabled (ItemColor black) draw fuchsia, and all others use ItemColor. Nodes whose Tag
        /// is not a CodeItem draw black.
        /// </summary>
        private void OnTreeViewDrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e.Node.IsVisible == false)
                return;

            CodeItem codeItem = e.Node.Tag as CodeItem;
            if (codeItem != null)
            {
                if ((e.State & TreeNodeStates.Focused) == TreeNodeStates.Focused)
                {
                    // selected items
                    if (codeItem.ItemColor == Brushes.LightGray)
                    {
                        TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.TreeView.Font, e.Bounds.Location, new Pen(codeItem.ItemColor).Color);
                    }
                    else
                    {
                        TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.TreeView.Font, e.Bounds.Location, new Pen(Brushes.White).Color);
                    }
                }
                else if ((codeItem.Creator == 3) && (codeItem.ItemColor == Brushes.Black))
                    {
                        TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.TreeView.Font, e.Bounds.Location, new Pen(Brushes.Fuchsia).Color);
                    }
                else
                {
                    // unselected items
                    TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.TreeView.Font, e.Bounds.Location, new Pen(codeItem.ItemColor).Color);
                }
            }
            else
            {
                TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.TreeView.Font, e.Bounds.Location, new Pen(Brushes.Black).Color);
            }
            e.DrawDefault = false;
        }

		/// <summary>
		/// Opens the comment editor. With editComment true it rewrites the selected comment's text
		/// through UpdateCodeItemCommand with empty XML data. Otherwise it inserts a new comment
		/// before the selected item, under that item's parent and with its creator, or appends one
		/// to the root with creator 0 when nothing is selected. Changes take effect only when the
		/// dialog returns OK.
		/// </summary>
		private void EditComment(bool editComment)
		{
			DisplayMessages form = new DisplayMessages();
			form.MaxLength = MAXCOMMENTLENGTH;
			form.Title = string.Format("Insert new comment (Max characters: {0})", MAXCOMMENTLENGTH.ToString());
			form.EnableEditing = true;
			form.Left = this.Left;
			if (this.SelectedNode!=null)
			{
				form.Top = this.SelectedNode.Bounds.Top;
			}
			else
			{
				form.Top = this.Top;
			}
			// The dialog is capped at 500 × 300; below that it is sized from the control.
			form.Width = (this.Width - 100 > 500) ?500:this.Width - 100;
			form.Height = (this.Height > 300) ?300:this.Height - 20;
			form.CloseText = "Ok";
			if (editComment)
			{
				form.Title = string.Format("Editing comment (Max characters: {0})", MAXCOMMENTLENGTH.ToString());
				if (this.SelectedNode != null)
				{
					if (this.SelectedNode.Tag != null)
					{
						form.MessageText = ((CodeItem)SelectedNode.Tag).Description;
					}
				}
			}
			if (form.ShowDialog(this) == DialogResult.OK)
			{
				if (!editComment)
				{
					if ((this.SelectedNode != null))
					{
						CodeItem isExpressionItem = this.SelectedNode.Tag as CodeItem;
						if (isExpressionItem != null)
						{
							// Comments are created with device ID 100000 and no XML data.
							C4System.Instance.CodeItemManager.AddCodeItem(isExpressionItem.Parent, isExpressionItem, CodeItemType.Comment, 100000, isExpressionItem.Creator, form.MessageText, null);
						}
					}
					else
					{
						C4System.Instance.CodeItemManager.AddCodeItem(m_codeItem, null, CodeItemType.Comment, 100000, 0, form.MessageText, null);
					}
				}
				else if(this.SelectedNode != null)
				{
					CodeItem codeItem = this.SelectedNode.Tag as CodeItem;
					if (codeItem != null)
					{
						C4System.Instance.CodeItemManager.UpdateCodeItemCommand(codeItem, codeItem.DeviceID, 
							form.MessageText, "");
					}
				}
			}
		}

        private void OnEditComment(object sender, EventArgs e)
        {
			// The menu item is visible only for comments, and the type is checked again here.
			if (this.SelectedNode != null && this.SelectedNode.Tag != null)
            {
				if (((CodeItem)this.SelectedNode.Tag).Type == CodeItemType.Comment)
					EditComment(true);
            }
        }

		private void OnEditExpression(object sender, EventArgs e)
		{
			if (this.SelectedNode != null)
			{
				if (this.SelectedNode.Tag != null)
				{
					CodeItem codeItem = this.SelectedNode.Tag as CodeItem;
					if (codeItem.Type == CodeItemType.Comment)
						EditComment(true);
					else if (codeItem.IsConditional)
						if (EditCodeItemExpression != null)
							EditCodeItemExpression(codeItem);
				}
			}
		}

        #region Enable/Disable Code Item
        /// <summary>
        /// Asks the manager to flip the selected item's Enabled flag. The node changes when
        /// OnCodeItemEnabled handles the notification.
        /// </summary>
        private void EnableCodeItem()
        {
            if (SelectedNode != null)
            {
                CodeItem codeItem = this.SelectedNode.Tag as CodeItem;
                if (codeItem != null)
                {
                    C4System.Instance.CodeItemManager.EnableCodeItem(codeItem, (codeItem.Enabled == true) ? false : true);
                }
            }
        }

        private void OnEnableCodeItem(object sender, EventArgs e)
        {
            EnableCodeItem();
        }
        #endregion

        #region Enable/Disable Event
        /// <summary>
        /// Flips the root item, which stands for the whole event. OnCodeItemEnabled then receives
        /// code item ID 0 for it.
        /// </summary>
        private void OnEnableEvent(object sender, EventArgs e)
        {
            if (CodeItem != null)
            {
                C4System.Instance.CodeItemManager.EnableCodeItem(CodeItem, (m_codeItem.Enabled == true) ? false : true);
            }
        }
        #endregion

		/// <summary>
		/// Works only on top-level commands and comments. codeItem and codeItemOwner are the same
		/// object. Creator is switched between 0 and 3 on it, and the item is then removed and
		/// re-added before the next sibling with the same device, description and data but the new
		/// creator.
		/// </summary>
		private void OnChangeOwner(object sender, EventArgs e)
		{
			if (this.SelectedNode != null)
			{
				if (this.SelectedNode.Level == 0)
				{
					CodeItem codeItem = this.SelectedNode.Tag as CodeItem;
					CodeItem codeItemOwner = this.SelectedNode.Tag as CodeItem;
					if (codeItem != null)
					{
						if (codeItem.Type == CodeItemType.Command || (codeItem.Type == CodeItemType.Comment))
						{
							if (codeItem.Creator == 0)
							{
								codeItemOwner.Creator = 3;
							}
							else
								codeItemOwner.Creator = 0;

							BeginUpdate();
							
							C4System.Instance.CodeItemManager.RemoveCodeItem(codeItem);

							if (codeItem.Type == CodeItemType.Command)
							{
								C4System.Instance.CodeItemManager.AddCodeItem(codeItemOwner.Parent, NextCodeItem(this.SelectedNode),
																				CodeItemType.Command, codeItemOwner.DeviceID, codeItemOwner.Creator,
																				codeItemOwner.Description, codeItemOwner.XmlData);
							}
							else if (codeItem.Type == CodeItemType.Comment)
							{
								C4System.Instance.CodeItemManager.AddCodeItem(codeItemOwner.Parent, NextCodeItem(this.SelectedNode),
																				CodeItemType.Comment, codeItemOwner.DeviceID, codeItemOwner.Creator,
																					codeItemOwner.Description, codeItemOwner.XmlData);
							}


							EndUpdate();
						}
					}
				}
			}
		}
	}
}
