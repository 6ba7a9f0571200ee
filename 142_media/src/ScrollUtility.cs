/*
 * Wraps the User32 scroll-bar calls for the media list. GetScrollInfoStruct reads a bar's range,
 * page, position and track position. GetNewScrollEventArgsExpanded uses it to turn a WM_HSCROLL or
 * WM_VSCROLL message into a ScrollEventArgsExpanded. The percent getters and setters read or write
 * the position as a fraction of nMin..nMax. When User32 is missing, calls fail quietly and the
 * fields read as zero.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace media
{
	/// <summary>
	/// Summary description for ScrollUtility.
	/// </summary>
	public class ScrollUtility
	{
		public const int WM_HSCROLL = 0x0114;
		public const int WM_VSCROLL = 0x0115;

		/// <summary>
		/// These are the standard SB_ request codes found in the low word of a scroll message's
		/// wParam. The paired names share a value because vertical and horizontal bars use the same
		/// codes.
		/// </summary>
		private const int SB_LINEUP = 0; private const int SB_LINELEFT = 0;
		private const int SB_LINEDOWN = 1; private const int SB_LINERIGHT = 1;
		private const int SB_PAGEUP = 2; private const int SB_PAGELEFT = 2;
		private const int SB_PAGEDOWN = 3; private const int SB_PAGERIGHT = 3;
		private const int SB_THUMBPOSITION = 4;
		private const int SB_THUMBTRACK = 5;
		private const int SB_TOP = 6; private const int SB_LEFT = 6;
		private const int SB_BOTTOM = 7; private const int SB_RIGHT = 7;
		private const int SB_ENDSCROLL = 8;
		
		/// <summary>
		/// SB_HORZ and SB_VERT select which bar GetScrollInfo and SetScrollInfo act on.
		/// </summary>
		private const int SB_HORZ = 0;
		private const int SB_VERT = 1;
		private const int SB_CTL = 2;
		
		/// <summary>
		/// Its fields match the Win32 SCROLLINFO layout in order, which the marshaller needs. Seven
		/// ints give a size of 28 bytes.
		/// </summary>
		private struct ScrollInfoStruct
		{
			public int cbSize;
			public int fMask;
			public int nMin;
			public int nMax;
			public int nPage;
			public int nPos;
			public int nTrackPos;
		}

		private const int SIF_TRACKPOS=0x10;
		private const int SIF_RANGE=0x1;
		private const int SIF_POS=0x4;
		private const int SIF_PAGE=0x2;
		/// <summary>
		/// This is 0x1 + 0x4 + 0x10 + 0x2 = 0x17, which asks for range, position, track position
		/// and page in one call.
		/// </summary>
		private const int SIF_ALL=SIF_RANGE + SIF_POS + SIF_TRACKPOS + SIF_PAGE;

		[DllImport("User32.dll", SetLastError=true)]
		private static extern int GetScrollInfo (IntPtr hWnd, int n, ref ScrollInfoStruct lpScrollInfo);
		[DllImport("User32.dll", SetLastError=true)]
		private static extern int SetScrollInfo (IntPtr hWnd, int n, ref ScrollInfoStruct lpScrollInfo, bool fRedraw);
		
		/// <summary>
		/// The message number picks the bar, and any message other than WM_HSCROLL or WM_VSCROLL
		/// throws. The low word of wParam picks the event type. Only SB_THUMBTRACK uses nTrackPos,
		/// the live drag position. All other codes use nPos. Codes 0 to 8 are all mapped, and
		/// anything higher throws.
		/// </summary>
		public static ScrollEventArgsExpanded GetNewScrollEventArgsExpanded (Message m)
		{
			ScrollEventOrientation orientation;
			ScrollEventType type;
			
			int value, value32, orientationInt;
			double percentOfMax;
		
			switch (m.Msg)
			{
				case ScrollUtility.WM_HSCROLL:
					orientation = ScrollEventOrientation.Horizontal;
					orientationInt = ScrollUtility.SB_HORZ;
					break;
				case ScrollUtility.WM_VSCROLL:
					orientation = ScrollEventOrientation.Vertical;
					orientationInt = ScrollUtility.SB_VERT;
					break;
				default: 
					throw new ArgumentOutOfRangeException ("m.Msg", m.Msg, "Only WM_HSCROLL and WM_VSCROLL are supported");
			}

			ScrollInfoStruct scrollInfo = ScrollUtility.GetScrollInfoStruct (m.HWnd, orientationInt);

			// Masking to the low word strips the high word of wParam. For example, 0x00320005
			// gives 5, which is SB_THUMBTRACK.
			switch (ScrollUtility.LOWORD (m.WParam.ToInt32()))
			{
				case SB_THUMBPOSITION: return new ScrollEventArgsExpanded (orientation, type = ScrollEventType.ThumbPosition, value = scrollInfo.nPos, percentOfMax = ScrollUtility.GetPercentOfMax (scrollInfo.nPos, scrollInfo.nMin, scrollInfo.nMax));
				case SB_THUMBTRACK: return new ScrollEventArgsExpanded (orientation, type = ScrollEventType.ThumbTrack, value = scrollInfo.nTrackPos, percentOfMax = ScrollUtility.GetPercentOfMax (scrollInfo.nTrackPos, scrollInfo.nMin, scrollInfo.nMax));
				case SB_ENDSCROLL: return new ScrollEventArgsExpanded (orientation, type = ScrollEventType.EndScroll, value = scrollInfo.nPos, percentOfMax = ScrollUtility.GetPercentOfMax (scrollInfo.nPos, scrollInfo.nMin, scrollInfo.nMax));
				case SB_TOP: return new ScrollEventArgsExpanded (orientation, type = ScrollEventType.First, value = scrollInfo.nPos, percentOfMax = ScrollUtility.GetPercentOfMax (scrollInfo.nPos, scrollInfo.nMin, scrollInfo.nMax));
				case SB_BOTTOM: return new ScrollEventArgsExpanded (orientation, type = ScrollEventType.Last, value = scrollInfo.nPos, percentOfMax = ScrollUtility.GetPercentOfMax (scrollInfo.nPos, scrollInfo.nMin, scrollInfo.nMax));
				case SB_PAGEUP: return new ScrollEventArgsExpanded (orientation, type = ScrollEventType.LargeDecrement, value = scrollInfo.nPos, percentOfMax = ScrollUtility.GetPercentOfMax (scrollInfo.nPos, scrollInfo.nMin, scrollInfo.nMax));
				case SB_PAGEDOWN: return new ScrollEventArgsExpanded (orientation, type = ScrollEventType.LargeIncrement, value = scrollInfo.nPos, percentOfMax = ScrollUtility.GetPercentOfMax (scrollInfo.nPos, scrollInfo.nMin, scrollInfo.nMax));
				case SB_LINEUP: return new ScrollEventArgsExpanded (orientation, type = ScrollEventType.SmallDecrement, value = scrollInfo.nPos, percentOfMax = ScrollUtility.GetPercentOfMax (scrollInfo.nPos, scrollInfo.nMin, scrollInfo.nMax));
				case SB_LINEDOWN: return new ScrollEventArgsExpanded (orientation, type = ScrollEventType.SmallIncrement, value = scrollInfo.nPos, percentOfMax = ScrollUtility.GetPercentOfMax (scrollInfo.nPos, scrollInfo.nMin, scrollInfo.nMax));
				default: 
					throw new ArgumentOutOfRangeException ("LOWORD(m.WParam.ToInt32())", ScrollUtility.LOWORD (m.WParam.ToInt32()), "One of SB_ENDSCROLL, SB_THUMBTRACK, etc (between 0 and 8)");
			}
		}
		
		/// <summary>
		/// Returns a fraction, not a percentage. Position 50 in a range of 0..200 gives 0.25.
		/// </summary>
		public static double GetScrollBarPercentOfMaxHorizontal (IntPtr handle)
		{
			ScrollInfoStruct scrollInfo = ScrollUtility.GetScrollInfoStruct (handle, SB_HORZ);
			return GetPercentOfMax (scrollInfo.nPos, scrollInfo.nMin, scrollInfo.nMax);
		}
		
		public static double GetScrollBarPercentOfMaxVertical (IntPtr handle)
		{
			ScrollInfoStruct scrollInfo = ScrollUtility.GetScrollInfoStruct (handle, SB_VERT);
			return GetPercentOfMax (scrollInfo.nPos, scrollInfo.nMin, scrollInfo.nMax);
		}
		
		public static void SetScrollBarPercentOfMaxHorizontal (IntPtr handle, double percent)
		{
			SetScrollBarPercentOfMax (handle, percent, SB_HORZ);
		}

		public static void SetScrollBarPercentOfMaxVertical (IntPtr handle, double percent)
		{
			SetScrollBarPercentOfMax (handle, percent, SB_VERT);
		}
		
		/// <summary>
		/// The position is nMin + (nMax - nMin) * percent, rounded and then clamped into [nMin, nMax]. For
		/// example, a range of 0..200 with 0.25 gives 50. Only SIF_POS is set, so the range and
		/// page are left as they are, and true asks Windows to redraw the bar.
		/// </summary>
		private static void SetScrollBarPercentOfMax (IntPtr handle, double percent, int orientation)
		{
			ScrollInfoStruct scrollInfo = ScrollUtility.GetScrollInfoStruct (handle, orientation);
			scrollInfo.nPos = scrollInfo.nMin + Convert.ToInt32 (Math.Round (Convert.ToDouble (scrollInfo.nMax - scrollInfo.nMin) * percent));
			if (scrollInfo.nPos < scrollInfo.nMin) { scrollInfo.nPos = scrollInfo.nMin; }
			else if (scrollInfo.nPos > scrollInfo.nMax) { scrollInfo.nPos = scrollInfo.nMax; }
			scrollInfo.fMask = SIF_POS;
			ScrollInfoStruct scrollInfo1 = scrollInfo;
			try { ScrollUtility.SetScrollInfo (handle, orientation, ref scrollInfo1, true); } catch (EntryPointNotFoundException) { } catch (DllNotFoundException) { }
		}
		
		/// <summary>
		/// Keeps only the low 16 bits. 0x12345678 gives 0x5678.
		/// </summary>
		private static int LOWORD (int value32)
		{
			return value32 & 0xffff;
		}

		private static int LOWORD (IntPtr valuePtr)
		{
			return LOWORD (valuePtr.ToInt32());
		}
		
		/// <summary>
		/// When the sign bit is set, bit 31 is dropped before the shift and put back as bit 15 of
		/// the result. For example, 0x80050000 gives 0x8005. Otherwise, 0x00050000 gives 5.
		/// </summary>
		private static int HIWORD (int value32)
		{
			if ((value32 & 0x80000000) == 0x80000000) { return ((value32 & 0x7fff0000) / 0x10000) | 0x8000; }
			else { return Convert.ToInt32 ((value32 & 0xffff0000) / 0x10000); }
		}

		/// <summary>
		/// A zero range with the position at min gives 0/0, which is NaN. It is returned as 0
		/// instead, so an empty or unset bar reads as 0.
		/// </summary>
		private static double GetPercentOfMax (int position, int min, int max)
		{
			double result = Convert.ToDouble (position - min) / Convert.ToDouble (max - min);
			return double.IsNaN (result) ? 0 : result;
		}
		
		private static ScrollInfoStruct GetScrollInfoStruct (IntPtr handle, int orientation)
		{
			ScrollInfoStruct scrollInfo = new ScrollInfoStruct ();
			scrollInfo.fMask = SIF_ALL;
			// Win32 needs cbSize set to the struct size before the call, or the request is
			// rejected.
			scrollInfo.cbSize = Marshal.SizeOf(scrollInfo);

			// Under Mono there is no User32 scroll call: the fields then read as zero, as on failure.
			try { GetScrollInfo (handle, orientation, ref scrollInfo); } catch (EntryPointNotFoundException) { } catch (DllNotFoundException) { }
			return scrollInfo;
		}
	}
}
