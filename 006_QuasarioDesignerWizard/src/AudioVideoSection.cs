using System;
using System.Windows.Forms;
using System.Collections;

using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.Wizard
{
	/// <summary>
	/// Wizard section that walks through the audio/video provider devices.
	/// </summary>
	public class AudioVideoSection : DesignerWizardSection
	{
		private Quasario.Client.Device m_currentAVDevice;


		public AudioVideoSection( WizardForm wizard )
			: base( wizard, true, true )
		{
			this.BackgroundImage          = "Quasario.Designer.Wizard.resources.screen_av.png";

			//Navigation elements
			this.ButtonNormalImage        = "Quasario.Designer.Wizard.resources.btn_audio.png";
			this.ButtonHotImage           = "Quasario.Designer.Wizard.resources.btn_audio_2.png";
			this.ButtonPressedImage       = "Quasario.Designer.Wizard.resources.btn_audio_3.png";
			this.ButtonCheckedImage       = "Quasario.Designer.Wizard.resources.btn_audio_4.png";
			this.ButtonDisabledImage      = "Quasario.Designer.Wizard.resources.btn_audio_5.png";

			//List view area
			this.ListHeight               = 130;
		}

		private void AddDevice( Device device )
		{
			ListViewItem lvi = new ListViewItem();
			lvi.Text     = device.Name;
			lvi.Tag      = device;
			this.List.Items.Add( lvi );
		}

		#region DesignerWizardSection Members

		/// <summary>
		/// In this section we want to display devices that have AV Provider bindings.
		/// </summary>
		public override void OnSystemChanged()
		{
			// get providers
			ArrayList providers = C4System.Instance.BindingManager.GetDevicesWithAVProviderBindings();

			for( int i = 0; i < providers.Count; i++ )
			{
				Device d = providers[i] as Device;

				// RF Window modules are special because they don't really initialize or connect.
				if( d.ConfigDataFile.StartsWith( "rf_" ) )
				{
					// Step back after removing so the item that shifted into this slot is checked
					// too; without it, two excluded devices in a row would leave the second one in
					// the list.
					providers.RemoveAt( i );
					i--;
				}
				else if( d.ConfigDataFile == "fenvotor.c4i" )
				{
					providers.RemoveAt( i );
					i--;
				}
			}

			this.List.Items.Clear();
			foreach( Device d in providers )
			{
				this.AddDevice( d );
			}
			// The section button is enabled only while at least one provider is listed.
			this.Button.Enabled = ( this.List.Items.Count > 0 );
		}

		/// <summary>
		/// This method is called when an item is added to the system.
		/// </summary>
		/// <param name="item">The <code>SystemItem</code> that is added.</param>
		public override void OnItemAdded( SystemItem item )
		{
			Device device = item as Device;
			if( device != null )
			{
				this.OnSystemChanged();
			}
			// Re-evaluated even when the added item is not a device.
			this.Button.Enabled = ( this.List.Items.Count > 0 );
		}

		/// <summary>
		/// This method is called when an item is changed in the system.
		/// </summary>
		/// <param name="item">The <code>SystemItem</code> that is changed in the system.</param>
		public override void OnItemChanged( SystemItem item )
		{
			if( item is Device )
			{
				foreach( ListViewItem lvi in this.List.Items )
				{
					if( lvi.Tag == item )
					{
						lvi.Text     = item.Name;
					}
				}
			}
		}

		/// <summary>
		/// This method is called when an item is removed from the system.
		/// </summary>
		/// <param name="item">The <code>SystemItem</code> that is removed from the system.</param>
		public override void OnItemRemoved( SystemItem item )
		{
			if( item is Device )
			{
				foreach( ListViewItem lvi in this.List.Items )
				{
					if( lvi.Tag == item )
					{
						lvi.Remove();
					}
				}
			}
			this.Button.Enabled = ( this.List.Items.Count > 0 );
		}

		private Device CurrentAVDevice
		{
			get { return this.m_currentAVDevice; }
			set
			{
				this.m_currentAVDevice = value;

				// Selecting the matching row matters: OnGetNextPage advances from the selected
				// row's index, not from this field. If no row holds the device, the selection is
				// left as it was.
				foreach( ListViewItem lvi in this.List.Items )
				{
					if( lvi.Tag == value )
					{
						lvi.Selected = true;
						this.List.EnsureVisible( lvi.Index );
						break;
					}
				}
			}
		}

		/// <summary>
		/// This method will return the first page in the section.
		/// </summary>
		/// <returns>The first page in the section.</returns>
		protected override WizardPage OnGetFirstPage()
		{
			WizardPage page = null;
			if( this.List.Items.Count > 0 )
			{
				this.CurrentAVDevice = this.List.Items[0].Tag as Device;
				// An audio switch starts on its own input page instead of the binding info page.
				if( WizardState.HasAudioSwitch && this.CurrentAVDevice == WizardState.AudioSwitch )
				{
					page = new AudioSwitchInputPage( this.CurrentAVDevice );
				}
				else
				{
					page = new AVBindingInfoPage( this.CurrentAVDevice );
				}
			}

			if( null != page )
			{
				// The page carries its device so OnBeforePageDisplayed can restore CurrentAVDevice
				// when this page is shown again.
				page.Tag = this.CurrentAVDevice;
			}

			return page;
		}

		/// <summary>
		/// This method returns the next page that should come after the current page.
		/// </summary>
		/// <param name="currentPage">The page that is currently shown and that you need to get the next page to display.</param>
		/// <returns>The next page to display.</returns>
		protected override WizardPage OnGetNextPage( WizardPage currentPage )
		{
			WizardPage page = null;

			if( null != this.CurrentAVDevice )
			{
				// Binding pages are ordered by consumer, then by binding. For example, 2 consumers
				// and 3 bindings give 6 binding pages, with bindings 1 to 3 shown for each
				// consumer.
				AVBindingInformation bindingInfo = WizardState.GetAVBindingInformation( this.CurrentAVDevice );
				if( null != bindingInfo )
				{
					// Exact type match, so a page derived from AVBindingInfoPage would not enter
					// this branch.
					if( currentPage.GetType() == typeof( AVBindingInfoPage ) )
					{
						if( bindingInfo.ConsumerDevices.Count > 0 )
						{
							bindingInfo.CurrentDevice  = bindingInfo.ConsumerDevices[0] as Device;
							bindingInfo.CurrentBinding = bindingInfo.ProviderBindings[0] as AVBinding;
							page = new AVBindingPage( this.CurrentAVDevice, bindingInfo.CurrentDevice, bindingInfo.CurrentBinding );
						}
					}
					else if( currentPage.GetType() == typeof( AVBindingPage ) )
					{
						int n = bindingInfo.ProviderBindings.IndexOf( bindingInfo.CurrentBinding );
						// When the bindings run out, page stays null and the consumer step below
						// takes over.
						if( n + 1 < bindingInfo.ProviderBindings.Count )
						{
							bindingInfo.CurrentBinding = bindingInfo.ProviderBindings[n + 1] as AVBinding;
							page = new AVBindingPage( this.CurrentAVDevice, bindingInfo.CurrentDevice, bindingInfo.CurrentBinding );
						}
					}

					// move to next device
					if( null == page && null != bindingInfo )
					{
						int n = bindingInfo.ConsumerDevices.IndexOf( bindingInfo.CurrentDevice );
						if( n + 1 < bindingInfo.ConsumerDevices.Count )
						{
							bindingInfo.CurrentDevice  = bindingInfo.ConsumerDevices[n + 1] as Device;
							// Each new consumer restarts at the first provider binding.
							bindingInfo.CurrentBinding = bindingInfo.ProviderBindings[0] as AVBinding;
							page = new AVBindingPage( this.CurrentAVDevice, bindingInfo.CurrentDevice, bindingInfo.CurrentBinding );
						}
					}
				}
				else if( currentPage.GetType() == typeof( AudioSwitchInputPage ) )
				{
					page = new AudioSwitchOutputPage( this.CurrentAVDevice );
				}
			}

			// When the current device has no more pages, move to the next listed device. Past the
			// last row, null is returned.
			if( null == page && this.List.SelectedItems.Count > 0 )
			{
				int index = this.List.SelectedItems[0].Index;
				if( index + 1 < this.List.Items.Count )
				{
					this.CurrentAVDevice = this.List.Items[index + 1].Tag as Device;
					if( WizardState.HasAudioSwitch && this.CurrentAVDevice == WizardState.AudioSwitch )
					{
						page = new AudioSwitchInputPage( this.CurrentAVDevice );
					}
					else
					{
						page = new AVBindingInfoPage( this.CurrentAVDevice );
					}
				}
			}

			if( null != page )
			{
				page.Tag = this.CurrentAVDevice;
			}

			return page;
		}

		/// <summary>
		/// This method returns the page to show for the the item when it becomes selected.
		/// </summary>
		/// <param name="item">The item that is selected by the user.</param>
		/// <returns>The page to associate with the item.</returns>
		protected override WizardPage OnGetPageForListItem( ListViewItem item )
		{
			WizardPage page = null;

			Device device = item.Tag as Device;
			// Reselecting the current device yields no new page.
			if( device != this.CurrentAVDevice )
			{
				this.CurrentAVDevice = device;
				if( WizardState.HasAudioSwitch && this.CurrentAVDevice == WizardState.AudioSwitch )
				{
					page = new AudioSwitchInputPage( this.CurrentAVDevice );
				}
				else
				{
					page = new AVBindingInfoPage( this.CurrentAVDevice );
				}
			}

			if( null != page )
			{
				page.Tag = this.CurrentAVDevice;
			}

			return page;
		}

		/// <summary>
		/// This method is called when a page is about to be shown.
		/// </summary>
		/// <param name="page">The <code>WizardPage</code> that is about to be shown.</param>
		public override void OnBeforePageDisplayed( WizardPage page )
		{
			Device d = page.Tag as Device;
			// A page without a device in its Tag leaves the current device unchanged.
			if( null != d )
			{
				this.CurrentAVDevice = d;
			}
		}
		#endregion
	}
}
