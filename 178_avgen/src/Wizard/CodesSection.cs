/*
 * Runs the wizard section for a driver's command codes: a start page, then one capture page per
 * code, walked through a sorted list. Each list item carries a code ID in its Tag, and a checkmark
 * when that code already holds IR pattern or serial data. For IR-controlled drivers, one
 * controller chosen from IrDevices can be set as IrDevice. Setting it starts IR learning and sets
 * passthrough from the extra control's checkbox, and the controller's replies are passed on
 * through CommandFromController. Leaving the section, or moving past the last code, clears
 * IrDevice so learning and passthrough are switched off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Xml;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using Quasario.Designer.Controls;

namespace av_gen.Wizard
{
	public class CodesSection : WizardSection
	{
		//
		// Other things we use as data
		//
		private Driver			Driver;
		private int				m_currentCodeId;
		private ArrayList		m_irDevices;
		private DriverBase	m_irDevice;

    /// <summary>
    /// Setting this also selects the list item whose Tag equals the ID and scrolls it into view; an
    /// ID with no item only updates the field.
    /// </summary>
    private int CurrentCodeId
    {
      get
      {
        return m_currentCodeId;
      }
      set
      {
        m_currentCodeId = value;

        foreach(ListViewItem item in List.Items)
        {
          // Every item Tag must be a boxed int, as set in OnGetNextPage, or this cast throws.
          if ((int)item.Tag == value)
          {
            item.Selected = true;
            List.EnsureVisible(item.Index);
            break;
          }
        }
      }
    }

		//
		#region IR Learning Stuff
		// Copies of the same stuff in the drivers
		//
		public event CommandFromControllerEventHandler CommandFromController;

		/// <summary>
		/// The section is set up with the list hidden; it is shown only on capture pages.
		/// </summary>
		public CodesSection(WizardForm wizard, Driver driver, bool editingExisting) : base(wizard, true, true)
		{
			Driver = driver;
			IrDevice = null;
			m_irDevices = new ArrayList();

			//
			// Add the controllers we know can do IR to the list of IR capable controllers
			//
			foreach(IDriver driver2 in Driver.GetAllControllers())
			{
				IController irController = driver2 as IController;
				if (irController != null && irController.SupportsIr)
				{
					IrDevices.Add(irController);
				}
			}

			//
			// Add all the IOX's we know about to the list of IR capable controllers
			//
			foreach(IDriver driver2 in Driver.GetDevices("renretra"))
			{
				IrDevices.Add(driver2);
			}
			BackgroundImage		= "av_gen.Images.background_codes.png";
			ButtonNormalImage	= "av_gen.Images.mainmenu_codes.png";
			ButtonHotImage		= "av_gen.Images.mainmenu_codes_2.png";
			ButtonPressedImage	= "av_gen.Images.mainmenu_codes_3.png";
			ButtonCheckedImage	= "av_gen.Images.mainmenu_codes_4.png";
			ButtonDisabledImage	= "av_gen.Images.mainmenu_codes_5.png";

			IRPassthroughControl irControl = new IRPassthroughControl();
			ExtraControl = irControl;
			ShowExtraControl = false;
			PlaceExtraControl = false;

			//
			// Setup ir checkbox and event handler, if any.
			//
			if (Driver.DriverControlMethod == ControlMethod.Ir)
			{
				irControl.CheckBox.CheckedChanged += new EventHandler(OnCheckChangedPassthrough);
			}

			//
			// Setup up the List control
			//
			ShowList = false;
			ListHeight = 130;
			List.SmallImageList = new ImageList();
			List.SmallImageList.ImageSize = new Size(16,16);
			// Items are kept in ascending text order, so moving to the "next" code follows the
			// sorted names, not the order in the driver's collection.
			List.Sorting = SortOrder.Ascending;
			List.SmallImageList.Images.Add(Image.FromStream(GetType().Assembly.GetManifestResourceStream("av_gen.Images.icon_checkmark.png")));
			ListViewAPI.SetLabelTips(List);
		}
		#endregion

    public ArrayList IrDevices
    {
      get
      {
        return m_irDevices;
      }
    }

		//
		// A device can be selected for associated IR Learning
		// There can only be one device selected at anytime
		// Deselecting all IR capable devices will clear this control.
		//
		public DriverBase IrDevice
		{
			get
			{
				return m_irDevice;
			}
			set
			{
				// Assigning the same device again does nothing, so learning is not restarted.
				if (m_irDevice != value)
				{
					// The old device is told to stop learning and passthrough and is unhooked
					// before the field changes, so it can no longer raise events here.
					if (m_irDevice != null && Driver.DriverControlMethod == ControlMethod.Ir)
					{
						DisableIRLearn(IrDevice);
						DisableIRPassthrough(IrDevice);
						m_irDevice.DataFromDevice -= new DataFromDeviceEventHandler(OnDataFromControllerDevice);
					}

					m_irDevice = value;

					if (m_irDevice != null && Driver.DriverControlMethod == ControlMethod.Ir)
					{
						EnableIRLearn(IrDevice);
						m_irDevice.DataFromDevice += new DataFromDeviceEventHandler(OnDataFromControllerDevice);
						// Passthrough follows the checkbox state at the moment the device is
						// chosen; later changes go through OnCheckChangedPassthrough.
						if (ExtraControl != null)
						{
							if (((IRPassthroughControl)ExtraControl).CheckBox.Checked)
							{
								EnableIRPassthrough(IrDevice);
							}
							else
							{
								DisableIRPassthrough(IrDevice);
							}
						}
					}
				}
			}
		}

    /// <summary>
    /// Refreshes each item's icon: index 0 when the driver's code has a non-empty IR pattern or
    /// serial text for the driver's control method, otherwise index 1. Items whose ID is missing
    /// from the driver, and drivers using other control methods, keep their icon.
    /// </summary>
    public void UpdateChecks()
    {
      foreach (ListViewItem item in List.Items)
      {
        int codeId = (int)item.Tag;
	
				if (Driver.CommandCodes.Contains(codeId))
        {
					if (Driver.DriverControlMethod == ControlMethod.Ir)
					{
						try
						{
              if (Driver.CommandCodes[codeId].Pattern.Length > 0)
              {
                item.ImageIndex = 0;
              }
              else
              {
                item.ImageIndex = 1;
              }
						}
						catch
						{
							item.ImageIndex = 1;
						}
					}
					else if (Driver.DriverControlMethod == ControlMethod.Serial)
					{
						try
						{
							if (Driver.CommandCodes[codeId].SerialDataToString().Length > 0)
							{
								item.ImageIndex = 0;
							}
							else
							{
								item.ImageIndex = 1;
							}
						}
						catch
						{
							item.ImageIndex = 1;
						}
					}
        }
      }
    }

    //
    // This stuff is done mostly for back/close callback functions
    // If we call WizardForm.SetPage() the OnBeforePageDisplayed callback
    // on Section won't be called.
    //

    public override void OnValidatingSection(bool closing)
    {
      // Clearing the device sends the stop-learn and stop-passthrough commands before the section
      // closes.
      IrDevice = null;
    }

    public override void OnBeforePageDisplayed(WizardPage page)
    {
      UpdateChecks();

      if (page is CommandCodesPage)
      {
        BackgroundImage = "av_gen.Images.background_codes.png";

				ShowExtraControl = false;
				PlaceExtraControl = false;
				ShowList = false;
      }
      else if (page is CaptureIRCodePage)
      {
        BackgroundImage = "av_gen.Images.background_codes_list.png";

				ShowExtraControl = true;
				PlaceExtraControl = false;
        ShowList = true;
        // Both capture pages have their Tag set to the code ID in OnGetPageForListItem, so the
        // list follows the page being shown.
        CurrentCodeId = (int)page.Tag;
      }
      else if (page is CaptureSerialCodePage)
      {
        BackgroundImage = "av_gen.Images.background_codes_list.png";

				PlaceExtraControl = true;
				ShowExtraControl = false;
        ShowList = true;
        CurrentCodeId = (int)page.Tag;
      }
    }

    protected override WizardPage OnGetFirstPage()
    {
      return new CommandCodesPage(Driver);
    }

    /// <summary>
    /// Builds the capture page that matches the driver's control method; a driver that is neither
    /// IR nor serial gets null.
    /// </summary>
    protected override WizardPage OnGetPageForListItem(ListViewItem item)
    {
      WizardPage page = null;
      int codeId = (int)item.Tag;
      CurrentCodeId = codeId;

			if (Driver.DriverControlMethod == ControlMethod.Ir)
			{
				page = new CaptureIRCodePage(this, Driver, CurrentCodeId);
			}
			else if (Driver.DriverControlMethod == ControlMethod.Serial)
			{
				page = new CaptureSerialCodePage(this, Driver, CurrentCodeId);
			}

			if (page != null)
			{
				page.Tag = CurrentCodeId;
			}
      return page;
    }

    protected override WizardPage OnGetNextPage(WizardPage currentPage)
    {
      WizardPage nextPage = null;

      if (currentPage is CommandCodesPage)
      {
        // The list is rebuilt from the driver's codes on each pass from the start page, with every
        // icon first unchecked and then corrected by UpdateChecks.
        List.Items.Clear();
        foreach (CommandCode code in Driver.CommandCodes.Values)
        {
          ListViewItem item = new ListViewItem(new string[] { code.Name });
          item.Tag = code.ID;
          item.ImageIndex = 1;
          List.Items.Add(item);
        }

        if (List.Items.Count > 0)
        {
          // The first page shown is for the top visible item, which after a rebuild is normally
          // the first in sorted order.
          nextPage =  OnGetPageForListItem(List.TopItem);
        }

        List.Invalidate();
        UpdateChecks();
      }
      else if (currentPage is CaptureIRCodePage || currentPage is CaptureSerialCodePage)
      {
        if (List.SelectedItems.Count > 0)
        {
          int index = List.SelectedItems[0].Index;

          // With 3 items and index 1 selected, the next page is for item 2; with index 2 selected,
          // 3 is not below 3, so no page is returned.
          if ((index + 1) < List.Items.Count)
          {
            nextPage =  OnGetPageForListItem(List.Items[index + 1]);
          }
        }

        // Reaching the end of the list, or having nothing selected, releases the IR device.
        if (nextPage == null)
        {
          IrDevice = null;
        }
      }

      return nextPage;
    }

		#region Sending data to device stuff
		/// <summary>
		/// The device's data must be a well-formed XML string, or LoadXml throws. Only learned-code
		/// and frequency-change commands are forwarded, and only when a listener is attached.
		/// </summary>
		private void OnDataFromControllerDevice(string data)
		{
			//
			// This should be an xml chunk, let's package it as a driver command
			// and send it with our CommandFromController event.
			//
			XmlDocument xmldoc = new XmlDocument();
			xmldoc.LoadXml(data);
			DriverCommand command = new DriverCommand("newcommand");
			command.FromCommandXml(xmldoc.FirstChild);

			if (command.Name == "IRCODE_LEARNED" || command.Name == "IRCODE_FREQCHANGED")
			{
				if (CommandFromController != null)
				{
					CommandFromController(command);
				}
			}
		}

		private void OnCheckChangedPassthrough(object sender, EventArgs e)
		{
			if (((IRPassthroughControl)ExtraControl).CheckBox.Checked)
			{
				EnableIRPassthrough(IrDevice);
			}
			else
			{
				DisableIRPassthrough(IrDevice);
			}
		}

		/// <summary>
		/// These four helpers each send one named command as XML to the controller and do nothing
		/// for a null controller, such as when no IR device is chosen.
		/// </summary>
		private void DisableIRPassthrough(DriverBase controller)
		{
			if (controller != null)
			{
				DriverCommand command = new DriverCommand("DISABLE_IR_PASS");
				controller.DataToDriver(command.ToCommandXml());
			}
		}

		private void EnableIRPassthrough(DriverBase controller)
		{
			if (controller != null)
			{
				DriverCommand command = new DriverCommand("ENABLE_IR_PASS");
				controller.DataToDriver(command.ToCommandXml());
			}
		}

		private void DisableIRLearn(DriverBase controller)
		{
			if (controller != null)
			{
				DriverCommand command = new DriverCommand("STOP_IR_LEARN");
				controller.DataToDriver(command.ToCommandXml());
			}
		}

		private void EnableIRLearn(DriverBase controller)
		{
			if (controller != null)
			{
				DriverCommand command = new DriverCommand("START_IR_LEARN");
				controller.DataToDriver(command.ToCommandXml());
			}
		}
		#endregion
	}
}
