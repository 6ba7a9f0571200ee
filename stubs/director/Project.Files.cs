// Stand-in for the Director's project store, continued: the whole project (backup and restore), the files kept on the controller, the ZigBee network and the discovered devices.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Quasario.DirectorStub
{
  internal sealed partial class Project
  {
    /// <summary>The whole project, as it is saved.</summary>
    public XElement WholeProject
    {
      get
      {
        XElement copy = new XElement(Root);
        copy.SetAttributeValue("nextid", _nextId);
        return copy;
      }
    }

    /// <summary>
    /// Replaces the project with another one (a &lt;project&gt; element). Sections the new one
    /// lacks start empty; ids go on from the higher of both counters.
    /// </summary>
    public void LoadProject(IEnumerable<XNode> content)
    {
      XElement project = content.OfType<XElement>().FirstOrDefault(e => e.Name == "project")
        ?? throw new DirectorException("parameter project holds no project element");
      if (project.Element("systemitems")?.Element("item") == null)
      {
        throw new DirectorException("the project has no item tree");
      }
      XElement loaded = new XElement(project);
      foreach (XElement section in Root.Elements())
      {
        if (loaded.Element(section.Name) == null)
        {
          loaded.Add(new XElement(section.Name));
        }
      }
      int maxId = loaded.Descendants("id").Select(e => ToInt(e.Value)).DefaultIfEmpty(0).Max();
      _nextId = Math.Max(_nextId, Math.Max(maxId + 1, ToInt((string)loaded.Attribute("nextid"))));
      Root.ReplaceWith(loaded);
      Changed = true;
    }

    /// <summary>Points an item at another driver file.</summary>
    public XElement SetItemC4i(int id, string c4i)
    {
      XElement item = Item(id);
      Child(item, "c4i").Value = c4i ?? "";
      Changed = true;
      return item;
    }

    #region Files

    /// <summary>The controller's files: &lt;files&gt;&lt;file&gt;&lt;path/&gt;&lt;data&gt;base64&lt;/data&gt;&lt;/file&gt;...&lt;/files&gt;.</summary>
    private XElement Files
    {
      get
      {
        XElement files = Root.Element("files");
        if (files == null)
        {
          files = new XElement("files");
          Root.Add(files);
        }
        return files;
      }
    }

    /// <summary>A controller path with '/' separators and no leading, trailing or doubled ones.</summary>
    public static string NormalPath(string path)
    {
      string[] parts = (path ?? "").Replace('\\', '/').Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
      if (parts.Any(p => p == ".."))
      {
        throw new DirectorException("bad path: " + path);
      }
      return string.Join("/", parts.Where(p => p != "."));
    }

    private XElement FileEntry(string path)
    {
      string wanted = NormalPath(path);
      return Files.Elements("file").FirstOrDefault(f => string.Equals((string)f.Element("path"), wanted, StringComparison.OrdinalIgnoreCase));
    }

    private static long SizeOf(XElement file) => Convert.FromBase64String((string)file.Element("data") ?? "").LongLength;

    /// <summary>
    /// The files directly in a folder (with recursive, also in its subfolders, named by their path
    /// below the folder) whose names match one of the '|' or ';' separated patterns.
    /// </summary>
    public XElement ListFiles(string folder, string pattern, bool recursive = false)
    {
      string prefix = NormalPath(folder);
      prefix = prefix.Length == 0 ? "" : prefix + "/";
      Regex[] patterns = (string.IsNullOrWhiteSpace(pattern) ? "*" : pattern)
        .Split(new[] { '|', ';' }, StringSplitOptions.RemoveEmptyEntries)
        .Select(p => new Regex("^" + Regex.Escape(p.Trim()).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase))
        .ToArray();
      var list = new XElement("files");
      foreach (XElement file in Files.Elements("file"))
      {
        string path = (string)file.Element("path") ?? "";
        if (!path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
        {
          continue;
        }
        string name = path.Substring(prefix.Length);
        if ((!recursive && name.Contains("/")) || !patterns.Any(p => p.IsMatch(name.Substring(name.LastIndexOf('/') + 1))))
        {
          continue;
        }
        list.Add(new XElement("file", new XElement("name", name), new XElement("size", SizeOf(file))));
      }
      return list;
    }

    public XElement GetFile(string path)
    {
      XElement file = FileEntry(path) ?? throw new DirectorException("no such file: " + NormalPath(path));
      string stored = (string)file.Element("path");
      return new XElement("file", new XElement("name", stored.Substring(stored.LastIndexOf('/') + 1)),
        new XElement("size", SizeOf(file)), new XElement(file.Element("data")));
    }

    public void PutFile(string path, string base64)
    {
      string normal = NormalPath(path);
      if (normal.Length == 0)
      {
        throw new DirectorException("bad path: " + path);
      }
      try
      {
        Convert.FromBase64String(base64 ?? "");
      }
      catch (FormatException)
      {
        throw new DirectorException("parameter data is not base64");
      }
      FileEntry(normal)?.Remove();
      Files.Add(new XElement("file", new XElement("path", normal), new XElement("data", (base64 ?? "").Trim())));
      Changed = true;
    }

    public void DeleteFile(string path)
    {
      XElement file = FileEntry(path) ?? throw new DirectorException("no such file: " + NormalPath(path));
      file.Remove();
      Changed = true;
    }

    #endregion

    /// <summary>The ZigBee network: &lt;zigbee&gt;&lt;zserver&gt;...&lt;/zserver&gt;&lt;/zigbee&gt;; empty when the project has none.</summary>
    public XElement Zigbee => Copy(Root.Element("zigbee")) ?? new XElement("zigbee");

    /// <summary>The devices the controller discovered: &lt;discovered&gt;&lt;device&gt;...&lt;/device&gt;&lt;/discovered&gt;; empty when none.</summary>
    public XElement Discovered => Copy(Root.Element("discovered")) ?? new XElement("discovered");
  }
}
