using System;
using System.Text;
using System.Xml;

namespace PerformanceDetective
{
    // One event the performance daemon
    // reported, as an XML document. Its text is the tooltip of the event's mark on the
    // timeline: the event's name, then each of its attributes and child elements as
    // "name: value", one a line
    public class PerformanceEvent
    {
        private XmlElement event_;

        public PerformanceEvent(XmlDocument Doc)
        {
            event_ = Doc.DocumentElement;
        }

        public override string ToString()
        {
            if (event_ == null)
                return "";

            StringBuilder text = new StringBuilder(event_.Name);
            foreach (XmlAttribute a in event_.Attributes)
                text.Append(Environment.NewLine).Append(a.Name).Append(": ").Append(a.Value);
            foreach (XmlNode n in event_.ChildNodes)
                if (n is XmlElement)
                    text.Append(Environment.NewLine).Append(n.Name).Append(": ").Append(n.InnerText.Trim());

            return text.ToString();
        }
    }
}
