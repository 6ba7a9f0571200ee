using System;
using System.Globalization;

namespace Quasario.Client
{
	/// <summary>
	/// A version number "major.minor.revision.build"; missing parts count as 0 and text after a
	/// part's digits (as in "3.3.0-beta") is ignored.
	/// </summary>
	public partial class ControllerVersion : IComparable<ControllerVersion>, IComparable
	{
		private readonly string m_version;
		private readonly int[] m_parts = new int[4];

		public ControllerVersion(string version)
		{
			m_version = (version ?? "").Trim();
			string[] parts = m_version.Split('.');
			for (int i = 0; i < parts.Length && i < 4; i++)
			{
				string part = parts[i].Trim();
				int length = 0;
				while (length < part.Length && char.IsDigit(part[length]))
				{
					length++;
				}
				int value;
				if (length > 0 && int.TryParse(part.Substring(0, length), NumberStyles.None, CultureInfo.InvariantCulture, out value))
				{
					m_parts[i] = value;
				}
			}
		}

		public int Major { get { return m_parts[0]; } }
		public int Minor { get { return m_parts[1]; } }
		public int Revision { get { return m_parts[2]; } }
		public int Build { get { return m_parts[3]; } }

		/// <summary>
		/// The text the version was made from.
		/// </summary>
		public string Version
		{
			get { return m_version; }
		}

		/// <summary>
		/// "major.minor.revision".
		/// </summary>
		public string ShortVersion
		{
			get { return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Major, Minor, Revision); }
		}

		private int Compare(ControllerVersion other, int count)
		{
			if (other == null)
			{
				return 1;
			}
			for (int i = 0; i < count; i++)
			{
				int result = m_parts[i].CompareTo(other.m_parts[i]);
				if (result != 0)
				{
					return result;
				}
			}
			return 0;
		}

		/// <summary>
		/// Compares all four parts.
		/// </summary>
		public int CompareTo(ControllerVersion other)
		{
			return Compare(other, 4);
		}

		int IComparable.CompareTo(object obj)
		{
			return CompareTo(obj as ControllerVersion);
		}

		public int CompareMajorMinorTo(ControllerVersion other)
		{
			return Compare(other, 2);
		}

		public int CompareMajorMinorRevisionTo(ControllerVersion other)
		{
			return Compare(other, 3);
		}

		public int CompareMajorMinorRevisionBuildTo(ControllerVersion other)
		{
			return Compare(other, 4);
		}

		public override string ToString()
		{
			return m_version;
		}
	}
}
