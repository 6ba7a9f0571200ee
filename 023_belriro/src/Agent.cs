/*
 * Bridges an identity driver and the designer UI. The request methods send a named request with
 * USERNAME and PASSWORD pairs and push the returned XML through OnDataFromDriver. The command
 * methods send and return without reading a reply. OnDataFromDriver picks a branch by the root
 * element's name and raises one typed event per message, so the user list, authentication result,
 * added, updated or removed user, and retrieved password reach listeners through these events
 * rather than through return values. Navigation and view controls are built on demand with a
 * reference back to this agent, and the navigation selection is kept here as SelectedUser.
 */
using System.Xml;
using System.Collections.Generic;
using Quasario.Common.Driver;
using Quasario.Designer.Interfaces;

namespace belriro
{
    public class Agent : AgentBase, IIdentityAgent
    {
        /// <summary>
        /// Hold the most recently created controls; CreateControl replaces them on each call.
        /// </summary>
        private ViewControl viewControl_;
        private NavigationControl navigationControl_;

        /// <summary>
        /// Set only by FireSelectedItemChanged, and null until the first selection.
        /// </summary>
        private UserData selectedUser_;

        public event UserDataHandler UserDataEvent;
        public event UserAutenticationHandler UserAuthenticationEvent;
        public event UserAddedHandler UserAddedEvent;
        public event UserUpdatedHandler UserUpdatedEvent;
        public event UserRemovedHandler UserRemovedEvent;
        public event PasswordRetrievedHandler PasswordRetrievedEvent;


        /// <summary>
        /// It carries no argument, so listeners read SelectedUser to learn which user was chosen.
        /// </summary>
        internal event SelectedItemChangedHandler SelectedItemChanged;

        public Agent()
            : base("Identity", "Identity", "belriro")
        {

        }

        /// <summary>
        /// Always returns an empty list, so this agent declares no driver events to the host.
        /// </summary>
        public override Quasario.Common.Driver.Collections.DriverEventList GetEvents()
        {
            Quasario.Common.Driver.Collections.DriverEventList list = new Quasario.Common.Driver.Collections.DriverEventList();
            return list;
        }


        internal UserData SelectedUser
        {
            get { return selectedUser_; }
        }

        /// <summary>
        /// The field is assigned before the event is raised, so a subscriber that reads
        /// SelectedUser inside its handler already sees the new user.
        /// </summary>
        internal void FireSelectedItemChanged(UserData userData)
        {
            selectedUser_ = userData;
            if (SelectedItemChanged != null)
            {
                SelectedItemChanged();
            }
        }


