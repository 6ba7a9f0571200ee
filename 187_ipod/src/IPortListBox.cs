/*
 * A ListBox that reports its own scrolling. After normal message handling, each horizontal or
 * vertical scroll message is turned by ScrollUtility into a ScrollEventArgsExpanded that carries
 * orientation, type, position and fraction, and is raised as ScrollExpanded. The two percent
 * properties read or move the scroll bars through the window handle.
 */
namespace ipod
{
	/// <summary>
	/// Summary description for IPortListBox.
	/// </summary>
	public class IPortListBox : System.Windows.Forms.ListBox, IScrollExposed
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public IPortListBox()
		{
			InitializeComponent();

		}
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
            // Default handling runs first, so ScrollExpanded is raised only after the list has
            // processed the scroll message.
            base.WndProc(ref m);

			if (m.Msg == ScrollUtility.WM_VSCROLL || m.Msg == ScrollUtility.WM_HSCROLL)
            {
				if (ScrollExpanded != null)
                {
					ScrollEventArgsExpanded e = ScrollUtility.GetNewScrollEventArgsExpanded(m);
					ScrollExpanded(this, e);
                }
            }
        }
		public event ScrollEventHandlerExpanded ScrollExpanded;

		/// <summary>
		/// Reading Handle creates the window handle if it does not exist yet; the value is a
		/// fraction of the range, e.g. 0.5 for halfway.
		/// </summary>
		public double ScrollBarPercentOfMaxHorizontal
		{
			get{
				return ScrollUtility.GetScrollBarPercentOfMaxHorizontal(this.Handle);
			}
			set{
				ScrollUtility.SetScrollBarPercentOfMaxHorizontal(this.Handle, value);
            }
        }
		
		public double ScrollBarPercentOfMaxVertical
		{
			get{
				return ScrollUtility.GetScrollBarPercentOfMaxVertical(this.Handle);
			}
            set
            {
				ScrollUtility.SetScrollBarPercentOfMaxVertical(this.Handle, value);
            }
        }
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
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
