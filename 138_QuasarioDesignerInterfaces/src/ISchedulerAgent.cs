/*
 * Describes a scheduler agent that returns its entries in an untyped ArrayList, adds or edits
 * entries, and creates a default entry from a description.
 */
using System.Collections;

namespace Quasario.Designer.Interfaces
{
   public interface ISchedulerAgent
   {
      ArrayList GetArrayOfEntries();
      void AddEntryCmd(IScheduledEntry entry);
      void EditEntryCmd(IScheduledEntry entry);
      bool CreateDefaultEntry(string description);
   }
}
