using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Xml;

namespace Quasario.Client
{
	/// <summary>
	/// One media item of a device (an album, a song, a movie, a broadcast channel, a playlist) as
	/// the MediaManager reads it from the Director. Each kind reads and writes its own XML
	/// (FromXml, ToXml); ToXml(true) writes everything, the cover image included, ToXml(false)
	/// the fields without the image and without the songs of an album or playlist.
	///
	/// The cover image is kept in the XML as PNG in base64 (&lt;image&gt;), or named by a path
	/// (&lt;imagepath&gt;, ImagePath) when the media came with a file of its own; Image reads it on
	/// first use and Thumbnail is made from it.
	/// </summary>
	public abstract class MediaInfo
	{
		/// <summary>
		/// The largest side of a thumbnail, in pixels.
		/// </summary>
		private const int THUMBNAIL_SIZE = 64;

		private int m_id;
		private string m_location = "";
		private string m_imagePath = "";
		private string m_imageData;
		private Image m_image;
		private bool m_imageRead;
		private Image m_thumbnail;
		private readonly object m_imageLock = new object();

		/// <summary>
		/// The device the media belongs to; 0 when not known (made here, or read from a driver).
		/// </summary>
		internal int DeviceId;

		/// <summary>
		/// The media's id on the Director; 0 before it is added.
		/// </summary>
		public int ID
		{
			get { return m_id; }
			set { m_id = value; }
		}

		/// <summary>
		/// Where the media is: a file or folder relative to the device's media path, a disc slot,
		/// a channel. Never null.
		/// </summary>
		public string Location
		{
			get { return m_location; }
			set { m_location = value ?? ""; }
		}

		public abstract void FromXml(XmlNode node);

		public abstract string ToXml(bool all);

		/// <summary>
		/// The file the cover image was given by (&lt;imagepath&gt;); null when the image is kept
		/// with the media or there is none.
		/// </summary>
		public virtual string ImagePath
		{
			get { return m_imagePath.Length > 0 ? m_imagePath : null; }
		}

		#region Image

		/// <summary>
		/// The cover image; null when there is none. Setting it replaces the stored one.
		/// </summary>
		public Image Image
		{
			get
			{
				lock (m_imageLock)
				{
					if (m_image == null && !m_imageRead)
					{
						m_imageRead = true;
						m_image = ReadImage();
					}
					return m_image;
				}
			}
			set
			{
				lock (m_imageLock)
				{
					m_image = value;
					m_imageRead = true;
					m_imageData = null;
					m_thumbnail = null;
				}
			}
		}

		/// <summary>
		/// The cover image made small (at most 64 pixels a side); null when there is no image.
		/// Made on first use.
		/// </summary>
		public Image Thumbnail
		{
			get
			{
				Image image = Image;
				lock (m_imageLock)
				{
					if (m_thumbnail == null && image != null)
					{
						double scale = Math.Min(1.0, Math.Min((double)THUMBNAIL_SIZE / image.Width, (double)THUMBNAIL_SIZE / image.Height));
						int width = Math.Max(1, (int)(image.Width * scale));
						int height = Math.Max(1, (int)(image.Height * scale));
						Bitmap thumbnail = new Bitmap(width, height);
						lock (image)
						{
							using (Graphics graphics = Graphics.FromImage(thumbnail))
							{
								graphics.DrawImage(image, 0, 0, width, height);
							}
						}
						m_thumbnail = thumbnail;
					}
					return m_thumbnail;
				}
			}
		}

		private Image ReadImage()
		{
			try
			{
				if (!string.IsNullOrEmpty(m_imageData))
				{
					using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(m_imageData)))
					using (Image image = Image.FromStream(stream))
					{
						return new Bitmap(image);
					}
				}
				string path = ImagePath;
				if (path != null && File.Exists(path))
				{
					using (Image image = Image.FromFile(path))
					{
						return new Bitmap(image);
					}
				}
			}
			catch (Exception)
			{
				// An image that cannot be read counts as no image.
			}
			return null;
		}

		/// <summary>
		/// The image as PNG in base64; null when there is none.
		/// </summary>
		private string ImageData
		{
			get
			{
				lock (m_imageLock)
				{
					if (m_imageData != null || m_image == null)
					{
						return m_imageData;
					}
					using (MemoryStream stream = new MemoryStream())
					{
						lock (m_image)
						{
							m_image.Save(stream, ImageFormat.Png);
						}
						return Convert.ToBase64String(stream.ToArray());
					}
				}
			}
		}

		#endregion

		#region Xml

		/// <summary>
		/// Reads the fields every kind has: id, location, image, imagepath. A missing element
		/// leaves the field as it is.
		/// </summary>
		protected void ReadCommon(XmlNode node)
		{
			if (node["id"] != null)
			{
				m_id = XmlConvert.ToInt(node["id"]);
			}
			if (node["location"] != null)
			{
				Location = node["location"].InnerText;
			}
			if (node["imagepath"] != null)
			{
				m_imagePath = node["imagepath"].InnerText;
			}
			if (node["image"] != null)
			{
				lock (m_imageLock)
				{
					m_imageData = node["image"].InnerText.Trim();
					m_image = null;
					m_imageRead = false;
					m_thumbnail = null;
				}
			}
		}

		/// <summary>
		/// Writes the fields every kind has; the image only with image.
		/// </summary>
		protected void WriteCommon(XmlWriter writer, bool image)
		{
			writer.WriteElementString("id", m_id.ToString());
			writer.WriteElementString("location", m_location);
			if (m_imagePath.Length > 0)
			{
				writer.WriteElementString("imagepath", m_imagePath);
			}
			string data = image ? ImageData : null;
			if (!string.IsNullOrEmpty(data))
			{
				writer.WriteElementString("image", data);
			}
		}

		/// <summary>
		/// Copies the fields every kind has from another item.
		/// </summary>
		protected void CopyCommon(MediaInfo other)
		{
			m_id = other.m_id;
			m_location = other.m_location;
			m_imagePath = other.m_imagePath;
			DeviceId = other.DeviceId;
			lock (m_imageLock)
			{
				lock (other.m_imageLock)
				{
					m_imageData = other.m_imageData;
					m_image = other.m_image;
					m_imageRead = other.m_imageRead;
					m_thumbnail = other.m_thumbnail;
				}
			}
		}

		/// <summary>
		/// Writes one element (root) with what write puts in it; the XML text without declaration.
		/// </summary>
		protected static string WriteElement(string root, Action<XmlWriter> write)
		{
			StringBuilder text = new StringBuilder();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.OmitXmlDeclaration = true;
			using (XmlWriter writer = XmlWriter.Create(text, settings))
			{
				writer.WriteStartElement(root);
				write(writer);
				writer.WriteEndElement();
			}
			return text.ToString();
		}

		/// <summary>
		/// Writes XML text (one element) into the writer as it is.
		/// </summary>
		protected static void WriteRaw(XmlWriter writer, string xml)
		{
			XmlDocument doc = XmlConvert.CreateDocument(xml);
			if (doc != null && doc.DocumentElement != null)
			{
				doc.DocumentElement.WriteTo(writer);
			}
		}

		#endregion
	}
}
