/*
 * Label that paints its text rotated 270 degrees about the control's center, and first splits long
 * single-line text in two at its middle word.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

namespace Quasario.Designer.Controls
{
    public class VerticalLabel : Label
    {		
        protected override void OnPaint(PaintEventArgs e)
        {
            bool newLine = false;
            Brush fBrush = new SolidBrush(ForeColor);
            e.Graphics.TranslateTransform((float)(Width / 2), (float)(Height / 2));
            e.Graphics.RotateTransform(270);			
            if (!Text.Contains('\n'))
            {
                // Text longer than 11 characters with a space is split after word words.Length/2:
                // "Front Left Zone" becomes "Front Left\nZone ".
                if (Text.Length > 11 && Text.Contains(' '))
                {
                    // If we do not already have newlines in the text, wrap it
                    string[] words = Text.Split(' ');
                    string newStr = "";
                    for (int i = 0; i < words.Length; i++)
                    {
                        if (i == words.Length / 2)                        
                        {
                            newLine = true;
                            newStr += words[i] + "\n";
                        }
                        else
                        {
                            newStr += words[i] + " ";
                        }
                    }
                    // Text itself is overwritten, so every later paint finds the newline and takes
                    // the else branch without splitting again.
                    this.Text = newStr;
                }                
            }
            else
            {
                newLine = true;
            }
            // In the rotated frame, x starts at -(Height/2); y starts at -(Width/2) for wrapped
            // text and -(Width/4) for a single line.
            int top = -(Height/2);
            int left = 0;
            if (newLine)            
                left = -(Width/2);            
            else            
                left = -(Width/4);
            e.Graphics.DrawString(this.Text, this.Font, fBrush, top, left);            
            // Resetting the transform keeps the rotation from affecting later drawing on this
            // Graphics.
            e.Graphics.ResetTransform();
        }
    }
}