        /// <summary>
        /// Dispatches on the root element's name, and a root with any other name is ignored. The
        /// handler invocations sit inside the try, so an exception thrown by a subscriber is
        /// swallowed along with any parse error.
        /// </summary>
        public override void OnDataFromDriver(string xml)
        {
            // Any failure abandons the whole message silently. Examples are malformed XML, a
            // missing child element (SelectSingleNode returns null, so reading InnerText throws)
            // or a type that is not an integer. For a users message, no event fires even if
            // earlier entries parsed.
            try
            {
                XmlDocument xd = new System.Xml.XmlDocument();
                xd.LoadXml(xml);
                XmlNode node = xd.DocumentElement;
                if (node.Name == "users")
                {
                    List<UserData> users = new List<UserData>();
                    // Each child of the root is taken as one user. The './/' form searches all
                    // descendants, so the first matching element in document order wins. Example:
                    // <type>2</type> becomes (UserTypes)2 even if 2 names no member, because an
                    // enum cast does not check.
                    foreach (XmlNode userNode in node)
                    {
                        XmlNode typeNode = userNode.SelectSingleNode(".//type");
                        string typeStr = typeNode.InnerText;
                        UserTypes userType = (UserTypes)(int.Parse(typeNode.InnerText));
                        string uname = userNode.SelectSingleNode(".//username").InnerText;
                        string display_name = userNode.SelectSingleNode(".//display_name").InnerText;
                        UserData userData = new UserData(uname, display_name, userType);
                        users.Add(userData);
                    }
                    if( UserDataEvent != null )
                    {
                        UserDataEvent(users);
                    }
                }
                else if (node.Name == "authenticated")
                {
                    // Any text that is not a case-insensitive true or false throws, and the
                    // message is dropped.
                    bool authenticated = bool.Parse(node.InnerText.Trim());
                    if (UserAuthenticationEvent != null)
                    {
                        UserAuthenticationEvent(authenticated);
                    }
                }
                else if (node.Name == "user_added")
                {
                    // Same field layout as one entry of a users message, but read from the root
                    // element itself.
                    XmlNode typeNode = node.SelectSingleNode(".//type");
                    string typeStr = typeNode.InnerText;
                    UserTypes userType = (UserTypes)(int.Parse(typeNode.InnerText));
                    string uname = node.SelectSingleNode(".//username").InnerText;
                    string display_name = node.SelectSingleNode(".//display_name").InnerText;
                    UserData userData = new UserData(uname,display_name,userType);
                    if (UserAddedEvent != null)
                    {
                        UserAddedEvent(userData);
                    }
                }
                else if (node.Name == "user_updated")
                {
                    // Update and removal notices carry only the username, not a full UserData.
                    string username = node.SelectSingleNode(".//username").InnerText;
                    if (UserUpdatedEvent != null)
                    {
                        UserUpdatedEvent(username);
                    }
                }
                else if (node.Name == "user_removed")
                {
                    string username = node.SelectSingleNode(".//username").InnerText;
                    if (UserRemovedEvent != null)
                    {
                        UserRemovedEvent(username);
                    }
                }
                else if (node.Name == "user_password")
                {
                    string password = node.SelectSingleNode(".//password").InnerText;
                    if (PasswordRetrievedEvent != null)
                    {
                        PasswordRetrievedEvent(password);
                    }
                }
            }
            catch (System.Exception)
            { }
        }

        public override bool AllowUserToAdd
        {
            get
            {
                return false;
            }
        }

        public override bool AllowUserToDelete
        {
            get
            {
                return false;
            }
        }

        public override string SmallImage
        {
            get
            {
                return @"devices_sm\c4.gif";
            }
        }

        public override string LargeImage
        {
            get
            {
                return @"devices_sm\c4.gif";
            }
        }

        /// <summary>
        /// Only Navigation and View report true, matching the two types that CreateControl builds.
        /// </summary>
        public override bool HasControl(DriverControlType controlType)
        {
            bool hasControl = false;
            switch (controlType)
            {
                case DriverControlType.Navigation:
                    hasControl = true;
                    break;
                case DriverControlType.View:
                    hasControl = true;
                    break;
                case DriverControlType.Configuration:
                    hasControl = false;
                    break;
                case DriverControlType.Commands:
                    hasControl = false;
                    break;
                default:
                    hasControl = false;
                    break;
            }
            return hasControl;
        }

        /// <summary>
        /// Builds a fresh control on each call and passes this agent to its constructor. Any other
        /// control type returns null.
        /// </summary>
        public override System.Windows.Forms.Control CreateControl(DriverControlType controlType)
        {
            System.Windows.Forms.Control tempControl = null;
            switch (controlType)
            {
                case DriverControlType.View:
                    viewControl_ = new ViewControl(this);
                    tempControl = viewControl_;
                    break;
                case DriverControlType.Navigation:
                    navigationControl_ = new NavigationControl(this);
                    tempControl = navigationControl_;
                    break;
            }
            return tempControl;
        }

        /************************/
        //Methods to manage users

        public void RestoreDatabase()
        {
            SendCommandToDriver("DATABASE_RESTORED");
        }


        public void SetPassword(string user, string password)
        {
            SendCommandToDriver("UPDATE_USER", "USERNAME", user, "PASSWORD", password);
        }

