/*
 * A WinForms tree shows a folder/driver hierarchy of ItemData objects and lets the user add,
 * delete, reorder and restore entries, or pass a driver to DesignView by double-click, Enter or
 * drag. The constructor sets up the image list, fills the tree from a root folder and subscribes
 * to C4System's internal messages, which Dispose unsubscribes again. Every node keeps its ItemData
 * in Tag, and image index 0 is reserved for the folder bitmap. AddDriver merges config entries
 * into category folder, proxy and device nodes, reusing nodes it finds by name or config path. A
 * shared flag lets a double-click on a driver suppress the expand or collapse the base control
 * would do.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using System.IO;
using Quasario.Client;
using Quasario.Designer.Controls;
using System.Collections.Generic;

namespace Quasario.Designer.Design
{
	public class ItemDataTree : TreeView
	{
		/// <summary>
		/// Shared with the TreeView as its ImageList; RebuildTree clears it and puts the folder
		/// bitmap at index 0, and every non-folder node appends its own image, so entries
		/// accumulate until the next rebuild.
		/// </summary>
		private System.Windows.Forms.ImageList m_images;
		private System.ComponentModel.Container components = null;

		const int ImageSize = 16;

		private ContextMenu		m_contextMenu;

		private MenuItem		m_addDriverMenu;
		private MenuItem		m_deleteMenu;
		private MenuItem		m_upMenu;
		private MenuItem		m_downMenu;
		private MenuItem		m_restoreMenu;

		/// <summary>
		/// When devices is false no context menu is built, m_contextMenu stays null and OnMouseUp
		/// then shows nothing.
		/// </summary>
		public ItemDataTree( ItemData data, bool devices )
		{
            InitializeComponent();

			m_images = new System.Windows.Forms.ImageList();
			m_images.ImageSize = new Size( ImageSize, ImageSize );
			// Must be assigned before RebuildTree, which clears and fills ImageList.Images.
			ImageList = m_images;

			RebuildTree( data );

			// The matching unsubscription is in Dispose; without it the singleton would keep this
			// control alive.
			C4System.Instance.InternalMessage += new InternalMessageEventHandler( OnInternalMessage );

			if ( devices )
			{
				m_contextMenu = new ContextMenu();
				m_addDriverMenu = new MenuItem( "Add &Driver", new EventHandler(OnClickAddDriver) );
				m_deleteMenu = new MenuItem( "&Delete", new EventHandler(OnClickDelete) );
				m_upMenu = new MenuItem( "Move &Up", new EventHandler(OnClickMoveUp) );
				m_downMenu = new MenuItem( "Move &Down", new EventHandler(OnClickMoveDown) );
				m_restoreMenu = new MenuItem( "&Restore Default List", new EventHandler(OnClickRestore) );

				m_contextMenu.MenuItems.AddRange( new MenuItem[]{m_addDriverMenu, m_deleteMenu, new MenuItem("-"), m_upMenu, m_downMenu, new MenuItem("-"),  m_restoreMenu} );
			}
		}

		/// <summary>
		/// The root itself gets no node: only its children become top-level nodes, so a non-folder
		/// root leaves the tree empty.
		/// </summary>
		private void RebuildTree( ItemData data )
		{
			BeginUpdate();

			Nodes.Clear();
			ImageList.Images.Clear();

			System.IO.Stream smallStream = GetType().Assembly.GetManifestResourceStream( "Quasario.Designer.Design.res.closefolder.bmp" );
			// White pixels in the bitmap are treated as transparent; this image must be added
			// first so that index 0 means folder.
			ImageList.Images.Add( new Bitmap( smallStream ), Color.White );

			ItemFolder folder = data as ItemFolder;
			if ( folder != null )
			{
				foreach ( ItemData subData in folder.Children )
				{
					BuildTree( subData, Nodes );
				}
			}

			// Selects the first node; when the root has no named children, Nodes is empty and nothing is selected.
			if ( Nodes.Count > 0 )
				SelectedNode = Nodes[0];

			EndUpdate();
		}

		/// <summary>
		/// Items whose Name is null are skipped together with their whole subtree; proxies nest
		/// their devices beneath them, and folders recurse and are expanded.
		/// </summary>
		private void BuildTree( ItemData data, TreeNodeCollection nodes )
		{
			if ( data.Name == null )
			{
				return;
			}

			TreeNode node = new TreeNode( data.Name );
			if ( data is ItemFolder )
			{
				node.ImageIndex = node.SelectedImageIndex = 0;
			}
			else
			{
				// ImageCollection.Add returns the new index, so each non-folder node gets its own
				// copy of its image, even when two nodes share one picture.
				int imageIndex = m_images.Images.Add( data.SmallImage, Color.Transparent );
				node.ImageIndex = node.SelectedImageIndex = imageIndex;
			}

			node.Tag = data;
			nodes.Add( node );

			ProxyData proxyData = data as ProxyData;
			if ( proxyData != null )
			{
				foreach ( DeviceData deviceData in proxyData.Devices )
				{
					BuildTree( deviceData, node.Nodes );
				}
			}

			ItemFolder folder = data as ItemFolder;
			if ( folder != null )
			{
				foreach ( ItemData subData in folder.Children )
				{
					BuildTree( subData, node.Nodes );
				}

				node.Expand();
			}
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				C4System.Instance.InternalMessage -= new InternalMessageEventHandler( OnInternalMessage );

				if ( components != null )
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.BorderStyle = BorderStyle.None;
			this.Dock = DockStyle.Fill;
			this.FullRowSelect = true;
			this.HotTracking = true;
			this.ItemHeight = 18;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler( this.OnMouseDown );
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
			this.AfterLabelEdit += new NodeLabelEditEventHandler(this.OnAfterLabelEdit);
			this.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnItemDrag);
		}
		#endregion

		/// <summary>
		/// Folders cannot be dragged; the payload is stored under the ItemData type key with Copy
		/// as the only allowed effect.
		/// </summary>
		private void OnItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			TreeNode node = e.Item as TreeNode;
			ItemData data = node.Tag as ItemData;
			if ( !(data is ItemFolder) )
			{
				DataObject dragData = new DataObject();
				dragData.SetData( typeof(ItemData), data );
				DoDragDrop( dragData, DragDropEffects.Copy );
			}
		}

		/// <summary>
		/// Searches only top-level nodes and returns the first folder whose name matches, or null.
		/// </summary>
		private TreeNode FindFolderNode( string name )
		{
			TreeNode folderNode = null;
			foreach ( TreeNode node in Nodes )
			{
				ItemFolder folder = node.Tag as ItemFolder;
				if ( folder != null && folder.Name == name )
				{
					folderNode = node;
					break;
				}
			}

			return folderNode;
		}

		/// <summary>
		/// Compares Tag by reference and looks only at the top level, so nested nodes are never
		/// found.
		/// </summary>
		private TreeNode FindNodeByTag( object o )
		{
			TreeNode ourNode = null;
			foreach (TreeNode node in Nodes)
			{
				if (node.Tag == o)
				{
					ourNode = node;
					break;
				}
			}

			return ourNode;
		}

		/// <summary>
		/// Only "AddToMyDrivers" carrying an ArrayList of ConfigInfo is handled; one
		/// BeginUpdate/EndUpdate pair wraps the whole batch so the tree redraws once.
		/// </summary>
		private void OnInternalMessage( string message, object state )
		{
			if ( message == "AddToMyDrivers" )
			{
				ArrayList configList = state as ArrayList;
				if ( configList != null )
				{
					Cursor.Current = Cursors.WaitCursor;
					BeginUpdate();
					foreach ( ConfigInfo info in configList )
					{
						AddDriver( info );
					}

					EndUpdate();
					Cursor.Current = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// For each category, finds or creates the top-level folder; proxy and protocol infos get a
		/// proxy node matched by ConfigFile, protocols add a device under it, and combos add a
		/// device straight under the folder. Example: a protocol with categories Lights and Audio
		/// yields a proxy node with the device in both folders, and Audio's device ends up
		/// selected.
		/// </summary>
		public void AddDriver( ConfigInfo info )
		{
			ProxyConfigInfo proxyInfo = null;
			ProtocolConfigInfo protoInfo = null;
			ComboConfigInfo comboInfo = null;

			// A ConfigInfo of any other type leaves cats empty, so nothing is added.
			List<string> cats = new List<string>();
			if ( info is ProxyConfigInfo )
			{
				proxyInfo = info as ProxyConfigInfo;
				cats = proxyInfo.Categories;
			}
			else if ( info is ProtocolConfigInfo )
			{
				protoInfo = info as ProtocolConfigInfo;
				cats = protoInfo.Categories;
				// Only the first proxy reference is used; if no proxy is found here, proxyNode
				// stays null and the protocol's device node is skipped at the check below.
				if ( protoInfo.Proxies.Count > 0 )
				{
					ProxyRef proxyRef = protoInfo.Proxies[0];
					proxyInfo = C4System.Instance.ConfigDataManager.GetProxyByFilename( proxyRef.ProxyName );
				}
			}
			else if ( info is ComboConfigInfo)
			{
				comboInfo = info as ComboConfigInfo;
				cats = comboInfo.Categories;
			}

			foreach ( string cat in cats )
			{
				TreeNode catNode = null;
				foreach ( TreeNode node in this.Nodes )
				{
					ItemFolder folder = node.Tag as ItemFolder;
					if ( folder != null && folder.Name == cat )
					{
						catNode = node;
						break;
					}
				}

				if ( catNode == null )
				{
					ItemFolder catFolder = new ItemFolder();
					catFolder.Name = cat;

					catNode = new TreeNode( catFolder.Name );
					catNode.ImageIndex = catNode.SelectedImageIndex = 0;
					catNode.Tag = catFolder;
					this.Nodes.Add( catNode );
				}

				TreeNode proxyNode = null;
				if ( proxyInfo != null )
				{
					foreach ( TreeNode node in catNode.Nodes )
					{
						ProxyData data = node.Tag as ProxyData;
						if ( data != null && data.ConfigFile == proxyInfo.Path )
						{
							proxyNode = node;
							break;
						}
					}

					if ( proxyNode == null )
					{
						ProxyData proxyData = new ProxyData();
						proxyData.ConfigFile = proxyInfo.Path;

						proxyNode = new TreeNode( proxyData.Name );
						// The node's image is loaded from the new data's SmallImagePath and
						// appended to the shared image list.
						proxyNode.ImageIndex = proxyNode.SelectedImageIndex = m_images.Images.Add( C4System.Instance.FileManager.LoadImage( proxyData.SmallImagePath, false, "" ), Color.Transparent );
						proxyNode.Tag = proxyData;
						catNode.Nodes.Add( proxyNode );
					}
				}

				TreeNode protoNode = null;
				if ( protoInfo != null && proxyNode != null )
				{
					foreach ( TreeNode node in proxyNode.Nodes )
					{
						DeviceData data = node.Tag as DeviceData;
						if ( data != null && data.ConfigFile == protoInfo.Path )
						{
							protoNode = node;
							break;
						}
					}

					if ( protoNode == null )
					{
						DeviceData deviceData = new DeviceData();
						deviceData.ConfigFile = protoInfo.Path;

						protoNode = new TreeNode( deviceData.Name );
						protoNode.ImageIndex = protoNode.SelectedImageIndex = m_images.Images.Add( C4System.Instance.FileManager.LoadImage( deviceData.SmallImagePath, false, "" ), Color.Transparent );
						protoNode.Tag = deviceData;
						proxyNode.Nodes.Add( protoNode );
					}
				}

				TreeNode comboNode = null;
				if (comboInfo != null)
				{
					foreach (TreeNode node in catNode.Nodes)
					{
						DeviceData data = node.Tag as DeviceData;
						if (data != null && data.ConfigFile == comboInfo.Path)
						{
							comboNode = node;
							break;
						}
					}

					if ( comboNode == null )
					{
						DeviceData deviceData = new DeviceData();
						deviceData.ConfigFile = comboInfo.Path;

						comboNode = new TreeNode( deviceData.Name );
						comboNode.ImageIndex = comboNode.SelectedImageIndex = m_images.Images.Add( C4System.Instance.FileManager.LoadImage( deviceData.SmallImagePath, false, "" ), Color.Transparent );
						comboNode.Tag = deviceData;
						catNode.Nodes.Add( comboNode );
					}
				}

				// For a bare proxy both are null, so the selection is cleared; with several
				// categories the last one processed wins.
				this.SelectedNode = protoNode != null ? protoNode : comboNode;
			}
		}

		private void OnClickAddDriver( object sender, EventArgs e )
		{
			ChooseDriverDialog d = new ChooseDriverDialog(null);
			if ( d.ShowDialog( this ) == DialogResult.OK )
			{
				AddDriver( d.ConfigInfo );
			}

			// Runs whether or not the user confirmed, releasing the dialog in both cases.
			d.Dispose();
		}

		private void OnClickRenameFolder( object sender, EventArgs e )
		{
			if ( SelectedNode != null && SelectedNode.Tag is ItemFolder )
			{
				// LabelEdit is switched on only for this edit; OnAfterLabelEdit turns it off
				// again, so other nodes stay read-only.
				LabelEdit = true;
				SelectedNode.BeginEdit();
			}
		}

		private void OnAfterLabelEdit( object sender, NodeLabelEditEventArgs e )
		{
			LabelEdit = false;
			ItemData data = e.Node.Tag as ItemData;
			if ( data != null )
			{
				// Writes the edited label back into the model object held by the node.
				data.Name = e.Label;
			}
		}

		/// <summary>
		/// Only the tree node is removed, together with its children; the ItemData objects are not
		/// changed here.
		/// </summary>
		private void OnClickDelete(object sender, EventArgs e)
		{
			if ( SelectedNode != null )
			{
				if ( SelectedNode.Tag is ItemFolder )
				{
					if ( DialogResult.Yes == MessageBox.Show( this, String.Format("Are you sure you want to remove the folder \"{0}\"\nand all the drivers it contains?\n\nRemoved drivers are still be available from the \"Search\" tab.", SelectedNode.Text ), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning ) )
					{
						SelectedNode.Remove();
					}
				}
				else if ( SelectedNode.Tag is ProxyData || SelectedNode.Tag is DeviceData )
				{
					if ( DialogResult.Yes == MessageBox.Show( this, String.Format("Are you sure you want to remove the driver \"{0}\"" + ( SelectedNode.Nodes.Count > 0 ? "\nand the drivers it contains?" : "" ) + "\n\nRemoved drivers are still be available from the \"Search\" tab.", SelectedNode.Text ), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning ) )
					{
						SelectedNode.Remove();
					}
				}
			}
		}

		/// <summary>
		/// prevNode sits before myNode, so its index is unchanged by the Remove. Example: A,B,C
		/// with C selected: prev B is at 1; removing C and inserting at 1 gives A,C,B.
		/// </summary>
		private void OnClickMoveUp( object sender, EventArgs e )
		{
			if ( SelectedNode != null )
			{
				var myNode = SelectedNode;
				var prevNode = myNode.PrevNode;
				var parentNode = myNode.Parent;
				if ( prevNode != null )
				{
					myNode.Remove();
					if ( parentNode == null )
					{
						Nodes.Insert( prevNode.Index, myNode );
					}
					else
					{
						parentNode.Nodes.Insert( prevNode.Index, myNode );
					}

					SelectedNode = myNode;
				}
			}
		}

		/// <summary>
		/// After the Remove, nextNode's index drops by one, so +1 lands just after it. Example:
		/// A,B,C with A selected: removing A leaves B at 0, and inserting at 1 gives B,A,C.
		/// </summary>
		private void OnClickMoveDown( object sender, EventArgs e )
		{
			if ( SelectedNode != null )
			{
				var myNode = SelectedNode;
				var nextNode = myNode.NextNode;
				var parentNode = myNode.Parent;
				if ( nextNode != null )
				{
					myNode.Remove();
					if ( parentNode == null )
					{
						Nodes.Insert( nextNode.Index + 1, myNode );
					}
					else
					{
						parentNode.Nodes.Insert( nextNode.Index + 1, myNode );
					}

					SelectedNode = myNode;
				}
			}
		}

		/// <summary>
		/// Overwrites the user's devices.xml with the copy embedded in the assembly, then reads it
		/// back and rebuilds the tree from it.
		/// </summary>
		private void OnClickRestore(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			string userDevices = Path.Combine( FileManager.AppDataPath, "devices.xml" );
			File.Delete( userDevices );
			using ( StreamReader reader = new StreamReader( GetType().Assembly.GetManifestResourceStream( "Quasario.Designer.Design.devices.xml" ) ) )
			using ( StreamWriter writer = new StreamWriter( userDevices ) )
			{
				writer.Write( reader.ReadToEnd() );
			}

			ItemData rootFolder = null;
			XmlSerializer mySerializer = new XmlSerializer( typeof( ItemFolder ) );
			using ( StreamReader streamReader = new StreamReader( userDevices ) )
			{
				rootFolder = ( ItemFolder )mySerializer.Deserialize( streamReader );
			}

			if ( rootFolder != null )
				RebuildTree( rootFolder );

			Cursor.Current = Cursors.Default;
		}

		private void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Right-clicking a node selects it and enables every item; on empty space only Add
			// Driver stays enabled.
			if ( e.Button == MouseButtons.Right && m_contextMenu != null )
			{
				Point p = new Point( e.X, e.Y );
				TreeNode node = GetNodeAt( p );
				if ( node != null )
				{
					this.SelectedNode = node;
					m_addDriverMenu.Enabled = true;
					m_deleteMenu.Enabled = true;
					m_upMenu.Enabled = true;
					m_downMenu.Enabled = true;
				}
				else
				{
					m_addDriverMenu.Enabled = true;
					m_deleteMenu.Enabled = false;
					m_upMenu.Enabled = false;
					m_downMenu.Enabled = false;
				}

				m_contextMenu.Show( this, p );
			}
		}

		/// <summary>
		/// Set by a double-click on a driver and honoured once: either override clears it after any
		/// single expand or collapse attempt.
		/// </summary>
		private bool m_cancelExpandCollapse = false;
		protected override void OnBeforeExpand( TreeViewCancelEventArgs e )
		{
			if ( m_cancelExpandCollapse == true )
			{
				e.Cancel = true;
			}
			else
			{
				base.OnBeforeExpand( e );
			}

			m_cancelExpandCollapse = false;
		}

		protected override void OnBeforeCollapse( TreeViewCancelEventArgs e )
		{
			if ( m_cancelExpandCollapse == true )
			{
				e.Cancel = true;
			}
			else
			{
				base.OnBeforeCollapse( e );
			}

			m_cancelExpandCollapse = false;
		}

		protected override void OnKeyPress( KeyPressEventArgs e )
		{
			if ( e.KeyChar == '\r' )
			{
				if ( SelectedNode != null )
				{
					ItemData data = SelectedNode.Tag as ItemData;
					if ( !( data is ItemFolder ) )
					{
						// Queued with BeginInvoke, as the double-click path does; Handled keeps
						// Enter from reaching the base handling.
						BeginInvoke( new AddItemInvoker( DesignView.Instance.AddItem ), new object[] { data } );
					}
				}
				e.Handled = true;
			}
			else
			{
				base.OnKeyPress( e );
			}
		}

		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			// Cleared on every press so that a flag left by an earlier double-click cannot block a
			// later expand.
			m_cancelExpandCollapse = false;
			if ( e.Button == MouseButtons.Left && e.Clicks == 2 )
			{
				TreeNode node = GetNodeAt( e.X, e.Y );
				if ( node != null )
				{
					this.SelectedNode = node;

					ItemData data = node.Tag as ItemData;
					if ( !( data is ItemFolder ) )
					{
						// Since the driver will get added to the Project Tab we need to cancel the expand/collapse that happens automatically from the base class.
						m_cancelExpandCollapse = true;
						// Have to use the Async version of the delegate because the tree does some crazy shit that leaves it in a wacky state.
						// The Async version of the delegate works better than Invoke in this case.
						BeginInvoke( new AddItemInvoker( DesignView.Instance.AddItem ), new object[] { node.Tag as ItemData } );
					}
				}
			}
		}

		/// <summary>
		/// Signature of DesignView.Instance.AddItem, used so the call can be queued through
		/// BeginInvoke.
		/// </summary>
		delegate void AddItemInvoker( ItemData data );
	}
}
