using System;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;

namespace av_gen.Wizard
{
	/// <summary>
	/// Summary description for DeviceInfoSection.
	/// </summary>
	public class DeviceInfoSection : WizardSection
	{
		#region Member variables
		private Driver Driver;
		private bool m_editingExisting;
		#endregion

		#region Constructor
		public DeviceInfoSection(WizardForm wizard, Driver driver, bool editingExisting) : base( wizard, true, false )
		{
			this.Driver = driver;
			m_editingExisting = editingExisting;

			// Set the bitmaps.
			this.BackgroundImage = @"av_gen.Images.background_devices.png";

			this.ButtonNormalImage = @"av_gen.Images.mainmenu_info.png";
			this.ButtonHotImage = @"av_gen.Images.mainmenu_info_2.png";
			this.ButtonPressedImage = @"av_gen.Images.mainmenu_info_3.png";
			this.ButtonCheckedImage = @"av_gen.Images.mainmenu_info_4.png";
			this.ButtonDisabledImage = @"av_gen.Images.mainmenu_info_5.png";
		}
		#endregion

		#region Wizard Methods
		/// <summary>
		/// Return the starting wizard page.
		/// </summary>
		/// <returns></returns>
		protected override WizardPage OnGetFirstPage()
		{
			// If we are editing an existing file, return the Power page (it's the first important page that we can get to)
			// If we are making a new file the Info page is first
			if (m_editingExisting == true)
				return( new PowerManagementPage( this.Driver ) );
			else
				return( new InfoPage( this.Driver ) );
		}

		/// <summary>
		/// Returns the volume page when any proxy in the list is one of these kinds, not only the
		/// first proxy. Otherwise it returns null.
		/// </summary>
		private WizardPage GetVolumePropertiesPage( Driver driver )
		{
			WizardPage page = null;
			if ( driver.Proxies.Contains( "tv" ) == true || driver.Proxies.Contains( "plasma" ) == true || driver.Proxies.Contains( "projector" ) == true ||
				driver.Proxies.Contains( "receiver" ) == true || driver.Proxies.Contains( "avswitch" ) == true || driver.Proxies.Contains( "aswitch" ) == true ||
				driver.Proxies.Contains( "amplifier" ) == true )
			{
				// Volume control on TVs, Receivers, or AV switches
				page = new VolumePropertiesPage( this.Driver );
			}
			return( page );
		}

		/// <summary>
		/// Return a the next page for the given proxy string.
		/// </summary>
		/// <param name="proxyName">The proxy string</param>
		private WizardPage GetPropertiesPage( string proxyName )
		{
			// Proxy names are compared in lower case, so "DiscChanger" and "discchanger" pick the
			// same page. An unlisted kind returns null.
			WizardPage page = null;
			// Start with the main proxy.  Look at the first proxy and have the user supply more information.
			// That page will then call this function again if there are more proxies.
			// If there are no more pages then just return null.
			if ( proxyName.ToLower() == "tv" || proxyName.ToLower() == "projector" || proxyName.ToLower() == "plasma")
			{
				page = new TVPropertiesPage( this.Driver );
			}
			else if ( proxyName.ToLower() == "vcr" )
			{
				page = new VCRPropertiesPage( this.Driver );
			}
			else if ( proxyName.ToLower() == "discchanger" )
			{
				page = new ChangerPropertiesPage( this.Driver );
			}
			else if ( proxyName.ToLower() == "receiver" )
			{
				page = new ReceiverPropertiesPage( this.Driver );
			}
			else if ( proxyName.ToLower() == "tuner" )
			{
				page = new TunerPropertiesPage( this.Driver );
			}
			else if ( proxyName.ToLower() == "dvd" || proxyName.ToLower() == "cd" )
			{
				page = new DiscPropertiesPage( this.Driver );
			}
			else if ( proxyName.ToLower() == "satellite" || proxyName.ToLower() == "cable" )
			{
				page = new SatellitePropertiesPage( this.Driver );
			}
			else if ( proxyName.ToLower() == "avswitch" || proxyName.ToLower() == "aswitch" || proxyName.ToLower() == "amplifier")
			{
				page = new AVSwitchPropertiesPage( this.Driver );
			}

			if ( page != null )
			{
				// The heading uses a readable name. For example, "discchanger" gives "What are the
				// disc changer's properties?".
				string name = proxyName.ToLower();
				if ( name == "discchanger" )	name = "disc changer";
				if ( name == "cable" )	name = "cable box";
				if ( name == "satellite" )	name = "satellite receiver";

				page.Heading = String.Format( "What are the {0}'s properties?", name );
			}

			return( page );
		}

		/// <summary>
		/// Returns the properties page of the first proxy from index i on that has one, or the
		/// power management page when no proxy is left.
		/// </summary>
		private WizardPage GetProxyPropertiesPage( int i )
		{
			WizardPage nextPage = null;
			// If there are more proxies, get the next page
			while ( nextPage == null && i < this.Driver.Proxies.Count )
			{
				// Get the media type for the proxy.
				nextPage = GetPropertiesPage( this.Driver.Proxies[ i ] );
				// A proxy with no matching page is passed over, so proxies after it
				// still get their properties page.
				if ( nextPage != null )
				{
					// Tag holds the proxy index of this page. The PropertiesPage branch reads
					// it to find the next proxy.
					nextPage.Tag = i;
				}
				else
				{
					// If there is no properties page, try the next proxy
					i++;
				}
			}
			if ( nextPage == null )
			{
				// There are no more pages left, move on to defaults/power management page
				nextPage = new PowerManagementPage( this.Driver );
			}
			return( nextPage );
		}

		/// <summary>
		/// Returns the next page for the wizard.
		/// </summary>
		/// <param name="currentPage"></param>
		/// <returns></returns>
		protected override WizardPage OnGetNextPage(WizardPage currentPage)
		{
			// If we're editing an existing device skip all these pages.
			if ( m_editingExisting == true )
				return( null );

			// Pages run in this order: Info, then Protocol, then the optional Volume page, then
			// one properties page per proxy, then Power Management.
			WizardPage nextPage = null;
			if ( currentPage is InfoPage )
			{
				// Go on to the protocol page
				nextPage = new ProtocolPage( this.Driver );
			}
			else if ( currentPage is ProtocolPage )
			{
				// Determine the media type of the first proxy in the list
				nextPage = GetVolumePropertiesPage(this.Driver);
				if ( nextPage == null )
				{
					nextPage = GetProxyPropertiesPage( 0 );
				}
			}
			else if ( currentPage is VolumePropertiesPage )
			{
				// Determine the media type of the first proxy in the list
				nextPage = GetProxyPropertiesPage( 0 );
			}
			else if ( currentPage is PropertiesPage )
			{
				// Get the index of next proxy in the list, if there is one left.
				// Every properties page reaching here needs an int Tag, because the unboxing cast
				// throws on null or on any other type.
				nextPage = GetProxyPropertiesPage( (int) currentPage.Tag + 1 );
			}

			// This is null for any page not matched above, including PowerManagementPage.
			return( nextPage );
		}
		#endregion

	}
}
