/*
 * Snapshot refresh choices: Manual or a named interval, with values numbered from zero.
 */
namespace camera
{
	public enum SnapshotRefreshRate
	{
		Manual = 0,
		One = 1,
		Three = 2,
		Five = 3,
		Ten = 4,
		Thirty = 5,
		Sixty = 6
	}
}
