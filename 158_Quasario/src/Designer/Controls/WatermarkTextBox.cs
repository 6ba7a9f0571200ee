// Shared control: a text box that shows a grey cue text while it is empty and has no focus.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Quasario.Designer.Controls
{
	/// <summary>
	/// A TextBox that shows Cue in grey while it is empty and not focused.
	/// </summary>
	public class WatermarkTextBox : TextBox
	{
		private const int WM_PAINT = 0x000F;
		private string m_cue = string.Empty;

		[Category("Appearance")]
		[DefaultValue("")]
		public string Cue
		{
			get { return m_cue; }
			set
			{
				m_cue = value ?? string.Empty;
				Invalidate();
			}
		}

		protected override void OnGotFocus(System.EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(System.EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		protected override void OnTextChanged(System.EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m.Msg == WM_PAINT && TextLength == 0 && !Focused && m_cue.Length > 0)
			{
				using (Graphics g = Graphics.FromHwnd(Handle))
				{
					TextRenderer.DrawText(g, m_cue, Font, new Rectangle(1, 1, ClientSize.Width - 2, ClientSize.Height - 2),
						SystemColors.GrayText, BackColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
				}
			}
		}
	}
}
