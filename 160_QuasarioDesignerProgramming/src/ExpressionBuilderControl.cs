/*
 * Shows a code item's expression as a tree and lets the user edit it by drag and drop or Delete.
 * The root node is a clone of the owning item, each operator in its expression list becomes a
 * child node, and the conditional that follows an operator is folded into that operator's node
 * text. Edits go to CodeItemManager, and the tree changes only when the matching added, removed or
 * command-updated event comes back from C4System, filtered by event source and event ID. items_
 * maps item IDs to nodes and is shared by every handler. Call Iniitialize before use and
 * DisableEvents when done, since Dispose detaches only the added-to-expression handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Programming
{
	/// <summary>
	/// Summary description for ExpressionBuilderControl.
	/// </summary>
	public class ExpressionBuilderControl : UserControl
	{
		#region Class Members
		/// <summary>
		/// This is the CodeItem which owns this control.
		/// </summary>
		private CodeItem codeItem_ = null;
		/// <summary>
		/// This is a collection of the CodeItems in the expression.
		/// </summary>
		public Hashtable items_ = new Hashtable();

		// Cursors..
		private System.Windows.Forms.Cursor aboveCursor_ = null;
		private System.Windows.Forms.Cursor belowCursor_ = null;
		/// <summary>
		/// Shown during a drag when an operator would be added under the root, or a conditional
		/// after the last operator.
		/// </summary>
		private System.Windows.Forms.Cursor childCursor_ = null;
		/// <summary>
		/// Shown during a drag with Shift held, when the drop would overwrite an existing
		/// conditional.
		/// </summary>
		private System.Windows.Forms.Cursor replaceCursor_ = null;

		// dnd support..
		private System.Windows.Forms.TreeNode dropTarget_ = null;
		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Handlers are detached only on an explicit Dispose with components set, not when
			// called from the finalizer.
			if ( disposing )
			{
				if ( components != null )
				{
					components.Dispose();

					// A new delegate detaches the existing one because delegates compare equal by
					// target and method.
					C4System.Instance.CodeItemAddedToExpression -= new CodeItemAddedToExpEventHandler(OnCodeItemAddedToExpression);
				}
			}
			base.Dispose( disposing );
		}

		private System.Windows.Forms.TreeView expressionTreeView_;
		private System.Windows.Forms.ContextMenuStrip contextMenu_;
		private System.Windows.Forms.ToolStripMenuItem deleteMenuItem_;

		/// <summary>
		/// The tree draws its node text in expressionTreeView__DrawNode because DrawMode is
		/// OwnerDrawText. Deleting through the menu item runs OnClickDelete.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.expressionTreeView_ = new System.Windows.Forms.TreeView();
			this.contextMenu_ = new System.Windows.Forms.ContextMenuStrip(components);
			this.deleteMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenu_.SuspendLayout();
			this.SuspendLayout();
			// 
			// expressionTreeView__
			// 
			this.expressionTreeView_.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.expressionTreeView_.ContextMenuStrip = this.contextMenu_;
			this.expressionTreeView_.Dock = System.Windows.Forms.DockStyle.Top;
			this.expressionTreeView_.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.expressionTreeView_.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.expressionTreeView_.HideSelection = false;
			this.expressionTreeView_.Location = new System.Drawing.Point(0, 0);
			this.expressionTreeView_.Name = "expressionTreeView_";
			this.expressionTreeView_.ShowLines = false;
			this.expressionTreeView_.ShowNodeToolTips = true;
			this.expressionTreeView_.ShowPlusMinus = false;
			this.expressionTreeView_.ShowRootLines = false;
			this.expressionTreeView_.Size = new System.Drawing.Size(576, 339);
			this.expressionTreeView_.TabIndex = 4;
			this.expressionTreeView_.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.expressionTreeView__DrawNode);
			this.expressionTreeView_.MouseUp += new System.Windows.Forms.MouseEventHandler(this.expressionTreeView__MouseUp);
			// 
			// contextMenu__
			// 
			this.contextMenu_.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																  this.deleteMenuItem_});
			this.contextMenu_.Name = "contextMenu_";
			this.contextMenu_.ShowImageMargin = false;
			this.contextMenu_.Size = new System.Drawing.Size(107, 26);
			// 
			// deleteMenuItem__
			// 
			this.deleteMenuItem_.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.deleteMenuItem_.Name = "deleteMenuItem_";
			this.deleteMenuItem_.ShortcutKeyDisplayString = "Del";
			this.deleteMenuItem_.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.deleteMenuItem_.Size = new System.Drawing.Size(106, 22);
			this.deleteMenuItem_.Text = "Delete";
			this.deleteMenuItem_.Click += new System.EventHandler(this.OnClickDelete);
			// 
			// ExpressionBuilderControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ContextMenuStrip = this.contextMenu_;
			this.Controls.Add(this.expressionTreeView_);
			this.Name = "ExpressionBuilderControl";
			this.Size = new System.Drawing.Size(576, 339);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDragOver);
			this.contextMenu_.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Constructor / Initialization
		public ExpressionBuilderControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Load our custom cursors..
			Stream s;
			// Each stream is closed right after the Cursor is built from it.
			// GetManifestResourceStream returns null if the resource name does not match exactly.
			s = this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.InsertAbove.cur");
			aboveCursor_ = new Cursor(s); s.Close();
			s = this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.InsertBelow.cur");
			belowCursor_ = new Cursor(s); s.Close();
			s = this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.InsertChild.cur");
			childCursor_ = new Cursor(s); s.Close();
			s = this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.ReplaceCurrent.cur");
			replaceCursor_ = new Cursor(s); s.Close();
 
			// Set up the tree's image list.
            ImageList il = new ImageList();
			// Images are added in the order conditional, or, and, so their indices 0, 1 and 2 are
			// the ones SetNodeImageIndex assigns.
			il.ImageSize = new Size(16, 16);
			// conditional..
            s = this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.conditional.gif");
            Bitmap b = new Bitmap(s);
            il.Images.Add(b);
			s.Close();
			// or..
            s = this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.or.gif");
            b = new Bitmap(s);
            il.Images.Add(b);
			s.Close();
			// and..
            s = this.GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Programming.and.gif");
            b = new Bitmap(s);
            il.Images.Add(b);
			s.Close();

			// Set the image list..
			expressionTreeView_.ImageList = il;
		}

		/// <summary>
		/// Builds the tree and subscribes first, then asks CodeItemManager to add the dropped item.
		/// This way the resulting added event finds the handler and the node map already in place.
		/// </summary>
		public void Iniitialize(CodeItem codeItem, CodeItemData codeItemData)
		{
			this.Iniitialize(codeItem);

			// Passes the original item as the expression, with no before-location, so the new item
			// is appended.
			C4System.Instance.CodeItemManager.AddCodeItemToExp(codeItem_.Parent, codeItem, null, 
																codeItemData.Type, codeItemData.DeviceID, 
																codeItemData.Description, codeItemData.XmlData);
		}

		public void Iniitialize(CodeItem codeItem)
		{
			// The tree and every later handler work on this copy, and the handlers add to and
			// remove from the copy's ExpressionCodeItems.
			codeItem_ = (CodeItem) codeItem.Clone();

			// events..
			C4System.Instance.CodeItemAddedToExpression += new CodeItemAddedToExpEventHandler(OnCodeItemAddedToExpression);
			// Each call adds another subscription, so calling Iniitialize twice makes every event
			// be handled twice.
			C4System.Instance.CodeItemRemoved += new CodeItemRemovedEventHandler(OnCodeItemRemoved);
			C4System.Instance.CodeItemCommandUpdated += new CodeItemCommandUpdatedEventHandler(OnCodeItemCommandUpdated);

			// create the tree..
			BuildTree(codeItem_);
		}

		/// <summary>
		/// Disable the events setup in the initialize function
		/// This should be called when this control is deleted.
		/// </summary>
		public void DisableEvents()
		{
			C4System.Instance.CodeItemAddedToExpression -= new CodeItemAddedToExpEventHandler(OnCodeItemAddedToExpression);
			C4System.Instance.CodeItemRemoved -= new CodeItemRemovedEventHandler(OnCodeItemRemoved);
			C4System.Instance.CodeItemCommandUpdated -= new CodeItemCommandUpdatedEventHandler(OnCodeItemCommandUpdated);
		}
		#endregion

		/// <summary>
		/// The CodeItem that owns this expression..
		/// </summary>
		public CodeItem CodeItem
		{
			get { return codeItem_; }
			// Replacing the item does not rebuild the tree or items_, which still describe the
			// previous item.
			set { codeItem_ = value; }
		}

		/// <summary>
		/// Used to get/set the "drop target" or node that is the target for dnd.
		/// This function handles the hilite and unhiles accordingly.
		/// </summary>
		public TreeNode DropTarget
		{
			get { return dropTarget_; }
			set
			{
				// Only a real change repaints. The old node goes back to window colors before the
				// new one turns yellow, so at most one node is highlighted.
				if (dropTarget_ != value)
				{
					if (dropTarget_ != null)
					{
						dropTarget_.BackColor = SystemColors.Window;
						dropTarget_.ForeColor = SystemColors.WindowText;
					}
					dropTarget_ = value;
					if (dropTarget_ != null)
					{
						dropTarget_.BackColor = Color.Yellow;
						dropTarget_.ForeColor = SystemColors.Highlight;
					}
				}
			}
		}

		#region Add/Remove Nodes
		private void BuildTree(CodeItem codeItem)
		{
			// Clear the control because sometimes this function is called a subsequent time such 
			// as when the logic of a code item changes.
			this.expressionTreeView_.BeginUpdate();
			this.expressionTreeView_.Nodes.Clear();
			// items_ must be cleared with the nodes, or removed IDs would still resolve to
			// detached nodes.
			items_.Clear();

			if (codeItem != null)
			{
				TreeNode node = MakeNode(codeItem);
				this.expressionTreeView_.Nodes.Add(node);
				// Only the root's direct expression list is read, so the tree is at most two
				// levels deep.
				if (codeItem.ExpressionCodeItems.Count > 0)
				{
					// Add all the children.
					AddChildNodes(codeItem.ExpressionCodeItems, this.expressionTreeView_.Nodes);
				}
			}

			// Expand all..
			this.expressionTreeView_.ExpandAll();

			this.expressionTreeView_.EndUpdate();

            UpdateButtonStates();
		}

		/// <summary>
		/// Walks the list in order. An operator becomes a child of the root, and a later
		/// conditional is appended to the text of the most recent operator node. For example, [Or,
		/// C1, And, C2] gives children "Or  C1" and "And  C2". Conditionals before the first
		/// operator, and items that are neither kind, get no node.
		/// </summary>
		private void AddChildNodes(ArrayList codeItems, TreeNodeCollection nodes)
		{
			if (codeItems != null)
			{
				TreeNode parentOperator = null;
				foreach (CodeItem child in codeItems)
				{
					if (child.IsOperator)
					{
						parentOperator = MakeNode(child);
						parentOperator.Tag = child;
						nodes[0].Nodes.Add(parentOperator);
					}
					else if (child.IsConditional && parentOperator != null)
					{
						// The conditional's ID points at its operator's node, so update and remove
						// events for the conditional find the shared node.
						items_[child.ID] = parentOperator;
						string description = C4System.Instance.ItemManager.ReplaceText(child.DeviceID, CodeItemCommon.processCodeItemDescription(child.Description.Replace("\n", " ")));
						parentOperator.Text = String.Format("{0}  {1}", parentOperator.Text, description);
					}
				}
			}
		}

		/// <summary>
		/// Conditional text has newlines turned into spaces and is passed through ReplaceText with
		/// the device ID. Operators show their raw description, and any other type gets empty text.
		/// Registering by ID overwrites any earlier node with the same ID.
		/// </summary>
		private TreeNode MakeNode(CodeItem codeItem)
		{
			// figure out the device name..
			string text = String.Empty;
			int deviceID = codeItem.DeviceID;
			if (codeItem.Type == CodeItemType.Conditional)		// Script..
			{
				text = C4System.Instance.ItemManager.ReplaceText(codeItem.DeviceID, CodeItemCommon.processCodeItemDescription(codeItem.Description.Replace("\n", " ")));
			}
			else if (codeItem.IsOperator)							// Operator (And/Or) or Not..
			{
				text = codeItem.Description;
			}

			TreeNode node = new TreeNode(text);
			SetNodeImageIndex(node, codeItem);
			node.Tag = codeItem;
			items_[codeItem.ID] = node;

			return node;
		}

		/// <summary>
		/// Only types Conditional and Operator get an image: 0 for a conditional, 1 for Or, 2 for
		/// any other operator.
		/// </summary>
		private void SetNodeImageIndex(TreeNode node, CodeItem codeItem)
		{
			// Set default..
			int index = 0;

			switch (codeItem.Type)
			{
				case CodeItemType.Conditional:			// if .. w/ or w/o not specified..
					node.ImageIndex = node.SelectedImageIndex = index;
					break;

				case CodeItemType.Operator:					// Or/And..
					node.ImageIndex = node.SelectedImageIndex = (codeItem.IsOrOperator) 
																? (index + 1) : (index + 2);
					break;
			}
		}
		#endregion

		#region Drag/Drop
		private void OnDragOver(object sender, DragEventArgs e)
		{
			// e.X and e.Y are in screen coordinates. The tree sits at (0,0) in this control, so
			// this client point is also valid for GetNodeAt.
			Point p = this.PointToClient(new Point(e.X, e.Y));
			TreeNode node = expressionTreeView_.GetNodeAt(p);
			bool isValid = false;

			if (node != null)
			{
				CodeItemData codeItemData = e.Data.GetData(typeof(CodeItemData)) as CodeItemData;
				CodeItem codeItem = node.Tag as CodeItem;		// the item we are "over"..
				// The node is highlighted before the drop is checked, so rejected targets are
				// highlighted too.
				DropTarget = node;

				if ((codeItem != null) && (codeItemData != null))
				{
					// Replacement or insertion?  check the shift key..
					if ((e.KeyState & 4) == 4)
					{
						if (codeItemData.IsConditional)	// Conditional
						{
							if (codeItem.Type == CodeItemType.Conditional)		// Script..
							{
								System.Windows.Forms.Cursor.Current = replaceCursor_;
								e.Effect = DragDropEffects.Copy;
								isValid = true;
							}
							else if (codeItem.IsOperator && codeItem_.ExpressionCodeItems != null)			// Or/And
							{
								// An operator's node also stands for the conditional right after
								// it. For [Or, C1], Shift over the Or node replaces C1.
								int indexOf = codeItem_.ExpressionCodeItems.IndexOf(codeItem);
								if (indexOf < (codeItem_.ExpressionCodeItems.Count - 1))
								{
									CodeItem nextItem = codeItem_.ExpressionCodeItems[indexOf + 1] as CodeItem;
									if ((nextItem != null) && nextItem.IsConditional)
									{
										System.Windows.Forms.Cursor.Current = replaceCursor_;
										e.Effect = DragDropEffects.Copy;
										isValid = true;
									}
								}
							}
						}
					}
					else if (codeItemData.IsOperator)		// Replace down in the nodes..
					{
						// An operator can go under the root only when its list is empty or ends
						// with a conditional. [Or, C1] accepts it, while [Or] rejects it, so two
						// operators never follow each other.
						if (codeItem.Type == CodeItemType.Conditional)		// Script..  Insert
						{
							if (codeItem.ExpressionCodeItems.Count > 0)
							{
								// The last element is cast without a null check, so the list is
								// assumed to hold only CodeItems.
								CodeItem item = codeItem.ExpressionCodeItems[codeItem.ExpressionCodeItems.Count - 1] as CodeItem;
								if (item.IsConditional)
								{
									// We'll draw it as a child for now..
									System.Windows.Forms.Cursor.Current = childCursor_;
									e.Effect = DragDropEffects.Copy;
									isValid = true;
								}
							}
							else
							{
								// We'll draw it as a child for now..
								System.Windows.Forms.Cursor.Current = childCursor_;
								e.Effect = DragDropEffects.Copy;
								isValid = true;
							}
						}
					}
					else if (codeItemData.IsConditional)
					{
						// You can only drop conditionals on the last op in the "expression" list.
						// Any other operator type codeitems in a simple "IF" expression can only be at
						// the "same level"..  It's only an operator that is added to an operator that 
						// will add a new node.
						if (codeItem.IsOperator && 
							codeItem_.ExpressionCodeItems.IndexOf(codeItem) >= (codeItem_.ExpressionCodeItems.Count - 1))
						{
							// We'll draw it as a child for now..
							System.Windows.Forms.Cursor.Current = childCursor_;
							e.Effect = DragDropEffects.Copy;
							isValid = true;
						}
					}
				}
			}

			// It must be an invalid target..
			if (!isValid)
			{
				// Effect None makes the drag show as refused for this position.
				System.Windows.Forms.Cursor.Current = Cursors.No;
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Uses the node highlighted by the last DragOver rather than the drop point, and repeats
		/// the Shift test to choose between replace and insert.
		/// </summary>
		private void OnDragDrop(object sender, DragEventArgs e)
		{
			// Where did we drop it?
			CodeItemData codeItemData = e.Data.GetData(typeof(CodeItemData)) as CodeItemData;
			if (codeItemData != null)
			{
				TreeNode node = DropTarget;
				if (node != null)
				{
					CodeItem codeItem = node.Tag as CodeItem;		// the item we are "over"..
					if (codeItem != null)
					{
						// Is this a replacement or insertion?  check the shift key..
						if ((e.KeyState & 4) == 4)
						{
							// On an operator, the replacement goes to the conditional that follows
							// it in the expression list, as in DragOver.
							if (codeItem.IsOperator)
							{
								if (codeItem_.ExpressionCodeItems != null)
								{
									int indexOf = codeItem_.ExpressionCodeItems.IndexOf(codeItem);
									if (indexOf < (codeItem_.ExpressionCodeItems.Count - 1))
									{
										CodeItem c = codeItem_.ExpressionCodeItems[indexOf + 1] as CodeItem;
										if ((c != null) && c.IsConditional)
										{
											C4System.Instance.CodeItemManager.UpdateCodeItemCommand(c, codeItemData.DeviceID, codeItemData.Description, codeItemData.XmlData);
										}
									}
								}
							}
							else if (codeItem.Type == codeItemData.Type)
							{
								// Conditional to Conditional..  replace..
								// Let's do DeviceID & XML Data..
								C4System.Instance.CodeItemManager.UpdateCodeItemCommand(codeItem, codeItemData.DeviceID, codeItemData.Description, codeItemData.XmlData);
							}
						}
						else
						{
							// Both insert cases make the same call with no before-location. Where
							// the item lands is decided by OnCodeItemAddedToExpression when the
							// added event arrives.
							if (codeItemData.IsOperator && codeItem.IsConditional) 
							{
								// Child Add.  Add it to the parent, and specify no ID.  The design will
								// "override" the parent if a conditional is added on the same level as the 
								// SELECTED expression..  The parent will be an operator of the "current depth".
								C4System.Instance.CodeItemManager.AddCodeItemToExp(codeItem_.Parent, codeItem_, 
																				   null, codeItemData.Type, 
																				   codeItemData.DeviceID, 
																				   codeItemData.Description, codeItemData.XmlData);
							}
							else if (codeItemData.IsConditional && codeItem.IsOperator)
							{
								C4System.Instance.CodeItemManager.AddCodeItemToExp(codeItem_.Parent, codeItem_, 
																					null, codeItemData.Type, 
																					codeItemData.DeviceID, 
																					codeItemData.Description, codeItemData.XmlData);
							}
						}
					}
				}
			}
		}
		#endregion		// Drag/Drop

		#region Event Handlers
		/// <summary>
		/// Raised only when something is subscribed. An empty list enables both AND and OR, and a
		/// list ending in an operator gives NONE until a conditional follows. Otherwise the first
		/// item decides: [And, C1] gives AND. If the first item is neither And nor Or, nothing is
		/// raised.
		/// </summary>
		private void UpdateButtonStates()
		{
			if (ExpressionBuilderOperatorTypeChanged != null)
			{
                if (codeItem_.ExpressionCodeItems.Count <= 0)
                {
                    ExpressionBuilderOperatorTypeChanged(ProgrammingControlButtonState.AND | ProgrammingControlButtonState.OR);
                    return;
                }
                CodeItem operatorItem = codeItem_.ExpressionCodeItems[codeItem_.ExpressionCodeItems.Count - 1] as CodeItem;

				if (operatorItem != null)
				{
                    if (operatorItem.IsOperator)
                    {
						ExpressionBuilderOperatorTypeChanged(ProgrammingControlButtonState.NONE);
						return;
                    }
					CodeItem operatorType = codeItem_.ExpressionCodeItems[0] as CodeItem;
					if (operatorType != null)
					{
						if (operatorType.IsAndOperator)
						{
							ExpressionBuilderOperatorTypeChanged(ProgrammingControlButtonState.AND);
						}
						else if (operatorType.IsOrOperator)
						{
							ExpressionBuilderOperatorTypeChanged(ProgrammingControlButtonState.OR);
						}
					}
				}
			}
		}

		/// <summary>
		/// Events from other threads are re-posted with BeginInvoke, so the tree is touched only on
		/// the UI thread.
		/// </summary>
		private void OnCodeItemAddedToExpression(int eventSourceID, int eventID, int parentID, 
												int expressionID, int beforeLocationID, CodeItem codeItemAdded)
		{
			if (codeItemAdded != null)
			{
				if (this.InvokeRequired)
				{
					object[] eventArgs = new object[]{eventSourceID, eventID, parentID, expressionID,
														 beforeLocationID, codeItemAdded};
					BeginInvoke(new CodeItemAddedToExpEventHandler(OnCodeItemAddedToExpression), eventArgs);
					return;
				}

				TreeNodeCollection nodeGroup = null;
				TreeNode lastNode = null;

				// Only events for this expression are handled: source and ID must match CodeItem,
				// the parent must match the owner's parent, and expressionID must be positive.
				if ((eventSourceID == CodeItem.EventSource) &&
					(eventID == CodeItem.EventID) &&
					(parentID == codeItem_.Parent.ID) &&
					(expressionID > 0))
				{
					TreeNode parentNode = items_[expressionID] as TreeNode;
					nodeGroup = (parentNode != null) ? parentNode.Nodes : null;

					if (parentNode != null)
					{
						// Let's figure out where it needs to go..
						CodeItem parentItem = parentNode.Tag as CodeItem;
						// The model list is extended only when the target node holds a
						// conditional, which is the root built by BuildTree.
						if ((parentItem != null) && (parentItem.Type == CodeItemType.Conditional))
						{
							// If they tried to add a CodeItem, we'll add a Or operator and
							// the CodeItem to the parent..
							if (codeItemAdded.IsOperator)		// Or/And
							{
								codeItemAdded.SetParent(parentItem);
								parentItem.ExpressionCodeItems.Add(codeItemAdded);
							}
							else if (codeItemAdded.IsConditional)		// Add a new node under the Operator..
							{
								// We do NOT add the operator item here because it shouldn't
								// be added until SDK gets updated for C3.
								codeItemAdded.SetParent(parentItem);
								parentItem.ExpressionCodeItems.Add(codeItemAdded);

								// Add to the respective Operator node if it's a conditional..
								lastNode = parentNode.Nodes[parentNode.Nodes.Count - 1];
								items_[codeItemAdded.ID] = lastNode;
							}
						}
					}
				}

				if (nodeGroup != null)
				{
					expressionTreeView_.BeginUpdate();

					if (codeItemAdded.IsOperator)
					{
						TreeNode newNode = MakeNode(codeItemAdded);

						// With a positive beforeLocationID the node is inserted before that item's
						// node. If that ID has no node, MakeNode has still registered the new
						// node, but it is never placed in the tree.
						if (beforeLocationID > 0)
						{
							TreeNode beforeNode = items_[beforeLocationID] as TreeNode;
							if (beforeNode != null)
							{
								nodeGroup.Insert(beforeNode.Index, newNode);
							}
						}
						else
						{
							nodeGroup.Add(newNode);
						}
					}
					else if (codeItemAdded.IsConditional)
					{
						if (beforeLocationID > 0)
						{
                            string childCodeItemDesc = C4System.Instance.ItemManager.ReplaceText(codeItemAdded.DeviceID, CodeItemCommon.processCodeItemDescription(codeItemAdded.Description.Replace("\n", " ")));
							lastNode.Text = String.Format("{0}  {1}", lastNode.Text, childCodeItemDesc);
						}
						else
						{
                            string childCodeItemDesc = C4System.Instance.ItemManager.ReplaceText(codeItemAdded.DeviceID, CodeItemCommon.processCodeItemDescription(codeItemAdded.Description.Replace("\n", " ")));
							lastNode.Text = String.Format("{0}  {1}", lastNode.Text, childCodeItemDesc);
						}
					}

					// Expand all..
					this.expressionTreeView_.ExpandAll();
					expressionTreeView_.EndUpdate();

					// Runs after EndUpdate so the button state reflects the list that was just
					// extended.
					UpdateButtonStates();
				}
			}
		}

		/// <summary>
		/// Because the tree uses OwnerDrawText, every node's text is painted here and DrawDefault
		/// stays false.
		/// </summary>
		private void expressionTreeView__DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			// don't draw invisible nodes..
			if (e.Node.IsVisible == false)
			{
				return;
			}

			// Let's get the code item..  It'll have a color..
			CodeItem codeItem = e.Node.Tag as CodeItem;
			if (codeItem != null)
			{
				// A focused LightGray item keeps its own color; any other focused item is drawn
				// white.
				if ((e.State & TreeNodeStates.Focused) == TreeNodeStates.Focused)
				{
					// Inversed video..
					if (codeItem.ItemColor == Brushes.LightGray)
					{
						TextRenderer.DrawText(e.Graphics, 
												e.Node.Text, 
												e.Node.TreeView.Font, 
												e.Bounds.Location, 
												new Pen(codeItem.ItemColor).Color);
					}
					else
					{
						TextRenderer.DrawText(e.Graphics, 
												e.Node.Text, 
												e.Node.TreeView.Font, 
												e.Bounds.Location, 
												new Pen(Brushes.White).Color);
					}
				}
				else
				{
					// Fuchsia is only for "libraries"
					if (codeItem.Creator == (int)CodeItemCreator.Library && (codeItem.ItemColor == Brushes.Black))
					{
						TextRenderer.DrawText(e.Graphics, 
												e.Node.Text, 
												e.Node.TreeView.Font, 
												e.Bounds.Location, 
												new Pen(Brushes.Fuchsia).Color);
					}
					else 
					{
						// Regular item..  Draw with our description color..
						TextRenderer.DrawText(e.Graphics, 
												e.Node.Text, 
												e.Node.TreeView.Font, 
												e.Bounds.Location, 
												new Pen(codeItem.ItemColor).Color);
					}
				}
			}
			else
			{
				// Nodes without a CodeItem tag fall back to black text.
				TextRenderer.DrawText(e.Graphics, 
										e.Node.Text,  
										e.Node.TreeView.Font, 
										e.Bounds.Location, 
										new Pen(Brushes.Black).Color);
			}

			e.DrawDefault = false;
		}

		private void SetContextMenu()
		{
			if (expressionTreeView_.SelectedNode != null)
			{
				// The root has no parent, so Delete is enabled only for operator nodes.
				deleteMenuItem_.Enabled = (expressionTreeView_.SelectedNode.Parent != null);
			}
		}

		//-------------------------------------------------------------------------------
		private void expressionTreeView__MouseUp(object sender, MouseEventArgs e)
		{
			Point p = new Point(e.X, e.Y);
			// Any mouse button selects the node under the pointer, so Delete acts on the clicked
			// node. Clicking empty space clears the selection and leaves the menu state as it was.
			expressionTreeView_.SelectedNode = expressionTreeView_.GetNodeAt(p); 
			SetContextMenu();

			if( e.Button == MouseButtons.Right && contextMenu_ != null )
			{
				// p is in tree coordinates, which equal this control's because the tree sits at
				// (0,0).
				contextMenu_.Show(this, p);
			}
		}

		//-------------------------------------------------------------------------------
		private void OnClickDelete(object sender, System.EventArgs e)
		{
			// Delete only asks CodeItemManager to remove the item after confirmation. The node
			// disappears when the removed event reaches OnCodeItemRemoved.
			if (expressionTreeView_.SelectedNode != null)
			{
				CodeItem item = expressionTreeView_.SelectedNode.Tag as CodeItem;
				if (item != null)
				{
                    if (DialogResult.Yes == MessageBox.Show(this, String.Format("Are you sure you want to delete the code item:\n{0}", C4System.Instance.ItemManager.ReplaceText(item.DeviceID, CodeItemCommon.processCodeItemDescription(item.Description))), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
					{
						if (item.IsOperator)
						{
							C4System.Instance.CodeItemManager.RemoveCodeItem(item);
						}
						else
						{
							C4System.Instance.CodeItemManager.RemoveCodeItem(item);
						}
					}
				}
			}
		}

        /// <summary>
        /// Updates the model and the node text for a changed item, and marshals to the UI thread
        /// the same way as the added handler.
        /// </summary>
        private void OnCodeItemCommandUpdated(int eventSourceID, int eventID, int codeItemID, 
												int codeItemDeviceId, int codeItemCreatorId, 
												string description, string cmdCond)
		{
			if (CodeItem != null)
			{
				if (this.InvokeRequired)
				{
					object[] eventArgs = new object[] {eventSourceID, eventID, codeItemID,
														  codeItemDeviceId, codeItemCreatorId,
														  description, cmdCond};
					BeginInvoke(new CodeItemCommandUpdatedEventHandler(OnCodeItemCommandUpdated), eventArgs);
					return;
				}

				if ((eventSourceID == CodeItem.EventSource) &&
					(eventID == CodeItem.EventID))
				{
					// This parent may be dynamic.. Look up in our hash table..
					TreeNode node = items_[codeItemID] as TreeNode;
					if (node != null)
					{
						// Let's figure out if it's a child or a parent..
						CodeItem parent = node.Tag as CodeItem;
						if (parent != null)
						{
							// The ID maps to an operator node when the update is for the
							// conditional sharing it. For [Or, C1], updating C1 finds the Or node,
							// updates C1 at index+1 and sets the text to "Or  new text".
							if (parent.IsOperator)
							{
								// The conditional following the operator shares its node..
								if (codeItem_.ExpressionCodeItems != null)
								{
									int indexOf = codeItem_.ExpressionCodeItems.IndexOf(parent);
									if (indexOf < (codeItem_.ExpressionCodeItems.Count - 1))
									{
										CodeItem conditional = codeItem_.ExpressionCodeItems[indexOf + 1] as CodeItem;
										if ((conditional != null) && conditional.IsConditional)
										{
											conditional.SetDescription(description);
											conditional.SetXmlData(cmdCond);
											conditional.SetDeviceID(codeItemDeviceId);
											conditional.SetCreatorID(codeItemCreatorId);
											string conditionalDesc = C4System.Instance.ItemManager.ReplaceText(conditional.DeviceID, CodeItemCommon.processCodeItemDescription(conditional.Description.Replace("\n", " ")));
											node.Text = String.Format("{0}  {1}", parent.Description, conditionalDesc);
										}
									}
								}
							}
							else
							{
								parent.SetDescription(description);
								parent.SetXmlData(cmdCond);
								parent.SetDeviceID(codeItemDeviceId);
								parent.SetCreatorID(codeItemCreatorId);
								// Library items turn fuchsia and all others black, and both the
								// node and the item's brush are updated so DrawNode matches.
								if (parent.Creator == (int)CodeItemCreator.Library)
								{
									node.ForeColor = System.Drawing.Color.Fuchsia;
									parent.ItemColor = System.Drawing.Brushes.Fuchsia;
								}
								else
								{
									node.ForeColor = System.Drawing.Color.Black;
									parent.ItemColor = System.Drawing.Brushes.Black;
								}
                                node.Text = C4System.Instance.ItemManager.ReplaceText(codeItemDeviceId, CodeItemCommon.processCodeItemDescription(parent.Description.Replace("\n", " ")));
 							}
						}
					}
				}
			}
		}

		/// <summary>
		/// An ID of zero clears the whole tree, root included. Any other ID removes its node, which
		/// for a conditional is the operator node it shares.
		/// </summary>
		private void OnCodeItemRemoved(int eventSourceID, int eventID, int codeItemID)
		{
			if (CodeItem != null)
			{
				if (this.InvokeRequired)
				{
					object[] eventArgs = new object[]{eventSourceID, eventID, codeItemID};
					BeginInvoke(new CodeItemRemovedEventHandler(OnCodeItemRemoved), eventArgs);
					return;
				}

				if ((eventSourceID == CodeItem.EventSource) &&
					(eventID == CodeItem.EventID))
				{
					if (codeItemID == 0)
					{
						// Clear the nodes..
						this.expressionTreeView_.BeginUpdate();
                        // RemoveNode detaches the first root each time, so this loop ends once the
                        // collection is empty.
                        while (expressionTreeView_.Nodes.Count > 0)
                        {
                            RemoveNode(expressionTreeView_.Nodes[0]);
                        }
						this.expressionTreeView_.EndUpdate();
					}
					else
					{
						// This parent may be dynamic.. Look up in our hash table..
						TreeNode node = items_[codeItemID] as TreeNode;
						if (node != null)
						{
							this.expressionTreeView_.BeginUpdate();
							RemoveNode(node);
							this.expressionTreeView_.EndUpdate();
						}
					}

					UpdateButtonStates();
				}
			}
		}

		/// <summary>
		/// Children are removed first, depth first. Each tagged node's ID leaves items_ and the
		/// owner's expression list, so the tree and the model stay in step.
		/// </summary>
		private void RemoveNode(TreeNode node)
		{
			// Check for children..  Recursively call this for children..
			while (node.FirstNode != null)
			{
				RemoveNode(node.FirstNode);
			}

			// Remove the ref and remove the node..
            CodeItem item = node.Tag as CodeItem;
            if (item != null)
            {
                items_.Remove(item.ID);
            }

            if (codeItem_.ExpressionCodeItems != null)
            {
                CodeItem codeItemFound = null;
                foreach (CodeItem c in codeItem_.ExpressionCodeItems)
                {
                    if (c.ID == item.ID)
                    {
                        codeItemFound = c;
                        break;
                    }
                }

                if (codeItemFound != null)
                {
                    // Remove the "All of these.." part too..
                    int indexOf = codeItem_.ExpressionCodeItems.IndexOf(codeItemFound);
                    // An operator that is not last takes the conditional right after it. For [Or,
                    // C1, And, C2], removing And at index 2 removes C2 at index 3 first, then And.
                    if ((indexOf < (codeItem_.ExpressionCodeItems.Count - 1)) && 
                        (codeItemFound.IsOperator))
                    {
                        codeItem_.ExpressionCodeItems.RemoveAt(indexOf + 1);
                    }

                    // The root's own ID is not in its expression list, so removing the root leaves
                    // the list unchanged.
                    codeItem_.ExpressionCodeItems.Remove(codeItemFound);
                }
            }

			node.Remove();
		}
		#endregion

        /// <summary>
        /// Carries the AND/OR/NONE button flags computed by UpdateButtonStates after each tree
        /// change.
        /// </summary>
        public event ExpressionBuilderOperatorTypeChangedHandler ExpressionBuilderOperatorTypeChanged;
    }
//-------------------------------------------------------------------------------
}
