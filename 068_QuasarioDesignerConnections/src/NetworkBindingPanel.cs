// The panel of the IP network's bindings, identified or not, with identify and disconnect.
using System;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;
using Binding = Quasario.Client.Binding;

namespace Quasario.Designer.Connections
{
	/// <summary>
	/// Lists the project's network bindings other than Zigbee and Z-Wave (those have their own
	/// panels): device, room, connection and address. Identify steps through them with
	/// IdentifyForm; Disconnect takes the selected binding's address away on the Director. The
	/// list follows the Director's changes only while the panel is active.
	/// </summary>
	public class NetworkBindingPanel : UserControl
	{
		private GradientPanel m_headerPanel;
		private ListView m_listView;
		private Button m_identifyButton;
		private Button m_disconnectButton;
		private bool m_active;

		public NetworkBindingPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The binding of the selected row, or null.
		/// </summary>
		internal NetworkBinding SelectedBinding
		{
			get
			{
				return m_listView.SelectedItems.Count > 0 ? m_listView.SelectedItems[0].Tag as NetworkBinding : null;
			}
		}

		internal bool NextAvailable()
		{
			return m_listView.SelectedIndices.Count > 0 && m_listView.SelectedIndices[0] < m_listView.Items.Count - 1;
		}

		internal bool PreviousAvailable()
		{
			return m_listView.SelectedIndices.Count > 0 && m_listView.SelectedIndices[0] > 0;
		}

		internal void AdvanceNext()
		{
			if (NextAvailable())
				Select(m_listView.SelectedIndices[0] + 1);
		}

		internal void AdvancePrevious()
		{
			if (PreviousAvailable())
				Select(m_listView.SelectedIndices[0] - 1);
		}

		/// <summary>
		/// Called when the panel is shown in the view: fills the list again.
		/// </summary>
		internal void UpdatePanelSettings()
		{
			RefreshList();
		}

		/// <summary>
		/// The panel is shown: it follows the Director's binding and item changes.
		/// </summary>
		internal void Activate()
		{
			if (m_active)
				return;
			m_active = true;
			C4System.Instance.NetworkBindingChanged += OnNetworkBindingChanged;
			C4System.Instance.BindingsUpdated += OnBindingsUpdated;
			C4System.Instance.ItemChanged += OnItemChanged;
			C4System.Instance.ItemRemoved += OnItemChanged;
			RefreshList();
		}

		internal void Deactivate()
		{
			if (!m_active)
				return;
			m_active = false;
			C4System.Instance.NetworkBindingChanged -= OnNetworkBindingChanged;
			C4System.Instance.BindingsUpdated -= OnBindingsUpdated;
			C4System.Instance.ItemChanged -= OnItemChanged;
			C4System.Instance.ItemRemoved -= OnItemChanged;
		}

		private void Select(int index)
		{
			m_listView.SelectedItems.Clear();
			m_listView.Items[index].Selected = true;
			m_listView.Items[index].EnsureVisible();
		}

		private static bool ShownHere(NetworkBinding binding)
		{
			return binding.AddressType != AddressType.ZigBee && binding.AddressType != AddressType.ADDR_ZIGBEE_16 && binding.AddressType != AddressType.Zwave;
		}

		/// <summary>
		/// Fills the list from the binding manager, keeping the selected binding selected.
		/// </summary>
		private void RefreshList()
		{
			NetworkBinding selected = SelectedBinding;
			m_listView.BeginUpdate();
			m_listView.Items.Clear();
			foreach (NetworkBinding binding in C4System.Instance.BindingManager.GetNetworkBindings(AddressType.Unknown))
			{
				if (binding.Device == null || binding.Hidden || !ShownHere(binding))
					continue;
				ListViewItem item = new ListViewItem(new string[] {
					binding.Device.Name,
					binding.Device.Parent != null ? binding.Device.Parent.Name : "",
					binding.Name,
					binding.Address });
				item.Tag = binding;
				m_listView.Items.Add(item);
				if (selected != null && selected.DeviceID == binding.DeviceID && selected.BindingId == binding.BindingId)
					item.Selected = true;
			}
			m_listView.EndUpdate();
			UpdateButtons();
		}

