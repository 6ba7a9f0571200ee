/*
 * Keeps a local copy of one scene element's lighting settings for a light member: delay, level and
 * color rates, enabled flags, preset names, color x/y and color mode. The constructor fills the
 * fields from an XML node and turns preset IDs into names by asking the member's light driver.
 * Property setters and the Set* methods send an EDIT_ELEMENT command through the shared static
 * agent. They change the local value only when the reply counts as success. UpdateSceneElement
 * writes incoming values straight into the fields without sending anything, and equality and
 * hashing use only the scene, member and element IDs.
 */
using System;
using System.Linq;
using System.Xml;

using Quasario.Common;
using Quasario.Common.Driver;
using Quasario.Client;
using Quasario.Designer.Interfaces;

namespace jalsalia
{
    /// <summary>
    /// Class that holds the scene element object. Scene element maps to a light driver to changes 
    /// when scene is activated. Intended to function similar to a C4SceneElement. 
    /// </summary>
    public class SceneElement
    {
        /// <summary>
        /// Parameter name that carries elementID in each EDIT_ELEMENT command built in this class.
        /// </summary>
        public const string ID_TAG = "ELEMENT_ID";

        /// <summary>
        /// These three IDs are fixed at construction. Equals and GetHashCode compare only these, so
        /// two instances with the same IDs but different settings count as equal.
        /// </summary>
        public readonly int sceneID;
        public readonly int memberID;
        public readonly int elementID;
        
        /// <summary>
        /// The constructor reads these cached settings from XML and UpdateSceneElement overwrites
        /// them. Most public setters change them only after the reply reports success.
        /// </summary>
        int delay;
        int levelRate;
        int level;
        int colorRate;

        bool levelEnabled;
        bool colorEnabled;

        /// <summary>
        /// Presets are kept by name, not ID. IDs become names through the member's light driver,
        /// and setters turn names back into IDs before sending.
        /// </summary>
        string brightnessPresetName;
        string colorPresetName;

        double colorX;
        double colorY;

        C4ColorMode colorMode;

        /// <summary>
        /// Used only by UpdateSceneElement, to report element names it does not recognise.
        /// </summary>
        private static readonly IConfiguredLogger log = C4SystemHelper.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Every instance shares this agent, and every command goes through it, so it must be
        /// assigned before any setter or Set* method runs.
        /// </summary>
        public static Agent agent = null;

