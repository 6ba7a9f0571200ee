/*
 * A wizard page where the user picks which devices a given device sends audio and video output to.
 * Each time it is shown, it loads the device's AV provider bindings. It then lists as available
 * every consumer device that shares a binding class with them, and lists as connected the devices
 * already bound. The add button and double-clicking copy an available device into the connected
 * list. Delete unbinds the selected device at once through the binding manager. On validation, the
 * connected devices and the provider bindings, grouped into audio/video pairs, are stored in the
 * wizard state for the device. OnBeforePageDisplayed must run before the other handlers, since
 * they read m_bindings.
 */
namespace Quasario.Designer.Wizard
{
	using System;
	using System.Collections;
	using System.Drawing;
	
	using System.Windows.Forms;
	using System.ComponentModel;

	using FL = Quasario.Client;

	public class AVBindingInfoPage : Quasario.Designer.Controls.WizardPage
	{
		public AVBindingInfoPage(FL.Device device)
		{
			// 
			// Required for Windows Form Designer support
			// 
			InitializeComponent();

			Quasario.Designer.Controls.ListViewAPI.SetLabelTips(m_availableList);
			Quasario.Designer.Controls.ListViewAPI.SetLabelTips(m_connectedList);

			// Each list gets its own 16x16 image list, so the index returned by Images.Add is
			// valid as the image index of an item in that same list.
			m_availableList.SmallImageList = new ImageList();
			m_availableList.SmallImageList.ImageSize = new Size(16,16);
			m_connectedList.SmallImageList = new ImageList();
			m_connectedList.SmallImageList.ImageSize = new Size(16,16);

			// The device whose outputs are configured; it is excluded from the available list and
			// used as the key when storing results.
			m_device = device;
		}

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

