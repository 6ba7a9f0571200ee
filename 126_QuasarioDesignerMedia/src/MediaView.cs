// The media view itself.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Quasario.Client.Logger;
using Quasario.Designer.Controls;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Media
{
	/// <summary>
	/// The media view: the navigator lists the media devices (NavigationPanel) and the client
	/// area shows the page of what is selected there (a device's media, a playlist, the scan
	/// options). The pages belong to the navigator's nodes; the client area only hosts them.
	/// </summary>
	public class MediaView : DesignerView
	{
		private static readonly IConfiguredLogger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private static MediaView m_this;
		private NavigationPanel m_navigationPanel;
		private MediaClientPanel m_clientPanel;

		public MediaView()
		{
			Name = "Media";
			// Instance always refers to the most recently constructed view; the pages read the
			// shared settings through it.
			m_this = this;
		}

		internal static MediaView Instance
		{
			get { return m_this; }
		}

		public override void Initialize(int flags)
		{
			m_navigationPanel = new NavigationPanel();
			m_clientPanel = new MediaClientPanel();
			NavControl = m_navigationPanel;
			ClientControl = m_clientPanel;
			// The Media menu (clear, export, import, playlists) joins the main menu while the
			// view is active.
			MenuItem = m_navigationPanel.Menu;

			Stream str = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Media.audio.gif");
			using (Bitmap bmp = new Bitmap(str)) LargeImage = new Bitmap(bmp);
			str.Close();
			str = GetType().Assembly.GetManifestResourceStream("Quasario.Designer.Media.audio.gif");
			using (Bitmap bmp = new Bitmap(str)) SmallImage = new Bitmap(bmp);
			str.Close();
		}

		/// <summary>
		/// Shows a media page (a control) in the client area, as selecting its node does; the
		/// designer hands back SelectedObject when it refreshes the navigators.
		/// </summary>
		public override void SelectObject(object selectObject)
		{
			SelectedItemChanged(selectObject as Control);
		}

		public override void SetExpandedObjects(ArrayList expandedObjects)
		{
		}

		/// <summary>
		/// The page shown in the client area: the control of the node selected in the navigator,
		/// or nothing for null. The page shown before is taken out, not disposed, since its node
		/// shows it again when selected again.
		/// </summary>
		internal void SelectedItemChanged(Control control)
		{
			SelectedObject = control;
			if (m_clientPanel == null || m_clientPanel.IsDisposed)
				return;

			m_clientPanel.SuspendLayout();
			m_clientPanel.Controls.Clear();
			if (control != null && !control.IsDisposed)
			{
				control.Dock = DockStyle.Fill;
				try
				{
					m_clientPanel.Controls.Add(control);
				}
				catch (Exception e)
				{
					// A page that fails while it is set up gives way to the error notice.
					log.Error(e);
					m_clientPanel.Controls.Clear();
					ErrorControl errorControl = new ErrorControl("Media");
					errorControl.Dock = DockStyle.Fill;
					m_clientPanel.Controls.Add(errorControl);
				}
			}
			m_clientPanel.ResumeLayout(true);
			m_clientPanel.Update();
		}

		public override void Dispose()
		{
			if (m_navigationPanel != null)
				m_navigationPanel.Dispose();
			if (m_clientPanel != null)
				m_clientPanel.Dispose();
		}

		/// <summary>
		/// The client area: a 1-pixel border, kept clear of a filling page by the DockPadding.
		/// </summary>
		private class MediaClientPanel : DoubleBufferedPanel
		{
			public MediaClientPanel()
			{
				DockPadding.All = 1;
				BackColor = SystemColors.Window;
				Paint += new PaintEventHandler(OnPaint);
			}

			private void OnPaint(object sender, PaintEventArgs e)
			{
				Color border = Scheme.BorderColor;
				ControlPaint.DrawBorder(e.Graphics, ClientRectangle, border, 1, ButtonBorderStyle.Solid,
					border, 1, ButtonBorderStyle.Solid,
					border, 1, ButtonBorderStyle.Solid,
					border, 1, ButtonBorderStyle.Solid);
			}
		}
	}
}
