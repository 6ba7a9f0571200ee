/*
 * Provides the widgets for an audio/video switch grid: a wrapper around a C4Button that shows one
 * of four selection states, and labels that carry a video flag and a driver index, one of which
 * paints its caption rotated. AVSwitchButton owns no images of its own; every state change copies
 * an image set from fields of the parent ControlControl, so those images must be loaded before a
 * button is constructed. Each button's grid position travels in its Tag as a single number, packed
 * by SetTag and split again by ExtractTagValues.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Quasario.Common.Driver;

namespace avswitch
{
    public class AVSwitchButton
    {
        /// <summary>
        /// DOUBLE and OFF are aliases with the same values as SELECTED and NOT_SELECTED, so they
        /// hit the same switch cases; UNDEFINED is 0, which is also the default of an unassigned
        /// field.
        /// </summary>
        public enum SwitchButtonState {UNDEFINED=0, NOT_SELECTED, AUDIO_ONLY, VIDEO_ONLY, SELECTED, DOUBLE = SELECTED, OFF = NOT_SELECTED};

        public C4Button IOButtonImage;
        private ControlControl m_ParentControl;
        private SwitchButtonState m_CurrentState;

        public AVSwitchButton(ControlControl Parent)
        {
            m_ParentControl = Parent;
            // Only one C4Button is made per wrapper; callers reach it through this public field to
            // add it to a form and wire its events.
            IOButtonImage = new C4Button();

            ResourceManager Resources = new System.Resources.ResourceManager(typeof(ControlControl));

            this.IOButtonImage.BackColor = System.Drawing.Color.Transparent;
            this.IOButtonImage.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.IOButtonImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.IOButtonImage.Enabled = true;
            // Location, name and size are template defaults; the grid is expected to reposition
            // each button after creation.
            this.IOButtonImage.Location = new System.Drawing.Point(136, 136);
            this.IOButtonImage.Name = "IOButtonTemplate";
            this.IOButtonImage.Size = new System.Drawing.Size(22, 22);
            this.IOButtonImage.State = Quasario.Common.Driver.C4ButtonState.Normal;
            this.IOButtonImage.Style = Quasario.Common.Driver.C4Style.CheckBox;
            this.IOButtonImage.Visible = true;

            // m_CurrentState still holds its default UNDEFINED (0) here, so this assignment passes
            // the change check in the setter and loads the unselected image set.
            CurrentState = SwitchButtonState.NOT_SELECTED;
        }

        public SwitchButtonState CurrentState
        {
            get
            {
                return m_CurrentState;
            }
            set
            {
                // Setting the state it already has does nothing, not even a repaint.
                if (m_CurrentState != value)
                {
                    // UNDEFINED has no case, so switching to it leaves the previous images in
                    // place while still recording the new state.
                    switch (value)
                    {
                        case SwitchButtonState.NOT_SELECTED:
                            this.IOButtonImage.Depress = m_ParentControl.m_UnSelectedDepressImage;
                            this.IOButtonImage.Disabled = m_ParentControl.m_UnSelectedDisabledImage;
                            this.IOButtonImage.Hover = m_ParentControl.m_UnSelectedHoverImage;
                            this.IOButtonImage.Image = m_ParentControl.m_UnSelectedImageImage;
                            this.IOButtonImage.Normal = m_ParentControl.m_UnSelectedNormalImage;
                            this.IOButtonImage.Selected = m_ParentControl.m_UnSelectedSelectedImage;
                            break;

                        case SwitchButtonState.AUDIO_ONLY:
                            this.IOButtonImage.Depress = m_ParentControl.m_AudioOnlyDepressImage;
                            this.IOButtonImage.Disabled = m_ParentControl.m_AudioOnlyDisabledImage;
                            this.IOButtonImage.Hover = m_ParentControl.m_AudioOnlyHoverImage;
                            this.IOButtonImage.Image = m_ParentControl.m_AudioOnlyImageImage;
                            this.IOButtonImage.Normal = m_ParentControl.m_AudioOnlyNormalImage;
                            this.IOButtonImage.Selected = m_ParentControl.m_AudioOnlySelectedImage;
                            break;

                        case SwitchButtonState.VIDEO_ONLY:
                            this.IOButtonImage.Depress = m_ParentControl.m_VideoOnlyDepressImage;
                            this.IOButtonImage.Disabled = m_ParentControl.m_VideoOnlyDisabledImage;
                            this.IOButtonImage.Hover = m_ParentControl.m_VideoOnlyHoverImage;
                            this.IOButtonImage.Image = m_ParentControl.m_VideoOnlyImageImage;
                            this.IOButtonImage.Normal = m_ParentControl.m_VideoOnlyNormalImage;
                            this.IOButtonImage.Selected = m_ParentControl.m_VideoOnlySelectedImage;
                            break;

                        case SwitchButtonState.SELECTED:
                            this.IOButtonImage.Depress = m_ParentControl.m_SelectedDepressImage;
                            this.IOButtonImage.Disabled = m_ParentControl.m_SelectedDisabledImage;
                            this.IOButtonImage.Hover = m_ParentControl.m_SelectedHoverImage;
                            this.IOButtonImage.Image = m_ParentControl.m_SelectedImageImage;
                            this.IOButtonImage.Normal = m_ParentControl.m_SelectedNormalImage;
                            this.IOButtonImage.Selected = m_ParentControl.m_SelectedSelectedImage;
                            break;
                    }
                    // Invalidate requests a repaint so the new images show without waiting for
                    // another event.
                    this.IOButtonImage.Invalidate();
                    m_CurrentState = value;
                }
            }
        }

        public void SetTag(int XVal, int YVal)
        {
            // The position is packed as Y times 100 plus X and stored as a string, e.g. X=3, Y=12
            // gives "1203"; this only round-trips when X is between 0 and 99.
            this.IOButtonImage.Tag = ((YVal * 100) + XVal).ToString();
        }

        public void SetVis(bool vis)
        {
            this.IOButtonImage.Visible = vis;
        }

        /// <summary>
        /// Reverses SetTag on an int rather than the stored string, e.g. 1203 gives Y=1203/100=12
        /// and X=1203%100=3.
        /// </summary>
        public static void ExtractTagValues(int InVal, ref int XVal, ref int YVal)
        {
            YVal = InVal / 100;
            XVal = InVal % 100;
        }

    }

    public class AVSwitchLabel : Label
    {
        /// <summary>
        /// Public fields with no logic here; they are set and read by the code that builds the
        /// labels.
        /// </summary>
        public bool isVideo;
        public int driverBasedIndex;

        public AVSwitchLabel()
        {

        }

    }
    public class AVSwitchVerticalLabel : AVSwitchLabel
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            Brush textBrush = new SolidBrush(ForeColor);
            // Moves the origin to the label's center, using integer halves of its size, so the
            // rotation turns the text about the middle of the control.
            e.Graphics.TranslateTransform(this.Width / 2, this.Height / 2);
            // GDI+ rotates clockwise for positive angles, so 270 degrees makes the text run upward
            // from the bottom edge.
            e.Graphics.RotateTransform(270);
            // With the origin at the center, x = -(Height/2) starts the text at the bottom edge,
            // and y = -(Width/4) shifts it across; for an 80 by 20 label, x is -40 and y is -5.
            int x = -(this.Height / 2);
            int y = -(this.Width / 4);
            e.Graphics.DrawString(Text, Font, textBrush, x, y);
            // The base paint is not run after the rotated text is drawn, so its own text rendering
            // does not draw the caption a second time.
            e.Graphics.ResetTransform();
        }

    }
}
