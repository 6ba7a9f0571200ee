/*
 * Describes one scheduled entry that round-trips through XML and reports its description, start
 * date, frequency and next occurrence.
 */
using System;
using System.Xml;

namespace Quasario.Designer.Interfaces
{
   public interface IScheduledEntry
   {
      string ToXml();

      void FromXml(XmlNode node);

      string GetDescription();

      DateTime GetStartDate();

      string GetFrequency();

      DateTime GetNextOccurance();
   }
}
