/*
 * Describes an agent that supplies a named tab, creates the tab's control and updates the tab.
 */
using System.Windows.Forms;

namespace Quasario.Designer.Interfaces
{
   public interface ITabAgent
   {
      string TabName { get; }

      void UpdateTab();

      Control CreateTabControl();
   }
}
