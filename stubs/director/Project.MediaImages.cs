// Stand-in for the Director's project store, continued: the space the media's cover images take on the controller.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Quasario.DirectorStub
{
  internal sealed partial class Project
  {
    /// <summary>The most the cover images should take, in MB.</summary>
    private const uint RECOMMENDED_IMAGE_MB = 500;

    /// <summary>
    /// &lt;mediaimages&gt;&lt;total/&gt;&lt;free/&gt;&lt;used/&gt;&lt;recommended/&gt;&lt;/mediaimages&gt;: the bytes of the disk the
    /// project is kept on and the bytes free there, the bytes of the cover images held in the
    /// media's data (&lt;image&gt;, base64), and the recommended limit in MB.
    /// </summary>
    public XElement MediaImageFileInfo()
    {
      string folder = _savePath != null ? Path.GetDirectoryName(Path.GetFullPath(_savePath)) : AppDomain.CurrentDomain.BaseDirectory;
      DriveInfo drive = new DriveInfo(Path.GetPathRoot(folder));
      long used = MediaItems.SelectMany(m => m.Descendants("image")).Sum(image => ImageBytes(image.Value));
      return new XElement("mediaimages",
        new XElement("total", drive.TotalSize), new XElement("free", drive.AvailableFreeSpace),
        new XElement("used", used), new XElement("recommended", RECOMMENDED_IMAGE_MB));
    }

    private static long ImageBytes(string base64)
    {
      try
      {
        return Convert.FromBase64String(base64.Trim()).LongLength;
      }
      catch (FormatException)
      {
        return 0;
      }
    }
  }
}
