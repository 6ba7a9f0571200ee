/*
 * Maps a button index to that button's name.
 */
namespace Quasario.Designer.Interfaces
{
   public interface IButtonOwner
   {
      string GetButtonName(int index);
   }
}
