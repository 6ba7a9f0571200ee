// Declarations of the advanced lighting agent: the agent's event delegates (Agent, SceneViewControl,
// SceneListControl, ...) and the scene and member tracking enums (AdvLightingScene, SceneMember,
// SceneViewControl).
using System.Xml;

namespace jalsalia
{
	public delegate void SelectedSceneChangedHandler(int id);
	public delegate void CurrentSceneChangedHandler();
	public delegate void SceneChangedHandler(int sceneId);
	public delegate void SceneListChangedHandler(SceneListEvents listevent, int id);
	public delegate void SceneStateChangedHandler(int sceneID, bool active);
	public delegate void SceneItemsChangedHandler(int sceneID, XmlNode sceneItems);
	public delegate void MemberChangedHandler(int sceneID, XmlNode members);
	public delegate void ElementsChangedHandler(int sceneID, int memberId, XmlNode elements);
	public delegate void ElementsAddedHandler(int sceneID, int memberID, XmlNode elements);
	public delegate void ElementListChangedHandler(int sceneID, int memberID, XmlNode elements);

	public enum SceneListEvents
	{
		ADDED,
		REMOVED,
		MODIFIED
	}

	/// <summary>
	/// The scene's track_mode: 0 is all members (SceneViewControl checks allMemRB for 0).
	/// </summary>
	public enum SceneTrack
	{
		ALL_MEMBERS,
		ANY_MEMBERS
	}

	/// <summary>
	/// A member's track_level_tracking, the Brightness Tracking choices (same order as MemberTrackMode).
	/// </summary>
	public enum MemberTrackLevelTracking
	{
		NO_TRACK,
		IS_OFF,
		IS_ON,
		SPECIFIC_LVL,
		SCENE_FINAL_LVL
	}

	/// <summary>
	/// A member's track_color_tracking.
	/// </summary>
	public enum MemberTrackColorTracking
	{
		NO_TRACK,
		SPECIFIC_COLOR,
		SCENE_FINAL_COLOR
	}
}
