/*
 * Wraps the user32 GetScrollInfo and SetScrollInfo calls so controls can read and set scroll bar
 * positions as a fraction of their range, and turns WM_HSCROLL or WM_VSCROLL messages into
 * ScrollEventArgsExpanded. Every read goes through GetScrollInfoStruct, which requests all fields
 * and leaves them zero when the native call is unavailable. GetPercentOfMax then converts the
 * position to a fraction. A write reads the current range first, computes and clamps a position,
 * and writes back only that position.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ipod
	{
		/// <summary>
		/// This class helps expose the scrollbar features of some user controls
		/// </summary>
		public class ScrollUtility
		{
		#region struct ScrollInfoStruct
		/// <summary>
		/// Field order and int sizes follow the Win32 SCROLLINFO layout; cbSize must hold the
		/// struct's marshalled size before each call.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,  Pack=1)]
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
		#endregion

		/// <summary>
		/// IPortListBox compares incoming message IDs against these two values before building
		/// event args.
		/// </summary>
		public const int WM_HSCROLL = 0x0114;
		public const int WM_VSCROLL = 0x0115;

            /// <summary>
            /// Vertical and horizontal scroll codes share values (LINEUP and LINELEFT are both 0),
            /// so the switch below lists only the vertical names yet covers both directions.
            /// </summary>
            const int SB_LINEUP                 = 0;
            const int SB_LINELEFT               = 0;
            const int SB_LINEDOWN               = 1;
            const int SB_LINERIGHT              = 1;
            const int SB_PAGEUP                 = 2;
            const int SB_PAGELEFT               = 2;
            const int SB_PAGEDOWN               = 3;
            const int SB_PAGERIGHT              = 3;
            const int SB_THUMBPOSITION           = 4;
            const int SB_THUMBTRACK             = 5;
        	const int SB_TOP                    = 6;
            const int SB_LEFT                   = 6;
            const int SB_BOTTOM                 = 7;
            const int SB_RIGHT                  = 7;
            const int SB_ENDSCROLL              = 8;

			const int SB_HORZ                   = 0;
            const int SB_VERT                   = 1;
            const int SB_CTL                    = 2;

            const int SIF_POS                   = 0x0004;
            const int SIF_TRACKPOS              = 0x0010;
            const int SIF_RANGE                 = 0x0001;
            const int SIF_PAGE                  = 0x0002;
            /// <summary>
            /// SIF_ALL asks GetScrollInfo for range, page, position and track position in one call.
            /// </summary>
            const int SIF_ALL                   = SIF_RANGE | SIF_PAGE | SIF_POS | SIF_TRACKPOS;

            [DllImport("user32.dll", SetLastError = true)] static extern int GetScrollInfo(System.IntPtr hWnd, int n, ref ScrollInfoStruct lpScrollInfo); 
            [DllImport("user32.dll", SetLastError = true)] static extern int SetScrollInfo(System.IntPtr hWnd, int n, ref ScrollInfoStruct lpScrollInfo, bool fRedraw);
			
			/// <summary>
			/// Throws ArgumentOutOfRangeException for any message other than the two scroll
			/// messages, and for any scroll code that is not among those handled below.
			/// </summary>
			public static ScrollEventArgsExpanded GetNewScrollEventArgsExpanded(Message m)
			{
				ScrollEventOrientation orientation;
				ScrollEventType type;
				int scrollBarType;
				ScrollInfoStruct scrollInfo;
				int newValue;
				double percentOfMax;

				
				switch (m.Msg)
				{
					case WM_HSCROLL:
						orientation = ScrollEventOrientation.Horizontal;
						scrollBarType = SB_HORZ;
						break ;
					case WM_VSCROLL:
						orientation = ScrollEventOrientation.Vertical;
						scrollBarType = SB_VERT;
						break ;
					default:
						throw new ArgumentOutOfRangeException("m.Msg", m.Msg, "Only WM_HSCROLL and WM_VSCROLL are supported");
					}

				// The position comes from the control via nPos (nTrackPos while the thumb is dragged),
				// not from wParam, whose high word holds only 16 bits.
				scrollInfo = GetScrollInfoStruct(m.HWnd, scrollBarType);
	
				// The scroll code is the low word of wParam; e.g. wParam 0x00320005 gives 5,
				// SB_THUMBTRACK.
				switch (LOWORD(m.WParam.ToInt32()))
				{
					case SB_THUMBPOSITION : type = ScrollEventType.ThumbPosition ; break;
					case SB_THUMBTRACK    : type = ScrollEventType.ThumbTrack    ; break;
					case SB_ENDSCROLL     : type = ScrollEventType.EndScroll     ; break;
					case SB_TOP           : type = ScrollEventType.First         ; break;
        	        case SB_BOTTOM        : type = ScrollEventType.Last          ; break;
                	case SB_PAGEUP        : type = ScrollEventType.LargeDecrement; break;
                	case SB_PAGEDOWN      : type = ScrollEventType.LargeIncrement; break;
                	case SB_LINEUP        : type = ScrollEventType.SmallDecrement; break;
                	case SB_LINEDOWN      : type = ScrollEventType.SmallIncrement; break;
					default:
						throw new ArgumentOutOfRangeException("LOWORD(m.WParam.ToInt32())", LOWORD(m.WParam.ToInt32()), "One of SB_ENDSCROLL, SB_THUMBTRACK, etc (between 0 and 8)");
				}

				newValue = (type == ScrollEventType.ThumbTrack) ? scrollInfo.nTrackPos : scrollInfo.nPos;
				// Converted against the range read above; e.g. nTrackPos 30 in a range of 0 to 120
				// gives 0.25.
				percentOfMax = GetPercentOfMax(newValue, scrollInfo.nMin, scrollInfo.nMax);

                return new ScrollEventArgsExpanded(orientation, type, newValue, percentOfMax);
            }

			public static double GetScrollBarPercentOfMaxHorizontal(System.IntPtr handle)
			{
				ScrollInfoStruct scrollInfo = GetScrollInfoStruct(handle, SB_HORZ);
				return GetPercentOfMax(scrollInfo.nPos, scrollInfo.nMin, scrollInfo.nMax);
			}
			public static double GetScrollBarPercentOfMaxVertical(System.IntPtr handle)
			{
				ScrollInfoStruct scrollInfo = GetScrollInfoStruct(handle, SB_VERT);
				return GetPercentOfMax(scrollInfo.nPos, scrollInfo.nMin, scrollInfo.nMax);
            }
			public static void SetScrollBarPercentOfMaxHorizontal(System.IntPtr handle, double percent)
			{
				SetScrollBarPercentOfMax(handle, percent, SB_HORZ);
			}

			public static void SetScrollBarPercentOfMaxVertical(System.IntPtr handle, double percent)
			{
				SetScrollBarPercentOfMax(handle, percent, SB_VERT);
			}

			/// <summary>
			/// percent is a fraction of the range. With min 0 and max 200, 0.25 gives 0 + Round(50)
			/// = 50, while 1.5 gives 300, which is clamped to 200. Math.Round rounds halves to
			/// even, so a range of 5 at 0.5 gives 2.
			/// </summary>
			private static void SetScrollBarPercentOfMax(System.IntPtr handle, double percent, int orientation)
			{
				ScrollInfoStruct scrollInfo = GetScrollInfoStruct(handle, orientation);
				scrollInfo.nPos = scrollInfo.nMin + Convert.ToInt32(Math.Round(Convert.ToDouble(scrollInfo.nMax-scrollInfo.nMin) * percent));
				if (scrollInfo.nPos < scrollInfo.nMin) 
				{
					scrollInfo.nPos = scrollInfo.nMin ;

				}
				else if (scrollInfo.nPos > scrollInfo.nMax)
				{
					scrollInfo.nPos = scrollInfo.nMax ;
             	}

				// Only SIF_POS is set, so SetScrollInfo changes the position and leaves range and
				// page as they were; cbSize is kept from the read.
				scrollInfo.fMask = SIF_POS;
				// A missing user32 library or export is swallowed, and the call then changes
				// nothing.
				try { SetScrollInfo(handle, orientation, ref scrollInfo, true); } catch (EntryPointNotFoundException) { } catch (DllNotFoundException) { }
				return;
			}


			private static int LOWORD(int value32)
			{
				// Keeps the low 16 bits; 0x00010008 gives 8, SB_ENDSCROLL.
				return (int)value32 & 0xFFFF ;
			}

            private static int LOWORD(IntPtr valuePtr)
            {
				return LOWORD(valuePtr.ToInt32());
			}



			// taken from WINDEF.H
			private static int HIWORD(int value32)
			{
				// The sign bit is tested separately so a negative input still yields the unsigned
				// high word, e.g. bit pattern 0x80010000 gives 0x8001.
				if ((value32 & 0x80000000) == 0x80000000)
				{
					return ((value32 & 0x7FFF0000) / 0x10000) | 0x8000 ;
				}
				else
				{
					return System.Convert.ToInt32((value32 & 0xFFFF0000)/0x10000) ;
				}
			}

			private static double GetPercentOfMax(int position, int min, int max)
			{
				// Computes (position - min) / (max - min); position 50 with min 0 and max 200
				// gives 0.25.
				double result = System.Convert.ToDouble(position-min) / System.Convert.ToDouble(max-min) ;
				// An empty range with position equal to min is 0/0, giving NaN, which is returned
				// as 0.0; any other position over a zero range divides a nonzero value by zero and
				// is returned as an infinity.
				if (double.IsNaN(result))
				{
					return 0.0 ;
				}
				return result ;
			}
			
			private static ScrollInfoStruct GetScrollInfoStruct(System.IntPtr handle, int orientation)
			{
				ScrollInfoStruct scrollInfo = new ScrollInfoStruct();
				scrollInfo.fMask = SIF_ALL;
				// Marshal.SizeOf gives the native size of the packed struct, which the API reads
				// from cbSize.
				scrollInfo.cbSize = Marshal.SizeOf(scrollInfo);
				// Under Mono there is no User32 scroll call: the fields then read as zero, as on failure.
				try { GetScrollInfo(handle, orientation, ref scrollInfo); } catch (EntryPointNotFoundException) { } catch (DllNotFoundException) { }
				return  scrollInfo ;
			}

		}
	}
