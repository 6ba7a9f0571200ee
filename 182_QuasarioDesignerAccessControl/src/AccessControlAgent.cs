/*
 * Acts as the designer agent for security administration. It gives the host fixed identity, image
 * and visibility settings, builds the navigation and view controls on request, and passes device
 * data to whatever handlers are attached to its send events. The navigation control it creates
 * calls FireSelectionChanged with the chosen item's text, and the agent raises that again as
 * SelectedItemChanged for listeners in this assembly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Quasario;
using Quasario.Designer;
using Quasario.Designer.Interfaces;
using Quasario.Client;
using Quasario.Designer.Controls;

namespace Quasario.Designer.AccessControl
{
	public class AccessControlAgent : IAgent
	{
		public static readonly int AccessControlAgentID = 100062;
		public event SendToDeviceEventHandler SendToDevice;
		public event SendToDeviceExEventHandler SendToDeviceEx;
		internal event NavSelectionChangedHandler SelectedItemChanged;


		public AccessControlAgent()
		{
		}

		#region IAgent	

		public bool AllowUserToAdd
		{
			get { return true; }
		}

		public bool AllowUserToDelete
		{
			get { return true; }
		}

		public void Initialize()
		{
		}

		/// <summary>
		/// Does nothing when no handler is attached, so data sent before the host subscribes is
		/// dropped without notice.
		/// </summary>
		public void SendDataToDevice(string data)
		{
			if (SendToDevice != null)
			{
                SendToDevice(data);
			}
		}

		/// <summary>
		/// Returns the attached handler's reply, or null when nothing subscribes, so callers must
		/// handle a null result.
		/// </summary>
		public String SendDataToDeviceEx(string data)
		{
			if (SendToDeviceEx != null)
			{
				return SendToDeviceEx(data);
			}
			else
			{
				return null;
			}
		}
		public virtual string ConfigData
		{
			get
			{
				// Embeds the agent ID, which gives <driver>100062</driver>.
				return string.Format("<driver>{0}</driver>", AccessControlAgentID);
			}
		}

		public string Assembly
		{
			get
			{
				return null;
			}
		}

		public int DeviceID
		{
			get { return AccessControlAgentID; }
		}

		public string Name
		{
			get { return "Security Administration"; }
		}

		public string SmallImage
		{
			get { return "devices_sm\\c4.gif"; }
		}

		public string LargeImage
		{
			get { return "devices_sm\\c4.gif"; }
		}

		public bool DisplayInConnections
		{
			get { return false; }
		}

		public bool ShowChildrenInConnections
		{
			get { return false; }
		}

		public bool ShowChildrenInSystemDesign
		{
			get { return true; }
		}

		public bool ShowChildrenInProgramming
		{
			get { return true; }
		}

		#endregion

		#region UI and platform

		/// <summary>
		/// Each call builds a new control bound to this agent. Any type other than Navigation or
		/// View gives null, which matches HasControl.
		/// </summary>
		public virtual System.Windows.Forms.Control CreateControl(Quasario.Designer.Interfaces.DriverControlType controlType)
		{
			if (controlType == DriverControlType.Navigation)
			{
				return new AccessControlNavControl(this);
			}
			else if (controlType == DriverControlType.View)
			{
				return new AccessControlViewControl(this);
			}
			else
			{
				return null;
			}
		}

		public virtual bool HasControl(Quasario.Designer.Interfaces.DriverControlType controlType)
		{
			bool ret = false;
			switch (controlType)
			{
				case DriverControlType.Navigation:
				case DriverControlType.View:
					ret = true;
					break;

				default:
					ret = false;
					break;
			}

			return ret;
		}

		#endregion

		public virtual void OnDataFromDriver(string xml)
		{
		}

		/// <summary>
		/// The navigation control calls this with the selected entry's text. With no subscribers,
		/// the selection goes nowhere.
		/// </summary>
		internal void FireSelectionChanged(object item)
		{
			if (SelectedItemChanged != null)
			{
				SelectedItemChanged(item);
			}
		}
	}
}
