/*
 * Holds a tab's name and file, which are read from a tab element's name and file attributes when
 * present.
 */
using System;
using System.Xml;

namespace lua_gen
{
	public class CustomTab
	{
		public string Name = "Tab";
		public string File = "Index.html";

		public CustomTab()
		{	
		}

		public CustomTab(XmlNode node)
		{
			// Any other element keeps both defaults.
			if(!node.LocalName.Equals("tab"))
				return;

			foreach(XmlAttribute attr in node.Attributes)
			{
				if(attr.Name.Equals("name"))
					this.Name = attr.Value;
				if(attr.Name.Equals("file"))
					this.File = attr.Value;
			}

		}
	}
}
