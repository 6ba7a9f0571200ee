/*
 * Declares callback signatures for scene, navigation list, room and display events; no logic lives
 * here, so the handlers decide all behavior.
 */
using Quasario.Client;

namespace fenbenex
{
    public delegate void NavActivateScene(int sceneid);

    public delegate void NavDeactivateScene(int sceneid);

    /// <summary>
    /// The only delegate here that returns a value: a string for the given scene id.
    /// </summary>
    public delegate string NavGetScene(int sceneid);

    public delegate void NavListEmptyHandler();

    public delegate void NavModifyScene(int id, string xmlScene);

    public delegate void NavSelectionChangedHandler(object item);

    public delegate void NavlistItemsChanged();

    public delegate void OnFistDefaultSelection(bool IsFirstTime);

    public delegate void RemoveRoomHandler(object item, int deviceID);

    public delegate void UpdateDisplay();

    public delegate void ViewSceneSaveHandler();
}
