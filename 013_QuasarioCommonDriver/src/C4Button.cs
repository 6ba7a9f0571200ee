/*
 * A RadioButton subclass that paints itself from images, one per C4ButtonState, with its own
 * click, toggle and radio-group behaviour instead of the base control's. The mouse handlers set
 * State, and every State assignment invalidates, so a repaint follows. OnPaint draws the
 * caller-supplied image for that state, or the shared default when none was set. Style picks the
 * behaviour: BUTTON only shows hover and press, CHECK_BUTTON toggles Checked on release, and RADIO
 * checks itself and unchecks the RADIO-style C4Buttons that share its parent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Quasario.Common.Driver
{
	public class C4Button : RadioButton
	{
		private bool m_checked;
		private bool m_hovering;
		private C4Style m_style;
		private Image m_normal;
		private Image m_hover;
		private Image m_depress;
		private Image m_disabled;
		private Image m_selected;
		private Image m_defaultNormal;
		private Image m_defaultHover;
		private Image m_defaultDepress;
		private Image m_defaultDisabled;
		private Image m_defaultSelected;
		private C4ButtonState m_state;
		public event EventHandler Click;
		/// <summary>
		/// Process-wide defaults shared by every instance; InitGlobals loads them on first
		/// construction only, keyed on s_defaultNormal being null.
		/// </summary>
		private static Image s_defaultNormal;
		private static Image s_defaultHover;
		private static Image s_defaultDepress;
		private static Image s_defaultDisabled;
		private static Image s_defaultSelected;
		private System.ComponentModel.IContainer components = null;
		public void InitGlobals()
		{
			// Only the first call reads the embedded resource; later instances just copy the
			// static references.
			if (s_defaultNormal == null)
			{
				System.IO.Stream s = this.GetType().Assembly.GetManifestResourceStream("Quasario.Common.res.C4.gif");
				// All five defaults are built from the same image, so every state shows the same
				// picture until per-state images are set.
				s_defaultNormal = new Bitmap(s);
				s_defaultHover = new Bitmap(s_defaultNormal);
				s_defaultDepress = new Bitmap(s_defaultNormal);
				s_defaultDisabled = new Bitmap(s_defaultNormal);
				s_defaultSelected = new Bitmap(s_defaultNormal);
			}
			// Instances hold references to the shared bitmaps rather than copies.
			m_defaultNormal = s_defaultNormal;
			m_defaultHover = s_defaultHover;
			m_defaultDepress = s_defaultDepress;
			m_defaultDisabled = s_defaultDisabled;
			m_defaultSelected = s_defaultSelected;
		}
		public C4Button()
		{
			// Runs before InitGlobals, so size and mouse handlers are in place before any images
			// are assigned.
			InitializeComponent();
			InitGlobals();
			m_normal = null;
			m_hover = null;
			m_depress = null;
			m_disabled = null;
			m_selected = null;
			this.BackColor = Color.Transparent;
			this.CheckAlign = ContentAlignment.MiddleCenter;

			// RadioButton stuff doesn't work properly and probably won't ever. do stuff ourselves here.
			// eg mouse hover changes state, toggling, appearance, renders the radiobutton's artwork. don't want any of that
			this.Text = "";
			m_style = C4Style.BUTTON;
			m_state = C4ButtonState.NORMAL;
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			// Only the background is painted, not base.OnPaint, so the stock radio glyph never
			// appears. Images are drawn at the origin at their own size, without scaling to the
			// control.
			base.OnPaintBackground(e);
			switch (this.State)
			{
				case C4ButtonState.DISABLED:
					e.Graphics.DrawImage(m_disabled != null ? m_disabled : m_defaultDisabled, 0, 0);
					break;
				case C4ButtonState.NORMAL:
					e.Graphics.DrawImage(m_normal != null ? m_normal : m_defaultNormal, 0, 0);
					break;
				case C4ButtonState.HOVER:
					e.Graphics.DrawImage(m_hover != null ? m_hover : m_defaultHover, 0, 0);
					break;
				case C4ButtonState.DEPRESS:
					e.Graphics.DrawImage(m_depress != null ? m_depress : m_defaultDepress, 0, 0);
					break;
				case C4ButtonState.CHECKED:
					e.Graphics.DrawImage(m_selected != null ? m_selected : m_defaultSelected, 0, 0);
					break;
			}
		}

		// RadioButton.Checked will always override to the actual radio functionality. we want our own flavoring here so we are overriding it to do our own thing
		public new bool Checked
		{
			get
			{
				return m_checked;
			}

			set
			{
				// A disabled button ignores writes, so a disabled RADIO sibling keeps its checked
				// flag when another button in the group is checked.
				if (!this.Enabled)
					return;
				switch (Style)
				{
					case C4Style.BUTTON:
						// BUTTON style never holds a checked value; Checked stays at its last
						// value, false by default.
						return;
					case C4Style.RADIO:
						this.m_checked = value;
						if (this.m_checked)
						{
							this.State = C4ButtonState.CHECKED;
							if (this.Parent != null)
							{
								// Unchecking a sibling re-enters this setter with false, which
								// takes the else branch and does not loop over the parent again.
								foreach (Control c in this.Parent.Controls)
								{
									if ((c is C4Button) && (C4Style.RADIO == ((C4Button)c).Style))
									{
										C4Button b = c as C4Button;
										if (b != this)
										{
											b.Checked = false;
										}
									}
								}
							}
						}
						else
						{
							this.State = C4ButtonState.NORMAL;
						}
						break;
					case C4Style.CHECK_BUTTON:
						this.m_checked = value;
						this.State = this.m_checked ? C4ButtonState.CHECKED : C4ButtonState.NORMAL;
						break;
				}
			}
		}
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
				// Enabling always shows NORMAL and disabling shows DISABLED; m_checked is left
				// unchanged.
				this.State = base.Enabled ? C4ButtonState.NORMAL : C4ButtonState.DISABLED;
			}
		}
		public Image Normal
		{
			get
			{
				return m_normal;
			}
			set
			{
				// Null is ignored, so once a custom image is set, the default for that state can
				// no longer be restored through this property.
				if (value != null)
				{
					m_normal = value;
					this.Invalidate();
				}
			}
		}
		public Image Hover
		{
			get
			{
				return m_hover;
			}
			set
			{
				if (value != null)
				{
					m_hover = value;
					this.Invalidate();
				}
			}
		}
		public Image Depress
		{
			get
			{
				return m_depress;
			}
			set
			{
				if (value != null)
				{
					m_depress = value;
				}
			}
		}
		public Image Disabled
		{
			get
			{
				return m_disabled;
			}
			set
			{
				if (value != null)
				{
					m_disabled = value;
				}
			}
		}
		public Image Selected
		{
			get
			{
				return m_selected;
			}
			set
			{
				if (value != null)
				{
					m_selected = value;
				}
			}
		}
		public C4Style Style
		{
			get
			{
				return m_style;
			}
			set
			{
				m_style = value;
			}
		}
		public C4ButtonState State
		{
			get
			{
				return m_state;
			}
			set
			{
				m_state = value;
				this.Invalidate();
			}
		}
		private void C4Button_MouseDown(object sender, MouseEventArgs e)
		{
			this.State = C4ButtonState.DEPRESS;
		}
		private void C4Button_MouseUp(object sender, MouseEventArgs e)
		{
			switch (Style)
			{
				case C4Style.BUTTON:
					// m_hovering comes from MouseEnter and MouseLeave and tells a release inside
					// the control from a release after dragging out.
					this.State = m_hovering ? C4ButtonState.HOVER : C4ButtonState.NORMAL;
					break;
				case C4Style.CHECK_BUTTON:
				case C4Style.RADIO:
					if (m_hovering)
					{
						// Releasing inside toggles a check button and sets a radio button checked.
						this.Checked = (C4Style.CHECK_BUTTON == Style) ? !Checked : true; // hoop jumping for the override here
					}
					else
					{
						this.State = Checked ? C4ButtonState.CHECKED : C4ButtonState.NORMAL;
					}
					break;
			}
			// Click fires on every mouse-up, whatever the style and whether or not the pointer is
			// still over the control.
			if (Click != null)
			{
				Click(this, new EventArgs());
			}
		}
		private void C4Button_MouseEnter(object sender, EventArgs e)
		{
			m_hovering = true;
			switch (Style)
			{
				case C4Style.BUTTON:
					this.State = C4ButtonState.HOVER;
					break;
				case C4Style.CHECK_BUTTON:
				case C4Style.RADIO:
					// A checked button keeps its selected image under the pointer instead of
					// switching to hover.
					this.State = Checked ? C4ButtonState.CHECKED : C4ButtonState.HOVER;
					break;
			}
		}
		private void C4Button_MouseLeave(object sender, EventArgs e)
		{
			m_hovering = false;
			switch (Style)
			{
				case C4Style.BUTTON:
					this.State = C4ButtonState.NORMAL;
					break;
				case C4Style.CHECK_BUTTON:
				case C4Style.RADIO:
					this.State = Checked ? C4ButtonState.CHECKED : C4ButtonState.NORMAL;
					break;
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.Size = new System.Drawing.Size(24, 24);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.C4Button_MouseUp);
			this.MouseEnter += new System.EventHandler(this.C4Button_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.C4Button_MouseLeave);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.C4Button_MouseDown);
		}
	}
}
