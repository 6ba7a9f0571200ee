// DriverEventList, the events of a driver or agent by ID.
using System;
using System.Collections;

namespace Quasario.Common.Driver.Collections
{
	/// <summary>
	/// Events are stored under their ID as text, so key 5 and key "5" name the same entry, as in
	/// the command and conditional lists.
	/// </summary>
	public class DriverEventList : DictionaryBase
	{
		private bool sortList = true;

		public DriverEvent this[string key]
		{
			get { return (DriverEvent)Dictionary[key]; }
			set { Dictionary[key] = value; }
		}

		public DriverEvent this[int key]
		{
			get { return this[key.ToString()]; }
			set { Dictionary[key.ToString()] = value; }
		}

		/// <summary>
		/// The event whose ID is the enum member's value (044 lightv2 looks its events up by its
		/// Gen3Events enum).
		/// </summary>
		public DriverEvent this[Enum key]
		{
			get { return this[Convert.ToInt32(key)]; }
		}

		public ICollection Keys
		{
			get { return Dictionary.Keys; }
		}

		public ICollection Values
		{
			get { return Dictionary.Values; }
		}

		/// <summary>
		/// Keys the event by its ID; a second event with the same ID throws.
		/// </summary>
		public void Add(DriverEvent value)
		{
			if (value.SortOrder < 0)
				sortList = false;
			Dictionary.Add(value.ID.ToString(), value);
		}

		public void Add(int key, DriverEvent value)
		{
			if (value.SortOrder < 0)
				sortList = false;
			Dictionary.Add(key.ToString(), value);
		}

		public void Add(string key, DriverEvent value)
		{
			if (value.SortOrder < 0)
				sortList = false;
			Dictionary.Add(key, value);
		}

		public bool Contains(int key)
		{
			return Dictionary.Contains(key.ToString());
		}

		public bool Contains(string key)
		{
			return Dictionary.Contains(key);
		}

		public void Remove(int key)
		{
			Dictionary.Remove(key.ToString());
		}

		public void Remove(string key)
		{
			Dictionary.Remove(key);
		}

		/// <summary>
		/// True only if every event added had a sort order, so the list can be shown in it.
		/// </summary>
		public bool SortList()
		{
			return sortList;
		}

		protected override void OnValidate(object key, object value)
		{
			if (!(key is string))
				throw new ArgumentException("key must be of type string/int.", "key");
			if (!(value is DriverEvent))
				throw new ArgumentException("value must be of type DriverEvent.", "value");
		}

		protected override void OnClear()
		{
			sortList = true;
		}
	}
}
