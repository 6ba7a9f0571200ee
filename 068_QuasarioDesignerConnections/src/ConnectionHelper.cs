using Quasario.Common.Driver;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Quasario.Designer.Connections
{
    public static class ConnectionHelper
    {
        /// <summary>
        /// This method returns a list of filtered bindings by the room
        /// </summary>
        /// <param name="bindings"></param>
        /// <param name="bindingFilterState"></param>
        /// <param name="scenes"></param>
        /// <returns></returns>
        public static List<Client.Binding> GetFilteredBindings(List <Client.Binding> bindings, BindingFilterState bindingFilterState, Dictionary<string, List<Client.SystemItem>> scenes)
        {
            // go get our filtered widget list, unless we don't really need a subset
            var returnedScenes = new Dictionary<string, List<Client.SystemItem>>();
            var scenesList = new List<string>();
            // Only a real room selection narrows the scenes, and the type check also rules out
            // null.
            if (bindingFilterState.RoomClear == false && bindingFilterState.SelectedRoom is string)
            {
                var room = Client.C4System.Instance.ItemManager.ItemFromName(bindingFilterState.SelectedRoom);
                // Asks the lighting driver which scenes are visible from the selected room. The
                // room item's Key must convert to an int.
                scenesList = Client.C4System.Instance.BindingManager.GetScenesVisibleByRooms(Convert.ToInt32(room.Key), Extensions.PrepareListScenesRequest());
                // let's create a subset of the all scenes
                foreach (var i in scenes)
                {
                    // A null list from the driver matches nothing and leaves an empty subset, so
                    // Advanced Lighting bindings then match only by their own device's room.
                    if (scenesList?.Contains(i.Key) == true)
                    {
                        returnedScenes.Add(i.Key, i.Value);
                    }
                }
            }
            else
                // the room is not selected, return all scenes
                returnedScenes = scenes;

            // Without a room selection all scenes pass through, though PassesRoomFilter ignores
            // them while RoomClear is true.
            return bindingFilterState.FilterBindings(bindings, returnedScenes);
        }

        /// <summary>
        /// This method returns all available scenes in the Advanced Lighting driver
        /// </summary>
        internal static Dictionary<string, List<Client.SystemItem>> GetAllScenes()
        {
            // scenes - bindings
            Dictionary<string, List<Client.SystemItem>> scenes = new Dictionary<string, List<Client.SystemItem>>();
            // Only the first agent with this file name is queried. Without one the result is empty
            // and every scene lookup finds nothing.
            var agent = Client.C4System.Instance.ItemManager.GetAgentsByFilename("jalsalia").FirstOrDefault();
            if (agent == null)
                return scenes;

            // go through all available scenes
            foreach (var setScene in Client.C4System.Instance.BindingManager.GetAllScenes(agent.DeviceID, Extensions.PrepareAdvSceneListRequest()))
            {
                // get the bindings from these scenes
                var setSceneBindings = Client.C4System.Instance.BindingManager.GetAllScenesDetails(agent.DeviceID, Extensions.PrepareAdvSceneRequest(setScene.Key));

                // it seems that GetAllScenes return duplicity ids/scenes - scene IDs have been twisted a little bit -int vs string - thus we should clear previous IDs
                if (!scenes.ContainsKey(setScene.Value) )
                    scenes.Add(setScene.Value,setSceneBindings);
            }

            // Keys are each scene's Value and the first occurrence wins, so later duplicates are
            // dropped.
            return scenes;
        }
    }

    public static class Extensions
    {
        // GET_SCENE_LIST
        public static string PrepareAdvSceneListRequest()
        {
            return new DriverCommand("GET_SCENE_LIST").Data;
        }


        // GET_SCENE SCENE_ID = {AdvSceneId}
        public static string PrepareAdvSceneRequest(int idDevice)
        {
            var driverCommand = new DriverCommand("GET_SCENE");
            // The value passed becomes SCENE_ID, and GetAllScenes passes each scene's Key.
            driverCommand.AddStaticParameter("SCENE_ID", idDevice);
            return driverCommand.Data;
        }

        public static string PrepareListScenesRequest()
        {
            return new DriverCommand("GET_LIGHT_SCENES").Data;
        }
    }
}
