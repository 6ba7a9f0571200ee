// DriverState and DriverStateList, the display states of a driver (ON, OFF, OPENED ...).
using System.Collections;
using System.Drawing;

namespace Quasario.Common.Driver
{
	/// <summary>
	/// One state a device can be shown in, with the images drawn for it. Images not given are
	/// empty 1x1 bitmaps, so drawing never fails.
	/// </summary>
	public class DriverState
	{
		private readonly int m_id;
		private readonly string m_name;
		private string m_label;
		private Image m_smallImage;
		private Image m_largeImage;

		public DriverState(int id, string name)
		{
			m_id = id;
			m_name = name;
		}

		public int ID
		{
			get { return m_id; }
		}

		public string Name
		{
			get { return m_name; }
		}

		/// <summary>
		/// The text shown for the state; its name unless set.
		/// </summary>
		public string Label
		{
			get { return m_label ?? m_name; }
			set { m_label = value; }
		}

		public Image SmallImage
		{
			get { return m_smallImage ?? (m_smallImage = new Bitmap(1, 1)); }
			set { m_smallImage = value; }
		}

		public Image LargeImage
		{
			get { return m_largeImage ?? (m_largeImage = new Bitmap(1, 1)); }
			set { m_largeImage = value; }
		}

		public override string ToString()
		{
			return m_name;
		}
	}

	/// <summary>
	/// States by ID; an unknown ID gives null.
	/// </summary>
	public class DriverStateList : DictionaryBase
	{
		public DriverState this[int id]
		{
			get { return (DriverState)Dictionary[id]; }
		}

		public ICollection Values
		{
			get { return Dictionary.Values; }
		}

		/// <summary>
		/// Adds the state, replacing one with the same ID.
		/// </summary>
		public void Add(DriverState state)
		{
			Dictionary[state.ID] = state;
		}

		public bool Contains(int id)
		{
			return Dictionary.Contains(id);
		}

		public void Remove(int id)
		{
			Dictionary.Remove(id);
		}
	}
}
