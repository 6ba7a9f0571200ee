// Stand-in for the controller's operating system as its system manager sees it: kernel, package sources, installed packages and what the sources offer, kept in the project's <sysman> section.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Quasario.DirectorStub
{
  /// <summary>
  /// The section (PROTOCOL.md, "Sysman"):
  /// <sysman><kernel/><sources/><packages><package><name/><version/></package>...</packages>
  /// <repository><kernel/><package><name/><version/><restart/></package>...</repository></sysman>
  /// The repository is what the update sources offer; nothing is fetched from the sources' URL.
  /// Each method returns the output lines the command prints.
  /// </summary>
  internal sealed partial class Project
  {
    private XElement Sysman => Child(Root, "sysman");

    private XElement Repository => Child(Sysman, "repository");

    public string Hostname => (string)Section("directorinfo").Element("hostname") ?? "";

    public string Uuid => (string)Section("directorinfo").Element("uuid") ?? "";

    /// <summary>The controller's time zone: the Director's <c>&lt;timezone&gt;</c>, else UTC.</summary>
    public string Timezone => (string)Section("directorinfo").Element("timezone") ?? "UTC";

    /// <summary>True when the repository's kernel is newer than the running one.</summary>
    public bool KernelUpdateAvailable()
    {
      string offered = (string)Repository.Element("kernel") ?? "";
      return offered.Length > 0 && IsNewer(offered, (string)Sysman.Element("kernel") ?? "");
    }

    public List<string> SetSources(string url)
    {
      url = (url ?? "").Trim();
      if (url.Length == 0)
      {
        throw new DirectorException("no update location given");
      }
      Child(Sysman, "sources").Value = url;
      Changed = true;
      return new List<string> { "Writing /etc/apt/sources.list", "deb " + url + " stable main" };
    }

    public List<string> UpdateKernel()
    {
      if (!KernelUpdateAvailable())
      {
        throw new DirectorException("no kernel update available");
      }
      RequireSources();
      string running = (string)Sysman.Element("kernel") ?? "";
      string offered = (string)Repository.Element("kernel");
      Child(Sysman, "kernel").Value = offered;
      Changed = true;
      return new List<string>
      {
        "Reading package lists...",
        "Unpacking linux-image (" + offered + ") over (" + running + ") ...",
        "Setting up linux-image (" + offered + ") ...",
        "Kernel " + offered + " installed; restarting.",
      };
    }

    /// <summary>
    /// Installs every package the repository offers in a newer version; restart tells whether
    /// one of them needs the controller to restart.
    /// </summary>
    public List<string> UpdatePackages(out bool restart)
    {
      RequireSources();
      restart = false;
      var output = new List<string> { "Reading package lists..." };
      XElement installed = Child(Sysman, "packages");
      int count = 0;
      foreach (XElement offered in Repository.Elements("package"))
      {
        string name = (string)offered.Element("name") ?? "";
        string version = (string)offered.Element("version") ?? "";
        XElement package = installed.Elements("package").FirstOrDefault(p => (string)p.Element("name") == name);
        string current = (string)package?.Element("version") ?? "";
        if (name.Length == 0 || !IsNewer(version, current))
        {
          continue;
        }
        if (package == null)
        {
          package = new XElement("package", new XElement("name", name), new XElement("version"));
          installed.Add(package);
        }
        output.Add("Unpacking " + name + " (" + version + ")" + (current.Length > 0 ? " over (" + current + ")" : "") + " ...");
        output.Add("Setting up " + name + " (" + version + ") ...");
        Child(package, "version").Value = version;
        restart |= IsTrue((string)offered.Element("restart"));
        count++;
      }
      output.Add(count + " upgraded, 0 removed.");
      if (count > 0)
      {
        Changed = true;
      }
      if (restart)
      {
        output.Add("Restarting to finish the update.");
      }
      return output;
    }

    private void RequireSources()
    {
      if (string.IsNullOrEmpty((string)Sysman.Element("sources")))
      {
        throw new DirectorException("no package sources: send sources first");
      }
    }

    /// <summary>Dotted versions compare by number; others are newer when they differ.</summary>
    private static bool IsNewer(string offered, string current)
    {
      if (current.Length == 0)
      {
        return offered.Length > 0;
      }
      if (System.Version.TryParse(offered, out System.Version a) && System.Version.TryParse(current, out System.Version b))
      {
        return a > b;
      }
      return !string.Equals(offered, current, StringComparison.Ordinal);
    }
  }
}
