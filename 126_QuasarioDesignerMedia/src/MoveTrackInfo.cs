using System.Collections;

using Quasario.Client;

namespace Quasario.Designer.Media
{
	/// <summary>
	/// Represents requested move for a set of tracks between two albums.
	/// </summary>
	public class MoveTrackInfo
	{
		/// <summary>
		/// The original album from where the tracks reside.
		/// </summary>
		public AlbumInfo OldAlbum;

		/// <summary>
		/// The tracks to move from the old <see cref="OldAlbum"/>.
		/// </summary>
		public System.Collections.ArrayList Tracks = new ArrayList();
	}
}
