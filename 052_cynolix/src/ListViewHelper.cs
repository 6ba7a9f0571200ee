/*
 * Adds ListView extension methods that send Win32 list-view messages so images can appear in
 * subitem cells. ShowDeviceIcon must run first because it turns on the subitem-image extended
 * style. After that, SetDeviceIcon can set the image of any row and column. Reading Handle forces
 * the native control to exist, so both methods work before the form is shown.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace cynolix
{
    public static class ListViewHelper
    {
        // Constants 
        private const int SET_EXTENDED_ID = 0x1000 + 54;
        /// <summary>
        /// These are LVM_SETEXTENDEDLISTVIEWSTYLE, LVM_GETEXTENDEDLISTVIEWSTYLE and LVM_SETITEMA,
        /// each an offset from LVM_FIRST (0x1000).
        /// </summary>
        private const int GET_EXTENDED_ID = 0x1000 + 55;
        private const int SET_ITEM_ID = 0x1000 + 6;

        // External functions 
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, UInt32 Msg, int wParam, int lParam);
        /// <summary>
        /// The ref overload passes a pointer to the struct, which LVM_SETITEMA expects in lParam.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, UInt32 Msg, int wParam, ref tagLVITEMA item_info);

        // Structures 
        public struct tagLVITEMA
        {
            /// <summary>
            /// The field order follows the native LVITEMA layout so the struct marshals correctly.
            /// Only mask, iItem, iSubItem and iImage are ever set, and the rest stay zero.
            /// </summary>
            public UInt32 mask;
            public int iItem;
            public int iSubItem;
            private UInt32 state;
            private UInt32 stateMask;
            private string /* LPSTR */ pszText;
            private int cchTextMax;
            public int iImage;
            private IntPtr lParam;
            private int iIndent;
            private int iGroupId;
            private UInt32 cColumns;
            private UIntPtr puColumns;
            private IntPtr piColFmt;
            private int iGroup;
        };

        // Extension methods 
        public static void ShowDeviceIcon(this ListView addedIconLV)
        {
            // The current styles are read first because the set call below replaces all of them.
            int listview_style = SendMessage(addedIconLV.Handle, GET_EXTENDED_ID, 0, 0);
            listview_style = listview_style | 0x02;     // LVS_EX_SUBITEMIMAGES flag 
            // A wParam of 0 means no mask, so lParam becomes the whole extended style.
            SendMessage(addedIconLV.Handle, SET_EXTENDED_ID, 0, listview_style);
        }

        public static void SetDeviceIcon(this ListView addedIconLV, int row, int col, int icon_num)
        {
            tagLVITEMA item_info = new tagLVITEMA();
            item_info.iItem = row;
            item_info.iSubItem = col;
            // With only LVIF_IMAGE in the mask, the control changes just the image and leaves text
            // and state untouched.
            item_info.mask = 0x02;      // LVIF_IMAGE 
            item_info.iImage = icon_num;
            // Row and column are zero-based, and column 0 is the item's own image.
            SendMessage(addedIconLV.Handle, SET_ITEM_ID, 0, ref item_info);
        }
    }
}
