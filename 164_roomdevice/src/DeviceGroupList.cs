/*
 * Keeps a named group of devices split into visible and hidden lists and reports their order to a
 * driver. SetDeviceOrder walks the visible list and then the hidden list, writes one XML entry per
 * device with a running order number and a hidden flag, and sends the XML to the driver inside the
 * command named by SetOrderCommand. The lock flag is only stored and exposed.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using Quasario.Client;
using Quasario.Common;
using Quasario.Designer.Controls;



namespace roomdevice
{
	class DeviceGroupList
	{
		Driver m_Driver;
		string m_Name;
		string m_SetOrderCommand;

		bool m_IsLocked;

		/// <summary>
		/// Both lists hold Device objects, and SetDeviceOrder casts each item to Device. Their
		/// order, visible before hidden, sets the order numbers that are sent.
		/// </summary>
		System.Collections.ArrayList m_VisibleList;
		System.Collections.ArrayList m_HiddenList;


		/// <summary>
		/// DeviceGroupList
		/// </summary>
		public DeviceGroupList( Driver driver, string Name, string SetOrderCommand)
		{
			m_Driver = driver;
			m_Name = Name;
			m_SetOrderCommand = SetOrderCommand;

			m_IsLocked = false;

			m_VisibleList = new System.Collections.ArrayList();
			m_HiddenList = new System.Collections.ArrayList();
		}


		/// <summary>
		/// ToString
		/// </summary>
		public override string ToString()
		{
			return m_Name;
		}


		/// <summary>
		/// IsLocked
		/// </summary>
		public bool IsLocked
		{
			get
			{
				return m_IsLocked;
			}
			set
			{
				m_IsLocked = value;
			}
		}


		/// <summary>
		/// SetOrderCommand
		/// </summary>
		public string SetOrderCommand
		{
			get
			{
				return m_SetOrderCommand;
			}
		}



		/// <summary>
		/// HasVisibleItems
		/// </summary>
		public bool HasVisibleItems
		{
			get
			{
				return (m_VisibleList.Count > 0);
			}
		}

		/// <summary>
		/// HasHiddenItems
		/// </summary>
		public bool HasHiddenItems
		{
			get
			{
				return (m_HiddenList.Count > 0);
			}
		}

		/// <summary>
		/// HasItems
		/// </summary>
		public bool HasItems
		{
			get
			{
				return (this.HasVisibleItems || this.HasHiddenItems);
			}
		}



		/// <summary>
		/// SetDeviceOrder
		/// </summary>
		public void SetDeviceOrder()
		{
			Quasario.Common.Driver.DriverCommand oDriverCommand = null;
			oDriverCommand = new Quasario.Common.Driver.DriverCommand(this.SetOrderCommand);

			StringWriter stringWriter = new StringWriter();
			XmlTextWriter xtw = new XmlTextWriter(stringWriter);
			xtw.WriteStartElement("devicedata");

			// Numbering starts at 1 and is not reset between the two lists. With two visible
			// devices and one hidden device, the hidden device gets order 3.
			int nOrder = 1;

			System.Collections.IEnumerator enumerator;

			enumerator = m_VisibleList.GetEnumerator();
			while (enumerator.MoveNext() == true )
			{
				Device device = (Device)enumerator.Current;
				xtw.WriteStartElement("device");
				xtw.WriteElementString("deviceid", device.ID.ToString());
				xtw.WriteElementString("order", nOrder.ToString());
				// The flag is 0 here and 1 in the hidden loop, so the receiver can tell which list
				// each device came from.
				xtw.WriteElementString("hidden", "0");
				xtw.WriteEndElement();
				nOrder++;
			}


			enumerator = m_HiddenList.GetEnumerator();
			while (enumerator.MoveNext() == true)
			{
				Device device = (Device)enumerator.Current;
				xtw.WriteStartElement("device");
				xtw.WriteElementString("deviceid", device.ID.ToString());
				xtw.WriteElementString("order", nOrder.ToString());
				xtw.WriteElementString("hidden", "1");
				xtw.WriteEndElement();
				nOrder++;
			}

			xtw.WriteEndElement();
			// Closing the writer writes the closing devicedata tag into stringWriter before its
			// text is read below.
			xtw.Close();


			if (oDriverCommand != null)
			{
				string data = stringWriter.ToString();
				// The XML travels as a static parameter named DEVICE_DATA_XML, and the command's
				// Data is what is passed on to the driver.
				oDriverCommand.AddStaticParameter("DEVICE_DATA_XML", "XML", data);
				m_Driver.DataToDriver(oDriverCommand.Data);
			}
		}
	}
}
