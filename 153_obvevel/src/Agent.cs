/*
 * Acts as the designer-side agent for lighting scenes: it builds driver commands, sends them
 * through the base class's DataToDriver or DataToDriverEx, and parses the XML replies into
 * LightingScene objects. CreateControl hands out the navigation, view, commands and events panels.
 * The commands and events panels reload themselves whenever SceneListChanged fires, which AddScene
 * raises on success and ModifyScene and DeleteScene raise after every send. Each scene is
 * published as two events, its id for ON and its id plus OffSceneEventOffsetFromOnScene for OFF,
 * the same numbering EventsControl uses. OnDataFromDriver handles unsolicited XML from the driver
 * and reacts only to a scene_device_error reply.
 */
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;
using Quasario.Common.Driver;
using Quasario.Common.Driver.Collections;
using Quasario.Client;

namespace obvevel
{
  /// <summary>
  /// Raised through FireSelectedSceneChanged with the id of the scene the user picked.
  /// </summary>
  public delegate void SelectedSceneChangedHandler(int id);
  public delegate void SceneListChangedHandler();

  public class Agent : Quasario.Common.Driver.AgentBase
  {
    public Agent() : base("102", "Lighting Scenes", "obvevel")
    {
    }

    /// <summary>
    /// Added to an ON scene id to form that scene's OFF event id; scene 5 gives 0x10000005
    /// (268435461). ON and OFF ids stay distinct only while scene ids are below this offset.
    /// </summary>
    public const int OffSceneEventOffsetFromOnScene = 0x10000000;
    public event SelectedSceneChangedHandler SelectedSceneChanged;
    public event SceneListChangedHandler SceneListChanged;

    /// <summary>
    /// Asks the driver for the current scene list on every call, so an empty or failed reply yields
    /// an empty event list.
    /// </summary>
    public override DriverEventList GetEvents()
    {
      DriverEventList list = new DriverEventList();
      List<LightingScene> sceneList = GetSceneList();
      foreach (LightingScene scene in sceneList)
      {
        // The event name and description carry the id, so an OFF entry's name embeds the offset
        // id, not the scene id.
        list.Add(new DriverEvent(scene.SceneId, string.Format("lightingsceneEvent{0}", scene.SceneId), string.Format("When lighting scene '{0} - ON' executes", scene.Name)));
        int sceneOff = scene.SceneId + OffSceneEventOffsetFromOnScene;
        list.Add(new DriverEvent(sceneOff, string.Format("lightingsceneEvent{0}", sceneOff), string.Format("When lighting scene '{0} - OFF' executes", scene.Name)));
      }
      return list;
    }

