/*
 * Holds the labels for the star and pound keys and for four lettered keys, each with a visibility
 * flag, set from configuration text. SetKeyInfoFromXML wraps an XML fragment in a root element,
 * reads its visible and label children, and applies them to the key named by WhichKey. The star
 * and pound setters decode HTML entities until the text stops changing.
 */
using System;
using System.Xml;
using System.Web;

namespace security
{
	public class UserKeypad
	{
		private string m_StarText = @"*";
		private string m_PoundText = @"#";

		/// <summary>
		/// Each lettered key starts labelled with its letter and hidden.
		/// </summary>
		private UserKeypadKey m_AKey = new UserKeypadKey(@"A");
		private UserKeypadKey m_BKey = new UserKeypadKey(@"B");
		private UserKeypadKey m_CKey = new UserKeypadKey(@"C");
		private UserKeypadKey m_DKey = new UserKeypadKey(@"D");

		public UserKeypad()
		{
		}

		public string StarText
		{
			get { return m_StarText; }
			set { m_StarText = UnEscape(value); }
		}

		public string PoundText
		{
			get { return m_PoundText; }
			set { m_PoundText = UnEscape(value); }
		}

		public string AKeyText
		{
			get { return m_AKey.KeyText; }
		}

		public string BKeyText
		{
			get { return m_BKey.KeyText; }
		}

		public string CKeyText
		{
			get { return m_CKey.KeyText; }
		}

		public string DKeyText
		{
			get { return m_DKey.KeyText; }
		}

		public bool AKeyVisible
		{
			get { return m_AKey.IsVisible; }
		}

		public bool BKeyVisible
		{
			get { return m_BKey.IsVisible; }
		}

		public bool CKeyVisible
		{
			get { return m_CKey.IsVisible; }
		}

		public bool DKeyVisible
		{
			get { return m_DKey.IsVisible; }
		}


		public void SetKeyInfoFromXML(string WhichKey, string InnerXML)
		{
			// If the fragment omits visible the key ends up hidden; if it omits label the key name
			// becomes the label.
			bool bIsVisible = false;
			string szKeyLabel = WhichKey;

			// The added root lets a fragment holding several sibling elements load as one
			// document; malformed text makes LoadXml throw.
			string szFullXML = @"<KeyInfo>" + InnerXML + @"</KeyInfo>";
			XmlDocument XmlDataDoc = new XmlDocument();
			XmlDataDoc.LoadXml(szFullXML);

			foreach (XmlNode XmlDataChildNode in XmlDataDoc.FirstChild.ChildNodes)
			{
				switch (XmlDataChildNode.Name)
				{
					case @"visible":
						// Boolean.Parse accepts true or false in any letter case and throws on
						// anything else.
						bIsVisible = Boolean.Parse(XmlDataChildNode.InnerText);
						break;

					case @"label":
						szKeyLabel = XmlDataChildNode.InnerText;
						break;
				}
			}

			// A WhichKey other than A to D parses the XML but changes nothing.
			switch (WhichKey)
			{
				case @"A":
					m_AKey.IsVisible = bIsVisible;
					m_AKey.KeyText = szKeyLabel;
					break;

				case @"B":
					m_BKey.IsVisible = bIsVisible;
					m_BKey.KeyText = szKeyLabel;
					break;

				case @"C":
					m_CKey.IsVisible = bIsVisible;
					m_CKey.KeyText = szKeyLabel;
					break;

				case @"D":
					m_DKey.IsVisible = bIsVisible;
					m_DKey.KeyText = szKeyLabel;
					break;
			}
		}

		private string UnEscape(string InString)
		{
			string OldString;
			string Return = InString;

			// Example: "&amp;lt;" decodes to "&lt;", then to "<". The next pass leaves it
			// unchanged, so the loop stops and "<" is returned.
			do
			{
				OldString = Return;
				Return = HttpUtility.HtmlDecode(Return);
			} while (OldString != Return);

			return OldString;
		}

		private class UserKeypadKey
		{
			private bool m_IsVisible;
			private String m_KeyText = @"";

			public UserKeypadKey(String KeyName)
			{
				m_KeyText = KeyName;
			}

			public string KeyText
			{
				get { return m_KeyText; }
				set { m_KeyText = value; }
			}

			public bool IsVisible
			{
				get { return m_IsVisible; }
				set { m_IsVisible = value; }
			}
		}
	}
}
