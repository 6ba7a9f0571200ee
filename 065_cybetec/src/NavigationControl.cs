/*
 * Shows the devices the agent manages over SNMP, and lets the user add, copy settings to, or
 * delete them. The agent fills the list at load and again whenever it raises OnManagedListChanged,
 * and room renames arrive through C4System's ItemChanged. Both events may fire off the UI thread,
 * so their handlers re-invoke themselves on it. Add and Copy open a ManagedDeviceForm to pick
 * devices that are not yet managed. Copy pushes one source's SNMP settings to each chosen target
 * and then restarts that target's agent or offers a controller reboot. Copy and delete are enabled
 * only for a matching selection, and each is reached through both a button and a menu item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;
using Quasario.Client;
using ItemChangedEventHandler = Quasario.Client.ItemChangedEventHandler;

namespace cybetec
{
	public class NavigationControl : UserControl
	{
		#region Variables
			//
			// Variables
			//

		private System.ComponentModel.IContainer components;
		private Quasario.Designer.Controls.GradientPanel snmpConfigurationGradientPanel_;
		private System.Windows.Forms.Panel panelButtons_;
		private System.Windows.Forms.ListView managedDeviceListView_;
		private System.Windows.Forms.ColumnHeader roomColumnHeader_;
		private System.Windows.Forms.ColumnHeader deviceColumnHeader_;
		private System.Windows.Forms.Button copyButton_;
		private System.Windows.Forms.Button deleteButton_;
		private System.Windows.Forms.Button addButton_;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip_;
		private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem_;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem_;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem_;


		private readonly Agent agent_;
		/// <summary>
		/// Index of the column last used for sorting; a second click on it flips the order instead
		/// of resetting it.
		/// </summary>
		private int sortColumn_ = 0;
		#endregion Variables

		#region Construction
			//
			// Construction
			//

		public NavigationControl(Agent agent)
		{
			InitializeComponent();
			agent_ = agent;

			// These subscriptions are removed again in Dispose; otherwise the event sources would
			// keep calling into a disposed control.
			agent_.OnManagedListChanged += new ManagedListChanged(OnManagedListChanged);
			C4System.Instance.ItemChanged += new ItemChangedEventHandler(OnItemChanged);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				agent_.OnManagedListChanged -= new ManagedListChanged(OnManagedListChanged);
				C4System.Instance.ItemChanged -= new ItemChangedEventHandler(OnItemChanged);

				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public ListView ManagedDeviceListView
		{
			get { return managedDeviceListView_; }
		}

		#endregion

		/// <summary>
		/// Turns off every action, including the list itself; EnableBase turns back on only the
		/// list and Add.
		/// </summary>
		public void DisableAll()
		{
			managedDeviceListView_.Enabled = false;
			addButton_.Enabled = false;
			copyButton_.Enabled = false;
			deleteButton_.Enabled = false;
			addToolStripMenuItem_.Enabled = false;
			copyToolStripMenuItem_.Enabled = false;
			deleteToolStripMenuItem_.Enabled = false;
		}

		/// <summary>
		/// Copy and delete are left alone here because they depend on the current selection, which
		/// the selection handler tracks.
		/// </summary>
		public void EnableBase()
		{
			managedDeviceListView_.Enabled = true;
			addButton_.Enabled = true;
			addToolStripMenuItem_.Enabled = true;
		}

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.snmpConfigurationGradientPanel_ = new Quasario.Designer.Controls.GradientPanel();
			this.panelButtons_ = new System.Windows.Forms.Panel();
			this.copyButton_ = new System.Windows.Forms.Button();
			this.deleteButton_ = new System.Windows.Forms.Button();
			this.addButton_ = new System.Windows.Forms.Button();
			this.managedDeviceListView_ = new System.Windows.Forms.ListView();
			this.roomColumnHeader_ = new System.Windows.Forms.ColumnHeader();
			this.deviceColumnHeader_ = new System.Windows.Forms.ColumnHeader();
			this.contextMenuStrip_ = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addToolStripMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
			this.copyToolStripMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem_ = new System.Windows.Forms.ToolStripMenuItem();
			this.panelButtons_.SuspendLayout();
			this.contextMenuStrip_.SuspendLayout();
			this.SuspendLayout();
			// 
			// snmpConfigurationGradientPanel_
			// 
			this.snmpConfigurationGradientPanel_.Dock = System.Windows.Forms.DockStyle.Top;
			this.snmpConfigurationGradientPanel_.HasBottomBorder = true;
			this.snmpConfigurationGradientPanel_.HasTopBorder = false;
			this.snmpConfigurationGradientPanel_.Location = new System.Drawing.Point(0, 0);
			this.snmpConfigurationGradientPanel_.Name = "snmpConfigurationGradientPanel_";
			this.snmpConfigurationGradientPanel_.PanelType = Quasario.Designer.Controls.GradientPanelType.DoubleStroke;
			this.snmpConfigurationGradientPanel_.Size = new System.Drawing.Size(240, 23);
			this.snmpConfigurationGradientPanel_.TabIndex = 2;
			this.snmpConfigurationGradientPanel_.Text = "Managed SNMP Devices";
			// 
			// panelButtons_
			// 
			this.panelButtons_.AutoSize = true;
			this.panelButtons_.Controls.Add(this.copyButton_);
			this.panelButtons_.Controls.Add(this.deleteButton_);
			this.panelButtons_.Controls.Add(this.addButton_);
			this.panelButtons_.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtons_.Location = new System.Drawing.Point(0, 23);
			this.panelButtons_.Name = "panelButtons_";
			this.panelButtons_.Size = new System.Drawing.Size(240, 29);
			this.panelButtons_.TabIndex = 3;
			// 
			// copyButton_
			// 
			this.copyButton_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.copyButton_.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.copyButton_.Location = new System.Drawing.Point(135, 5);
			this.copyButton_.Name = "copyButton_";
			this.copyButton_.Size = new System.Drawing.Size(48, 21);
			this.copyButton_.TabIndex = 9;
			this.copyButton_.Text = "Copy";
			this.copyButton_.Click += new System.EventHandler(this.copyButton__Click);
			// 
			// deleteButton_
			// 
			this.deleteButton_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.deleteButton_.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.deleteButton_.Location = new System.Drawing.Point(189, 5);
			this.deleteButton_.Name = "deleteButton_";
			this.deleteButton_.Size = new System.Drawing.Size(48, 21);
			this.deleteButton_.TabIndex = 8;
			this.deleteButton_.Text = "Delete";
			this.deleteButton_.Click += new System.EventHandler(this.deleteButton__Click);
			// 
			// addButton_
			// 
			this.addButton_.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addButton_.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.addButton_.Location = new System.Drawing.Point(81, 5);
			this.addButton_.Name = "addButton_";
			this.addButton_.Size = new System.Drawing.Size(48, 21);
			this.addButton_.TabIndex = 7;
			this.addButton_.Text = "Add...";
			this.addButton_.Click += new System.EventHandler(this.addButton__Click);
			// 
			// managedDeviceListView_
			// 
			this.managedDeviceListView_.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.managedDeviceListView_.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.managedDeviceListView_.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.roomColumnHeader_,
            this.deviceColumnHeader_});
			this.managedDeviceListView_.ContextMenuStrip = this.contextMenuStrip_;
			this.managedDeviceListView_.FullRowSelect = true;
			this.managedDeviceListView_.HideSelection = false;
			this.managedDeviceListView_.Location = new System.Drawing.Point(0, 55);
			this.managedDeviceListView_.Name = "managedDeviceListView_";
			this.managedDeviceListView_.Size = new System.Drawing.Size(237, 268);
			this.managedDeviceListView_.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.managedDeviceListView_.TabIndex = 12;
			this.managedDeviceListView_.UseCompatibleStateImageBehavior = false;
			this.managedDeviceListView_.View = System.Windows.Forms.View.Details;
			this.managedDeviceListView_.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.managedDeviceListView__ColumnClick);
			this.managedDeviceListView_.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.managedDeviceListView__ItemSelectionChanged);
			// 
			// roomColumnHeader_
			// 
			this.roomColumnHeader_.Text = "Room";
			this.roomColumnHeader_.Width = 117;
			// 
			// deviceColumnHeader_
			// 
			this.deviceColumnHeader_.Text = "Device";
			this.deviceColumnHeader_.Width = 117;
			// 
			// contextMenuStrip_
			// 
			this.contextMenuStrip_.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem_,
            this.copyToolStripMenuItem_,
            this.deleteToolStripMenuItem_});
			this.contextMenuStrip_.Name = "contextMenuStrip_";
			this.contextMenuStrip_.Size = new System.Drawing.Size(153, 92);
			// 
			// addToolStripMenuItem_
			// 
			this.addToolStripMenuItem_.Name = "addToolStripMenuItem_";
			this.addToolStripMenuItem_.Size = new System.Drawing.Size(152, 22);
			this.addToolStripMenuItem_.Text = "Add";
			this.addToolStripMenuItem_.Click += new System.EventHandler(this.addToolStripMenuItem__Click);
			// 
			// copyToolStripMenuItem_
			// 
			this.copyToolStripMenuItem_.Name = "copyToolStripMenuItem_";
			this.copyToolStripMenuItem_.Size = new System.Drawing.Size(152, 22);
			this.copyToolStripMenuItem_.Text = "Copy";
			this.copyToolStripMenuItem_.Click += new System.EventHandler(this.copyToolStripMenuItem__Click);
			// 
			// deleteToolStripMenuItem_
			// 
			this.deleteToolStripMenuItem_.Name = "deleteToolStripMenuItem_";
			this.deleteToolStripMenuItem_.Size = new System.Drawing.Size(152, 22);
			this.deleteToolStripMenuItem_.Text = "Delete";
			this.deleteToolStripMenuItem_.Click += new System.EventHandler(this.deleteToolStripMenuItem__Click);
			// 
			// NavigationControl
			// 
			this.Controls.Add(this.managedDeviceListView_);
			this.Controls.Add(this.panelButtons_);
			this.Controls.Add(this.snmpConfigurationGradientPanel_);
			this.Name = "NavigationControl";
			this.Size = new System.Drawing.Size(240, 326);
			this.Load += new System.EventHandler(this.NavigationControl_Load);
			this.panelButtons_.ResumeLayout(false);
			this.contextMenuStrip_.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public void NavigationControl_Load(object sender, EventArgs e)
		{
			// After the agent fills the list, copy is allowed for exactly one selected row and
			// delete for one or more, the same rule as in the selection handler.
			agent_.BuildManagedDeviceList(managedDeviceListView_);
			copyButton_.Enabled = (managedDeviceListView_.SelectedItems.Count == 1);
			deleteButton_.Enabled = (managedDeviceListView_.SelectedItems.Count > 0);
			copyToolStripMenuItem_.Enabled = (managedDeviceListView_.SelectedItems.Count == 1);
			deleteToolStripMenuItem_.Enabled = (managedDeviceListView_.SelectedItems.Count > 0);
		}

		private void OnManagedListChanged()
		{
			// The agent may raise this event on another thread; Invoke replays the call on the UI
			// thread and the first call returns at once.
			if (this.InvokeRequired)
			{
				this.Invoke(new ManagedListChanged(OnManagedListChanged));
				return;
			}

			// Copy and delete are turned off before the rebuild, so they stay off until a later
			// selection change turns them back on.
			copyButton_.Enabled = false;
			deleteButton_.Enabled = false;
			copyToolStripMenuItem_.Enabled = false;
			deleteToolStripMenuItem_.Enabled = false;
			agent_.BuildManagedDeviceList(managedDeviceListView_);
			agent_.UpdateViewControl();
		}

        void OnItemChanged(SystemItem systemItem)
        {
            if (this.InvokeRequired)
            {
                Invoke(new ItemChangedEventHandler(OnItemChanged), new object[] { systemItem });
                return;
            }

            // Only Room changes matter here; any other item type is ignored.
            Room room = systemItem as Room;

            if (room != null)
            {
				foreach( ListViewItem managedItem in managedDeviceListView_.Items)
				{
					SNMPDevice snmpDevice = managedItem.Tag as SNMPDevice;
					// Each row's room text is matched against the device's current room, looked up
					// again by the Tag's device id.
					Device device = C4System.Instance.ItemManager.DeviceFromID(snmpDevice.DeviceId);
					if( room.Name == device.Room.ToString())
					{
						managedItem.SubItems[0].Text = room.Name;
					}
				}
            }
        }

		private void addButton__Click(object sender, EventArgs e)
		{
			AddDevice();
		}

		private void addToolStripMenuItem__Click(object sender, EventArgs e)
		{
			AddDevice();
		}

		/// <summary>
		/// Shows the picker modally and then asks the agent to manage each selected device, one
		/// message box for each device the agent refuses.
		/// </summary>
		private void AddDevice()
		{
			ManagedDeviceForm managedDeviceForm = new ManagedDeviceForm(agent_);
			managedDeviceForm.Location = new Point(250, 150);
			managedDeviceForm.Text = "Add Device";
			managedDeviceForm.AcceptButton = managedDeviceForm._okButton;
			DialogResult result = managedDeviceForm.ShowDialog();
			if (result == DialogResult.OK)
			{
				Cursor.Current = Cursors.WaitCursor;
				// The dialog has closed but is not yet disposed, so its rows and their selection
				// can still be read here.
				foreach (ListViewItem managedDevices in managedDeviceForm.DeviceList.Items)
				{
					if (managedDevices.Selected == true)
					{
						SNMPDevice snmpDevice = managedDevices.Tag as SNMPDevice;
						if (agent_.AddManagedDevice(snmpDevice.DeviceId.ToString()) == false)
						{
							Device device = C4System.Instance.ItemManager.DeviceFromID(snmpDevice.DeviceId);
							MessageBox.Show(this, "Device '" + device.Name + "' failed to add managed device!", "Add Failed",
								MessageBoxButtons.OK, MessageBoxIcon.Stop);
						}
					}
				}
				Cursor.Current = Cursors.Default;
			}
			// A form shown with ShowDialog is not disposed on close, so it is disposed here once
			// its selection has been read.
			managedDeviceForm.Dispose();
		}

		private void copyButton__Click(object sender, EventArgs e)
		{
			CopyDevice();
		}
	
		private void copyToolStripMenuItem__Click(object sender, EventArgs e)
		{
			CopyDevice();
		}

		/// <summary>
		/// Every selected managed row is a source and every row picked in the dialog is a target;
		/// since the copy actions require exactly one selected row, normally one source feeds all
		/// targets.
		/// </summary>
		private void CopyDevice()
		{
			ManagedDeviceForm managedDeviceForm = new ManagedDeviceForm(agent_);
			managedDeviceForm.Location = new Point(250, 150);
			managedDeviceForm.Text = "Target Device";
			managedDeviceForm.AcceptButton = managedDeviceForm._okButton;
			DialogResult result = managedDeviceForm.ShowDialog();
			if (result == DialogResult.OK)
			{
				Cursor.Current = Cursors.WaitCursor;
				foreach( ListViewItem sourceDevice in managedDeviceListView_.Items)
				{
					if( sourceDevice.Selected == true)
					{
						SNMPDevice sourceSnmpDevice = sourceDevice.Tag as SNMPDevice;
						foreach( ListViewItem targetDevice in managedDeviceForm.DeviceList.Items)
						{
							if (targetDevice.Selected == true)
							{
								SNMPDevice targetSnmpDevice = targetDevice.Tag as SNMPDevice;

								targetSnmpDevice.EnabledSetting = sourceSnmpDevice.EnabledSetting;	
								targetSnmpDevice.CommunityReadSetting = sourceSnmpDevice.CommunityReadSetting;
								targetSnmpDevice.CommunityWriteSetting = sourceSnmpDevice.CommunityWriteSetting;
								targetSnmpDevice.SysContactSetting = sourceSnmpDevice.SysContactSetting;
								targetSnmpDevice.UsePrimaryContactSetting = sourceSnmpDevice.UsePrimaryContactSetting;
								targetSnmpDevice.SysLocationSetting = sourceSnmpDevice.SysLocationSetting;
								targetSnmpDevice.UseProjectOwnerAddressSetting = sourceSnmpDevice.UseProjectOwnerAddressSetting;
								targetSnmpDevice.UseRoomDeviceSetting = sourceSnmpDevice.UseRoomDeviceSetting;
								// With UseRoomDeviceSetting the target gets its own room and
								// device name as sysName, e.g. "Kitchen / Amplifier", rather than
								// the source's sysName.
								if (targetSnmpDevice.UseRoomDeviceSetting == true)
								{
									Device device = C4System.Instance.ItemManager.DeviceFromID(targetSnmpDevice.DeviceId);
									targetSnmpDevice.SysNameSetting = device.Room + " / " + device.Name;
								}
								else
								{
									targetSnmpDevice.SysNameSetting = sourceSnmpDevice.SysNameSetting;
								}
								targetSnmpDevice.TrapTargetsSetting = sourceSnmpDevice.TrapTargetsSetting;

								// The target becomes managed only if sending its settings
								// succeeds; on failure only a message is shown and later targets
								// are still tried.
								if (agent_.SendDeviceSettings(targetSnmpDevice) == false)
								{
									Device device = C4System.Instance.ItemManager.DeviceFromID(targetSnmpDevice.DeviceId);
									MessageBox.Show(this, "Device '" + device.Name + "' failed to copy managed device!", "Add Failed", 
										             MessageBoxButtons.OK, MessageBoxIcon.Stop);
								}
								else
								{
									agent_.AddManagedDevice(targetSnmpDevice.DeviceId.ToString());

									Controller controller = C4System.Instance.Controller;
									int directorId = controller.GetDirectorInfo().DevId;
									// When the target is the director reported by the controller,
									// the settings need a reboot, and the user is asked first.
									if (directorId == targetSnmpDevice.DeviceId)
									{
										if (MessageBox.Show(this, "The master controller must be rebooted in order for the setting to take affect." +
											"\nReboot now?", "Reboot Controller", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
										{
											agent_.SendRebootController(targetSnmpDevice.DeviceId.ToString());
										}
									}
									else
									{
										// Any other target has its master agent stopped, then
										// restarted after a one-second pause only if the copied
										// settings enable it; a disabled target stays stopped.
										agent_.SendStopMasterAgent(targetSnmpDevice.DeviceId.ToString());
										if (targetSnmpDevice.EnabledSetting == true)
										{
											Thread.Sleep(1000);
											agent_.SendStartMasterAgent(targetSnmpDevice.DeviceId.ToString());
										}
									}
								}
							}
						}
					}
				}
				Cursor.Current = Cursors.Default;
			}
			managedDeviceForm.Dispose();
		}

		private void deleteButton__Click(object sender, EventArgs e)
		{		
			DeleteDevice();
		}

		private void deleteToolStripMenuItem__Click(object sender, EventArgs e)
		{
			DeleteDevice();
		}

		/// <summary>
		/// Walks the selected rows and asks once before deleting: one row gives a named prompt,
		/// several give a single shared prompt whose answer covers them all.
		/// </summary>
		private void DeleteDevice()
		{
			Cursor.Current = Cursors.WaitCursor;
			String text = "";
			String caption = "";
			bool multiSelectVerified = false;
			DialogResult result = DialogResult.No;

			foreach (ListViewItem device in managedDeviceListView_.Items)
			{
				if (device.Selected == true)
				{
					SNMPDevice snmpDevice = device.Tag as SNMPDevice;
					Device controlDevice = C4System.Instance.ItemManager.DeviceFromID(snmpDevice.DeviceId);

					// Example with three rows selected: the first gets the multiple-devices text
					// and sets multiSelectVerified, so the second and third skip the prompt and
					// reuse the first answer.
					if( managedDeviceListView_.SelectedItems.Count == 1)
					{
						text = "Delete Managed Device: '" + controlDevice.Name + "'?";
						caption = "Delete Device";
					}
					else if( multiSelectVerified == false)
					{
						text = "Delete Selected Managed Devices?";
						caption = "Delete Multiple Devices";
					}

					if (multiSelectVerified == false)
					{
						if (managedDeviceListView_.SelectedItems.Count > 1)
						{
							multiSelectVerified = true;
						}

						result = MessageBox.Show(this, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					}

					// result starts as No, so a row is deleted only after a Yes; one No in the
					// shared prompt leaves all of them in place.
					if (result == DialogResult.Yes)
					{
						agent_.DeleteManagedDevice(snmpDevice.DeviceId.ToString());
					}
				}
			}
			Cursor.Current = Cursors.Default;
		}

		private void managedDeviceListView__ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			// The agent's view is refreshed on every selection change, before the copy and delete
			// states are recomputed from the new selection count.
			agent_.UpdateViewControl();
			copyButton_.Enabled = (managedDeviceListView_.SelectedItems.Count == 1);
			deleteButton_.Enabled = (managedDeviceListView_.SelectedItems.Count > 0);
			copyToolStripMenuItem_.Enabled = (managedDeviceListView_.SelectedItems.Count == 1);
			deleteToolStripMenuItem_.Enabled = (managedDeviceListView_.SelectedItems.Count > 0);
		}

		private void managedDeviceListView__ColumnClick(object sender, ColumnClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			// Example: with column 0 sorted, clicking column 1 sorts it ascending; clicking column
			// 1 again makes it descending.
			if (e.Column != sortColumn_) 
			{
				// Set the sort column to the new column.
				sortColumn_ = e.Column;
				// Set the sort order to ascending by default.
				managedDeviceListView_.Sorting = SortOrder.Ascending;
			}
			else 
			{
				// Determine what the last sort order was and change it.
				if (managedDeviceListView_.Sorting == SortOrder.Ascending)
					managedDeviceListView_.Sorting = SortOrder.Descending;
				else
					managedDeviceListView_.Sorting = SortOrder.Ascending;
			}

			// A new comparer is built for each click with the chosen column and order; assigning
			// ListViewItemSorter makes the ListView sort again at once.
			managedDeviceListView_.ListViewItemSorter = new Quasario.Designer.Controls.ListViewItemComparer(e.Column, managedDeviceListView_.Sorting);
			Cursor.Current = Cursors.Default;
		}
	}
}