    /// <summary>
    /// Only a document whose root is scene_device_error triggers the message box; any other reply
    /// is ignored.
    /// </summary>
    public override void OnDataFromDriver(string xml)
    {
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(xml);
      XmlNode node = doc.SelectSingleNode("scene_device_error");
      if (node != null)
      {
        int deviceId = 0;
        // If the id text does not parse, deviceId stays 0 and that is what gets looked up.
        int.TryParse(node.SelectSingleNode("deviceid").InnerText, out deviceId);
        Device device = Quasario.Client.C4System.Instance.ItemManager.DeviceFromID(deviceId);
        // The device object is concatenated, so its string form is what the user sees in both the
        // text and the caption.
        MessageBox.Show(string.Concat("Unable to add \"", device, "\" to the scene. A light can be in no more than 32 scenes.  It also cannot be in a scene if it is in a group that is in the same scene."), string.Concat("Unable to add \"", device, "\""), MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Scenes cannot be added as items by the user; they come from the driver's list.
    /// </summary>
    public override bool AllowUserToAdd
    {
      get { return false; }
    }

    /// <summary>
    /// Does nothing when no handler is attached.
    /// </summary>
    internal void FireSelectedSceneChanged(int id)
    {
      if (null != this.SelectedSceneChanged)
      {
        SelectedSceneChanged(id);
      }
    }

    public override string SmallImage
    {
      get { return @"devices_sm\c4.gif"; }
    }

    public override string LargeImage
    {
      get { return @"devices_sm\c4.gif"; }
    }

    /// <summary>
    /// Reports the same four control types that CreateControl builds; keep the two switches in
    /// step, or a type reported here would come back as null from CreateControl.
    /// </summary>
    public override bool HasControl(DriverControlType controlType)
    {
      bool retVal = false;
      switch (controlType)
      {
        case DriverControlType.Navigation:
          retVal = true;
          break;
        case DriverControlType.View:
          retVal = true;
          break;
        case DriverControlType.Commands:
          retVal = true;
          break;
        case DriverControlType.Events:
          retVal = true;
          break;
        default:
          retVal = false;
          break;
      }
      return retVal;
    }

    /// <summary>
    /// Builds a new control on every call. The commands and events controls subscribe to
    /// SceneListChanged in their constructors, so each instance keeps its own subscription until
    /// disposed.
    /// </summary>
    public override Control CreateControl(DriverControlType controlType)
    {
      Control retVal = null;
      switch (controlType)
      {
        case DriverControlType.Navigation:
          retVal = new NavigationControl(this);
          break;
        case DriverControlType.View:
          retVal = new ViewControl(this);
          break;
        case DriverControlType.Commands:
          retVal = new CommandsControl(this);
          break;
        case DriverControlType.Events:
          retVal = new EventsControl(this);
          break;
        default:
          retVal = null;
          break;
      }
      return retVal;
    }

    #region Agent Commands

    /// <summary>
    /// Uses DataToDriverEx because a reply is needed; an empty reply returns null, otherwise the
    /// reply's scene root is parsed.
    /// </summary>
    public LightingScene GetScene(int id)
    {
      DriverCommand dc = new DriverCommand(0, "GET_SCENE", "");
      dc.AddStaticParameter("SCENE_ID", "INT", id.ToString());
      string response = DataToDriverEx(dc.Data);
      if (!string.IsNullOrEmpty(response))
      {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(response);
        return LightingScene.FromXml(doc.SelectSingleNode("scene"));
      }
      return null;
    }

    /// <summary>
    /// Succeeds only when the reply's sceneid parses to a nonzero number; a reply of sceneid 0, or
    /// an empty reply, returns false and raises no SceneListChanged.
    /// </summary>
    public bool AddScene(LightingScene scene)
    {
      DriverCommand dc = new DriverCommand(0, "ADD_SCENE", "");
      dc.AddStaticParameter("SCENE_XML", "XML", scene.ToXml().OuterXml);
      string response = DataToDriverEx(dc.Data);
      bool retVal = false;
      if (!string.IsNullOrEmpty(response))
      {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(response);
        int id = 0;
        retVal = int.TryParse(doc.SelectSingleNode("sceneid").InnerText, out id) && id != 0;
      }
      if (retVal && this.SceneListChanged != null)
      {
        SceneListChanged();
      }
      return retVal;
    }

    /// <summary>
    /// Sent without waiting for a reply, so listeners are told the list changed whether or not the
    /// driver applied it.
    /// </summary>
    public void ModifyScene(int id, LightingScene scene)
    {
      DriverCommand dc = new DriverCommand(0, "MODIFY_SCENE", "");
      dc.AddStaticParameter("SCENE_ID", "INT", id.ToString());
      dc.AddStaticParameter("SCENE_XML", "XML", scene.ToXml().OuterXml);
      DataToDriver(dc.Data);
      if (this.SceneListChanged != null)
      {
        SceneListChanged();
      }
    }

    /// <summary>
    /// Like ModifyScene, fires SceneListChanged right after the send, with no confirmation from the
    /// driver.
    /// </summary>
    public void DeleteScene(int id)
    {
      DriverCommand dc = new DriverCommand(0, "DELETE_SCENE", "");
      dc.AddStaticParameter("SCENE_ID", "INT", id.ToString());
      DataToDriver(dc.Data);
      if (this.SceneListChanged != null)
      {
        SceneListChanged();
      }
    }

    /// <summary>
    /// Returns text for the user rather than a status code. A success reply adds a reminder for
    /// each option left off, a failure reply returns the failure node's inner XML, and an empty or
    /// unrecognized reply returns the generic problem message.
    /// </summary>
    public string ConvertScene(int id, bool bindings, bool toggle, bool programming)
    {
      DriverCommand dc = new DriverCommand("CONVERT_SCENE");
      dc.AddStaticParameter("SCENE_ID", "INT", id.ToString());
      // bool.ToString sends "True" or "False".
      dc.AddStaticParameter("BINDINGS", "BOOL", bindings.ToString());
      dc.AddStaticParameter("TOGGLE", "BOOL", toggle.ToString());
      dc.AddStaticParameter("PROGRAMMING", "BOOL", programming.ToString());
      string response = DataToDriverEx(dc.Data);
      if (string.IsNullOrEmpty(response))
      {
        return "Problem talking to director.";
      }
      else
      {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(response);
        XmlNode node = doc.SelectSingleNode("success");
        if (node != null)
        {
          string message = "Success.  Look for the new scene under Advanced Lighting.";
          if (!bindings)
          {
            message += "\nPlease update any bindings to the new scene.";
          }
          if (!programming)
          {
            message += "\nPlease update any programming to the new scene";
          }
          message += "\nPlease delete the original scene before converting more scenes.";
          return message;
        }
        node = doc.SelectSingleNode("failure");
        if (node != null)
        {
          return node.InnerXml;
        }
      }
      return "Problem talking to director.";
    }

    /// <summary>
    /// Sends at once; the Make builders are kept separate so CommandsControl can store the command
    /// data in programming without sending it.
    /// </summary>
    public void ExecuteScene(int id)
    {
      DataToDriver(MakeExecuteScene(id).Data);
    }

    internal void ExecuteOffScene(int id)
    {
      DataToDriver(MakeExecuteOffScene(id).Data);
    }

    internal DriverCommand MakeExecuteScene(int id)
    {
      DriverCommand com = new DriverCommand("EXECUTE_SCENE");
      com.AddStaticParameter("SCENE_ID", "INT", id.ToString());
      return com;
    }

    internal DriverCommand MakeExecuteOffScene(int id)
    {
      DriverCommand com = new DriverCommand("EXECUTE_OFF_SCENE");
      com.AddStaticParameter("SCENE_ID", "INT", id.ToString());
      return com;
    }

    public void SynchronizeScenes()
    {
      DriverCommand dc = new DriverCommand("SYNCHRONIZE_SCENES");
      DataToDriver(dc.Data);
    }

    /// <summary>
    /// Expects a scenes root with scene children. An exception while reading them is swallowed, so
    /// the list keeps whatever scenes were parsed before it.
    /// </summary>
    public List<LightingScene> GetSceneList()
    {
      List<LightingScene> list = new List<LightingScene>();
      DriverCommand dc = new DriverCommand(0, "GET_SCENE_LIST", "");
      string response = DataToDriverEx(dc.Data);
      if (!string.IsNullOrEmpty(response))
      {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(response);
        try
        {
          XmlNodeList nodes = doc.SelectNodes("/scenes/scene");
          foreach (XmlNode node in nodes)
          {
            list.Add(LightingScene.FromXml(node));
          }
        }
        catch
        {
        }
      }
      return list;
    }

    #endregion
  }
}
