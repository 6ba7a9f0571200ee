/*
 * Lists every command-code macro the driver holds and produces one wizard page per macro. The page
 * is an IRMacroPage when the driver's control method is InfraredExpander, a SerialMacroPage when
 * it is Serial, and nothing otherwise. The CurrentMacro property is the shared state: the
 * first-page, next-page and list-click handlers each set it, build a page for it and store it in
 * page.Tag. OnBeforePageDisplayed then reads that tag back, so the highlighted list row follows
 * the page being shown. A checkmark marks each macro that already has at least one code.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Quasario.Common.Driver;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace av_gen.Wizard
{
	public class MacrosSection : WizardSection
	{
		private Driver Driver;
		/// <summary>
		/// Built once in the constructor and handed to every IRMacroPage this section creates.
		/// </summary>
		private ArrayList m_irDevices;
		private CommandCodeMacro m_currentMacro;

		public MacrosSection( WizardForm wizard, Driver driver, bool editingExisting )
			: base( wizard, true, true )
		{
			Driver = driver;

			m_irDevices = new ArrayList();
			// IR pages can choose from IR-capable controllers plus every "renretra" device.
			foreach ( IDriver ir in Driver.GetAllControllers() )
			{
				IController controller = ir as IController;
				if ( ( null != controller ) && controller.SupportsIr )
				{
					IrDevices.Add( controller );
				}
			}
			foreach ( IDriver ir in Driver.GetDevices( "renretra" ) )
			{
				IrDevices.Add( ir );
			}

			this.BackgroundImage = "av_gen.Images.background_macros.png";

			this.ButtonNormalImage = "av_gen.Images.mainmenu_macros.png";
			this.ButtonHotImage = "av_gen.Images.mainmenu_macros_2.png";
			this.ButtonPressedImage = "av_gen.Images.mainmenu_macros_3.png";
			this.ButtonCheckedImage = "av_gen.Images.mainmenu_macros_4.png";
			this.ButtonDisabledImage = "av_gen.Images.mainmenu_macros_5.png";

			this.ListHeight = 138;

			this.List.SmallImageList = new ImageList();
			this.List.SmallImageList.ImageSize = new Size( 16, 16 );
			// The list is kept sorted by the displayed name, so next-page order follows this
			// alphabetical order rather than the driver's collection order.
			this.List.Sorting = SortOrder.Ascending;

			// The checkmark becomes image index 0, which UpdateChecks assigns.
			this.List.SmallImageList.Images.Add( Image.FromStream( this.GetType().Assembly.GetManifestResourceStream( "av_gen.Images.icon_checkmark.png" ) ) );
			ListViewAPI.SetLabelTips( this.List );
		}

		public ArrayList IrDevices
		{
			get
			{
				return m_irDevices;
			}
		}

		/// <summary>
		/// Setting this selects the first list item whose Tag is the same object and scrolls it
		/// into view; if no item matches, only the field changes.
		/// </summary>
		private CommandCodeMacro CurrentMacro
		{
			get
			{
				return m_currentMacro;
			}
			set
			{
				m_currentMacro = value;
				foreach ( ListViewItem item in this.List.Items )
				{
					if ( item.Tag == value )
					{
						item.Selected = true;
						this.List.EnsureVisible( item.Index );
						break;
					}
				}
			}
		}

		/// <summary>
		/// Index -1 removes the icon, so a macro whose codes were all cleared loses its checkmark;
		/// items whose tag is not a macro keep their icon.
		/// </summary>
		public void UpdateChecks()
		{
			foreach ( ListViewItem item in this.List.Items )
			{
				CommandCodeMacro macro = item.Tag as CommandCodeMacro;
				if ( null != macro )
				{
					if ( macro.Codes.Count > 0 )
					{
						item.ImageIndex = 0;
					}
					else
					{
						item.ImageIndex = -1;
					}
				}
			}
		}

		public override void OnBeforePageDisplayed( WizardPage page )
		{
			// Checks are refreshed on every page change so edits made on the previous page show at
			// once.
			UpdateChecks();
			CommandCodeMacro macro = page.Tag as CommandCodeMacro;
			if ( null != macro )
			{
				CurrentMacro = macro;
			}
		}

		protected override WizardPage OnGetFirstPage()
		{
			WizardPage page = null;

			this.List.Items.Clear();
			foreach ( CommandCodeMacro macro in Driver.CommandCodeMacros.Values )
			{
				string macroName = "";
				// A macro bound to a proxy gets the proxy name appended, e.g. DisplayName "Power"
				// with proxy "Den" shows "Power (Den)".
				if ( 0 < macro.ProxyBindingID )
				{
					macroName = macro.DisplayName + " (" + Driver.GetProxyNameFromID( macro.ProxyBindingID ) + ")";
				}
				else
				{
					macroName = macro.DisplayName;
				}
				ListViewItem item = new ListViewItem( new string[] { macroName } );
				item.Tag = macro;
				this.List.Items.Add( item );
			}
			if ( 0 < this.List.Items.Count )
			{
				// The first visible row of the freshly filled and sorted list becomes the starting
				// macro.
				CurrentMacro = this.List.TopItem.Tag as CommandCodeMacro;
				if ( ControlMethod.InfraredExpander == Driver.DriverControlMethod )
				{
					page = new IRMacroPage( Driver, CurrentMacro, IrDevices );
				}
				else if ( ControlMethod.Serial == Driver.DriverControlMethod )
				{
					page = new SerialMacroPage( Driver, CurrentMacro );
				}
			}
			// With no macros, or a control method that is neither IR nor serial, null is returned
			// and the section has no page.
			if ( null != page )
			{
				page.Tag = CurrentMacro;
			}
			return page;
		}

		protected override WizardPage OnGetNextPage( WizardPage currentPage )
		{
			WizardPage page = null;

			if ( ( currentPage is IRMacroPage ) || ( currentPage is SerialMacroPage ) )
			{
				// The next macro comes from the selected row, not from the page's own macro; with
				// 3 rows and row 2 selected, 2 + 1 is not below 3, so null ends the section.
				if ( 0 < this.List.SelectedItems.Count )
				{
					int index = this.List.SelectedItems[0].Index;
					if ( index + 1 < this.List.Items.Count )
					{
						CurrentMacro = this.List.Items[index + 1].Tag as CommandCodeMacro;
						if ( ControlMethod.InfraredExpander == Driver.DriverControlMethod )
						{
							page = new IRMacroPage( Driver, CurrentMacro, IrDevices );
						}
						else if ( ControlMethod.Serial == Driver.DriverControlMethod )
						{
							page = new SerialMacroPage( Driver, CurrentMacro );
						}
					}
				}
			}
			if ( null != page )
			{
				page.Tag = CurrentMacro;
			}
			return page;
		}

		protected override WizardPage OnGetPageForListItem( ListViewItem item )
		{
			WizardPage newPage = null;
			CommandCodeMacro macro = item.Tag as CommandCodeMacro;

			// Clicking the row of the macro already shown builds no page and returns null.
			if ( macro != CurrentMacro )
			{
				CurrentMacro = macro;
				if ( ControlMethod.InfraredExpander == Driver.DriverControlMethod )
				{
					newPage = new IRMacroPage( Driver, CurrentMacro, IrDevices );
				}
				else if ( ControlMethod.Serial == Driver.DriverControlMethod )
				{
					newPage = new SerialMacroPage( Driver, CurrentMacro );
				}
			}
			if ( null != newPage )
			{
				newPage.Tag = CurrentMacro;
			}
			return newPage;
		}
	}
}
