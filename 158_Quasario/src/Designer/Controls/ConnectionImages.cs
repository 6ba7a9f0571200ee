// The small connector pictures that the connection lists show before each binding.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Quasario.Client;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// An image list with one 16x16 picture per kind of connector (HDMI, component, composite,
	/// S-video, VGA/DVI, RF, stereo, digital coax/optical, IR, serial, relay, contact, IP, ZigBee,
	/// speaker, control), drawn here, and the index of the picture for a binding class.
	/// </summary>
	public class ConnectionImages
	{
		private enum Kind
		{
			Unknown, Hdmi, Component, Composite, SVideo, Vga, Rf, Stereo, DigitalCoax, DigitalOptical,
			Ir, Serial, Relay, Contact, Ip, ZigBee, Speaker, Control, Audio, Video, Room
		}

		private readonly ImageList m_imageList = new ImageList();

		public ConnectionImages()
		{
			m_imageList.ColorDepth = ColorDepth.Depth32Bit;
			m_imageList.ImageSize = new Size(16, 16);
			foreach (Kind kind in Enum.GetValues(typeof(Kind)))
			{
				m_imageList.Images.Add(kind.ToString(), Draw(kind));
			}
		}

		/// <summary>
		/// The pictures, for a list's or tree's ImageList; indexes from GetIndexByType.
		/// </summary>
		public ImageList ImageList
		{
			get { return m_imageList; }
		}

		/// <summary>
		/// The picture of a binding class ("HDMI", "STEREO", "IR_OUT", "RF_CABLE", ...).
		/// </summary>
		public int GetIndexByType(string bindingClass)
		{
			return (int)KindOf(bindingClass);
		}

		/// <summary>
		/// The picture of a binding class; a class without a picture of its own gets that of its
		/// binding type (audio, video, control, network, room).
		/// </summary>
		public int GetIndexByType(string bindingClass, BindingType bindingType)
		{
			Kind kind = KindOf(bindingClass);
			if (kind != Kind.Unknown)
				return (int)kind;
			switch (bindingType)
			{
				case BindingType.Audio:
					return (int)Kind.Audio;
				case BindingType.Video:
				case BindingType.AudioVideo:
					return (int)Kind.Video;
				case BindingType.Control:
				case BindingType.Protocol:
				case BindingType.PowerManage:
					return (int)Kind.Control;
				case BindingType.Network:
				case BindingType.DeviceNetwork:
					return (int)Kind.Ip;
				case BindingType.Room:
					return (int)Kind.Room;
				default:
					return (int)Kind.Unknown;
			}
		}

		private static readonly Dictionary<string, Kind> s_classes = new Dictionary<string, Kind>(StringComparer.OrdinalIgnoreCase)
		{
			{ "HDMI", Kind.Hdmi }, { "HDMI/ARC", Kind.Hdmi }, { "HDMI/EARC", Kind.Hdmi }, { "DVI", Kind.Vga }, { "VGA", Kind.Vga },
			{ "COMPONENT", Kind.Component }, { "COMPOSITE", Kind.Composite }, { "SVIDEO", Kind.SVideo }, { "S_VIDEO", Kind.SVideo },
			{ "STEREO", Kind.Stereo }, { "DIGITAL_COAX", Kind.DigitalCoax }, { "DIGITAL_OPTICAL", Kind.DigitalOptical },
			{ "IR_OUT", Kind.Ir }, { "IR", Kind.Ir }, { "RS_232", Kind.Serial }, { "SERIAL", Kind.Serial }, { "RELAY", Kind.Relay },
			{ "CONTACT", Kind.Contact }, { "CONTACT_SENSOR", Kind.Contact }, { "IP", Kind.Ip }, { "IPADDRESS", Kind.Ip },
			{ "ZIGBEE", Kind.ZigBee }, { "SPEAKER", Kind.Speaker }, { "SPEAKER_VOLUME", Kind.Speaker },
			{ "AUDIO_SELECTION", Kind.Audio }, { "AUDIO_VOLUME", Kind.Audio }, { "AUDIO", Kind.Audio },
			{ "VIDEO_SELECTION", Kind.Video }, { "VIDEO", Kind.Video }, { "ONSCREEN_SELECTION", Kind.Video },
		};

		private static Kind KindOf(string bindingClass)
		{
			if (string.IsNullOrEmpty(bindingClass))
				return Kind.Unknown;
			Kind kind;
			if (s_classes.TryGetValue(bindingClass.Trim(), out kind))
				return kind;
			// Every radio/antenna class is "RF_" something (RF_CABLE, RF_FM, RF_DIRECTV, ...).
			if (bindingClass.StartsWith("RF_", StringComparison.OrdinalIgnoreCase))
				return Kind.Rf;
			return Kind.Unknown;
		}

		private static Bitmap Draw(Kind kind)
		{
			Bitmap bitmap = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				switch (kind)
				{
					case Kind.Hdmi:
						Plug(g, Color.FromArgb(40, 40, 40), new Point[] { new Point(1, 5), new Point(15, 5), new Point(13, 11), new Point(3, 11) });
						break;
					case Kind.Vga:
						Plug(g, Color.FromArgb(40, 80, 160), new Point[] { new Point(1, 4), new Point(15, 4), new Point(13, 12), new Point(3, 12) });
						break;
					case Kind.Component:
						Jack(g, Color.Red, 3, 8); Jack(g, Color.Green, 8, 8); Jack(g, Color.Blue, 13, 8);
						break;
					case Kind.Composite:
						Jack(g, Color.Gold, 8, 8, 6);
						break;
					case Kind.SVideo:
						Jack(g, Color.DimGray, 8, 8, 6);
						break;
					case Kind.Rf:
						Jack(g, Color.Silver, 8, 8, 6);
						g.FillEllipse(Brushes.Black, 7, 7, 3, 3);
						break;
					case Kind.Stereo:
						Jack(g, Color.White, 4, 8, 4); Jack(g, Color.Red, 12, 8, 4);
						break;
					case Kind.DigitalCoax:
						Jack(g, Color.Orange, 8, 8, 6);
						break;
					case Kind.DigitalOptical:
						Plug(g, Color.Black, new Point[] { new Point(3, 3), new Point(13, 3), new Point(13, 13), new Point(3, 13) });
						g.FillEllipse(Brushes.Red, 6, 6, 4, 4);
						break;
					case Kind.Ir:
						Jack(g, Color.DarkRed, 5, 8, 4);
						using (Pen pen = new Pen(Color.DarkRed, 1.5f))
						{
							g.DrawArc(pen, 6, 3, 8, 10, -60, 120);
							g.DrawArc(pen, 4, 1, 12, 14, -60, 120);
						}
						break;
					case Kind.Serial:
						Plug(g, Color.SlateGray, new Point[] { new Point(1, 5), new Point(15, 5), new Point(13, 11), new Point(3, 11) });
						for (int x = 4; x <= 12; x += 2)
							g.FillRectangle(Brushes.White, x, 7, 1, 1);
						break;
					case Kind.Relay:
						Box(g, Color.SaddleBrown, "R");
						break;
					case Kind.Contact:
						Box(g, Color.SeaGreen, "C");
						break;
					case Kind.Ip:
						Plug(g, Color.SteelBlue, new Point[] { new Point(3, 3), new Point(13, 3), new Point(13, 11), new Point(10, 11), new Point(10, 13), new Point(6, 13), new Point(6, 11), new Point(3, 11) });
						break;
					case Kind.ZigBee:
						Box(g, Color.DarkOrange, "Z");
						break;
					case Kind.Speaker:
						g.FillPolygon(Brushes.DimGray, new Point[] { new Point(2, 6), new Point(5, 6), new Point(9, 2), new Point(9, 14), new Point(5, 10), new Point(2, 10) });
						using (Pen pen = new Pen(Color.DimGray, 1.5f))
							g.DrawArc(pen, 8, 4, 6, 8, -60, 120);
						break;
					case Kind.Control:
						Box(g, Color.DarkSlateBlue, "c");
						break;
					case Kind.Audio:
						Jack(g, Color.White, 8, 8, 6);
						break;
					case Kind.Video:
						Jack(g, Color.Yellow, 8, 8, 6);
						break;
					case Kind.Room:
						g.FillPolygon(Brushes.Peru, new Point[] { new Point(8, 1), new Point(15, 8), new Point(13, 8), new Point(13, 15), new Point(3, 15), new Point(3, 8), new Point(1, 8) });
						break;
					default:
						g.DrawEllipse(Pens.Gray, 3, 3, 10, 10);
						break;
				}
			}
			return bitmap;
		}

		private static void Jack(Graphics g, Color color, int cx, int cy, int radius = 3)
		{
			using (SolidBrush brush = new SolidBrush(color))
				g.FillEllipse(brush, cx - radius, cy - radius, radius * 2, radius * 2);
			g.DrawEllipse(Pens.Black, cx - radius, cy - radius, radius * 2, radius * 2);
		}

		private static void Plug(Graphics g, Color color, Point[] outline)
		{
			using (SolidBrush brush = new SolidBrush(color))
				g.FillPolygon(brush, outline);
			g.DrawPolygon(Pens.Black, outline);
		}

		private static void Box(Graphics g, Color color, string letter)
		{
			using (SolidBrush brush = new SolidBrush(color))
				g.FillRectangle(brush, 1, 1, 14, 14);
			using (Font font = new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Bold, GraphicsUnit.Pixel))
			{
				StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
				g.DrawString(letter, font, Brushes.White, new RectangleF(0, 0, 16, 16), format);
			}
		}
	}
}
