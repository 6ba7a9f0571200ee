using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Designer
{
    /// <summary>
    /// Draws pictures beside menu items. An item given a picture with AddPicture is drawn by this
    /// class: a strip on the left holds the picture from the image list, followed by the text and
    /// the shortcut. Items without a picture keep the standard drawing.
    /// </summary>
    public class OfficeMenus
    {
        private const int IMAGE_SIZE = 16;
        private const int IMAGE_MARGIN = 4;
        private const int TEXT_MARGIN = 2;
        private const int RIGHT_MARGIN = 8;
        private const int SHORTCUT_GAP = 24;

        private ImageList m_images;
        private Hashtable m_pictures = new Hashtable();

        public OfficeMenus(ImageList images)
        {
            m_images = images;
        }

        public ImageList Images
        {
            get { return m_images; }
        }

        /// <summary>
        /// Draws the image at index imageIndex of the image list beside the item. An index the
        /// list does not hold leaves the strip empty.
        /// </summary>
        public void AddPicture(MenuItem item, int imageIndex)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            if (!m_pictures.ContainsKey(item))
            {
                item.OwnerDraw = true;
                item.MeasureItem += new MeasureItemEventHandler(OnMeasureItem);
                item.DrawItem += new DrawItemEventHandler(OnDrawItem);
            }
            m_pictures[item] = imageIndex;
        }

        private void OnMeasureItem(object sender, MeasureItemEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            Font font = SystemInformation.MenuFont;

            Size textSize = TextRenderer.MeasureText(e.Graphics, StripMnemonic(item.Text), font);
            int width = IMAGE_SIZE + 2 * IMAGE_MARGIN + TEXT_MARGIN + textSize.Width + RIGHT_MARGIN;

            string shortcut = ShortcutText(item);
            if (shortcut.Length > 0)
                width += SHORTCUT_GAP + TextRenderer.MeasureText(e.Graphics, shortcut, font).Width;

            e.ItemWidth = width;
            e.ItemHeight = Math.Max(IMAGE_SIZE + 2 * IMAGE_MARGIN - 2, textSize.Height + 4);
        }

        private void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            Font font = SystemInformation.MenuFont;
            Rectangle bounds = e.Bounds;

            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            bool enabled = item.Enabled;

            using (Brush back = new SolidBrush(selected && enabled ? SystemColors.Highlight : SystemColors.Menu))
            {
                e.Graphics.FillRectangle(back, bounds);
            }

            // The picture
            int imageIndex = (int)m_pictures[item];
            if (m_images != null && imageIndex >= 0 && imageIndex < m_images.Images.Count)
            {
                Image image = m_images.Images[imageIndex];
                Rectangle imageBounds = new Rectangle(bounds.Left + IMAGE_MARGIN, bounds.Top + (bounds.Height - IMAGE_SIZE) / 2, IMAGE_SIZE, IMAGE_SIZE);
                if (enabled)
                    e.Graphics.DrawImage(image, imageBounds);
                else
                    ControlPaint.DrawImageDisabled(e.Graphics, image, imageBounds.Left, imageBounds.Top, SystemColors.Menu);
            }

            // The text and the shortcut
            Color textColor = !enabled ? SystemColors.GrayText : (selected ? SystemColors.HighlightText : SystemColors.MenuText);
            int textLeft = bounds.Left + IMAGE_SIZE + 2 * IMAGE_MARGIN + TEXT_MARGIN;
            Rectangle textBounds = new Rectangle(textLeft, bounds.Top, bounds.Right - textLeft - RIGHT_MARGIN, bounds.Height);
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
            if ((e.State & DrawItemState.NoAccelerator) == DrawItemState.NoAccelerator)
                flags |= TextFormatFlags.HidePrefix;

            TextRenderer.DrawText(e.Graphics, item.Text, font, textBounds, textColor, flags | TextFormatFlags.Left);

            string shortcut = ShortcutText(item);
            if (shortcut.Length > 0)
                TextRenderer.DrawText(e.Graphics, shortcut, font, textBounds, textColor, TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.Right);
        }

        /// <summary>
        /// The shortcut as the menu would show it, for example "Ctrl+O" or "F5".
        /// </summary>
        private static string ShortcutText(MenuItem item)
        {
            if (!item.ShowShortcut || item.Shortcut == Shortcut.None)
                return string.Empty;

            Keys keys = (Keys)item.Shortcut;
            return KeysText(keys);
        }

        private static string KeysText(Keys keys)
        {
            string text = string.Empty;
            if ((keys & Keys.Control) == Keys.Control)
                text += "Ctrl+";
            if ((keys & Keys.Shift) == Keys.Shift)
                text += "Shift+";
            if ((keys & Keys.Alt) == Keys.Alt)
                text += "Alt+";
            return text + (keys & Keys.KeyCode).ToString();
        }

        private static string StripMnemonic(string text)
        {
            return text.Replace("&&", "\u0001").Replace("&", string.Empty).Replace("\u0001", "&");
        }
    }
}
