// Stand-in for the controller's operating system as its system manager sees it: the passwords of its users (sysman "passwd"), kept in the project's <sysman><users> section.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace Quasario.DirectorStub
{
  /// <summary>
  /// <sysman><users><user><name/><password/>(SHA-256, hex)</user>...</users></sysman>. A user
  /// without a stored password still has the controller's factory password, which the stand-in
  /// does not know: its old password is not checked.
  /// </summary>
  internal sealed partial class Project
  {
    public List<string> ChangePassword(string user, string oldPassword, string newPassword)
    {
      user = (user ?? "").Trim();
      if (user.Length == 0)
      {
        throw new DirectorException("no user given");
      }
      if (string.IsNullOrEmpty(newPassword))
      {
        throw new DirectorException("the new password is empty");
      }
      XElement users = Child(Sysman, "users");
      XElement entry = users.Elements("user").FirstOrDefault(u => (string)u.Element("name") == user);
      if (entry == null)
      {
        entry = new XElement("user", new XElement("name", user), new XElement("password"));
        users.Add(entry);
      }
      string stored = (string)entry.Element("password") ?? "";
      if (stored.Length > 0 && stored != Hash(oldPassword ?? ""))
      {
        throw new DirectorException("wrong password");
      }
      Child(entry, "password").Value = Hash(newPassword);
      Changed = true;
      return new List<string> { "passwd: password updated successfully" };
    }

    private static string Hash(string password)
    {
      using (SHA256 sha = SHA256.Create())
      {
        byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(password));
        return string.Concat(hash.Select(b => b.ToString("x2")));
      }
    }
  }
}
