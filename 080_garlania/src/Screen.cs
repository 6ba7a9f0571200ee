/*
 * Models one menu screen: its ID, the room it belongs to (0 means all rooms), its name and its
 * buttons. The buttons are stored in a Hashtable keyed by title ("button1", "button2", ...), so
 * adding the same index twice replaces the earlier button. ToXml writes a <screen> element and
 * FromXml reads the same layout back, taking roomid from an attribute and every other value from
 * child elements.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using Quasario.Client;

namespace garlania
{
	public class Screen
	{
		#region Button Class

		public class Button
		{
		  public int ID;
		  public string Name;
		  public string Title;
		}

		#endregion

		public int ID; // PK
		public int RoomID; // FK into rooms
		public string Name;  //Menu Name
		public Hashtable Buttons;

		public Screen()
		{
			Buttons = new Hashtable();
		}
		
		public override string ToString()
		{
      // RoomID 0 is the same "All Rooms" value that NavigationControl reports.
      if (0 == RoomID)
      {
        return String.Format("All Rooms - {0}", Name);
      }
      else
      {
        SystemItem room = C4System.Instance.ItemManager.ItemFromID(RoomID);
      		
		    return String.Format("{0} - {1}", (null != room) ? room.Name : "Unknown", Name);
      }
		}

		public void AddButton(int index, string name)
		{
			Button item = new Button();

			// For example, RoomID 3, ID 2 and index 4 give 3000 + 200 + 8 = 3208. The factor of 2
			// leaves the odd number free for the release event.
			item.ID = (RoomID*1000) + (ID*100) + (index*2);
			item.Title = string.Format("button{0}", index);
			item.Name = name;

			Buttons[item.Title] = item;
		}
		
		public void FromXml(XmlNode node)
		{
			// The buttons are cleared before the null check, so a null node empties them but
			// leaves ID, RoomID and Name unchanged.
			Buttons.Clear();

			if (null != node)
			{
				ID = Convert.ToInt32(node["id"].InnerText);
				RoomID = Convert.ToInt32(node.Attributes["roomid"].InnerText);
				Name = node["name"].InnerText;

				XmlNodeList nodes = node.SelectNodes("./buttons/button");
				foreach (XmlNode foo in nodes)
				{
					Button button = new Button();
					
					button.ID = Convert.ToInt32(foo["id"].InnerText);
					button.Name = foo["name"].InnerText;
					button.Title = foo["title"].InnerText;
					
					Buttons[button.Title] = button;
				}
			}
		}

		public string ToXml()
		{
			StringWriter result = new StringWriter();

			XmlTextWriter writer = new XmlTextWriter(result);
			writer.WriteStartElement("screen");
			writer.WriteAttributeString("roomid", RoomID.ToString());

			writer.WriteElementString("id", ID.ToString());
			writer.WriteElementString("name", Name);
			writer.WriteStartElement("buttons");
			
			// Hashtable order is unspecified, so buttons may be written in any order; FromXml keys
			// them by title again, so order is not needed.
			foreach (Button button in Buttons.Values)
			{
				writer.WriteStartElement("button");
				writer.WriteElementString("id", button.ID.ToString());
				writer.WriteElementString("name", button.Name);
				writer.WriteElementString("title", button.Title);
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
			writer.WriteEndElement();
			// Closing the writer flushes everything into the StringWriter before its text is
			// taken.
			writer.Close();

			return result.ToString();
		}

	}
}
