/*
 * Shared contracts between the navigator browser and its screens: a callback for data command
 * results, a few enums, and the interfaces each side implements. A screen such as List implements
 * INavigatorScreen and INavigatorActionResponse and calls back into INavigatorBrowser for
 * navigation, actions, commands, images and text, while ICommandSystemData exposes named system
 * variables to parameter sources.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;

namespace media_service
{
    /// <summary>
    /// Delivers a data command's rows and any collection data; List checks the collection for null
    /// before using it.
    /// </summary>
    public delegate void GetListDataResults(List<ListItemData> items, ScreenData collection);

    public enum CommandType { Unknown, Protocol, Room }

    public enum ActionFilterType { Unknown, Change, Disable }

    /// <summary>
    /// With None, List never adds a "More..." row.
    /// </summary>
    public enum PaginationStyle { None, Offset, Page, Alpha }

    /// <summary>
    /// Given to ExecuteAction so an action's outcome can refresh the screen or navigate away from
    /// it.
    /// </summary>
    public interface INavigatorActionResponse
    {
        void Refresh();
        void BrowseTo(XmlNode screen, CommandParamSource source, bool replace);
        void BrowseTo(string screen, CommandParamSource source, bool replace);
    }

    /// <summary>
    /// List shows the expected order: Init first, then the other members.
    /// </summary>
    public interface INavigatorScreen
    {
        void Init(Screen screen, CommandParamSource data, INavigatorBrowser browser);
        void RefreshData();
        void Show();
        void Hide();

        Screen Screen { get; }
    }

    public interface INavigatorBrowser
    {
        bool CanNavigateBack { get; }
        void NavigateBack();
        void NavigateTo(XmlNode screen, CommandParamSource data, bool replace);
        void NavigateTo(string screenId, CommandParamSource data, bool replace);

        Action FindAction(string actionId);
        List<Action> ParseActions(string actionIds);

        DeviceCmd BuildCommand(Command cmd, CommandParamSource source);
        bool ExecuteCommand(Command cmd, CommandParamSource source);
        bool ExecuteCommand(Command cmd, CommandParamSource source, Driver.DeviceCmdCompletionHandler handler);
        /// <summary>
        /// Results arrive through the callback rather than the return value.
        /// </summary>
        bool ExecuteDataCommand(Command cmd, CommandParamSource source, GetListDataResults results);
        /// <summary>
        /// The enabled state and display text come back through the out parameters; List lists only
        /// actions reported as enabled.
        /// </summary>
        void UpdateAction(Action action, CommandParamSource source, out bool enabled, out string text);
        bool ExecuteAction(Action action, CommandParamSource source, INavigatorActionResponse responseHandler, Driver.DeviceCmdCompletionHandler handler);
        int SendDeviceCmd(DeviceCmd cmd, Driver.DeviceCmdCompletionHandler handler);
        bool HandleActionResponseDefault(XmlNode data, INavigatorActionResponse responseHandler, CommandParamSource source);

        string PickImageUrl(XmlNodeList images, int targetWidth, int targetHeight);
        string PickImageUrl(List<XmlNode> images, int targetWidth, int targetHeight);
        Image LoadImage(string url);
        Image LoadIcon(string id, int targetWidth, int targetHeight);
        string GetText(string text);

        ICommandSystemData CommandSystemData { get; }
    }

    public interface ICommandSystemData
    {
        /// <summary>
        /// Returns a flag and passes the value through the out parameter.
        /// </summary>
        bool GetSystemVariable(string name, out string value);
    }
}
