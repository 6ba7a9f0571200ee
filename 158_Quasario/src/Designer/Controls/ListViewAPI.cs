// The list view helpers the connection and wizard pages call. Group and redraw requests are
// carried out through the managed ListView API, so they work wherever Windows Forms runs.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
	public static class ListViewAPI
	{
		public const int LVM_FIRST = 0x1000;
		public const int LVM_ENABLEGROUPVIEW = LVM_FIRST + 157;

		// Custom draw notification, as ListViewEx reads it from reflected WM_NOTIFY messages.
		public const int WM_NOTIFY = 0x004E;
		public const int WM_REFLECT = 0x2000;
		public const int NM_CUSTOMDRAW = -12;
		public const int CDDS_PREPAINT = 0x00000001;
		public const int CDDS_ITEM = 0x00010000;
		public const int CDDS_ITEMPREPAINT = CDDS_ITEM | CDDS_PREPAINT;
		public const int CDRF_DODEFAULT = 0x00000000;
		public const int CDRF_NOTIFYITEMDRAW = 0x00000020;

		[StructLayout(LayoutKind.Sequential)]
		public struct NMHDR
		{
			public IntPtr hwndFrom;
			public IntPtr idFrom;
			public int code;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct NMCUSTOMDRAW
		{
			public NMHDR hdr;
			public int dwDrawStage;
			public IntPtr hdc;
			public RECT rc;
			public int dwItemSpec;
			public int uItemState;
			public IntPtr lItemlParam;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct NMLVCUSTOMDRAW
		{
			public NMCUSTOMDRAW nmcd;
			public int clrText;
			public int clrTextBk;
			public int iSubItem;
		}

		public enum LVMessages
		{
			LVM_FIRST = 0x1000,
			LVM_ENABLEGROUPVIEW = LVM_FIRST + 157,
		}

		/// <summary>
		/// Handles the list view messages the callers send. LVM_ENABLEGROUPVIEW turns group view
		/// on (wParam 1) or off (wParam 0) and returns 1 if it changed; other messages return 0.
		/// </summary>
		public static int SendMessage(IntPtr hWnd, int msg, int wParam, ref int lParam)
		{
			ListView listView = Control.FromHandle(hWnd) as ListView;
			if (listView == null)
			{
				return 0;
			}
			if (msg == LVM_ENABLEGROUPVIEW)
			{
				bool enable = wParam != 0;
				if (listView.ShowGroups == enable)
				{
					return 0;
				}
				listView.ShowGroups = enable;
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Adds a group with the given id, or renames the group that already has it.
		/// </summary>
		public static void AddListViewGroup(ListView listView, string name, int groupId)
		{
			ListViewGroup group = FindGroup(listView, groupId);
			if (group == null)
			{
				group = new ListViewGroup(name);
				group.Tag = groupId;
				listView.Groups.Add(group);
			}
			else
			{
				group.Header = name;
			}
			listView.ShowGroups = true;
		}

		/// <summary>
		/// Puts the item at index into the group with the given id; an unknown id or index
		/// changes nothing.
		/// </summary>
		public static void AddItemToGroup(ListView listView, int index, int groupId)
		{
			if (index < 0 || index >= listView.Items.Count)
			{
				return;
			}
			ListViewGroup group = FindGroup(listView, groupId);
			if (group != null)
			{
				listView.Items[index].Group = group;
			}
		}

		public static void ClearListViewGroup(ListView listView)
		{
			listView.Groups.Clear();
		}

		/// <summary>
		/// Shows a tool tip with the full text of an item whose label is cut off.
		/// </summary>
		public static void SetLabelTips(ListView listView)
		{
			listView.ShowItemToolTips = true;
		}

		/// <summary>
		/// Stops (false) or restarts (true) drawing of a control while it is filled. A list view
		/// uses BeginUpdate and EndUpdate; other controls suspend their layout.
		/// </summary>
		public static void SetRedraw(Control control, bool redraw)
		{
			if (control == null)
			{
				return;
			}
			ListView listView = control as ListView;
			if (listView != null)
			{
				if (redraw)
					listView.EndUpdate();
				else
					listView.BeginUpdate();
				return;
			}
			if (redraw)
			{
				control.ResumeLayout(true);
				control.Invalidate(true);
			}
			else
			{
				control.SuspendLayout();
			}
		}

		public static void StopDrawing(Control control)
		{
			SetRedraw(control, false);
		}

		public static void StartDrawing(Control control)
		{
			SetRedraw(control, true);
		}

		private static ListViewGroup FindGroup(ListView listView, int groupId)
		{
			foreach (ListViewGroup group in listView.Groups)
			{
				if (group.Tag is int && (int)group.Tag == groupId)
				{
					return group;
				}
			}
			return null;
		}
	}
}
