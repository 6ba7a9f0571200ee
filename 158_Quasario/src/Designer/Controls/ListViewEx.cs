using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// Extends ListView so rows can be shaded alternately and selected rows drawn in chosen
    /// colours, by handling the native custom draw notifications.
    /// </summary>
    public class ListViewEx : System.Windows.Forms.ListView
    {
        private System.ComponentModel.Container components = null;

        private bool m_altRows;
        private bool m_customHighlight;
        private System.Drawing.Color m_highlight;
        private System.Drawing.Color m_highlightText;
		
        #region Public Methods

        //
        // the default constructor
        //
        public ListViewEx()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Alternate shading is on by default; custom highlighting is off and starts from the
            // system selection colours.
            m_altRows = true;
            m_customHighlight = false;
            m_highlight = SystemColors.Highlight;
            m_highlightText = SystemColors.HighlightText;
        }
        
        public bool AlternateRows
        {
            set { m_altRows = value;    }
            get { return m_altRows;     }
        }
        
        public bool CustomHighlight
        {
            set { m_customHighlight = value;    }
            get { return m_customHighlight;     }
        }

        public Color HighlightColor
        {
            set { m_highlight = value;  }
            get { return m_highlight;   }
        }
        
        public Color HighlightTextColor
        {
            set { m_highlightText = value;  }
            get { return m_highlightText;   }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #endregion

        #region Private Methods
        //
        // This message pump catches the NM_CUSTOMDRAW message and calls
        // the class's draw method when intercepted.
        //
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // The parent reflects WM_NOTIFY back to the control, so the custom draw notification
            // arrives here as a reflected message.
            if (m.Msg == ListViewAPI.WM_REFLECT + ListViewAPI.WM_NOTIFY)
            {
                ListViewAPI.NMHDR nmhdr = (ListViewAPI.NMHDR)m.GetLParam(typeof(ListViewAPI.NMHDR));

                if (nmhdr.code == ListViewAPI.NM_CUSTOMDRAW)
                {
                    CustomDraw(ref m);
                    // Returning here skips the base handler, so the m.Result set by CustomDraw is
                    // what the native list view receives.
                    return;
                }
            }
            // Every other message, including other notifications, keeps the default handling.
            base.WndProc(ref m);
        }
        
        //
        // This method performs the RGB macro function.
        //
        private int RGB(int r, int g, int b)
        {
            // Packs a Win32 COLORREF as 0x00BBGGRR with red in the low byte, for example RGB(255,
            // 128, 0) gives 0x000080FF.
            return (byte)(r) | (byte)(g) << 8 | (byte)(b) << 16;
        }
        
        //
        // This method is responsible for handling the actual drawing of the 
        // control.  It will catch the appropriate message as needed.
        //
        private void CustomDraw(ref System.Windows.Forms.Message m)
        {
            ListViewAPI.NMLVCUSTOMDRAW nmcustomdraw;
            
            // This is a managed copy of the native structure, so colour changes take effect only
            // once it is written back to LParam at the end.
            nmcustomdraw = (ListViewAPI.NMLVCUSTOMDRAW)m.GetLParam(typeof(ListViewAPI.NMLVCUSTOMDRAW));

            switch (nmcustomdraw.nmcd.dwDrawStage)
            {
                case ListViewAPI.CDDS_PREPAINT :
                    // return CDRF_NOTIFYITEMDRAW
                    m.Result = new System.IntPtr(ListViewAPI.CDRF_NOTIFYITEMDRAW);
                    break;
                    
                case ListViewAPI.CDDS_ITEMPREPAINT :
                {
                    // get the current item's index value
                    int itemIndex = nmcustomdraw.nmcd.dwItemSpec;
                    
                    //
                    // if altRows is true and itemIndex is odd, change the 
                    // background color
                    //
                    if (itemIndex % 2 == 1 && AlternateRows)
                    {
                        // Rows 1, 3, 5 and so on get the pane light colour, and row 0 keeps the
                        // default background.
                        nmcustomdraw.clrTextBk = RGB(Scheme.PaneLightColor.R, Scheme.PaneLightColor.G, Scheme.PaneLightColor.B);
                    }
                    
                    // The count check keeps Items from being indexed with an item number past the
                    // end of the collection.
                    if(CustomHighlight && Items.Count > itemIndex && Items[itemIndex].Selected)
                    {
                        nmcustomdraw.clrText = RGB(HighlightTextColor.R, HighlightTextColor.G, HighlightTextColor.B);
                        // This is set after the alternate shading, so a selected odd row shows the
                        // highlight colour rather than the shaded colour.
                        nmcustomdraw.clrTextBk = RGB(HighlightColor.R, HighlightColor.G, HighlightColor.B);
                        // remove the selected value from the draw state bitfield so OnPaint won't change the colors
                        nmcustomdraw.nmcd.uItemState &= 0x1110;
                    }
                    
                    // return CDRF_DODEFAULT
                    m.Result = new System.IntPtr(ListViewAPI.CDRF_DODEFAULT);
                    break;
                }
            }
            
            // copy the changes back
            Marshal.StructureToPtr(nmcustomdraw, m.LParam, true);
        }

        #endregion
    }
}
