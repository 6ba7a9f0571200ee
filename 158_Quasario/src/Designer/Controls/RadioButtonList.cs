using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;
using System.Drawing;

namespace Quasario.Designer.Controls
{
    /// <summary>
    /// RadioListBox - ListBox wihth Radio Buttons
    /// </summary>
    public class RadioButtonList:ListBox
    {
        private Size s;//Radio Button Size

        /// <summary>
        /// Constructor. Added code to ensure the DrawMode property is set to DrawMode.OwnerDrawFixed and
        /// acquire the Radio Button size from the VS API.
        /// </summary>
        public RadioButtonList()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                // Glyph size is read once with a screen graphics context and reused for every item
                // drawn.
                s = RadioButtonRenderer.GetGlyphSize(g, RadioButtonState.CheckedNormal);
            }
        }

        /// <summary>
        /// Paints an item as a radio button followed by its text.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {

            // With no items, e.Index has nothing to index, so the control's Name is drawn instead.
            string txt = ((Items.Count > 0) ? GetItemText(Items[e.Index]) : Name);
            Rectangle r = e.Bounds;
            Point pt;
            TextFormatFlags flags = TextFormatFlags.NoPrefix;
            bool is_selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            RadioButtonState rbs = is_selected ? (Enabled ? RadioButtonState.CheckedNormal : RadioButtonState.CheckedDisabled) : (Enabled ? RadioButtonState.UncheckedNormal : RadioButtonState.UncheckedDisabled);
            if (RightToLeft == RightToLeft.Yes)
            {
                // In right-to-left mode the glyph sits in a square cell of side r.Height at the
                // right edge and the text takes the rest on the left. With ItemHeight 15 and a
                // 13-wide glyph, the offset is 1.
                pt = new Point(r.Right - r.Height + (ItemHeight - s.Width) / 2, r.Top + (ItemHeight - s.Height) / 2);
                r = new Rectangle(r.Left, r.Top, r.Width - r.Height, r.Height);
                flags |= TextFormatFlags.Right | TextFormatFlags.RightToLeft;
            }
            else
            {
                pt = new Point(r.Left + (ItemHeight - s.Width) / 2, r.Top + (ItemHeight - s.Height) / 2);
                // A square of side r.Height is kept on the left for the glyph; the text rectangle
                // starts after it and is that much narrower.
                r = new Rectangle(r.Left + r.Height, r.Top, r.Width - r.Height, r.Height);
            }

            Color fg, bg;
            fg = is_selected ? (Enabled ? SystemColors.HighlightText : SystemColors.GrayText) : ForeColor;
            // A selected item in a disabled list uses a gray background instead of the highlight
            // color.
            bg = is_selected ? (Enabled ? SystemColors.Highlight : SystemColors.InactiveBorder) : BackColor;
            using (SolidBrush brush = new SolidBrush(bg))
            {
                // Fill the whole item first so the radio glyph and text draw over a clean
                // background.
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            RadioButtonRenderer.DrawRadioButton(e.Graphics, pt, rbs);
            TextRenderer.DrawText(e.Graphics, txt, Font, r, fg, bg, flags);
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override SelectionMode SelectionMode //Since we are treating this like a radio button list, only 1 item can be selected at a time.
        {
            // Always single selection, which gives radio-button behavior; assignments are ignored.
            get { return SelectionMode.One; }
            set { }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override int ItemHeight
        {
            get
            {
                // Height follows the font, so changing Font changes row height; the glyph
                // centering math uses this value.
                return Font.Height + 2;//Set Intem height to be 2 more than the font
            }
            set { }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override DrawMode DrawMode
        {
            get
            {
                return base.DrawMode;
            }
            set
            {
                // Any assignment is forced to OwnerDrawFixed, since OnDrawItem needs owner draw to
                // run.
                base.DrawMode = DrawMode.OwnerDrawFixed;
            }
        }
    }
}
