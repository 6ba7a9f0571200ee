/*
 * Holds one scene's id, name and light loads, and converts them to and from the scene XML that
 * Agent exchanges with the driver. ToXml builds a fresh document, and FromXml rebuilds the scene
 * and sorts its lights by device name.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Quasario.Client;

namespace obvevel
{
  public class LightingScene
  {
    private int m_sceneId;
    public int SceneId
    {
      get { return m_sceneId; }
      set { m_sceneId = value; }
    }

    private string m_name = "";
    public string Name
    {
      get { return m_name; }
      set { m_name = value; }
    }

    private List<LightLoad> m_lights = new List<LightLoad>();
    public List<LightLoad> Lights
    {
      get { return m_lights; }
    }

    public XmlNode ToXml()
    {
      XmlDocument doc = new XmlDocument();
      XmlNode sceneNode = doc.CreateElement("scene");
      XmlNode nameNode = doc.CreateElement("name");
      nameNode.InnerText = m_name;
      sceneNode.AppendChild(nameNode);
      // An id of 0 or less is left out, so a scene without an id is sent with no sceneid element.
      if (m_sceneId > 0)
      {
        XmlNode idNode = doc.CreateElement("sceneid");
        idNode.InnerText = m_sceneId.ToString();
        sceneNode.AppendChild(idNode);
      }
      XmlNode lightsNode = doc.CreateElement("lights");
      foreach (LightLoad load in m_lights)
      {
        lightsNode.AppendChild(load.ToXml(doc));
      }
      sceneNode.AppendChild(lightsNode);
      return sceneNode;
    }

    public static LightingScene FromXml(XmlNode node)
    {
      LightingScene newScene = new LightingScene();
      // If the id does not parse, the scene id stays 0.
      int.TryParse(node.SelectSingleNode("sceneid").InnerText, out newScene.m_sceneId);
      newScene.m_name = node.SelectSingleNode("name").InnerText;
      // An exception while reading lights keeps the loads parsed so far, but skips the sort.
      try
      {
        XmlNodeList lightNodes = node.SelectNodes("lights/light");
        foreach (XmlNode lightNode in lightNodes)
        {
          newScene.m_lights.Add(LightLoad.FromXml(lightNode));
        }
        // Uses LightLoad.CompareTo, giving device-name order with device-less loads first.
        newScene.m_lights.Sort();
      }
      catch { }
      return newScene;
    }
  }
}
