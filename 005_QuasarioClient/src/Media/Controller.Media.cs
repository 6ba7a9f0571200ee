// The Director's figures on the space of the media's cover images, which the media view's scan
// options show (ScanOptionsControl in 126_QuasarioDesignerMedia).
using System.Xml;

namespace Quasario.Client
{
	public partial class Controller
	{
		/// <summary>
		/// The Director's disk (total and free bytes), the bytes its media's cover images take,
		/// and the most it recommends they take (MB), as GetMediaImageFileInfo answers; false
		/// (logged) when it cannot be asked or answers without them; the values are then left
		/// as they were.
		/// </summary>
		public bool GetMediaImageFileInfo(ref ulong totalSpace, ref ulong freeSpace, ref ulong usedByImages, ref uint maxRecommendedSpace)
		{
			XmlElement info;
			try
			{
				info = Request("GetMediaImageFileInfo")["mediaimages"];
			}
			catch (C4SoapException ex)
			{
				log.Warn("The Director did not give the space of the media images", ex);
				return false;
			}
			ulong total, free, used;
			uint recommended;
			if (info == null
				|| !ulong.TryParse(Text(info, "total"), out total) || !ulong.TryParse(Text(info, "free"), out free)
				|| !ulong.TryParse(Text(info, "used"), out used) || !uint.TryParse(Text(info, "recommended"), out recommended))
			{
				log.Warn("The Director's answer to GetMediaImageFileInfo lacks figures");
				return false;
			}
			totalSpace = total;
			freeSpace = free;
			usedByImages = used;
			maxRecommendedSpace = recommended;
			return true;
		}

		private static string Text(XmlElement parent, string name)
		{
			XmlElement child = parent[name];
			return child != null ? child.InnerText.Trim() : null;
		}
	}
}