		#region Component Designer generated code
		
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AVBindingInfoPage));
			this.m_availableList = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.m_connectedList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.m_removeButton = new Quasario.Designer.Controls.DeleteButton();
			this.m_addButton = new Quasario.Designer.Controls.ArrowAddButton();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			//
			// m_availableList
			//
			this.m_availableList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_availableList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.columnHeader2});
			this.m_availableList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.m_availableList.HideSelection = false;
			this.m_availableList.Location = new System.Drawing.Point(318, 138);
			this.m_availableList.MultiSelect = false;
			this.m_availableList.Name = "m_availableList";
			this.m_availableList.Size = new System.Drawing.Size(192, 238);
			this.m_availableList.TabIndex = 4;

			this.m_availableList.View = System.Windows.Forms.View.Details;
			this.m_availableList.DoubleClick += new System.EventHandler(this.OnDoubleClickAvailableDevice);
			//
			// columnHeader2
			//
			this.columnHeader2.Width = 167;
			//
			// m_connectedList
			//
			this.m_connectedList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_connectedList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.columnHeader1});
			this.m_connectedList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.m_connectedList.HideSelection = false;
			this.m_connectedList.Location = new System.Drawing.Point(20, 138);
			this.m_connectedList.MultiSelect = false;
			this.m_connectedList.Name = "m_connectedList";
			this.m_connectedList.Size = new System.Drawing.Size(192, 206);
			this.m_connectedList.TabIndex = 2;

			this.m_connectedList.View = System.Windows.Forms.View.Details;
			//
			// columnHeader1
			//
			this.columnHeader1.Width = 168;
			//
			// label2
			//
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(88)), ((System.Byte)(120)), ((System.Byte)(152)));
			this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(320, 106);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(160, 23);
			this.label2.TabIndex = 3;
			this.label2.Text = "Available Devices:";
			//
			// label1
			//
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(88)), ((System.Byte)(120)), ((System.Byte)(152)));
			this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(24, 106);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Connected Devices:";
			//
			// m_removeButton
			//
			this.m_removeButton.Location = new System.Drawing.Point(152, 354);
			this.m_removeButton.Name = "m_removeButton";
			this.m_removeButton.Size = new System.Drawing.Size(68, 23);
			this.m_removeButton.TabIndex = 7;
			this.m_removeButton.Text = "&Delete";
			this.m_removeButton.Click += new System.EventHandler(this.OnClickRemove);
			//
			// m_addButton
			//
			this.m_addButton.Location = new System.Drawing.Point(228, 221);
			this.m_addButton.Name = "m_addButton";
			this.m_addButton.Size = new System.Drawing.Size(77, 33);
			this.m_addButton.TabIndex = 5;
			this.m_addButton.Text = "<<";
			this.m_addButton.Click += new System.EventHandler(this.OnClickAdd);
			//
			// pictureBox1
			//
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 96);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(497, 285);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 11;
			this.pictureBox1.TabStop = false;
			//
			// AVBindingInfoPage
			//
			this.Controls.Add(this.m_availableList);
			this.Controls.Add(this.m_connectedList);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.m_removeButton);
			this.Controls.Add(this.m_addButton);
			this.Controls.Add(this.pictureBox1);
			this.Heading = "What devices is the device connected to?";
			this.Name = "AVBindingInfoPage";
			this.Controls.SetChildIndex(this.pictureBox1, 0);
			this.Controls.SetChildIndex(this.m_addButton, 0);
			this.Controls.SetChildIndex(this.m_removeButton, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.m_connectedList, 0);
			this.Controls.SetChildIndex(this.m_availableList, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The page's own device is skipped so it cannot be offered as its own consumer; duplicates
		/// are removed earlier by the caller.
		/// </summary>
		private void AddAvailableDevice(FL.Device device)
		{
			if (device == m_device) return;
			int index = m_availableList.SmallImageList.Images.Add(device.SmallImage, Color.Transparent);
			ListViewItem item = new ListViewItem(device.ToString(),index);
			item.Tag = device;
			m_availableList.Items.Add(item);
		}

		/// <summary>
		/// Tag is typed object, so == compares references; adding a device already present does
		/// nothing, which makes repeated adds and double-clicks harmless.
		/// </summary>
		private void AddConnectedDevice(FL.Device device)
		{
			foreach (ListViewItem item in m_connectedList.Items)
			{
				if (device == item.Tag)
				{
					return;
				}
			}
			int index = m_connectedList.SmallImageList.Images.Add(device.SmallImage, Color.Transparent);
			ListViewItem newItem = new ListViewItem(device.ToString(), index);
			newItem.Tag = device;
			m_connectedList.Items.Add(newItem);
		}

		private void OnDoubleClickAvailableDevice(object sender, System.EventArgs e)
		{
			// DoubleClick carries no position, so the cursor's screen position is converted to
			// list coordinates and hit-tested; a double-click on empty space finds no item.
			Point p = m_availableList.PointToClient(Cursor.Position);
			ListViewItem item = m_availableList.GetItemAt(p.X, p.Y);
			if (item != null)
			{
				FL.Device device = item.Tag as FL.Device;
				if (device != null)
				{
					AddConnectedDevice(device);
				}
			}
		}

		public override void OnBeforePageDisplayed()
		{
			// Both lists are rebuilt from the binding manager on every display, so devices added
			// to the connected list but never validated are dropped when the page is shown again.
			m_connectedList.Items.Clear();
			m_availableList.Items.Clear();
			bool audio = false;
			bool video = false;

			ArrayList availableList = new ArrayList();
			// Cached for OnClickRemove and OnValidateArguments.
			m_bindings = FL.C4System.Instance.BindingManager.GetAVProviderBindingsByDevice(m_device.ID);

			ArrayList audioVideoClasses = new ArrayList();
			// Records whether any binding is audio or video output, and gathers the union of all
			// binding classes without repeats.
			foreach(FL.Binding binding in m_bindings)
			{
				if (binding.BindingType == FL.BindingType.AudioOutput)
					audio = true;
				else if (binding.BindingType == FL.BindingType.VideoOutput)
					video = true;

				foreach(string s in binding.Classes)
				{
					if (!audioVideoClasses.Contains(s))
					{
						audioVideoClasses.Add(s);
					}
				}
			}

			// A consumer device reachable through several classes, say "A" and "B", is still added
			// only once.
			foreach(string s in audioVideoClasses)
			{
				ArrayList consumerBindings = FL.C4System.Instance.BindingManager.GetConsumerBindingsByClass(s);

				foreach(FL.Binding binding in consumerBindings)
				{
					if (!availableList.Contains(binding.Device))
						availableList.Add(binding.Device);
				}
			}

			foreach (FL.SystemItem item in availableList)
			{
				if (item is FL.Device)
					AddAvailableDevice(item as FL.Device);
			}
			
			foreach (FL.ProviderBinding providerBinding in m_bindings)
			{
				// Providers with no consumers are skipped.
				if (providerBinding.Consumers != null)
				{
					foreach (FL.BoundBinding boundBinding in providerBinding.Consumers)
					{
						FL.Device boundDevice = boundBinding.Device as FL.Device;
						if (boundDevice != null)
							AddConnectedDevice(boundDevice);
					}
				}
			}
			// If neither flag is set, the heading falls back to "audio and/or video".
			if (audio && video)
			{
				Heading = String.Format("Select the device(s) that the {0} {1} sends audio and video signals to.", m_device.Room.Name, m_device.Name);
			}
			else if (audio)
			{
				Heading = String.Format("Select the device(s) that the {0} {1} sends audio signals to.", m_device.Room.Name, m_device.Name);
			}
			else if (video)
			{
				Heading = String.Format("Select the device(s) that the {0} {1} sends video signals to.", m_device.Room.Name, m_device.Name);
			}
			else
			{
				Heading = String.Format("Select the device(s) that the {0} {1} sends audio and/or video signals to.", m_device.Room.Name, m_device.Name);
			}
			base.OnBeforePageDisplayed ();
		}

		/// <summary>
		/// The exiting flag is not read, and the method returns true without rejecting any
		/// selection.
		/// </summary>
		public override bool OnValidateArguments(bool exiting)
		{
			AVBindingInformation avInfo = new AVBindingInformation();

			avInfo.ConsumerDevices = new ArrayList();
			avInfo.ProviderBindings = new ArrayList();

			foreach (ListViewItem item in m_connectedList.Items)
				avInfo.ConsumerDevices.Add(item.Tag);

			// we need to remove Audio or Video halves with pairs that represent the same binding
			ArrayList audioList = new ArrayList();
			ArrayList videoList = new ArrayList();
			foreach (FL.ProviderBinding binding in m_bindings)
			{
				if (binding.BindingType == FL.BindingType.AudioOutput)
					audioList.Add(binding);
				else if (binding.BindingType == FL.BindingType.VideoOutput)
					videoList.Add(binding);
			}
			// An audio and a video binding pair up when audio ID - 4000 equals video ID - 2000;
			// for example, audio 4007 pairs with video 2007. After a match, both are removed. i--
			// makes the loop recheck the audio entry that shifted into slot i, and break ends the
			// video scan because this audio binding is used up.
			for (int i = 0; i < audioList.Count; i++)
			{
				FL.ProviderBinding audioBinding = audioList[i] as FL.ProviderBinding;
				for (int j = 0; j < videoList.Count; j++)
				{
					FL.ProviderBinding videoBinding = videoList[j] as FL.ProviderBinding;
					if (audioBinding.ID - 4000 == videoBinding.ID - 2000)
					{
						// These two bindings are really the same, the AV output and an AV input
						AVBinding avBinding = new AVBinding();
						avBinding.Audio = audioBinding;
						avBinding.Video = videoBinding;
						avInfo.ProviderBindings.Add(avBinding);
						audioList.RemoveAt(i);
						i--;
						videoList.RemoveAt(j);
						break;
					}
				}
			}
			// Bindings left unpaired become one-sided entries, audio ones first, then video.
			foreach (FL.ProviderBinding binding in audioList)
			{
				AVBinding avBinding = new AVBinding();
				avBinding.Audio = binding;
				avInfo.ProviderBindings.Add(avBinding);
			}
			foreach (FL.ProviderBinding binding in videoList)
			{
				AVBinding avBinding = new AVBinding();
				avBinding.Video = binding;
				avInfo.ProviderBindings.Add(avBinding);
			}
			
			
			
			WizardState.SetAVBindingInformation(m_device, avInfo);
			return true;
		}

		/// <summary>
		/// MultiSelect is off, so only the first selected item can exist.
		/// </summary>
		private void OnClickAdd(object sender, System.EventArgs e)
		{
			if (m_availableList.SelectedItems.Count > 0)
			{
				ListViewItem selectedItem = m_availableList.SelectedItems[0];
				if (selectedItem != null)
				{
					FL.Device device = selectedItem.Tag as FL.Device;
					if (device != null)
						AddConnectedDevice(device);
				}
			}
		}

		private void OnClickRemove(object sender, System.EventArgs e)
		{
			if (m_connectedList.SelectedItems.Count > 0)
			{
				ListViewItem selectedItem = m_connectedList.SelectedItems[0];
				if (selectedItem != null)
				{
					FL.Device device = selectedItem.Tag as FL.Device;
					if (device != null)
					{
						// Every consumer link that refers to this device by reference is unbound
						// now, not when the page is validated.
						foreach (FL.ProviderBinding providerBinding in m_bindings)
						{
							if (providerBinding.Consumers != null)
							{
								foreach (FL.BoundBinding boundBinding in providerBinding.Consumers)
								{
									if (boundBinding.Device == device)
									{
										// Only the first bound class of the link is passed to
										// UnBind.
										FL.C4System.Instance.BindingManager.UnBind(boundBinding.DeviceID, (int)boundBinding.ID, boundBinding.BoundClasses[0] as string);
									}
								}
							}
						}
						// The row is removed even when no binding matched.
						selectedItem.Remove();
					}
				}
			}
		}

		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader1;
		private Label label2;
		private Label label1;
		private Quasario.Designer.Controls.DeleteButton m_removeButton;
		private Quasario.Designer.Controls.ArrowAddButton m_addButton;
		private PictureBox pictureBox1;
		private ListView m_availableList;
		private ListView m_connectedList;
		private FL.Device m_device;
		/// <summary>
		/// The provider bindings of m_device, reloaded on each display.
		/// </summary>
		private ArrayList m_bindings;
		private System.ComponentModel.IContainer components;
		
		
	}
}
