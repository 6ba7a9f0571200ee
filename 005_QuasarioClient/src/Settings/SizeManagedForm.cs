using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Quasario.Client.Settings
{
	/// <summary>
	/// A form that comes back at the size and place it was closed at. Bounds are kept per form
	/// class in the settings, as "x,y,width,height" under "FormBounds.&lt;class name&gt;"; a
	/// fixed-size form keeps only its place. Bounds that are no longer on any screen are ignored.
	/// </summary>
	public class SizeManagedForm : Form
	{
		private const string KEY_PREFIX = "FormBounds.";

		private string BoundsKey
		{
			get { return KEY_PREFIX + GetType().FullName; }
		}

		private bool IsSizable
		{
			get { return FormBorderStyle == FormBorderStyle.Sizable || FormBorderStyle == FormBorderStyle.SizableToolWindow; }
		}

		protected override void OnLoad(EventArgs e)
		{
			if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				RestoreSavedBounds();
			}
			base.OnLoad(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				SaveCurrentBounds();
			}
			base.OnFormClosed(e);
		}

		private void RestoreSavedBounds()
		{
			string text = Settings.Instance[BoundsKey];
			if (string.IsNullOrEmpty(text))
			{
				return;
			}
			string[] parts = text.Split(',');
			int[] values = new int[4];
			if (parts.Length != 4)
			{
				return;
			}
			for (int i = 0; i < 4; i++)
			{
				if (!int.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out values[i]))
				{
					return;
				}
			}
			Rectangle bounds = new Rectangle(values[0], values[1], values[2], values[3]);
			if (!IsSizable)
			{
				bounds.Size = Size;
			}
			if (bounds.Width <= 0 || bounds.Height <= 0 || !IsOnScreen(bounds))
			{
				return;
			}
			StartPosition = FormStartPosition.Manual;
			Bounds = bounds;
		}

		private static bool IsOnScreen(Rectangle bounds)
		{
			foreach (Screen screen in Screen.AllScreens)
			{
				if (screen.WorkingArea.IntersectsWith(bounds))
				{
					return true;
				}
			}
			return false;
		}

		private void SaveCurrentBounds()
		{
			Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
			Settings.Instance[BoundsKey] = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}",
				bounds.X, bounds.Y, bounds.Width, bounds.Height);
			Settings.Instance.Save();
		}
	}
}
