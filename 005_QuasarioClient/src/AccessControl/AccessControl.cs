// The project's users, groups and group permissions as the access control agent (182) edits them.
using System.Collections;
using System.Collections.Generic;

namespace Quasario.Client
{
	/// <summary>
	/// A user of the project. Id is 0 until the Director has taken the user (AccessControlManager.AddUser).
	/// group_ids_ holds the ids of the groups the user belongs to.
	/// </summary>
	public class User
	{
		public uint Id;
		public string Login = "";
		public string Fullname = "";
		public string Email = "";
		public string Phone = "";
		public string Password = "";
		public bool Superuser;
		public List<uint> group_ids_ = new List<uint>();
	}
}

// Group and Permission stand in the access control agent's namespace: as Quasario.Client.Group the name
// would be ambiguous with System.Text.RegularExpressions.Group in code that uses both namespaces.
namespace Quasario.Designer.AccessControl
{
	/// <summary>
	/// A group of users: its permissions by area name ("security", "lights", ...), the rooms assigned
	/// to it and the groups it administers. Id is 0 until the Director has taken the group.
	/// </summary>
	public class Group
	{
		public uint Id;
		public string Name = "";
		public Hashtable permissions_ = new Hashtable();
		public List<uint> room_ids_ = new List<uint>();
		public List<uint> admin_gids_ = new List<uint>();

		/// <summary>
		/// The name, as the group lists show it.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>
	/// What a group may do in one area: Name is the area ("alarms"), Key the controller's name of
	/// it ("c4.alarms").
	/// </summary>
	public class Permission
	{
		public Permission(string name, string key, bool read, bool write, bool execute)
		{
			Name = name;
			Key = key;
			Read = read;
			Write = write;
			Execute = execute;
		}

		public string Name { get; set; }
		public string Key { get; set; }
		public bool Read { get; set; }
		public bool Write { get; set; }
		public bool Execute { get; set; }
	}
}
