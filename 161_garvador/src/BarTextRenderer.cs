/*
 * Draws a list cell for an UpdateDevice row: a progress bar filled from the cell's integer aspect,
 * with the device's state text on top. Render pads and aligns the bar with the BarRenderer helpers
 * and draws it only in states where progress applies. It then always draws the text, so rows in
 * other states show text alone.
 */
using System;
using BrightIdeasSoftware;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;


namespace garvador
{
    public class BarTextRenderer : BarRenderer
    {
        public BarTextRenderer()
        {
        }

        public BarTextRenderer(int minimum, int maximum) :
            base(minimum, maximum)
        {
        }

        public BarTextRenderer(Pen pen, Brush brush) :
            base(pen, brush)
        {
        }

        public BarTextRenderer(int minimum, int maximum, Pen pen, Brush brush) :
            base(minimum, maximum, pen, brush)
        {
        }

        public BarTextRenderer(Pen pen, Color start, Color end) :
            base(pen, start, end)
        {
        }

        public BarTextRenderer(int minimum, int maximum, Pen pen, Color start, Color end) :
            base(minimum, maximum, pen, start, end)
        {
        }

        /// <summary>
        /// Draw our bar
        /// </summary>
        public override void Render(Graphics g, Rectangle r)
        {

            // The row object must be an UpdateDevice; any other row gives null here, and the state
            // checks below would throw.
            UpdateDevice ud = (this.RowObject as UpdateDevice);
            // Aspect must hold a boxed int, because unboxing to int fails for any other type.
            Int32 value = (int)this.Aspect;

            this.DrawBackground(g, r);
            r = this.ApplyCellPadding(r);

            // Calculate how much of the bar needs to be drawn
            Rectangle originalRectangle = Rectangle.Inflate(r, 0 - this.Padding, 0 - this.Padding);
            Rectangle action = originalRectangle;
            action.Width = Math.Min(action.Width, this.MaximumWidth);
            action.Height = Math.Min(action.Height, this.MaximumHeight);
            action = this.AlignRectangle(r, action);

            // Downloading and Updating always show the bar. Rebooting and Connecting show it only
            // once progress is above zero, and every other state goes straight to the text.
            if (ud.DeviceUpdateState == "Downloading" || ud.DeviceUpdateState == "Updating" ||
                (ud.DeviceUpdateState == "Rebooting" && value > 0) || (ud.DeviceUpdateState == "Connecting" && value > 0))
            {

                Rectangle interiorBar = Rectangle.Inflate(action, -1, -1);
                if (value <= this.MinimumValue)
                {
                    interiorBar.Width = 0;
                }
                else if (value < this.MaximumValue)
                {
                    // With MinimumValue 0 and MaximumValue 100, an action 202 wide gives an
                    // interior 200 wide, and value 40 gives 200*40/100 = 80 pixels. The multiply
                    // comes before the integer divide, so only the final result is truncated, and
                    // values at or above MaximumValue keep the full width.
                    interiorBar.Width = (Int32)(interiorBar.Width * (value - this.MinimumValue) / this.MaximumValue);
                }

                // Draw the border first, since it disrupts the chunks
                if (this.UseStandardBar && ProgressBarRenderer.IsSupported && !this.IsPrinting)
                {
                    ProgressBarRenderer.DrawHorizontalBar(g, action);
                    ProgressBarRenderer.DrawHorizontalChunks(g, interiorBar);
                }
                else
                {
                    g.FillRectangle(this.BackgroundBrush, action);
                    if (interiorBar.Width > 0)
                    {
                        interiorBar.Width++;
                        interiorBar.Height++;
                        if (this.GradientStartColor == Color.Empty)
                        {
                            g.FillRectangle(this.Brush, interiorBar);
                        }
                        else
                        {
                            // The gradient spans the whole action rectangle, so a partial fill
                            // shows only the start-colour end of it.
                            using (System.Drawing.Drawing2D.LinearGradientBrush gbrush = new System.Drawing.Drawing2D.LinearGradientBrush(action, this.GradientStartColor, this.GradientEndColor, System.Drawing.Drawing2D.LinearGradientMode.Horizontal))
                            {
                                g.FillRectangle(gbrush, interiorBar);
                            }
                        }
                    }

                    g.DrawRectangle(this.Pen, action);
                }

            }

            float xOffset = (float)r.X + 5;
            float yOffset = (float)r.Width - 7;
            // For a 20-pixel cell and a 9-point font, the text height is max(11, 16) = 16, and
            // extraOffset puts the box 0.6 * 4 = 2.4 pixels below the top.
            float fontHeight = (float)Math.Max((double)r.Height - this.Font.Size, (float)0.8 * r.Height);
            float extraOffset = (float)r.Y + (float)0.6 * (r.Height - fontHeight);
            RectangleF blackRect = new RectangleF(xOffset, extraOffset, yOffset, fontHeight);

            String displayStr = ud.DeviceUpdateState;

            // The Updating warning is checked first, so a downgrading device still shows it while
            // updating; in every other state a downgrade replaces the state text.
            if (ud.DeviceUpdateState == "Updating")
            {
                displayStr += ". Do not disconnect power.";
            }
            else if (ud.DeviceDowngrading)
            {
                displayStr = "Downgrade Not Supported";
            }
           
            // Draw text
            StringFormat drawFormat = new StringFormat(StringFormatFlags.NoWrap);
            // Without wrapping, long text is cut at the right edge of blackRect and ends with an
            // ellipsis.
            drawFormat.Trimming = StringTrimming.EllipsisCharacter;
            g.DrawString(displayStr, this.Font, this.Brush, blackRect, drawFormat);
        }

    }

}
