/*
 * Wraps a restriction message and keys it on Identifier alone, so equality, hashing, sorting and
 * display all ignore ItemName and Message. Two instances with the same identifier count as equal
 * and collapse into one hash set entry.
 */
using System;

namespace Quasario.Reports
{
	public class ItemRestrictionMessage : IComparable
	{
		public string Identifier { get; set; }
		public string ItemName { get; set; }
		public string Message { get; set; }

		public ItemRestrictionMessage(string name, string id, string message)
		{
			Identifier = id;
			ItemName = name;
			Message = message;
		}
		public ItemRestrictionMessage(Client.DeviceRestriction dr)
		{
			Identifier = dr.Restriction.Identifier;
			// Builds a two-line label, e.g. identifier "R1" and display item "Hall" give "R1:"
			// then "• Hall".
			ItemName = string.Format("{0}:\n• {1}", dr.Restriction.Identifier, dr.SystemItem.DisplayItem.ToString());
			Message = dr.Restriction.Message;
		}

		public override bool Equals(object obj)
		{
			if (obj == null || obj.GetType() != typeof(ItemRestrictionMessage))
			{
				return false;
			}
			return Identifier.Equals(((ItemRestrictionMessage)obj).Identifier);
		}

		public override int GetHashCode()
		{
			// Null and empty identifiers both hash to -1.
			if (string.IsNullOrEmpty(Identifier))
			{
				return -1;
			}
			return Identifier.GetHashCode();
		}

		public override string ToString()
		{
			return Identifier;
		}
		public int CompareTo(object obj)
		{
			// Anything not exactly this type, subclasses included, returns -1, so this instance
			// sorts before it.
			if (obj == null || obj.GetType() != typeof(ItemRestrictionMessage))
			{
				return -1;
			}
			return Identifier.CompareTo(((ItemRestrictionMessage)obj).Identifier);
		}
	}
	

}
