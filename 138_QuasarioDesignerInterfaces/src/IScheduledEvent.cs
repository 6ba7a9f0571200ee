/*
 * Contract for a scheduled event that saves to and loads from XML and reports its description,
 * start date, frequency and next occurrence.
 */
using System;
using System.Xml;

namespace Quasario.Designer.Interfaces
{
	public interface IScheduledEvent
	{
		String ToXml();

		void FromXml( XmlNode node );

		String GetDescription();

		DateTime GetStartDate();
		
		String GetFrequency();

		DateTime GetNextOccurance();
	}
}
