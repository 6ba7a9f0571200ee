// The name an enum value is written with, for the driver enums that carry extra names for the same
// values (the names the driver parts use).
using System;
using System.Reflection;

namespace Quasario.Common
{
	/// <summary>
	/// Enum.ToString picks any one of the names that share a value; the text a driver writes or
	/// sends must not change with that, so it is the first name the enum declares.
	/// </summary>
	internal static class EnumNames
	{
		public static string Of(Enum value)
		{
			foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				if (field.GetValue(null).Equals(value))
					return field.Name;
			}
			return value.ToString();
		}
	}
}
