/*
 * Tracks a driver's buttons as a list of name and on/off color entries, starting with three
 * placeholders until the driver reports real ones. Incoming driver XML either updates one entry or
 * replaces the whole list, and each update raises ButtonChangedEvent with the button's list
 * position as its index. Outgoing calls build DriverCommand messages for button actions and color
 * changes and hand them to the driver through DataToDriver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Drawing;

using Quasario.Designer.Controls;
using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;
using System.Reflection;

namespace light_v2
{
	public class Buttons
	{
		protected static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		
		private Driver m_Driver;
		/// <summary>
		/// A button's position in this list is its BUTTON_ID; OnDriverData_ButtonListInfo can swap
		/// in a different list of any length.
		/// </summary>
		public List<ButtonInfo> Values { get; private set; } = new List<ButtonInfo>();
		/// <summary>
		/// HandleButtonAction sends these as integer IDs, so TOP is 0, BOTTOM is 1 and TOGGLE is 2.
		/// </summary>
		public enum DefaultButton
		{
			TOP,
			BOTTOM,
			TOGGLE
		}

		public class ButtonInfo
		{
			public string name;
			public Color onColor;
			public Color offColor;
			public ButtonInfo() { }
		}
		
		/// <summary>
		/// The three placeholders, named "Unnamed Button: 0" to "Unnamed Button: 2", make indices 0
		/// to 2 valid before any driver data arrives.
		/// </summary>
		public Buttons(Driver parent)
		{
			m_Driver = parent;
			// Initialize to three unnamed buttons
			for (int i = 0; i < 3; i++)
			{
				Values.Add(new ButtonInfo());
				Values[i].name = "Unnamed Button: " + i.ToString();
			}
		}
	
		public event PropertyButtonChangedEvent ButtonChangedEvent;

		/// <summary>
		/// Only indices inside the current list are updated; an index equal to or above
		/// Values.Count is logged and dropped without an event.
		/// </summary>
		public void OnDriverData_ButtonInfo(XmlNode xmlNode)
		{
			XmlNode node = xmlNode.SelectSingleNode("BUTTON_ID");
			int index = int.Parse(node.InnerXml);
			if (index < Values.Count)
			{
				XmlNode nameNode = xmlNode.SelectSingleNode("NAME");
                Values[index].name = nameNode.InnerXml;
				XmlNode colorNode = xmlNode.SelectSingleNode("ON_COLOR");
				Values[index].onColor = Utility.stringToColor(colorNode.InnerXml);
				colorNode = xmlNode.SelectSingleNode("OFF_COLOR");
				Values[index].offColor = Utility.stringToColor(colorNode.InnerXml);
				if (ButtonChangedEvent != null)
					ButtonChangedEvent(index, Values[index].name, Values[index].onColor, Values[index].offColor);
			}
			else
				log.Error("saw button info for " + index + ", but only have " + Values.Count + " buttons");
		}

		/// <summary>
		/// If parsing fails, the list and listeners are left untouched; otherwise the list is
		/// replaced and one event is raised per button, in list order.
		/// </summary>
		public void OnDriverData_ButtonListInfo(XmlNode xmlNode)
		{	
			int index = 0;
			ButtonListInfoParser parser = new ButtonListInfoParser();
			if(parser.Parse(xmlNode))
			{
				this.Values = parser.Values;
				foreach(ButtonInfo bInfo in this.Values)
				{
					if(ButtonChangedEvent != null)
						ButtonChangedEvent(index, bInfo.name, bInfo.onColor, bInfo.offColor);					
					index++;
				}
			}			
		}

		public void HandleButtonAction(DefaultButton btn, ButtonAction action)
		{
			DriverCommand c = new DriverCommand("BUTTON_ACTION");
			c.AddStaticParameter("ACTION", (int)action);
			c.AddStaticParameter("BUTTON_ID", (int)btn);
			m_Driver.DataToDriver(c.Data);
		}

		/// <summary>
		/// Works on the list reached through m_Driver.Buttons and returns false without sending
		/// anything when the index is too large or the chosen color already matches; for example,
		/// setting an on color equal to the stored one returns false.
		/// </summary>
		public bool SetButtonColor(int index, Color newColor, bool onColor)
		{
			if (index >= m_Driver.Buttons.Values.Count)
				return false;

			DriverCommand c = new DriverCommand("SET_BUTTON_COLOR");
			c.AddStaticParameter("BUTTON_ID", index);
			ButtonInfo b = m_Driver.Buttons.Values[index];
			// The cached color is changed before the command is sent, so a later call with the
			// same color is treated as no change.
			if (onColor && b.onColor != newColor)
			{
				m_Driver.Buttons.Values[index].onColor = newColor;
				c.AddStaticParameter("ON_COLOR", Utility.colorToString(newColor));
			}
			else if (!onColor && (b.offColor != newColor))
			{
				m_Driver.Buttons.Values[index].offColor = newColor;
				c.AddStaticParameter("OFF_COLOR", Utility.colorToString(newColor));
			}
			else
			{
				return false;
			}
			m_Driver.DataToDriver(c.Data);
			return true;
		}
	}
}
