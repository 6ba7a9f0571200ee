// The users and groups of the project, kept on the Director (stubs/director/PROTOCOL.md, "Access control").
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Xml;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;
using Quasario.Designer.AccessControl;

namespace Quasario.Client
{
	/// <summary>
	/// Reads and changes the project's users and groups on the connected Director. The lists come
	/// back as tables keyed by uint id. A change the Director refuses is logged; AddUser, ModUser,
	/// AddGroup and ModGroup then leave the Id at 0, which is how callers tell (e.g. a login or group
	/// name already in use).
	/// </summary>
	public static class AccessControlManager
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// The users by id; null when the Director cannot be asked.
		/// </summary>
		public static Hashtable GetUsers()
		{
			XmlElement reply = Ask("GetUsers");
			if (reply == null)
				return null;
			Hashtable users = new Hashtable();
			foreach (XmlElement element in reply.SelectNodes("users/user"))
			{
				User user = new User();
				user.Id = XmlConvert.ToUInt(element["id"]);
				user.Login = XmlConvert.ToText(element["login"]);
				user.Fullname = XmlConvert.ToText(element["fullname"]);
				user.Email = XmlConvert.ToText(element["email"]);
				user.Phone = XmlConvert.ToText(element["phone"]);
				user.Password = XmlConvert.ToText(element["password"]);
				user.Superuser = XmlConvert.ToBoolean(element["superuser"]);
				foreach (XmlNode id in element.SelectNodes("groups/groupid"))
					user.group_ids_.Add(XmlConvert.ToUInt(id));
				users[user.Id] = user;
			}
			return users;
		}

		/// <summary>
		/// The groups by id, with their permissions, rooms and administered groups; null when the
		/// Director cannot be asked.
		/// </summary>
		public static Hashtable GetGroups()
		{
			XmlElement reply = Ask("GetGroups");
			if (reply == null)
				return null;
			Hashtable groups = new Hashtable();
			foreach (XmlElement element in reply.SelectNodes("groups/group"))
			{
				Group group = new Group();
				group.Id = XmlConvert.ToUInt(element["id"]);
				group.Name = XmlConvert.ToText(element["name"]);
				foreach (XmlElement perm in element.SelectNodes("permissions/permission"))
				{
					Permission permission = new Permission(XmlConvert.ToText(perm["name"]), XmlConvert.ToText(perm["key"]),
						XmlConvert.ToBoolean(perm["read"]), XmlConvert.ToBoolean(perm["write"]), XmlConvert.ToBoolean(perm["execute"]));
					group.permissions_[permission.Name] = permission;
				}
				foreach (XmlNode id in element.SelectNodes("rooms/roomid"))
					group.room_ids_.Add(XmlConvert.ToUInt(id));
				foreach (XmlNode id in element.SelectNodes("admins/groupid"))
					group.admin_gids_.Add(XmlConvert.ToUInt(id));
				groups[group.Id] = group;
			}
			return groups;
		}

		public static void AddUser(User user)
		{
			XmlElement reply = Ask("AddUser", UserParams(user, false));
			user.Id = reply == null ? 0 : XmlConvert.ToUInt(reply["id"]);
		}

		public static void ModUser(User user)
		{
			if (Ask("ModifyUser", UserParams(user, true)) == null)
				user.Id = 0;
		}

		public static void RemUser(User user)
		{
			Ask("RemoveUser", Id("id", user.Id));
		}

		public static void ClearGroupsFromUser(User user)
		{
			Ask("ClearUserGroups", Id("id", user.Id));
		}

		public static void AddGroupToUser(User user, Group group)
		{
			Ask("AddUserGroup", Id("id", user.Id), Id("groupid", group.Id));
		}

		public static void AddGroup(Group group)
		{
			XmlElement reply = Ask("AddGroup", C4SoapParam.String("name", group.Name));
			group.Id = reply == null ? 0 : XmlConvert.ToUInt(reply["id"]);
		}

		public static void ModGroup(Group group)
		{
			if (Ask("ModifyGroup", Id("id", group.Id), C4SoapParam.String("name", group.Name)) == null)
				group.Id = 0;
		}

		public static void RemGroup(Group group)
		{
			Ask("RemoveGroup", Id("id", group.Id));
		}

		public static void AddPermToGroup(Group group, Permission permission)
		{
			SetPermission(group, permission);
		}

		public static void ModPermOnGroup(Group group, Permission permission)
		{
			SetPermission(group, permission);
		}

		public static void ClearRoomsFromGroup(Group group)
		{
			Ask("ClearGroupRooms", Id("id", group.Id));
		}

		public static void AddRoomToGroup(Group group, Room room)
		{
			Ask("AddGroupRoom", Id("id", group.Id), C4SoapParam.Int("roomid", room.ID));
		}

		public static void ClearAdminsFromGroup(Group group)
		{
			Ask("ClearGroupAdmins", Id("id", group.Id));
		}

		/// <summary>
		/// Makes group an administrator for the group administered.
		/// </summary>
		public static void AddAdminToGroup(Group group, Group administered)
		{
			Ask("AddGroupAdmin", Id("id", group.Id), Id("admingroupid", administered.Id));
		}

		private static void SetPermission(Group group, Permission permission)
		{
			Ask("SetGroupPermission", Id("id", group.Id),
				C4SoapParam.String("name", permission.Name),
				C4SoapParam.String("key", permission.Key),
				C4SoapParam.String("read", permission.Read ? "True" : "False"),
				C4SoapParam.String("write", permission.Write ? "True" : "False"),
				C4SoapParam.String("execute", permission.Execute ? "True" : "False"));
		}

		private static C4SoapParam[] UserParams(User user, bool withId)
		{
			C4SoapParam[] fields = new C4SoapParam[]
			{
				C4SoapParam.String("login", user.Login),
				C4SoapParam.String("fullname", user.Fullname),
				C4SoapParam.String("email", user.Email),
				C4SoapParam.String("phone", user.Phone),
				C4SoapParam.String("password", user.Password),
				C4SoapParam.String("superuser", user.Superuser ? "True" : "False")
			};
			if (!withId)
				return fields;
			C4SoapParam[] all = new C4SoapParam[fields.Length + 1];
			all[0] = Id("id", user.Id);
			fields.CopyTo(all, 1);
			return all;
		}

		private static C4SoapParam Id(string name, uint id)
		{
			return new C4SoapParam(name, "INT", id.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// The Director's reply, or null (logged) when it refused or is not connected.
		/// </summary>
		private static XmlElement Ask(string name, params C4SoapParam[] parameters)
		{
			try
			{
				return C4System.Instance.Controller.Request(name, parameters);
			}
			catch (Exception ex)
			{
				log.Error(name + " failed", ex);
				return null;
			}
		}
	}
}
