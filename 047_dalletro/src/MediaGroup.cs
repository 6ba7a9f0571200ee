/*
 * Builds a media group from an XML node by reading its ID, its name and a list of room IDs
 * separated by commas or spaces. Each parsed ID becomes a MediaRoom, and only rooms that resolve
 * to a valid room are kept. A group counts as valid only when its ID is positive, and ToString
 * returns the name for list display.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Quasario.Client;
using Quasario.Common;

namespace dalletro
{
    public class MediaGroup
    {
        public int ID { get; private set; }
        public string Name { get; set; }
        public List<MediaRoom> Rooms { get; private set; }

        public MediaGroup(XmlNode node)
        {
            // Starting at -1 means a null node leaves an invalid group with an empty room list.
            ID = -1;
            Rooms = new List<MediaRoom>();
            if (node != null)
            {
                ID = Utils.GetElementInt(node, "group_id");
                Name = Utils.GetElementValue(node, "name");
                // Splitting on both characters turns "3, 7" into "3", "" and "7"; TryParse rejects
                // the empty entry, so only rooms 3 and 7 are tried.
                var roomIdStrings = Utils.GetElementValue(node, "rooms").Split(new char[] { ',', ' ' });
                foreach (var rd in roomIdStrings)
                {
                    int room_id;
                    if (Int32.TryParse(rd, out room_id))
                    {
                        // Create a MediaRoom, which will do sanity checking for valid room IDs and handle bad ones very appropriately.
                        var newRoom = new MediaRoom(room_id);
                        if (newRoom.Valid)
                            Rooms.Add(newRoom);
                    }
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }

        public bool Valid
        {
            get
            {
                return ID > 0;
            }
        }

    }


}