        /// <summary>
        /// A null data node leaves every setting at its default (0, false, null). All tags except
        /// colorEnabled are optional. Malformed integer or boolean text makes the matching Parse
        /// call throw.
        /// </summary>
        public SceneElement(int scene, int member, int id, XmlNode data)
        {
            sceneID = scene;
            memberID = member;
            elementID = id;

            // Records whether driver.GetSetup() already ran in this constructor, so the color
            // lookup below does not call it a second time.
            bool queried;

            queried = false;

            if (data != null)
            {
                XmlNode item;

                item = data.SelectSingleNode("delay");
                if (item != null)
                    delay = Int32.Parse(item.InnerXml);

                item = data.SelectSingleNode("levelRate");
                if (item != null)
                    levelRate = Int32.Parse(item.InnerXml);
                
                item = data.SelectSingleNode("level");
                if (item != null)
                    level = Int32.Parse(item.InnerXml);

                item = data.SelectSingleNode("levelEnabled");
                if (item != null)
                    levelEnabled = Boolean.Parse(item.InnerXml);

                // An ID of 0 means no preset, and in that case brightnessPresetName stays null.
                uint brightnessPresetID;

                brightnessPresetID = 0;
                item = data.SelectSingleNode("levelPresetID");
                if (item != null)
                    brightnessPresetID = uint.Parse(item.InnerXml);

                // levelEnabled was parsed above, so a nonzero preset ID is resolved only when the
                // same XML also enables the level.
                if (levelEnabled && brightnessPresetID != 0)
                {
                    Device dev = C4System.Instance.ItemManager.ItemFromID(memberID) as Device;
                    ILightProxy driver = dev.Driver as ILightProxy;
                    driver.GetSetup();
                    queried = true;
                    ILightProxyBrightness lb = driver.GetLightBrightness();
                    // Takes the first preset whose ID matches. If none matches,
                    // brightnessPresetName stays null.
                    for (int i = 0; i < lb.Presets.Count; i++)
                    {
                        if (lb.Presets[i].ID == brightnessPresetID)
                        {
                            brightnessPresetName = lb.Presets[i].Name;
                            break;
                        }
                    }
                }

                // A missing colorEnabled tag throws MissingParamException even when every other
                // tag is present.
                item = data.SelectSingleNode("colorEnabled");
                if (item == null)
                    throw new MissingParamException("colorEnabled");
                colorEnabled = Boolean.Parse(item.InnerXml);

                item = data.SelectSingleNode("colorRate");
                if (item != null)
                    colorRate = Int32.Parse(item.InnerXml);

                uint colorPresetID;
                PresetOrigin colorOrigin;

                // A color preset must match on both ID and origin. Without a colorPresetOrigin tag
                // the origin stays Unknown, so only presets whose Origin is Unknown can match.
                colorPresetID = 0;
                colorOrigin = PresetOrigin.Unknown;

                item = data.SelectSingleNode("colorPresetID");
                if (item != null)
                    colorPresetID = uint.Parse(item.InnerXml);
                item = data.SelectSingleNode("colorPresetOrigin");
                if (item != null)
                    colorOrigin = (PresetOrigin)uint.Parse(item.InnerXml);

                if (colorEnabled && colorPresetID != 0)/* colorEnabled -> we have a colorPresetID -> we have a colorPresetOrigin */
                {
                    Device dev = C4System.Instance.ItemManager.ItemFromID(memberID) as Device;
                    ILightProxy driver = dev.Driver as ILightProxy;
                    // Setup is fetched only if the brightness lookup above has not already done
                    // it.
                    if (!queried)
                        driver.GetSetup();
                    ILightProxyColor lc = driver.GetLightColor();
                    for (int i = 0; i < lc.Presets.Count; i++)
                    {
                        // Example: if two presets both have ID 3 but different origins, only the
                        // one whose origin equals colorPresetOrigin supplies the name.
                        if (lc.Presets[i].ID == colorPresetID && lc.Presets[i].Origin == colorOrigin)
                        {
                            colorPresetName = lc.Presets[i].Name;
                            break;
                        }
                    }
                }

                // Invariant culture means "0.5" parses as 0.5 on every machine. TryParse leaves
                // colorX at 0 on bad text instead of throwing.
                item = data.SelectSingleNode("colorX");
                if (item != null)
                    double.TryParse(item.InnerXml, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out colorX);

                item = data.SelectSingleNode("colorY");
                if (item != null)
                    double.TryParse(item.InnerXml, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out colorY);

                // The integer is cast straight to C4ColorMode.
                item = data.SelectSingleNode("colorMode");
                if (item != null)
                    colorMode = (C4ColorMode)Int32.Parse(item.InnerXml);
            }
        }

        /// <summary>
        /// Returns false for null or for any object that is not a SceneElement. Otherwise it
        /// compares the three IDs.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || (obj is SceneElement) == false)
                return false;
            
            return ((((SceneElement)obj).sceneID == this.sceneID) &&
                   (((SceneElement)obj).memberID == this.memberID) &&
                   (((SceneElement)obj).elementID == this.elementID));
        }

        /// <summary>
        /// Hashes the IDs joined by dashes. Scene 1, member 22, element 3 gives "1-22-3", which
        /// stays distinct from scene 12, member 2, element 3 ("12-2-3").
        /// </summary>
        public override int GetHashCode()
        {
            return (sceneID.ToString() + "-" + memberID.ToString() + "-" + elementID.ToString()).GetHashCode();
        }

        /// <summary>
        /// Sends one label/value pair for this element. It returns true only when the reply is
        /// non-empty XML whose root element is named success. An empty or null reply gives false,
        /// and text that is not XML makes LoadXml throw.
        /// </summary>
        private bool informDirector(string label, string value)
        {
            DriverCommand command = new DriverCommand("EDIT_ELEMENT");

            command.AddStaticParameter("SCENE_ID", sceneID);
            command.AddStaticParameter("MEMBER_ID", memberID);
            command.AddStaticParameter(ID_TAG, elementID);
            command.AddStaticParameter(label, value);

            string xml = agent.DataToDriverEx(command.Data);

            bool success = false;

            if (string.IsNullOrEmpty(xml) == false)
            {
                XmlDocument XDoc = new XmlDocument();

                XDoc.LoadXml(xml);

                if (XDoc.SelectSingleNode("success") != null)
                    success = true;
            }
            return success;
        }

