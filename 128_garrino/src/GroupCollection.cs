using System.Collections;
using System.Xml;

namespace garrino
{
	/// <summary>
	/// Summary description for GroupCollection.
	/// </summary>
	class GroupCollection : ArrayList
	{
		public string to_xml()
		{
			// The string is built by concatenation and then reparsed, so a group whose to_xml
			// yields malformed XML makes LoadXml throw here.
			string xml = "<groups>";
			foreach (IntercomGroup group in this)
			{
				xml = xml + group.to_xml();
			}
			xml = xml + "</groups>";

			XmlDocument xml_doc = new XmlDocument();
			xml_doc.LoadXml(xml);
			return xml_doc.OuterXml;
		}
		public void from_xml(string xml)
		{
			// The list is cleared before parsing, so malformed XML leaves it empty rather than
			// keeping old groups.
			this.Clear();
			if (xml != null)
			{
				XmlDocument xml_doc = new XmlDocument();
				xml_doc.LoadXml(xml);
				// The first groups element anywhere in the document is used; every child node,
				// whatever its name, becomes an IntercomGroup.
				XmlNode root = xml_doc.SelectSingleNode("//groups");
				if (root != null)
				{
					foreach (XmlNode menu_item in root)
					{
						this.Add(new IntercomGroup(menu_item));
					}
				}
			}
		}
		public void from_xml(XmlNode xml_node)
		{
			this.Clear();
			// Unlike the string overload, the node itself must be named groups; any other node
			// leaves the list empty.
			if (xml_node != null && xml_node.Name == "groups")
			{
				foreach (XmlNode menu_item in xml_node)
				{
					this.Add(new IntercomGroup(menu_item));
				}
			}
		}
		/// <summary>
		/// gets the group with the given id.  WARNING: can be null
		/// </summary>
		/// <param name="id">the id of the group (1-8)</param>
		/// <returns></returns>
		public IntercomGroup get_group(int id)
		{
			// Returns the first match by ID, or null when no group has that ID.
			IntercomGroup group = null;
			foreach (IntercomGroup possible_group in this)
			{
				if (id == possible_group.ID)
				{
					group = possible_group;
					break;
				}
			}
			return group;
		}
	}
}
