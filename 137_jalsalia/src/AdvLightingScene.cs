/*
 * Represents one lighting scene held by the driver behind the static Agent, and keeps a local copy
 * of its settings. A scene is filled either from an XML document passed to the constructor or
 * lazily. Most getters call LoadFromDirector with force set, which sends GET_SCENE and parses the
 * reply, until a parse completes and sets fullyLoaded. Setters compare against the cached value
 * and, when it differs, send an EDIT_SCENE command carrying ID_TAG and the one changed field.
 * Member changes go through DELETE_MEMBER and ADD_MEMBERS, and colors are kept per button slot in
 * a three-entry array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using Quasario.Common;
using Quasario.Client;
using Quasario.Designer.Controls;
using Quasario.Common.Driver;
using System.Drawing;

namespace jalsalia
{
    public class AdvLightingScene
    {
        /// <summary>
        /// Shared by every scene instance, so it must be assigned before any call that talks to the
        /// driver, including the lazy loads triggered by getters.
        /// </summary>
        public static Agent agent;

        /// <summary>
        /// Also the starting value of toggleID, which keeps this value when the scene XML has no
        /// toggle_id element.
        /// </summary>
        public const int INVALID_SCENE_ID = 65535;
        public const int DUPLICATE_SCENE_NAME_ID = -1;
        public const int NO_MORE_IDS_AVAILABLE = -2;

        /// <summary>
        /// Parameter name under which the scene's id is sent in every driver command built in this
        /// class.
        /// </summary>
        public const string ID_TAG = "SCENE_ID";

        private String name;
        private int toggleID = INVALID_SCENE_ID;
        public SceneTrack track;
        /// <summary>
        /// Active and inactive colors for one button. sceneColors holds three of them: index 0 is
        /// the top slot, 1 the bottom and 2 the toggle, matching the top_, btm_ and toggle_ XML
        /// elements.
        /// </summary>
        private struct SceneColors {
            public Color activeColor;
            public Color inactiveColor;
        } 

        private SceneColors[] sceneColors;
        /// <summary>
        /// Hold rates are stored at 1000 times the value exposed by HoldUp and HoldDown, and are
        /// sent to the driver in that scaled form.
        /// </summary>
        private int holdRateUp;
        private int holdRateDown;
        private int sceneID;
        private List<SceneMember> members;
        private bool active;

        /// <summary>
        /// False until LoadFromDirector parses a whole scene. While it is false, most getters fetch
        /// the scene from the driver first, so a failed or empty fetch is retried on the next
        /// access.
        /// </summary>
        private bool fullyLoaded;

        /// <summary>
        /// Creates an unloaded scene that knows only its id and name; the first access to a lazily
        /// loaded property fetches the rest with GET_SCENE.
        /// </summary>
        public AdvLightingScene(int id, String name)
        {
            this.sceneID = id;
            this.name = name;
            this.members = new List<SceneMember>();
            fullyLoaded = false;
            sceneColors = new SceneColors[3];
        }

        /// <summary>
        /// Parses a scene from XML already in hand, so no driver call is made; sceneID comes from
        /// the document's scene_id element.
        /// </summary>
        public AdvLightingScene(XmlDocument doc)
        {
            LoadFromDirector(doc, false);
        }

        /// <summary>
        /// Fills all fields from the scene XML. With force set, doc is ignored and replaced by the
        /// reply to GET_SCENE for the current sceneID, and an empty reply returns without touching
        /// any field. Elements are found with // searches, so each value comes from its first match
        /// anywhere in the document. A missing required element throws MissingParamException.
        /// Because members and sceneColors are replaced first, such a throw leaves them partly
        /// filled while fullyLoaded stays false.
        /// </summary>
        public void LoadFromDirector(XmlDocument doc, bool force)
        {
            XmlNode parameter;

            if (force)
            {
                DriverCommand command = new DriverCommand("GET_SCENE");
                command.AddStaticParameter(ID_TAG, sceneID);

                String result = agent.DataToDriverEx(command.Data);
                if (!String.IsNullOrEmpty(result))
                {
                    doc = new XmlDocument();
                    doc.LoadXml(result);
                }
                else
                {
                    return;
                }
            }

            members = new List<SceneMember>();

            sceneColors = new SceneColors[3];
            
            // A single active_color element means a uniform scheme: the same active and inactive
            // colors are copied into all three slots, and inactive_color then becomes required.
            // Without active_color, all six per-slot elements must be present.
            parameter = doc.SelectSingleNode("//active_color");
            if (parameter != null)
            {
                for (int i = 0; i < sceneColors.Length; i++)
                {
                    sceneColors[i].activeColor = Utility.stringToColor(parameter.InnerXml);
                }
                parameter = doc.SelectSingleNode("//inactive_color");
                if(parameter == null)
                    throw new MissingParamException("inactive_color");
                for (int i = 0; i < sceneColors.Length; i++)
                {
                    sceneColors[i].inactiveColor = Utility.stringToColor(parameter.InnerXml);
                }
                   
            }else{
                parameter = doc.SelectSingleNode("//top_active_color");
                if (parameter == null)
                    throw new MissingParamException("top_active_color");
                sceneColors[0].activeColor = Utility.stringToColor(parameter.InnerXml);
                parameter = doc.SelectSingleNode("//top_inactive_color");
                if (parameter == null)
                    throw new MissingParamException("top_inactive_color");
                sceneColors[0].inactiveColor = Utility.stringToColor(parameter.InnerXml);
                parameter = doc.SelectSingleNode("//btm_active_color");
                if (parameter == null)
                    throw new MissingParamException("btm_active_color");
                sceneColors[1].activeColor = Utility.stringToColor(parameter.InnerXml);
                parameter = doc.SelectSingleNode("//btm_inactive_color");
                if (parameter == null)
                    throw new MissingParamException("btm_inactive_color");
                sceneColors[1].inactiveColor = Utility.stringToColor(parameter.InnerXml);
                parameter = doc.SelectSingleNode("//toggle_active_color");
                if (parameter == null)
                    throw new MissingParamException("toggle_active_color");
                sceneColors[2].activeColor = Utility.stringToColor(parameter.InnerXml);
                parameter = doc.SelectSingleNode("//toggle_inactive_color");
                if (parameter == null)
                    throw new MissingParamException("toggle_inactive_color"); 
                sceneColors[2].inactiveColor = Utility.stringToColor(parameter.InnerXml);
                    
            }

            parameter = doc.SelectSingleNode("//track_mode");
            if (parameter == null)
                throw new MissingParamException("track_mode");
            // The number is cast to SceneTrack as is; int.Parse throws FormatException on text
            // that is not a number.
            track = (SceneTrack)int.Parse(parameter.InnerXml);

            parameter = doc.SelectSingleNode("//hold_rate_up");
            if (parameter == null)
                throw new MissingParamException("hold_rate_up");
            holdRateUp = int.Parse(parameter.InnerXml);

            parameter = doc.SelectSingleNode("//hold_rate_down");
            if (parameter == null)
                throw new MissingParamException("hold_rate_down");
            holdRateDown = int.Parse(parameter.InnerXml);

            parameter = doc.SelectSingleNode("//scene_id");
            if (parameter == null)
                throw new MissingParamException("scene_id");
            // Overwrites the id passed to the constructor or used for the GET_SCENE request, so
            // GetHashCode and Equals follow the value in the XML.
            sceneID = int.Parse(parameter.InnerXml);

            parameter = doc.SelectSingleNode("//name");
            if (parameter == null)
                throw new MissingParamException("name");
            // Uses InnerText rather than InnerXml, so escaped characters such as &amp; in the name
            // come back decoded.
            name = parameter.InnerText;

            parameter = doc.SelectSingleNode("//is_active");
            if (parameter == null)
                throw new MissingParamException("is_active");
            // bool.Parse accepts only true or false, in any letter case; any other text throws
            // FormatException.
            active = bool.Parse(parameter.InnerXml);

            parameter = doc.SelectSingleNode("//toggle_id");
            if (parameter != null)
            {
                toggleID = int.Parse(parameter.InnerXml);
            }

            // Members are taken only from this absolute path. A member whose own XML lacks an
            // element is reported in a message box and skipped, and the remaining members still
            // load.
            foreach (XmlNode parameterNode in doc.SelectNodes("/AdvScene/all_members/AdvSceneMember"))
            {
                try
                {
                    SceneMember member = new SceneMember(sceneID, parameterNode);
                    members.Add(member);
                }
                catch (MissingParamException e)
                {
                    System.Windows.Forms.MessageBox.Show(String.Format("Scene data was missing the '{0}' element.", e.Message), "Error");
                }
            }

            fullyLoaded = true;
        }

        public override String ToString()
        {
            return name;
        }

        /// <summary>
        /// Hash and equality both use only the scene id, so two instances loaded for the same id
        /// count as the same key in collections.
        /// </summary>
        public override int GetHashCode()
        {
            return sceneID.GetHashCode();
        }


        public override bool Equals(Object obj)
        {
            // The exact type check keeps an instance of a derived type from comparing equal to a
            // base instance with the same id.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            return this.SceneID.Equals(((AdvLightingScene)obj).SceneID);
        }

        /// <summary>
        /// Matches with the == operator on Device, against members fetched from the driver first if
        /// the scene is not yet loaded.
        /// </summary>
        public bool hasMember(Device dev)
        {
            if (!fullyLoaded)
            {
                LoadFromDirector(null,true);
            }
            foreach (SceneMember m in this.members)
            {
                if(m.Device == dev)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Collects the Device of each member into a new ArrayList, leaving out members whose
        /// Device is null.
        /// </summary>
        public ArrayList getDevices()
        {
            if (!fullyLoaded)
            {
                LoadFromDirector(null, true);
            }
            ArrayList result = new ArrayList();
            foreach (SceneMember m in this.members)
            {
                if (m.Device != null)
                    result.Add(m.Device);
            }
            return result;
        }

        public bool containsDeviceId(int deviceId)
        {
            if (!fullyLoaded)
            {
                LoadFromDirector(null, true);
            }
            foreach (SceneMember m in this.members)
            {
                if (m.Device != null && m.Device.DeviceID == deviceId)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the internal list itself, so additions or removals by the caller change this
        /// scene's member list directly.
        /// </summary>
        public List<SceneMember> getMembers()
        {
            if (!fullyLoaded)
            {
                LoadFromDirector(null, true);
            }
            return members;
        }

        /// <summary>
        /// Asks the driver to delete the member by dev.ID; an empty reply returns false and leaves
        /// the local list unchanged. Otherwise the first local member holding dev is removed. The
        /// break is needed because changing a List while a foreach runs over it throws on the next
        /// step.
        /// </summary>
        public bool RemoveMember(Device dev)
        {
            DriverCommand command = new DriverCommand("DELETE_MEMBER");
            command.AddStaticParameter(ID_TAG, this.sceneID);
            command.AddStaticParameter("MEMBER_ID", dev.ID);
            String result = agent.DataToDriverEx(command.Data);
            if (String.IsNullOrEmpty(result))
                return false;
            foreach (SceneMember m in this.members)
            {
                if (m.Device == dev)
                {
                    this.members.Remove(m);
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// Sends the ids of all devices in one ADD_MEMBERS command; for devices 5 and 7 the members
        /// parameter is &lt;MEMBER_ID&gt;5&lt;/MEMBER_ID&gt;&lt;MEMBER_ID&gt;7&lt;/MEMBER_ID&gt;.
        /// Returns false only when the first reply is empty, and the local member list is not
        /// updated.
        /// </summary>
        public bool AddMembers(List<Device> devices)
        {
            DriverCommand command = new DriverCommand("ADD_MEMBERS");
            command.AddStaticParameter(ID_TAG, this.sceneID);
            XmlDocument tempDoc = new XmlDocument();
            // This local node shadows the members field and only serves to build the id list text.
            XmlNode members = tempDoc.CreateNode(XmlNodeType.Element, "members", "");
            foreach (Device member in devices)
            {
                XmlNode idNode = tempDoc.CreateNode(XmlNodeType.Element, "MEMBER_ID", "");
                idNode.InnerText = member.ID.ToString();
                members.AppendChild(idNode);
            }
            command.AddStaticParameter("members", members.InnerXml);

            String result = agent.DataToDriverEx(command.Data);
            if (String.IsNullOrEmpty(result))
                return false;

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(result);
            // The node is emptied so it can be reused to build the retry list.
            members.RemoveAll();
            // Each id listed under failure that resolves to a ProxyDevice is replaced by the id of
            // its ProtocolDevice, unless that device is already a member; hasMember may trigger a
            // full load of the scene here. The command is then sent once more with the retry list,
            // and its reply is not checked.
            XmlNode failedMembers = doc.SelectSingleNode("//failure");
            if (failedMembers != null)
            {
                foreach (XmlNode node in failedMembers.ChildNodes)
                {
                    int id = int.Parse(node.InnerText);
                    Device dev = C4System.Instance.ItemManager.ItemFromID(id) as Device;
                    if (dev is ProxyDevice)
                    {
                        ProtocolDevice proto = (dev as ProxyDevice).ProtocolDevice;
                        if (proto != null && !this.hasMember(proto))
                        {
                            XmlNode idNode = tempDoc.CreateNode(XmlNodeType.Element, "MEMBER_ID", "");
                            idNode.InnerText = proto.ID.ToString();
                            members.AppendChild(idNode);
                        }
                    }
                }
                command.AddStaticParameter("members", members.InnerXml);
                result = agent.DataToDriverEx(command.Data);
            }
            return true;
        }

        /// <summary>
        /// Reflects is_active as of the last load; nothing in this class refreshes it once
        /// fullyLoaded is set.
        /// </summary>
        public bool IsActive
        {
            get
            {
                if (!fullyLoaded)
                {
                    LoadFromDirector(null, true);
                }
                return this.active;
            }
        }

        /// <summary>
        /// Returns the field without a lazy load, so it can be read on an unloaded scene.
        /// </summary>
        public int SceneID
        {
            get
            {
                return this.sceneID;
            }
        }

        public int ToggleID
        {
            get
            {
                if (!fullyLoaded)
                {
                    LoadFromDirector(null, true);
                }
                return this.toggleID;
            }
            // The cached value is changed before the EDIT_SCENE command is sent and the reply is
            // ignored, so the local value stands whether or not the driver accepted it.
            set
            {
                if (this.toggleID != value)
                {
                    this.toggleID = value;
                    DriverCommand command = new DriverCommand("EDIT_SCENE");
                    command.AddStaticParameter(ID_TAG, this.sceneID);
                    command.AddStaticParameter("TOGGLE_ID", this.toggleID);
                    agent.DataToDriverEx(command.Data);
                }
            }
        }

        public String Name
        {
            get
            {
                return this.name;
            }
            // Unlike the other setters, this one changes the local name only after the driver
            // replies with XML whose root element is success. An empty reply or any other root
            // leaves the name unchanged, and a reply that is not XML makes LoadXml throw.
            set
            {
                if (this.name != value)
                {
                    DriverCommand command = new DriverCommand("EDIT_SCENE");
                    command.AddStaticParameter(ID_TAG, this.sceneID);
                    command.AddStaticParameter("RENAME", value);
                    String result = agent.DataToDriverEx(command.Data);
                    if (!String.IsNullOrEmpty(result))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(result);
                        if (doc.SelectSingleNode("success") != null)
                        {
                            this.name = value;
                        }
                    }
                }
            }
        }

        public int HoldUp
        {
            get
            {
                if (!fullyLoaded)
                {
                    LoadFromDirector(null, true);
                }
                // Integer division truncates, so a stored holdRateUp of 2500 reads as 2.
                return this.holdRateUp / 1000;
            }
            set
            {
                // The value is scaled before the comparison, so setting 3 compares against 3000
                // and sends 3000 as HOLD_RATE_UP.
                if (this.holdRateUp != value * 1000)
                {
                    this.holdRateUp = value * 1000;
                    DriverCommand command = new DriverCommand("EDIT_SCENE");
                    command.AddStaticParameter(ID_TAG, this.sceneID);
                    command.AddStaticParameter("HOLD_RATE_UP", this.holdRateUp);
                    agent.DataToDriverEx(command.Data);
                }
            }
        }

        public int HoldDown
        {
            get
            {
                if (!fullyLoaded)
                {
                    LoadFromDirector(null, true);
                }
                // Uses the same scaling as HoldUp, with HOLD_RATE_DOWN as the parameter name.
                return this.holdRateDown / 1000;
            }
            set
            {
                if (this.holdRateDown != value * 1000)
                {
                    this.holdRateDown = value * 1000;
                    DriverCommand command = new DriverCommand("EDIT_SCENE");
                    command.AddStaticParameter(ID_TAG, this.sceneID);
                    command.AddStaticParameter("HOLD_RATE_DOWN", this.holdRateDown);
                    agent.DataToDriverEx(command.Data);
                }
            }
        }

        public SceneTrack TrackMode
        {
            get
            {
                if (!fullyLoaded)
                {
                    LoadFromDirector(null, true);
                }
                return this.track;
            }
            set
            {
                if (this.track != value)
                {
                    this.track = value;
                    DriverCommand command = new DriverCommand("EDIT_SCENE");
                    command.AddStaticParameter(ID_TAG, this.sceneID);
                    // The enum is sent as its integer value, the same form that track_mode is
                    // parsed from.
                    command.AddStaticParameter("TRACK_MODE", (int)this.track);
                    agent.DataToDriverEx(command.Data);
                }
            }
        }

        /// <summary>
        /// Returns the driver's raw reply, which may be empty; the cached fields are not reloaded
        /// afterwards.
        /// </summary>
        public String UseCurrentLevels()
        {
            DriverCommand command = new DriverCommand("EDIT_SCENE");
            command.AddStaticParameter(ID_TAG, this.sceneID);
            command.AddStaticParameter("USE_CURRENT_LEVELS", "true");
            return agent.DataToDriverEx(command.Data);
        }

        public String UseCurrentColors()
        {
            DriverCommand command = new DriverCommand("EDIT_SCENE");
            command.AddStaticParameter(ID_TAG, this.sceneID);
            command.AddStaticParameter("USE_CURRENT_COLORS", "true");
            return agent.DataToDriverEx(command.Data); 
        }

        /// <summary>
        /// btnIndex must be 0, 1 or 2, and any other value throws IndexOutOfRangeException. The
        /// colors come from the last load, because this getter does not trigger one.
        /// </summary>
        public Color getActiveColor(int btnIndex)
        {
            return sceneColors[btnIndex].activeColor;
        }

        public Color getInactiveColor(int btnIndex)
        {
            return sceneColors[btnIndex].inactiveColor;
        }

        /// <summary>
        /// Changes only the cached color and sends nothing to the driver, unlike setActiveColor.
        /// </summary>
        public void updateActiveColor(Color newColor, int btnIndex)
        {
            if (newColor != sceneColors[btnIndex].activeColor)
            {
                sceneColors[btnIndex].activeColor = newColor;
            }
        }

        public void updateInactiveColor(Color newColor, int btnIndex)
        {
            if (newColor != sceneColors[btnIndex].inactiveColor)
            {
                sceneColors[btnIndex].inactiveColor = newColor;
            }
        }

        /// <summary>
        /// Updates the cached color and sends it to the driver as text from Utility.colorToString,
        /// together with the button index; an unchanged color sends nothing.
        /// </summary>
        public void setActiveColor(Color newColor, int btnIndex)
        {
            if (newColor != sceneColors[btnIndex].activeColor)
            {
                sceneColors[btnIndex].activeColor = newColor;
                DriverCommand command = new DriverCommand("EDIT_SCENE");
                command.AddStaticParameter(ID_TAG, this.sceneID);
                command.AddStaticParameter("ACTIVE_COLOR", Utility.colorToString(newColor));
                command.AddStaticParameter("BUTTON_ID", btnIndex);
                agent.DataToDriverEx(command.Data);
            }
        }

        public void setInactiveColor(Color newColor, int btnIndex)
        {
            if (newColor != sceneColors[btnIndex].inactiveColor)
            {
                sceneColors[btnIndex].inactiveColor = newColor;
                DriverCommand command = new DriverCommand("EDIT_SCENE");
                command.AddStaticParameter(ID_TAG, this.sceneID);
                command.AddStaticParameter("INACTIVE_COLOR", Utility.colorToString(newColor));
                command.AddStaticParameter("BUTTON_ID", btnIndex);
                agent.DataToDriverEx(command.Data);
            }
        }
    }
}