		private void UpdateButtons()
		{
			NetworkBinding binding = SelectedBinding;
			m_identifyButton.Enabled = binding != null;
			m_disconnectButton.Enabled = binding != null && !string.IsNullOrEmpty(binding.Address);
		}

		private void OnNetworkBindingChanged(NetworkBinding binding)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new NetworkBindingChangedEventHandler(OnNetworkBindingChanged), binding);
				return;
			}
			foreach (ListViewItem item in m_listView.Items)
			{
				NetworkBinding shown = (NetworkBinding)item.Tag;
				if (shown.DeviceID == binding.DeviceID && shown.BindingId == binding.BindingId)
				{
					item.Tag = binding.Device != null ? binding : shown;
					item.SubItems[3].Text = binding.Address;
				}
			}
			UpdateButtons();
		}

		private void OnBindingsUpdated(Binding[] bindings)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new BindingsUpdatedEventHandler(OnBindingsUpdated), new object[] { bindings });
				return;
			}
			RefreshList();
		}

		private void OnItemChanged(SystemItem item)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Action<SystemItem>(OnItemChanged), item);
				return;
			}
			RefreshList();
		}

		private void OnIdentifyClick(object sender, EventArgs e)
		{
			if (SelectedBinding == null)
				return;
			using (IdentifyForm form = new IdentifyForm(this))
			{
				form.ShowDialog(this);
			}
		}

		private void OnDisconnectClick(object sender, EventArgs e)
		{
			NetworkBinding binding = SelectedBinding;
			if (binding == null || string.IsNullOrEmpty(binding.Address))
				return;
			if (DialogResult.Yes == MessageBox.Show(this, String.Format("Are you sure you want to disconnect {0}?", binding.Device.Name), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
			{
				C4System.Instance.BindingManager.RemoveNetworkBinding(binding.DeviceID, binding.BindingId);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Deactivate();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			m_headerPanel = new GradientPanel();
			m_listView = new ListView();
			m_identifyButton = new Button();
			m_disconnectButton = new Button();
			SuspendLayout();
			// 
			// m_headerPanel
			// 
			m_headerPanel.Dock = DockStyle.Top;
			m_headerPanel.Height = 30;
			m_headerPanel.Controls.Add(m_disconnectButton);
			m_headerPanel.Controls.Add(m_identifyButton);
			// 
			// m_identifyButton
			// 
			m_identifyButton.Text = "Identify...";
			m_identifyButton.Location = new System.Drawing.Point(4, 3);
			m_identifyButton.Size = new System.Drawing.Size(90, 24);
			m_identifyButton.Click += OnIdentifyClick;
			// 
			// m_disconnectButton
			// 
			m_disconnectButton.Text = "Disconnect";
			m_disconnectButton.Location = new System.Drawing.Point(98, 3);
			m_disconnectButton.Size = new System.Drawing.Size(90, 24);
			m_disconnectButton.Click += OnDisconnectClick;
			// 
			// m_listView
			// 
			m_listView.Dock = DockStyle.Fill;
			m_listView.View = View.Details;
			m_listView.FullRowSelect = true;
			m_listView.HideSelection = false;
			m_listView.MultiSelect = false;
			m_listView.Columns.Add("Device", 180);
			m_listView.Columns.Add("Room", 140);
			m_listView.Columns.Add("Connection", 160);
			m_listView.Columns.Add("Address", 160);
			m_listView.SelectedIndexChanged += (s, e) => UpdateButtons();
			m_listView.DoubleClick += OnIdentifyClick;
			// 
			// NetworkBindingPanel
			// 
			Controls.Add(m_listView);
			Controls.Add(m_headerPanel);
			Name = "NetworkBindingPanel";
			Size = new System.Drawing.Size(640, 400);
			ResumeLayout(false);
		}
	}
}