        public void ClearFavorites(string user)
        {
            SendCommandToDriver("CLEAR_LOCATION_FAVORITES", "USERNAME", user);
        }

        /// <summary>
        /// Clears two separate stores with two commands, user preferences first and then location
        /// preferences.
        /// </summary>
        public void ClearPreferences(string user)
        {
            SendCommandToDriver("CLEAR_USER_PREFERENCES", "USERNAME", user);
            SendCommandToDriver("CLEAR_LOCATION_PREFERENCES", "USERNAME", user);
        }

        /// <summary>
        /// A request, unlike a command, returns XML. Feeding that XML to OnDataFromDriver raises
        /// UserDataEvent on the calling thread, or nothing at all if parsing fails.
        /// </summary>
        public void GetUsers()
        {
            string xml = SendRequestToDriver("GET_USERS");
            OnDataFromDriver(xml);
        }

        public void GetUserPassword(string user)
        {
            string xml = SendRequestToDriver("GET_USER_PASSWORD", "USERNAME", user);
            OnDataFromDriver(xml);
        }

        /// <summary>
        /// The result arrives as UserAuthenticationEvent rather than as a return value.
        /// </summary>
        public void AutenticateUserPassword(string user, string password)
        {
            string xml = SendRequestToDriver("AUTHENTICATE_USER_PASSWORD", "USERNAME", user, "PASSWORD", password);
            OnDataFromDriver(xml);
        }

        /// <summary>
        /// Command only. Listeners learn of the new user from a user_added message, which builds
        /// the UserData from the driver's type and display name.
        /// </summary>
        public void AddUser(string user, string password)
        {
            SendCommandToDriver("ADD_USER", "USERNAME", user, "PASSWORD", password);
        }

        public void DeleteUser(string user)
        {
            SendCommandToDriver("REMOVE_USER", "USERNAME", user);
        }

        #region UserData Handlers

        /// <summary>
        /// Signatures for the public events above; the updated and removed handlers receive just
        /// the username.
        /// </summary>
        public delegate void UserDataHandler(List<UserData> userDataList);
        public delegate void UserAutenticationHandler(bool authenticated);
        public delegate void PasswordRetrievedHandler(string password);
        public delegate void UserAddedHandler(UserData userData);
        public delegate void UserUpdatedHandler(string username);
        public delegate void UserRemovedHandler(string username);

        #endregion
    }

    /// <summary>
    /// Immutable user record. Equality and the hash code both go through ToString, which returns
    /// only the username, so two instances with the same username but a different display name or
    /// type are equal.
    /// </summary>
    public class UserData
    {
        private readonly string username_;
        private readonly string displayName_;
        private readonly UserTypes userType_;

        /// <summary>
        /// Users built with this constructor get STOCK, which the navigation list filters out of
        /// view.
        /// </summary>
        public UserData(string username, string displayName)
        {
            username_ = username;
            displayName_ = displayName;
            userType_ = UserTypes.STOCK; // Default
        }

        public UserData(string username, string displayName, UserTypes userType)
        {
            username_ = username;
            displayName_ = displayName;
            userType_ = userType;
        }

        // Username
        public string Username
        {
            get { return username_; }
        }
        // DisplayName
        public string DisplayName
        {
            get { return displayName_; }
        }
        // UserType
        public UserTypes UserType
        {
            get { return userType_; }
        }
        /// <summary>
        /// The enum member name as text, or the number as text when the value has no named member.
        /// The navigation list groups its rows by this string.
        /// </summary>
        public string UserTypeStr
        {
            get { return userType_.ToString(); }
        }

        // equals
        public override bool Equals(object obj)
        {
            // The exact type check means an instance of a derived type never equals a UserData.
            if (obj == null || obj.GetType() != typeof(UserData))
            {
                return false;
            }
            return ToString().Equals(obj.ToString());
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        // tostring
        public override string ToString()
        {
            return username_;
        }
    }
}
