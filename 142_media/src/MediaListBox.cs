/*
 * A ListBox that raises ScrollExpanded for each horizontal or vertical scroll message, carrying
 * the scroll type, position and fraction of range. It also lets callers read or set either scroll
 * bar's position as a fraction of its range, through ScrollUtility.
 */
using System.Windows.Forms;

namespace media
{
	/// <summary>
	/// Summary description for MediaListBox.
	/// </summary>
	public class MediaListBox : ListBox, IScrollExposed
	{
		public MediaListBox() : base() { InitializeComponent(); }

		private System.ComponentModel.IContainer components = null;
		protected override void WndProc(ref Message m)
		{
			// The base handles the message first, so the scroll info read afterwards shows the
			// position after the scroll.
			base.WndProc (ref m);

			if (m.Msg == ScrollUtility.WM_HSCROLL || m.Msg == ScrollUtility.WM_VSCROLL)
			{
				// Event arguments are built only when there is a subscriber, which avoids the
				// GetScrollInfo call otherwise.
				if (ScrollExpanded != null)
				{
					ScrollEventArgsExpanded e = ScrollUtility.GetNewScrollEventArgsExpanded (m);
					ScrollExpanded (this, e);
				}
			}
		}

		#region Implementation of IScrollExposed interface
		public event ScrollEventHandlerExpanded ScrollExpanded;

		/// <summary>
		/// Reading Handle creates the window handle if it does not exist yet.
		/// </summary>
		public double ScrollBarPercentOfMaxHorizontal
		{
			get
			{
				return ScrollUtility.GetScrollBarPercentOfMaxHorizontal (this.Handle);
			}
			set
			{
				ScrollUtility.SetScrollBarPercentOfMaxHorizontal (this.Handle, value);
			}
		}

		public double ScrollBarPercentOfMaxVertical
		{
			get
			{
				return ScrollUtility.GetScrollBarPercentOfMaxVertical (this.Handle);
			}
			set
			{
				ScrollUtility.SetScrollBarPercentOfMaxVertical (this.Handle, value);
			}
		}
		#endregion
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
