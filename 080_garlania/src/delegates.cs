using System.Windows.Forms;
using Quasario.Designer.Controls;

namespace garlania
{
  // Room selection changed delegate declaration.
  internal delegate void RoomChangedEventHandler(int roomID);

  // Screen added delegate declaration.
  internal delegate void ScreenAddedEventHandler(Screen screen);

  // Screen edited delegate declaration.
  internal delegate void ScreenEditedEventHandler(Screen screen);

  // Screen removed delegate declaration.
  internal delegate void ScreenRemovedEventHandler(int roomID, int screenID);
}
