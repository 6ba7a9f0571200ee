// Replacement for Divelements.WizardFramework (not served on NuGet): only the members this program calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Divelements.WizardFramework
{
	/// <summary>The system icon an InformationBox shows beside its text.</summary>
	public enum SystemIconType
	{
		Information,
		Warning
	}

	/// <summary>A note on a form: a small system icon followed by the Text, wrapped to the width.</summary>
	public class InformationBox : Control
	{
		private const int IconSize = 16;
		private SystemIconType m_icon = SystemIconType.Information;

		public InformationBox()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.Selectable, false);
			TabStop = false;
		}

		[DefaultValue(SystemIconType.Information)]
		public SystemIconType Icon
		{
			get { return m_icon; }
			set { m_icon = value; Invalidate(); }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Icon icon = m_icon == SystemIconType.Warning ? SystemIcons.Warning : SystemIcons.Information;
			e.Graphics.DrawIcon(icon, new Rectangle(0, 0, IconSize, IconSize));

			Rectangle textBounds = new Rectangle(IconSize + 4, 1, Math.Max(0, Width - IconSize - 4), Height - 1);
			TextRenderer.DrawText(e.Graphics, Text, Font, textBounds, Enabled ? ForeColor : SystemColors.GrayText,
				TextFormatFlags.WordBreak | TextFormatFlags.Left | TextFormatFlags.Top);
		}
	}
}
