/*
 * Lists the controllers that can feed a given consumer binding and lets the user pick one, read
 * through SelectedController. Each time the page is shown it reloads the binding from
 * BindingManager and rebuilds the list from the "Controllers" category, keeping only devices that
 * provide at least one of the binding's classes. It then selects the controller that currently
 * provides the binding, or else the first entry.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Wizard
{
	public class ControlBindingInfoPage : WizardPage
	{
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ListView m_list;
		private System.ComponentModel.IContainer components = null;
		private ConsumerBinding m_binding;

		public ControlBindingInfoPage(ConsumerBinding binding)
		{
			InitializeComponent();

			Quasario.Designer.Controls.ListViewAPI.SetLabelTips(m_list);
			// The list starts with an empty 16x16 image list, which AddController fills with
			// device icons.
			m_list.SmallImageList = new ImageList();
			m_list.SmallImageList.ImageSize = new Size(16, 16);
			m_binding = binding;
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ControlBindingInfoPage));
			this.m_list = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.label2 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// m_list
			// 
			this.m_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.columnHeader2});
			this.m_list.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.m_list.HideSelection = false;
			this.m_list.Location = new System.Drawing.Point(117, 138);
			this.m_list.MultiSelect = false;
			this.m_list.Name = "m_list";
			this.m_list.Size = new System.Drawing.Size(296, 246);
			this.m_list.TabIndex = 4;
			this.m_list.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Width = 271;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(88)), ((System.Byte)(120)), ((System.Byte)(152)));
			this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(112, 106);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(288, 23);
			this.label2.TabIndex = 3;
			this.label2.Text = "Controllers:";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(110, 96);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(310, 295);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 11;
			this.pictureBox1.TabStop = false;
			// 
			// ControlBindingInfoPage
			// 
			this.Controls.Add(this.m_list);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.pictureBox1);
			this.Heading = "What controller is the device connected to?";
			this.Name = "ControlBindingInfoPage";
			this.Controls.SetChildIndex(this.pictureBox1, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.m_list, 0);
			this.ResumeLayout(false);

		}
		#endregion

		private void AddController(Device device)
		{
			// The device that owns the binding is never offered as its own controller.
			if (device == m_binding.Device) return;

			// First check to see if this device provides the binding
			bool providesBinding = false;

			foreach (string bindingClass in m_binding.Classes)
			{
				// A device qualifies if it appears among the providers of any one of the binding's
				// classes; the first match is enough.
				ArrayList providers = C4System.Instance.BindingManager.ProvidersFromBindingClass(bindingClass);

				if (providers.Contains(device))
				{
					providesBinding = true;

					break;
				}
			}
			
			if (providesBinding)
			{
				// Images.Add returns the index of the new icon, which links the item to its image.
				int imageIdx = m_list.SmallImageList.Images.Add(device.SmallImage, Color.Transparent);
				ListViewItem item = new ListViewItem(device.ToString(), imageIdx);
				item.Tag = device;
				m_list.Items.Add(item);
			}
		}

		/// <summary>
		/// Returns the Device tagged on the first selected item, or null when nothing is selected.
		/// </summary>
		public Device SelectedController
		{
			get
			{
				Device dev = null;

				if (m_list.SelectedItems.Count > 0)
				{
					dev = m_list.SelectedItems[0].Tag as Device;
				}

				return dev;
			}
		}

		public override void OnBeforePageDisplayed()
		{
			// Get a new binding object for the current device.
			// Using an old binding object could cause us to trash a binding when we
			// finish the wizard

			ConsumerBinding binding = 
				C4System.Instance.BindingManager.GetBinding(m_binding.DeviceID, m_binding.ID) as ConsumerBinding;

			if (binding != null)
			{
				m_binding = binding;
			}

			m_list.Items.Clear();

			ArrayList controllers = C4System.Instance.ItemManager.GetDevicesFromCategory("Controllers");

			foreach (Device device in controllers)
			{
				AddController(device);
			}

			foreach (ListViewItem item in m_list.Items)
			{
				Device dev = item.Tag as Device;

				// The match compares device ID with the provider's DeviceID, since the provider is
				// a binding and not a device.
				if (dev != null && m_binding.Provider != null && dev.ID == m_binding.Provider.DeviceID)
				{
					item.Selected = true;
					break;
				}
			}

			// Falls back to the first controller when none provides the binding yet. An empty list
			// leaves nothing selected.
			if (m_list.Items.Count > 0 && m_list.SelectedItems.Count == 0)
			{
				m_list.Items[0].Selected = true;
			}

			this.Heading = string.Format("Select the controller that the {0} {1} connects to.",
				m_binding.Device.Parent.Name, m_binding.Device.Name);

			base.OnBeforePageDisplayed ();
		}

        public override bool OnValidateArguments(bool exiting)
        {
            // Always lets the wizard move on, even when no controller is selected.
            return true;
        }
    }
}
