using System.Collections.Generic;

namespace security
{
	public class UIAssociations
	{
		/// <summary>
		/// Dictionary of Device Association Info items, keyed by Device ID
		/// </summary>
		private Dictionary<int, UIAssociationInfo> m_DeviceAssociationDictionary;

		public UIAssociations()
		{
			m_DeviceAssociationDictionary = new Dictionary<int, UIAssociationInfo>();
		}

		/// <summary>
		/// Reading an unknown ID creates and stores a default entry. Lookups never return null, but
		/// each new ID grows the dictionary.
		/// </summary>
		public UIAssociationInfo this[int key]
		{
			get
			{
				// If there isn't an entry for this device ID, add one
				if (!m_DeviceAssociationDictionary.ContainsKey(key))
				{
					m_DeviceAssociationDictionary.Add(key, new UIAssociationInfo(key));
				}
				return (m_DeviceAssociationDictionary[key]);
			}
		}

		/// <summary>
		/// Removing an absent ID does nothing.
		/// </summary>
		public void RemoveAssociation(int key)
		{
			if (m_DeviceAssociationDictionary.ContainsKey(key))
			{
				m_DeviceAssociationDictionary.Remove(key);
			}
		}

		public void Clear()
		{
			m_DeviceAssociationDictionary.Clear();
		}

		/// <summary>
		/// Returns the live dictionary, so changes made through it affect this collection.
		/// </summary>
		public Dictionary<int, UIAssociationInfo> AssocDictionary
		{
			get { return m_DeviceAssociationDictionary; }
		}
	}
}
