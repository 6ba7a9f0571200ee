/*
 * Lets the user pick SNMP devices that the agent does not yet manage, showing each as a room and
 * device-name row whose Tag holds its SNMPDevice. The caller shows the form with ShowDialog and,
 * once it returns OK, reads the selected rows through DeviceList before disposing it. OK stays
 * disabled until a row is selected. Double-clicking a row also closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Designer.Controls;
using Quasario.Client;

namespace cybetec
{
	public class ManagedDeviceForm : System.Windows.Forms.Form
	{

		#region Variables
		//
		// Variables
		//
		private System.ComponentModel.Container components;
		/// <summary>
		/// Public so the caller can make it the AcceptButton; it starts disabled and only the
		/// selection handler enables it.
		/// </summary>
		public System.Windows.Forms.Button _okButton;
		private System.Windows.Forms.Button _cancelButton;
		private System.Windows.Forms.ColumnHeader _roomColumnHeader;
		private System.Windows.Forms.ColumnHeader _deviceColumnHeader;
		private System.Windows.Forms.ListView _devicesListView;
		#endregion Variables

		#region Construction
		//
		// Construction
		//

		public ManagedDeviceForm(Agent agent)
		{
			InitializeComponent();

			ArrayList availableDevices;
			availableDevices = agent.GetAllDevices();
			foreach (SNMPDevice snmpDevice in availableDevices)
			{
				// Only devices not yet managed are listed, so the dialog never offers one the
				// agent already manages.
				if (snmpDevice.IsManagedDevice == false)
				{
					Device device = C4System.Instance.ItemManager.DeviceFromID(snmpDevice.DeviceId);
					ListViewItem viewItem = new ListViewItem(new string[] { device.Room.ToString(), device.Name });
					// The SNMPDevice is kept in Tag so callers can get it back from the selected
					// rows after the dialog has closed.
					viewItem.Tag = snmpDevice;
					_devicesListView.Items.Add(viewItem);
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion Construction

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManagedDeviceForm));
			this._okButton = new System.Windows.Forms.Button();
			this._cancelButton = new System.Windows.Forms.Button();
			this._devicesListView = new System.Windows.Forms.ListView();
			this._roomColumnHeader = new System.Windows.Forms.ColumnHeader();
			this._deviceColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// _okButton
			// 
			this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._okButton.Enabled = false;
			this._okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._okButton.Location = new System.Drawing.Point(232, 288);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new System.Drawing.Size(56, 23);
			this._okButton.TabIndex = 1;
			this._okButton.Text = "OK";
			this._okButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// _cancelButton
			// 
			this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._cancelButton.Location = new System.Drawing.Point(294, 288);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(56, 23);
			this._cancelButton.TabIndex = 2;
			this._cancelButton.Text = "Cancel";
			this._cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// _devicesListView
			// 
			this._devicesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._roomColumnHeader,
            this._deviceColumnHeader});
			this._devicesListView.FullRowSelect = true;
			this._devicesListView.Location = new System.Drawing.Point(12, 12);
			this._devicesListView.Name = "_devicesListView";
			this._devicesListView.Size = new System.Drawing.Size(338, 270);
			this._devicesListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this._devicesListView.TabIndex = 3;
			this._devicesListView.UseCompatibleStateImageBehavior = false;
			this._devicesListView.View = System.Windows.Forms.View.Details;
			this._devicesListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this._devicesListView_MouseDoubleClick);
			this._devicesListView.SelectedIndexChanged += new System.EventHandler(this._devicesListView_SelectedIndexChanged);
			// 
			// _roomColumnHeader
			// 
			this._roomColumnHeader.Text = "Room";
			this._roomColumnHeader.Width = 117;
			// 
			// _deviceColumnHeader
			// 
			this._deviceColumnHeader.Text = "Device";
			this._deviceColumnHeader.Width = 217;
			// 
			// ManagedDeviceForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(362, 323);
			this.Controls.Add(this._devicesListView);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ManagedDeviceForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion

		#region Properties
		//
		// Properties
		//
		public ListView DeviceList
		{
			get { return _devicesListView; }
		}
		#endregion

		private void addButton_Click(object sender, EventArgs e)
		{
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

		private void _devicesListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// OK is usable only while at least one row is selected, so Enter or a click cannot end
			// the dialog with OK and an empty selection.
			_okButton.Enabled = (_devicesListView.SelectedIndices.Count > 0);
		}

		private void _devicesListView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// GetItemAt returns null when the double-click falls on empty space, and the dialog
			// then stays open.
			ListViewItem clickItem = _devicesListView.GetItemAt(e.X, e.Y);
			if (clickItem != null)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}
	}
}
