// The one delegate of NavigatorAction.cs that Agent.cs does not declare too: NavigatorAction.cs is
// left out of the build because its other delegates repeat Agent.cs's (which types the navigation
// item as NavigationControl.NavListItem).
namespace fenbenex
{
    public delegate void RemoveRoomHandler(object item, int deviceID);
}
