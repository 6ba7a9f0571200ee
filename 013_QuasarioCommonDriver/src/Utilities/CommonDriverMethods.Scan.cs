// The short MakeStartScan that ControllerBase.StartScan calls.
using System.Collections.Generic;

namespace Quasario.Common.Driver.Utilities
{
	public static partial class CommonDriverMethods
	{
		/// <summary>
		/// START_SCAN without image lookup, playlists or iTunes import.
		/// </summary>
		public static DriverCommand MakeStartScan(string directory, List<string> audioExts, List<string> videoExts, bool useLookup, bool removeStaleMedia, bool syncFromTags)
		{
			return MakeStartScan(directory, audioExts, videoExts, useLookup, false, removeStaleMedia, syncFromTags, false, false);
		}
	}
}
