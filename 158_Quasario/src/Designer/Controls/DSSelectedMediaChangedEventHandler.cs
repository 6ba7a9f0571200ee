/*
 * Callback signature passing one MediaInfo; being internal, only this assembly can use it.
 */
namespace Quasario.Designer.Controls
{
	internal delegate void SelectedMediaChangedEventHandler(MediaInfo info);
}
