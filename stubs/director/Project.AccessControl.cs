// Stand-in for the Director's project store, continued: the project's users and groups (access control), kept in the project's <accesscontrol> section.
using System;
using System.Linq;
using System.Xml.Linq;

namespace Quasario.DirectorStub
{
  /// <summary>
  /// &lt;accesscontrol&gt;&lt;users&gt;&lt;user&gt;...&lt;/user&gt;&lt;/users&gt;&lt;groups&gt;&lt;group&gt;...&lt;/group&gt;&lt;/groups&gt;&lt;/accesscontrol&gt;
  /// in the shapes GetUsers and GetGroups answer (PROTOCOL.md). Logins and group names are unique
  /// (without case); user and group ids come from the project's one counter.
  /// </summary>
  internal sealed partial class Project
  {
    private XElement AccessControl => Child(Root, "accesscontrol");

    private XElement UserList => Child(AccessControl, "users");

    private XElement GroupList => Child(AccessControl, "groups");

    public XElement Users => new XElement(UserList);

    public XElement Groups => new XElement(GroupList);

    private XElement User(int id) =>
      UserList.Elements("user").FirstOrDefault(u => IdOf(u) == id) ?? throw new DirectorException("no user " + id);

    private XElement Group(int id) =>
      GroupList.Elements("group").FirstOrDefault(g => IdOf(g) == id) ?? throw new DirectorException("no group " + id);

    /// <summary>Adds a user (id 0) or changes one; returns it.</summary>
    public XElement SetUser(int id, string login, string fullname, string email, string phone, string password, bool superuser)
    {
      login = (login ?? "").Trim();
      if (login.Length == 0)
      {
        throw new DirectorException("the login is empty");
      }
      if (UserList.Elements("user").Any(u => IdOf(u) != id && string.Equals((string)u.Element("login"), login, StringComparison.OrdinalIgnoreCase)))
      {
        throw new DirectorException("the login " + login + " is in use");
      }
      XElement user = id == 0 ? null : User(id);
      if (user == null)
      {
        user = new XElement("user", new XElement("id", _nextId++), new XElement("login"), new XElement("fullname"),
          new XElement("email"), new XElement("phone"), new XElement("password"), new XElement("superuser"), new XElement("groups"));
        UserList.Add(user);
      }
      Child(user, "login").Value = login;
      Child(user, "fullname").Value = fullname ?? "";
      Child(user, "email").Value = email ?? "";
      Child(user, "phone").Value = phone ?? "";
      Child(user, "password").Value = password ?? "";
      Child(user, "superuser").Value = superuser ? "True" : "False";
      Changed = true;
      return user;
    }

    public void RemoveUser(int id)
    {
      User(id).Remove();
      Changed = true;
    }

    public void ClearUserGroups(int id)
    {
      Child(User(id), "groups").RemoveNodes();
      Changed = true;
    }

    public void AddUserGroup(int id, int groupId)
    {
      XElement groups = Child(User(id), "groups");
      Group(groupId);
      if (!groups.Elements("groupid").Any(g => ToInt(g.Value) == groupId))
      {
        groups.Add(new XElement("groupid", groupId));
      }
      Changed = true;
    }

    /// <summary>Adds a group (id 0) or renames one; returns it.</summary>
    public XElement SetGroup(int id, string name)
    {
      name = (name ?? "").Trim();
      if (name.Length == 0)
      {
        throw new DirectorException("the group name is empty");
      }
      if (GroupList.Elements("group").Any(g => IdOf(g) != id && string.Equals((string)g.Element("name"), name, StringComparison.OrdinalIgnoreCase)))
      {
        throw new DirectorException("the group name " + name + " is in use");
      }
      XElement group = id == 0 ? null : Group(id);
      if (group == null)
      {
        group = new XElement("group", new XElement("id", _nextId++), new XElement("name"),
          new XElement("permissions"), new XElement("rooms"), new XElement("admins"));
        GroupList.Add(group);
      }
      group.Element("name").Value = name;
      Changed = true;
      return group;
    }

    /// <summary>Removes a group and every link to it (users' groups, other groups' admins).</summary>
    public void RemoveGroup(int id)
    {
      Group(id).Remove();
      AccessControl.Descendants("groupid").Where(g => ToInt(g.Value) == id).Remove();
      Changed = true;
    }

    /// <summary>Sets (adds or replaces) the group's permission of that name.</summary>
    public void SetGroupPermission(int id, string name, string key, bool read, bool write, bool execute)
    {
      XElement permissions = Child(Group(id), "permissions");
      permissions.Elements("permission").Where(p => (string)p.Element("name") == name).Remove();
      permissions.Add(new XElement("permission", new XElement("name", name), new XElement("key", key ?? ""),
        new XElement("read", read ? "True" : "False"), new XElement("write", write ? "True" : "False"),
        new XElement("execute", execute ? "True" : "False")));
      Changed = true;
    }

    public void ClearGroupRooms(int id)
    {
      Child(Group(id), "rooms").RemoveNodes();
      Changed = true;
    }

    public void AddGroupRoom(int id, int roomId)
    {
      XElement rooms = Child(Group(id), "rooms");
      if ((int?)Item(roomId).Element("type") != 8)
      {
        throw new DirectorException("item " + roomId + " is not a room");
      }
      if (!rooms.Elements("roomid").Any(r => ToInt(r.Value) == roomId))
      {
        rooms.Add(new XElement("roomid", roomId));
      }
      Changed = true;
    }

    public void ClearGroupAdmins(int id)
    {
      Child(Group(id), "admins").RemoveNodes();
      Changed = true;
    }

    /// <summary>The group becomes an administrator for the other group.</summary>
    public void AddGroupAdmin(int id, int adminGroupId)
    {
      XElement admins = Child(Group(id), "admins");
      Group(adminGroupId);
      if (!admins.Elements("groupid").Any(g => ToInt(g.Value) == adminGroupId))
      {
        admins.Add(new XElement("groupid", adminGroupId));
      }
      Changed = true;
    }
  }
}
