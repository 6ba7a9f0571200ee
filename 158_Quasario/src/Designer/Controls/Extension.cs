// One file extension of a media scan.
namespace Quasario.Designer.Controls
{
	/// <summary>
	/// A file extension to scan for (without the dot, e.g. "mp3") and whether it is a video type.
	/// Shown by its extension in lists.
	/// </summary>
	public class Extension
	{
		public Extension(string ext, bool video)
		{
			Ext = ext;
			Video = video;
		}

		public string Ext { get; set; }

		public bool Video { get; set; }

		public override string ToString()
		{
			return Video ? Ext + " (video)" : Ext;
		}

		public override bool Equals(object obj)
		{
			Extension other = obj as Extension;
			return other != null && other.Video == Video && string.Equals(other.Ext, Ext, System.StringComparison.OrdinalIgnoreCase);
		}

		public override int GetHashCode()
		{
			return (Ext ?? string.Empty).ToLowerInvariant().GetHashCode() ^ (Video ? 1 : 0);
		}
	}
}
