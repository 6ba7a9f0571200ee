/*
 * A report picker: a tree on the left lists the report kinds, and selecting a node swaps the
 * matching prebuilt properties control into the right-hand panel. Each control is built once in
 * the constructor and reused. Upgrade-report PDFs in the default reports folder are listed under
 * the upgrade node, read once at construction and then kept in step by a file watcher whose events
 * are re-posted to the UI thread. On Shown, the form selects either the first node or the upgrade
 * report named by DefaultReport. Slot wraps a Module for one panel position, and SlotIdComparer
 * orders slots by module id.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quasario.Client.Settings;
using Quasario.Client;
using IO = System.IO;

namespace Quasario.Reports
{
	public partial class ReportsMainForm : SizeManagedForm
	{
		/// <summary>
		/// Each properties control is created once and reused; selecting a node only re-parents it
		/// into Panel2, so its state survives switching between reports.
		/// </summary>
		SystemReportPropertiesControl systemReportPropertiesControl_ = null;
		LoadSchedulePropertiesControl loadSchedulePropertiesControl_ = null;
		PanelReportPropertiesControl panelPropertiesControl_ = null;
		ModuleReportPropertiesControl modulePropertiesControl_ = null;
		KeypadPropertiesControl keypadPropertiesControl_ = null;
		KeypadEngravingOrderPropertiesControl orderingPropertiesControl_ = null;
		UpgradeReportControl upgradeReportControl_ = null;
		/// <summary>
		/// Removed from file names to form node text, e.g. "Upgrade_Kitchen.pdf" is shown as
		/// "Kitchen"; Replace removes every occurrence, not only a leading one.
		/// </summary>
		const string m_filenamebase = "Upgrade_";
		const string m_filenamefilter = "Upgrade_*.pdf";
		/// <summary>
		/// The filter, handlers and notify filter are set in the constructor; events start only
		/// when LoadUpdateReports enables raising.
		/// </summary>
		private IO.FileSystemWatcher watcher = new IO.FileSystemWatcher(FileManager.DefaultReportsLocation);

		/// <summary>
		/// Node text of an upgrade report to select when the form is shown; empty means the first
		/// root node. It must be set before Shown fires to take effect.
		/// </summary>
		private string m_defaultReport = string.Empty;
		public string DefaultReport { get { return m_defaultReport; } set { m_defaultReport = value; } }

		public ReportsMainForm()
		{
			// Must run first, because it creates the tree and its "upgradereports" node, which the
			// code below looks up by name.
			InitializeComponent();

			// Initialize Project Reports Pages
			//=================================

			//
			// System Report Page
			//
			systemReportPropertiesControl_ = new SystemReportPropertiesControl();
			loadSchedulePropertiesControl_ = new LoadSchedulePropertiesControl();

			//
			// Panel Specific Shop Forms 
			//
			panelPropertiesControl_ = new PanelReportPropertiesControl();
			modulePropertiesControl_ = new ModuleReportPropertiesControl();

			//
			// Keypad Engravings
			//
			keypadPropertiesControl_ = new KeypadPropertiesControl();
			orderingPropertiesControl_ = new KeypadEngravingOrderPropertiesControl();

			// Update Fw Reports
			upgradeReportControl_ = new UpgradeReportControl(null);

			// The check only warns; construction continues whether or not a controller is
			// connected.
			if (!C4System.Instance.Connected)
			{
				MessageBox.Show("You must first connect to a Quasario Controller", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}

			watcher.Created += Watcher_Created;
			watcher.Deleted += Watcher_Deleted;
			watcher.Renamed += Watcher_Renamed;
			// Only names matching Upgrade_*.pdf pass, and only name changes (create, delete,
			// rename) raise events, not content writes.
			watcher.Filter = m_filenamefilter;
			watcher.NotifyFilter = IO.NotifyFilters.FileName | IO.NotifyFilters.DirectoryName;

			// Lists existing reports first and only then enables the watcher.
			LoadUpdateReports();
		}

		private void Watcher_Renamed(object sender, IO.RenamedEventArgs e)
		{
			// Watcher events arrive on a worker thread; BeginInvoke re-posts the call to the UI
			// thread without blocking, and the return keeps the tree from being touched
			// off-thread.
			if (InvokeRequired)
			{
				BeginInvoke(new IO.RenamedEventHandler(Watcher_Renamed), new object[] { sender, e });
				return;
			}

			treeView1.BeginUpdate();
			foreach (TreeNode node in treeView1.Nodes["upgradereports"].Nodes)
			{
				// Nodes are matched by display text, not by Tag path: an old name of
				// "Upgrade_A.pdf" maps to "A", and the first node with that text gets the new text
				// and the new full path.
				if (node.Text.Equals(IO.Path.GetFileNameWithoutExtension(e.OldName).Replace(m_filenamebase, "")))
				{
					node.Text = IO.Path.GetFileNameWithoutExtension(e.Name).Replace(m_filenamebase, "");
					node.Tag = e.FullPath;
					break;
				}
			}
			treeView1.EndUpdate();
		}

		private void Watcher_Deleted(object sender, IO.FileSystemEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new IO.FileSystemEventHandler(Watcher_Deleted), new object[] { sender, e });
				return;
			}

			treeView1.BeginUpdate();
			foreach (TreeNode node in treeView1.Nodes["upgradereports"].Nodes)
			{
				// Matches by the same stripped text as Watcher_Renamed; only the first match is
				// acted on.
				if (node.Text.Equals(IO.Path.GetFileNameWithoutExtension(e.Name).Replace(m_filenamebase, "")))
				{
					treeView1.Nodes.Remove(node);
					break;
				}
			}
			treeView1.EndUpdate();
		}

		private void Watcher_Created(object sender, IO.FileSystemEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new IO.FileSystemEventHandler(Watcher_Created), new object[] { sender, e });
				return;
			}

			treeView1.BeginUpdate();
			// Text uses the same rule as the loader; Tag keeps the full path, which
			// treeView1_AfterSelect passes to the upgrade control.
			TreeNode node = new TreeNode(IO.Path.GetFileNameWithoutExtension(e.Name).Replace(m_filenamebase, ""));
			node.Tag = e.FullPath;
			// An ArgumentException from the add is swallowed, and that file gets no node.
			try
			{
				treeView1.Nodes["upgradereports"].Nodes.Add(node);
			}
			catch (ArgumentException)
			{
			}
			treeView1.EndUpdate();
		}

		private void ReportsForm_Load(object sender, EventArgs e)
		{
			System.Diagnostics.FileVersionInfo fi = System.Diagnostics.FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
			// Only the major, minor and build parts of the executable's product version appear in
			// the title; the revision part is left out.
			this.Text = string.Format("Reports {0}.{1}.{2}", fi.ProductMajorPart, fi.ProductMinorPart, fi.ProductBuildPart);
		}

		void LoadUpdateReports()
		{
			// The same thread hop as the watcher handlers, so this method can also be called from
			// a worker thread.
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(LoadUpdateReports));
				return;
			}

			// Only the top level of the folder is read, which matches the watcher, since it does
			// not include subdirectories.
			string[] reports = IO.Directory.GetFiles(FileManager.DefaultReportsLocation, m_filenamefilter, IO.SearchOption.TopDirectoryOnly);
			foreach (string report in reports)
			{
				// A file whose node cannot be added is skipped, and the rest still load.
				try
				{
					treeView1.Nodes["upgradereports"].Nodes.Add(UpdateNode(report));
				}
				catch (ArgumentException)
				{
				}
			}

			treeView1.ExpandAll();
			// Selecting the first root, the System node, raises AfterSelect, which shows the
			// system report control before the form appears.
			treeView1.SelectedNode = treeView1.Nodes[0];

			watcher.EnableRaisingEvents = true;
		}

		TreeNode UpdateNode(string report)
		{
			// Text is the file name without extension and with "Upgrade_" removed, e.g.
			// "Upgrade_B.pdf" becomes "B"; Tag holds the full path.
			TreeNode node = new TreeNode(IO.Path.GetFileNameWithoutExtension(report).Replace(m_filenamebase, "")) { Tag= report };
			return node;
		}

		private void ReportsMainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Stops the watcher and detaches every handler, so later file changes no longer post
			// work to this form.
			watcher.EnableRaisingEvents = false;
			watcher.Created -= Watcher_Created;
			watcher.Deleted -= Watcher_Deleted;
			watcher.Renamed -= Watcher_Renamed;
		}

		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeNode selectedNode = treeView1.SelectedNode;
			//Don't do anything if no node is selected
			if (selectedNode == null) return;

			// Root nodes without a Tag are group headings. Selecting one moves the selection to
			// its first child, which raises AfterSelect again for that child. An empty group, such
			// as the upgrade node when no PDFs exist, falls back to the first root.
			if (selectedNode.Level.Equals(0) && selectedNode.Tag == null)
			{
				// make the select node the next highest node in the tree view and present that form instead
				if (selectedNode.Nodes.Count > 0)
				{
					treeView1.SelectedNode = selectedNode.Nodes[0];
				}
				else if (treeView1.Nodes.Count > 0)
				{
					treeView1.SelectedNode = treeView1.Nodes[0];
				}

				return;
			}

			// Panel2 is cleared and refilled while layout is suspended, so it shows at most one
			// control and lays out once at ResumeLayout.
			splitContainer1.Panel2.SuspendLayout();
			splitContainer1.Panel2.Controls.Clear();

			// Dispatch uses the node Name set in the designer, so renaming a node there must be
			// matched here.
			if (selectedNode.Name.Equals("SystemNode"))
			{
				splitContainer1.Panel2.Controls.Add(systemReportPropertiesControl_);
			}
			else if(selectedNode.Name.Equals("PanelReportNode"))
			{
				splitContainer1.Panel2.Controls.Add(panelPropertiesControl_);
			}
			else if (selectedNode.Name.Equals("LoadScheduleNode"))
			{
				splitContainer1.Panel2.Controls.Add(loadSchedulePropertiesControl_);
			}
			else if (selectedNode.Name.Equals("ModuleReportNode"))
			{
				splitContainer1.Panel2.Controls.Add(modulePropertiesControl_);
			}
			else if (selectedNode.Name.Equals("KeypadEngravingNode"))
			{
				splitContainer1.Panel2.Controls.Add(keypadPropertiesControl_);
			}
			else if (selectedNode.Name.Equals("ExportEngravingOrderNode"))
			{
				splitContainer1.Panel2.Controls.Add(orderingPropertiesControl_);
			}
			else if (selectedNode.Parent.Name.Equals("upgradereports"))
			{
				splitContainer1.Panel2.Controls.Add(upgradeReportControl_);
				upgradeReportControl_.ReportFile = selectedNode.Tag as string;
			}

			// Docks the added control to fill the panel; if no name matched, the panel stays
			// empty.
			if (splitContainer1.Panel2.Controls.Count > 0)
			{
				splitContainer1.Panel2.Controls[0].Dock = DockStyle.Fill;
			}
			splitContainer1.Panel2.ResumeLayout(true);
		}

		private void ReportsMainForm_Shown(object sender, EventArgs e)
		{
			Activate();

			// select the the first report we need
			if(string.IsNullOrEmpty(m_defaultReport))
			{
				// With no default report requested, the first root is selected.
				treeView1.SelectedNode = treeView1.Nodes[0];
				return;
			}

			// find our report and select it
			foreach (TreeNode node in treeView1.Nodes["upgradereports"].Nodes)
			{
				if (node.Text.Equals(m_defaultReport))
				{
					// Focuses the tree so the selected node shows as highlighted, then scrolls it
					// into view.
					treeView1.Select();
					treeView1.SelectedNode = node;
					node.EnsureVisible();
					break;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The ordering control is disposed here explicitly, whether disposing is true or
			// false.
			orderingPropertiesControl_.Dispose();
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// One position in a panel. Every module-facing property reads and writes through module_, so
	/// slots built over the same Module share that data.
	/// </summary>
	class Slot
	{
		int panelId_;
		int slotNumber_;
		string position_;
		Module module_;

		/// <summary>
		/// Builds a new Module for the given id; panel id, slot number and position keep their
		/// defaults of 0, 0 and null.
		/// </summary>
		public Slot(int id)
		{
			module_ = new Module(id);
		}

		public Slot(Module module)
		{
			panelId_ = 0;
			SlotNumber = 0;
			module_ = module;
		}

		/// <summary>
		/// Scans the provider's consumers for a binding bound under bindingClass and takes its
		/// device as the module; if several match, the last one wins.
		/// </summary>
		public Slot(int panelId, Client.Binding panelBinding, string bindingClass)
		{
			panelId_ = panelId;

			ProviderBinding provider = panelBinding as ProviderBinding;
			if (provider != null && provider.Consumers != null)
			{
				foreach (BoundBinding binding in provider.Consumers)
				{
					foreach (string boundClass in binding.BoundClasses)
					{
						if (boundClass == bindingClass)
						{
							module_ = new Module(binding.Device as Device);
						}
					}
				}
			}

			// The binding id encodes position by hundreds and slot by remainder plus one: 104
			// gives slot 5 at "A&B", 200 gives slot 1 at "A", and 317 gives slot 18 at "B". Ids
			// outside 100–399 leave slot 0 and no position.
			if (panelBinding.ID >= 100 && panelBinding.ID < 200)
			{
				slotNumber_ = (panelBinding.ID % 100) + 1;
				position_ = "A&B";
			}
			else if (panelBinding.ID >= 200 && panelBinding.ID < 300)
			{
				slotNumber_ = (panelBinding.ID % 200) + 1;
				position_ = "A";
			}
			else if (panelBinding.ID >= 300 && panelBinding.ID < 400)
			{
				slotNumber_ = (panelBinding.ID % 300) + 1;
				position_ = "B";
			}
		}

		public int PanelId
		{
			get { return panelId_; }
			set { panelId_ = value; }
		}

		public int SlotNumber
		{
			get { return slotNumber_; }
			set { slotNumber_ = value; }
		}

		public string Position
		{
			get { return position_; }
			set { position_ = value; }
		}

		/// <summary>
		/// From here on, properties only forward to the wrapped Module.
		/// </summary>
		public int ModuleId
		{
			get { return module_.ModuleId; }
			set { module_.ModuleId = value; }
		}

		public string ModuleName
		{
			get { return module_.ModuleName; }
		}

		public string ModuleType
		{
			get { return module_.ModuleType; }
			set
			{
				module_.ModuleType = value;
			}
		}

		public string ModuleDescription
		{
			get { return module_.ModuleDescription; }
			set
			{
				module_.ModuleDescription = value;
			}
		}

		public string ModuleLocation
		{
			get { return module_.ModuleLocation; }
			set
			{
				module_.ModuleLocation = value;
			}
		}

		public string TerminalBlock
		{
			get { return module_.TerminalBlock; }
			set
			{
				module_.TerminalBlock = value;
			}
		}

		public bool DimmingModule
		{
			get { return module_.DimmingModule; }
			set
			{
				module_.DimmingModule = value;
			}
		}

		public string AuxOverrideLoc
		{
			get { return module_.AuxOverrideLoc; }
			set
			{
				module_.AuxOverrideLoc = value;
			}
		}

		public int NumCircuits
		{
			get { return module_.NumCircuits; }
			set
			{
				module_.NumCircuits = value;
			}
		}

		public int Voltage
		{
			get { return module_.Voltage; }
			set
			{
				module_.Voltage = value;
			}
		}

		public int AmpsCircuit1
		{
			get { return module_.AmpsCircuit1; }
			set
			{
				module_.AmpsCircuit1 = value;
			}
		}

		public bool ArcFaultCircuit1
		{
			get { return module_.ArcFaultCircuit1; }
			set
			{
				module_.ArcFaultCircuit1 = value;
			}
		}

		public string LineInText1
		{
			get { return module_.LineInText1; }
			set
			{
				module_.LineInText1 = value;
			}
		}

		public string LineInText2
		{
			get { return module_.LineInText2; }
			set
			{
				module_.LineInText2 = value;
			}
		}

		public string LineInText3
		{
			get { return module_.LineInText3; }
			set
			{
				module_.LineInText3 = value;
			}
		}

		public string LineInText4
		{
			get { return module_.LineInText4; }
			set
			{
				module_.LineInText4 = value;
			}
		}

		public int AmpsCircuit2
		{
			get { return module_.AmpsCircuit2; }
			set
			{
				module_.AmpsCircuit2 = value;
			}
		}

		public bool ArcFaultCircuit2
		{
			get { return module_.ArcFaultCircuit2; }
			set
			{
				module_.ArcFaultCircuit2 = value;
			}
		}

		public int AmpsCircuit3
		{
			get { return module_.AmpsCircuit3; }
			set
			{
				module_.AmpsCircuit3 = value;
			}
		}

		public int AmpsCircuit4
		{
			get { return module_.AmpsCircuit4; }
			set
			{
				module_.AmpsCircuit4 = value;
			}
		}

		public List<Load> Loads
		{
			get { return module_.Loads; }
			set
			{
				module_.Loads = value;
			}
		}
	}

	class SlotIdComparer : IComparer<Slot>
	{
		/// <summary>
		/// Sorts slots by ascending ModuleId; e.g. ids 7 and 3 give 4, so the slot with id 3 comes
		/// first.
		/// </summary>
		public int Compare(Slot slot1, Slot slot2)
		{
			return slot1.ModuleId - slot2.ModuleId;
		}
	}
}