        /// <summary>
        /// Applies one incoming change to the local fields and sends nothing. The names match the
        /// labels the setters send. bool values sent as "True"/"False" convert back here, and an
        /// unknown name is logged and ignored.
        /// </summary>
        public void UpdateSceneElement(string elementName, string elementValue)
        {
            switch (elementName)
            {
                case "delay":
                    delay = Convert.ToInt32(elementValue);
                    break;
                case "level_enabled":
                    levelEnabled = Convert.ToBoolean(elementValue);
                    break;
                case "color_enabled":
                    colorEnabled = Convert.ToBoolean(elementValue);
                    break;
                case "level_rate":
                    levelRate = Convert.ToInt32(elementValue);
                    break;
                case "level":
                    level = Convert.ToInt32(elementValue);
                    break;
                // Unlike the constructor, this lookup does not call GetSetup first. If no preset
                // has the given ID, the name becomes null.
                case "level_preset_id":
                    {
                        Device dev = C4System.Instance.ItemManager.ItemFromID(memberID) as Device;
                        ILightProxy driver = dev.Driver as ILightProxy;
                        ILightProxyBrightness lb = driver.GetLightBrightness();
                        int brightnessPresetID = Convert.ToInt32(elementValue);
                        int index = -1;
                        for (int i = 0; i < lb.Presets.Count; i++)
                        {
                            if (brightnessPresetID == lb.Presets[i].ID)
                            {
                                index = i;
                                break;
                            }
                        }
                        if (index >= 0)
                            brightnessPresetName = lb.Presets[index].Name;
                        else
                            brightnessPresetName = null;
                    }
                    break;
                case "color_rate":
                    colorRate = Convert.ToInt32(elementValue);
                    break;
                case "color_mode":
                    colorMode = (C4ColorMode)Convert.ToInt32(elementValue);
                    break;
                case "color_x":
                    colorX = Convert.ToDouble(elementValue, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case "color_y":
                    colorY = Convert.ToDouble(elementValue, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                // Matches on ID only, without origin. If presets from different origins share an
                // ID, the first one in the list supplies the name, and no match sets the name to
                // null.
                case "color_preset_id":
                    {
                        Device dev = C4System.Instance.ItemManager.ItemFromID(memberID) as Device;
                        ILightProxy driver = dev.Driver as ILightProxy;
                        ILightProxyColor lc = driver.GetLightColor();
                        int colorPresetID = Convert.ToInt32(elementValue);
                        int index = -1;
                        for (int i = 0; i < lc.Presets.Count; i++)
                        {
                            if (colorPresetID == lc.Presets[i].ID)
                            {
                                index = i;
                                break;
                            }
                        }
                        if (index >= 0)
                            colorPresetName = lc.Presets[index].Name;
                        else
                            colorPresetName = null;
                    }
                    break;
                // Accepted so it does not fall to the default branch and get logged, but it
                // changes no field.
                case "color_preset_origin":
                    break;
                default:
                    log.Error("Unknown scene element, element not updated: '" + elementName + "'!");
                    break;
            }
        }

        /// <summary>
        /// Returns true without sending when both values are unchanged. Unlike the other setters,
        /// it stores the new values before sending, so they remain even if the reply is not
        /// success.
        /// </summary>
        public bool SetColorXY(double x, double y)
        {
            if (colorX == x && colorY == y)
                return true;

            colorX = x;
            colorY = y;

            DriverCommand command = new DriverCommand("EDIT_ELEMENT");

            command.AddStaticParameter("SCENE_ID", sceneID);
            command.AddStaticParameter("MEMBER_ID", memberID);
            command.AddStaticParameter(ID_TAG, elementID);
            // These use invariant-culture ToString, matching how loading parses colorX and colorY
            // with the invariant culture.
            command.AddStaticParameter("color_x", colorX.ToString(System.Globalization.CultureInfo.InvariantCulture));
            command.AddStaticParameter("color_y", colorY.ToString(System.Globalization.CultureInfo.InvariantCulture));

            string xml = agent.DataToDriverEx(command.Data);

            bool success = false;

            if (string.IsNullOrEmpty(xml) == false)
            {
                XmlDocument XDoc = new XmlDocument();

                XDoc.LoadXml(xml);

                if (XDoc.SelectSingleNode("success") != null)
                    success = true;
            }

            return success;
        }

        /// <summary>
        /// Sends only the preset ID and leaves brightnessPresetName unchanged. The
        /// BrightnessPresetName setter updates the name after a successful reply.
        /// </summary>
        public bool SetBrightnessPreset(uint ID)
        {
            DriverCommand command = new DriverCommand("EDIT_ELEMENT");

            command.AddStaticParameter("SCENE_ID", sceneID);
            command.AddStaticParameter("MEMBER_ID", memberID);
            command.AddStaticParameter(ID_TAG, elementID);
            command.AddStaticParameter("level_preset_id", ID.ToString());

            string xml = agent.DataToDriverEx(command.Data);

            bool success = false;

            if (string.IsNullOrEmpty(xml) == false)
            {
                XmlDocument XDoc = new XmlDocument();

                XDoc.LoadXml(xml);

                if (XDoc.SelectSingleNode("success") != null)
                    success = true;
            }
            return success;
        }

        /// <summary>
        /// Sends the ID and the origin as unsigned integer text, the same form the constructor
        /// reads from colorPresetOrigin. colorPresetName is left for the ColorPresetName setter to
        /// update.
        /// </summary>
        public bool SetColorPreset(uint ID, PresetOrigin origin)
        {
            DriverCommand command = new DriverCommand("EDIT_ELEMENT");

            command.AddStaticParameter("SCENE_ID", sceneID);
            command.AddStaticParameter("MEMBER_ID", memberID);
            command.AddStaticParameter(ID_TAG, elementID);
            command.AddStaticParameter("color_preset_id", ID.ToString());
            command.AddStaticParameter("color_preset_origin", ((uint)origin).ToString() );

            string xml = agent.DataToDriverEx(command.Data);

            bool success = false;

            if (string.IsNullOrEmpty(xml) == false)
            {
                XmlDocument XDoc = new XmlDocument();

                XDoc.LoadXml(xml);

                if (XDoc.SelectSingleNode("success") != null)
                    success = true;
            }
            return success;
        }

        /// <summary>
        /// Setters of this kind send the new value through informDirector and keep the old value
        /// when the reply is not success.
        /// </summary>
        public int Delay
        {
            get
            {
                return delay;
            }
            set
            {
                if (informDirector("delay", value.ToString()))
                    delay = value;
            }
        }

        public int LevelRate
        {
            get
            {
                return levelRate;
            }
            set
            {
                if (informDirector("level_rate", value.ToString()))
                    levelRate = value;
            }
        }

        public int Level
        {
            get
            {
                return level;
            }
            set
            {
                if (informDirector("level", value.ToString()))
                    level = value;
            }
        }

        /// <summary>
        /// The value goes out as "True" or "False" from bool.ToString.
        /// </summary>
        public bool LevelEnabled
        {
            get
            {
                return levelEnabled;
            }
            set
            {
                if (informDirector("level_enabled", value.ToString()))
                    levelEnabled = value;
            }
        }

        /// <summary>
        /// The setter resolves the name to the first preset with that name. An unknown name sends
        /// nothing and leaves the stored name unchanged.
        /// </summary>
        public string BrightnessPresetName
        {
            get
            {
                return brightnessPresetName;
            }
            set
            {
                Device dev = C4System.Instance.ItemManager.ItemFromID(memberID) as Device;
                ILightProxy driver = dev.Driver as ILightProxy;
                ILightProxyBrightness lb = driver.GetLightBrightness();
                int index = -1;
                for (int i = 0; i < lb.Presets.Count; i++)
                {
                    if (value == lb.Presets[i].Name)
                    {
                        index = i;
                        break;
                    }
                }
                if (index >= 0)
                    if (SetBrightnessPreset(lb.Presets[index].ID))
                        brightnessPresetName = value;
            }
        }

        public bool ColorEnabled
        {
            get
            {
                return colorEnabled;
            }
            set
            {
                if (informDirector("color_enabled", value.ToString()))
                    colorEnabled = value;
            }
        }

        public int ColorRate
        {
            get
            {
                return colorRate;
            }
            set
            {
                if (informDirector("color_rate", value.ToString()))
                    colorRate = value;
            }
        }
        /// <summary>
        /// Read-only; SetColorXY is the only path that sends new coordinates.
        /// </summary>
        public double ColorX
        {
            get
            {
                return colorX;
            }
        }
        public double ColorY
        {
            get
            {
                return colorY;
            }
        }
        /// <summary>
        /// The setter sends the ID and origin of the first preset with that name. An unknown name
        /// sends nothing.
        /// </summary>
        public string ColorPresetName
        {
            get
            {
                return colorPresetName;
            }
            set
            {
                Device dev = C4System.Instance.ItemManager.ItemFromID(memberID) as Device;
                ILightProxy driver = dev.Driver as ILightProxy;
                ILightProxyColor lc = driver.GetLightColor();
                int index = -1;
                for (int i = 0; i < lc.Presets.Count; i++)
                {
                    if (value == lc.Presets[i].Name)
                    {
                        index = i;
                        break;
                    }
                }
                if (index >= 0)
                    if (SetColorPreset(lc.Presets[index].ID, lc.Presets[index].Origin))
                        colorPresetName = value;
            }
        }

        /// <summary>
        /// The setter sends only when the mode actually changes. The enum goes out as integer text,
        /// which UpdateSceneElement's "color_mode" case reads back.
        /// </summary>
        public C4ColorMode ColorMode
        {
            get
            {
                return colorMode;
            }
            set
            {
                int val = (int)value;
                if (colorMode != value)
                    if (informDirector("color_mode", val.ToString()))
                        colorMode = value;
            }
        }
    }
}
