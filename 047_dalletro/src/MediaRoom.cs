/*
 * Describes one room, either by looking an ID up in the system item manager or by reading fields
 * from an XML node. Checked is a plain flag that the groups page sets to mark group membership.
 */
using System.Xml;
using Quasario.Client;
using Quasario.Common;

namespace dalletro
{
    public class MediaRoom
    {
        public MediaRoom(int id)
        {
            ID = id;
            Checked = false;
            SystemItem item = C4System.Instance.ItemManager.RoomFromID(id);
            if (item != null)
            {
                Name = item.Name;
            }
            else
            {
                // An unknown ID is reset to 0 so Valid reports false, and MediaGroup drops the
                // room.
                ID = 0;
                Name = "Error - Invalid room Id";
            }
        }

        /// <summary>
        /// Only this path sets HasAudio and HasVideo; rooms built from an ID leave both false.
        /// </summary>
        public MediaRoom(XmlNode node)
        {
            Checked = false;
            if (node != null)
            {
                ID = Utils.GetElementInt(node, "id");
                Name = Utils.GetElementValue(node, "name");
                HasAudio = Utils.GetElementBool(node, "has_audio");
                HasVideo = Utils.GetElementBool(node, "has_video");
            }
        }

        public bool Checked { get; set; }
        public int ID { get; private set; }
        public string Name { get; private set; }
        public bool Valid
        {
            get
            {
                return ID > 0;
            }
        }
        public bool HasAudio { get; private set; }
        public bool HasVideo { get; private set; }
    }

}
