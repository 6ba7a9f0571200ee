/*
 * Shows a parameter's value as formatted text, and its "..." button lets the user pick devices and
 * rooms, or a single variable, in a BrowseSystemItemsForm. The choice is written back into the
 * ParameterDeviceSelector as a comma-separated string. The SelectorType string decides which
 * branch runs; for any other type the dialog is only created and disposed. When a parent
 * CommandsControl was given, each accepted change is followed by its SendSelectedCommand.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Quasario.Client;
using Quasario.Designer.Controls;

namespace lua_gen
{
	public partial class ParameterDeviceSelectorControl : ParameterBaseControl
	{
		private ParameterDeviceSelector m_ParameterCustomSelectInfo = null;
        /// <summary>
        /// Null when built with the one-argument constructor; changes are then stored but no parent
        /// is notified.
        /// </summary>
        private CommandsControl m_ParentControl = null;

		public ParameterDeviceSelectorControl() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        public ParameterDeviceSelectorControl(ParameterDeviceSelector info, CommandsControl ParentControl)
			: base(info)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_ParameterCustomSelectInfo = info;
            m_ParentControl = ParentControl;

			Initialize();
		}

		public ParameterDeviceSelectorControl(ParameterDeviceSelector info)
			: base(info)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_ParameterCustomSelectInfo = info;

			Initialize();
		}

		private void Initialize()
		{
			// The text comes from ParamDisplay, not ParamValue, and is refreshed the same way
			// after each accepted pick.
			txtValue.Text = CodeItemCommon.formatVarValue(m_ParameterCustomSelectInfo.ParamDisplay); 
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			BrowseSystemItemsForm s = new BrowseSystemItemsForm();

			s.MultiSelect = m_ParameterCustomSelectInfo.IsMultiSelect;
			if (m_ParameterCustomSelectInfo.SelectorType == "DEVICE_SELECTOR")
			{
				// set for devices

				string[] deviceTypes = new string[m_ParameterCustomSelectInfo.C4IList.Count];
				int index = 0;
				// Copies the allowed device types from C4IList into a string array for the
				// dialog's DeviceTypes.
				foreach (string device in m_ParameterCustomSelectInfo.C4IList)
				{
					deviceTypes[index] = device;
					index++;
				}

				// get current selected devices
				string[] selectedList = m_ParameterCustomSelectInfo.ParamValue.Split(',');
				ArrayList displayDevices = new ArrayList();
				
				foreach(string devType in selectedList)
				{
					// get current value items
                    if (!String.IsNullOrEmpty(devType))
                    {
                        Device device = C4System.Instance.ItemManager.DeviceFromID(int.Parse(devType));							
                        if (device != null)
                        {
                            displayDevices.Add(device);
                            continue;
                        }

                        Room room = C4System.Instance.ItemManager.RoomFromID(int.Parse(devType));							
                        if (room != null)
                        {
                            displayDevices.Add(room);
                            continue;
                        }
                    }
				}
                s.CheckedItems = displayDevices;

				s.DeviceTypes = deviceTypes;
			
				// make dialog box message based on the parameter type 
				s.Description = "Select devices to be used for this parameter";
				s.Text = "Select devices...";

				string SelectedList = "";
				// bAdd is true only until the first ID is written, so commas fall between IDs:
				// checked device 12 then room 3 gives "12,3", and an empty selection gives "".
				bool bAdd = true;

				if (s.ShowDialog(this) == DialogResult.OK)
				{
					foreach(object item in s.CheckedItems)
					{
						Device device = item as Device;
						if(device != null)
						{
							if (bAdd)
							{
								SelectedList += device.ID;
								bAdd = false;
							}
							else
							{
								SelectedList +=  "," + device.ID;
							}
						}
						else
						{
							// Checked items that are neither a Device nor a Room are left out of
							// the list.
							Room room = item as Room;							
							if(room != null)
							{
								if (bAdd)
								{
									SelectedList += room.ID;
									bAdd = false;
								}
								else
								{
									SelectedList +=  "," + room.ID;
								}
							}
						}
					}

					// Written only when the dialog returns OK; Cancel keeps the old value and
					// text.
					m_ParameterCustomSelectInfo.ParamValue = SelectedList;
				
					txtValue.Text = CodeItemCommon.formatVarValue(m_ParameterCustomSelectInfo.ParamDisplay);

					// on change event
					if(m_ParentControl != null)
					{
						m_ParentControl.SendSelectedCommand();
					}
				}
			}
			else if (m_ParameterCustomSelectInfo.SelectorType == "VARIABLE_SELECTOR" || m_ParameterCustomSelectInfo.SelectorType == "VARIABLE_SELECTOR_VALUE")
			{
				// set for variables

				ArrayList displayVariables = new ArrayList();
				
				// The variable dialog opens with nothing checked, whatever ParamValue holds.
				s.CheckedItems = displayVariables;

				s.DeviceTypes = null;
                s.VariableTypeFilter = m_ParameterCustomSelectInfo.VariableType;
			
				// make dialog box message based on the parameter type 
				s.Description = "Select variable to be used for this property";
				s.Text = "Select variable...";

				if (s.ShowDialog(this) == DialogResult.OK)
				{
					// Pressing OK with nothing checked keeps the old value and sends no
					// notification.
					if (s.CheckedItems.Count > 0)
					{
						// Only the first checked item is used: device 25 with variable 1001 is
						// stored as "25,1001".
						Variable vable = s.CheckedItems[0] as Variable;

						m_ParameterCustomSelectInfo.ParamValue = vable.DeviceID + "," + vable.VariableID;
				
						txtValue.Text = CodeItemCommon.formatVarValue(m_ParameterCustomSelectInfo.ParamDisplay);
						// VARIABLE_SELECTOR_VALUE also keeps the two IDs separately in DevID and
						// VarID.
						if (m_ParameterCustomSelectInfo.SelectorType == "VARIABLE_SELECTOR_VALUE")
						{
							m_ParameterCustomSelectInfo.DevID = vable.DeviceID;
							m_ParameterCustomSelectInfo.VarID = vable.VariableID;
						}

						// on change event
						if(m_ParentControl != null)
						{
							m_ParentControl.SendSelectedCommand();
						}
					}

				}
			}

			s.Dispose();
		}
	}
}
