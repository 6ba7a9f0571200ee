/*
 * Stores accounts as XML, with an accounts root and one account element per entry. Load always
 * returns a usable list, and Save writes back only the accounts flagged ManualAdd.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Quasario.RemoteAccess
{
	[XmlRoot("accounts")]
	public class AccountList
	{
		public AccountList()
		{
		}

		/// <summary>
		/// ArrayList is untyped, so XmlSerializer is given the element type here. Each item is read
		/// and written as an account element.
		/// </summary>
		[XmlElement("account", typeof(Account))]
		public ArrayList Accounts { get; } = new ArrayList();

		public static AccountList Load(string path)
		{
			var serializer = new XmlSerializer(typeof(AccountList));
			AccountList list = null;
			try
			{
				if (File.Exists(path))
				{
					using (var reader = new StreamReader(path))
					{
						list = (AccountList)serializer.Deserialize(reader);
					}
				}
			}
			catch (Exception)
			{
				list = null;
			}
			// A missing file, unreadable XML or a null result all fall back to an empty list, so
			// callers never receive null.
			if (list == null)
			{
				list = new AccountList();
			}
			return list;
		}

		public static void Save(AccountList list, string path)
		{
			AccountList manualAccounts = new AccountList();
			foreach (Account a in list.Accounts)
			{
				if (a.ManualAdd)
				{
					manualAccounts.Accounts.Add(a);
				}
			}

			var serializer = new XmlSerializer(typeof(AccountList));
			XmlTextWriter writer = null;
			try
			{
				writer = new XmlTextWriter(path, Encoding.UTF8)
				{
					Formatting = Formatting.Indented
				};
				// Any exception while writing is caught and not reported, so the caller gets no
				// sign that the save failed.
				serializer.Serialize(writer, manualAccounts);
			}
			catch (Exception)
			{
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
				}
			}
		}
	}
}
