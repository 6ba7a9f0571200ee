/*
 * Holds one light's settings within a scene: device, ramp rate, ramp level and time unit. It
 * writes them to a light element and reads them back from one. LightingScene sorts its loads
 * through CompareTo, which orders them by device name with device-less loads first.
 */
using System;
using Quasario.Client;
using System.Xml;

namespace obvevel
{
  public class LightLoad : IComparable<LightLoad>
  {
    private Device m_device;
    public Device Device
    {
      get { return m_device; }
      set { m_device = value; }
    }

    /// <summary>
    /// Defaults are 1 and Seconds, but FromXml overwrites both from the reply.
    /// </summary>
    private int m_rampRate = 1;
    public int RampRate
    {
      get { return m_rampRate; }
      set { m_rampRate = value; }
    }

    private int m_rampLevel;
    public int RampLevel
    {
      get { return m_rampLevel; }
      set { m_rampLevel = value; }
    }

    private TimeType m_timeType = TimeType.Seconds;
    public TimeType TimeType
    {
      get { return m_timeType; }
      set { m_timeType = value; }
    }

    /// <summary>
    /// The element is created from the caller's document so it can be appended there; LightingScene
    /// passes the document it is building. A missing device is written as 0, and the time type as
    /// its integer value.
    /// </summary>
    public XmlNode ToXml(XmlDocument doc)
    {
      XmlElement loadNode = doc.CreateElement("light");
      XmlNode deviceIdNode = doc.CreateElement("deviceid");
      deviceIdNode.InnerText = m_device == null ? "0" : m_device.ID.ToString();
      loadNode.AppendChild(deviceIdNode);
      XmlNode rampRateNode = doc.CreateElement("ramprate");
      rampRateNode.InnerText = m_rampRate.ToString();
      loadNode.AppendChild(rampRateNode);
      XmlNode rampLevelNode = doc.CreateElement("ramplevel");
      rampLevelNode.InnerText = m_rampLevel.ToString();
      loadNode.AppendChild(rampLevelNode);
      XmlNode timeTypeNode = doc.CreateElement("timetype");
      timeTypeNode.InnerText = ((int)m_timeType).ToString();
      loadNode.AppendChild(timeTypeNode);
      return loadNode;
    }

    public static LightLoad FromXml(XmlNode node)
    {
      LightLoad load = new LightLoad();
      int id = 0;
      // On a parse failure id is 0; an item that is not a Device gives a null device.
      int.TryParse(node.SelectSingleNode("deviceid").InnerText, out id);
      load.m_device = C4System.Instance.ItemManager.ItemFromID(id) as Device;
      // int.TryParse sets the result to 0 on failure, so a bad ramprate becomes 0, not the default
      // 1.
      int.TryParse(node.SelectSingleNode("ramprate").InnerText, out load.m_rampRate);
      int.TryParse(node.SelectSingleNode("ramplevel").InnerText, out load.m_rampLevel);
      int timetype = 0;
      int.TryParse(node.SelectSingleNode("timetype").InnerText, out timetype);
      load.TimeType = (TimeType)timetype;
      return load;
    }

    #region IComparable<LightLoad> Members

    /// <summary>
    /// A null device sorts before any named one, and two null devices compare equal; named devices
    /// use string.CompareTo on their names.
    /// </summary>
    public int CompareTo(LightLoad other)
    {
      if (this == other)
      {
        return 0;
      }
      if (m_device == null)
      {
        return other.m_device == null ? 0 : -1;
      }
      if (other.m_device == null)
      {
        return 1;
      }
      return m_device.Name.CompareTo(other.m_device.Name);
    }

    #endregion
  }
}
