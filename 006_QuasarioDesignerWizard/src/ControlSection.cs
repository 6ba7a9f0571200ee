/*
 * Lists the controller bindings of the current system and steps the user through one setup page
 * per binding. OnSystemChanged rebuilds the list, and any item add, change or remove also triggers
 * it. The page methods share CurrentControlBinding. Each picks a binding and, if exactly one
 * controller device exists, opens that controller's page for it. Otherwise it shows
 * ControlBindingInfoPage first, where the user picks a controller. Every page returned carries its
 * binding in Tag, so OnBeforePageDisplayed can restore the current binding when a page is shown.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Wizard
{
	public class ControlSection : DesignerWizardSection
	{
		// variables
		private Quasario.Client.ConsumerBinding m_currentControlBinding = null;
		/// <summary>
		/// Devices in the "Controllers" category, refreshed by OnSystemChanged. Whether the count
		/// is exactly one decides if the controller-choice page is skipped.
		/// </summary>
		private ArrayList m_controllers = new ArrayList();

		public ControlSection(WizardForm wizard) : 
			base(wizard, true, true)
		{
			this.BackgroundImage = @"Quasario.Designer.Wizard.resources.screen_control.png";
			
			this.ButtonNormalImage = @"Quasario.Designer.Wizard.resources.btn_control.png";
			this.ButtonHotImage = @"Quasario.Designer.Wizard.resources.btn_control_2.png";
			this.ButtonPressedImage = @"Quasario.Designer.Wizard.resources.btn_control_3.png";
			this.ButtonCheckedImage = @"Quasario.Designer.Wizard.resources.btn_control_4.png";
			this.ButtonDisabledImage = @"Quasario.Designer.Wizard.resources.btn_control_5.png";

			this.ListHeight = 130;
		}

		private void AddBinding(ConsumerBinding binding)
		{
			// The `is` test is false for a null Device, so bindings without a device never get a
			// row.
			if (binding.Device is Device)
			{
				ListViewItem item = new ListViewItem();
				if (binding.Device != null)
					item.Text = binding.Device.Name;
				// The row keeps the binding itself, so page methods and the CurrentControlBinding
				// setter map rows back to bindings by reference.
				item.Tag = binding;
				this.List.Items.Add(item);
			}
		}

		public override void OnSystemChanged()
		{
			m_controllers = C4System.Instance.ItemManager.GetDevicesFromCategory("Controllers");
			if (m_controllers.Count > 0)
			{
				ArrayList bindings = C4System.Instance.BindingManager.GetConsumerControlBindings();

				this.List.Items.Clear();

				foreach (ConsumerBinding binding in bindings)
				{
					// This reads Classes[0], so every binding here must have at least one class.
					// Bindings whose first class is BUTTON_LINK are left out of the list.
					if (binding.Classes[0] != "BUTTON_LINK")
					{
						AddBinding(binding);
					}
				}
				// The section button is usable only when at least one binding made it into the
				// list.
				this.Button.Enabled = this.List.Items.Count > 0;
			}
			else 
				this.Button.Enabled = false;
		}

		public override void OnItemAdded(SystemItem item)
		{
			OnSystemChanged();
		}
		public override void OnItemChanged(SystemItem item)
		{
			OnSystemChanged();
		}

		public override void OnItemRemoved(SystemItem item)
		{
			OnSystemChanged();
		}

		private ConsumerBinding CurrentControlBinding
		{
			get {	return m_currentControlBinding;	}
			// The setter also selects the row whose Tag is the same object as the new value and
			// scrolls it into view. If no row matches, the selection stays as it was.
			set 
			{
				m_currentControlBinding = value;

				foreach (ListViewItem item in this.List.Items)
				{
					if (item.Tag == value)
					{
						item.Selected = true;
						this.List.EnsureVisible(item.Index);
						break;
					}
				}
			}
		}

		/// <summary>
		/// The page is chosen by the controller's ConfigDataFile and then by the binding's first
		/// class. A null controller, an unknown file, or a class not handled for that file gives
		/// UnknownBindingPage. For example, IR_OUT under landeto.c4i falls through to it.
		/// </summary>
		private WizardPage GetControlBindingPage(ConsumerBinding binding, Device controller)
		{
			if (controller != null)
			{
				if (controller.ConfigDataFile == @"quaririx.c4i")
				{
					if (binding.Classes[0] == @"RS_232")
						return new MCSerialPage(binding, controller);
					else if (binding.Classes[0] == @"RELAY")
						return new MCRelaysPage(binding, controller);
					else if (binding.Classes[0] == @"IR_OUT")
						return new MCIRPage(binding, controller);
					else if (binding.Classes[0] == @"CONTACT_SENSOR")
						return new MCContactsPage(binding, controller);
					else if (binding.Classes[0] == @"VIDEO_SENSOR")
						return new MCVideoSensePage(binding, controller);
					else
						return new UnknownBindingPage(binding);
				}
				else if (controller.ConfigDataFile == @"melvanex.c4i")
				{
					if (binding.Classes[0] == @"RS_232")
						return new HTCSerialPage(binding, controller);
					else if (binding.Classes[0] == @"RELAY")
						return new HTCRelaysPage(binding, controller);
					else if (binding.Classes[0] == @"IR_OUT")
						return new HTCIRPage(binding, controller);
					else if (binding.Classes[0] == @"CONTACT_SENSOR")
						return new HTCContactsPage(binding, controller);
					else if (binding.Classes[0] == @"VIDEO_SENSOR")
						return new HTCVideoSensePage(binding, controller);
					else
						return new UnknownBindingPage(binding);
				}
				else if (controller.ConfigDataFile == @"landeto.c4i")
				{
					if (binding.Classes[0] == @"RELAY")
						return new CRExtRelaysPage(binding, controller);
					else if (binding.Classes[0] == @"CONTACT_SENSOR")
						return new CRExtContactsPage(binding, controller);
					else
						return new UnknownBindingPage(binding);
				}
				else
					return new UnknownBindingPage(binding);
			}
			else
				return new UnknownBindingPage(binding);
		}

		protected override WizardPage OnGetFirstPage()
		{
			WizardPage page = null;

			if (this.List.Items.Count > 0)
			{
				this.CurrentControlBinding = this.List.Items[0].Tag as ConsumerBinding;
				// With a single controller there is nothing to choose, so its page is opened
				// directly.
				if (m_controllers.Count == 1)
					page = GetControlBindingPage(this.CurrentControlBinding, m_controllers[0] as Device);
				else
					page = new ControlBindingInfoPage(this.CurrentControlBinding);
			}

			// The Tag is read back in OnBeforePageDisplayed.
			if (page != null)
				page.Tag = this.CurrentControlBinding;

			return page;
		}

		protected override WizardPage OnGetNextPage(WizardPage currentPage)
		{
			WizardPage page = null;

			// Leaving the choice page opens the page for the controller picked there, for the same
			// binding.
			if (currentPage is ControlBindingInfoPage)
			{
				Device controller = ((ControlBindingInfoPage)currentPage).SelectedController;
				page = GetControlBindingPage(this.CurrentControlBinding, controller);
			}
			else if (currentPage is ControlBindingPage || currentPage is UnknownBindingPage)
			{
				// Advancing depends on the selected row, which the CurrentControlBinding setter
				// keeps in step. For example, with 3 rows and row 2 selected, 2+1 is not below 3,
				// so page stays null and the section ends.
				if (this.List.SelectedItems.Count > 0)
				{
					int nextIndex = this.List.SelectedItems[0].Index;
					if (nextIndex + 1 < this.List.Items.Count)
					{
						this.CurrentControlBinding = this.List.Items[nextIndex + 1].Tag as ConsumerBinding;
						if (m_controllers.Count == 1)
							page = GetControlBindingPage(this.CurrentControlBinding, m_controllers[0] as Device);
						else
							page = new ControlBindingInfoPage(this.CurrentControlBinding);
					}
				}
			}

			if (page != null)
				page.Tag = this.CurrentControlBinding;

			return page;
		}

		protected override WizardPage OnGetPageForListItem(ListViewItem item)
		{
			WizardPage page = null;
			ConsumerBinding binding = item.Tag as ConsumerBinding;
			// Clicking the row of the binding already current returns null.
			if (binding != CurrentControlBinding)
			{
				this.CurrentControlBinding = binding;
				if (m_controllers.Count == 1)
					page = GetControlBindingPage(this.CurrentControlBinding, m_controllers[0] as Device);
				else
					page = new ControlBindingInfoPage(this.CurrentControlBinding);
			}

			if (page != null)
				page.Tag = this.CurrentControlBinding;

			return page;
		}

		public override void OnBeforePageDisplayed(WizardPage page)
		{
			ConsumerBinding binding = page.Tag as ConsumerBinding;
			// Pages without a binding in Tag leave the current binding unchanged.
			if (binding != null)
				this.CurrentControlBinding = binding;
		}
	}
}
