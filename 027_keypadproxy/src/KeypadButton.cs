/*
 * Draws one keypad button whose size comes from its ButtonInfo slot count and whose position comes
 * from the index argument, and paints an LED dot when it spans at least one slot. Its Index
 * reports the ButtonInfo's index.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace keypad_proxy
{
    public class KeypadButton : Button
    {
        public const int SLOT_HEIGHT = 23;
        public const int PANEL_WIDTH = 88;
        private int index;
        private int slots;

        public KeypadButton(ButtonInfo info, int index)
        {
            this.index = info.Index;                         // logical index into Driver's buttonInfo[] array
            Margin = new Padding(0);
            UseMnemonic = false;
            this.Text = info.Name;                  // button name
            this.BackColor = SystemColors.Control;  // default backcolor
            this.LedColor = SystemColors.Control;   // default LED color
            slots = (int)info.Slots;
            // Slot-less buttons at indexes 5 and 6 share one row: index 5 sits at (44, 115) and
            // index 6 at (0, 115), each 44 wide.
            if (index == 5 && info.Slots < 1)
            {
                Location = new Point(44, index * SLOT_HEIGHT);
            }
            else if (index == 6)
            {
                Location = new Point(0, (index-1) * SLOT_HEIGHT);
            }
            else
            {
                Location = new Point(0, index * SLOT_HEIGHT);
            }
            if (info.Slots < 1)
            {
                this.Size = new Size(44, SLOT_HEIGHT);
            }
            else
            {
                // For example, 2 slots give 88 by 46.
                Size = new Size(PANEL_WIDTH, (int)info.Slots * SLOT_HEIGHT);
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (slots < 1) { return; }
            SolidBrush ledcolor = new SolidBrush(LedColor);
            // The dot is 7 by 7 at x 75 and centered vertically: 2 slots give y = 23*2/2-4 = 19.
            Rectangle point = new Rectangle(75, SLOT_HEIGHT* slots/2-4, 7, 7);
            e.Graphics.FillEllipse(ledcolor, point);
        }

        // Properties

        public int Index
        {
            get
            {
                return index;
            }
        }

        public Color LedColor
        {
            get;
            set;
        }
    }
}
