/*
 * Says how a level is expressed; zero marks an unknown type and is also the enum's default value.
 */
namespace light_v2
{
	public enum LevelTypes
	{
		UNKNOWN_LEVELTYPE = 0,
		LEVEL = 1,
		PERCENT = 2
	};
}
